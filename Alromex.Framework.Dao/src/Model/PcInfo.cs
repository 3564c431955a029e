/*
 * Holds one PC record. AdaptMember attributes tell Mapster to match several members to differently
 * named members on the other mapped type, while members without the attribute map by their own
 * names.
 */
using Mapster;

namespace Alromex.Framework.Dao.Model
{
    public class PcInfo
    {
        public string PcId { get; set; }
        /// <summary>
        /// Ip 주소. IpAddr이 아님
        /// </summary>
        [AdaptMember("Ip")]
        public string IpAddr { get; set; }
        /// <summary>
        /// Manage1 and Manage2 map to MainManagerUserId and SubManagerUserId, and Man1Name and
        /// Man2Name to the matching user-name members, so suffix 1 lines up with Main and 2 with
        /// Sub.
        /// </summary>
        [AdaptMember("MainManagerUserId")]
        public string Manage1 { get; set; }
        [AdaptMember("SubManagerUserId")]
        public string Manage2 { get; set; }
        /// <summary>
        /// Jinryo through MakeDrug and ReceiptI through Ekg are int?, so they stay null when not
        /// set; JubsuShow and ExecCheck are plain int and read 0.
        /// </summary>
        public int? Jinryo { get; set; }
        public string Subject { get; set; }
        /// <summary>
        /// YoyangNum maps as HospitalId and YyName as HospitalName, so those names must exist on
        /// the other type for the values to carry over.
        /// </summary>
        [AdaptMember("HospitalId")]
        public string YoyangNum { get; set; }
        public int? BasicData { get; set; }
        public int? ChartO { get; set; }
        public int? ReceiptO { get; set; }
        public int? Bhcg { get; set; }
        public int? Physic { get; set; }
        public int? Radiation { get; set; }
        public int? Insur { get; set; }
        public int? MakeDrug { get; set; }
        [AdaptMember("MainManagerUserName")]
        public string Man1Name { get; set; }
        [AdaptMember("SubManagerUserName")]
        public string Man2Name { get; set; }
        [AdaptMember("HospitalName")]
        public string YyName { get; set; }
        public int? ReceiptI { get; set; }
        public int? ChartI { get; set; }
        public int? Graphics { get; set; }
        public int? Ekg { get; set; }
        public string Cpu { get; set; }
        public string Hdd { get; set; }
        /// <summary>
        /// SNo maps as SequenceNumber and MId as MachineId. SNo is a non-nullable int that reads 0
        /// when unset.
        /// </summary>
        [AdaptMember("SequenceNumber")]
        public int SNo { get; set; }
        public int JubsuShow { get; set; }
        public int ExecCheck { get; set; }
        [AdaptMember("MachineId")]
        public string MId { get; set; }
        public string MobileInfo { get; set; }
    }
}
