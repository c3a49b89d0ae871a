using System;
using System.IO;
using Logger;
using MsgKit;
using TORTEZA.DalvoNix;
using TORTEZA.Writer;

namespace MSGWriter
{
    /// <summary>
    /// Writes each mail as an Outlook .msg file, named from its subject, in the destination folder the host gives.
    /// </summary>
    public class MSGWriter : IWriter
    {
        private const string CLASS_NAME = "MSGWriter";
        //longest path kept for an output file, as for the host's EML files
        private const int MAX_PATH_LENGTH = 242;
        //characters a Windows file name cannot hold, besides those of this system
        private const string INVALID_NAME_CHARS = "\\/:*?\"<>|";
        private ExceptionLogger m_objLogFile;

        public event ExportFileNameChanged onExportFileNameChanged;

        /// <summary>Set by the host; a full disk shows as a failed item here.</summary>
        public bool DiskFullContinue { get; set; }

        public MSGWriter()
        {
            m_objLogFile = new ExceptionLogger(CLASS_NAME);
        }

        /// <summary>
        /// Converts the mail's EML file (sender, recipients, subject, text and HTML body, attachments, dates) into
        /// &lt;DestinationFolderPath&gt;\&lt;subject&gt;.msg.
        /// </summary>
        public bool AddItem(Folder p_objFolder, CreateParams p_objCreateParams)
        {
            try
            {
                Mail objMail = (Mail)p_objCreateParams.objGenericMsgItem;
                Converter.ConvertEmlToMsg(objMail.m_strEMLFilePath, GetMsgFilePath(p_objCreateParams));
                return true;
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError(CLASS_NAME, "AddItem", exp);
                return false;
            }
        }

        /// <summary>
        /// The .msg file for the item: the subject with invalid characters replaced by '_', cut to keep the path
        /// within MAX_PATH_LENGTH, numbered "(n)" when such a file exists. Raises onExportFileNameChanged when the
        /// name differs from the subject.
        /// </summary>
        private string GetMsgFilePath(CreateParams p_objCreateParams)
        {
            string strFolderPath = p_objCreateParams.DestinationFolderPath + Path.DirectorySeparatorChar;
            string strName = p_objCreateParams.DestinationFileNameWithoutExtension;
            foreach (char chInvalid in INVALID_NAME_CHARS + new string(Path.GetInvalidFileNameChars()))
                strName = strName.Replace(chInvalid, '_');
            int iExcess = strFolderPath.Length + strName.Length + ".msg".Length - MAX_PATH_LENGTH;
            if (iExcess > 0)
                strName = strName.Substring(0, Math.Max(1, strName.Length - iExcess));

            string strMsgPath = strFolderPath + strName + ".msg";
            for (int i = 1; File.Exists(strMsgPath); i++)
                strMsgPath = strFolderPath + strName + "(" + i + ").msg";

            string strOriginalPath = strFolderPath + p_objCreateParams.DestinationFileNameWithoutExtension + ".msg";
            if (strMsgPath != strOriginalPath && onExportFileNameChanged != null)
                onExportFileNameChanged(new ExportFileInfo { OriginalFileName = strOriginalPath, ChangedFileName = strMsgPath });
            return strMsgPath;
        }

        /// <summary>Nothing to do: the host creates each mail's folder before the mail is added.</summary>
        public void AddFolder(Folder p_objFolder)
        {
        }

        /// <summary>Nothing to close: each .msg file is complete when AddItem returns.</summary>
        public void Release()
        {
        }
    }

    /// <summary>
    /// Factory of the MSG writer; the host finds it by its base class and calls CreateInstance by reflection.
    /// </summary>
    public class MSGWriterFactory : IWriterFactory
    {
        public override IWriter CreateInstance(CreateWriterParams p_objParams)
        {
            return new MSGWriter();
        }
    }
}
