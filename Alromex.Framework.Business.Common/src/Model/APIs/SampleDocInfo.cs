using System;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A sample document (a blank form documents are made from) as the tablets get it. file_path
    /// and thumbnail_path are file-store paths encrypted with CryptUtil, as stored.
    /// </summary>
    public class SampleDocInfo
    {
        public string id { get; set; }
        public string name { get; set; }
        /// <summary>
        /// CHART_FORM, CONSENT_FORM or MEMO_FORM.
        /// </summary>
        public string type { get; set; }
        public int version { get; set; }
        public int page_count { get; set; }
        public string file_path { get; set; }
        public string thumbnail_path { get; set; }
        public string user_id { get; set; }
        public string modified_user_id { get; set; }
        public DateTime created_at { get; set; }
        public DateTime updated_at { get; set; }
    }
}
