/*
 * Pairs two decimal amounts as settable properties; both read 0 when unset.
 */
namespace Alromex.Framework.Dao.Model
{
    public class Balance
    {
        public decimal UnPaidBalance { get; set; }
        public decimal RefundBalance { get; set; }
    }
}
