using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model;

namespace Alromex.Framework.Dao.Repository
{
	/// <summary>
	/// 펜차트 스티커 카테고리 조회에 대한 DB 접근 인터페이스
	/// </summary>
	public interface IPenChartStickerCategoryDao
	{
		/// <summary>
		/// 카테고리 정보를 조회한다
		/// </summary>
		/// <param name="categoryId"></param>
		/// <returns></returns>
		PenChartStickerCategory Get(int categoryId);

		/// <summary>
		/// 카테고리별 스티커 목록 데이터를 조회한다.(해당 지점)
		/// </summary>
		/// <param name="userId">지점코드</param>
		/// <returns></returns>
		Task<IEnumerable<PenChartStickerCategory>> GetAll(string userId);

		/// <summary>
		/// 카테고리별 스티커 목록 데이터를 조회한다.(기본값)
		/// </summary>
		/// <returns></returns>
		Task<IEnumerable<PenChartStickerCategory>> GetAllDefault();

		/// <summary>
		/// 스티커 카테고리 정보를 추가한다.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="userId"></param>
		/// <returns></returns>
		Task<int> Insert(string name, string userId);

		/// <summary>
		/// 스티커 카테고리 정보를 업데이트한다.
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		Task<int> Update(int id, string name);

		/// <summary>
		/// 스티커카테고리 정보를 삭제한다.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		Task<int> Delete(int id);
	}
}
