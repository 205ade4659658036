/*
 * Exposes backup, restore and migration of Team Foundation Server projects, work items, source
 * code, SharePoint document libraries, reports and whole servers as a per-session WCF service. The
 * service uses its own contract to reach the same service on a peer machine. Backup entry points
 * record a TFSManagement transaction row unless handed an id, then delegate to BackupManager,
 * RestoreManager or MigrateManager, or open a channel and run their local twin on the peer. A
 * domain on the static WorkFlowUtility credentials makes a transfer cross-domain, so files move
 * between this machine's backup folder and the peer's Remote share under impersonation.
 */
using System;
using System.ServiceProcess;
using System.ServiceModel;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.Web.Services;
using System.Net;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using PelteMex.Data.IntegrationDB;
using PelteMex.Data.ManagementDB;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Microsoft.TeamFoundation.Server; using ProjectInfo = Microsoft.TeamFoundation.Server.ProjectInfo;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.SqlServer.Dts.Runtime;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using WorkFlowUtility = PelteMex.Application.WorkFlow.Utility;

namespace PelteMex.TFS.Management
{
    /// <summary>
    /// One service instance per client session keeps the fields below, including CROSS_DOMAIN,
    /// _BKUP_DIR and _projects, alive across calls on that session. Deriving from
    /// MarshalByRefObject also lets the instance be used by reference across application domain
    /// boundaries.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession)]
    public class ServiceProvider : MarshalByRefObject, IServiceProvider
    {
        // Private declarations
        private string ConfigFile = Path.Combine(System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), @"TFSDataManager.exe.config");
        /// <summary>
        /// Placeholder {0} is the server and {1} the database, with Windows integrated
        /// authentication. For example, server DT01 and database TFSManagement give
        /// Server=DT01;Database=TFSManagement;Integrated Security=SSPI.
        /// </summary>
        const string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security=SSPI";
        /// <summary>
        /// Same shape as DFLT_CONN_STR, but {2} is a SQL login user id and {3} its password, in
        /// place of integrated security.
        /// </summary>
        const string DFLT_RMTCONN_STR = "Server={0};Database={1};uid={2};pwd={3}";

        private PelteMex.Data.WorkItemDB.WorkItemsAreRow _workItem;

        /// <summary>
        /// Root of this machine's backup folder from the BackupFolder setting; GetBackupDirectory
        /// derives per-transaction folders from it. RestoreDocumentsOnRemote and
        /// Restore_ReportsOnRemote assign a transaction subfolder back into this field, and that
        /// value stays for the rest of the session.
        /// </summary>
        private string _BKUP_DIR;            //Variable to get values from config file

        /// <summary>
        /// Appended directly after two backslashes and a server name, then followed by Remote and a
        /// transaction id, so it must start and end with a backslash. A value of \Bkup\ with server
        /// SRC and id 42 gives \\SRC\Bkup\Remote\42.
        /// </summary>
        private string _RMT_BKUP_DIR;

        private string _CROSSDOMAIN_DIR;

        private string _RS_FILE;

        private string _RS_PASS;

        /// <summary>
        /// SQL Server instance from the ServerName setting that hosts the TFSManagement database,
        /// where this machine records transaction rows. GetTFSDataTierInstanceName returns the same
        /// setting to remote callers.
        /// </summary>
        private string TFS_DATATIER_NAME;

        private string _BKUP_HISTORY_FILE;

        private string _historyFileName;

        /// <summary>
        /// Set by the peer-calling methods from whether the relevant static credential has a
        /// non-empty domain, then passed to the peer. Several methods only ever set it to true, so
        /// it can carry a value left by an earlier call in the same session.
        /// </summary>
        private bool CROSS_DOMAIN;      //variable to ensure backup folder not to be deleted during cross-domain package

        /// <summary>
        /// Projects accumulated by GetProjects; GetProject clears it before each lookup, but
        /// GetProjects itself only appends.
        /// </summary>
        private List<TFSProjectInfo> _projects = new List<TFSProjectInfo>();

        /// <summary>
        /// Win32 logon used by both ImpersonateUserAndCopy overloads to obtain a token for
        /// WorkFlowUtility.TFSICredential before impersonating it.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(String pszUsername, String pszDomain, String pszPassword, Int32 dwLogonType, Int32 dwLogonProvider, ref IntPtr phToken);

        /// <summary>
        /// Releases the logon token and the duplicated token in the impersonation helpers.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// Duplicates the logon token so that a WindowsIdentity can be built from the copy and
        /// impersonated.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool DuplicateToken(IntPtr ExistingTokenHandle, int SECURITY_IMPERSONATION_LEVEL, ref IntPtr DuplicateTokenHandle);

        /// <summary>
        /// Loads the path and name settings once per instance. Any exception, such as a missing
        /// file or appSettings section reported by ReadSetting, is logged and swallowed. The
        /// instance is therefore still created, and settings not yet read remain null.
        /// </summary>
        public ServiceProvider()
        {
            try
            {
                _BKUP_DIR = ReadSetting("BackupFolder");
                _RMT_BKUP_DIR = ReadSetting("RemoteBackupFolder");
                _CROSSDOMAIN_DIR = ReadSetting("CrossDomainFolder");
                _RS_FILE = ReadSetting("RSKeyFile");
                _RS_PASS = ReadSetting("RSKeyPass");
                TFS_DATATIER_NAME = ReadSetting("ServerName");
                _BKUP_HISTORY_FILE = ReadSetting("BackupHistoryFile");
                // Joins folder and file name with exactly one backslash: D:\Bkup or D:\Bkup\ with
                // hist.xml both give D:\Bkup\hist.xml. A missing BackupFolder leaves _BKUP_DIR
                // null, so EndsWith throws and the catch below leaves _historyFileName null.
                _historyFileName = (_BKUP_DIR.EndsWith("\\") ? _BKUP_DIR : _BKUP_DIR + "\\") + _BKUP_HISTORY_FILE;
            }
            catch (Exception e)
            {
                Utility.LogToApplication(null, e);
            }
        }

        #region Backup and Restore server Functionality

        /// <summary>
        /// Source server backup
        /// </summary>
        /// <param name="DestServer"></param>
        /// <param name="DataTierServer"></param>
        /// <param name="CallingServer"></param>
        /// <param name="databaseInfo"></param>
        /// <param name="Remark"></param>
        /// <param name="BackupsetName"></param>
        /// <param name="TransactionId"></param>
        /// <param name="IsCrossDomain"></param>
        /// <param name="IsRemotelyCalled"></param>
        /// <returns></returns>
        public bool BackupServer(string DestServer, string DataTierServer, string CallingServer, DataTable databaseInfo, string Remark, string BackupsetName, int TransactionId, bool IsCrossDomain, bool IsRemotelyCalled)
        {
            // Runs on the machine being backed up, either directly or from BackupServerOnRemote
            // through a channel. Returns BackupManager.BackupServer's result. Its finally removes
            // the backup set and directory when that result is false and the call did not come
            // from a peer, so a remote caller keeps responsibility for cleanup.
            bool backedupserver = false;
            try
            {
                var backmgr = new BackupManager(DestServer, Remark, null, null, BackupsetName);


                // A positive id means a caller already recorded the transaction, as
                // BackupServerOnRemote does. Zero or less makes this method insert its own row
                // into DataTierServer's TFSManagement database and use the generated ID.
                if (TransactionId <= 0)
                {
                    using (var tfsdb = new TFSDB(String.Format(DFLT_CONN_STR, DataTierServer, "TFSManagement")))
                    {
                        var trans = new TransactionsRow();
                        trans.DateCreated = DateTime.Now;
                        trans.Name = string.Format("Backup for server {0}", DestServer);
                        // Each kind of backup in this class writes its own TypeID value; Status
                        // starts at zero for every new row.
                        trans.TypeID = 1;
                        trans.Status = 0;
                        trans.Server = DestServer;
                        trans.ProjectDetails = null;
                        trans.WorkItemDetails = null;
                        trans.BackupsetName = BackupsetName;
                        trans.Remark = Remark;

                        tfsdb.TransactionsCollection.Insert(trans);

                        // The ID is read from the row after Insert, so the insert fills in the
                        // generated key; the backup call and the cleanup both key on this value.
                        TransactionId = trans.ID;
                    }
                }
                
                // CallingServer names the machine that requested the backup; BackupServerOnRemote
                // passes its own machine name here.
                backedupserver = backmgr.BackupServer(CallingServer, databaseInfo, TransactionId, IsCrossDomain);
                
            }
            catch (Exception e)
            {
                // Rethrowing still runs the finally block, so a failed local backup is cleaned up
                // before the exception reaches the caller.
                throw e;
            }
            finally
            {
                if (!backedupserver && !IsRemotelyCalled)
                {
                    // The directory cleanup here names DataTierServer, while
                    // BackupServerOnRemote's own cleanup names the peer server.
                    Utility.DeleteBackupSet(TransactionId);
                    Utility.DeleteBackupSetDirectory(TransactionId, DataTierServer);
                }
            }
            return backedupserver;
        }

        /// <summary>
        /// Backup server at remote side
        /// </summary>
        /// <param name="server"></param>
        /// <param name="databaseInfo"></param>
        /// <param name="Remark"></param>
        /// <param name="BackupsetName"></param>
        /// <returns></returns>
        public bool BackupServerOnRemote(string server, DataTable databaseInfo, string Remark, string BackupsetName)
        {
            // Runs on the requesting machine. It records the transaction locally, has the peer
            // service back itself up into its Remote share, then brings the files into this
            // machine's backup folder for the transaction id. The result is true only when the
            // remote backup reports success and, cross-domain, the impersonated copy also
            // succeeds.
            bool backedupserver = false;
            int transactionId = -1;
            string _RMT_BKUP_DIR_LOCATION = null;
           
            try
            {

                // Transaction rows always go to this machine's configured data tier. The id is
                // passed to the peer, so the peer does not insert its own row.
                using (var tfsdb = new TFSDB(String.Format("Server={0};Database={1};Integrated Security = SSPI",
                                                TFS_DATATIER_NAME, "TFSManagement")))
                {
                    var trans = new TransactionsRow();
                    trans.DateCreated = DateTime.Now;
                    trans.Name = string.Format("Backup for server {0}", server);
                    trans.TypeID = 1;
                    trans.Status = 0;
                    trans.Server = server;
                    trans.ProjectDetails = null;
                    trans.WorkItemDetails = null;
                    trans.BackupsetName = BackupsetName;
                    trans.Remark = Remark;

                    tfsdb.TransactionsCollection.Insert(trans);

                    transactionId = trans.ID;
                }
                {
                    // The channel authenticates with the source credential when it has a domain;
                    // the 20-minute operation timeout covers a whole server backup in a single
                    // call.
                    var otherprovider = CreateRemoteChannel(server, WorkFlowUtility.SrcTFSICredential);
                    (otherprovider as IContextChannel).OperationTimeout = new TimeSpan(0, 20, 0);

                    // A non-empty domain on the source credential is what marks the operation as
                    // cross-domain; a null credential or empty domain leaves the service's own
                    // identity in use.
                    if (WorkFlowUtility.SrcTFSICredential != null && WorkFlowUtility.SrcTFSICredential.Domain != "")
                    {
                        CROSS_DOMAIN = true;
                    }
                    else
                    {
                        CROSS_DOMAIN = false;
                    }

                    // The peer receives this machine's data tier, this machine's name and
                    // IsRemotelyCalled true. It therefore records results against this transaction
                    // and leaves cleanup to the finally below.
                    backedupserver = otherprovider.BackupServer(server, TFS_DATATIER_NAME, Environment.MachineName, databaseInfo, Remark, BackupsetName, transactionId, CROSS_DOMAIN, true);
                    (otherprovider as IContextChannel).Close();

                    if (backedupserver && CROSS_DOMAIN)
                    {
                        // For example, server SRC, remote folder \Bkup\ and id 42 give
                        // \\SRC\Bkup\Remote\42, the folder the peer wrote into.
                        _RMT_BKUP_DIR_LOCATION = "\\\\" + server + _RMT_BKUP_DIR + "Remote\\" + transactionId;

                        // Cross-domain copies run under an impersonated logon of
                        // WorkFlowUtility.TFSICredential and keep the peer's folder. The copy
                        // result replaces the backup result.
                        backedupserver = ImpersonateUserAndCopy(_RMT_BKUP_DIR_LOCATION, Utility.GetBackupDirectory(transactionId, _BKUP_DIR), false);
                    }
                    else
                    {
                        _RMT_BKUP_DIR_LOCATION = "\\\\" + server + _RMT_BKUP_DIR + "Remote\\" + transactionId;

                        // Without a domain credential, the peer share is read with the service's
                        // own identity.
                        Utility.CopyDirectory(_RMT_BKUP_DIR_LOCATION, Utility.GetBackupDirectory(transactionId, _BKUP_DIR));
                    }

                }
            }
            catch (System.ServiceProcess.TimeoutException e)
            {
                throw e;
                
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The credentials are static, so clearing them in finally affects every session.
                // The next lookup that needs TFSICredential obtains it again.
                WorkFlowUtility.TFSICredential = null;
                WorkFlowUtility.SrcTFSICredential = null;
                WorkFlowUtility.DestTFSICredential = null;
                // On failure, the transaction row and its files are removed; the directory delete
                // names the peer server.
                if (!backedupserver)
                {
                    Utility.DeleteBackupSet(transactionId);
                    Utility.DeleteBackupSetDirectory(transactionId, server);
                }
            }
            return backedupserver;
           
        }

        /// <summary>
        /// Restore Server
        /// </summary>
        /// <param name="server"></param>
        /// <param name="backupLocation"></param>
        /// <param name="Remark"></param>
        /// <returns></returns>
        public bool RestoreServer(string server, string backupLocation, string Remark)
        {
            // Restores the whole server on this machine from backupLocation through
            // RestoreManager. Any exception is swallowed and reported as false.
            // RestoreServerOnRemote calls this method on the peer with server set to null.
            bool restoredTFS = false;

            try
            {
                RestoreManager mgr = new RestoreManager(server, Remark);

                restoredTFS = mgr.RestoreServer(backupLocation);
            }
            catch (Exception)
            {
            }
            return restoredTFS;
        }

