/*
 * Consultation outcome: success (0) or on hold (1).
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 상담분류
    {
        [Description("상담성공")]
        성공 = 0,
        [Description("보류")]
        보류 = 1,
    }
}
