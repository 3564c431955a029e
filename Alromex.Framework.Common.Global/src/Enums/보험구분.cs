/*
 * Insurance kinds numbered 0 to 7 without gaps, 일반 being the default.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 보험구분
    {
        일반 = 0,
        직장지역 = 1,
        의료보험 = 2,
        급여1종 = 3,
        급여2종 = 4,
        자보 = 5,
        산재 = 6,
        재해 = 7
    }
}
