/*
 * Declares DdocDocRsv access, extending IDao: one record by sno or by wno and year, a list by year
 * and wnos, plus an async update.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface IDdocDocRsvDao : IDao
    {
        DdocDocRsv Get(int sno);
        DdocDocRsv Get(int wno, int year);
        IEnumerable<DdocDocRsv> GetDdocDocRsvs(int year, int[] wnos);
        Task<int> UpdateDdocdocAsync(int sno, string jinryosil, string smemo);
    }
}
