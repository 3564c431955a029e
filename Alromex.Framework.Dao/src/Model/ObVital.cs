/*
 * Holds one record with a date, a time, nullable Lmp and Edc dates and five Name slots matching
 * ObVitalName's Name1 to Name5 by name.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class ObVital
    {
        public int Ovno { get; set; }
        public string Cno { get; set; }
        public DateTime Indate { get; set; }
        public TimeSpan Intime { get; set; }
        /// <summary>
        /// Lmp and Edc are DateTime?, so they can be null, unlike Indate, which reads
        /// DateTime.MinValue when unset.
        /// </summary>
        public DateTime? Lmp { get; set; }
        public DateTime? Edc { get; set; }
        public int Nd { get; set; }
        public int Cs { get; set; }
        public string Childs { get; set; }
        public string Etcmemo { get; set; }
        public int? Sitmp { get; set; }
        public int? Itmp { get; set; }
        public string Stmp { get; set; }
        public string Name1 { get; set; }
        public string Name2 { get; set; }
        public string Name3 { get; set; }
        public string Name4 { get; set; }
        public string Name5 { get; set; }

    }
}
