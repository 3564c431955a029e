using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// Js(진료기록) Table Data Access
  /// </summary>
  public interface IJsDao : IDao
  {
    /// <summary>
    /// Js(진료기록) object를 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="year">선택될 년도</param>
    /// <param name="visitNumber">진찰번호 or 입원번호</param>
    /// <returns></returns>
    Js GetJs(Enums.환자구분 patientClass, int year, int visitNumber);

    /// <summary>
    /// 요청한 여러 개의 진료 정보를 가져온다.
    /// </summary>
    /// <returns></returns>
    IEnumerable<Js> GetJses(Enums.환자구분 patientClass, int year, int[] visitNumbers);

    /// <summary>
    /// 요청한 환자번호 목록의 진료 정보를 가져온다.
    /// </summary>
    /// <returns></returns>
    IEnumerable<Js> GetJses(Enums.환자구분 patientClass, string[] cnoList, DateTime startDate);

    /// <summary>
    /// 기준일자 또는 특정일자로 부터 선택한 년도의 진단명 목록을 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="year">선택한 년도</param>
    /// <returns>진료기록 개체</returns>
    IEnumerable<Js> GetJsList(Enums.환자구분 patientClass, int year);

    /// <summary>
    /// 진료기록 개체를 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="begin">조회 시작일</param>
    /// <param name="end">조회 마감일</param>
    /// <returns></returns>
    IEnumerable<Js> GetJsList(Enums.환자구분 patientClass, DateTime begin, DateTime end);

    /// <summary>
    /// 진료기록 개체를 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="begin">조회 시작일</param>
    /// <param name="end">조회 마감일</param>
    /// <returns></returns>
    Task<IEnumerable<Js>> GetJsListAsync(Enums.환자구분 patientClass, DateTime begin, DateTime end);

    /// <summary>
    /// 진료기록 개체를 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="patientNumber">환자등록번호</param>
    /// <param name="startDate">0시 기준 시작일</param>
    /// <returns></returns>
    Task<Js> GetRecentJsAsync(Enums.환자구분 patientClass, string patientNumber, DateTime startDate);

    /// <summary>
    /// 진료기록 개체 목록를 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="patientNumber">환자등록번호</param>
    /// <param name="begin">시작일</param>
    /// <param name="end">마감일</param>
    /// <returns></returns>
    IEnumerable<Js> GetJsList(Enums.환자구분 patientClass, string patientNumber, DateTime begin, DateTime end);

    /// <summary>
    /// 진료기록 개체 목록를 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="patientNumber">환자등록번호</param>
    /// <param name="year">대상년도</param>
    /// <returns></returns>
    IEnumerable<Js> GetJsList(Enums.환자구분 patientClass, string patientNumber, int year);

    /// <summary>
    /// 진료기록 개체를 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="wno">방문번호</param>
    /// <param name="selectDate">선택일</param>
    /// <returns></returns>
    Js GetJsByDate(Enums.환자구분 patientClass, int wno, DateTime selectDate);

    /// <summary>
    /// 선택일의 환자 수를 가져온다.
    /// </summary>
    /// <param name="selectDate">선택일</param>
    /// <param name="doctorId">의사 아이디</param>
    /// <returns></returns>
    int GetPatientCount(DateTime selectDate, string doctorId);

    /// <summary>
    /// 방문번호에 해당하는 증상 메모를 저장한다.
    /// </summary>
    /// <param name="patientClass">환자구분</param>
    /// <param name="visitNumber">방문번호</param>
    /// <param name="encounterDate">기록일</param>
    /// <param name="text">내용</param>
    /// <param name="rtfText">RTF 서식 내용</param>
    /// <returns></returns>
    int SaveSymptomMemo(Enums.환자구분 patientClass, int visitNumber, DateTime encounterDate, string text, string rtfText);

    /// <summary>
    /// 방문번호에 해당하는 내원정보를 저장한다.
    /// </summary>
    /// <param name="patientClass">환자구분</param>
    /// <param name="js">진료기록 개체</param>
    /// <returns></returns>
    int SaveEncounterInfo(Enums.환자구분 patientClass, Js js);

    /// <summary>
    /// 방문번호에 해당하는 보험별 사항을 저장한다.
    /// </summary>
    /// <param name="patientClass">환자구분</param>
    /// <param name="encounterDate">기록일</param>
    /// <param name="visitNumber">방문번호</param>
    /// <param name="flag">구분자</param>
    /// <param name="dataSet">저장할 데이터 내용</param>
    /// <returns></returns>
    int SaveInsuranceInfo(Enums.환자구분 patientClass, DateTime encounterDate, int visitNumber, string flag, string dataSet);
  }
}
