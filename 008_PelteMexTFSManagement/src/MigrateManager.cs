#region Directives
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Reflection;
using System.ServiceModel;
using System.Configuration;
using System.IO;
using System.Web.Services;
using Microsoft.SharePoint;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client; using WorkItem = Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem; using WorkItemCollection = Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItemCollection; using Project = Microsoft.TeamFoundation.WorkItemTracking.Client.Project;
using PelteMex.Data.IntegrationDB;
using PelteMex.Data.ManagementDB;
using PelteMex.TFS.WebMethods;
using PelteMex.Application.WorkFlow;
using Microsoft.TeamFoundation.Server; using ProjectInfo = Microsoft.TeamFoundation.Server.ProjectInfo;
using System.Xml;
using Microsoft.SqlServer.Dts.Runtime;
#endregion

namespace PelteMex.TFS.Management
{
    /// <summary>
    /// Reads its settings once in the constructor. After that, each public method runs on its own,
    /// opening its own SQL connections and service proxies. State shared between calls is limited
    /// to the configuration fields, _projectBackupInfo, and the _RMT_BKUP_DIR value that some
    /// methods rewrite.
    /// </summary>
    class MigrateManager
    {
        /// <summary>
        /// Local backup folder, read from the "BackupFolder" setting.
        /// </summary>
        private string _BKUP_DIR;
        /// <summary>
        /// Share-relative backup path that callers append after "\\" plus the machine name to form
        /// a UNC path. With machine TFS01, a setting of \Backups\ and transaction 42,
        /// MigrateProject builds \\TFS01\Backups\42\. The setting therefore needs a leading
        /// separator and, for transaction folders to sit inside it, a trailing one. MigrateReports
        /// and MigrateWorkItems store the prefixed form back into this field; MigrateSourceCode and
        /// MigrateSolution build it in a local variable.
        /// </summary>
        private string _RMT_BKUP_DIR;
        /// <summary>
        /// Report server key file setting.
        /// </summary>
        private string _RS_FILE;
        /// <summary>
        /// Password setting that goes with _RS_FILE.
        /// </summary>
        private string _RS_PASS;
        /// <summary>
        /// SQL Server host for the TFS databases, from the "ServerName" setting. It is used for the
        /// master, TfsIntegration, TFSManagement and report server connection strings.
        /// DeleteBackupSet shadows it with a local looked up per machine.
        /// </summary>
        private string TFS_DATATIER_NAME;
        /// <summary>
        /// Backup history file setting.
        /// </summary>
        private string _BKUP_HISTORY_FILE;
        /// <summary>
        /// Server named on the MigrateServer transaction row and queried by
        /// DeleteTargetProjectWorkItems. The constructor sets it to this machine's name when none
        /// is given.
        /// </summary>
        private string _destServer;
        /// <summary>
        /// Command timeout for each database restore, in seconds, as SqlCommand.CommandTimeout
        /// uses. The constructor overwrites it from the "TimeOut" setting, or throws, before any
        /// method can run.
        /// </summary>
        private int _TIMEOUT = 100;
        /// <summary>
        /// Outcome of the latest backup in MigrateProject. Its TransactionId and part flags decide
        /// whether a restore is attempted, and which transaction is cleaned up afterwards.
        /// </summary>
        private Utility.ProjectBackupInfo _projectBackupInfo = new Utility.ProjectBackupInfo();
        /// <summary>
        /// ServiceProvider shared by the backup, restore, lookup and listing calls. The constructor
        /// uses a separate local instance to read its settings.
        /// </summary>
        private ServiceProvider sp = new ServiceProvider();

        /// <summary>
        /// Windows integrated authentication; {0} is the SQL host and {1} the database.
        /// </summary>
        private const string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security=SSPI";
        /// <summary>
        /// SQL login form of the connection string; {2} is the user and {3} the password.
        /// </summary>
        private const string DFLT_RMTCONN_STR = "Server={0};Database={1};uid={2};pwd={3}";

        PelteMex.Data.IntegrationDB.tbl_project_propertiesRow[] _projectProperties;
        PelteMex.Data.WorkItemDB.StoredQueriesRow[] _storedQueries;


        /// <summary>
        /// Copied into the Remark column of every transaction row this instance creates.
        /// </summary>
        private string _remark;
        /// <summary>
        /// Source server as given to the constructor.
        /// </summary>
        private string _sourceServer;
        #region ctor
        /// <summary>
        /// Reads all settings first, so bad configuration is reported before destServer is checked.
        /// A null destServer means the local machine. A value with a semicolon is rejected, so
        /// "TFS01" is accepted but "Server=TFS01;Database=x" throws.
        /// </summary>
        public MigrateManager(string destServer, string SourceServer, string Remark = null)
        {                        
            try
            {
                // This local shadows the sp field and is used only to read settings.
                ServiceProvider sp = new ServiceProvider();
                _BKUP_DIR = sp.ReadSetting("BackupFolder");
                _RMT_BKUP_DIR = sp.ReadSetting("RemoteBackupFolder");
                _RS_FILE = sp.ReadSetting("RSKeyFile");
                _RS_PASS = sp.ReadSetting("RSKeyPass");
                TFS_DATATIER_NAME = sp.ReadSetting("ServerName");
                _BKUP_HISTORY_FILE = sp.ReadSetting("BackupHistoryFile");
                // ToString on a null setting, or non-numeric text in Convert.ToInt32, throws here
                // and is reported as the configuration error below.
                _TIMEOUT = Convert.ToInt32(sp.ReadSetting("TimeOut").ToString());
                _sourceServer = SourceServer;
                _remark = Remark;

            }
            catch (Exception Ex)
            {

                // Only the inner message is kept; the original exception is not attached as
                // InnerException.
                throw new ApplicationException("Configuration for Restore Manager is not properly setup." + Environment.NewLine + Ex.Message);

            }
            if (destServer == null)
                _destServer = Environment.MachineName;
            else
            {
                if (destServer.Contains(";"))
                {
                    throw new ApplicationException("Server name is only supported.  Connection strings are now built dynamically");
                }
                else
                {
                    _destServer = destServer;
                }
            }
        }
        #endregion


