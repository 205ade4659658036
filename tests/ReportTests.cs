using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PelteMex.Application.WorkFlow;
using PelteMex.Application.WorkFlow.ReportService;
using PelteMex.Data.IntegrationDB;
using Xunit;

namespace TFSDataManager.Tests
{
    /// <summary>
    /// This machine's report server for the report tests: the Reporting Services stand-in
    /// (bin/ReportServer.exe) started on a free port over $STANDIN_ROOT/TFSAPP/reports, and
    /// registered on the data tier as TFS does it, as the "ReportsService" service interface.
    /// The rows it replaces are put back at the end.
    /// </summary>
    public class ReportServerFixture : IDisposable
    {
        public readonly string CatalogFolder;
        public readonly string ServiceUrl;
        private readonly Process _process;
        private readonly tbl_service_interfaceRow[] _savedRows;

        public ReportServerFixture()
        {
            string root = Environment.GetEnvironmentVariable("STANDIN_ROOT") ?? Path.GetTempPath();
            CatalogFolder = Path.Combine(Path.Combine(root, "TFSAPP"), "reports");
            Directory.CreateDirectory(CatalogFolder);

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string prefix = string.Format("http://127.0.0.1:{0}/ReportServer/", port);
            ManualResetEvent ready = new ManualResetEvent(false);
            ProcessStartInfo start = new ProcessStartInfo("mono",
                string.Format("\"{0}\" {1} \"{2}\"", Path.Combine(Harness.BinFolder, "ReportServer.exe"), prefix, CatalogFolder));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            _process = Process.Start(start);
            _process.OutputDataReceived += delegate(object sender, DataReceivedEventArgs e)
            {
                if (e.Data != null && e.Data.StartsWith("ReportServer listening"))
                    ready.Set();
            };
            _process.BeginOutputReadLine();
            if (!ready.WaitOne(TimeSpan.FromSeconds(30)))
                throw new InvalidOperationException("The ReportServer stand-in did not start.");

            ServiceUrl = prefix + "ReportService.asmx";
            using (TfsIntegration db = new TfsIntegration(Utility.GetConnectionString(Harness.DataTier, "TfsIntegration")))
            {
                _savedRows = db.tbl_service_interfaceCollection.GetAsArray("name = 'ReportsService'", null);
                db.tbl_service_interfaceCollection.Delete("name = 'ReportsService'");
                tbl_service_interfaceRow row = new tbl_service_interfaceRow();
                row.Fk_registry_entry_id = _savedRows.Length > 0 ? _savedRows[0].Fk_registry_entry_id : 0;
                row.Name = "ReportsService";
                row.Url = ServiceUrl;
                db.tbl_service_interfaceCollection.Insert(row);
            }
        }

        /// <summary>The project's own web service proxy, pointed at the stand-in.</summary>
        public ReportingService2005 Service()
        {
            ReportingService2005 rs = new ReportingService2005();
            rs.Url = ServiceUrl.Replace("ReportService.asmx", "ReportService2005.asmx");
            return rs;
        }

        public void Dispose()
        {
            using (TfsIntegration db = new TfsIntegration(Utility.GetConnectionString(Harness.DataTier, "TfsIntegration")))
            {
                db.tbl_service_interfaceCollection.Delete("name = 'ReportsService'");
                foreach (tbl_service_interfaceRow row in _savedRows)
                    db.tbl_service_interfaceCollection.Insert(row);
            }
            if (!_process.HasExited)
                _process.Kill();
            _process.WaitForExit();
        }
    }

    /// <summary>
    /// Report backup and restore (BackupReports.ReportsBackup, RestoreReport, the migration of
    /// reports) through 002's Report on the report server the data tier registers.
    /// </summary>
    public class ReportTests : IClassFixture<ReportServerFixture>, IDisposable
    {
        private const string Rdl =
@"<?xml version=""1.0"" encoding=""utf-8""?>
<Report xmlns=""http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition"">
  <DataSources>
    <DataSource Name=""TfsReportDS""><DataSourceReference>/TfsReportDS</DataSourceReference></DataSource>
  </DataSources>
  <DataSets><DataSet Name=""Items""><Query><DataSourceName>TfsReportDS</DataSourceName>
    <QueryParameters><QueryParameter Name=""@Iteration""><Value>=Parameters!Iteration.Value</Value></QueryParameter></QueryParameters>
    <CommandText>select 1</CommandText></Query></DataSet></DataSets>
  <ReportParameters>
    <ReportParameter Name=""Iteration""><DataType>String</DataType>
      <DefaultValue><Values><Value>\{0}</Value></Values></DefaultValue><Prompt>Iteration</Prompt></ReportParameter>
  </ReportParameters>
  <Body><Height>1in</Height></Body><Width>6in</Width>
</Report>";

        private const string SharedDataSource =
@"<?xml version=""1.0"" encoding=""utf-8""?>
<DataSourceDefinition xmlns=""http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices"">
  <Extension>SQL</Extension><ConnectString>Data Source=TFSAPP;Initial Catalog=TfsWarehouse</ConnectString>
  <CredentialRetrieval>Integrated</CredentialRetrieval><Enabled>true</Enabled>
</DataSourceDefinition>";

