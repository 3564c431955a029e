/*
 * How a veteran's claim is billed: insurance (0), partial benefit (1) or full benefit (2).
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 보훈청구
    {
        보험 = 0,
        일부보훈혜택 = 1,
        보훈혜택 = 2,
    }
}
