/*
 * Time-of-day category: none, day, night or holiday, 0 to 3.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 주간야간휴일구분
    {
        없음 = 0,
        주간 = 1,
        야간 = 2,
        휴일 = 3
    }
}
