/*
 * Holds a document's ID, file name, file path, folder path and size as a serializable item derived
 * from GenericMessageItem. Each property reads and writes its own private field directly, with no
 * checks or conversion.
 */
using System;

namespace TORTEZA.DalvoNix
{
    [Serializable]
    public class DocumentItem : GenericMessageItem
    {
        private DocumentID m_docId;
        private string m_DocName;
        private string m_DocPath;
        private string m_FolderPath;
        private int m_DocSize;

        public DocumentID Doc_ID
        {
            get
            {
                return m_docId;
            }
            set
            {
                m_docId = value;
            }
        }

        /// <summary>
        /// FileName is backed by m_DocName, FilePath by m_DocPath and Folder by m_FolderPath, so
        /// property and field names do not line up one to one.
        /// </summary>
        public string FileName
        {
            get
            {
                return m_DocName;
            }
            set
            {
                m_DocName = value;
            }
        }

        public string Folder
        {
            get
            {
                return m_FolderPath;
            }
            set
            {
                m_FolderPath = value;
            }
        }

        public string FilePath
        {
            get
            {
                return m_DocPath;
            }
            set
            {
                m_DocPath = value;
            }
        }

        public int FileSize
        {
            get
            {
                return m_DocSize;
            }
            set
            {
                m_DocSize = value;
            }
        }

        /// <summary>
        /// A new item starts with no ID, empty strings for the name and both paths, and a size of
        /// zero, so the string properties read as empty rather than null until set.
        /// </summary>
        public DocumentItem()
        {
            m_docId = null;
            m_DocName = "";
            m_DocPath = "";
            m_FolderPath = "";
            m_DocSize = 0;
        }
    }
}
