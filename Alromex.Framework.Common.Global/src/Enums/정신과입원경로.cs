/*
 * Psychiatric admission routes numbered 0 to 4, where 0 is none.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 정신과입원경로
    {
        없음 = 0,
        본인 = 1,
        가족 = 2,
        시장군수구청장 = 3,
        응급 = 4,
    }
}
