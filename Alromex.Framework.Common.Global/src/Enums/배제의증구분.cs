/*
 * Diagnosis qualifier: none, 배제 or 의증; 배제의증구분영어 holds the same values with English texts.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 배제의증구분
    {
        [Description("없음")]
        없음 = 0,
        [Description("배제")]
        배제 = 1,
        [Description("의증")]
        의증 = 2
    }
}
