/*
 * Psychiatric residence states; 기타 is 9, leaving 3 to 8 undefined.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 정신과거주상태
    {
        없음 = 0,
        자가 = 1,
        사회복지시설 = 2,
        기타 = 9,
    }
}
