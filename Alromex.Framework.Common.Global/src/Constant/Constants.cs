/*
 * Gathers the program's fixed values into nested static classes: text encodings, live-update
 * registry keys and names, option keys, effective dates, Korean message text, message-client codes
 * and sizes, folder and file paths, lookup codes, and the fixed-width field layouts of
 * disease-registration records under DisReg. No nested class has methods; callers read a field by
 * its full path, such as Constants.DisReg.HSick.Validity.StartIndex. Fields marked const are
 * copied into each calling assembly when it is compiled, while static readonly fields are set by
 * the type initializer of the class that holds them, the first time that class is used. Some of
 * those initializers do real work: they resolve two code-page encodings, read
 * Application.StartupPath, call AlromexPathUtil, and build registry keys, a key array and two
 * dates from other fields in this file.
 */
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using Alromex.Framework.Common.Global.Util;

namespace Alromex.Framework.Common.Global.Constant
{
    public static class Constants
    {
        /// <summary>
        /// A const, so the value 0 is copied into every caller when that caller is compiled; a
        /// change here reaches another assembly only once that assembly is rebuilt. The same holds
        /// for every const in this file.
        /// </summary>
        public const int ZeroInt = 0;

        /// <summary>
        /// Both encodings are resolved by name the first time Encodings is touched. If the runtime
        /// cannot supply either name, Encoding.GetEncoding throws and the type initializer fails.
        /// From then on, every read of either field throws TypeInitializationException rather than
        /// trying again.
        /// </summary>
        public static class Encodings
        {
            public static readonly Encoding EucKr = Encoding.GetEncoding("EUC-KR");
            public static readonly Encoding KsC5601_1987 = Encoding.GetEncoding("ks_c_5601-1987");
        }

        /// <summary>
        /// Groups the value names, usage keys, assembly names and registry paths of the live-update
        /// service. Registry below derives its paths from LiveServiceItemCode, which is declared in
        /// this class.
        /// </summary>
        public static class LiveUpdate
        {
            /// <summary>
            /// A bare folder name with no separators, meant to be joined to a base path.
            /// </summary>
            public static readonly string ZipTempFolder = "zipTemp";

            /// <summary>
            /// Look-ups go by the string value, not the field name, and the two can differ:
            /// HospitalID holds a different word than its name.
            /// </summary>
            public static class Names
            {
                public static readonly string Custom = "Custom";
                public static readonly string InstallPath = "InstallPath";
                public static readonly string HospitalID = "YoyangNum";
                public static readonly string RunVersion = "RunVersion";
            }

            /// <summary>
            /// Execution and the three LastLogin fields hold longer strings than their field names,
            /// each ending in DateTime. The key that matters at run time is the string value.
            /// </summary>
            public static class UsageInfo
            {
                public static readonly string Version = "Version";
                public static readonly string BuildDateTime = "BuildDateTime";
                public static readonly string Execution = "LastExecutionDateTime";
                public static readonly string PenChartDeviceInfo = "PenChartDeviceInfo";
                public static readonly string CheckupDeviceInfo = "CheckupDeviceInfo";
                public static readonly string ConsentDeviceInfo = "ConsentDeviceInfo";
                public static readonly string PenChartLastLogin = "PenChartLastLoginDateTime";
                public static readonly string ConsentLastLogin = "ConsentLastLoginDateTime";
                public static readonly string CheckupLastLogin = "CheckupLastLoginDateTime";
            }

            /// <summary>
            /// Kept as the two-character string "09" so that its leading zero survives. As an int
            /// it would print as 9, and the registry paths built from it in Registry would change
            /// with it.
            /// </summary>
            public static readonly string LiveServiceItemCode = "09";
            /// <summary>
            /// Four dot-separated parts, a form that System.Version.Parse accepts. Parsed, it
            /// compares lower than any version with a positive part, such as 1.0.0.0.
            /// </summary>
            public static readonly string LiveServiceInitialRunVersion = "0.0.0.0";

            public static class AssemblyNames
            {
                public static readonly string AlromexServer = "Alromex.Server.EmbedIO";
                /// <summary>
                /// Equals AlromexServer plus ".exe", but the two are separate literals, so renaming
                /// the server means editing both.
                /// </summary>
                public static readonly string AlromexServerExecutableName = "Alromex.Server.EmbedIO.exe";
                public static readonly string Updater = "Alromex.Server.Updater";
            }

            /// <summary>
            /// Collects all nine UsageInfo keys in one array so they can be walked in a loop.
            /// Reading the UsageInfo fields here runs UsageInfo's own initializer first.
            /// Device-info keys come in the order PenChart, Checkup, Consent, while last-login keys
            /// come PenChart, Consent, Checkup. A caller that pairs entries by position must follow
            /// this order.
            /// </summary>
            public static string[] UsageInfos = new string[]
            {
                UsageInfo.Version, UsageInfo.BuildDateTime, UsageInfo.Execution,
                UsageInfo.PenChartDeviceInfo, UsageInfo.CheckupDeviceInfo, UsageInfo.ConsentDeviceInfo,
                UsageInfo.PenChartLastLogin, UsageInfo.ConsentLastLogin, UsageInfo.CheckupLastLogin
            };

            /// <summary>
            /// Both roots end in a backslash, so each derived key below is a plain concatenation
            /// with no separator added. LiveServiceX64 sits under Wow6432Node, where 64-bit Windows
            /// keeps the registry view of 32-bit programs; LiveServiceX32 is the same path without
            /// that node.
            /// </summary>
            public static class Registry
            {
                public static readonly string LiveServiceX64 = @"SOFTWARE\Wow6432Node\NorlaDor\LiveService\";
                public static readonly string LiveServiceX32 = @"SOFTWARE\NorlaDor\LiveService\";

                /// <summary>
                /// Built from the 64-bit key, the Update subfolder and item code 09, giving
                /// SOFTWARE\Wow6432Node\NorlaDor\LiveService\Update\09\. Changing
                /// LiveServiceItemCode changes this key as well.
                /// </summary>
                public static readonly string LiveServiceX64AlromexServer = string.Concat(LiveServiceX64, @"Update\", LiveServiceItemCode, @"\");

                /// <summary>
                /// Same build on the 32-bit key, giving SOFTWARE\NorlaDor\LiveService\Update\09\;
                /// it has to stay in step with the 64-bit form above.
                /// </summary>
                public static readonly string LiveServiceX32AlromexServer = string.Concat(LiveServiceX32, @"Update\", LiveServiceItemCode, @"\");
            }
        }

        /// <summary>
        /// Text keys of program options. A key is matched on its exact string, which may contain
        /// spaces and mixed case, so it must be copied as written. "USE DDOCDOC" is a prefix of the
        /// RSV, KIOSK and SELFDESK keys, so a prefix test would not tell them apart.
        /// </summary>
        public static class FOptionKeys
        {
            public static readonly string Finale = "FINALE";

            public static readonly string IsUseDdocdoc = "USE DDOCDOC";

            public static readonly string IsUseDdocdocRsv = "USE DDOCDOC RSV";

