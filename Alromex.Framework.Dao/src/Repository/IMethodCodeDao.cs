using System.Collections.Generic;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// Code lists for examination methods, readable as a whole or per user.
  /// </summary>
  public interface IMethodCodeDao : IDaoAll<MethodCode>
  {
    /// <summary>
    /// 유저 ID별 검사 방법 구분 코드를 조회한다.
    /// </summary>
    /// <param name="userId">유저 ID</param>
    /// <returns></returns>
    IEnumerable<MethodCode> GetMethodCodesByUserId(string userId);
  }
}
