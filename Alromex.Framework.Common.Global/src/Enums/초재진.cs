/*
 * Visit type codes 0 to 6, with 초진 at 1 and 재진 at 2.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 초재진
    {
        없음 = 0,
        초진 = 1,
        재진 = 2,
        보호자 = 3,
        미산정 = 4,
        물리치료재내원 = 5,
        촉탁의진찰 = 6
    }
}