            public static readonly string IsUseDdocdocKiosk = "USE DDOCDOC KIOSK";

            public static readonly string IsUseDdocdocSelfdesk = "USE DDOCDOC SELFDESK";

            public static readonly string DdocdocAuRunningPc = "DDOCDOC AGENT RUNNING PC";

            public static readonly string IsUseWaitPatientOrder = "WAIT PATIENT ORDER";

            public static readonly string IsTouchPaEnd = "TOUCHED PATIENT END";

            public static readonly string IsWaitOrderName = "WAIT ORDER NAME";

            public static readonly string IsWaitPatientShare = "WAIT PATIENT SHARE";

            public static readonly string DatabaseEndYear = "DATABASE END YEAR";

            public static readonly string DatabaseBeginYear = "DATABASE BEGIN YEAR";

            public static readonly string UseGumjin = "USE GUMJIN";

            public static readonly string DischargeType = "DEFAULT JRRESULT";

            public static readonly string DiseaseLanguage = "DISEASE LANGUAGE";

            public static readonly string ExtDoseIgnore = "EXTERNAL DRUG IGNORE";

            public static readonly string IsUseTreatmentMethod = "USEMETHOD";

            public static readonly string UseGroupUnzip = "MUKK TOGGLE";

            /// <summary>
            /// Holds the same text as IsWaitPatientShare, so both fields name one option. Editing
            /// the value of one does not change the other.
            /// </summary>
            public static readonly string WaitShare = "WAIT PATIENT SHARE";

            public static readonly string UseOriental = "USE ORIENTAL";

            public static readonly string IsUseGroupVital = "GROUP VITAL USE";

            /// <summary>
            /// Unlike most keys in this class, this one is in mixed case, so it must be matched
            /// with that exact casing.
            /// </summary>
            public static readonly string SelectedGroupVital = "Group Vital Select";

            public static readonly string UBRSServerIP = "UBRSServerIP";

            public static readonly string UBRSServerPort = "UBRSServerPort";

            public static readonly string UBRSUbDocDir = "UBRSubdocDirectory";

            public static readonly string RoundMethod = "ROUND METHOD";

            public static readonly string RoundPosition = "ROUND POSITION";

            public static readonly string MPenChartIP = "MPenChartIP";

            public static readonly string MPenChartPort = "MPenChartPort";

            public static readonly string MPenChartIsActivated = "MPenChartIsActivated";

            /// <summary>
            /// The key texts do not follow the field names: MessageServerIP reads "ServerIP" and
            /// MessageServerPort reads "Live Service Port".
            /// </summary>
            public static readonly string MessageServerIP = "ServerIP";

            public static readonly string MessageServerPort = "Live Service Port";

            #region # M08-4010 명세서 재조회 개선

            public static readonly string ShowPatientWaitStatus = "Show PatientWaitStatus";

            #endregion # M08-4010 명세서 재조회 개선

            #region # 프로모션연계

            public static readonly string LedPc = "LED COMPUTER";

            #endregion # 프로모션연계

            #region # 팀킬러 기능개선

            public static readonly string IsUseMobileMarkOnMedia = "SHOW MOBILE PATIENT ON MEDIA";

            public static readonly string UseMediaWaitStatus = "USE MEDIA WAITSTATUS";

            #endregion # 팀킬러 기능개선
        }

        /// <summary>
        /// Mixes integer flags, counts and effective dates. Each date comes from
        /// System.DateTime(year, month, day), so it is midnight of that day with
        /// DateTimeKind.Unspecified. A visit at 09:00 on 2022-04-05 passes a test visit &gt;=
        /// 코로나대면진료StartDate, whereas visit == 코로나대면진료StartDate is true only at midnight unless the
        /// visit's .Date is compared.
        /// </summary>
        public static class Encounter
        {
            public static readonly int Checkup = 1;

            public static readonly int digit10 = 10;

            public static readonly int defaultDisRegSplitterCount = 8;

            public static readonly int teleCounselingFlag = 5;

            public static readonly int ubGumjinFlag = 2;

            #region # 코로나 피해지원금

            /// <summary>
            /// 코로나재택치료 (8), 신속항원 (9) and 코로나대면진료 (10) are consecutive integers, each with its own
            /// start-date field declared beside it.
            /// </summary>
            public static readonly int 코로나재택치료 = 8;

            public static readonly System.DateTime 코로나재택치료StartDate = new System.DateTime(2021, 9, 25);

            public static readonly System.DateTime 코로나재택치료At외래진료센터StartDate = new System.DateTime(2021, 12, 1);

            public static readonly int 신속항원 = 9;

            public static readonly System.DateTime 신속항원StartDate = new System.DateTime(2022, 3, 14);

            public static readonly string covid19InfectionDisCode = "U071";

            public static readonly int 코로나대면진료 = 10;

            public static readonly System.DateTime 코로나대면진료StartDate = new System.DateTime(2022, 4, 5);

            /// <summary>
            /// Falls one day before 코로나대면진료StartDate; the two are independent fields, and moving
            /// one does not move the other.
            /// </summary>
            public static readonly System.DateTime 코로나재택치료자대면진료시작일 = new System.DateTime(2022, 4, 4);

            public static readonly System.DateTime 코로나재택치료자대면진료2시작일 = new System.DateTime(2023, 1, 1);

            /// <summary>
            /// Holds the same date as 신속항원StartDate, yet the two are separate fields, so each must
            /// be changed on its own.
            /// </summary>
            public static readonly System.DateTime 코로나신속항원처방전기재시작일 = new System.DateTime(2022, 3, 14);

            public static readonly System.DateTime 코로나외래본인부담금적용시작일 = new System.DateTime(2022, 7, 11);

            public static readonly System.DateTime 의료기관주도코로나재택치료시작일 = new System.DateTime(2022, 7, 17);

            #endregion # 코로나 피해지원금

            #region # 상급종합병원
            /// <summary>
            /// These dates are not in calendar order: NewDelivery시작일 is the earliest of the group
            /// and 코로나4등급조정시작일 the latest.
            /// </summary>
            public static readonly System.DateTime 전문의설정시작일 = new System.DateTime(2017, 9, 1);
            public static readonly System.DateTime 초음파판독의설정시작일 = new System.DateTime(2018, 4, 1);
            public static readonly System.DateTime 야간가산시작일 = new System.DateTime(2018, 7, 1);
            public static readonly System.DateTime NewDelivery시작일 = new System.DateTime(2016, 11, 1);
            public static readonly System.DateTime SleepEndoScopeMng시작일 = new System.DateTime(2017, 1, 1);
            public static readonly System.DateTime 코로나4등급조정시작일 = new System.DateTime(2023, 8, 31);
            #endregion # 상급종합병원
        }

        public static class Literals
        {
            /// <summary>
            /// The four-letter text NULL, not a null reference; comparing a null string with it
            /// gives false.
            /// </summary>
            public static readonly string NullString = "NULL";

            public static readonly string Begin = "시작";

            public static readonly string End = "종료";

            public static readonly string Male = "남";

            public static readonly string Female = "여";

