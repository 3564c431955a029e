/*
 * Holds a Year string and twelve string properties, Month1 to Month12, each of which may be null.
 * There is no indexer, so code that picks a month by number has to choose the matching property by
 * name.
 */
namespace Alromex.Framework.Dao.Model
{
    public class Holiday
    {
        public string Year { get; set; }
        public string Month1 { get; set; }
        public string Month2 { get; set; }
        public string Month3 { get; set; }
        public string Month4 { get; set; }
        public string Month5 { get; set; }
        public string Month6 { get; set; }
        public string Month7 { get; set; }
        public string Month8 { get; set; }
        public string Month9 { get; set; }
        public string Month10 { get; set; }
        public string Month11 { get; set; }
        public string Month12 { get; set; }
    }
}
