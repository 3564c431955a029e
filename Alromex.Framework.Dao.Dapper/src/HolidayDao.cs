/*
 * Reads the HOLIDAY table through QueryFactory, selecting a row by its YEAR column. One method
 * returns whole rows and another returns the text of a single month column for a given year.
 */
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using System.Collections.Generic;
using System.Linq;

using Alromex.Framework.Common.Global.Util;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class HolidayDao : IHolidayDao
    {
        public IEnumerable<Holiday> GetAll()
        {
            var query = @"SELECT * FROM HOLIDAY;";

            var holidays = QueryFactory
                .Get<Holiday>(query);

            return holidays;
        }

        /// <summary>
        /// The id argument is compared with YEAR, so Get(2024) returns the row for 2024, or null if
        /// there is none. More than one row for that year makes SingleOrDefault throw.
        /// </summary>
        public Holiday Get(int id)
        {
            var query = $@"SELECT * FROM HOLIDAY WHERE YEAR = '{id}';";

            var holiday = QueryFactory
                .Get<Holiday>(query).SingleOrDefault();

            return holiday;
        }

        /// <summary>
        /// The column name is built from month, so month 3 reads MONTH3. Month is not range-checked
        /// here, and a year with no row yields null from FirstOrDefault.
        /// </summary>
        public string GetMonthlyHoliydayByYear(int month, int year)
        {
            var query = $@"
                SELECT MONTH{month} FROM HOLIDAY 
                WHERE YEAR = {GlobalUtil.QuotedString(year.ToString())};
            ";

            var holiday = QueryFactory
                .Get<string>(query).FirstOrDefault();

            return holiday;
        }
    }
}
