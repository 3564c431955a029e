/*
 * Flat row whose Active flag is an int, not a bool, and reads 0 when unset.
 */
namespace Alromex.Framework.Dao.Model
{
    public class ReservationSpace
    {
        public int Id { get; set; }
        public int Seq { get; set; }
        public string Name { get; set; }
        public int Active { get; set; }
    }
}
