/*
 * Chronic disease codes; 당뇨고혈압 = 3 is the sum of 고혈압 (1) and 당뇨 (2).
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 만성질환
    {
        [Description("만성질환 없음")]
        없음 = 0,
        [Description("고혈압")]
        고혈압 = 1,
        [Description("당뇨")]
        당뇨 = 2,
        [Description("당뇨+고혈압")]
        당뇨고혈압 = 3,
    }
}
