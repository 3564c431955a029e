/*
 * Item kinds inside a bundle; values jump from 4 to 6, so 5 is not a defined member and
 * Enum.IsDefined returns false for it.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 묶음세부처방항목구분
    {
        [Description("병명")]
        병명 = 0,
        [Description("처방")]
        처방 = 1,
        [Description("검사")]
        검사 = 2,
        [Description("방사선")]
        방사선 = 3,
        [Description("묶음")]
        묶음 = 4,
        [Description("식대")]
        식대 = 6
    }
}
