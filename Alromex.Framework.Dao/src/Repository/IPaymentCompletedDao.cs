using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
	/// <summary>
	/// 완료된 수납 DAO 인터페이스
	/// </summary>
	public interface IPaymentCompletedDao : IDao
	{
		/// <summary>
		/// 완료된 수납 목록을 비동기적으로 조회한다.
		/// </summary>
		/// <param name="from">시작 일시</param>
		/// <param name="to">종료 일시</param>
		/// <returns></returns>
		Task<IEnumerable<PaymentCompleted>> GetPaymentCompletedAsync(DateTime from, DateTime to);
	}
}
