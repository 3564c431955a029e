namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// A PC of the clinic as GET /api/consent/pc lists it: the PcInfo row under the member names
    /// its AdaptMember attributes give (PcId keeps its own).
    /// </summary>
    public class ConsentPcInfo
    {
        public string PcId { get; set; }
        public string Ip { get; set; }
        public string MainManagerUserId { get; set; }
        public string SubManagerUserId { get; set; }
        public string MainManagerUserName { get; set; }
        public string SubManagerUserName { get; set; }
        public string HospitalId { get; set; }
        public string HospitalName { get; set; }
        public int SequenceNumber { get; set; }
        public string MachineId { get; set; }
    }
}
