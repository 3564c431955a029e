namespace Alromex.Framework.Dao.Model
{
	/// <summary>
	/// Stored document row. Both byte arrays may be large and are held whole in memory; either one
	/// can be null when no content was loaded.
	/// </summary>
	public class UBEDocument
	{
		/// <summary> 문서관리 ID: 문서ID </summary>
		public int DocumentID { get; set; }

		/// <summary> 문서항목 ID: 문서구분항목ID : 2:진단서/증명서/소견서, 3:의뢰서류, 4:동의서, 5:외부작성문서 </summary>
		public int CategoryID { get; set; }

		/// <summary> 문서 유형 ID: 1:서식, 2:문서(<=& 서식 문서)  / ex) 진단서, 수술기록, 서약서, 가족력란, 의뢰서, 자료사진 </summary>
		public int DocumentTypeID { get; set; }

		/// <summary> 문서 라이브러리-서식 ID </summary>
		public int DocumentLibID { get; set; }

		/// <summary> 문서 런타임 UUID </summary>
		public string UUID { get; set; }

		/// <summary> 문서 제목 </summary>
		public string Title { get; set; }

		/// <summary> 문서 바이너리 </summary>
		public byte[] DocumentBinary { get; set; }

		/// <summary> 수정어부(문서저장-안됨) </summary>
		public bool isModify { get; set; }

		/// <summary> 삭제어부(내부관리) </summary>
		public bool isDelete { get; set; }

		/// <summary> 최초작성자:필수정보입니다. </summary>
		public string CreateUserID { get; set; }

		/// <summary> 최종수정자:필수정보입니다. </summary>
		public string LastEditUserID { get; set; }

		/// <summary> 최초작성일시:필수정보입니다. </summary>
		public System.DateTime CreatedDatetime { get; set; }

		/// <summary> 최종수정일시:필수정보입니다. </summary>
		public System.DateTime LastEditDatetime { get; set; }

		/// <summary> 대표 ID - 복용약-수정본 문서ID </summary>
		public int MainDocumentID { get; set; }

		/// <summary> 복용약-수정버전 </summary>
		public int DrugCount { get; set; }

		/// <summary> 썸네일 이미지 PNG바이너리 변환 </summary>
		public byte[] ThumbnailBinary { get; set; }

		/// <summary> 등록타입 : 0:신규등록, 1:문서복사 </summary>
		public int DocumentRegisterType { get; set; }

		/// <summary> 문서서식 라이브러리 Info(xml) 저장 </summary>
		public string DocumentLIBInfoOLD { get; set; }

		/// <summary> 의료진 ID별 문서서식 라이브러리 Info(xml) 저장 </summary>
		public string UserDocumentLIBInfoOLD { get; set; }
	}
}
