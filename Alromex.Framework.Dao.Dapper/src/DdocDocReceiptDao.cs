/*
 * Reads DDOCDOCRECEIPT rows by building SELECT text for QueryFactory.Get. It fetches either one
 * row for a WNO and JSYEAR, or every row of a year whose WNO is in a list.
 */
using System.Collections.Generic;
using System.Linq;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class DdocDocReceiptDao : IDdocDocReceiptDao
    {
        public DdocDocReceipt Get(int wno, int year)
        {
            return QueryFactory.Get<DdocDocReceipt>(
                @"
SELECT *
FROM DDOCDOCRECEIPT
WHERE WNO = " + wno.QuotedString() + " AND JSYEAR = " + year.QuotedString() + @"
")
                .FirstOrDefault();
        }

        public IEnumerable<DdocDocReceipt> GetDdocDocReceipts(int year, int[] wnos)
        {
            // An empty wnos array would produce IN (), so Constants.Literals.NullString fills the
            // list instead. A null array throws at wnos.Length.
            return QueryFactory.Get<DdocDocReceipt>(
                @"
SELECT *
FROM DDOCDOCRECEIPT
WHERE JSYEAR = " + year.QuotedString() + " AND WNO IN (" + (wnos.Length > 0 ? string.Join(",", wnos) : Constants.Literals.NullString) + @")
");
        }
    }
}
