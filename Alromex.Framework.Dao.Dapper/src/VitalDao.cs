/*
 * Reads and writes vital-sign measurements in the VITAL table. Each row has a sequence number VNO
 * and belongs to a chart number CNO at a date (INDATE) and a time (INTIME). Reads fetch all rows,
 * or filter by chart, by chart and day, by chart and exact moment, or by VNO. Insert and Update
 * share GetParameters for the measurement values, but INDATE and INTIME are written into the SQL
 * as quoted literals instead. A new column therefore needs changes to both the SQL text and
 * GetParameters. Each write rejects a null entity with ArgumentNullException.
 */
namespace Alromex.Framework.Dao.Dapper.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using Alromex.Framework.Common.Global.Util;
using global::Dapper;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using System.Data.SqlClient;


public class VitalDao : IVitalDao
  {
    /// <summary>
    /// Lists the same 26 columns, in the same order, as the INSERT column list below.
    /// </summary>
    private const string Columns = "\r\n    CNO,INDATE,BT,BW,BP1,BP2,PR,RR,\r\n    VALUE1,VALUE2,VALUE3,VALUE4,VALUE5,\r\n    VALUE6,VALUE7,VALUE8,VALUE9,VALUE10,\r\n    SITMP,ITMP,STMP,INTIME,USERID,MEMO,BMI,BH    \r\n";

    public IEnumerable<Vital?> GetVitals()
    {
      // Returns every row in the table, grouped by chart and in time order within each chart.
      return QueryFactory.Get<Vital>("\r\nSELECT  *\r\nFROM VITAL\r\nORDER BY CNO, INDATE, INTIME\r\n;");
    }

    public IEnumerable<Vital?> GetVitals(string? chartNo)
    {
      Dictionary<string, object> param = new Dictionary<string, object>()
      {
        ["@CNO"] = chartNo
      };
      // Newest first: sorted descending by date, then by time within each date.
      return QueryFactory.Get<Vital>("\r\nSELECT  *\r\nFROM VITAL\r\nWHERE CNO = @CNO\r\nORDER BY INDATE DESC, INTIME DESC\r\n;", param);
    }

    public IEnumerable<Vital?> GetVitals(string? chartNo, DateTime inDate)
    {
      Dictionary<string, object> param = new Dictionary<string, object>()
      {
        ["@CNO"] = chartNo
      };
      // Only the date part of inDate is used, formatted yyyy-MM-dd, and the day's rows come back
      // in time order.
      return QueryFactory.Get<Vital>(string.Format("\r\nSELECT  *\r\nFROM VITAL\r\nWHERE CNO = @CNO\r\nAND INDATE = '{0:yyyy-MM-dd}'\r\nORDER BY INTIME\r\n;", inDate), param);
    }

    public Vital? GetVital(
      string? chartNo,
      DateTime inDate,
      TimeSpan inTime)
    {
      Dictionary<string, object> param = new Dictionary<string, object>()
      {
        ["@CNO"] = chartNo
      };
      // The time is formatted with hh\:mm\:ss, which drops any days component of the TimeSpan; for
      // example, 9 hours 5 minutes gives '09:05:00'. SingleOrDefault throws if two rows share the
      // chart, date and time, and returns null if none do.
      return QueryFactory.Get<Vital>(string.Format("\r\nSELECT  *\r\nFROM VITAL\r\nWHERE CNO = @CNO\r\nAND INDATE = '{0:yyyy-MM-dd}'\r\nAND INTIME = '{1:hh\\:mm\\:ss}'\r\nORDER BY VNO\r\n;", inDate, inTime), param).SingleOrDefault<Vital>();
    }

    public Vital? GetVital(int sequence)
    {
      // Looks up one row by its sequence number; returns null when it is absent.
      return QueryFactory.Get<Vital>(string.Format("\r\nSELECT  *\r\nFROM VITAL\r\nWHERE VNO = {0}\r\n;", sequence)).SingleOrDefault<Vital>();
    }

    public int Insert(Vital? entity)
    {
      if (entity == null)
        throw new ArgumentNullException("Invalid Parameter entity : null");
      // VNO is not in the column list, so it is never written here; QueryFactory.Execute's result
      // is returned unchanged.
      return QueryFactory.Execute("\r\nINSERT INTO VITAL(\r\n    \r\n    CNO,INDATE,BT,BW,BP1,BP2,PR,RR,\r\n    VALUE1,VALUE2,VALUE3,VALUE4,VALUE5,\r\n    VALUE6,VALUE7,VALUE8,VALUE9,VALUE10,\r\n    SITMP,ITMP,STMP,INTIME,USERID,MEMO,BMI,BH    \r\n\r\n)\r\nVALUES (\r\n    @CNO,\r\n    " + entity.InDate.QuotedString(false) + ",\r\n    @BT,\r\n    @BW,\r\n    @BP1,\r\n    @BP2,\r\n    @PR,\r\n    @RR,\r\n    @VALUE1,\r\n    @VALUE2,\r\n    @VALUE3,\r\n    @VALUE4,\r\n    @VALUE5,\r\n    @VALUE6,\r\n    @VALUE7,\r\n    @VALUE8,\r\n    @VALUE9,\r\n    @VALUE10,\r\n    @SITMP,\r\n    @ITMP,\r\n    @STMP,\r\n    " + entity.InTime.QuotedString() + ",\r\n    @USERID,\r\n    @MEMO,\r\n    @BMI,\r\n    @BH\r\n)\r\n;", null, GetParameters(entity));
    }

    public void Update(Vital? entity)
    {
      if (entity == null)
        throw new ArgumentNullException("Invalid Parameter entity : null");
      // Every column, including CNO, is overwritten from the entity, and the row is chosen only by
      // entity.Vno, so the entity must carry the Vno of an existing row.
      QueryFactory.Execute(string.Format("\r\nUPDATE VITAL\r\nSET\r\n    CNO = @CNO,\r\n    INDATE = {0},\r\n    BT = @BT,\r\n    BW = @BW,\r\n    BP1 = @BP1,\r\n    BP2 = @BP2,\r\n    PR = @PR,\r\n    RR = @RR,\r\n    VALUE1 = @VALUE1,\r\n    VALUE2 = @VALUE2,\r\n    VALUE3 = @VALUE3,\r\n    VALUE4 = @VALUE4,\r\n    VALUE5 = @VALUE5,\r\n    VALUE6 = @VALUE6,\r\n    VALUE7 = @VALUE7,\r\n    VALUE8 = @VALUE8,\r\n    VALUE9 = @VALUE9,\r\n    VALUE10 = @VALUE10,\r\n    SITMP = @SITMP,\r\n    ITMP = @ITMP,\r\n    STMP = @STMP,\r\n    INTIME = {1},\r\n    USERID = @USERID,\r\n    MEMO = @MEMO,\r\n    BMI = @BMI,\r\n    BH = @BH\r\nWHERE VNO = {2}\r\n;", entity.InDate.QuotedString(false), entity.InTime.QuotedString(), entity.Vno), null, GetParameters(entity));
    }

    public void Delete(Vital? entity)
    {
      if (entity == null)
        throw new ArgumentNullException("Invalid Parameter entity : null");
      Dictionary<string, object> param = new Dictionary<string, object>()
      {
        ["@CNO"] = entity.Cno
      };
      // Both VNO and CNO must match, so an entity whose Cno differs from the stored row deletes
      // nothing.
      QueryFactory.Execute(string.Format("\r\nDELETE FROM VITAL\r\nWHERE VNO = {0}\r\nAND CNO = @CNO\r\n;", entity.Vno), null, param);
    }

    private static Dictionary<string, object> GetParameters(Vital entity)
    {
      // Holds 24 parameters: the 26 columns minus INDATE and INTIME, which the callers embed as
      // literals. Insert and Update both bind from this one dictionary.
      return new Dictionary<string, object>()
      {
        ["@CNO"] = entity.Cno,
        ["@BT"] = entity.BT,
        ["@BW"] = entity.BW,
        ["@BP1"] = entity.BP1,
        ["@BP2"] = entity.BP2,
        ["@PR"] = entity.PR,
        ["@RR"] = entity.RR,
        ["@VALUE1"] = entity.Value1,
        ["@VALUE2"] = entity.Value2,
        ["@VALUE3"] = entity.Value3,
        ["@VALUE4"] = entity.Value4,
        ["@VALUE5"] = entity.Value5,
        ["@VALUE6"] = entity.Value6,
        ["@VALUE7"] = entity.Value7,
        ["@VALUE8"] = entity.Value8,
        ["@VALUE9"] = entity.Value9,
        ["@VALUE10"] = entity.Value10,
        ["@SITMP"] = entity.SItmp,
        ["@ITMP"] = entity.Itmp,
        ["@STMP"] = entity.Stmp,
        ["@USERID"] = entity.UserId,
        ["@MEMO"] = entity.Memo,
        ["@BMI"] = entity.BMI,
        ["@BH"] = entity.BH
      };
    }
  }
