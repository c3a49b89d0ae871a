/*
 * Wraps a single log4net logger that every class here uses to record errors, debug text and
 * information messages. The logger is obtained once in the static constructor. ConfigureLogFile
 * loads the log4net settings from the application configuration and has to run before any output
 * appears. Every message method writes at Error level and swallows its own failures, so logging
 * never throws to the caller.
 */
using System;
using System.Runtime.CompilerServices;
using log4net;


namespace SysLicensGeneration
{
    class ExceptionLogger
    {
        #region Declarations
        private static ILog m_objLogFile;
        #endregion

        #region StaticConstructor
        static ExceptionLogger()
        {
            // The logger name is fixed; log4net's configuration for that name or for the root
            // decides where the output goes.
            m_objLogFile = LogManager.GetLogger("FollowMe");
        }
        #endregion static constructor

        #region Methods
        /// <summary>
        /// This method is used to configure the apache log4net Api
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConfigureLogFile()
        {
            try
            {
                log4net.Config.XmlConfigurator.Configure();
            }
            catch (Exception f_ExObj)
            {
                LogError("ExceptionLogger", "ConfigureLogFile", f_ExObj);
                return;
            }
        }
        /// <summary>
        /// Logs the exception into file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogError(String P_ClassName, String P_MethodName, Exception P_ExObj)
        {
            try
            {
                // A blank entry separates errors. A null exception makes the next line throw, and
                // the catch drops the rest without output.
                m_objLogFile.Error("");
                m_objLogFile.Error(P_ClassName + " -> " + P_MethodName + "() : " + P_ExObj.Message);
                m_objLogFile.Error("Stack Strace :: " + P_ExObj.StackTrace);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Logs the general debug information into file.
        /// </summary>
        /// <param name="p_DebugInfo">Debug message</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogDebug(String p_DebugInfo)
        {
            try
            {
                // Debug text is logged at Error level with a "Debug -> " prefix, so it passes any
                // threshold that lets errors through.
                m_objLogFile.Error("Debug -> " + p_DebugInfo);
            }
            catch (Exception f_ExObj)
            {
                LogError("ExceptionLogger", "LogDebug", f_ExObj);
                return;
            }
        }
        /// <summary>
        /// Logs the general information into file.
        /// </summary>
        /// <param name="p_Info"> Information message</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogInformation(String p_Info)
        {
            try
            {
                // Information is also written at Error level, with its own prefix.
                m_objLogFile.Error("Information  :: " + p_Info);
            }
            catch (Exception f_ExObj)
            {
                LogError("ExceptionLogger", "LogInformation", f_ExObj);
                return;
            }
        }
        #endregion


    }
}
