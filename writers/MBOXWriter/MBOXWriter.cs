using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Logger;
using MimeKit;
using TORTEZA.DalvoNix;
using TORTEZA.Writer;

namespace MBOXWriter
{
    /// <summary>
    /// Appends each mail to the mbox file of its mailbox folder. The path the host gives (&lt;dest&gt;\&lt;user&gt;.mbox)
    /// is a folder holding one &lt;folder path&gt;.mbox file per mailbox folder (the host hands the folder path
    /// over in Folder.m_folderPath for this).
    /// </summary>
    public class MBOXWriter : IWriter
    {
        private const string CLASS_NAME = "MBOXWriter";
        //one char per byte: the mails are copied as they are
        private static readonly Encoding s_objLatin1 = Encoding.GetEncoding("ISO-8859-1");
        private ExceptionLogger m_objLogFile;
        private string m_strMboxFolderPath;
        private Dictionary<string, StreamWriter> m_dicMboxFiles = new Dictionary<string, StreamWriter>();

        public event ExportFileNameChanged onExportFileNameChanged;

        /// <summary>Set by the host; a full disk shows as a failed item here.</summary>
        public bool DiskFullContinue { get; set; }

        /// <summary>
        /// The mbox files are opened for appending, so a resumed backup (Mode.Resume) goes on after the mails written before.
        /// </summary>
        public MBOXWriter(CreateWriterParams p_objParams)
        {
            m_objLogFile = new ExceptionLogger(CLASS_NAME);
            m_strMboxFolderPath = p_objParams.p_strPath;
        }

        /// <summary>
        /// Appends the mail's EML file to the folder's mbox file: a "From sender date" line, the message with each line
        /// starting with "From " (after any '>') quoted by one more '>', and an empty line.
        /// </summary>
        public bool AddItem(Folder p_objFolder, CreateParams p_objCreateParams)
        {
            try
            {
                Mail objMail = (Mail)p_objCreateParams.objGenericMsgItem;
                StreamWriter objMboxFile = GetMboxFile(p_objFolder.m_folderPath);
                objMboxFile.Write(GetFromLine(objMail.m_strEMLFilePath) + "\n");
                foreach (string strLine in File.ReadLines(objMail.m_strEMLFilePath, s_objLatin1))
                    objMboxFile.Write((strLine.TrimStart('>').StartsWith("From ") ? ">" : "") + strLine + "\n");
                objMboxFile.Write("\n");
                objMboxFile.Flush();
                return true;
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError(CLASS_NAME, "AddItem", exp);
                return false;
            }
        }

        /// <summary>The mbox "From_" line: envelope sender (the From address) and date in asctime form, UTC.</summary>
        private static string GetFromLine(string p_strEMLFilePath)
        {
            using (MimeMessage objMessage = MimeMessage.Load(p_strEMLFilePath))
            {
                MailboxAddress objSender = objMessage.From.Mailboxes.FirstOrDefault();
                DateTime dtDate = objMessage.Date.UtcDateTime;
                return string.Format(CultureInfo.InvariantCulture, "From {0} {1:ddd MMM} {2,2} {1:HH:mm:ss yyyy}",
                    objSender != null ? objSender.Address : "MAILER-DAEMON", dtDate, dtDate.Day);
            }
        }

        /// <summary>The open mbox file of a mailbox folder path ('\' or '/' between the names), created where missing.</summary>
        private StreamWriter GetMboxFile(string p_strFolderPath)
        {
            string strPath = Path.Combine(m_strMboxFolderPath, p_strFolderPath.Trim('\\', '/') + ".mbox").Replace('\\', Path.DirectorySeparatorChar);
            StreamWriter objMboxFile;
            if (!m_dicMboxFiles.TryGetValue(strPath, out objMboxFile))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(strPath));
                objMboxFile = new StreamWriter(strPath, true, s_objLatin1);
                m_dicMboxFiles.Add(strPath, objMboxFile);
            }
            return objMboxFile;
        }

        /// <summary>Nothing to do: a folder's mbox file is created with its first mail.</summary>
        public void AddFolder(Folder p_objFolder)
        {
        }

        /// <summary>Closes the mbox files.</summary>
        public void Release()
        {
            try
            {
                foreach (StreamWriter objMboxFile in m_dicMboxFiles.Values)
                    objMboxFile.Dispose();
                m_dicMboxFiles.Clear();
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError(CLASS_NAME, "Release", exp);
            }
        }
    }

    /// <summary>
    /// Factory of the MBOX writer; the host finds it by its base class and calls CreateInstance by reflection.
    /// </summary>
    public class MBOXWriterFactory : IWriterFactory
    {
        public override IWriter CreateInstance(CreateWriterParams p_objParams)
        {
            return new MBOXWriter(p_objParams);
        }
    }
}
