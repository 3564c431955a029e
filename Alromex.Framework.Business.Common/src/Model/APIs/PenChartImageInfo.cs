using System;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A patient's pen-chart image. image_path and thumbnail_path are the encrypted file-store
    /// paths that GET /file/{path} serves.
    /// </summary>
    public class PenChartImageInfo
    {
        public int id { get; set; }
        public string patient_number { get; set; }
        public string image_path { get; set; }
        public string thumbnail_path { get; set; }
        public DateTime used_at { get; set; }
        public DateTime created_at { get; set; }
        public string created_user_id { get; set; }
    }
}
