/*
 * Patient memo types 1 to 4; with no member for 0, a default field matches no member.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 환자메모타입
    {
        [Description("상담")]
            상담 = 1,
        [Description("컴플레인")]
            컴플레인 = 2,
        [Description("콜")]
            콜 = 3,
        [Description("기타")]
            기타 = 4
    }
}
