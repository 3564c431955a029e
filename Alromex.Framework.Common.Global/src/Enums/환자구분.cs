/*
 * Patient kind: inpatient is 0 and outpatient 1, so the default means inpatient.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 환자구분
    {
        [Description("입원")]
        입원 = 0,
        [Description("외래")]
        외래 = 1
    }
}
