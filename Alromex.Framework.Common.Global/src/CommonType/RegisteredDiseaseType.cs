using System;
using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Common.Global.CommonType
{
    /// <summary>
    /// Each flag or grade sits beside its own RegisteredInfo. None is created here, so every Info
    /// property is null until assigned, even when its flag is true.
    /// </summary>
    public class RegisteredDiseaseType
    {
        /// <summary>
        /// 중증 대상여부
        /// </summary>
        public bool IsSeriousDisease { get; set; }
        /// <summary>
        /// 중증 등록정보
        /// </summary>
        public RegisteredInfo SeriousDiseaseInfo { get; set; }
        /// <summary>
        /// 보훈 대상여부
        /// </summary>
        public bool IsIncurableDisease { get; set; }
        /// <summary>
        /// 보훈 등록정보
        /// </summary>
        public RegisteredInfo IncurableDiseaseInfo { get; set; }
        /// <summary>
        /// 차상위 등급
        /// </summary>
        public 차상위 LowIncomeGrade { get; set; }
        /// <summary>
        /// 차상위 등록정보
        /// </summary>
        public RegisteredInfo LowIncomeGradeInfo { get; set; }
        /// <summary>
        /// 산정특례 대상여부
        /// </summary>
        public bool IsSpecialDisease { get; set; }
        /// <summary>
        /// 산정특례 등록정보
        /// </summary>
        public RegisteredInfo SpecialDiseaseInfo { get; set; }

        /// <summary>
        /// 결핵구분
        /// </summary>
        public 결핵구분 TuberclosisType { get; set; }
        /// <summary>
        /// 결핵정보
        /// </summary>
        public RegisteredInfo TuberculosisInfo { get; set; }

        /// <summary>
        /// (요로/장루) 대상여부
        /// </summary>
        public bool IsUrostomyOstoma { get; set; }
        /// <summary>
        /// (요로/장루) 등록정보
        /// </summary>
        public RegisteredInfo UrostomyOstomaInfo { get; set; }
        /// <summary>
        /// 만성질환관리제 대상여부
        /// </summary>
        public bool IsChronicDisease { get; set; }
        /// <summary>
        /// 만성질환관리제 등록정보
        /// </summary>
        public RegisteredInfo ChronicDiseaseInfo { get; set; }
    }

    /// <summary>
    /// Dates default to DateTime.MinValue and strings to null when nothing is assigned.
    /// </summary>
    public class RegisteredInfo
    {
        public string SpecifiedCode { get; set; }
        public string RegisteredNumber { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Category { get; set; }
        public string RelatedDiseases { get; set; }
        public string RelatedDiseaseSerialNumber { get; set; }

    }
}