        //Migrate Tfs Server
        public void MigrateServer(string backupLocation)
        {

            // Records a RestoreServer transaction before anything is stopped. The row stays
            // NotYetStarted and its ID is not kept by this method.
            using (TFSDB tfsdb = new TFSDB(Utility.GetConnectionString(TFS_DATATIER_NAME, "TFSManagement")))
            {
                TransactionsRow transaction = new TransactionsRow();
                transaction.DateCreated = DateTime.Now;
                transaction.Name = string.Format("Restore from location {0}", backupLocation);
                transaction.TypeID = (short)(TransactionTypeEnum.RestoreServer);
                transaction.Status = (short)(TransactionStatusEnum.NotYetStarted);
                transaction.Server = _destServer;
                transaction.Remark = _remark;
                tfsdb.TransactionsCollection.Insert(transaction);                
            }

            try
            {
                // Stops the services that use the TFS and SharePoint databases, so the restores
                // below do not compete with them for the databases.
                StopServicesForServerRestore();
            }
            catch (Exception Ex)
            {
                // A failure to stop the services is only logged; the restore still goes ahead.
                Utility.LogToApplication(null, Ex);
            }


            SqlConnection conn = null;
            SqlCommand restoreCommand;
            // The connection is closed and the services are started again however the restore
            // ends.
            try
            {

                // One-column table that only collects the backup paths to restore.
                DataTable temp = new DataTable("Files");
                temp.Columns.Add(new DataColumn("DatabaseName"));

                // The location is parsed as a URI, so both a file URI and a plain absolute path
                // such as D:\Backups are accepted. LocalPath turns either into a file system path.
                // A relative path throws here, and the finally block still restarts the services.
                Uri directory = new Uri(backupLocation);
                backupLocation = directory.LocalPath;
                // Only the top level of the folder is read. EndsWith is case-sensitive, so a file
                // ending in ".BAK" is not picked up.
                string[] files = Directory.GetFiles(backupLocation);
                foreach (string file in files)
                {
                    if (file.EndsWith(".bak"))
                    {
                        // Kept with Windows separators: the database name below is cut after the last "\".
                        temp.Rows.Add(file.Replace(Path.DirectorySeparatorChar, '\\'));
                    }
                }
                // Restores run from master, because the target databases themselves are being
                // replaced.
                conn = new SqlConnection(Utility.GetConnectionString(TFS_DATATIER_NAME, "master"));
                conn.Open();
                // The RestoreDatabase procedure must exist in master on the data tier. It receives
                // a backup file path and the database name to restore into.
                restoreCommand = new SqlCommand("RestoreDatabase", conn);
                // Each file gets the full _TIMEOUT seconds; a restore that runs longer throws and
                // is logged by the inner catch.
                restoreCommand.CommandTimeout = _TIMEOUT;
                restoreCommand.CommandType = CommandType.StoredProcedure;

                // Both parameters are added once and reused; the loop only overwrites their
                // values.
                restoreCommand.Parameters.Add(new SqlParameter("@backupFile", SqlDbType.VarChar));
                restoreCommand.Parameters.Add(new SqlParameter("@newDatabaseName", SqlDbType.VarChar));

                foreach (DataRow r in temp.Rows)
                {
                    string backupFile;
                    backupFile = (string)r["DatabaseName"];
                    restoreCommand.Parameters["@backupFile"].Value = backupFile;
                    // Takes the text after the last backslash and drops the four-character ".bak"
                    // extension. For D:\Bk\TfsBuild.bak (length 18, last backslash at 5): start 6,
                    // length 18-5-5 = 8, giving TfsBuild.
                    restoreCommand.Parameters["@newDatabaseName"].Value = backupFile.Substring(backupFile.LastIndexOf(@"\") + 1, backupFile.Length - 5 - backupFile.LastIndexOf("\\"));
                                
                    try
                    {
                        // A backup whose derived name is exactly WSS_Config (compared
                        // case-sensitively) is not restored, so the existing farm configuration
                        // database stays as it is.
                        if (restoreCommand.Parameters["@newDatabaseName"].Value.ToString() != "WSS_Config")
                            restoreCommand.ExecuteNonQuery();
                    }
                    catch (Exception Ex)
                    {
                        // Each file's failure is logged separately, so one bad backup does not
                        // stop the remaining restores.
                        Utility.LogToApplication("PelteMex TFS", Ex);
                    }
                }
            }
            finally
            {
                // Runs however the restore ends, including a bad path or a failed connection, so
                // IIS and the services are always started again.
                if (conn != null)
                    conn.Close();
                StartServicesForServerRestore();
            }

        }

        /// <summary>
        /// Stops the TFS scheduler, then the SharePoint timer, then all of IIS through iisreset
        /// /Stop.
        /// </summary>
        public void StopServicesForServerRestore()
        {
            //Stop services
            Utility.StopService("TFSServerScheduler");
            // SharePoint timer service.
            Utility.StopService("SPTimerV3");
            // Blocks or not depending on Utility.LaunchProcess; the null third argument is passed
            // straight through.
            Utility.LaunchProcess("iisreset", "/Stop", null);


        }


        /// <summary>
        /// Starts the IIS admin service before iisreset, because iisreset without arguments
        /// restarts IIS. The TFS scheduler and the SharePoint timer are started after IIS.
        /// </summary>
        public void StartServicesForServerRestore()
        {
            Utility.StartService("IISADMIN");
            Utility.LaunchProcess("iisreset", null, null);

            Utility.StartService("TFSServerScheduler");
            Utility.StartService("SPTimerV3");
        }

        /// <summary>
        /// Looks up the report server's installation ID for a machine in the Keys table. If several
        /// rows match, the last one read is returned. With no match, or on any error (which is
        /// logged), the result is null.
        /// </summary>
        public string GetServerGuid(string ServerName)
        {
            string serverGUID = null;

            try
            {
                DataTable dbNamesTable = sp.GetReportServerDBNames(TFS_DATATIER_NAME);
                // Picks the first database whose name starts with reportserver and does not end in
                // tempdb. DataTable.Select LIKE ignores case by default, so from ReportServer and
                // ReportServerTempDB it picks ReportServer. An empty result throws on [0], and
                // that is caught below.
                string ReportServerDB = dbNamesTable.Select("name like 'reportserver%' and name not like '%tempdb' ")[0]["name"].ToString();

                SqlConnection conn = new SqlConnection();
                conn.ConnectionString = string.Format(DFLT_CONN_STR, TFS_DATATIER_NAME, ReportServerDB);
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "Select InstallationID From Keys Where MachineName = @machineName";
                // A null server name is sent as an empty string instead of DBNull.
                cmd.Parameters.AddWithValue("@machineName", (object)ServerName ?? string.Empty);
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    serverGUID = reader["InstallationID"].ToString();
                }
                // Closed only on the success path.
                conn.Close();
            }
            catch(Exception ex)
            {
                Utility.LogToApplication(null, ex);
            }
            return serverGUID;
        }

        /// <summary>
        /// Repoints the TfsIntegration registrations at this machine: the host of each TFS
        /// database, the web service addresses that event subscriptions deliver to, and the service
        /// interface URLs. It is meant to run after MigrateServer has restored the databases. Any
        /// failure is logged, and the statements already run stay applied, since no transaction
        /// wraps them.
        /// </summary>
        public void UpdateIntegrationDB(string SPAdminURL)
        {


            try
            {
                SqlConnection conn = new SqlConnection();
                conn.ConnectionString = string.Format(DFLT_CONN_STR, TFS_DATATIER_NAME, "TfsIntegration");
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                // Seven tbl_database rows, one statement each, get the upper-cased machine name as
                // their SQL host.
                cmd.CommandText = string.Format("Update tbl_database set servername = '{0}' where dbname = 'TfsBuild'", Environment.MachineName.ToUpper());
                cmd.ExecuteNonQuery();

                cmd.CommandText = string.Format("Update tbl_database set servername = '{0}' where dbname = 'TfsIntegration'", Environment.MachineName.ToUpper());
                cmd.ExecuteNonQuery();

                cmd.CommandText = string.Format("Update tbl_database set servername = '{0}' where dbname = 'TfsWarehouse'", Environment.MachineName.ToUpper());
                cmd.ExecuteNonQuery();

                cmd.CommandText = string.Format("Update tbl_database set servername = '{0}' where dbname = 'TfsWorkItemTracking'", Environment.MachineName.ToUpper());
                cmd.ExecuteNonQuery();

                cmd.CommandText = string.Format("Update tbl_database set servername = '{0}' where dbname = 'TfsWorkItemTrackingAttachments'", Environment.MachineName.ToUpper());
                cmd.ExecuteNonQuery();
                cmd.CommandText = string.Format("Update tbl_database set servername = '{0}' where dbname = 'TfsActivityLogging'", Environment.MachineName.ToUpper());
                cmd.ExecuteNonQuery();

                cmd.CommandText = string.Format("Update tbl_database set servername = '{0}' where dbname = 'TfsVersionControl'", Environment.MachineName.ToUpper());
                cmd.ExecuteNonQuery();

                // Subscription addresses use port 8080; each LIKE matches an event type by prefix.
                cmd.CommandText = string.Format("update tbl_subscription set Address = 'http://{0}:8080/WorkItemTracking/v1.0/Integration.asmx' where event_type like 'BuildCompletionEvent%'", Environment.MachineName);
                cmd.ExecuteNonQuery();

                // Work item tracking and version control both subscribe to 'DataChangedEvent'; each
                // subscription is told apart by the service its address points at.
                cmd.CommandText = string.Format("update tbl_subscription set Address = 'http://{0}:8080/WorkItemTracking/V1.0/SyncEventsListener.asmx' where event_type like 'DataChangedEvent%' and Address like '%/WorkItemTracking/%'", Environment.MachineName);
                // Same event type as the version control update below; the address filter keeps
                // the two rows apart.
                cmd.ExecuteNonQuery();

                cmd.CommandText = string.Format("update tbl_subscription set Address = 'http://{0}:8080/Warehouse/v1.0/warehousecontroller.asmx' where event_type like 'ProjectCreatedEvent%'", Environment.MachineName);
                cmd.ExecuteNonQuery();

                cmd.CommandText = string.Format("update tbl_subscription set Address = 'http://{0}:8080/VersionControl/V1.0/Integration.asmx' where event_type like 'DataChangedEvent%' and Address like '%/VersionControl/%'", Environment.MachineName);
                cmd.ExecuteNonQuery();

                // Report server URLs carry no port, unlike the subscription addresses.
                cmd.CommandText = string.Format("update tbl_service_interface set url = 'http://{0}/ReportServer/ReportService.asmx' where name = 'ReportsService'", Environment.MachineName);
                cmd.ExecuteNonQuery();

                cmd.CommandText = string.Format("update tbl_service_interface set url = 'http://{0}/Reports' where name = 'BaseReportsUrl'", Environment.MachineName);
                cmd.ExecuteNonQuery();

                // The data source entry holds a bare machine name, not a URL.
                cmd.CommandText = string.Format("update tbl_service_interface set url ='{0}' where name = 'DataSourceServer'", Environment.MachineName);
                cmd.ExecuteNonQuery();

                // Only this value comes from the caller, so it is passed as a parameter.
                cmd.CommandText = "update tbl_service_interface set url = @adminUrl where name = 'WssAdminService'";
                cmd.Parameters.AddWithValue("@adminUrl", SPAdminURL + "_vti_adm/admin.asmx");
                cmd.ExecuteNonQuery();

                cmd.CommandText = string.Format("update tbl_service_interface set url = 'http://{0}:80' where name = 'BaseServerUrl'", Environment.MachineName);
                cmd.ExecuteNonQuery();

                cmd.CommandText = string.Format("update tbl_service_interface set url = 'http://{0}:80/Sites' where name = 'BaseSiteUrl'", Environment.MachineName);
                cmd.ExecuteNonQuery();


                // The C# escapes turn the pattern into \\HOST\Sites, a UNC share path.
                cmd.CommandText = string.Format("update tbl_service_interface set url = '\\\\{0}\\Sites' where name = 'BaseSiteUnc'", Environment.MachineName);
                cmd.ExecuteNonQuery();
                // Closed only when every update succeeded.
                conn.Close();
            }
            catch (Exception Ex)
            {
                Utility.LogToApplication(null, Ex);
            }
        }

        /// <summary>
        /// Sets the ATMachineName and ATNetBIOSName registration attributes in TfsIntegration to
        /// this machine's name. Failures are logged and not rethrown.
        /// </summary>
        public void UpdateRegExtendedAttributeTable()
        {


            try
            {
                SqlConnection conn = new SqlConnection();
                conn.ConnectionString = string.Format(DFLT_CONN_STR, TFS_DATATIER_NAME, "TfsIntegration");
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = string.Format("update tbl_registration_extended_attributes set value = '{0}' where name = 'ATMachineName'", Environment.MachineName);
                cmd.ExecuteNonQuery();

                cmd.CommandText = string.Format("update tbl_registration_extended_attributes set value = '{0}' where name = 'ATNetBIOSName'", Environment.MachineName);
                cmd.ExecuteNonQuery();
            }
            catch (Exception Ex)
            {
                Utility.LogToApplication(null, Ex);
            }
            

        }

        /// <summary>
        /// Hands the report server credentials to Report.UpdateReportDataSources; no exception is
        /// caught here.
        /// </summary>
        public void UpdateReportDS(string RSUser, string RSPassword)
        {
            Report r = new Report();
            r.UpdateReportDataSources(RSUser, RSPassword);
        }

        /// <summary>
        /// Deletes a report server Keys row by installation ID, for example one returned by
        /// GetServerGuid. The database is found with the same name filter as GetServerGuid, and
        /// errors are logged, not thrown.
        /// </summary>
        public void RemoveKey(string InstallID)
        {
            try
            {
                DataTable dbNamesTable = sp.GetReportServerDBNames(TFS_DATATIER_NAME);
                string ReportServerDB = dbNamesTable.Select("name like 'reportserver%' and name not like '%tempdb' ")[0]["name"].ToString();

                SqlConnection conn = new SqlConnection();
                conn.ConnectionString = string.Format(DFLT_CONN_STR, TFS_DATATIER_NAME, ReportServerDB);
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "Delete from Keys where InstallationID = @installationId";
                // A null ID is sent as an empty string instead of DBNull.
                cmd.Parameters.AddWithValue("@installationId", (object)InstallID ?? string.Empty);
                cmd.ExecuteNonQuery();
                conn.Close();

            }
            catch (Exception Ex)
            {
                Utility.LogToApplication(null, Ex);
            }
        }


        /// <summary>
        /// Builds an in-memory SSIS package holding an Analysis Services connection and a
        /// processing task, which runs a ProcessFull of the TfsWarehouse database on Server. The
        /// package runs only if validation succeeds. The result of Execute is not examined, and
        /// exceptions are logged.
        /// </summary>
        public void ProcessTfsWarehouse(string Server)
        {
            try
            {

                // Create the Package Object
                Package pkg = new Package();

                //Add the Analysis Services connection manager
                ConnectionManager conn = pkg.Connections.Add("MSOLAP90");
                // The task below finds its connection by this name, so the two strings must stay
                // identical.
                conn.Name = "Analysis Services Connection Manager";

                //Set the connection properties for the new Analysis Services connection manager
                conn.ConnectionString = "Data Source=" + Server +
                    ";Initial Catalog=TfsWarehouse;Provider=MSOLAP.3;Integrated Security=SSPI;" +
                    "Impersonation Level=Impersonate;";

                //Create the processing command
                string process_dim = "<Batch xmlns=\"http://schemas.microsoft.com/analysisservices/2003/engine\">" +
                                    "<Process xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" +
                                    "<Object>" +
                                    "<DatabaseID>TfsWarehouse</DatabaseID>" +
                                    "</Object>" +
                                    "<Type>ProcessFull</Type>" +
                                    "<WriteBackTableCreation>UseExisting</WriteBackTableCreation>" +
                                    "</Process>" +
                                    "</Batch>";

                //Create the DTSProcessingTask and get the project's task collection
                Executable objSQLTask = pkg.Executables.Add("Microsoft.DataTransformationServices.Tasks.DTSProcessingTask.DTSProcessingTask, Microsoft.SqlServer.ASTasks, Version=9.0.242.0, Culture=neutral, PublicKeyToken=89845dcd8080cc91");
                // Task-specific settings are reached through the TaskHost property bag by name.
                TaskHost dbTask = (TaskHost)objSQLTask;
                //Set the connection and load task for the new TaskHost
                dbTask.Properties["ConnectionName"].SetValue(dbTask, "Analysis Services Connection Manager");
                // The XMLA batch built above becomes the task's processing command.
                dbTask.Properties["ProcessingCommands"].SetValue(dbTask, process_dim);
                // A validation failure skips execution without logging anything.
                DTSExecResult dtsProcessingValidate = pkg.Validate(pkg.Connections, pkg.Variables, null, null);
                if (dtsProcessingValidate == DTSExecResult.Success)
                {
                    pkg.Execute();
                }

            }
            catch (Exception Ex)
            {
                Utility.LogToApplication(null, Ex);
            }
        }



        /// <summary>
        /// Copies a whole team project to TargetServer. A local source is backed up with
        /// BackupProject and pushed with MigrateProjectOnRemote. A remote source is backed up with
        /// BackupRemoteProject, then restored locally with MigrateProject when the target is this
        /// machine, or through MigrateProjectOnRemote otherwise. The project, work item, SharePoint
        /// site and source code parts are required; documents, reports and build are optional.
        /// Credentials are cleared and the backup set removed whatever the outcome.
        /// </summary>
        public bool MigrateProject(string SrcServer, string TargetServer, string ProjectName)
        {
            bool result = false;
            string targetProjectSiteUrl = null;
            try
            {
                if (SrcServer == System.Environment.MachineName)
                {
                    // The source credential must be active for the lookup and backup against
                    // SrcServer.
                    PelteMex.Application.WorkFlow.Utility.TFSICredential = PelteMex.Application.WorkFlow.Utility.SrcTFSICredential;
                    TFSProjectInfo info = sp.GetProject(ProjectName, SrcServer);
                    _projectBackupInfo = sp.BackupProject(info, SrcServer, null, null);

                    // Switched to the destination credential before anything touches the target.
                    PelteMex.Application.WorkFlow.Utility.TFSICredential = PelteMex.Application.WorkFlow.Utility.DestTFSICredential;
                    // Migration goes ahead only with a real transaction and all four required
                    // parts backed up; otherwise the result is false.
                    if (_projectBackupInfo.TransactionId != 0 && _projectBackupInfo.ProjectInfo && _projectBackupInfo.WorkIteminfo && _projectBackupInfo.WSSInfo && _projectBackupInfo.SourceCodeInfo)
                    {
                        try
                        {
                            // The folders of optional parts that failed to back up are deleted
                            // before the restore, for example \\TFS01\Backups\42\Documents. A
                            // folder that does not exist throws, and that is ignored.
                            if (!_projectBackupInfo.ProjectDocumentInfo)
                            {
                                Directory.Delete(@"\\" + Environment.MachineName + _RMT_BKUP_DIR + _projectBackupInfo.TransactionId + @"\Documents", true);
                            }
                            if (!_projectBackupInfo.ProjectReportInfo)
                            {
                                Directory.Delete(@"\\" + Environment.MachineName + _RMT_BKUP_DIR + _projectBackupInfo.TransactionId + @"\Reports", true);
                            }
                            if (!_projectBackupInfo.BuildInfo)
                            {
                                Directory.Delete(@"\\" + Environment.MachineName + _RMT_BKUP_DIR + _projectBackupInfo.TransactionId + @"\Build", true);
                            }
                        }
                        catch (Exception Ex)
                        {
                        }
                        // Folder for the whole backup set, ending in a separator so the restore
                        // can append part folder names.
                        string vdir = @"\\" + Environment.MachineName + _RMT_BKUP_DIR + _projectBackupInfo.TransactionId + @"\";
                        if (sp.MigrateProjectOnRemote(Environment.MachineName, TargetServer, ProjectName, info.WSS.ToString().Replace(SrcServer.ToLower(), TargetServer.ToLower()), _projectBackupInfo.TransactionId, vdir, null))
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    // Same order as the local branch: the source credential for the lookup and
                    // backup, then the destination credential.
                    PelteMex.Application.WorkFlow.Utility.TFSICredential = PelteMex.Application.WorkFlow.Utility.SrcTFSICredential;
                    TFSProjectInfo info = sp.GetProject(ProjectName, SrcServer);

                    // Backup the project from source server
                    _projectBackupInfo = sp.BackupRemoteProject(ProjectName, SrcServer, null, null);
                    PelteMex.Application.WorkFlow.Utility.TFSICredential = PelteMex.Application.WorkFlow.Utility.DestTFSICredential;

                    // Same required-parts check as the local branch.
                    if (_projectBackupInfo.TransactionId != 0 && _projectBackupInfo.ProjectInfo && _projectBackupInfo.WorkIteminfo && _projectBackupInfo.WSSInfo && _projectBackupInfo.SourceCodeInfo)
                    {
                        try
                        {
                            if (!_projectBackupInfo.ProjectDocumentInfo)
                            {
                                Directory.Delete(@"\\" + Environment.MachineName + _RMT_BKUP_DIR + _projectBackupInfo.TransactionId + @"\Documents", true);
                            }
                            if (!_projectBackupInfo.ProjectReportInfo)
                            {
                                Directory.Delete(@"\\" + Environment.MachineName + _RMT_BKUP_DIR + _projectBackupInfo.TransactionId + @"\Reports", true);
                            }
                            if (!_projectBackupInfo.BuildInfo)
                            {
                                Directory.Delete(@"\\" + Environment.MachineName + _RMT_BKUP_DIR + _projectBackupInfo.TransactionId + @"\Build", true);                            }
                        }
                        catch (Exception Ex)
                        {
                        }
                        // Built from this machine's name in both branches, so the set is read from
                        // this machine's share.
                        string vdir = @"\\" + Environment.MachineName + _RMT_BKUP_DIR + _projectBackupInfo.TransactionId + @"\";

                        // A local target is restored in-process with MigrateProject; any other
                        // target goes through MigrateProjectOnRemote.
                        if (TargetServer == System.Environment.MachineName)
                        {
                            if (SrcServer != TargetServer)
                            {
                                targetProjectSiteUrl = info.WSS.ToString().Replace(SrcServer.ToLower(), TargetServer.ToLower());
                            }

                            if (sp.MigrateProject(SrcServer, TargetServer, ProjectName, targetProjectSiteUrl, _projectBackupInfo.TransactionId, vdir, null, false))
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            // Same lower-case name swap as the local-source branch.
                            targetProjectSiteUrl = info.WSS.ToString().Replace(SrcServer.ToLower(), TargetServer.ToLower());
                            if (sp.MigrateProjectOnRemote(SrcServer, TargetServer, ProjectName, targetProjectSiteUrl, _projectBackupInfo.TransactionId, vdir, null) == true)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                // Any failure in either branch is logged and reported as false.
                Utility.LogToApplication(null, Ex);
                result = false;
            }

            // The static credentials are cleared on every path, so the next migration cannot reuse
            // them.
            PelteMex.Application.WorkFlow.Utility.TFSICredential = null;
            PelteMex.Application.WorkFlow.Utility.SrcTFSICredential = null;
            PelteMex.Application.WorkFlow.Utility.DestTFSICredential = null;

            // Removes the transaction row and the local backup folder for the transaction in
            // _projectBackupInfo.
            DeleteBackupSet(_projectBackupInfo.TransactionId);
            DeleteBackupSetDirectory(_projectBackupInfo.TransactionId, Environment.MachineName);
            return result;
        }



        /// <summary>
        /// Delete Work item data from target system
        /// </summary>
        /// <param name="ProjectName"></param>
        private void DeleteTargetProjectWorkItems(string ProjectName)
        {
            // The work item store is reached over the TFS web port 8080 on _destServer.
            String strServerName = "http://" + _destServer + ":8080";

            TeamFoundationServer tfs = TeamFoundationServerFactory.GetServer(strServerName);
            WorkItemStore wiStore = (WorkItemStore)tfs.GetService(typeof(WorkItemStore));


            // Query the work items of the project
            WorkItemCollection wic = wiStore.Query(string.Format("Select id from workitems WHERE [Team Project] = '{0}'", (ProjectName ?? string.Empty).Replace("'", "''")));

            // Every work item of the project gets its own connection; its rows are deleted from
            // four work item tables by ID. Quotes in the project name are doubled in the WIQL
            // query above, so a name such as O'Neil still matches.
            foreach (WorkItem wi in wic)
            {
                //remove from Target Server
                SqlConnection conn = new SqlConnection();
                // The data tier is looked up again for every work item.
                string TFSDataTierName = sp.GetTFSDataTierName(_destServer);
                conn.ConnectionString = string.Format(DFLT_CONN_STR, TFSDataTierName, "TfsWorkItemTracking");
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();

                // Id is an integer, so the formatted statement holds only digits.
                cmd.CommandText = string.Format("DELETE FROM WorkItemLongTexts WHERE ID = {0}", wi.Id);
                cmd.ExecuteNonQuery();

                cmd.CommandText = string.Format("DELETE FROM WorkItemsAre WHERE ID = {0}", wi.Id);
                cmd.ExecuteNonQuery();

                cmd.CommandText = string.Format("DELETE FROM WorkItemsWere WHERE ID = {0}", wi.Id);
                cmd.ExecuteNonQuery();

                cmd.CommandText = string.Format("DELETE FROM WorkItemsLatest WHERE ID = {0}", wi.Id);
                cmd.ExecuteNonQuery();


                conn.Close();
            }
        }

        /// <summary>
        /// Creates an empty team project from Classification.xml next to the running assembly. It
        /// then fills the project from the backup in this order: project properties, work item
        /// types, stored queries, and a version control folder if none exists. BackupLocation must
        /// end with a separator. Any failure is logged, and pInfo is returned as it stands, so a
        /// non-null result only shows that the project itself was created.
        /// </summary>
        public ProjectInfo CreateTeamProject(string Server, string TFSDataTierName, string ProjectName, int TransactionId, string BackupLocation)
        {
            ProjectInfo pInfo = null;

            try
            {
                // CodeBase is a file URI; its local path gives the folder of the assembly, where
                // Classification.xml is expected.
                string classificationFile = Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), @"Classification.xml");                

                // get common structure service
                TeamFoundationServer tfs = TeamFoundationServerFactory.GetServer(Server);
                // Project creation goes through the common structure service of the given server.
                ICommonStructureService commonStructureService = (ICommonStructureService)tfs.GetService(typeof(ICommonStructureService));

                // load project classification information from file (XML)
                XmlDocument xmlClassification = new XmlDocument();
                // A missing or malformed file throws here, before any project exists, and the
                // method returns null.
                xmlClassification.Load(classificationFile);
                XmlElement emptyClassificationInfo = xmlClassification.DocumentElement;

                // Assigned before the later steps, so it survives their failures.
                pInfo = commonStructureService.CreateProject(ProjectName, emptyClassificationInfo);

                UpdateProjectProperties(TransactionId, ProjectName, Server, TFSDataTierName, pInfo.Uri.Remove(0, pInfo.Uri.LastIndexOf("/") + 1), BackupLocation);
                // WorkItemTemplateImport appends \WITypes to this, so the definitions are read
                // from BackupLocation\WorkItems\WITypes.
                WorkItemTemplateImport(ProjectName, BackupLocation + "WorkItems");
                // CreateStoredQueries connects to this machine, not to Server.
                CreateStoredQueries(BackupLocation, ProjectName);

                VersionControlServer vcs = (VersionControlServer)tfs.GetService(typeof(VersionControlServer));
                TeamProject team = vcs.TryGetTeamProject(ProjectName);
                // An existing version control folder is left untouched.
                if (team == null)
                {
                    TeamProjectFolderOptions options = new TeamProjectFolderOptions(ProjectName);
                    vcs.CreateTeamProjectFolder(options);
                }
            }
            catch (Exception Ex)
            {
                Utility.LogToApplication(null, Ex);
            }

            return pInfo;

        }


        /// <summary>
        /// Copies the saved project properties into TfsIntegration for the new project ID, then
        /// marks the project WellFormed. The file is read from BackupLocation plus "Project
        /// Info\project_&lt;name&gt;.xml", for example \\TFS01\Backups\42\Project
        /// Info\project_Alpha.xml. Only the first row of tbl_project_properties is inserted; an
        /// empty table throws on Rows[0]. Nothing is caught here, so failures reach the caller,
        /// which logs them.
        /// </summary>
        public void UpdateProjectProperties(int TransactionId, string ProjectName, string Server, string TFSDataTierName, string ProjectId, string BackupLocation)
        {
            DataSet dstProjInfo = new DataSet();
            // ReadSchema takes the column types from the schema embedded in the file.
            dstProjInfo.ReadXml(new StringReader(File.ReadAllText(BackupLocation + @"Project Info\project_" + ProjectName + ".xml")), XmlReadMode.ReadSchema);
            DataTable dtProjInfo = dstProjInfo.Tables["tbl_project_properties"];
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = string.Format(DFLT_CONN_STR, TFSDataTierName, "TfsIntegration");
            conn.Open();
            SqlCommand cmd = conn.CreateCommand();
            // The VALUES list has no column names, so the table's columns must be project ID, name
            // and value, in that order.
            cmd.CommandText = "Insert into tbl_project_properties values(@projectId, @name, @value)";
            cmd.Parameters.AddWithValue("@projectId", ProjectId);
            cmd.Parameters.AddWithValue("@name", dtProjInfo.Rows[0]["name"].ToString());
            cmd.Parameters.AddWithValue("@value", dtProjInfo.Rows[0]["value"].ToString());
            cmd.ExecuteNonQuery();

            // The same @projectId parameter is reused for the state update.
            cmd.CommandText = "Update tbl_projects set state = 'WellFormed' where Project_id = @projectId";
            cmd.ExecuteNonQuery();
            conn.Close();

        }


        /// <summary>
        /// Adds each row of WorkItems\StoredQueries.xml to the project on this machine as a private
        /// query. A failure is logged, and the rows after it are not added.
        /// </summary>
        public void CreateStoredQueries(string BackupLocation, string Project)
        {
            try
            {
                DataSet dstStoredQueries = new DataSet();
                dstStoredQueries.ReadXml(new StringReader(File.ReadAllText(BackupLocation + @"WorkItems\StoredQueries.xml")), XmlReadMode.ReadSchema);
                TeamFoundationServer tfs = TeamFoundationServerFactory.GetServer(System.Environment.MachineName);
                WorkItemStore wiStore = (WorkItemStore)tfs.GetService(typeof(WorkItemStore));
                // The project is looked up by name; the project must already exist in the work
                // item store.
                Project project = wiStore.Projects[Project];

                DataTable dtStoredQueries = dstStoredQueries.Tables["StoredQueries"];
                foreach (DataRow row in dtStoredQueries.Rows)
                {
                    project.StoredQueries.Add(new StoredQuery(QueryScope.Private, row["QueryName"].ToString(), row["QueryText"].ToString(), row["Description"].ToString()));
                }

            }
            catch (Exception Ex)
            {
                Utility.LogToApplication(null, Ex);
            }
        }

        /// <summary>
        /// Imports the global lists first, since work item type definitions that reference a global
        /// list need it to exist. It then runs witimport once for each .xml file in the WITypes
        /// folder, GlobalList.xml included. Paths are quoted on the command line, so folders with
        /// spaces work.
        /// </summary>
        public void WorkItemTemplateImport(string ProjectName, string _backupLocation)
        {
            //GlobalList import
            Utility.GlobalListTemplateImport("glimport", string.Format("/t {0} /f \"{1}\"", Environment.MachineName, _backupLocation + "\\WITypes\\GlobalList.xml"));

            //Work Item Type Definitions import
            DirectoryInfo d = new DirectoryInfo(_backupLocation + "\\WITypes");
            // Only the top level of WITypes is read.
            FileInfo[] xmlDefinitions = d.GetFiles("*.xml");
            for (int i = 0; i < xmlDefinitions.Length; i++)
            {
                // Each definition is imported into ProjectName on this machine as the TFS host.
                Utility.RebuildWorkItemTemplate("witimport.exe", string.Format("/t {0} /p \"{1}\" /f \"{2}\"", Environment.MachineName, ProjectName, _backupLocation + "\\WITypes\\" + xmlDefinitions[i].Name));
            }            

        }

      
        /// <summary>
        /// Copies a project's reports. Because TransactionId starts at 0, a new transaction row is
        /// always created. A local source is backed up with Report.Backup and restored through
        /// Restore_ReportsOnRemote. For a remote source, BackupProjectReportsOnRemote is used, then
        /// a local or remote restore depending on the target. The transaction and folder are
        /// removed after either restore outcome, but only once the backup succeeded. Nothing is
        /// caught, so exceptions reach the caller.
        /// </summary>
        public bool MigrateReports(string SrcServer, string TargetServer, string SrcProject, string TargetProject, DataTable dtServerList)
        {

            int TransactionId = 0;
            string tempLocalBackup = null;

            bool result = false;

            if (SrcServer == System.Environment.MachineName)
            {
                // Always true here, since TransactionId is still 0.
                if (TransactionId <= 0)
                {
                    using (TFSDB tfsdb = new TFSDB(Utility.GetConnectionString(TFS_DATATIER_NAME, "TFSManagement")))
                    {
                        TransactionsRow transaction = new TransactionsRow();
                        transaction.DateCreated = DateTime.Now;
                        transaction.Name = string.Format("Migration of reports for Project {0}", SrcProject);
                        transaction.TypeID = (short)(TransactionTypeEnum.MigrateReport);
                        transaction.Status = (short)(TransactionStatusEnum.NotYetStarted);
                        transaction.Server = TargetServer;
                        transaction.ProjectDetails = SrcProject;
                        transaction.WorkItemDetails = null;
                        transaction.BackupsetName = null;
                        transaction.Remark = _remark;
                        tfsdb.TransactionsCollection.Insert(transaction);
                        // The ID is read after Insert, which fills it in; it keys the backup
                        // folder and the cleanup.
                        TransactionId = transaction.ID;
                    }
                }

                // Stores the UNC form, \\<machine> followed by the setting, back into the field
                // itself, so the new value stays for later calls on this instance.
                _RMT_BKUP_DIR = @"\\" + Environment.MachineName + _RMT_BKUP_DIR;
                tempLocalBackup = Utility.GetBackupDirectory(TransactionId, _RMT_BKUP_DIR, Utility.FolderType.Report);

                DataTable dbNamesTable = sp.GetReportServerDBNames(TFS_DATATIER_NAME);
                // Same report server database lookup as GetServerGuid; if none matches, the [0]
                // throws to the caller.
                string ReportServerDB = dbNamesTable.Select("name like 'reportserver%' and name not like '%tempdb' ")[0]["name"].ToString();

                Report r = new Report(SrcProject, tempLocalBackup, TFS_DATATIER_NAME, ReportServerDB);

                
                // If the report backup fails, result stays false and the transaction row is left.
                if (r.Backup())
                {
                    // dtServerList is passed through to the remote restore.
                    if (sp.Restore_ReportsOnRemote(SrcServer, TargetServer, TargetProject, TransactionId, null, null, tempLocalBackup, dtServerList))
                    {
                        DeleteBackupSet(TransactionId);
                        DeleteBackupSetDirectory(TransactionId, TFS_DATATIER_NAME);
                        result = true;
                    }
                    else
                    {
                        DeleteBackupSet(TransactionId);
                        DeleteBackupSetDirectory(TransactionId, TFS_DATATIER_NAME);
                        result = false;
                    }

                    // Clears all three credentials only if the active one was set; this branch
                    // never sets them itself.
                    if (PelteMex.Application.WorkFlow.Utility.TFSICredential != null)
                    {
                        PelteMex.Application.WorkFlow.Utility.TFSICredential = null;
                        PelteMex.Application.WorkFlow.Utility.SrcTFSICredential = null;
                        PelteMex.Application.WorkFlow.Utility.DestTFSICredential = null;
                    }
                }
            }
            else
            {
                if (TransactionId <= 0)
                {
                    using (TFSDB tfsdb = new TFSDB(Utility.GetConnectionString(TFS_DATATIER_NAME, "TFSManagement")))
                    {
                        TransactionsRow transaction = new TransactionsRow();
                        transaction.DateCreated = DateTime.Now;
                        transaction.Name = string.Format("Migration of reports for Project {0}", SrcProject);
                        transaction.TypeID = (short)(TransactionTypeEnum.MigrateReport);
                        transaction.Status = (short)(TransactionStatusEnum.NotYetStarted);
                        transaction.Server = TargetServer;
                        transaction.ProjectDetails = SrcProject;
                        transaction.WorkItemDetails = null;
                        transaction.BackupsetName = null;
                        transaction.Remark = _remark;
                        tfsdb.TransactionsCollection.Insert(transaction);
                        TransactionId = transaction.ID;
                    }
                }

                _RMT_BKUP_DIR = @"\\" + Environment.MachineName + _RMT_BKUP_DIR;
                tempLocalBackup = Utility.GetBackupDirectory(TransactionId, _RMT_BKUP_DIR, Utility.FolderType.Report);

                //Source
                PelteMex.Application.WorkFlow.Utility.TFSICredential = PelteMex.Application.WorkFlow.Utility.SrcTFSICredential;
                // The remote backup runs with the source credential and writes under this
                // transaction's ID.
                if (sp.BackupProjectReportsOnRemote(TargetServer, SrcServer, SrcProject, null, null, TransactionId))
                {
                    // Destination credential for either restore.
                    PelteMex.Application.WorkFlow.Utility.TFSICredential = PelteMex.Application.WorkFlow.Utility.DestTFSICredential;
                    if (TargetServer == Environment.MachineName)
                    {
                        // A local target is restored in-process; any other target gets
                        // Restore_ReportsOnRemote with dtServerList.
                        if (sp.Restore_Reports(SrcServer, TargetServer, TargetProject, TransactionId, null, null, tempLocalBackup, false))
                        {
                            result = true;
                            DeleteBackupSet(TransactionId);
                            DeleteBackupSetDirectory(TransactionId, TFS_DATATIER_NAME);
                        }
                        else
                        {
                            result = false;
                            DeleteBackupSet(TransactionId);
                            DeleteBackupSetDirectory(TransactionId, TFS_DATATIER_NAME);
                        }
                    }
                    else
                    {
                        if (sp.Restore_ReportsOnRemote(SrcServer, TargetServer, TargetProject, TransactionId, null, null, tempLocalBackup, dtServerList) == true)
                        {
                            result = true;
                            DeleteBackupSet(TransactionId);
                            DeleteBackupSetDirectory(TransactionId, TFS_DATATIER_NAME);
                        }
                        else
                        {
                            result = false;
                            DeleteBackupSet(TransactionId);
                            DeleteBackupSetDirectory(TransactionId, TFS_DATATIER_NAME);
                        }
                    }
                    // Cleared only when the remote backup succeeded.
                    PelteMex.Application.WorkFlow.Utility.TFSICredential = null;
                    PelteMex.Application.WorkFlow.Utility.SrcTFSICredential = null;
                    PelteMex.Application.WorkFlow.Utility.DestTFSICredential = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Copies all work items of SrcProject. It creates a transaction, backs up each item listed
        /// for the project under that ID, then calls Migrate_WorkItems to restore the set into
        /// TargetProject on TargetServer. The backup set is removed after either outcome.
        /// Exceptions are rethrown, and the finally block clears the static credentials on every
        /// path.
        /// </summary>
        public bool MigrateWorkItems(string SrcServer, string TargetServer, string SrcProject, string TargetProject)
        {
            int TransactionId = 0;
            string LocalBackupDirectory = null;
            bool result = false;

            try
            {

                // Always true, since TransactionId starts at 0.
                if (TransactionId <= 0)
                {
                    using (TFSDB tfsdb = new TFSDB(Utility.GetConnectionString(TFS_DATATIER_NAME, "TFSManagement")))
                    {
                        TransactionsRow transaction = new TransactionsRow();
                        transaction.DateCreated = DateTime.Now;
                        transaction.Name = string.Format("Migration of workitems for Project {0}", SrcProject);
                        transaction.TypeID = (short)(TransactionTypeEnum.MigrateWorkItem);
                        transaction.Status = (short)(TransactionStatusEnum.NotYetStarted);
                        transaction.Server = TargetServer;
                        transaction.ProjectDetails = SrcProject;
                        transaction.WorkItemDetails = null;
                        transaction.BackupsetName = null;
                        transaction.Remark = _remark;
                        tfsdb.TransactionsCollection.Insert(transaction);
                        TransactionId = transaction.ID;
                    }
                }

                // Rewrites the field into its UNC form, as MigrateReports does.
                _RMT_BKUP_DIR = @"\\" + Environment.MachineName + _RMT_BKUP_DIR;
                LocalBackupDirectory = Utility.GetBackupDirectory(TransactionId, _RMT_BKUP_DIR, Utility.FolderType.WorkItem);

                TFSProjectInfo projectInfo = null;
                PelteMex.Application.WorkFlow.Utility.TFSICredential = PelteMex.Application.WorkFlow.Utility.SrcTFSICredential;
                projectInfo = sp.GetProject(SrcProject, SrcServer);

                // The table must have an ID column holding each work item number.
                DataTable dtItems = sp.ListWorkItems(projectInfo);
                dtItems.TableName = SrcProject;

                // The source data tier is looked up once, before the loop.
                string SrcDataTierName = sp.GetTFSDataTierName(SrcServer);
                for (int i = 0; i < dtItems.Rows.Count; i++)
                {
                    // ID values are read as text and then converted, so both integer and string
                    // columns work.
                    sp.BackupWorkItem(Convert.ToInt32(dtItems.Rows[i]["ID"].ToString()), SrcServer, SrcDataTierName, null, SrcProject, null, null, TransactionId);
                }
                // Switched only after every item is backed up, because the restore runs against
                // the target.
                PelteMex.Application.WorkFlow.Utility.TFSICredential = PelteMex.Application.WorkFlow.Utility.DestTFSICredential;

                if (sp.Migrate_WorkItems(SrcServer, TargetServer, TargetProject, TransactionId, null, LocalBackupDirectory))
                {
                    result = true;
                    DeleteBackupSet(TransactionId);
                    DeleteBackupSetDirectory(TransactionId, TFS_DATATIER_NAME);
                }
                else
                {
                    result = false;
                    DeleteBackupSet(TransactionId);
                    DeleteBackupSetDirectory(TransactionId, TFS_DATATIER_NAME);
                }
            }
            catch (Exception Ex)
            {
                result = false;
                throw Ex;
            }
            finally
            {
                PelteMex.Application.WorkFlow.Utility.TFSICredential = null;
                PelteMex.Application.WorkFlow.Utility.SrcTFSICredential = null;
                PelteMex.Application.WorkFlow.Utility.DestTFSICredential = null;
            }

            return result;
        }

        /// <summary>
        /// Backs up every solution row under one transaction by calling MigrateSolution with
        /// DirectCall false, then restores them all with one SourceCodeRestoreOnRemote call. The
        /// first failed backup throws and is caught below, which skips the restore and the cleanup.
        /// An empty solution list skips straight to the restore. The rows must have SolutionName,
        /// CheckinPath and PhysicalPath columns.
        /// </summary>
        public bool MigrateSourceCode(string SrcServer, string TargetServer, string SrcProject, string TargetProject, DataTable dtSolutionList)
        {
            int TransactionId = 0;
            bool result = false;
            string localBackupDir = null;

            try
            {
                // Always true, since TransactionId starts at 0.
                if (TransactionId <= 0)
                {
                    using (TFSDB tfsdb = new TFSDB(Utility.GetConnectionString(TFS_DATATIER_NAME, "TFSManagement")))
                    {
                        TransactionsRow transaction = new TransactionsRow();
                        transaction.DateCreated = DateTime.Now;
                        transaction.Name = string.Format("Migration of source code for Project {0}", SrcProject);
                        transaction.TypeID = (short)(TransactionTypeEnum.MigrateWorkItem);
                        transaction.Status = (short)(TransactionStatusEnum.NotYetStarted);
                        transaction.Server = TargetServer;
                        transaction.ProjectDetails = SrcProject;
                        transaction.WorkItemDetails = null;
                        transaction.BackupsetName = null;
                        transaction.Remark = _remark;
                        tfsdb.TransactionsCollection.Insert(transaction);
                        TransactionId = transaction.ID;
                    }
                }

                // Built in a local variable, so the _RMT_BKUP_DIR field keeps its configured
                // value.
                string RmtBackupDir = @"\\" + Environment.MachineName + _RMT_BKUP_DIR;

                localBackupDir = Utility.GetBackupDirectory(TransactionId, RmtBackupDir, Utility.FolderType.Source);

                for (int i = 0; i < dtSolutionList.Rows.Count; i++)
                {
                    //Backup source code for each solution
                    result = this.MigrateSolution(SrcServer, TargetServer, SrcProject, TargetProject, dtSolutionList.Rows[i]["SolutionName"].ToString(), dtSolutionList.Rows[i]["CheckinPath"].ToString(), dtSolutionList.Rows[i]["PhysicalPath"].ToString(), TransactionId, false);
                    // A bare exception jumps to the catch, so the remaining solutions are not
                    // backed up and no restore runs.
                    if (!result)
                        throw new Exception();
                }

                //restore the code
                result = sp.SourceCodeRestoreOnRemote(SrcServer, TargetServer, SrcProject, TargetProject, localBackupDir, TransactionId, null, null);

                //remove the bak files for Source Code
                DeleteBackupSet(TransactionId);
                DeleteBackupSetDirectory(TransactionId, Environment.MachineName);
            }
            catch (Exception Ex)
            {
                // Logged and reported as false; the transaction row and folder are not removed on
                // this path.
                Utility.LogToApplication(null, Ex);
                result = false;
            }
            finally
            {
                PelteMex.Application.WorkFlow.Utility.TFSICredential = null;
                PelteMex.Application.WorkFlow.Utility.SrcTFSICredential = null;
                PelteMex.Application.WorkFlow.Utility.DestTFSICredential = null;
            }
            return result;


        }

        /// <summary>
        /// Backs up one solution. With TransactionId ≤ 0 it creates its own transaction; otherwise
        /// it joins the caller's. With DirectCall true it also restores that one solution and
        /// removes the backup set. With DirectCall false the backup stays in place for the caller,
        /// as MigrateSourceCode expects. Failures are logged and return false, and the static
        /// credentials are cleared on every path.
        /// </summary>
        public bool MigrateSolution(string SrcServer, string TargetServer, string SrcProject, string TargetProject, string SolutionName, string CheckinPath, string PhysicalPath, int TransactionId, bool DirectCall)
        {
            bool result = false;
            string localBackupDir = null;

            try
            {
                if (TransactionId <= 0)
                {
                    using (TFSDB tfsdb = new TFSDB(Utility.GetConnectionString(TFS_DATATIER_NAME, "TFSManagement")))
                    {
                        TransactionsRow transaction = new TransactionsRow();
                        transaction.DateCreated = DateTime.Now;
                        transaction.Name = string.Format("Migration of source code for Project {0}", SrcProject);
                        transaction.TypeID = (short)(TransactionTypeEnum.MigrateWorkItem);
                        transaction.Status = (short)(TransactionStatusEnum.NotYetStarted);
                        transaction.Server = TargetServer;
                        transaction.ProjectDetails = SrcProject;
                        transaction.WorkItemDetails = null;
                        transaction.BackupsetName = null;
                        transaction.Remark = _remark;
                        tfsdb.TransactionsCollection.Insert(transaction);
                        TransactionId = transaction.ID;
                    }
                }

                // Local UNC form; the field is not changed.
                string RmtBackupDir = @"\\" + Environment.MachineName + _RMT_BKUP_DIR;
                localBackupDir = Utility.GetBackupDirectory(TransactionId, RmtBackupDir, Utility.FolderType.Source);

                //Backup source code for each solution
                result = sp.BackupIndividualSolution(SrcServer, SrcProject, SolutionName, CheckinPath, PhysicalPath, null, null, TransactionId, Utility.TransactionType.MigrateSourceCode);

                //if direct call, restore the code.
                if (DirectCall)
                {
                    //restore the code
                    result &= sp.SourceCodeRestoreOnRemote(SrcServer, TargetServer, SrcProject, TargetProject, localBackupDir, TransactionId, null, SolutionName);

                    //remove the bak files for Source Code
                    DeleteBackupSet(TransactionId);
                    // Cleanup follows the restore whatever its outcome.
                    DeleteBackupSetDirectory(TransactionId, TFS_DATATIER_NAME);
                }
            }
            catch (Exception Ex)
            {
                Utility.LogToApplication(null, Ex);
                result = false;
            }
            finally
            {
                PelteMex.Application.WorkFlow.Utility.TFSICredential = null;
                PelteMex.Application.WorkFlow.Utility.SrcTFSICredential = null;
                PelteMex.Application.WorkFlow.Utility.DestTFSICredential = null;
            }
            return result;
        }

        /// <summary>
        /// Copies one document library of SrcProject into DstDocumentLibraryName of TargetProject.
        /// With TransactionId ≤ 0 a new transaction is created. A local source is backed up with
        /// BackupDocuments and restored remotely. For a remote source, BackupDocumentsOnRemote is
        /// used, then a local or remote restore depending on the target. Both site URLs come from
        /// GetProject. The backup set is removed at the end of the try block; a thrown exception is
        /// logged, returns false and skips that cleanup.
        /// </summary>
        public bool MigrateDocument(string SrcServer, string TargetServer, string SrcProject, string TargetProject, string SrcDocumentLibraryName, string DstDocumentLibraryName, int TransactionId)
        {
            bool result = false;
            try
            {
                if (TransactionId <= 0)
                {
                    using (TFSDB tfsdb = new TFSDB(Utility.GetConnectionString(TFS_DATATIER_NAME, "TFSManagement")))
                    {
                        TransactionsRow transaction = new TransactionsRow();
                        transaction.DateCreated = DateTime.Now;
                        transaction.Name = string.Format("Migration of document for Project {0}", SrcProject);
                        transaction.TypeID = (short)(TransactionTypeEnum.MigrateWorkItem);
                        transaction.Status = (short)(TransactionStatusEnum.NotYetStarted);
                        transaction.Server = TargetServer;
                        transaction.ProjectDetails = SrcProject;
                        transaction.WorkItemDetails = null;
                        transaction.BackupsetName = null;
                        transaction.Remark = _remark;
                        tfsdb.TransactionsCollection.Insert(transaction);
                        TransactionId = transaction.ID;
                    }
                }

                // Chooses between a local backup and a backup run on the source server.
                if (SrcServer == System.Environment.MachineName)
                {
                    PelteMex.Application.WorkFlow.Utility.TFSICredential = PelteMex.Application.WorkFlow.Utility.SrcTFSICredential;
                    TFSProjectInfo info = sp.GetProject(SrcProject, SrcServer);
                    // The site URL of the source project picks the SharePoint site to back up. If
                    // this backup fails, result stays false.
                    if (sp.BackupDocuments(SrcServer, TargetServer, SrcProject, null, info.WSS.ToString(), null, SrcDocumentLibraryName, TransactionId, false, false))
                    {
                        PelteMex.Application.WorkFlow.Utility.TFSICredential = PelteMex.Application.WorkFlow.Utility.DestTFSICredential;
                        // info now describes the target project, whose site receives the
                        // documents.
                        info = sp.GetProject(TargetProject, TargetServer);
                        if (sp.RestoreDocumentsOnRemote(SrcServer, TargetServer, TargetProject, null, info.WSS.ToString(), SrcDocumentLibraryName, DstDocumentLibraryName, null, TransactionId))
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }

                else
                {
                    PelteMex.Application.WorkFlow.Utility.TFSICredential = PelteMex.Application.WorkFlow.Utility.SrcTFSICredential;
                    TFSProjectInfo info = sp.GetProject(SrcProject, SrcServer);
                    // This machine's name is passed as the first argument, so the remote backup is
                    // tied to this machine.
                    if (sp.BackupDocumentsOnRemote(Environment.MachineName, SrcServer, SrcProject, null, info.WSS.ToString(), null, SrcDocumentLibraryName, TransactionId) == true)
                    {
                        // Cleared between the backup and the restore; one of the two branches
                        // below then sets the destination credential.
                        PelteMex.Application.WorkFlow.Utility.TFSICredential = null;
                        if (TargetServer == System.Environment.MachineName)
                        {
                            // A local target is restored in-process with RestoreDocuments;
                            // otherwise through RestoreDocumentsOnRemote.
                            PelteMex.Application.WorkFlow.Utility.TFSICredential = PelteMex.Application.WorkFlow.Utility.DestTFSICredential;
                            info = sp.GetProject(TargetProject, TargetServer);
                            if (sp.RestoreDocuments(TargetServer, TargetProject, null, info.WSS.ToString(), SrcDocumentLibraryName, DstDocumentLibraryName, null, TransactionId, false))
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            PelteMex.Application.WorkFlow.Utility.TFSICredential = PelteMex.Application.WorkFlow.Utility.DestTFSICredential;
                            info = sp.GetProject(TargetProject, TargetServer);
                            if (sp.RestoreDocumentsOnRemote(Environment.MachineName, TargetServer, TargetProject, null, info.WSS.ToString(), SrcDocumentLibraryName, DstDocumentLibraryName, null, TransactionId))
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }

                // Reached whichever branch ran and whether or not it succeeded.
                DeleteBackupSet(TransactionId);
                DeleteBackupSetDirectory(TransactionId, Environment.MachineName);

            }
            catch (Exception Ex)
            {
                Utility.LogToApplication(null, Ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Deletes the transaction row, which ends the backup set's record in TFSManagement. The
        /// data tier comes from GetTFSDataTierName for this machine, not from the configured
        /// TFS_DATATIER_NAME field. No exception is caught here, so a failed delete reaches the
        /// caller.
        /// </summary>
        public void DeleteBackupSet(int TransactionID)
        {
            SqlConnection conn = new SqlConnection();
            ServiceProvider sp = new ServiceProvider();
            // This local shadows the configured field for the rest of the method.
            string TFS_DATATIER_NAME = sp.GetTFSDataTierName(Environment.MachineName);
            conn.ConnectionString = string.Format(DFLT_CONN_STR, TFS_DATATIER_NAME, "TFSManagement");
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            SqlCommand cmd = conn.CreateCommand();
            // The ID is an int, so only digits are concatenated into the statement.
            cmd.CommandText = "Delete From Transactions where ID =" + TransactionID;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Recursively deletes the folder at BackupFolder\&lt;ID&gt;, for example D:\Backups and 42
        /// giving D:\Backups\42. BackupFolder is read straight from the application settings. Every
        /// exception is swallowed, so a folder that is missing or locked leaves no trace.
        /// </summary>
        public void DeleteBackupSetDirectory(int TransactionID, string ServerName)
        {

            try
            {
                string localBackupLocation = ConfigurationManager.AppSettings["BackupFolder"] + @"\" + TransactionID;
                DirectoryInfo d = new DirectoryInfo(localBackupLocation);

                // true removes all files and subfolders along with the folder.
                d.Delete(true);
            }
            catch (System.IO.IOException)
            {
            }
            catch (Exception)
            {
            }
        }
    }
}
