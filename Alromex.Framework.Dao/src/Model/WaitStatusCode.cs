namespace Alromex.Framework.Dao.Model
{
	/// <summary>
	/// Waiting-status row. DeleteDateTime is not nullable, so a row that was never deleted reads
	/// DateTime.MinValue when the column is empty.
	/// </summary>
	public class WaitStatusCode
	{
		public int Id { get; set; }

		/// <summary> 표시순서 </summary>
		public int ViewIdx { get; set; }

		/// <summary> 명칭(50) </summary>
		public string Name { get; set; }
		public System.DateTime DeleteDateTime { get; set; }

		/// <summary> 0: 원무, 1: 외래, 2: 검사(미사용), 3: 투약, 4: 영상, 5: 처치(예정) </summary>
		public int ProgId { get; set; }
	}
}
