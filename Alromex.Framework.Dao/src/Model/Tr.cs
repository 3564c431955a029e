using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Dao.Model
{
	/// <summary>
	/// Order line row keyed by Year, PatientClass, Wno and Ono, with POno naming the order it hangs
	/// off. Non-nullable ints read 0 where the column is empty.
	/// </summary>
	public class Tr
	{
		/// <summary> 연부 </summary>
		public int Year { get; set; }

		/// <summary> 환자구분(0) </summary>
		public 환자구분 PatientClass { get; set; }

		/// <summary> 접수번호(0) </summary>
		public int Wno { get; set; }

		/// <summary> 오더번호 </summary>
		public int Ono { get; set; }

		/// <summary> 이오더번호 </summary>
		public int POno { get; set; }

		/// <summary> TR코드(30) </summary>
		public string TrCode { get; set; }

		/// <summary> 서식코드(12) </summary>
		public string FaceCode { get; set; }

		/// <summary> 수가코드(12) </summary>
		public string CgCode { get; set; }

		/// <summary> 상대가(원) </summary>
		public decimal? CgSuga { get; set; }

		/// <summary> 요양기관청구액 </summary>
		public decimal? IlSuga { get; set; }

		/// <summary> 본인부담금액 </summary>
		public decimal? JbSuga { get; set; }

		/// <summary> 시행일자(8) </summary>
		public System.DateTime SDate { get; set; }

		/// <summary> 별표구분(5) </summary>
		public string SepSymbol { get; set; }

		/// <summary> 한글약품명(80) </summary>
		public string KName { get; set; }

		/// <summary> 영문약품명(150) </summary>
		public string EName { get; set; }

		/// <summary> 기타검사,검사부대행위 구분(1) </summary>
		public int CdGubun { get; set; }

		/// <summary> 건강보험청구코드 </summary>
		public int OneTwo { get; set; }

		/// <summary> 행위구분(1) </summary>
		public int? Chupsu { get; set; }

		/// <summary> trdays dose timesoneday할 것 </summary>
		public int TrDay { get; set; }

		/// <summary> 약물 용량 </summary>
		public decimal TrDose { get; set; }

		/// <summary> 용법(5) </summary>
		public string TrMethod { get; set; }

		/// <summary> 필름수 이미징수(3자리),IFile.FilmNo </summary>
		public string FilmNo { get; set; }

		/// <summary> 외부의뢰 부위 1외부의뢰 2진료과쪽으로 </summary>
		public int Site { get; set; }

		/// <summary> 임종선언관련(1)동의함,0,2),바이탈 일부러 regit발급하지 말것 </summary>
		public int Shut { get; set; }

		/// <summary> xray 판독수가 status 표준판독은 1로 수정 </summary>
		public int BTr { get; set; }

		/// <summary> xray 촬영수가 status 를 transfer </summary>
		public int BCg { get; set; }

		/// <summary> xray exposure handle, |진찰료,판독료 전송 입원에는 transfer </summary>
		public int BConv { get; set; }

		/// <summary> 투여구분(1:경구/2:주사) </summary>
		public int SMethod { get; set; }

		/// <summary> 약물구분(4) </summary>
		public string Item { get; set; }

		/// <summary> 보조(2) </summary>
		public string Gasan { get; set; }

		/// <summary> 임상우선순위 </summary>
		public int Clr { get; set; }

		/// <summary> 조건 </summary>
		public int Cond { get; set; }

		/// <summary> 수탁번호 </summary>
		public int? Sutak { get; set; }

		/// <summary> 검사결과 </summary>
		public string SRes1 { get; set; }

		/// <summary> 검사결과 </summary>
		public string SRes2 { get; set; }

		/// <summary> 초기치 </summary>
		public string MRes { get; set; }

		/// <summary> 저가구매 </summary>
		public int? LowYak { get; set; }

		/// <summary> 수탁번호(4) </summary>
		public int? SutakNum { get; set; }

		/// <summary> 용량명 </summary>
		public string TrMethod1 { get; set; }

		/// <summary> 가산율 </summary>
		public decimal GRate { get; set; }

		/// <summary> 관찰 </summary>
		public int Alo { get; set; }

		/// <summary> 우선순위 </summary>
		public int PriGb { get; set; }

		/// <summary> 원코드 </summary>
		public int OrgOneTwo { get; set; }

		/// <summary> 출력준용Data </summary>
		public int? Junyong { get; set; }

		/// <summary> 약효분류(5) </summary>
		public string Effect { get; set; }

		/// <summary> 사고접수 </summary>
		public int? MachuiFlag { get; set; }

		/// <summary> 혈액제제 전산코드 </summary>
		public string HyelName { get; set; }

		/// <summary> EXE 효부 send flag(1) </summary>
		public int? TwFlag { get; set; }

		/// <summary> 성인 :사용자id(15) </summary>
		public string UserId { get; set; }

		/// <summary> 별표외수가(0) </summary>
		public decimal? ExSuga { get; set; }

		/// <summary> 과잉요인 </summary>
		public int? JcFlag { get; set; }

		/// <summary> 6대처방분류번호 </summary>
		public int? DrgRewardRate { get; set; }

		/// <summary>
		/// MemberwiseClone makes a shallow copy. All members are value types or immutable strings,
		/// so changing the copy never changes the source; a mutable reference member added later
		/// would be shared between both.
		/// </summary>
		public Tr Clone() => (Tr)MemberwiseClone();
	}
}
