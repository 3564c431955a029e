/*
 * Where an item is handled: 원내 (0), 원외 (1) or 수탁 (2).
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 원내외구분
    {
        [Description("원내")]
        원내 = 0,
        [Description("원외")]
        원외 = 1,
        [Description("수탁")]
        수탁 = 2
    }
}
