/*
 * Records instance IDs in the shutdown list that this partial class keeps.
 */
namespace Alromex.Framework.Common.Global.Library
{
    using System.Windows.Threading;
    using Alromex.Framework.Common.Global.Library.Util;

    internal partial class DLL
    {
        #region AppID 관리
        public void RegisterForShutdown(int instanceID)
        {
            // The ID is passed on as given, with no check on its value here.
            this.shutDownList.Add(instanceID);
        }
        #endregion
    }
}
