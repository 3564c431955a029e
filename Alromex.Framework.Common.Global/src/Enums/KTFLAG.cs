namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// KTFLAG의 종류를 나타냅니다.
    /// </summary>
    public enum KTFLAG
    {
        /// <summary>
        /// 건강검진1
        /// </summary>
        검진1 = 1,
        /// <summary>
        /// 건강검진2
        /// </summary>
        검진2 = 2,
        /// <summary>
        /// 의사랑무인접수기
        /// </summary>
        의사랑무인 = 3,
        /// <summary>
        /// 똑닥무인접수기
        /// </summary>
        똑닥무인 = 4,
        /// <summary>
        /// 전화
        /// </summary>
        전화 = 5,
        /// <summary>
        /// 시술
        /// </summary>
        시술 = 6,
    }
}
