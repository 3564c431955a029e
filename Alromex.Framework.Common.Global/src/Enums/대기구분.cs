/*
 * Waiting codes run from 0 to 8, with 초기 at zero as the default.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 대기구분
    {
        초기 = 0,
        응급 = 1,
        검사 = 2,
        귀빈 = 3,
        한번이상선택 = 4,
        예약 = 5,
        진료실로 = 6,
        시험보기 = 7,
        보류 = 8
    }
}
