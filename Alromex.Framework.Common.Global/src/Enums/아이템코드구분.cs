/*
 * Item code kinds numbered 0 to 8.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 아이템코드구분
    {
        /// <summary>
        /// Values 0, 5 and 6 carry the names 없음1, 없음2 and 없음3, so no named kind uses those numbers;
        /// the distinct names let all three coexist.
        /// </summary>
        [Description("없음1")]
        없음1 = 0,
        [Description("수가")]
        수가 = 1,
        [Description("준용")]
        준용 = 2,
        /// <summary>
        /// The member is named 보험약 while its Description text is 보험등재.
        /// </summary>
        [Description("보험등재")]
        보험약 = 3,
        [Description("원료약,조제(제제)약")]
        원료약 = 4,
        [Description("없음2")]
        없음2 = 5,
        [Description("없음3")]
        없음3 = 6,
        [Description("협약재료대")]
        협약재료대 = 7,
        [Description("일반재료대")]
        일반재료대 = 8
    }
}
