using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// Patient routing between rooms, read by year or date and updated one route at a time.
  /// </summary>
  public interface IRouteDao : IDao
  {
    /// <summary>
    /// 특정 날짜에 대한 단일 경로를 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="date">선택일자</param>
    /// <param name="wno">진찰번호</param>
    /// <returns></returns>
    Route GetRouteByDateAndWno(Enums.환자구분 patientClass, DateTime date, int wno);

    /// <summary>
    /// 특정 년도에 대한 여러 개의 경로 목록을 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="year">선택년도</param>
    /// <param name="visitNumber">진찰번호</param>
    /// <returns></returns>
    IEnumerable<Route> GetRoutesByVisitNumber(Enums.환자구분 patientClass, int year, int visitNumber);

    /// <summary>
    /// 특정 년도에 대한 경로를 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="year">선택년도</param>
    /// <param name="wnos">진찰번호 배열</param>
    /// <returns></returns>
    IEnumerable<Route> GetRoutes(Enums.환자구분 patientClass, int year, int[] wnos);

    /// <summary>
    /// 특정 년도에 대한 단일 경로를 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="year">선택년도</param>
    /// <param name="routeId">경로 ID</param>
    /// <returns></returns>
    Task<Route> GetRouteAsync(Enums.환자구분 patientClass, int year, int routeId);

    /// <summary>
    /// 특정 경로를 수정한다.
    /// </summary>
    /// <param name="patientClass">환자구분</param>
    /// <param name="route">경로 정보</param>
    /// <returns></returns>
    Task<int> UpdateRouteAsync(Enums.환자구분 patientClass, Route route);

    /// <summary>
    /// 특정 기간에 대한 여러 개의 경로 목록을 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="from">시작일</param>
    /// <param name="to">종료일</param>
    /// <returns></returns>
    Task<IEnumerable<Route>> GetRoutesAsync(Enums.환자구분 patientClass, DateTime from, DateTime to);

    /// <summary>
    /// 특정 기간에 대한 여러 개의 경로 목록을 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="progId">프로그램 ID</param>
    /// <param name="destStat">행선지 대기상태</param>
    /// <param name="from">시작일</param>
    /// <param name="to">종료일</param>
    /// <returns></returns>
    Task<IEnumerable<Route>> GetRoutesAsync(Enums.환자구분 patientClass, Enums.프로그램구분 progId, Enums.대기상태 destStat, DateTime from, DateTime to);
  }
}
