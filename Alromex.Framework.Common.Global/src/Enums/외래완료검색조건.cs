/*
 * Search fields for completed outpatient visits, each with a Description label.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// Values run from 0 to 11 without gaps, so a member's position in Enum.GetValues equals its
    /// value.
    /// </summary>
    public enum 외래완료검색조건
    {
        [Description("차트번호")]
        차트번호 = 0,
        [Description("수진자명")]
        수진자명 = 1,
        [Description("주민등록번호")]
        주민등록번호 = 2,
        [Description("진료시간")]
        진료시간 = 3,
        [Description("급여총액")]
        급여총액 = 4,
        [Description("본인부담금")]
        본인부담금 = 5,
        [Description("비급여")]
        비급여 = 6,
        [Description("진료비")]
        진료비 = 7,
        [Description("수납액")]
        수납액 = 8,
        [Description("교부번호")]
        교부번호 = 9,
        [Description("진료실")]
        진료실 = 10,
        [Description("진료의")]
        진료의 = 11       
    }
}
