using System;
using System.IO;
using UBRS;

namespace Alromex.Framework.Business.Common.Util
{
    /// <summary>
    /// The clinic's file store: files kept per service code under a relative path. Codes are
    /// ints; SuccessCode is success.
    /// </summary>
    public static class UBRSUtil
    {
        public const int SuccessCode = UBRSClient.Success;

        /// <summary>
        /// The store's folder on this machine: the UBRSRoot setting (environment variable first),
        /// else the UBRS folder beside the program.
        /// </summary>
        private static UBRSClient Client => new UBRSClient(
            Environment.GetEnvironmentVariable("UBRSRoot")
            ?? System.Configuration.ConfigurationManager.AppSettings["UBRSRoot"]
            ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UBRS"));

        public static int GetFile(string serviceCode, string remotePath, string localPath)
        {
            return Client.Download(serviceCode, remotePath, localPath);
        }

        public static int PutFile(string serviceCode, string localPath, string remotePath)
        {
            return Client.Upload(serviceCode, localPath, remotePath);
        }

        public static int DeleteFile(string serviceCode, string remotePath)
        {
            return Client.Delete(serviceCode, remotePath);
        }

        public static string GetErrorMsg(int code)
        {
            switch (code)
            {
                case UBRSClient.Success:
                    return string.Empty;
                case UBRSClient.FileNotFound:
                    return $"[UBRS Error {code}] 파일을 찾을 수 없습니다.";
                case UBRSClient.InvalidPath:
                    return $"[UBRS Error {code}] 허용되지 않은 경로입니다.";
                default:
                    return $"[UBRS Error {code}] 파일을 읽거나 쓸 수 없습니다.";
            }
        }
    }
}
