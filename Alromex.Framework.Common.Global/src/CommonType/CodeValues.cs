using System.Collections.Generic;
using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Common.Global.CommonType
{
    /// <summary>
    /// Binding 등에 사용되는 CodeValue
    /// ※ 접근성이 더 빠른 static 조회 테이블 특성상 하드코딩 사용
    /// </summary>
    public static class CodeValues
    {
        /// <summary>
        /// 상병 관련 별도 명세서 작성 구분코드 CodeValue
        /// </summary>
        public static IEnumerable<CodeValueModel> Disease { get; } = new List<CodeValueModel>
                {
                    new CodeValueModel() { Code = "", Value = "", Description = "없음" },
                    new CodeValueModel() { Code = "C", Value = "C", Description = "의과, 치과, 한의과가 개설된 병원급이상 의료기관 및 보건의료원에서 의과(치과, 한의과) 입원기간 중 한의과(의과, 치과) 협의 진료로 별도의 명세서 작성" },
                    new CodeValueModel() { Code = "D", Value = "D", Description = "고위험임신부, 자연분만 및 제왕절개분만으로 인한 동일 입원기간 중 타 상병 진료로 별도의 명세서 작성" },
                    new CodeValueModel() { Code = "E", Value = "E", Description = "차상위 (장애인) 만성질환․18세미만 본인부담경감대상자의 정신건강의학과 입원진료 중 다른 진료과목 전문의 진료 및 의료급여 수급권자의 정신건강의학과(다른 진료과목) 입원진료 중 다른 진료과목(정신건강의학과) 전문의 진료로 별도의 명세서 작성" },
                    new CodeValueModel() { Code = "F", Value = "F", Description = "중증질환자 및 희귀난치성질환자가 해당 산정특례 대상 상병(합병증 포함)과 동시에 타 상병 진료로 별도의 명세서를 작성하거나 타 상병 치료에 대한 진료기간 중 해당 산정특례 대상 상병(합병증 포함) 진료로 별도의 명세서 작성" },
                    new CodeValueModel() { Code = "H", Value = "H", Description = "의료급여 수급권자 및 차상위 (장애인) 만성질환․18세미만 본인부담경감대상자가 외래에서 의사 진찰없이 예약된 검사만을 실시하여 그 해당 내역을 별도 명세서로 작성" },
                    new CodeValueModel() { Code = "I", Value = "I", Description = "희귀․난치성질환 지원대상자(공상 등 구분 ‘H’)가 의료비 지원대상 상병(합병증 포함)과 동시에 타 상병 진료로 별도의 명세서에 작성하거나, 타 상병 치료에 대한 진료기간중 지원대상 상병(합병증 포함) 진료로 별도의 명세서 작성" },
                    new CodeValueModel() { Code = "J", Value = "J", Description = "의료기관에 소속된 촉탁의 또는 협약의료기관의 의사가 해당 의료기관이 아닌 ｢사회복지사업법｣에 따른 사회복지시설(｢노인장기요양보험법｣에 따른 장기요양기관을 포함)내에서 시설입소자(사회복지시설에서 숙식하는 자를 뜻함)에게 진료 후 원외처방한 경우(약국의 처방조제 포함), 촉탁의가 소속된 의료기관(또는 협약의료기관) 및 사회복지시설이 모두 의약분업예외지역에 해당되어 사회복지시설에서 진료 후 의료기관에서 원내조제하거나 한의사가 원내조제한 경우, 의료기관에 소속된 촉탁의(또는 협약의료기관 의사)가 사회복지시설에서 정신질환자를 진료 후 의료기관에서 원내 직접조제․투약한 경우" },
                    new CodeValueModel() { Code = "K", Value = "K", Description = "타법령(산재보험, 자동차보험 등)으로 입원진료 중 동일한 진료와 무관한 그 외 질병(기왕증 포함)진료로 별도의 명세서 작성" },
                    new CodeValueModel() { Code = "M", Value = "M", Description = "의료급여 혈액투석정액 외래진료 당일 동일진료과목 의사가 혈액투석을 위한 정맥내카테터삽입술 또는 혈관중재시술 등을 실시한 경우 및 만성신부전 관련 합병증이 아닌 다른 상병으로 진료를 실시한 경우 별도의 명세서 작성" },
                    new CodeValueModel() { Code = "N", Value = "N", Description = "잠복결핵감염 검진비지원대상이 해당 대상 상병과 동시에 타 상병 진료로 별도의 명세서를 작성하거나, 타 상병 치료에 대한 진료기간 중 해당 지원대상 상병 진료로 별도의 명세서 작성" },
                    new CodeValueModel() { Code = "O", Value = "O", Description = "의료급여정액수가 진료 시 「의료급여수가의 기준 및 일반기준」 제23조2에 의한 항목을 실시한 경우의 별도의 명세서 작성" },
                    new CodeValueModel() { Code = "Q", Value = "Q", Description = "잠복결핵감염 치료비지원대상이 해당 대상 상병과 동시에 타 상병 진료로 별도의 명세서를 작성하거나, 타 상병 치료에 대한 진료기간 중 해당 지원대상 상병 진료로 별도의 명세서 작성" },
                    new CodeValueModel() { Code = "R", Value = "R", Description = "여성 청소년 대상 사람유두종바이러스(HPV) 예방접종 및 진찰․상담사업 지원대상이 해당 지원대상 상병과 동시에 타 상병 진료로 별도의 명세서를 작성하거나 타 상병 치료에 대한 진료기간 중 해당 지원대상 상병 진료로 별도의 명세서 작성" },
                    new CodeValueModel() { Code = "S", Value = "S", Description = "장기이식 수혜자가 국민건강보험법 시행령 별표2 제3호가목4)의 규정에 의거 장기등기증자의 장기등 적출시 발생한 요양급여비용에 대해 별도 명세서 작성" },
                    new CodeValueModel() { Code = "T", Value = "T", Description = "보건복지부장관이 정하는 난임진료 요양급여비용과 동시에 타 상병 등 진료로 별도의 명세서를 작성하거나, 타 상병 등 진료기간 중 보건복지부장관이 정하는 난임진료 요양급여비용으로 별도의 명세서 작성" },
                    new CodeValueModel() { Code = "V", Value = "V", Description = "한국표준 질병․사인분류의 제20장에 따라 상병의 원인에 해당하는 분류기호중 영문 첫자리(V,W,X,Y)만 기재" },
                    new CodeValueModel() { Code = "W", Value = "W", Description = "한국표준 질병․사인분류의 제20장에 따라 상병의 원인에 해당하는 분류기호중 영문 첫자리(V,W,X,Y)만 기재" },
                    new CodeValueModel() { Code = "X", Value = "X", Description = "한국표준 질병․사인분류의 제20장에 따라 상병의 원인에 해당하는 분류기호중 영문 첫자리(V,W,X,Y)만 기재" },
                    new CodeValueModel() { Code = "Y", Value = "Y", Description = "한국표준 질병․사인분류의 제20장에 따라 상병의 원인에 해당하는 분류기호중 영문 첫자리(V,W,X,Y)만 기재" },
                };


        /// <summary>
        /// EDI 파일 작업 - 진료분야 항목코드 한글 CodeValue 변환
        /// </summary>
        public static IEnumerable<CodeValueModel> ItemString { get; } = new List<CodeValueModel>()
                {
               new CodeValueModel() {Code = "0101", Value = "진찰료 초진",                 Description = "진찰"},
               new CodeValueModel() {Code = "0102", Value = "진찰료 재진",                 Description = "진찰"},
               new CodeValueModel() {Code = "0103", Value = "진찰료 응급료",               Description = "진찰"},
               new CodeValueModel() {Code = "0104", Value = "진찰료 회송료",               Description = "진찰"},
               new CodeValueModel() {Code = "0198", Value = "(자보/산재)선택진료비",        Description = "진찰"},
               new CodeValueModel() {Code = "0105", Value = "진찰료 기타",                 Description = "진찰"},
               new CodeValueModel() {Code = "0201", Value = "입원료 일반",                 Description = "입원"},
               new CodeValueModel() {Code = "0202", Value = "입원료 내소아과 정신과",        Description = "입원"},
               new CodeValueModel() {Code = "0203", Value = "입원료 집중치료실",            Description = "입원"},
               new CodeValueModel() {Code = "0204", Value = "입원료 격리병실",              Description = "입원"},
               new CodeValueModel() {Code = "0205", Value = "입원료 무균치료실",            Description = "입원"},
               new CodeValueModel() {Code = "0206", Value = "입원료 분만관련 관리료",        Description = "입원"},
               new CodeValueModel() {Code = "0207", Value = "입원료 기타",                 Description = "입원"},
               new CodeValueModel() {Code = "0208", Value = "입원료 일반식대",             Description = "입원"},
               new CodeValueModel() {Code = "0209", Value = "입원료 영양식대",             Description = "입원"},
               new CodeValueModel() {Code = "0210", Value = "입원료 안치료",               Description = "입원"},
               new CodeValueModel() {Code = "0211", Value = "입원료 병실차액",             Description = "입원"},
               new CodeValueModel() {Code = "0212", Value = "기본식대",                    Description = "입원"},
               new CodeValueModel() {Code = "0213", Value = "가산식대",                    Description = "입원"},
               new CodeValueModel() {Code = "0301", Value = "내복약",                      Description = "내복"},
               new CodeValueModel() {Code = "0302", Value = "외용약(조제료 인정)",          Description = "외용"},
               new CodeValueModel() {Code = "0303", Value = "외용약(조제료 불인정)",        Description = "외용"},
               new CodeValueModel() {Code = "0304", Value = "처방전",                      Description = "처방전"},
               new CodeValueModel() {Code = "0305", Value = "퇴장방지의약품",              Description = "퇴장방지" },
               new CodeValueModel() {Code = "0401", Value = "피하근육 주사",                Description = "주사"},
               new CodeValueModel() {Code = "0402", Value = "정맥주사",                    Description = "주사"},
               new CodeValueModel() {Code = "0403", Value = "수액주사",                    Description = "주사"},
               new CodeValueModel() {Code = "0404", Value = "기타주사",                    Description = "주사"},
               new CodeValueModel() {Code = "0405", Value = "주사 특정재료",                Description = "주사"},
               new CodeValueModel() {Code = "0501", Value = "마취료",                      Description = "마취"},
               new CodeValueModel() {Code = "0598", Value = "(자보/산재)선택진료비",         Description = "-"},
               new CodeValueModel() {Code = "0601", Value = "이학요법료",                   Description = "이학"},
               new CodeValueModel() {Code = "0701", Value = "정신요법료",                   Description = "정신"},
               new CodeValueModel() {Code = "0801", Value = "처치",                        Description = "처치"},
               new CodeValueModel() {Code = "0802", Value = "수술",                        Description = "수술"},
               new CodeValueModel() {Code = "0803", Value = "수혈",                        Description = "수혈"},
               new CodeValueModel() {Code = "0804", Value = "캐스트",                       Description = "캐스트"},
               new CodeValueModel() {Code = "0898", Value = "(자보/산재)선택진료비",         Description = "-"},
               new CodeValueModel() {Code = "0901", Value = "내시경, 천자/생검",             Description = "내시경"},
               new CodeValueModel() {Code = "0902", Value = "일반검사",                     Description = "검사"},
               new CodeValueModel() {Code = "1001", Value = "방사선 진단",                   Description = "방사선"},
               new CodeValueModel() {Code = "1002", Value = "방사선 판독료",                 Description = "방사선"},
               new CodeValueModel() {Code = "1003", Value = "방사선 치료",                   Description = "방사선"},
               new CodeValueModel() {Code = "1098", Value = "(자보/산재)선택진료비",          Description = "-"},
               new CodeValueModel() {Code = "1101", Value = "CT",                          Description = "특수장비"},
               new CodeValueModel() {Code = "1102", Value = "MRI",                         Description = "특수장비"},
               new CodeValueModel() {Code = "1103", Value = "초음파",                        Description = "검사"},
               new CodeValueModel() {Code = "1104", Value = "PET",                         Description = "특수장비"},
               new CodeValueModel() {Code = "1201", Value = "산재 확인 수수료",               Description = "-"},
               new CodeValueModel() {Code = "1202", Value = "산재 보조기 장착료",             Description = "-"},
                };

        /// <summary>
        /// 처방/행위 현황 등의 질병 Key값 
        /// </summary>
        public static Dictionary<병명, string[]> DisDivisionTypeName { get; } = new Dictionary<병명, string[]>
                {
                      { 병명.전체, new string[] { "A00", "Z99" }},
                      { 병명.특정감염성및기생충성질환, new string[] { "A00", "B99" }},
                      { 병명.신생물, new string[] { "C00", "D48" }},
                      { 병명.혈액및조혈기의질환면역기전침범, new string[] { "D50", "D89" }},
                      { 병명.내분비영향및대사질환, new string[] { "E00", "E90" }},
                      { 병명.정신및행동장애, new string[] { "F00", "F99" }},
                      { 병명.신경계의질환, new string[] { "G00", "G99" }},
                      { 병명.눈및눈부속기의질환, new string[] { "H00", "H59" }},
                      { 병명.귀및유양돌기의질환, new string[] { "H60", "H95" }},
                      { 병명.순환기계의질환, new string[] { "I00", "I99" }},
                      { 병명.호흡기계의질환, new string[] { "J00", "J99" }},
                      { 병명.소화기계의질환, new string[] { "K00", "K93" }},
                      { 병명.피부및피하조직의질환, new string[] { "L00", "L99" }},
                      { 병명.근골격계및결합조직의질환, new string[] { "M00", "M99" }},
                      { 병명.비뇨생식기계의질환, new string[] { "N00", "N99" }},
                      { 병명.임신출산및산욕, new string[] { "O00", "O99" }},
                      { 병명.주산기에기인한특정변태, new string[] { "P00", "P99" }},
                      { 병명.선천성기형변형및염색체이상, new string[] { "Q00", "Q99" }},
                      { 병명.달리분리되지않는증상징후임상이상, new string[] { "R00", "R99" }},
                      { 병명.손상중독및외인에의한특정기타결과, new string[] { "S00", "T98" }},
                      { 병명.건강상태및보건서비스접촉에영향요인, new string[] { "Z00", "Z98" }},
                };

        /// <summary>
        ///  처방/행위 현황 등의 수가 Key값 
        /// </summary>
        public static Dictionary<처방, string[]> SugaDivisionTypeName { get; } = new Dictionary<처방, string[]>
                {
                      { 처방.전체, new string[] { "0101", "1202" }},
                      { 처방.진찰, new string[] { "0101", "0105" }},
                      { 처방.입원, new string[] { "0201", "0213" }},
                      { 처방.투약및처방전, new string[] { "0301", "0304" }},
                      { 처방.주사, new string[] { "0401", "0405" }},
                      { 처방.마취료, new string[] { "0501", "0501" }},
                      { 처방.이학요법료, new string[] { "0601", "0601" }},
                      { 처방.정신요법료, new string[] { "0701", "0701" }},
                      { 처방.처치및수술, new string[] { "0801", "0804" }},
                      { 처방.검사, new string[] { "0901", "0902" }},
                      { 처방.방사선촬영, new string[] { "1001", "1003" }},
                      { 처방.CTMRI초음파, new string[] { "1101", "1104" }},
                      { 처방.산재관련, new string[] { "1201", "1202" }},
                };

        /// <summary>
        /// 처방/행위 현황 등의 수가 - 투약 및 처방전 Key값 
        /// </summary>
        public static Dictionary<처방_투약및처방전, string[]> SugaPrescriptionDivisionTypeName { get; } = new Dictionary<처방_투약및처방전, string[]>
                {
                    { 처방_투약및처방전.전체, new string[] { "0301", "0304" }},
                    { 처방_투약및처방전.내복약, new string[] { "0301", "0301" }},
                    { 처방_투약및처방전.외용약_조제료인정, new string[] { "0302", "0302" }},
                    { 처방_투약및처방전.외용약_조제료불인정, new string[] { "0303", "0303" }},
                    { 처방_투약및처방전.처방전, new string[] { "0304", "0304" }},
                };

        /// <summary>
        ///  처방/행위 현황 등의 수가 - 주사 Key값 
        /// </summary>
        public static Dictionary<처방_주사, string[]> SugaInjectionDivisionTypeName { get; } = new Dictionary<처방_주사, string[]>
                {
                      { 처방_주사.전체, new string[] { "0401", "0405" }},
                      { 처방_주사.피하근육주사, new string[] { "0401", "0401" }},
                      { 처방_주사.정맥내주사, new string[] { "0402", "0402" }},
                      { 처방_주사.수액제주사, new string[] { "0403", "0403" }},
                      { 처방_주사.기타주사, new string[] { "0404", "0404" }},
                      { 처방_주사.특정재료, new string[] { "0405", "0405" }},
                };

        /// <summary>
        ///  처방/행위 현황 등의 수가 - 처치 및 수술 Key값 
        /// </summary>
        public static Dictionary<처방_처치및수술, string[]> SugaOperationDivisionTypeName { get; } = new Dictionary<처방_처치및수술, string[]>
                {
                      { 처방_처치및수술.전체, new string[] { "0801", "0804" }},
                      { 처방_처치및수술.처치, new string[] { "0801", "0801" }},
                      { 처방_처치및수술.수술, new string[] { "0802", "0802" }},
                      { 처방_처치및수술.수혈, new string[] { "0803", "0803" }},
                      { 처방_처치및수술.캐스트, new string[] { "0804", "0804" }},
                };

        /// <summary>
        /// 처방/행위 현황 등의 수가 - 검사 Key값 
        /// </summary>
        public static Dictionary<검사, string[]> ExamDivisionTypeName { get; } = new Dictionary<검사, string[]>
                {
                      { 검사.전체, new string[] { "01", "28", "40" } },
                      { 검사.검체검사, new string[] { "" } },
                      { 검사.기능검사, new string[] { "24", "25" }},
                      { 검사.내시경검사, new string[] { "26" }},
                      { 검사.천자및생검, new string[] { "27" } },
                      { 검사.핵의학영상진단, new string[] { "28" } },
                      { 검사.방사선치료료, new string[] { "29" } },
                      { 검사.사용자검사, new string[] { "ZZ" } },
                };

        /// <summary>
        /// 처방/행위 현황 등의 수가 - 검체검사 Key값 
        /// </summary>
        public static Dictionary<검사_검체검사, string> ExamSampleInspectionDivisionTypeName { get; } = new Dictionary<검사_검체검사, string>
                {
                      { 검사_검체검사.일반진단검사, "30" },
                      { 검사_검체검사.혈액질환검사, "31" },
                      { 검사_검체검사.수혈검사, "32" },
                      { 검사_검체검사.일반화학검사, "12" },
                      { 검사_검체검사.내분비진단검사, "33" },
                      { 검사_검체검사.심뇌혈관질환검사, "34" },
                      { 검사_검체검사.종양검사, "35" },
                      { 검사_검체검사.대사검사, "36" },
                      { 검사_검체검사.약물중독검사, "37" },
                      { 검사_검체검사.임신관련검사, "38" },
                      { 검사_검체검사.감염검사, "39" },
                      { 검사_검체검사.면역검사, "40" },
                      { 검사_검체검사.조직병리검사, "21" },
                      { 검사_검체검사.세포병리검사, "22" },
                      { 검사_검체검사.사람유전자분자유전검사, "41" },
                };

        /// <summary>
        /// NLog - 메시지객체
        /// </summary>
        public static Dictionary<TMyMsgType, string> MessageType { get; } = new Dictionary<TMyMsgType, string>
                {
                    { TMyMsgType.MDbMsg,     "DB**"      },
                    { TMyMsgType.MMsgMsg,    "MSG*"      },
                    { TMyMsgType.MConMsg,    "CON*"      },
                    { TMyMsgType.MInfMsg,    "INF"       },
                    { TMyMsgType.MToolMsg,   "TOOLCOML"  },
                    { TMyMsgType.MUbs,       "UBS*"      },
                    { TMyMsgType.MChgEnv,    "CHG*"      },
                    { TMyMsgType.MShwDis,    "SHO*"      }
                };
    }
}