        /// <summary>
        /// Restore server at remote side
        /// </summary>
        /// <param name="sourceLocation"></param>
        /// <param name="server"></param>
        /// <param name="remark"></param>
        /// <param name="TransactionId"></param>
        /// <returns></returns>
        public bool RestoreServerOnRemote(string sourceLocation, string server, string remark, int TransactionId)
        {
            // Starts true so that, when no impersonated copy is needed, the plain copy below
            // counts as success and the peer restore still runs.
            bool restoredServerOnRemote = true;
            String _RMT_BKUP_DIR_LOCATION = null;
            try
            {

                // The staging folder on the peer: for example, \\DST\Bkup\Remote\42 for server
                // DST, remote folder \Bkup\ and id 42.
                _RMT_BKUP_DIR_LOCATION = "\\\\" + server + _RMT_BKUP_DIR + "Remote\\" + TransactionId;

                // This test reads TFSICredential, while the channel below uses DestTFSICredential.
                // The impersonated copy always logs on with TFSICredential and leaves the source
                // in place.
                if (WorkFlowUtility.TFSICredential != null && WorkFlowUtility.TFSICredential.Domain != "")
                {
                    restoredServerOnRemote = ImpersonateUserAndCopy(sourceLocation, _RMT_BKUP_DIR_LOCATION, false);
                }
                else
                {
                    Utility.CopyDirectory(sourceLocation, _RMT_BKUP_DIR_LOCATION);
                }
                if (restoredServerOnRemote)
                {
                    IServiceProvider otherprovider = CreateRemoteChannel(server, WorkFlowUtility.DestTFSICredential);
                    (otherprovider as IContextChannel).OperationTimeout = new TimeSpan(0, 20, 0);

                    // The peer reads the backup from its staging share; its server argument is
                    // null.
                    restoredServerOnRemote = otherprovider.RestoreServer(null, _RMT_BKUP_DIR_LOCATION, remark);
                    (otherprovider as IContextChannel).Close();
                }

                // The staging folder is removed whether or not the restore succeeded, but only
                // when nothing above threw.
                Utility.DeleteDirectory(_RMT_BKUP_DIR_LOCATION);

            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as false rather than thrown.
                restoredServerOnRemote = false;
                Utility.LogToApplication(null, ex);
            }
            finally
            {
                WorkFlowUtility.TFSICredential = null;
                WorkFlowUtility.SrcTFSICredential = null;
                WorkFlowUtility.DestTFSICredential = null;
            }
            return restoredServerOnRemote;
        }

        #endregion

        #region Backup and Restore project Functionality

        /// <summary>
        /// Backup Project at local side
        /// </summary>
        /// <param name="ProjectInfo"></param>
        /// <param name="Server"></param>
        /// <param name="Remark"></param>
        /// <param name="BackupsetName"></param>
        /// <returns></returns>
        public Utility.ProjectBackupInfo BackupProject(TFSProjectInfo ProjectInfo, string Server, string Remark, string BackupsetName)
        {
            // Backs up a project on this machine under a new transaction and returns the per-part
            // flags from BackupManager. Because transactionId starts at zero, the id always comes
            // from Utility.GetTransactionId.
            Utility.ProjectBackupInfo bkupinfo = new Utility.ProjectBackupInfo();
            Int32 transactionId = 0;
            
            // Project details are stored as Name::Location::WSS, for example Alpha::<project
            // URI>::<site URI>. BackupRemoteProject and RemoteProjectBackup build the same
            // three-part form.
            string BKUPProjectDetails = ProjectInfo.Name + "::" + ProjectInfo.Location.ToString() + "::" + ProjectInfo.WSS.ToString();
            
            try
            {
                if (transactionId <= 0)
                {
                    transactionId = Utility.GetTransactionId("Backup for Project " + ProjectInfo.Location
                        , Utility.TransactionType.BackupProject, ProjectInfo.Server, Remark, BKUPProjectDetails, null, BackupsetName);
                }

                var backmgr = new BackupManager(Server, Remark, BKUPProjectDetails, null, BackupsetName);
                // The null server and false cross-domain flag make this a purely local backup.
                // RemoteProjectBackup passes both values instead.
                bkupinfo = backmgr.BackupProject(ProjectInfo, null, transactionId, false);
                
               
                
            }
            catch (Exception e)
            {
                // On failure, the transaction and this machine's folder for it are removed before
                // rethrowing. If GetTransactionId itself threw, the id used is still zero.
                Utility.DeleteBackupSet(transactionId);
                Utility.DeleteBackupSetDirectory(transactionId, Environment.MachineName);
                throw e;
            }
            return bkupinfo;
        }

        /// <summary>
        /// Restore Project at local side
        /// </summary>
        /// <param name="ProjectName"></param>
        /// <param name="ProjectWSSSite"></param>
        /// <param name="Server"></param>
        /// <param name="TransactionId"></param>
        /// <param name="Remark"></param>
        /// <returns></returns>
        public bool RestoreProject(string ProjectName, string ProjectWSSSite, string Server, int TransactionId, string Remark)
        {
            // Restores a project on this machine from the backup recorded under TransactionId,
            // after refreshing the project list through GetProject. pInfo is null when no project
            // of that name exists yet, and RestoreManager receives it as is. Exceptions are
            // swallowed and give false.
            bool restoredTFS = false;

            try
            {
                TFSProjectInfo pInfo = GetProject(ProjectName, Server);
                RestoreManager mgr = new RestoreManager(Server, Remark);

                restoredTFS = mgr.RestoreProject(ProjectName, ProjectWSSSite, TransactionId, pInfo);
            }
            catch (Exception)
            {
            }
           
            return restoredTFS;
        }

        /// <summary>
        /// Restore Project
        /// </summary>
        /// <param name="sourceLocation"></param>
        /// <param name="ProjectName"></param>
        /// <param name="ProjectSite"></param>
        /// <param name="server"></param>
        /// <param name="TransactionId"></param>
        /// <param name="IsCrossDomain"></param>
        /// <returns></returns>
        public bool RestoreProject(string sourceLocation, string ProjectName, string ProjectSite, string server, int TransactionId, bool IsCrossDomain)
        {
            // Peer-side entry called by RestoreProjectOnRemote. It restores from sourceLocation,
            // which is either the caller's share or a local path the caller chose, using the
            // cross-domain flag the caller computed. Exceptions give false.
            bool restoredTFS = false;
            try
            {
                RestoreManager manager = new RestoreManager(server);

                restoredTFS = manager.RestoreProject(sourceLocation, ProjectName, ProjectSite, TransactionId, IsCrossDomain);
            }
            catch (Exception)
            {
            }

            return restoredTFS;
        }

        /// <summary>
        /// Backup Project at remote side
        /// </summary>
        /// <param name="ProjectName"></param>
        /// <param name="server"></param>
        /// <param name="Remark"></param>
        /// <param name="BackupsetName"></param>
        /// <returns></returns>
        public Utility.ProjectBackupInfo BackupRemoteProject(string ProjectName, string server, string Remark, string BackupsetName)
        {
            // Backs up a project that lives on another server. It records the transaction here,
            // asks the peer's RemoteProjectBackup to write the backup and rebuilds the returned
            // flags; cross-domain, it then pulls the files into this machine's backup folder.
            // Errors never escape: they clean up, get logged, and the info gathered so far is
            // returned.
            int transactionId = -1;
            string backupdirectoryPath = null;
            IServiceProvider otherprovider = null;
            Utility.ProjectBackupInfo backupinfo = new Utility.ProjectBackupInfo();
            TFSProjectInfo pInfo = null;

            // The default target is a share on this machine, such as \\HOST\Bkup\ for machine HOST
            // and remote folder \Bkup\, so the peer writes straight back here.
            backupdirectoryPath = "\\\\" + Environment.MachineName + _RMT_BKUP_DIR;

            try
            {
                // Looked up first because the project's name, location and site go into the
                // transaction details. An unknown project makes pInfo null, and the access below
                // throws into the catch.
                pInfo = GetProject(ProjectName, server);

                using (var tfsdb = new TFSDB(String.Format("Server={0};Database={1};Integrated Security = SSPI",
                                                TFS_DATATIER_NAME, "TFSManagement")))
                {
                    var trans = new TransactionsRow();
                    trans.DateCreated = DateTime.Now;
                    trans.Name = "Backup for Project" + pInfo.Location;
                    trans.TypeID = 2;
                    trans.Status = 0;
                    trans.Server = server;
                    trans.ProjectDetails = pInfo.Name + "::" + pInfo.Location.ToString() + "::" + pInfo.WSS.ToString();
                    trans.WorkItemDetails = null;
                    trans.Remark = Remark;
                    trans.BackupsetName = BackupsetName;

                    tfsdb.TransactionsCollection.Insert(trans);

                    transactionId = trans.ID;
                }

                otherprovider = CreateRemoteChannel(server, WorkFlowUtility.SrcTFSICredential);

                (otherprovider as IContextChannel).OperationTimeout = new TimeSpan(0, 20, 0);

                // Cross-domain, the peer is told to write under the path _BKUP_DIR\Remote instead
                // of this machine's share, and the files are fetched afterwards. CROSS_DOMAIN is
                // not set to false here, so a true left by an earlier call in this session carries
                // over.
                if (WorkFlowUtility.SrcTFSICredential != null && WorkFlowUtility.SrcTFSICredential.Domain != "")
                {
                    CROSS_DOMAIN = true;
                    backupdirectoryPath = _BKUP_DIR + "\\" + "Remote";
                }
                
                // The peer answers with a DataSet holding one table of one row. When the peer
                // failed, it returns an empty DataSet, Tables[0] below throws, and this method's
                // catch removes the transaction.
                DataSet backupresult =  otherprovider.RemoteProjectBackup(backupdirectoryPath, ProjectName, server, TFS_DATATIER_NAME, Remark, BackupsetName, transactionId, CROSS_DOMAIN);
                (otherprovider as IContextChannel).Close();

                otherprovider = null;

                backupinfo.TransactionId = transactionId;
                // Each flag travels as a Boolean column and is read back through ToString and
                // Convert.ToBoolean, so True becomes true. The column names must match
                // GetProjectBackupInfoDataStructure.
                backupinfo.ProjectInfo = Convert.ToBoolean(backupresult.Tables[0].Rows[0]["ProjectInfo"].ToString());
                backupinfo.WorkIteminfo = Convert.ToBoolean(backupresult.Tables[0].Rows[0]["WorkIteminfo"].ToString()); 
                backupinfo.WSSInfo = Convert.ToBoolean(backupresult.Tables[0].Rows[0]["WSSInfo"].ToString());
                backupinfo.SourceCodeInfo = Convert.ToBoolean(backupresult.Tables[0].Rows[0]["SourceCodeInfo"].ToString()); ;
                backupinfo.ProjectReportInfo = Convert.ToBoolean(backupresult.Tables[0].Rows[0]["ProjectReportInfo"].ToString()); ;
                backupinfo.ProjectDocumentInfo = Convert.ToBoolean(backupresult.Tables[0].Rows[0]["ProjectDocumentInfo"].ToString()); ;
                backupinfo.BuildInfo = Convert.ToBoolean(backupresult.Tables[0].Rows[0]["BuildInfo"].ToString()); ;

                // The id is the local one assigned above, so it is non-zero once the row exists.
                // Cross-domain, the peer's folder, for example \\SRC\Bkup\Remote\42, is copied
                // here and then deleted on the peer.
                if (backupinfo.TransactionId != 0 && CROSS_DOMAIN)
                {
                    backupdirectoryPath = "\\\\" + server + _RMT_BKUP_DIR + "Remote\\" + transactionId;
                    ImpersonateUserAndCopy(backupdirectoryPath, Utility.GetBackupDirectory(transactionId, _BKUP_DIR), true);
                }

            }
            catch (System.ServiceProcess.TimeoutException e)
            {
                // Timeouts and other errors are handled the same way: the transaction and this
                // machine's folder are removed and the error is only logged. The caller therefore
                // sees the returned info rather than an exception.
                otherprovider = null;

                // If the row was never inserted, transactionId is still -1, and backupinfo keeps
                // its default id for the cleanup calls.
                if (transactionId > 0)
                {
                    backupinfo.TransactionId = transactionId;
                }

                Utility.DeleteBackupSet(backupinfo.TransactionId);
                Utility.DeleteBackupSetDirectory(backupinfo.TransactionId, Environment.MachineName);

                Utility.LogToApplication(null, e);
                
            }
            catch (Exception e)
            {
                otherprovider = null;

                if (transactionId > 0)
                {
                    backupinfo.TransactionId = transactionId;
                }

                Utility.DeleteBackupSet(backupinfo.TransactionId);
                Utility.DeleteBackupSetDirectory(backupinfo.TransactionId, Environment.MachineName);

                Utility.LogToApplication(null, e);
            }

            return backupinfo;
        }

        /// <summary>
        /// Backup Project at remote side
        /// </summary>
        /// <param name="backupLocation"></param>
        /// <param name="ProjectName"></param>
        /// <param name="server"></param>
        /// <param name="localserver"></param>
        /// <param name="Remark"></param>
        /// <param name="BackupsetName"></param>
        /// <param name="TransactionId"></param>
        /// <param name="IsCrossDomain"></param>
        /// <returns></returns>
        public DataSet RemoteProjectBackup(string backupLocation, string ProjectName, string server, string localserver, string Remark, string BackupsetName, int TransactionId, bool IsCrossDomain)
        {
            // Peer-side half of BackupRemoteProject. It backs up the named project of this server
            // into backupLocation under the caller's transaction, and reports the per-part flags
            // as a DataSet so they cross the channel as plain data.
            DataSet dsbackedup = new DataSet();
            TFSProjectInfo pInfo = null;
            Utility.ProjectBackupInfo bkupinfo = new Utility.ProjectBackupInfo();

            // This call sits outside the try, so a failure while listing projects propagates to
            // the caller. A name that is not found gives null, fails inside the try instead, and
            // returns an empty DataSet.
            pInfo = GetProject(ProjectName, server);
            try
            {

                var backmgr = new BackupManager(localserver, Remark, pInfo.Name + "::" + pInfo.Location.ToString() + "::" + pInfo.WSS.ToString(), null, BackupsetName);
                // RemoteBackupDir sends the backup output to the caller-chosen location: the
                // caller's share, or the local _BKUP_DIR\Remote path when cross-domain.
                backmgr.RemoteBackupDir = backupLocation;

                bkupinfo = backmgr.BackupProject(pInfo, server, TransactionId, IsCrossDomain);


                // The table is named after the project and receives exactly one row.
                DataTable dtbkupinfo = GetProjectBackupInfoDataStructure(pInfo.Name);

                DataRow dr = dtbkupinfo.NewRow();
                dr["ProjectInfo"] = bkupinfo.ProjectInfo;
                dr["WorkIteminfo"] = bkupinfo.WorkIteminfo;
                dr["SourceCodeInfo"] = bkupinfo.SourceCodeInfo;
                dr["WSSInfo"] = bkupinfo.WSSInfo;
                dr["ProjectReportInfo"] = bkupinfo.ProjectReportInfo;
                dr["ProjectDocumentInfo"] = bkupinfo.ProjectDocumentInfo;
                dr["BuildInfo"] = bkupinfo.BuildInfo;
                dr["TransactionId"] = bkupinfo.TransactionId;

                dtbkupinfo.Rows.Add(dr);
                dsbackedup.Tables.Add(dtbkupinfo);
            }
            catch (Exception e)
            {
                // Failures are only logged; the caller detects them by the missing table.
                Utility.LogToApplication(null, e);
            }
            return dsbackedup;
        }
       
