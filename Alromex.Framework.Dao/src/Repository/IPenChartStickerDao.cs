using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model;

namespace Alromex.Framework.Dao.Repository
{
	/// <summary>
	/// 펜차트 스티커 DB 이벤트 인터페이스
	/// </summary>
	public interface IPenChartStickerDao
	{
		/// <summary>
		/// 전체 펜 스티커 정보를 조회한다.
		/// </summary>
		/// <returns></returns>
		IEnumerable<PenChartSticker> GetAll();

		/// <summary>
		/// 특정 펜 스티커 정보를 조회한다.
		/// </summary>
		/// <param name="id">펜차트 스티커 ID</param>
		/// <returns></returns>
		PenChartSticker Get(int id);

		/// <summary>
		/// 특정 펜 스티커 정보를 가져온다.
		/// 비동기 방식을 사용한다.
		/// </summary>
		/// <param name="userId">사용자 ID</param>
		/// <returns></returns>
		Task<IEnumerable<PenChartSticker>> GetAll(string userId);

		/// <summary>
		/// 스티커 목록 정보를 가져온다.
		/// 비동기 방식을 사용한다.
		/// </summary>
		/// <param name="categoryId">스티커 카테고리 ID</param>
		/// <returns></returns>
		Task<IEnumerable<PenChartSticker>> GetStickers(int categoryId);

		/// <summary>
		/// 펜 스티커 정보를 추가한다.
		/// 비동기 방식을 사용한다.
		/// </summary>
		/// <param name="penChartSticker">펜차트 스티커</param>
		/// <returns></returns>
		Task<int> Insert(PenChartSticker penChartSticker);

		/// <summary>
		/// 펜차트 스티커의 사용횟수를 증가시킨다.
		/// </summary>
		/// <param name="id">펜차트 스티커ID</param>
		/// <param name="isDefault">기본 스티커</param>
		/// <returns></returns>
		Task<int> UpdateUsedAt(int id, bool isDefault);

		/// <summary>
		/// 펜차트 스티커를 삭제한다.
		/// 비동기 방식을 사용한다.
		/// </summary>
		/// <param name="id">펜차트 스티커ID</param>
		/// <returns></returns>
		Task<int> Delete(int id);

		/// <summary>
		/// 특정 펜 스티커 기본값 정보를 가져온다.
		/// </summary>
		/// <param name="id">펜차트 스티커 ID</param>
		/// <returns></returns>
		PenChartSticker GetDefault(int id);

		/// <summary>
		/// 펜 스티커 기본값 정보를 조회한다.
		/// 비동기 방식을 사용한다.
		/// </summary>
		/// <returns></returns>
		Task<IEnumerable<PenChartSticker>> GetAllDefault();

		/// <summary>
		/// 펜차트 스티커 기본값 목록 정보를 가져온다.
		/// 비동기 방식을 사용한다.
		/// </summary>
		/// <param name="categoryId">펜차트 스티커 기본값 카테고리ID</param>
		/// <returns></returns>
		Task<IEnumerable<PenChartSticker>> GetStickersDefault(int categoryId);
	}
}