            /// <summary>
            /// True and False match the text that bool.ToString() returns. bool.Parse accepts them
            /// and ignores case, so "true" parses as well.
            /// </summary>
            public static readonly string True = "True";

            public static readonly string False = "False";

            public static readonly string Total = "전체";

            /// <summary>
            /// DbmsKind through PgPassword are key names only; the settings they look up are not
            /// held here.
            /// </summary>
            public static readonly string DbmsKind = "DBMSKind";

            public static readonly string CommLinks = "CommLinks";

            public static readonly string EngineName = "EngineName";

            public static readonly string HostName = "HostName";

            public static readonly string PgHostIpAddress = "PGHostIpAddress";

            public static readonly string PgHostName = "PGHostName";

            public static readonly string PgPort = "PGPort";

            public static readonly string PgUserId = "PGUserId";

            public static readonly string PgPassword = "PGPassword";

            public static readonly string PdfLibraryLicenseKey = "<PDF_LIBRARY_LICENSE_KEY>";
        }

        /// <summary>
        /// User-facing Korean message text. Entries that contain {0} are composite format strings
        /// for string.Format; the rest are shown as written.
        /// </summary>
        public static class Messages
        {
            public static readonly string SuccessToLogin = "사용자 로그인을 성공했습니다.";

            /// <summary>
            /// Begins with a CR LF pair and contains another, so the shown text opens with a blank
            /// line and then breaks into two lines.
            /// </summary>
            public static readonly string NotPermittedPc = "\r\n본 PC에서는 실행허가가 없습니다.\r\n(주)유비케어나 담당 영업사원에게 연락바랍니다.";

            public static readonly string RunningProgram = "프로그램이 실행중입니다.";

            public static readonly string ConfirmDeleteFamily = "환자 가족정보를 삭제 하시겠습니까?";

            public static readonly string Deleted = "삭제 되었습니다.";

            public static readonly string SuccessAddEasyPrescription = "처방 정보가 등록되었습니다.";
            public static readonly string InformPregnantByMale = "여성 환자에게만 임신부 선택이 가능합니다.";

            public static readonly string MainDiseaseDenyExclusion = "주상병은 배제된 상병으로 설정할 수 없습니다.";

            public static readonly string CantOpenSubKeyInRegistry = "레지스트리 정보에 접근할 수 없습니다.";

            public static readonly string CancelSyncFile = "파일 동기화를 취소하시겠습니까?";

            public static readonly string SuccessToConnectToMessageServer = "메시지 서버에 연결을 성공";

            public static readonly string FailureToConnectToMessageServer = "메시지 서버에 연결을 실패";

            public static readonly string SuccessToDisconnectToMessageServer = "메시지 서버에 연결 해제 시도 성공";

            public static readonly string FailureToDisconnectToMessageServer = "메시지 서버에 연결 해제 시도 실패";
            public static class Errors
            {
                public static readonly string DbServerIniFileNotFound = "의사랑 데이터베이스 연결 설정 정보(DBServer.ini)를 조회할 수 없습니다.";

                public static readonly string ExceptionThrown = "오류가 발생했습니다.";

                public static readonly string FailToFindAlromexInstallPath = "의사랑2000 설치 경로를 찾을 수 없습니다";

                public static readonly string InvalidBirthday = "생일은 현재날짜보다 빨라야 합니다.";

                public static readonly string InvalidConnectionString = "DB연결 문자열을 만들지 못했습니다";

                public static readonly string InvalidRoundDecimals = "decimals는 0.01, 0.1, 1, 10, 100 등과 같은 형식으로 0보다 큰 값이 입력되어야 합니다.";

                public static readonly string NotExistID = "ID가 존재하지 않습니다.";

                public static readonly string WrongPassword = "암호가 틀립니다.";

                /// <summary>
                /// LoginCanceled and NotPermittedPC are English, unlike the Korean messages around
                /// them. NotPermittedPC is a separate field from Messages.NotPermittedPc, whose
                /// name differs only in case and whose text is Korean.
                /// </summary>
                public static readonly string LoginCanceled = "Login Canceled";

                public static readonly string NotPermittedPC = "Not Permitted PC";

                public static readonly string InputUserID = "ID를 입력하세요.";

                public static readonly string InputPassword = "암호를 입력하세요.";

                public static readonly string SuspendedUserID = "사용 중지된 사용자ID입니다.";

                public static readonly string InputSearch = "검색어를 입력해 주세요.";

                public static readonly string InputDisCode = "상병코드를 입력해주세요";

                public static readonly string UBRSError = "[UBRS Error] 로그를 확인해 주세요.";
            }

            /// <summary>
            /// IncompleteDis and InvalidRegistration each need one argument:
            /// string.Format(InvalidRegistration, "X") yields "[X] 등록이 필요합니다.". Formatting either
            /// with no argument throws FormatException, because nothing fills {0}.
            /// </summary>
            public static class Warning
            {
                public static readonly string IncompleteDis = "입력된 상병코드 [{0}]는 불완전 상병입니다. 완전 상병으로 입력해주세요.";

                public static readonly string InvalidRegistration = "[{0}] 등록이 필요합니다.";

                public static readonly string InvalidPaient = "환자를 선택해 주세요.";

                public static readonly string InvalidPatientInfo = "저장할 환자 정보가 없습니다.";

                public static readonly string InvalidPatientByPrint = "출력할 환자 정보가 없습니다.";
            }

            public static class Confirms
            {
                public static readonly string DeleteAllTreatment = "모든 처방 내역을 삭제하시겠습니까?";

                public static readonly string DeleteAllDisease = "모든 병명 내역을 삭제하시겠습니까?";

                /// <summary>
                /// Also needs one format argument for {0}; the other confirms here are plain text.
                /// </summary>
                public static readonly string OverlapTreatment = "[{0}]를 중복해서 처방하시겠습니까?";

                public static readonly string TryRegistration = "등록 하시겠습니까?";
            }

            public static class Success
            {
                public static readonly string SetCompleteCheck = "리뷰 완료로 변경되었습니다.";

                public static readonly string SetCompleteUncheck = "리뷰 완료를 해제하였습니다.";

                public static readonly string SuccessSave = "저장이 완료되었습니다.";

                public static readonly string SuccessPrint = "인쇄가 완료되었습니다.";
            }

            public static class DevErrors
            {
                public static readonly string MustBeEnumType = "인자값 T는 반드시 Enum type 이어야 합니다.";

                public static readonly string InvalidArgumentValue = "매개변수의 값이 잘못되었습니다.";
            }

            public static class Tests
            {
                public static readonly string NoTestData = "테스트할 데이터가 없습니다.";

                public static readonly string FailToConnectDb = "DB 연결에 실패했습니다.";
            }
        }

        /// <summary>
        /// Codes, sizes and timings for the message client. The entries marked const can serve as
        /// case labels in a switch; the static readonly ones cannot.
        /// </summary>
        public static class MessageClients
        {
            /// <summary>
            /// MSG_DB through SHOWDIS_MSG are four characters each, padded with '*' when the
            /// letters run short, the same width as ID_SIZE and DEL_SIZE. LUS_MSG through PREV_MSG
            /// are eight letters each, the width of TYPE_SIZE.
            /// </summary>
            public const string MSG_DB = "DB**";

