/*
 * Treatment outcomes 0 to 6, each with a Korean display text; 없음 at 0 is the default and
 * 퇴원또는외래치료종결 is the highest value.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 진료결과
    {
        [Description("없음")]
        없음 = 0,
        [Description("계속")]
        계속 = 1,
        [Description("이송")]
        이송 = 2,
        [Description("회송")]
        회송 = 3,
        [Description("사망")]
        사망 = 4,
        [Description("기타")]
        기타 = 5,
        [Description("퇴원또는외래치료종결")]
        퇴원또는외래치료종결 = 6
    }
}
