/*
 * Collects host information for display or reporting: IPv4 addresses from a DNS lookup of the host
 * name, machine and user names, an OS label, CPU name and physical memory from WMI, and per-screen
 * resolution as JSON. The OS label is built by GetOsVersion, which sends Environment.OSVersion to
 * GetOsDescription; that picks the Windows 9x or NT table by platform, and the NT table hands
 * major version 6 to a minor-version table. An empty description means the version is unknown, and
 * the "Windows" prefix is then skipped. Both WMI queries go through GetDeviceInfo, and memory is
 * scaled by CalculateSize. For screens, one scaling factor is measured first and then applied to
 * every screen in MakeScreenInfoList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Drawing;
using System.Management;
using System.Text;
using System.Windows.Forms;

using Forms = System.Windows.Forms;
using Newtonsoft.Json;
using Alromex.Framework.Common.Global.Helper;

namespace Alromex.Framework.Common.Global.Util {
    public static class SystemUtil {
        public static string GetIpAddress() {
            // Returns null when the host has no IPv4 address, and the first one when it has
            // several.
            return Dns.GetHostEntry(Dns.GetHostName()).AddressList.FirstOrDefault(x => x.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)?.ToString();
        }

        /// <summary>
        /// Keeps every IPv4 entry in the order DNS returns them and gives an empty list when there
        /// is none, where GetIpAddress keeps only the first.
        /// </summary>
        public static List<IPAddress> GetIpAddresses() {
            return Dns.GetHostEntry(Dns.GetHostName()).AddressList
                      .Where(x => x.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).ToList();
        }

        public static string GetMachineName() {
            return Environment.MachineName;
        }

        /// <summary>
        /// Gives exactly the same result as GetOsVersion.
        /// </summary>
        public static string GetFullOsVersion() {
            return GetOsVersion();
        }

        public static string GetOsVersion() {
            var os          = Environment.OSVersion;
            var description = GetOsDescription(os);
            if (string.IsNullOrWhiteSpace(description)) {
                // Returns the empty description for unknown platforms or versions instead of a
                // partial "Windows" string.
                return description;
            }

            // On 64-bit Windows 10 with no service pack this gives "Windows 10 (x64)"; a non-blank
            // ServicePack is appended after one space.
            description = "Windows " + description + " " + (Environment.Is64BitOperatingSystem ? "(x64)" : "(x86)") + (!string.IsNullOrWhiteSpace(os.ServicePack) ? " " + os.ServicePack : string.Empty);

            return description;
        }

        private static string GetOsDescription(OperatingSystem os) {
            // Any other platform, such as Unix, falls through to the empty description.
            switch (os.Platform) {
                case PlatformID.Win32Windows:
                    return GetWindowsOsDescription(os.Version);

                case PlatformID.Win32NT:
                    return GetNtOsDescription(os.Version);
            }

            return string.Empty;
        }

        /// <summary>
        /// Only the minor version is checked here (4.0, 4.10, 4.90); the major version is not.
        /// </summary>
        private static string GetWindowsOsDescription(Version version) {
            switch (version.Minor) {
                case 0:
                    // Windows 95
                    return "95";

                // Second Edition is build 2222 (4.10.2222A).
                case 10 when version.Build == 2222:
                    // Windows 98 Second Edition
                    return "98SE";

                case 10:
                    // Windows 98
                    return "98";

                case 90:
                    // Windows Me
                    return "Me";

                default:
                    return string.Empty;
            }
        }

        private static string GetNtOsDescription(Version version) {
            switch (version.Major) {
                case 3:
                    // Windows NT 3.51
                    return "NT 3.51";

                case 4:
                    // Windows NT 4.0
                    return "NT 4.0";

                // Version 5.0 maps to 2000, and every other 5.x minor, 5.1 or 5.2, maps to XP.
                case 5:
                    return version.Minor == 0 ? "2000" : "XP";

                case 6:
                    return GetMinorDescriptionForNtOsMajor6(version.Minor);

                case 10:
                    // Windows 10
                    return "10";

                default:
                    return string.Empty;
            }
        }

        private static string GetMinorDescriptionForNtOsMajor6(int minor) {
            switch (minor) {
                case 0:
                    // Windows Vista
                    return "Vista";

                case 1:
                    // Windows 7
                    return "7";

                case 2:
                    // Windows 8
                    return "8";

                // Any other minor counts as 8.1; without a manifest, later versions also report
                // 6.2.
                default:
                    // Windows 8.1
                    return "8.1";
            }
        }

        public static string GetLoginUserName() {
            return Environment.UserName;
        }

        public static List<string> GetDriveInfos() {
            return new List<string>();
        }

        /// <summary>
        /// Each processor instance appends "CPU: " and its name with no separator, so two
        /// processors run together in one string; the result is empty when WMI returns no
        /// instances.
        /// </summary>
        public static string GetProcessorInfo() {
            var sb = new StringBuilder(string.Empty);
            using var devices = GetDeviceInfo("Win32_Processor");
            foreach (var managementBaseObject in devices)
            {
                sb.Append("CPU: " + ((ManagementObject)managementBaseObject).Properties["Name"].Value);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Win32_ComputerSystem normally has one instance, but each instance found appends its own
        /// "Memory: ...MB" with no separator.
        /// </summary>
        public static string GetMemorySize() {
            var sb = new StringBuilder(string.Empty);
            using var devices = GetDeviceInfo("Win32_ComputerSystem");
            foreach (var managementBaseObject in devices)
            {
                var computerSystem = (ManagementObject)managementBaseObject;
                // Converts bytes to MB rounded to a whole number, e.g. 17179869184 becomes
                // 16384MB.
                sb.Append("Memory: " + CalculateSize(Convert.ToDouble(computerSystem.Properties["TotalPhysicalMemory"].Value), Enums.SizeType.MByte) + "MB");
            }

            return sb.ToString();
        }

        /// <summary>
        /// The JSON array holds one entry per screen, in Screen.AllScreens order.
        /// </summary>
        public static string GetScreenResolution() {
            var screens = new List<CommonType.ScreenResolution>();
            // One scaling factor, taken from the primary desktop, is applied to every screen.
            float screenScalingFactor = GetScreenScalingFactor();

            MakeScreenInfoList(screens, screenScalingFactor);

            return ObjectHelper.ToJson(screens, false);
        }

        private static void MakeScreenInfoList(ICollection<CommonType.ScreenResolution> screenResolutions, float screenScalingFactor) {
            // FactorWidth and FactorHeight keep the Bounds size as reported, while the DeskTop
            // values scale it up and truncate it to int, e.g. 1536 * 1.25 = 1920.
            foreach (var s in Forms.Screen.AllScreens) {
                screenResolutions.Add(new CommonType.ScreenResolution {
                                                                          ScreenName           = s.DeviceName,
                                                                          FactorWidth          = s.Bounds.Width,
                                                                          FactorHeight         = s.Bounds.Height,
                                                                          DeskTopWidth         = (int) (s.Bounds.Width * screenScalingFactor),
                                                                          DeskTopHeight        = (int) (s.Bounds.Height * screenScalingFactor),
                                                                          ScreenScalingFactor = screenScalingFactor
                                                                      });
            }
        }

        private static float GetScreenScalingFactor() {
            // A Graphics made from a zero window handle reads the whole desktop. The HDC is
            // released before the using block disposes the Graphics, because the Graphics cannot
            // be used while its HDC is held.
            using var g  = Graphics.FromHwnd(IntPtr.Zero);
            var desktop  = g.GetHdc();
            var logicalScreenHeight   = WinAPI.Win32.GetDeviceCaps(desktop, (int) DeviceCap.VERTRES);
            var physicalScreenHeight = WinAPI.Win32.GetDeviceCaps(desktop, (int) DeviceCap.DESKTOPVERTRES);
            g.ReleaseHdc(desktop);

            // Physical height divided by logical height, e.g. 1080 / 864 = 1.25 at 125% scaling.
            return (float) physicalScreenHeight/ logicalScreenHeight;
        }

        /// <summary>
        /// GetInstances returns every instance of the named WMI class, and callers dispose the
        /// returned collection with their own using.
        /// </summary>
        private static ManagementObjectCollection GetDeviceInfo(string info) {
            using var searcher = new ManagementClass(info);
            return searcher.GetInstances();
        }

        /// <summary>
        /// Defaults to GByte, so 8589934592 bytes becomes 8. Math.Round(double) rounds midpoints to
        /// the nearest even number, so 2.5 becomes 2.
        /// </summary>
        private static double CalculateSize(double memorySize, Enums.SizeType type = Enums.SizeType.GByte) {
            switch (type) {
                case Enums.SizeType.GByte:
                    memorySize /= (1024.0 * 1024.0 * 1024.0);
                    // Each case divides once and then jumps to Byte for rounding; it does not fall
                    // through the smaller units.
                    goto case Enums.SizeType.Byte;
                case Enums.SizeType.MByte:
                    memorySize /= (1024.0 * 1024.0);
                    goto case Enums.SizeType.Byte;
                case Enums.SizeType.KByte:
                    memorySize /= 1024.0;
                    goto case Enums.SizeType.Byte;
                case Enums.SizeType.Byte:
                    return Math.Round(memorySize);

                // Any SizeType value other than the four handled units throws here.
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
