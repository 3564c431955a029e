/*
 * Flat record of per-user codes and names with seven nullable int flags and a non-nullable int
 * Subject.
 */
namespace Alromex.Framework.Dao.Model
{
    public class DiseaCode
    {
        public int Serialno { get; set; }
        public string UserId { get; set; }
        public string Ucode { get; set; }
        public string Discode { get; set; }
        public string Oricode { get; set; }
        public string Ename { get; set; }
        public string Kname { get; set; }
        public string Oname { get; set; }
        public string Jindept { get; set; }
        /// <summary>
        /// Htok through Tuok are int?, so null is distinct from 0, and readers must decide how to
        /// treat a missing value.
        /// </summary>
        public int? Htok { get; set; }
        public int? Anok { get; set; }
        public int? Biok { get; set; }
        public int? Book { get; set; }
        public int? Kwok { get; set; }
        public int? Chok { get; set; }
        public int? Tuok { get; set; }
        /// <summary>
        /// Subject is an int here but a string in DiseaLib, so values cannot pass between them
        /// without conversion.
        /// </summary>
        public int Subject { get; set; }
        public string Infection { get; set; }
    }
}
