using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// RecordingHistory(EMR_RECHIS) Table Data Access
  /// </summary>
  public interface IRecordingHistoryDao : IDao
  {
    /// <summary>
    ///  외래 환자에 대한 기록 이력을 가져온다.
    ///  한 해에 대한 조회이므로 데이터의 범위가 작아서 메모리에 올린 후 처리가 가능한다.
    /// </summary>
    /// <param name="patientClass">입원 , 외래 구분</param>
    /// <param name="patientNumber">환자 등록번호</param>
    /// <param name="year">대상년도</param>
    /// <param name="useCheckUp">검사여부 설정</param>
    /// <returns></returns>
    IEnumerable<RecordingHistory> GetRecordingHistory(Enums.환자구분 patientClass, string patientNumber, int year, bool useCheckUp);

    /// <summary>
    /// 기기별 데이터 기록을 조회
    /// 환자의 진찰 내원일자, 동의로 치료한 내원일자, 입원일자 데이터를 조회한다.
    /// </summary>
    /// <param name="patientClass"></param>
    /// <param name="patientNumber"></param>
    /// <param name="useCheckUp"></param>
    /// <param name="begin"></param>
    /// <param name="end"></param>
    /// <returns></returns>
    IEnumerable<RecordingHistory> GetRecordingHistory(Enums.환자구분 patientClass, string patientNumber, bool useCheckUp, DateTime begin, DateTime end);

    /// <summary>
    /// 기기별 데이터 기록을 조회
    /// 환자의 진찰 내원일자, 동의로 치료한 내원일자, 입원일자 데이터를 조회한다.
    /// 비동기 방식을 사용한다.
    /// </summary>
    /// <param name="patientClass"></param>
    /// <param name="patientNumber"></param>
    /// <param name="useCheckUp"></param>
    /// <param name="beginYear"></param>
    /// <param name="endYear"></param>
    /// <returns></returns>
    Task<IEnumerable<RecordingHistory>> GetRecordingHistoryAsync(Enums.환자구분 patientClass, string patientNumber, bool useCheckUp, int beginYear, int endYear);
  }
}
