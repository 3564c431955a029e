/*
 * Reads DdocDocReceipt records, extending IDao: one by wno and year, or several for one year's
 * wnos.
 */
using System.Collections.Generic;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface IDdocDocReceiptDao : IDao
    {
        DdocDocReceipt Get(int wno, int year);
        IEnumerable<DdocDocReceipt> GetDdocDocReceipts(int year, int[] wnos);
    }
}
