#region Directives
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using WorkFlowUtility = PelteMex.Application.WorkFlow.Utility;
#endregion

namespace PelteMex.TFS.Management
{
    /// <summary>
    /// Restores backup sets (as BackupManager writes them) onto a TFS server, and migrates them
    /// onto another one. The server-wide restore and the warehouse processing are MigrateManager's;
    /// the project parts are the Restore methods of the work flow items.
    /// </summary>
    internal class RestoreManager
    {
        private string _BKUP_DIR;
        private string _RMT_BKUP_DIR;
        private string _RS_FILE;
        private string _RS_PASS;
        private string TFS_DATATIER_NAME;
        private string _destServer;
        private string _remark;
        private MigrateManager _migrateManager;
        private ServiceProvider sp = new ServiceProvider();

        private const string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security=SSPI";
        private const string TFS_PROJECT_URI = "vstfs:///Classification/TeamProject/";

        #region ctor
        public RestoreManager(string server)
            : this(server, null)
        {
        }

        /// <param name="server">The server whose backup set is restored (null: this machine)</param>
        /// <param name="remark">Remark of the transactions the restore records</param>
        public RestoreManager(string server, string remark)
        {
            // MigrateManager reads and checks the same settings, and throws "Configuration for
            // Restore Manager is not properly setup" when they are wrong.
            _migrateManager = new MigrateManager(server, null, remark);
            _BKUP_DIR = sp.ReadSetting("BackupFolder");
            _RMT_BKUP_DIR = sp.ReadSetting("RemoteBackupFolder");
            _RS_FILE = sp.ReadSetting("RSKeyFile");
            _RS_PASS = sp.ReadSetting("RSKeyPass");
            TFS_DATATIER_NAME = sp.ReadSetting("ServerName");
            _destServer = server ?? Environment.MachineName;
            _remark = remark;
        }
        #endregion

        #region Server
        /// <summary>
        /// Restores every database backup of a server backup set, then the report server
        /// encryption key saved with it.
        /// </summary>
        public bool RestoreServer(string backupLocation)
        {
            try
            {
                _migrateManager.MigrateServer(backupLocation);
                Utility.RestoreRSKey(backupLocation + "\\" + _RS_FILE, _RS_PASS);
                return true;
            }
            catch (Exception Ex)
            {
                Utility.LogToApplication(null, Ex);
                return false;
            }
        }

        /// <summary>
        /// Id of the latest server backup of this server, 0 when there is none.
        /// </summary>
        public int GetLatestServerBackupID()
        {
            using (SqlConnection conn = new SqlConnection(string.Format(DFLT_CONN_STR, TFS_DATATIER_NAME, "TFSManagement")))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "select max(ID) From Transactions where TypeID = @typeId and Server = @server";
                cmd.Parameters.AddWithValue("@typeId", (short)Utility.TransactionType.BackupServer);
                cmd.Parameters.AddWithValue("@server", _destServer);
                object id = cmd.ExecuteScalar();
                return (id == null || id == DBNull.Value) ? 0 : Convert.ToInt32(id);
            }
        }

        /// <summary>
        /// Marks the work item cache stale, so clients reload the restored work items.
        /// </summary>
        public void FlushCache()
        {
            sp.FlushCache();
        }

        /// <summary>
        /// Processes the TfsWarehouse cube of this data tier (the result is logged only).
        /// </summary>
        public void ProcressTfsWarehouse()
        {
            _migrateManager.ProcessTfsWarehouse(TFS_DATATIER_NAME);
        }
        #endregion

        #region Project
        /// <summary>
        /// Restores a project from the backup set TransactionId of this machine.
        /// </summary>
        public bool RestoreProject(string ProjectName, string ProjectWSSSite, int TransactionId, TFSProjectInfo ProjectInfo)
        {
            string location = _BKUP_DIR + "\\" + TransactionId;
            return RestoreProjectSet(location, ProjectName, ProjectWSSSite, ProjectInfo != null ? ProjectInfo.Location : null);
        }

        /// <summary>
        /// Restores a project from a backup set at sourceLocation; cross-domain sets were copied
        /// into this machine's BackupFolder\Remote\TransactionId.
        /// </summary>
        public bool RestoreProject(string sourceLocation, string ProjectName, string ProjectSite, int TransactionId, bool IsCrossDomain)
        {
            string location = IsCrossDomain ? _BKUP_DIR + "\\Remote\\" + TransactionId : Path.GetFullPath(sourceLocation).TrimEnd('\\');
            return RestoreProjectSet(location, ProjectName, ProjectSite, null);
        }

