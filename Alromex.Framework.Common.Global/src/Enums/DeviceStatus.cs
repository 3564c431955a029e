using System;

namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// Enum of device status
    /// </summary>
    public enum DeviceStatus
    {
        /// <summary>
        /// 연결 실패
        /// </summary>
        None = 0,

        /// <summary>
        /// 응답 수락
        /// </summary>
        Approved,

        /// <summary>
        /// 응답 대기
        /// </summary>
        Waiting,

        /// <summary>
        /// 처리 완료됨
        /// </summary>
        RequestCompleted,

        /// <summary>
        /// 승인 거절
        /// </summary>
        Rejected
    }
}
