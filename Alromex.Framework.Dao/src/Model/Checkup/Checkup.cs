namespace Alromex.Framework.Dao.Model.Checkup
{
	/// <summary>
	/// Checkup row: one health checkup of a patient in an encounter year.
	/// </summary>
	public class Checkup
	{
		public int ID { get; set; }
		public int CheckupCategoryTypeCodeID { get; set; }
		public string PatientNumber { get; set; }
		public System.DateTime CheckupDate { get; set; }
		public int EncounterYear { get; set; }
		public int CheckupStatusCodeID { get; set; }
		public int NoticeReceptionTypeCodeID { get; set; }
		public string PostNumber { get; set; }
		public string Address { get; set; }
		public string AddressJson { get; set; }
		public string OrderJson { get; set; }
	}
}
