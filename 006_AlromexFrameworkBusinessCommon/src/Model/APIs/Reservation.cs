namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// Body of a reservation change: the memo and treatment room of a reservation.
    /// </summary>
    public class Reservation
    {
        public int reservation_id { get; set; }
        public string memo { get; set; }
        public string room { get; set; }
    }
}
