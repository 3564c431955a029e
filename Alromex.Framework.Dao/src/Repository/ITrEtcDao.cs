/*
 * Mirrors ITrDao for TrEtc. It uses the same key of 환자구분, year, visit number and sequence, and the
 * same year, single-visit and visit-set overloads. Insert, update and delete come from the
 * capability interfaces.
 */
namespace Alromex.Framework.Dao.Repository
{
    using System.Collections.Generic;

    using Alromex.Framework.Common.Global.Enums;
    using Alromex.Framework.Dao.Model;
    using Alromex.Framework.Dao.Repository.Base;

    /// <summary>
    /// Tr_Etc Table
    /// </summary>
    public interface ITrEtcDao : IDao, IDaoInsertable<TrEtc>, IDaoUpdatable<TrEtc>, IDaoDeletable<TrEtc>
    {
        IEnumerable<TrEtc> GetTrEtcs(환자구분 patientClass, int year);

        IEnumerable<TrEtc> GetTrEtcs(환자구분 patientClass, int year, int visitNumber);

        IEnumerable<TrEtc> GetTrEtcs(환자구분 patientClass, int year, IEnumerable<int> visitNumbers);

        TrEtc Get(환자구분 patientClass, int year, int visitNumber, int sequence);
    }
}
