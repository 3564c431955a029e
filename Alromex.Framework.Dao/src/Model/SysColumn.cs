namespace Alromex.Framework.Dao.Model
{
	/// <summary>
	/// Catalog column row. Id is ulong and ColNo is uint, so these values are never negative and a
	/// mapper must read them as unsigned.
	/// </summary>
	public class SysColumn
	{
		/// <summary> 작성자(행번) </summary>
		public string Creator { get; set; }
		/// <summary>
		/// The members without a summary still map to catalog columns by name.
		/// </summary>
		public ulong Id { get; set; }
		public string CName { get; set; }
		public int Number { get; set; }
		public string TName { get; set; }
		public long ColId { get; set; }
		public string ColType { get; set; }
		public int Status { get; set; }
		public string Nulls { get; set; }
		public int Type { get; set; }
		public int Length { get; set; }
		public int Offset { get; set; }
		public int SysLength { get; set; }
		public string InPrimaryKey { get; set; }
		public int? UserType { get; set; }

		/// <summary> 0: No default value,  1: Use the DEFAULT value, 2: CURRENT DATE, 3: Next NUMBER, 4: CURRENT TIME, 5:LAST USER, 6:NEWID </summary>
		public int CDefault { get; set; }

		/// <summary> 차례(테이블 정의에 기술한 차례) </summary>
		public uint ColNo { get; set; }

		/// <summary> 영역 종류(0: 없음, 1: 도메인명) </summary>
		public int Domain { get; set; }

		/// <summary> (256) </summary>
		public string DefaultValue { get; set; }

		/// <summary> 컬럼종류(CBindata, CTemplate,...) </summary>
		public string ColumnKind { get; set; }

		/// <summary> 컬럼명(128) </summary>
		public string Name { get; set; }

		/// <summary> (128) </summary>
		public string PrintFmt { get; set; }

		/// <summary> (256) </summary>
		public string Remarks { get; set; }

		/// <summary> 자릿수(소수점 자릿수 제외) </summary>
		public int Prec { get; set; }

		/// <summary> 소수점 자릿수 </summary>
		public int Scale { get; set; }
	}
}
