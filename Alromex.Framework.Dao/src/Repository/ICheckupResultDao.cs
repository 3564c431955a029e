/*
 * Declares the data-access contract for CheckupResult records, extending IDao: one record by
 * checkup id and category detail code, several lists, and insert, update and delete.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model.Checkup;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface ICheckupResultDao : IDao
    {
        CheckupResult GetCheckupResult(int checkupId, int categoryDetailCode);
        IEnumerable<CheckupResult> GetAll();
        IEnumerable<CheckupResult> GetAllByCheckupId(int checkupId);
        IEnumerable<CheckupResult> GetAllByCheckupIdRange(int startCheckupId, int endCheckupId);
        /// <summary>
        /// Takes a checkupId like GetAllByCheckupId, but returns the list through a Task.
        /// </summary>
        Task<IEnumerable<CheckupResult>> GetAllAsync(int checkupId);
        int Insert(CheckupResult entity);
        void Update(CheckupResult entity);
        void Delete(CheckupResult entity);
    }
}
