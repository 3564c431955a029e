using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// Form templates keyed by string id, with lookup by file path and text search.
  /// </summary>
  public interface IPenChartSampleDocDao : IDaoAll<PenChartSampleDoc>, IDaoUpdatable<PenChartSampleDoc>
	{
		/// <summary>
		/// 특정 펜차트 서식템플릿을 가져온다.
		/// </summary>
		/// <param name="id">서식ID</param>
		/// <returns></returns>
		PenChartSampleDoc Get(string id);

		/// <summary>
		/// 펜차트 서식템플릿 구분을 삭제한다.
		/// </summary>
		/// <param name="id"></param>
		void Delete(string id);

		/// <summary>
		/// 특정 펜차트 서식템플릿 구분 정보를 가져온다.
		/// 비동기 방식을 사용한다.
		/// </summary>
		/// <returns></returns>
		Task<IEnumerable<PenChartSampleDoc>> GetAllPenChartSampleDocsAsync();

		/// <summary>
		/// 펜차트 서식을 가져온다.
		/// 비동기 방식을 사용한다.
		/// </summary>
		/// <param name="id">펜차트 서식 ID</param>
		/// <returns></returns>
		Task<PenChartSampleDoc> GetPenChartSampleDocAsync(string id);

    /// <summary>
    /// 펜차트 서식을 파일경로로 가져온다.
    /// </summary>
    /// <param name="filePath">파일경로</param>
    /// <returns></returns>
    Task<PenChartSampleDoc> GetPenChartSampleDocAsyncByFilePath(string filePath);

    /// <summary>
    /// 펜차트 서식을 검색한다.
    /// </summary>
    /// <param name="searchText">검색어</param>
    /// <param name="type">검색 서식 타입</param>
    /// <returns></returns>
    Task<IEnumerable<PenChartSampleDoc>> GetSearchPenChartSampleDoc(string searchText, string type);

		/// <summary>
		/// 기존 펜차트 서식을 삭제한다.
		/// 비동기 방식을 사용한다.
		/// </summary>
		/// <param name="id">펜차트 서식 ID</param>
		/// <returns></returns>
		Task<int> DeleteAsync(string id);

		/// <summary>
		/// 신규 펜차트 서식을 추가한다.
		/// 비동기 방식을 사용한다.
		/// </summary>
		/// <param name="penChartSampleDoc">펜차트 서식</param>
		/// <returns></returns>
		Task<int> InsertAsync(PenChartSampleDoc penChartSampleDoc);

		/// <summary>
		/// 펜차트 서식을 수정한다.
		/// 비동기 방식을 사용한다.
		/// </summary>
		/// <param name="penChartSampleDoc">펜차트 서식</param>
		/// <returns></returns>
		Task<int> UpdateAsync(PenChartSampleDoc penChartSampleDoc);
	}
}
