/*
 * Holds a display flag, registration codes and dates, and a 중증등록구분 division. Its three
 * constructors leave the object in different states.
 */
using Alromex.Framework.Common.Global.Enums;
using System;

namespace Alromex.Framework.Common.Global.DisReg
{
    public class HSickCur
    {
       /// <summary>
       /// Sets every property: strings to empty, dates to DateTime.MinValue and Division to
       /// 중증등록구분.해당없음.
       /// </summary>
       public HSickCur()
        {
            IsData = false;
            SpecificCode = string.Empty;
            RegisteredCode = string.Empty;
            RegisteredDate = DateTime.MinValue;
            Validity = DateTime.MinValue;
            CorporalCode = string.Empty;
            CorporalSerialNumber = string.Empty;
            Division = 중증등록구분.해당없음;
        }

        /// <summary>
        /// Sets only four properties. SpecificCode, CorporalCode and CorporalSerialNumber stay
        /// null, and Division keeps the enum's zero value instead of 해당없음.
        /// </summary>
        public HSickCur(bool isData, string registerCode, DateTime registeredDate, DateTime validity)
        {
            IsData = isData;            
            RegisteredCode = registerCode;
            RegisteredDate = registeredDate;
            Validity = validity;
        }

        /// <summary>
        /// Sets only IsData. Every string stays null and both dates stay at default(DateTime),
        /// which equals DateTime.MinValue.
        /// </summary>
        public HSickCur(bool isData)
        {
            IsData = isData;
        }
        
        public bool IsData { get; set; }              //표시여부
        public string SpecificCode { get; set; }      //특정기호
        public string RegisteredCode { get; set; }    //등록번호
        public DateTime RegisteredDate { get; set; }  //등록일자
        public DateTime Validity { get; set; }        //유효기간

        public string CorporalCode { get; set; }      //관련질환기호
        public string CorporalSerialNumber { get; set; } //관련질환일련번호

        public 중증등록구분 Division { get; set; }
    }    
}
