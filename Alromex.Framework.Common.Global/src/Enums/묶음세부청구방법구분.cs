/*
 * Billing choice for a bundle detail: no effect (0), not billed (1) or billed (2).
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 묶음세부청구방법구분
    {
        [Description("영향없음")]
        영향없음 = 0,
        [Description("비청구")]
        비청구 = 1,
        [Description("청구")]
        청구 = 2
    }
}
