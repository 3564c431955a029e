namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// Body of a procedure change (POST /procedure): the procedure row by its id, with the five
    /// values a tablet changes. All five are written, so the body carries the whole set.
    /// </summary>
    public class CpProcedure
    {
        public int id { get; set; }
        public int turn { get; set; }
        public int total { get; set; }
        public string actor { get; set; }
        public string comment_memo { get; set; }
        public string done { get; set; }
    }
}
