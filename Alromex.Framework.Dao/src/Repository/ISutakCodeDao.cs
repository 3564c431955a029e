using System.Collections.Generic;
using Alromex.Framework.Common.Global;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// Consignment codes keyed by class, year, visit number and sequence.
  /// </summary>
  public interface ISutakCodeDao : IDao, IDaoInsertable<SutakCode>, IDaoUpdatable<SutakCode>, IDaoDeletable<SutakCode>
  {
    /// <summary>
    /// 대상년도에 대한 수탁코드 목록을 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="year">대상 년도</param>
    /// <returns></returns>
    IEnumerable<SutakCode> GetSutakCodes(Enums.환자구분 patientClass, int year);
    
    /// <summary>
    /// 대상년도, 진찰번호에 대한 수탁코드 목록을 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="year">대상 년도</param>
    /// <param name="visitNumber">진찰번호</param>
    /// <returns></returns>
    IEnumerable<SutakCode> GetSutakCodes(Enums.환자구분 patientClass, int year, int visitNumber);
    
    /// <summary>
    /// 대상년도, 진찰번호에 대한 수탁코드 목록을 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="year">대상 년도</param>
    /// <param name="visitNumbers">진찰번호 배열</param>
    /// <returns></returns>
    IEnumerable<SutakCode> GetSutakCodes(Enums.환자구분 patientClass, int year, IEnumerable<int> visitNumbers);

    /// <summary>
    /// 수탁 코드 KEY에 해당하는 개체를 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="year">대상년도</param>
    /// <param name="visitNumber">진료번호</param>
    /// <param name="sequence">수탁 코드 순번</param>
    /// <returns></returns>
    SutakCode Get(Enums.환자구분 patientClass, int year, int visitNumber, int sequence);
  }
}
