/*
 * Sex codes: 0 shows as 성별구분없음, male is 1, female is 2.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 성별
    {
        [Description("성별구분없음")]
        중성 = 0,
        [Description("남성")]
        남 = 1,
        [Description("여성")]
        여 = 2,
    }
}
