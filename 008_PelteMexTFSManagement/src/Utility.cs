using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Diagnostics;
using System.IO;
using Microsoft.TeamFoundation.Client;
using Microsoft.Win32;
using System.Configuration;
using System.Xml.Serialization;
using System.Dynamic;
using Microsoft.TeamFoundation.VersionControl.Client;
using PelteMex.Application.WorkFlow;
using Microsoft.SqlServer.Dts.Runtime;
using PelteMex.Data.WorkItemDB;
using System.IO.Compression;
using PelteMex.Data.ManagementDB;
using System.Data.SqlClient;
using PelteMex.Data.IntegrationDB;
namespace PelteMex.TFS.Management
{
    /// <summary>
    /// Public class containing properties, methods specific to TFS integration Plug in
    /// </summary>
    public static class Utility
    {
        
        #region Local Types
        /// <summary>
        /// Contains the different transaction types associated with the TFS Backup and Restore transactions
        /// </summary>
        public enum TransactionType { BackupServer = 1, BackupProject, BackupItem
            , RestoreServer, RestoreServerAlt,  RestoreProject, RestoreProjectAlt,RestoreItem, RestoreItemAtl, BackupWorkItems
            , BackupDocument, BackupSourceCode, RestoreWorkItems, RestoreDocument, RestoreSourceCoce, RestoreSolution
            , BackupReports, RestoreReports, MigrateReports, MigrateWorkItems, MigrateSourceCode};
            
        /// <summary>
        /// Represents the Folder Types that adore a particular Project.
        /// </summary>
        public enum FolderType { Server = 1, Project = 2, Node = 3, WorkItem, Source, Build, Documents
            , WssSite, Report, WorkItemTypes };
        #endregion
        #region Local Data Members
        //Database for Backup and Restore operations
        internal const string DB_MASTER = "master";
        internal const string DB_MANAGEMENT = "TFSManagement";
        internal const string DB_CODE = "TfsVersionControl";
        internal const string DB_BUILD = "TfsBuild";
        internal const string DB_WORKITEM = "TfsWorkItemTracking";
        internal const string DB_INTEGRATION="TfsIntegration";
        internal const string DB_WSS_CONTENT = "WSS_Content";
        internal const string DB_WSS_CONFIG = "WSS_Config";
        internal const string DB_RPT_SERV = "ReportServer";
        internal const string DB_RPT_SERV_TEMPDB = "ReportServerTempDB";
        internal const string SRV_TFS_SCHED = "TFSServerScheduler";
        internal const string SRV_WSS_TIMER = "SPTimerV3";
        internal const string SRV_IIS = "IISADMIN";
        internal const string SRV_REPORTSERVER = "ReportServer";
        internal const string WRK_TASK = "Task";
        internal const string WRK_BUG = "Bug";
        internal const string WRK_RISK = "Risk";
        internal const string WRK_SCENARIO = "Scenario";
        /// <summary>
        /// The value carries its own double quotes, so the multi-word type name stays a single
        /// token.
        /// </summary>
        internal const string WRK_QOS = "\"Quality Of Service Requirement\"";
        internal const string QOS_FILE = "Qos";
        /// <summary>
        /// Cpmmon constant to be used across the application module for Connection String
        /// </summary>
        public const string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security = SSPI";
        /// <summary>
        /// Common constant to be used to connect to a remote TFS management server.
        /// </summary>
        public const string DFLT_RMTCONN_STR = "Server={0};Database={1};uid={2};pwd={3}";
        #endregion
        #region Public Methods and Functions

