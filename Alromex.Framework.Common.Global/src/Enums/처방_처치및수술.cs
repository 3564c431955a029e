/*
 * Kinds under 처치및수술: all at 0, then procedure, surgery, transfusion and cast, 1 to 4.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 처방_처치및수술
    {
        [Description("전체")]
        전체 = 0,
        [Description("처치")]
        처치 = 1,
        [Description("수술")]
        수술 = 2,
        [Description("수혈")]
        수혈 = 3,
        [Description("캐스트")]
        캐스트 = 4
    }
}
