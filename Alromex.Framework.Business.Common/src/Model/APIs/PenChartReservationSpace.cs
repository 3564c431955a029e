/*
 * A reservation space with its id, order and name.
 */
namespace Alromex.Framework.Business.Common.Model.APIs
{
    public class PenChartReservationSpace
    {
        public int id { get; set; }
        public int order { get; set; }
        public string name { get; set; }
    }
}
