/*
 * Holds four string settings fields, none initialized, so any of them may be null.
 */
namespace Alromex.Framework.Dao.Model
{
    public class FOption
    {
        public string SetupRoom { get; set; }
        public string SetupUser { get; set; }
        public string SetupSect { get; set; }
        public string SetupValue { get; set; }
    }
}
