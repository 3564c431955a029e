using System;
using System.Collections.Generic;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// OB_VITAL_NAME 테이블에 접근하기 위한 인터페이스
  /// </summary>
  public interface IObVitalName : IDao
  {
    /// <summary>
    /// 전체 Vital Name 정보를 조회한다.
    /// </summary>
    /// <returns></returns>
    IEnumerable<ObVitalName> GetAll();

    /// <summary>
    /// Vital Name 정보를 조회한다.
    /// </summary>
    /// <param name="begin">생성일시</param>
    /// <returns></returns>
    IEnumerable<ObVitalName> GetObVitalNames(DateTime begin);
  }
}
