/*
 * Reads PCINFO rows: one by PCID, several by IP address, all rows, or only those whose IPADDR
 * matches an IPv4 pattern. The pattern filter picks its regex operator from
 * ConnectionStringFactory.UsingPostgreSql.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.DataBase;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class PcInfoDao : IPcInfoDao
    {
        /// <summary>
        /// Uses FirstOrDefault with no ORDER BY, so it gives null when the PCID is absent and any
        /// one of the rows if several share it.
        /// </summary>
        public PcInfo GetPcInfo(string id)
        {
            var pcInfo = QueryFactory.Get<PcInfo>($@"
SELECT *
FROM PCINFO
WHERE PCID = {GlobalUtil.QuotedString(id)}
;",
                                                  transaction: null,
                                                  buffered: true
                                                  ).FirstOrDefault();
            return pcInfo;
        }

        public IEnumerable<PcInfo> GetAll()
        {
            var pcInfos = QueryFactory.Get<PcInfo>("SELECT * FROM PCINFO ORDER BY PCID ASC");
            return pcInfos;
        }

        public async Task<IEnumerable<PcInfo>> GetAllAsync()
        {
            var pcInfos = await QueryFactory.GetAsync<PcInfo>("SELECT * FROM PCINFO ORDER BY PCID ASC");
            return pcInfos;
        }

        /// <summary>
        /// Returns every row whose IPADDR equals the given address, since several rows can share
        /// one.
        /// </summary>
        public IEnumerable<PcInfo> GetPcInfosByIpAddress(string ipAddress)
        {
            var pcInfos = QueryFactory.Get<PcInfo>($@"
SELECT *
FROM PCINFO
WHERE IPADDR = {GlobalUtil.QuotedString(ipAddress)}
;",
                                                   buffered: true
                                                  );
            return pcInfos;
        }

        public IEnumerable<PcInfo> GetAllValid()
        {
            var pcInfos = QueryFactory.Get<PcInfo>($@"
SELECT *
FROM PCINFO
WHERE IPADDR {(ConnectionStringFactory.UsingPostgreSql ? "~" : "regexp")} '(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])\.(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])\.(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])\.(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9][0-9]|[1-9])'
AND IPADDR NOT IN ('127.0.0.1', '255.255.255.255')
;",
                                                   buffered: true
                                                  );
            return pcInfos;
        }
    }
}
