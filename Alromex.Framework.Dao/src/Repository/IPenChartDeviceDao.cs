using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// Pen-chart devices; removal only marks the device hidden, so the row stays in the table.
  /// </summary>
  public interface IPenChartDeviceDao : IDaoAll<PenChartDevice>, IDaoUpdatable<PenChartDevice>
  {
    /// <summary>
    /// 특정 펜차트 장치 정보를 가져온다.
    /// </summary>
    /// <param name="deviceId">장치ID</param>
    /// <returns></returns>
    PenChartDevice Get(string deviceId);

    /// <summary>
    /// 펜차트 장치 정보를 삭제한다.
    /// 실제 삭제보다는 Hidden 상태로 변경.
    /// </summary>
    /// <param name="deviceId"></param>
    void Delete(string deviceId);

    /// <summary>
    /// 특정 펜차트 장치 정보를 가져온다.
    /// 비동기 방식을 사용한다.
    /// </summary>
    /// <param name="deviceId">장치ID</param>
    /// <returns></returns>
    Task<PenChartDevice> GetPenChartDeviceAsync(string deviceId);

    /// <summary>
    /// 펜차트 장치 정보 목록을 가져온다.
    /// 비동기 방식을 사용한다.
    /// </summary>
    /// <returns></returns>
    Task<IEnumerable<PenChartDevice>> GetAllPenChartDevicesAsync();

    /// <summary>
    /// 신규 장치정보를 추가한다.
    /// 비동기 방식을 사용한다.
    /// </summary>
    /// <param name="penChartDevice">펜차트 장치 정보</param>
    /// <returns></returns>
    Task<int> InsertAsync(PenChartDevice penChartDevice);

    /// <summary>
    /// 펜차트 장치 정보를 수정한다.
    /// 비동기 방식을 사용한다.
    /// </summary>
    /// <param name="penChartDevice">펜차트 장치 정보</param>
    /// <returns></returns>
    Task<int> UpdateAsync(PenChartDevice penChartDevice);

    /// <summary>
    /// 펜차트 장치 정보를 삭제한다.
    /// 비동기 방식을 사용한다.
    /// 실제 삭제보다는 Hidden 상태로 변경한다.
    /// </summary>
    /// <param name="deviceId">장치ID</param>
    /// <returns></returns>
    Task<bool> DeleteAsync(string deviceId);

    /// <summary>
    /// VRU 또는 Tablet PC의 장치 정보를 수정한다.
    /// </summary>
    /// <param name="deviceId"></param>
    /// <param name="deviceInfo"></param>
    /// <returns></returns>
    Task<bool> UpdateDeviceInfo(string deviceId, string deviceInfo);
  }
}
