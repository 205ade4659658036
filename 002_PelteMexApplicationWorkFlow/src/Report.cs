using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using PelteMex.Application.WorkFlow.ReportService;
using PelteMex.Data.IntegrationDB;

namespace PelteMex.Application.WorkFlow
{
    /// <summary>
    /// Backs up and restores the reports of a team project through the Reporting Services web
    /// service. A project's reports live in the folder "/&lt;ProjectName&gt;" of the report server
    /// that TFS registers as "ReportsService" in TfsIntegration.tbl_service_interface.
    /// Each report is kept in the backup folder as three files that all start with its name:
    /// &lt;Name&gt;.rdl (the definition), &lt;Name&gt;.datasources.xml (its data sources) and
    /// &lt;Name&gt;.parameters.dat (its parameters, a CustomReportParameter).
    /// </summary>
    public class Report
    {
        private const string REPORT_EXT = ".rdl";
        private const string DATASOURCE_EXT = ".datasources.xml";
        private const string PARAMETER_EXT = ".parameters.dat";
        private const string REPORT_SERVICE_2005 = "ReportService2005.asmx";

        private string _projectName;
        private string _backupLocation;
        private string _server;
        private string _reportServerDB;

        #region Constructors

        /// <summary>
        /// A report set of no project, on the report server of this machine (see
        /// UpdateReportDataSources).
        /// </summary>
        public Report()
        {
        }

