/*
 * Codes run from 0 to 3, with 없음 at zero as the default.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 결핵구분
    {
        없음 = 0,
        결핵 = 1,
        입원명령결핵 = 2,
        본인부담금면제 = 3,
    }
}
