/*
 * Serves the consent client's HTTP API on EmbedIO: sign-in, device certification, PC lists,
 * waiting lists, consent documents and downloads of stored form files. Every request first passes
 * OnBeforeHandler. It rejects the root path and lets the sign-in and hospital routes through. For
 * other routes it validates the bearer token and attaches its claims to the context. Except on the
 * device route, it also checks that the token's device is approved and returns a fresh token in a
 * response header. A failure there only sets status 401 and starts an error body, so each handler
 * begins by returning null when the status is no longer 200. Handlers delegate to services
 * resolved from DependencyResolver and pass the results through CheckStatusCode, which copies an
 * Error's errorCode into the HTTP status.
 */
using EmbedIO;
using EmbedIO.Routing;
using EmbedIO.WebApi;
using Newtonsoft.Json;
using Swan.Logging;
using System;
using Meta = Alromex.Framework.Business.Common.Configuration.Meta;
using Alromex.Framework.Business.Common.DI;
using Alromex.Framework.Business.Common.Model;
using ConsentAPI = Alromex.Framework.Business.Common.Model.APIs.ConsentAPI;
using Alromex.Framework.Business.Common.Service.Base;
using Alromex.Framework.Business.Common.Util;
using Alromex.Framework.Business.Common.Workflow.Base;
using Alromex.Framework.Common;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Helper;
using Alromex.Framework.Common.Global.Util;
using Alromex.Server.EmbedIO.Util;
using Alromex.Server.EmbedIO.View;
using System.IO;
using System.Threading.Tasks;

namespace Alromex.Server.EmbedIO.Controller
{
    /// <summary>
    /// The consent controller.
    /// </summary>
    internal class ConsentController : WebApiController
    {
        #region << Fields >>
        /// <summary>
        /// The PenChartDevice service.
        /// </summary>
        private readonly IPenChartDeviceService _penChartDeviceService = DependencyResolver.Get<IPenChartDeviceService>();
        /// <summary>
        /// The pc service.
        /// </summary>
        private readonly IPcService _pcService = DependencyResolver.Get<IPcService>();
        /// <summary>
        /// The login service.
        /// </summary>
        private readonly ILoginWorkflow _loginWorkflow = DependencyResolver.Get<ILoginWorkflow>();
        /// <summary>
        /// The consent service.
        /// </summary>
        private readonly IConsentWorkflow _consentWorkflow = DependencyResolver.Get<IConsentWorkflow>();
        #endregion

        #region << OnBeforeHandler >>
        /// <summary>
        /// On before handler.
        /// </summary>
        protected override void OnBeforeHandler()
        {
            // Set before any check so the header is present even on the 404 and 401 responses
            // produced below.
            Response.Headers["Server"] = "AlromexMobileServer";               // Global Header
            // Splitting "/" would give an empty array, so rejecting it here keeps paths[0] below
            // from being read on an empty path.
            if (HttpContext.RequestedPath == "/") throw HttpException.NotFound();

            // Empty entries are removed, so "/waiting/5" becomes ["waiting", "5"] and the first
            // segment is the route name rather than an empty string.
            var paths = HttpContext.RequestedPath.Split(
                "/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries
            );

            // These routes need no token; the sign-in routes are where a token is first issued.
            if (paths[0] is "signin" or "signinpc" or "hospital") return;

            // 토큰 인증 오류 시 직접 응답처리
            var claim = TokenUtil.CheckToken(
                HttpContext.Request.Headers["Authorization"],
                out var message,
                out var token
            );

            // No exception is thrown and the error body is not awaited, so routing still reaches
            // the handler, which sees status 401 and returns null instead of doing its work.
            if (claim == null || token == null)
            {
                Response.StatusCode = 401;
                HttpContext.SendDataAsync(new ConsentAPI.Response.Error
                {
                    errorCode = 401,
                    message = message,
                });
                return;
            }

            ((IHttpContextImpl)HttpContext).User = claim;
            // The device route only needs a valid token and skips the approval check, because an
            // unapproved device must be able to reach it to request certification.
            if (paths[0] == "device") return;
            // Claims are read from the User assigned just above, so this lookup must stay after
            // that assignment.
            var uId = GetTokenClaim("uId");
            var deviceId = GetTokenClaim("device_id");
            if (string.IsNullOrEmpty(uId) || string.IsNullOrEmpty(deviceId))
            {
                Response.StatusCode = 401;
                HttpContext.SendDataAsync(new ConsentAPI.Response.Error
                {
                    
                });
                return;
            }
            // A device id with no stored record is treated the same as an unapproved device and
            // falls to the else branch.
            var device = _penChartDeviceService.GetPenChartDevice(deviceId);
            if (device != null && device.IsApproved)
            {
                // A new token is issued for the same user and device on each authorized request
                // and returned in the authorization header, so the client can keep replacing its
                // stored token.
                var data = TokenUtil.GetToken(ItemType.Consent, uId, deviceId);
                if (string.IsNullOrEmpty(data))
                {
                    Response.StatusCode = 401;
                    HttpContext.SendDataAsync(new ConsentAPI.Response.Error
                    {
                        
                    });
                }
                else
                {
                    Response.Headers["authorization"] = data;
                }
            }
            else
            {
                // An unknown or unapproved device gets 401 with a message in the body, and its
                // device id is logged under the WebServer source.
                Response.StatusCode = 401;
                HttpContext.SendDataAsync(new ConsentAPI.Response.Error
                {
                    errorCode = 401,
                    message = "미승인 단말기입니다."
                });
                $"[DEVICE_ID: {deviceId}] 미승인 단말기가 접근하였습니다.".Error("WebServer");
            }
        }

