/*
 * Reservation states: negative values are refusal or cancellation outcomes, 0 is none, and
 * positive values are progress states.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 똑닥예약상태
    {
        거부 = -4,
        환자에의한취소 = -3,
        미방문에의한취소 = -2,
        병원에의한취소 = -1,
        없음 = 0,
        예약 = 1,
        예약확정 = 2,
        병원방문 = 3,
        접수대기 = 4,
        진료완료 = 5,
        연기 = 6
    }
}
