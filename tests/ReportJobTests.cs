using System;
using System.Data.SqlClient;
using System.IO;
using PelteMex.Application.WorkFlow.ReportService;
using TFSDataManager.Business;
using Xunit;

namespace TFSDataManager.Tests
{
    /// <summary>
    /// Report jobs: backup of a project's reports (BackupReports), restore of a report
    /// (RestoreReport), here and on machine B through its agent, and the one-click migration of
    /// a project's reports to machine B (OneClickMigrate), on the projects TestProjects puts on the
    /// machines' report servers.
    /// </summary>
    public class ReportJobTests
    {
        /// <summary>The project's SSRS proxy on the machine's report server.</summary>
        private static ReportingService2005 ReportServer(string machine)
        {
            ReportingService2005 rs = new ReportingService2005();
            rs.Url = TestProjects.ReportServerUrl(machine) + "ReportService2005.asmx";
            return rs;
        }

        /// <summary>The first value of a query on this machine's TFSManagement database.</summary>
        private static object Management(string sql, string value)
        {
            using (SqlConnection c = new SqlConnection("Server=" + Harness.DataTierOf("TFSAPP") + ";Database=TFSManagement;Integrated Security=SSPI"))
            {
                c.Open();
                SqlCommand cmd = new SqlCommand(sql, c);
                cmd.Parameters.AddWithValue("@p0", value);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>The id of the report backup set of that name (TypeID 17).</summary>
        private static int SetId(string set)
        {
            return Convert.ToInt32(Management("SELECT ID FROM Transactions WHERE TypeID = 17 AND BackupsetName = @p0", set));
        }

        /// <summary>The folder of a set on this machine (the share \\TFSAPP\Backup\ is the same folder).</summary>
        private static string SetFolder(int id)
        {
            return Path.Combine(Path.Combine(Path.Combine(Harness.StandInRoot, "TFSAPP"), "Backup"), id.ToString());
        }

        /// <summary>Deletes the report from the machine's report server (its catalog files).</summary>
        private static void DeleteReport(TestProject p)
        {
            string folder = Path.Combine(Path.Combine(Path.Combine(Harness.StandInRoot, p.Machine), "reports"), p.Name);
            foreach (string file in Directory.GetFiles(folder, TestProjects.Report + ".rdl*"))
                File.Delete(file);
        }

        [Theory]
        [InlineData("TFSAPP")]
        [InlineData("TFSB")]
        public void ReportsBackupLeavesTheProjectsReportsInTheSetWithATransactionsRow(string machine)
        {
            TestProject p = TestProjects.Create(machine, TestProjects.NewName("RptBk"));
            string set = TestProjects.NewName("set");

            Assert.True(new BackupReports().ReportsBackup(machine, p.Name, "reports of " + p.Name, set));

            int id = SetId(set);
            Assert.Equal(machine, Management("SELECT Server FROM Transactions WHERE BackupsetName = @p0", set));
            string[] files = Array.ConvertAll(Directory.GetFiles(Path.Combine(SetFolder(id), "Reports")), Path.GetFileName);
            Array.Sort(files, StringComparer.Ordinal);
            Assert.Equal(new string[] { "Work Items.datasources.xml", "Work Items.parameters.dat", "Work Items.rdl" }, files);
        }

        [Theory]
        [InlineData("TFSAPP")]
        [InlineData("TFSB")]
        public void ReportRestorePutsADeletedReportBackWithItsDataSourceAndParameters(string machine)
        {
            TestProject p = TestProjects.Create(machine, TestProjects.NewName("RptRs"));
            string report = "/" + p.Name + "/" + TestProjects.Report;
            ReportingService2005 rs = ReportServer(machine);
            // Settings made on the report server, not in the definition.
            DataSourceDefinition connection = new DataSourceDefinition();
            connection.Extension = "SQL";
            connection.ConnectString = "Data Source=" + machine + ";Initial Catalog=TfsWarehouse_" + p.Name;
            DataSource source = new DataSource();
            source.Name = TestProjects.DataSource;
            source.Item = connection;
            rs.SetItemDataSources(report, new DataSource[] { source });
            ReportParameter[] parameters = rs.GetReportParameters(report, null, false, null, null);
            parameters[0].DefaultValues = new string[] { @"\" + p.Name + @"\Iteration 2" };
            rs.SetReportParameters(report, parameters);
            string set = TestProjects.NewName("set");
            Assert.True(new BackupReports().ReportsBackup(machine, p.Name, null, set));
            int id = SetId(set);
            DeleteReport(p);

            Assert.True(machine == "TFSAPP"
                ? new RestoreReport().ReportRestore(machine, machine, p.Name, id, null, TestProjects.Report, SetFolder(id) + @"\Reports")
                : new RestoreReport().ReportRestoreOnRemote("TFSAPP", machine, p.Name, id, null, TestProjects.Report, @"\\TFSAPP\Backup\" + id + @"\Reports", null));

            Assert.Equal(connection.ConnectString, ((DataSourceDefinition)rs.GetItemDataSources(report)[0].Item).ConnectString);
            Assert.Equal(parameters[0].DefaultValues, rs.GetReportParameters(report, null, false, null, null)[0].DefaultValues);
        }

        [Fact]
        public void MigrateReportsCarriesTheProjectsReportsToMachineB()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("RptMg"));
            string target = TestProjects.NewName("RptMgB");

            Assert.True(new OneClickMigrate().MigrateReports("TFSAPP", "TFSB", p.Name, target, null));

            CatalogItem[] items = ReportServer("TFSB").ListChildren("/" + target, false);
            Assert.Equal(new string[] { TestProjects.Report }, Array.ConvertAll(items, delegate(CatalogItem i) { return i.Name; }));
            // The migration's set is removed.
            Assert.Null(Management("SELECT ID FROM Transactions WHERE ProjectDetails = @p0", p.Name));
        }

        [Fact]
        public void ReportRestoreGivenTheSetFolderRestoresFromItsReportsFolder()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("RptSet"));
            string set = TestProjects.NewName("set");
            Assert.True(new BackupReports().ReportsBackup("TFSAPP", p.Name, null, set));
            int id = SetId(set);
            DeleteReport(p);

            // The set's folder, not its Reports folder: Restore_Reports appends "Reports" to a
            // location that does not name it.
            Assert.True(new RestoreReport().ReportRestore("TFSAPP", "TFSAPP", p.Name, id, null, TestProjects.Report, SetFolder(id) + @"\"));

            Assert.Equal(ItemTypeEnum.Report, ReportServer("TFSAPP").GetItemType("/" + p.Name + "/" + TestProjects.Report));
        }

        [Fact]
        public void ReportJobsAnswerFalseWhenTheReportsAreNotThere()
        {
            string set = TestProjects.NewName("set");

            // A project with no report folder on the report server (its set stays, empty).
            Assert.False(new BackupReports().ReportsBackup("TFSAPP", TestProjects.NewName("RptNone"), null, set));
            int id = SetId(set);
            Assert.Empty(Directory.GetFiles(Path.Combine(SetFolder(id), "Reports")));

            // A report the set does not hold.
            Assert.False(new RestoreReport().ReportRestore("TFSAPP", "TFSAPP", TestProjects.NewName("RptNone"), id, null, TestProjects.Report, SetFolder(id) + @"\Reports"));
        }
    }
}
