/*
 * Holds every value as a string, including StartDate, EndDate and DisOno, so dates must be parsed
 * before they are compared or sorted, because string order need not match date order.
 */
namespace Alromex.Framework.Dao.Model
{
    public class SpecificSymbol
    {
        public string DisCode { get; set; }
        public string SpCode { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string DisOno { get; set; }
        public string DisName { get; set; }
        public string SName { get; set; }
        public string Type { get; set; }
    }
}
