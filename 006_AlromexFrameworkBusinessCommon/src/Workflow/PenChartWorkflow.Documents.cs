using System;
using System.IO;
using System.Threading.Tasks;
using Alromex.Framework.Business.Common.Model;
using Alromex.Framework.Business.Common.Model.APIs;
using Alromex.Framework.Business.Common.Workflow.Base;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Business.Common.Workflow
{
    public partial class PenChartWorkflow
    {
        public Task<object> GetDocumentList(string patientId, DocumentType documentType, int offset, int limit)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetDocument(string patientId, int documentId)
        {
            throw new NotImplementedException();
        }

        public Task<object> SetDocumentEditingMode(string userId, string patientId, int documentId, bool editing)
        {
            throw new NotImplementedException();
        }

        public Task<object> EditDocument(Stream body, string patientId, int documentId, string userId, bool testMode)
        {
            throw new NotImplementedException();
        }

        public Task<object> DeleteDocument(int documentId, string userId)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetDocumentPath(int documentId)
        {
            throw new NotImplementedException();
        }

        public Task<object> EditDocumentName(int documentId, string userId, string name)
        {
            throw new NotImplementedException();
        }

        public Task<object> CreateChart(Stream body, string userId, string patientId)
        {
            throw new NotImplementedException();
        }

        public Task<object> DivideDocument(Stream body, string patientId, int documentId, string userId, bool testMode)
        {
            throw new NotImplementedException();
        }

        public Task<object> CreateConsent(string userId, string patientId, int sampleDocId)
        {
            throw new NotImplementedException();
        }

        public Task<object> RegisterSampleDocs(Stream body, string userId, string id = null)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetSampleDocs(string searchText, string type)
        {
            throw new NotImplementedException();
        }

        public Task<object> DeleteSampleDocs(string id)
        {
            throw new NotImplementedException();
        }

        public Task<object> SetPenChartFavoriteSampleDoc(string userId, int sampleDocId)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetPenChartFavoriteSampleDoc(string userId)
        {
            throw new NotImplementedException();
        }
    }
}
