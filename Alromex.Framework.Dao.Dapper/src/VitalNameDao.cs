/*
 * Reads vital-name entries from the VitalName table, either all of them or only those whose SDATE
 * falls on or before a given date.
 */
namespace Alromex.Framework.Dao.Dapper.Repository;
using System;
using System.Collections.Generic;
using Alromex.Framework.Common.Global.Util;
using global::Dapper;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using System.Data.SqlClient;


public class VitalNameDao : IVitalNameDao
  {
    public IEnumerable<VitalName?> GetAll()
    {
      return QueryFactory.Get<VitalName>("SELECT * FROM VitalName");
    }

    public IEnumerable<VitalName?> GetVitalNames(DateTime begin)
    {
      // Keeps rows with SDATE on or before begin, newest first, so the first row is the latest one
      // starting by then; begin goes into the SQL as a quoted literal.
      return QueryFactory.Get<VitalName>("\r\nSELECT *\r\nFROM VitalName\r\nWHERE SDATE <= " + begin.QuotedString(false) + "\r\nORDER BY SDATE DESC\r\n;");
    }
  }
