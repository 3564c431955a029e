/*
 * Call direction: inbound 인 (0) or outbound 아웃 (1).
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 콜분류
    {
        [Description("인")]
        인 = 0,
        [Description("아웃")]
        아웃 = 1
    }
}
