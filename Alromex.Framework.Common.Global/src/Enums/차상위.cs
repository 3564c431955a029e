/*
 * Near-poverty levels: none (0), first (1) and second (2).
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 차상위
    {
        없음 = 0,
        일차 = 1,
        이차 = 2,
    }
}
