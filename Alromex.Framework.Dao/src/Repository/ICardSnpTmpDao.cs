/*
 * Declares creating a CardSnpTmp table and filling it for a patient class and a time; each call
 * answers an int.
 */
using System;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface ICardSnpTmpDao : IDao
    {
        int CreateCardSnpTmpTable();
        int SetCardSnpTmpData(환자구분 patientClass, DateTime selectTime);
    }
}