            public const string MSG_MSG = "MSG*";

            public const string MSG_ID = "ID**";

            public const string CON_MSG = "CON*";

            public const string ERM_MSG = "ERM*";

            public const string ERD_MSG = "ERD*";

            public const string ERR_MSG = "ERR*";

            public const string UBS_MSG = "UBS*";

            public const string CHGENV_MSG = "CHG*";

            public const string SHOWDIS_MSG = "SHO*";

            /// <summary>
            /// INF_MSG and INF_HEADER hold the same three letters, one short of the four-character
            /// codes above.
            /// </summary>
            public const string INF_MSG = "INF";

            public const string LUS_MSG = "LUPDSTAT";

            public const string TOOL_MSG = "TOOLCOML";

            public const string POPUP_MSG = "POPUCOML";

            public const string CONS_MSG = "CONSSEND";

            public const string PREV_MSG = "RESESEND";

            public const string SEND_HEADER = "SEND";

            public const string INF_HEADER = "INF";

            public const string SND_HEADER = "SND";

            public const string DSND_HEADER = "DSND";

            /// <summary>
            /// The digit 0 as text, so it compares against strings, not against the integer 0.
            /// </summary>
            public const string NOT_ALLOCATE = "0";

            public const string EMPTY_STR = "";

            public static readonly int DEL_SIZE = 4;

            public static readonly int ID_SIZE = 4;

            public static readonly int TYPE_SIZE = 8;

            public static readonly int LEN_SIZE = 4;

            public static readonly int IP_SIZE = 20;

            /// <summary>
            /// Every integer from 1000 through 9999 has exactly four decimal digits, matching
            /// DEL_SIZE. If the pair is passed to Random.Next(min, max), the upper bound is
            /// exclusive, so 9999 itself is never drawn.
            /// </summary>
            public static readonly int SeparatorRandomStart = 1000;

            public static readonly int SeparatorRandomEnd = 9999;

            public static readonly int ReceiveSleepTime = 500;

            public static readonly int SendSleepTime = 500;

            /// <summary>
            /// Taken as milliseconds, as with the sleep times above, TimerDueTime gives a first
            /// tick after 5 seconds and TimerPeriod one tick each minute after that.
            /// </summary>
            public static readonly int TimerDueTime = 5000;

            public static readonly int TimerPeriod = 60000;

            public static readonly int SendIdWaitTime = 1500;

            public const string SCardioHeaderText = "CardioPopupHeader";

            /// <summary>
            /// A port held as text; int.Parse gives 12100, which lies inside the valid port range
            /// of 0 to 65535.
            /// </summary>
            public const string ServerPort = "12100";

            public static class EventName
            {
                /// <summary>
                /// The field name is Korean and the value is an English event name. Only the string
                /// value exists at run time, so renaming the field changes nothing that compares
                /// text, while editing the text does.
                /// </summary>
                public static readonly string 검사완료시진료실로보내기 = "DoctorsOfficePatientChangeToStandby"; // 검사완료시진료실로보내기
            }
            #region # 미디어용설정

            public const string 미디어용환자호출메시지시작값 = "L";

            #endregion # 미디어용설정
        }

        public static class Numbers
        {
            /// <summary>
            /// At ThumbDpi, a ThumbMaxSize of 400 spans 400 / 96 ≈ 4.17 inches. Converting a size
            /// from ConsentDpi to ThumbDpi scales it by 96 / 72 = 4/3, so 300 at 72 dpi becomes 400
            /// at 96 dpi.
            /// </summary>
            public static readonly int ThumbMaxSize = 400;

            public static readonly int ThumbDpi = 96;

            public static readonly int ConsentDpi = 72;

            public static class Errors
            {
                public static readonly int IntendedQueryError = 0;

                // Microsoft.Jet.OLEDB.4.0 외부 테이블이 아직 쓰기 잠금된 상태이기 때문에 테이블 'BAS'에 행을 삽입할 수
                // 없습니다
                public static readonly int QueryError = -1;

                public static readonly int TableLocked = 50001;
            }
        }

        public static class Symbols
        {
            public static readonly string Comma = ",";

            public static readonly string Dash = "-";

            public static readonly string DirtyMark = "*";

            /// <summary>
            /// A lone line feed, not Environment.NewLine, which is CR LF on Windows. Text split on
            /// this value keeps any trailing CR on each line.
            /// </summary>
            public static readonly string NewLine = "\n";

            /// <summary>
            /// O and X are capital letters, not the digit zero or a multiplication sign.
            /// </summary>
            public static readonly string O = "O";

            public static readonly string Point = ".";

            public static readonly string Question = "?";

            public static readonly string SquareBracketOpen = "[";

            public static readonly string SquareBracketClose = "]";

            public static readonly string CurlyBracketOpen = "{";

            public static readonly string CurlyBracketClose = "}";

            public static readonly string DoubleQuotes = "\"";

            public static readonly string X = "X";

            public static readonly string SwungDash = "~";

            /// <summary>
            /// Each field is an array of header characters. readonly fixes only which array the
            /// field refers to: its elements can still be changed, and every reader would see the
            /// change. SwungDash "~" is also the first member of AutoCodeHeader.
            /// </summary>
            public static class Treat
            {
                /// <summary>
                /// */`
                /// </summary>
                public static readonly char[] RepeatHeader = { '*', '`' };

                /// <summary>
                /// .=
                /// </summary>
                public static readonly char[] GroupHeader = { '.', '=' };

                /// <summary>
                /// /
                /// </summary>
                public static readonly char[] VaccineHeader = { '/' };

                /// <summary>
                /// ~@#$
                /// </summary>
                public static readonly char[] AutoCodeHeader = { '~', '@', '#', '$' };
            }
        }

        public static class Uris
        {
            /// <summary>
            /// Bare folder and file names with no path separators, meant to be joined to a base
            /// path.
            /// </summary>
            public static readonly string ExeFolder = "Exe";

            public static readonly string ToolFolder = "Tool";

            public static readonly string TempFolder = "Temp";

            public static readonly string UpdateFolder = "Update";

            public static readonly string LogFolder = "Log";

            public static readonly string LiteDBFolder = "LiteDB";

            public static readonly string AlromexCryptoFile = "ALROMEXCrypto.dll";

            /// <summary>
            /// Read once, when Uris is first used. Application.StartupPath is the executable's
            /// folder without a trailing backslash, so a folder of C:\App gives C:\App\Files\tmp.
            /// The path is only built here; nothing in this class creates the folder.
            /// </summary>
            public static readonly string FilesTmpPath = Application.StartupPath + @"\Files\tmp";

            public static readonly string Consent = "Consent";

            /// <summary>
            /// Calls AlromexPathUtil.GetAlromexToolPath() when the Uris class is first used and keeps the
            /// path it gets; touching any field of Uris runs this call, even if only ExeFolder is
            /// needed.
            /// </summary>
            public static readonly string DdocdocSender = string.Concat(AlromexPathUtil.GetAlromexToolPath(), @"\TDdocdocSender.exe");

