using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// 로그의 종류를 나타냅니다.
    /// </summary>
    public enum LogTypes
    {
        /// <summary>
        /// 전체로그
        /// </summary>
        [Description("전체로그")]
        AllLog = 0,
        /// <summary>
        /// 에러로그
        /// </summary>
        [Description("에러로그")]
        ErrorLog = 1,
        /// <summary>
        /// 정보로그
        /// </summary>
        [Description("정보로그")]
        InfoLog = 2,
        /// <summary>
        /// 디버그로그
        /// </summary>
        [Description("디버그로그")]
        DebugLog = 3,
        /// <summary>
        /// 사용성로그
        /// </summary>
        [Description("사용성로그")]
        UsabilityLog = 4
    }
}
