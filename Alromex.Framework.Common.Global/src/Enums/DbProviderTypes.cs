namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// 데이터베이스 프로바이더의 종류
    /// </summary>
    public enum DbProviderTypes
    {
        /// <summary>
        /// 없음
        /// </summary>
        None = 0,
        /// <summary>
        /// Sybase
        /// </summary>
        Sybase = 1,
        /// <summary>
        /// PostgreSql
        /// </summary>
        PostgreSql = 2
    }
}