        /// <summary>
        /// Method to log an Exception to the event viewer.
        /// </summary>
        /// <param name="source">Event Source.</param>
        /// <param name="ex">The Exception.</param>
        public static void LogToApplication(string source,Exception ex)
        {
            // A null source falls back to the executing assembly's full name.
            if (source == null)
                source = System.Reflection.Assembly.GetExecutingAssembly().FullName;
            // Registering a new event source requires administrative rights. Without them this
            // throws, and nothing is logged.
            if (!EventLog.SourceExists(source))
                           EventLog.CreateEventSource(source,"Application");
            // Only the exception message is written, not its stack trace.
            EventLog.WriteEntry(source,ex.Message);
        }
        #endregion
        #region Internal Methods and Functions
        /// <summary>
        /// Builds root\TransactionId and creates it if needed. For example, "D:\Backups" or
        /// "D:\Backups\" with id 42 both give "D:\Backups\42". A null backupDir reads the
        /// BackupFolder setting instead.
        /// </summary>
        internal static string GetBackupDirectory(int TransactionId,string backupDir)
        {
            string backupFolder;
            ServiceProvider serProvider=new ServiceProvider();
            //Check if the incoming argument is null, if so, then get the directory from configuration   
            if(backupDir==null)
                 backupFolder=serProvider.ReadSetting("BackupFolder") + "\\" +
                    TransactionId.ToString();
            else if (backupDir.EndsWith("\\"))
                  backupFolder= backupDir + TransactionId.ToString();
            else
                  backupFolder = backupDir + "\\" + TransactionId.ToString();
            //Check if the backup folder exists.If it doesnt then create it.
            if (!Directory.Exists(backupFolder))
                Directory.CreateDirectory(backupFolder);
            return backupFolder;
        }
        internal static string GetBackupDirectory(int TransactionId, string backupDir
            , FolderType fType)
        {
            // FolderType.Server has no branch below, so backupFolder stays null for it and
            // CreateDirectory throws ArgumentNullException.
            string backupFolder = null;
            ServiceProvider serProvider = new ServiceProvider();
            //Check if the incoming argument is null, if so, then get the directory from configuration   
            if (backupDir == null)
            {
                // With no backupDir, the root comes from the BackupFolder setting. For example,
                // root "D:\Backups", id 42 and Report give "D:\Backups\42\Reports".
                if (fType == FolderType.Project)
                    backupFolder = serProvider.ReadSetting("BackupFolder") + "\\" +
                        TransactionId.ToString()+"\\Project Info";
                else if(fType==FolderType.Node)
                     backupFolder = serProvider.ReadSetting("BackupFolder") + "\\" +
                    TransactionId.ToString()+"\\Nodes";
                else if (fType == FolderType.WorkItem)
                    backupFolder = serProvider.ReadSetting("BackupFolder") + "\\" +
                    TransactionId.ToString() + "\\WorkItems";
                else if (fType == FolderType.Build)
                    backupFolder = serProvider.ReadSetting("BackupFolder") + "\\" +
                    TransactionId.ToString() + "\\Build";
                else if (fType == FolderType.Source)
                    backupFolder = serProvider.ReadSetting("BackupFolder") + "\\" +
                    TransactionId.ToString() + "\\SourceCode";
                else if (fType == FolderType.Documents)
                    backupFolder = serProvider.ReadSetting("BackupFolder") + "\\" +
                    TransactionId.ToString() + "\\Documents"; 
                else if (fType == FolderType.WssSite)
                    backupFolder = serProvider.ReadSetting("BackupFolder") + "\\" +
                    TransactionId.ToString() + "\\WssSite";
                else if(fType==FolderType.Report)
                    backupFolder = serProvider.ReadSetting("BackupFolder") + "\\" +
                TransactionId.ToString() + "\\Reports";
                else if (fType == FolderType.WorkItemTypes)
                     backupFolder = serProvider.ReadSetting("BackupFolder") + "\\" +
                    TransactionId.ToString() + "\\WorkItems\\WITypes";
            }
            else
            {
                if (fType == FolderType.Project)
                      backupFolder = backupDir + "\\" + TransactionId.ToString() + "\\Project Info"; 
                else if (fType == FolderType.Node)
                     backupFolder = backupDir + "\\" + TransactionId.ToString() + "\\Nodes";
                else if(fType==FolderType.WorkItem)
                backupFolder = backupDir + "\\" +TransactionId.ToString() + "\\WorkItems";
                else if(fType==FolderType.Build)
                backupFolder = backupDir + "\\" +TransactionId.ToString()  + "\\Build";
                else if(fType==FolderType.Source)
                backupFolder = backupDir + "\\" +TransactionId.ToString() +"\\SourceCode" ;
                else if (fType == FolderType.Documents)
                    backupFolder = backupDir + "\\" +TransactionId.ToString() +"\\Documents" ;
                else if (fType == FolderType.WssSite)
                    backupFolder = backupDir + "\\" +TransactionId.ToString() + "\\WssSite" ;
                else if(fType==FolderType.Report)
                    backupFolder = backupDir + "\\" +TransactionId.ToString() + "\\Reports";
                else if (fType == FolderType.WorkItemTypes)
                    backupFolder = backupDir + "\\" +TransactionId.ToString() + "\\WorkItems\\WITypes";
            }
            //Check if the backup folder exists.If it doesnt then create it.
            if (!Directory.Exists(backupFolder))
            {
                Directory.CreateDirectory(backupFolder);
                // For Node folders, a sibling WorkItems folder is also created under the
                // transaction folder. For example, "D:\Backups\42\Nodes" also creates
                // "D:\Backups\42\WorkItems". This happens only when Nodes did not already exist.
                if (fType == FolderType.Node)
                    Directory.CreateDirectory(Path.GetDirectoryName(backupFolder) + "\\WorkItems");
            }
            return backupFolder;
        }
        internal static string GetConnectionString(string server,string db)
        {
            // Integrated security is used when there is no credential or its Domain is exactly "".
            // Any other Domain, null included, switches to a SQL login built from UserName and
            // Password.
            if (Application.WorkFlow.Utility.TFSICredential == null 
                || Application.WorkFlow.Utility.TFSICredential.Domain == "")
                return string.Format(DFLT_CONN_STR, server, db);
            else
                return string.Format(DFLT_RMTCONN_STR, server,db, 
                    Application.WorkFlow.Utility.TFSICredential.UserName,
                    Application.WorkFlow.Utility.TFSICredential.Password);
        }
       
