/*
 * Holds TaxAmount and TaxFreeAmount as two decimals, both reading 0 when unset.
 */
namespace Alromex.Framework.Dao.Model
{
    public class Discount
    {
        public decimal TaxAmount { get; set; }
        public decimal TaxFreeAmount { get; set; }
    }
}
