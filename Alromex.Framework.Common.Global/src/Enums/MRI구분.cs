/*
 * MRI codes where 없음 is zero, so an unset value reads as 없음.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum MRI구분
    {
        없음 = 0,
        NoneSeparation = 1,
        Separation = 2
    }
}
