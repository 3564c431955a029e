/*
 * Holds a checkup's result for a category code, keeping questions, results and decisions as free
 * strings with no format enforced here.
 */
namespace Alromex.Framework.Dao.Model.Checkup
{
	public class CheckupResult
	{
		public int ID { get; set; }
		public int CheckupID { get; set; }
		public int CategoryDetailCodeID { get; set; }
		public string Questions { get; set; }
		public string Results { get; set; }
		public string Decisions { get; set; }
		public int ResultStatusCodeID { get; set; }
		public string ModifiedUserID { get; set; }
		public System.DateTime ModifiedDateTime { get; set; }
	}
}
