using System;
using System.Collections.Generic;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
  /// <summary>
  /// Inpatient admission history for one patient under one care-institution symbol.
  /// </summary>
  public interface IInDateDao : IDao
  {
    /// <summary>
    /// 해당 년도의 입원내역을 불러온다.
    /// </summary>
    /// <param name="cno">환자등록번호</param>
    /// <param name="yoyangnum">요양기호</param>
    /// <param name="year">검색될년</param>
    /// <returns></returns>
    IEnumerable<InDate> GetInDateList(string cno, string yoyangnum, int year);

    /// <summary>
    /// 기간 내 입원내역을 불러온다.
    /// </summary>
    /// <param name="cno">환자등록번호</param>
    /// <param name="yoyangnum">요양기호</param>
    /// <param name="begin">시작일자</param>
    /// <param name="end">종료일자</param>
    /// <returns></returns>
    IEnumerable<InDate> GetInDateList(string cno, string yoyangnum, DateTime begin, DateTime end);
  }
}
