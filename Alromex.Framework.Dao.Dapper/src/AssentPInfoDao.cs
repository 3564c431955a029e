/*
 * Lists the ASSENTPINFO rows for one CNO. Only the seven named columns are selected, so any other
 * AssentPInfo properties keep their default values.
 */
using System.Collections.Generic;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class AssentPInfoDao : IAssentPInfoDao
    {
        public IEnumerable<AssentPInfo> GetAssentPInfosByCno(string cno)
        {
            var assentPInfos = QueryFactory.Get<AssentPInfo>($@"
                SELECT SEQ
                     , CNO
                     , ISASSENT
                     , JSUID
                     , REGDATE
                     , REGTIME
                     , SENDDATE
                  FROM ASSENTPINFO
                 WHERE CNO = {GlobalUtil.QuotedString(cno)};
            ");

            return assentPInfos;
        }
    }
}
