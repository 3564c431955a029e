/*
 * Carries one procedure row to the tablets; the procedure routes group these by day into
 * PenChartRecordProcedureDay, next to that day's consult.
 */
using System;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A procedure of a patient as the procedure routes answer it; id is what POST /procedure
    /// names.
    /// </summary>
    public class PenChartRecordProcedure
    {
        public int id { get; set; }
        public string patient_idx { get; set; }
        public string in_date { get; set; }
        public string in_time { get; set; }
        /// <summary>
        /// turn, total, actor, comment_memo and done are the values a CpProcedure body sends back
        /// under the same names, with id picking the row, so renaming any of them here breaks the
        /// match with that body.
        /// </summary>
        public int turn { get; set; }
        public int total { get; set; }
        public int tr_year { get; set; }
        public string in_type { get; set; }
        public int wno { get; set; }
        public int ono { get; set; }
        public string tr_code { get; set; }
        public string k_name { get; set; }
        public string e_name { get; set; }
        public string actor { get; set; }
        public string comment_memo { get; set; }
        public string doctor { get; set; }
        public string done { get; set; }
        public string parent_key { get; set; }
        public int issn_order { get; set; }
    }
}
