/*
 * Fetches one row from the BILL table chosen by patient class, matched on WNO and ATTACHEDYEAR.
 * SingleOrDefault returns null when no row matches and throws when several do.
 */
using System.Linq;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class BillDao : IBillDao
    {
        public Bill GetBill(환자구분 patientClass, int year, int visitNumber)
        {
            var bill = QueryFactory.Get<Bill>($@"
SELECT *
FROM BILL{GlobalUtil.GetAlromexPatientClassString(patientClass)}
WHERE WNO = {visitNumber}
AND ATTACHEDYEAR = {year}
;").SingleOrDefault();

            return bill;
        }
    }
}
