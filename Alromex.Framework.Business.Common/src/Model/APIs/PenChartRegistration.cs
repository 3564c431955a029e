using System;
using System.ComponentModel;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A registered outpatient visit: its route to a treatment room (ROUTEO{route_year}, route_id)
    /// and the patient. state is the route's 대기상태 (1 대기, 2 진료, 3 완료); wait_status_id a code
    /// of /register/waitstatus. rrn, phone and address are encrypted for a device with a key.
    /// </summary>
    public class PenChartRegistration
    {
        public int route_year { get; set; }
        public int route_id { get; set; }
        public int visit_id { get; set; }
        public DateTime registered_at { get; set; }
        public string patient_id { get; set; }
        public string patient_name { get; set; }
        [Description("주민번호")]
        public string rrn { get; set; }
        public string age { get; set; }
        public string gender { get; set; }
        public DateTime? birthday { get; set; }
        [Description("연락처")]
        public string phone { get; set; }
        [Description("주소")]
        public string address { get; set; }
        public string room { get; set; }
        public string user_id { get; set; }
        public int dept { get; set; }
        public int state { get; set; }
        public int wait_status_id { get; set; }
        public double user_wait { get; set; }
        public string memo { get; set; }
    }
}
