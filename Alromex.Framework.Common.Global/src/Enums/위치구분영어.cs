/*
 * English-labelled twin of 위치구분 with identical values, so a cast between the two keeps the side.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 위치구분영어
    {
        [Description("None")]
        없음 = 0,
        [Description("Left")]
        좌측 = 1,
        [Description("Right")]
        우측 = 2,
        [Description("Both")]
        양측 = 3
    }
}
