/*
 * Institution level: clinic (0) or hospital (1), labelled 1차 and 2차.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 진료기관
    {
        [Description("의원(1차)")]
        의원1차 = 0,
        [Description("병원(2차)")]
        병원2차 = 1
    }
}
