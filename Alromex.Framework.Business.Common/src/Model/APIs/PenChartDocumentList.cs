using System.Collections.Generic;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A patient's documents of one type, newest first: total counts them all, documents holds the
    /// page from offset (rows skipped) of at most limit rows.
    /// </summary>
    public class PenChartDocumentList
    {
        public PenChartPatient patient { get; set; }
        public int total { get; set; }
        public int offset { get; set; }
        public int limit { get; set; }
        public List<PenChartDocumentInfo> documents { get; set; }
    }
}
