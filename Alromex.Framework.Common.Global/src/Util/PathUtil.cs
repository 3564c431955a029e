using System.IO;
using System.Linq;
using System.Windows.Forms;

using Alromex.Framework.Common.Global.Helper;
using CommonType = Alromex.Framework.Common.Global.CommonType;

namespace Alromex.Framework.Common.Global.Util {
    public static class PathUtil {
        public static void DeleteFilesInDirectory(string path) {
            if (!Directory.Exists(path))
                return;

            var di = new DirectoryInfo(path);
            // Deletes only the top-level files; subdirectories and their contents are left in
            // place.
            di.GetFiles().ForEach(x => x.Delete());
        }

        /// <summary>
        /// 현재 실행 파일의 경로로부터 상위 경로를 탐색하면서 솔루션 파일(*.sln)이 존재하는 경로를 찾아 반환한다.
        /// 파일이 존재하는 경로를 찾으면 더 이상 탐색하지 않고 값을 반환하며, 루트 디렉토리까지 탐색한 후에도
        /// 일치하는 파일이 없을 경우 null 값을 반환한다.
        /// </summary>
        public static DirectoryInfo GetSolutionDirectoryPath(string currentPath = null) {
            var currentDirectory    = new DirectoryInfo(currentPath ?? Application.StartupPath);
            // Walks upward from the start folder until a folder holds a .sln file, and returns
            // null once it passes the root.
            while (currentDirectory != null && !currentDirectory.GetFiles("*.sln").Any()) {
                currentDirectory = currentDirectory.Parent;
            }

            return currentDirectory;
        }
    }
}
