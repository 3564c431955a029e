using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Dao.Model
{
	/// <summary>
	/// Payment summary row. All amounts are whole won in int, so no fractional currency is kept,
	/// and non-nullable amounts read 0 when the column is empty.
	/// </summary>
	public class TSunab
	{
		/// <summary> 연부 </summary>
		public int Year { get; set; }

		/// <summary> 환자구분(0) </summary>
		public 환자구분 PatientClass { get; set; }

		/// <summary> 접수번호(0) </summary>
		public int Wno { get; set; }

		/// <summary> 입퇴원번호 </summary>
		public int AdmNo { get; set; }

		/// <summary> 진료비총액(원) </summary>
		public int Totjinryobi { get; set; }

		/// <summary> 100% 본인구상금 </summary>
		public int Chunggu { get; set; }

		/// <summary> 본인부담금(원) </summary>
		public int Bongy { get; set; }

		/// <summary> 공단부담금(원) </summary>
		public int Bonngy { get; set; }

		/// <summary> 보험급여기금(원) </summary>
		public int Cutprice { get; set; }

		/// <summary> 할인전총액(원) </summary>
		public int Orderpri1 { get; set; }

		/// <summary> 할인총액(원) </summary>
		public int Orderpri2 { get; set; }

		/// <summary> 할인액(원) </summary>
		public int Discountpri { get; set; }

		/// <summary> 수금총액(원) </summary>
		public int Billpri1 { get; set; }

		/// <summary> 수금총액(원) </summary>
		public int Billpri2 { get; set; }

		/// <summary> 수금총액(원) </summary>
		public int Recvmoney { get; set; }

		/// <summary> 잔액(원) </summary>
		public int Rcvbl { get; set; }

		/// <summary> 환불액(원) </summary>
		public int Refndpri { get; set; }

		/// <summary> 성인: 사용자 ID(15) </summary>
		public string Sunabuid { get; set; }

		/// <summary> 상병명(80) </summary>
		public string Disname { get; set; }

		/// <summary> (80) </summary>
		public string Stdcode { get; set; }

		/// <summary> 장기이식환자 재료비명세서 출력여부(255) </summary>
		public string Trname { get; set; }

		/// <summary> INT                NULL, -- 출력을 위해 tudoctor2 에서 옮긴다 </summary>
		public int? Tudays { get; set; }

		/// <summary> 성인 : 영수증발급여부 </summary>
		public int Alrdrcpt { get; set; }

		/// <summary> 성인 : 현금영수증 카드번호 </summary>
		public string Cno { get; set; }

		/// <summary> 수입금구분 </summary>
		public int? Moneytype { get; set; }

		/// <summary> 성인 : 지원보조금 총액(전액의 경우는 비용의 총액) </summary>
		public int? Supportmoney { get; set; }

		/// <summary> 성인 : 지원보조금 식별번호(병원번호) </summary>
		public int? Supportrson { get; set; }

		/// <summary> 성인 : T_SUNAB3 만 사용함(다른 테이블은 Fix), 콤마나 줄바꿈으로 구분 </summary>
		public string Printmemo { get; set; }

		/// <summary> 성인 : T_SUNAB3 만 사용함(다른 테이블은 Fix) 총급여비용(비급여포함) </summary>
		public int? Totsujinja { get; set; }

		/// <summary> 성인 : T_SUNAB3 만 사용함(다른 테이블은 Fix) 선별급여의 일반비 부담금 </summary>
		public int? Totdiffcost { get; set; }

		/// <summary> 성인 : T_SUNAB3 만 사용함(다른 테이블은 Fix) 100원 미만 절삭 </summary>
		public int Bonin100under { get; set; }
	}
}
