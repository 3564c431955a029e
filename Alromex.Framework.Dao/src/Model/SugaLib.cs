namespace Alromex.Framework.Dao.Model
{
	/// <summary>
	/// Fee library row. Cost slot n pairs its start date Sdate n with amount Scost n, and Jumsu1 to
	/// Jumsu3 follow the same 1 to 3 numbering.
	/// </summary>
	public class SugaLib
	{
		/// <summary> 순번 </summary>
		public int Sno {get;set;}

		/// <summary> 가슈가코드 </summary>
		public string Cgcode {get;set;}

		/// <summary> 명칭한글 </summary>
		public string Kname {get;set;}

		/// <summary> 명칭영문 </summary>
		public string Ename {get;set;}

		/// <summary> 명칭전산 </summary>
		public string Exmc {get;set;}

		/// <summary> 우선순위산정 </summary>
		public int? Prigb {get;set;}

		/// <summary> 성인 공용약품 코드 </summary>
		public string Item {get;set;}

		/// <summary> 수가단위 </summary>
		public string Unit {get;set;}

		/// <summary> 건강보험청구코드 </summary>
		public int? Onetwo {get;set;}

		/// <summary> 구분코드검사처방구분 </summary>
		public int? Cdgubun {get;set;}

		/// <summary> 수가1시작일 </summary>
		public System.DateTime? Sdate1 {get;set;}

		/// <summary> 수가1금액 </summary>
		public decimal? Scost1 {get;set;}

		/// <summary> 수가2시작일 </summary>
		public System.DateTime? Sdate2 {get;set;}

		/// <summary> 수가2금액 </summary>
		public decimal? Scost2 {get;set;}

		/// <summary> 수가3시작일 </summary>
		public System.DateTime? Sdate3 {get;set;}

		/// <summary> 수가3금액 </summary>
		public decimal? Scost3 {get;set;}

		/// <summary> 참고치남자시작 </summary>
		public decimal? Rsman {get;set;}

		/// <summary> 참고치남자끝 </summary>
		public decimal? Reman {get;set;}

		/// <summary> 참고치남자 </summary>
		public string Refman {get;set;}

		/// <summary> 참고치여자시작 </summary>
		public decimal? Rswom {get;set;}

		/// <summary> 참고치여자끝 </summary>
		public decimal? Rewom {get;set;}

		/// <summary> 참고치여자 </summary>
		public string Refwom {get;set;}

		/// <summary> 참고치시작 </summary>
		public decimal? Rschi {get;set;}

		/// <summary> 참고치끝 </summary>
		public decimal? Rechi {get;set;}

		/// <summary> 참고치 </summary>
		public string Refchi {get;set;}

		/// <summary> 참고치단위 </summary>
		public string Refunit {get;set;}

		/// <summary> 내과 </summary>
		public int? Im {get;set;}

		/// <summary> 소아 </summary>
		public int? Ped {get;set;}

		/// <summary> 부인 </summary>
		public int? Obgy {get;set;}

		/// <summary> 정형 </summary>
		public int? Os {get;set;}

		/// <summary> 안과 </summary>
		public int? Eye {get;set;}

		/// <summary> 이비 </summary>
		public int? Ent {get;set;}

		/// <summary> 진료지원 </summary>
		public int? Js {get;set;}

		/// <summary> 1차호환상대가 </summary>
		public decimal? Jumsu1 {get;set;}

		/// <summary> 2차호환상대가 </summary>
		public decimal? Jumsu2 {get;set;}

		/// <summary> 3차호환상대가 </summary>
		public decimal? Jumsu3 {get;set;}
	}
}
