/*
 * PatientStatus lists for one date (waiting, reservation, treated, outpatient, inpatient), several
 * filtered by a string-to-bool options map, plus a version check.
 */
using System;
using System.Collections.Generic;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  public interface IPatientStatusDao : IDao
  {
    /// <summary>
    /// Takes the same isByYear, patientNumber and visitNumber filters as GetPatientTreatedByDate,
    /// but an ip string in place of userId.
    /// </summary>
    IEnumerable<PatientStatus> GetPatientWaitingByDate(DateTime date, string ip, Dictionary<string, bool> options, bool isByYear, string patientNumber, int visitNumber);
    IEnumerable<PatientStatus> GetPatientWaitingByDateForMedia(DateTime date, Dictionary<string, bool> options);
    /// <summary>
    /// Options come before the date here, unlike the other queries.
    /// </summary>
    IEnumerable<PatientStatus> GetPatientReservationByDate(Dictionary<string, bool> options, DateTime date);
    IEnumerable<PatientStatus> GetPatientTreatedByDate(DateTime date, string userId, Dictionary<string, bool> options, bool isByYear, string patientNumber, int visitNumber);
    IEnumerable<PatientStatus> GetOutPatientByDate(DateTime date);
    IEnumerable<PatientStatus> GetInPatientByDate(DateTime date);
    bool IsDdodocNewestVersion();
  }
}
