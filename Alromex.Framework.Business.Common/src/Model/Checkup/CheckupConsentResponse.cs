using System;

namespace Alromex.Framework.Business.Common.Model.Checkup
{
    /// <summary>
    /// A signed consent of a checkup. FilePath is the encrypted file-store path that
    /// GET /file/{path} serves.
    /// </summary>
    public class CheckupConsentResponse
    {
        public int ID { get; set; }
        public int CheckupId { get; set; }
        public string PatientNumber { get; set; }
        public string PatientName { get; set; }
        public int CheckupConsentSampleId { get; set; }
        public string ConsentTitle { get; set; }
        public string FilePath { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public DateTime ModifiedDateTime { get; set; }
    }
}
