using System;

namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// Enum of Consent Waiting State
    /// </summary>
    public enum ConsentWaitingState
    {
        /// <summary>
        /// 대기 (colorFromHex 초록색_ CEF5E3)
        /// </summary>
        Waiting = 0,

        /// <summary>
        /// 작성중 (colorFromHex 노란색_ F7F5E3)
        /// </summary>
        TemporarySaved = 1,
        
        /// <summary>
        /// 작성완료 (colorFromHex 연파란색_ F5FBFF)
        /// </summary>
        Completed = 2
    }
}