        /// <summary>
        /// Gets the token claim.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>System.String.</returns>
        private string GetTokenClaim(string key) => TokenUtil.GetClaimIdentityByType(HttpContext, key);

        /// <summary>
        /// Checks the status code.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns>System.Object.</returns>
        private object CheckStatusCode(object result)
        {
            // A null result passes through unchanged and the status is left as it is.
            if (result == null) return null;
            // Only an exact Error instance sets the HTTP status, e.g. Error { errorCode = 404 }
            // gives status 404; any other object is sent as the body with the current status.
            if (result.GetType() == typeof(ConsentAPI.Response.Error))
            {
                Response.StatusCode = (result as ConsentAPI.Response.Error)!.errorCode;
            }
            return result;
        }
        #endregion

        #region << Hospital >>
        /// <summary>
        /// Reachable without a token because OnBeforeHandler returns early for "hospital"; it only
        /// reports the configured hospital name.
        /// </summary>
        [Route(HttpVerbs.Get, "/hospital")]
        public async Task<object> GetHospital()
        {
            if (Response.StatusCode != 200) return null;

            var data = await Task.Run(() =>
            {
                return new ConsentAPI.Response.Hospital()
                {
                    name = Meta.Hospital.Name
                };
            });

            return CheckStatusCode(data);
        }
        #endregion

        #region << Sign In >>
        /// <summary>
        /// Gets the access token.
        /// </summary>
        /// <returns>Task&lt;System.Object&gt;.</returns>
        [Route(HttpVerbs.Post, "/signin")]
        public async Task<object> GetAccessToken()
        {
            try
            {
                if (Response.StatusCode != 200) return null;

                var signInRequest = await HttpContext.GetRequestDataAsync<ConsentAPI.Request.SignIn>();
                // Both user id and password must be non-empty; deviceId is not checked here,
                // although it is used below for the token and the device update.
                if (string.IsNullOrEmpty(signInRequest.userId) ||
                    string.IsNullOrEmpty(signInRequest.userPassword))
                {
                    Response.StatusCode = 400;
                    return new ConsentAPI.Response.Error() { errorCode = 400, message = "" };
                }

                var result = _loginWorkflow.Login(signInRequest.userId, signInRequest.userPassword);
                // Failures map to statuses as WrongPassword 400, WrongUserId 406, LockedUser 423,
                // and anything else 500, and errorCode in the body mirrors the status.
                if (result != LoginResultTypes.Success)
                {
                    var err = new ConsentAPI.Response.Error() { message = "" };
                    switch (result)
                    {
                        case LoginResultTypes.WrongPassword:
                            Response.StatusCode = 400;
                            err.errorCode = 400;
                            break;
                        case LoginResultTypes.WrongUserId:
                            Response.StatusCode = 406;
                            err.errorCode = 406;
                            break;
                        case LoginResultTypes.LockedUser:
                            Response.StatusCode = 423;
                            err.errorCode = 423;
                            break;
                        default:
                            Response.StatusCode = 500;
                            err.errorCode = 500;
                            break;
                    }
                    return err;
                }

                // The token is bound to the user id and device id from the request, the same pair
                // that OnBeforeHandler later reads back from its claims.
                var data = TokenUtil.GetToken(ItemType.Consent, signInRequest.userId, signInRequest.deviceId);
                if (string.IsNullOrEmpty(data))
                {
                    // 토큰 생성 오류 시
                    Response.StatusCode = 500;
                    return new ConsentAPI.Response.Error();
                }

                // On success, the last-login usage entry is written and the device record gets the
                // client's item version before the raw token string is returned as the body.
                LiveUpdateUtil.WriteUsageInformation(UsageInformationTypes.ConsentLastLogin, "");
                await _penChartDeviceService.UpdateDeviceInfo(signInRequest.deviceId, new DeviceInfo
                {
                    ItemType = ItemType.Consent,
                    ItemVersion = signInRequest.itemVersion,
                });
                return data;
            }
            catch (System.Exception ex)
            {
                // Any exception, including a request body that cannot be read as SignIn, ends as a
                // 500 with an empty Error.
                LogService.Instance.Error(ex);
                Response.StatusCode = 500;
                return new ConsentAPI.Response.Error();
            }
        }

