/*
 * Holds an eligibility flag with its start and end dates, several codes, a yearly period and day
 * counts. The constructor fills every string with an empty string and every date with
 * DateTime.MinValue, so no property is null on a new instance.
 */
using System;

namespace Alromex.Framework.Common.Global.DisReg
{
    /// <summary>
    /// 치매관리사업자
    /// </summary>
    public class DementiaMainCur
    {
        public DementiaMainCur()
        {
            IsData = false;
            ApprovedDate = DateTime.MinValue; 
            EndDate = DateTime.MinValue; 
            SpecificCode = string.Empty;
            RegisteredCode = string.Empty;
            CorporalCode = string.Empty;
            CorporalSerialNumber = string.Empty;
            // The yearly period is kept apart from ApprovedDate and EndDate, and both date pairs
            // start at DateTime.MinValue.
            YearStartDay = DateTime.MinValue;
            YearEndDay = DateTime.MinValue;
            // BeforeDays and AfterDays hold day counts as strings, so callers must parse them
            // before doing any arithmetic.
            BeforeDays = string.Empty;
            AfterDays = string.Empty;
            ApprovalNum = string.Empty;
        }

        public bool IsData { get; set; }                        //자격여부
        public DateTime ApprovedDate { get; set; }              //자격시작일
        public DateTime EndDate { get; set; }                   //자격종료일
        public string SpecificCode { get; set; }                //종별기호
        public string RegisteredCode { get; set; }              //등록번호
        public string CorporalCode { get; set; }                //관련질환기호
        public string CorporalSerialNumber { get; set; }        //관련질환일련번호
        public DateTime YearStartDay { get; set; }              //연시작일
        public DateTime YearEndDay { get; set; }                //연종료일
        public string BeforeDays { get; set; }                  //이전사용일수
        public string AfterDays { get; set; }                   //이후사용일수
        public string ApprovalNum { get; set; }                 //인정번호     
    }
}
