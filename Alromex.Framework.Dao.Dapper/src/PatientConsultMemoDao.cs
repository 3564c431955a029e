/*
 * Keeps per-patient consultation memos in PatientConsultMemo. Deleting is a soft delete that sets
 * Active to '0', and the read returns only rows whose Active is '1', so deleted memos stop
 * appearing but stay in the table. Patient number, adviser and memo text are passed as parameters,
 * while the remaining fields are formatted with QuotedString.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class PatientConsultMemoDao : IPatientConsultMemoDao
    {
        async public Task<IEnumerable<PatientConsultMemo>> GetPatientConsultMemosAsync(string cno)
        {
            return await QueryFactory.GetAsync<PatientConsultMemo>(
$@"
SELECT *
FROM PatientConsultMemo
WHERE Cno = @Cno AND Active = '1'
;
", new { Cno = cno });
        }

        /// <summary>
        /// Both Sno and Cno must match, so a memo number paired with another patient's number
        /// changes nothing.
        /// </summary>
        async public Task<int> DeleteAsync(string cno, int sno)
        {
            return await QueryFactory.ExecuteAsync(
$@"
UPDATE PatientConsultMemo
SET
    Active = '0'
WHERE Sno = {sno.QuotedString()}
AND Cno = @Cno
", null, new { Cno = cno });
        }

        async public Task<int> InsertAsync(PatientConsultMemo patientConsultMemo)
        {
            return await QueryFactory.ExecuteAsync(
$@"
INSERT INTO PatientConsultMemo (
    Cno,
    Type,
    Category,
    Adviser,
    ModifyAdviser,
    Memo,
    MemoRTF,
    Pin
)
VALUES (
@Cno,
{patientConsultMemo.Type.QuotedString()},
{patientConsultMemo.Category.QuotedString()},
@Adviser,
@Adviser,
@Memo,
@MemoRTF,
{patientConsultMemo.Pin.QuotedString()}
);", null, new { patientConsultMemo.Cno, patientConsultMemo.Adviser, patientConsultMemo.Memo, patientConsultMemo.MemoRTF });
        }

        /// <summary>
        /// Rewrites every editable column, Cno included, on the row with the given Sno; ModifyDate
        /// and ModifyTime come from the object rather than the clock, so the caller must set them.
        /// </summary>
        async public Task<int> UpdateAsync(PatientConsultMemo patientConsultMemo)
        {
            return await QueryFactory.ExecuteAsync(
$@"
UPDATE PatientConsultMemo
SET
    Cno = @Cno,
    Type = {patientConsultMemo.Type.QuotedString()},
    Category = {patientConsultMemo.Category.QuotedString()},
    Memo = @Memo,   
    MemoRTF = @MemoRTF,
    ModifyAdviser = @ModifyAdviser,
    ModifyDate = {patientConsultMemo.ModifyDate.QuotedString(false)},
    ModifyTime = {patientConsultMemo.ModifyTime.QuotedString()},
    Pin = {patientConsultMemo.Pin.QuotedString()}
WHERE
    Sno = {patientConsultMemo.Sno.QuotedString()}
", null, new { patientConsultMemo.Cno, patientConsultMemo.Memo, patientConsultMemo.MemoRTF, patientConsultMemo.ModifyAdviser });
        }
    }
}
