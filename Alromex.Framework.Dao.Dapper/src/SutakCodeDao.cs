/*
 * Reads and writes rows of per-year SUTAKCODE tables, one table for each patient class and year.
 * Every query builds the table name from the patient class string and the year. Reads add YEAR and
 * PATIENTCLASS columns to every row, so a returned SutakCode carries the values that Insert,
 * Update and Delete later need to find its table again.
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
    public class SutakCodeDao : ISutakCodeDao
    {
        /// <summary>
        /// Insert lists these columns in order, and the VALUES list in Insert must follow the same
        /// order, since values are matched by position.
        /// </summary>
        private const string Columns = @"
    WNO, ONO, SAMPLE, CGJUMSU, TMPVARCHAR1, 
    TMPVARCHAR2, TMPVARCHAR3, TMPVARCHAR4, TMPVARCHAR5, TMPVARCHAR6, 
    TMPVARCHAR7, TMPVARCHAR8, TMPVARCHAR9, TMPVARCHAR10, TMPVARCHAR11, 
    TMPVARCHAR12, TMPVARCHAR13, TMPVARCHAR14, TMPVARCHAR15, JBJUMSU, 
    ILJUMSU, BUNUPCODE, BUNUPGUBUN, EXAMSDATE, EXAMEDATE, 
    TRYAK, TRCNT,  DUPTRCM, PTTRCM, JTRCM, SDTRCM, GJTRCM, PRNTRCM
";

        /// <summary>
        /// With year 2023, rows come from SUTAKCODE followed by the class string and 2023.
        /// PATIENTCLASS is 0 for 외래 and 1 for any other class. Rows come back ordered by WNO, then
        /// ONO.
        /// </summary>
        public IEnumerable<SutakCode> GetSutakCodes(환자구분 patientClass, int year)
        {
            return QueryFactory.Get<SutakCode>($@"
SELECT {year} AS YEAR, {(patientClass == 환자구분.외래 ? 0 : 1)} AS PATIENTCLASS, *
FROM SUTAKCODE{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
ORDER BY WNO, ONO
;");
        }

        /// <summary>
        /// Same as the overload above, but only the rows whose WNO equals visitNumber.
        /// </summary>
        public IEnumerable<SutakCode> GetSutakCodes(환자구분 patientClass, int year, int visitNumber)
        {
            return QueryFactory.Get<SutakCode>($@"
SELECT {year} AS YEAR, {(patientClass == 환자구분.외래 ? 0 : 1)} AS PATIENTCLASS, *
FROM SUTAKCODE{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
WHERE WNO = {visitNumber}
ORDER BY WNO, ONO
;");
        }

        /// <summary>
        /// The values are joined into the IN list, so {3, 7} gives WNO in (3,7). An empty sequence
        /// puts Constants.Literals.NullString in the list instead, because an empty IN () is a
        /// syntax error.
        /// </summary>
        public IEnumerable<SutakCode> GetSutakCodes(환자구분 patientClass, int year, IEnumerable<int> visitNumbers)
        {
            return QueryFactory.Get<SutakCode>($@"
SELECT {year} AS YEAR, {(patientClass == 환자구분.외래 ? 0 : 1)} AS PATIENTCLASS, *
FROM SUTAKCODE{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
WHERE WNO in ({(visitNumbers.Any() ? string.Join(",", visitNumbers) : Constants.Literals.NullString)})
ORDER BY WNO, ONO
;");
        }

        /// <summary>
        /// WNO and ONO together pick one row. SingleOrDefault returns null when no row matches and
        /// throws when more than one matches.
        /// </summary>
        public SutakCode Get(환자구분 patientClass, int year, int visitNumber, int sequence)
        {
            var sutakCodes = QueryFactory.Get<SutakCode>($@"
SELECT {year} AS YEAR, {(patientClass == 환자구분.외래 ? 0 : 1)} AS PATIENTCLASS, *
FROM SUTAKCODE{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
WHERE WNO = {visitNumber}
AND ONO = {sequence}
;");

            return sutakCodes.SingleOrDefault();
        }

        /// <summary>
        /// The null check comes before the SQL is built, because building it reads
        /// entity.PatientClass and entity.Year. Every value, including WNO and ONO, goes through
        /// QuotedString, and the two dates are written as yyyy-MM-dd. The caller gets
        /// QueryFactory.Execute's result.
        /// </summary>
        public int Insert(SutakCode entity)
        {
            if (entity == null) { throw new ArgumentNullException("Invalid Parameter entity : null"); }

            return QueryFactory.Execute($@"
INSERT INTO SUTAKCODE{GlobalUtil.GetAlromexPatientClassString(entity.PatientClass)}{entity.Year}(
    {Columns}
)
VALUES (
    {GlobalUtil.QuotedString(entity.Wno)},
    {GlobalUtil.QuotedString(entity.Ono)},
    {GlobalUtil.QuotedString(entity.Sample)},
    {GlobalUtil.QuotedString(entity.Cgjumsu)},
    {GlobalUtil.QuotedString(entity.Tmpvarchar1)},
    {GlobalUtil.QuotedString(entity.Tmpvarchar2)},
    {GlobalUtil.QuotedString(entity.Tmpvarchar3)},
    {GlobalUtil.QuotedString(entity.Tmpvarchar4)},
    {GlobalUtil.QuotedString(entity.Tmpvarchar5)},
    {GlobalUtil.QuotedString(entity.Tmpvarchar6)},
    {GlobalUtil.QuotedString(entity.Tmpvarchar7)},
    {GlobalUtil.QuotedString(entity.Tmpvarchar8)},
    {GlobalUtil.QuotedString(entity.Tmpvarchar9)},
    {GlobalUtil.QuotedString(entity.Tmpvarchar10)},
    {GlobalUtil.QuotedString(entity.Tmpvarchar11)},
    {GlobalUtil.QuotedString(entity.Tmpvarchar12)},
    {GlobalUtil.QuotedString(entity.Tmpvarchar13)},
    {GlobalUtil.QuotedString(entity.Tmpvarchar14)},
    {GlobalUtil.QuotedString(entity.Tmpvarchar15)},
    {GlobalUtil.QuotedString(entity.Jbjumsu)},
    {GlobalUtil.QuotedString(entity.Iljumsu)},
    {GlobalUtil.QuotedString(entity.Bunupcode)},
    {GlobalUtil.QuotedString(entity.Bunupgubun)},
    {GlobalUtil.QuotedString(entity.Examsdate?.ToString("yyyy-MM-dd"))},
    {GlobalUtil.QuotedString(entity.Examedate?.ToString("yyyy-MM-dd"))},
    {GlobalUtil.QuotedString(entity.Tryak)},
    {GlobalUtil.QuotedString(entity.Trcnt)},
    {GlobalUtil.QuotedString(entity.Duptrcm)},
    {GlobalUtil.QuotedString(entity.Pttrcm)},
    {GlobalUtil.QuotedString(entity.Jtrcm)},
    {GlobalUtil.QuotedString(entity.Sdtrcm)},
    {GlobalUtil.QuotedString(entity.Gjtrcm)},
    {GlobalUtil.QuotedString(entity.Prntrcm)}
)
;");
        }

        /// <summary>
        /// WNO and ONO select the row and are not themselves changed. Every other column is
        /// overwritten from the entity, so properties left unset are written too, not skipped. The
        /// table comes from the entity's PatientClass and Year, which must match the table the row
        /// was read from.
        /// </summary>
        public void Update(SutakCode entity)
        {
            if (entity == null) { throw new ArgumentNullException("Invalid Parameter entity : null"); }

            QueryFactory.Execute($@"
UPDATE SUTAKCODE{GlobalUtil.GetAlromexPatientClassString(entity.PatientClass)}{entity.Year}
SET
    SAMPLE = {GlobalUtil.QuotedString(entity.Sample)},
    CGJUMSU = {GlobalUtil.QuotedString(entity.Cgjumsu)},
    TMPVARCHAR1 = {GlobalUtil.QuotedString(entity.Tmpvarchar1)},
    TMPVARCHAR2 = {GlobalUtil.QuotedString(entity.Tmpvarchar2)},
    TMPVARCHAR3 = {GlobalUtil.QuotedString(entity.Tmpvarchar3)},
    TMPVARCHAR4 = {GlobalUtil.QuotedString(entity.Tmpvarchar4)},
    TMPVARCHAR5 = {GlobalUtil.QuotedString(entity.Tmpvarchar5)},
    TMPVARCHAR6 = {GlobalUtil.QuotedString(entity.Tmpvarchar6)},
    TMPVARCHAR7 = {GlobalUtil.QuotedString(entity.Tmpvarchar7)},
    TMPVARCHAR8 = {GlobalUtil.QuotedString(entity.Tmpvarchar8)},
    TMPVARCHAR9 = {GlobalUtil.QuotedString(entity.Tmpvarchar9)},
    TMPVARCHAR10 = {GlobalUtil.QuotedString(entity.Tmpvarchar10)},
    TMPVARCHAR11 = {GlobalUtil.QuotedString(entity.Tmpvarchar11)},
    TMPVARCHAR12 = {GlobalUtil.QuotedString(entity.Tmpvarchar12)},
    TMPVARCHAR13 = {GlobalUtil.QuotedString(entity.Tmpvarchar13)},
    TMPVARCHAR14 = {GlobalUtil.QuotedString(entity.Tmpvarchar14)},
    TMPVARCHAR15 = {GlobalUtil.QuotedString(entity.Tmpvarchar15)},
    JBJUMSU = {GlobalUtil.QuotedString(entity.Jbjumsu)},
    ILJUMSU = {GlobalUtil.QuotedString(entity.Iljumsu)},
    BUNUPCODE = {GlobalUtil.QuotedString(entity.Bunupcode)},
    BUNUPGUBUN = {GlobalUtil.QuotedString(entity.Bunupgubun)},
    EXAMSDATE = {GlobalUtil.QuotedString(entity.Examsdate?.ToString("yyyy-MM-dd"))},
    EXAMEDATE = {GlobalUtil.QuotedString(entity.Examedate?.ToString("yyyy-MM-dd"))},
    TRYAK = {GlobalUtil.QuotedString(entity.Tryak)},
    TRCNT = {GlobalUtil.QuotedString(entity.Trcnt)},
    DUPTRCM = {GlobalUtil.QuotedString(entity.Duptrcm)},
    PTTRCM = {GlobalUtil.QuotedString(entity.Pttrcm)},
    JTRCM = {GlobalUtil.QuotedString(entity.Jtrcm)},
    SDTRCM = {GlobalUtil.QuotedString(entity.Sdtrcm)},
    GJTRCM = {GlobalUtil.QuotedString(entity.Gjtrcm)},
    PRNTRCM = {GlobalUtil.QuotedString(entity.Prntrcm)}
WHERE WNO = {entity.Wno}
AND ONO = {entity.Ono}
;");
        }

        /// <summary>
        /// Deletes the row with the entity's WNO and ONO from the table given by its PatientClass
        /// and Year. No other property is read.
        /// </summary>
        public void Delete(SutakCode entity)
        {
            if (entity == null) { throw new ArgumentNullException("Invalid Parameter entity : null"); }

            QueryFactory.Execute($@"
DELETE FROM SUTAKCODE{GlobalUtil.GetAlromexPatientClassString(entity.PatientClass)}{entity.Year}
WHERE WNO = {entity.Wno}
AND ONO = {entity.Ono}
;");
        }
    }
}
