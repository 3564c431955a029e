using System;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A sticker: a default one (is_default, ids "default_{n}") or one of the user's own (ids
    /// "{n}"). image_path and thumbnail_path are the encrypted file-store paths that
    /// GET /file/{path} serves.
    /// </summary>
    public class StickerInfo
    {
        public string id { get; set; }
        public string category_id { get; set; }
        public bool is_default { get; set; }
        public string image_path { get; set; }
        public string thumbnail_path { get; set; }
        public DateTime used_at { get; set; }
        public DateTime created_at { get; set; }
        public string created_user_id { get; set; }
    }
}