        /// <summary>
        /// Gets the access token.
        /// </summary>
        /// <returns>Task&lt;System.Object&gt;.</returns>
        [Route(HttpVerbs.Post, "/signinpc")]
        public async Task<object> GetPcAccessToken()
        {
            if (Response.StatusCode != 200) return null;

            var signInRequest = await HttpContext.GetRequestDataAsync<ConsentAPI.Request.SignIn>();
            if (string.IsNullOrEmpty(signInRequest.userId) ||
                string.IsNullOrEmpty(signInRequest.userPassword))
            {
                Response.StatusCode = 400;
                return new ConsentAPI.Response.Error() { errorCode = 400 };
            }

            // Unlike the device sign-in, every login failure returns 401 without saying which
            // check failed.
            var result = _loginWorkflow.Login(signInRequest.userId, signInRequest.userPassword);
            if (result != LoginResultTypes.Success)
            {
                Response.StatusCode = 401;
                return new ConsentAPI.Response.Error() { errorCode = 401 };
            }

            // The request's deviceId is looked up as a PC id, and only a registered PC can sign in
            // here.
            var pc = _pcService.GetPc(signInRequest.deviceId);
            if (pc == null)
            {
                Response.StatusCode = 401;
                return new ConsentAPI.Response.Error() { errorCode = 401 };
            }

            // A PC with no device record is registered already approved, so the approval check in
            // OnBeforeHandler passes on its later requests.
            if (await _penChartDeviceService.GetPenChartDeviceAsync(signInRequest.deviceId) == null)
            {
                // 단말 정보에 아이디가 없는 경우 insert로 등록 (자동 승인 상태)
                var count = await _penChartDeviceService.InsertAsync(new PenChartDevice
                {
                    Id = signInRequest.deviceId,
                    UserId = signInRequest.userId,
                    DeviceManufacturer = "NorlaDor",
                    DeviceName = signInRequest.deviceId,
                    DeviceInfo = new DeviceInfo
                    {
                        ItemType = ItemType.Consent,                        // Consent
                        LastLoginDateTime = System.DateTime.Now
                    },
                    IsApproved = true
                });
                // A negative count from the insert is treated as a failed registration and returns
                // 500 before any token is issued.
                if (count < 0)
                {
                    Response.StatusCode = 500;
                    return new ConsentAPI.Response.Error() { errorCode = 500 };
                }
            }

            var data = TokenUtil.GetToken(ItemType.Consent, signInRequest.userId, signInRequest.deviceId);
            // The device info is updated only when a token was produced; an empty token falls
            // through to the 500 below.
            if (!string.IsNullOrEmpty(data))
            {
                await _penChartDeviceService.UpdateDeviceInfo(signInRequest.deviceId, new DeviceInfo
                {
                    ItemType = ItemType.Consent,
                    ItemVersion = signInRequest.itemVersion,
                });
                return data;
            }

            //토큰 생성 오류 시
            Response.StatusCode = 500;
            return new ConsentAPI.Response.Error();
        }
        #endregion

        #region << 단말 인증 >>
        /// <summary>
        /// Certifies the device.
        /// </summary>
        /// <returns>Task&lt;System.Object&gt;.</returns>
        [Route(HttpVerbs.Post, "/device")]
        public async Task<object> DeviceCertification()
        {
            if (Response.StatusCode != 200) return null;

            var req = await HttpContext.GetRequestDataAsync<ConsentAPI.Request.Device>();
            // The device id and user id come from the token claims, not the request body, and the
            // device may still be unapproved at this point.
            var result = await _consentWorkflow.DeviceCertification(req, GetTokenClaim("device_id"), GetTokenClaim("uId"));
            // When the workflow returns a Device response whose status is Approved or Rejected,
            // the AskDeviceAuth info alert is shown on the main form if one exists.
            if (result.GetType() == typeof(ConsentAPI.Response.Device) && ((ConsentAPI.Response.Device)result).statusCode.In(DeviceStatus.Approved, DeviceStatus.Rejected))
            {
                ViewUtil.GetFormMain()?.ShowAlert(Constants.Message.AskDeviceAuth, FormAlert.EnmType.Info);
            }
            return CheckStatusCode(result);
        }
        #endregion

        #region << Pc >>
        [Route(HttpVerbs.Get, "/pc")]
        public async Task<object> GetPcs()
        {
            if (Response.StatusCode != 200) return null;
            var result = await _consentWorkflow.GetPcInfos();
            return CheckStatusCode(result);
        }

