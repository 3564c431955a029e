/*
 * Declares a lookup of one Bill by patient class, year and visit number.
 */
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface IBillDao : IDao
    {
        Bill GetBill(환자구분 patientClass, int year, int visitNumber);
    }
}
