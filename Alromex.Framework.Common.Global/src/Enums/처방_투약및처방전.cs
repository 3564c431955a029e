/*
 * Kinds under 투약및처방전: all at 0, oral drug, external drugs split by whether a dispensing fee is
 * recognised, and prescription.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 처방_투약및처방전
    {
        [Description("전체")]
        전체 = 0,
        [Description("내복약")]
        내복약 = 1,
        [Description("외용약(조제료 인정)")]
        외용약_조제료인정 = 2,
        [Description("외용약(조제료 불인정)")]
        외용약_조제료불인정 = 3,
        [Description("처방전")]
        처방전 = 4
    }
}
