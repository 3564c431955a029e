using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A patient's pen-chart document (chart, consent form or memo) as the tablets get it. Paths are
    /// file-store paths encrypted with CryptUtil, to be fetched through GET /file/{path}.
    /// </summary>
    public class PenChartDocumentInfo
    {
        public int id { get; set; }
        /// <summary>
        /// CHART_FORM, CONSENT_FORM or MEMO_FORM.
        /// </summary>
        public string type { get; set; }
        public string patient_idx { get; set; }
        public int version { get; set; }
        public bool modifying { get; set; }
        public string modifying_user_id { get; set; }
        public string pdf_name { get; set; }
        public string pdf_path { get; set; }
        public string thumbnail_path { get; set; }
        public PenChartDocumentFile file_info { get; set; }
        public List<PenChartDocumentAttachment> attachments { get; set; }
        /// <summary>
        /// The earlier versions, oldest first.
        /// </summary>
        public List<PenChartDocumentHistory> history { get; set; }
        public int sample_doc_idx { get; set; }
        public string created_user_id { get; set; }
        public string last_modified_user_id { get; set; }
        public DateTime created_at { get; set; }
        public DateTime updated_at { get; set; }
        /// <summary>
        /// The patient, given with a single document (a list gives it once for all).
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PenChartPatient patient { get; set; }
    }
}
