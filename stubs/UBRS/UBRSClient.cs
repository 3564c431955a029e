// Stand-in for UBRS, the clinic's file store (a file repository service on one PC of the clinic,
// which no registry serves): it keeps each service's files under a folder on this machine,
// <root>/<service code>/<relative path>. Return codes are ints; 0 is success.
using System;
using System.IO;

namespace UBRS
{
    public class UBRSClient
    {
        public const int Success = 0;
        public const int FileNotFound = 1;
        public const int InvalidPath = 2;
        public const int IOFailure = 3;

        private readonly string root;

        public UBRSClient(string root)
        {
            this.root = Path.GetFullPath(root);
        }

        /// <summary>
        /// Stores the local file under the service's relative path, replacing what was there.
        /// </summary>
        public int Upload(string serviceCode, string localPath, string remotePath)
        {
            return Run(serviceCode, remotePath, stored =>
            {
                if (!File.Exists(localPath)) return FileNotFound;
                Directory.CreateDirectory(Path.GetDirectoryName(stored));
                File.Copy(localPath, stored, true);
                return Success;
            });
        }

        /// <summary>
        /// Copies the stored file to the local path, creating its folders.
        /// </summary>
        public int Download(string serviceCode, string remotePath, string localPath)
        {
            return Run(serviceCode, remotePath, stored =>
            {
                if (!File.Exists(stored)) return FileNotFound;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(localPath)));
                if (!string.Equals(Path.GetFullPath(localPath), stored, StringComparison.Ordinal))
                {
                    File.Copy(stored, localPath, true);
                }
                return Success;
            });
        }

        public int Delete(string serviceCode, string remotePath)
        {
            return Run(serviceCode, remotePath, stored =>
            {
                if (!File.Exists(stored)) return FileNotFound;
                File.Delete(stored);
                return Success;
            });
        }

        private int Run(string serviceCode, string remotePath, Func<string, int> action)
        {
            if (string.IsNullOrEmpty(serviceCode) || string.IsNullOrEmpty(remotePath)) return InvalidPath;
            var serviceRoot = Path.Combine(root, serviceCode) + Path.DirectorySeparatorChar;
            var stored = Path.GetFullPath(Path.Combine(serviceRoot, remotePath.Replace('\\', '/').TrimStart('/')));
            if (!stored.StartsWith(serviceRoot, StringComparison.Ordinal)) return InvalidPath;
            try
            {
                return action(stored);
            }
            catch (IOException)
            {
                return IOFailure;
            }
            catch (UnauthorizedAccessException)
            {
                return IOFailure;
            }
        }
    }
}
