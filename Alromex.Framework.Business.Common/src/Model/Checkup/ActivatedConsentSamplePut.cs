using Alromex.Framework.Common.Global.CommonType;

namespace Alromex.Framework.Business.Common.Model.Checkup
{
    /// <summary>
    /// Which checkups a consent sample (by its ID) is activated for.
    /// </summary>
    public class ActivatedConsentSamplePut
    {
        public int Id { get; set; }
        public ActivatedCheckup ActivatedCheckup { get; set; }
    }
}
