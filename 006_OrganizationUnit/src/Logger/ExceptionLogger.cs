/*
 * Writes timestamped log lines to a file named after the logger, in a Logs folder beside the
 * executing assembly. The overloads all build one line, "ERROR class method message exception" or
 * "INFO message", and pass it to Write. Write appends under a lock shared by every instance and
 * swallows any failure.
 */
using System;
using System.IO;
using System.Reflection;

namespace Logger
{
    /// <summary>
    /// Appends log lines to Logs/&lt;name&gt;.log beside the executing assembly.
    /// </summary>
    public class ExceptionLogger
    {
        /// <summary>
        /// The lock is static, so it serializes writes from all loggers and threads, even to
        /// different files.
        /// </summary>
        private static readonly object s_objLock = new object();
        private readonly string m_strLogFilePath;

        public ExceptionLogger(string p_strName)
        {
            string strDir = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Logs");
            // A null or empty name falls back to Log.log.
            m_strLogFilePath = Path.Combine(strDir, (string.IsNullOrEmpty(p_strName) ? "Log" : p_strName) + ".log");
        }

        public void LogError(string p_strClass, string p_strMethod, Exception p_ex)
        {
            LogError(p_strClass, p_strMethod, null, p_ex);
        }

        public void LogError(string p_strClass, string p_strMethod, string p_strMessage)
        {
            LogError(p_strClass, p_strMethod, p_strMessage, null);
        }

        public void LogError(string p_strClass, string p_strMethod, string p_strMessage, Exception p_ex)
        {
            // A null message leaves an empty gap. For example, ("A", "B", ex) yields "ERROR A B  "
            // followed by the exception text.
            Write("ERROR " + p_strClass + " " + p_strMethod + " " + p_strMessage + (p_ex == null ? "" : " " + p_ex));
        }

        public void LogInformation(string p_strMessage)
        {
            Write("INFO " + p_strMessage);
        }

        private void Write(string p_strLine)
        {
            try
            {
                lock (s_objLock)
                {
                    // Called on every write, so a deleted Logs folder is created again.
                    Directory.CreateDirectory(Path.GetDirectoryName(m_strLogFilePath));
                    // The timestamp uses local time to the millisecond.
                    File.AppendAllText(m_strLogFilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + p_strLine + Environment.NewLine);
                }
            }
            catch (Exception)
            {
                //logging must never break the caller
            }
        }
    }
}
