/*
 * Color and Minutes are plain ints tied to an Rgno, with no range checks.
 */
namespace Alromex.Framework.Dao.Model
{
    public class ReservationGubunInfo
    {
        public int Rgno { get; set; }
        public int Color { get; set; }
        public int Minutes { get; set; }
    }
}
