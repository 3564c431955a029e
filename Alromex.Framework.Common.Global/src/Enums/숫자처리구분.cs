/*
 * Number handling modes: keep as is, round up, round, conditional round up, or round up in 0.5
 * steps.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 숫자처리구분
    {
        [Description("그대로")]
        그대로 = 0,
        [Description("올림")]
        올림 = 1,
        [Description("반올림")]
        반올림 = 2,
        [Description("조건올림")]
        조건올림 = 3,
        [Description("0.5단위 올림")]
        반절단위올림 = 4
    }
}
