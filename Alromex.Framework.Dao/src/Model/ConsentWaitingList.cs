/*
 * Holds one waiting entry that links a document identifier and an issued-document identifier with
 * request, patient and state values, with no logic.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class ConsentWaitingList
    {
        public int WaitId { get; set; }
        public int DocumentId { get; set; }
        public int IssuedDocumentsId { get; set; }
        public string Title { get; set; }
        public string ReqPCId { get; set; }
        public string ReqUserId { get; set; }
        public string CNo { get; set; }
        public string Patient { get; set; }
        public string Gender { get; set; }

        /// <summary>
        /// Birthday is non-nullable and reads DateTime.MinValue if never set.
        /// </summary>
        public DateTime Birthday { get; set; }

        public string PRegi { get; set; }
        /// <summary>
        /// State is a plain int with no enum, so the meaning of each value is fixed only by the
        /// code that reads and writes it.
        /// </summary>
        public int State { get; set; }

        public DateTime IssueDatetime { get; set; }
    }
}
