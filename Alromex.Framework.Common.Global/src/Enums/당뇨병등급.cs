/*
 * The Descriptions give the display text; 없음 at zero is shown as 당뇨병 진료아님.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 당뇨병등급
    {
        [Description("당뇨병 진료아님")]
        없음 = 0,
        [Description("제1형 당뇨병")]
        제1형 = 1,
        [Description("제2형 당뇨병")]
        제2형 = 2
    }
}
