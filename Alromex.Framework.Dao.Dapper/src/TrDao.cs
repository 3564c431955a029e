/*
 * Reads and writes rows of per-year TR tables, each named from TR, GlobalUtil's string for the
 * patient class, and the year. The read methods select every column and add the year and a class
 * flag (0 for 입원, 1 otherwise) as YEAR and PATIENTCLASS. Insert, Update and Delete instead take
 * their table from entity.PatientClass and entity.Year, so an entity carries the values that route
 * it. A row is addressed by its WNO and ONO pair. Unlike the TSUNAB queries, WNO is the key column
 * here for every patient class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class TrDao : ITrDao
    {
        #region SQL Fragment

        /// <summary>
        /// Only Insert uses this list; reads select * instead. Its order must match Insert's VALUES
        /// list one for one, so adding, removing or moving a column means changing both places, or
        /// values land in the wrong columns.
        /// </summary>
        private const string Columns = @"
    WNO,ONO,PONO,TRCODE,CGCODE,CGSUGA,ILSUGA,JBSUGA,
    SDATE,SEPSYMBOL,KNAME,ENAME,CDGUBUN,ONETWO,CHUPSU,
    TRDAY,TRDOSE,TRMETHOD,FILMNO,SITE,SHUT,BTR,BCG,BCONV,
    SMETHOD,ITEM,GASAN,CLR,COND,SUTAK,SRES1,SRES2,MRES,
    LOWYAK,SUTAKNUM,TRMETHOD1,GRATE,ALO,PRIGB,ORGONETWO,
    JUNYONG,EFFECT,MACHUIFLAG,HYELNAME,TWFLAG,USERID,
    EXSUGA,FACECODE,JCFLAG
";

        #endregion

        public IEnumerable<Tr> GetTrs(환자구분 patientClass, int year)
        {
            // Returns the whole table for the year, ordered by visit and then by ONO within each
            // visit.
            return QueryFactory.Get<Tr>($@"
SELECT {year} AS YEAR, {(patientClass == 환자구분.입원 ? 0 : 1)} AS PATIENTCLASS, *
FROM TR{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
ORDER BY WNO, ONO
;");
        }

        public IEnumerable<Tr> GetTrs(환자구분 patientClass, int year, int visitNumber)
        {
            // Limits the rows to one visit; the WNO, ONO ordering leaves them in ONO order.
            return QueryFactory.Get<Tr>($@"
SELECT {year} AS YEAR, {(patientClass == 환자구분.입원 ? 0 : 1)} AS PATIENTCLASS, *
FROM TR{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
WHERE WNO = {visitNumber}
ORDER BY WNO, ONO
;");
        }

        public IEnumerable<Tr> GetTrs(환자구분 patientClass, int year, IEnumerable<int> visitNumbers)
        {
            // When visitNumbers is empty, Constants.Literals.NullString fills the IN list instead
            // of an empty join. Otherwise {12, 15} gives WNO in (12,15).
            return QueryFactory.Get<Tr>($@"
SELECT {year} AS YEAR, {(patientClass == 환자구분.입원 ? 0 : 1)} AS PATIENTCLASS, *
FROM TR{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
WHERE WNO in ({(visitNumbers.Any() ? string.Join(",", visitNumbers) : Constants.Literals.NullString)})
ORDER BY WNO, ONO
;");
        }

        public Tr Get(환자구분 patientClass, int year, int visitNumber, int sequence)
        {
            // The WNO and ONO pair selects a single row, so there is no ORDER BY. SingleOrDefault
            // returns null when the pair is absent and throws if the table holds more than one row
            // for it.
            return QueryFactory.Get<Tr>($@"
SELECT {year} AS YEAR, {(patientClass == 환자구분.입원 ? 0 : 1)} AS PATIENTCLASS, *
FROM TR{GlobalUtil.GetAlromexPatientClassString(patientClass)}{year}
WHERE WNO = {visitNumber}
AND ONO = {sequence}
;").SingleOrDefault();
        }

        public int Insert(Tr entity)
        {
            // The check must come first, because the table name below is read from the entity's
            // PatientClass and Year.
            if (entity == null)
            {
                throw new ArgumentNullException("Invalid Parameter entity : null");
            }

            // Each value, WNO and ONO included, passes through GlobalUtil.QuotedString. SDate is
            // the only one that passes the extra false argument. The int from QueryFactory.Execute
            // is returned unchanged.
            return QueryFactory.Execute($@"
INSERT INTO TR{GlobalUtil.GetAlromexPatientClassString(entity.PatientClass)}{entity.Year}(
    {Columns}
)
VALUES (
    {GlobalUtil.QuotedString(entity.Wno)},
    {GlobalUtil.QuotedString(entity.Ono)},
    {GlobalUtil.QuotedString(entity.POno)},
    {GlobalUtil.QuotedString(entity.TrCode)},
    {GlobalUtil.QuotedString(entity.CgCode)},
    {GlobalUtil.QuotedString(entity.CgSuga)},
    {GlobalUtil.QuotedString(entity.IlSuga)},
    {GlobalUtil.QuotedString(entity.JbSuga)},
    {GlobalUtil.QuotedString(entity.SDate, false)},
    {GlobalUtil.QuotedString(entity.SepSymbol)},
    {GlobalUtil.QuotedString(entity.KName)},
    {GlobalUtil.QuotedString(entity.EName)},
    {GlobalUtil.QuotedString(entity.CdGubun)},
    {GlobalUtil.QuotedString(entity.OneTwo)},
    {GlobalUtil.QuotedString(entity.Chupsu)},
    {GlobalUtil.QuotedString(entity.TrDay)},
    {GlobalUtil.QuotedString(entity.TrDose)},
    {GlobalUtil.QuotedString(entity.TrMethod)},
    {GlobalUtil.QuotedString(entity.FilmNo)},
    {GlobalUtil.QuotedString(entity.Site)},
    {GlobalUtil.QuotedString(entity.Shut)},
    {GlobalUtil.QuotedString(entity.BTr)},
    {GlobalUtil.QuotedString(entity.BCg)},
    {GlobalUtil.QuotedString(entity.BConv)},
    {GlobalUtil.QuotedString(entity.SMethod)},
    {GlobalUtil.QuotedString(entity.Item)},
    {GlobalUtil.QuotedString(entity.Gasan)},
    {GlobalUtil.QuotedString(entity.Clr)},
    {GlobalUtil.QuotedString(entity.Cond)},
    {GlobalUtil.QuotedString(entity.Sutak)},
    {GlobalUtil.QuotedString(entity.SRes1)},
    {GlobalUtil.QuotedString(entity.SRes2)},
    {GlobalUtil.QuotedString(entity.MRes)},
    {GlobalUtil.QuotedString(entity.LowYak)},
    {GlobalUtil.QuotedString(entity.SutakNum)},
    {GlobalUtil.QuotedString(entity.TrMethod1)},
    {GlobalUtil.QuotedString(entity.GRate)},
    {GlobalUtil.QuotedString(entity.Alo)},
    {GlobalUtil.QuotedString(entity.PriGb)},
    {GlobalUtil.QuotedString(entity.OrgOneTwo)},
    {GlobalUtil.QuotedString(entity.Junyong)},
    {GlobalUtil.QuotedString(entity.Effect)},
    {GlobalUtil.QuotedString(entity.MachuiFlag)},
    {GlobalUtil.QuotedString(entity.HyelName)},
    {GlobalUtil.QuotedString(entity.TwFlag)},
    {GlobalUtil.QuotedString(entity.UserId)},
    {GlobalUtil.QuotedString(entity.ExSuga)},
    {GlobalUtil.QuotedString(entity.FaceCode)},
    {GlobalUtil.QuotedString(entity.JcFlag)}
)
;");
        }

        public void Update(Tr entity)
        {
            // The check is needed before the entity's PatientClass and Year are read for the table
            // name.
            if (entity == null)
            {
                throw new ArgumentNullException("Invalid Parameter entity : null");
            }

            // Writes every column except WNO and ONO from the entity, so each field the entity
            // holds is written whether or not it changed. WNO and ONO only locate the row and go
            // into the WHERE clause as they are, without QuotedString. A row's key therefore
            // cannot change through this method. Execute's result is not passed back.
            QueryFactory.Execute($@"
UPDATE TR{GlobalUtil.GetAlromexPatientClassString(entity.PatientClass)}{entity.Year}
SET
    PONO = {GlobalUtil.QuotedString(entity.POno)},
    TRCODE = {GlobalUtil.QuotedString(entity.TrCode)},
    CGCODE = {GlobalUtil.QuotedString(entity.CgCode)},
    CGSUGA = {GlobalUtil.QuotedString(entity.CgSuga)},
    ILSUGA = {GlobalUtil.QuotedString(entity.IlSuga)},
    JBSUGA = {GlobalUtil.QuotedString(entity.JbSuga)},
    SDATE = {GlobalUtil.QuotedString(entity.SDate, false)},
    SEPSYMBOL = {GlobalUtil.QuotedString(entity.SepSymbol)},
    KNAME = {GlobalUtil.QuotedString(entity.KName)},
    ENAME = {GlobalUtil.QuotedString(entity.EName)},
    CDGUBUN = {GlobalUtil.QuotedString(entity.CdGubun)},
    ONETWO = {GlobalUtil.QuotedString(entity.OneTwo)},
    CHUPSU = {GlobalUtil.QuotedString(entity.Chupsu)},
    TRDAY = {GlobalUtil.QuotedString(entity.TrDay)},
    TRDOSE = {GlobalUtil.QuotedString(entity.TrDose)},
    TRMETHOD = {GlobalUtil.QuotedString(entity.TrMethod)},
    FILMNO = {GlobalUtil.QuotedString(entity.FilmNo)},
    SITE = {GlobalUtil.QuotedString(entity.Site)},
    SHUT = {GlobalUtil.QuotedString(entity.Shut)},
    BTR = {GlobalUtil.QuotedString(entity.BTr)},
    BCG = {GlobalUtil.QuotedString(entity.BCg)},
    BCONV = {GlobalUtil.QuotedString(entity.BConv)},
    SMETHOD = {GlobalUtil.QuotedString(entity.SMethod)},
    ITEM = {GlobalUtil.QuotedString(entity.Item)},
    GASAN = {GlobalUtil.QuotedString(entity.Gasan)},
    CLR = {GlobalUtil.QuotedString(entity.Clr)},
    COND = {GlobalUtil.QuotedString(entity.Cond)},
    SUTAK = {GlobalUtil.QuotedString(entity.Sutak)},
    SRES1 = {GlobalUtil.QuotedString(entity.SRes1)},
    SRES2 = {GlobalUtil.QuotedString(entity.SRes2)},
    MRES = {GlobalUtil.QuotedString(entity.MRes)},
    LOWYAK = {GlobalUtil.QuotedString(entity.LowYak)},
    SUTAKNUM = {GlobalUtil.QuotedString(entity.SutakNum)},
    TRMETHOD1 = {GlobalUtil.QuotedString(entity.TrMethod1)},
    GRATE = {GlobalUtil.QuotedString(entity.GRate)},
    ALO = {GlobalUtil.QuotedString(entity.Alo)},
    PRIGB = {GlobalUtil.QuotedString(entity.PriGb)},
    ORGONETWO = {GlobalUtil.QuotedString(entity.OrgOneTwo)},
    JUNYONG = {GlobalUtil.QuotedString(entity.Junyong)},
    EFFECT = {GlobalUtil.QuotedString(entity.Effect)},
    MACHUIFLAG = {GlobalUtil.QuotedString(entity.MachuiFlag)},
    HYELNAME = {GlobalUtil.QuotedString(entity.HyelName)},
    TWFLAG = {GlobalUtil.QuotedString(entity.TwFlag)},
    USERID = {GlobalUtil.QuotedString(entity.UserId)},
    EXSUGA = {GlobalUtil.QuotedString(entity.ExSuga)},
    FACECODE = {GlobalUtil.QuotedString(entity.FaceCode)},
    JCFLAG = {GlobalUtil.QuotedString(entity.JcFlag)}
WHERE WNO = {entity.Wno}
AND ONO = {entity.Ono}
;");
        }

        public void Delete(Tr entity)
        {
            // The check guards the reads of PatientClass, Year, Wno and Ono below.
            if (entity == null)
            {
                throw new ArgumentNullException("Invalid Parameter entity : null");
            }

            // Removes the row named by the entity's WNO and ONO from the table chosen by its
            // PatientClass and Year. No other field of the entity is used.
            QueryFactory.Execute($@"
DELETE FROM TR{GlobalUtil.GetAlromexPatientClassString(entity.PatientClass)}{entity.Year}
WHERE WNO = {entity.Wno}
AND ONO = {entity.Ono}
;");
        }
    }
}
