/*
 * Copies an attachment's bytes into a "Temp" folder beside the running assembly, created if
 * absent, and returns the written path. The file is named from FileName, or from DisplayName when
 * FileName is empty; exceptions are logged with message and stack trace.
 */
using System;
using System.Reflection;
using System.IO;
using Redemption;
using TORTEZA.DalvoNix;
using System.Runtime.CompilerServices;
using Logger;

namespace PSTWriter
{
    public partial class RedemptionWriter : PSTWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SaveAttachToFile(string attachSavePath, Attachment attach)
        {
            string sPath = String.Empty;
            string sFileName = String.Empty;
            try
            {
                sPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                sPath = Path.Combine(sPath, "Temp");
                if (!Directory.Exists(sPath))
                    Directory.CreateDirectory(sPath);

                if (!string.IsNullOrEmpty(attach.FileName))
                    sFileName = attach.FileName;
                else if (!string.IsNullOrEmpty(attach.DisplayName))
                    sFileName = attach.DisplayName;

                // Path.GetFileName keeps only the last path segment, so a name like "a\b.txt"
                // lands as "b.txt" inside Temp.
                attachSavePath = Path.Combine(sPath, Path.GetFileName(sFileName));

                File.WriteAllBytes(attachSavePath, attach.AsArray);
            }
            catch (Exception exception)
            {
                m_objLogFile.LogInformation(exception.Message);
                m_objLogFile.LogInformation(exception.StackTrace);
            }
            // If an exception occurs before the path is combined, the caller's original
            // attachSavePath comes back unchanged.
            return attachSavePath;
        }
    }
}
