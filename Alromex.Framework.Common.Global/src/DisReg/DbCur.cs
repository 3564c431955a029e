/*
 * Holds a display flag, a 당뇨병등급 grade and a registration date. The constructor starts them at
 * false, 당뇨병등급.없음 and DateTime.MinValue, so a new instance has neither a grade nor a date set.
 */
using Alromex.Framework.Common.Global.Enums;
using System;

namespace Alromex.Framework.Common.Global.DisReg
{
    public class DbCur
    {
        public DbCur()
        {
            IsData = false;
            Division = 당뇨병등급.없음;
            RegisteredDate = DateTime.MinValue;                  //등록일자            
        }

        public bool IsData { get; set; }                        //표시여부
        public 당뇨병등급 Division { get; set; }                //요양급여 등급 가동화면 표시내용
        public DateTime RegisteredDate { get; set; }           //등록일자
    }
}
