/*
 * Kinds of drug information; each member's Description holds an English monograph or guide name,
 * so code that reads the attribute gets that text instead of the Korean member name.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// 의약품정보서비스에서 받아오는 정보의 종류를 나타냅니다.
    /// </summary>
    public enum DrugInfoType
    {
        [Description("BasicMonograph")]
        기본정보,
        [Description("BriefMonograph")]
        요약허가정보,
        [Description("FullMonograph")]
        상세허가정보,
        [Description("GenericMonograph")]
        성분정보,
        [Description("SubstituentDrugList")]
        대체가능의약품,
        [Description("MedicationGuide")]
        복약지도,
        [Description("NHIGuideline")]
        보험심사기준
    }
}
