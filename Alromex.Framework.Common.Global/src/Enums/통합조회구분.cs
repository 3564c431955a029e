/*
 * Categories for a combined lookup, numbered 0 to 12, each with a display label.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 통합조회구분
    {
        [Description("없음")]
        없음 = 0,
        [Description("병명")]
        병명 = 1,
        [Description("처방")]
        처방 = 2,
        [Description("검사")]
        검사 = 3,
        [Description("방사선")]
        방사선 = 4,
        [Description("묶음")]
        묶음진료 = 5,
        [Description("증상")]
        증상 = 6,
        [Description("식대")]
        식대 = 7,
        [Description("처방전 기재 메모")]
        처방전기재메모 = 8,
        [Description("명세서 기재 메모")]
        명세서기재메모 = 9,
        /// <summary>
        /// Simple and special imaging are separate members, 10 and 11, besides the 방사선 member at 4.
        /// </summary>
        [Description("단순 촬영(방)")]
        단순촬영 = 10,
        [Description("특수 촬영(방)")]
        특수촬영 = 11,
        /// <summary>
        /// 전체 is 12 here, not 0 as in 병명, 처방 and 방사선; in this enum 0 is 없음.
        /// </summary>
        [Description("전체")]
        전체 = 12
    }
}
