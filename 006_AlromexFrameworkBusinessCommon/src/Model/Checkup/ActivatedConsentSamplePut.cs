using Alromex.Framework.Common.Global.CommonType;

namespace Alromex.Framework.Business.Common.Model.Checkup
{
    /// <summary>
    /// Which checkups a consent sample is activated for.
    /// </summary>
    public class ActivatedConsentSamplePut
    {
        public int Id { get; set; }
        public ActivatedCheckup ActivatedCheckup { get; set; }
    }
}
