/*
 * Whether a diagnosis is complete; 불완전 is 0 and therefore the default.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 완전여부
    {
        [Description("불완전상병")]
        불완전 = 0,
        [Description("완전상병")]
        완전 = 1
    }
}
