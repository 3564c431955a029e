/*
 * Pairs two int type codes with a decimal Amount, all reading 0 when unset.
 */
namespace Alromex.Framework.Dao.Model
{
    public class UnCollectedBill
    {
        public int UcbType { get; set; }
        public int IssueType { get; set; }
        public decimal Amount { get; set; }
    }
}
