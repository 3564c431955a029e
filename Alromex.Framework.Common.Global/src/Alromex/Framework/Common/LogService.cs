/*
 * Sets up NLog the first time Instance or CreateInstance is used, with one file target that takes
 * every level from Trace to Fatal. It then offers thin level methods over one named logger.
 * Building the service also adds a listener to System.Diagnostics.Trace, so trace output from
 * elsewhere in the process goes to the same file at Info level. The file name holds the short
 * date, so each date writes to its own file.
 */
using System;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace Alromex.Framework.Common
{
    /// <summary>
    /// The program's log: one file a day in the Log folder beside the program, through NLog.
    /// </summary>
    public class LogService
    {
        private static LogService instance;

        private readonly Logger logger;

        private LogService()
        {
            var config = new LoggingConfiguration();
            var file = new FileTarget("file")
            {
                FileName = "${basedir}/Log/${shortdate}.log",
                Layout = "${longdate} ${level:uppercase=true} ${message}${onexception:${newline}${exception:format=tostring}}",
                Encoding = System.Text.Encoding.UTF8
            };
            config.AddRule(LogLevel.Trace, LogLevel.Fatal, file);
            // Assigning LogManager.Configuration replaces whatever NLog configuration the process
            // already had.
            LogManager.Configuration = config;
            logger = LogManager.GetLogger("Alromex");
            // The listener gets this and not Instance because instance is still null here:
            // CreateInstance assigns it only after the constructor returns, so going through
            // Instance would build a second service.
            System.Diagnostics.Trace.Listeners.Add(new TraceForwarder(this));
        }

        public static LogService Instance => instance ?? CreateInstance();

        public static LogService CreateInstance()
        {
            // ??= builds only when no instance exists yet, so every later call returns the first
            // one.
            return instance ??= new LogService();
        }

        public void Trace(string message) => logger.Trace(message);

        public void Debug(string message) => logger.Debug(message);

        public void Info(string message) => logger.Info(message);

        public void Error(string message) => logger.Error(message);

        /// <summary>
        /// Uses the exception's own message as the log text; the layout's onexception part then
        /// adds the full exception text on the next line.
        /// </summary>
        public void Error(Exception exception) => logger.Error(exception, exception.Message);

        public void Error(string message, Exception exception) => logger.Error(exception, message);

        /// <summary>
        /// Lines that libraries write to System.Diagnostics.Trace (the web host's logger) go to
        /// the program's log too.
        /// </summary>
        private sealed class TraceForwarder : System.Diagnostics.TraceListener
        {
            private readonly LogService log;

            public TraceForwarder(LogService log)
            {
                this.log = log;
            }

            /// <summary>
            /// Write and WriteLine each log a whole Info entry, so a line written in pieces through
            /// Write becomes several entries.
            /// </summary>
            public override void Write(string message) => log.Info(message);

            public override void WriteLine(string message) => log.Info(message);
        }
    }
}
