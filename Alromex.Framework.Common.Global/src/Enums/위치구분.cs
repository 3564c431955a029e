/*
 * Body side: none, left, right or both; 위치구분영어 has the same values with English texts.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 위치구분
    {
        [Description("없음")]
        없음 = 0,
        [Description("좌측")]
        좌측 = 1,
        [Description("우측")]
        우측 = 2,
        [Description("양측")]
        양측 = 3
    }
}
