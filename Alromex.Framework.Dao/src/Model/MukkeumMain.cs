/*
 * Holds one main row, with NULL-able notes on members that may be empty. MukkeumSub repeats
 * UserId, UCode, SType, Clr and WardTr with the same types, and MukkeumType has an int Stype. None
 * of these classes holds a reference to another, so any pairing is done by comparing these values.
 */
namespace Alromex.Framework.Dao.Model
{
    public class MukkeumMain
    {
        public string UserId { get; set; }
        public string UCode { get; set; }
        public int SType { get; set; }
        public string KName { get; set; }
        /// <summary>
        /// MCost is decimal?, so an absent cost is null, not 0. Lifted arithmetic on it yields null
        /// while it is null.
        /// </summary>
        public decimal? MCost { get; set; } // NULL-able
        public int CgFlag { get; set; }
        public int TiFlag { get; set; }
        public int Clr { get; set; }
        public string Phenom { get; set; } // NULL-able
        public string IntMonth { get; set; } // NULL-able
        public string IntDay { get; set; } // NULL-able
        public string ShtMemo { get; set; } // NULL-able
        public string ChtMemo { get; set; } // NULL-able
        public int? RadioFlag { get; set; } // NULL-able
        public string ImgUCode { get; set; } // NULL-able
        public int? WardTr { get; set; } // NULL-able
        public int InUse { get; set; }
        public string BillPrtItem { get; set; } // NULL-able
        public int STypeSub { get; set; }
    }
}
