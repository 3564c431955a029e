/*
 * Identity check results, 0 to 3; the Description texts for 본인확인 and 본인미확인 are the shorter 확인 and
 * 미확인.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 본인확인Type
    {
        [Description("해당사항없음")]
        해당사항없음 = 0,
        [Description("예외")]
        예외 = 1,
        [Description("확인")]
        본인확인 = 2,
        [Description("미확인")]
        본인미확인 = 3,
    }
}
