/*
 * Reads vital groups from VTGROUP through QueryFactory: all of them in GNO order, or one by its
 * number.
 */
using System.Collections.Generic;
using System.Linq;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class VtGroupDao : IVtGroupDao
    {
        public IEnumerable<VtGroup> GetVtGroups()
        {
            return QueryFactory.Get<VtGroup>("SELECT * FROM VTGROUP ORDER BY GNO");
        }

        public VtGroup GetVtGroup(int gNo)
        {
            // SingleOrDefault gives null when no row matches and throws when more than one does.
            return QueryFactory.Get<VtGroup>("SELECT * FROM VTGROUP WHERE GNO = @GNO",
                new Dictionary<string, object> { ["@GNO"] = gNo }).SingleOrDefault();
        }
    }
}
