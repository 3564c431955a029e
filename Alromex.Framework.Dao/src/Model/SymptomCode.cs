namespace Alromex.Framework.Dao.Model
{
	/// <summary>
	/// Symptom text row keyed per user; the numbers in the summaries are column lengths.
	/// </summary>
	public class SymptomCode
	{
		/// <summary> 사원번호(15) </summary>
		public string UserId { get; set; }

		/// <summary> 두정보(62) </summary>
		public string UCode { get; set; }

		/// <summary> 증상(62) </summary>
		public string Symptom { get; set; }

		/// <summary> (4) </summary>
		public string SGubun { get; set; }
	}
}
