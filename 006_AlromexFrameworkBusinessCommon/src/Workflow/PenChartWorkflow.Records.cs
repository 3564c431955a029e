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
        public Task<object> GetPatientMemos(string patientId)
        {
            throw new NotImplementedException();
        }

        public Task<object> CreatePatientMemo(RequestMemo memo)
        {
            throw new NotImplementedException();
        }

        public Task<object> ModifyPatientMemo(RequestMemo memo, int memoId, string userId)
        {
            throw new NotImplementedException();
        }

        public Task<object> DeletePatientMemo(string patientId, int memoId)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetPatientHistory(string patientId)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetProcedure(string patientId, DateTime jsDateTime)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetProcedures(string patientId, DateTime jsDateTime)
        {
            throw new NotImplementedException();
        }

        public Task<object> UpdateProcedure(CpProcedure procedure)
        {
            throw new NotImplementedException();
        }

        public Task<object> UpdateConsult(CpConsult consult, string userId)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetLatestPenChartImages(string patientNumber)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetPenChartImages(string patientNumber, int page, string filter)
        {
            throw new NotImplementedException();
        }

        public Task<object> SavePenChartImage(Stream body, string patientNumber, string userId)
        {
            throw new NotImplementedException();
        }

        public Task<object> UpdatePenChartImageUsedAt(int imageId)
        {
            throw new NotImplementedException();
        }

        public Task<object> DeletePenChartImage(int imageId)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetAllPenChartStickerCategories(string userId)
        {
            throw new NotImplementedException();
        }

        public Task<object> CreatePenChartStickerCategory(string name, string userId)
        {
            throw new NotImplementedException();
        }

        public Task<object> ModifyPenChartStickerCategory(StickerCategory category)
        {
            throw new NotImplementedException();
        }

        public Task<object> DeletePenChartStickerCategory(int categoryId)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetPenChartStickerLatest(string userId)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetPenChartStickerInCategory(string categoryId)
        {
            throw new NotImplementedException();
        }

        public Task<object> SavePenChartSticker(Stream body, int categoryId, string userId)
        {
            throw new NotImplementedException();
        }

        public Task<object> DeletePenChartSticker(int stickerId)
        {
            throw new NotImplementedException();
        }

        public Task<object> UpdatePenChartStickerUsedAt(string stickerId)
        {
            throw new NotImplementedException();
        }
    }
}
