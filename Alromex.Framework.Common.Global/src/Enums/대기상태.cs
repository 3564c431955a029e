/*
 * States run from 0 to 3, with 없음 at zero as the default.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 대기상태
    {
        없음 = 0,
        대기 = 1,
        진료 = 2,
        완료 = 3
    }
}
