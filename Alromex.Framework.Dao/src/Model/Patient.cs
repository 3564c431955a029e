/*
 * Holds one record as settable properties with no logic. Patient1 also has Cno, and its PostNum1,
 * Addr1, BaseAreaNo1 and AddrCode1 sit beside PostNum, Address, BaseAreaNo and AddrCode here with
 * the same types.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class Patient
    {
        public string Cno { get; set; }
        public string Name { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// Birthday, LastVisit and ValidDateTime are non-nullable DateTime, so an unset value is
        /// DateTime.MinValue, not null.
        /// </summary>
        public DateTime Birthday { get; set; }
        public string Pregi { get; set; }
        public string PostNum { get; set; }
        public string Address { get; set; }
        public string Tel { get; set; }
        public string PMemo { get; set; }
        public string SMemo { get; set; }
        public int FamilyId { get; set; }
        public DateTime LastVisit { get; set; }
        public string UCode { get; set; }
        public string UName { get; set; }
        public int UDept { get; set; }
        public string CardNum { get; set; }
        public DateTime ValidDateTime { get; set; }
        public string Father { get; set; }
        public int CRelation { get; set; }
        public string Fregi { get; set; }
        public string IntroName { get; set; }
        public string PcId { get; set; }
        /// <summary>
        /// IntCno is a long next to the string Cno, and the class does not derive one from the
        /// other.
        /// </summary>
        public long IntCno { get; set; }
        public int Grade { get; set; }
        public string OldCno { get; set; }
        public int Export { get; set; }
        public int DmNo { get; set; }
        public int NewCard { get; set; }
        public string VacMemo { get; set; }
        public string BaseAreaNo { get; set; }
        public string AddrCode { get; set; }
    }
}
