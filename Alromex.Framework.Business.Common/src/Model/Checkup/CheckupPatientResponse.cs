/*
 * Flat data only. CheckupDate and Birthday are non-nullable DateTime, so an unset one holds
 * default(DateTime), not null. AddressJson is kept as an unparsed string beside PostNumber and
 * Address, and the codes are bare ints with no enum.
 */
using System;

namespace Alromex.Framework.Business.Common.Model.Checkup
{
    /// <summary>
    /// A checkup with the patient it is for.
    /// </summary>
    public class CheckupPatientResponse
    {
        public int CheckupId { get; set; }
        public int CheckupCategoryTypeCode { get; set; }
        public DateTime CheckupDate { get; set; }
        public int CheckupYear { get; set; }
        public int CheckupStatusCode { get; set; }
        public int NoticeReceptionTypeCode { get; set; }
        public string PostNumber { get; set; }
        public string Address { get; set; }
        public string AddressJson { get; set; }
        public string PatientNumber { get; set; }
        public string PatientName { get; set; }
        public string Gender { get; set; }
        public DateTime Birthday { get; set; }
        public string Tel { get; set; }
    }
}
