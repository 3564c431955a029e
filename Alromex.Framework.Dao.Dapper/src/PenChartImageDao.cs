/*
 * Reads and writes rows of the PenChartImage table through QueryFactory. Rows can be read all at
 * once, by ID, or by patient number with an optional CreatedAt range, or newest-used first. Rows
 * are also inserted, stamped with a usage time, and deleted. The patient number always goes in as
 * a named parameter, while integer IDs and the usage timestamp are formatted into the SQL text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class PenChartImageDao : IPenChartImageDao
    {
        public IEnumerable<PenChartImage> GetAll()
        {
            var query = @"SELECT * FROM PenChartImage";
            return QueryFactory.Get<PenChartImage>(query);
        }

        /// <summary>
        /// Returns null when no row has that ID, because the result comes from FirstOrDefault.
        /// </summary>
        public PenChartImage Get(int imageId)
        {
            var query = string.Format(@"
SELECT * FROM PenChartImage
WHERE ID = {0}
", imageId);
            return QueryFactory.Get<PenChartImage>(query).FirstOrDefault();
        }

        /// <summary>
        /// Returns every image of the patient rather than just one, sorted by UsedAt with the most
        /// recent first.
        /// </summary>
        public Task<IEnumerable<PenChartImage>> GetLatest(string patientNumber)
        {
            var query = @"
SELECT * FROM PenChartImage
WHERE PatientNumber = @PatientNumber
ORDER BY UsedAt DESC
";
            var param = new Dictionary<string, object>
            {
                { "@PatientNumber", patientNumber }
            };
            return QueryFactory.GetAsync<PenChartImage>(query, param);
        }

        public Task<IEnumerable<PenChartImage>> GetPenChartImages(string patientNumber, DateTime from, DateTime to)
        {

            // This dictionary is used only by the all-dates branch. The date-range branch builds
            // its own.
            var param = new Dictionary<string, object>
            {
                { "@PatientNumber", patientNumber }
            };
            
            // With no dates (both DateTime.MinValue) the date filter is dropped and every image of
            // the patient is returned.
            if (from == DateTime.MinValue && to == DateTime.MinValue)
            {
                var allDatesQuery = @"
SELECT * FROM PenChartImage
WHERE PatientNumber = @PatientNumber
";
                return QueryFactory.GetAsync<PenChartImage>(allDatesQuery, param);
            }
            
            // Extends "to" to 23:59:59 of its day so that BETWEEN, which is inclusive, covers that
            // whole day. For example, a "to" of midnight still includes images created at 18:00
            // that day. "from" is used with its own time as given.
            var endOfDay = new DateTime(to.Year, to.Month, to.Day, 23, 59, 59);
            var multipleDayParam = new Dictionary<string, object>
            {
                {"@PatientNumber", patientNumber},
                {"@From", from.ToString("yyyy-MM-dd HH:mm:ss.fff")},
                {"@To", endOfDay.ToString("yyyy-MM-dd HH:mm:ss.fff")}
            };
            
            var multipleDayQuery = @"
SELECT * FROM PenChartImage
WHERE PatientNumber = @PatientNumber
AND CreatedAt BETWEEN @From AND @To
";
            
            return QueryFactory.GetAsync<PenChartImage>(multipleDayQuery, multipleDayParam);
        }

        /// <summary>
        /// The INSERT does not select the new row's ID, so the returned int is only what
        /// QueryFactory.Execute reports. Columns not listed here, such as ID, CreatedAt and UsedAt,
        /// are left to the table.
        /// </summary>
        public int Insert(PenChartImage penChartImage)
        {
            var query = @"
INSERT INTO PenChartImage (
    PatientNumber,
    ImageHashPath,
    ImageUBRSPath,
    ThumbnailHashPath,
    ThumbnailUBRSPath,
    CreatedUserID
)
VALUES (
    @PatientNumber,
    @ImageHashPath,
    @ImageUBRSPath,
    @ThumbnailHashPath,
    @ThumbnailUBRSPath,
    @CreatedUserID
);";

            var param = new Dictionary<string, object>
            {
                { "@PatientNumber", penChartImage.PatientNumber },
                { "@ImageHashPath", penChartImage.ImageHashPath },
                { "@ImageUBRSPath", penChartImage.ImageUBRSPath },
                { "@ThumbnailHashPath", penChartImage.ThumbnailHashPath },
                { "@ThumbnailUBRSPath", penChartImage.ThumbnailUBRSPath },
                { "@CreatedUserID", penChartImage.CreatedUserID }
            };

            return QueryFactory.Execute(query, null, param);
        }

        /// <summary>
        /// Stamps the row with the current local time. GetLatest sorts on this value.
        /// </summary>
        public Task<int> UpdateUsedAt(int id)
        {
            var query = string.Format(@"
UPDATE PenChartImage
SET
    UsedAt = {0}
WHERE
    ID = {1}
", GlobalUtil.QuotedString(DateTime.Now, true), id);
            return QueryFactory.ExecuteAsync(query);
        }

        /// <summary>
        /// Removes the row with the given ID and returns the int from QueryFactory.ExecuteAsync.
        /// </summary>
        public async Task<int> Delete(int imageId)
        {
            var query = string.Format(@"
DELETE FROM
    PenChartImage
WHERE
    ID = {0}
", imageId);
            return await QueryFactory.ExecuteAsync(query);
        }
    }
}
