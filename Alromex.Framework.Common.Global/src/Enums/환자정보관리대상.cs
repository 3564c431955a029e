/*
 * Kinds of managed patient information, numbered 0 to 6, with 없음 at 0.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// Here each Description describes the stored content, such as the allowed values for 입원실등급,
    /// rather than giving a display label.
    /// </summary>
    public enum 환자정보관리대상
    {
        없음 = 0,
        [Description("0: 거부, 이력없음 or 1: 참여")]
        만성질환서울참여 = 1,
        [Description("입원실 등급, 0: 없음, 4: 4인실, 5: 5인실, 6: 6인실")]
        입원실등급 = 2,
        [Description("DisReg + DisRegData")]
        보험정보 = 3,
        [Description("진료정보교류 환자 식별 값(MPI)")]
        진료정보교류 = 4, 
        [Description("hpiSendRankToMobile")]
        모바일등급 = 5,
        [Description("자보 + 2, 3인실 등급에 따른 사유코드, 본인부담여부, 구체적 사유")]
        입원실등급정보 = 6
    }
}
