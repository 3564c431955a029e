/*
 * Payment pricing methods numbered 0 to 11 without gaps, each with a display label.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 수납방법구분
    {
        [Description("수납없음")]
        없음 = 0,
        [Description("보험가")]
        보험가 = 1,
        [Description("일반가")]
        일반가 = 2,
        [Description("자보가")]
        자보가 = 3,
        [Description("보험가(비급여)")]
        보험가비급여 = 4,
        /// <summary>
        /// The ratio members show their share as text such as 100/100 and 80/100, but their values
        /// do not follow the ratio: 80/100 is 8, 50/100 is 9, 90/100 is 10 and 30/100 is 11.
        /// </summary>
        [Description("100/100")]
        백대백 = 5,
        [Description("보훈 본인부담")]
        보훈본인부담 = 6,
        [Description("환자납부액")]
        환자납부액 = 7,
        [Description("80/100")]
        팔십대백 = 8,
        [Description("50/100")]
        오십대백 = 9,
        [Description("90/100")]
        구십대백 = 10,
        [Description("30/100")]
        삼십대백 = 11,
    }
}
