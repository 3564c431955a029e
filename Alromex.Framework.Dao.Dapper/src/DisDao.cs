/*
 * Reads, inserts and deletes Dis rows in tables whose names are built at run time as DIS plus the
 * patient class string from GetAlromexPatientClassString plus the year. The year and class come
 * from the table name rather than from columns, so the reads by WNO stamp Year and PatientClass
 * onto each mapped row. Insert uses those same two properties to pick the target table again.
 * GetRecentDiseases instead reads the given year's tables and the previous year's, choosing the
 * DISO/JSO pair or the DISI/ADM pair by class.
 */
using System;
using System.Collections.Generic;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using System.Linq;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class DisDao : IDisDao
    {
        /// <summary>
        /// Rows come back ordered by ONO ascending. ToList runs the stamping lambda once, so the
        /// returned list keeps Year and PatientClass set.
        /// </summary>
        public IEnumerable<Model.Dis> GetDiseases(환자구분 patientClass, int year, int wnoOrAdmno)
        {
            return QueryFactory.Get<Model.Dis>(($@"
                SELECT * 
                FROM DIS{patientClass.GetAlromexPatientClassString()}{year} 
                WHERE WNO = {wnoOrAdmno}
                ORDER BY ONO ASC
            ")).Select(d =>
            {
                d.Year = year;
                d.PatientClass = patientClass;
                return d;
            }).ToList();
        }

        public IEnumerable<Model.Dis> GetDiseases(환자구분 patientClass, int year, IEnumerable<int> wnoOrAdmno)
        {
            // Reuses the argument when it is already an array, so a lazy sequence is enumerated
            // only once before Any and Join read it.
            var wnos = wnoOrAdmno as int[] ?? wnoOrAdmno.ToArray();
            // With no values the list would render as "in ()", so Constants.Literals.NullString is
            // placed inside the parentheses instead. With values 3 and 8 the clause reads WNO in
            // (3,8).
            return QueryFactory.Get<Model.Dis>(($@"
                SELECT * 
                FROM DIS{patientClass.GetAlromexPatientClassString()}{year} 
                WHERE WNO in ({(wnos.Any() ? string.Join(",", wnos) : Constants.Literals.NullString)})
                ORDER BY ONO ASC
            ")).Select(d =>
            {
                d.Year = year;
                d.PatientClass = patientClass;
                return d;
            }).ToList();
        }

        public IEnumerable<Model.Dis> GetRecentDiseases(환자구분 patientClass, string patientNumber, int year)
        {
            // The default query unions the DISO and JSO tables for year Y and for Y-1, joined on
            // WNO and filtered by CNO, and adds the year and the numeric patient class as constant
            // columns. UNION also drops rows repeated across the two halves.
            var query = $@"
SELECT DISTINCT D.*, J.JSDATE AS SDATE, {year} YEAR, {(int) patientClass} PATIENTCLASS
FROM  DISO{year} D LEFT JOIN JSO{year} J ON J.WNO = D.WNO
WHERE  J.CNO = {patientNumber.QuotedString()}

UNION

SELECT DISTINCT D.*, J.JSDATE AS SDATE, {year - 1} YEAR, {(int) patientClass} PATIENTCLASS
FROM  DISO{year - 1} D LEFT JOIN JSO{year - 1} J ON J.WNO = D.WNO
WHERE  J.CNO = {patientNumber.QuotedString()}

ORDER BY SDATE DESC
";
            // Only 입원 swaps in the DISI/ADM query, which matches D.WNO to A.ADMNO. Every other
            // class, not just 외래, keeps the query above.
            if (patientClass == 환자구분.입원)
            {
                query = $@"
SELECT DISTINCT D.*, {year} YEAR, {(int) patientClass} PATIENTCLASS
FROM  DISI{year} D LEFT JOIN ADM A ON A.ADMNO = D.WNO
WHERE  A.CNO = {patientNumber.QuotedString()}

UNION

SELECT DISTINCT D.*, {year - 1} YEAR, {(int) patientClass} PATIENTCLASS
FROM  DISI{year - 1} D LEFT JOIN ADM A ON A.ADMNO = D.WNO
WHERE  A.CNO = {patientNumber.QuotedString()}

ORDER BY SDATE DESC
";
            }

            return QueryFactory.Get<Model.Dis>(query);
        }
        /// <summary>
        /// Removes every row with that WNO from the class-and-year table and returns Execute's
        /// result.
        /// </summary>
        public int DeleteDisByWno(환자구분 patientClass, int year, int visitNumber)
        {
            return QueryFactory.Execute($@"
                DELETE FROM DIS{patientClass.GetAlromexPatientClassString()}{year}
                WHERE WNO = {visitNumber};
            ");
        }
        public int Insert(Model.Dis entity)
        {
            // The null check must come first, because the switch below reads entity.PatientClass.
            if (entity == null)
            {
                throw new ArgumentNullException("Invalid Parameter entity : null");
            }
            var sql = string.Empty;
            // The class picks both the table and the column list. The 입원 form writes two more
            // columns, SDATE and ISDRG.
            switch (entity.PatientClass)
            {
                case 환자구분.외래:
                    sql = $@"
                        INSERT INTO DIS{entity.PatientClass.GetAlromexPatientClassString()}{entity.Year}
                            (WNO, ONO, DISCODE, OCODE, SCODE, SPCODE, KNAME, ENAME, ONAME, DISDEPT, SITE, BSUSUL, BDOUBT, CAUSE, SITMP, ITMP, STMP)
                        VALUES (
                            {entity.Wno}, 
                            {entity.Ono}, 
                            {entity.DisCode.QuotedString()}, 
                            {entity.OCode.QuotedString()}, 
                            {entity.SCode.QuotedString()},
                            {entity.SpCode.QuotedString()},
                            {entity.KName.QuotedString()},
                            {entity.EName.QuotedString()},
                            {entity.OName.QuotedString()}, 
                            {entity.DisDept.QuotedString()}, 
                            {entity.Site}, 
                            {entity.BSusul}, 
                            {entity.BDoubt}, 
                            {entity.Cause.QuotedString()}, 
                            {entity.Sitmp}, 
                            {entity.Itmp}, 
                            {entity.Stmp.QuotedString()}
                        );
                    ";
                    break;
                case 환자구분.입원:
                    sql = $@"
                        INSERT INTO DIS{entity.PatientClass.GetAlromexPatientClassString()}{entity.Year}
                            (WNO, ONO, DISCODE, OCODE, SCODE, SPCODE, KNAME, ENAME, ONAME, DISDEPT, SITE, BSUSUL, BDOUBT, CAUSE, SITMP, ITMP, STMP, SDATE, ISDRG)
                        VALUES (
                            {entity.Wno}, 
                            {entity.Ono}, 
                            {entity.DisCode.QuotedString()}, 
                            {entity.OCode.QuotedString()}, 
                            {entity.SCode.QuotedString()},
                            {entity.SpCode.QuotedString()},
                            {entity.KName.QuotedString()},
                            {entity.EName.QuotedString()},
                            {entity.OName.QuotedString()}, 
                            {entity.DisDept.QuotedString()}, 
                            {entity.Site}, 
                            {entity.BSusul}, 
                            {entity.BDoubt}, 
                            {entity.Cause.QuotedString()}, 
                            {entity.Sitmp}, 
                            {entity.Itmp}, 
                            {entity.Stmp.QuotedString()},
                            {entity.SDate.QuotedString(false)},
                            {entity.IsDrg}
                        );
                    ";
                    break;
                default:
                    // Any other class returns -1 without running SQL, so a caller can see that
                    // nothing was inserted.
                    return -1;
            }
            // Only reached for 외래 or 입원, after sql has been filled in by one of the two cases.
            return QueryFactory.Execute(sql);
        }
    }
}
