/*
 * Holds a code row with an identifier, a code, a name and four free string values, all of which
 * are null until set.
 */
namespace Alromex.Framework.Dao.Model
{
    public class BaseCode
    {
        public string Code_id { get; set; }
        public string Code { get; set; }
        public string Code_nm { get; set; }
        public string Value1 { get; set; }
        public string Value2 { get; set; }
        public string Value3 { get; set; }
        public string Value4 { get; set; }
    }
}
