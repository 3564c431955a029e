/*
 * Reads and writes rows of per-year TRETC tables named from TRETC, GlobalUtil's patient-class
 * string and the year, with each row keyed by WNO and ONO. Reads return every column plus the year
 * and a class flag (0 for 입원, 1 otherwise) as YEAR and PATIENTCLASS. Writes take the table from
 * the entity's PatientClass and Year.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class TrEtcDao : ITrEtcDao
    {
        #region SQL Fragment

        /// <summary>
        /// Used only by Insert, whose VALUES list must keep this exact order.
        /// </summary>
        private const string Columns = @"
    WNO, ONO, MRES, ISUBLAB, SRES1, SRES2, CRES
";

        #endregion

        public IEnumerable<TrEtc> GetTrEtcs(환자구분 patientClass, int year)
        {
            return QueryFactory.Get<TrEtc>($@"
SELECT {year} AS YEAR, {(patientClass == 환자구분.입원 ? 0 : 1)} AS PATIENTCLASS, *
FROM TRETC{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
ORDER BY WNO, ONO
;");
        }

        public IEnumerable<TrEtc> GetTrEtcs(환자구분 patientClass, int year, int visitNumber)
        {
            // Returns only one visit's rows, in ONO order.
            return QueryFactory.Get<TrEtc>($@"
SELECT {year} AS YEAR, {(patientClass == 환자구분.입원 ? 0 : 1)} AS PATIENTCLASS, *
FROM TRETC{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
WHERE WNO = {visitNumber}
ORDER BY WNO, ONO
;");
        }

        public IEnumerable<TrEtc> GetTrEtcs(환자구분 patientClass, int year, IEnumerable<int> visitNumbers)
        {
            // An empty visitNumbers puts Constants.Literals.NullString in the IN list in place of
            // an empty join, while {4, 9} gives WNO in (4,9).
            return QueryFactory.Get<TrEtc>($@"
SELECT {year} AS YEAR, {(patientClass == 환자구분.입원 ? 0 : 1)} AS PATIENTCLASS, *
FROM TRETC{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
WHERE WNO in ({(visitNumbers.Any() ? string.Join(",", visitNumbers) : Constants.Literals.NullString)})
ORDER BY WNO, ONO
;");
        }

        public TrEtc Get(환자구분 patientClass, int year, int visitNumber, int sequence)
        {
            // SingleOrDefault returns null when the WNO and ONO pair is absent and throws if it
            // matches more than one row.
            return QueryFactory.Get<TrEtc>($@"
SELECT {year} AS YEAR, {(patientClass == 환자구분.입원 ? 0 : 1)} AS PATIENTCLASS, *
FROM TRETC{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
WHERE WNO = {visitNumber}
AND ONO = {sequence}
;").SingleOrDefault();
        }

        public int Insert(TrEtc entity)
        {
            // The check runs first because the table name is built from the entity.
            if (entity == null)
            {
                throw new ArgumentNullException("Invalid Parameter entity : null");
            }

            // All seven values go through GlobalUtil.QuotedString in Columns order. Execute's int
            // is returned unchanged.
            return QueryFactory.Execute($@"
INSERT INTO TRETC{GlobalUtil.GetAlromexPatientClassString(entity.PatientClass)}{entity.Year}(
    {Columns}
)
VALUES (
    {GlobalUtil.QuotedString(entity.Wno)},
    {GlobalUtil.QuotedString(entity.Ono)},
    {GlobalUtil.QuotedString(entity.Mres)},
    {GlobalUtil.QuotedString(entity.Isublab)},
    {GlobalUtil.QuotedString(entity.Sres1)},
    {GlobalUtil.QuotedString(entity.Sres2)},
    {GlobalUtil.QuotedString(entity.Cres)}
)
;");
        }

        public void Update(TrEtc entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("Invalid Parameter entity : null");
            }

            // Overwrites the five non-key columns from the entity. WNO and ONO, written without
            // quoting, only pick the row and are never changed here.
            QueryFactory.Execute($@"
UPDATE TRETC{GlobalUtil.GetAlromexPatientClassString(entity.PatientClass)}{entity.Year}
SET
    MRES = {GlobalUtil.QuotedString(entity.Mres)},
    ISUBLAB = {GlobalUtil.QuotedString(entity.Isublab)},
    SRES1 = {GlobalUtil.QuotedString(entity.Sres1)},
    SRES2 = {GlobalUtil.QuotedString(entity.Sres2)},
    CRES = {GlobalUtil.QuotedString(entity.Cres)}
WHERE WNO = {entity.Wno}
AND ONO = {entity.Ono}
;");
        }

        public void Delete(TrEtc entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("Invalid Parameter entity : null");
            }

            // Only the entity's PatientClass, Year, Wno and Ono are used to find the row to
            // remove.
            QueryFactory.Execute($@"
DELETE FROM TRETC{GlobalUtil.GetAlromexPatientClassString(entity.PatientClass)}{entity.Year}
WHERE WNO = {entity.Wno}
AND ONO = {entity.Ono}
;");
        }
    }
}
