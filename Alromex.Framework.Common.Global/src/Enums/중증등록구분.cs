/*
 * Registration kinds, 0 to 4; only 중복암재등록 has a Description, which adds a space.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 중증등록구분
    {
        해당없음 = 0,
        신규 = 1,
        재등록 = 2,
        중복암 = 3,
        [Description("중복암 재등록")]
        중복암재등록 = 4
    }
}
