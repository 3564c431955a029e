/*
 * Codes with 없음 at zero, then 진료재료 as 1 and 진료행위 as 2.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum OneTwo구분
    {
        없음 = 0,
        진료재료 = 1,
        진료행위 = 2,
    }
}
