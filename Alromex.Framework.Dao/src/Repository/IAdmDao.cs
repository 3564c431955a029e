/*
 * Declares reads of Adm records: all of them, by cno, by patient over a date range or on one date,
 * or by wno on a date. It also declares two saves that each answer an int.
 */
using System.Collections.Generic;
using System;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface IAdmDao : IDao
    {
        IEnumerable<Adm> GetAll();
        IEnumerable<Adm> GetAdmByCno(string cno);
        IEnumerable<Adm> GetAdmList(string patientNumber, DateTime begin, DateTime end);
        Adm GetAdmByDate(string patientNumber, DateTime selectDate);
        Adm GetAdmByWno(int wno, DateTime selectDate);
        int SaveAdmissionData(Adm adm);
        int SaveEncounterData(Adm adm);
    }
}
