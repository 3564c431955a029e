/*
 * Holds a display flag, an eligibility date range, a code and a list of disease strings. The
 * constructor creates an empty Disease list, so callers can add to it without a null check, but
 * the public setter can still replace it with null.
 */
using System;
using System.Collections.Generic;

namespace Alromex.Framework.Common.Global.DisReg
{
    public class IncureSick
    {
        public IncureSick()
        {
            IsData = false;                                      //표시여부
            ApprovedDate = DateTime.MinValue;                    //자격시작일
            EndDate = DateTime.MinValue;                         //자격종료일
            SpecificCode = string.Empty;                         //종별기호
            Disease = new List<string>();
        }

        public bool IsData { get; set; }                        //표시여부
        public DateTime ApprovedDate { get; set; }              //자격시작일
        public DateTime EndDate { get; set; }                   //자격종료일
        public string SpecificCode { get; set; }                //종별기호
        public List<string> Disease { get; set; }
    }
}
