/*
 * Reception channels with display texts; the mobile app channel is 0, so an unset field of this
 * type reads as it.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 똑닥접수방법
    {
        [Description("모바일앱 접수")]
        모바일앱접수 = 0,
        [Description("무인기기 가접수")]
        무인기기가접수 = 1,
        [Description("무인기기 진접수")]
        무인기기진접수 = 2
    }
}