        private readonly ReportServerFixture _server;
        private readonly string _project;
        private readonly string _backupDir;

        public ReportTests(ReportServerFixture server)
        {
            _server = server;
            string id = Guid.NewGuid().ToString("N").Substring(0, 8);
            _project = "RptProj" + id;
            _backupDir = Path.Combine(Path.Combine(Path.GetTempPath(), "ReportTests" + id), "Reports");
            Directory.CreateDirectory(_backupDir);

            // The report server as TFS leaves it: the shared data source at the root and the
            // project's reports in its folder; another project beside it.
            File.WriteAllText(Path.Combine(server.CatalogFolder, "TfsReportDS.rsds"), SharedDataSource);
            Seed(_project, "Bug Rates");
            Seed(_project, "Remaining Work");
            Seed(_project + "Other", "Bug Rates");
        }

        public void Dispose()
        {
            foreach (string folder in Directory.GetDirectories(_server.CatalogFolder, _project + "*"))
                Directory.Delete(folder, true);
            Directory.Delete(Path.GetDirectoryName(_backupDir), true);
        }

        private void Seed(string project, string report)
        {
            string folder = Path.Combine(_server.CatalogFolder, project);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, report + ".rdl"), string.Format(Rdl, project));
        }

        [Fact]
        public void BackupWritesEachReportOfTheProjectWithItsDataSourcesAndParameters()
        {
            Report report = new Report(_project, _backupDir, Harness.DataTier, "ReportServer");

            Assert.True(report.Backup());

            string[] definitions = Array.ConvertAll(Directory.GetFiles(_backupDir, "*.rdl"), Path.GetFileName);
            Array.Sort(definitions, StringComparer.Ordinal);
            Assert.Equal(new string[] { "Bug Rates.rdl", "Remaining Work.rdl" }, definitions);
            Assert.Equal(File.ReadAllBytes(Path.Combine(Path.Combine(_server.CatalogFolder, _project), "Bug Rates.rdl")),
                File.ReadAllBytes(Path.Combine(_backupDir, "Bug Rates.rdl")));
            Assert.Contains("<Reference>/TfsReportDS</Reference>", File.ReadAllText(Path.Combine(_backupDir, "Bug Rates.datasources.xml")));
            Assert.True(new FileInfo(Path.Combine(_backupDir, "Remaining Work.parameters.dat")).Length > 0);
        }

        [Fact]
        public void RestoreRepublishesTheBackupUnderTheTargetProjectWithItsSettings()
        {
            // A setting made on the report server, not in the definition, must survive.
            ReportingService2005 rs = _server.Service();
            ReportParameter[] parameters = rs.GetReportParameters("/" + _project + "/Bug Rates", null, false, null, null);
            parameters[0].DefaultValues = new string[] { @"\" + _project + @"\Iteration 2" };
            rs.SetReportParameters("/" + _project + "/Bug Rates", parameters);
            Assert.True(new Report(_project, _backupDir, Harness.DataTier, "ReportServer").Backup());

            string target = _project + "Migrated";
            Assert.True(new Report(target, _backupDir, Harness.DataTier, null).Restore(null));

            CatalogItem[] items = rs.ListChildren("/" + target, false);
            Assert.Equal(new string[] { "Bug Rates", "Remaining Work" }, Array.ConvertAll(items, delegate(CatalogItem i) { return i.Name; }));
            DataSource[] sources = rs.GetItemDataSources("/" + target + "/Bug Rates");
            Assert.Equal("/TfsReportDS", ((DataSourceReference)sources[0].Item).Reference);
            Assert.Equal(new string[] { @"\" + _project + @"\Iteration 2" },
                rs.GetReportParameters("/" + target + "/Bug Rates", null, false, null, null)[0].DefaultValues);
        }

        [Fact]
        public void RestoreOfOneReportPublishesOnlyThatReport()
        {
            Assert.True(new Report(_project, _backupDir, Harness.DataTier, "ReportServer").Backup());
            string target = _project + "Single";

            Assert.True(new Report(target, _backupDir, Harness.DataTier, null).Restore("Remaining Work"));

            CatalogItem[] items = _server.Service().ListChildren("/" + target, false);
            Assert.Equal(new string[] { "Remaining Work" }, Array.ConvertAll(items, delegate(CatalogItem i) { return i.Name; }));
        }

        [Fact]
        public void BackupAndRestoreFailWhenTheReportsAreNotThere()
        {
            // No report folder for the project on the report server.
            Assert.False(new Report(_project + "None", _backupDir, Harness.DataTier, "ReportServer").Backup());
            Assert.Empty(Directory.GetFiles(_backupDir));

            // A report the backup does not hold.
            Assert.False(new Report(_project, _backupDir, Harness.DataTier, null).Restore("Not Backed Up"));
        }
    }
}
