/*
 * Holds one row of per-user score values as settable properties with no behaviour; every numeric
 * member is nullable, so a missing value stays null instead of reading as zero.
 */
namespace Alromex.Framework.Dao.Model
{
    public class ActingScore
    {
        public string UserId { get; set; }
        public string Ucode { get; set; }
        /// <summary>
        /// Null and 0 are distinct for these decimal? slots, so any sum or comparison over them has
        /// to handle null first.
        /// </summary>
        public decimal? Sjumsu1 { get; set; }
        public decimal? Sjumsu2 { get; set; }
        public decimal? Sjumsu3 { get; set; }
        public decimal? Ijumsu1 { get; set; }
        public decimal? Ijumsu2 { get; set; }
        public decimal? Ijumsu3 { get; set; }
        public decimal? Jjumsu1 { get; set; }
        public decimal? Jjumsu2 { get; set; }
        public decimal? Jjumsu3 { get; set; }
        public string Sugagubun { get; set; }
        /// <summary>
        /// Tmptint and Tmpint are two separate properties despite their similar names; setting one
        /// leaves the other unchanged.
        /// </summary>
        public int? Tmptint { get; set; }
        public int? Tmpint { get; set; }
        public string Tmpchar { get; set; }
        public string Tmpvarchar { get; set; }
        public decimal? Tmpdouble { get; set; }
    }
}
