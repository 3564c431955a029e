/*
 * Hospital tiers ordered from clinic (0) to tertiary hospital (3).
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 병원구분
    {
        의원 = 0,
        병원 = 1,
        종합병원 = 2,
        삼차병원 = 3
    }
}
