/*
 * Disease chapter filter whose Description attributes hold each chapter's full display title.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// Values are contiguous from 0 to 20, with 0 as 전체 and 1 to 20 as the individual chapters in
    /// declaration order.
    /// </summary>
    public enum 병명
    {
        /// <summary>
        /// 전체 is 0, the default value for an enum field, so an unset field of this type reads as
        /// 전체.
        /// </summary>
        [Description("전체")]
        전체 = 0,
        [Description("특정감염성 및 기생충성 질환")]
        특정감염성및기생충성질환 = 1,
        [Description("신생물")]
        신생물 = 2,
        [Description("혈액 및 조혈기의 질환, 면역기전 침범")]
        혈액및조혈기의질환면역기전침범 = 3,
        [Description("내분비, 영양 및 대사질환")]
        내분비영향및대사질환 = 4,
        [Description("정신 및 행동장애")]
        정신및행동장애 = 5,
        [Description("신경계의 질환")]
        신경계의질환 = 6,
        [Description("눈 및 눈부속기의 질환")]
        눈및눈부속기의질환 = 7,
        [Description("귀 및 유양돌기의 질환")]
        귀및유양돌기의질환 = 8,
        [Description("순환기계의 질환")]
        순환기계의질환 = 9,
        [Description("호흡기계의 질환")]
        호흡기계의질환 = 10,
        [Description("소화기계의 질환")]
        소화기계의질환 = 11,
        [Description("피부 및 피하조직의 질환")]
        피부및피하조직의질환 = 12,
        [Description("근골격계 및 결합조직의 질환")]
        근골격계및결합조직의질환 = 13,
        [Description("비뇨생식기계의 질환")]
        비뇨생식기계의질환 = 14,
        [Description("임신, 출산 및 산욕")]
        임신출산및산욕 = 15,
        [Description("주산기에 기인한 특정병태")]
        주산기에기인한특정변태 = 16,
        [Description("선천성 기형, 변형 및 염색체 이상")]
        선천성기형변형및염색체이상 = 17,
        [Description("달리 분리되지 않는 증상, 징후, 임상 이상")]
        달리분리되지않는증상징후임상이상 = 18,
        [Description("손상, 중독 및 외인에 의한 특정기타 결과")]
        손상중독및외인에의한특정기타결과 = 19,
        /// <summary>
        /// 20 is the highest member; casting a larger integer to this enum still succeeds but
        /// yields a value that matches no name and has no Description.
        /// </summary>
        [Description("건강상태 및 보건서비스 접촉에 영향 요인")]
        건강상태및보건서비스접촉에영향요인 = 20
    }
}
