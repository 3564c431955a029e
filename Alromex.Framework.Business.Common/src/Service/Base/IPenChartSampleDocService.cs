/*
 * Contract for listing, saving and deleting sample documents; saving answers whether it succeeded
 * as a bool.
 */
using System.Collections.Generic;
using Alromex.Framework.Business.Common.Model;

namespace Alromex.Framework.Business.Common.Service.Base
{
    public interface IPenChartSampleDocService
    {
        void DeletePenChartSampleDoc(string id);
        IEnumerable<PenChartSampleDoc> GetPenChartSampleDocs();
        bool SavePenChartSampleDoc(PenChartSampleDoc doc);
    }
}
