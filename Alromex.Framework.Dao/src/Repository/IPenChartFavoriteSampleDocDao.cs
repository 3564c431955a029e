using System.Threading.Tasks;
using Alromex.Framework.Dao.Model;

namespace Alromex.Framework.Dao.Repository
{
	/// <summary>
	/// 펜 차트 즐겨찾기 서식 테이블 DAO 인터페이스
	/// </summary>
	public interface IPenChartFavoriteSampleDocDao
	{
		/// <summary>
		/// 특정 펜 차트 즐겨찾기 서식 정보를 가져온다.
		/// 비동기 방식을 사용한다.
		/// </summary>
		/// <param name="userId">사용자 ID</param>
		/// <returns></returns>
		Task<PenChartFavoriteSampleDoc> GetPenChartFavoriteSampleDocAsync(string userId);

		/// <summary>
		/// 신규 즐겨찾기 정보를 추가한다.
		/// 비동기 방식을 사용한다.
		/// </summary>
		/// <param name="penChartFavoriteSampleDoc">즐겨찾기 정보</param>
		/// <returns></returns>
		Task<int> InsertAsync(PenChartFavoriteSampleDoc penChartFavoriteSampleDoc);

		/// <summary>
		/// 즐겨찾기 정보를 수정한다.
		/// 비동기 방식을 사용한다.
		/// </summary>
		/// <param name="penChartFavoriteSampleDoc">즐겨찾기 정보</param>
		/// <returns></returns>
		Task<int> UpdateAsync(PenChartFavoriteSampleDoc penChartFavoriteSampleDoc);

		/// <summary>
		/// 즐겨찾기 정보를 삭제한다.
		/// 비동기 방식을 사용한다.
		/// </summary>
		/// <param name="userId">사용자 ID</param>
		/// <returns></returns>
		Task<int> DeleteAsync(string userId);
	}
}
