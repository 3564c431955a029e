/*
 * Holds six fields: the four int members read 0 when unset, and Cno and Fmemo may be null.
 */
namespace Alromex.Framework.Dao.Model
{
    public class Family
    {
        public int Fno { get; set; }
        public string Cno { get; set; }
        public int Fano { get; set; }
        public int Mono { get; set; }
        public int Wfno { get; set; }
        public string Fmemo { get; set; }
    }
}