        /// <summary>
        /// Restore Project at Remote Side
        /// </summary>
        /// <param name="ProjectName"></param>
        /// <param name="ProjectWSSSite"></param>
        /// <param name="server"></param>
        /// <param name="TransactionId"></param>
        /// <returns></returns>
        public bool RestoreProjectOnRemote(string ProjectName, string ProjectWSSSite, string server, int TransactionId)
        {
            // Pushes a project backup to the target server when needed, then has that server's
            // RestoreProject run it. Starts true so the non-cross-domain path goes straight to the
            // remote call.
            bool restoredproject = true;
            string backupdirectoryPath = null;
            IServiceProvider otherprovider = null;
            
            try
            {

                if (WorkFlowUtility.DestTFSICredential != null && WorkFlowUtility.DestTFSICredential.Domain != "")
                {

                    CROSS_DOMAIN = true;
                    // Cross-domain, this machine's folder for the transaction, with a trailing
                    // backslash, is copied under impersonation into the target's staging share.
                    // That overload first deletes loose files already in the share.
                    backupdirectoryPath = Utility.GetBackupDirectory(TransactionId, _BKUP_DIR) + "\\";
                    restoredproject = ImpersonateUserAndCopy(backupdirectoryPath, server, TransactionId, null);
                }
                else
                {
                    // Otherwise, the target reads the backup in place through this machine's share
                    // path for the transaction.
                    backupdirectoryPath = Utility.GetBackupDirectory(TransactionId, "\\\\" + Environment.MachineName + _RMT_BKUP_DIR);
                    CROSS_DOMAIN = false;
                }

                if (restoredproject)
                {
                    otherprovider = CreateRemoteChannel(server, WorkFlowUtility.DestTFSICredential);

                    (otherprovider as IContextChannel).OperationTimeout = new TimeSpan(0, 20, 0);

                    // In the cross-domain case, the path sent is this machine's local folder, and
                    // the target also receives CROSS_DOMAIN true.
                    restoredproject = otherprovider.RestoreProject(backupdirectoryPath, ProjectName, ProjectWSSSite, server, TransactionId, CROSS_DOMAIN);
                    (otherprovider as IContextChannel).Close();
                }


            }
            catch (Exception e)
            {
                // Any error yields false. Nothing is rethrown, so the credential reset below runs
                // on every path.
                restoredproject = false;
            }

            WorkFlowUtility.TFSICredential = null;
            WorkFlowUtility.SrcTFSICredential = null;
            WorkFlowUtility.DestTFSICredential = null;

            return restoredproject;
        }

        #endregion

        #region Backup and Restore the individual Work item Functionality
      
        /// <summary>
        /// Backup Individual Work item
        /// </summary>
        /// <param name="WorkItemId"></param>
        /// <param name="Server"></param>
        /// <param name="TFSDataTierName"></param>
        /// <param name="Remark"></param>
        /// <param name="ProjectDetails"></param>
        /// <param name="WorkitemDetails"></param>
        /// <param name="BackupsetName"></param>
        /// <param name="TransactionId"></param>
        /// <returns></returns>
        public bool BackupWorkItem(int WorkItemId, string Server, string TFSDataTierName, string Remark, string ProjectDetails, string WorkitemDetails, string BackupsetName, int TransactionId)
        {
            // Backs up a single work item into an existing transaction; TFSDataTierName is passed
            // in so that a batch resolves it only once.
            var backmgr = new BackupManager(Server, Remark, ProjectDetails, WorkitemDetails, BackupsetName);
            return backmgr.BackupWorkItem(WorkItemId, TransactionId, TFSDataTierName, ProjectDetails);
            
        }

        /// <summary>
        /// Backup Individual work items
        /// </summary>
        /// <param name="dtWorkitems"></param>
        /// <param name="server"></param>
        /// <param name="Remark"></param>
        /// <param name="Project"></param>
        /// <param name="WorkitemDetails"></param>
        /// <param name="BackupsetName"></param>
        /// <param name="tType"></param>
        /// <returns></returns>
        public bool BackupWorkItems(DataTable dtWorkitems, string server, string Remark, string Project, string WorkitemDetails, string BackupsetName, Utility.TransactionType tType)
        {
            // Backs up every row of dtWorkitems, reading an ID column from each, into one shared
            // transaction, then exports the project's work item type templates into it.
            bool backedupwis = false;
            Int32 transactionId = 0;
           
            try
            {

                transactionId = Utility.GetTransactionId("Backup of entity", tType
                    , server, Remark, Project, WorkitemDetails, BackupsetName);

                // Resolved once before the loop, because for a remote server the lookup opens a
                // service channel.
                String TFSDataTierName = GetTFSDataTierName(server);

                var backmgr = new BackupManager(server);

                // Each call overwrites backedupwis, so the result is that of the last row. An
                // empty table returns false but still exports the templates.
                for (int i = 0; i < dtWorkitems.Rows.Count; i++)
                {
                    // IDs go through ToString and Convert.ToInt32, so numeric or numeric-string
                    // columns both work; an empty or non-numeric value throws into the catch.
                    backedupwis = BackupWorkItem(Convert.ToInt32(dtWorkitems.Rows[i]["ID"].ToString()), server, TFSDataTierName, Remark, Project, WorkitemDetails, BackupsetName, transactionId);
                }

                backmgr.WorkItemTemplateExport(Project, transactionId, server);

                //added to releaase the credentials
                WorkFlowUtility.TFSICredential = null;
            }
            catch (Exception e)
            {
                // On failure, the transaction and its folder on this machine are removed. The
                // value returned is whatever the last completed item produced, not an exception.
                Utility.DeleteBackupSet(transactionId);
                Utility.DeleteBackupSetDirectory(transactionId, Environment.MachineName);
            }
            return backedupwis;
        }

        /// <summary>
        /// Restore individual workitem
        /// </summary>
        /// <param name="NodeId"></param>
        /// <param name="Server"></param>
        /// <param name="Project"></param>
        /// <param name="TransactionId"></param>
        /// <param name="Remark"></param>
        /// <returns></returns>
        public bool RestoreWorkItem(int NodeId, string Server, string Project, int TransactionId, string Remark)
        {
            // Restores one backed-up work item on Server from the transaction as a single-item
            // restore, after resolving the server's data tier.
            RestoreManager mgr = new RestoreManager(Server, Remark);
            string TFSDataTierName = GetTFSDataTierName(Server);

            return mgr.RestoreWorkItem(NodeId, TransactionId, Utility.TransactionType.RestoreItem, TFSDataTierName, Project, Server);
        }

        /// <summary>
        /// Restore Work Items
        /// </summary>
        /// <param name="Server"></param>
        /// <param name="ProjectName"></param>
        /// <param name="TransactionId"></param>
        /// <param name="Remark"></param>
        /// <returns></returns>
        public bool Restore_WorkItems(string Server, string ProjectName, int TransactionId, string Remark)
        {

            // Restores all work items of the transaction into ProjectName on Server, after
            // resolving the server's data tier.
            RestoreManager mgr = new RestoreManager(Server, Remark);
            string TFSDataTierName = GetTFSDataTierName(Server);

            return mgr.RestoreWorkItems(TransactionId, TFSDataTierName, ProjectName, Server);
        }

        #endregion

        #region Document related functionality

