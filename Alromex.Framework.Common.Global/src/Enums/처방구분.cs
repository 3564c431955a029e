/*
 * Prescription payment kinds 0 to 8; the 본인 percentages are not in numeric order.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 처방구분
    {
        일반 = 0,
        보훈 = 1,
        본인100 = 2,
        보훈본인100 = 3,
        자보본인 = 4,
        본인80 = 5,
        본인50 = 6,
        본인90 = 7,
        본인30 = 8
    }
}
