using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// Patient master data keyed by the patient number string.
  /// </summary>
  public interface IPatientDao : IDao<Patient, string>, IDaoAll<Patient>
  {
    /// <summary>
    /// 특정 환자 정보를 가져온다.
    /// </summary>
    /// <param name="registrationNumber">의료보험번호</param>
    /// <returns></returns>
    IEnumerable<Patient> GetPatients(string registrationNumber);
    
    /// <summary>
    /// 특정 환자 정보를 가져온다.
    /// </summary>
    /// <param name="cnoList">환자번호 목록</param>
    /// <returns></returns>
    IEnumerable<Patient> GetPatients(string[] cnoList);

    /// <summary>
    /// 특정 환자 정보를 가져온다.
    /// 비동기 방식을 사용한다.
    /// </summary>
    /// <param name="patientNumber">환자번호</param>
    /// <returns></returns>
    Task<Patient> GetPatientAsync(string patientNumber);

    /// <summary>
    /// 특정 환자 정보를 리스트 형태로 가져온다.
    /// 비동기 방식을 사용한다.
    /// </summary>
    /// <param name="cnoList">환자번호 목록</param>
    /// <returns></returns>
    Task<IEnumerable<Patient>> GetPatientsAsync(string[] cnoList);

    /// <summary>
    /// CNO만 검색된 결과를 가져온다.
    /// </summary>
    /// <param name="searchText"></param>
    /// <returns></returns>
    Task<IEnumerable<string>> GetSearchPatientCnosAsync(string searchText);

    /// <summary>
    /// 환자의 주요 특이사항을 저장한다.
    /// </summary>
    /// <param name="patientNumber">가족주치의번호</param>
    /// <param name="memo">메모</param>
    /// <returns></returns>
    int SaveUnusualSymptomMemo(string patientNumber, string memo);

    /// <summary>
    /// 환자 정보를 저장한다.
    /// </summary>
    /// <param name="entity">환자 정보</param>
    /// <returns></returns>
    int SavePatientInfo(Patient entity);
  }
}
