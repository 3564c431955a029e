namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// 항목의 상태를 나타냅니다.
    /// </summary>
    public enum ItemStatus
    {
        /// <summary>
        /// 기본상태
        /// </summary>
        Unchanged = 0,
        /// <summary>
        /// 새로입력됨
        /// </summary>
        New = 1,
        /// <summary>
        /// 변경됨
        /// </summary>
        Modified = 2,
        /// <summary>
        /// 삭제됨
        /// </summary>
        Deleted = 3
    }
}