        /// <summary>
        /// Gets a transaction ID from Management Database for various Tranaction types.
        /// The function takes the transaction name, type and Server as the inputs.
        /// </summary>
        /// <param name="tranName">The transaction name</param>
        /// <param name="tranType">The transaction type.</param>
        /// <param name="Server">The TFS Server.</param>
        /// <returns>The Transaction ID.</returns>
        internal static int GetTransactionId(string tranName, TransactionType tranType,
            string Server,string Remark,string ProjectDetails, string WorkItemDetails,string BackupsetName)
        { 
            //Get the TFS Datatier name from configuration.
            ServiceProvider srv = new ServiceProvider();
            // The management database is found through this machine's name and is always opened
            // with integrated security, whatever GetConnectionString would return.
            string DataTierName = srv.GetTFSDataTierName(System.Environment.MachineName);
            using (TFSDB managementDb = new TFSDB(string.Format(DFLT_CONN_STR,
                DataTierName, DB_MANAGEMENT)))
            {
                //Create an Insert of transaction record.
                TransactionsRow transRow = new TransactionsRow();

                //Assign various values to the transaction row.
                transRow.DateCreated = System.DateTime.Now;
                // Each call inserts a new row, so calling twice with the same name records two
                // transactions with different IDs.
                transRow.Name = tranName;
                // The stored TypeID is the enum's numeric value (BackupServer = 1, BackupProject =
                // 2, and so on), so reordering or inserting enum members changes what saved rows
                // mean.
                transRow.TypeID = (short)tranType;
                // Every new transaction starts with Status 0.
                transRow.Status = (short)0;
                transRow.Server = Server;
                transRow.ProjectDetails = ProjectDetails;
                transRow.WorkItemDetails = WorkItemDetails;
                transRow.Remark = Remark;
                transRow.BackupsetName = BackupsetName;
                //Save the record
                managementDb.TransactionsCollection.Insert(transRow);
                //The datarow object automatically acquires an Id once it is saved successfully.
                return transRow.ID;
            }
        }
        internal static int GetTransactionId(string tranName, TransactionType tranType,
            string Server, string Remark, string ProjectDetails, string WorkItemDetails, string BackupsetName
            ,string HostServer)
        {
            //Get the TFS Datatier name from configuration.
            ServiceProvider srv = new ServiceProvider();
            string DataTierName = srv.GetTFSDataTierName(System.Environment.MachineName);
            using (TFSDB managementDb = new TFSDB(string.Format(DFLT_CONN_STR,
                DataTierName, DB_MANAGEMENT)))
            {
                //Create an Insert of transaction record.
                TransactionsRow transRow = new TransactionsRow();

                //Assign various values to the transaction row.
                transRow.DateCreated = System.DateTime.Now;
                transRow.Name = tranName;
                transRow.TypeID = (short)tranType;
                transRow.Status = (short)0;
                transRow.Server = Server;
                transRow.ProjectDetails = ProjectDetails;
                transRow.WorkItemDetails = WorkItemDetails;
                transRow.Remark = Remark;
                transRow.BackupsetName = BackupsetName;
                //Save the record
                managementDb.TransactionsCollection.Insert(transRow);
                //The datarow object automatically acquires an Id once it is saved successfully.
                return transRow.ID;
            }
        }
        internal static void CompressFile(string fileName, bool keepOriginal)
        {
            if (File.Exists(fileName))
            {
                //Open the original backup file for reading
                using (FileStream origiFile = File.OpenRead(fileName))
                {
                    //Create the compressed file stream for writing.
                    using (FileStream compFile = File.OpenWrite(fileName + ".anh"))
                    {
                        //Create a gzip stream for compressions
                        using (GZipStream zip = new GZipStream(compFile,
                            CompressionMode.Compress))
                        {
                            //Create a byte array
                            byte[] file = new byte[origiFile.Length];
                            origiFile.Read(file, 0, file.Length);
                            // The GZipStream is disposed before compFile, which writes the gzip
                            // footer while the file stream is still open. Keep the usings nested
                            // in this order.
                            zip.Write(file, 0, file.Length);
                        }
                    }
                }
                //Check if the original file needs to be deleted
                if (keepOriginal == false)
                    File.Delete(fileName);
            }
        }
        internal static void DeCompressFile(string fileName,bool keepOriginal)
        {
            if (File.Exists(fileName))
            {
                //Open the compressed backup file for reading
                using (FileStream compFile = File.OpenRead(fileName))
                {
                    //Create the uncompressed file stream for writing.
                    using(FileStream origiFile= File.OpenWrite
                        (fileName.Substring(0,fileName.Length -4)))
                    {
                        //Create a gzip stream for Decompressions
                        using(GZipStream unzip=new GZipStream(compFile,
                            CompressionMode.Decompress ))
                        {
                            int nextByte;
                            // ReadByte returns -1 only at end of stream, so every decompressed
                            // byte is written, one at a time, until the gzip data runs out.
                            while ((nextByte = unzip.ReadByte()) != -1)
                            {
                                origiFile.WriteByte((byte)nextByte);
                            }
                        }
                    }
                }
                //Check if the original file needs to be deleted
                if (keepOriginal == false)
                    File.Delete(fileName);
            }
        }

