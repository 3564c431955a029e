using System;

namespace Alromex.Framework.Common.Global.DisReg
{
    /// <summary>
    /// SecondGrade.
    /// 산정특례자여부 ( 자격자여부 CHECK HISTORY EXTREME   그레이드    특정기호)
    /// </summary>
    public class SecondGrade
    {
        /// <summary>
        /// Division is an int result code that starts at 0; its meaning is decided by whoever reads
        /// it.
        /// </summary>
        public SecondGrade()
        {
            IsData = false;                                    //표시여부
            ApprovedDate = DateTime.MinValue;                  //자격시작일   
            EndDate = DateTime.MinValue;                       //자격종료일
            SpecificCode = string.Empty;                       //종별기호
            Division = 0;                                      //결과
        }
        
        public bool IsData { get; set; }                        //표시여부
        public DateTime ApprovedDate { get; set; }              //자격시작일
        public DateTime EndDate { get; set; }                   //자격종료일
        public string SpecificCode { get; set; }                //종별기호
        public int Division { get; set; }                       //결과
    }
}
