namespace Alromex.Framework.Business.Common.Model.Checkup
{
    /// <summary>
    /// A checkup's status and notice reception type; its address is written only when both
    /// PostNumber and Address are given.
    /// </summary>
    public class CheckupPatientPut
    {
        public int CheckupId { get; set; }
        public int CheckupStatusCode { get; set; }
        public int NoticeReceptionTypeCode { get; set; }
        public string PostNumber { get; set; }
        public string Address { get; set; }
        public string AddressJson { get; set; }
    }
}
