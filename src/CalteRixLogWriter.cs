using System;
using System.IO;

namespace RALSATOR
{
    /// <summary>
    /// Process-wide log writer. Each entry is written with its time to the log file in the temp
    /// folder; failures to write are ignored so that logging never breaks a job.
    /// </summary>
    public class CalteRixLogWriter
    {
        private static readonly CalteRixLogWriter _instance = new CalteRixLogWriter();
        private readonly object _locker = new object();
        private readonly string _logFile = Path.Combine(Path.GetTempPath(), "RALSATOR.log");

        private CalteRixLogWriter()
        {
        }

        /// <summary>
        /// The shared writer.
        /// </summary>
        public static CalteRixLogWriter Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Writes the exception with its stack trace.
        /// </summary>
        public void WriteLog(Exception exception)
        {
            WriteLog(exception == null ? "(null exception)" : exception.ToString());
        }

        /// <summary>
        /// Writes one message line preceded by the current time.
        /// </summary>
        public void WriteLog(string message)
        {
            try
            {
                lock (_locker)
                {
                    File.AppendAllText(_logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
