using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Dao.Model
{
	/// <summary>
	/// Extra result text for one order, matched to Tr by the same four key members.
	/// </summary>
	public class TrEtc
	{
		/// <summary> 연부 </summary>
		public int Year { get; set; }

		/// <summary> 환자구분(0) </summary>
		public 환자구분 PatientClass { get; set; }

		/// <summary> 접수번호 </summary>
		public int Wno { get; set; }

		/// <summary> 오더번호 </summary>
		public int Ono { get; set; }

		/// <summary> (256) </summary>
		public string Mres { get; set; }

		/// <summary> (4) </summary>
		public int Isublab { get; set; }

		/// <summary> (256) </summary>
		public string Sres1 { get; set; }

		/// <summary> (256) </summary>
		public string Sres2 { get; set; }

		/// <summary> (256) </summary>
		public string Cres { get; set; }
	}
}
