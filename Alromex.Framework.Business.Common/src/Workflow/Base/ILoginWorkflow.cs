/*
 * Checks a user ID and password, answering a LoginResultTypes outcome.
 */
using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Business.Common.Workflow.Base
{
    public interface ILoginWorkflow
    {
        LoginResultTypes Login(string userId, string password);
    }
}
