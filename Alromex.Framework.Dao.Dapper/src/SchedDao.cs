/*
 * Reads SCHED rows by SNO, by a date range, or by CNO and a single day, and updates a few columns
 * of one row by SNO. Dates are sent as yyyy-MM-dd strings, so any time of day is dropped before
 * comparison.
 */
using Dapper;
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Repository;
using System.Linq;
using System;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Dao.Repository.Base;
using Alromex.Framework.Dao.Model;

namespace Alromex.Framework.Dao.Dapper.Repository {
    public class SchedDao : ISchedDao {
        /// <summary>
        /// The int SNO still goes through QuotedString. FirstOrDefault yields the default when no
        /// row matches.
        /// </summary>
        public Sched Get(int sno) {
            return QueryFactory
                .Get<Sched>("SELECT * FROM SCHED WHERE SNO = " + GlobalUtil.QuotedString(sno))
                .FirstOrDefault();
        }

        public async Task<IEnumerable<Sched>> GetAllAsync(DateTime begin, DateTime end) {
            // BETWEEN includes both ends, so rows dated on begin and on end are both returned. The
            // sync GetAll builds the same query.
            var query = $@"
SELECT * 
FROM SCHED
WHERE SDATE BETWEEN {GlobalUtil.QuotedString(begin.ToString("yyyy-MM-dd"))} AND {GlobalUtil.QuotedString(end.ToString("yyyy-MM-dd"))}
";
            return await QueryFactory.GetAsync<Sched>(query);
        }

        public IEnumerable<Sched> GetAll(DateTime begin, DateTime end) {
            var query = $@"
SELECT * 
FROM SCHED
WHERE SDATE BETWEEN {GlobalUtil.QuotedString(begin.ToString("yyyy-MM-dd"))} AND {GlobalUtil.QuotedString(end.ToString("yyyy-MM-dd"))}
";
            return QueryFactory.Get<Sched>(query);
        }

        public async Task<IEnumerable<Sched>> GetAllAsync(string patientNumber, DateTime day)
        {
            // CNO takes patientNumber, and SDATE must equal the formatted day exactly. Both values
            // are bound as parameters.
            var param = new Dictionary<string, object>
            {
                { "@CNO", patientNumber },
                { "@SDATE", day.ToString("yyyy-MM-dd") }
            };

            string query = @"
SELECT * 
FROM SCHED
WHERE CNO = @CNO AND SDATE = @SDATE
";
            return await QueryFactory.GetAsync<Sched>(query, param);
        }

        public async Task<bool> UpdateAsync(Sched sched)
        {
            // Only SMEMO, JINRYOSIL, RSVSPACE and GUBUN change. The bool result comes from the
            // parameterised ExecuteAsync overload.
            var param = new Dictionary<string, object>
            {
                { "@SMEMO", sched.SMemo },
                { "@JINRYOSIL", sched.Jinryosil },
                { "@RSVSPACE", sched.RsvSpace },
                { "@GUBUN", sched.Gubun },
                { "@SNO", sched.Sno }
            };

            string query = @"
UPDATE SCHED
SET
    SMEMO = @SMEMO,
    JINRYOSIL = @JINRYOSIL,
    RSVSPACE = @RSVSPACE,
    GUBUN = @GUBUN
WHERE
    SNO = @SNO
";
            return await QueryFactory.ExecuteAsync(query, param);
        }

    }
}
