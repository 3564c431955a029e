using System;

namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// Enum of questionnaire type
    /// </summary>
    public enum QuestionnaireType
    {
        /// <summary>
        /// 설정하지 않음.
        /// </summary>
        None = 0,

        /// <summary>
        /// 공통문진
        /// </summary>
        GeneralQuestionnaire = 1,

        /// <summary>
        /// 암문진
        /// </summary>
        CancerQuestionnaire = 2,

        /// <summary>
        /// 노인신체기능검사
        /// </summary>
        OldManBodyFunction = 3,

        /// <summary>
        /// 인지기능장애선별검사
        /// </summary>
        CognitiveImpairment = 4,
        
        /// <summary>
        /// 정신건강검사
        /// </summary>
        MentalCheckup = 5,

        /// <summary>
        /// 생활습관개선_흡연
        /// </summary>
        LifeStyleSmoking = 6,

        /// <summary>
        /// 생활습관개선_음주
        /// </summary>
        LifeStyleDrinking = 7,

        /// <summary>
        /// 생활습관개선_신체활동
        /// </summary>
        LifeStyleExercise = 8,

        /// <summary>
        /// 생활습관개선_영양
        /// </summary>
        LifeStyleNutrition = 9,
        
        /// <summary>
        /// 생활습관개선_비만
        /// </summary>
        LifeStyleObesity = 10,
        
        /// <summary>
        /// 조기정신증선별검사
        /// </summary>
        EarlyPsychosis = 11
    }
}
