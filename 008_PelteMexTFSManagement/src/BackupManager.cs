/*
 * Backs up a Team Foundation Server installation and its team projects into per-transaction
 * folders under a configured backup root, and reads back the history and contents of earlier
 * backup sets from the TFSManagement database. Both constructors load folders, key file settings,
 * the data tier name and the command timeout from configuration through ServiceProvider, and fix
 * the destination server. BackupServer writes ServerBackupInfo.xml and then runs a BackupDatabase
 * stored procedure for each listed database. BackupProject chains project, work item, WSS and
 * solution backups, each gated by the one before, then adds reports, documents and builds. The
 * instance fields sp, BKUP_DIR, reportserverDBName and _projectBackupStructure carry state between
 * calls, and the TFS credentials live in static properties of
 * PelteMex.Application.WorkFlow.Utility, which BackupSolution clears.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Xml;
using System.Runtime.InteropServices;
using PelteMex.Application.WorkFlow;
using PelteMex.TFS.Management;

using Microsoft.SharePoint;

using Microsoft.TeamFoundation.Server; using ProjectInfo = Microsoft.TeamFoundation.Server.ProjectInfo;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using PelteMex.Data.WorkItemDB;
using PelteMex.Data.ManagementDB;
using PelteMex.Data.IntegrationDB;


namespace PelteMex.TFS.Management
{
	/// <summary>
	/// Summary description for BackupManager.
	/// </summary>
	internal class BackupManager
	{
		#region Interop
		/// <summary>
		/// Win32 logon and token declarations; because SetLastError is set, the error code after a
		/// false return can be read through Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("advapi32.dll", SetLastError=true)]
		public static extern bool LogonUser(string pszUsername,string pszDomain,string pszPassword,
			int dwLogonType,int dwLogonProvider,ref IntPtr phToken);
		/// <summary>
		/// Releases a handle, such as a token obtained from LogonUser or DuplicateToken.
		/// </summary>
		[DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public extern static bool CloseHandle(IntPtr handle);
		/// <summary>
		/// Copies an existing token at the given impersonation level into DuplicateTokenHandle.
		/// </summary>
		[DllImport("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
		public extern static bool DuplicateToken(IntPtr ExistingTokenHandle,int SECURITY_IMPERSONATION_LEVEL,ref IntPtr DuplicateTokenHandle);
		#endregion

		#region Constants
		/// <summary>
		/// Composite format where {0} is the SQL Server name and {1} the database; the Windows
		/// identity of the process authenticates. GetProjectReportName and BackupServerInfo fill
		/// {0} with TFS_DATATIER_NAME.
		/// </summary>
		private const string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security=SSPI";
		/// <summary>
		/// Same layout as DFLT_CONN_STR but with a SQL login, where {2} is the user id and {3} the
		/// password.
		/// </summary>
		private const string DFLT_RMTCONN_STR = "Server={0};Database={1};uid={2};pwd={3}";
		#endregion

		#region Var
		/// <summary>
		/// SqlCommand timeout in seconds for each BackupDatabase call; the default of 100 is always
		/// replaced by the TimeOut setting in the constructors.
		/// </summary>
		private int _TIMEOUT = 100;
		/// <summary>
		/// Root folder for backup sets, passed with a transaction id to Utility.GetBackupDirectory.
		/// RemoteBackupDir and BackupWorkItem overwrite it, and the new value holds for every later
		/// call on this instance.
		/// </summary>
		private string BKUP_DIR;
		/// <summary>
		/// Share-relative folder appended directly to \\&lt;server&gt;, so it needs a leading
		/// backslash: destination SRV2 with \Backups gives \\SRV2\Backups.
		/// </summary>
		private string RMT_BKUP_DIR;
		/// <summary>
		/// File name written inside the backup folder and, with RS_PASS, handed to
		/// Utility.BackupRSKey for the reporting services key backup.
		/// </summary>
		private string RS_FILE;
		private string RS_PASS;
		/// <summary>
		/// SQL Server that hosts the TFS databases; used for most connections here and, in
		/// BackupServer, to derive the instance name.
		/// </summary>
		private string TFS_DATATIER_NAME;
		private string BKUP_HISTORY_FILE;
		/// <summary>
		/// Server whose backups are handled; never null after construction, because a null argument
		/// becomes the local machine name.
		/// </summary>
		private string _destServer;
		private string _remark;
		private string _projectDetails;
		private string _wrkItemDetails;
		/// <summary>
		/// Result flags of BackupProject. The same object is reused across calls, so a flag set by
		/// an earlier call stays set until a later stage overwrites it.
		/// </summary>
		private PelteMex.TFS.Management.Utility.ProjectBackupInfo _projectBackupStructure = new PelteMex.TFS.Management.Utility.ProjectBackupInfo();
		private string _backupsetName;
    /// <summary>
    /// Holds the last project list read by BackupServerInfo.
    /// </summary>
    private Microsoft.TeamFoundation.Server.ProjectInfo[] allProjects;
    /// <summary>
    /// Report server database name found by BackupProject or by the four-argument BackupReport; the
    /// latter resets it to null after its backup.
    /// </summary>
    private string reportserverDBName;
    /// <summary>
    /// Shared ServiceProvider assigned by several methods. BackupWorkItems reads it without
    /// assigning it, so a method such as BackupProject or GetAvailableWorkItems must have set it
    /// first. The constructors use a local variable of the same name and leave this field null.
    /// </summary>
    private ServiceProvider sp;
		#endregion

		#region Constructors
		/// <summary>
		/// Loads every setting from configuration. Any failure, including the ';' check below, is
		/// rethrown as an ApplicationException whose message appends the original message after a
		/// new line.
		/// </summary>
		public BackupManager(string destServer)
		{
			try
			{
				ServiceProvider sp = new ServiceProvider();
				BKUP_DIR = sp.ReadSetting("BackupFolder");
				RMT_BKUP_DIR = sp.ReadSetting("RemoteBackupFolder");
				RS_FILE = sp.ReadSetting("RSKeyFile");
				RS_PASS = sp.ReadSetting("RSKeyPass");
				TFS_DATATIER_NAME = sp.ReadSetting("ServerName");
				BKUP_HISTORY_FILE = sp.ReadSetting("BackupHistoryFile");
				// Convert.ToInt32 throws for a non-numeric TimeOut value such as "abc", and that
				// exception ends in the catch below.
				_TIMEOUT = Convert.ToInt32(sp.ReadSetting("TimeOut").ToString());

				if(destServer == null)
					_destServer = Environment.MachineName;
				else //test if a DestServer is a Machine name or a connection string
				{
					// A ';' marks a connection string such as "Server=X;Database=Y". Only a bare
					// server name is accepted, because connection strings are built per database
					// by Utility.GetConnectionString.
					if (destServer.Contains(";"))
					{
						throw new System.ApplicationException("Server name is only supported.  Connection strings are now built dynamically");
					}
					else
						_destServer = destServer;
				}
				
			}
			catch(Exception e)
			{
				throw new System.ApplicationException("Configuration for Backup Manager is not properly setup." + Environment.NewLine + e.Message);
			}
		}

		/// <summary>
		/// Applies the same configuration and destination rules as the one-argument constructor and
		/// also keeps the descriptive values for the backup set.
		/// </summary>
		public BackupManager(string destServer, string Remark, string ProjectDetails, string WorkItemDetails, string BackupsetName)
		{
			try
			{
				ServiceProvider sp = new ServiceProvider();
				BKUP_DIR = sp.ReadSetting("BackupFolder");
				RMT_BKUP_DIR = sp.ReadSetting("RemoteBackupFolder");
				RS_FILE = sp.ReadSetting("RSKeyFile");
				RS_PASS = sp.ReadSetting("RSKeyPass");
				TFS_DATATIER_NAME = sp.ReadSetting("ServerName");
				BKUP_HISTORY_FILE = sp.ReadSetting("BackupHistoryFile");
				_TIMEOUT = Convert.ToInt32(sp.ReadSetting("TimeOut").ToString());

				if(destServer == null)
					_destServer = Environment.MachineName;
				else //test if a DestServer is a Machine name or a connection string
				{
					if (destServer.Contains(";"))
					{
						throw new System.ApplicationException("Server name is only supported.  Connection strings are now built dynamically");
					}
					else
						_destServer = destServer;
				}

				_remark = Remark;            
				_projectDetails = ProjectDetails;
                _wrkItemDetails = WorkItemDetails;
                _backupsetName = BackupsetName;
			}
			catch(Exception e)
			{
				throw new System.ApplicationException("Configuration for Backup Manager is not properly setup." + Environment.NewLine + e.Message);
			}
		}
		#endregion

		#region Methods
		//reads the TF management Database for Backup Information
		public DataTable GetBackupHistory()
		{
			// Reads the TFSManagement database on TFS_DATATIER_NAME, filtered to the listed
			// transaction types for _destServer.
			using (TFSDB db = new TFSDB(Utility.GetConnectionString(TFS_DATATIER_NAME, "TFSManagement")))
			{
				// Any single quote in the server name is doubled so the filter stays one string
				// literal: Dev's becomes 'Dev''s'. Rows come back in ascending ID order.
				return db.TransactionsCollection.GetAsDataTable("TypeID IN (1,2,3,10,11,12,17) AND Server = '" + _destServer.Replace("'", "''") + "' ", "ID ASC");
			}
		}

		/// <summary>
		/// Returns the backup details of all the 
		/// Projects,WorkItems,Source Code,Report and Document
		/// transaction
		/// </summary>
		/// <param name="transactionID"></param>
		/// <returns></returns>
		public DataSet GetBackupSetDetails(int transactionID)
		{
			DataTable WorkItemDetails;
			DataTable ProjectDetails;
            DataTable db;
			DataTable DatabaseInfo;
            // Assigns the shared sp field, which later calls such as BackupWorkItems reuse. The
            // data tier is looked up for _destServer rather than taken from configuration.
            sp = new ServiceProvider();
            string DataTierName = sp.GetTFSDataTierName(_destServer);
            using (TFSDB tmdb = new TFSDB(Utility.GetConnectionString(DataTierName, "TFSManagement")))
			{
                //Projects auto generated
                ProjectDetails = tmdb.ProjectsCollection.GetAsDataTable(string.Format("TransactionID={0}", transactionID), null);
                // Each table gets a fixed name, so callers can index the returned DataSet by
                // "Projects", "Nodes", "Work Items" and "DatabaseInfo".
                ProjectDetails.TableName = "Projects";
                
                //Nodes
                WorkItemDetails = tmdb.NodesCollection.GetAsDataTable(string.Format("TransactionID={0}", transactionID), null);
                WorkItemDetails.TableName = "Nodes";
                
                //WorkItems
                db = tmdb.WorkItemCollection.GetAsDataTable(string.Format("TransactionID={0}", transactionID), null);
                db.TableName = "Work Items";
                
                //Databases
                DatabaseInfo = tmdb.DatabasesCollection.GetAsDataTable(string.Format("TranasactionID={0}", transactionID), null);
                DatabaseInfo.TableName = "DatabaseInfo";
			}
			
			// The tables are filled while the connection is open and are attached to the DataSet
			// after it has been disposed.
			DataSet SetInfo = new DataSet("SetInfo");
            SetInfo.Tables.Add(ProjectDetails);
            SetInfo.Tables.Add(WorkItemDetails);
            SetInfo.Tables.Add(db);
            SetInfo.Tables.Add(DatabaseInfo);
            return SetInfo;
		}

		//Database Backup Method uses SQL backup command to back up the databases on the specified server
		//Back up location MUST be accessible from the SQL Package 
		public bool BackupServer(string SourceServer, DataTable databaseInfo, int transactionId, bool IsCrossDomain)
        {
            bool success = false;
            string tfsBkupDir = null;

            try
            {
                // Returns false without doing anything when transactionId is zero or negative.
                // Otherwise the method either returns true or logs and rethrows.
                if (transactionId > 0)
                {
                    //Determine which directory to back up the TFS files to...
                    if (!IsCrossDomain)
                        if (_destServer.ToUpper() == SourceServer.ToUpper())
                        {
                            // The names are compared case-insensitively, so _destServer "tfs01"
                            // and SourceServer "TFS01" write straight under BKUP_DIR. A different
                            // server, or any cross-domain backup, goes under BKUP_DIR\Remote.
                            tfsBkupDir = Utility.GetBackupDirectory(transactionId, BKUP_DIR);
                        }
                        else
                        {
                            tfsBkupDir = Utility.GetBackupDirectory(transactionId, BKUP_DIR + @"\Remote");
                        }
                    else
                        tfsBkupDir = Utility.GetBackupDirectory(transactionId, BKUP_DIR + @"\Remote");

                    //In order to back up the backup history we need the reportserver database
                    //reportserver database name is : reportserver
                    string reportserverDBName = databaseInfo.Select("dbname like 'reportserver%' and dbname not like '%tempdb' ")[0]["dbname"].ToString();

                    // The report server name comes from the first databaseInfo row whose dbname
                    // starts with reportserver and does not end in tempdb. Because
                    // DataTable.Select compares case-insensitively here, ReportServer matches and
                    // ReportServerTempDB is excluded. An empty match throws on [0], and that
                    // exception is logged and rethrown. ServerBackupInfo.xml is written before any
                    // database is backed up.
                    BackupServerInfo(_destServer, tfsBkupDir, transactionId, reportserverDBName);
					
                    // Connects to master on the data tier, where the BackupDatabase stored
                    // procedure is called.
                    using (SqlConnection con = new SqlConnection(Utility.GetConnectionString(TFS_DATATIER_NAME, "master")))
					{
						con.Open();
                        
                        // One command object serves every database; only the two parameter values
                        // change per row, and each call must finish within _TIMEOUT seconds.
                        SqlCommand Commander = new SqlCommand("BackupDatabase", con);
                        Commander.CommandTimeout = _TIMEOUT;
                        Commander.CommandType = CommandType.StoredProcedure;
                        Commander.Parameters.Add(new SqlParameter("@database", SqlDbType.VarChar));
                        Commander.Parameters.Add(new SqlParameter("@backupDir", SqlDbType.VarChar));

                        // Every row in databaseInfo is backed up into the same tfsBkupDir. The
                        // first failing call stops the loop and goes to the catch.
                        foreach (DataRow dr in databaseInfo.Rows)
                        {
                            Commander.Parameters["@database"].Value = dr["dbname"];
                            Commander.Parameters["@backupDir"].Value = tfsBkupDir;
                            Commander.ExecuteNonQuery();
                        }


					}

                    //Find the instance name the TFS data tier is running...
                    string instanceName = null;
                    
                    // Instance name for the key backup. A default instance gives "", and a name
                    // such as MYPC\SQLTFS on machine MYPC gives SQLTFS. A name without this
                    // machine's prefix passes through unchanged.
                    if (TFS_DATATIER_NAME == Environment.MachineName)
                        instanceName = "";
                    else
                        instanceName = TFS_DATATIER_NAME.Replace(Environment.MachineName + "\\", "");
                        
                    //backup encryption key
                    Utility.BackupRSKey(tfsBkupDir + "\\" + RS_FILE, RS_PASS, instanceName);
                    // success is set only after the key backup has also returned.
                    success = true;

				} //end if transactionId > 0
			}
			catch(Exception e)
			{
				// The error is written to the application log before being rethrown to the caller.
				Utility.LogToApplication(null,e);
				throw e;
			}

			return success;
		}
		
		/// <summary>
		/// Backs Up a complete Team Build Project
		/// </summary>
		/// <param name="ProjectName">Team Project Name</param>
		/// <returns></returns>
		public Utility.ProjectBackupInfo BackupProject(PelteMex.TFS.Management.TFSProjectInfo ProjectInfo, string HostServer, int transactionId, bool IsCrossDomain)
		{
			try
			{
                // Sets the shared sp field before BackupWorkItems, which depends on it. The data
                // tier for the project's own server is resolved here for the solution lookup.
                sp = new ServiceProvider();
                string DataTierName = sp.GetTFSDataTierName(ProjectInfo.Server);
                //Backing  PROJECT Info
                _projectBackupStructure.ProjectInfo = BackupProject(ProjectInfo, transactionId);
               	// Each stage runs only if the one before it succeeded: project, then work items,
               	// then WSS, then source code. A false result records the transaction id and
               	// returns early, leaving later flags as they were. Stored queries and work item
               	// templates are exported between the work item and WSS stages. Their results gate
               	// nothing, but a template export exception reaches the catch.
               	if (_projectBackupStructure.ProjectInfo)
				{
                    //Backing up WorkItems
                    _projectBackupStructure.WorkIteminfo = BackupWorkItems(ProjectInfo, transactionId);
                    
                    //Backing up WorkItem Stored Queries
                    BackupProjectStoredQueries(ProjectInfo.Name, transactionId);
                    
                    //Backing up WorkItems Template
                    this.WorkItemTemplateExport(ProjectInfo.Name, transactionId, ProjectInfo.Server);
                    
                    //Backing up Project SourceInfo
                    if (_projectBackupStructure.WorkIteminfo)
					{
                            //Backing up WSS
                            _projectBackupStructure.WSSInfo = this.BackupWSS(ProjectInfo, transactionId);
                            
                            //backing up SourceCode
                            if (_projectBackupStructure.WSSInfo)
							{
                                //Backing up Solutions 
                                DataTable solutions = GetSolutionNames(ProjectInfo.Server, ProjectInfo.Name, DataTierName);
                                // A project with no solutions counts as a successful source code
                                // backup.
                                if(solutions.Rows.Count==0)
                                {
                                    _projectBackupStructure.SourceCodeInfo = true;
                                }
                                else
                                {
                                    // Solutions are backed up in row order. The first one that
                                    // returns false ends the whole project backup, so reports,
                                    // documents and builds are skipped.
                                    for (int i = 0; i < solutions.Rows.Count; i++)
                                    {
                                        _projectBackupStructure.SourceCodeInfo = BackupSolution(ProjectInfo.Server, ProjectInfo.Name, solutions.Rows[i]["SolutionName"].ToString(), solutions.Rows[i]["CheckinPath"].ToString(), solutions.Rows[i]["PhysicalPath"].ToString(), transactionId);

                                        if (!_projectBackupStructure.SourceCodeInfo)
                                        {
                                            _projectBackupStructure.TransactionId = transactionId;
                                            return _projectBackupStructure;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                _projectBackupStructure.TransactionId = transactionId;
                                return _projectBackupStructure;
                            }

					}
                    else
                    {
                        _projectBackupStructure.TransactionId = transactionId;
                        return _projectBackupStructure;
                    }
				}
                else
                {
				    _projectBackupStructure.TransactionId = transactionId;
					return _projectBackupStructure;
                }
                
                // Reached only when every gating stage succeeded. The report server database is
                // found by name pattern on TFS_DATATIER_NAME; with no match, the [0] index throws
                // into the catch.
                DataTable dbinfo = sp.GetReportServerDBNames(TFS_DATATIER_NAME);
                reportserverDBName = dbinfo.Select("name like 'reportserver%' and name not like '%tempdb' ")[0]["name"].ToString();

                // Report, document and build results are recorded, but none of them stops the
                // others.
                _projectBackupStructure.ProjectReportInfo = BackupReport(ProjectInfo.Name, transactionId, reportserverDBName);
                _projectBackupStructure.ProjectDocumentInfo = BackupDocument(ProjectInfo, transactionId);
                _projectBackupStructure.BuildInfo = BackupBuild(ProjectInfo, transactionId);
			    _projectBackupStructure.TransactionId = transactionId; 

                // Completion is logged through the same logger as errors, wrapped in an Exception
                // object.
                Utility.LogToApplication(null, new Exception("Project backup completed successfully."));

			}
			catch(Exception e)
			{
                Utility.LogToApplication(null, e);
				// The transaction id is stored only for a positive id. The structure stays on this
				// instance while the exception goes to the caller.
				if(transactionId>0)
				{
					_projectBackupStructure.TransactionId = transactionId;
				}
		        throw e;
			}
    			
			return _projectBackupStructure;
		}

		/// <summary>
		/// Unlike most methods here, a failure is logged and turned into a false return instead of
		/// being rethrown.
		/// </summary>
		public bool BackupBuild(PelteMex.TFS.Management.TFSProjectInfo ProjectInfo, int TransactionId)
		{
			bool success = false;

			try
			{
				PelteMex.Application.WorkFlow.Build build = new PelteMex.Application.WorkFlow.Build(TFS_DATATIER_NAME, ProjectInfo.Name, ProjectInfo.Location.ToString(), Utility.GetBackupDirectory(TransactionId, BKUP_DIR, PelteMex.TFS.Management.Utility.FolderType.Build), true);				
				build.Backup();
				success = true;
			}
			catch(Exception ex)
			{
                Utility.LogToApplication(null, ex);
			}

			return success;
		}


		/// <summary>
		/// Has no try block, so any exception from constructing or running the Project propagates,
		/// and true is the only value it can return.
		/// </summary>
		public bool BackupProject(PelteMex.TFS.Management.TFSProjectInfo ProjectInfo, int TransactionId)
		{
            bool success = false;

            // Writes into the Project folder of the transaction, using TFS_DATATIER_NAME as the
            // data tier together with the project's name and location.
            PelteMex.Application.WorkFlow.Project project = new PelteMex.Application.WorkFlow.Project(Utility.GetBackupDirectory(TransactionId, BKUP_DIR, PelteMex.TFS.Management.Utility.FolderType.Project), true, TFS_DATATIER_NAME, ProjectInfo.Name, ProjectInfo.Location);

			project.Backup();
			success = true;

			return success;
		}

		
		/// <summary>
		/// Backs up all work items associated to a project	
		/// </summary>
		/// <param name="ProjectName">TeamProject Name</param>
		/// <param name="TransactionId">TransactionId</param>
		/// <returns>Success of operation</returns>
		public bool BackupWorkItems(PelteMex.TFS.Management.TFSProjectInfo ProjectInfo, int TransactionId)
		{
			bool success = false;
            // The TreeNodes reader is built outside the try, so a failure here is not logged by
            // this method.
            string DataTierName = sp.GetTFSDataTierName(ProjectInfo.Server);
            TreeNodes treeNodes = new TreeNodes(Utility.GetConnectionString(DataTierName, "TfsWorkItemTracking"));
			try
			{
                // Each ancestor node row returned for the project is backed up through BackupNode,
                // with its ID parsed from text. The first failure is logged and rethrown, and
                // nodes already written stay in place.
                DataTable nodeInfo = treeNodes.GetNodeAncestorsByName(DataTierName, ProjectInfo.Name);
                foreach (DataRow dr in nodeInfo.Rows)
                    BackupNode(Convert.ToInt32(dr["ID"].ToString()), TransactionId, ProjectInfo.Name);
				success = true;
			}
			catch(Exception e)
			{
                Utility.LogToApplication(null, e);
				throw e;
			}

			return success;
		}

        /// <summary>
	    /// Backs up a StoredQueries used for a team project
	    /// </summary>
	    /// <param name="ProjectName">The name of the team project.</param>
		/// <param name="TransactionId">The TransactionId of the Backup Manager. </param>
		/// <returns>Success of operation</returns>
        public bool BackupProjectStoredQueries(string Project, int TransactionId)
        {
            bool success = false;

            try
            {
                // Always targets the TFS on this machine at port 8080 with the shared
                // TFSICredential, whatever server the project came from.
                TeamFoundationServer thisTFS = new TeamFoundationServer(@"http://" + Environment.MachineName + ":8080", PelteMex.Application.WorkFlow.Utility.TFSICredential);
                thisTFS.EnsureAuthenticated();
                WorkItemStore tfsWorkItemStore;
                tfsWorkItemStore = thisTFS.GetService(typeof(WorkItemStore)) as WorkItemStore;
                WorkItemTypeCollection WITList = tfsWorkItemStore.Projects[Project].WorkItemTypes;
                // Indexing Projects by name throws when the project is absent, which ends in the
                // outer catch with a false return.
                StoredQueryCollection queries = tfsWorkItemStore.Projects[Project].StoredQueries;
                // StoredQueries.xml lands in the WorkItem folder of the transaction, beside the
                // node backups.
                string bkupLocation = Utility.GetBackupDirectory(TransactionId, this.BKUP_DIR, PelteMex.TFS.Management.Utility.FolderType.WorkItem);
                DataTable queryTable = new DataTable("StoredQueries");
                DataRow dr = null;
                queryTable.Columns.Add("QueryName", typeof(string));
                queryTable.Columns.Add("QueryText", typeof(string));
                queryTable.Columns.Add("Description", typeof(string));

                dr = queryTable.NewRow();

                foreach (StoredQuery q in queries)
                {
                    dr = queryTable.NewRow();

                    // A query whose fields cannot be copied is left out, and the remaining queries
                    // are still written.
                    try
                    {
                        dr["QueryName"] = q.Name;
                        dr["QueryText"] = q.QueryText;
                        dr["Description"] = q.Description;
                        queryTable.Rows.Add(dr);
                    }
                    catch (Exception e)
                    {
                    }
                }
                DataSet thisSet = new DataSet();
                thisSet.Tables.Add(queryTable);
                // WriteSchema embeds the table schema, so the file can be read back into a
                // DataTable with the same three string columns.
                thisSet.WriteXml(bkupLocation + "\\StoredQueries.xml", System.Data.XmlWriteMode.WriteSchema);
                success = true;
            }
            catch (Exception e)
            {
            }


            // Any failure while connecting, reading or writing yields false, and nothing is
            // logged.
            return success;
        }

		/// <summary>
		/// Exports a WIT to a Xml File
		/// </summary>		
		/// <returns></returns>
		public void WorkItemTemplateExport(string ProjectName, int transactionId, string TfsServer)
		{
			// No try block here, so an authentication or lookup failure propagates to
			// BackupProject's catch.
			TeamFoundationServer thisTFS = new TeamFoundationServer(@"http://" + TfsServer + ":8080", PelteMex.Application.WorkFlow.Utility.TFSICredential);
			thisTFS.EnsureAuthenticated();

			WorkItemStore tfsWorkItemStore;

			tfsWorkItemStore = thisTFS.GetService(typeof(WorkItemStore)) as WorkItemStore;
			Microsoft.TeamFoundation.WorkItemTracking.Client.Project customerProject = tfsWorkItemStore.Projects[ProjectName];

			// witexport.exe runs once per work item type of the project. For type Bug on server
			// TFS01 in project Alpha, the arguments are /t TFS01 /p Alpha /n "Bug" /f
			// "<WorkItemTypes folder>\Bug.xml".
			foreach (WorkItemType wit in customerProject.WorkItemTypes)
			{
				string processName = "witexport.exe";
				string processArgument = " /t {0} /p {1} /n \"{2}\" /f \"{3}\" ";

				Utility.RebuildWorkItemTemplate(processName, string.Format(processArgument, TfsServer, ProjectName, wit.Name, Utility.GetBackupDirectory(transactionId, BKUP_DIR, PelteMex.TFS.Management.Utility.FolderType.WorkItemTypes) + @"\" + wit.Name + ".xml"));
			}
			
			// After all types are exported, glexport writes the server's global lists to
			// GlobalList.xml in the same folder.
			PelteMex.TFS.Management.Utility.GlobalListTemplateExport("glexport", string.Format("/t {0} /f \"{1}\"",TfsServer, Utility.GetBackupDirectory(transactionId, BKUP_DIR, PelteMex.TFS.Management.Utility.FolderType.WorkItemTypes) + @"\GlobalList.xml"));
		}

		/// <summary>
		/// Backs up the report associated to a team project
		/// Target server is the destination server name
		/// </summary>
		/// <param name="ProjectName">The name of the team project.</param>
		/// <param name="TransactionId">The TransactionId of the Backup Manager. </param>
		/// <param name="TargetServer">Destination Server</param>
		/// <returns>Success of operation</returns>
		public bool BackupReport(string ProjectName, int TransactionId, string TargetServer, bool IsCrossDomain)
		{
			string backupDir = null;
			bool success = false;

			try
			{
				// Chooses the folder three ways. If this machine is the destination, BKUP_DIR is
				// used. Another destination in the same domain uses its share, \\<dest> +
				// RMT_BKUP_DIR. A cross-domain destination uses BKUP_DIR\Remote. Server names
				// compare case-insensitively.
				if(this._destServer.ToUpper()==Environment.MachineName.ToUpper())
					backupDir = Utility.GetBackupDirectory(TransactionId, BKUP_DIR,PelteMex.TFS.Management.Utility.FolderType.Report);
				else
					if(!IsCrossDomain)
				{
					string rmtBkupDir = @"\\"+ _destServer + RMT_BKUP_DIR;
					backupDir = Utility.GetBackupDirectory(TransactionId, rmtBkupDir,PelteMex.TFS.Management.Utility.FolderType.Report);
				}
					else
					backupDir = Utility.GetBackupDirectory (TransactionId,BKUP_DIR+@"\Remote",PelteMex.TFS.Management.Utility.FolderType.Report);


                // Replaces the shared sp and finds the report server database with the same name
                // pattern as BackupServer. No match throws on [0], and the exception is logged and
                // rethrown.
                sp = new ServiceProvider();
                DataTable dbinfo = sp.GetReportServerDBNames(TFS_DATATIER_NAME);
                reportserverDBName = dbinfo.Select("name like 'reportserver%' and name not like '%tempdb' ")[0]["name"].ToString();
                PelteMex.Application.WorkFlow.Report projectReport = new PelteMex.Application.WorkFlow.Report(ProjectName, backupDir, TFS_DATATIER_NAME, reportserverDBName);				
				
				success = projectReport.Backup();
                // The field is cleared so a later call does not reuse this lookup.
                reportserverDBName = null;
			}
			catch(Exception e)
			{
				Utility.LogToApplication(null, e);
                throw e;
			}

			return success;
		}

        public bool BackupReport(string ProjectName, int TransactionId, string ReportDBName)
        {
            // Always writes under the local BKUP_DIR, takes the database name from the caller, and
            // has no try block of its own.
            string backupDir = Utility.GetBackupDirectory(TransactionId, BKUP_DIR, Utility.FolderType.Report);

            PelteMex.Application.WorkFlow.Report projectReport = new PelteMex.Application.WorkFlow.Report(ProjectName, backupDir, TFS_DATATIER_NAME, ReportDBName);

            return projectReport.Backup();
        }

		/// <summary>
		/// Write-only, and a null value is ignored. Despite its name, it replaces BKUP_DIR, so
		/// every later backup on this instance writes there.
		/// </summary>
		public string RemoteBackupDir
		{
			set
			{
				if(value != null)
				{
					BKUP_DIR = value;
				}
			}
		}

        public void BackupServerInfo(string ServerName, string BackupLocation, int Transacationid, string ReportDBName)
        {
            // Any failure, including authentication, ends this method without an exception or a
            // log entry.
            TeamFoundationServer tfs = null;
            try
            {

                // The file is created once per backup folder with an empty root element named
                // after the server; later calls append to it.
                if (!File.Exists(BackupLocation + @"\ServerBackupInfo.xml"))
                {
                    XmlTextWriter dataFile = new XmlTextWriter(BackupLocation + @"\ServerBackupInfo.xml", null);
                    dataFile.Formatting = Formatting.Indented;
                    dataFile.WriteStartDocument(true);
                    dataFile.WriteStartElement(ServerName);
                    dataFile.WriteEndElement();
                    dataFile.Flush();
                    dataFile.Close();
                }
                // Without a stored credential, the user is prompted through UICredentialsProvider.
                // The resulting credential is cached in the shared static property for later TFS
                // connections in this class.
                if (PelteMex.Application.WorkFlow.Utility.TFSICredential == null)
                {
                    tfs = new TeamFoundationServer("http://" + ServerName + ":8080", new Microsoft.TeamFoundation.Client.UICredentialsProvider());
                    tfs.EnsureAuthenticated();
                    PelteMex.Application.WorkFlow.Utility.TFSICredential = (System.Net.NetworkCredential)tfs.Credentials;
                }
                else
                {
                    tfs = new TeamFoundationServer("http://" + ServerName + ":8080", PelteMex.Application.WorkFlow.Utility.TFSICredential);
                    tfs.EnsureAuthenticated();
                }
                ICommonStructureService css = (ICommonStructureService)tfs.GetService(typeof(ICommonStructureService));
                // Each project gets its own read, modify and rewrite of ServerBackupInfo.xml. A
                // failure for one project skips it and keeps the entries already written for
                // earlier projects.
                allProjects = css.ListAllProjects();
                foreach (ProjectInfo project in allProjects)
                {

                    FileStream fsWrite = null; SqlConnection con = null;
                    try
                    {
                        // FileMode.Open relies on the file created above.
                        fsWrite = new FileStream(BackupLocation + @"\ServerBackupInfo.xml", FileMode.Open);
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.Load(fsWrite);
                        XmlNodeList serverNodes = xmlDoc.GetElementsByTagName(ServerName);
                        // XmlConvert.EncodeLocalName makes project names legal as element names:
                        // "My Project" becomes "My_x0020_Project".
                        XmlElement xelem = xmlDoc.CreateElement(XmlConvert.EncodeLocalName(project.Name));


                        // Work items and report names are fetched before the WSS query, and either
                        // one throwing skips this project entirely.
                        DataTable workItems = this.GetAvailableWorkItems(project.Name, ServerName);

                        DataTable ReportNames = this.GetProjectReportName(ServerName, project.Name, ReportDBName);
                        con = new SqlConnection();
                        con.ConnectionString = string.Format(DFLT_CONN_STR, TFS_DATATIER_NAME, "WSS_Content");
                        con.Open();
                        SqlCommand cmd = con.CreateCommand();
                        // Matches webs whose Fullurl ends with the project name. The parameter
                        // keeps the name out of the SQL text, and a null name becomes an empty
                        // string, which matches every web.
                        cmd.CommandText = "Select * from webs where Fullurl like '%' + @projectName";
                        cmd.Parameters.AddWithValue("@projectName", project.Name ?? string.Empty);
                        SqlDataReader dReader = cmd.ExecuteReader();

                        foreach (DataRow dr in workItems.Rows)
                        {
                            // Each entry reads "ID: Title", for example "42: Login fails", with
                            // XML special characters escaped before it is concatenated into
                            // InnerXml.
                            xelem.InnerXml += "<WorkItem>" + System.Security.SecurityElement.Escape(dr["ID"].ToString() + ": " + dr["Title"].ToString()) + "</WorkItem>";
                        }
                        foreach (DataRow dr in ReportNames.Rows)
                        {
                            xelem.InnerXml += "<Report>" + dr["Name"].ToString() + "</Report>";
                        }
                        try
                        {
                            while (dReader.Read())
                            {
                                xelem.InnerXml += "<WssSite>http://" + ServerName + "/" + dReader["Fullurl"].ToString() + "</WssSite>";
                            }
                        }
                        catch (Exception)
                        {
                        }
                        con.Close();
                        // The new element goes under the first element named after the server,
                        // which is the root created above.
                        serverNodes[0].AppendChild(xelem);
                        // The read stream is closed first because the XmlTextWriter below
                        // recreates the same path, and it could not open the file while the
                        // FileStream still held it.
                        fsWrite.Close();
                        XmlTextWriter newFormat = new XmlTextWriter(BackupLocation + @"\ServerBackupInfo.xml", null);
                        newFormat.Formatting = Formatting.Indented;
                        // WriteContentTo writes the whole document with indentation, replacing the
                        // previous file.
                        xmlDoc.WriteContentTo(newFormat);
                        newFormat.Close();
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Closing again in finally covers paths where the try failed before its
                        // own Close calls; calling Close on an already closed stream has no
                        // effect.
                        if (fsWrite != null)
                            fsWrite.Close();

                        if (con != null && con.State == ConnectionState.Open)
                        {
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }
        }
        /// <summary>
        /// Returns a table named ProjectReport that always has a Name column, filled from the
        /// report server database DBName on TFS_DATATIER_NAME.
        /// </summary>
        private DataTable GetProjectReportName(string ServerName, string ProjectName, string DBName)
        {
            SqlConnection conn = new SqlConnection();
            DataTable reportNames = new DataTable();
            try
            {
                reportNames.TableName = "ProjectReport";
                reportNames.Columns.Add(new DataColumn("Name", typeof(string)));

                DataRow dr = null;
                conn.ConnectionString = string.Format(DFLT_CONN_STR, TFS_DATATIER_NAME, DBName);
                if (conn.State != ConnectionState.Open)
                    conn.Open();


                SqlCommand cmd = conn.CreateCommand();
                // The pattern is '%' + project + '/%', so for project Alpha a catalog item at
                // /Alpha/Bugs matches.
                cmd.CommandText = "Select Name From Catalog where Path Like '%' + @projectName + '/%'";
                cmd.Parameters.AddWithValue("@projectName", ProjectName ?? string.Empty);

                SqlDataReader dReader = cmd.ExecuteReader();
                while (dReader.Read())
                {
                    dr = reportNames.NewRow();
                    dr["Name"] = dReader["Name"].ToString();
                    reportNames.Rows.Add(dr);
                }
            }
            catch (Exception e)
            {
                // The error text is captured but not passed on, so the caller gets whatever rows
                // were read before the failure, possibly none.
                string msg = e.Message;
            }
            finally
            {
                // Runs on every path, including when Open failed.
                conn.Close();
            }

            return reportNames;
        }

		/// <summary>
		/// Backsup WSS Project
		/// </summary>
		/// <param name="ProjectInfo"></param>
		/// <param name="TransactionId"></param>
		/// <returns></returns>
		public bool BackupDocument(TFSProjectInfo ProjectInfo, int TransactionId)
		{
			// Backs up the documents of the project's WSS site into the Documents folder under
			// BKUP_DIR; exceptions from WssSupport propagate.
			WssSupport wss = new WssSupport();
			string backupDir = Utility.GetBackupDirectory(TransactionId, BKUP_DIR, PelteMex.TFS.Management.Utility.FolderType.Documents);
			return wss.BackupDocuments(ProjectInfo.WSS.ToString(), backupDir);
		}

		/// <summary>
		/// Backs up the Documents and associated Document Library associated to a project
		/// </summary>
		/// <param name="SiteUri">WSS Site Address</param>
		/// <param name="DocumentLibrary">Document Library by default is "Documents"</param>
		/// <param name="TransactionId">TransactionId</param>
		/// <returns>Success of operation</returns>
		public bool BackupDocuments(string TargetServer, string SiteUri, string DocumentLibrary, int TransactionId, bool IsCrossDomain)
		{
			bool success = false;
			string backupDir = null;
			
			try
			{
                // Uses the same three-way folder choice as the four-argument BackupReport, here
                // for the Documents folder.
                if (this._destServer.ToUpper() == Environment.MachineName.ToUpper())
					backupDir = Utility.GetBackupDirectory(TransactionId, BKUP_DIR,PelteMex.TFS.Management.Utility.FolderType.Documents);
				else
					if(!IsCrossDomain)
				{
					string rmtBkupDir = @"\\"+ _destServer + RMT_BKUP_DIR;
					backupDir = Utility.GetBackupDirectory(TransactionId, rmtBkupDir,PelteMex.TFS.Management.Utility.FolderType.Documents);
				}
					else
					backupDir = Utility.GetBackupDirectory (TransactionId,BKUP_DIR+@"\Remote",PelteMex.TFS.Management.Utility.FolderType.Documents);

                WssSupport wssSupport = new WssSupport();

				// A null library name backs up the site's documents as a whole; otherwise only the
				// named library is backed up.
				if (DocumentLibrary == null)
                    success = wssSupport.BackupDocuments(SiteUri, backupDir);				
				else
                    success = wssSupport.BackupDocumentLib(SiteUri, DocumentLibrary, backupDir);
			}
			catch(Exception e)
			{
                Utility.LogToApplication(null, e);
				throw e;
			}
			
			return success;
		}

		/// <summary>
		/// Backs up a Solution Associated with a Project
		/// </summary>
		/// <param name="Server">Name of Source Code Server that a URL for the TFS server</param>
		/// <param name="SolutionName">Solution Name</param>
		/// <param name="LocalDirectory">Local Directory of SourceCode</param>
		/// <param name="TransactionId">TransactionId</param>
		/// <returns>Success of operation</returns>
		public bool BackupSolution(string server, string ProjectName, string SolutionName, string CheckinPath, string PhysicalPath, int TransactionId)
		{
			bool success = false;
			string serverWorkspaceName = null;
			
			try
			{
				// Source copies go under the Source folder of the transaction, in one subfolder
				// per solution name.
				string destination = Utility.GetBackupDirectory(TransactionId, BKUP_DIR,PelteMex.TFS.Management.Utility.FolderType.Source);
                               
                // A server other than this machine is reached through its administrative share.
                if(server.ToUpper()!=System.Environment.MachineName)
                {
                    // Maps a local path on the server to its drive share: server BUILD1 with
                    // D:\Src\App gives \\BUILD1\D$\Src\App. PhysicalPath therefore needs a drive
                    // letter and a colon.
                    string path = @"\\" + server + @"\" + PhysicalPath.Substring(0, 1) + "$" + PhysicalPath.Substring(PhysicalPath.IndexOf(":") + 1);
                    sp = new ServiceProvider();
                    // Fetches the latest source into PhysicalPath on the remote server with the
                    // source credential, and returns the workspace name later recorded in
                    // SourceCodeInfo.xml.
                    serverWorkspaceName = sp.GetLatestSourceCodeOnRemote(server, PhysicalPath, PelteMex.Application.WorkFlow.Utility.SrcTFSICredential);
                    // With a stored credential that has a domain, the copy runs under
                    // impersonation; otherwise it runs with the process identity.
                    if(PelteMex.Application.WorkFlow.Utility.TFSICredential!=null && PelteMex.Application.WorkFlow.Utility.TFSICredential.Domain!="")
                        sp.ImpersonateUserAndCopy(path, destination + "\\" + SolutionName, false);
                    else
                        Utility.CopyDirectory(path, destination + "\\" + SolutionName);
                }
                else
                {
                    // In the local case, uses the workspace that maps PhysicalPath.
                    TeamFoundationServer sourceControlServer = new TeamFoundationServer(server);
                    VersionControlServer sourceVersionControl = (VersionControlServer)sourceControlServer.GetService(typeof(VersionControlServer));
                    Workspace mysourceWorkspace = sourceVersionControl.GetWorkspace(PhysicalPath);
                    // Pending changes are recorded first, so that only the edits added below are
                    // undone afterwards.
                    PendingChange[] pendingBefore = mysourceWorkspace.GetPendingChanges();

                    // Pends an edit on every item under PhysicalPath, which TFS does by making the
                    // local files writable.
                    mysourceWorkspace.PendEdit(PhysicalPath, RecursionType.Full);


                    //Copies directory to destination
                    Utility.CopyDirectory(PhysicalPath, destination + "\\" + SolutionName);
                    // Undoes each pending change whose server item was not pending before, so
                    // edits the user already had stay in place.
                    foreach (PendingChange change in mysourceWorkspace.GetPendingChanges())
                        if (!Array.Exists(pendingBefore, delegate(PendingChange before) { return before.ServerItem == change.ServerItem; }))
                            mysourceWorkspace.Undo(change.LocalItem, RecursionType.None);
                    serverWorkspaceName = mysourceWorkspace.Name;
                }
            
                //removes the unecessary folders of bin and obj, that are created after the copy         
                DirectoryInfo[] directoriesToDelete = new DirectoryInfo(destination + "\\" + SolutionName).GetDirectories("bin", System.IO.SearchOption.AllDirectories);
                // Both searches cover all subfolders of the copy. Element [0] of each result is
                // deleted recursively, and a failed delete is ignored.
                DirectoryInfo[] directoriesToDelete2 = new DirectoryInfo(destination + "\\" + SolutionName).GetDirectories("obj", System.IO.SearchOption.AllDirectories);

                if (directoriesToDelete.Length > 0)
                {
                    try
                    {
                        directoriesToDelete[0].Delete(true);
                    }
                    catch (Exception)
                    {
                    }
                }

                if (directoriesToDelete2.Length > 0)
                {
                    try
                    {
                        directoriesToDelete2[0].Delete(true);
                    }
                    catch (Exception)
                    {
                    }
                }
                
                DirectoryInfo filesToDelete = new DirectoryInfo(destination + "\\" + SolutionName);
                // Source control binding files (*.vssscc, *.vspscc) are removed from the copy one
                // by one; a file that cannot be deleted is skipped.
                FileInfo[] files = filesToDelete.GetFiles("*.vssscc", System.IO.SearchOption.AllDirectories);

                for (int i = 0; i < files.Length; i++)
                {
                    try
                    {
                        files[i].Delete();
                    }
                    catch (Exception)
                    {
                    }
                }

                files = filesToDelete.GetFiles("*.vspscc", System.IO.SearchOption.AllDirectories);

                for (int i = 0; i < files.Length; i++)
                {
                    try
                    {
                        files[i].Delete();
                    }
                    catch (Exception)
                    {
                    }
                }

                //Check if the solution is in a deep nested directory and if so makes a unique name for the solution
                string directoryWithoutProject = CheckinPath.Replace(@"$\" + ProjectName + @"\", "").Replace(SolutionName, "").Replace("\\", "_");
                // Take CheckinPath $\Alpha\Apps\Web\ with solution Web. Removing $\Alpha\ and Web
                // leaves Apps plus two backslashes, which becomes Apps__ and then Apps_ here.
                // fileName Web_Apps_ then loses its trailing _ and becomes Web_Apps. A solution at
                // the project root, $\Alpha\, ends as just Web.
                if (directoryWithoutProject.EndsWith("_"))
                    directoryWithoutProject = directoryWithoutProject.Remove(directoryWithoutProject.Length - 1);
                string fileName = String.Format("{0}_{1}", SolutionName, directoryWithoutProject);
                if (fileName.EndsWith("_"))
                    fileName = fileName.Remove(fileName.Length - 1);
                //Creates a sourcecodeinfo.xml if it dosent exist in the current directory

                if (!File.Exists(BKUP_DIR + @"\" + TransactionId + @"\SourceCode\SourceCodeInfo.xml"))
                {
                    // Created once per transaction, with a root element named after the lowercased
                    // server. This path is built from BKUP_DIR directly rather than from
                    // destination.
                    XmlTextWriter dataFile = new XmlTextWriter(BKUP_DIR + @"\" + TransactionId + @"\SourceCode\SourceCodeInfo.xml", null);
                    dataFile.Formatting = Formatting.Indented;
                    dataFile.WriteStartDocument(true);
                    dataFile.WriteStartElement(server.ToLower());
                    dataFile.WriteEndElement();
                    dataFile.Flush();
                    dataFile.Close();
                }

                FileStream fsWrite;
                // Follows the same read, append and rewrite cycle as ServerBackupInfo.xml: the
                // read stream is closed before the writer recreates the file.
                fsWrite = new FileStream(BKUP_DIR + @"\" + TransactionId + @"\SourceCode\SourceCodeInfo.xml", FileMode.Open);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(fsWrite);
                XmlNodeList serverNodes = xmlDoc.GetElementsByTagName(server.ToLower());
                XmlElement xelem = xmlDoc.CreateElement(SolutionName);
                xelem.InnerXml = xelem.InnerXml + "<FileName>" + fileName + "</FileName>";
                xelem.InnerXml = xelem.InnerXml + "<CheckinPath>" + CheckinPath + "</CheckinPath>";
                xelem.InnerXml = xelem.InnerXml + "<PhysicalPath>" + PhysicalPath + "</PhysicalPath>";
                xelem.InnerXml = xelem.InnerXml + "<WorkSpace>" + serverWorkspaceName + "</WorkSpace>";
                // Appends under the first element named after the lowercased server.
                serverNodes[0].AppendChild(xelem);
                fsWrite.Close();
                XmlTextWriter newFormat = new XmlTextWriter(BKUP_DIR + @"\" + TransactionId + @"\SourceCode\SourceCodeInfo.xml", null);
                newFormat.Formatting = Formatting.Indented;
                xmlDoc.WriteContentTo(newFormat);
                newFormat.Close();

                success = true;
			}
			catch(Exception e)
			{
                // On failure, the backup set record and its directory on this machine are deleted
                // before the exception is rethrown, so one failed solution discards the whole
                // transaction.
                Utility.LogToApplication(null, e);
                //since we are removing the instance of the backup session)
                Utility.DeleteBackupSet(TransactionId);
                Utility.DeleteBackupSetDirectory(TransactionId, Environment.MachineName);

                throw e;
			}
			finally
			{

                // Runs on every path and clears all three shared credentials. The next TFS
                // connection in this process, including the next solution in BackupProject's loop,
                // therefore sees null credentials, and BackupServerInfo would prompt again.
                PelteMex.Application.WorkFlow.Utility.TFSICredential = null;
                PelteMex.Application.WorkFlow.Utility.SrcTFSICredential = null;
                PelteMex.Application.WorkFlow.Utility.DestTFSICredential = null;
			}

            return success;
		}


		/// <summary>
		/// Wss Backup helper method for Backup Manager gui. Wraps around the
		/// backupWss Method by registeering a transaction and then backing up
		/// in this method.
		/// </summary>
		/// <param name="ProjectInfo"></param>
		/// <returns></returns>
		public bool BackupWSS(TFSProjectInfo ProjectInfo)
		{
			// Inserts a new transaction row into TFSManagement on _destServer with status 0 and
			// the current local time. The ID read from that row after Insert is passed to the
			// two-argument overload.
			int transactionId = -1;
            using (TFSDB tfs = new TFSDB(Utility.GetConnectionString(_destServer, "TFSManagement")))
            {
                TransactionsRow newTrans = new TransactionsRow();
                newTrans.DateCreated = System.DateTime.Now;
                newTrans.Status = 0;
                newTrans.Name = String.Format("Backup of Source for project {0}", ProjectInfo.Location.ToString());
                newTrans.TypeID = 3;
                tfs.TransactionsCollection.Insert(newTrans);
                transactionId = newTrans.ID;
            }
            return BackupWSS(ProjectInfo, transactionId);
		}


		/// <summary>
		/// WSS Backup that takes a transaction and project info and backs up to the specifed directory by the Project Info.
		/// </summary>
		/// <param name="ProjectInfo"></param>
		/// <param name="TransactionId"></param>
		/// <returns></returns>
		public bool BackupWSS(TFSProjectInfo ProjectInfo, int TransactionId)
		{
			WssSupport wssSupport = new WssSupport();
			string directory = Utility.GetBackupDirectory(TransactionId, BKUP_DIR, PelteMex.TFS.Management.Utility.FolderType.WssSite);
			// Backs up the project's WSS site into the WssSite folder of the transaction and
			// returns WssSupport.BackupSite's result unchanged.
			return wssSupport.BackupSite(ProjectInfo.WSS.ToString(), directory,true);
		}

		public System.Data.DataTable GetAvailableWorkItems(string ProjectName, string ServerName)
		{
            sp = new ServiceProvider();
            string DataTierName = sp.GetTFSDataTierName(ServerName);
            string v_TFSWiTDbConnString = Utility.GetConnectionString(DataTierName, "TfsWorkItemTracking");
            WorkItemsAre wia = new WorkItemsAre(v_TFSWiTDbConnString);
            TreeNodes treeNodes = new TreeNodes(v_TFSWiTDbConnString);
            // Replaces the shared sp, then finds the undeleted tree node named after the project
            // with the given type. Quotes in the name are doubled, so Dev's becomes Dev''s.
            DataTable area = treeNodes.GetAsDataTable(string.Format("Name='{0}' And TypeID = -42 And fDeleted = 0", (ProjectName ?? string.Empty).Replace("'", "''")), null);
            // No matching node throws on Rows[0]. Otherwise the work items whose AreaID equals
            // that node's ID are returned, ordered by ID.
            return wia.GetAsDataTable(string.Format("AreaID={0}", area.Rows[0]["ID"].ToString()), "ID");
		}

        public System.Data.DataTable GetAvailableProjects()
        {
			// Returns all rows of the projects table in TfsIntegration on _destServer, unfiltered.
			using (TfsIntegration tfs = new TfsIntegration(Utility.GetConnectionString(this._destServer, "TfsIntegration")))
			{
				return tfs.tbl_projectsCollection.GetAllAsDataTable();
			}
        }

        public System.Data.DataTable GetAvailableProjectNodes()
        {
			// Returns all tree node rows from TfsWorkItemTracking on _destServer, unfiltered.
			using (TfsWorkItemTracking tfsWorkItemTracking = new TfsWorkItemTracking(Utility.GetConnectionString(this._destServer,"TfsWorkItemTracking")))
			{
				return tfsWorkItemTracking.TreeNodesCollection.GetAllAsDataTable();
			}
        }

        public bool BackupNode(int NodeId, int TransactionId, string ProjectName)
        {
            bool success = false;
            try
            {
                // Backs up one node into the WorkItem folder. An exception is rethrown without
                // logging, so callers such as BackupWorkItems do the logging.
                PelteMex.Application.WorkFlow.ItemNode itemnode = new PelteMex.Application.WorkFlow.ItemNode(Utility.GetBackupDirectory(TransactionId, BKUP_DIR, Utility.FolderType.WorkItem), true, TFS_DATATIER_NAME, NodeId, ProjectName);
                itemnode.Backup(Environment.MachineName);
                success = true;
            }
            catch (Exception e)
            {
                throw e;
            }
            return success;

        }

		public bool BackupWorkItem(int WorkItemId, int TransactionId,string TFSDataTierName, string Project)
		{
            bool success = false;
            try
            {
                // For a destination other than this machine, BKUP_DIR is switched to this
                // machine's share, \\<this machine> + RMT_BKUP_DIR, and stays that way for later
                // calls on the instance.
                if (this._destServer.ToUpper()!=Environment.MachineName.ToUpper())
                    BKUP_DIR = @"\\" + Environment.MachineName + RMT_BKUP_DIR;
                PelteMex.Application.WorkFlow.WorkItem projectWorkItem = new PelteMex.Application.WorkFlow.WorkItem(Utility.GetBackupDirectory(TransactionId, BKUP_DIR, PelteMex.TFS.Management.Utility.FolderType.WorkItem), true, TFSDataTierName, WorkItemId);
                projectWorkItem.ProjectName = Project;


                // The work item is backed up for _destServer.
                projectWorkItem.Backup(this._destServer);
                success = true;
            }
            catch (Exception e)
            {

                // On failure, logs the error, deletes the backup set and its folder on this
                // machine, and returns false rather than throwing.
                Utility.LogToApplication(null, e);
                //since we are removing the instance of the backup session)
                Utility.DeleteBackupSet(TransactionId);
                Utility.DeleteBackupSetDirectory(TransactionId, Environment.MachineName);

            }

            return success;
		}
		
		public System.Data.DataTable GetSolutionNames(string Server,string ProjectName, string TFSDataTierName)
		{
		    DataTable dt = new DataTable();
		    // The table is named after the project and holds one row per solution, with its name,
		    // server parent path and mapped local path.
		    dt.TableName = ProjectName;

            dt.Columns.Add("SolutionName", typeof(string));
            dt.Columns.Add("CheckinPath", typeof(string));
            dt.Columns.Add("PhysicalPath", typeof(string));

		    DataRow dr;
            using (SqlConnection srcconn = new SqlConnection())
            {
            srcconn.ConnectionString = Utility.GetConnectionString(TFSDataTierName, "TfsVersionControl");
            
			if(srcconn.State != ConnectionState.Open)
				srcconn.Open();
			
			SqlCommand cmd = srcconn.CreateCommand();

            // Finds .sln items under $\<project> and joins each solution's parent folder to a
            // working folder mapping to get the local path. The solution name is the child item
            // with backslashes and .sln stripped, so Web.sln\ becomes Web. A parent folder with no
            // mapping yields no row.
            cmd.CommandText = "select replace(replace(a.childitem,'\\',''),'.sln','') solution,a.parentpath CheckinPath,b.LocalItem PhysicalPath  from tbl_version a,tbl_workingfolder b where a.fullpath like '$\\' + @projectName + '%.sln\\' and a.parentpath = b.serveritem";
            cmd.Parameters.AddWithValue("@projectName", ProjectName ?? string.Empty);
            
            SqlDataReader reader = cmd.ExecuteReader();
            int number = reader.Depth;
            // An empty result gives an empty table, which BackupProject treats as success.
            while (reader.Read())
            {
                dr = dt.NewRow();
                dr["SolutionName"] = reader["Solution"].ToString();
                dr["CheckinPath"] = reader["CheckinPath"].ToString();
                dr["PhysicalPath"] = reader["PhysicalPath"].ToString(); 
                dt.Rows.Add(dr);
            }

            // The reader is closed explicitly; the connection is disposed by the using block.
            reader.Close();
            return dt;
            }
		}
		#endregion
	}
}
