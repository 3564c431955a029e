/*
 * Declares the chart review store. It can create its table, fill it for a visit, and read one
 * review by visit number and time. It can also save the complete flag, the asterisk flag and the
 * memo, and each save names the doctor and answers an int.
 */
using System;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface IChartReviewDao : IDao
    {
        int CreateChartReviewTable();
        int SetChartReviewData(int visitNumber, int chartYear, 환자구분 patientClass);
        ChartReview GetChartReviewByVisitNumber(int visitNumber, DateTime selectTime);
        int SaveChartReviewCompleteStatus(bool isComplete, string doctorId, int visitNumber, DateTime selectTime);
        int SaveChartReviewAsteriskStatus(bool isAsterisk, string doctorId, int visitNumber, DateTime selectTime);
        int SaveChartReviewMemo(string memo, string doctorId, int visitNumber, DateTime selectTime);
    }
}
