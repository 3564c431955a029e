namespace Alromex.Framework.Dao.Model
{
	/// <summary>
	/// Catalog table row. The bracketed numbers give the byte size or length of each column, so a
	/// (4) member held in uint or int must not be widened or narrowed on its own.
	/// </summary>
	public class SysTable
	{
		/// <summary> (4) </summary>
		public uint TableId { get; set; }

		/// <summary> DBA가 명시적으로 fixed 할 경우만 값 부여(1234,...) </summary>
		public int FileId { get; set; }

		/// <summary> (8) </summary>
		public ulong Count { get; set; }

		/// <summary> (4) </summary>
		public int FirstPage { get; set; }

		/// <summary> (4) </summary>
		public int LastPage { get; set; }

		/// <summary> (4) </summary>
		public int PrimaryRoot { get; set; }

		/// <summary> (4) </summary>
		public uint Creator { get; set; }

		/// <summary> (4) </summary>
		public int FirstExtPage { get; set; }

		/// <summary> (4) </summary>
		public int LastExtPage { get; set; }

		/// <summary> (4) </summary>
		public int TablePageCount { get; set; }

		/// <summary> (4) </summary>
		public int ExtPageCount { get; set; }

		/// <summary> (8) </summary>
		public ulong ObjectId { get; set; }

		/// <summary> 테이블명(128) </summary>
		public string TableName { get; set; }

		/// <summary> U: Table, V: View(128) </summary>
		public string TableType { get; set; }

		/// <summary> (1500) </summary>
		public string ViewDef { get; set; }

		/// <summary> (120) </summary>
		public string Remarks { get; set; }

		/// <summary> (1) </summary>
		public string Replicate { get; set; }

		/// <summary> (128) </summary>
		public string ExistingObj { get; set; }

		/// <summary> (258) </summary>
		public string RemoteLocation { get; set; }

		/// <summary> (2) </summary>
		public string RemoteObjType { get; set; }

		/// <summary> (4) </summary>
		public uint SrvId { get; set; }

		/// <summary> (128) </summary>
		public string ServerType { get; set; }

		/// <summary> (4) </summary>
		public int PrimaryHashLimit { get; set; }

		/// <summary> (4) </summary>
		public int PageMapStart { get; set; }

		/// <summary> (1) </summary>
		public string Source { get; set; }

		/// <summary> (1) </summary>
		public string Encrypted { get; set; }
	}
}
