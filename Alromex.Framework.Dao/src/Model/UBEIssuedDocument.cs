// ReSharper disable StringLiteralTypo

namespace Alromex.Framework.Dao.Model
{
	/// <summary>
	/// Issued document row. DocumentId refers to UBEDocument.DocumentID.
	/// </summary>
	public class UBEIssuedDocument
	{
		/// <summary> 발행문서 문서 예약/발급 아이디 </summary>
		public int IssuedDocumentsID { get; set; }

		/// <summary> 문서관리 ID </summary>
		public int DocumentId { get; set; }

		/// <summary> 발행문서 고유번호 </summary>
		public string IssuedDocumentNo { get; set; }

		/// <summary> 사용자 ID </summary>
		public string UserId { get; set; }

		/// <summary> 문서 제목 </summary>
		public string Title { get; set; }

		/// <summary> 문서 저장 경로 </summary>
		public string DocumentSavedPath { get; set; }

		/// <summary> 문서 작성 일시 </summary>
		public System.DateTime CreateDateTime { get; set; }

		/// <summary> 최종 수정 일시 </summary>
		public System.DateTime LastEditDateTime { get; set; }

		/// <summary> Document 서비스 제공자 (OCSKin,EMR etc)  </summary>
		public string ServiceOwner { get; set; }

		/// <summary> Document 데이터 포멧(문서내부/외부) </summary>
		public string DataFormat { get; set; }
	}
}
