using System.Collections.Generic;
using Alromex.Framework.Common.Global;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// DIS_NOTE Table의 Data Access Object의 Interface
  /// </summary>
  public interface IDisDao : IDao, IDaoInsertable<Dis>
  {
    /// <summary>
    /// 입원환자와 외래환자에 대한 진단명을 가져온다.
    /// </summary>
    /// <param name="patientClass">입원, 외래 구분</param>
    /// <param name="year">검색될 년</param>
    /// <param name="wnoOrAdmno">진찰번호 또는 입원번호</param>
    /// <returns></returns>
    IEnumerable<Dis> GetDiseases(Enums.환자구분 patientClass, int year, int wnoOrAdmno);

    /// <summary>
    /// 진료번호에 해당하는 진단명 목록을 가져온다.
    /// </summary>
    /// <param name="patientClass">환자구분</param>
    /// <param name="year">대상년도</param>
    /// <param name="wnoOrAdmno">진료번호</param>
    /// <returns></returns>
    IEnumerable<Dis> GetDiseases(Enums.환자구분 patientClass, int year, IEnumerable<int> wnoOrAdmno);

    /// <summary>
    /// 최신 진단명을 가져온다.
    /// </summary>
    /// <param name="patientClass"></param>
    /// <param name="patientNumber"></param>
    /// <param name="year"></param>
    /// <returns></returns>
    IEnumerable<Dis> GetRecentDiseases(Enums.환자구분 patientClass, string patientNumber, int year);

    /// <summary>
    ///  진료번호에 해당하는 심평원 진단명을 모두 삭제한다.
    /// </summary>
    /// <param name="patientClass"></param>
    /// <param name="year"></param>
    /// <param name="visitNumber"></param>
    /// <returns></returns>
    int DeleteDisByWno(Enums.환자구분 patientClass, int year, int visitNumber);
  }
}
