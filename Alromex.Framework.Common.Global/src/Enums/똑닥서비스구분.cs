/*
 * Tells the two service kinds, 똑닥접수 (1) and 똑닥예약 (2), apart from none (0), each with a Description
 * text.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 똑닥서비스구분
    {
        [Description("없음")]
        없음 = 0,
        [Description("똑닥접수")]
        똑닥접수 = 1,
        [Description("똑닥예약")]
        똑닥예약 = 2
    }
}
