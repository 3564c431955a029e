using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Dao.Model
{
	/// <summary>
	/// Row for an outsourced test order. Year, PatientClass, Wno and Ono are the same key members
	/// that Tr and TrEtc carry, so rows of these types can be matched on those four values.
	/// </summary>
	public class SutakCode
	{
		/// <summary> 연부 </summary>
		public int Year { get; set; }

		/// <summary> 환자구분(0) </summary>
		public 환자구분 PatientClass { get; set; }

		/// <summary> 접수번호 </summary>
		public int Wno { get; set; }

		/// <summary> 오더번호 </summary>
		public int Ono { get; set; }

		/// <summary> 표본검체 : Nt(neutral thrombin),RL( olithion),RLT  (tirode) </summary>
		public string Sample { get; set; }
		/// <summary>
		/// Nullable decimal, so a missing score stays null instead of reading as 0.
		/// </summary>
		public decimal? Cgjumsu { get; set; }
		/// <summary>
		/// Fifteen generic text slots with no fixed meaning here. Code that reads them must agree
		/// with the writer on which slot holds what.
		/// </summary>
		public string Tmpvarchar1 { get; set; }
		public string Tmpvarchar2 { get; set; }
		public string Tmpvarchar3 { get; set; }
		public string Tmpvarchar4 { get; set; }
		public string Tmpvarchar5 { get; set; }
		public string Tmpvarchar6 { get; set; }
		public string Tmpvarchar7 { get; set; }
		public string Tmpvarchar8 { get; set; }
		public string Tmpvarchar9 { get; set; }
		public string Tmpvarchar10 { get; set; }
		public string Tmpvarchar11 { get; set; }
		public string Tmpvarchar12 { get; set; }
		public string Tmpvarchar13 { get; set; }
		public string Tmpvarchar14 { get; set; }
		public string Tmpvarchar15 { get; set; }

		/// <summary> 재료비 : 단가A==&gt;1차 점수 </summary>
		public decimal? Jbjumsu { get; set; }

		/// <summary> 일반준용 : 단가B==&gt;3차 점수 </summary>
		public decimal? Iljumsu { get; set; }

		/// <summary> 분업코드 </summary>
		public string Bunupcode { get; set; }

		/// <summary> 분업코드 분류 </summary>
		public int? Bunupgubun { get; set; }
		/// <summary>
		/// Both dates are nullable, so a period with no start or no end is allowed.
		/// </summary>
		public System.DateTime? Examsdate { get; set; }
		public System.DateTime? Examedate { get; set; }

		/// <summary> 투여약량 : I_DOSE </summary>
		public decimal? Tryak { get; set; }

		/// <summary> 투여횟수 : I_TRCNT </summary>
		public int? Trcnt { get; set; }

		/// <summary> trcm code </summary>
		public string Duptrcm { get; set; }

		/// <summary> trcm code </summary>
		public string Pttrcm { get; set; }

		/// <summary> trcm code </summary>
		public string Jtrcm { get; set; }

		/// <summary> trcm code </summary>
		public string Sdtrcm { get; set; }

		/// <summary> trcm code </summary>
		public string Gjtrcm { get; set; }

		/// <summary> 입원 추가금 trcm code </summary>
		public string Prntrcm { get; set; }
	}
}
