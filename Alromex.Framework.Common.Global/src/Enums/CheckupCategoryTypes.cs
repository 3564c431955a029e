/*
 * Checkup categories are numbered 134 to 139, so the default value 0 matches no member.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum CheckupCategoryTypes
    {
        None = 134,
        First = 135,
        Second = 136,
        FirstWithSecond = 137,
        FirstAndCancer = 138,
        Cancer = 139
    }
}
