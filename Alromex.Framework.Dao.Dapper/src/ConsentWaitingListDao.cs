/*
 * Reads, updates and deletes ConsentWaitingList rows. Some queries pass values as named parameters
 * in a dictionary, and others interpolate them into the SQL. The list queries keep only rows whose
 * STATE is Waiting or TemporarySaved, highest WaitId first. A row that UpdateWaitingState moves to
 * any other state drops out of both lists.
 */
using System.Collections.Generic;
using System.Linq;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class ConsentWaitingListDao : IConsentWaitingListDao
    {
        public ConsentWaitingList Get(int id)
        {
            var parameters = new Dictionary<string, object>()
            {
                { "@ID", id }
            };

            var consentWaitingList = QueryFactory.Get<ConsentWaitingList>(@"
SELECT * FROM dba.ConsentWaitingList WHERE WaitId = @ID
", parameters).FirstOrDefault();

            return consentWaitingList;
        }

        public IEnumerable<ConsentWaitingList> GetConsentWaitingLists(int[] ids)
        {
            // The state values are written as the enum's integer inside quotes. An empty ids array
            // puts Constants.Literals.NullString inside IN() in place of an empty list.
            var consentWaitingLists = QueryFactory.Get<ConsentWaitingList>($@"
SELECT * 
FROM dba.ConsentWaitingList
WHERE STATE IN('{(int)ConsentWaitingState.Waiting}', '{(int)ConsentWaitingState.TemporarySaved}') AND WaitId IN({(ids.Length > 0 ? string.Join(",", ids) : Constants.Literals.NullString)})
ORDER BY WaitId DESC
");

            return consentWaitingLists;
        }

        public IEnumerable<ConsentWaitingList> GetAll()
        {
            var consentWaitingLists = QueryFactory.Get<ConsentWaitingList>($@"
SELECT * 
FROM dba.ConsentWaitingList
WHERE STATE IN('{(int)ConsentWaitingState.Waiting}', '{(int)ConsentWaitingState.TemporarySaved}')
ORDER BY WaitId DESC
");
            return consentWaitingLists;
        }

        public bool UpdateWaitingState(int id, ConsentWaitingState state)
        {
            var parameters = new Dictionary<string, object>()
            {
                { "@STATE", state },
                { "@ID", id }
            };

            // Returns QueryFactory's bool result directly. Both the state and the id go in as
            // named parameters.
            return QueryFactory.Execute(@"
UPDATE ConsentWaitingList
SET
   State = @STATE
WHERE
    WaitId = @ID
", parameters);
        }

        public void UpdateIssuedDocumentId(int waitId, int issuedDocumentId)
        {
            // The result of Execute is discarded, so the caller cannot tell whether any row had
            // this WaitId.
            QueryFactory.Execute($@"
UPDATE ConsentWaitingList
SET
   IssuedDocumentsID = {issuedDocumentId}
WHERE
    WaitId = {waitId}
");
        }

        public bool Delete(int waitId)
        {
            var parameters = new Dictionary<string, object>()
            {
                { "@ID", waitId }
            };

            var isSucceed = QueryFactory.Execute(@"
DELETE FROM ConsentWaitingList WHERE WaitId = @ID
", parameters);

            return isSucceed;
        }
    }
}
