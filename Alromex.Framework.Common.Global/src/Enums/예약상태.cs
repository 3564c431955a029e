/*
 * Reservation states from 예약 (0) to 부재 (4); unlike 똑닥예약상태, there are no negative values.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 예약상태
    {
        [Description("예약")]
        예약 = 0,
        [Description("접수")]
        접수 = 1,
        [Description("취소")]
        취소 = 2,
        [Description("수정")]
        수정 = 3,
        [Description("부재")]
        부재 = 4
    }
}
