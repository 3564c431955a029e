namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// 용량단위를 나타냅니다.
    /// </summary>
    public enum SizeType
    {
        /// <summary>
        /// 바이트
        /// </summary>
        Byte,
        /// <summary>
        /// 킬로바이트
        /// </summary>
        KByte,
        /// <summary>
        /// 메가바이트
        /// </summary>
        MByte,
        /// <summary>
        /// 기가바이트
        /// </summary>
        GByte,
    }
}
