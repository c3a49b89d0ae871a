// Stand-in for Outlook Redemption (Interop.Redemption: RDOSession, RDOPstStore, RDOFolder, RDOFolders, RDOItems), which
// needs Outlook's MAPI and cannot run here. A store opened at <path> is kept as plain files: <path> is the store's index
// (one line per saved item: its file, relative to the store folder) and <path>.store/ holds one directory per folder
// with one file per item (<n>.eml for an imported message), so what was written can be read back.
using System;
using System.IO;

namespace Redemption
{
    /// <summary>A session that opens PST stores.</summary>
    public class RDOSession
    {
        /// <summary>Opens the store at the path; creates it when it does not exist, else goes on with what it holds.</summary>
        public RDOPstStore LogonPstStore(string Path)
        {
            return new RDOPstStore(Path);
        }

        /// <summary>Ends the session; every item is on disk once saved, so there is nothing left to write.</summary>
        public void Logoff()
        {
        }
    }

    /// <summary>A PST store: its index file and its folder tree.</summary>
    public class RDOPstStore
    {
        private readonly string m_strIndexPath;
        private int m_iItemCount;

        internal RDOPstStore(string p_strPath)
        {
            m_strIndexPath = p_strPath;
            IPMRootFolder = new RDOFolder(this, p_strPath + ".store");
            Directory.CreateDirectory(IPMRootFolder.m_strDirectory);
            if (File.Exists(p_strPath))
                m_iItemCount = File.ReadAllLines(p_strPath).Length;
            else
                File.WriteAllText(p_strPath, string.Empty);
        }

        /// <summary>The top folder of the store.</summary>
        public RDOFolder IPMRootFolder { get; private set; }

        /// <summary>Gives the file for a new item of the folder: the next number in the store.</summary>
        internal string NewItemPath(RDOFolder p_objFolder, string p_strExtension)
        {
            m_iItemCount++;
            return Path.Combine(p_objFolder.m_strDirectory, m_iItemCount + p_strExtension);
        }

        /// <summary>Lists a saved item's file in the index.</summary>
        internal void AddToIndex(string p_strItemPath)
        {
            File.AppendAllText(m_strIndexPath, p_strItemPath.Substring(IPMRootFolder.m_strDirectory.Length + 1) + Environment.NewLine);
        }
    }

    /// <summary>A folder of the store: a directory.</summary>
    public class RDOFolder
    {
        internal readonly RDOPstStore m_objStore;
        internal readonly string m_strDirectory;

        internal RDOFolder(RDOPstStore p_objStore, string p_strDirectory)
        {
            m_objStore = p_objStore;
            m_strDirectory = p_strDirectory;
            Folders = new RDOFolders(this);
            Items = new RDOItems(this);
        }

        /// <summary>The sub-folders.</summary>
        public RDOFolders Folders { get; private set; }

        /// <summary>The items of the folder.</summary>
        public RDOItems Items { get; private set; }
    }

    /// <summary>The sub-folders of a folder.</summary>
    public class RDOFolders
    {
        private readonly RDOFolder m_objParent;

        internal RDOFolders(RDOFolder p_objParent)
        {
            m_objParent = p_objParent;
        }

        /// <summary>Creates the sub-folder.</summary>
        public RDOFolder Add(string Name)
        {
            RDOFolder objFolder = new RDOFolder(m_objParent.m_objStore, Path.Combine(m_objParent.m_strDirectory, Name));
            Directory.CreateDirectory(objFolder.m_strDirectory);
            return objFolder;
        }

        /// <summary>The sub-folder of that name, or null when there is none.</summary>
        public RDOFolder Item(object Index)
        {
            string strDirectory = Path.Combine(m_objParent.m_strDirectory, (string)Index);
            return Directory.Exists(strDirectory) ? new RDOFolder(m_objParent.m_objStore, strDirectory) : null;
        }
    }

    /// <summary>The items of a folder.</summary>
    public class RDOItems
    {
        private readonly RDOFolder m_objFolder;

        internal RDOItems(RDOFolder p_objFolder)
        {
            m_objFolder = p_objFolder;
        }

        /// <summary>Creates a new, unsaved item of the type in the folder.</summary>
        public RDOMail Add(object Type)
        {
            if (rdoItemType.olAppointmentItem.Equals(Type))
                return new RDOAppointmentItem(m_objFolder);
            return new RDOMail(m_objFolder);
        }
    }
}
