/*
 * Holds a method record with six non-nullable TimeSpan slots and an Actingcount int. An unset slot
 * reads TimeSpan.Zero, and the class does not check the count against the slots.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class MethodCode
    {
        public string Userid { get; set; }
        public string Ucode { get; set; }
        public string Method { get; set; }
        public string Mgubun { get; set; }
        public TimeSpan Actingtime1 { get; set; }
        public TimeSpan Actingtime2 { get; set; }
        public TimeSpan Actingtime3 { get; set; }
        public TimeSpan Actingtime4 { get; set; }
        public TimeSpan Actingtime5 { get; set; }
        public TimeSpan Actingtime6 { get; set; }
        public int Actingcount { get; set; }
    }
}
