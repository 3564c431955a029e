using System;
using System.Collections.Generic;
using Alromex.Framework.Common.Global;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// Extra route data stored per year and patient class.
  /// </summary>
  public interface IRouteEtcDao : IDao
  {
    /// <summary>
    /// 대상 년도에 대한 기타 경로 정보 목록을 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="year">대상년도</param>
    /// <returns></returns>
    IEnumerable<RouteEtc> GetRouteEtcsByYear(Enums.환자구분 patientClass, int year);

    /// <summary>
    /// 대상 년도에 대한 기타 경로 정보 목록을 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="year">대상년도</param>
    /// <param name="routeIds">경로 ID 배열</param>
    /// <returns></returns>
    IEnumerable<RouteEtc> GetRouteEtcsByYear(Enums.환자구분 patientClass, int year, int[] routeIds);

    /// <summary>
    /// 대상 년도에 대한 기타 경로 정보를 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="year">대상년도</param>
    /// <param name="routeId">경로 ID</param>
    /// <returns></returns>
    RouteEtc GetRouteEtcByYear(Enums.환자구분 patientClass, int year, int routeId);

    /// <summary>
    /// 대상 년도 및 기간 대한 기타 경로 정보 목록을 가져온다.
    /// </summary>
    /// <param name="patientClass">외래, 입원 구분</param>
    /// <param name="from">시작일</param>
    /// <param name="to">종료일</param>
    /// <returns></returns>
    IEnumerable<RouteEtc> GetRouteEtcsByYear(Enums.환자구분 patientClass, DateTime from, DateTime to);
  }
}
