using System;
using System.Collections.Generic;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// Non-covered fee schedule lookups.
  /// </summary>
  public interface IRateDao : IDao
  {
    /// <summary>
    /// 증상별 비급여 수가를 불러온다.
    /// </summary>
    /// <param name="yhgb">요양기관 타입(1-병원,3-한방)</param>
    /// <param name="gName">구분</param>
    /// <param name="subject">SUBJECT or 비급여관리번호 or 행위코드</param>
    /// <param name="baseDate">기준날짜</param>
    /// <param name="jGubun">Physical or Patient</param>
    /// <returns></returns>
    IEnumerable<Rate> GetRate(int yhgb, string gName, string subject, DateTime baseDate, int jGubun);
  }
}
