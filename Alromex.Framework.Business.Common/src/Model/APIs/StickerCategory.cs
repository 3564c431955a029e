namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// Body of POST /categories (name) and PUT /categories (id and the new name of one of the
    /// user's own categories).
    /// </summary>
    public class StickerCategory
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
