/*
 * Pairs an int Wno with a nullable Cardsnp that may stay null.
 */
namespace Alromex.Framework.Dao.Model
{
    public class CardSnpTmp
    {
        public int Wno { get; set; }

        public int? Cardsnp { get; set; }
    }
}
