/*
 * Pairs DcNo with DclNo, a property name that DiscountLib also carries, and adds an IsTax bool.
 */
namespace Alromex.Framework.Dao.Model
{
    public class Discounto
    {
        public int DcNo { get; set; }
        public int DclNo { get; set; }
        public bool IsTax { get; set; }
    }
}
