using Alromex.Framework.Business.Common.Service.Base;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Business.Common.Service
{
    public class PenChartSampleDocService : IPenChartSampleDocService
    {
        private readonly IPenChartSampleDocDao penChartSampleDocDao;

        public PenChartSampleDocService(IPenChartSampleDocDao penChartSampleDocDao)
        {
            this.penChartSampleDocDao = penChartSampleDocDao;
        }

        public void DeletePenChartSampleDoc(string id)
        {
            penChartSampleDocDao.Delete(id);
        }
    }
}
