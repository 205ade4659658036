using System;
using System.IO;
using PelteMex.Application.WorkFlow;
using Xunit;

namespace TFSDataManager.Tests
{
    /// <summary>
    /// This machine's report server for the report tests: the Reporting Services stand-in that
    /// .ci/machines.sh runs over $STANDIN_ROOT/TFSAPP/reports, registered on the data tier as TFS
    /// setup does it, as the "ReportsService" service interface.
    /// </summary>
    public class ReportServerFixture
    {
        public readonly string CatalogFolder = Path.Combine(Path.Combine(Harness.StandInRoot, "TFSAPP"), "reports");
        public readonly string ServiceUrl = TestProjects.ReportServerUrl("TFSAPP") + "ReportService.asmx";
    }

    /// <summary>
    /// Report backup through 002's Report on the report server the data tier registers: only the
    /// project's own reports, each with its data sources and parameters (the report jobs
    /// themselves are in ReportJobTests).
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
    }
}
