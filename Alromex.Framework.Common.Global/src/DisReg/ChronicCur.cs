/*
 * Holds a shown flag for a continuing disease and its date range. The constructor sets IsData to
 * false and both dates to DateTime.MinValue, so an unset date reads as MinValue rather than as a
 * real date.
 */
using System;

namespace Alromex.Framework.Common.Global.DisReg
{
    public class ChronicCur
    {
        public ChronicCur()
        {
            IsData = false;                                      //지속질환여부
            StartDate = DateTime.MinValue;
            EndDate = DateTime.MinValue;
        }

        public bool IsData { get; set; }                        //지속질환여부
        public DateTime StartDate { get; set; }                 //시작일
        public DateTime EndDate { get; set; }                   //종료일
    }
}
