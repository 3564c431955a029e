using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Alromex.Framework.Business.Common.Model;
using Alromex.Framework.Business.Common.Service.Base;
using Alromex.Framework.Common.Global.CommonType;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Dao.Repository;
using DaoModel = Alromex.Framework.Dao.Model;

namespace Alromex.Framework.Business.Common.Service
{
    public class PenChartSampleDocService : IPenChartSampleDocService
    {
        private readonly IPenChartSampleDocDao penChartSampleDocDao;

        public PenChartSampleDocService(IPenChartSampleDocDao penChartSampleDocDao)
        {
            this.penChartSampleDocDao = penChartSampleDocDao;
        }

        public void DeletePenChartSampleDoc(string id)
        {
            penChartSampleDocDao.Delete(id);
        }

        /// <summary>
        /// Every sample document, newest first.
        /// </summary>
        public IEnumerable<PenChartSampleDoc> GetPenChartSampleDocs()
        {
            return penChartSampleDocDao.GetAll().Select(ToModel).OrderByDescending(doc => doc.CreatedAt).ToList();
        }

        /// <summary>
        /// Adds the document when it has no Id yet (the database gives it one), else updates it.
        /// False when no row was written (the database error is logged where it happened).
        /// </summary>
        public bool SavePenChartSampleDoc(PenChartSampleDoc doc)
        {
            var row = ToRow(doc);
            var written = 0;
            OffCallerContext(() => written = string.IsNullOrEmpty(doc.Id)
                ? penChartSampleDocDao.InsertAsync(row).GetAwaiter().GetResult()
                : penChartSampleDocDao.UpdateAsync(row).GetAwaiter().GetResult());
            return written > 0;
        }

        /// <summary>
        /// Blocks on the DAO's async writes. On a window's UI thread, where the screens call this,
        /// the DAO's awaits would resume on that same blocked thread and never finish; without the
        /// thread's context they resume on the pool. (A Task.Run would not do: waiting may run the
        /// task inline on the UI thread.)
        /// </summary>
        private static void OffCallerContext(Action write)
        {
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                write();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        public static PenChartSampleDoc ToModel(DaoModel.PenChartSampleDoc row)
        {
            if (row == null) return null;
            return new PenChartSampleDoc
            {
                Id = row.Id,
                Name = row.Name,
                Version = row.Version,
                FilePath = row.FilePath,
                PageCount = row.PageCount,
                UserId = row.UserId,
                CreatedAt = row.CreatedAt,
                UpdatedAt = row.UpdatedAt,
                ModifiedUserId = row.ModifiedUserId,
                Type = TypeValue.DocumentNameType.TryGetValue(row.Type?.ToUpper() ?? string.Empty, out var type) ? type : DocumentType.차트,
                FileInfo = row.FileInfo,
                ThumbnailPath = row.ThumbnailPath
            };
        }

        public static DaoModel.PenChartSampleDoc ToRow(PenChartSampleDoc doc)
        {
            return new DaoModel.PenChartSampleDoc
            {
                Id = doc.Id,
                Name = doc.Name,
                Version = doc.Version,
                FilePath = doc.FilePath,
                PageCount = doc.PageCount,
                UserId = doc.UserId,
                CreatedAt = doc.CreatedAt,
                UpdatedAt = doc.UpdatedAt,
                ModifiedUserId = doc.ModifiedUserId,
                Type = TypeValue.DocumentTypeName[doc.Type],
                FileInfo = doc.FileInfo,
                ThumbnailPath = doc.ThumbnailPath
            };
        }
    }
}