        public static void CopyDirectory(String Src, String Dst)
            {
                string[] Files;

                // A trailing separator is appended so Dst + file name forms a valid path. An empty
                // Dst throws IndexOutOfRangeException here.
                if (Dst[Dst.Length - 1] != Path.DirectorySeparatorChar)
                    Dst += Path.DirectorySeparatorChar;
                if (!Directory.Exists(Dst)) Directory.CreateDirectory(Dst);
                // Entries include both files and subdirectories. Directories are copied
                // recursively, and existing files at the destination are overwritten.
                Files = Directory.GetFileSystemEntries(Src);
                foreach (string Element in Files)
                {
                    // Sub directories
                    if (Directory.Exists(Element))
                        CopyDirectory(Element, Dst + Path.GetFileName(Element));
                    // Files in directory
                    else
                        File.Copy(Element, Dst + Path.GetFileName(Element), true);
                }
            }
        /// <summary>
        /// Method to copy a Directory and its contents to a different location but only
        /// copies specified files.
        /// </summary>
        /// <param name="Src">The source location.</param>
        /// <param name="Dst">The destination location.</param>
        /// <param name="FileName">The file to be copied.</param>
        public static void CopyDirectory(string Src, string Dst,string FileName)
                 {
                string[] Files;

                if (Dst[Dst.Length - 1] != Path.DirectorySeparatorChar)
                    Dst += Path.DirectorySeparatorChar;
                if (!Directory.Exists(Dst)) Directory.CreateDirectory(Dst);
                // The pattern matches by prefix and only at the top level. For example, "TfsBuild"
                // matches "TfsBuild.bak" and "TfsBuild.bak.anh".
                Files = Directory.GetFiles(Src, FileName + "*");
                foreach (string Element in Files)
                {
                    // Files in directory
                        File.Copy(Element, Dst + Path.GetFileName(Element), true);
                }
            }
        public static void DeleteDirectory(string Dst)
        {
            string[] Files;

            if (Dst[Dst.Length - 1] != Path.DirectorySeparatorChar)
                Dst += Path.DirectorySeparatorChar;
            // Files are removed one by one so read-only attributes can be cleared before each
            // delete.
            Files = Directory.GetFileSystemEntries(Dst);
            foreach (string Element in Files)
            {
                // Sub directories
                if (Directory.Exists(Element))
                    DeleteDirectory(Element);
                // Files in directory
                else
                {
                    // The attributes are reset first because File.Delete fails on read-only files.
                    File.SetAttributes(Element, FileAttributes.Normal);
                    File.Delete(Element);
                }
            }
            // The recursive flag removes whatever is left, including the now-empty subfolders.
            Directory.Delete(Dst,true );
        }
        public static void DeleteBackupSet(int TransactionID)
        {
            //Create the connection to connect to tfs management database
            SqlConnection conn = new SqlConnection();

            //Get the Data tier name from the config setting
            ServiceProvider serviceProvider = new ServiceProvider();
            string DataTierName = serviceProvider.GetTFSDataTierName(System.Environment.MachineName);

            //Set the connection string
            conn.ConnectionString = string.Format(DFLT_CONN_STR,DataTierName,DB_MANAGEMENT);

            //Check the state of connection.  If its closed then open it.
            if (conn.State != System.Data.ConnectionState.Open)
                conn.Open();

            //Create the sql command to delete the backupset and all its related transactions
            SqlCommand delCmd = conn.CreateCommand();
            // Only the Transactions row with this ID is deleted here. The backup folder on disk is
            // handled by DeleteBackupSetDirectory.
            delCmd.CommandText = "Delete From Transactions where ID = @ID";
            delCmd.Parameters.AddWithValue("@ID", TransactionID);

            //Execute the command
            delCmd.ExecuteNonQuery();
        }
        public static void DeleteBackupSetDirectory(int TransactionID,string ServerName)
        {
            try
            {
                // The folder comes straight from AppSettings, not through
                // ServiceProvider.ReadSetting as GetBackupDirectory does.
                string backupPath = ConfigurationManager.AppSettings["BackupFolder"];
                backupPath = backupPath + "\\" + TransactionID;
                DirectoryInfo backupDir = new DirectoryInfo(backupPath);
                // This is a recursive delete. Any exception, including a missing folder, is
                // swallowed, so the caller gets no signal.
                backupDir.Delete(true);
            }
            catch (IOException)
            {
                //Do Nothing
            }
            catch (Exception)
            {
                //Do Nothing
            }
        }

