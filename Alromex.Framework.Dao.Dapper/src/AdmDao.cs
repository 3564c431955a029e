/*
 * Reads and updates rows of the ADM table. Each method builds one SQL string, formats the
 * interpolated values with GlobalUtil.QuotedString and passes it to QueryFactory. Lookups filter
 * by CNO, by a date range or a single date on IWDATE and TWDATE, or by WNO through a JSI table
 * picked by year. The two save methods update separate column groups of the row matched by ADMNO
 * and return the int from QueryFactory.Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class AdmDao : IAdmDao
    {
        public IEnumerable<Adm> GetAll()
        {
            var adms = QueryFactory.Get<Adm>("SELECT * FROM ADM;");

            return adms;
        }

        public IEnumerable<Adm> GetAdmByCno(string cno)
        {
            var adms = QueryFactory.Get<Adm>($@"
                SELECT * FROM ADM 
                WHERE CNO = {GlobalUtil.QuotedString(cno)};
            ");

            return adms;
        }

        public IEnumerable<Adm> GetAdmList(string patientNumber, DateTime begin, DateTime end)
        {
            // A row matches only if both IWDATE and TWDATE fall inside begin..end, and BETWEEN
            // includes both ends. A stay that starts before begin or ends after end is therefore
            // left out, even when it overlaps the range.
            var adms = QueryFactory.Get<Adm>($@"
SELECT *
FROM ADM
WHERE IWDATE BETWEEN {GlobalUtil.QuotedString(begin, false)} AND {GlobalUtil.QuotedString(end, false)}
AND TWDATE BETWEEN {GlobalUtil.QuotedString(begin, false)} AND {GlobalUtil.QuotedString(end, false)}
AND CNO = {GlobalUtil.QuotedString(patientNumber)}
;");

            return adms;
        }

        public Adm GetAdmByDate(string patientNumber, DateTime selectDate)
        {
            // Picks a row whose IWDATE..TWDATE span contains selectDate, inclusive at both ends.
            // If several rows match, only the first one returned is kept, and null comes back when
            // none match.
            var adm = QueryFactory.Get<Adm>($@"
SELECT *
FROM ADM
WHERE IWDATE <= {GlobalUtil.QuotedString(selectDate, false)}
AND TWDATE >= {GlobalUtil.QuotedString(selectDate, false)}
AND CNO = {GlobalUtil.QuotedString(patientNumber)}
;").FirstOrDefault();

            return adm;
        }

        /// <summary>
        /// 입원번호(wno)를 통해 검색 된 결과의 개수가 여러 개일 수 있으나,
        /// 뒤에 리스트에서 첫 번째 행만 가져오고 있으므로, return 형태를 IEnumerable에서 FirstOrDefault로
        /// 형태의 결과로 변경하도록 한다. 
        /// </summary>
        public Adm GetAdmByWno(int wno, DateTime selectDate)
        {
            // The table name is built from selectDate.Year, so a JSI table for that year must
            // exist. Because of the LEFT JOIN, a JSI row with no matching ADM row still yields a
            // row, but its adm columns are null.
            var adm = QueryFactory.Get<Adm>($@"
SELECT 
    adm.*
FROM JSI{selectDate.Year} jsi
LEFT JOIN ADM adm
on jsi.ADMNO = adm.ADMNO
where jsi.WNO = {GlobalUtil.QuotedString(wno)};
").FirstOrDefault();

            return adm;
        }

        public int SaveAdmissionData(Adm adm)
        {
            // Overwrites the eight admission columns of the row keyed by adm.AdmNo with the
            // matching properties. The int from Execute is returned unchanged.
            var affectedRows = QueryFactory.Execute($@"
                UPDATE ADM
                SET STATE = {GlobalUtil.QuotedString(adm.State)}
                  , IwTime = {GlobalUtil.QuotedString(adm.IwTime)}
                  , PsyPath = {GlobalUtil.QuotedString(adm.PsyPath)}
                  , Ward = {GlobalUtil.QuotedString(adm.Ward)}
                  , RoomNo = {GlobalUtil.QuotedString(adm.RoomNo)}
                  , BedNo = {GlobalUtil.QuotedString(adm.BedNo)}
                  , TwTrday = {GlobalUtil.QuotedString(adm.TwTrday)}
                  , IsIwpGrade = {GlobalUtil.QuotedString(adm.IsIwpGrade)}
                WHERE ADMNO = {GlobalUtil.QuotedString(adm.AdmNo)};
            ");

            return affectedRows;
        }

        public int SaveEncounterData(Adm adm)
        {
            // Writes only Subject, JuYaKong, ChoJae and JrResult, leaving the columns set by
            // SaveAdmissionData untouched, so the two saves can run in either order for the same
            // AdmNo.
            var affectedRows = QueryFactory.Execute($@"
                UPDATE ADM
                SET Subject = {GlobalUtil.QuotedString(adm.Subject)}
                  , JuYaKong = {GlobalUtil.QuotedString(adm.JuYaKong)}
                  , ChoJae = {GlobalUtil.QuotedString(adm.ChoJae)}
                  , JrResult = {GlobalUtil.QuotedString(adm.JrResult)}
                WHERE ADMNO = {GlobalUtil.QuotedString(adm.AdmNo)}; 
            ");

            return affectedRows;
        }
    }
}
