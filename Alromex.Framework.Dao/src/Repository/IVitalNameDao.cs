/*
 * Read-only VitalName lookup: GetAll declared here rather than via IDaoAll, or names filtered by a
 * begin date.
 */
namespace Alromex.Framework.Dao.Repository
{
    using System;
    using System.Collections.Generic;

    using Alromex.Framework.Dao.Model;
    using Alromex.Framework.Dao.Repository.Base;

    public interface IVitalNameDao : IDao
    {
        IEnumerable<VitalName> GetAll();
        IEnumerable<VitalName> GetVitalNames(DateTime begin);
    }
}
