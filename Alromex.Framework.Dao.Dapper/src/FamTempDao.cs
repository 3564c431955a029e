/*
 * Calls the database function makefamily for a given CNO. GetFamilyNum returns its scalar result.
 * GetFamilyInfo runs the function and then a read of FAMTEMP joined to PATIENT as one batch on its
 * own SAConnection, using Dapper's QueryMultiple to read the two result sets in order.
 */
using Alromex.Framework.Dao.Repository;
using System.Linq;
using System.Collections.Generic;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Dapper.Factory;
using Dapper;
using iAnywhere.Data.SQLAnywhere;
using Alromex.Framework.Common;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.DataBase;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class FamTempDao : IFamTempDao
    {
        public object GetFamilyNum(string cno)
        {
            // Returns the raw object from GetScalar; any conversion is left to the caller.
            return QueryFactory.GetScalar($@"select makefamily({cno.QuotedString()});");
        }

        public List<FamTemp> GetFamilyInfo(string cno)
        {
            // The second select has no CNO filter. It returns every FAMTEMP row present after
            // makefamily has run in the same batch, ordered by REL.
            var query = $@"
select makefamily({cno.QuotedString()}); 

select * 
from FAMTEMP F left outer join PATIENT P 
on F.CNO = P.CNO 
order by REL;";
            
            using (var connection = new SAConnection(ConnectionStringFactory.AlromexConnectionString))
            {
                try
                {
                    connection.Open();
                    LogService.Instance.Debug($@"
[Query] : {query}
");
                    using (var reader = connection.QueryMultiple(query))
                    {
                        // The first result set must be read before the second can be reached.
                        // First throws if that set has no row.
                        reader.Read<int>().First();
                        return reader.Read<FamTemp>().ToList();
                    }
                }
                catch (SAException ex)
                {
                    // Logs the message together with the query, then rethrows with the stack kept.
                    // Other exception types pass through without being logged here.
                    LogService.Instance.Error($@"{ex.Message} - {query}", ex);
                    throw;
                }
            }
        }
    }
}
