/*
 * Declares reads and writes of CheckupConsent records keyed by checkup id and consent sample id.
 * The writes and the single read are awaitable.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model.Checkup;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface ICheckupConsentDao : IDao
    {
        IEnumerable<CheckupConsent> GetAll();
        Task<CheckupConsent> GetCheckupConsent(int checkupId, int checkupConsentSampleId);
        Task<IEnumerable<CheckupConsent>> GetCheckupConsentsAsync(int checkupId);
        /// <summary>
        /// GetCheckupConsents is overloaded for one checkup id or an array of them; both forms
        /// block, while GetCheckupConsentsAsync reads one checkup and can be awaited.
        /// </summary>
        IEnumerable<CheckupConsent> GetCheckupConsents(int[] checkupIds);
        Task<int> Insert(CheckupConsent checkupConsent);
        Task<int> Update(CheckupConsent checkupConsent);
        Task<int> Delete(int checkupId, int checkupConsentSampleId);
        IEnumerable<CheckupConsent> GetCheckupConsents(int checkupId);
    }
}
