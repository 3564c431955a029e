/*
 * Holds one record of program name, user id, PC IP, time and an int Result. Mapster AdaptMember
 * attributes set the member names used when mapping.
 */
using System;
using Mapster;

namespace Alromex.Framework.Dao.Model
{
    public class PILogAccess
    {
        /// <summary>
        /// 일렬번호. SNo가 아님
        /// </summary>
        [AdaptMember("Id")]
        public int SNo { get; set; }
        /// <summary>
        /// Mapster matches ProgName to a member named ProgramName, so renaming that member without
        /// updating this string stops the value from being mapped.
        /// </summary>
        [AdaptMember("ProgramName")]
        public string ProgName { get; set; }
        public string UserId { get; set; }
        public string PcIp { get; set; }
        [AdaptMember("AccessDateTime")]
        public DateTime AccessDateTime { get; set; }
        public int Result { get; set; }
    }
}
