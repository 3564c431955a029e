/*
 * Whether a reduction rule applies: general (0), 체감제 (1) or multiple tests (2).
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 체감적용구분
    {
        [Description("일반")]
        일반 = 0,
        [Description("체감제")]
        체감제 = 1,
        [Description("여러검사")]
        여러검사 = 2
    }
}
