/*
 * Holds a display flag and four condition flags, each false by default.
 */
namespace Alromex.Framework.Common.Global.DisReg
{
    public class Etc
    {
        /// <summary>
        /// The constructor repeats the false values that the property initializers already set, so
        /// removing either one alone changes nothing.
        /// </summary>
        public Etc()
        {
            IsData = false;
            IsPregnant = false;
            IsHardPregnant = false;
            IsLatentTuber = false;
            IsOstomy = false;
        }

        public bool IsData { get; set; } = false;        // ETC_SHOW_YN : 표시여부
        public bool IsPregnant { get; set; } = false;    // ISPREGNENT : 임신
        public bool IsHardPregnant { get; set; } = false;// ISHARDPREGNANT : 고위험임신
        public bool IsLatentTuber { get; set; } = false; // ISLATENTTUB : 잠복결핵
        public bool IsOstomy { get; set; } = false;      // ISOSTOMY : 장루
    }
}
