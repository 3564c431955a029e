/*
 * Holds a type entry: Viewidx, Stype, Typename and an int Deleted that reads 0 when unset.
 */
namespace Alromex.Framework.Dao.Model
{
    public class MukkeumType
    {
        public int Viewidx { get; set; }
        public int Stype { get; set; }
        public string Typename { get; set; }
        public int Deleted { get; set; }
    }
}
