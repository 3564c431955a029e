/*
 * Loads every EXAMCODE row as an ExamCode through QueryFactory, with no filtering and no ordering
 * applied.
 */
using System.Collections.Generic;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class ExamCodeDao : IExamCodeDao
    {
        public IEnumerable<ExamCode> GetAll()
        {
            return QueryFactory.Get<ExamCode>("SELECT * FROM EXAMCODE");
        }
    }
}
