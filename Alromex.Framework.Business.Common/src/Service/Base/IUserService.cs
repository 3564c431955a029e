/*
 * Contract for fetching a UserAccount by its user id.
 */
using Alromex.Framework.Dao.Model.Dto;

namespace Alromex.Framework.Business.Common.Service.Base
{
    public interface IUserService
    {
        UserAccount Get(string userId);
    }
}
