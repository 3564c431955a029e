/*
 * Reads METHODCODE rows through QueryFactory: every row, or those whose USERID is the supplied
 * user id or the shared Constants.FOptionKeys.Finale key.
 */
using System.Collections.Generic;

using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Util;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class MethodCodeDao : IMethodCodeDao
    {
        public IEnumerable<MethodCode> GetAll()
        {
            return QueryFactory.Get<MethodCode>($"SELECT * FROM METHODCODE;");
        }

        public IEnumerable<MethodCode> GetMethodCodesByUserId(string userId)
        {
            // Rows under the shared key come back for every user, so each caller gets the common
            // set plus its own, in database order.
            return QueryFactory.Get<MethodCode>($@"
                SELECT * FROM METHODCODE 
                WHERE ((USERID = {Constants.FOptionKeys.Finale.QuotedString()}) OR (USERID = {userId.QuotedString()}))
            ");
        }
    }
}
