using System;
using System.Collections.Generic;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// OB_VITAL 테이블에 접근하기 위한 인터페이스
  /// </summary>
  public interface IObVital : IDao, IDaoInsertable<ObVital>, IDaoUpdatable<ObVital>, IDaoDeletable<ObVital>
  {
    /// <summary>
    /// 전체 Vital 정보를 조회한다.
    /// </summary>
    /// <returns></returns>
    IEnumerable<ObVital> GetObVitals();

    /// <summary>
    /// 환자의 Vital 정보를 조회한다.
    /// </summary>
    /// <param name="chartNo">차트번호</param>
    /// <returns></returns>
    IEnumerable<ObVital> GetObVitals(string chartNo);

    /// <summary>
    /// 환자의 Vital 정보를 조회한다.
    /// </summary>
    /// <param name="chartNo">차트번호</param>
    /// <param name="inDate">입력일</param>
    /// <returns></returns>
    IEnumerable<ObVital> GetObVitals(string chartNo, DateTime inDate);
    /// <summary>
    /// 환자의 Vital 정보를 조회한다.
    /// </summary>
    /// <param name="chartNo">차트번호</param>
    /// <param name="inDate">입력일</param>
    /// <param name="inTime">입력시간</param>
    /// <returns></returns>
    ObVital GetObVital(string chartNo, DateTime inDate, TimeSpan inTime);

    /// <summary>
    /// Vital 개체를 가져온다.
    /// </summary>
    /// <param name="sequence"></param>
    /// <returns></returns>
    ObVital GetObVital(int sequence);
  }
}
