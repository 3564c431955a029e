/*
 * Static helpers shared across the framework: design-time and debugger flags, age arithmetic on
 * dates, lazy walks up and down a WinForms control tree, and entry-assembly version and build-time
 * lookups. It also holds summing and joining of variadic values, SQL-style literal quoting that
 * maps null or minimum values to a shared null literal, and IPv4 lookups for local interfaces and
 * for the public address. The rest compares version strings, finds where two strings diverge,
 * pauses while pumping UI messages, and maps the patient-class enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Helper;
using CommonType = Alromex.Framework.Common.Global.CommonType;

// ReSharper disable InconsistentNaming
// ReSharper disable BitwiseOperatorOnEnumWithoutFlags
namespace Alromex.Framework.Common.Global.Util {
    public static class GlobalUtil {
        /// <summary>
        /// Starts as true and stays so until SetIsDesignMode runs, so callers see design mode until
        /// then.
        /// </summary>
        public static bool IsDesignMode = true;
        /// <summary>
        /// Read once when the class is initialized, so attaching a debugger later does not change
        /// it.
        /// </summary>
        public static bool IsDebuggingMode   { get; } = System.Diagnostics.Debugger.IsAttached;

        public static void SetIsDesignMode() {
            IsDesignMode = LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }

        /// <summary>
        /// Counts whole years and months between the dates and always leaves Days at 0.
        /// </summary>
        public static CommonType.Age GetAge(DateTime birthDate, DateTime baseDate) {
            // Accepts any later year, or the same year on or after the birth month and day;
            // anything else falls through to the throw.
            if (baseDate.Year - birthDate.Year > 0 || (baseDate.Year - birthDate.Year == 0 && (birthDate.Month < baseDate.Month || (birthDate.Month == baseDate.Month && birthDate.Day <= baseDate.Day)))) {
                // This is the length of the birth month, not of the month before baseDate.
                var daysPrevMonth = DateTime.DaysInMonth(birthDate.Year, birthDate.Month);
                int ages, months;
                // between / daysPrevMonth is 1 when baseDate.Day >= birthDate.Day and 0 otherwise,
                // which adds the month once its day is reached.
                var between      = baseDate.Day + daysPrevMonth - birthDate.Day;
                if (baseDate.Month > birthDate.Month) {
                    ages   = baseDate.Year - birthDate.Year;
                    // Example: born 2000-03-15, base 2010-05-20 gives 10 years, 5 - 4 + 1 = 2
                    // months; base 2010-05-10 gives 1 month.
                    months = baseDate.Month - (birthDate.Month + 1) + Math.Abs(between / daysPrevMonth); //음수 방지
                } else if (baseDate.Month == birthDate.Month) {
                    if (baseDate.Day >= birthDate.Day) {
                        ages   = baseDate.Year - birthDate.Year;
                        months = 0;
                    } else {
                        // Same month but day not yet reached: one year short, with 11 full months.
                        ages   = (baseDate.Year - 1) - birthDate.Year;
                        months = 11;
                    }
                } else {
                    ages   = (baseDate.Year - 1) - birthDate.Year;
                    // Example: born 2000-10-15, base 2010-03-20 gives 9 years, 3 + 1 + 1 = 5
                    // months.
                    months = baseDate.Month + (11 - birthDate.Month) + Math.Abs(between / daysPrevMonth); //음수 방지
                }

                return new CommonType.Age() {
                                                Years  = ages,
                                                Months = months,
                                                Days   = 0
                                            };
            }

            throw new ArgumentException(Constants.Messages.Errors.InvalidBirthday);
        }

        /// <summary>
        /// Year difference, minus one while this year's birthday is still ahead; e.g. born
        /// 2000-06-10, base 2020-06-09 gives 19. A base before the birth gives a negative result.
        /// </summary>
        public static int GetAgeYear(DateTime birthDate, DateTime baseDate) {
            var age = baseDate.Year - birthDate.Year;
            if (baseDate.Month < birthDate.Month || (baseDate.Month == birthDate.Month && baseDate.Day < birthDate.Day)) {
                age--;
            }

            return age;
        }

        public static CommonType.Age GetAgeYearAndDay(DateTime birthDate, DateTime baseDate) {
            var age        = GetAgeYear(birthDate, baseDate);
            // For a Feb 29 birth in a non-leap year, AddYears lands on Feb 28.
            var calcDate   = birthDate.AddYears(age);
            // Whole days since the last birthday; any time-of-day part is truncated by .Days.
            var calcDays   = (baseDate - calcDate).Days;

            return new CommonType.Age() {
                                            Years  = age,
                                            Months = 0,
                                            Days   = calcDays
                                        };
        }

        /// <summary>
        /// Each control has one parent, so this yields src first and then its parent chain to the
        /// top; it runs lazily as enumerated.
        /// </summary>
        public static IEnumerable<Control> GetAllAncestorControls(Control src) {
            Queue<Control> containers = new Queue<Control>();
            containers.Enqueue(src);
            do {
                var current = containers.Dequeue();
                yield return current;

                if (current.Parent != null) containers.Enqueue(current.Parent);
            } while (containers.Count > 0);
        }

        /// <summary>
        /// Breadth-first: root first, then each level of children in Controls order, evaluated
        /// lazily.
        /// </summary>
        public static IEnumerable<Control> GetAllDescendantControls(Control root) {
            Queue<Control> childs = new Queue<Control>();
            childs.Enqueue(root);
            do {
                var current = childs.Dequeue();
                yield return current;

                foreach (var child in current.Controls.OfType<Control>()) childs.Enqueue(child);
            } while (childs.Count > 0);
        }

        public static Version GetAssemblyVersion(Assembly assembly) {
            return assembly?.GetName().Version;
        }

        public static DateTime GetBuildDateTime() {
            var version  = GetEntryAssemblyVersion();
            var baseDt   = new DateTime(2000, 1, 1);
            var buildDt  = baseDt.AddDays(version.Build);
            buildDt = buildDt.AddSeconds(version.Revision * 2);
            return buildDt;
        }

        /// <summary>
        /// Condition i sets bit i; (true, false, true) gives 1 + 0 + 4 = 5.
        /// </summary>
        public static int GetCheckConditionCombinationValue(params bool[] conditions) {
            return conditions.Select((c, i) => {
                                         var checkValue = c ? 1 : 0;
                                         return checkValue << i;
                                     }).Sum();
        }

        public static string GetEntryAssemblyConfiguration() {
            var assemblyConfig = Assembly.GetEntryAssembly()?.GetCustomAttributes(typeof(AssemblyConfigurationAttribute), false);
            // Gives "Unknown" when the attribute is absent and null when there is no entry
            // assembly.
            return assemblyConfig != null && assemblyConfig.Length == 0 ? "Unknown" : ((AssemblyConfigurationAttribute) assemblyConfig?[0])?.Configuration;
        }

        public static Version GetEntryAssemblyVersion() {
            return Assembly.GetEntryAssembly()?.GetName().Version;
        }

        /// <summary>
        /// 가변 인자 문자열(문자로 표현된 정수)를 전달받아 그것을 정수로 모두 변환해서 더하는 함수입니다.
        /// </summary>
        public static int GetSumValue(params string[] values) {
            // Blank entries are skipped; Convert.ToInt32 throws on non-numeric text.
            return values.Where(x => !string.IsNullOrWhiteSpace(x)).Sum(Convert.ToInt32);
        }

        /// <summary>
        /// 가변 인자 정수를 전달받아 그것을 모두 더하는 함수입니다.
        /// </summary>
        public static int GetSumValue(params int[] values) {
            return values.Sum();
        }

        /// <summary>
        /// 가변 인자 소수를 전달받아 그것을 모두 더하는 함수입니다.
        /// </summary>
        public static double GetSumValue(params double[] values) {
            return values.Sum();
        }

        /// <summary>
        /// 가변 인자 string을 전달받아 사이에 separator를 넣어 연결해주는 함수입니다.
        /// </summary>
        public static string JoinString(string separator, params string[] values) {
            // Null or blank values are dropped, so no doubled separators appear.
            return string.Join(separator, values.Where(value => !string.IsNullOrWhiteSpace(value)));
        }

        public static string QuotedString(this object value) {
            // Doubles single quotes for an SQL-style literal, e.g. O'Neil becomes 'O''Neil'.
            var quoted = Convert.ToString(value).Replace("'", "''");
            return value == null ? Constants.Literals.NullString : $"'{quoted}'";
        }

        public static string QuotedStringRtf(object value) {
            // The verbatim strings match the two characters backslash and n, not a newline.
            var quoted = Convert.ToString(value).Replace("'", "''").Replace(@"\n", @"\\n");
            return value == null ? Constants.Literals.NullString : $"'{quoted}'";
        }


        public static string QuotedString(this DateTime datetime, bool isTimeIncluded = false) {
            var dateString = isTimeIncluded ? datetime.ToString("yyyy-MM-dd HH:mm:ss.fff") : datetime.ToString("yyyy-MM-dd");

            // DateTime.MinValue is treated as no value.
            return datetime <= DateTime.MinValue    ? Constants.Literals.NullString : $"'{dateString}'";
        }

        public static string QuotedString(this TimeSpan timeSpan) {
            // hh is the hours component only, so days drop out: 1.02:03:04 becomes '02:03:04'.
            var dateString = timeSpan.ToString(@"hh\:mm\:ss");

            return timeSpan <= TimeSpan.MinValue ? Constants.Literals.NullString : $"'{dateString}'";
        }

        public static string QuotedString(this DateTime? datetime, bool isTimeIncluded = false) {
            return datetime == null ? Constants.Literals.NullString : GlobalUtil.QuotedString(datetime.Value, isTimeIncluded);
        }

        /// <summary>
        ///  인자로 전달된 네트워크 인터페이스 유형의 로컬 IPv4 주소 리스트를 반환합니다.
        /// </summary>
        public static IEnumerable<string> GetLocalIpV4List(NetworkInterfaceType networkInterfaceType) {
            return GetLocalIpV4List(new[] {networkInterfaceType});
        }

        /// <summary>
        /// Keeps only interfaces that are Up and of a listed type, and only their IPv4 unicast
        /// addresses.
        /// </summary>
        public static IEnumerable<string> GetLocalIpV4List(NetworkInterfaceType[] networkInterfaceTypes) {
            var ipAddressList = new List<string>();
            foreach (var item in NetworkInterface.GetAllNetworkInterfaces().Where(item =>
                networkInterfaceTypes.Contains(item.NetworkInterfaceType)                  && item.OperationalStatus == OperationalStatus.Up)) {
                ipAddressList.AddRange(item.GetIPProperties()
                                            .UnicastAddresses.Where(ip =>
                                                                        ip.Address.AddressFamily == AddressFamily.InterNetwork)
                                            .Select(ip => ip.Address.ToString()));
            }

            return ipAddressList;
        }

        public static string GetExternalIpAddress() {
            using var client  = new WebClient();
            // Synchronous network call to a public service; blocks the caller and throws if the
            // request fails.
            var ipAddress     = client.DownloadString("http://ipinfo.io/ip");

            // Remove any new line and tab characters
            return Regex.Replace(ipAddress, @"\t|\n|\r", string.Empty);
        }


        /// <summary>
        /// Null sorts before non-null. Missing or empty parts count as 0, and the result is the
        /// difference of the first unequal parts, e.g. "1.2.10" vs "1.2.9" gives 1, "1.2" vs
        /// "1.2.0" gives 0. Non-numeric parts throw.
        /// </summary>
        public static int CompareVersion(string target, string source, char separator = '.') {
            if (target == null && source == null)
                return 0;

            if (target == null)
                return -1;

            if (source == null)
                return 1;

            var targetParts = target.Split(separator).ToList();
            var sourceParts = source.Split(separator).ToList();
            var maxLength   = Math.Max(targetParts.Count, sourceParts.Count);
            for (var i = 0; i < maxLength; i++) {
                // Past the end ElementAtOrDefault gives null, and Convert.ToInt32(null) is 0.
                var left  = targetParts.ElementAtOrDefault(i) == string.Empty ? "0" : targetParts.ElementAtOrDefault(i);
                var right = sourceParts.ElementAtOrDefault(i) == string.Empty ? "0" : sourceParts.ElementAtOrDefault(i);
                var value = Convert.ToInt32(left) - Convert.ToInt32(right);
                if (value != 0)
                    return value;

                if (i == maxLength - 1)
                    return 0;
            }

            // Split always yields at least one part, so the loop returns before reaching here.
            throw new InvalidDataException("This exception should not occur.");
        }


        /// <summary>
        /// Gives the first differing index, e.g. "abc" vs "abd" gives 2. When one string is a
        /// prefix of the other, handleLengthDifference returns the shorter length ("ab" vs "abc"
        /// gives 2) instead of -1. Equal strings give -1.
        /// </summary>
        public static int GetFirstBreakIndex(string source1, string source2, bool handleLengthDifference) {
            if (string.IsNullOrEmpty(source1) || string.IsNullOrEmpty(source2)) {
                return handleLengthDifference ? 0 : -1;
            }

            var longString  = source2.Length > source1.Length ? source2 : source1;
            var shortString = source2.Length > source1.Length ? source1 : source2;
            for (var i = 0; i < shortString.Length; i++) {
                if (shortString[i] != longString[i]) {
                    return i;
                }
            }

            if (handleLengthDifference && source1.Length != source2.Length) {
                return shortString.Length;
            }

            return -1;
        }

        /// <summary>
        /// Same filtering as GetLocalIpV4List for the array overload.
        /// </summary>
        public static IEnumerable<string> GetAllLocalIpV4List(NetworkInterfaceType[] networkInterfaceTypes) {
            var ipAddressList = new List<string>();
            foreach (var item in NetworkInterface.GetAllNetworkInterfaces().Where(item =>
                networkInterfaceTypes.Contains(item.NetworkInterfaceType)     && item.OperationalStatus == OperationalStatus.Up)) {
                ipAddressList.AddRange(item.GetIPProperties()
                                            .UnicastAddresses.Where(ip => ip.Address.AddressFamily == AddressFamily.InterNetwork)
                                            .Select(ip                => ip.Address.ToString()));
            }

            return ipAddressList;
        }

        /// <summary>
        ///  전달된 인스턴스를 추적 프록시로 감싸서 반환한다.
        /// </summary>
        public static T CreateProxyObject<T>(T instance) {
            return (T) new AOP.TraceProxy<T>(instance).GetTransparentProxy();
        }

        /// <summary>
        /// 동작 멈추는 함수 : 동작하도록 From.Run() 사용할 것
        /// </summary>
        public static DateTime Delay(int ms) {
            // Spins with DoEvents until the target time passes, so UI messages, including
            // re-entrant event handlers, run during the wait.
            DateTime ThisMoment = DateTime.Now;
            TimeSpan duration   = new TimeSpan(0, 0, 0, 0, ms);
            DateTime AfterWards = ThisMoment.Add(duration);

            while (AfterWards >= ThisMoment) {
                Application.DoEvents();
                ThisMoment = DateTime.Now;
            }

            return DateTime.Now;
        }

        /// <summary>
        /// 외래환자면 외래 접미사, 입원환자면 입원 접미사를 반환한다 
        /// </summary>
        /// <param name="patientClass">입원 또는 외래</param>
        public static string GetAlromexPatientClassString(this Enums.환자구분 patientClass) {
            // Any value other than 외래 gets the inpatient suffix.
            return patientClass == Enums.환자구분.외래
                       ? Constants.Affixes.Postfix.Outpatient
                       : Constants.Affixes.Postfix.Inpatient;
        }

        /// <summary>
        /// 외래면 true, 입원이면 false
        /// </summary>
        public static bool GetAlromexPatientClassBool(Enums.환자구분 patientClass) {
            return patientClass == Enums.환자구분.외래;
        }
    }
}
