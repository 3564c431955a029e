/*
 * Carries one questionnaire row as plain settable properties, keeping the answers in the
 * Questionnaire string with no parsing or checks.
 */
namespace Alromex.Framework.Dao.Model.Checkup
{
	public class CheckupQuestionnaire
	{
		public int ID { get; set; }
		public string PatientNumber { get; set; }
		public int CheckupID { get; set; }
		/// <summary>
		/// Kept apart from CheckupDate, so nothing here keeps the two in agreement.
		/// </summary>
		public int CheckupYear { get; set; }
		public System.DateTime CheckupDate { get; set; }
		public bool IsCompleted { get; set; }
		public int QuestionnaireType { get; set; }
		public string Questionnaire { get; set; }
		public System.DateTime CreatedDateTime { get; set; }
		public System.DateTime ModifiedDateTime { get; set; }
	}
}
