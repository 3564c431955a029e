/*
 * Holds the fixed strings used by the server and its window: URL templates and route prefixes,
 * file-dialog filters, Korean menu, label, message, caption and title texts, service codes, and
 * the names used for headers, claims and request fields. Most members are static readonly, so
 * their values are read at runtime. InfoAlert and the CustomNames and Claims members are const,
 * which lets Claims alias CustomNames at compile time. The Uri paths built from
 * Application.StartupPath are resolved once, when that nested class is first used.
 */
using System.IO;
using System.Windows.Forms;

namespace Alromex.Server.EmbedIO;

public static class Constants
{
    public const string InfoAlert = "SGeb9jsG0YVXc7Cc8B7KkcUX8hjhOLJM1wEtBgqQR_YfsqtQMU_auudEeSVj8f_9gfvx7EMIIdl1hDhiD_lhbw";

    public static readonly string ProgramKoreanName = "의사랑 모바일 서버";

    public static readonly string AdminDeviceId = "ADMIN_DEVICE_ID_PLACEHOLDER";

    public static class Uri
    {
        public static readonly string Base = "https://{0}:{1}/";

        /// <summary>
        /// Folder name under the startup directory that Server serves as static files at the root
        /// path "/".
        /// </summary>
        public static readonly string Html = "html";

        public static readonly string SwaggerApiDoc = "http://192.168.246.96:8020";

        /// <summary>
        /// Route prefixes for the three Web API controllers; the pen-chart prefix also gets the
        /// CORS module in Server.
        /// </summary>
        public static readonly string PenChartApi = "/api/pen-chart/";
        public static readonly string CheckupApi = "/api/checkup/";
        public static readonly string ConsentApi = "/api/consent/";

        /// <summary>
        /// WebSocket paths: ProcedureWs is served by StringWebSocketModule and PenChartWs by
        /// PenChartSocketModule.
        /// </summary>
        public static readonly string ProcedureWs = "/penchart/procedure";
        public static readonly string PenChartWs = "/socket/penchart";

        /// <summary>
        /// Full path of the WebView2 runtime installer, expected next to the executable.
        /// </summary>
        public static readonly string WebView2Installer =
            Path.Combine(Application.StartupPath, "MicrosoftEdgeWebview2Setup.exe");

        /// <summary>
        /// The path is relative to the startup directory, so the HTML must ship under
        /// Resources\Htmls.
        /// </summary>
        public static readonly string LogViewerHtml =
            Path.Combine(Application.StartupPath, @"Resources\Htmls\FormHomeLogList.html");
    }

    public static class Filter
    {
        /// <summary>
        /// Each filter uses the "description|pattern" form that WinForms file dialogs expect.
        /// </summary>
        public static readonly string PdfOnly = "Pdf Files|*.pdf";
        public static readonly string TxtOnly = "Text (*.txt)|*.txt";
    }

    public static class Menu
    {
        public static readonly string Home = "서버정보";
        public static readonly string Mobiles = "기기관리";
        public static readonly string SampleDoc = "샘플양식";
        public static readonly string Setting = "설정";
        public static readonly string Shutdown = "종료";
    }

    public static class Label
    {
        /// <summary>
        /// Both templates put the second value in parentheses, so "Tab" and "Maker" give
        /// "Tab(Maker)".
        /// </summary>
        public static readonly string DeviceNameAndManufacturer = "{0}({1})";
        public static readonly string DeviceUserNameAndId = "{0}({1})";
        /// <summary>
        /// The format specifier sits inside the placeholder, so a DateTime argument shows as a
        /// four-digit year, month and day, then 24-hour time with seconds.
        /// </summary>
        public static readonly string DeviceApprovedDate = "승인: {0:yyyy-MM-dd HH:mm:ss}";
        public static readonly string DeviceCreatedDate = "요청: {0:yyyy-MM-dd HH:mm:ss}";
        /// <summary>
        /// Each count template takes one integer; 3 gives "사용중 : 3개".
        /// </summary>
        public static readonly string ApprovedDeviceCount = "사용중 : {0}개";
        public static readonly string WaitingDevicesCount = "승인대기 : {0}개";
        public static readonly string ServerIp = "IP : {0}";
        public static readonly string ServerPort = "Port : {0}";
        public static readonly string ServerStart = "서버 동작중";
        public static readonly string ServerStop = "서버 중지됨";
        public static readonly string AllIpMark = "*";
    }

