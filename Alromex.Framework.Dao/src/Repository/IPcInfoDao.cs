using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// PcInfo Data Access
  /// </summary>
  public interface IPcInfoDao : IDaoAll<PcInfo>
  {
    /// <summary>
    /// PcInfo 정보를 가져온다.
    /// </summary>
    /// <param name="id">PC ID</param>
    /// <returns></returns>
    PcInfo GetPcInfo(string id);

    /// <summary>
    /// IP 주소를 통해 PC 정보를 얻어온다.
    /// </summary>
    /// <param name="ipAddress">IP 주소</param>
    /// <returns></returns>
    IEnumerable<PcInfo> GetPcInfosByIpAddress(string ipAddress);

    /// <summary>
    /// 전체 PC 정보를 목록 단위로 가져온다.
    /// </summary>
    /// <returns></returns>
    Task<IEnumerable<PcInfo>> GetAllAsync();

    /// <summary>
    /// Active되거나, 지정기간 내의 설치된 PC 정보를 가져온다
    /// </summary>
    /// <returns></returns>
    IEnumerable<PcInfo> GetAllValid();
  }
}