        /// <summary>
        /// The reports of one team project.
        /// </summary>
        /// <param name="ProjectName">Team project; its reports are in the folder "/ProjectName"</param>
        /// <param name="BackupLocation">Folder that holds the backed up reports</param>
        /// <param name="DataTierServer">TFS data tier, where the report server is registered</param>
        /// <param name="ReportServerDBName">Name of the report server database on the data tier (kept;
        /// the catalog itself is read through the web service)</param>
        public Report(string ProjectName, string BackupLocation, string DataTierServer, string ReportServerDBName)
        {
            _projectName = ProjectName;
            _backupLocation = BackupLocation;
            _server = DataTierServer;
            _reportServerDB = ReportServerDBName;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Writes the definition, data sources and parameters of every report in the project's
        /// folder to the backup location.
        /// </summary>
        /// <returns>false when the report server could not be read or a file not written</returns>
        public bool Backup()
        {
            bool status = false;

            try
            {
                ReportingService2005 rs = GetReportService();

                if (!Directory.Exists(_backupLocation))
                    Directory.CreateDirectory(_backupLocation);

                CatalogItem[] items = rs.ListChildren(ProjectFolder, false);
                if (items != null)
                {
                    foreach (CatalogItem item in items)
                    {
                        if (item.Type == ItemTypeEnum.Report)
                            BackupReport(rs, item);
                    }
                }
                status = true;
            }
            catch (Exception ex)
            {
                Utility.LogToApplication(null, ex);
            }
            return status;
        }

        /// <summary>
        /// Publishes backed up reports into the project's folder, creating the folder when it is
        /// missing, and gives them back their data sources and parameters. An existing report of
        /// the same name is overwritten.
        /// </summary>
        /// <param name="ReportName">The report to restore; null or empty restores every report of the backup</param>
        /// <returns>false when a report could not be restored</returns>
        public bool Restore(string ReportName)
        {
            bool status = false;

            try
            {
                ReportingService2005 rs = GetReportService();
                string[] definitions;

                if (string.IsNullOrEmpty(ReportName))
                    definitions = Directory.GetFiles(_backupLocation, "*" + REPORT_EXT);
                else
                    definitions = new string[] { Path.Combine(_backupLocation, ReportName + REPORT_EXT) };

                if (rs.GetItemType(ProjectFolder) != ItemTypeEnum.Folder)
                    rs.CreateFolder(_projectName, "/", null);

                foreach (string definition in definitions)
                {
                    RestoreReport(rs, definition);
                }
                status = true;
            }
            catch (Exception ex)
            {
                Utility.LogToApplication(null, ex);
            }
            return status;
        }

        /// <summary>
        /// Gives every shared data source that stores credentials the reporting account
        /// (used after the report server database has moved to this server).
        /// </summary>
        /// <param name="RSUser">The account the reports read the data with (DOMAIN\user)</param>
        /// <param name="RSPassword">Its password</param>
        public void UpdateReportDataSources(string RSUser, string RSPassword)
        {
            try
            {
                ReportingService2005 rs = GetReportService();
                CatalogItem[] items = rs.ListChildren("/", true);

                foreach (CatalogItem item in items)
                {
                    if (item.Type != ItemTypeEnum.DataSource)
                        continue;

                    DataSourceDefinition definition = rs.GetDataSourceContents(item.Path);
                    // Integrated, prompted and credential-free data sources hold no account.
                    if (definition.CredentialRetrieval != CredentialRetrievalEnum.Store)
                        continue;

                    definition.UserName = RSUser;
                    definition.Password = RSPassword;
                    definition.WindowsCredentials = true;
                    rs.SetDataSourceContents(item.Path, definition);
                }
            }
            catch (Exception ex)
            {
                Utility.LogToApplication(null, ex);
            }
        }

        #endregion

        #region private methods

        private string ProjectFolder
        {
            get { return "/" + _projectName; }
        }

        private void BackupReport(ReportingService2005 rs, CatalogItem item)
        {
            string fileName = Path.Combine(_backupLocation, item.Name);

            File.WriteAllBytes(fileName + REPORT_EXT, rs.GetReportDefinition(item.Path));

            DataSource[] dataSources = rs.GetItemDataSources(item.Path);
            XmlSerializer serializer = new XmlSerializer(typeof(DataSource[]));
            using (FileStream fStream = new FileStream(fileName + DATASOURCE_EXT, FileMode.Create))
            {
                serializer.Serialize(fStream, dataSources ?? new DataSource[0]);
            }

            ReportParameter[] parameters = rs.GetReportParameters(item.Path, null, false, null, null);
            CustomReportParameter customParameters = new CustomReportParameter();
            customParameters.ReportParam = parameters ?? new ReportParameter[0];
            using (FileStream fStream = new FileStream(fileName + PARAMETER_EXT, FileMode.Create))
            {
                new BinaryFormatter().Serialize(fStream, customParameters);
            }
        }

        private void RestoreReport(ReportingService2005 rs, string definitionFile)
        {
            string name = Path.GetFileNameWithoutExtension(definitionFile);
            string fileName = Path.Combine(_backupLocation, name);
            string reportPath = ProjectFolder + "/" + name;

            rs.CreateReport(name, ProjectFolder, true, File.ReadAllBytes(definitionFile), null);

            if (File.Exists(fileName + DATASOURCE_EXT))
            {
                DataSource[] dataSources;
                XmlSerializer serializer = new XmlSerializer(typeof(DataSource[]));
                using (FileStream fStream = new FileStream(fileName + DATASOURCE_EXT, FileMode.Open, FileAccess.Read))
                {
                    dataSources = (DataSource[])serializer.Deserialize(fStream);
                }

                // A reference that did not resolve on the source server cannot be set again.
                dataSources = Array.FindAll(dataSources, delegate(DataSource ds) { return !(ds.Item is InvalidDataSourceReference); });
                if (dataSources.Length > 0)
                    rs.SetItemDataSources(reportPath, dataSources);
            }

            if (File.Exists(fileName + PARAMETER_EXT))
            {
                CustomReportParameter customParameters;
                using (FileStream fStream = new FileStream(fileName + PARAMETER_EXT, FileMode.Open, FileAccess.Read))
                {
                    customParameters = (CustomReportParameter)new BinaryFormatter { Binder = new BackupFileBinder() }.Deserialize(fStream);
                }

                ReportParameter[] parameters = customParameters.ReportParam;
                if (parameters.Length > 0)
                    rs.SetReportParameters(reportPath, parameters);
            }
        }

        /// <summary>
        /// The SSRS 2005 endpoint of the report server. TFS registers the server's
        /// ReportService.asmx as "ReportsService"; ReportService2005.asmx sits beside it.
        /// Without a data tier, the server of this machine is used.
        /// </summary>
        private ReportingService2005 GetReportService()
        {
            string url = null;

            if (_server == null)
            {
                url = string.Format("http://{0}/ReportServer/ReportService.asmx", Environment.MachineName);
            }
            else
            {
                using (TfsIntegration db = new TfsIntegration(Utility.GetConnectionString(_server, "TfsIntegration")))
                {
                    tbl_service_interfaceRow row = db.tbl_service_interfaceCollection.GetRow("name = 'ReportsService'");
                    if (row == null)
                        throw new InvalidOperationException("No report server (ReportsService) is registered on " + _server + ".");
                    url = row.Url;
                }
            }

            if (url.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase))
                url = url.Substring(0, url.LastIndexOf('/') + 1) + REPORT_SERVICE_2005;
            else
                url = url.TrimEnd('/') + "/" + REPORT_SERVICE_2005;

            ReportingService2005 rs = new ReportingService2005();
            rs.Url = url;
            if (Utility.TFSICredential != null)
                rs.Credentials = Utility.TFSICredential;
            else
                rs.Credentials = CredentialCache.DefaultCredentials;
            return rs;
        }

        #endregion
    }
}
