/*
 * Holds one record with separate SDate and STime members and string and int fields. No logic runs,
 * so unset ints read 0, SDate reads DateTime.MinValue and STime reads TimeSpan.Zero.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class Sched
    {
        public int Sno { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
        public DateTime SDate { get; set; }
        public TimeSpan STime { get; set; }
        public int SFlag { get; set; }
        public int Gubun { get; set; }
        public int DataSch { get; set; }
        public string Cno { get; set; }
        public string Patient { get; set; }
        public string Pregi { get; set; }
        public string SMemo { get; set; }
        public int SCheck { get; set; }
        public string Jinryosil { get; set; }
        public string STel { get; set; }
        /// <summary>
        /// RegNo is the only nullable numeric member, so it alone can tell an absent value from 0.
        /// </summary>
        public int? RegNo { get; set; }
        public string CancelReason { get; set; }
        public int RsvSpace { get; set; }
        public string Consultant { get; set; }
        public int RsvKind { get; set; }
        public int DurationTime { get; set; }
    }
}
