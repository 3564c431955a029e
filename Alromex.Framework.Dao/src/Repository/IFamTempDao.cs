/*
 * Two lookups keyed by cno; GetFamilyNum returns a plain object that callers must cast.
 */
using System.Collections.Generic;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface IFamTempDao : IDao
    {
        object GetFamilyNum(string cno);

        List<FamTemp> GetFamilyInfo(string cno);
    }
}
