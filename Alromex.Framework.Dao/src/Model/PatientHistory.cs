/*
 * Holds one history row. InfoValue is text whatever InfoType is, and EffectDate and the int Active
 * read DateTime.MinValue and 0 when unset.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class PatientHistory
    {
        public int Seqno { get; set; }
        public string Cno { get; set; }
        public int InfoType { get; set; }
        public string InfoValue { get; set; }
        public DateTime EffectDate { get; set; }
        public int Active { get; set; }
    }
}
