/*
 * Test groups are numbered 0 to 7; each Description gives the display text, with spaces the
 * identifiers cannot hold, and 전체 at zero is the default value.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 검사
    {
        [Description("전체")]
        전체 = 0,
        [Description("검체 검사")]
        검체검사 = 1,
        [Description("기능 검사")]
        기능검사 = 2,
        [Description("내시경 검사")]
        내시경검사 = 3,
        [Description("천자 및 생검")]
        천자및생검 = 4,
        [Description("핵의학영상진단")]
        핵의학영상진단 = 5,
        [Description("방사선치료료")]
        방사선치료료 = 6,
        [Description("사용자 검사")]
        사용자검사 = 7
    }
}
