namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A reservation category in use, with its display color and length in minutes when set.
    /// </summary>
    public class PenChartReservationCategory
    {
        public int id { get; set; }
        public int order { get; set; }
        public string name { get; set; }
        public string message { get; set; }
        public int? color { get; set; }
        public int? minutes { get; set; }
    }
}
