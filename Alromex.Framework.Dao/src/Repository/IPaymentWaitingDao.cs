using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
	/// <summary>
	/// 대기중인 수납 DAO 인터페이스
	/// </summary>
	public interface IPaymentWaitingDao : IDao
	{
		/// <summary>
		/// 대기중인 수납 목록을 비동기 방식으로 조회한다.
		/// </summary>
		/// <param name="from">시작 일시</param>
		/// <param name="to">종료 일시</param>
		/// <returns></returns>
		Task<IEnumerable<PaymentWaiting>> GetPaymentWaitingAsync(DateTime from, DateTime to);

		/// <summary>
		/// 미수금 목록를 조회한다.
		/// </summary>
		/// <param name="cno">환자번호</param>
		/// <param name="attachedYear">선택년도</param>
		/// <returns></returns>
		IEnumerable<UnCollectedBill> GetUnCollectedBills(string cno, int attachedYear);

		/// <summary>
		/// 수납정보 기본값을 조회한다.
		/// </summary>
		/// <param name="cno"></param>
		/// <param name="isTax"></param>
		/// <returns></returns>
		Balance GetBalance(string cno, bool isTax);

		/// <summary>
		/// 할인정보를 조회한다.
		/// </summary>
		/// <param name="wno"></param>
		/// <param name="attachedYear"></param>
		/// <returns></returns>
		IEnumerable<Discounto> GetDiscountos(int wno, int attachedYear);
	}
}