        /// <summary>
        /// Moves the given Files to the destination specified
        /// </summary>
        /// <param name="sourceLocation">The source to be moved</param>
        /// <param name="destinationServer">String representing destination</param>
        /// <returns>True if the move fails</returns>
        internal static bool MoveFiles(string sourceLocation, Uri destinationServer)
        {
            DirectoryInfo files = new DirectoryInfo(sourceLocation);
            bool fileLock = false;

            // for each files in Source files folder
            foreach (FileInfo file in files.GetFiles() )
            {
                try
                {

                    // Only UNC destinations are copied to. Otherwise the throw is caught by the
                    // general handler below, logged, and the loop stops.
                    if (destinationServer.IsUnc)
                        file.CopyTo(destinationServer.LocalPath + "\\" + file.Name, true);
                    else
                        throw new ApplicationException("Configuration of remote servers for restore need to be in a UNC format.");
                
                }
                catch (FileLoadException ex)
                {
                    // A FileLoadException is logged and the loop moves on to the next file.
                    LogToApplication(null,ex);
                    fileLock = true;
                }
                catch (Exception ex)
                {
                    LogToApplication(null,ex);
                    fileLock = true;
                    // Any other failure is logged and stops the loop, so the remaining files are
                    // not copied.
                    break;

                }

            }
            // True means at least one copy failed; false means every file was copied.
            return fileLock;
        }

