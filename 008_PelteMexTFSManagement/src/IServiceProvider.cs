using System.Data;
using System.ServiceModel;

namespace PelteMex.TFS.Management
{
    /// <summary>
    /// The operations one server's ServiceProvider calls on another server's agent
    /// (PelteMex.Agent hosts ServiceProvider under this contract over net.tcp).
    /// </summary>
    [ServiceContract]
    public interface IServiceProvider
    {
        /// <summary>
        /// Backup the databases of the agent's server into its Remote backup folder
        /// </summary>
        [OperationContract]
        bool BackupServer(string DestServer, string DataTierServer, string CallingServer, DataTable databaseInfo, string Remark, string BackupsetName, int TransactionId, bool IsCrossDomain, bool IsRemotelyCalled);

        /// <summary>
        /// Restore the agent's server from the given backup location
        /// </summary>
        [OperationContract]
        bool RestoreServer(string server, string backupLocation, string Remark);

        /// <summary>
        /// Backup a team project of the agent's server; returns the backup flags in Tables[0].Rows[0]
        /// </summary>
        [OperationContract]
        DataSet RemoteProjectBackup(string backupLocation, string ProjectName, string server, string localserver, string Remark, string BackupsetName, int TransactionId, bool IsCrossDomain);

        /// <summary>
        /// Restore a team project on the agent's server from the given backup location
        /// </summary>
        [OperationContract]
        bool RestoreProject(string sourceLocation, string ProjectName, string ProjectSite, string server, int TransactionId, bool IsCrossDomain);

        /// <summary>
        /// Backup the document libraries of a project site of the agent's server
        /// </summary>
        [OperationContract]
        bool BackupDocuments(string ServerName, string TargetServer, string ProjectName, string Remark, string SiteUri, string BackupSetName
            , string DocumentLibraryName, int TransactionId, bool IsCrossDomain, bool IsRemotelyCalled);

        /// <summary>
        /// Restore documents into a document library of the agent's server
        /// </summary>
        [OperationContract]
        bool RestoreDocuments(string ServerName, string TarProjectName, string Remark, string SiteUri, string SourceDocLib, string TargetDocLib, string FileName, int TransactionID, bool IsCrossDomain);

        /// <summary>
        /// List the projects and document libraries of the agent's server
        /// </summary>
        [OperationContract]
        DataSet GetDocumentsRemote(string TargetServer, string ProjectName);

        /// <summary>
        /// Pend an edit on a workspace folder of the agent's server; returns the workspace name
        /// </summary>
        [OperationContract]
        string GetSourceCodeRemote(string TargetServer, string PhysicalPath);

        /// <summary>
        /// Backup the reports of a project of the agent's server
        /// </summary>
        [OperationContract]
        bool BackupProjectReports(string Server, string TargetServer, string ProjectName, string Remark, string BackupSetName, bool IsCrossDomain, int TransactionId, bool IsRemotelyCalled);

        /// <summary>
        /// Restore reports on the agent's server
        /// </summary>
        [OperationContract]
        bool Restore_Reports(string Server, string DestServer, string ProjectName, int TransactionId, string Remark, string ReportName, string BackupLocation, bool IsCrossDomain);

        /// <summary>
        /// Create and restore a migrated team project on the agent's server
        /// </summary>
        [OperationContract]
        bool MigrateProject(string SourceServer, string TargetServer, string ProjectName, string ProjectWSSSite, int TransactionId, string BackupLocation, string Remark, bool IsCrossDomain);

        /// <summary>
        /// The SQL instance of the agent's TFS data tier
        /// </summary>
        [OperationContract]
        string GetTFSDataTierInstanceName(string ServerName);

        /// <summary>
        /// The SharePoint configuration and content database names of the agent's server
        /// </summary>
        [OperationContract]
        string[] GetSharePointDBNames();
    }
}