        /// <summary>
        /// The pc query value is a JSON string array, e.g. ["A","B"] gives two ids; any parse
        /// failure yields an empty array instead of an error.
        /// </summary>
        private static string[] GetPcIds(string pc)
        {
            try
            {
                return JsonConvert.DeserializeObject<string[]>(pc);
            }
            catch
            {
                return new string[0];
            }
        }
        #endregion

        #region << Consent >>
        [Route(HttpVerbs.Get, "/waiting/{waitId}")]
        public async Task<object> GetConsentWaitingList(int waitId)
        {
            if (Response.StatusCode != 200) return null;
            var result = await _consentWorkflow.GetConsentWaitingList(waitId);
            return CheckStatusCode(result);
        }

        [Route(HttpVerbs.Get, "/waiting")]
        public async Task<object> GetAllWaiting([QueryField] int offset, [QueryField] int limit, [QueryField] string searchtext, [QueryField] string pc)
        {
            if (Response.StatusCode != 200) return null;
            // offset and limit are passed as received for paging, and the PC filter is the parsed
            // id list.
            var result = await _consentWorkflow.GetAllConsentWaitingLists(offset, limit, searchtext, GetPcIds(pc));
            return CheckStatusCode(result);
        }
        #endregion

        #region << Document >>
        [Route(HttpVerbs.Get, "/document")]
        public async Task<object> GetDocument([QueryField] int waitingId)
        {
            if (Response.StatusCode != 200) return null;
            var result = await _consentWorkflow.GetDocument(waitingId);
            return CheckStatusCode(result);
        }

        [Route(HttpVerbs.Get, "/file/{path}")]
        public async Task<object> DownloadFile(string path)
        {
            try
            {
                if (Response.StatusCode != 200) return null;

                // The route segment is an encrypted path relative to the consent form folder and
                // is decrypted before use.
                var decPath = CryptUtil.DecryptString(path, false);
                var baseDir = Path.Combine(Alromex.Framework.Common.Global.Constant.Constants.Uris.FilesTmpPath, Alromex.Framework.Common.Global.Constant.Constants.Uris.MConsentForm);
                // If the decrypted value is rooted, Path.Combine returns it as is, so the
                // containment check below is what keeps the result inside baseDir.
                var filePath = Path.Combine(baseDir, decPath);
                // Rejects paths such as "..\other.pdf" that resolve outside the form folder after
                // normalization.
                if (!IsInsideFolder(baseDir, filePath))
                {
                    LogService.Instance.Error($"[전자동의서] 허용되지 않은 파일 경로입니다. (경로: {filePath})");
                    Response.StatusCode = 500;
                    return new ConsentAPI.Response.Error();
                }
                if (!File.Exists(filePath))
                {
                    LogService.Instance.Error($"[전자동의서] 파일을 찾을 수 없습니다. (경로: {filePath})");
                    Response.StatusCode = 500;
                    return new ConsentAPI.Response.Error();
                }

                // The content type comes from the file extension, and the attachment header makes
                // the client save the file under its own name.
                HttpContext.Response.ContentType = EtcUtil.GetContentType(Path.GetExtension(filePath));
                HttpContext.Response.Headers["Content-Disposition"] = $"attachment; filename={Path.GetFileName(filePath)}";
                // FileShare.ReadWrite lets the file be read while another process has it open for
                // writing.
                using var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                var stream = HttpContext.OpenResponseStream();
                await fs.CopyToAsync(stream);
                fs.Dispose();
                stream.Dispose();
                // The file bytes have already been written to the response stream, so the returned
                // value is not the body the client receives.
                return true;
            }
            catch (System.Exception ex)
            {
                LogService.Instance.Error(ex);
                Response.StatusCode = 500;
                return new ConsentAPI.Response.Error();
            }
        }

        /// <summary>
        /// Both paths are made absolute, so relative parts such as ".." are resolved before the
        /// comparison.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string path)
        {
            // A trailing separator is forced onto the base so that a base of C:\forms does not
            // match C:\forms2\a.pdf; an empty base means the current directory.
            var fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(path);
            // The comparison ignores case, so C:\Forms\a.pdf counts as inside C:\forms\.
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        [Route(HttpVerbs.Put, "/document/{waitId}")]
        public async Task<object> SaveDocument(int waitId)
        {
            if (Response.StatusCode != 200) return null;

            // The raw request body stream is handed to the workflow, which reads the document
            // content from it.
            var result = await _consentWorkflow.SaveDocument(HttpContext.Request.InputStream, waitId);
            return CheckStatusCode(result);
        }

        [Route(HttpVerbs.Delete, "/document/{waitId}")]
        public async Task<object> DeleteDocument(int waitId)
        {
            if (Response.StatusCode != 200) return null;

            var result = await _consentWorkflow.DeleteDocument(waitId);
            return CheckStatusCode(result);
        }
        #endregion
    }
}
