/*
 * Flat record of codes, names, nullable int flags and a Begindate/Deletedate pair, with no logic.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class DiseaLib
    {
        public string Discode { get; set; }
        public int Ono { get; set; }
        public string Ename { get; set; }
        public string Kname { get; set; }
        public string Subject { get; set; }
        /// <summary>
        /// Im through Js, together with Upage and Downage, are nullable, so null means unset rather
        /// than 0.
        /// </summary>
        public int? Im { get; set; }
        public int? Ped { get; set; }
        public int? Obgy { get; set; }
        public int? Os { get; set; }
        public int? Eye { get; set; }
        public int? Ent { get; set; }
        public int? Js { get; set; }
        /// <summary>
        /// Begindate and Deletedate are non-nullable, so an absent date shows up as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime Begindate { get; set; }
        public DateTime Deletedate { get; set; }
        public string Infection { get; set; }
        public int? Upage { get; set; }
        public int? Downage { get; set; }
    }
}