        /// <summary>
        /// Restores the parts of a project backup set in the order they were backed up: project
        /// and nodes, work items, site, source code, then the optional reports, documents and
        /// build, each only when its folder is in the set.
        /// </summary>
        private bool RestoreProjectSet(string location, string ProjectName, string ProjectSite, Uri ProjectUri)
        {
            bool restored = false;
            try
            {
                string projectFolder = location + "\\Project Info";
                if (ProjectUri == null)
                {
                    DataSet backup = new DataSet();
                    backup.ReadXml(projectFolder + "\\project_" + ProjectName + ".xml", XmlReadMode.ReadSchema);
                    ProjectUri = new Uri(TFS_PROJECT_URI + backup.Tables["tbl_projects"].Rows[0]["project_id"]);
                }

                PelteMex.Application.WorkFlow.Project project = new PelteMex.Application.WorkFlow.Project(projectFolder, false, TFS_DATATIER_NAME, ProjectName, ProjectUri);
                project.Restore();

                restored = RestoreWorkItemFiles(location + "\\WorkItems", TFS_DATATIER_NAME, ProjectName, _destServer);

                WssSupport wss = new WssSupport(_destServer);
                if (ProjectSite != null && Directory.Exists(location + "\\WssSite"))
                    wss.RestoreSite(ProjectSite, location + "\\WssSite", true);

                if (Directory.Exists(location + "\\SourceCode"))
                    restored &= RestoreSourceCode(_destServer, ProjectName, ProjectName, location + "\\SourceCode", 0, _remark, null);

                if (Directory.Exists(location + "\\Reports"))
                    restored &= RestoreReport(ProjectName, location + "\\Reports", null);

                if (ProjectSite != null && Directory.Exists(location + "\\Documents"))
                    foreach (string library in Directory.GetDirectories(location + "\\Documents"))
                        restored &= wss.RestoreDocuments(ProjectSite, Path.GetFileName(library), library, null);

                if (Directory.Exists(location + "\\Build"))
                    restored &= new PelteMex.Application.WorkFlow.Build(TFS_DATATIER_NAME, ProjectName, ProjectUri.ToString(), location + "\\Build", false).Restore();
            }
            catch (Exception Ex)
            {
                Utility.LogToApplication(null, Ex);
                restored = false;
            }
            return restored;
        }
        #endregion

        #region Work items
        /// <summary>
        /// Restores one backed-up work item (wrkItem_WorkItemId.xml of the set) onto the same work
        /// item of the server.
        /// </summary>
        public bool RestoreWorkItem(int WorkItemId, int TransactionId, Utility.TransactionType TransactionType, string TFSDataTierName, string ProjectName, string Server)
        {
            try
            {
                PelteMex.Application.WorkFlow.WorkItem item = new PelteMex.Application.WorkFlow.WorkItem(_BKUP_DIR + "\\" + TransactionId + "\\WorkItems", false, TFSDataTierName, WorkItemId);
                item.ProjectName = ProjectName;
                item.Restore(Server);
                return true;
            }
            catch (Exception Ex)
            {
                Utility.LogToApplication(null, Ex);
                return false;
            }
        }

        /// <summary>
        /// Restores every work item of the backup set TransactionId.
        /// </summary>
        public bool RestoreWorkItems(int TransactionId, string TFSDataTierName, string ProjectName, string Server)
        {
            return RestoreWorkItemFiles(_BKUP_DIR + "\\" + TransactionId + "\\WorkItems", TFSDataTierName, ProjectName, Server);
        }

        private bool RestoreWorkItemFiles(string folder, string TFSDataTierName, string ProjectName, string Server)
        {
            bool restored = true;
            if (!Directory.Exists(folder))
                return true;

            foreach (string file in Directory.GetFiles(folder, "wrkItem_*.xml"))
            {
                try
                {
                    int id = Convert.ToInt32(Path.GetFileNameWithoutExtension(file).Substring("wrkItem_".Length));
                    PelteMex.Application.WorkFlow.WorkItem item = new PelteMex.Application.WorkFlow.WorkItem(folder, false, TFSDataTierName, id);
                    item.ProjectName = ProjectName;
                    item.Restore(Server);
                }
                catch (Exception Ex)
                {
                    Utility.LogToApplication(null, Ex);
                    restored = false;
                }
            }
            return restored;
        }

