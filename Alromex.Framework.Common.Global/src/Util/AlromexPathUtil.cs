using System.IO;
using System.Windows.Forms;

namespace Alromex.Framework.Common.Global.Util
{
    public static class AlromexPathUtil
    {
        /// <summary>
        /// The folder that holds the clinic's helper tools: the program's own start folder.
        /// </summary>
        public static string GetAlromexToolPath()
        {
            return Path.GetFullPath(Application.StartupPath);
        }
    }
}
