/*
 * Imaging method codes whose implicit values run 0 to 7 in declaration order, and whose
 * Description texts repeat the names.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// With implicit numbering O is 1, L is 2 and A is 4, and each combined name equals the sum of
    /// its letters, for example LO = 3 = 1 + 2 and ALO = 7; inserting a member would shift every
    /// later value.
    /// </summary>
    public enum 방사선촬영방식구분
    {
        [Description("없음")]
        없음,
        [Description("O")]
        O,
        [Description("L")]
        L,
        [Description("LO")]
        LO,
        [Description("A")]
        A,
        [Description("AO")]
        AO,
        [Description("AL")]
        AL,
        [Description("ALO")]
        ALO
    }
}
