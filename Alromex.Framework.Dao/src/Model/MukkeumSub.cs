/*
 * Holds one sub row with UserId, UCode and SCode strings and mostly int members. SDay, SInit, SCnt
 * and WardTr are nullable, so null marks them absent, while BTr, BCg, BSn and SNum read 0 when
 * unset.
 */
namespace Alromex.Framework.Dao.Model
{
    public class MukkeumSub
    {
        public string UserId { get; set; }
        public string UCode { get; set; }
        public string SCode { get; set; }
        public string SName { get; set; }
        public int SType { get; set; }
        public int? SDay { get; set; } // NULL-able
        public decimal? SInit { get; set; } // NULL-able
        public int BTr { get; set; }
        public int BCg { get; set; }
        public int BSn { get; set; }
        public int SNum { get; set; }
        public string SMethod { get; set; }
        public int Clr { get; set; }
        public int? SCnt { get; set; } // NULL-able
        public int? WardTr { get; set; } // NULL-able
    }
}
