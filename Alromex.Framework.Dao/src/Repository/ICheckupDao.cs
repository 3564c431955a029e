/*
 * Declares awaitable reads of Checkup rows: by patient, over a date range, or by checkup date with
 * or without a patient. It also reads one checkup by year and cno or by id. Two updates each
 * answer an int once awaited.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using Alromex.Framework.Dao.Model.Checkup;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface ICheckupDao : IDao
    {
        Task<IEnumerable<Checkup>> GetCheckupsByPatientNumber(string patientNumber);
        Task<IEnumerable<Checkup>> GetCheckupList(DateTime begin, DateTime end);
        Task<IEnumerable<Checkup>> GetCheckupsAsync(string patientNumber, DateTime checkupDate);
        Task<IEnumerable<Checkup>> GetCheckupsAsync(DateTime checkupDate);
        Task<Checkup> GetCheckupAsync(int year, string cno);
        Task<Checkup> GetCheckupAsync(int checkupId);
        Task<int> UpdateCheckupStatusReceptionAddress(Checkup checkup);
        Task<int> UpdateCheckupOrderJson(int checkupId, string orderJson);
    }
}