            public static readonly string MConsentForm = "MConsentForm";

            public static readonly string MConsentFormSample = "MConsentFormSample";
        }

        /// <summary>
        /// Short Korean caption words, one per kind of prompt.
        /// </summary>
        public static class MessageCaptions
        {
            public static readonly string Cancel = "취소";

            public static readonly string Caution = "주의";

            public static readonly string Confirm = "확인";

            public static readonly string Error = "오류";

            public static readonly string Information = "정보";
        }

        public static class Date
        {
            public static readonly int FirstMonth = 1;

            public static readonly int LastMonth = 12;

            public static readonly int FirstDay = 1;

            public static readonly int LastDay = 31;

            /// <summary>
            /// The only negative value in this class; the years below are absolute.
            /// </summary>
            public static readonly int MinYear = -20;

            public static readonly int DefaultMinYear = 1999;

            public static readonly int DefaultMaxYear = 2999;

            /// <summary>
            /// Built from the fields above, giving 1999-01-01 here and 2999-12-31 on the next
            /// field. Static initializers run in text order, so these two must stay below the
            /// fields they read. Moved above them, they would read 0, new DateTime(0, 0, 0) would
            /// throw, and the whole Date initializer would fail. LastDay of 31 is valid only
            /// because LastMonth is 12; pairing 31 with a shorter month throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            public static readonly System.DateTime DefaultMinDate = new System.DateTime(DefaultMinYear, FirstMonth, FirstDay);

            public static readonly System.DateTime DefaultMaxDate = new System.DateTime(DefaultMaxYear, LastMonth, LastDay);

            /// <summary>
            /// Each date is midnight of its day, with DateTimeKind.Unspecified. The fields are not
            /// in calendar order: 비대면시범사업수진자조회개정일 (2024-01-12) is declared after 의사집단행동비대면확대일
            /// (2024-02-23). 상대가치점수개편일_24년 and 코로나24년고시시작일 are separate fields that hold the same
            /// 2024-01-01.
            /// </summary>
            public static class OfficialDate
            {
                /// <summary>
                /// 6~12세 경우 0.3 가산 종료
                /// </summary>
                public static readonly System.DateTime ChildAdditionChangeDate = new System.DateTime(2017, 7, 1);

                /// <summary>
                /// 보건증발급고시 청구상병 구분자에 입력할 수 있는 문자열 시작일
                /// </summary>
                public static readonly System.DateTime 보건증발급고시시작일 = new System.DateTime(2021, 8, 2);

                /// <summary>
                /// 코로나 확진검사 본인부담시작일
                /// </summary>
                public static readonly System.DateTime 코로나확진검사본인부담시작일 = new System.DateTime(2021, 4, 30);

                /// <summary>
                /// 잠복결핵 산정특례 개편일
                /// </summary>
                public static readonly System.DateTime 잠복결핵산정특례적용일 = new System.DateTime(2021, 7, 1);

                /// <summary>
                /// 코로나 격리관리료 달력일수로 변경되는 시작일
                /// </summary>
                public static readonly System.DateTime 코로나입원격리관리료시작일 = new System.DateTime(2021, 12, 5);

                /// <summary>
                /// 코로나 진단검사 국비지원 시작일 - 유전자증폭(코로나19) 진단
                /// </summary>
                public static readonly System.DateTime 코로나진단검사국비지원시작일1 = new System.DateTime(2020, 2, 20);

                /// <summary>
                /// 코로나 진단검사 국비지원 시작일 - 면역학적(신속항원) 진단
                /// </summary>
                public static readonly System.DateTime 코로나진단검사국비지원시작일2 = new System.DateTime(2022, 4, 20);

                /// <summary>
                /// 코로나19 진단검사, 유행성 개별감염증 검사 국비지원 시작일
                /// </summary>
                public static readonly System.DateTime 코로나진단검사And독감검사국비지원시작일 = new System.DateTime(2022, 9, 16);

                /// <summary>
                /// 아동일차의료심층상담료 시작일
                /// </summary>
                public static readonly System.DateTime 아동일차의료심층상담시작일 = new System.DateTime(2022, 12, 26);

                /// <summary>
                /// 의료급여  혈액투석 별도산정 시작일
                /// </summary>
                public static readonly System.DateTime 의료급여혈액투석별도산정시작일 = new System.DateTime(2021, 4, 1);

                /// <summary>
                /// 비대면 진료 비대면시범사업 시작일
                /// </summary>
                public static readonly System.DateTime 비대면시범사업시작일 = new System.DateTime(2023, 6, 1);

                /// <summary>
                /// 비대면 시범사업 개정일
                /// </summary>
                public static readonly System.DateTime 비대면시범사업개정일 = new System.DateTime(2023, 12, 15);

                /// <summary>
                /// 비대면 진료 시범사업 한시적 확대 시작일
                /// </summary>
                public static readonly System.DateTime 의사집단행동비대면확대일 = new System.DateTime(2024, 2, 23);

                /// <summary>
                /// 비대면 시범사업 수진자 조회 개정일
                /// </summary>
                public static readonly System.DateTime 비대면시범사업수진자조회개정일 = new System.DateTime(2024, 1, 12);

                /// <summary>
                /// 자립준비청년 본인일부부담금경감 시작일
                /// </summary>
                public static readonly System.DateTime 자립준비청년의료비경감시작일 = new System.DateTime(2023, 12, 1);

                /// <summary>
                /// 24년 상대가치점수개편
                /// </summary>
                public static readonly System.DateTime 상대가치점수개편일_24년 = new System.DateTime(2024, 1, 1);

                /// <summary>
                /// 감염병 자동신고 시스템 개편 시작일
                /// </summary>
                public static readonly System.DateTime 감염병자동신고시스템개편일 = new System.DateTime(2024, 1, 2);

                /// <summary>
                /// 코로나 24년 행위 고시 시작일(행위 신규,삭제)
                /// </summary>
                public static readonly System.DateTime 코로나24년고시시작일 = new System.DateTime(2024, 1, 1);

                /// <summary>
                /// 코로나19검사국비지원종료일
                /// </summary>
                public static readonly System.DateTime 코로나19검사국비지원종료일 = new System.DateTime(2024, 4, 30);

                /// <summary>
                /// 본인확인제도 시작일
                /// </summary>
                public static readonly System.DateTime 본인확인제도시작일 = new System.DateTime(2024, 5, 20);

                /// <summary>
                /// 보훈감면  청구방법 변경일
                /// </summary>
                public static readonly System.DateTime 보훈감면청구방법변경일 = new System.DateTime(2024, 7, 17);
            }
        }

        /// <summary>
        /// CodeSDate falls on 29 February, which is valid because 2020 is a leap year; any other
        /// year here would make the initializer throw.
        /// </summary>
        public static class ConvalescentHosAdm
        {
            public static readonly System.DateTime StatusSDate = new System.DateTime(2019, 11, 1);

