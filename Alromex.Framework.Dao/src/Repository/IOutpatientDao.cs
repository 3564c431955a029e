/*
 * Outpatient lists for a given time, split into two payment queries and one non-payment query.
 */
using System;
using System.Collections.Generic;
using Alromex.Framework.Dao.Model;

namespace Alromex.Framework.Dao.Repository
{
  public interface IOutpatientDao
  {
    IEnumerable<Outpatient> GetCardSunabListByPayment(DateTime selectTime);
    IEnumerable<Outpatient> GetCardSnpTmpListByPayment(DateTime selectTime);
    IEnumerable<Outpatient> GetListByNonPayment(DateTime selectTime);
  }
}
