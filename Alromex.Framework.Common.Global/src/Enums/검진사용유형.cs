/*
 * 없음 is zero, so unset values read as 없음; 타사 is 1 and 의사랑검진 is 2.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 검진사용유형
    {
        없음 = 0,
        타사 = 1,
        의사랑검진 = 2
    }
}