            public static readonly System.DateTime CodeSDate = new System.DateTime(2020, 2, 29);
        }

        public static class Insurance
        {
            public static readonly int HSickCurIndex = 6; //Alromex.Message.DisRegControl 의 SetComboList 함수를 사용하기 위해서는 해당 index 값을 0으로 만들어 저장 후 사용하여야 함.
        }

        public static class DeBounce
        {
            public static readonly int Interval = 300;
        }

        public static class Adm
        {
            public static readonly int ResidenceFlag = 2;
        }

        public static class UpdateServerInfo
        {
            /// <summary>
            /// Both base addresses end in '/', so a relative path can be appended without adding a
            /// separator.
            /// </summary>
            public static readonly string HttpURL = @"http://203.0.113.23:8080/";
            public static readonly string FtpURL = @"ftp://203.0.113.23:3021/";
            public static readonly string FtpId = @"<FTP_USER_ID>";
            public static readonly string FtpPwd = @"<FTP_PASSWORD>";

            public static readonly int FtpInfoSplitLength = 4;
        }

        /// <summary>
        /// The paths are relative and use backslashes. .NET file APIs resolve a relative path
        /// against the current working directory, which need not be the executable's folder. The
        /// nested classes 산정특례 and 중증 mirror the subfolders named in their paths.
        /// </summary>
        public static class SpecificSymbolFiles
        {
            public static readonly string 일반 = @"FileData\특정기호\일반.json";
            public static readonly string 가정간호 = @"FileData\특정기호\가정간호.json";

            public static class 산정특례
            {
                public static readonly string 희귀난치 = @"FileData\특정기호\산정특례\희귀난치.json";
                public static readonly string 치매 = @"FileData\특정기호\산정특례\치매.json";
                public static readonly string 중증난치 = @"FileData\특정기호\산정특례\중증난치.json";
                public static readonly string 신장투석 = @"FileData\특정기호\산정특례\신장투석.json";
                public static readonly string 결핵 = @"FileData\특정기호\산정특례\결핵.json";
                public static readonly string 특정내역_입력병명 = @"FileData\특정기호\산정특례\특정내역_입력병명.json";
                public static readonly string 동일상병_특정기호_분리 = @"FileData\특정기호\산정특례\동일상병_특정기호_분리.json";
            }

            public static class 중증
            {
                public static readonly string 암 = @"FileData\특정기호\중증\암.json";
                public static readonly string 화상 = @"FileData\특정기호\중증\화상.json";
                public static readonly string 화상_체표면적_10 = @"FileData\특정기호\중증\화상_체표면적_10.json";
                public static readonly string 화상_체표면적_20 = @"FileData\특정기호\중증\화상_체표면적_20.json";
            }
        }

        public static class 특정내역
        {
            public static readonly string MT028 = "MT028";
        }

        public static class 특정기호
        {
            public static readonly string V000 = "V000";
            public static readonly string V900 = "V900";
            public static readonly string V999 = "V999";
        }

        public static class 진료기관
        {
            public static readonly int 의원1차 = 1;
            public static readonly int 병원2차 = 2;
        }

        /// <summary>
        /// Each value repeats its field name, the same text nameof would give. Renaming a field
        /// alone leaves its key text unchanged. 가정간호구분 below follows the same pattern.
        /// </summary>
        public static class Rate
        {
            public static readonly string 중증본인부담율 = "중증본인부담율";
            public static readonly string 희귀난치산정특례입원본인부담율 = "희귀난치산정특례입원본인부담율";
            public static readonly string 보험외래산정특례본인부담율 = "보험외래산정특례본인부담율";
        }

        public static class 가정간호구분
        {
            public static readonly string 가정간호 = "가정간호";
            public static readonly string 화상 = "화상";
            public static readonly string 암 = "암";
            public static readonly string 중증치매 = "중증치매";
            public static readonly string 결핵 = "결핵";
            public static readonly string 희귀난치 = "희귀난치";
            public static readonly string 중증난치 = "중증난치";
        }

        #region # 환자 관리 발급증 파일 부분

        public static class PenChart
        {
            /// <summary>
            /// With 20 per page, 45 images fill pages of 20, 20 and 5, which is (45 + 19) / 20 = 3
            /// pages in integer arithmetic.
            /// </summary>
            public const int NumberOfImagePerPage = 20; // 한 페이지당 이미지 정보 개수

            public static readonly string SampleDoc = "SampleDoc";
            public static readonly string Document = "Document";
            public static readonly string Attachment = "Attachment";
            public static readonly string Image = "Image";
            public static readonly string Sticker = "Sticker";
            /// <summary>
            /// Default and Thumb end in an underscore, so "thumb_" + "a.jpg" gives thumb_a.jpg. The
            /// other entries carry no separator.
            /// </summary>
            public static readonly string Default = "default_";
            public static readonly string Thumb = "thumb_";
        }

        #endregion # 환자 관리 발급증 파일 부분

        #region # UBRS

        /// <summary>
        /// The service codes keep mixed case ("CHECKUPv2", "ubdoc"). string == is an ordinal,
        /// case-sensitive comparison, so they must be matched exactly.
        /// </summary>
        public static class UBRS
        {
            public static readonly string UBRSDir = "UBRS";
            public static readonly string ServiceCodeCheckup = "CHECKUPv2";
            public static readonly string ServiceCodeMPenChart = "MPenChart";
            public static readonly string ServiceCodeUBDoc = "ubdoc";
        }

        #endregion # UBRS

        public static class InsuranceType
        {
            public static readonly string 보험 = "보험";
            public static readonly string 일반 = "일반";
            public static readonly string 비급여 = "비급여";
        }

        /// <summary>
        /// PinNumber, SettingOption and AvocadoAuth are key names, while DefaultPinNumber is a
        /// value rather than a key.
        /// </summary>
        public static class UserSetting
        {
            public static readonly string PinNumber = "PinNumber";
            public static readonly string DefaultPinNumber = "0908";
            public static readonly string SettingOption = "SettingOption";
            public static readonly string AvocadoAuth = "AvocadoAuth";
        }

        public static class Affixes
        {
            public static class Postfix
            {
                /// <summary>
                /// Single letters; Symbols.O holds the same text as Outpatient, but as a separate
                /// field.
                /// </summary>
                public static readonly string Outpatient = "O";
                public static readonly string Inpatient = "I";
            }

            public static class Suffix
            {
                public static readonly string WardGrade = "인실";
                public static readonly string PersonUnit = "명";
            }
        }

        /// <summary>
        /// Fixed-width layouts for disease-registration records, one nested class per record kind.
        /// Flag values 0 through 15 each appear once across the kinds, counting the four under
        /// Etc.Flag, so a flag picks exactly one kind. In every layout that gives StartIndex
        /// values, the fields tile the record with no gap or overlap, and the last field ends
        /// exactly at TotalLength.
        /// </summary>
        public static class DisReg
        {
            public static class HSick
            {
                public static readonly int Flag = 0;
                /// <summary>
                /// Traced: 4 + 15 + 8 + 8 + 10 + 2 + 1 = 48. RegisteredDate covers positions 19 to
                /// 26, so a record must be at least 27 characters long for that field to be read
                /// whole.
                /// </summary>
                public static readonly int TotalLength = 48;

