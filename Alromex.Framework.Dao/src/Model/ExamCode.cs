/*
 * Holds one exam code record as settable auto-properties, and a subclass adds score fields to it.
 * No member runs logic, so every value is exactly what the caller or a mapper assigns. Nullable
 * members can be null. Non-nullable members read 0 or DateTime.MinValue when left unset, which
 * cannot be told apart from a stored value.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class ExamCode
    {
        public string UserId { get; set; }
        public string Ucode { get; set; }
        public string Cgcode { get; set; }
        public string Kname { get; set; }
        public string Ename { get; set; }
        public int? Exgubun { get; set; }
        public int? Prigb { get; set; }
        public int? Gasan { get; set; }
        public string Exmc { get; set; }
        /// <summary>
        /// Sdate, Scost, Jcost and Icost each come in three nullable slots suffixed 1 to 3, so an
        /// empty slot is null rather than zero. The class does not check that matching suffixes are
        /// filled together.
        /// </summary>
        public DateTime? Sdate1 { get; set; }
        public DateTime? Sdate2 { get; set; }
        public DateTime? Sdate3 { get; set; }
        public decimal? Scost1 { get; set; }
        public decimal? Scost2 { get; set; }
        public decimal? Scost3 { get; set; }
        public decimal? Jcost1 { get; set; }
        public decimal? Jcost2 { get; set; }
        public decimal? Jcost3 { get; set; }
        public decimal? Icost1 { get; set; }
        public decimal? Icost2 { get; set; }
        public decimal? Icost3 { get; set; }
        public int? Bhgb { get; set; }
        public int? Onetwo { get; set; }
        public string Item { get; set; }
        public decimal? Rsman { get; set; }
        public decimal? Reman { get; set; }
        public string Refman { get; set; }
        public decimal? Rswom { get; set; }
        public decimal? Rewom { get; set; }
        public string Refwom { get; set; }
        public decimal? Rschi { get; set; }
        public decimal? Rechi { get; set; }
        public string Refchi { get; set; }
        public string Refunit { get; set; }
        public string Refdis { get; set; }
        public int? Clr { get; set; }
        public string Subject { get; set; }
        public int? Sitemp { get; set; }
        public int? Itemp { get; set; }
        public string Stemp { get; set; }
        public decimal? Junyong { get; set; }
        public int? Cdgubun { get; set; }
        public string Intmonth { get; set; }
        public string Intday { get; set; }
        public string Unit { get; set; }
        public string Sutaknum { get; set; }
        public string Sample { get; set; }
        public string Dislink { get; set; }
        /// <summary>
        /// Inuse, Resultview and Dislinkpopup are plain int, unlike most numeric members here, so
        /// an unset value reads as 0.
        /// </summary>
        public int Inuse { get; set; }
        public int Resultview { get; set; }
        public int? Sbexamtype { get; set; }
        public int Dislinkpopup { get; set; }
        public string FaceCode { get; set; }
        /// <summary>
        /// Begindate is the only non-nullable DateTime in this class, so it holds DateTime.MinValue
        /// if never assigned.
        /// </summary>
        public DateTime Begindate { get; set; }
        public string Modality { get; set; }
    }

    /// <summary>
    /// Inherits every ExamCode member, so an instance can be used wherever ExamCode is expected.
    /// The added members are five groups of three nullable decimals, suffixed 1 to 3 like the cost
    /// triples above.
    /// </summary>
    public class ExamCodeWithActingScore : ExamCode
    {
        public decimal? Sjumsu1 { get; set; }
        public decimal? Sjumsu2 { get; set; }
        public decimal? Sjumsu3 { get; set; }
        public decimal? Ijumsu1 { get; set; }
        public decimal? Ijumsu2 { get; set; }
        public decimal? Ijumsu3 { get; set; }
        public decimal? Jjumsu1 { get; set; }
        public decimal? Jjumsu2 { get; set; }
        public decimal? Jjumsu3 { get; set; }
        public decimal? Small_Grate1 { get; set; }
        public decimal? Small_Grate2 { get; set; }
        public decimal? Small_Grate3 { get; set; }
        public decimal? Middle_Grate1 { get; set; }
        public decimal? Middle_Grate2 { get; set; }
        public decimal? Middle_Grate3 { get; set; }
    }
}
