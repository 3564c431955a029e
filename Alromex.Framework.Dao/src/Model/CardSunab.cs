/*
 * Flat row whose Cardsnp and Billsnp may be null, while Wno, Rowseq and Rowenable are plain ints
 * that read 0 when unset.
 */
namespace Alromex.Framework.Dao.Model
{
    public class CardSunab
    {
        public int Wno { get; set; }
        public int? Cardsnp { get; set; }
        public int? Billsnp { get; set; }
        public string Cardtype { get; set; }
        public string Apprno { get; set; }
        public int Rowseq { get; set; }
        public int Rowenable { get; set; }
    }
}
