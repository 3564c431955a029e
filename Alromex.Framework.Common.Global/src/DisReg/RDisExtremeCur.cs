/*
 * Holds a display flag with a registration code, a registration date, a validity date and a
 * specific code, with the same members and defaults as RDisCur. The constructor sets both strings
 * to empty and both dates to DateTime.MinValue, so a new instance has no null property.
 */
using System;

namespace Alromex.Framework.Common.Global.DisReg
{
    public class RDisExtremeCur
    {
        public RDisExtremeCur()
        {
            IsData = false;                                      //표시여부
            RegisteredCode = string.Empty;                       //등록번호
            RegisteredDate = DateTime.MinValue;                  //등록일자
            Validity = DateTime.MinValue;                        //유효기간
            SpecificCode = string.Empty;                         //특정기호
        }
        
        public bool IsData { get; set; }                        //표시여부
        public string RegisteredCode { get; set; }              //등록번호
        public DateTime RegisteredDate { get; set; }            //등록일자
        public DateTime Validity { get; set; }                  //유효기간
        public string SpecificCode { get; set; }                //특정기호
    }
}
