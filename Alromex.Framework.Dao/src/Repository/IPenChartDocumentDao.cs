using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// Pen-chart documents per patient and type, with paired sync and async members.
  /// </summary>
  public interface IPenChartDocumentDao
  {
    /// <summary>
    /// 전체 펜 차트를 가져온다.
    /// </summary>
    /// <returns></returns>
    IEnumerable<PenChartDocument> GetAll();

    /// <summary>
    /// 특정 펜차트 문서를 가져온다.
    /// 비동기 방식을 사용한다.
    /// </summary>
    /// <param name="id">펜차트 ID</param>
    /// <returns></returns>
    Task<PenChartDocument> GetPenChartDocumentAsync(int id);

    /// <summary>
    /// 환자별 펜차트 문서 목록을 가져옴
    /// 비동기 방식을 사용한다.
    /// </summary>
    /// <param name="patientNumber"> 환자번호</param>
    /// <returns></returns>
    Task<IEnumerable<PenChartDocument>> GetPatientPenChartDocumentAsync(string patientNumber, Enums.DocumentType documentType);

    /// <summary>
    /// 특정 펜차트 문서를 삭제한다.
    /// 비동기 방식을 사용한다.
    /// </summary>
    /// <param name="id">펜차트 ID</param>
    /// <returns></returns>
    Task<int> DeleteAsync(int id);

    /// <summary>
    /// 환자별 펜차트 문서을 삭제
    /// 비동기 방식을 사용한다.
    /// </summary>
    /// <param name="patientNumber"></param>
    /// <returns></returns>
    Task<int> DeletePatientPenChartAsync(string patientNumber, Enums.DocumentType documentType);

    /// <summary>
    /// 특정 펜차트 문서를 추가한다.
    /// 비동기 방식을 사용한다.
    /// </summary>
    /// <param name="penChartDocument">펜차트 문서</param>
    /// <returns></returns>
    Task<int> InsertAsync(PenChartDocument penChartDocument);

    /// <summary>
    /// 펜차트 문서명을 수정한다.
    /// 비동기 방식을 사용한다.
    /// </summary>
    /// <param name="documentId">문서 ID</param>
    /// <param name="userId">저장자</param>
    /// <param name="documentName">문서명</param>
    /// <returns></returns>
    Task<bool> UpdateDocumentNameAsync(int documentId, string userId, string documentName);

    /// <summary>
    /// 펜차트 문서 수정모드를 수정한다.
    /// 비동기 방식을 사용한다.
    /// </summary>
    /// <param name="documentId">문서 ID</param>
    /// <param name="isModifying">수정모드</param>
    /// <param name="modifyingUserID">수정중인 사용자</param>
    /// <returns></returns>
    Task<bool> UpdateModifyModeAsync(int documentId, bool isModifying, string modifyingUserID);

    /// <summary>
    /// 특정 펜차트 문서를 가져온다.
    /// </summary>
    /// <param name="id">펜차트 ID</param>
    /// <returns></returns>
    PenChartDocument Get(int id);

    /// <summary>
    /// 특정 펜차트 문서를 추가한다.
    /// </summary>
    /// <param name="penChartDocument">펜차트 문서</param>
    /// <returns></returns>
    int Insert(PenChartDocument penChartDocument);

    /// <summary>
    /// 특정 펜차트 문서를 수정한다.
    /// </summary>
    /// <param name="penChartDocument">펜차트 문서</param>
    /// <param name="testMode">테스트모드 여부</param>
    /// <returns></returns>
    int Update(PenChartDocument penChartDocument, bool testMode);

    /// <summary>
    /// 펜차트 문서명을 수정한다.
    /// </summary>
    /// <param name="documentId">문서 ID</param>
    /// <param name="userId">저장자</param>
    /// <param name="documentName">문서명</param>
    /// <returns></returns>
    int UpdateDocumentName(int documentId, string userId, string documentName);
  }
}
