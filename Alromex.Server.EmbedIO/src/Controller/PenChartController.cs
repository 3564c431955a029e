/*
 * Serves the pen-chart mobile API as an EmbedIO Web API controller whose route handlers mostly
 * pass request data to one workflow object and map its results onto HTTP status codes.
 * OnBeforeHandler runs first on each request. It lets a few sign-in routes through, validates the
 * token, checks device approval and puts a reissued token in a response header. When a check fails
 * it sets a 401 status and sends an error body instead. Each handler starts by returning null when
 * the status is no longer 200. Patient-list handlers encrypt named fields with a per-client key
 * unless the caller is the admin device or has no key.
 */
using EmbedIO;
using EmbedIO.Routing;
using EmbedIO.WebApi;
using Swan;
using Swan.Formatters;
using Swan.Logging;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Alromex.Framework.Business.Common.Configuration;
using Alromex.Framework.Business.Common.DI;
using Alromex.Framework.Business.Common.Model;
using Alromex.Framework.Business.Common.Model.APIs;
using Alromex.Framework.Business.Common.Util;
using Alromex.Framework.Business.Common.Workflow.Base;
using Alromex.Framework.Common;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Util;
using Alromex.Server.EmbedIO.Etc;
using Alromex.Server.EmbedIO.Util;
using APIs = Alromex.Framework.Business.Common.Model.APIs;

namespace Alromex.Server.EmbedIO.Controller
{
    /// <summary>
    /// EmbedIO creates a controller instance for each request, so HttpContext, Response and the
    /// claims read through TokenUtil always belong to the request being handled. Every handler
    /// below follows one contract: return null if an earlier step already changed the status from
    /// 200. If the workflow result's runtime type is exactly APIs.Error, copy its errorCode into
    /// the status and still return the error object as the body.
    /// </summary>
    internal class PenChartController : WebApiController
    {
        /// <summary>
        /// Resolved from the dependency resolver when the controller is constructed. Every route
        /// handler and the device-approval check in OnBeforeHandler go through this one workflow
        /// instance.
        /// </summary>
        private readonly IPenChartWorkflow _penChartWorkflow = DependencyResolver.Get<IPenChartWorkflow>();


        #region [Use Method - EmbedIO]

