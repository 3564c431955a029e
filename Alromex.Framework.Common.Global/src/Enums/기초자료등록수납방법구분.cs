/*
 * Payment method codes run from 0 to 9; 없음 at zero is the default value.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 기초자료등록수납방법구분
    {
        없음 = 0,
        보험가 = 1,
        일반가 = 2,
        보험가와일반가 = 3,
        백대백 = 4,
        보훈백 = 5,
        팔십대백 = 6,
        오십대백 = 7,
        구십대백 = 8,
        삼십대백 = 9
    }
}
