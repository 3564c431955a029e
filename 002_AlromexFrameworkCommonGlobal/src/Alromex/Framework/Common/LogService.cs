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
            LogManager.Configuration = config;
            logger = LogManager.GetLogger("Alromex");
        }

        public static LogService Instance => instance ?? CreateInstance();

        public static LogService CreateInstance()
        {
            return instance ??= new LogService();
        }

        public void Trace(string message) => logger.Trace(message);

        public void Debug(string message) => logger.Debug(message);

        public void Info(string message) => logger.Info(message);

        public void Error(string message) => logger.Error(message);

        public void Error(Exception exception) => logger.Error(exception, exception.Message);

        public void Error(string message, Exception exception) => logger.Error(exception, message);
    }
}
