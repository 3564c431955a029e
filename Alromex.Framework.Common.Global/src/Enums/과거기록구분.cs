/*
 * Record kinds are numbered 0 to 7, and each has a Description equal to its name.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 과거기록구분
    {
        [Description("소견")]
        소견 = 0,
        [Description("증상")]
        증상 = 1,
        [Description("병명")]
        병명 = 2,
        [Description("검사")]
        검사 = 3,
        [Description("처방")]
        처방 = 4,
        [Description("시술")]
        시술 = 5,
        [Description("의료재료")]
        의료재료 = 6,
        [Description("수술")]
        수술 = 7,
        /// <summary>
        /// 없음 is -1, not zero, so a default value of 0 reads as 소견 and not as 없음.
        /// </summary>
        [Description("없음")]
        없음 = -1
    }
}
