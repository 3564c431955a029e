/*
 * Flat row where GridOrder is an int and InUse a bool; the Rgno property also appears in
 * ReservationGubunInfo.
 */
namespace Alromex.Framework.Dao.Model
{
    public class ReservationGubun
    {
        public int Rgno { get; set; }
        public int GridOrder { get; set; }
        public string ResGubun { get; set; }
        public bool InUse { get; set; }
        public string Msg { get; set; }
    }
}
