/*
 * Serves the checkup mobile API over EmbedIO: OnBeforeHandler authenticates every request other
 * than /signin, and each route handler then hands the work to the injected ICheckupWorkflow.
 * OnBeforeHandler takes a token from the Token or Authorization header and validates it. For paths
 * other than /device it also requires the device to be approved, and on success it puts a renewed
 * token in the authorization response header. When it rejects a request it sets a non-200 status
 * and writes an error body instead of throwing, so each handler first returns default when
 * Response.StatusCode is not 200. Handlers turn an Error result from the workflow into its
 * errorCode as the HTTP status.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using EmbedIO;
using EmbedIO.Routing;
using EmbedIO.WebApi;
using Swan;
using Alromex.Framework.Business.Common.DI;
using Alromex.Framework.Business.Common.Model;
using Alromex.Framework.Business.Common.Model.APIs;
using Alromex.Framework.Business.Common.Model.Checkup;
using Alromex.Framework.Business.Common.Util;
using Alromex.Framework.Business.Common.Workflow.Base;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Helper;
using Alromex.Framework.Common.Global.Util;
using Alromex.Server.EmbedIO.Properties;
using Alromex.Server.EmbedIO.Util;
using GlobalConstants = Alromex.Framework.Common.Global.Constant.Constants;
using LogService = Alromex.Framework.Common.LogService;
using Path = System.IO.Path;
using CryptUtil = Alromex.Framework.Common.Global.Util.CryptUtil;
using LiveUpdateUtil = Alromex.Framework.Common.Global.Util.LiveUpdateUtil;
using ObjectHelper = Alromex.Framework.Common.Global.Helper.ObjectHelper;

namespace Alromex.Server.EmbedIO.Controller
{
  class CheckupController : WebApiController
  {
    /// <summary>
    /// Resolved once per controller instance from the DI container; every route below delegates its
    /// data work to this workflow.
    /// </summary>
    readonly ICheckupWorkflow _checkupWorkflow = DependencyResolver.Get<ICheckupWorkflow>();
    /// <summary>
    /// Runs before the matched route handler. Rejections after token parsing set
    /// Response.StatusCode and send an error body rather than throwing, which is why every handler
    /// checks for a non-200 status before doing anything.
    /// </summary>
    protected override void OnBeforeHandler()
    {
      Response.Headers["Server"] = "AlromexMobileServer";

      #region Check requestedPath 

      // The bare root has no route in this controller and is answered with 404 before any token
      // check.
      if (HttpContext.RequestedPath == "/")
        throw HttpException.NotFound();

      // Only the first path segment decides the auth mode, e.g. "/device/status" splits to
      // ["device","status"] and so takes the device-check path below.
      var paths = HttpContext.RequestedPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
      // Sign-in is how a client obtains its first token, so it must pass without one.
      if (paths[0] == "signin")
        return;

      // Under /device the token alone is enough, because these routes are used to register or
      // inspect a device before it has been approved.
      var isDeviceCheck = paths[0] == "device";

      #endregion

      var authHeader = HttpContext.Request.Headers["Authorization"];
      var tokenHeader = HttpContext.Request.Headers["Token"];
      // A non-empty Token header wins; Authorization is used only when Token is missing or empty.
      var token = string.IsNullOrEmpty(tokenHeader) ? authHeader : tokenHeader;
      if (string.IsNullOrEmpty(token))
      {
        throw HttpException.BadRequest("Token is Empty.");
      }

      ((IHttpContextImpl)HttpContext).User = TokenUtil.CheckToken(token, out var message, out var securityToken);
      // A null security token means validation failed; the message from CheckToken becomes the
      // body of the 401 response.
      if (securityToken == null)
      {
        Response.StatusCode = 401;
        HttpContext.SendDataAsync(new Error()
        {
          error = new ErrorInfo()
          {
            errorCode = 401,
            message = message
          }
        });
        return;
      }

      // Device routes get a renewed token without the approval lookup below.
      if (isDeviceCheck)
      {
        Response.Headers["authorization"] = GetToken();
        return;
      }

      // The device_id claim comes from the token just validated, so the approval is looked up for
      // the device the token was issued to.
      var deviceid = TokenUtil.GetClaimIdentityByType(HttpContext, "device_id");
      // The workflow call is awaited synchronously through .Result, because this override is not
      // async.
      if (_checkupWorkflow.GetDeviceApproval(deviceid).Result.ToBoolean())
      {
        Response.Headers["authorization"] = GetToken();
      }
      else
      {
        // An unapproved device gets a 401 with its device id in the message, and the attempt is
        // logged to the WebServer log.
        Response.StatusCode = 401;
        HttpContext.SendDataAsync(new Error()
        {
          error = new ErrorInfo()
          {
            errorCode = 401,
            message = $"미승인 단말기 [DEVICE_ID: {deviceid}]"
          }
        });
        Swan.Logging.Logger.Error($"[DEVICE_ID: {deviceid}] 미승인 단말기가 접근하였습니다.", "WebServer");
      }
    }

    /// <summary>
    /// Issues a fresh token for the current caller from the uId and device_id claims, with an empty
    /// hospital code. If TokenUtil returns an Error, its errorCode becomes the response status, the
    /// error is sent as the body, and an empty string is returned, so the authorization header ends
    /// up empty and the handler skips on the non-200 status.
    /// </summary>
    string GetToken()
    {
      SignIn model = new SignIn()
      {
        hospitalCode = string.Empty,
        uId = TokenUtil.GetClaimIdentityByType(HttpContext, "uId"),
        device_id = TokenUtil.GetClaimIdentityByType(HttpContext, "device_id"),
      };

      object ret = TokenUtil.GetToken(ItemType.Checkup, model, false);
      if (ret.GetType() != typeof(Error))
        return ((Token)ret).token;

      Response.StatusCode = ((Error)ret).error.errorCode;
      HttpContext.SendDataAsync(ret);
      return string.Empty;
    }

    #region Auth

    [Route(HttpVerbs.Post, "/signin")]
    public async Task<object> GetAccessToken()
    {
      // OnBeforeHandler skips /signin, so this check only trips if something else already set a
      // non-200 status.
      if (Response.StatusCode != 200)
        return default;

      var reqLoginCheckup = await HttpContext.GetRequestDataAsync<LoginCheckup>();

      // All three credentials are required; if any is null or empty the request is answered with
      // 400 and the BadRequest exception object is returned as data rather than thrown.
      if (string.IsNullOrEmpty(reqLoginCheckup.UserId) ||
          string.IsNullOrEmpty(reqLoginCheckup.UserPassword) ||
          string.IsNullOrEmpty(reqLoginCheckup.DeviceId))
      {
        Response.StatusCode = 400;
        return HttpException.BadRequest();
      }

      SignIn model = new SignIn()
      {
        hospitalCode = "",
        uId = reqLoginCheckup.UserId,
        uPassword = reqLoginCheckup.UserPassword,
        device_id = reqLoginCheckup.DeviceId
      };

      // Unlike GetToken above, this call passes the user's password and uses the default for the
      // remaining parameter.
      object ret = TokenUtil.GetToken(ItemType.Checkup, model);
      // A failed sign-in reports the error's own code as the HTTP status and skips the usage and
      // device-info updates.
      if (ret.GetType() == typeof(Error))
      {
        Response.StatusCode = ((Error)ret).error.errorCode;
      }
      else
      {
        // Only a successful login records the last-login usage entry and stores the client's app
        // version against its device id.
        LiveUpdateUtil.WriteUsageInformation(UsageInformationTypes.CheckupLastLogin);
        await _checkupWorkflow.UpdateDeviceInfo(model.device_id,
          new DeviceInfo()
          {
            ItemType = ItemType.Checkup,
            ItemVersion = reqLoginCheckup.ItemVersion
          });
      }

      return ret;
    }
    #endregion

    #region Device

    [Route(HttpVerbs.Post, "/device")]
    public async Task<object> DeviceCertification()
    {
      try
      {
        // The guard is inside the try, so an exception during body parsing or certification is
        // logged and returned as a 500-coded Error object.
        if (Response.StatusCode != 200)
          return default;

        var certificationDevice = await HttpContext.GetRequestDataAsync<CheckupDeviceRequest>();
        var device_id = TokenUtil.GetClaimIdentityByType(HttpContext, "device_id");
        var id = TokenUtil.GetClaimIdentityByType(HttpContext, "uId");
        // Device id, user id, manufacturer and name must all be present; if any is missing or
        // empty the request is answered with 400.
        if (string.IsNullOrEmpty(certificationDevice.DeviceId) ||
            string.IsNullOrEmpty(certificationDevice.UserId) ||
            string.IsNullOrEmpty(certificationDevice.DeviceManufacturer) ||
            string.IsNullOrEmpty(certificationDevice.DeviceName))
        {
          Response.StatusCode = 400;
          return HttpException.BadRequest();
        }

        // The body must describe the same device and user as the token's claims, so a token can
        // only certify its own device under its own user id.
        if (certificationDevice.DeviceId != device_id ||
            certificationDevice.UserId != id)
        {
          Response.StatusCode = 400;
          return HttpException.BadRequest();
        }

        var ret = await _checkupWorkflow.DeviceCertification(certificationDevice);
        if (ret.GetType() == typeof(Error))
        {
          Response.StatusCode = ((Error)ret).error.errorCode;
        }
        else
        {
          // On success the main server window, if it exists, shows an info alert; the
          // null-conditional call skips it when no form is present.
          ViewUtil.GetFormMain()?.ShowAlert(Constants.Message.AskDeviceAuth,
            View.FormAlert.EnmType.Info);
        }
        return ret;
      }
      catch (Exception ex)
      {
        LogService.Instance.Error(ex);
        return new Error()
        {
          error = new ErrorInfo()
          {
            errorCode = 500,
            message = "Internal Server Error"
          }
        };
      }
    }

    [Route(HttpVerbs.Delete, "/device/{id}")]
    public async Task<object> DeleteDevice(string id)
    {
      if (Response.StatusCode != 200)
        return default;

      // The device id comes from the route segment and is passed to the workflow as given.
      var ret = await _checkupWorkflow.DeleteDevice(id);
      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }

    [Route(HttpVerbs.Get, "/device/status")]
    public async Task<object> GetDeviceStatus()
    {
      if (Response.StatusCode != 200)
        return default;

      // Status is looked up for the device named in the token, not for anything in the request.
      var ret = await _checkupWorkflow.GetDeviceStatus(TokenUtil.GetClaimIdentityByType(HttpContext, "device_id"));
      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      else if (ret.GetType() == typeof(CheckupAuthMe))
      {
        // A status of Waiting or RequestCompleted raises the same main-window alert as a new
        // certification request; other statuses return without one.
        if (((CheckupAuthMe)ret).StatusCode.In((int)DeviceStatus.Waiting, (int)DeviceStatus.RequestCompleted))
        {
          ViewUtil.GetFormMain()?.ShowAlert(Constants.Message.AskDeviceAuth, View.FormAlert.EnmType.Info);
        }
      }

      return ret;
    }
    #endregion

    #region Patient
    [Route(HttpVerbs.Get, "/patient/info/{checkupId}")]
    public async Task<object> GetCheckupPatientInfo(int checkupId)
    {
      if (Response.StatusCode != 200)
        return default;

      // A null workflow result is passed back as default, leaving the 200 status untouched.
      var ret = await _checkupWorkflow.GetCheckupPatientInfo(checkupId);
      if (ret == null)
        return default;

      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }

    [Route(HttpVerbs.Post, "/patient/info")]
    public async Task<object> GetCheckupPatientInfo()
    {
      if (Response.StatusCode != 200)
        return default;

      var reqPatientnfo = await HttpContext.GetRequestDataAsync<CheckupPatientRequest>();
      // The registration number is the only field required before the lookup; an empty or missing
      // value is answered with 400.
      if (string.IsNullOrEmpty(reqPatientnfo.RegistrationNumber))
      {
        Response.StatusCode = 400;
        return HttpException.BadRequest();
      }

      var ret = await _checkupWorkflow.GetCheckupPatientInfo(reqPatientnfo);
      if (ret == null)
        return default;

      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }

    [Route(HttpVerbs.Put, "/patient/info")]
    public async Task<object> SaveCheckupPatientInfo()
    {
      if (Response.StatusCode != 200)
        return default;

      var reqPatientnfo = await HttpContext.GetRequestDataAsync<CheckupPatientPut>();
      // Only the listed checkup status codes are accepted; any other value, e.g. 50, is answered
      // with 400 before the workflow is called.
      if (!ObjectHelper.In(reqPatientnfo.CheckupStatusCode, 44, 45, 46, 47, 48, 49, 202, 211, 212, 213))
      {
        Response.StatusCode = 400;
        return HttpException.BadRequest();
      }
      // The notice reception type is likewise limited to its own list of codes, and is checked
      // only after the status code passes.
      if (!ObjectHelper.In(reqPatientnfo.NoticeReceptionTypeCode, 182, 183, 184, 204, 214))
      {
        Response.StatusCode = 400;
        return HttpException.BadRequest();
      }
      var ret = await _checkupWorkflow.SaveCheckupPatientInfo(reqPatientnfo);
      if (ret == null)
        return default;

      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }
    #endregion

    #region Questionnaires

    [Route(HttpVerbs.Get, "/questionnaires/{checkupId}")]
    public async Task<object> GetQuestionnaires(int checkupId)
    {
      if (Response.StatusCode != 200)
        return default;

      var ret = await _checkupWorkflow.GetQuestionnaires(checkupId);
      if (ret == null)
        return default;

      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }

    [Route(HttpVerbs.Get, "/questionnaire/{checkupId}/type/{type}")]
    public async Task<object> GetQuestionnaire(int checkupId, int type)
    {
      if (Response.StatusCode != 200)
        return default;

      var ret = await _checkupWorkflow.GetQuestionnaire(checkupId, type);
      if (ret == null)
        return default;

      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }


    [Route(HttpVerbs.Put, "/questionnaire")]
    public async Task<object> SaveQuestionnaire()
    {
      if (Response.StatusCode != 200)
        return default;

      var entity = await HttpContext.GetRequestDataAsync<CheckupQuestionnaire>();
      // A questionnaire is rejected with 400 if it lacks a patient number or text, has a
      // non-positive checkup id, a year before 2023 or a default date, or a type that is None or
      // not a defined member of QuestionnaireType.
      if (string.IsNullOrEmpty(entity.PatientNumber) ||
          entity.CheckupID <= 0 ||
          entity.CheckupYear < 2023 ||
          entity.CheckupDate == default ||
          entity.QuestionnaireType == QuestionnaireType.None ||
          !Enum.IsDefined(typeof(QuestionnaireType), entity.QuestionnaireType) ||
          string.IsNullOrEmpty(entity.Questionnaire))
      {
        Response.StatusCode = 400;
        return HttpException.BadRequest();
      }

      var ret = await _checkupWorkflow.SaveQuestionnaire(entity);
      if (ret == null)
        return default;

      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }

    [Route(HttpVerbs.Put, "/questionnaires")]
    public async Task<object> SaveQuestionnaires()
    {
      if (Response.StatusCode != 200)
        return default;

      var entities = await HttpContext.GetRequestDataAsync<List<CheckupQuestionnaire>>();
      // Entries are validated and saved one by one in list order, so a bad third entry returns 400
      // after the first two have already been saved.
      foreach (var entity in entities)
      {
        if (string.IsNullOrEmpty(entity.PatientNumber) ||
            entity.CheckupID <= 0 ||
            entity.CheckupYear < 2023 || entity.CheckupYear > 2100 ||
            entity.CheckupDate == default ||
            entity.QuestionnaireType == QuestionnaireType.None ||
            !Enum.IsDefined(typeof(QuestionnaireType), entity.QuestionnaireType) ||
            string.IsNullOrEmpty(entity.Questionnaire))
        {
          Response.StatusCode = 400;
          return HttpException.BadRequest();
        }

        var ret = await _checkupWorkflow.SaveQuestionnaire(entity);
        // The braced block below runs only when the save returned an Error, which stops the loop
        // and returns that error with its code as status.
        if (ret.GetType() != typeof(Error)) continue;
        {
          Response.StatusCode = ((Error)ret).error.errorCode;
          return ret;
        }
      }
      // Reached when every entry was saved, or when the list was empty.
      return true;
    }

    [Route(HttpVerbs.Delete, "/questionnaires/{checkupId}")]
    public async Task<object> DeleteQuestionnaires(int checkupId)
    {
      if (Response.StatusCode != 200)
        return default;

      var ret = await _checkupWorkflow.DeleteQuestionnaires(checkupId);
      if (ret == null)
        return default;

      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }

    [Route(HttpVerbs.Delete, "/questionnaire/{id}")]
    public async Task<object> DeleteQuestionnaire(int id)
    {
      if (Response.StatusCode != 200)
        return default;

      var ret = await _checkupWorkflow.DeleteQuestionnaire(id);
      if (ret == null)
        return default;

      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }
    #endregion

    #region Setting
    [Route(HttpVerbs.Post, "/setting/status")]
    public async Task<object> CheckPinNumber()
    {
      if (Response.StatusCode != 200)
        return default;

      var id = TokenUtil.GetClaimIdentityByType(HttpContext, "uId");
      // The raw request body is passed on as a string, together with the caller's uId claim, and
      // the workflow interprets it.
      var ret = await _checkupWorkflow.CheckPinNumber(await HttpContext.GetRequestBodyAsStringAsync(), id);
      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }

    [Route(HttpVerbs.Put, "/setting/status")]
    public async Task<object> SavePinNumber()
    {
      if (Response.StatusCode != 200)
        return default;

      var entity = await HttpContext.GetRequestDataAsync<PinNumberRequest>();
      var id = TokenUtil.GetClaimIdentityByType(HttpContext, "uId");
      var ret = await _checkupWorkflow.SavePinNumber(entity, id);
      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }

    [Route(HttpVerbs.Delete, "/setting/status")]
    public async Task<object> DeletePinNumber()
    {
      if (Response.StatusCode != 200)
        return default;

      // The body is read as sign-in credentials, and no token claim is added to the call.
      var entity = await HttpContext.GetRequestDataAsync<LoginCheckup>();
      var ret = await _checkupWorkflow.DeletePinNumber(entity);
      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }

    [Route(HttpVerbs.Get, "/setting/option")]
    public async Task<object> GetOption()
    {
      if (Response.StatusCode != 200)
        return default;

      var id = TokenUtil.GetClaimIdentityByType(HttpContext, "uId");
      // Options are read for the user in the token's uId claim.
      var ret = await _checkupWorkflow.GetOption(id);
      if (ret == null)
        return default;

      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }

    [Route(HttpVerbs.Put, "/setting/option")]
    public async Task<object> SaveOption()
    {
      if (Response.StatusCode != 200)
        return default;

      var entity = await HttpContext.GetRequestDataAsync<SettingOption>();
      var id = TokenUtil.GetClaimIdentityByType(HttpContext, "uId");
      // The caller's uId is taken from the token, not from the body.
      var ret = await _checkupWorkflow.SaveOption(id, entity);
      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }

    #endregion

    #region Checkup

    [Route(HttpVerbs.Get, "/checkups")]
    public async Task<object> GetCheckups(
      [QueryField] string from,
      [QueryField] string to)
    {
      if (Response.StatusCode != 200)
        return default;

      // Both dates must match yyyy-MM-dd exactly under the invariant culture, e.g. "2024-01-05"
      // parses but "2024-1-5" or a missing parameter gives 400.
      if (!DateTime.TryParseExact(from, "yyyy'-'MM'-'dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var fromDate) ||
          !DateTime.TryParseExact(to, "yyyy'-'MM'-'dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var toDate))
      {
        Response.StatusCode = 400;
        return HttpException.BadRequest();
      }
      // The range is passed on without checking that from is not after to.
      var ret = await _checkupWorkflow.GetCheckups(fromDate, toDate);
      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }


    #endregion

    #region Checkup Consent

    [Route(HttpVerbs.Get, "/consent/samples")]
    public async Task<object> GetAllConsents()
    {
      if (Response.StatusCode != 200)
        return default;

      var ret = await _checkupWorkflow.GetCheckupConsentSamples();
      if (ret == null)
        return default;

      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }

    [Route(HttpVerbs.Put, "/consent/samples/activate")]
    public async Task<object> UpdateActivatedConsentSamples()
    {
      if (Response.StatusCode != 200)
        return default;

      // The request body is parsed and passed straight to the workflow, with no field checks here.
      var ret = await _checkupWorkflow.UpdateActivatedConsentSamples(
        await HttpContext.GetRequestDataAsync<ActivatedConsentSamplePut>());
      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }

    [Route(HttpVerbs.Get, "/consent/{checkupId}/{consentSampleId}")]
    public async Task<object> GetConsent(int checkupId, int consentSampleId)
    {
      if (Response.StatusCode != 200)
        return default;

      var ret = await _checkupWorkflow.GetCheckupConsent(checkupId, consentSampleId);
      if (ret == null)
        return default;

      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }

    [Route(HttpVerbs.Delete, "/consent/{checkupId}/{consentSampleId}")]
    public async Task<object> DeleteConsent(int checkupId, int consentSampleId)
    {
      if (Response.StatusCode != 200)
        return default;

      var ret = await _checkupWorkflow.DeleteCheckupConsent(checkupId, consentSampleId);
      if (ret == null)
        return default;

      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }

    [Route(HttpVerbs.Post, "/consent/{checkupId}/{consentSampleId}")]
    public async Task<object> SaveConsent(int checkupId, int consentSampleId)
    {
      if (Response.StatusCode != 200)
        return default;

      // The raw request input stream is given to the workflow, which reads the consent content
      // from it.
      var ret = await _checkupWorkflow.SaveConsent(HttpContext.Request.InputStream, checkupId, consentSampleId);
      if (ret.GetType() == typeof(Error))
        Response.StatusCode = ((Error)ret).error.errorCode;
      return ret;
    }

    #endregion

    #region File

    /// <summary>
    /// The route segment holds an encrypted path relative to the temporary files folder. The file
    /// is fetched into that folder through UBRSUtil and then streamed to the client as an
    /// attachment.
    /// </summary>
    [Route(HttpVerbs.Get, "/file/{path}")]
    public async Task<object> DownloadFile(string path)
    {
      try
      {
        if (Response.StatusCode != 200)
          return default;

        // The decrypted value is used both as the remote file path and, joined to FilesTmpPath, as
        // the local target path.
        var filePath = CryptUtil.DecryptString(path);
        if (Settings.Default.TestMode)
          LogService.Instance.Info($"[DownloadFile - 1] Path:{path}\r\nDecryptPath: {filePath}");
        var localPath = Path.Combine(GlobalConstants.Uris.FilesTmpPath, filePath);
        var getFileResult = UBRSUtil.GetFile(Constants.UBRS.ServiceCodeCheckup, filePath, localPath);
        if (Settings.Default.TestMode)
          LogService.Instance.Info($"[DownloadFile - 2] localPath: {localPath}");
        // Any result other than UBRSUtil.SuccessCode is reported as 404, with details left to the
        // log.
        if (getFileResult != UBRSUtil.SuccessCode)
        {
          Response.StatusCode = 404;
          return new Error()
          {
            error = new ErrorInfo
            {
              errorCode = 404,
              message = "[UBRS Error] 로그를 확인해주세요."
            }
          };
        }

        // The content type is chosen from the file extension and the saved file name is offered as
        // the download name.
        HttpContext.Response.ContentType = EtcUtil.GetContentType(Path.GetExtension(localPath));
        HttpContext.Response.Headers["Content-Disposition"] = $@"attachment; filename={Path.GetFileName(localPath)}";

        // FileShare.ReadWrite lets the file be opened even if another handle still has it open for
        // writing.
        using (var fileStream = new FileStream(localPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
          var stream = HttpContext.OpenResponseStream();
          // The whole file is copied into the response stream, and the handler then returns true.
          await fileStream.CopyToAsync(stream);
          fileStream.Dispose();
          stream.Dispose();
        }
        if (Settings.Default.TestMode)
          LogService.Instance.Info("[DownloadFile - end]");
        return true;
      }
      catch (Exception ex)
      {
        // Any exception, including a failed decrypt or a missing file, is logged and answered with
        // status 500 and an Error body.
        Response.StatusCode = 500;
        LogService.Instance.Error(ex);
        return Error.Failure(500, "[DownloadFile] 로그를 확인해주세요.");
      }
    }
    #endregion
  }
}
