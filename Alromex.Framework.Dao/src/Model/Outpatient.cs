/*
 * Holds one flat row that joins several groups of fields, with no behaviour. Every value-typed
 * member is non-nullable, so unset numbers read 0, unset times TimeSpan.Zero and unset dates
 * DateTime.MinValue. Iscomplete, Isasterisk and Memo repeat the names and types found in
 * ChartReview.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class Outpatient
    {
        public string Doctor { get; set; }
        public string Cno { get; set; }
        public int Wno { get; set; }
        /// <summary>
        /// Jintime is a TimeSpan and carries no date of its own in this class.
        /// </summary>
        public TimeSpan Jintime { get; set; }
        public string GyobuNum { get; set; }
        public string Jinryosil { get; set; }
        public int Jtudays { get; set; }
        public string Subject { get; set; }
        public int ChoJae { get; set; }
        public int UDept { get; set; }
        public string Shut { get; set; }
        public string KtFlag { get; set; }
        public int BCg { get; set; }
        public int JuYaKong { get; set; }
        public int JjGubun { get; set; }
        /// <summary>
        /// Tr01 to Tr15 are fifteen separate int properties rather than an array. Code that walks
        /// them must name each one, and a sixteenth slot would need a new property.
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
        public DateTime JsDate { get; set; }
        public string Patient { get; set; }
        public string Pregi { get; set; }
        public string Gender { get; set; }
        public DateTime Birthday { get; set; }
        public int Totjinryobi { get; set; }
        public int Bongy { get; set; }
        public int Bonngy { get; set; }
        public int Orderpri2 { get; set; }
        public int Recvmoney { get; set; }
        public int Chunggu { get; set; }
        /// <summary>
        /// CardSnp is a non-nullable int here, while CardSunab and CardSnpTmp keep Cardsnp as int?,
        /// so any code copying from those must decide what a null becomes.
        /// </summary>
        public int CardSnp { get; set; }
        public int Iscomplete { get; set; }
        public int Isasterisk { get; set; }
        public string Memo { get; set; }
    }
}
