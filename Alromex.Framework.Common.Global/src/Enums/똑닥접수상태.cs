/*
 * Reception states that share the reservation states' negative cancellation codes and their
 * numbers for 병원방문, 진료완료 and 연기.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 똑닥접수상태
    {
        거부 = -4,
        환자에의한취소 = -3,
        미방문에의한취소 = -2,
        병원에의한취소 = -1,
        없음 = 0,
        접수대기 = 1,
        접수확정 = 2,
        병원방문 = 3,
        임시 = 4,
        진료완료 = 5,
        연기 = 6
    }
}
