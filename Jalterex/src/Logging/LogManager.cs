using System;
using System.Diagnostics;
using System.IO;

namespace Jalterex.Logging
{
    /// <summary>
    /// Creates the loggers of the program and reads the logging configuration, through log4net.
    /// </summary>
    public static class LogManager
    {
        /// <summary>
        /// Gets the logger named after the type of the method that calls it.
        /// </summary>
        public static ILog GetLogger()
        {
            Type caller = new StackFrame(1, false).GetMethod().DeclaringType;
            return GetLogger(caller);
        }

        public static ILog GetLogger(Type type)
        {
            return new Log(log4net.LogManager.GetLogger(type));
        }

        public static ILog GetLogger(string name)
        {
            return new Log(log4net.LogManager.GetLogger(typeof(LogManager).Assembly, name));
        }

        /// <summary>
        /// Reads the log4net configuration from the given XML file and watches it for changes.
        /// </summary>
        public static void Configure(string path)
        {
            log4net.Config.XmlConfigurator.ConfigureAndWatch(new FileInfo(path));
        }

        private sealed class Log : ILog
        {
            private readonly log4net.ILog _log;

            public Log(log4net.ILog log)
            {
                _log = log;
            }

            public bool IsDebugEnabled { get { return _log.IsDebugEnabled; } }
            public bool IsInfoEnabled { get { return _log.IsInfoEnabled; } }
            public bool IsFatalEnabled { get { return _log.IsFatalEnabled; } }

            public void Debug(object message) { _log.Debug(message); }
            public void Debug(object message, Exception exception) { _log.Debug(message, exception); }
            public void DebugFormat(string format, params object[] args) { _log.DebugFormat(format, args); }
            public void Info(object message) { _log.Info(message); }
            public void Info(object message, Exception exception) { _log.Info(message, exception); }
            public void InfoFormat(string format, params object[] args) { _log.InfoFormat(format, args); }
            public void Warn(object message) { _log.Warn(message); }
            public void Warn(object message, Exception exception) { _log.Warn(message, exception); }
            public void WarnFormat(string format, params object[] args) { _log.WarnFormat(format, args); }
            public void Error(object message) { _log.Error(message); }
            public void Error(object message, Exception exception) { _log.Error(message, exception); }
            public void ErrorFormat(string format, params object[] args) { _log.ErrorFormat(format, args); }
            public void Fatal(object message) { _log.Fatal(message); }
            public void Fatal(object message, Exception exception) { _log.Fatal(message, exception); }
        }
    }
}