                public static class SpecificCode
                {
                    public static readonly int StartIndex = 0;
                    public static readonly int Length = 4;
                }

                public static class RegisteredCode
                {
                    public static readonly int StartIndex = 4;
                    public static readonly int Length = 15;
                }

                public static class RegisteredDate
                {
                    public static readonly int StartIndex = 19;
                    public static readonly int Length = 8;
                }

                public static class Validity
                {
                    public static readonly int StartIndex = 27;
                    public static readonly int Length = 8;
                }

                public static class CorporalCode
                {
                    public static readonly int StartIndex = 35;
                    public static readonly int Length = 10;
                }

                public static class CorporalSerialNumber
                {
                    public static readonly int StartIndex = 45;
                    public static readonly int Length = 2;
                }

                public static class Division
                {
                    public static readonly int StartIndex = 47;
                    public static readonly int Length = 1;
                }
            }

            /// <summary>
            /// The same four-field, 35-character layout (4 + 15 + 8 + 8) is repeated in RDisExtreme
            /// and RDisUnspecified as separate classes. Editing one leaves the others as they are.
            /// </summary>
            public static class RDis
            {
                public static readonly int Flag = 3;
                public static readonly int TotalLength = 35;

                public static class SpecificCode
                {
                    public static readonly int StartIndex = 0;
                    public static readonly int Length = 4;
                }

                public static class RegisteredCode
                {
                    public static readonly int StartIndex = 4;
                    public static readonly int Length = 15;
                }

                public static class RegisteredDate
                {
                    public static readonly int StartIndex = 19;
                    public static readonly int Length = 8;
                }

                public static class Validity
                {
                    public static readonly int StartIndex = 27;
                    public static readonly int Length = 8;
                }
            }

            public static class Db
            {
                public static readonly int Flag = 4;
                /// <summary>
                /// A single eight-character field fills the whole record (0 + 8 = 8).
                /// </summary>
                public static readonly int TotalLength = 8;
                public static readonly System.DateTime ConditionDate = new System.DateTime(2015, 12, 16);

                public static class RegisteredDate
                {
                    public static readonly int StartIndex = 0;
                    public static readonly int Length = 8;
                }
            }

            public static class Chronic
            {
                public static readonly int Flag = 6;
                /// <summary>
                /// StartDate takes positions 0 to 7 and EndDate positions 8 to 15, for 16 in all.
                /// </summary>
                public static readonly int TotalLength = 16;

                public static class StartDate
                {
                    public static readonly int StartIndex = 0;
                    public static readonly int Length = 8;
                }

                public static class EndDate
                {
                    public static readonly int StartIndex = 8;
                    public static readonly int Length = 8;
                }
            }

            public static class PretermChild
            {
                public static readonly int Flag = 8;
                /// <summary>
                /// Unlike the other layouts, the registered code comes after the two dates, at
                /// positions 16 to 25, for a total of 8 + 8 + 10 = 26.
                /// </summary>
                public static readonly int TotalLength = 26;

                public static class RegisteredDate
                {
                    public static readonly int StartIndex = 0;
                    public static readonly int Length = 8;
                }

                public static class EndDate
                {
                    public static readonly int StartIndex = 8;
                    public static readonly int Length = 8;
                }

                public static class RegisteredCode
                {
                    public static readonly int StartIndex = 16;
                    public static readonly int Length = 10;
                }
            }

            public static class DementiaMain
            {
                public static readonly int Flag = 11;
                /// <summary>
                /// Eleven fields in 89 characters; ApprovalNum starts at 69, and its 20 characters
                /// end at 89. BeforeDays and AfterDays are three wide, so as decimal digits they
                /// hold at most 999.
                /// </summary>
                public static readonly int TotalLength = 89;

                public static class SpecificCode
                {
                    public static readonly int StartIndex = 0;
                    public static readonly int Length = 4;
                }

                public static class CorporalCode
                {
                    public static readonly int StartIndex = 4;
                    public static readonly int Length = 10;
                }

                public static class CorporalSerialNumber
                {
                    public static readonly int StartIndex = 14;
                    public static readonly int Length = 2;
                }

                public static class RegisteredCode
                {
                    public static readonly int StartIndex = 16;
                    public static readonly int Length = 15;
                }

                public static class ApprovedDate
                {
                    public static readonly int StartIndex = 31;
                    public static readonly int Length = 8;
                }

                public static class EndDate
                {
                    public static readonly int StartIndex = 39;
                    public static readonly int Length = 8;
                }

                public static class YearStartDay
                {
                    public static readonly int StartIndex = 47;
                    public static readonly int Length = 8;
                }

                public static class YearEndDay
                {
                    public static readonly int StartIndex = 55;
                    public static readonly int Length = 8;
                }

                public static class BeforeDays
                {
                    public static readonly int StartIndex = 63;
                    public static readonly int Length = 3;
                }

                public static class AfterDays
                {
                    public static readonly int StartIndex = 66;
                    public static readonly int Length = 3;
                }

                public static class ApprovalNum
                {
                    public static readonly int StartIndex = 69;
                    public static readonly int Length = 20;
                }
            }

            public static class RDisExtreme //중증난치
            {
                public static readonly int Flag = 13;
                public static readonly int TotalLength = 35;

                public static class SpecificCode
                {
                    public static readonly int StartIndex = 0;
                    public static readonly int Length = 4;
                }

                public static class RegisteredCode
                {
                    public static readonly int StartIndex = 4;
                    public static readonly int Length = 15;
                }

                public static class RegisteredDate
                {
                    public static readonly int StartIndex = 19;
                    public static readonly int Length = 8;
                }

                public static class Validity
                {
                    public static readonly int StartIndex = 27;
                    public static readonly int Length = 8;
                }
            }

            public static class RDisUnspecified //미확정질환
            {
                public static readonly int Flag = 14;
                public static readonly int TotalLength = 35;

                public static class SpecificCode
                {
                    public static readonly int StartIndex = 0;
                    public static readonly int Length = 4;
                }

                public static class RegisteredCode
                {
                    public static readonly int StartIndex = 4;
                    public static readonly int Length = 15;
                }

                public static class RegisteredDate
                {
                    public static readonly int StartIndex = 19;
                    public static readonly int Length = 8;
                }

                public static class Validity
                {
                    public static readonly int StartIndex = 27;
                    public static readonly int Length = 8;
                }
            }

            public static class ConvalescentHosAdmStatus
            {
                /// <summary>
                /// Gives only a length for HosptalCode, with no StartIndex or TotalLength, unlike
                /// the layouts above.
                /// </summary>
                public static readonly int Flag = 15;

                public static class HosptalCode
                {
                    public static readonly int Length = 8;
                }
            }

            /// <summary>
            /// Distinct from the top-level QualRestrict class, whose name differs in the case of
            /// one letter; this class holds only the flag value 7.
            /// </summary>
            public static class QualReStrict
            {
                public static readonly int Flag = 7;
            }

