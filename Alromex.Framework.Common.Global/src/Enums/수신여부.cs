/*
 * Receive consent: 거부 is 0, so an unset field reads as refusal.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 수신여부
    {
        [Description("수신거부")]
        거부 = 0,
        [Description("수신동의")]
        동의 = 1,
    }
}
