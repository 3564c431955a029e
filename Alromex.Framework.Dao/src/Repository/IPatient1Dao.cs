using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// PATIENT1 Table Data Access
  /// </summary>
  public interface IPatient1Dao : IDao<Patient1, string>
  {
    /// <summary>
    /// 특정 환자 정보를 가져온다.
    /// </summary>
    /// <param name="cnoList">환자번호 목록</param>
    /// <returns></returns>
    IEnumerable<Patient1> GetPatient1s(string[] cnoList);

    /// <summary>
    /// 특정 환자 정보를 가져온다.
    /// 비동기 방식을 사용한다.
    /// </summary>
    /// <param name="patientNumber">환자번호</param>
    /// <returns></returns>
    Task<Patient1> GetPatient1Async(string patientNumber);

    /// <summary>
    /// 특정 환자 정보를 리스트 형태로 가져온다.
    /// 비동기 방식을 사용한다.
    /// </summary>
    /// <param name="cnoList">환자번호 목록</param>
    /// <returns></returns>
    Task<IEnumerable<Patient1>> GetPatient1sAsync(string[] cnoList);

    /// <summary>
    /// CNO만 검색된 결과를 가져온다.
    /// </summary>
    /// <param name="searchText"></param>
    /// <returns></returns>
    Task<IEnumerable<string>> GetSearchPatient1CnosAsync(string searchText);

    /// <summary>
    /// 환자의 메모를 저장한다.
    /// </summary>
    /// <param name="patientNumber">가족주치의번호</param>
    /// <param name="memo">메모</param>
    /// <returns></returns>
    int SavePatientMemo(string patientNumber, string memo);

    /// <summary>
    /// 환자 주요 특이사항을 RTF를 반영하여 저장한다.
    /// </summary>
    /// <param name="patientNumber">대상 환자 차트번호</param>
    /// <param name="memo">저장할 메모</param>
    /// <returns></returns>
    int SaveUnusualSymptomMemoRtf(string patientNumber, string memo);

    /// <summary>
    /// 환자 정보를 저장한다.
    /// </summary>
    /// <param name="entity">환자 정보</param>
    /// <returns></returns>
    int SavePatientInfo(Patient1 entity);

    /// <summary>
    /// 환자 정보의 전화번호와 이메일을 저장한다.
    /// </summary>
    /// <param name="cno">환자번호</param>
    /// <param name="phone">전화번호</param>
    /// <param name="email">이메일 주소</param>
    /// <returns></returns>
    Task<int> SavePhoneEmail(string cno, string phone, string email);
  }
}