        /// <summary>
        /// Creates a backed-up work item (FileName in BackupLocation, or in this machine's backup
        /// set TransactionId when BackupLocation is null) as a new work item of ProjectName on
        /// Server: its fields, hyperlinks and attachments.
        /// </summary>
        public bool MigrateWorkItem(string FileName, string Server, string ProjectName, int TransactionId, string BackupLocation, Utility.TransactionType TransactionType, bool IsCrossDomain, TeamFoundationServer tfs)
        {
            try
            {
                string folder = WorkItemFolder(BackupLocation, TransactionId, IsCrossDomain);
                if (tfs == null)
                {
                    tfs = new TeamFoundationServer("http://" + Server + ":8080", WorkFlowUtility.TFSICredential);
                    tfs.EnsureAuthenticated();
                }

                DataSet backup = new DataSet();
                backup.ReadXml(new StringReader(File.ReadAllText(folder + "\\" + FileName)), XmlReadMode.ReadSchema);
                DataTable info = backup.Tables["WIInfo"];

                WorkItemStore store = (WorkItemStore)tfs.GetService(typeof(WorkItemStore));
                Project project = store.Projects[ProjectName];
                WorkItem workItem = new WorkItem(project.WorkItemTypes[info.Rows[0]["Work Item Type"].ToString()]);

                // The area and iteration ids are the source server's nodes: the item stays in the project's root.
                foreach (DataColumn col in info.Columns)
                {
                    try
                    {
                        if (col.ColumnName != "ID" && col.ColumnName != "Area ID" && col.ColumnName != "Iteration ID" && workItem.Fields[col.ColumnName].IsEditable)
                            workItem.Fields[col.ColumnName].Value = info.Rows[0][col].ToString();
                    }
                    catch (Exception) { }
                }

                if (backup.Tables.Contains("HyperLink"))
                    foreach (DataRow row in backup.Tables["HyperLink"].Rows)
                    {
                        Hyperlink link = new Hyperlink(row["Location"].ToString());
                        link.Comment = row["Comment"].ToString();
                        workItem.Links.Add(link);
                    }

                string attachments = folder + "\\Attachments\\" + info.Rows[0]["ID"];
                if (Directory.Exists(attachments))
                {
                    string[] files = Directory.GetFiles(attachments);
                    for (int i = 0; i < files.Length; i++)
                        workItem.Attachments.Add(new Attachment(files[i], backup.Tables["Attachments"].Rows[i]["Comment"].ToString()));
                }

                workItem.Save();
                return true;
            }
            catch (Exception Ex)
            {
                Utility.LogToApplication(null, Ex);
                return false;
            }
        }

        /// <summary>
        /// Creates every backed-up work item of BackupLocation (a backup set or its WorkItems
        /// folder) in ProjectName on DestServer.
        /// </summary>
        public bool MigrateWorkItems(int TransactionId, string DestServer, string ProjectName, string BackupLocation)
        {
            bool migrated = true;
            string folder = WorkItemFolder(BackupLocation, TransactionId, false);
            if (!Directory.Exists(folder))
                return true;

            TeamFoundationServer tfs = new TeamFoundationServer("http://" + DestServer + ":8080", WorkFlowUtility.TFSICredential);
            tfs.EnsureAuthenticated();
            foreach (string file in Directory.GetFiles(folder, "wrkItem_*.xml"))
            {
                migrated &= MigrateWorkItem(Path.GetFileName(file), DestServer, ProjectName, TransactionId, folder, Utility.TransactionType.MigrateWorkItems, false, tfs);
            }
            return migrated;
        }

        private string WorkItemFolder(string BackupLocation, int TransactionId, bool IsCrossDomain)
        {
            if (IsCrossDomain)
                return _BKUP_DIR + "\\Remote\\" + TransactionId + "\\WorkItems";
            if (BackupLocation == null)
                return _BKUP_DIR + "\\" + TransactionId + "\\WorkItems";
            string folder = BackupLocation.TrimEnd('\\');
            return folder.EndsWith("WorkItems") ? folder : folder + "\\WorkItems";
        }
        #endregion

        #region Source code
        /// <summary>
        /// Puts the backed-up solutions (BackupLocation is the SourceCode folder of the set) back
        /// into their working folders and checks them in to DestProjectName on TargetServer.
        /// </summary>
        public bool RestoreSourceCode(string TargetServer, string SrcProjectName, string DestProjectName, string BackupLocation, int TransactionId, string Remark, string SolutionName)
        {
            return CheckinSolutions(TargetServer, DestProjectName, BackupLocation, SolutionName, null, null);
        }

        /// <summary>
        /// Checks the backed-up solutions (BackupLocation is a backup set or its SourceCode folder)
        /// in to DestProjectName on TargetServer, from working folders under this machine's
        /// BackupFolder\TransactionId\Workspace.
        /// </summary>
        public bool MigrateSourceCode(string TargetServer, string SrcProjectName, string DestProjectName, string BackupLocation, int TransactionId, string Remark, string SolutionName)
        {
            string folder = BackupLocation.TrimEnd('\\');
            return CheckinSolutions(TargetServer, DestProjectName, folder.EndsWith("SourceCode") ? folder : folder + "\\SourceCode", SolutionName, _BKUP_DIR + "\\" + TransactionId + "\\Workspace", DestProjectName + "_" + TransactionId);
        }

