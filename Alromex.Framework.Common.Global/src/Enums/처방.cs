/*
 * Top-level prescription categories 0 to 12, with 전체 at 0 as the all choice.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 처방
    {
        [Description("전체")]
        전체 = 0,
        [Description("진찰")]
        진찰 = 1,
        [Description("입원")]
        입원 = 2,
        /// <summary>
        /// 투약및처방전, 주사 and 처치및수술 share names with the enums 처방_투약및처방전, 처방_주사 and 처방_처치및수술, which
        /// list finer kinds and each also start with 전체 = 0.
        /// </summary>
        [Description("투약 및 처방전")]
        투약및처방전 = 3,
        [Description("주사")]
        주사 = 4,
        [Description("마취료")]
        마취료 = 5,
        [Description("이학요법료")]
        이학요법료 = 6,
        [Description("정신요법료")]
        정신요법료 = 7,
        [Description("처치 및 수술")]
        처치및수술 = 8,
        [Description("검사")]
        검사 = 9,
        [Description("방사선 촬영")]
        방사선촬영 = 10,
        [Description("CT & MRI 초음파")]
        CTMRI초음파 = 11,
        [Description("산재 관련")]
        산재관련 = 12
    }
}
