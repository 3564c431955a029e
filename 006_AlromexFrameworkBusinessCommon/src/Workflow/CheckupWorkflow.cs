using System;
using System.IO;
using System.Threading.Tasks;
using Alromex.Framework.Business.Common.Model;
using Alromex.Framework.Business.Common.Model.Checkup;
using Alromex.Framework.Business.Common.Workflow.Base;

namespace Alromex.Framework.Business.Common.Workflow
{
    public class CheckupWorkflow : ICheckupWorkflow
    {
        public Task<object> GetDeviceApproval(string deviceId)
        {
            throw new NotImplementedException();
        }

        public Task UpdateDeviceInfo(string deviceId, DeviceInfo info)
        {
            throw new NotImplementedException();
        }

        public Task<object> DeviceCertification(CheckupDeviceRequest request)
        {
            throw new NotImplementedException();
        }

        public Task<object> DeleteDevice(string deviceId)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetDeviceStatus(string deviceId)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetCheckupPatientInfo(int checkupId)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetCheckupPatientInfo(CheckupPatientRequest request)
        {
            throw new NotImplementedException();
        }

        public Task<object> SaveCheckupPatientInfo(CheckupPatientPut request)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetQuestionnaires(int checkupId)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetQuestionnaire(int checkupId, int type)
        {
            throw new NotImplementedException();
        }

        public Task<object> SaveQuestionnaire(CheckupQuestionnaire entity)
        {
            throw new NotImplementedException();
        }

        public Task<object> DeleteQuestionnaires(int checkupId)
        {
            throw new NotImplementedException();
        }

        public Task<object> DeleteQuestionnaire(int id)
        {
            throw new NotImplementedException();
        }

        public Task<object> CheckPinNumber(string requestBody, string userId)
        {
            throw new NotImplementedException();
        }

        public Task<object> SavePinNumber(PinNumberRequest request, string userId)
        {
            throw new NotImplementedException();
        }

        public Task<object> DeletePinNumber(LoginCheckup request)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetOption(string userId)
        {
            throw new NotImplementedException();
        }

        public Task<object> SaveOption(string userId, SettingOption option)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetCheckups(DateTime from, DateTime to)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetCheckupConsentSamples()
        {
            throw new NotImplementedException();
        }

        public Task<object> UpdateActivatedConsentSamples(ActivatedConsentSamplePut request)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetCheckupConsent(int checkupId, int consentSampleId)
        {
            throw new NotImplementedException();
        }

        public Task<object> DeleteCheckupConsent(int checkupId, int consentSampleId)
        {
            throw new NotImplementedException();
        }

        public Task<object> SaveConsent(Stream body, int checkupId, int consentSampleId)
        {
            throw new NotImplementedException();
        }
    }
}
