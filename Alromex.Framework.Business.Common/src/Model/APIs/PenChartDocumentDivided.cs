namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// The two documents a divide leaves: the original, at its next version, and the new one made
    /// of the pages split off.
    /// </summary>
    public class PenChartDocumentDivided
    {
        public PenChartDocumentInfo document { get; set; }
        public PenChartDocumentInfo divided { get; set; }
    }
}
