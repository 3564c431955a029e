/*
 * Pairs a UserId with a SampleDoc that is a plain string, not a typed reference.
 */
namespace Alromex.Framework.Dao.Model
{
    public class PenChartFavoriteSampleDoc
    {
        public string UserId { get; set; }

        public string SampleDoc { get; set; }
    }
}
