using System;
using Redemption;
using TORTEZA.DalvoNix;
using TORTEZA.Writer;

namespace PSTWriter
{
    /// <summary>
    /// Writes mails into a PST through Redemption: each mail's EML is imported into the PST folder of its mailbox folder.
    /// </summary>
    public partial class RedemptionWriter : IWriter
    {
        private const string CLASS_NAME = "RedemptionWriter";
        private RDOSession m_objRdoSession;
        private RDOPstStore m_objRdoStore;

        /// <summary>
        /// Opens the PST at p_strPath: a new one, or on resume (Mode.Resume) the one written before, which is appended to.
        /// </summary>
        public RedemptionWriter(CreateWriterParams p_objParams)
        {
            m_objRdoSession = new RDOSession();
            m_objRdoStore = m_objRdoSession.LogonPstStore(p_objParams.p_strPath);
        }

        /// <summary>
        /// Imports the mail's EML file into the PST folder of the mail's folder path, creating the folders on the way.
        /// </summary>
        public bool AddItem(Folder p_objFolder, CreateParams p_objCreateParams)
        {
            bool status = false;
            RDOMail rdoMail = null;
            try
            {
                Mail objMail = (Mail)p_objCreateParams.objGenericMsgItem;
                rdoMail = GetRDOFolder(objMail.m_strFolderPath).Items.Add(rdoItemType.olMailItem);
                rdoMail.Import(objMail.m_strEMLFilePath, rdoSaveAsType.olRFC822);
                while (DiskFullContinue)
                {
                    try
                    {
                        rdoMail.Save();
                        status = true;
                        break;
                    }
                    catch (Exception exec)
                    {
                        if (!exec.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                            throw;
                        RaiseOnExportDriveFull();
                    }
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError(CLASS_NAME, "AddItem", exp);
            }
            finally
            {
                if (null != rdoMail)
                    Marshal.ReleaseComObject(rdoMail);
            }
            return status;
        }

        /// <summary>
        /// Creates the PST folder of the folder's path (the items for it are added afterwards).
        /// </summary>
        public void AddFolder(Folder p_objFolder)
        {
            try
            {
                GetRDOFolder(p_objFolder.m_folderPath);
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError(CLASS_NAME, "AddFolder", exp);
            }
        }

        /// <summary>
        /// Closes the PST.
        /// </summary>
        public void Release()
        {
            try
            {
                m_objRdoSession.Logoff();
                Marshal.ReleaseComObject(m_objRdoStore);
                Marshal.ReleaseComObject(m_objRdoSession);
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError(CLASS_NAME, "Release", exp);
            }
        }

        /// <summary>
        /// The PST folder of a mailbox folder path ('\' or '/' between the names), created where it is missing.
        /// </summary>
        private RDOFolder GetRDOFolder(string p_strFolderPath)
        {
            RDOFolder rdoFolder = m_objRdoStore.IPMRootFolder;
            foreach (string strName in p_strFolderPath.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
                rdoFolder = rdoFolder.Folders.Item(strName) ?? rdoFolder.Folders.Add(strName);
            return rdoFolder;
        }
    }

    /// <summary>
    /// Factory of the PST writer; the host finds it by its base class and calls CreateInstance by reflection.
    /// </summary>
    public class RedemptionWriterFactory : IWriterFactory
    {
        public override IWriter CreateInstance(CreateWriterParams p_objParams)
        {
            return new RedemptionWriter(p_objParams);
        }
    }
}
