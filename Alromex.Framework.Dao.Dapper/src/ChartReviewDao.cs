/*
 * Manages a ChartReview table keyed by visit number and chart year. It can create the table,
 * insert a starting row for a visit, read one row back, and update the completion flag, the
 * asterisk flag or the memo. Each update also stamps LastSaveDoctorId and LastSaveDateTime. Every
 * lookup and update takes ChartYear from selectTime.Year, so it finds only a row that
 * SetChartReviewData inserted with that same year.
 */
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using System;
using System.Linq;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class ChartReviewDao : IChartReviewDao
    {
        public int CreateChartReviewTable()
        {
            // Columns left out on insert take these defaults: both flags start at 0, Memo and
            // LastSaveDoctorId at null, and LastSaveDateTime at the current date.
            var affectedRows = QueryFactory.Execute(@"
CREATE TABLE ChartReview (	
    VisitNumber				INTEGER NOT NULL DEFAULT 0,
    ChartYear				INTEGER NOT NULL DEFAULT 0,
    IsComplete				BIT NOT NULL DEFAULT 0,
    IsAsterisk				BIT NOT NULL DEFAULT 0,
	Memo					LONG VARCHAR DEFAULT NULL,
	LastSaveDoctorId		VARCHAR(10) DEFAULT NULL,
	LastSaveDateTime		DATE NOT NULL DEFAULT CURRENT DATE,
	IsOutpatient			BIT NOT NULL DEFAULT 0,
    PRIMARY KEY( VisitNumber, ChartYear )
);
");

            return affectedRows;
        }

        public int SetChartReviewData(int visitNumber, int chartYear, 환자구분 patientClass)
        {
            // Only the key and IsOutpatient are written, so the other columns take the table
            // defaults. Convert.ToInt32 turns the GetAlromexPatientClassBool result into 1 or 0
            // for the BIT column. A second call with the same visit and year collides with the
            // primary key.
            var affectedRows = QueryFactory.Execute($@"
INSERT INTO ChartReview (
    VisitNumber, 
    ChartYear, 
    IsOutpatient
)
VALUES (
    {GlobalUtil.QuotedString(visitNumber)}, 
    {GlobalUtil.QuotedString(chartYear)}, 
    {Convert.ToInt32(GlobalUtil.GetAlromexPatientClassBool(patientClass))}
);
");

            return affectedRows;
        }

        public ChartReview GetChartReviewByVisitNumber(int visitNumber, DateTime selectTime)
        {
            // SingleOrDefault returns null when no row matches. It throws only on several matches,
            // which the primary key on VisitNumber and ChartYear rules out.
            var chartReview = QueryFactory.Get<ChartReview>($@"
SELECT * FROM ChartReview 
WHERE VisitNumber = {GlobalUtil.QuotedString(visitNumber)}
AND ChartYear = {GlobalUtil.QuotedString(selectTime.Year)}
;
            ").SingleOrDefault();

            return chartReview;
        }

        public int SaveChartReviewCompleteStatus(bool isComplete, string doctorId, int visitNumber, DateTime selectTime)
        {
            // Convert.ToInt32 writes true as 1 and false as 0. DateTime.Now is read on the calling
            // machine, not on the database server.
            var affectedRows = QueryFactory.Execute($@"
UPDATE ChartReview
SET IsComplete = {Convert.ToInt32(isComplete)}
    , LastSaveDoctorId = {GlobalUtil.QuotedString(doctorId)}
    , LastSaveDateTime = {GlobalUtil.QuotedString(DateTime.Now, false)}
WHERE VisitNumber = {GlobalUtil.QuotedString(visitNumber)}
AND ChartYear = {GlobalUtil.QuotedString(selectTime.Year)}
;
            ");

            return affectedRows;
        }

        public int SaveChartReviewAsteriskStatus(bool isAsterisk, string doctorId, int visitNumber, DateTime selectTime)
        {
            var affectedRows = QueryFactory.Execute($@"
UPDATE ChartReview
SET IsAsterisk = {Convert.ToInt32(isAsterisk)}
    , LastSaveDoctorId = {GlobalUtil.QuotedString(doctorId)}
    , LastSaveDateTime = {GlobalUtil.QuotedString(DateTime.Now, false)}
WHERE VisitNumber = {GlobalUtil.QuotedString(visitNumber)}
AND ChartYear = {GlobalUtil.QuotedString(selectTime.Year)}
;
            ");

            return affectedRows;
        }

        public int SaveChartReviewMemo(string memo, string doctorId, int visitNumber, DateTime selectTime)
        {
            var affectedRows = QueryFactory.Execute($@"
UPDATE ChartReview
SET Memo = {GlobalUtil.QuotedString(memo)}
    , LastSaveDoctorId = {GlobalUtil.QuotedString(doctorId)}
    , LastSaveDateTime = {GlobalUtil.QuotedString(DateTime.Now, false)}
WHERE VisitNumber = {GlobalUtil.QuotedString(visitNumber)}
AND ChartYear = {GlobalUtil.QuotedString(selectTime.Year)}
;
            ");

            return affectedRows;
        }
    }
}
