/*
 * Holds one consent record as plain settable properties, linking a checkup and patient to a
 * consent sample.
 */
namespace Alromex.Framework.Dao.Model.Checkup
{
	public class CheckupConsent
	{
		public int ID { get; set; }
		public int CheckupId { get; set; }
		public string PatientNumber { get; set; }
		public string PatientName { get; set; }
		/// <summary>
		/// Matched to a CheckupConsentSample ID by value only; nothing here checks that it exists.
		/// </summary>
		public int CheckupConsentSampleId { get; set; }
		public string ConsentTitle { get; set; }
		public string UBRSPathName { get; set; }
		public System.DateTime CreatedDateTime { get; set; }
		public System.DateTime ModifiedDateTime { get; set; }
	}
}
