/*
 * Flat record where Rate and Price are separate decimals and Active is a real bool, unlike the int
 * flags used in other records.
 */
namespace Alromex.Framework.Dao.Model
{
    public class DiscountLib
    {
        public int DclNo { get; set; }
        public int DclsNo { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public int Item { get; set; }
        public decimal Rate { get; set; }
        public decimal Price { get; set; }
    }
}