    public static class Message
    {
        /// <summary>
        /// Takes two arguments in the same name(id) shape as the label templates.
        /// </summary>
        public static readonly string ConfirmDeleteDevice = "{0}({1})을(를) 삭제하시겠습니까?";
        public static readonly string WaitingLogin = "로그인 중입니다...";
        public static readonly string ConfirmClearLog = "로그를 모두 지우시겠습니까?";
        public static readonly string UnhandledException = "Unhandled exception";
        public static readonly string AskDeviceAuth = "기기 인증 요청이 있습니다.";
        /// <summary>
        /// The two literals are joined when the class initializes, so the message box shows them as
        /// one line of text.
        /// </summary>
        public static readonly string FailChangeSchema = "의사랑 모바일 서버 관련 테이블을 변경 하는 중에 오류가 발생하였습니다. " +
                                                        "의사랑 프로그램을 모두 종료하신 후 툴을 재 실행하여 주시기 바랍니다.";
        public static readonly string FailFillTable = "의사랑 모바일 서버 관련 데이터를 입력 하는 중에 오류가 발생하였습니다. " +
                                                     "(주)가나다소프트나 담당 영업사원에게 연락바랍니다.";
        public static readonly string SampleDocEmptyName = "이름을 입력해주세요.";
        public static readonly string SampleDocEmptyFile = "파일이 없습니다. PDF파일을 불러와주세요.";

        public static readonly string FileNotFound = "'{0}'을(를) 찾을 수 없습니다.";
        public static readonly string FailCreateThumbnail = "썸네일 파일 생성에 실패하였습니다.";
        public static readonly string SavedSuccess = "저장이 완료되었습니다.";

        public static readonly string TrayProgram = "트레이로 실행됩니다.";
        public static readonly string ConfirmClose = "프로그램을 종료하시겠습니까?";
        public static readonly string AlreadyExecuted = "프로그램이 이미 실행 중입니다.";
        public static readonly string StartServer = "의사랑 모바일 서버가 시작됐습니다!";
        public static readonly string StopServer = "의사랑 모바일 서버가 중지됐습니다.";

        /// <summary>
        /// The embedded \r\n breaks the message into two lines in a message box.
        /// </summary>
        public static readonly string FailToConnectAlromexDb = "의사랑DB 접속에 실패하였습니다.\r\n의사랑 DB Server 실행 후 재시작 해주세요.";
        public static readonly string ExpireToken = "The token is expired.";

        public static readonly string NotSameWithUBRS1 = "UBRS가 설치된 PC와 동일한PC에서 실행해주세요.";
        public static readonly string NotSameWithUBRS2 = "UBRS가 설치된 PC가 아닙니다.";
    }

    public static class Caption
    {
        public static readonly string ConfirmDeleteDevice = "기기 삭제";
        public static readonly string ConfirmDeleteSampleDoc = "양식 삭제";
        public static readonly string ConfirmDeleteLog = "로그 초기화";
    }

    public static class Title
    {
        public static readonly string OpenPdf = "PDF 파일 불러오기";
    }

    public static class UBRS
    {
        public static readonly string UBRSDir = "UBRS";
        /// <summary>
        /// Service codes used to tell the checkup and pen-chart services apart.
        /// </summary>
        public static readonly string ServiceCodeCheckup = "CHECKUPv2";
        public static readonly string ServiceCodeMPenChart = "MPenChart";
    }

    public static class CustomNames
    {
        /// <summary>
        /// These are const, so they can be used in attributes and switch cases.
        /// </summary>
        public const string ServerName = "AlromexMobileServer";
        public const string Token = "Token";
        /// <summary>
        /// Lowercase name of the authorization header.
        /// </summary>
        public const string LowerCaseAuthorization = "authorization";
        public const string HospitalId = "hospitalCode";
        public const string UserId = "uId";
        public const string DeviceId = "device_id";
        public const string ItemType = "itemType";
        public const string EncryptedAesKey = "encryptedAesKey";
    }

    /// <summary>
    /// Claim types of the tokens, named as the request bodies name them.
    /// </summary>
    public static class Claims
    {
        /// <summary>
        /// Each claim type aliases a CustomNames constant, so renaming a CustomNames value renames
        /// the claim too.
        /// </summary>
        public const string HospitalCode = CustomNames.HospitalId;
        public const string uId = CustomNames.UserId;
        public const string DeviceId = CustomNames.DeviceId;
        public const string EncryptedAesKey = CustomNames.EncryptedAesKey;
    }
}
