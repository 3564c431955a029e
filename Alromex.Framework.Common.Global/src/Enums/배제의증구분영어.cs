/*
 * Same names and values as 배제의증구분, but with English Description texts, so casting between the two
 * keeps the meaning.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 배제의증구분영어
    {
        [Description("None")]
        없음 = 0,
        [Description("Exclusion")]
        배제 = 1,
        [Description("Doubt")]
        의증 = 2
    }
}
