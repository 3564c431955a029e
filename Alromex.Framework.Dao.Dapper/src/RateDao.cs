/*
 * Looks up RATE rows for the given keys whose SDATE is on or before baseDate, newest first.
 */
using System;
using System.Collections.Generic;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class RateDao : IRateDao
    {
        /// <summary>
        /// SDATE &lt;= baseDate together with ORDER BY SDATE DESC puts the rate in force on
        /// baseDate first. For example, rows starting a year and a month before baseDate both
        /// match, with the month-earlier one first, while a row starting after baseDate is left
        /// out. yhgb and jGubun go into the SQL as bare numbers.
        /// </summary>
        public IEnumerable<Rate> GetRate(int yhgb,
                                         string gName,
                                         string subject,
                                         DateTime baseDate,
                                         int jGubun
                                        )
        {
            var rates = QueryFactory.Get<Rate>(
                                               $@"
                SELECT *
                FROM RATE
                WHERE YHGB = {yhgb}
                AND GNAME = {GlobalUtil.QuotedString(gName)}
                AND SUBJECT = {GlobalUtil.QuotedString(subject)}
                AND SDATE <= {GlobalUtil.QuotedString(baseDate, false)}
                AND JGUBUN = {jGubun}
                ORDER BY SDATE DESC;
            ",
                                               null,
                                               buffered: true
                                              );
            return rates;
        }
    }
}
