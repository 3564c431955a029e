/*
 * Complaint categories 0 to 3, whose labels may hold characters, such as the slash in 진료/시술, that
 * member names cannot.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 컴플레인분류
    {
        [Description("진료/시술")]
        진료시술 = 0,
        [Description("고객응대")]
        고객응대 = 1,
        [Description("환경")]
        환경 = 2,
        [Description("기타")]
        기타 = 3,
    }
}
