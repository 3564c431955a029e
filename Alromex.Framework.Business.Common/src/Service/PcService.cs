/*
 * Implements IPcService by passing the id straight to the injected IPcInfoDao and answering its
 * PcInfo as is, with no checks or mapping.
 */
using Alromex.Framework.Business.Common.Service.Base;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Business.Common.Service
{
    public class PcService : IPcService
    {
        private readonly IPcInfoDao pcInfoDao;

        public PcService(IPcInfoDao pcInfoDao)
        {
            this.pcInfoDao = pcInfoDao;
        }

        public PcInfo GetPc(string pcId)
        {
            return pcInfoDao.GetPcInfo(pcId);
        }
    }
}
