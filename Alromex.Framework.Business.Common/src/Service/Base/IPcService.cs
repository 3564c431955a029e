/*
 * Contract for fetching a PcInfo by its pc id.
 */
using Alromex.Framework.Dao.Model;

namespace Alromex.Framework.Business.Common.Service.Base
{
    public interface IPcService
    {
        PcInfo GetPc(string pcId);
    }
}
