using System;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A sticker category: one of the default set (is_default, id "default_{n}") or one of the
    /// user's own (id "{n}").
    /// </summary>
    public class StickerCategoryInfo
    {
        public string id { get; set; }
        public string name { get; set; }
        public bool is_default { get; set; }
        public DateTime created_at { get; set; }
    }
}
