/*
 * Declares CpProcedure access, extending IDao: lists by wno, by a year with several wnos, or
 * asynchronously by cno and a date, plus an async update.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface ICpProcedureDao : IDao
    {
        IEnumerable<CpProcedure> GetCpProcedures(int wno);
        /// <summary>
        /// Overload of the wno lookup that takes a year and an array of wnos at once.
        /// </summary>
        IEnumerable<CpProcedure> GetCpProcedures(int year, int[] wnos);
        Task<IEnumerable<CpProcedure>> GetJsDateCpProcedureAsync(string cno, System.DateTime jsDateTime);
        Task<IEnumerable<CpProcedure>> GetCpProceduresAsync(string cno, System.DateTime jsDateTime);
        Task<int> UpdateAsync(CpProcedure cpProcedure);
    }
}
