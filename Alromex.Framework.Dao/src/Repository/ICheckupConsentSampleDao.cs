/*
 * Declares reads of CheckupConsentSample records, one by id or all of them in blocking and
 * awaitable forms. It also declares an awaitable update of one sample's activatedCheckup string.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model.Checkup;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface ICheckupConsentSampleDao : IDao
    {
        CheckupConsentSample GetCheckupConsentSample(int id);
        IEnumerable<CheckupConsentSample> GetAll();
        Task<IEnumerable<CheckupConsentSample>> GetAllAsync();
        Task<int> UpdateActivatedCheckup(int id, string activatedCheckup);
    }
}
