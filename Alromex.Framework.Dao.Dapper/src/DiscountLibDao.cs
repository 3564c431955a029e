/*
 * Lists active discount lines by inner-joining DISCOUNTLIB to DISCOUNTLIBSUB on DCLNO, so a
 * discount with no sub rows is left out; DL.DCLNO is qualified because both tables have that
 * column.
 */
using System.Collections.Generic;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;
using Alromex.Framework.Common.Global.Util;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class DiscountLibDao : IDiscountLibDao
    {
        public IEnumerable<DiscountLib> GetAll()
        {
            return QueryFactory.Get<DiscountLib>(
$@"
SELECT
	DL.DCLNO AS DCLNO, 
	DCLSNO, 
	NAME, 
	ACTIVE, 
	ITEM, 
	RATE, 
	PRICE 
FROM 
	DISCOUNTLIB DL 
INNER JOIN DISCOUNTLIBSUB DLS 
	ON DL.DCLNO = DLS.DCLNO
WHERE ACTIVE = 1 
");
        }
    }
}
