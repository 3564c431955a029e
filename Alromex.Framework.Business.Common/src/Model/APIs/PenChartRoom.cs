namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A treatment room of the clinic (a PC marked for treatment): its id is what reservations,
    /// registrations and payments name as their room.
    /// </summary>
    public class PenChartRoom
    {
        public string id { get; set; }
        public string subject { get; set; }
        public string doctor_id { get; set; }
        public string doctor_name { get; set; }
    }
}
