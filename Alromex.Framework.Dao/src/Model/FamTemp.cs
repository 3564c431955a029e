/*
 * Holds one family member row. It repeats every Family member with the same types and adds Rel,
 * Patient, Sex, Sexstr, Agey, Agestr, Srel and Father. With no shared base type, copying between
 * the two is done field by field.
 */
namespace Alromex.Framework.Dao.Model
{
    public class FamTemp
    {
        public int Fno { get; set; }
        public string Cno { get; set; }
        public int Rel { get; set; }
        public string Patient { get; set; }
        public string Sex { get; set; }
        public string Sexstr { get; set; }
        public int Agey { get; set; }
        public string Agestr { get; set; }
        public int Fano { get; set; }
        public int Mono { get; set; }
        public int Wfno { get; set; }
        public string Srel { get; set; }
        public string Fmemo { get; set; }
        public string Father { get; set; }
    }
}
