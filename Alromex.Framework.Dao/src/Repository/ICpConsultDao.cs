/*
 * Declares CpConsult access, extending IDao: each read takes a cno and a csDate and gives one
 * record, synchronously or through a Task, or a list; insert and update are async.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface ICpConsultDao : IDao
    {
        CpConsult GetCpConsult(string cno, DateTime csDate);
        Task<CpConsult> GetCpConsultAsync(string cno, DateTime csDate);
        Task<IEnumerable<CpConsult>> GetCpConsultsAsync(string cno, DateTime csDate);
        Task<int> UpdateAsync(CpConsult cpConsult);
        Task<int> InsertAsync(CpConsult cpConsult);
    }
}
