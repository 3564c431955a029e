/*
 * Holds a display flag and a reason text in Division, which start as false and an empty string.
 */
namespace Alromex.Framework.Common.Global.DisReg
{
    public class QualRestrictCur
    {
        public QualRestrictCur()
        {
            IsData = false;
            Division = string.Empty;
        }

        public bool IsData { get; set; }    //표시여부
        public string Division { get; set; } //결격사유
    }
}
