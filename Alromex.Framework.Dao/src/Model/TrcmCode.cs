namespace Alromex.Framework.Dao.Model
{
	/// <summary>
	/// Treatment comment code linked to a fee code through Cgcode.
	/// </summary>
	public class TrcmCode
	{
		/// <summary> 사용자ID </summary>
		public string Userid {get;set;}

		/// <summary> 검사/처방구분(2자리) </summary>
		public string Ucode {get;set;}

		/// <summary> 상대청구수가(가슈가 12자리코드) </summary>
		public string Cgcode {get;set;}

		/// <summary> 약품용량(1-9) </summary>
		public int Ono {get;set;}

		/// <summary> 코드 </summary>
		public string Trcmcode {get;set;}

		/// <summary> 내용(연속처방등록에 Content실기입하므로 필수아님) </summary>
		public string Content {get;set;}

		/// <summary> 설명팝업 여부 </summary>
		public int Popup {get;set;}
	}
}
