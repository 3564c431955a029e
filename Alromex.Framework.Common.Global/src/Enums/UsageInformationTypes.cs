namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// Enum of usage information types
    /// </summary>
    public enum UsageInformationTypes
    {
        /// <summary>
        /// 0 means unset. The explicit numbers keep values fixed, so a new type should take the
        /// next free number rather than be inserted between existing members.
        /// </summary>
        None = 0,

        /// <summary>
        /// 버전
        /// </summary>
        Version = 1,

        /// <summary>
        /// 빌드일시
        /// </summary>
        BuildDateTime = 2,

        /// <summary>
        /// 실행경로
        /// </summary>
        Execution = 3,

        /// <summary>
        /// 진료실 PC 정보
        /// </summary>
        PenChartDeviceInfo = 4,

        /// <summary>
        /// 건강검진 PC 정보
        /// </summary>
        CheckupDeviceInfo = 5,

        /// <summary>
        /// 동의서작성 PC 정보
        /// </summary>
        ConsentDeviceInfo = 6,

        /// <summary>
        /// 진료실 최근로그인일시
        /// </summary>
        PenChartLastLogin = 7,

        /// <summary>
        /// 동의서실 최근로그인일시
        /// </summary>
        ConsentLastLogin = 8,

        /// <summary>
        /// 건강검진 최근로그인일시
        /// </summary>
        CheckupLastLogin = 9
    }
}
