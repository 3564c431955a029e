/*
 * Holiday access by int key; the monthly query returns one string.
 */
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  public interface IHolidayDao : IDao<Holiday, int>, IDaoAll<Holiday>
  {
    /// <summary>
    /// Month comes before year.
    /// </summary>
    string GetMonthlyHoliydayByYear(int month, int year);
  }
}
