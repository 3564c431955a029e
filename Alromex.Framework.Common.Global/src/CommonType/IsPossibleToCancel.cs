/*
 * Holds a yes/no cancel result for one year and visit number.
 */
namespace Alromex.Framework.Common.Global.CommonType
{
    public class IsPossibleToCancel
    {
        public int Year { get; set; }
        public int VisitNumber { get; set; }
        public bool IsPossible { get; set; }
    }
}
