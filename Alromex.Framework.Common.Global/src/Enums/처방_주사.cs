/*
 * Kinds under the 주사 category, with 전체 = 0 as the all choice and 1 to 5 for specific kinds.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 처방_주사
    {
        [Description("전체")]
        전체 = 0,
        [Description("피하 근육 주사")]
        피하근육주사 = 1,
        [Description("정맥내 주사")]
        정맥내주사 = 2,
        [Description("수액제 주사")]
        수액제주사 = 3,
        [Description("기타 주사")]
        기타주사 = 4,
        [Description("특정 재료")]
        특정재료 = 5
    }
}