        /// <summary>
        /// Builds a new SignIn from four claims of the already validated principal: hospital code,
        /// user id, device id and encrypted AES key. It then asks TokenUtil for a fresh pen-chart
        /// token. OnBeforeHandler calls it only after CheckToken has succeeded, because the claim
        /// lookups read the principal set there.
        /// </summary>
        private string GetToken()
        {
            // Token 재발행
            var signin = new SignIn()
            {
                hospitalCode = TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.HospitalCode),
                uId = TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId),
                device_id = TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.DeviceId),
                encryptedAesKey = TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.EncryptedAesKey)
            };

            var ret = TokenUtil.GetToken(ItemType.MPenChart, signin);
            // GetToken returns either a Token or an APIs.Error. Only an exact APIs.Error type
            // takes the failure branch, and anything else is cast to Token.
            if (ret.GetType() != typeof(APIs.Error))
            {
                return ((Token) ret).token;
            }

            // On failure the error's own code becomes the response status and the error is sent as
            // the body. The empty string returned below then becomes the authorization header
            // value. The changed status makes the route handler return null.
            Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            HttpContext.SendDataAsync(ret);
            return string.Empty;
        }

        /// <summary>
        /// Decides whether a path, once fully resolved, lies strictly below a base folder.
        /// DownloadFile and GetFileBase64 call it before touching the disk, so a decrypted path
        /// containing ".." cannot reach files outside the intended folder.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            // A null or empty base means the current directory. Trailing separators are trimmed
            // and exactly one is appended, so "C:\tmp" and "C:\tmp\" both give the root "C:\tmp\".
            // A sibling such as "C:\tmpx\a" then fails the prefix test.
            var root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves ".." before the comparison, so "C:\tmp\sub\..\..\x" becomes
            // "C:\x" and is rejected. The comparison ignores case. The base folder written without
            // a trailing separator, "C:\tmp", is itself rejected because it is shorter than the
            // root.
            var fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Sets the response status to 404 and builds a matching error body carrying the given
        /// message. The caller returns that body, so status and payload agree.
        /// </summary>
        private APIs.Error FileNotFoundError(string message)
        {
            Response.StatusCode = 404;

            return new APIs.Error
            {
                error = new APIs.ErrorInfo
                {
                    errorCode = 404,
                    message = message
                }
            };
        }

        /// <summary>
        /// EmbedIO runs this before every route handler of the controller. It does not stop the
        /// pipeline itself. It rejects a request by setting a non-200 status and sending an error
        /// body, and each handler then checks that status and returns null.
        /// </summary>
        protected override void OnBeforeHandler()
        {
            Response.Headers["Server"] = "AlromexMobileServer";

            // The bare root is answered by throwing a 404 exception, so it never reaches the token
            // checks below.
            if (HttpContext.RequestedPath == "/")
            {
                throw HttpException.NotFound();
            }

            // Empty entries are removed, so "/auth/me" gives ["auth","me"], "/signin/" gives
            // ["signin"] and "/device/abc/approval" gives ["device","abc","approval"].
            var paths = HttpContext.RequestedPath.Split(new[] {'/'}, StringSplitOptions.RemoveEmptyEntries);

            // Only a single-segment path skips token validation. "/hospital" and "/signin" pass
            // through with no token at all, while "/hospital/resource" has two segments and still
            // goes through every check below.
            if (paths.Length == 1)
            {
                switch (paths[0])
                {
                    case "signin":
                    case "ubsqllogin":
                    case "hospital":
                        return;
                }
            }

            // Despite its name, isExcludeToken does not skip token validation. Together with
            // isExcludeDeviceApproval it skips only the device-approval lookup, for "/auth/me" and
            // for any path whose first segment is "device". This lets a device that is not yet
            // approved read its own user info and reach the device routes, as long as its token is
            // valid.
            var isExcludeToken = paths[0] == "auth" && paths.Length > 1 && paths[1] == "me";
            var isExcludeDeviceApproval = paths[0] == "device";

            var authHeader = HttpContext.Request.Headers["Authorization"];
            
            var tokenHeader = HttpContext.Request.Headers["Token"];

            // A non-empty custom Token header takes priority. Otherwise the Authorization header
            // value is passed to CheckToken as it is, so any scheme prefix handling is left to
            // TokenUtil.
            var tokenstr = string.IsNullOrEmpty(tokenHeader) ? authHeader : tokenHeader;

            ((IHttpContextImpl) HttpContext).User = TokenUtil.CheckToken(tokenstr, out var message, out var securityToken);
            // CheckToken sets the request principal that all later claim lookups read. It reports
            // failure as a null security token plus a message, and that message becomes the 401
            // body.
            if (securityToken == null)
            {
                Response.StatusCode = 401;
                HttpContext.SendDataAsync(new APIs.Error()
                {
                    error = new APIs.ErrorInfo()
                    {
                        errorCode = 401,
                        message = message
                    }
                });
                return;
            }

            // Routes exempt from device approval still receive a reissued token in the
            // authorization response header, just as approved devices do below.
            if (isExcludeToken || isExcludeDeviceApproval)
            {
                Response.Headers["authorization"] = GetToken();
                return;
            }

            // The approval lookup blocks on the workflow task's Result, because this override is
            // synchronous. It runs before the admin-id comparison, so the lookup happens for the
            // admin device as well. Either condition being true admits the request and reissues
            // the token.
            var devId = TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.DeviceId);
            if (_penChartWorkflow.GetDeviceApproval(devId).Result.ToBoolean() || devId.Equals(Constants.AdminDeviceId))
            {
                Response.Headers["authorization"] = GetToken();
                return;
            }

            // An unapproved device gets a 401 whose message names its device id. The same id is
            // written to the error log under the WebServer source.
            Response.StatusCode = 401;
            HttpContext.SendDataAsync(new APIs.Error()
            {
                error = new APIs.ErrorInfo()
                {
                    errorCode = 401,
                    message = $"미승인 단말기 [DEVICE_ID: {devId}]"
                }
            });

            Logger.Error($"[DEVICE_ID: {devId}] 미승인 단말기가 접근하였습니다.", "WebServer");
        }

        #endregion



        #region [Authentication]

        /// <summary>
        /// One of the three token-free routes. It returns only the configured hospital name,
        /// wrapped in a HospitalResponse.
        /// </summary>
        [Route(HttpVerbs.Get, "/hospital")]
        public async Task<object> GetHospital()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            return await Task.Run(() => new HospitalResponse(Meta.Hospital.Name));
        }

        /// <summary>
        /// Reached by devices that are not yet approved, because OnBeforeHandler exempts this path
        /// from the approval check. Device id and user id both come from the validated token's
        /// claims, not from the request.
        /// </summary>
        [Route(HttpVerbs.Get, "/auth/me")]
        public async Task<object> GetLoginUserInfo()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var deviceId = TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.DeviceId);
            var user = TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId);

            object ret = await _penChartWorkflow.GetAuthMe(deviceId, user);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Returns the caller's user-id claim as a plain string, with no workflow call.
        /// </summary>
        [Route(HttpVerbs.Get, "/auth/loginid")]
        public async Task<object> GetLoginUserId()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            return await Task.Run(() => TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId));
        }

        /// <summary>
        /// Token-free sign-in. It reads a SignIn body and asks TokenUtil for a pen-chart token with
        /// the extra true flag, which the reissue in GetToken does not pass.
        /// </summary>
        [Route(HttpVerbs.Post, "/signin")]
        public async Task<object> GetAccessToken()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var user = await HttpContext.GetRequestDataAsync<SignIn>();

            var ret = TokenUtil.GetToken(ItemType.MPenChart, user, true);
            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }
            else
            {
                // These three steps run only after a token was issued, in this order. Record the
                // last-login usage entry, reload the Meta options, then store the device's
                // reported item version under its device id.
                LiveUpdateUtil.WriteUsageInformation(UsageInformationTypes.PenChartLastLogin, "");
                Meta.ReloadOptions();
                await _penChartWorkflow.UpdateDeviceInfo(user.device_id,
                    new DeviceInfo() {ItemType = ItemType.MPenChart, ItemVersion = user.item_version});
            }

            return ret;
        }

        /// <summary>
        /// Token-free admin sign-in. The ubsql secret in the body must pass Ubsql.CheckPassword
        /// before any user credentials are tried. A wrong secret gets a 401 with the WrongUBSQL
        /// message.
        /// </summary>
        [Route(HttpVerbs.Post, "/ubsqllogin")]
        public async Task<object> UbSqlLogin()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var user = await HttpContext.GetRequestDataAsync<UbSqlSignIn>();

            if (!Ubsql.CheckPassword(user.ubsql))
            {
                object error = new APIs.Error
                {
                    error = new APIs.ErrorInfo
                    {
                        errorCode = 401,
                        message = "WrongUBSQL"
                    }
                };

                Response.StatusCode = 401;
                return error;
            }

            // The SignIn is built on the server side with the admin device id, the configured
            // hospital id and an empty encrypted AES key. Only the user id and password come from
            // the body. That device id is the same constant that OnBeforeHandler admits without
            // approval and that the list routes use to skip field encryption.
            var signIn = new SignIn
            {
                device_id = Constants.AdminDeviceId,
                hospitalCode = Meta.Hospital.Id,
                uId = user.uId,
                uPassword = user.uPassword,
                encryptedAesKey = ""
            };

            var ret = TokenUtil.GetToken(ItemType.MPenChart, signIn, true);
            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Lists devices. OnBeforeHandler exempts every path starting with "device" from approval,
        /// so any valid token can reach this.
        /// </summary>
        [Route(HttpVerbs.Get, "/device")]
        public async Task<object> GetDeviceList()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.GetDevice();

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Registers a device-certification request for the caller's own device and user ids, both
        /// taken from the token. The posted DeviceRequest supplies the rest.
        /// </summary>
        [Route(HttpVerbs.Post, "/device")]
        public async Task<object> DeviceCertification()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var deviceInfo = await HttpContext.GetRequestDataAsync<DeviceRequest>();
            var devId = TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.DeviceId);
            var uId = TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId);

            object ret = await _penChartWorkflow.DeviceCertification(deviceInfo, devId, uId);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }
            else
            {
                // On success an info alert is shown on the main form. The null-conditional call
                // skips it when GetFormMain returns no form.
                ViewUtil.GetFormMain()?.ShowAlert(Constants.Message.AskDeviceAuth, View.FormAlert.EnmType.Info);
            }

            return ret;
        }

        /// <summary>
        /// Approves the device named in the route, recording the calling user's id as the approver.
        /// This path is also exempt from the approval check, so the caller's own device need not be
        /// approved.
        /// </summary>
        [Route(HttpVerbs.Put, "/device/{id}/approval")]
        public async Task<object> ApprovalDevice(string id)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var uId = TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId);

            object ret = await _penChartWorkflow.SetDeviceApproval(id, uId);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Deletes the device named in the route. Like every "device" path, it needs a valid token
        /// but no approved device.
        /// </summary>
        [Route(HttpVerbs.Delete, "/device/{id}")]
        public async Task<object> DeleteDevice(string id)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.DeleteDevice(id);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }


        #endregion


        #region [Register(예약, 접수, 수납)]

        /// <summary>
        /// Returns hospital resources as the workflow builds them; no request data or claims are
        /// passed.
        /// </summary>
        [Route(HttpVerbs.Get, "/hospital/resource")]
        public async Task<object> GetHospitalResource()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.GetHospitalResource();

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Macros are looked up for the user id in the caller's token, so each user sees only their
        /// own.
        /// </summary>
        [Route(HttpVerbs.Get, "/hospital/usermacro")]
        public async Task<object> GetUserMacro()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret =  await _penChartWorkflow.GetUserMacro(TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId));

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Returns users grouped by occupation, exactly as the workflow returns them.
        /// </summary>
        [Route(HttpVerbs.Get, "/hospital/usersbyoccupation")]
        public async Task<object> GetUsersByOccupation()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.GetUsersByOccupation();

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// The reservation spaces and categories routes pass straight through to the workflow with
        /// no parameters.
        /// </summary>
        [Route(HttpVerbs.Get, "/reservation/spaces")]
        public async Task<object> GetReservationSpaces()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.GetReservationSpaces();

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        [Route(HttpVerbs.Get, "/reservation/categories")]
        public async Task<object> GetReservationCategories()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.GetReservationCategories();

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Returns reservations between two instants given as query strings. Both bounds are
        /// required, and the response goes through the same field-encryption gate as the other
        /// patient lists.
        /// </summary>
        [Route(HttpVerbs.Get, "/reservation/infos")]
        public async Task<object> GetReservationInfos([QueryField] string fromTime, [QueryField] string toTime)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            // The pattern accepts only millisecond timestamps ending in a literal Z, such as a
            // JavaScript Date's ISO string, and any other shape throws FormatException. Because
            // the Z is matched as text, the result has Unspecified kind, which ToLocalTime treats
            // as UTC. On a server at UTC+9, 03:00 in the string becomes 12:00 local.
            var from = DateTime.ParseExact(fromTime, "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'",
                CultureInfo.InvariantCulture).ToLocalTime();

            var to = DateTime.ParseExact(toTime, "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'",
                CultureInfo.InvariantCulture).ToLocalTime();

            var reservations = await _penChartWorkflow.GetReservationInfosAsync(from, to);
            if (reservations.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) reservations).error.errorCode;
            }

            // Results go out unencrypted when the caller's device claim is the admin device id or
            // the encrypted AES key claim is empty. An Error result keeps the status set above and
            // passes through the same gate.
            if (TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.DeviceId) == Constants.AdminDeviceId ||
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.EncryptedAesKey) == string.Empty)
            {
                return reservations;
            }

            // The client's AES key travels in the token in encrypted form. DecryptWithPrivateKey
            // recovers it before EncryptObject uses it on the named fields.
            var key = EncryptionUtil.DecryptWithPrivateKey(
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.EncryptedAesKey));

            // Only the resident-number and contact fields are encrypted here. The registration,
            // search and payment lists below also include the address field.
            return EncryptionUtil.EncryptObject(reservations, new[] {"주민번호", "연락처"}, key);
        }

        /// <summary>
        /// The reservation date must be exactly yyyy-MM-dd, or ParseExact throws. Unlike the
        /// timestamp routes, it is not converted to local time, so the value keeps midnight of that
        /// date.
        /// </summary>
        [Route(HttpVerbs.Get, "/reservation/patient")]
        public async Task<object> GetReservations([QueryField] string patientId, [QueryField] string reservationDate)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var resDate = DateTime.ParseExact(reservationDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);

            object ret = await _penChartWorkflow.GetReservations(patientId, resDate);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// The route id overwrites whatever reservation_id the body carried, so the path decides
        /// which reservation is updated.
        /// </summary>
        [Route(HttpVerbs.Put, "/reservation/{reservationId}")]
        public async Task<object> ModifyReservation(int reservationId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var data = await HttpContext.GetRequestDataAsync<Reservation>();

            data.reservation_id = reservationId;

            object ret = await _penChartWorkflow.UpdateReservation(data);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Registration list for a time range. The bounds are parsed and converted to local time as
        /// in GetReservationInfos, and the response is encrypted with the address field added.
        /// </summary>
        [Route(HttpVerbs.Get, "/register")]
        public async Task<object> GetRegister([QueryField] string fromTime, [QueryField] string toTime)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var from = DateTime.ParseExact(fromTime, "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'",
                CultureInfo.InvariantCulture).ToLocalTime();

            var to = DateTime.ParseExact(toTime, "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'", CultureInfo.InvariantCulture)
                .ToLocalTime();

            var registerList = await _penChartWorkflow.GetRegistrationListAsync(from, to);
            if (registerList.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) registerList).error.errorCode;
            }

            if (TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.DeviceId) == Constants.AdminDeviceId ||
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.EncryptedAesKey) == string.Empty)
            {
                return registerList;
            }

            var key = EncryptionUtil.DecryptWithPrivateKey(
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.EncryptedAesKey));

            return EncryptionUtil.EncryptObject(registerList, new[] {"주민번호", "연락처", "주소"}, key);
        }

        /// <summary>
        /// Forwards the search text as it is. Matching patients go through the same
        /// admin-or-empty-key encryption gate.
        /// </summary>
        [Route(HttpVerbs.Get, "/register/search")]
        public async Task<object> SearchPatient([QueryField] string searchtext)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }


            var patientList = await _penChartWorkflow.SearchPatient(searchtext);
            if (patientList.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) patientList).error.errorCode;
            }

            if (TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.DeviceId) == Constants.AdminDeviceId ||
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.EncryptedAesKey) == string.Empty)
            {
                return patientList;
            }

            var key = EncryptionUtil.DecryptWithPrivateKey(
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.EncryptedAesKey));

            return EncryptionUtil.EncryptObject(patientList, new[] {"주민번호", "연락처", "주소"}, key);
        }

        /// <summary>
        /// Returns the current wait status list from the workflow.
        /// </summary>
        [Route(HttpVerbs.Get, "/register/waitstatus")]
        public async Task<object> GetWaitStatus()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.GetWaitStatus();

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Both route segments must parse as integers for EmbedIO to bind them. They identify the
        /// registration whose wait status the ReqWaitStatus body changes.
        /// </summary>
        [Route(HttpVerbs.Put, "/register/waitstatus/{routeYear}/{routeId}")]
        public async Task<object> SetWaitStatus(int routeYear, int routeId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var data = await HttpContext.GetRequestDataAsync<ReqWaitStatus>();

            object ret = await _penChartWorkflow.ModifyWaitStatus(routeYear, routeId, data);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Payment-waiting and payment-completed lists share the same timestamp parsing and
        /// three-field encryption as the registration list.
        /// </summary>
        [Route(HttpVerbs.Get, "/payment/waitinglist")]
        public async Task<object> GetWaitingList([QueryField] string fromTime, [QueryField] string toTime)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var from = DateTime.ParseExact(fromTime, "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'",
                CultureInfo.InvariantCulture).ToLocalTime();

            var to = DateTime.ParseExact(toTime, "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'", CultureInfo.InvariantCulture)
                .ToLocalTime();

            var waitingList = await _penChartWorkflow.GetPaymentWaitingList(from, to);
            if (waitingList.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) waitingList).error.errorCode;
            }

            if (TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.DeviceId) == Constants.AdminDeviceId ||
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.EncryptedAesKey) == string.Empty)
            {
                return waitingList;
            }

            var key = EncryptionUtil.DecryptWithPrivateKey(
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.EncryptedAesKey));

            return EncryptionUtil.EncryptObject(waitingList, new[] {"주민번호", "연락처", "주소"}, key);
        }

        /// <summary>
        /// Returns the payments completed in the range, passing through the same timestamp parsing
        /// and encryption gate as the waiting list.
        /// </summary>
        [Route(HttpVerbs.Get, "/payment/completionlist")]
        public async Task<object> GetCompletionList([QueryField] string fromTime, [QueryField] string toTime)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var from = DateTime.ParseExact(fromTime, "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'",
                CultureInfo.InvariantCulture).ToLocalTime();

            var to = DateTime.ParseExact(toTime, "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'", CultureInfo.InvariantCulture)
                .ToLocalTime();

            var completedList = await _penChartWorkflow.GetPaymentCompletedList(from, to);
            if (completedList.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) completedList).error.errorCode;
            }

            if (TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.DeviceId) == Constants.AdminDeviceId ||
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.EncryptedAesKey) == string.Empty)
            {
                return completedList;
            }

            var key = EncryptionUtil.DecryptWithPrivateKey(
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.EncryptedAesKey));

            return EncryptionUtil.EncryptObject(completedList, new[] {"주민번호", "연락처", "주소"}, key);
        }

        #endregion


        #region [개별문서]

        /// <summary>
        /// Streams a file to the client. The route segment is an encrypted relative path, and the
        /// decrypted value is what both folder checks judge. Any exception, whether from
        /// decryption, fetching or streaming, becomes a 500 with a generic message, and the details
        /// go to the log.
        /// </summary>
        [Route(HttpVerbs.Get, "/file/{path}")]
        public async Task<object> DownloadFile(string path)
        {
            try
            {
                if (Response.StatusCode != 200)
                {
                    return null;
                }

                // Decryption comes before everything else, and the decrypted path, not the raw
                // segment, is logged in test mode.
                var decryptPath = CryptUtil.DecryptString(path);

                if (Properties.Settings.Default.TestMode)
                {
                    LogService.Instance.Info($"[DownloadFile - 1] Path:{path}\r\nDecryptPath: {decryptPath}");
                }

                var localPath = "";
                // String.Contains here is an ordinal, case-sensitive substring test anywhere in
                // the path. For example, "Resources\logo.png" is served from under the startup
                // folder with no UBRS fetch, while "resources\logo.png" takes the temp-folder
                // branch.
                if (decryptPath.Contains("Resources"))
                {
                    localPath = Path.Combine(System.Windows.Forms.Application.StartupPath, decryptPath);
                    if (!IsInsideFolder(System.Windows.Forms.Application.StartupPath, localPath))
                    {
                        return FileNotFoundError("[Download File] Invalid path");
                    }
                }
                else
                {
                    // Other paths map under FilesTmpPath. The folder check runs before the fetch,
                    // so an escaping path never reaches UBRSUtil.
                    localPath = Path.Combine(Alromex.Framework.Common.Global.Constant.Constants.Uris.FilesTmpPath, decryptPath);
                    if (!IsInsideFolder(Alromex.Framework.Common.Global.Constant.Constants.Uris.FilesTmpPath, localPath))
                    {
                        return FileNotFoundError("[Download File] Invalid path");
                    }

                    var code = UBRSUtil.GetFile(Alromex.Framework.Common.Global.Constant.Constants.UBRS.ServiceCodeMPenChart, decryptPath, localPath);

                    if (Properties.Settings.Default.TestMode)
                    {
                        LogService.Instance.Info($"[DownloadFile - 2] localPath: {localPath}");
                    }

                    // Success needs both the UBRS success code and a file actually present at
                    // localPath. Either failure gives a 404 whose message names UBRS.
                    if (code != UBRSUtil.SuccessCode || !File.Exists(localPath))
                    {
                        Response.StatusCode = 404;

                        return new Error
                        {
                            error = new ErrorInfo
                            {
                                errorCode = 404,
                                message = "[Download File] UBRS Error"
                            }
                        };
                    }
                }

                // The content type is taken from the extension, and the file is offered as a
                // download under its own file name.
                HttpContext.Response.ContentType = EtcUtil.GetContentType(Path.GetExtension(localPath));
                HttpContext.Response.Headers["Content-Disposition"] = $"attachment; filename={Path.GetFileName(localPath)}";

                // FileShare.ReadWrite lets the file be opened while another handle has it open for
                // writing. The stream is copied into the response rather than read into memory
                // first.
                using (var fileStream = new FileStream(localPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var responseStream = HttpContext.OpenResponseStream())
                {
                    await fileStream.CopyToAsync(responseStream);
                }


                if (Properties.Settings.Default.TestMode)
                {
                    LogService.Instance.Info("[DownloadFile - end]");
                }

                // The body has already been written to the response stream, and this value only
                // signals that the handler finished.
                return true;
            }
            catch (Exception ex)
            {
                Response.StatusCode = 500;
                LogService.Instance.Error(ex);
                return Error.Failure(500, "[DownloadFile] 로그를 확인해주세요.");
            }
        }

        /// <summary>
        /// Synchronous variant that returns the file contents as a base64 string instead of
        /// streaming them. It has only the temp-folder branch: every path is fetched through
        /// UBRSUtil, and no Resources shortcut exists.
        /// </summary>
        [Route(HttpVerbs.Get, "/file/base64/{path}")]
        public object GetFileBase64(string path)
        {
            try
            {
                if (Response.StatusCode != 200)
                {
                    return null;
                }

                var decryptPath = CryptUtil.DecryptString(path);
                var localPath = Path.Combine(Alromex.Framework.Common.Global.Constant.Constants.Uris.FilesTmpPath, decryptPath);
                if (!IsInsideFolder(Alromex.Framework.Common.Global.Constant.Constants.Uris.FilesTmpPath, localPath))
                {
                    return FileNotFoundError("[DownloadFile] Invalid path");
                }

                var code = UBRSUtil.GetFile(Alromex.Framework.Common.Global.Constant.Constants.UBRS.ServiceCodeMPenChart, decryptPath, localPath);
                // Only the success code is checked here, not whether the file exists. The base64
                // conversion runs straight after the fetch.
                if (code == UBRSUtil.SuccessCode)
                {
                    return FileUtil.GetBase64String(localPath);
                }

                // The failure message includes the UBRS error text and both paths. It is logged
                // and also returned to the client as the 404 body.
                var msg = $"[DownloadFile] {UBRSUtil.GetErrorMsg(code)}\r\n{decryptPath}\r\n{localPath}";
                LogService.Instance.Error(msg);
                Response.StatusCode = 404;

                return new Error
                {
                    error = new ErrorInfo
                    {
                        errorCode = 404,
                        message = msg
                    }
                };
            }
            catch (Exception ex)
            {
                Response.StatusCode = 500;
                LogService.Instance.Error(ex);
                return Error.Failure(500, "[DownloadFile] 로그를 확인해주세요.");
            }
        }

        /// <summary>
        /// Shared list helper behind the memo, chart and consent list routes, none of which are
        /// routed here directly. The offset and limit defaults of 1 apply when a caller omits them.
        /// Any exception is written to the console and answered with status 500 and a null body.
        /// </summary>
        public async Task<object> GetDocumentList(string patientId, DocumentType documentType, int offset = 1, int limit = 1)
        {
            try
            {
                if (Response.StatusCode != 200)
                {
                    return null;
                }

                object ret = await _penChartWorkflow.GetDocumentList(patientId, documentType, offset, limit);

                if (ret.GetType() == typeof(APIs.Error))
                {
                    Response.StatusCode = ((APIs.Error) ret).error.errorCode;
                }

                if (TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.DeviceId) ==
                    Constants.AdminDeviceId ||
                    TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.EncryptedAesKey) == string.Empty)
                {
                    return ret;
                }

                var key = EncryptionUtil.DecryptWithPrivateKey(
                    TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.EncryptedAesKey));
                return EncryptionUtil.EncryptObject(ret, new[] {"주민번호", "연락처", "주소"}, key);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                Response.StatusCode = 500;
                return null;
            }
        }

        /// <summary>
        /// Shared single-document fetch for the chart and consent routes. The result passes through
        /// the same admin-or-empty-key gate and three-field encryption as the lists.
        /// </summary>
        public async Task<object> GetDocument(string patientId, int documentId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.GetDocument(patientId, documentId);
            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            if (TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.DeviceId) == Constants.AdminDeviceId ||
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.EncryptedAesKey) == string.Empty)
            {
                return ret;
            }

            var key = EncryptionUtil.DecryptWithPrivateKey(
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.EncryptedAesKey));
            return EncryptionUtil.EncryptObject(ret, new[] {"주민번호", "연락처", "주소"}, key);
        }

        /// <summary>
        /// Shared edit-mode toggle for charts and consent forms. The JSON body must contain an
        /// "editing" key. Otherwise the status becomes 400 and the BadRequest exception object is
        /// returned as the result rather than thrown.
        /// </summary>
        public async Task<object> SetDocumentEditMode(string patientId, int documentId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var requestBody = Json.Deserialize<Dictionary<string, object>>(await HttpContext.GetRequestBodyAsStringAsync());
            if (!requestBody.ContainsKey("editing"))
            {
                Response.StatusCode = 400;
                return HttpException.BadRequest();
            }

            // Convert.ToBoolean accepts a JSON true or false, and also the strings "true" and
            // "false" in any case. A value such as "yes" throws FormatException.
            var ret = await _penChartWorkflow.SetDocumentEditingMode(
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId), patientId, documentId,
                Convert.ToBoolean(requestBody["editing"]));
            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Passes the raw request stream straight to the workflow together with the caller's id and
        /// the test-mode flag. The body is not read in this method, which leaves the stream for
        /// EditDocument to consume.
        /// </summary>
        public async Task<object> DocumentEdit(string patientId, int documentId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object document = await _penChartWorkflow.EditDocument(HttpContext.Request.InputStream, patientId,
                documentId,
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId),
                Properties.Settings.Default.TestMode);
            if (document.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) document).error.errorCode;
            }

            return document;
        }

        /// <summary>
        /// The workflow deletes by document id and the caller's user id. The patient id from the
        /// route is not part of the call.
        /// </summary>
        public async Task<object> DeleteDocument(string patientId, int documentId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.DeleteDocument(documentId,
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId));

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Sends a stored document file found by its id. The workflow result is turned into a
        /// string and used as a local path, and a path with no file behind it gives a 404.
        /// </summary>
        [Route(HttpVerbs.Get, "/document/{documentId}")]
        public async Task<object> DocumentViewer(int documentId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var path = (await _penChartWorkflow.GetDocumentPath(documentId)).ToString();

            if (!File.Exists(path))
            {
                Response.StatusCode = 404;
                return new APIs.Error()
                {
                    error = new APIs.ErrorInfo()
                    {
                        errorCode = 404,
                        message = "파일을 찾을 수 없습니다."
                    }
                };
            }

            var contentType = EtcUtil.GetContentType(Path.GetExtension(path));
            // When EtcUtil knows no content type for the extension, the response is marked as an
            // attachment with the file name. Otherwise only the content type is set.
            if (string.IsNullOrEmpty(contentType))
            {
                HttpContext.Response.Headers["Content-Disposition"] =
                    $"attachment; filename={Path.GetFileName(path)}";
            }
            else
            {
                HttpContext.Response.ContentType = contentType;
            }

            // ToBase64Transform turns every 3 input bytes into 4 ASCII characters with no line
            // breaks. A 300-byte file is sent as 400 characters, and a 301-byte file as 404 with
            // padding. The body is therefore base64 text even when ContentType names the original
            // format.
            using (Stream source = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var base64Stream = new CryptoStream(source, new ToBase64Transform(), CryptoStreamMode.Read))
            using (var responseStream = HttpContext.OpenResponseStream())
            {
                await base64Stream.CopyToAsync(responseStream);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Renames a document. The body must carry "pdf_name", or the request gets a 400 in the
        /// same way as the edit-mode toggle. The value is converted with ToString and passed along
        /// with the caller's user id.
        /// </summary>
        [Route(HttpVerbs.Put, "/document/{documentId}")]
        public async Task<object> EditDocumentName(int documentId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var requestBody = Json.Deserialize<Dictionary<string, object>>(await HttpContext.GetRequestBodyAsStringAsync());
            if (!requestBody.ContainsKey("pdf_name"))
            {
                Response.StatusCode = 400;
                return HttpException.BadRequest();
            }

            var name = requestBody["pdf_name"].ToString();
            object ret = await _penChartWorkflow.EditDocumentName(documentId,
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId), name);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Memo list route. It calls the shared helper with the memo type and the default offset
        /// and limit of 1.
        /// </summary>
        [Route(HttpVerbs.Get, "/document/patient/{patientId}")]
        public async Task<object> GetDocumentList(string patientId)
        {
            return await GetDocumentList(patientId, DocumentType.메모);
        }
        #endregion


        #region [Penchart]

        /// <summary>
        /// Chart list route. Unlike the memo and consent lists, it passes the query's offset and
        /// limit through to the shared helper.
        /// </summary>
        [Route(HttpVerbs.Get, "/patient/{patientId}/penchart")]
        public async Task<object> GetChartList(string patientId, [QueryField] int offset, [QueryField] int limit)
        {
            return await GetDocumentList(patientId, DocumentType.차트, offset, limit);
        }

        [Route(HttpVerbs.Get, "/patient/{patientId}/penchart/{penchartId}")]
        public async Task<object> GetPenChart(string patientId, int penchartId)
        {
            return await GetDocument(patientId, penchartId);
        }

        /// <summary>
        /// Creates a chart from the raw request stream for the route's patient, recorded under the
        /// caller's user id. The body is read only inside the workflow.
        /// </summary>
        [Route(HttpVerbs.Post, "/patient/{patientId}/penchart")]
        public async Task<object> CreateChart(string patientId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object chart = await _penChartWorkflow.CreateChart(HttpContext.Request.InputStream,
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId), patientId);
            if (chart.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) chart).error.errorCode;
            }

            return chart;
        }

        /// <summary>
        /// This route and the edit and delete routes below only delegate to the shared document
        /// helpers with the penchart id as the document id. The helpers do their own status check.
        /// </summary>
        [Route(HttpVerbs.Put, "/patient/{patientId}/penchart/{penchartId}/mode")]
        public async Task<object> SetPenchartEditMode(string patientId, int penchartId)
        {
            return await SetDocumentEditMode(patientId, penchartId);
        }

        [Route(HttpVerbs.Put, "/patient/{patientId}/penchart/{penchartId}")]
        public async Task<object> PenchartEdit(string patientId, int penchartId)
        {
            return await DocumentEdit(patientId, penchartId);
        }

        [Route(HttpVerbs.Delete, "/patient/{patientId}/penchart/{penchartId}")]
        public async Task<object> DeletePenchart(string patientId, int penchartId)
        {
            return await DeleteDocument(patientId, penchartId);
        }

        /// <summary>
        /// Splits a chart using the raw request stream, with the test-mode flag passed through as
        /// in DocumentEdit.
        /// </summary>
        [Route(HttpVerbs.Put, "/patient/{patientId}/penchart/{penchartId}/divide")]
        public async Task<object> PenChartDivide(string patientId, int penchartId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object chart = await _penChartWorkflow.DivideDocument(HttpContext.Request.InputStream, patientId,
                penchartId,
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId),
                Properties.Settings.Default.TestMode);
            if (chart.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) chart).error.errorCode;
            }

            return chart;
        }

        #endregion


        #region [Concent Form]

        /// <summary>
        /// Consent lists reuse the shared helper with the consent type and the default offset and
        /// limit of 1.
        /// </summary>
        [Route(HttpVerbs.Get, "/patient/{patientId}/consent-form")]
        public async Task<object> GetConsentList(string patientId)
        {
            return await GetDocumentList(patientId, DocumentType.동의서);
        }

        [Route(HttpVerbs.Get, "/patient/{patientId}/consent-form/{consentId}")]
        public async Task<object> GetConsent(string patientId, int consentId)
        {
            return await GetDocument(patientId, consentId);
        }

        /// <summary>
        /// Creates a consent form from a sample document. The body must contain "sample_doc_idx";
        /// without it the request gets a 400 and the BadRequest object is returned.
        /// </summary>
        [Route(HttpVerbs.Post, "/patient/{patientId}/consent-form")]
        public async Task<object> CreateConsent(string patientId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var requestBody = Json.Deserialize<Dictionary<string, object>>(await HttpContext.GetRequestBodyAsStringAsync());
            if (!requestBody.ContainsKey("sample_doc_idx"))
            {
                Response.StatusCode = 400;
                return HttpException.BadRequest();
            }

            // Convert.ToInt32 accepts a JSON number or a numeric string: "12" gives 12. A
            // fractional value rounds to the nearest even integer, so 2.5 gives 2 and 3.5 gives 4.
            object ret = await _penChartWorkflow.CreateConsent(
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId), patientId,
                Convert.ToInt32(requestBody["sample_doc_idx"]));
            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        [Route(HttpVerbs.Put, "/patient/{patientId}/consent-form/{consentId}/mode")]
        public async Task<object> SetConsentEditMode(string patientId, int consentId)
        {
            return await SetDocumentEditMode(patientId, consentId);
        }

        [Route(HttpVerbs.Put, "/patient/{patientId}/consent-form/{consentId}")]
        public async Task<object> ConsentEdit(string patientId, int consentId)
        {
            return await DocumentEdit(patientId, consentId);
        }

        [Route(HttpVerbs.Delete, "/patient/{patientId}/consent-form/{consentId}")]
        public async Task<object> DeleteConsent(string patientId, int consentId)
        {
            return await DeleteDocument(patientId, consentId);
        }

        /// <summary>
        /// Memo routes work on patient memo records through their own workflow calls rather than
        /// the shared document helpers.
        /// </summary>
        [Route(HttpVerbs.Get, "/patient/{patientId}/memo")]
        public async Task<object> GetPatientMemos(string patientId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.GetPatientMemos(patientId);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        [Route(HttpVerbs.Post, "/patient/{patientId}/memo")]
        public async Task<object> CreatePatientMemo(string patientId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var memo = await HttpContext.GetRequestDataAsync<RequestMemo>();
            // The route's patient id overwrites any patient_idx in the body, so a memo always
            // lands on the patient named in the path.
            memo.patient_idx = patientId;

            object ret = await _penChartWorkflow.CreatePatientMemo(memo);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        [Route(HttpVerbs.Put, "/patient/{patientId}/memo/{memoId}")]
        public async Task<object> ModifyPatientMemo(string patientId, int memoId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var memo = await HttpContext.GetRequestDataAsync<RequestMemo>();
            memo.patient_idx = patientId;

            // Modification also passes the caller's user id, which creation does not.
            object ret = await _penChartWorkflow.ModifyPatientMemo(memo, memoId,
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId));

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        [Route(HttpVerbs.Delete, "/patient/{patientId}/memo/{memoId}")]
        public async Task<object> DeletePatientMemo(string patientId, int memoId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            // Deletion is keyed by the route's patient id and memo id, without the caller's user
            // id.
            object ret = await _penChartWorkflow.DeletePatientMemo(patientId, memoId);
            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Registers sample documents from the raw request stream under the caller's user id. The
        /// PUT route below calls the same workflow method with the id as an extra argument.
        /// </summary>
        [Route(HttpVerbs.Post, "/sampledoc")]
        public async Task<object> RegisterSampleDoc()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.RegisterSampleDocs(HttpContext.Request.InputStream,
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId));

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Both query values are forwarded unparsed, so filtering by search text and type happens
        /// entirely in the workflow.
        /// </summary>
        [Route(HttpVerbs.Get, "/sampledoc")]
        public async Task<object> GetSampleDocs([QueryField] string searchText, [QueryField] string type)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.GetSampleDocs(searchText, type);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        [Route(HttpVerbs.Delete, "/sampledoc/{id}")]
        public async Task<object> DeleteSampleDoc(string id)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.DeleteSampleDocs(id);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        [Route(HttpVerbs.Put, "/sampledoc/{id}")]
        public async Task<object> ModifySampleDoc(string id)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object doc = await _penChartWorkflow.RegisterSampleDocs(HttpContext.Request.InputStream,
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId), id);

            if (doc.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) doc).error.errorCode;
            }

            return doc;
        }

        /// <summary>
        /// Favorites are stored per user: the id from the caller's token and the route's sample-doc
        /// id are passed together.
        /// </summary>
        [Route(HttpVerbs.Put, "/sampledoc/{id}/favorite")]
        public async Task<object> SetFavoriteSampleDoc(int id)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.SetPenChartFavoriteSampleDoc(
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId), id);
            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Returns the favorites saved under the caller's own user id.
        /// </summary>
        [Route(HttpVerbs.Get, "/sampledoc/favorite")]
        public async Task<object> GetFavoriteSampleDocs()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.GetPenChartFavoriteSampleDoc(
                TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId));

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        #endregion


        #region [CP]

        /// <summary>
        /// Returns the history records for the route's patient as the workflow builds them.
        /// </summary>
        [Route(HttpVerbs.Get, "/patient/{patientId}/history")]
        public async Task<object> GetPatientHistory(string patientId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.GetPatientHistory(patientId);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// The timestamp is parsed as in the reservation routes: an exact millisecond pattern
        /// ending in Z, treated as UTC and moved to local time. A malformed value throws before the
        /// workflow is called.
        /// </summary>
        [Route(HttpVerbs.Get, "/patient/procedure")]
        public async Task<object> GetPatientProcedure([QueryField] string patientId, [QueryField] string jsDateTime)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var dateTime = DateTime.ParseExact(jsDateTime, "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'",
                CultureInfo.InvariantCulture).ToLocalTime();

            object ret = await _penChartWorkflow.GetProcedure(patientId, dateTime);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Same parsing as the single-procedure route, but the workflow's plural lookup is used for
        /// the same patient and instant.
        /// </summary>
        [Route(HttpVerbs.Get, "/patient/procedures")]
        public async Task<object> GetPatientProcedures([QueryField] string patientId, [QueryField] string jsDateTime)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var dateTime = DateTime.ParseExact(jsDateTime, "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'",
                CultureInfo.InvariantCulture).ToLocalTime();

            object ret = await _penChartWorkflow.GetProcedures(patientId, dateTime);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// The posted procedure is passed as deserialized, with no caller id attached.
        /// </summary>
        [Route(HttpVerbs.Post, "/procedure")]
        public async Task<object> UpdateProcedure()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var procedure = await HttpContext.GetRequestDataAsync<CpProcedure>();

            object ret = await _penChartWorkflow.UpdateProcedure(procedure);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Consult updates, unlike procedure updates, also record the caller's user id from the
        /// token.
        /// </summary>
        [Route(HttpVerbs.Post, "/procedure/consult")]
        public async Task<object> UpdateConsult()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var consult = await HttpContext.GetRequestDataAsync<CpConsult>();
            var userId = TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId);
            object ret = await _penChartWorkflow.UpdateConsult(consult, userId);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        #endregion

        #region [PenChart : Images]

        /// <summary>
        /// The image routes key on the patient number in the path and return the workflow's result
        /// unchanged.
        /// </summary>
        [Route(HttpVerbs.Get, "/patient/{patientNumber}/images/latest")]
        public async Task<object> GetLatestImages(string patientNumber)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.GetLatestPenChartImages(patientNumber);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// The page and filter query values are passed unchanged to the workflow.
        /// </summary>
        [Route(HttpVerbs.Get, "/patient/{patientNumber}/images")]
        public async Task<object> GetPenChartImages(string patientNumber, [QueryField] int page,
            [QueryField] string filter)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.GetPenChartImages(patientNumber, page, filter);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Saves an image from the raw request stream under the route's patient number and the
        /// caller's user id.
        /// </summary>
        [Route(HttpVerbs.Post, "/patient/{patientNumber}/images")]
        public async Task<object> SavePenChartImage(string patientNumber)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var userId = TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId);

            object ret = await _penChartWorkflow.SavePenChartImage(HttpContext.Request.InputStream, patientNumber,
                userId);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Updates the image's used-at record. Only the image id is passed to the workflow; the
        /// patient number serves for routing.
        /// </summary>
        [Route(HttpVerbs.Put, "/patient/{patientNumber}/images/{imageId}")]
        public async Task<object> UpdatePenChartImageUsedAt(string patientNumber, int imageId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.UpdatePenChartImageUsedAt(imageId);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Deletion likewise passes only the image id.
        /// </summary>
        [Route(HttpVerbs.Delete, "/patient/{patientNumber}/images/{imageId}")]
        public async Task<object> DeletePenChartImage(string patientNumber, int imageId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.DeletePenChartImage(imageId);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Sticker categories are fetched for the caller's user id.
        /// </summary>
        [Route(HttpVerbs.Get, "/categories")]
        public async Task<object> GetCategories()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var userId = TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId);

            object ret = await _penChartWorkflow.GetAllPenChartStickerCategories(userId);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// A body with a null or empty name ends the request with a null body while the status
        /// stays 200. No category is created.
        /// </summary>
        [Route(HttpVerbs.Post, "/categories")]
        public async Task<object> CreateCategory()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var userId = TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId);
            var category = await HttpContext.GetRequestDataAsync<StickerCategory>();
            if (string.IsNullOrEmpty(category.name))
            {
                return null;
            }

            object ret = await _penChartWorkflow.CreatePenChartStickerCategory(category.name, userId);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Same empty-name rule as creation. The whole deserialized category is passed on, so the
        /// body must also identify the category being changed.
        /// </summary>
        [Route(HttpVerbs.Put, "/categories")]
        public async Task<object> ModifyCategory()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var category = await HttpContext.GetRequestDataAsync<StickerCategory>();
            if (string.IsNullOrEmpty(category.name))
            {
                return null;
            }

            object ret = await _penChartWorkflow.ModifyPenChartStickerCategory(category);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Deletes the category whose integer id is in the route.
        /// </summary>
        [Route(HttpVerbs.Delete, "/categories/{categoryId}")]
        public async Task<object> DeleteCategory(int categoryId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.DeletePenChartStickerCategory(categoryId);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Returns the caller's most recently used stickers.
        /// </summary>
        [Route(HttpVerbs.Get, "/categories/latest")]
        public async Task<object> GetLatestStickers()
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var userId = TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId);

            object ret = await _penChartWorkflow.GetPenChartStickerLatest(userId);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// The category id stays a string here, while the POST and DELETE routes bind it as an
        /// integer.
        /// </summary>
        [Route(HttpVerbs.Get, "/categories/{categoryId}/images")]
        public async Task<object> GetCategoryStickers(string categoryId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.GetPenChartStickerInCategory(categoryId);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Saves a sticker from the raw request stream into the integer category with the caller's
        /// user id.
        /// </summary>
        [Route(HttpVerbs.Post, "/categories/{categoryId}/images")]
        public async Task<object> SavePenChartSticker(int categoryId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            var userId = TokenUtil.GetClaimIdentityByType(HttpContext, Constants.Claims.uId);

            object ret = await _penChartWorkflow.SavePenChartSticker(HttpContext.Request.InputStream, categoryId,
                userId);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Only the sticker id is passed to the workflow; the category id serves for routing.
        /// </summary>
        [Route(HttpVerbs.Delete, "/categories/{categoryId}/images/{stickerId}")]
        public async Task<object> DeletePenChartSticker(int categoryId, int stickerId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.DeletePenChartSticker(stickerId);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        /// <summary>
        /// Both ids bind as strings here, and only the sticker id goes to the workflow to update
        /// its used-at record.
        /// </summary>
        [Route(HttpVerbs.Put, "/categories/{categoryId}/images/{stickerId}")]
        public async Task<object> UpdatePenChartStickerUsedAt(string categoryId, string stickerId)
        {
            if (Response.StatusCode != 200)
            {
                return null;
            }

            object ret = await _penChartWorkflow.UpdatePenChartStickerUsedAt(stickerId);

            if (ret.GetType() == typeof(APIs.Error))
            {
                Response.StatusCode = ((APIs.Error) ret).error.errorCode;
            }

            return ret;
        }

        #endregion
    }
}
