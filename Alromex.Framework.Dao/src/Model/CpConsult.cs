/*
 * Flat record that splits the consult moment into a DateTime and a TimeSpan; Active and Gubun are
 * ints with no limited range.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class CpConsult
    {
        public int Sno { get; set; }
        public string Cno { get; set; }
        public DateTime CsDate { get; set; }
        public TimeSpan CsTime { get; set; }
        public string ConsultMemo { get; set; }
        public string Adviser { get; set; }
        public int Active { get; set; }
        public int Gubun { get; set; }
    }
}