        /// <summary>
        /// Method to save the work items from the TFS source to the backup database
        /// </summary>
        internal static void SaveWorkItem(object[] workItemFromTFS, int TransactionId,
            ref TFSDB managementDb)
        {
            WorkItemRow workRow;
            // Each element is cast to WorkItemsLatestRow, so any other type throws
            // InvalidCastException.
            foreach (WorkItemsLatestRow row in workItemFromTFS)
            {
                workRow = new WorkItemRow();
                workRow.AreaID = row.AreaID;
                workRow.AssignedTo = row.AssignedTo;
                workRow.ChangedBy = row.ChangedBy;
                workRow.ChangedDate = row.ChangedDate;
                workRow.ChangedOrder = row.ChangedOrder;
                // Nullable columns are copied only when the source has a value. Otherwise the
                // target keeps its default.
                if (row.IsCreatedDateNull == false)
                    workRow.CreatedDate = row.CreatedDate;
                workRow.CreatedBy = row.CreatedBy;
                if (row.IsFld10002Null == false)
                    workRow.Fld10002 = row.Fld10002;
                if (row.IsFld10003Null == false)
                    workRow.Fld10003 = row.Fld10003;
                if (row.IsFld10005Null == false)
                    workRow.Fld10005 = row.Fld10005;
                if (row.IsFld10008Null == false)
                    workRow.Fld10008 = row.Fld10008;
                if (row.IsFld10010Null == false)
                    workRow.Fld10010 = row.Fld10010;
                if (row.IsFld10020Null == false)
                    workRow.Fld10020 = row.Fld10020;
                if (row.IsFld10021Null == false)
                    workRow.Fld10021 = row.Fld10021;
                if (row.IsFld10022Null == false)
                    workRow.Fld10022 = row.Fld10022;
                if (row.IsFld10023Null == false)
                    workRow.Fld10023 = row.Fld10023;
                if (row.IsFld10024Null == false)
                    workRow.Fld10024 = row.Fld10024;
                if (row.IsFld10027Null == false)
                    workRow.Fld10027 = row.Fld10027;
                // These fields are copied without a null check.
                workRow.Fld10001 = row.Fld10001;
                workRow.Fld10004 = row.Fld10004;
                workRow.Fld10006 = row.Fld10006;
                workRow.Fld10007 = row.Fld10007;
                workRow.Fld10009 = row.Fld10009;
                workRow.Fld10011 = row.Fld10011;
                workRow.Fld10012 = row.Fld10012;
                workRow.Fld10013 = row.Fld10013;
                workRow.Fld10014 = row.Fld10014;
                workRow.Fld10015 = row.Fld10015;
                workRow.Fld10016 = row.Fld10016;
                workRow.Fld10017 = row.Fld10017;
                workRow.Fld10018 = row.Fld10018;
                workRow.Fld10019 = row.Fld10019;
                workRow.Fld10025 = row.Fld10025;
                workRow.Fld10026 = row.Fld10026;
                workRow.Fld10028 = row.Fld10028;
                //Temporarily harding the history type as 1 in the following row.
                workRow.HistoryType = (short)1;
                workRow.ID = row.ID;
                if (row.IsIterationIDNull == false)
                    workRow.IterationID = row.IterationID;
                workRow.NotAField = row.NotAField;
                workRow.PersonId = row.PersonId;
                workRow.Reason = row.Reason;
                workRow.Rev = row.Rev;
                workRow.State = row.State;
                workRow.Title = row.Title;
                workRow.TransactionID = TransactionId;
                workRow.WorkItemType = row.WorkItemType;
                //Save the work item in the backup database.
                managementDb.WorkItemCollection.Save(workRow);
               
            }

        }
        internal static void BackupRSKey(string fileName,string password,string ReportServerInstanceName)
        {
            // The file name is wrapped in double quotes so a path with spaces stays one argument.
            // The password is passed as is.
            char quote = '"';
           
            // Only an empty string selects the default instance. Null takes the -i branch.
            if (ReportServerInstanceName == "")
            {
                LaunchProcess("C:\\Program Files\\Microsoft SQL Server\\90\\Tools\\Binn\\RSKeyMgmt.exe", string.Format("-e -f {0} -p {1}",
                     quote + fileName + quote, password), "y");
            }
            else
            {
                LaunchProcess("C:\\Program Files\\Microsoft SQL Server\\90\\Tools\\Binn\\RSKeyMgmt.exe", string.Format("-e -i {0} -f {1} -p {2}", ReportServerInstanceName,
                     quote + fileName + quote, password), "y");
            }
        }
        internal static void RestoreRSKey(string filename, string password)
        {
            LaunchProcess("C:\\Program Files\\Microsoft SQL Server\\90\\Tools\\Binn\\RSKeyMgmt.exe", string.Format("-a -f \"{0}\" -p {1}", filename, password),"y");

        }
        internal static void RemoveKey(string parameter)
        {
            LaunchProcess("C:\\Program Files\\Microsoft SQL Server\\90\\Tools\\Binn\\RSKeyMgmt.exe", string.Format("-r {0}",parameter), "y");
        }
        internal static void DeleteEncryptedContent()
        {
            LaunchProcess("C:\\Program Files\\Microsoft SQL Server\\90\\Tools\\Binn\\RSKeyMgmt.exe", "-d", "y");
        }
        internal static void RebuildWarehouse(string parameters)
        {
            LaunchProcess("C:\\Program Files\\Microsoft Visual Studio 2008 Team Foundation Server\\Tools\\SetupWarehouse.exe", parameters, "y");
        }

