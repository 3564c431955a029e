namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// The wait status a registration's route now has.
    /// </summary>
    public class PenChartRouteWaitStatus
    {
        public int route_year { get; set; }
        public int route_id { get; set; }
        public int wait_status_id { get; set; }
    }
}
