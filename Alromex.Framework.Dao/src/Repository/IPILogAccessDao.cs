using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    /// <summary>
    /// PI_LOG_ACCESS 테이블 Data Access 인터페이스
    /// </summary>
    public interface IPILogAccessDao : IDao, IDaoInsertable<PILogAccess>, IDaoDeletable<PILogAccess>
    {
        /// <summary>
        /// 프로그램명으로 최신 성공한 데이터를 조회한다.
        /// </summary>
        /// <param name="programName"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        PILogAccess GetLatestSuccessPILogAccessByProgramAndIp(string programName, string ip);
    }
}