        /// <summary>
        /// Wrapper function to Rebuild the Work Item Type and or Global List by launching the given Visual Studio tool
        /// </summary>
        internal static void RebuildWorkItemTemplate(string command, string parameters)
        {
            LaunchProcess("C:\\Program Files\\Microsoft Visual Studio 9.0\\Common7\\IDE\\" + command, parameters,"y");
        }
        internal static void GlobalListTemplateExport(string command, string parameters)
        {
            LaunchProcess("C:\\Program Files\\Microsoft Visual Studio 9.0\\Common7\\IDE\\" + command, parameters, "y");
        }
        internal static void GlobalListTemplateImport(string command, string parameters)
        {
            LaunchProcess("C:\\Program Files\\Microsoft Visual Studio 9.0\\Common7\\IDE\\" + command, parameters, "y");
        }
        internal static void DeleteProject(string command,string parameters)
        {
            // A null promptResponse means nothing is written to the tool's input.
            LaunchProcess("C:\\Program Files\\Microsoft Visual Studio 9.0\\Common7\\IDE\\" + command, parameters, null);
        }
        internal static void RenameServer(string parameters)
        {
            
                LaunchProcess("C:\\Program Files\\Microsoft Visual Studio 2008 Team Foundation Server\\Tools\\TfsAdminUtil.exe", parameters, "y");
        }
        internal static void ActivateServer(string parameters)
        {
            
                LaunchProcess("C:\\Program Files\\Microsoft Visual Studio 2008 Team Foundation Server\\Tools\\TfsAdminUtil.exe", parameters, "y");
        }

