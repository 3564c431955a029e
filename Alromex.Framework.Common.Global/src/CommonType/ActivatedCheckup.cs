/*
 * Holds one on/off flag per checkup kind, with no logic of its own; every flag starts false until
 * a caller sets it.
 */
namespace Alromex.Framework.Common.Global.CommonType
{
    public class ActivatedCheckup
    {
        public bool GeneralFirst { get; set; }
        public bool MentalCheckup { get; set; }
        public bool LifeStyle { get; set; }
        public bool StomachCancer { get; set; }
        public bool OccultBlood { get; set; }
        public bool Colonoscopy { get; set; }
        public bool LiverCancer { get; set; }
        public bool BreastCancer { get; set; }
        public bool CervicalCancer { get; set; }
    }
}
