using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// 예약정보 Client 인터페이스
  /// </summary>
  public interface IReservationSpaceDao
  {
    /// <summary>
    /// 예약정보 개체 가져옴
    /// </summary>
    /// <param name="id">Space ID</param>
    /// <returns></returns>
    ReservationSpace Get(int id);
    
    /// <summary>
    /// 전체 예약정보 개체 목록
    /// </summary>
    /// <param name="ids">ID 배열</param>
    /// <returns></returns>
    IEnumerable<ReservationSpace> GetReservationSpaces(int[] ids);

    /// <summary>
    /// 전체 예약정보 개체 가져옴
    /// </summary>
    /// <returns></returns>
    Task<IEnumerable<ReservationSpace>> GetAllAsync();
  }
}
