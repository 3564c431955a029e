using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// 로그인 시도 결과의 종류를 나타냅니다.
    /// </summary>
    public enum LoginResultTypes
    {
        /// <summary>
        /// 로그인 성공
        /// </summary>
        [Description("로그인 성공")]
        Success = 0,
        /// <summary>
        /// 로그인 실패
        /// </summary>
        [Description("아이디 혹은 비밀번호를 확인해주세요.")]
        Failure = 1,
        /// <summary>
        /// 사용이 중지된 아이디
        /// </summary>
        [Description("사용이 중지된 아이디입니다.")]
        SuspendedId = 2,
        /// <summary>
        /// 비밀번호를 5회 틀려 잠김
        /// </summary>
        [Description("비밀번호를 5회 이상 틀려 계정이 잠겼습니다.")]
        LockedUser = 3,
        [Description("아이디를 확인해주세요.")]
        WrongUserId = 4,
        [Description("비밀번호를 확인해주세요.")]
        WrongPassword = 5
    }
}