        /// <summary>
        /// Removes the specified WSS content database from the server.
        /// </summary>
        /// <param name="parameters">The database name of the content database to be removed.</param>
        internal static void RemoveContentDB(string parameters)
        {
            
                LaunchProcess("C:\\Program Files\\Common Files\\Microsoft Shared\\web server extensions\\12\\BIN\\stsadm.exe", parameters, "y");
        }
        /// <summary>
        /// Adds the specified WSS content database from the server.
        /// </summary>
        /// <param name="parameters">The database name of the content database to be added.</param>
        internal static void AddContentDB(string parameters)
        { 
                LaunchProcess("C:\\Program Files\\Common Files\\Microsoft Shared\\web server extensions\\12\\BIN\\stsadm.exe", parameters, "y");
        }
        /// <summary>
        /// Returns true once the process has exited, whatever its exit code. Returns false only
        /// when starting or waiting threw; the exception is logged.
        /// </summary>
        internal static bool LaunchProcess(string processName, string arguments, string promptResponse)
        {
            ProcessStartInfo info = new ProcessStartInfo(processName);
            info.RedirectStandardOutput = true;
            info.RedirectStandardInput = true;
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            if (arguments != null)
                info.Arguments = arguments;

            try
            {

                //Create and start the process
               
                Process process = Process.Start(info);


                // The response is written to standard input to answer the tool's confirmation
                // prompt, with no newline added. When it is null, nothing is written.
                if (promptResponse != null)
                {
                    //Get the standard input stream and use this to respond with yes or no.
                    StreamWriter input = process.StandardInput;
                    input.Flush();
                    input.Write(promptResponse);

                }
                // The output is read to its end first, so a tool that writes more than the pipe
                // holds is not left blocked while this waits for it to exit.
                process.StandardOutput.ReadToEnd();
                //Wait for the end of the process
                process.WaitForExit();

                return true;
            }
            catch (Exception ex)
            {
                LogToApplication(null, ex);
                //Indication of failure
                return false;
            }
        }
        internal static bool StopService(string serviceName)
        {
            ServiceController[] sercontrol;

            try
            {
                sercontrol = ServiceController.GetServices();
                foreach (ServiceController controller in sercontrol)
                    if ((controller.ServiceName.ToLower() == serviceName.ToLower()) && (controller.Status != ServiceControllerStatus.Stopped) && (controller.CanStop==true))
                    {
                        try
                        {
                            controller.Stop();
                            break;
                        }
                        catch
                        {
                            // A failed stop is retried once, and only for IISADMIN; the name is
                            // compared in upper case.
                            if (controller.ServiceName.ToUpper() == SRV_IIS)
                            {
                                controller.Stop();
                            }
                            break;
                        }
                    }

                // True is also returned when no matching service was found or it was already
                // stopped.
                return true;
            }
            catch (Exception ex)
            {
                LogToApplication(null,ex);
                return false;
            }
        }
        internal static bool StartService(string serviceName)
        {
            ServiceController[] sercontrol;
            try
            {
                sercontrol = ServiceController.GetServices();
                foreach (ServiceController controller in sercontrol)
                    if ((controller.ServiceName.ToLower() == serviceName.ToLower()) && (controller.Status == ServiceControllerStatus.Stopped))
                    {
                        // Start returns without waiting for Running. Services in any state other
                        // than Stopped are left alone.
                        controller.Start();
                        break;
                    }
                // True is also returned when nothing matched or the service was not stopped.
                return true;
            }
            catch (Exception ex)
            {
                LogToApplication(null,ex);
                return false;
            }

        }
        #endregion

        #region Remoting Feature
        /// <summary>
        /// Struct to encapsulate the partial backup information for a project.
        /// </summary>
        public struct ProjectBackupInfo
        {
            /// <summary>
            /// Each flag marks one part of a project to include in a partial backup, and
            /// TransactionId ties them to one tracked transaction.
            /// </summary>
            public bool ProjectInfo;
            public bool WorkIteminfo;
            public bool SourceCodeInfo;
            public bool WSSInfo;
            public bool ProjectReportInfo;
            public bool ProjectDocumentInfo;
            public bool BuildInfo;
            public int TransactionId;
        }
       #endregion

}
}