            public static class SecondGrade
            {
                /// <summary>
                /// Three fields: 4 + 8 + 8 = 20.
                /// </summary>
                public static readonly int Flag = 2;
                public static readonly int TotalLength = 20;

                public static class SpecificCode
                {
                    public static readonly int StartIndex = 0;
                    public static readonly int Length = 4;
                }

                public static class ApprovedDate
                {
                    public static readonly int StartIndex = 4;
                    public static readonly int Length = 8;
                }

                public static class EndDate
                {
                    public static readonly int StartIndex = 12;
                    public static readonly int Length = 8;
                }
            }

            public static class IncureSick
            {
                public static readonly int Flag = 1;
                /// <summary>
                /// Five disease slots of five characters each follow the two dates. Slot n starts
                /// at 20 + 5 × (n − 1), so Disease3 starts at 30 and Disease5 ends at 45, the
                /// TotalLength.
                /// </summary>
                public static readonly int TotalLength = 45;

                public static class SpecificCode
                {
                    public static readonly int StartIndex = 0;
                    public static readonly int Length = 4;
                }

                public static class ApprovedDate
                {
                    public static readonly int StartIndex = 4;
                    public static readonly int Length = 8;
                }

                public static class EndDate
                {
                    public static readonly int StartIndex = 12;
                    public static readonly int Length = 8;
                }

                public static class Disease1
                {
                    public static readonly int StartIndex = 20;
                    public static readonly int Length = 5;
                }

                public static class Disease2
                {
                    public static readonly int StartIndex = 25;
                    public static readonly int Length = 5;
                }

                public static class Disease3
                {
                    public static readonly int StartIndex = 30;
                    public static readonly int Length = 5;
                }

                public static class Disease4
                {
                    public static readonly int StartIndex = 35;
                    public static readonly int Length = 5;
                }

                public static class Disease5
                {
                    public static readonly int StartIndex = 40;
                    public static readonly int Length = 5;
                }
            }

            public static class Etc
            {
                /// <summary>
                /// Flags for kinds that have no field layout here. The values 5, 9, 10 and 12 fill
                /// the gaps between the other DisReg flags.
                /// </summary>
                public static class Flag
                {
                    public static readonly int Pregnant = 9;
                    public static readonly int HardPregnant = 12;

                    //잠복,활성은 동일사용
                    public static readonly int LatentTuber = 10;

                    public static readonly int Ostomy = 5;
                }
            }
        }

        public static class CodeLibrary
        {
            /// <summary>
            /// Korean field names map to English tag values; 병명, for one, holds "Disease", and the
            /// English value is the stored text.
            /// </summary>
            public static class TabPageTag
            {
                public static readonly string 전체 = "Total";
                public static readonly string 증상 = "Symptom";
                public static readonly string 병명 = "Disease";
                public static readonly string 처방 = "Prescription";
                public static readonly string 검사 = "Exam";
                public static readonly string 묶음 = "Bundle";
                public static readonly string 방사선 = "Radiation";
            }
        }

        public static class Checkup
        {
            /// <summary>
            /// Eleven consecutive codes, 85 through 95.
            /// </summary>
            public static class CategoryDetailCode
            {
                public static readonly int 없음 = 85;
                public static readonly int 건강검진문진 = 86;
                public static readonly int 건강검진1차 = 87;
                public static readonly int 건강검진2차 = 88;
                public static readonly int 암문진 = 89;
                public static readonly int 위암 = 90;
                public static readonly int 유방암 = 91;
                public static readonly int 대장암 = 92;
                public static readonly int 간암상반기 = 93;
                public static readonly int 간암하반기 = 94;
                public static readonly int 자궁경부암 = 95;
            }

            /// <summary>
            /// 44 through 49 run in sequence, but 문진완료 is 202, so a range test such as 44 to 49
            /// leaves it out.
            /// </summary>
            public static class StatusCode
            {
                public static readonly int 없음 = 44;
                public static readonly int 접수 = 45;
                public static readonly int 입력중 = 46;
                public static readonly int 입력완료 = 47;
                public static readonly int 출력 = 48;
                public static readonly int 청구 = 49;
                public static readonly int 문진완료 = 202;
            }

            /// <summary>
            /// 51 through 54 run in sequence, while 삭제 is 128, outside that run.
            /// </summary>
            public static class ResultStatusCode
            {
                public static readonly int 없음 = 51;
                public static readonly int 접수 = 52;
                public static readonly int 입력중 = 53;
                public static readonly int 입력완료 = 54;
                public static readonly int 삭제 = 128;
            }
        }

        public static class Disease
        {
            public static readonly int Main = 0;
        }

        /// <summary>
        /// Three two-character codes and the single letter "N". Whole-string equality tells all
        /// four apart; a test on the last letter alone would not, because Departure, Delinquent and
        /// ForeignDelinquent all end in N.
        /// </summary>
        public static class QualRestrict
        {
            /// <summary>
            /// 퇴원동반하여 자격부과종료(7040)
            /// </summary>
            public const string UnQualified = "1Y";

            /// <summary>
            /// 퇴원동반없이 자격부과종료(2040)
            /// </summary>
            public const string Departure = "1N";

            /// <summary>
            /// 체납하여 자격부과종료
            /// </summary>
            public const string Delinquent = "2N";

            /// <summary>
            /// 외국인보험료미납(강제처리, 정상청구)
            /// </summary>
            public const string ForeignDelinquent = "N";
        }

        /// <summary>
        /// Table names held as consts, so they can appear in switch labels and attribute arguments;
        /// CardSnpTmp is upper case while ChartReview is mixed case.
        /// </summary>
        public static class Tables
        {
            public const string CardSnpTmp = "CARDSNPTMP";
            public const string ChartReview = "ChartReview";
        }

        public static class TreatmentDetail
        {
            public const int DivisionOne = 1;
            public const int DivisionTwo = 2;
        }

        public static class UcodeHelp
        {
            public static class BundleType
            {
                /// <summary>
                /// Korean display texts, each ending in the same word 묶음 after a different category
                /// word.
                /// </summary>
                public const string BundleSymptom = "증상 묶음";
                public const string BundleDiease = "병명 묶음";
                public const string BundleSuga = "처방 묶음";
                public const string BundleExam = "검사 묶음";
            }

            /// <summary>
            /// Each Type constant equals the number in its name, 0 through 7.
            /// </summary>
            public static class TypeIndex
            {
                public const int Type0 = 0;
                public const int Type1 = 1;
                public const int Type2 = 2;
                public const int Type3 = 3;
                public const int Type4 = 4;
                public const int Type5 = 5;
                public const int Type6 = 6;
                public const int Type7 = 7;
            }
        }

        public static class Url
        {
            public static class DurgInfo
            {
                /// <summary>
                /// Ends in '/', so a relative page name can be appended directly. As a const, its
                /// text is compiled into callers, and changing it requires rebuilding them.
                /// </summary>
                public const string DefaultURL = "http://cp.druginfo.co.kr/norlador/";
            }
        }
    }
}
