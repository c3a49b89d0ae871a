using System;
using TORTEZA.DalvoNix;
using TORTEZA.MailExaminerCommon;

namespace TORTEZA.Writer
{
    /// <summary>
    /// An output file name and the name it was changed to (a file of that name existed).
    /// </summary>
    public class ExportFileInfo
    {
        public string OriginalFileName;
        public string ChangedFileName;
    }

    public delegate void ExportFileNameChanged(ExportFileInfo p_objExportFileInfo);

    /// <summary>
    /// Creation parameters of a writer.
    /// </summary>
    public class CreateWriterParams
    {
        public Mode objMode;
        //target file or folder
        public string p_strPath;
        //maximum size of the output file in bytes (PST)
        public long SizeLimit;
    }

    /// <summary>
    /// One item to write.
    /// </summary>
    public class CreateParams
    {
        public GenericMessageItem objGenericMsgItem;
        public string DestinationFileNameWithoutExtension;
        public string DestinationFolderPath;
        public string ShortFolderPath;
    }

    /// <summary>
    /// An output format writer plug-in.
    /// </summary>
    public interface IWriter
    {
        event ExportFileNameChanged onExportFileNameChanged;

        /// <summary>Go on writing when the disk gets full (after asking for space).</summary>
        bool DiskFullContinue { get; set; }

        void AddFolder(Folder p_objFolder);

        bool AddItem(Folder p_objFolder, CreateParams p_objCreateParams);

        void Release();
    }

    /// <summary>
    /// Base of the factory class of a writer DLL; the host finds the factory by this base class name
    /// and calls CreateInstance through reflection.
    /// </summary>
    public abstract class IWriterFactory
    {
        public abstract IWriter CreateInstance(CreateWriterParams p_objParams);
    }
}
