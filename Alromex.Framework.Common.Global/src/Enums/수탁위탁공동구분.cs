/*
 * Agency and shared-use codes with implicit values, their Description texts prefixed by the
 * category in brackets.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// Numbering runs 없음 0, five 수탁 members 1 to 5, four 위탁 members 6 to 9 and four 공동 members 10
    /// to 13, matching the explicit values in 위탁기관; inserting a member renumbers every later one.
    /// </summary>
    public enum 수탁위탁공동구분
    {
        [Description("[수탁검사][위탁진료] 없음")]
        없음,
        [Description("[수탁검사] 3차진료기관")]
        수탁_3차진료기관,
        [Description("[수탁검사] 종합병원")]
        수탁_종합병원,
        [Description("[수탁검사] 병원")]
        수탁_병원,
        [Description("[수탁검사] 의원")]
        수탁_의원,
        [Description("[수탁검사] 그외(검사기관)")]
        수탁_그외,
        [Description("[위탁진료] 3차진료기관")]
        위탁_3차진료기관,
        [Description("[위탁진료] 종합병원")]
        위탁_종합병원,
        [Description("[위탁진료] 병원")]
        위탁_병원,
        [Description("[위탁진료] 의원")]
        위탁_의원,
        [Description("[시설공동] 3차진료기관")]
        공동_3차진료기관,
        [Description("[시설공동] 종합병원")]
        공동_종합병원,
        [Description("[시설공동] 병원")]
        공동_병원,
        [Description("[시설공동] 의원")]
        공동_의원,
    }



     
}
