using System.Collections.Generic;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// One page (from 1) of a patient's images, newest first, Constants.PenChart.NumberOfImagePerPage
    /// a page; total_count and page_count count every image the filter lets through.
    /// </summary>
    public class PenChartImagePage
    {
        public int page { get; set; }
        public int page_count { get; set; }
        public int total_count { get; set; }
        public List<PenChartImageInfo> images { get; set; } = new List<PenChartImageInfo>();
    }
}
