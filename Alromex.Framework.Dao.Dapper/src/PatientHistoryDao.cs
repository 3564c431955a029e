/*
 * Fetches the PATIENTHISTORY row for one chart number and info type whose EFFECTDATE equals the
 * given date, returning the first match or null.
 */
using System;
using System.Linq;

using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class PatientHistoryDao : IPatientHistoryDao
    {
        public PatientHistory GetValue(string cno, int infotype, DateTime selectTime)
        {
            // EFFECTDATE is matched exactly, so the ORDER BY cannot rank duplicates, and which one
            // comes first is left to the database.
            return QueryFactory.Get<PatientHistory>(@"
SELECT 
    *
FROM PATIENTHISTORY
WHERE CNO = " + GlobalUtil.QuotedString(cno) + @"
AND INFOTYPE = " + GlobalUtil.QuotedString(infotype) + @"
AND EFFECTDATE = " + GlobalUtil.QuotedString(selectTime, false) + @"
ORDER BY EFFECTDATE
").FirstOrDefault();
        }
    }
}
