/*
 * Each test writes mails through WritingManager into a fresh temp destination, reads the result
 * back and then deletes the destination. Write builds the two folders of FOLDERS and puts each
 * mail in a temp EML file. It calls IntializeWriter, then AddItem once per mail, then
 * ReleaseWriter, and returns the last progress count. ReadBack opens the output of each format and
 * lists every message as "<folder>/<subject>", so each format is checked against the same expected
 * pairs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MailBackup.Common;
using MailBackup.Model;
using MimeKit;
using TORTEZA.DalvoNix;
using Xunit;

namespace MailBackup.Tests
{
    /// <summary>
    /// The writer plug-ins (XML\Writer.xml) as WritingManager loads and drives them for a backup of two folders.
    /// </summary>
    public class WriterTests
    {
        private const string USER = "testuser@gmail.com";
        /// <summary>
        /// A mail tuple's Folder value is an index into this array; the '/' in the second name
        /// becomes '\' in the folder path Write builds.
        /// </summary>
        private static readonly string[] FOLDERS = { "INBOX", "[Gmail]/Sent Mail" };

        [Theory]
        [InlineData(ExportType.MSG)]
        [InlineData(ExportType.MBOX)]
        [InlineData(ExportType.PST)]
        [InlineData(ExportType.PAW)]
        public void WriterPlugInWritesEachMailIntoItsFolderInTheFormat(ExportType p_ExportType)
        {
            string l_strDest = NewDestination(p_ExportType);
            try
            {
                Assert.Equal(2, Write(p_ExportType, l_strDest, null, (0, "Mail 0"), (1, "Mail 1")));
                // Only the top level is searched: the temp EML files that Write puts at the
                // destination root must be gone after writing.
                Assert.Empty(Directory.GetFiles(l_strDest, "*.eml"));
                // Ordinal sorting puts "INBOX" ('I', 0x49) before "[Gmail]" ('[', 0x5B), whatever
                // order the files were found in.
                Assert.Equal(new[] { "INBOX/Mail 0", "[Gmail]/Sent Mail/Mail 1" }, ReadBack(p_ExportType, l_strDest + "/" + USER).OrderBy(s => s, StringComparer.Ordinal));
            }
            finally
            {
                Directory.Delete(l_strDest, true);
            }
        }

        [Fact]
        public void MsgWriterKeepsMailsOfOneSubjectAndAnInvalidSubjectUnderReportedNames()
        {
            string l_strDest = NewDestination(ExportType.MSG);
            List<string> l_LstRenamed = new List<string>();
            try
            {
                // Three mails go to INBOX; the callback keeps only the file name of each reported
                // rename.
                Assert.Equal(3, Write(ExportType.MSG, l_strDest, i => l_LstRenamed.Add(Path.GetFileName(i.ChangedFileName)), (0, "Same"), (0, "Same"), (0, "a/b: c?")));
                // The second "Same" finds Same.msg taken and gets "(1)". In "a/b: c?" each '/',
                // ':' and '?' becomes '_'. Ordinally '(' sorts before '.', so Same(1).msg comes
                // before Same.msg.
                Assert.Equal(new[] { "Same(1).msg", "Same.msg", "a_b_ c_.msg" }, Directory.GetFiles(l_strDest + "/" + USER + "/INBOX").Select(Path.GetFileName).OrderBy(s => s, StringComparer.Ordinal));
                // The first "Same" keeps its subject as its name, so it is not reported.
                Assert.Equal(new[] { "Same(1).msg", "a_b_ c_.msg" }, l_LstRenamed);
            }
            finally
            {
                Directory.Delete(l_strDest, true);
            }
        }

        [Fact]
        public void EmlOfAFolderPathNearTheLengthLimitIsKeptUnderTheDestination()
        {
            string l_strRoot = NewDestination(ExportType.EML);
            // <user>\INBOX 236 characters long, <user>\[Gmail]\Sent Mail 248: both subjects make a file path over 248
            string l_strDest = l_strRoot + "/" + new string('d', 236 - l_strRoot.Length - USER.Length - 8);
            try
            {
                Assert.Equal(2, Write(ExportType.EML, l_strDest, null, (0, "Hello you"), (1, "Hi")));
                // Files are searched in all subdirectories and matched by the subject inside, so
                // the writer may shorten or move them anywhere under the user folder.
                Assert.Equal(new[] { "Hello you", "Hi" }, Directory.GetFiles(l_strDest + "/" + USER, "*.eml", SearchOption.AllDirectories).Select(f => MimeMessage.Load(f).Subject).OrderBy(s => s, StringComparer.Ordinal));
            }
            finally
            {
                // Deleting the root also removes the long subfolder made under it.
                Directory.Delete(l_strRoot, true);
            }
        }

        /// <summary>
        /// Writes the mails (folder index in FOLDERS, subject) into &lt;dest&gt;\&lt;user&gt; as Manager drives WritingManager
        /// (CreateWriterObject / WriteMailbox / DeQueItems), the mails as the reader gives them (folder path \&lt;mailbox&gt;\&lt;folder&gt;,
        /// the message in a temp EML file); returns the count last reported to the progress screen.
        /// </summary>
        private static int Write(ExportType p_ExportType, string p_strDest, WritingManager.FileNameChanged p_OnRenamed, params (int Folder, string Subject)[] p_Mails)
        {
            // The reader's '\' separator is used here, as in the folder paths below.
            string l_strUserDir = p_strDest + "\\" + USER;
            Directory.CreateDirectory(l_strUserDir);
            List<Folder> l_LstFolders = FOLDERS.Select(f => new Folder { m_objFolderID = new FolderID("r", USER, f), m_strFolderName = f,
                m_folderPath = "\\" + USER + "\\" + f.Replace('/', '\\') }).ToList();
            int l_iCount = 0;
            WritingManager l_ObjWriter = new WritingManager(l_LstFolders, 0);
            // The handler keeps only the latest report, so the count returned is the final one.
            l_ObjWriter.onItemFound += p => l_iCount = (int)p;
            // Subscribing a null handler adds nothing, so tests that pass null get no rename
            // calls.
            l_ObjWriter.eFileNameChanged += p_OnRenamed;
            // This must run before any AddItem.
            l_ObjWriter.IntializeWriter(l_strUserDir, p_ExportType, USER, l_strUserDir);
            for (int l_Index = 0; l_Index < p_Mails.Length; l_Index++)
            {
                // The temp EML files sit beside the user folder, not inside it, so they never mix
                // with the written output.
                string l_strEml = Path.Combine(p_strDest, l_Index + ".eml");
                // Each message gets its own Message-ID. The body line beginning "From " must be
                // quoted by the MBOX writer, or the mbox parser in ReadBack would start a new
                // message there.
                File.WriteAllText(l_strEml, "From: Alice <alice@example.com>\r\nTo: " + USER + "\r\nSubject: " + p_Mails[l_Index].Subject +
                    "\r\nDate: Mon, 1 Jan 2024 10:00:00 +0000\r\nMessage-ID: <w" + l_Index + "@example.com>\r\n\r\nHello.\r\nFrom the start of a line.\r\n");
                l_ObjWriter.AddItem(new Mail { Subject = p_Mails[l_Index].Subject, m_strEMLFilePath = l_strEml, m_strFolderPath = l_LstFolders[p_Mails[l_Index].Folder].m_folderPath,
                    m_objMailID = new MailID("r", USER, FOLDERS[p_Mails[l_Index].Folder], (l_Index + 1) + "-1") }, l_strUserDir);
            }
            // This comes before ReadBack, so the writers have closed their files, for example the
            // open mbox streams.
            l_ObjWriter.ReleaseWriter();
            return l_iCount;
        }

        private static string NewDestination(ExportType p_ExportType)
        {
            // The export type plus a 32-digit GUID keeps parallel theory cases apart.
            return Path.Combine(Path.GetTempPath(), "mb-" + p_ExportType + "-" + Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// The messages the written backup holds, as "&lt;folder path&gt;/&lt;subject&gt;".
        /// </summary>
        private static IEnumerable<string> ReadBack(ExportType p_ExportType, string p_strUserDir)
        {
            switch (p_ExportType)
            {
                case ExportType.MSG:
                    // <user>\<folder>\<subject>.msg: an OLE compound file holding the subject (UTF-16)
                    return Directory.GetFiles(p_strUserDir, "*.msg", SearchOption.AllDirectories).Select(f =>
                    {
                        byte[] l_abMsg = File.ReadAllBytes(f);
                        string l_strSubject = Path.GetFileNameWithoutExtension(f);
                        // Each .msg must begin with the compound-file header; the subject is then
                        // looked for in the bytes decoded as UTF-16.
                        Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 }, l_abMsg.Take(8));
                        Assert.Contains(l_strSubject, Encoding.Unicode.GetString(l_abMsg));
                        return Path.GetDirectoryName(f).Substring(p_strUserDir.Length + 1) + "/" + l_strSubject;
                    }).ToList();
                case ExportType.MBOX:
                    // <user>\<user>.mbox\<folder>.mbox, each message after its "From " line
                    string l_strMbox = p_strUserDir + "/" + USER + ".mbox";
                    List<string> l_LstMessages = new List<string>();
                    foreach (string l_strFile in Directory.GetFiles(l_strMbox, "*.mbox", SearchOption.AllDirectories))
                        using (FileStream l_ObjStream = File.OpenRead(l_strFile))
                        {
                            MimeParser l_ObjParser = new MimeParser(l_ObjStream, MimeFormat.Mbox);
                            while (!l_ObjParser.IsEndOfStream)
                                l_LstMessages.Add(l_strFile.Substring(l_strMbox.Length + 1, l_strFile.Length - l_strMbox.Length - 6) + "/" + l_ObjParser.ParseMessage().Subject);
                        }
                    return l_LstMessages;
                default:
                    // the PST stand-in's store: the index <user>.pst lists each message's EML in <user>.pst.store\<folder>\
                    string l_strPst = p_strUserDir + "/" + USER + ".pst";
                    // Each index line is a relative EML path under <user>.pst.store; its directory
                    // gives the folder and the loaded message gives the subject.
                    return File.ReadAllLines(l_strPst).Select(l => Path.GetDirectoryName(l) + "/" + MimeMessage.Load(l_strPst + ".store/" + l).Subject).ToList();
            }
        }
    }
}
