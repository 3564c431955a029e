/*
 * Holds a flag, a registration code, a registration date and an end date, which start as false, an
 * empty string and DateTime.MinValue.
 */
using System;

namespace Alromex.Framework.Common.Global.DisReg
{
    public class PretermChildCur
    {
        public PretermChildCur()
        {
            IsData = false;                                        //조산아여부
            RegisteredCode = string.Empty;                         //등록번호
            RegisteredDate = DateTime.MinValue;                       //등록일자
            EndDate = DateTime.MinValue;                              //최대일수
        }

        public bool IsData { get; set; }                        //조산아여부
        public string RegisteredCode { get; set; }              //등록번호
        public DateTime RegisteredDate { get; set; }            //등록일자
        /// <summary>
        /// EndDate holds a date value, not a count of days.
        /// </summary>
        public DateTime EndDate { get; set; }                   //최대일수
    }
}
