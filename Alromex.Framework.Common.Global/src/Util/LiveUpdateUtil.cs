/*
 * Registry and file steps around updating an installed program. CheckExistUpdater reads the
 * install folder from a registry value and promotes a pending updater copy, the updater name with
 * a "_" suffix, over the updater executable. UpdateProgram moves a newly unpacked updater from the
 * temp folder into the application folder and starts it. WriteUsageInformation and
 * DeleteUnusedInformation manage named values under a per-product registry key: the first writes
 * one value, and the second removes names that are not on an allowed list.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Common.Global.Util
{
	public static class LiveUpdateUtil
	{
        //이 함수에서는 프로그램 시동전 체크해야함.
		public static void CheckExistUpdater()
		{
            //업데이트 할 커스텀 프로그램 경로
            var subKey = Environment.Is64BitOperatingSystem ? Constant.Constants.LiveUpdate.Registry.LiveServiceX64AlromexServer : Constant.Constants.LiveUpdate.Registry.LiveServiceX32AlromexServer;
			// The key is opened for writing under HKEY_LOCAL_MACHINE, with the 64- or 32-bit path
			// chosen by the operating system; a missing key ends the check with nothing done.
			using var key = Registry.LocalMachine.OpenSubKey(subKey, true);
            if (key == null)
            {
                return;
            }

            //업데이터가 복사되었는지 확인하여, 이전에 아직 덮어쓰기 못한 Update_.exe가 있다면, 덮어쓰기해줌.
            var installPath = key.GetValue(Constant.Constants.LiveUpdate.Names.InstallPath);
			// The suffixed copy is the pending updater; if it is absent, there is nothing to
			// promote.
			var pTempExistUpdater = Path.Combine(Convert.ToString(installPath), Constant.Constants.LiveUpdate.AssemblyNames.Updater + "_.exe");
			var pExistUpdater = Path.Combine(Convert.ToString(installPath), Constant.Constants.LiveUpdate.AssemblyNames.Updater + ".exe");
			if (!File.Exists(pTempExistUpdater))
			{
				return;

			}
			// Copies with overwrite and then deletes, so the pending file is removed only after
			// the target has been replaced; if the copy throws, the pending file stays for a later
			// run.
			File.Copy(pTempExistUpdater, pExistUpdater, true);
			File.Delete(pTempExistUpdater);
		}

        //업데이트된 바이너리를 덮어쓰고 자신은 삭제함.
        public static Process UpdateProgram()
		{
			//업데이트된 바이너리 있는지 확인하고, 있다면 복사
			var pTempUpdaterParent = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Constant.Constants.LiveUpdate.ZipTempFolder);
			// The temp copy sits in ZipTempFolder under the app base directory; when it is absent,
			// the updater already in the base directory is started as is, and the returned Process
			// lets the caller track it.
			var tempUpdaterName = Constant.Constants.LiveUpdate.AssemblyNames.Updater + ".exe";
			var pTempUpdater = Path.Combine(pTempUpdaterParent, tempUpdaterName);

            
			if (File.Exists(pTempUpdater))
			{
                // Overwrites the installed updater first and only then deletes the temp copy.
                File.Copy(pTempUpdater, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, tempUpdaterName), true);
                File.Delete(pTempUpdater);
            }

            //업데이터를 실행시킨다.
            return Process.Start(new ProcessStartInfo
            {
                FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, tempUpdaterName),
                WindowStyle = ProcessWindowStyle.Hidden,
				UseShellExecute = true
			});
        }


        //인스톨시 유저 정보 기록
        public static void WriteUsageInformation(UsageInformationTypes usageInformation, string value = "")
        {
            var subKey = Environment.Is64BitOperatingSystem ? Constant.Constants.LiveUpdate.Registry.LiveServiceX64 : Constant.Constants.LiveUpdate.Registry.LiveServiceX32;
            // CreateSubKey opens the key or creates it, together with the Custom\AlromexServer
            // child below it, so the write also works when the keys do not yet exist.
            using var parentKey = Registry.LocalMachine.CreateSubKey(subKey);
            using var key = parentKey?.CreateSubKey(Constant.Constants.LiveUpdate.Names.Custom + "\\" + Constant.Constants.LiveUpdate.AssemblyNames.AlromexServer);
            if (key == null)
            {
                LogService.Instance.Error(Constant.Constants.Messages.CantOpenSubKeyInRegistry ?? "");
                return;
            }

            //입력받은 값이 1KB 넘어가면 1023까지만 저장되도록 수정
            if (value.Length >= 1024)
                value = value.Substring(0, 1023);

            // Values of 1024 characters or more are cut to 1023. The value name comes from the
            // UsageInformationName map for the given type. An empty or whitespace value is
            // replaced by the current local time, with the day abbreviation taken from the current
            // culture.
            key.SetValue(CommonType.TypeValue.UsageInformationName[usageInformation],
                string.IsNullOrWhiteSpace(value) ? DateTime.Now.ToString("yyyy-MM-dd(ddd) HH:mm:ss") : value);
        }

        //레지스트리에 기록된 사용자정보중 사용하지 않는 정보 삭제
        public static void DeleteUnusedInformation()
        {
            var registryKey = Environment.Is64BitOperatingSystem ? Constant.Constants.LiveUpdate.Registry.LiveServiceX64 : Constant.Constants.LiveUpdate.Registry.LiveServiceX32;
            var subKey = registryKey + "\\" + Constant.Constants.LiveUpdate.Names.Custom + "\\" + Constant.Constants.LiveUpdate.AssemblyNames.AlromexServer;
            using var key = Registry.LocalMachine.OpenSubKey(subKey, true);
            if (key == null)
            {
                return;
            }
            var valueNames = key.GetValueNames();
            foreach (var value in valueNames)
            {
                // Any value name not in UsageInfos is deleted, so a value survives only if its
                // name is listed there; a missing key simply returns.
                if (Constant.Constants.LiveUpdate.UsageInfos.Contains(value) == false)
                {
                    key.DeleteValue(value);
                }
            }

        }

    }
}
