using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// 만성질환구분을 나타냅니다.
    /// </summary>
    public enum ChronicTypes
    {
        /// <summary>
        /// 고혈압
        /// </summary>
        [Description("고혈압")]
        고혈압,
        /// <summary>
        /// 당뇨
        /// </summary>
        [Description("당뇨")]
        당뇨,
        /// <summary>
        /// 이상지질혈증
        /// </summary>
        [Description("이상지질혈증")]
        이상지질혈증
    }
}
