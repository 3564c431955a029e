namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// 문서종류를 나타냅니다.
    /// </summary>
    public enum DocumentType
    {
        /// <summary>
        /// 전체 is stored as 2, so it sits after the specific types and is not the default value.
        /// </summary>
        차트 = 0,
        동의서 = 1,
        전체 = 2,
        메모 = 3
    }
}
