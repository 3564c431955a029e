/*
 * Holds a wide record of ids, dates, times, flags and the Tr01 to Tr15 counters, with PatientClass
 * typed as the 환자구분 enum. No logic runs. Int, DateTime and TimeSpan members cannot be null and
 * read 0, DateTime.MinValue or TimeSpan.Zero when unset. Strings without the NULL-able note are
 * still reference types and can hold null as well.
 */
using System;
using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Dao.Model
{
    public class Js
    {
        public int Year { get; set; }
        /// <summary>
        /// Assigning from InDate.PatientClass or PatientStatus.PatientClass, which are int, needs a
        /// cast. An int outside the enum's defined values is still stored unchanged by that cast.
        /// </summary>
        public 환자구분 PatientClass { get; set; }
        public int Wno { get; set; }
        public int AdmNo { get; set; }
        public string Cno { get; set; }
        public string Age { get; set; }
        public string JsUid { get; set; }
        public DateTime JsDate { get; set; }
        public int ChoJae { get; set; }
        public int JuYaKong { get; set; }
        public int JjGubun { get; set; }
        public int TbJinryo { get; set; }
        public int UDept { get; set; }
        public string UCode { get; set; }
        public string CardNum { get; set; } // NULL-able
        public string Father { get; set; } // NULL-able
        public int State { get; set; }
        public string Jinryosil { get; set; } // NULL-able
        public string Subject { get; set; }
        public TimeSpan JinTime { get; set; }
        /// <summary>
        /// LastJinDate and FirstJinDate are non-nullable DateTime, so a missing date shows up as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime LastJinDate { get; set; }
        public int YakgukNo { get; set; }
        public int Discount { get; set; }
        public int JrResult { get; set; }
        public int PrevJs { get; set; }
        public DateTime OccurDate { get; set; }
        /// <summary>
        /// Tr01 to Tr15 match InDate one to one by name and type.
        /// </summary>
        public int Tr01 { get; set; }
        public int Tr02 { get; set; }
        public int Tr03 { get; set; }
        public int Tr04 { get; set; }
        public int Tr05 { get; set; }
        public int Tr06 { get; set; }
        public int Tr07 { get; set; }
        public int Tr08 { get; set; }
        public int Tr09 { get; set; }
        public int Tr10 { get; set; }
        public int Tr11 { get; set; }
        public int Tr12 { get; set; }
        public int Tr13 { get; set; }
        public int Tr14 { get; set; }
        public int Tr15 { get; set; }
        public string Phenom { get; set; } // NULL-able
        public int JTudays { get; set; }
        public int BTudays { get; set; }
        public string ImsangUid { get; set; }
        public string BangsaUid { get; set; }
        public string MulriUid { get; set; }
        public string JojeUid { get; set; }
        public string DoctorUid { get; set; }
        public int CRelation { get; set; }
        public string FRegi { get; set; }
        public TimeSpan JsTime { get; set; }
        /// <summary>
        /// LastJinTime is typed object, not TimeSpan like JinTime and JsTime, so it can hold null
        /// or any boxed value. An unboxing cast to TimeSpan throws if it holds null or another
        /// type, so reading it as a time needs a type check first.
        /// </summary>
        public object LastJinTime { get; set; } // NULL-able
        public int Chunggu { get; set; }
        public int Progress { get; set; }
        public int BCg { get; set; }
        public string EkgUid { get; set; }
        public string Shut { get; set; }
        public int MachId { get; set; }
        public int RadioId { get; set; }
        public int DocSetup { get; set; }
        public int NewCard { get; set; }
        public string MResult { get; set; }
        public int JColor { get; set; }
        public int OneDay { get; set; }
        public int RepeatCnt { get; set; }
        public string TrValidDate { get; set; } // NULL-able
        public string BunupCode { get; set; } // NULL-able
        public string GyobuDate { get; set; } // NULL-able
        public string GyobuNum { get; set; } // NULL-able
        public string PresMemo { get; set; } // NULL-able
        public string PharmName { get; set; } // NULL-able
        public string PharmNo { get; set; } // NULL-able
        public string KtFlag { get; set; } // NULL-able
        public string IsDisReg { get; set; } // NULL-able
        public int Gumjin { get; set; }
        public DateTime FirstJinDate { get; set; }
        public string JbPayNum { get; set; } // NULL-able
        public int IsVat { get; set; }
        public string IsDisRegData { get; set; } // NULL-able
        public string PhenomRtf { get; set; } // NULL-able
        public string DisReg { get; set; } // NULL-able
    }
}
