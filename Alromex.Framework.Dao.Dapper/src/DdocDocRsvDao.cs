/*
 * Reads DDOCDOCRSV rows by SNO, by WNO and JSYEAR, or by year and a WNO list, and updates
 * JINRYOSIL and MEMO of one row by SNO.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class DdocDocRsvDao : IDdocDocRsvDao
    {
        /// <summary>
        /// FirstOrDefault returns the first matching row, or the default value when no row matches.
        /// </summary>
        public DdocDocRsv Get(int sno)
        {
            return QueryFactory.Get<DdocDocRsv>(
                    @"
SELECT * FROM
    DDOCDOCRSV
WHERE
    SNO = " + sno.QuotedString() + @"
")
                .FirstOrDefault();
        }

        public DdocDocRsv Get(int wno, int year)
        {
            return QueryFactory.Get<DdocDocRsv>(
                @"
SELECT *
FROM DDOCDOCRSV
WHERE
    WNO = "+ wno.QuotedString() +" AND JSYEAR = "+ year.QuotedString() +@"
")
                .FirstOrDefault();
        }

        /// <summary>
        /// An empty wnos array puts Constants.Literals.NullString into the IN list rather than
        /// leaving it empty. A null array throws at wnos.Length.
        /// </summary>
        public IEnumerable<DdocDocRsv> GetDdocDocRsvs(int year, int[] wnos)
        {
            return QueryFactory.Get<DdocDocRsv>(
                @"
SELECT *
FROM DDOCDOCRSV
WHERE JSYEAR = " + year.QuotedString() + " AND WNO IN (" + (wnos.Length > 0 ? string.Join(",", wnos) : Constants.Literals.NullString) + @")
");
        }

        /// <summary>
        /// Unlike the reads, values here are passed as named parameters through the dictionary. The
        /// returned int is whatever QueryFactory.ExecuteAsync reports.
        /// </summary>
        public async Task<int> UpdateDdocdocAsync(int sno, string jinryosil, string smemo)
        {
            return await QueryFactory.ExecuteAsync(@"
UPDATE DDOCDOCRSV
SET
    JINRYOSIL = @JINRYOSIL,
    MEMO = @MEMO
WHERE
    SNO = @SNO
", null, new Dictionary<string, object> { { "@JINRYOSIL", jinryosil }, { "@MEMO", smemo }, { "@SNO", sno } });
        }
    }
}
