using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model;

namespace Alromex.Framework.Dao.Repository
{
	/// <summary>
	/// 예약구분 Client 인터페이스
	/// </summary>
	public interface IReservationGubunDao
	{
		/// <summary>
		/// 전체 예약구분을 조회한다.
		/// </summary>
		/// <returns></returns>
		Task<IEnumerable<ReservationGubun>> GetAllAsync();
	}
}
