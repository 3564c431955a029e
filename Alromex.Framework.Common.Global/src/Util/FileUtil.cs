/*
 * File helpers that read a file into bytes or Base64, copy a folder tree, and mirror an FTP folder
 * tree into a local folder. FtpDownload lists a remote folder through ConnectFtp and parses each
 * listing line into a WinFtp entry. It then walks the entries: folders are created locally and
 * downloaded by recursion, and files are streamed to disk. IsInsideFolder checks each local target
 * path first, and entries whose resolved path falls outside the destination are skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Model;

namespace Alromex.Framework.Common.Global.Util
{
	/// <summary>
	/// 파일처리 유틸
	/// </summary>
	public static class FileUtil
	{
		/// <summary>
		/// Allocates a buffer of the file's length up front and fills it with one Read call on the
		/// opened stream.
		/// </summary>
		public static byte[] GetFileBinary(string filePathName)
		{
			FileInfo fileInfo = new FileInfo(filePathName);
			byte[] fileBytes = new byte[fileInfo.Length];
			using (FileStream fs = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read))
			{
				fs.Read(fileBytes, 0, fileBytes.Length);
			}
			return fileBytes;
		}

		public static string GetBase64String(string filePathName)
		{
			return Convert.ToBase64String(GetFileBinary(filePathName));
		}

		public static void CopyFolder(string sourceFolder, string destFolder)
		{
			// A missing source folder returns silently; the destination is created if needed, and
			// existing files there are overwritten.
			if (!Directory.Exists(sourceFolder)) return;

			Directory.CreateDirectory(destFolder);
			// Get all files 
			string[] files = Directory.GetFiles(sourceFolder);
			string[] folders = Directory.GetDirectories(sourceFolder);

			foreach (var file in files)
			{
				string name = Path.GetFileName(file);
				string dest = Path.Combine(destFolder, name);
				File.Copy(file, dest, true);
			}

			foreach (string folder in folders)
			{
				string name = Path.GetFileName(folder);
				// Subfolders are copied by recursion, so the whole tree below sourceFolder is
				// mirrored.
				string dest = Path.Combine(destFolder, name ?? throw new InvalidOperationException());
				CopyFolder(folder, dest);
			}
		}

        #region ftp 연결
        private static FtpWebResponse ConnectFtp(string url, string method, Action<FtpWebRequest> action = null)
        {
            //ftp 접속
            var request = WebRequest.Create(url) as FtpWebRequest;
            if (request == null)
                return null;
            request.UseBinary = true;
            // Active mode is used, so the server opens the data connection back to this client.
            request.UsePassive = false;
            request.Method = method;

            //ftp ID,Password
            request.Credentials = new NetworkCredential(Constants.UpdateServerInfo.FtpId, Constants.UpdateServerInfo.FtpPwd);

            //기타 설정
            if (action != null)
            {
                // The optional callback can adjust the request further before GetResponse sends
                // it.
                action(request);
            }

            //결과 
            return request.GetResponse() as FtpWebResponse;

        }
        #endregion

        //접속할 ftp폴더인 sourceFolder, 저장할 폴더인 destFolder
        public static void FtpDownload(string sourceFolder, string destFolder)
        {
            // The whole listing is read and its response closed before any download starts, so
            // recursive calls run without a listing connection held open.
            List<WinFtp> ftpDatas = new List<WinFtp>();

            //LIST에 의해 해당폴더의 리스트를 저장한다.
            using (var list = ConnectFtp(sourceFolder, WebRequestMethods.Ftp.ListDirectoryDetails))
            {
                using (var stream = list.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(stream ?? throw new InvalidOperationException()))
                    {
                        while (true)
                        {
                            string line = reader.ReadLine();
                            // Reading stops at the end of the stream or at the first blank line.
                            if (string.IsNullOrWhiteSpace(line))
                            {
                                break;
                            }
                            // Splits on whitespace into at most FtpInfoSplitLength parts, so the
                            // last part keeps any spaces inside a name. With a limit of four, a
                            // line of date, time, "<DIR>" and "My Docs" gives four parts with the
                            // name whole.
                            var split = new Regex(@"\s+").Split(line, Constants.UpdateServerInfo.FtpInfoSplitLength);

                            //파일, 폴더만 저장하고 빈칸(split.Length = 4)인 경우는 생략함
                            //파일과 폴더는 FTP형식을 위해 4개의 인수를 받아온다. 
                            if (split.Length == Constants.UpdateServerInfo.FtpInfoSplitLength)
                            {
                                // Only lines that yield exactly the limit's number of parts become
                                // entries; shorter lines are dropped.
                                WinFtp ftpData = new WinFtp()
                                {
                                    Date = split[0],
                                    Time = split[1],
                                    Size = split[2],
                                    Name = split[3]
                                };
                                ftpDatas.Add(ftpData);
                            }
                        }
                    }
                }
            }


            // Remote paths are joined with '/' and local paths with a backslash.
            foreach (var ftpData in ftpDatas)
            {
                //폴더 안의 파일을 읽기 위해 경로를 세팅해준다.
                string sFileUrl = sourceFolder + "/" + ftpData.Name;
                string dFileUrl = destFolder + "\\" + ftpData.Name;
                //저장할 폴더 밖을 가리키는 항목은 건너뛴다.
                if (!IsInsideFolder(destFolder, dFileUrl))
                {
                    continue;
                }
                //폴더이면
                if (ftpData.Size.Equals("<DIR>"))
                {
                    // A size column of "<DIR>" marks a folder in this listing format. The folder
                    // is created locally before recursing so that nested files have a parent.
                    Directory.CreateDirectory(dFileUrl);
                    FtpDownload(sFileUrl, dFileUrl);//재귀를 타면서 폴더 안에 있는 파일들도 가져온다.
                }
                else //파일이면
                {
                    //다운로드
                    using (var download = ConnectFtp(sFileUrl, WebRequestMethods.Ftp.DownloadFile))
                    {
                        using (var ftpStream = download.GetResponseStream())
                        {
                            // File.Create overwrites an existing local file, and a null response
                            // stream leaves the new file empty.
                            using (var fileStream = File.Create(dFileUrl))
                            {
                                ftpStream?.CopyTo(fileStream);
                            }
                        }
                    }

                }
            }
        }

        private static bool IsInsideFolder(string folder, string path)
        {
            // Appending the separator before normalising makes a sibling such as C:\dataX fail the
            // prefix test against C:\data\.
            var basePath = Path.GetFullPath(folder + Path.DirectorySeparatorChar);
            var fullPath = Path.GetFullPath(path);
            // The length check rejects the folder itself. With folder C:\d, an entry named "."
            // resolves to C:\d, which is shorter than C:\d\, and ".." resolves to C:\, so both are
            // skipped; the prefix comparison ignores case.
            return fullPath.Length > basePath.Length
                && fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

    }
}
