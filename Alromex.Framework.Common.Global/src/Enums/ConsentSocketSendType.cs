using System;

namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// Enum of Consent Socket  send type
    /// </summary>
    public enum ConsentSocketSendType
    {
        /// <summary>
        /// 설정하지 않음.
        /// </summary>
        None = 0,

        /// <summary>
        /// 동의서화면 열기.
        /// </summary>
        OpenConsent,

        /// <summary>
        /// 동의서대기목록 추가
        /// </summary>
        AddWaitingList,

        /// <summary>
        /// 동의서대기목록 제거
        /// </summary>
        RemoveWaitingList,

        /// <summary>
        /// 연결상태 전달하기.
        /// </summary>
        Connected
    }
}
