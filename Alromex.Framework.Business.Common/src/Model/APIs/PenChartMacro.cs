namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// One of a user's own phrases: the short code typed and the text it stands for.
    /// </summary>
    public class PenChartMacro
    {
        public string code { get; set; }
        public string text { get; set; }
        public string kind { get; set; }
    }
}
