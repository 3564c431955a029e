/*
 * DAO for Tr rows with insert, update and delete capabilities. Reads share a key of 환자구분 and year,
 * narrowed by one visit, a set of visits, or visit plus sequence.
 */
namespace Alromex.Framework.Dao.Repository
{
    using System.Collections.Generic;

    using Alromex.Framework.Common.Global.Enums;
    using Alromex.Framework.Dao.Model;
    using Alromex.Framework.Dao.Repository.Base;

    /// <summary>
    /// Tr Table
    /// </summary>
    public interface ITrDao : IDao, IDaoInsertable<Tr>, IDaoUpdatable<Tr>, IDaoDeletable<Tr>
    {
        IEnumerable<Tr> GetTrs(환자구분 patientClass, int year);

        IEnumerable<Tr> GetTrs(환자구분 patientClass, int year, int visitNumber);

        IEnumerable<Tr> GetTrs(환자구분 patientClass, int year, IEnumerable<int> visitNumbers);

        Tr Get(환자구분 patientClass, int year, int visitNumber, int sequence);
    }
}
