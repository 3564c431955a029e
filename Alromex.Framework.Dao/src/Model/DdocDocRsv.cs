/*
 * Flat record of person details, identifiers, scheduling times and status, with no logic. It
 * shares many property names with DdocDocReceipt but keeps JsYear as an int.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class DdocDocRsv
    {
        public int Idx { get; set; }
        public string RKey { get; set; }
        public string Name { get; set; }
        public DateTime Birthday { get; set; }
        public string Gender { get; set; }
        public string Phone { get; set; }
        public string Cno { get; set; }
        public string Memo { get; set; }
        public int Wno { get; set; }
        public int Sno { get; set; }
        public DateTime SDate { get; set; }
        /// <summary>
        /// SDate with STime forms one scheduled moment. RequestedTime is a separate TimeSpan, so
        /// the two times can differ, and both read TimeSpan.Zero when unset.
        /// </summary>
        public TimeSpan STime { get; set; }
        public TimeSpan RequestedTime { get; set; }
        public int Status { get; set; }
        public int JsYear { get; set; }
        public string Jinryosil { get; set; }
        public DateTime WriteTime { get; set; }
        public byte IsNewPatient { get; set; }
        public int WaitRank { get; set; }
        /// <summary>
        /// UserKey and ChildKey are strings that stay null when no value is set.
        /// </summary>
        public string UserKey { get; set; }
        public string ChildKey { get; set; }
    }
}
