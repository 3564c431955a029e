using System.Collections.Generic;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// The clinic's active staff of one occupation (의사, 간호사, …).
    /// </summary>
    public class PenChartOccupation
    {
        public string occupation { get; set; }
        public List<PenChartUser> users { get; set; }
    }

    public class PenChartUser
    {
        public string user_id { get; set; }
        public string user_name { get; set; }
        public bool is_doctor { get; set; }
    }
}
