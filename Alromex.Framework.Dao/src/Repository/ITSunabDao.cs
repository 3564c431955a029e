/*
 * Read-only TSunab lookups: first by 환자구분 and year, then by one visit number or a set of visit
 * numbers.
 */
namespace Alromex.Framework.Dao.Repository
{
    using System.Collections.Generic;

    using Alromex.Framework.Common.Global.Enums;
    using Alromex.Framework.Dao.Model;
    using Alromex.Framework.Dao.Repository.Base;

    public interface ITSunabDao : IDao
    {
        IEnumerable<TSunab> GetTSunabList(환자구분 patientClass, int year);

        IEnumerable<TSunab> GetTSunabList(환자구분 patientClass, int year, IEnumerable<int> visitNumbers);

        TSunab GetTSunab(환자구분 patientClass, int year, int visitNumber);
    }
}
