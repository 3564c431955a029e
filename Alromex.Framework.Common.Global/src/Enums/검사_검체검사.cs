/*
 * Subgroups are numbered 0 to 15; each Description gives the display text, which is mostly the
 * same as the member name.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    public enum 검사_검체검사
    {
        /// <summary>
        /// 전체 is zero, so a default value reads as 전체 and not as a specific subgroup.
        /// </summary>
        [Description("전체")]
        전체 = 0,
        [Description("일반진단검사")]
        일반진단검사 = 1,
        [Description("혈액질환검사")]
        혈액질환검사 = 2,
        [Description("수혈검사")]
        수혈검사 = 3,
        [Description("일반화학검사")]
        일반화학검사 = 4,
        [Description("내분비진단검사")]
        내분비진단검사 = 5,
        [Description("심뇌혈관질환검사")]
        심뇌혈관질환검사 = 6,
        [Description("종양검사")]
        종양검사 = 7,
        [Description("대사검사")]
        대사검사 = 8,
        [Description("약물중독검사")]
        약물중독검사 = 9,
        [Description("임신관련검사")]
        임신관련검사 = 10,
        [Description("감염검사")]
        감염검사 = 11,
        [Description("면역검사")]
        면역검사 = 12,
        [Description("조직병리검사")]
        조직병리검사 = 13,
        [Description("세포병리검사")]
        세포병리검사 = 14,
        /// <summary>
        /// The Description keeps the space that the identifier 사람유전자분자유전검사 cannot hold.
        /// </summary>
        [Description("사람유전자 분자유전검사")]
        사람유전자분자유전검사 = 15
    }
}
