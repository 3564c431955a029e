/*
 * Psychiatric discharge routes; 기타 is 9, so 4 to 8 are undefined.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 정신과퇴원경로
    {
        없음 = 0,
        본인 = 1,
        가족 = 2,
        위원회 = 3,
        기타 = 9
    }
}
