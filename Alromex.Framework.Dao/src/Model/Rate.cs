/*
 * Holds a decimal Grate with its Sdate and the identifying values Yhgb, Gname, Jgubun and Subject.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class Rate
    {
        public int Yhgb { get; set; }
        public string Gname { get; set; }
        public int Jgubun { get; set; }
        public string Subject { get; set; }
        public DateTime Sdate { get; set; }
        public decimal Grate { get; set; }
    }
}