        /// <summary>
        /// For each solution in SourceCodeInfo.xml (or only SolutionName): copies its backup into
        /// a working folder and checks it in through a workspace; both are the recorded ones, or
        /// WorkingRoot\solution and Workspace when given.
        /// </summary>
        private bool CheckinSolutions(string TargetServer, string DestProjectName, string BackupLocation, string SolutionName, string WorkingRoot, string Workspace)
        {
            bool restored = true;
            try
            {
                BackupLocation = BackupLocation.TrimEnd('\\');
                XmlDocument sourceInfo = new XmlDocument();
                sourceInfo.LoadXml(File.ReadAllText(BackupLocation + "\\SourceCodeInfo.xml"));

                foreach (XmlNode solution in sourceInfo.DocumentElement.ChildNodes)
                {
                    if (solution.NodeType != XmlNodeType.Element || (SolutionName != null && solution.Name != SolutionName))
                        continue;

                    string physicalPath = WorkingRoot == null ? solution["PhysicalPath"].InnerText : WorkingRoot + "\\" + solution.Name;
                    string workspace = Workspace == null ? solution["WorkSpace"].InnerText : Workspace;
                    Utility.CopyDirectory(BackupLocation + "\\" + solution.Name, physicalPath);
                    restored &= sp.CheckinProjectInRemote(TargetServer, DestProjectName, solution.Name, physicalPath, workspace.ToUpper());
                }
            }
            catch (Exception Ex)
            {
                Utility.LogToApplication(null, Ex);
                restored = false;
            }
            return restored;
        }
        #endregion

        #region Reports and documents
        /// <summary>
        /// Publishes the backed-up reports of BackupDir (all of them when ReportName is null)
        /// into the project's folder of this machine's report server.
        /// </summary>
        public bool RestoreReport(string ProjectName, string BackupDir, string ReportName)
        {
            try
            {
                DataTable dbNamesTable = sp.GetReportServerDBNames(TFS_DATATIER_NAME);
                string ReportServerDB = dbNamesTable.Select("name like 'reportserver%' and name not like '%tempdb' ")[0]["name"].ToString();
                PelteMex.Application.WorkFlow.Report report = new PelteMex.Application.WorkFlow.Report(ProjectName, BackupDir, TFS_DATATIER_NAME, ReportServerDB);
                return report.Restore(ReportName);
            }
            catch (Exception Ex)
            {
                Utility.LogToApplication(null, Ex);
                return false;
            }
        }

        /// <summary>
        /// Puts backed-up documents of SourceDocLib (only those starting with FileName, unless it is
        /// null) into TargetDocLib of the site. The set is this machine's, the backup server's
        /// share, or, cross-domain, the copy in BackupFolder\Remote\TransactionId.
        /// </summary>
        public bool RestoreDocument(string SiteUri, string SourceDocLib, string TargetDocLib, string FileName, int TransactionId, bool IsCrossDomain)
        {
            string sourceDir;
            if (IsCrossDomain)
                sourceDir = _BKUP_DIR + "\\Remote\\" + TransactionId;
            else if (_destServer.ToUpper() == Environment.MachineName.ToUpper())
                sourceDir = _BKUP_DIR + "\\" + TransactionId + "\\Documents\\" + SourceDocLib;
            else
                sourceDir = "\\\\" + _destServer + _RMT_BKUP_DIR + TransactionId + "\\Documents\\" + SourceDocLib;

            return new WssSupport().RestoreDocuments(SiteUri, TargetDocLib, sourceDir, FileName);
        }
        #endregion

        #region Build
        /// <summary>
        /// Recreates the backed-up build group, agents and definitions (BackupDir\build_*.dat and
        /// DefinitionDetails.xml) for the project on TargetServer; a set without a Build folder
        /// has nothing to restore.
        /// </summary>
        public bool RestoreBuildOnRemote(string TargetServer, string TFSDataTierName, string ProjectName, string ProjectUri, string BackupDir)
        {
            try
            {
                BackupDir = BackupDir.TrimEnd('\\').Replace('\\', Path.DirectorySeparatorChar);
                if (Directory.Exists(BackupDir))
                    new PelteMex.Application.WorkFlow.Build(TargetServer, ProjectName, ProjectUri, BackupDir, false).RemoteRestore(TFSDataTierName);
                return true;
            }
            catch (Exception Ex)
            {
                Utility.LogToApplication(null, Ex);
                return false;
            }
        }
        #endregion
    }
}
