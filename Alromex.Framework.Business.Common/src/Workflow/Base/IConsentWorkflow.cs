using System.IO;
using System.Threading.Tasks;
using Alromex.Framework.Business.Common.Model.APIs;

namespace Alromex.Framework.Business.Common.Workflow.Base
{
    /// <summary>
    /// The consent API (/api/consent/). Each method answers its result, or a
    /// ConsentAPI.Response.Error whose errorCode is the HTTP status.
    /// </summary>
    public interface IConsentWorkflow
    {
        Task<object> DeviceCertification(ConsentAPI.Request.Device request, string deviceId, string userId);
        Task<object> GetPcInfos();
        Task<object> GetConsentWaitingList(int waitId);
        Task<object> GetAllConsentWaitingLists(int offset, int limit, string searchText, string[] pcIds);
        Task<object> GetDocument(int waitingId);
        Task<object> SaveDocument(Stream body, int waitId);
        Task<object> DeleteDocument(int waitId);
    }
}
