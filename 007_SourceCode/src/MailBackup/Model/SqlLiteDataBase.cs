/*
 * Keeps one shared object that stores the SQLite table definitions for backup history and login
 * details, plus a single stored connection. Callers get the instance, call GetConnection with a
 * database file path, which also saves the connection as the shared one, and then open it with
 * OpenConnection. After that they pass SQL text to the query methods, which turn rows into
 * strings, History lists, Folder lists or one HistoryDetails object. ExecuteQuery and GetUserNames
 * use the connection they are given, while the other query methods read the stored connection, so
 * GetConnection must run before them. Most failures are logged and swallowed, and the method
 * returns an empty list, a partial list, null or default values instead.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using TORTEZA.DalvoNix;
using MailBackup.Common;

namespace MailBackup.Model
{
    /// <summary>
    /// Singleton: the constructor is private, so GetInstance is the only way to get an object.
    /// Every caller therefore shares the same m_oSQLiteConnection and SQL strings.
    /// </summary>
    class SqlLiteDataBase
    {
        /// <summary>
        /// Passed as the source name to the exception logger in each catch block, next to the
        /// method name.
        /// </summary>
        private const string CLASS_NAME = "SqlLiteDataBase";
        /// <summary>
        /// Native SQLite result codes: 0 is success, 100 means sqlite3_step has a row ready, and
        /// 101 means the statement has finished.
        /// </summary>
        private const int SQLITE_OK = 0;
        private const int SQLITE_ROW = 100;
        private const int SQLITE_DONE = 101;
        /// <summary>
        /// Native SQLite column storage classes, the values sqlite3_column_type returns: 1 integer,
        /// 2 float, 3 text, 4 blob, 5 null.
        /// </summary>
        private const int SQLITE_INTEGER = 1;
        private const int SQLITE_FLOAT = 2;
        private const int SQLITE_TEXT = 3;
        private const int SQLITE_BLOB = 4;
        private const int SQLITE_NULL = 5;

        /// <summary>
        /// Direct P/Invoke bindings into sqlite3.dll, which is resolved on the first call to any of
        /// them. String arguments and results are marshalled as ANSI char pointers because of
        /// LPStr.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("sqlite3.dll")]
        static extern int sqlite3_open([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string filename, out IntPtr db);

        [System.Runtime.InteropServices.DllImport("sqlite3.dll")]
        static extern int sqlite3_close(IntPtr db);

        /// <summary>
        /// nByte is the SQL length in bytes, and a negative value means read up to the terminating
        /// null. pzTail would receive a pointer to any SQL left over after the first statement.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("sqlite3.dll")]
        static extern int sqlite3_prepare_v2(IntPtr db, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string zSql, int nByte, out IntPtr ppStmpt, IntPtr pzTail);

        [System.Runtime.InteropServices.DllImport("sqlite3.dll")]
        static extern int sqlite3_step(IntPtr stmHandle);

        [System.Runtime.InteropServices.DllImport("sqlite3.dll")]
        static extern int sqlite3_finalize(IntPtr stmHandle);

        /// <summary>
        /// Returns the message for the most recent failed call on the given database handle.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("sqlite3.dll")]
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        static extern string sqlite3_errmsg(IntPtr db);

        [System.Runtime.InteropServices.DllImport("sqlite3.dll")]
        static extern int sqlite3_column_count(IntPtr stmHandle);

        [System.Runtime.InteropServices.DllImport("sqlite3.dll")]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        static extern string sqlite3_column_origin_name(IntPtr stmHandle, int iCol);

        [System.Runtime.InteropServices.DllImport("sqlite3.dll")]
        static extern int sqlite3_column_type(IntPtr stmHandle, int iCol);

        [System.Runtime.InteropServices.DllImport("sqlite3.dll")]
        static extern int sqlite3_column_int(IntPtr stmHandle, int iCol);

        [System.Runtime.InteropServices.DllImport("sqlite3.dll")]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        static extern string sqlite3_column_text(IntPtr stmHandle, int iCol);

        [System.Runtime.InteropServices.DllImport("sqlite3.dll")]
        static extern double sqlite3_column_double(IntPtr stmHandle, int iCol);

        /// <summary>
        /// Null until GetConnection succeeds, then replaced by each later GetConnection call.
        /// GetUserNamePass, GetRecentHistory, GetFolderIdFromDB, GetSerialisePath and
        /// UpdateDateTime all run against it. If it is still null they throw inside their try block
        /// and fall back to their empty or default result.
        /// </summary>
        internal SQLiteConnection m_oSQLiteConnection;
        /// <summary>
        /// The single shared instance, created on demand by GetInstance.
        /// </summary>
        static SqlLiteDataBase m_SqlLiteDataBase;
        /// <summary>
        /// Lock used only by GetInstance so that two threads racing on first use cannot both
        /// construct an instance.
        /// </summary>
        private static readonly object s_InstanceLock = new object();
        #region SQLite Table query

        /// <summary>
        /// These SQL strings are set in the constructor and are meant to be passed as query text to
        /// ExecuteQuery.
        /// </summary>
        internal string m_CreateHistoryTable;

        internal string m_CreateLoginTable;
        internal string m_DeleteFromLogin;
        #endregion

        #region Configuration

        private SqlLiteDataBase()
        {
            m_oSQLiteConnection = null;
            // The column names here must match the reader keys in GetRecentHistory and
            // GetSerialisePath, including the spellings LastCalenderID and IsCalenderSelect.
            // System.Data.SQLite picks .NET types from the declared types, so INT comes back as
            // int, FLOAT as double and BOOL as bool. Changing a declared type breaks the casts in
            // those readers. Because of "if not exists", running this again once the table exists
            // does nothing.
            m_CreateHistoryTable = "create table if not exists History(Username TEXT,DestinationPath TEXT,DateTime DATETIME" 
            + ",Percentage INT,EmailCount INT,CalendarCount INT,ContactCount INT,DocumentCount INT,DESERIALISE TEXT,ExportType INT" +
            ",LastEmailID TEXT, LastCalenderID TEXT,LastContactID TEXT,LastDocumentID TEXT,IsEmailSelect BOOL,IsCalenderSelect BOOL" +
            ",IsContactSelect BOOL,IsDocumentSelect BOOL,IncrementVal FLOAT,IsDeleteAfterDownload BOOL)";

            // GetUserNamePass reads only the first Login row, and m_DeleteFromLogin removes every
            // row so that one set of credentials can be stored again.
            m_CreateLoginTable = "create table if not exists Login(Username TEXT, Password TEXT)";
            m_DeleteFromLogin = "delete from Login";
        }

        /// <summary>
        /// Double-checked creation: the outer null test skips the lock once the instance exists.
        /// The inner test stops a second thread that waited on the lock from building another
        /// instance.
        /// </summary>
        public static SqlLiteDataBase GetInstance()
        {
            try
            {
                
                if (null == m_SqlLiteDataBase)
                {
                    lock(s_InstanceLock)
                    {
                        if (null == m_SqlLiteDataBase)
                            m_SqlLiteDataBase = new SqlLiteDataBase();
                    }
                }
                
            }
            catch (Exception exp)
            {
                throw exp;
            }

            return m_SqlLiteDataBase;
        }
        #endregion

        #region SQLite Connection Methods
        /// <summary>
        /// Create connection
        /// </summary>
        /// <returns>SQLite connection</returns>
        public SQLiteConnection GetConnection(string p_path)
        {
            // Builds a connection string from the path without opening it, so OpenConnection must
            // follow. For example, p_path "backup.db" gives "Data
            // Source=backup.db;Version=3;New=True;Compress=True;". The stored field is assigned
            // only after construction succeeds, so on failure it keeps its old value and null is
            // returned.
            SQLiteConnection l_sConnection = null;

            try
            {
                string l_sConnectionString = "Data Source=" + p_path + ";Version=3;" 
                    + "New=True;Compress=True;";
                m_oSQLiteConnection = l_sConnection = new SQLiteConnection(l_sConnectionString);
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetConnection" , exp);
            }
            
            return l_sConnection;
        }

        /// <summary>
        /// Open a new SQL connection to the DB
        /// </summary>
        /// <param name="p_oConn">SQL Connection</param>
        public void OpenConnection(SQLiteConnection p_oConn)
        {
            try
            {
                // The null check lets a failed GetConnection pass through silently. An open
                // failure is only logged, so the caller cannot tell whether the connection is
                // usable.
                if (null != p_oConn)
                    p_oConn.Open();
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "OpenConnection" , exp);
            }
        }

        /// <summary>
        /// Close the SQL Connection
        /// </summary>
        /// <param name="p_oConn">SQL Connection</param>
        public void CloseConnection(SQLiteConnection p_oConn)
        {
            try
            {
                // A null connection is ignored, and a close failure is only logged.
                if (null != p_oConn)
                    p_oConn.Close();
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CloseConnection" , exp);
            }
        }
        #endregion

 

        /// <summary>
        /// Runs any statement through ExecuteReader and closes the reader at once, returning true
        /// only if no exception occurred. The inner catch logs SQLite errors. The outer one logs
        /// anything else, such as the NullReferenceException from a null p_conn, and both cases
        /// return false.
        /// </summary>
        public Boolean ExecuteQuery(String Query, SQLiteConnection p_conn)
        {
            Boolean l_bReturnVal = false;
            SQLiteCommand l_Command = null;

            try
            {
                l_Command = p_conn.CreateCommand();
                l_Command.CommandText = Query;
                try
                {
                    l_Command.ExecuteReader().Close();
                    l_bReturnVal = true;
                }
                catch(SQLiteException exp)
                {
                    MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ExecuteQuery" , exp);
                }
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ExecuteQuery" , exp);
            }

            
            // The command is disposed after both catch blocks, so it is released whether the
            // statement succeeded or not.
            if (null != l_Command)
                l_Command.Dispose();

            return l_bReturnVal;
        }

        /// <summary>
        /// Collects the Username value from every row of the query on the given connection. Any
        /// exception, such as a NULL Username arriving as DBNull and failing the string cast,
        /// silently ends the loop. The names read up to that point are returned without logging.
        /// </summary>
        public List<string> GetUserNames(string Query, SQLiteConnection p_conn)
        {
            IDataReader l_Reader = null;
            SQLiteCommand l_Command = null;
            List<string> l_lstUserNames = new List<string>();

            try
            {
                l_Command = p_conn.CreateCommand();
                l_Command.CommandText = Query;
                l_Reader = l_Command.ExecuteReader();

                while (l_Reader.Read())
                {
                    l_lstUserNames.Add((string)l_Reader["Username"]);
                }
            }
            catch (Exception)
            { 
            }
            if (null != l_Reader)
                l_Reader.Close();
            if (null != l_Command)
                l_Command.Dispose();
            return l_lstUserNames;
        }

        /// <summary>
        /// Reads only the first row from the stored connection and returns it as [Username,
        /// Password]. The result is empty if there is no row or the query fails. It has a single
        /// entry if the Password cast fails after Username was added.
        /// </summary>
        public List<string> GetUserNamePass(string p_Query)
        {
            IDataReader l_Reader = null;
            SQLiteCommand l_Command = null;
            List<string> l_strReturnValue = new List<string>();
            try
            {
                l_Command = m_oSQLiteConnection.CreateCommand();
                l_Command.CommandText = p_Query;
                l_Reader = l_Command.ExecuteReader();
                if (l_Reader.Read())
                {
                    l_strReturnValue.Add((string)l_Reader["Username"]);
                    l_strReturnValue.Add((string)l_Reader["Password"]);

                  
                }
            }
            catch (Exception)
            {
            }
            return l_strReturnValue;
        }

        /// <summary>
        /// Maps each row to a History object and then reverses the list, so rows read as A, B, C
        /// come back as C, B, A. The result is null if the command or reader cannot be created,
        /// because the list is built only after ExecuteReader returns. A failure partway through
        /// returns the rows read so far, still reversed.
        /// </summary>
        internal List<History> GetRecentHistory(string p_Query)
        {
            List<History> m_HResultCollection = null;
            IDataReader l_Reader = null;
            SQLiteCommand l_Command = null;
            try
            {
                l_Command = m_oSQLiteConnection.CreateCommand();
                l_Command.CommandText = p_Query;
                l_Reader = l_Command.ExecuteReader();
                int l_iCount = 0;
                m_HResultCollection = new List<History>();
                while (l_Reader.Read())
                {
                    // l_iCount always equals the index of the item just added, so the assignments
                    // below fill in that new object.
                    m_HResultCollection.Add(new History());

                    m_HResultCollection[l_iCount].UserName = (string)l_Reader["Username"];
                    
                    m_HResultCollection[l_iCount].DestinationPath = (string)l_Reader["DestinationPath"];
                    m_HResultCollection[l_iCount].DateTime = (DateTime)l_Reader["DateTime"];
                    m_HResultCollection[l_iCount].Percentage = (int)l_Reader["Percentage"];
                    
                    m_HResultCollection[l_iCount].EmailCount = (int)l_Reader["EmailCount"];
                    m_HResultCollection[l_iCount].CalendarCount = (int)l_Reader["CalendarCount"];
                    m_HResultCollection[l_iCount].ContactCount = (int)l_Reader["ContactCount"];
                    m_HResultCollection[l_iCount].DocumentCount = (int)l_Reader["DocumentCount"];
                    // The FLOAT column arrives as a double, so it is unboxed as double before
                    // being narrowed to float. A direct (float) unbox would throw.
                    m_HResultCollection[l_iCount].IncrementVal = (float)(double)l_Reader["IncrementVal"];
                    l_iCount++;
                }

                

            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetRecentHistory" , exp);
            }
            if (null != m_HResultCollection)
                m_HResultCollection.Reverse();
            return m_HResultCollection;
        }

        /// <summary>
        /// Select Query to Retrieve Folder ID to restore deleted inbox item
        /// </summary>
        /// <param name="p_SelectQuery">Sqlite Select Query to Fetch the Folders</param>
        internal List<Folder> GetFolderIdFromDB(String p_SelectQuery)
        {
            // Builds a Folder, with nested FolderID and MailboxID objects, for every row whose
            // Status is not 2. l_iCount advances only when a folder is added, which keeps the
            // index in step with the list when rows are skipped. For example, statuses 0, 2, 1
            // give two folders at indexes 0 and 1. The result is null if the query fails before
            // the list exists, or partial on a later failure.
            List<Folder> l_lstObject = null;
            IDataReader l_Reader = null;
            SQLiteCommand l_Command = null;
            try
            {
                l_Command = m_oSQLiteConnection.CreateCommand();
                l_Command.CommandText = p_SelectQuery;
                l_Reader = l_Command.ExecuteReader();
                int l_iCount = 0;
                l_lstObject = new List<Folder>();
                while (l_Reader.Read())
                {
                    if (2 != (int)l_Reader["Status"])
                    {
                       
                        l_lstObject.Add(new Folder());
                        l_lstObject[l_iCount].m_objFolderID = new FolderID(); ;
                        l_lstObject[l_iCount].m_objFolderID.m_strFolderID = (string)l_Reader["FolderID"];
                        l_lstObject[l_iCount].m_objFolderID.m_objMailboxId = new MailboxID();
                        l_lstObject[l_iCount].m_objFolderID.m_objMailboxId.m_strMailboxID = (string)l_Reader["MailBoxId"];
                        l_lstObject[l_iCount].m_objFolderID.m_objMailboxId.m_strReaderID = (string)l_Reader["ReaderID"];
                        l_lstObject[l_iCount].m_strFolderName = (string)l_Reader["FolderName"];
                        int l_iStatus = (int)l_Reader["Status"];
                        l_iCount++;
                    }

                }

            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetFolderIdFromDB" , exp);
            }
            return l_lstObject;
        }

        /// <summary>
        /// Select Query to Retrieve All the Deserialize Path to Restore Deleted Inbox Item
        /// </summary>
        /// <param name="p_SelectQuery">Sqlite Select Query to Fetch All Desirealize Paths</param>
        internal object GetSerialisePath(String p_SelectQuery)
        {
            // Overwrites one HistoryDetails object for each row, so only the last row's values
            // survive. With zero rows, the new object keeps its defaults: null strings, zero
            // counts and false flags. The return type is object, so callers must cast it to
            // HistoryDetails.
            IDataReader l_Reader = null;
            SQLiteCommand l_Command = null;
            HistoryDetails l_oHistoryDetail = null;
            try
            {
                l_oHistoryDetail = new HistoryDetails();
                l_Command = m_oSQLiteConnection.CreateCommand(); 
                l_Command.CommandText = p_SelectQuery;
                l_Reader = l_Command.ExecuteReader();
                // If a cast fails partway through a row, the fields already written come from that
                // row and the rest still hold the previous row's values.
                while (l_Reader.Read())
                {
                    l_oHistoryDetail.m_strUserName = (string)l_Reader["Username"];
                    l_oHistoryDetail.m_strDestPath = (string)l_Reader["DestinationPath"];
                    l_oHistoryDetail.m_DateTime = (DateTime)l_Reader["DateTime"];
                    l_oHistoryDetail.m_iPer = (int)l_Reader["Percentage"];
                    l_oHistoryDetail.m_iEmailCount = (int)l_Reader["EmailCount"];
                    l_oHistoryDetail.m_iCalCount = (int)l_Reader["CalendarCount"];
                    l_oHistoryDetail.m_iContCount = (int)l_Reader["ContactCount"];
                    l_oHistoryDetail.m_iDocCount = (int)l_Reader["DocumentCount"];
                    l_oHistoryDetail.m_strDeserializePath = (string)l_Reader["DESERIALISE"];
                    l_oHistoryDetail.m_fIncrementVal = (float)(double)l_Reader["IncrementVal"];
                    l_oHistoryDetail.m_IsMailSelect = (bool)l_Reader["IsEmailSelect"];
                    l_oHistoryDetail.m_IsContactSelect = (bool)l_Reader["IsContactSelect"];
                    l_oHistoryDetail.m_IsCalendarSelect = (bool)l_Reader["IsCalenderSelect"];
                    l_oHistoryDetail.m_IsDocSelect = (bool)l_Reader["IsDocumentSelect"];
                    l_oHistoryDetail.m_LastCalendarId = (string)l_Reader["LastCalenderID"];
                    l_oHistoryDetail.m_LastContactId = (string)l_Reader["LastContactID"];
                    l_oHistoryDetail.m_LastDocumentId = (string)l_Reader["LastDocumentID"];
                    l_oHistoryDetail.m_LastEmailID = (string)l_Reader["LastEmailID"];
                    // INT columns read as int, so this unbox matches the declared type, and the
                    // value is copied unchanged.
                    l_oHistoryDetail.m_ExportType = (Int32)l_Reader["ExportType"];
                    l_oHistoryDetail.m_IsDeleteAfterDownload = (bool)l_Reader["IsDeleteAfterDownload"];
                }
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetSerialisePath" , exp);
            }
            return l_oHistoryDetail;
        }

      
       

        /// <summary>
        /// Executes the given update query
        /// </summary>
        /// <param name="p_UpdateQuery">uppdate sql Query</param >
        internal void UpdateDateTime(string p_UpdateQuery)
        {
            // Despite its name, this runs whatever statement text it is given on the stored
            // connection and discards the reader. It returns nothing, so callers only learn of
            // failure from the error log.
            IDataReader l_Reader = null;
            SQLiteCommand l_Command = null;
            try
            {
                l_Command = m_oSQLiteConnection.CreateCommand();
                l_Command.CommandText = p_UpdateQuery;
                l_Reader = l_Command.ExecuteReader();
                l_Reader.Close();
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "UpdateDateTime" , exp);
            }
        }
    }

    /// <summary>
    /// To get number of selected items
    /// </summary>
    class HistoryDetails
    {
        /// <summary>
        /// Name of the user
        /// </summary>
        internal string m_strUserName;
        /// <summary>
        /// Destination path
        /// </summary>
        internal string m_strDestPath;
        /// <summary>
        /// Copied from the DATETIME column DateTime in GetSerialisePath.
        /// </summary>
        internal DateTime m_DateTime;
        /// <summary>
        /// Copied from the INT column Percentage.
        /// </summary>
        internal int m_iPer;
        /// <summary>
        /// Count of the email
        /// </summary>
        internal int m_iEmailCount;
        /// <summary>
        /// Count of the calendar
        /// </summary>
        internal int m_iCalCount;

        /// <summary>
        /// Count of the contact
        /// </summary>
        internal int m_iContCount;
        /// <summary>
        /// Count of the document
        /// </summary>
        internal int m_iDocCount;
        /// <summary>
        /// Path of the xml file
        /// </summary>
        internal string m_strDeserializePath;
        /// <summary>
        /// Progressbar increment value
        /// </summary>
        internal float m_fIncrementVal;
        /// <summary>
        /// Email checkbox is selected or not
        /// </summary>
        internal bool m_IsMailSelect;
        /// <summary>
        /// Contact checkbox is selected or not
        /// </summary>
        internal bool m_IsContactSelect;
        /// <summary>
        /// Calendar checkbox is selected or not
        /// </summary>
        internal bool m_IsCalendarSelect;
        /// <summary>
        /// Document checkbox is selected or not
        /// </summary>
        internal bool m_IsDocSelect;

        /// <summary>
        /// These IDs are copied as text from the LastEmailID, LastCalenderID, LastContactID and
        /// LastDocumentID columns.
        /// </summary>
        internal string m_LastEmailID;
        internal string m_LastCalendarId;
        internal string m_LastContactId;
        internal string m_LastDocumentId;
        /// <summary>
        /// Copied unchanged from the ExportType INT column.
        /// </summary>
        internal int m_ExportType;
        /// <summary>
        /// Delete after download checkbox is selected or not
        /// </summary>
        internal bool m_IsDeleteAfterDownload;
    }
}
