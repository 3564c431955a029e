/*
 * Vital DAO with insert, update and delete. Reads narrow from all vitals to a chart number, then
 * an in-date. A single vital is found by chart, date and time, or by sequence.
 */
using System;
using System.Collections.Generic;

using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface IVitalDao
        : IDao, IDaoInsertable<Vital>, IDaoUpdatable<Vital>, IDaoDeletable<Vital>
    {
        IEnumerable<Vital> GetVitals();
        IEnumerable<Vital> GetVitals(string chartNo);
        IEnumerable<Vital> GetVitals(string chartNo, DateTime inDate);
        Vital GetVital(string chartNo, DateTime inDate, TimeSpan inTime);
        Vital GetVital(int sequence);
    }
}
