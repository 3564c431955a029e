namespace Alromex.Framework.Dao.Repository
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using Alromex.Framework.Dao.Model;

    /// <summary>
    /// 대기 상태 코드 인터페이스
    /// </summary>
    public interface IWaitStatusCodeDao
    {
        /// <summary>
        /// 대기 상태 전체 조회
        /// </summary>
        /// <returns></returns>
        IEnumerable<WaitStatusCode> GetAll();

        /// <summary>
        /// 대기 상태 전체 조회(async)
        /// </summary>
        /// <returns></returns>
        Task<IEnumerable<WaitStatusCode>> GetAllAsync();
    }
}
