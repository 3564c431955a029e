/*
 * Two kinds; 급여 is zero, so an unset value reads as 급여.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum RsvKind
    {
        급여 = 0,
        비급여 = 1
    }
}
