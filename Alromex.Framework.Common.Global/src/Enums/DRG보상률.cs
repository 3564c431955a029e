/*
 * Each DRG rate keeps its rate as text in its Description, "1.0" or "0.8", and 없음 keeps the text
 * 없음.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum DRG보상률
    {
        [Description("1.0")]
        보상률100,
        [Description("0.8")]
        보상률80,
        [Description("없음")]
        없음
    }
}
