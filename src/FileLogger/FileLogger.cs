/*
 * Appends timestamped lines to the text file named by the LogFilePath setting, through one shared
 * instance. Each call looks the setting up and resolves a relative path against the application
 * base directory. It writes under a static lock, so concurrent calls in this process do not
 * interleave lines.
 */
using System;
using System.Configuration;
using System.IO;

namespace FileLogger
{
    /// <summary>
    /// writes log lines to the file named by the LogFilePath setting
    /// </summary>
    public class FileLogger
    {
        private static readonly FileLogger instance = new FileLogger();
        private static readonly object fileLock = new object();

        public static FileLogger SingleInstance
        {
            get { return instance; }
        }

        public void LogMessage(string message, MessageType messageType = MessageType.Information)
        {
            string logFilePath = ConfigurationManager.AppSettings["LogFilePath"];
            // An empty or missing setting turns logging off silently instead of throwing.
            if (string.IsNullOrEmpty(logFilePath))
            {
                return;
            }
            if (!Path.IsPathRooted(logFilePath))
            {
                logFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, logFilePath);
            }
            lock (fileLock)
            {
                // Line shape: UTC time with milliseconds, the message type in brackets, then the
                // text, as in "<yyyy-MM-dd> 10:15:02.123 [Information] saved".
                File.AppendAllText(logFilePath, DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + messageType + "] " + message + Environment.NewLine);
            }
        }
    }
}
