using System;
using System.IO;
using System.Threading.Tasks;
using Alromex.Framework.Business.Common.Model.APIs;
using Alromex.Framework.Business.Common.Workflow.Base;

namespace Alromex.Framework.Business.Common.Workflow
{
    public class ConsentWorkflow : IConsentWorkflow
    {
        public Task<object> DeviceCertification(ConsentAPI.Request.Device request, string deviceId, string userId)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetPcInfos()
        {
            throw new NotImplementedException();
        }

        public Task<object> GetConsentWaitingList(int waitId)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetAllConsentWaitingLists(int offset, int limit, string searchText, string[] pcIds)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetDocument(int waitingId)
        {
            throw new NotImplementedException();
        }

        public Task<object> SaveDocument(Stream body, int waitId)
        {
            throw new NotImplementedException();
        }

        public Task<object> DeleteDocument(int waitId)
        {
            throw new NotImplementedException();
        }
    }
}
