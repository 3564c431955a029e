/*
 * Holds lookup tables that turn the project's enum values into display text: Korean labels for
 * clinical categories, tool results and login messages, plus names taken from
 * Constants.LiveUpdate.UsageInfo. A few tables run the other way, from text back to a DocumentType
 * or ItemType, and one links an ItemType to the UsageInformationTypes entry for its device info.
 * Every table is built once, in field order, when TypeValue is first used. After that, every
 * caller shares the same Dictionary instances, so a change made through one caller is seen by all
 * the others.
 */
using System.Collections.Generic;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Common.Global.CommonType
{
    /// <summary>
    /// A key missing from a table makes the indexer throw KeyNotFoundException, while TryGetValue
    /// just returns false, so use TryGetValue for enum values that may not be listed. Fields
    /// without readonly can have their whole dictionary replaced. ItemUsageInformationType uses
    /// ItemType? keys, but looking up null throws ArgumentNullException rather than finding
    /// nothing. The text-keyed tables compare exactly, including case: NameItemTypes["Checkup"]
    /// returns ItemType.Checkup, but "checkup" is not found. TokenExpireTime gives 10 for each of
    /// the three item types.
    /// </summary>
    public static class TypeValue
    {
        //만성질환 선언

        public static readonly Dictionary<만성질환, string> ChronicTypeName = new Dictionary<만성질환, string>
        {
            { 만성질환.없음, "없음" },
            { 만성질환.고혈압, "고혈압" },
            { 만성질환.당뇨, "당뇨" },
            { 만성질환.당뇨고혈압, "당뇨+고혈압" }
        };

        //보훈 선언

        public static readonly Dictionary<보훈등급, string> VeteranGradesName = new Dictionary<보훈등급, string>
        {
            { 보훈등급.보훈없음, "없음" },
            { 보훈등급.국가유공자, "국가유공자" },
            { 보훈등급.고엽제등급환자, "고엽제등급환자" },
            { 보훈등급.고엽제등외환자, "고엽제등외환자" },
            { 보훈등급.경상이자, "경상이자" },
            { 보훈등급.상이등급7급, "상이등급7급" },
            { 보훈등급.보훈60퍼센트감면, "보훈 60%감면" },
            { 보훈등급.보훈90퍼센트감면, "보훈 90%감면" }
        };

        //초재진 선언

        public static readonly Dictionary<초재진, string> EncounterTypeName = new Dictionary<초재진, string>
        {
            { 초재진.없음, "없음" },
            { 초재진.초진, "초진" },
            { 초재진.재진, "재진" },
            { 초재진.보호자, "재진(보호자내원)" },
        };

        //주간야간휴일구분 선언

        public static readonly Dictionary<주간야간휴일구분, string> DayNightHolidayTypeName = new Dictionary<주간야간휴일구분, string>
        {
            { 주간야간휴일구분.없음, "없음" },
            { 주간야간휴일구분.주간, "주간" },
            { 주간야간휴일구분.야간, "야간" },
            { 주간야간휴일구분.휴일, "공휴" },
        };

        //진료구분 선언

        public static readonly Dictionary<진료구분, string> AlromexTbJinryoName = new Dictionary<진료구분, string>()
        {
            { 진료구분.일반, "일반" },
            { 진료구분.신장투석, "신장투석" },
            { 진료구분.공상, "공상" },
            { 진료구분.불임, "불임" },
            { 진료구분.행려, "행려" },
            { 진료구분.성병, "성병" },
            { 진료구분.장애2차, "장애2차" },
            { 진료구분.장애1차, "장애1차" },
            { 진료구분.긴급복지의료지원, "긴급복지의료지원" },
            { 진료구분.노숙인, "노숙인" },
            { 진료구분.산재후유장애, "(산재)후유장애" },
        };

        //진료결과 선언

        public static readonly Dictionary<진료결과, string> DischargeTypeName = new Dictionary<진료결과, string>
        {
            { 진료결과.없음, "오류" },
            { 진료결과.계속, "계속" },
            { 진료결과.이송, "이송" },
            { 진료결과.회송, "회송" },
            { 진료결과.사망, "사망" },
            { 진료결과.기타, "기타" },
            { 진료결과.퇴원또는외래치료종결, "퇴원 또는 외래치료종결" },
        };
        /// <summary>
        /// This uses the same 진료결과 keys as DischargeTypeName but gives most of them a different
        /// label. For example, 진료결과.사망 shows "사망" in DischargeTypeName and "전원" here. Pick the
        /// dictionary from the visit's context. Never assume a label from one map matches the same
        /// key's label in the other, and never convert a label back to a key across the two maps.
        /// </summary>
        public static readonly Dictionary<진료결과, string> DischargeTypeName산재재해 = new Dictionary<진료결과, string>
        {
            { 진료결과.없음, "오류" },
            { 진료결과.계속, "치유" },
            { 진료결과.이송, "사망" },
            { 진료결과.회송, "요양중사망" },
            { 진료결과.사망, "전원" },
            { 진료결과.기타, "계속" },
            { 진료결과.퇴원또는외래치료종결, "퇴원" },
        };

        //진료과 선언

        public static readonly Dictionary<진료과목, string> SubjectName = new Dictionary<진료과목, string>
        {
            { 진료과목.내과, "내과" },
            { 진료과목.신경과, "신경과" },
            { 진료과목.정신건강의학과, "정신건강의학과" },
            { 진료과목.외과, "외과" },
            { 진료과목.정형외과, "정형외과" },
            { 진료과목.신경외과, "신경외과" },
            { 진료과목.흉부외과, "흉부외과" },
            { 진료과목.성형외과, "성형외과" },
            { 진료과목.마취통증의학과, "마취통증의학과" },
            { 진료과목.산부인과, "산부인과" },
            { 진료과목.소아청소년과, "소아청소년과" },
            { 진료과목.안과, "안과" },
            { 진료과목.이비인후과, "이비인후과" },
            { 진료과목.피부과, "피부과" },
            { 진료과목.비뇨기과, "비뇨기과" },
            { 진료과목.영상의학과, "영상의학과" },
            { 진료과목.방사선종양학과, "방사선종양학과" },
            { 진료과목.병리과, "병리과" },
            { 진료과목.진단검사의학과, "진단검사의학과" },
            { 진료과목.결핵과, "결핵과" },
            { 진료과목.재활의학과, "재활의학과" },
            { 진료과목.핵의학과, "핵의학과" },
            { 진료과목.가정의학과, "가정의학과" },
            { 진료과목.응급의학과, "응급의학과" },
            { 진료과목.산업및일반의과, "산업및일반의과" },
            { 진료과목.치과, "치과" },
            { 진료과목.한방, "한방" },
            { 진료과목.응급실, "응급실" },
            { 진료과목.기타, "기타" }
        };

        //정신과입원경로
        public static readonly Dictionary<정신과입원경로, string> IwPathName = new Dictionary<정신과입원경로, string>{
            {정신과입원경로.없음 , "없음"},
            {정신과입원경로.본인 , "자의입원"},
            {정신과입원경로.가족 , "보호의무자에 의한 입원"},
            {정신과입원경로.시장군수구청장 , "시/군/구청장에 의한 입원"},
            {정신과입원경로.응급 , "응급입원"}
        };
        //정신과퇴원경로
        public static readonly Dictionary<정신과퇴원경로, string> TwPathName = new Dictionary<정신과퇴원경로, string>{
            {정신과퇴원경로.없음 , "없음"},
            {정신과퇴원경로.본인 , "자의퇴원"},
            {정신과퇴원경로.가족 , "보호의무자에 의한 퇴원"},
            {정신과퇴원경로.위원회 , "정신보건심의위원회의 퇴원명령"},
            {정신과퇴원경로.기타 , "기타"},
        };
        //정신과거주상태
        public static readonly Dictionary<정신과거주상태, string> ResidenceName = new Dictionary<정신과거주상태, string>{
            {정신과거주상태.없음 , "없음"},
            {정신과거주상태.자가 , "자가"},
            {정신과거주상태.사회복지시설 , "사회복지시설"},
            {정신과거주상태.기타 , "기타"},
        };
        //출산구분
        public static readonly Dictionary<출산구분, string> BoninName = new Dictionary<출산구분, string>{
            {출산구분.없음 , "없음"},
            {출산구분.자연분만 , "자연분만"},
            {출산구분.조산아또는저체중아 , "조산아 또는 저체중아"},
            {출산구분.신생아 , "신생아"},
            {출산구분.신생아집중치료실 , "신생아집중치료실"},
            {출산구분.육세미만소아입원 , "6세미만 소아입원"},
            {출산구분.고위험임신부 , "고위험임신부"},
            {출산구분.제왕절개분만 , "제왕절개분만"}
        };
        //당뇨병등급
        public static readonly Dictionary<당뇨병등급, string> DiabeticGradeName = new Dictionary<당뇨병등급, string>{
            {당뇨병등급.없음 , "당뇨병 진료아님"},
            {당뇨병등급.제1형 , "제1형 당뇨병"},
            {당뇨병등급.제2형, "제2형 당뇨병"}
        };

        //ToolExecutionResultTypes 선언

        public static Dictionary<ToolExecutionResultTypes, string> ToolExecutionResultNames = new Dictionary<ToolExecutionResultTypes, string>()
        {
            {ToolExecutionResultTypes.None ,"없음" },
            {ToolExecutionResultTypes.Success ,"성공" },
            {ToolExecutionResultTypes.DidNotChangeSchema ,"Schema 변경하지 않음" },
            {ToolExecutionResultTypes.DidNotFillTable ,"Data 입력하지 않음" },
            {ToolExecutionResultTypes.FailChangeSchema ,"Schema 변경 실패" },
            {ToolExecutionResultTypes.FailFillTable ,"Data 입력 실패" }
        };

        //DocumentType 선언

        public static Dictionary<DocumentType, string> DocumentTypeName = new Dictionary<DocumentType, string>()
        {
            {DocumentType.전체 , "" },
            {DocumentType.차트 , "CHART_FORM" },
            {DocumentType.동의서 , "CONSENT_FORM" },
            {DocumentType.메모 , "MEMO_FORM" }
        };

        /// <summary>
        /// This is the reverse of DocumentTypeName: each label there must appear here as a key
        /// mapping back to the same DocumentType. Matching is ordinal and case-sensitive, so
        /// "chart_form" is not found.
        /// </summary>
        public static Dictionary<string, DocumentType> DocumentNameType = new Dictionary<string, DocumentType>()
        {
            {"" , DocumentType.전체 },
            {"CHART_FORM" , DocumentType.차트 },
            {"CONSENT_FORM" , DocumentType.동의서 },
            {"MEMO_FORM" , DocumentType.메모 }
        };

        //LoginResultTypes 선언

        public static Dictionary<LoginResultTypes, string> LoginResultTypeNames = new Dictionary<LoginResultTypes, string>()
        {
            {LoginResultTypes.Success ,"로그인 성공" },
            {LoginResultTypes.Failure ,"아이디 혹은 비밀번호를 확인해주세요." },
            {LoginResultTypes.SuspendedId , "사용이 중지된 아이디입니다." },
            {LoginResultTypes.LockedUser ,"계정이 잠긴 아이디입니다."},
            {LoginResultTypes.WrongUserId ,"아이디를 확인해주세요." },
            {LoginResultTypes.WrongPassword ,"비밀번호를 확인해주세요." }
        };

        //UsageInformationTypes 선언

        public static Dictionary<UsageInformationTypes, string> UsageInformationName = new Dictionary<UsageInformationTypes, string>()
        {
            {UsageInformationTypes.Version , Constants.LiveUpdate.UsageInfo.Version },
            {UsageInformationTypes.BuildDateTime , Constants.LiveUpdate.UsageInfo.BuildDateTime },
            {UsageInformationTypes.Execution , Constants.LiveUpdate.UsageInfo.Execution },
            {UsageInformationTypes.PenChartDeviceInfo , Constants.LiveUpdate.UsageInfo.PenChartDeviceInfo },
            {UsageInformationTypes.CheckupDeviceInfo , Constants.LiveUpdate.UsageInfo.CheckupDeviceInfo },
            {UsageInformationTypes.ConsentDeviceInfo , Constants.LiveUpdate.UsageInfo.ConsentDeviceInfo },
            {UsageInformationTypes.PenChartLastLogin , Constants.LiveUpdate.UsageInfo.PenChartLastLogin },
            {UsageInformationTypes.ConsentLastLogin , Constants.LiveUpdate.UsageInfo.ConsentLastLogin },
            {UsageInformationTypes.CheckupLastLogin , Constants.LiveUpdate.UsageInfo.CheckupLastLogin }
        };

        //ItemUsageInformationType 선언

        public static Dictionary<ItemType?, UsageInformationTypes> ItemUsageInformationType = new Dictionary<ItemType?, UsageInformationTypes>()
        {
            {ItemType.MPenChart , UsageInformationTypes.PenChartDeviceInfo },
            {ItemType.Checkup , UsageInformationTypes.CheckupDeviceInfo },
            {ItemType.Consent, UsageInformationTypes.ConsentDeviceInfo }
        };

        //TokenExpireTime 선언

        public static Dictionary<ItemType, int> TokenExpireTime = new Dictionary<ItemType, int>()
        {
            {ItemType.MPenChart , 10 },
            {ItemType.Checkup , 10 },
            {ItemType.Consent , 10 }
        };

        //ItemTypeName 선언

        public static Dictionary<ItemType, string> ItemTypeName = new Dictionary<ItemType, string>()
        {
            {ItemType.MPenChart , "모바일펜차트" },
            {ItemType.Checkup , "건강검진 문진" },
            {ItemType.Consent , "전자동의서" }
        };

        //NameItemTypes 선언

        public static Dictionary<string, ItemType> NameItemTypes = new Dictionary<string, ItemType>()
        {
            {"MPenChart" , ItemType.MPenChart},
            {"Checkup" , ItemType.Checkup },
            {"Consent" , ItemType.Consent }
        };
    }
}
