/*
 * Carries one reservation to the tablets; memo, room, space_id and category_id are the members a
 * Reservation body can change, picked by reservation_id.
 */
using System;
using System.ComponentModel;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A reservation (SCHED row). rrn and phone are encrypted for a device that signed in with a key.
    /// </summary>
    public class PenChartReservation
    {
        public int reservation_id { get; set; }
        public DateTime reservation_time { get; set; }
        public int duration { get; set; }
        public string patient_id { get; set; }
        public string patient_name { get; set; }
        [Description("주민번호")]
        public string rrn { get; set; }
        [Description("연락처")]
        public string phone { get; set; }
        /// <summary>
        /// Holds a PenChartRoom id, the PC id that reservations, registrations and payments all
        /// name as their room.
        /// </summary>
        public string room { get; set; }
        public int space_id { get; set; }
        /// <summary>
        /// Points at a PenChartReservationCategory, whose minutes, when set, give that category's
        /// length.
        /// </summary>
        public int category_id { get; set; }
        public int kind { get; set; }
        public string memo { get; set; }
        public int is_checked { get; set; }
        public string user_id { get; set; }
        public string user_name { get; set; }
        public string consultant { get; set; }
        public string cancel_reason { get; set; }
    }
}
