/*
 * Only 확진검사 and 검진바우처 carry a Description, which gives the shorter texts 확진 and 바우처.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 건강검진유형
    {
        없음 = 0,
        일반검진 = 1,
        영유아검진 = 2,
        생애검진 = 3,
        암검진 = 4,
        [Description("확진")]
        확진검사 = 5,
        [Description("바우처")]
        검진바우처 = 6
    }
}
