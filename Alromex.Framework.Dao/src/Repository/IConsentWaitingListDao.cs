/*
 * Declares the data-access contract for ConsentWaitingList entries, extending IDao: reads by one
 * id, by an id array or all, plus writes of waiting state and issued document id, and delete.
 */
using System.Collections.Generic;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface IConsentWaitingListDao : IDao
    {
        ConsentWaitingList Get(int id);
        IEnumerable<ConsentWaitingList> GetConsentWaitingLists(int[] ids);
        IEnumerable<ConsentWaitingList> GetAll();
        bool UpdateWaitingState(int id, ConsentWaitingState state);
        void UpdateIssuedDocumentId(int waitId, int issuedDocumentId);
        bool Delete(int waitId);
    }
}
