/*
 * Read-only VtGroup lookup that returns every group or one by gNo.
 */
namespace Alromex.Framework.Dao.Repository
{
    using System.Collections.Generic;

    using Alromex.Framework.Dao.Model;
    using Alromex.Framework.Dao.Repository.Base;

    public interface IVtGroupDao : IDao
    {
        IEnumerable<VtGroup> GetVtGroups();

        VtGroup GetVtGroup(int gNo);
    }
}
