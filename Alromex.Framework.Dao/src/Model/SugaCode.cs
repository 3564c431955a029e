namespace Alromex.Framework.Dao.Model
{
	/// <summary>
	/// Row of the fee and drug code table. Nullable members map columns that may be NULL;
	/// value-type members such as Bhgb, Initval, Drug and Inuse get their type default (0, or
	/// DateTime.MinValue for Begindate) when the column is empty, so a zero cannot be told apart
	/// from a missing value.
	/// </summary>
	public class SugaCode
	{
		/// <summary> 사원번호 </summary>
		public string UserId { get; set; }

		/// <summary> 구분코드(2) </summary>
		public string Ucode { get; set; }

		/// <summary> 상대가슈가코드(12) </summary>
		public string Cgcode { get; set; }

		/// <summary> 단위(10) </summary>
		public string Unit { get; set; }

		/// <summary> 한글명(80) </summary>
		public string Kname { get; set; }

		/// <summary> 영어명(150) </summary>
		public string Ename { get; set; }
		/// <summary>
		/// The three numbered start dates pair by index with the cost columns below: Sdate1 goes
		/// with Scost1, Jcost1, Icost1 and Gcost1, and likewise for 2 and 3. Keep the suffixes in
		/// step when adding or removing a slot.
		/// </summary>
		public System.DateTime? Sdate1 { get; set; }
		public System.DateTime? Sdate2 { get; set; }
		public System.DateTime? Sdate3 { get; set; }
		/// <summary>
		/// Costs are decimal so amounts keep their scale instead of being rounded by a
		/// floating-point type; null means no price is set for that slot.
		/// </summary>
		public decimal? Scost1 { get; set; }
		public decimal? Scost2 { get; set; }
		public decimal? Scost3 { get; set; }
		public decimal? Jcost1 { get; set; }
		public decimal? Jcost2 { get; set; }
		public decimal? Jcost3 { get; set; }
		public decimal? Icost1 { get; set; }
		public decimal? Icost2 { get; set; }
		public decimal? Icost3 { get; set; }
		public decimal? Gcost1 { get; set; }
		public decimal? Gcost2 { get; set; }
		public decimal? Gcost3 { get; set; }

		/// <summary> 본인부담구분 </summary>
		public int Bhgb { get; set; }

		/// <summary> 검사/처방구분 </summary>
		public int? Cdgubun { get; set; }

		/// <summary> 건강보험청구코드 </summary>
		public int? Onetwo { get; set; }

		/// <summary> 공용약물코드 </summary>
		public string Item { get; set; }

		/// <summary> 초기치 </summary>
		public decimal Initval { get; set; }

		/// <summary> 처방약물 </summary>
		public int Drug { get; set; }

		/// <summary> 설명자료 </summary>
		public string Link { get; set; }

		/// <summary> 방사선종속 </summary>
		public int Condition { get; set; }

		/// <summary> 검사별이름 </summary>
		public string Mname { get; set; }

		/// <summary> 용법Data </summary>
		public string Subject { get; set; }

		/// <summary> 약효분류 </summary>
		public string Effect { get; set; }

		/// <summary> 임상만 </summary>
		public int? Clr { get; set; }

		/// <summary> 출력준용Data </summary>
		public decimal? Junyong { get; set; }

		/// <summary> 별표구분명 </summary>
		public string Sepcode { get; set; }

		/// <summary> 추가급여(20110801) </summary>
		public int? Addok { get; set; }

		/// <summary> 심사통보 </summary>
		public int? Methodr { get; set; }

		/// <summary> 심사우선 </summary>
		public int? Methpri { get; set; }

		/// <summary> TR당 약물통합관리 </summary>
		public int? Trnum { get; set; }

		/// <summary> 오더 후 준용 </summary>
		public string Orieffect { get; set; }

		/// <summary> 행위구분 </summary>
		public int? Chupsu { get; set; }

		/// <summary> 혈액제제 전산명칭 </summary>
		public string Hyelname { get; set; }

		/// <summary> 예방접종유무 </summary>
		public int? Chkvacc { get; set; }

		/// <summary> 저가약 </summary>
		public int? Lowyak { get; set; }

		/// <summary> 저가약(내복) </summary>
		public int? Lowyak1 { get; set; }

		/// <summary> 저가약(외용) </summary>
		public int? Lowyak2 { get; set; }

		/// <summary> 저가약(주사) </summary>
		public int? Lowyak3 { get; set; }

		/// <summary> 약구분 </summary>
		public int? Yakgubun { get; set; }

		/// <summary> 분업코드 </summary>
		public string Bunupcode { get; set; }

		/// <summary> 분업코드 </summary>
		public int? Bunupgubun { get; set; }

		/// <summary> 용량명 </summary>
		public string Method { get; set; }

		/// <summary> 약품목수 </summary>
		public int? Yakcnt { get; set; }

		/// <summary> 사용여부 </summary>
		public int Inuse { get; set; }

		/// <summary> 구코드 </summary>
		public string Oldcgcode { get; set; }

		/// <summary> 연결코드 </summary>
		public string Dislink { get; set; }

		/// <summary> 연결팝업 </summary>
		public int Dislinkpopup { get; set; }

		/// <summary> 수탁번호 </summary>
		public string Sutaknum { get; set; }

		/// <summary> 가산율 </summary>
		public int? Gasan { get; set; }

		/// <summary> 가산예외행위 </summary>
		public int Exceptgasan { get; set; }

		/// <summary> 기준치유의검사 </summary>
		public int? Ispca { get; set; }

		/// <summary> 서식코드 </summary>
		public string FaceCode { get; set; }

		/// <summary> 변경일자 </summary>
		public System.DateTime Begindate { get; set; }

		/// <summary> CpoE용 촬영방법 </summary>
		public string Modality { get; set; }

		/// <summary> 실거래가 </summary>
		public int? Realcostflag { get; set; }

		/// <summary> 상대가 </summary>
		public int Supportorderable { get; set; }

		/// <summary> 안경처방 </summary>
		public int Iseyelens { get; set; }

		/// <summary> 6대처방 분류번호 </summary>
		public int Drgrewardrate { get; set; }
	}

	/// <summary>
	/// Fee code row joined with per-slot scores. Every base member is inherited, so a query feeding
	/// this type must return the SugaCode columns as well as the score columns.
	/// </summary>
	public class SugaCodeWithActingScore : SugaCode
	{
		/// <summary> CING코드 </summary>
		public string CingCode { get; set; }
		/// <summary>
		/// Score suffixes 1 to 3 follow the same slot numbering as Sdate1 to Sdate3 in the base
		/// class.
		/// </summary>
		public decimal? Sjumsu1 { get; set; }
		public decimal? Sjumsu2 { get; set; }
		public decimal? Sjumsu3 { get; set; }
		public decimal? Ijumsu1 { get; set; }
		public decimal? Ijumsu2 { get; set; }
		public decimal? Ijumsu3 { get; set; }
		public decimal? Jjumsu1 { get; set; }
		public decimal? Jjumsu2 { get; set; }
		public decimal? Jjumsu3 { get; set; }
		/// <summary>
		/// The underscore names must match their column names as they stand; renaming them breaks
		/// name-based mapping.
		/// </summary>
		public decimal? Small_Grate1 { get; set; }
		public decimal? Small_Grate2 { get; set; }
		public decimal? Small_Grate3 { get; set; }
		public decimal? Middle_Grate1 { get; set; }
		public decimal? Middle_Grate2 { get; set; }
		public decimal? Middle_Grate3 { get; set; }
	}
}
