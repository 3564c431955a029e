/*
 * Follows IVitalDao for Vtg, but reads are scoped by groupVitalId, then chart number, in-date and
 * in-time. Only GetVtg by sequence omits the group.
 */
using System;
using System.Collections.Generic;

using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface IVtgDao
        : IDao, IDaoInsertable<Vtg>, IDaoUpdatable<Vtg>, IDaoDeletable<Vtg>
    {
        IEnumerable<Vtg> GetVtgs(int groupVitalId);
        IEnumerable<Vtg> GetVtgs(int groupVitalId, string chartNo);
        IEnumerable<Vtg> GetVtgs(int groupVitalId, string chartNo, DateTime inDate);
        Vtg GetVtg(int groupVitalId, string chartNo, DateTime inDate, TimeSpan inTime);
        Vtg GetVtg(int sequence);
    }
}
