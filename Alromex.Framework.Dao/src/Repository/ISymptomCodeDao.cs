using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// 증상 코드 Data Access 인터페이스
  /// </summary>
  public interface ISymptomCodeDao : IDaoAll<Model.SymptomCode>, IDao
  {
    #region == 조회 ==

    /// <summary>
    /// 증상 코드 목록을 비동기적으로 가져온다.
    /// </summary>
    /// <returns></returns>
    Task<IEnumerable<SymptomCode>> GetAllAsync();
    #endregion
  }
}
