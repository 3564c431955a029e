/*
 * Carries one record as a flat set of get/set properties with no logic or validation. Non-nullable
 * int and DateTime members default to 0 and DateTime.MinValue, so an unset value cannot be told
 * apart from a stored zero or minimum date. Only TwTrday and DrgGroup are nullable and can hold an
 * explicit absence.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class Adm
    {
        public int AdmNo { get; set; }
        public string Cno { get; set; }
        public string Age { get; set; }
        public string Jinryosil { get; set; }
        public string Subject { get; set; }
        /// <summary>
        /// IwDate keeps only the date side here, and its time sits in the separate IwTime member
        /// below; TwDate and TwTime follow the same split.
        /// </summary>
        public DateTime IwDate { get; set; }
        /// <summary>
        /// IwTime and TwTime are typed object, so any value can be assigned to them; readers must
        /// cast to the runtime type they expect, and a wrong cast throws InvalidCastException where
        /// it is read.
        /// </summary>
        public object IwTime { get; set; }
        public int AdmPath { get; set; }
        public DateTime TwDate { get; set; }
        public object TwTime { get; set; }
        public string Ibwonsil { get; set; }
        public string Ward { get; set; }
        public string RoomNo { get; set; }
        public string BedNo { get; set; }
        public int? TwTrday { get; set; }
        public int State { get; set; }
        public int Level { get; set; }
        public string DoctorUid { get; set; }
        public int UDept { get; set; }
        public string UCode { get; set; }
        public string CardNum { get; set; }
        public string Father { get; set; }
        public int ChoJae { get; set; }
        public int JuYaKong { get; set; }
        public int TbJinryo { get; set; }
        public DateTime BrchgDate { get; set; }
        public int Chunggu { get; set; }
        public int Discount { get; set; }
        public DateTime OccurDate { get; set; }
        public int JrResult { get; set; }
        public int PrevJs { get; set; }
        public int NextJs { get; set; }
        public string IMemo { get; set; }
        public int CRelation { get; set; }
        public string FRegi { get; set; }
        public int DocSetup { get; set; }
        public int NewCard { get; set; }
        public int Bcg { get; set; }
        public DateTime ChgDate { get; set; }
        public int BDrg { get; set; }
        public int? DrgGroup { get; set; }
        public string JbPayNum { get; set; }
        public string ForceAdm { get; set; }
        public string PsyPath { get; set; }
        public int IsVat { get; set; }
        public int IsIwpGrade { get; set; }
        public int TotalBonGyOver { get; set; }
    }
}
