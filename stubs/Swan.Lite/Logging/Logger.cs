// Stand-in for the Swan.Lite library (not served for net48): Swan.Logging.Logger, the static logger the
// server and the controllers call as Logger.Info(msg, source), Logger.Error(msg, source) and "msg".Error(source).
// Lines go to System.Diagnostics.Trace (TraceInformation / TraceError), so the program decides where they
// end up by adding a TraceListener (e.g. one that forwards to its LogService).
using System;
using System.Diagnostics;
using System.Globalization;

namespace Swan.Logging
{
    public static class Logger
    {
        /// <summary>Logs an informational line; usable as <c>Logger.Info(msg, source)</c> or <c>msg.Info(source)</c>.</summary>
        public static void Info(this string message, string source = null)
            => Trace.TraceInformation(Format("INF", message, source));

        /// <summary>Logs an error line; usable as <c>Logger.Error(msg, source)</c> or <c>msg.Error(source)</c>.</summary>
        public static void Error(this string message, string source = null)
            => Trace.TraceError(Format("ERR", message, source));

        private static string Format(string level, string message, string source)
        {
            var time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            return string.IsNullOrEmpty(source)
                ? $"{time} {level} {message}"
                : $"{time} {level} [{source}] {message}";
        }
    }
}
