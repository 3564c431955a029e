/*
 * Agency kinds for referred care and shared facility use, with display texts.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 위탁기관
    {

        /// <summary>
        /// Values 1 to 5 are unused, which aligns the rest with the 위탁 (6 to 9) and 공동 (10 to 13)
        /// members of 수탁위탁공동구분.
        /// </summary>
        [Description("없음")]
        없음 = 0,
        [Description("(위탁진료)3차진료기관")]
        위탁진료3차진료기관 = 6,
        /// <summary>
        /// Members without a value count up from the one before: 7, 8 and 9 here, and 11, 12 and 13
        /// after 시설공동사용3차진료기관 = 10.
        /// </summary>
        [Description("(위탁진료)종합병원")]
        위탁진료종합병원,
        [Description("(위탁진료)병원")]
        위탁진료병원,
        [Description("(위탁진료)의원")]
        위탁진료의원,
        [Description("(시설공동사용)3차진료기관")]
        시설공동사용3차진료기관 = 10,
        [Description("(시설공동사용)종합병원")]
        시설공동사용종합병원,
        [Description("(시설공동사용)병원")]
        시설공동사용병원,
        [Description("(시설공동사용)의원")]
        시설공동사용의원
    }
}
