namespace Alromex.Framework.Business.Common.Model.Checkup
{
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
