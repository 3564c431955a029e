namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// Body of a reservation change: the memo, treatment room (a PC id, as in /hospital/resource),
    /// reservation space and category of a reservation. A member left out (null) keeps its value.
    /// </summary>
    public class Reservation
    {
        public int reservation_id { get; set; }
        public string memo { get; set; }
        public string room { get; set; }
        public int? space_id { get; set; }
        public int? category_id { get; set; }
    }
}
