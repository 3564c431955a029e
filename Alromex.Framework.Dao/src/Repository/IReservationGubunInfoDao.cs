using System.Collections.Generic;
using Alromex.Framework.Dao.Model;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// Reservation type details keyed by int number.
  /// </summary>
  public interface IReservationGubunInfoDao
  {
    /// <summary>
    /// 예약구분정보 개체 가져옴
    /// </summary>
    /// <param name="rgno">예약구분번호</param>
    /// <returns></returns>
    ReservationGubunInfo Get(int rgno);

    /// <summary>
    /// 예약구분정보 개체 목록
    /// </summary>
    /// <param name="rgnos">예약구분번호 배열</param>
    /// <returns></returns>
    IEnumerable<ReservationGubunInfo> GetReservationGubunInfos(int[] rgnos);
  }
}
