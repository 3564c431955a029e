/*
 * HosInfo access keyed by string, with async versions of the get-all and single-get reads.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  public interface IHosInfoDao : IDao<HosInfo, string>, IDaoAll<HosInfo>
  {
    Task<IEnumerable<HosInfo>> GetAllAsync();
    Task<HosInfo> GetAsync(string id);
  }
}
