namespace Alromex.Framework.Business.Common.Model.APIs
{
    public class StickerCategory
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
