/*
 * Radiology filter: 0 stands for all, then simple and special imaging.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 방사선
    {
        [Description("전체")]
        전체 = 0,
        [Description("단순촬영")]
        단순촬영 = 1,
        [Description("특수촬영")]
        특수촬영 = 2
    }
}
