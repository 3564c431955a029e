using Alromex.Framework.Common.Global.CommonType;

namespace Alromex.Framework.Business.Common.Model.Checkup
{
    /// <summary>
    /// A consent form template. FilePath is the encrypted file-store path that GET /file/{path}
    /// serves.
    /// </summary>
    public class CheckupConsentSampleResponse
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string FilePath { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public ActivatedCheckup ActivatedCheckup { get; set; }
        public string Annotations { get; set; }
        public int OrderNumber { get; set; }
    }
}
