using System;
using System.IO;
using System.Reflection;
using Logger;
using Redemption;
using TORTEZA.DalvoNix;
using TORTEZA.Writer;

namespace PSTWriter
{
    /// <summary>
    /// Base of the PST writers: the log, the temp folder for attachment files, the disk-full handling
    /// and the helpers the writers share.
    /// </summary>
    public abstract class PSTWriter
    {
        protected ExceptionLogger m_objLogFile;
        //<exe dir>\Temp, without trailing separator
        protected string m_strTempFolderPath;

        public event ExportFileNameChanged onExportFileNameChanged;

        /// <summary>Go on saving after a full disk was reported (set by the host before each item).</summary>
        public bool DiskFullContinue { get; set; }

        protected PSTWriter()
        {
            m_objLogFile = new ExceptionLogger("PSTWriter");
            m_strTempFolderPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Temp");
        }

        /// <summary>
        /// The disk is full. The host offers no handler to free space, so saving stops: the item is not written.
        /// </summary>
        protected void RaiseOnExportDriveFull()
        {
            m_objLogFile.LogError("PSTWriter", "RaiseOnExportDriveFull", "Not enough disk space to save the item");
            DiskFullContinue = false;
        }

        /// <summary>Replaces the characters a file name cannot hold with '_'.</summary>
        protected string removeInvalidChar(string p_strName)
        {
            foreach (char chInvalid in Path.GetInvalidFileNameChars())
                p_strName = p_strName.Replace(chInvalid, '_');
            return p_strName;
        }

        /// <summary>
        /// Attaches an embedded message (a Mail with its EML file) to the Redemption item as an .eml attachment.
        /// </summary>
        protected bool MapToRDOEmbeddedAttachmentObject(string p_strItemType, ref object p_objRdoItem, ref RDOAttachment p_objRdoAttachment, TORTEZA.DalvoNix.Attachment p_objAttachment)
        {
            Mail objMail = p_objAttachment.EmbeddedMessage as Mail;
            if (objMail == null || !File.Exists(objMail.m_strEMLFilePath))
                return false;
            p_objRdoAttachment = ((RDOMail)p_objRdoItem).Attachments.Add(objMail.m_strEMLFilePath, (int)rdoAttachmentType.olByValue, p_objAttachment.Position, p_objAttachment.FileName);
            p_objRdoAttachment.Save();
            return true;
        }

        /// <summary>
        /// Releases Redemption objects for the writers' Marshal.ReleaseComObject calls: a COM object through the interop
        /// marshaller; the stand-in's plain objects need nothing (the interop call throws for them).
        /// </summary>
        protected static class Marshal
        {
            public static int ReleaseComObject(object p_objRdo)
            {
                return System.Runtime.InteropServices.Marshal.IsComObject(p_objRdo) ? System.Runtime.InteropServices.Marshal.ReleaseComObject(p_objRdo) : 0;
            }
        }
    }
}
