using Alromex.Framework.Dao.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// Reservation schedule rows read by number, range or patient and day.
  /// </summary>
  public interface ISchedDao
  {
    #region == 조회 ==

    /// <summary>
    /// 예약 데이터를 가져온다.
    /// </summary>
    /// <param name="sno">SCHED_NUM</param>
    /// <returns></returns>
    Sched Get(int sno);

    /// <summary>
    /// 예약 데이터 목록을 가져온다.
    /// 비동기 방식을 사용한다.
    /// </summary>
    /// <param name="begin">시작일시</param>
    /// <param name="end">종료일시</param>
    /// <returns></returns>
    Task<IEnumerable<Sched>> GetAllAsync(DateTime begin, DateTime end);

    /// <summary>
    /// All reservations for one patient on the given day.
    /// </summary>
    Task<IEnumerable<Sched>> GetAllAsync(string patientNumber,DateTime day);


    /// <summary>
    /// 예약 데이터 목록을 가져온다.
    /// </summary>
    /// <param name="begin">시작일시</param>
    /// <param name="end">종료일시</param>
    /// <returns></returns>
    IEnumerable<Sched> GetAll(DateTime begin, DateTime end);
    #endregion

    #region == 수정 ==
    /// <summary>
    /// 예약 데이터를 수정한다.
    /// 비동기 방식을 사용한다.
    /// </summary>
    /// <param name="sched">예약 정보</param>
    /// <returns></returns>
    Task<bool> UpdateAsync(Model.Sched sched);
    #endregion
  }
}
