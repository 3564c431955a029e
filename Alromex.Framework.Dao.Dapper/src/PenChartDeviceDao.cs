/*
 * Stores and loads PenChartDevice rows keyed by a string ID, with synchronous and asynchronous
 * variants. The private builders produce the SQL text for select, insert, update and delete. Both
 * the sync and async paths reuse them, so a column change there affects both. A few async methods
 * instead pass a parameter dictionary to QueryFactory, with @-named placeholders in the SQL.
 * DeviceInfo is written only by the insert builder and by UpdateDeviceInfo; the general update
 * leaves it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Dapper.ViewModel;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class PenChartDeviceDao : IPenChartDeviceDao
    {

        #region 조회

        public PenChartDevice Get(string deviceId) {
            // SingleOrDefault throws if more than one row shares the ID, whereas
            // GetPenChartDeviceAsync returns the first such row.
            return QueryFactory.Get<PenChartDevice>(GetQuery(deviceId)).SingleOrDefault();
        }

        public IEnumerable<PenChartDevice> GetAll() {
            return QueryFactory.Get<PenChartDevice>(GetAllQuery());
        }

        #endregion

        #region 저장

        public void Update(PenChartDevice penChartDevice)
        {
            var query = GetUpdateQuery(penChartDevice);
            QueryFactory.Execute(query);
        }

        public void Delete(string deviceId)
        {
            QueryFactory.Execute(GetDeleteQuery(deviceId));
        }

        #endregion
        
        #region 비동기

        public async Task<PenChartDevice> GetPenChartDeviceAsync(string deviceId) {
            var param = new Dictionary<string, object>
            {
                { "@ID", deviceId }
            };

            string query = @"
SELECT *
FROM PenChartDevice
WHERE ID = @ID
";
            // Binds the ID as @ID instead of splicing it into the text. Returns the first match,
            // or the default when no row matches.
            return (await QueryFactory.GetAsync<PenChartDevice>(query, param)).FirstOrDefault();
        }

        public async Task<IEnumerable<PenChartDevice>> GetAllPenChartDevicesAsync() {
            return await QueryFactory.GetAsync<PenChartDevice>(GetAllQuery());
        }

        public async Task<int> InsertAsync(PenChartDevice penChartDevice) {
            return await QueryFactory.ExecuteAsync(GetInsertQuery(penChartDevice));
        }

        public async Task<int> UpdateAsync(PenChartDevice penChartDevice)
        {
            var query = GetUpdateQuery(penChartDevice);
            return await QueryFactory.ExecuteAsync(query);
        }
        
        /// <summary>
        /// 장비 정보 저장
        /// </summary>
        public async Task<bool> UpdateDeviceInfo(string deviceId, string deviceInfo) {
            // Changes only DEVICEINFO. The parameterised ExecuteAsync overload yields the bool
            // returned to the caller.
            var param = new Dictionary<string, object>
            {
                { "@DEVICEINFO", deviceInfo },
                { "@ID", deviceId }
            };

            string query = @"
UPDATE PenChartDevice
SET
    DEVICEINFO = @DEVICEINFO
WHERE
    ID = @ID
";
            return await QueryFactory.ExecuteAsync(query, param);
        }

        public async Task<bool> DeleteAsync(string deviceId)
        {
            var param = new Dictionary<string, object>
            {
                { "@ID", deviceId }
            };

            string query = @"
DELETE FROM PenChartDevice
WHERE ID = @ID
";
            // Returns a bool through the parameterised overload. The sync Delete instead builds
            // its text with GetDeleteQuery and discards the result.
            return await QueryFactory.ExecuteAsync(query, param);
        }

        #endregion

        #region private

        /// <summary>
        /// Splices the quoted ID into the text; used by Get.
        /// </summary>
        private static string GetQuery(string deviceId) {
            return $@"
SELECT *
FROM PenChartDevice
WHERE ID = {GlobalUtil.QuotedString(deviceId)}
";
        }

        private static string GetAllQuery() {
            return "SELECT * FROM PenChartDevice;";
        }

        /// <summary>
        /// Builds the insert from the entity. Columns not listed, such as CreatedDateTime and
        /// ModifiedDateTime, are not set by this statement.
        /// </summary>
        private static string GetInsertQuery(PenChartDevice penChartDevice) {

            // IsApproved is written as 1 or 0. ApprovedDateTime gets the current local time when
            // the device is approved and SQL NULL otherwise, so an approved insert ignores the
            // entity's own ApprovedDateTime.
            return $@"
INSERT INTO PenChartDevice (
    ID,
    UserID,
    DeviceManufacturer,
    DeviceName,
    DeviceInfo,
    IsApproved,
    ApprovedDateTime
)
VALUES (
{GlobalUtil.QuotedString(penChartDevice.Id)},
{GlobalUtil.QuotedString(penChartDevice.UserId)},
{GlobalUtil.QuotedString(penChartDevice.DeviceManufacturer)},
{GlobalUtil.QuotedString(penChartDevice.DeviceName)},
{GlobalUtil.QuotedString(penChartDevice.DeviceInfo)},
{GlobalUtil.QuotedString(penChartDevice.IsApproved ? 1 : 0)},
{(penChartDevice.IsApproved ? GlobalUtil.QuotedString(DateTime.Now, true) : $"NULL")}
);";
        }

        /// <summary>
        /// Takes ApprovedDateTime, CreatedDateTime and ModifiedDateTime from the entity as they
        /// are, unlike the insert, which stamps DateTime.Now. ID only selects the row and is never
        /// changed.
        /// </summary>
        private static string GetUpdateQuery(PenChartDevice penChartDevice) {
            
            return $@"
UPDATE PenChartDevice
SET
    UserID = {GlobalUtil.QuotedString(penChartDevice.UserId)},
    DeviceManufacturer = {GlobalUtil.QuotedString(penChartDevice.DeviceManufacturer)},
    DeviceName = {GlobalUtil.QuotedString(penChartDevice.DeviceName)},
    IsApproved = {GlobalUtil.QuotedString(penChartDevice.IsApproved ? 1 : 0)},
    ApprovedDateTime = {GlobalUtil.QuotedString(penChartDevice.ApprovedDateTime, true)},
    CreatedDateTime = {GlobalUtil.QuotedString(penChartDevice.CreatedDateTime, true)},
    ModifiedDateTime = {GlobalUtil.QuotedString(penChartDevice.ModifiedDateTime, true)},
    ModifiedUserID = {GlobalUtil.QuotedString(penChartDevice.ModifiedUserId)}
WHERE
    ID = {GlobalUtil.QuotedString(penChartDevice.Id)};
";
        }

        private static string GetDeleteQuery(string deviceId) {
            return $@"
DELETE FROM PenChartDevice
WHERE ID = {GlobalUtil.QuotedString(deviceId)}";
        }

        #endregion
    }
}
