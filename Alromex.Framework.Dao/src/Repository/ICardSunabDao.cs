/*
 * Declares two reads of CardSunab records for a patient class. One reads by year, and the other
 * checks the data for a given point in time.
 */
using System.Collections.Generic;
using System;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface ICardSunabDao : IDao
    {
        IEnumerable<CardSunab> GetCardSunabList(환자구분 patientClass, int year);
        IEnumerable<CardSunab> CheckCardSunabData(환자구분 patientClass, DateTime selectTime);
    }
}
