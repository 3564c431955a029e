namespace Alromex.Framework.Dao.Repository
{
    using System.Collections.Generic;

    using Alromex.Framework.Dao.Model;
    using Alromex.Framework.Dao.Repository.Base;

    /// <summary>
    /// Keyed by table name; Get(string) is declared both here and by IDao&lt;SysTable, string&gt;,
    /// so one implementation serves both.
    /// </summary>
    public interface ISysTableDao : IDao<SysTable, string>
    {
        /// <summary>
        /// 컬럼 정보와 함께 조회.
        /// </summary>
        SysTable Get(string tableName);

        /// <summary>
        /// 테이블 이름으로 시작하는 테이블 정보를 조회합니다.
        /// </summary>
        /// <param name="tableName">The table name.</param>
        /// <returns>A list of <see cref="SysTable"/></returns>
        IEnumerable<SysTable> GetSysTablesStartWith(string tableName);
    }
}