        /// <summary>
        /// Get the local document library data
        /// </summary>
        /// <param name="SiteUri"></param>
        /// <returns></returns>
        public string[] ListDocuments(string SiteUri)
        {
            // Returns the titles of ordinary document libraries in every web of the site
            // collection at SiteUri, excluding catalogs and XML form libraries. The array can
            // contain trailing null slots, which callers skip.
            string[] docLibs = null;
            int i = 0;

            try
            {
                // A null SiteUri returns null without opening a site.
                if (SiteUri != null)
                {
                    SPSite site = new SPSite(SiteUri);

                    SPWebCollection collWeb = site.AllWebs;

                    // The array grows by each web's whole list count before filtering. A first web
                    // with five lists, two of them qualifying, gives length 5 and i 2. A second
                    // web with three lists, one qualifying, resizes to 2 + 3 = 5 and leaves i at
                    // 3, so slots 3 and 4 stay null.
                    foreach (SPWeb web in collWeb)
                    {
                        SPListCollection collList = web.Lists;

                        //Loop through the lists of type document libraries to get all the doc libs.
                        Array.Resize(ref docLibs, i + collList.Count);
                        foreach (SPList oList in collList)
                        {
                            if (oList.BaseType == SPBaseType.DocumentLibrary)
                            {
                                SPDocumentLibrary docLib = (SPDocumentLibrary)oList;
                                if (!(docLib.IsCatalog) && oList.BaseTemplate != SPListTemplateType.XMLForm)
                                {
                                    docLibs[i] = docLib.Title;
                                    i++;
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception e)
            {
            }
            // If enumeration throws, the partly filled array gathered so far is returned.
            return docLibs;
        }

        /// <summary>
        /// Backup document Library
        /// </summary>
        /// <param name="ServerName"></param>
        /// <param name="TargetServer"></param>
        /// <param name="ProjectName"></param>
        /// <param name="Remark"></param>
        /// <param name="SiteUri"></param>
        /// <param name="BackupSetName"></param>
        /// <param name="DocumentLibraryName"></param>
        /// <param name="TransactionId"></param>
        /// <param name="IsCrossDomain"></param>
        /// <param name="IsRemotelyCalled"></param>
        /// <returns></returns>
        public bool BackupDocuments(string ServerName, string TargetServer, string ProjectName, string Remark, string SiteUri, string BackupSetName
            , string DocumentLibraryName, int TransactionId, bool IsCrossDomain, bool IsRemotelyCalled)
        {
            // Backs up one document library of a project site under a transaction, creating the
            // row on this machine's data tier when no id is supplied. BackupDocumentsOnRemote
            // calls this method on the peer with an id and IsRemotelyCalled true.
            bool docBkup = false;

            try
            {
                if (TransactionId <= 0)
                {

                    using (var tfsdb = new TFSDB(String.Format("Server={0};Database={1};Integrated Security = SSPI",
                                                TFS_DATATIER_NAME, "TFSManagement")))
                    {
                        var trans = new TransactionsRow();
                        trans.DateCreated = DateTime.Now;
                        trans.Name = string.Format("Backup of Documents for Project {0}", ProjectName);
                        trans.TypeID = 11;
                        trans.Status = 0;
                        trans.Server = ServerName;
                        // Details are stored as Project::Library, for example Alpha::Shared
                        // Documents.
                        trans.ProjectDetails = ProjectName + "::" + DocumentLibraryName;
                        trans.WorkItemDetails = null;
                        trans.BackupsetName = BackupSetName;
                        trans.Remark = Remark;



                        tfsdb.TransactionsCollection.Insert(trans);

                        TransactionId = trans.ID;
                    }
                }

                {
                    var backmgr = new BackupManager(ServerName, Remark, ProjectName, null, BackupSetName);

                    // The target server, site, library and cross-domain flag go to BackupManager,
                    // and its result is returned unchanged.
                    docBkup = backmgr.BackupDocuments(TargetServer, SiteUri, DocumentLibraryName, TransactionId, IsCrossDomain);
                }
            }
            catch (Exception e)
            {
                // docBkup is still false when the backup throws, so cleanup depends only on
                // IsRemotelyCalled; a peer leaves the row and folder for its caller to remove.
                if (!docBkup && !IsRemotelyCalled)
                {
                    Utility.DeleteBackupSet(TransactionId);
                    Utility.DeleteBackupSetDirectory(TransactionId, Environment.MachineName);
                }

                throw e;
            }
            
            return docBkup;
        }

        /// <summary>
        /// Backup document library at remote side
        /// </summary>
        /// <param name="ServerName"></param>
        /// <param name="TargetServer"></param>
        /// <param name="ProjectName"></param>
        /// <param name="Remark"></param>
        /// <param name="SiteUri"></param>
        /// <param name="BackupSetName"></param>
        /// <param name="DocumentLibraryName"></param>
        /// <param name="transactionId"></param>
        /// <returns></returns>
        public bool BackupDocumentsOnRemote(string ServerName, string TargetServer, string ProjectName, string Remark, string SiteUri, string BackupSetName
            , string DocumentLibraryName, int transactionId)
        {
            // Requester side of a document library backup on TargetServer. It records the
            // transaction here when none is given and runs BackupDocuments on the peer with a
            // 10-minute timeout. Cross-domain, it then pulls the Documents subfolder into this
            // machine's documents folder for the transaction.
            bool backedupdocuments = false;

            try
            {
                String _RMT_BKUP_DIR_LOCATION = string.Empty;

                if (transactionId <= 0)
                {
                    using (var tfsdb = new TFSDB(String.Format("Server={0};Database={1};Integrated Security = SSPI",
                                                TFS_DATATIER_NAME, "TFSManagement")))
                    {
                        var trans = new TransactionsRow();
                        trans.DateCreated = DateTime.Now;
                        trans.Name = string.Format("Backup of Documents for Project {0}", ProjectName);
                        trans.TypeID = 11;
                        trans.Status = 0;
                        trans.Server = TargetServer;
                        trans.ProjectDetails = ProjectName + "::" + DocumentLibraryName;
                        trans.WorkItemDetails = null;
                        trans.BackupsetName = BackupSetName;
                        trans.Remark = Remark;

                        tfsdb.TransactionsCollection.Insert(trans);

                        transactionId = trans.ID;
                    }
                }

                {
                    // The channel uses the source credential; a domain on that credential makes
                    // the transfer cross-domain.
                    IServiceProvider otherprovider = CreateRemoteChannel(TargetServer, WorkFlowUtility.SrcTFSICredential);

                    (otherprovider as IContextChannel).OperationTimeout = new TimeSpan(0, 10, 0);

                    //added to handle remote account details
                    if (WorkFlowUtility.SrcTFSICredential != null && WorkFlowUtility.SrcTFSICredential.Domain != "")
                    {
                        CROSS_DOMAIN = true;
                    }

                    backedupdocuments = otherprovider.BackupDocuments(ServerName, TargetServer, ProjectName, Remark, SiteUri, BackupSetName, DocumentLibraryName, transactionId, CROSS_DOMAIN, true);

                    //close the channel to avoid leak
                    (otherprovider as IContextChannel).Close();

                    if (backedupdocuments && CROSS_DOMAIN)
                    {
                        // For TargetServer DST, remote folder \Bkup\ and id 42, this is
                        // \\DST\Bkup\Remote\42\Documents. After the impersonated copy, that peer
                        // folder is deleted.
                        _RMT_BKUP_DIR_LOCATION = "\\\\" + TargetServer + _RMT_BKUP_DIR + "Remote\\" + transactionId + "\\Documents";

                        backedupdocuments = ImpersonateUserAndCopy(_RMT_BKUP_DIR_LOCATION, Utility.GetBackupDirectory(transactionId, _BKUP_DIR, Utility.FolderType.Documents), true);
                    }
                }

            }
            catch (System.ServiceProcess.TimeoutException e)
            {
                throw e;
                
            }
            catch (Exception e)
            {
                throw e;
                
            }
            finally
            {
                // Any failure, thrown or reported, removes the transaction row and this machine's
                // folder for it; the exceptions above are rethrown after this runs.
                if (!backedupdocuments)
                {
                    Utility.DeleteBackupSet(transactionId);
                    Utility.DeleteBackupSetDirectory(transactionId, Environment.MachineName);
                }
            }

            return backedupdocuments;
        }

        /// <summary>
        /// Restore Document Library
        /// </summary>
        /// <param name="ServerName"></param>
        /// <param name="TarProjectName"></param>
        /// <param name="Remark"></param>
        /// <param name="SiteUri"></param>
        /// <param name="SourceDocLib"></param>
        /// <param name="TargetDocLib"></param>
        /// <param name="FileName"></param>
        /// <param name="TransactionID"></param>
        /// <param name="IsCrossDomain"></param>
        /// <returns></returns>
        public bool RestoreDocuments(string ServerName, string TarProjectName, string Remark, string SiteUri, string SourceDocLib, string TargetDocLib, string FileName, int TransactionID, bool IsCrossDomain)
        {
            // Peer-side document restore: passes the site, source and target library, file name,
            // transaction and cross-domain flag to RestoreManager, and returns its result.
            RestoreManager mgr = new RestoreManager(ServerName, Remark);
            return mgr.RestoreDocument(SiteUri, SourceDocLib, TargetDocLib, FileName, TransactionID, IsCrossDomain);
        }

        /// <summary>
        /// Restore Document Library at remote side
        /// </summary>
        /// <param name="ServerName"></param>
        /// <param name="TargetServer"></param>
        /// <param name="TarProjectName"></param>
        /// <param name="Remark"></param>
        /// <param name="SiteUri"></param>
        /// <param name="SourceDocLib"></param>
        /// <param name="TargetDocLib"></param>
        /// <param name="FileName"></param>
        /// <param name="TransactionID"></param>
        /// <returns></returns>
        public bool RestoreDocumentsOnRemote(string ServerName, string TargetServer, string TarProjectName, string Remark, string SiteUri, string SourceDocLib, string TargetDocLib, string FileName, int TransactionID)
        {
            // Requester side of a document restore on TargetServer. Cross-domain, it first copies
            // the transaction's source library folder into the peer's staging share, then asks the
            // peer to restore. A restore that outlives the channel timeout counts as success.
            bool restoreddoc = true;
            String _RMT_BKUP_DIR_LOCATION = null;

            try
            {
                IServiceProvider otherprovider = CreateRemoteChannel(TargetServer, WorkFlowUtility.DestTFSICredential);

                (otherprovider as IContextChannel).OperationTimeout = new TimeSpan(0, 10, 0);

                //added to handle remote account details
                if (WorkFlowUtility.DestTFSICredential != null && WorkFlowUtility.DestTFSICredential.Domain != "")
                {
                    CROSS_DOMAIN = true;

                    // The documents folder for the transaction is written back into the _BKUP_DIR
                    // field, so later calls on this session build their paths from that folder
                    // rather than from the configured root.
                    _BKUP_DIR = Utility.GetBackupDirectory(TransactionID, _BKUP_DIR , Utility.FolderType.Documents);

                    // The library folder, for example <documents folder>\Shared Documents, becomes
                    // the copy source; a non-null FileName narrows the copy to that name.
                    _RMT_BKUP_DIR_LOCATION = _BKUP_DIR + '\\' + SourceDocLib;

                    // Copies into the peer's staging folder for the transaction, after deleting
                    // loose files already there.
                    restoreddoc = ImpersonateUserAndCopy(_RMT_BKUP_DIR_LOCATION, TargetServer, TransactionID, FileName);
                }
                else
                {
                    CROSS_DOMAIN = false;
                }

                if (restoreddoc)
                {
                    restoreddoc = otherprovider.RestoreDocuments(ServerName, TarProjectName, Remark, SiteUri, SourceDocLib, TargetDocLib, FileName, TransactionID, CROSS_DOMAIN);
                    (otherprovider as IContextChannel).Close();
                }
            }
            catch (System.ServiceProcess.TimeoutException e)
            {
                // A timeout waits two minutes, logs, and returns true, so the caller proceeds as
                // if the peer finished its restore.
                Thread.Sleep(new TimeSpan(0, 2, 0));

                Utility.LogToApplication(null, e);
                restoreddoc = true;
            }
            catch (Exception e)
            {
                Utility.LogToApplication(null, e);
                restoreddoc = false;
            }

            // Both catches swallow, so this point is reached on every path and all three static
            // credentials are always cleared.
            WorkFlowUtility.TFSICredential = null;
            WorkFlowUtility.SrcTFSICredential = null;
            WorkFlowUtility.DestTFSICredential = null;

            return restoreddoc;

        }

        /// <summary>
        /// Get document Library list
        /// </summary>
        /// <param name="TargetServer"></param>
        /// <param name="ProjectName"></param>
        /// <returns></returns>
        public DataSet GetDocumentsListRemote(string TargetServer, string ProjectName)
        {
            // Asks TargetServer's service for its project and document library lists, using the
            // static source credential and a 5-minute timeout.
            IServiceProvider otherprovider = CreateRemoteChannel(TargetServer, WorkFlowUtility.SrcTFSICredential);

            (otherprovider as IContextChannel).OperationTimeout = new TimeSpan(0, 5, 0);

            var result = otherprovider.GetDocumentsRemote(TargetServer, ProjectName);            
            (otherprovider as IContextChannel).Close();


            return result;
        }

        /// <summary>
        /// Get document library list
        /// </summary>
        /// <param name="TargetServer"></param>
        /// <param name="ProjectName"></param>
        /// <param name="Cred"></param>
        /// <returns></returns>
        public DataSet GetDocumentsListRemote(string TargetServer, string ProjectName, NetworkCredential Cred)
        {
            
            // Makes the same remote call with an explicit credential, for callers that do not go
            // through the static ones.
            IServiceProvider otherprovider = CreateRemoteChannel(TargetServer, Cred);

            (otherprovider as IContextChannel).OperationTimeout = new TimeSpan(0, 5, 0);

            var result = otherprovider.GetDocumentsRemote(TargetServer, ProjectName);
            (otherprovider as IContextChannel).Close();

            return result;
        }

        /// <summary>
        /// Get Document Library list at remote side
        /// </summary>
        /// <param name="TargetServer"></param>
        /// <param name="ProjectName"></param>
        /// <returns></returns>
        public DataSet GetDocumentsRemote(string TargetServer, string ProjectName)
        {
            // Builds the document library listing that the remote wrappers return: a ProjectInfo
            // table of projects and a FileNames table of libraries, linked by a ProjID counter.
            // Tables are added only when they have rows, so the DataSet can hold zero, one or two
            // tables, and readers must look them up by name.
            DataSet dsdoclist = new DataSet();
            DataTable dtinfo = GetDtStructure("ProjectInfo");
            DataTable dtdocs = GetDtStructure("FileNames");

            Int32 counter = 0;

            DataRow bkdInforow = null;               

            // A null name lists every project on TargetServer; otherwise only the named project's
            // libraries are listed, all with ProjID 0.
            if (ProjectName == null)
            {
                try
                {
                    //get the projects
                    TFSProjectInfo[] pInfo = GetProjects(TargetServer);

                    foreach (TFSProjectInfo pinfolist in pInfo)
                    {

                        // Only projects with Status 1 get a ProjectInfo row, but every project's
                        // libraries are listed and the counter advances for each. Example: P0 with
                        // status 1 and libraries Docs and Specs, plus P1 with another status and
                        // Shared, gives ProjectInfo (0, P0) and FileNames (0, Docs), (0, Specs),
                        // (1, Shared).
                        if (pinfolist.Status == 1)  //added to ensrue that, what ever the restoring pendig project is not in the list
                        {
                            bkdInforow = dtinfo.NewRow();
                            bkdInforow["ProjID"] = counter;
                            bkdInforow["ProjFileName"] = pinfolist.Name;
                            dtinfo.Rows.Add(bkdInforow);
                        }

                        string[] dlist = ListDocuments(pinfolist.WSS.ToString());
                        if (dlist != null)
                        {
                            for (int j = 0; j < dlist.Length; j++)
                            {
                                // Null slots come from the way ListDocuments sizes its array, and
                                // are skipped.
                                if (dlist[j] != null)
                                {
                                    bkdInforow = dtdocs.NewRow();
                                    bkdInforow["ProjID"] = counter;
                                    bkdInforow["ProjFileName"] = dlist[j].ToString();
                                    dtdocs.Rows.Add(bkdInforow);
                                }
                            }
                        }
                        counter++;
                    }
                    if (dtinfo.Rows.Count != 0)
                    {
                        dsdoclist.Tables.Add(dtinfo);
                    }
                    if (dtdocs.Rows.Count != 0)
                    {
                        dsdoclist.Tables.Add(dtdocs);
                    }
                }
                catch (Exception e)
                {

                }
            }
            else
            {
                // Unlike the all-projects branch, this one has no catch, so lookup errors reach
                // the caller; an unknown project name makes pInfo null and throws.
                var pInfo = GetProject(ProjectName, TargetServer);

                string[] dlist = ListDocuments(pInfo.WSS.ToString());
                if (dlist != null)
                {
                    for (int j = 0; j < dlist.Length; j++)
                    {
                        if (dlist[j] != null)
                        {
                            bkdInforow = dtdocs.NewRow();
                            bkdInforow["ProjID"] = 0;
                            bkdInforow["ProjFileName"] = dlist[j].ToString();
                            dtdocs.Rows.Add(bkdInforow);
                        }
                    }
                }

                if (dtdocs.Rows.Count != 0)
                {
                    dsdoclist.Tables.Add(dtdocs);
                }
            }

            return dsdoclist;
        }

        #endregion

        #region Source Code Related Functionalities

        /// <summary>
        /// Get Solution Names
        /// </summary>
        /// <param name="Server"></param>
        /// <param name="ProjectName"></param>
        /// <returns></returns>
        public DataTable GetSolutionNames(string Server, string ProjectName)
        {
            // Lists the solutions BackupManager finds for the project, using the resolved data
            // tier of Server.
            var backmgr = new BackupManager(Server);
            return backmgr.GetSolutionNames(Server, ProjectName, GetTFSDataTierName(Server));
        }

        /// <summary>
        /// Backup SourceCode
        /// </summary>
        /// <param name="server"></param>
        /// <param name="project"></param>
        /// <param name="dtSolutionList"></param>
        /// <param name="Remark"></param>
        /// <param name="BackupSet"></param>
        /// <param name="tType"></param>
        /// <returns></returns>
        public bool BackupSourceCode(string server, string project, DataTable dtSolutionList, string Remark, string BackupSet, Utility.TransactionType tType)
        {
            // Backs up each solution row of dtSolutionList, using its SolutionName, CheckinPath
            // and PhysicalPath columns, into one shared transaction, stopping at the first
            // failure. An empty table returns false, and the static credentials are cleared on
            // every exit.
            bool backedupsolution = false;
            int transId = 0 ;

            try
            {
                transId = Utility.GetTransactionId("Backup of Source code", tType 
                    , server, Remark, project, null, BackupSet);

                for (int i = 0; i < dtSolutionList.Rows.Count; i++)
                {
                    backedupsolution = BackupIndividualSolution(server, project, dtSolutionList.Rows[i]["SolutionName"].ToString(), dtSolutionList.Rows[i]["CheckinPath"].ToString(),
                                                            dtSolutionList.Rows[i]["PhysicalPath"].ToString(), Remark, BackupSet, transId, tType);

                    // Stopping here leaves the remaining solutions without a backup and returns
                    // false.
                    if (!backedupsolution)
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                WorkFlowUtility.TFSICredential = null;
                WorkFlowUtility.SrcTFSICredential = null;
                WorkFlowUtility.DestTFSICredential = null;
            }
            return backedupsolution;
        }

        /// <summary>
        /// Backup individual solution
        /// </summary>
        /// <param name="server"></param>
        /// <param name="project"></param>
        /// <param name="SolutionName"></param>
        /// <param name="CheckinPath"></param>
        /// <param name="PhysicalPath"></param>
        /// <param name="Remark"></param>
        /// <param name="BackupSet"></param>
        /// <param name="TransactionID"></param>
        /// <param name="tType"></param>
        /// <returns></returns>
        public bool BackupIndividualSolution(string server, string project, string SolutionName, string CheckinPath, string PhysicalPath, string Remark, string BackupSet, int TransactionID, Utility.TransactionType tType)
        {
            // Backs up a single solution. BackupSourceCode calls it with a positive id; an id of
            // zero or less makes it create its own transaction first.
            bool backedup = false;
            try
            {
                if (TransactionID <= 0)
                {
                    TransactionID = Utility.GetTransactionId("Backup of Solution", tType
                        , server, Remark, project , null, BackupSet);
                }

                var backmgr = new BackupManager(server, Remark, project, null, BackupSet);
                backedup = backmgr.BackupSolution(server, project, SolutionName, CheckinPath, PhysicalPath, TransactionID);

            }
            catch (Exception e)
            {
                throw e;
            }
            return backedup;
        }

        /// <summary>
        /// Restore Source code
        /// </summary>
        /// <param name="SourceServer"></param>
        /// <param name="TargetServer"></param>
        /// <param name="SrcProjectName"></param>
        /// <param name="DestProjectName"></param>
        /// <param name="BackupLocation"></param>
        /// <param name="TransactionId"></param>
        /// <param name="Remark"></param>
        /// <param name="SolutionName"></param>
        /// <returns></returns>
        public bool RestoreSourceCode(string SourceServer, string TargetServer, string SrcProjectName, string DestProjectName, string BackupLocation, int TransactionId, string Remark, string SolutionName)
        {
            // Passes the whole restore to a RestoreManager built for SourceServer, along with the
            // target, project names, backup location, transaction and solution.
            RestoreManager mgr = new RestoreManager(SourceServer, Remark);
            return mgr.RestoreSourceCode(TargetServer, SrcProjectName, DestProjectName, BackupLocation, TransactionId, Remark, SolutionName);
        }

        /// <summary>
        /// Restore Source code at remote side
        /// </summary>
        /// <param name="SourceServer"></param>
        /// <param name="TargetServer"></param>
        /// <param name="SrcProjectName"></param>
        /// <param name="DestProjectName"></param>
        /// <param name="BackupLocation"></param>
        /// <param name="TransactionId"></param>
        /// <param name="Remark"></param>
        /// <param name="SolutionName"></param>
        /// <returns></returns>
        public bool SourceCodeRestoreOnRemote(string SourceServer, string TargetServer, string SrcProjectName, string DestProjectName, string BackupLocation, int TransactionId, string Remark, string SolutionName)
        {
            // Runs on this machine without opening a channel, calling
            // RestoreManager.MigrateSourceCode with the same arguments. MigrateProject uses it
            // with both project names equal and no remark or solution name.
            RestoreManager mgr = new RestoreManager(SourceServer, Remark);

            return mgr.MigrateSourceCode(TargetServer, SrcProjectName, DestProjectName, BackupLocation, TransactionId, Remark, SolutionName);
        }

        /// <summary>
        /// Get Source code at remote side
        /// </summary>
        /// <param name="Server"></param>
        /// <param name="PhysicalPath"></param>
        /// <param name="cred"></param>
        /// <returns></returns>
        public string GetLatestSourceCodeOnRemote(string Server, string PhysicalPath, NetworkCredential cred)
        {
            // Asks Server's service to run GetSourceCodeRemote under cred, with a 5-minute
            // timeout, and returns the workspace name it reports.
            IServiceProvider otherprovider = CreateRemoteChannel(Server, cred);

            (otherprovider as IContextChannel).OperationTimeout = new TimeSpan(0, 5, 0);

            var result = otherprovider.GetSourceCodeRemote(Server, PhysicalPath);
            (otherprovider as IContextChannel).Close();

            return result;
        }

        /// <summary>
        /// Get Source Code
        /// </summary>
        /// <param name="TargetServer"></param>
        /// <param name="PhysicalPath"></param>
        /// <returns></returns>
        public string GetSourceCodeRemote(string TargetServer, string PhysicalPath)
        {
            // Finds the workspace that maps PhysicalPath on TargetServer, pends an edit on
            // everything beneath that path and returns the workspace's name. No files are
            // downloaded.
            TeamFoundationServer tfs = TeamFoundationServerFactory.GetServer(TargetServer);
            VersionControlServer vcs = (VersionControlServer)tfs.GetService(typeof(VersionControlServer));
            Workspace workspace1 = vcs.GetWorkspace(PhysicalPath);
            workspace1.PendEdit(PhysicalPath, RecursionType.Full);
            return workspace1.Name;
        }

        /// <summary>
        /// Backup Reports
        /// </summary>
        /// <param name="Server"></param>
        /// <param name="TargetServer"></param>
        /// <param name="ProjectName"></param>
        /// <param name="Remark"></param>
        /// <param name="BackupSetName"></param>
        /// <param name="IsCrossDomain"></param>
        /// <param name="TransactionId"></param>
        /// <param name="IsRemotelyCalled"></param>
        /// <returns></returns>
        public bool BackupProjectReports(string Server, string TargetServer, string ProjectName, string Remark, string BackupSetName, bool IsCrossDomain, int TransactionId, bool IsRemotelyCalled)
        {
            // Backs up a project's reports, creating a transaction on this machine's data tier
            // when no id is given. BackupProjectReportsOnRemote calls it on the peer with an id,
            // its cross-domain flag and IsRemotelyCalled true. Cleanup on failure follows the same
            // rule as BackupDocuments.
            bool reportBakup = false;

            try
            {
                var backmgr = new BackupManager(Server, Remark, ProjectName, null, BackupSetName);

                if (TransactionId <= 0)
                {
                    using (var tfsdb = new TFSDB(String.Format("Server={0};Database={1};Integrated Security = SSPI",
                                                TFS_DATATIER_NAME, "TFSManagement")))
                    {
                        var trans = new TransactionsRow();
                        trans.DateCreated = DateTime.Now;
                        trans.Name = string.Format("Backup of reports for Project {0}", ProjectName);
                        trans.TypeID = 17;
                        trans.Status = 0;
                        trans.Server = Server;
                        trans.ProjectDetails = ProjectName;
                        trans.WorkItemDetails = null;
                        trans.BackupsetName = BackupSetName;
                        trans.Remark = Remark;

                        tfsdb.TransactionsCollection.Insert(trans);

                        TransactionId = trans.ID;
                    }
                }

                reportBakup = backmgr.BackupReport(ProjectName, TransactionId, TargetServer, IsCrossDomain);
            }
            catch (Exception e)
            {
                if (!reportBakup && !IsRemotelyCalled)
                {
                    Utility.DeleteBackupSet(TransactionId);
                    Utility.DeleteBackupSetDirectory(TransactionId, Environment.MachineName);
                }

                throw e;
            }
            
            return reportBakup;
        }

        /// <summary>
        /// Backup Project report at remote side
        /// </summary>
        /// <param name="Server"></param>
        /// <param name="TargetServer"></param>
        /// <param name="ProjectName"></param>
        /// <param name="Remark"></param>
        /// <param name="BackupSetName"></param>
        /// <param name="TransactionId"></param>
        /// <returns></returns>
        public bool BackupProjectReportsOnRemote(string Server, string TargetServer, string ProjectName, string Remark, string BackupSetName, int TransactionId)
        {
            // Requester side of a report backup on TargetServer. It records the transaction when
            // needed and runs BackupProjectReports there with a 10-minute timeout. Cross-domain,
            // it then pulls the Reports subfolder into this machine's report folder for the
            // transaction and deletes it on the peer.
            String _RMT_BKUP_DIR_LOCATION = null;

            bool backedupreport = false;
            
            try
            {
                if (TransactionId <= 0)
                {
                    using (var tfsdb = new TFSDB(String.Format("Server={0};Database={1};Integrated Security = SSPI",
                                                TFS_DATATIER_NAME, "TFSManagement")))
                    {
                        var trans = new TransactionsRow();
                        trans.DateCreated = DateTime.Now;
                        trans.Name = string.Format("Backup of reports for Project {0}", ProjectName);
                        trans.TypeID = 17;
                        trans.Status = 0;
                        trans.Server = TargetServer;
                        trans.ProjectDetails = ProjectName;
                        trans.WorkItemDetails = null;
                        trans.BackupsetName = BackupSetName;
                        trans.Remark = Remark;

                        tfsdb.TransactionsCollection.Insert(trans);

                        TransactionId = trans.ID;
                    }
                }

                {
                    IServiceProvider otherprovider = CreateRemoteChannel(TargetServer, WorkFlowUtility.SrcTFSICredential);

                    (otherprovider as IContextChannel).OperationTimeout = new TimeSpan(0, 10, 0);

                    //added to handle remote account details
                    if (WorkFlowUtility.SrcTFSICredential != null && WorkFlowUtility.SrcTFSICredential.Domain != "")
                    {
                        CROSS_DOMAIN = true;
                    }

                    backedupreport = otherprovider.BackupProjectReports(Server, TargetServer, ProjectName, Remark, BackupSetName, CROSS_DOMAIN, TransactionId, true);

                    //close the channel to avoid leak
                    (otherprovider as IContextChannel).Close();

                    if (backedupreport && CROSS_DOMAIN)
                    {
                        // For TargetServer DST, remote folder \Bkup\ and id 42, this is
                        // \\DST\Bkup\Remote\42\Reports.
                        _RMT_BKUP_DIR_LOCATION = "\\\\" + TargetServer + _RMT_BKUP_DIR + "Remote\\" + TransactionId + "\\Reports";

                        backedupreport = ImpersonateUserAndCopy(_RMT_BKUP_DIR_LOCATION, Utility.GetBackupDirectory(TransactionId, _BKUP_DIR, Utility.FolderType.Report), true);
                    }
                }

            }
            catch (System.ServiceProcess.TimeoutException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Unlike the documents variant, the directory cleanup here names Server rather
                // than this machine.
                if (!backedupreport)
                {
                    Utility.DeleteBackupSet(TransactionId);
                    Utility.DeleteBackupSetDirectory(TransactionId, Server);
                }
            }

            return backedupreport;

        }

        /// <summary>
        /// Restore MIS reports
        /// </summary>
        /// <param name="Server"></param>
        /// <param name="DestServer"></param>
        /// <param name="ProjectName"></param>
        /// <param name="TransactionId"></param>
        /// <param name="Remark"></param>
        /// <param name="ReportName"></param>
        /// <param name="BackupLocation"></param>
        /// <param name="IsCrossDomain"></param>
        /// <returns></returns>
        public bool Restore_Reports(string Server, string DestServer, string ProjectName, int TransactionId, string Remark, string ReportName, string BackupLocation, bool IsCrossDomain)
        {
            // Peer-side report restore: works out the folder that holds the transaction's reports,
            // then passes it with ProjectName and ReportName to RestoreManager.RestoreReport.
            string backupdirectoryPath = null;

            RestoreManager mgr = new RestoreManager(Server, Remark);

            // Every occurrence of Reports is removed, not only a trailing folder, so
            // D:\B\42\Reports becomes D:\B\42\ and gets Reports appended again below. The base
            // must end with a separator for that to form a subfolder.
            if (BackupLocation.Contains("Reports"))
            {
                BackupLocation = BackupLocation.Replace("Reports", "");
            }

            if (!IsCrossDomain)
            {
                backupdirectoryPath = BackupLocation + "Reports";
            }
            else
            {
                // Cross-domain, the reports are read from this machine's _BKUP_DIR\Remote folder
                // for the transaction, and BackupLocation is ignored.
                backupdirectoryPath = Utility.GetBackupDirectory(TransactionId, _BKUP_DIR + "\\" + "Remote");
            }

            return mgr.RestoreReport(ProjectName, backupdirectoryPath, ReportName);

        }

        /// <summary>
        /// Restore Reports
        /// </summary>
        /// <param name="Server"></param>
        /// <param name="DestServer"></param>
        /// <param name="ProjectName"></param>
        /// <param name="TransactionId"></param>
        /// <param name="BackupLocation"></param>
        public bool Restore_Reports(string Server, string DestServer, string ProjectName, int TransactionId, string BackupLocation)
        {
            // Restores all reports of ProjectName from the Reports folder under BackupLocation.
            // MigrateProject uses this form, so BackupLocation must end with a separator.
            String backupdirectoryPath = null;

            RestoreManager mgr = new RestoreManager(Server, null);

            backupdirectoryPath = BackupLocation + "Reports";

            return mgr.RestoreReport(ProjectName, backupdirectoryPath, null);
        }

        /// <summary>
        /// Restore MIS reports at remote side
        /// </summary>
        /// <param name="SrcServer"></param>
        /// <param name="DestServer"></param>
        /// <param name="ProjectName"></param>
        /// <param name="TransactionId"></param>
        /// <param name="Remark"></param>
        /// <param name="ReportName"></param>
        /// <param name="BackupLocation"></param>
        /// <param name="dtServerList"></param>
        /// <returns></returns>
        public bool Restore_ReportsOnRemote(string SrcServer, string DestServer, string ProjectName, int TransactionId, string Remark, string ReportName, string BackupLocation, DataTable dtServerList)
        {
            // Requester side of a report restore on DestServer. Cross-domain, it stages the
            // transaction's report folder on the peer, then calls the peer's Restore_Reports with
            // the computed flag.
            bool restoredreport = false;

            string _RMT_BKUP_DIR_LOCATION = null;

            try
            {
                IServiceProvider otherprovider = CreateRemoteChannel(DestServer, WorkFlowUtility.DestTFSICredential);

                (otherprovider as IContextChannel).OperationTimeout = new TimeSpan(0, 10, 0);


                if (WorkFlowUtility.DestTFSICredential != null && WorkFlowUtility.DestTFSICredential.Domain != "")
                {
                    CROSS_DOMAIN = true;

                    // As in RestoreDocumentsOnRemote, the report folder for the transaction is
                    // stored back into the _BKUP_DIR field for the rest of the session.
                    _BKUP_DIR = Utility.GetBackupDirectory(TransactionId, _BKUP_DIR, Utility.FolderType.Report);
                    _RMT_BKUP_DIR_LOCATION = _BKUP_DIR;

                    // A non-null ReportName narrows the copy to that name.
                    ImpersonateUserAndCopy(_RMT_BKUP_DIR_LOCATION, DestServer, TransactionId, ReportName);
                }
                else
                {
                    CROSS_DOMAIN = false;
                }

                restoredreport = otherprovider.Restore_Reports(SrcServer, DestServer, ProjectName, TransactionId, Remark, ReportName, BackupLocation, CROSS_DOMAIN);
                (otherprovider as IContextChannel).Close();

            }
            catch (System.ServiceProcess.TimeoutException e)
            {
                // A timeout waits two minutes and counts as success, as in
                // RestoreDocumentsOnRemote.
                Thread.Sleep(new TimeSpan(0, 2, 0));

                Utility.LogToApplication(null, e);
                restoredreport = true;
            }
            catch (UnauthorizedAccessException ie)
            {
                // Access and other errors are logged and rethrown, which skips the credential
                // reset below; only the normal and timeout paths clear the static credentials.
                Utility.LogToApplication(null, ie);
                restoredreport = false;
                throw ie;
            }
            catch (Exception e)
            {
                Utility.LogToApplication(null, e);
                restoredreport = false;
                throw e;
            }

            
            WorkFlowUtility.TFSICredential = null;
            WorkFlowUtility.SrcTFSICredential = null;
            WorkFlowUtility.DestTFSICredential = null;

            return restoredreport;

        }

        #endregion

        #region Migration related functionalities

        #region WorkItem
        
        /// <summary>
        /// Migrate Work Item
        /// </summary>
        /// <param name="Server"></param>
        /// <param name="ProjectName"></param>
        /// <param name="WorkItemId"></param>
        /// <param name="TransactionId"></param>
        /// <param name="Remark"></param>
        /// <returns></returns>
        public bool MigrateWorkitem(string Server, string ProjectName, int WorkItemId, int TransactionId, string Remark)
        {
            // Imports one work item from its backup file, named after the id (id 17 reads
            // wrkItem_17.xml), into ProjectName on Server as a single-item restore. tfServer is
            // passed as null.
            TeamFoundationServer tfServer = null;

            RestoreManager mgr = new RestoreManager(Server, Remark);
            return mgr.MigrateWorkItem(@"wrkItem_" + WorkItemId + ".xml", Server, ProjectName, TransactionId, null, Utility.TransactionType.RestoreItem, false, tfServer);
        }

        /// <summary>
        /// Migrate Work items
        /// </summary>
        /// <param name="SrcServer"></param>
        /// <param name="DestServer"></param>
        /// <param name="ProjectName"></param>
        /// <param name="TransactionId"></param>
        /// <param name="Remark"></param>
        /// <param name="BackupLocation"></param>
        /// <returns></returns>
        public bool Migrate_WorkItems(string SrcServer, string DestServer, string ProjectName, int TransactionId, string Remark, string BackupLocation)
        {
            // Imports all work items of the transaction from BackupLocation into ProjectName on
            // DestServer.
            RestoreManager mgr = new RestoreManager(SrcServer, Remark);

            return mgr.MigrateWorkItems(TransactionId, DestServer, ProjectName, BackupLocation);
        }

        #endregion

        #region WSS
        
        /// <summary>
        /// Migrate WSS
        /// </summary>
        /// <param name="SourceServer"></param>
        /// <param name="TargetServer"></param>
        /// <param name="WSSSiteUri"></param>
        /// <param name="TransactionID"></param>
        /// <param name="BackupLocation"></param>
        /// <returns></returns>
        public bool MigrateWSS(string SourceServer, string TargetServer, string WSSSiteUri, int TransactionID, string BackupLocation)
        {
            // Restores the project site at WSSSiteUri on TargetServer from the WssSite folder
            // under BackupLocation, so D:\B\42\ gives D:\B\42\WssSite. Any failure is logged and
            // returned as false.
            bool restoredWSS = false;
            string backupdirectoryPath = null;
            
            try
            {
                backupdirectoryPath = BackupLocation + "WssSite";
                var wssmgr = new WssSupport(TargetServer);
                wssmgr.RestoreSite(WSSSiteUri, backupdirectoryPath, true);

                restoredWSS = true;
            }
            catch (Exception e)
            {
                restoredWSS = false;
                Utility.LogToApplication(null, e);
            }
            return restoredWSS;
        }
        #endregion

        #region Build 

        /// <summary>
        /// Restore Build
        /// </summary>
        /// <param name="SourceServer"></param>
        /// <param name="TargetServer"></param>
        /// <param name="TFSDataTierName"></param>
        /// <param name="ProjectInfo"></param>
        /// <param name="TransactionID"></param>
        /// <param name="BackupLocation"></param>
        /// <returns></returns>
        public bool MigrateBuild(string SourceServer, string TargetServer, string TFSDataTierName, ProjectInfo ProjectInfo, int TransactionID, string BackupLocation)
        {
            // Restores build data on TargetServer using the new project's name and URI from the
            // ProjectInfo that project creation returned. Exceptions are swallowed and give false.
            bool restoredBuild = false;
            string backupdirectoryPath = null;

            try
            {
                
                // The build data is read from the Build subfolder, so BackupLocation must end with
                // a separator.
                backupdirectoryPath = BackupLocation + "Build\\" ;
                RestoreManager mgr = new RestoreManager(TargetServer);
                restoredBuild = mgr.RestoreBuildOnRemote(TargetServer, TFSDataTierName, ProjectInfo.Name, ProjectInfo.Uri, backupdirectoryPath);


            }
            catch (Exception e)
            {
                restoredBuild = false;
            }
            return restoredBuild;

            
        }

        #endregion

        #region ALL
        /// <summary>
        /// Restore Project
        /// </summary>
        /// <param name="SourceServer"></param>
        /// <param name="TargetServer"></param>
        /// <param name="ProjectName"></param>
        /// <param name="ProjectWSSSite"></param>
        /// <param name="TransactionId"></param>
        /// <param name="BackupLocation"></param>
        /// <param name="Remark"></param>
        /// <param name="IsCrossDomain"></param>
        /// <returns></returns>
        public bool MigrateProject(string SourceServer, string TargetServer, string ProjectName, string ProjectWSSSite, int TransactionId, string BackupLocation, string Remark, bool IsCrossDomain)
        {
            // Runs on the target server, called through MigrateProjectOnRemote, and rebuilds a
            // whole team project from a backup folder. The order is: create the project, then work
            // items, source, site, reports, cache flush, build and warehouse processing. Only
            // project creation and thrown exceptions decide the result; the later steps' return
            // values are not examined.
            bool restoredproject = false;
           
            try
            {
                //handle the backup location for cross-domain

                if(IsCrossDomain)
                {
                    // Cross-domain, the caller's path is replaced by this machine's
                    // _BKUP_DIR\Remote folder for the transaction. The trailing backslash matters,
                    // because later steps append WssSite, Build\ and Reports directly.
                    BackupLocation = Utility.GetBackupDirectory(TransactionId, _BKUP_DIR + "\\" + "Remote") + "\\";
                }
                
                //get the DTS instance name
                string TFSDataTierName = GetTFSDataTierName(TargetServer);
                
                
                //Create the project - Remote Server
                var MigrateMgr = new MigrateManager(TargetServer, SourceServer);
                // A null ProjectInfo means the team project was not created, so none of the later
                // steps run.
                ProjectInfo pinfo = MigrateMgr.CreateTeamProject(TargetServer, TFSDataTierName, ProjectName, TransactionId, BackupLocation);

                if (pinfo != null)
                {
                    //Restore Work Item
                    Migrate_WorkItems(SourceServer, TargetServer, ProjectName, TransactionId, null, BackupLocation);

                    //Restore Source
                    SourceCodeRestoreOnRemote(SourceServer,TargetServer, ProjectName, ProjectName, BackupLocation, TransactionId, null, null);

                   //Restore the MOSS
                    MigrateWSS(SourceServer, TargetServer, ProjectWSSSite, TransactionId, BackupLocation);

                    //Restore the reports
                    Restore_Reports(SourceServer, TargetServer, ProjectName, TransactionId, BackupLocation);

                    //flush the cache 
                    var mgr = new RestoreManager(TargetServer);
                    // A RestoreManager for the target performs the cache flush and, later, the
                    // warehouse processing; this class's own FlushCache is not used on this path.
                    mgr.FlushCache();


                    //Restore the build (completed at remote)
                    MigrateBuild(SourceServer, TargetServer, TFSDataTierName, pinfo, TransactionId, BackupLocation);

                    //Rebuild the warehouse (this will take more time, so the call is made sync over each other)
                    mgr.ProcressTfsWarehouse();
                    
                    // The completion notice goes through the error logger by wrapping the message
                    // in an Exception.
                    Utility.LogToApplication(null, new Exception("Project restore completed successfully."));
                    restoredproject = true;
                }
                else
                {
                    restoredproject = false;
                }
            }
            catch (Exception e)
            {
                Utility.LogToApplication(null, e);
                restoredproject = false;
            }
            return restoredproject;
        }

        /// <summary>
        /// Restore Project at remote side
        /// </summary>
        /// <param name="SourceServer"></param>
        /// <param name="TargetServer"></param>
        /// <param name="ProjectName"></param>
        /// <param name="ProjectWSSSite"></param>
        /// <param name="TransactionId"></param>
        /// <param name="BackupLocation"></param>
        /// <param name="Remark"></param>
        /// <returns></returns>
        public bool MigrateProjectOnRemote(string SourceServer, string TargetServer, string ProjectName, string ProjectWSSSite, int TransactionId, string BackupLocation, string Remark)
        {
            // Requester side of a project migration. Cross-domain, it stages this machine's backup
            // folder for the transaction on TargetServer, then has TargetServer's MigrateProject
            // rebuild the project with a 20-minute timeout. Any error gives false, and the static
            // credentials are cleared on every path.
            bool restoredproject = true;
            string backupdirectoryPath = null;
            IServiceProvider otherprovider = null;

            CROSS_DOMAIN = false;

            try
            {
                if (WorkFlowUtility.DestTFSICredential != null && WorkFlowUtility.DestTFSICredential.Domain != "")
                {
                    CROSS_DOMAIN = true;
                    backupdirectoryPath = Utility.GetBackupDirectory(TransactionId, _BKUP_DIR) + "\\";
                    // The four-argument copy deletes loose files in the target's staging folder
                    // first, and its result decides whether the remote call runs.
                    restoredproject = ImpersonateUserAndCopy(backupdirectoryPath, TargetServer, TransactionId, null);
                }
                else
                {
                    CROSS_DOMAIN = false;
                }

                if (restoredproject)
                {
                    otherprovider = CreateRemoteChannel(TargetServer, WorkFlowUtility.DestTFSICredential);

                    (otherprovider as IContextChannel).OperationTimeout = new TimeSpan(0, 20, 0);

                    // BackupLocation is sent unchanged; with CROSS_DOMAIN true, the target
                    // replaces it with its own _BKUP_DIR\Remote folder for the transaction.
                    restoredproject = otherprovider.MigrateProject(SourceServer, TargetServer, ProjectName, ProjectWSSSite, TransactionId, BackupLocation, Remark, CROSS_DOMAIN);
                    (otherprovider as IContextChannel).Close();

                    if (restoredproject)
                    {
                        Thread.Sleep(new TimeSpan(0, 1, 0));   //added to allow some time to complete queued tasks
                    }
                }
            }
            catch (Exception e)
            {
                restoredproject = false;
            }

            WorkFlowUtility.TFSICredential = null;
            WorkFlowUtility.SrcTFSICredential = null;
            WorkFlowUtility.DestTFSICredential = null;

            return restoredproject;
        }

        #endregion

        #endregion

        #region One Click Migrations

        /// <summary>
        /// OmeClick MIS Migration
        /// </summary>
        /// <param name="SrcServer"></param>
        /// <param name="TargetServer"></param>
        /// <param name="SrcProject"></param>
        /// <param name="TargetProject"></param>
        /// <param name="dtServerList"></param>
        /// <returns></returns>
        public bool OneClickMigrateReports(string SrcServer, string TargetServer, string SrcProject, string TargetProject, DataTable dtServerList)
        {
            // Each one-click migration builds a MigrateManager with the target first and the
            // source second, and passes the whole job to it.
            var MigrateMgr = new MigrateManager(TargetServer, SrcServer);
            return MigrateMgr.MigrateReports(SrcServer, TargetServer, SrcProject, TargetProject, dtServerList);
        }

        /// <summary>
        /// OneClick work item migration
        /// </summary>
        /// <param name="SrcServer"></param>
        /// <param name="TargetServer"></param>
        /// <param name="SrcProject"></param>
        /// <param name="TargetProject"></param>
        /// <returns></returns>
        public bool OneClickMigrateWorkItems(string SrcServer, string TargetServer, string SrcProject, string TargetProject)
        {
            var MigrateMgr = new MigrateManager(TargetServer, SrcServer);
            return MigrateMgr.MigrateWorkItems(SrcServer, TargetServer, SrcProject, TargetProject);
        }

        /// <summary>
        /// OneClick source code migration
        /// </summary>
        /// <param name="SrcServer"></param>
        /// <param name="TargetServer"></param>
        /// <param name="SrcProject"></param>
        /// <param name="TargetProject"></param>
        /// <param name="dtSolutionList"></param>
        /// <returns></returns>
        public bool OneClickMigrateSourceCode(string SrcServer, string TargetServer, string SrcProject, string TargetProject, DataTable dtSolutionList)
        {
            var MigrateMgr = new MigrateManager(TargetServer, SrcServer);
            return MigrateMgr.MigrateSourceCode(SrcServer, TargetServer, SrcProject, TargetProject, dtSolutionList);

        }

        /// <summary>
        /// OneClick solution migration
        /// </summary>
        /// <param name="SrcServer"></param>
        /// <param name="TargetServer"></param>
        /// <param name="SrcProject"></param>
        /// <param name="TargetProject"></param>
        /// <param name="SolutionName"></param>
        /// <param name="CheckinPath"></param>
        /// <param name="PhysicalPath"></param>
        /// <returns></returns>
        public bool OneClickMigrateSolution(string SrcServer, string TargetServer, string SrcProject, string TargetProject, string SolutionName, string CheckinPath, string PhysicalPath)
        {
            var MigrateMgr = new MigrateManager(TargetServer, SrcServer);
            return MigrateMgr.MigrateSolution(SrcServer, TargetServer, SrcProject, TargetProject, SolutionName, CheckinPath, PhysicalPath, -1, true);
        }

        /// <summary>
        /// OneClick Document library migration
        /// </summary>
        /// <param name="SrcServer"></param>
        /// <param name="TargetServer"></param>
        /// <param name="SrcProject"></param>
        /// <param name="TargetProject"></param>
        /// <param name="SrcDocumentLibraryName"></param>
        /// <param name="DstDocumentLibraryName"></param>
        /// <returns></returns>
        public bool OneClickMigrateDocument(string SrcServer, string TargetServer, string SrcProject, string TargetProject, string SrcDocumentLibraryName, string DstDocumentLibraryName)
       {
            var MigrateMgr = new MigrateManager(TargetServer, SrcServer);
            return MigrateMgr.MigrateDocument(SrcServer, TargetServer, SrcProject, TargetProject, SrcDocumentLibraryName, DstDocumentLibraryName, -1);
        }

        /// <summary>
        /// OneClick Project Migration
        /// </summary>
        /// <param name="SrcServer"></param>
        /// <param name="TargetServer"></param>
        /// <param name="ProjectName"></param>
        /// <returns></returns>
        public bool OneClickMigrateProject(string SrcServer, string TargetServer, string ProjectName)
        {
            var MigrateMgr = new MigrateManager(TargetServer, SrcServer);
            return MigrateMgr.MigrateProject(SrcServer, TargetServer, ProjectName);
        }

        #endregion

        #region Listing

        /// <summary>
        /// Get WIT Details
        /// </summary>
        /// <param name="Project"></param>
        /// <returns></returns>
        public DataTable ListWorkItems(TFSProjectInfo Project)
        {
            // Lists the available work items of Project on its own server; only Name and Server
            // are read from the project info.
            BackupManager mgr = new BackupManager(Project.Server);
            return mgr.GetAvailableWorkItems(Project.Name, Project.Server);
        }

        public DataTable ListProjects(TFSProjectInfo Project)
        {
            // Only Project.Server is used; the list covers the projects BackupManager finds on
            // that server.
            BackupManager mgr = new BackupManager(Project.Server);
            return mgr.GetAvailableProjects();
        }

        public DataTable ListProjectNodes(TFSProjectInfo Project)
        {
            BackupManager mgr = new BackupManager(Project.Server);
            return mgr.GetAvailableProjectNodes();
        }

        #endregion

        #region TFS Resource getters and setters

        /// <summary>
        /// Returns the common structure service of serverName's TFS application tier, defaulting to
        /// this machine. Without a cached TFSICredential, it authenticates through
        /// UICredentialsProvider, which can prompt the user. It then caches the resulting
        /// NetworkCredential in the static WorkFlowUtility.TFSICredential for later impersonation
        /// and remote calls.
        /// </summary>
        internal ICommonStructureService getCommonService(string serverName)
        {
            if (serverName == null)
            {
                serverName = Environment.MachineName;
            }
            // The application tier is addressed over HTTP on port 8080 of the named server.
            string tfsuri = "http://" + serverName + ":8080";
            ICommonStructureService css = null;
            try
            {
                if (WorkFlowUtility.TFSICredential == null)
                {
                    TeamFoundationServer tfs = new TeamFoundationServer(tfsuri, new UICredentialsProvider());
                    tfs.EnsureAuthenticated();
                    css = (ICommonStructureService)tfs.GetService(typeof(ICommonStructureService));
                    // If the credentials are not a NetworkCredential, the cast yields null and the
                    // next call authenticates again.
                    WorkFlowUtility.TFSICredential = tfs.Credentials as NetworkCredential;
                }
                else
                {
                    TeamFoundationServer tfs = new TeamFoundationServer(tfsuri, WorkFlowUtility.TFSICredential);
                    tfs.EnsureAuthenticated();
                    css = (ICommonStructureService)tfs.GetService(typeof(ICommonStructureService));
                }

                return css;
            }
            catch (Exception e)
            {
                // On failure, all three static credentials are cleared and null is returned, so
                // callers such as GetProjects fail on their first use of the service.
                Utility.LogToApplication(null, e);

                WorkFlowUtility.TFSICredential = null;
                WorkFlowUtility.SrcTFSICredential = null;
                WorkFlowUtility.DestTFSICredential = null;
                return css;
            }
        }

        /// <summary>
        /// Create Remote Channel
        /// </summary>
        /// <param name="TargetServer"></param>
        /// <param name="ServerCredential"></param>
        /// <returns></returns>
        public IServiceProvider CreateRemoteChannel(string TargetServer, NetworkCredential ServerCredential)
        {
            // Builds a client proxy for this same service contract on TargetServer from the named
            // endpoint in the client configuration, replacing localhost in its address with the
            // target name. A configured host of localhost therefore becomes DST. Callers cast the
            // proxy to IContextChannel to set a timeout and to close it.
            string channel = null;
            ChannelFactory<IServiceProvider> channelFactory = new ChannelFactory<IServiceProvider>("PelteMex.Agent.Provider");
            channel = channelFactory.Endpoint.Address.Uri.AbsoluteUri.Replace("localhost", TargetServer);
            // The endpoint identity is kept from configuration; only the URI changes.
            channelFactory.Endpoint.Address = new EndpointAddress(new Uri(channel), channelFactory.Endpoint.Address.Identity);

            // Explicit Windows credentials are used only when a credential with a domain is given;
            // otherwise the channel runs as the service's own identity.
            if (ServerCredential != null && ServerCredential.Domain != "")
            {
                channelFactory.Credentials.Windows.ClientCredential = new NetworkCredential(ServerCredential.UserName, ServerCredential.Password, ServerCredential.Domain);
            }

            return channelFactory.CreateChannel();
        }

        /// <summary>
        /// Impersonate User and Copy the given directory path to another directory path
        /// </summary>
        /// <param name="Src">Source Directory location</param>
        /// <param name="Dst">Destintion Directory Location</param>
        /// <param name="IsDelete">Is Source Directory to be deleted</param>
        /// <returns>true or false based on the transactionstatus</returns>
        public bool ImpersonateUserAndCopy(string Src, string Dst, bool IsDelete)
        {
            // Copies Src to Dst while impersonating WorkFlowUtility.TFSICredential, optionally
            // deleting Src afterwards. Any failure, including a null TFSICredential, is logged and
            // returns false.
            IntPtr tokenHandle = new System.IntPtr(0);
            IntPtr dupeTokenHandle = new System.IntPtr(0);
            tokenHandle = IntPtr.Zero;
            dupeTokenHandle = IntPtr.Zero;

            WindowsImpersonationContext impersonatedUser = null;

            try
            {
                //Call LogonUser to get the token
                LogonUser(WorkFlowUtility.TFSICredential.UserName, WorkFlowUtility.TFSICredential.Domain, WorkFlowUtility.TFSICredential.Password, 9, 0, ref tokenHandle);
                //Call DuplicateToken to duplicate the token import for impersonation
                bool retVal = DuplicateToken(tokenHandle, 2, ref dupeTokenHandle);

                // A failed duplication returns false before any impersonation starts.
                if (false == retVal)
                {
                    CloseHandle(tokenHandle);
                    return false;
                }
                // The token that is passed to the following constructor must
                // be a primary token in order to use it for impersonation.
                WindowsIdentity newId = new WindowsIdentity(dupeTokenHandle);

                // Start impersonating the user.
                impersonatedUser = newId.Impersonate();

                //File Copy begin here
                Utility.CopyDirectory(Src, Dst);

                // Deletion happens under the impersonated identity and removes the whole source
                // tree. The pull-style callers use it to clear the peer's Remote folder after
                // copying.
                if (IsDelete)
                {
                    Directory.Delete(Src, true);
                }
                return true;
            }
            catch (Exception e)
            {
                Utility.LogToApplication(null, e);
                return false;
            }
            finally
            {

                // Handles are released and impersonation is undone on every exit, including the
                // early false return.
                if (tokenHandle != System.IntPtr.Zero)
                {
                    CloseHandle(tokenHandle);
                }
                if (dupeTokenHandle != System.IntPtr.Zero)
                {
                    CloseHandle(dupeTokenHandle);
                }

                if (impersonatedUser != null)
                {
                    impersonatedUser.Undo();
                }
            }
        }

        /// <summary>
        /// Impersonate User
        /// </summary>
        /// <param name="Src">Source Directory Location</param>
        /// <param name="TargetServer">Destination Directory</param>
        /// <param name="TransactionID">TransactionID</param>
        /// <param name="FileName">Filename if to be appended</param>
        /// <returns>true if the copy succeeded, otherwise false</returns>
        public bool ImpersonateUserAndCopy(string Src, string TargetServer, int TransactionID, string FileName)
        {
            // Pushes Src into the staging folder for TransactionID on TargetServer's remote share
            // while impersonating TFSICredential. Loose files already in that folder are deleted
            // first, but subfolders are kept. A non-null FileName restricts the copy to that name.
            IntPtr tokenHandle = new System.IntPtr(0);
            IntPtr dupeTokenHandle = new System.IntPtr(0);
            tokenHandle = IntPtr.Zero;
            dupeTokenHandle = IntPtr.Zero;
            WindowsImpersonationContext impersonatedUser = null;

            try
            {
                //Call LogonUser to get the token
                LogonUser(WorkFlowUtility.TFSICredential.UserName, WorkFlowUtility.TFSICredential.Domain, WorkFlowUtility.TFSICredential.Password, 9, 0, ref tokenHandle);
                //Call DuplicateToken to duplicate the token import for impersonation
                bool retVal = DuplicateToken(tokenHandle, 2, ref dupeTokenHandle);

                if (false == retVal)
                {
                    CloseHandle(tokenHandle);
                    return false;
                }
                // The token that is passed to the following constructor must
                // be a primary token in order to use it for impersonation.
                WindowsIdentity newId = new WindowsIdentity(dupeTokenHandle);

                // Start impersonating the user.
                impersonatedUser = newId.Impersonate();

                //File Copy begin here
                string Dst = Utility.GetBackupDirectory(TransactionID, @"\\" + TargetServer + _RMT_BKUP_DIR + "Remote");

                // Dst is the transaction folder under the target's Remote share; if it does not
                // exist when GetFiles runs, GetFiles throws and the method returns false.
                DirectoryInfo di = new DirectoryInfo(Dst);

                FileInfo[] filelist = di.GetFiles();
                if (filelist != null)
                {
                    foreach (FileInfo file in filelist)
                    {
                        file.Delete();
                    }
                }

                if (FileName == null)
                {
                    Utility.CopyDirectory(Src, Dst);
                }
                else
                {
                    Utility.CopyDirectory(Src, Dst, FileName);
                }

                return true;
            }
            catch (Exception e)
            {
                Utility.LogToApplication(null, e);
                return false;
            }
            finally
            {
                if (tokenHandle != System.IntPtr.Zero)
                {
                    CloseHandle(tokenHandle);
                }
                if (dupeTokenHandle != System.IntPtr.Zero)
                {
                    CloseHandle(dupeTokenHandle);
                }
                if (impersonatedUser != null)
                {
                    impersonatedUser.Undo();
                }
            }

        }

        /// <summary>
        /// Get Latest Server Backup ID
        /// </summary>
        /// <param name="serverName"></param>
        /// <returns></returns>
        public int GetLatestServerBackupID(string serverName)
        {
            // Returns the latest server backup id that RestoreManager reports for serverName.
            var restMgr = new RestoreManager(serverName);
            return restMgr.GetLatestServerBackupID();
        }

        /// <summary>
        /// Get the TFS Project Structure
        /// </summary>
        /// <param name="serverName"></param>
        /// <returns></returns>
        public TFSProjectInfo[] GetProjects(string serverName)
        {
            // Lists every team project on serverName with its structure nodes, wrapped as
            // TFSProjectInfo objects, and appends them to the session's _projects list. It returns
            // the whole list, so repeated calls without a Clear return earlier results again.
            // GetProject clears the list before calling.
            ProjectInfo[] projects = null;

            try
            {
                ICommonStructureService css = getCommonService(serverName);
                NodeInfo[] nodes;
                projects = css.ListAllProjects();
                TFSProjectInfo projectDetail;
                PelteMex.TFS.Management.Data.ProjectStructure dataset;
                String TFSDataTierName;

                foreach (ProjectInfo project in projects)
                {
                    dataset = new PelteMex.TFS.Management.Data.ProjectStructure();
                    // The data tier name is resolved for each project, and for a remote server
                    // each resolution opens a service channel.
                    TFSDataTierName = GetTFSDataTierName(serverName);

                    projectDetail = new TFSProjectInfo(project, TFSDataTierName);

                    nodes = css.ListStructures(projectDetail.Location.ToString());
                    foreach (NodeInfo node in nodes)
                    {
                        // Each structure node becomes one NodeInfo row; the sixth value is passed
                        // as null.
                        dataset.NodeInfo.AddNodeInfoRow(node.Name, node.ParentUri, node.ProjectUri, node.Uri, node.Path, null, node.StructureType);
                    }
                    projectDetail.Structure = dataset;
                    _projects.Add(projectDetail);
                }
            }
            catch (Exception e)
            {
                // Errors are logged and then rethrown.
                Utility.LogToApplication(null, e);
                throw e;
            }
            return _projects.ToArray();
        }

        /// <summary>
        /// Log Applcation Error on Server
        /// </summary>
        /// <param name="source"></param>
        /// <param name="ex"></param>
        public void LogApplicationErrorOnServer(string source, Exception ex)
        {
            Utility.LogToApplication(source, ex);
        }

        /// <summary>
        /// Get the Project Details
        /// </summary>
        /// <param name="ProjectName"></param>
        /// <param name="ServerName"></param>
        /// <returns></returns>
        public TFSProjectInfo GetProject(string ProjectName, string ServerName)
        {
            // Because the list is cleared first, the condition below always holds and every lookup
            // reloads all projects from the server.
            _projects.Clear();  //added to 'not' to return the duplicates

            if (_projects == null || _projects.Count == 0)
            {
                GetProjects(ServerName);
            }

            foreach (TFSProjectInfo pInfo in _projects)
            {
                // Names compare case-insensitively through ToLower; the first match wins, and no
                // match returns null.
                if (pInfo.Name.ToLower() == ProjectName.ToLower())
                {
                    return pInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Get the work item blueprint structure
        /// </summary>
        /// <param name="ServerName"></param>
        /// <returns></returns>
        public ProjectInfo[] GetProjectNames(string ServerName)
        {
            // Returns the raw ProjectInfo list from the common structure service, without
            // structure nodes or data tier lookups.
            ProjectInfo[] projects = null;

            try {
                    ICommonStructureService css = getCommonService(ServerName);
                    projects = css.ListAllProjects();
            }
            catch(Exception e)
            {
                Utility.LogToApplication(null, e);
                throw e;
            }
            return projects;
        }

        /// <summary>
        /// Get the TFS Instance ID
        /// </summary>
        /// <returns></returns>
        public string GetTFSInstanceID()
        {
            // Returns a fixed string rather than a value read from the server.
            return "InstanceId";
        }

        /// <summary>
        /// Get the TFS Server name
        /// </summary>
        /// <returns></returns>
        public Uri GetTFSServer()
        {
            // Builds a TeamFoundationServer from this machine's name and returns the URI it
            // resolves to.
            string serverName = Environment.MachineName;
            TeamFoundationServer tfs_s = new TeamFoundationServer(serverName);

            return  tfs_s.Uri;
        }
        #endregion

        #region Extra Functionalities

        /// <summary>
        /// Get the backup history
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public DataTable GetBackupHistory(string server)
        {
            var backmgr = new BackupManager(server);
            return backmgr.GetBackupHistory();
        }

        /// <summary>
        /// Get the backup set content
        /// </summary>
        /// <param name="server"></param>
        /// <param name="transactionID"></param>
        /// <returns></returns>
        public DataSet GetBackupSetContent(string server, int transactionID)
        {
            // Returns BackupManager's details for the given backup transaction on server.
            var backmgr = new BackupManager(server);
            return backmgr.GetBackupSetDetails(transactionID);
         }

        /// <summary>
        /// Get the Registered Databases vai TFS integration database
        /// </summary>
        /// <param name="server"></param>
        /// <param name="TFSDataTier"></param>
        /// <returns></returns>
        public DataTable GetRegisteredDatabases(Uri server, String TFSDataTier)
        {
            // Produces the list of databases to back up for a server: the rows of the integration
            // database's database table, report server databases found on the data tier, and the
            // two SharePoint database names. Every added row carries the data tier as its server
            // name, and the table is named after the host.
            DataTable dt;

            if (WorkFlowUtility.TFSICredential == null)
            {
                TeamFoundationServer tfs = new TeamFoundationServer("http://" + server.Host + ":8080", new UICredentialsProvider());
                tfs.EnsureAuthenticated();
                WorkFlowUtility.TFSICredential = tfs.Credentials as NetworkCredential;
            }
            
            // The TFSDataTier argument is replaced by the resolved name, so the caller's value has
            // no effect.
            TFSDataTier = GetTFSDataTierName(server.Host); //added to get the dynamic ssis datatier node

            using (TfsIntegration dbconn = new TfsIntegration(Utility.GetConnectionString(TFSDataTier, "TfsIntegration")))
            {
                dt = dbconn.tbl_databaseCollection.GetAllAsDataTable();
                dt.TableName = server.Host;

                DataTable reportServerDB = GetReportServerDBNames(TFSDataTier);

                foreach (DataRow dr in reportServerDB.Rows)
                {
                    DataRow rtDr = dt.NewRow();
                    rtDr["dbName"] = dr["Name"].ToString();
                    rtDr["servername"] = TFSDataTier;
                    dt.Rows.Add(rtDr);
                    // AcceptChanges after each added row marks it Unchanged, so the returned table
                    // reports no pending changes.
                    dt.AcceptChanges();
                }

                String[] sharePointDBNames;

                // Only the host is upper-cased before comparing with MachineName, so a local host
                // is recognised when MachineName is itself upper-case. Otherwise, the names are
                // fetched from that server's service.
                if (server.Host.ToUpper() == Environment.MachineName)
                {
                    sharePointDBNames = GetSharePointDBNames();
                }
                else
                {
                    sharePointDBNames = GetRemoteSharePointDBNames(server.Host);
                }

                foreach (string shpoint in sharePointDBNames)
                {
                    DataRow rtDr = dt.NewRow();
                    rtDr["dbName"] = shpoint;
                    rtDr["servername"] = TFSDataTier;
                    dt.Rows.Add(rtDr);
                    dt.AcceptChanges();
                }
            }

            return dt;
        }

        /// <summary>
        /// Get the ReportServer Database Names
        /// </summary>
        /// <param name="TFSDataTier"></param>
        /// <returns></returns>
        public DataTable GetReportServerDBNames(String TFSDataTier)
        {
            // Lists databases on the data tier whose name contains ReportServer, such as
            // ReportServer and ReportServerTempDB, as a one-column Name table. Errors leave
            // whatever rows were read before the failure.
            SqlConnection objSQLConn = null;
            DataTable dtReportServerDBNames = null;
            try
            {


                dtReportServerDBNames = new DataTable();
                dtReportServerDBNames.TableName = "ReportServerTable";
                dtReportServerDBNames.Columns.Add(new DataColumn("Name", typeof(String)));

                DataRow dr = null;

                using (objSQLConn = new SqlConnection(Utility.GetConnectionString(TFSDataTier, "master")))
                {
                    objSQLConn.Open();
                    SqlCommand objSQLCmd = new SqlCommand("select name from sys.databases where name like '%ReportServer%'", objSQLConn);
                    SqlDataReader objReader = objSQLCmd.ExecuteReader();
                    while (objReader.Read())
                    {
                        dr = dtReportServerDBNames.NewRow();
                        dr["Name"] = objReader["name"].ToString();
                        dtReportServerDBNames.Rows.Add(dr);
                    }
                }
            }
            catch (Exception e)
            {

            }
            finally
            {
                if (objSQLConn.State == ConnectionState.Open)
                {
                    objSQLConn.Close();
                }
            }
            return dtReportServerDBNames;

        }

        /// <summary>
        /// Read the workitem from the .dat file
        /// </summary>
        /// <param name="_location"></param>
        /// <returns></returns>
        public DataTable ReadWrkItemDATFile(string _location)
        {
            // Reads an XML work item file into a DataSet and returns a one-row table built from
            // the first WIInfo row's ID, Title, Work Item Type and State. Columns missing from the
            // file stay DBNull. For example, ID 17, Title Login fails, Work Item Type Bug and
            // State Active give (17, Login fails, Bug, Active).
            DataTable dt=new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Title", typeof(string));
            dt.Columns.Add("Type", typeof(string));
            dt.Columns.Add("State", typeof(string));
            DataSet ds = new DataSet();
            ds.ReadXml(_location);
            DataRow dr= dt.NewRow();
            // A file without a WIInfo table throws here; an empty WIInfo table throws at the first
            // matched column.
            foreach (DataColumn dc in ds.Tables["WIInfo"].Columns )
            {
                switch (dc.ColumnName)
                {
                    case "ID":
                        // ID arrives as a string and is converted to the int column on assignment,
                        // so a non-numeric value throws.
                        dr["ID"] = ds.Tables["WIInfo"].Rows[0][dc.ColumnName].ToString();
                        break;
                    case "Title":
                        dr["Title"] = ds.Tables["WIInfo"].Rows[0][dc.ColumnName].ToString();
                        break;
                    case "Work Item Type":
                         dr["Type"] = ds.Tables["WIInfo"].Rows[0][dc.ColumnName].ToString();
                        break;
                    case "State":
                        dr["State"] = ds.Tables["WIInfo"].Rows[0][dc.ColumnName].ToString();
                        break;
                        
                }
            }
            
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>
        /// Delete a Team project
        /// </summary>
        /// <param name="ProjectName"></param>
        /// <param name="ServerName"></param>
        public void DeleteTeamProject(string ProjectName, string ServerName)
        {
            // Runs the command-line project deletion tool quietly, with /Server and the project
            // name each wrapped in double quotes. Quotes are stripped from both values so neither
            // can end its quoted argument early, and null becomes empty. For example, server SRV
            // and project My "Proj" give /q /Server:"SRV" "My Proj".
            Utility.DeleteProject("tfsdeleteproject.exe", string.Format("/q /Server:\"{0}\" \"{1}\"", (ServerName ?? "").Replace("\"", ""), (ProjectName ?? "").Replace("\"", "")));
        }

        /// <summary>
        /// Read the value of the given key from the config file
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string ReadSetting(string key)
        {
            // Reloads and parses the configuration file on every call, with no caching. It returns
            // the second attribute of the first add element whose key matches, or null when none
            // does.
            string value = null;
            XmlDocument doc = loadConfigDocument();
            XmlNode node = doc.SelectSingleNode("//appSettings");

            if (node == null)
            {
                throw new InvalidOperationException("appSettings section not found in config file.");
            }

            // The leading // searches the whole document, not just appSettings, so the first
            // matching add element anywhere in the file wins. Attributes[1] assumes the key
            // attribute is written before value.
            XmlElement elem = (XmlElement)node.SelectSingleNode(string.Format("//add[@key='{0}']", key));
            if (elem != null)
            {
                value = elem.Attributes[1].Value;
            }

            return value;
        }

        /// <summary>
        /// Load the config file
        /// </summary>
        /// <returns></returns>
        private XmlDocument loadConfigDocument()
        {
            // Loads ConfigFile with XmlResolver set to null, so no external DTDs or entities are
            // fetched. Only a missing file is wrapped in a new Exception; other load errors
            // propagate unchanged.
            XmlDocument doc = null;
            try
            {
                doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(ConfigFile);
                return doc;
            }
            catch (FileNotFoundException e)
            {
                throw new Exception("No configuration file found.", e);
            }
        }

        private void RebuildTFSWarehouse(string _destServer)
        {

            // Gathers the warehouse and team build database locations and two service account
            // names from the target's integration database, formats them into a command line, and
            // passes it to Utility.RebuildWarehouse.
            tbl_databaseRow destwh_server = null;
            tbl_databaseRow destwh_team_databaseRow = null;
            string wssAccount;
            string RSAccount;

            string TFSDataTierName = GetTFSDataTierName(_destServer);
            using (var dbconn = new TfsIntegration(Utility.GetConnectionString(TFSDataTierName, "TfsIntegration")))
            {
                tbl_databaseCollection dbrow = dbconn.tbl_databaseCollection;

                //These values will be changed depends on the naming values in the integration database
                destwh_server = dbrow.GetByPrimaryKey(2, "BISDW DB");
                destwh_team_databaseRow = dbrow.GetByPrimaryKey(1, "TeamBuild DB");

                tbl_registration_extended_attributesCollection regExtAttr = dbconn.tbl_registration_extended_attributesCollection;

                wssAccount = regExtAttr.GetRow("name='TfsServiceAccount'").Value;
                RSAccount = regExtAttr.GetRow("name='RsDataSourceAccount'").Value;
            }

            string sCommand = @"-o -s {0} -d {1} -c  warehouseschema.xml -ra {2} -a {3} -mturl {4} edt {5} -rebuild";


            // Placeholders {0} to {5} take the warehouse server, its database, the report data
            // source account, the service account, an HTTP address on port 8080 of the warehouse
            // server and the team build database.
            string sArgs = string.Format(sCommand, destwh_server.Servername, destwh_server.Dbname, RSAccount, wssAccount, "http://" + destwh_server.Servername + ":8080", destwh_team_databaseRow.Dbname);

            Utility.RebuildWarehouse(sArgs);
        }

        /// <summary>
        /// Flush Cache
        /// </summary>
        internal void FlushCache()
        {
            // Calls StampWorkitemCache on this machine's work item tracking ClientService web
            // service with the process's default credentials; failures are logged and not
            // rethrown.
            PelteMex.TFS.Management.TFSWorkItemTrackingClientService.ClientService flushSer = new PelteMex.TFS.Management.TFSWorkItemTrackingClientService.ClientService();
            flushSer.UseDefaultCredentials = true;
            flushSer.Url = "http://" + Environment.MachineName + ":8080/WorkItemTracking/v1.0/ClientService.asmx";
            try
            {
                flushSer.StampWorkitemCache();
            }
            catch (Exception e)
            {
                Utility.LogToApplication(null, e);
            }
        }

        /// <summary>
        /// Get Data File Structure
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public DataTable GetDtStructure(String TableName)
        {
            // Two-column shape shared by the ProjectInfo and FileNames tables of
            // GetDocumentsRemote. ProjID links a library row to its project row, and ProjFileName
            // holds the project or library name.
            DataTable dt = new DataTable(TableName);
            DataColumn col = new DataColumn("ProjID", typeof(Int32));
            DataColumn col1 = new DataColumn("ProjFileName", typeof(String));
            dt.Columns.Add(col);
            dt.Columns.Add(col1);
            return dt;
        }

        /// <summary>
        /// Get Project Backup Information from the Structure
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public DataTable GetProjectBackupInfoDataStructure(String TableName)
        {
            // These column names and types are the contract with BackupRemoteProject, which reads
            // the same names back from the peer's DataSet; the table takes the project's name.
            DataTable dt = new DataTable(TableName);
            DataColumn col1 = new DataColumn("ProjectInfo", typeof(Boolean));
            DataColumn col2 = new DataColumn("WorkIteminfo", typeof(Boolean));
            DataColumn col3 = new DataColumn("SourceCodeInfo", typeof(Boolean));
            DataColumn col4 = new DataColumn("WSSInfo", typeof(Boolean));
            DataColumn col5 = new DataColumn("ProjectReportInfo", typeof(Boolean));
            DataColumn col6 = new DataColumn("ProjectDocumentInfo", typeof(Boolean));
            DataColumn col7 = new DataColumn("BuildInfo", typeof(Boolean));
            DataColumn col8 = new DataColumn("TransactionId", typeof(Int32));
            dt.Columns.Add(col1);
            dt.Columns.Add(col2);
            dt.Columns.Add(col3);
            dt.Columns.Add(col4);
            dt.Columns.Add(col5);
            dt.Columns.Add(col6);
            dt.Columns.Add(col7);
            dt.Columns.Add(col8);
            return dt;
        }

        /// <summary>
        /// Verify Destination Path
        /// </summary>
        /// <param name="Server"></param>
        /// <param name="Path"></param>
        /// <returns></returns>
        public bool VerifyDestinationLocation(string Server, string Path)
        {
            // Reports whether any version control working folder mapping on Server's data tier has
            // a local path matching Path. The match uses SQL LIKE, so % and _ in Path act as
            // wildcards, and true means at least one mapping matched. A null Path is sent as
            // DBNull and matches nothing.
            bool allowd;
            SqlConnection sCon = new SqlConnection();
            
            var TFSDataTierName = GetTFSDataTierName(Server);

            sCon.ConnectionString = string.Format(DFLT_CONN_STR, TFSDataTierName, "TfsVersionControl");
            // A newly created connection starts closed, so Open always runs.
            if (sCon.State != ConnectionState.Open)
            {
                sCon.Open();
            }

            SqlCommand cmd = sCon.CreateCommand();
            cmd.CommandText = "select ServerItem from tbl_workingfolder where LocalItem like @LocalItem";
            cmd.Parameters.AddWithValue("@LocalItem", (object)Path ?? DBNull.Value);

            SqlDataReader dr = cmd.ExecuteReader();

            allowd = dr.HasRows;

            return allowd;

        }

        /// <summary>
        /// Get TFS datatier Name
        /// </summary>
        /// <param name="ServerName"></param>
        /// <returns></returns>
        public string GetTFSDataTierName(string ServerName)
        {
            // This machine answers from its own ServerName setting; any other server is asked over
            // a channel, and its service answers from its own configuration. Only the name is
            // upper-cased, so local detection relies on MachineName being upper-case, and a null
            // ServerName throws.
            if (ServerName.ToUpper() == Environment.MachineName)
            {
                return ReadSetting("ServerName");
            }

            // Without a cached credential, the user can be prompted; the result is cached
            // statically for the channel and for later calls.
            if (WorkFlowUtility.TFSICredential == null)
            {
                TeamFoundationServer tfs = new TeamFoundationServer("http://" + ServerName + ":8080", new UICredentialsProvider());
                tfs.EnsureAuthenticated();
                WorkFlowUtility.TFSICredential = tfs.Credentials as NetworkCredential;
            }

            IServiceProvider otherprovider = null;

            otherprovider = CreateRemoteChannel(ServerName, WorkFlowUtility.TFSICredential);

            (otherprovider as IContextChannel).OperationTimeout = new TimeSpan(0, 10, 0);
            string DataTierName = otherprovider.GetTFSDataTierInstanceName(ServerName);
            (otherprovider as IContextChannel).Close();

            return DataTierName;
        }

        /// <summary>
        /// Gets the TFS Datatier instancename
        /// </summary>
        /// <param name="ServerName"></param>
        /// <returns></returns>
        public string GetTFSDataTierInstanceName(string ServerName)
        {
            // The argument is ignored; the answer is always this machine's ServerName setting.
            return ReadSetting("ServerName");
        }

        /// <summary>
        /// Check project in to remote source
        /// </summary>
        /// <param name="Server"></param>
        /// <param name="Project"></param>
        /// <param name="SolutionName"></param>
        /// <param name="PhysicalPath"></param>
        /// <param name="WrkSpace"></param>
        /// <returns></returns>
        public bool CheckinProjectInRemote(string Server, string Project, string SolutionName, string PhysicalPath, string WrkSpace)
        {
            // Adds everything under PhysicalPath to version control on Server and checks it in.
            // The server path is $ followed by a backslash, Project, a backslash and SolutionName.
            // It uses the authenticated user's workspace named WrkSpace, creating one when none
            // exists. Any exception returns false.
            bool success = false;

            try
            {
                TeamFoundationServer tfs = null; ;

                tfs = new TeamFoundationServer("http://" + Server + ":8080");
                tfs.EnsureAuthenticated();

                VersionControlServer vcs = (VersionControlServer)tfs.GetService(typeof(VersionControlServer));

                Workspace wrkSVcs = null;

                // The third argument limits the query to workspaces on the computer named Server.
                Workspace[] wrkSpaces = vcs.QueryWorkspaces(WrkSpace, vcs.AuthenticatedUser, Server);

                if (wrkSpaces.Length == 0)
                {
                    wrkSVcs = vcs.CreateWorkspace(WrkSpace);
                }
                else
                {
                    foreach (Workspace workspace in wrkSpaces)
                    {
                        // Only the stored name is upper-cased, so WrkSpace must be given in upper
                        // case to match. With no match, wrkSVcs stays null and CreateMapping
                        // throws into the outer catch, giving false.
                        if ((workspace.Name).ToUpper() == WrkSpace)
                        {
                            wrkSVcs = workspace;
                            break;
                        }
                    }
                }

                WorkingFolder workingFolder = new WorkingFolder("$\\" + Project + "\\" + SolutionName, PhysicalPath, WorkingFolderType.Map, RecursionType.Full);
                wrkSVcs.CreateMapping(workingFolder);

                wrkSVcs.PendAdd(PhysicalPath, true);

                PendingChange[] Pending = wrkSVcs.GetPendingChanges();

                // Check-in errors are swallowed, so success becomes true once the mapping and
                // pending adds succeed, whether or not the check-in did.
                try
                {
                    wrkSVcs.CheckIn(Pending, "");
                }
                catch (Exception)
                { }
                success = true;
            }
            catch (Exception)
            { }
            return success;
        }

        /// <summary>
        /// Get the Share point database names
        /// </summary>
        /// <returns></returns>
        public string[] GetSharePointDBNames()
        {
                // Returns the configuration and content database names from this machine's
                // WSSConfigDB and WSSContentDB settings; a missing setting leaves its slot null.
                string[] DBList = new string[2];
                
                DBList[0] = ReadSetting("WSSConfigDB");
                DBList[1] = ReadSetting("WSSContentDB");

                return DBList; 
        }

        /// <summary>
        /// Get the SharePoint database names from the specified server
        /// </summary>
        /// <param name="Server"></param>
        /// <returns></returns>
        private string[] GetRemoteSharePointDBNames(string Server)
        {
            // Asks Server's service for the same two names from its own configuration, over a
            // channel that uses TFSICredential with a 5-minute timeout.
            IServiceProvider otherprovider = null;

            otherprovider = CreateRemoteChannel(Server, WorkFlowUtility.TFSICredential);

            (otherprovider as IContextChannel).OperationTimeout = new TimeSpan(0, 5, 0);

            string[] DBList = otherprovider.GetSharePointDBNames();
            (otherprovider as IContextChannel).Close();
            return DBList;
        }

        #endregion
    }
}
