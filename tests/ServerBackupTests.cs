/*
 * Exercises BackupServer and RestoreServer against the data tiers of this machine and of TFSB.
 * PickDatabases narrows Global.TFSInfo to the database rows a test names, and BackupTfsServer
 * writes a set and a history row. SetId then finds that row by set name. The set folder, under
 * this machine's Backup folder and named by the row's ID, can then be inspected or handed to
 * RestoreTFSServer. Fresh suffixes keep each test's set names and databases apart, so the tests
 * share the backup history and folders without clearing them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using TfsWorkItem = Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem;
using TFSDataManager.Business;
using Xunit;

namespace TFSDataManager.Tests
{
    /// <summary>
    /// Server backup (on this machine and on machine B through its agent), the backup history and
    /// server restore, of the TFS and report server databases that Global.TFSInfo lists, as the
    /// backup screen lets the user pick them.
    /// </summary>
    public class ServerBackupTests
    {
        private static string Unique()
        {
            // Eight hex characters of a fresh GUID, appended to set names, remarks and database
            // names so that names from earlier runs are not picked up.
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }


        /// <summary>A report server database of the test's own, ReportServer_&lt;u&gt;, holding one report.</summary>
        private static string NewReportServerDatabase(string machine, string u)
        {
            // The database file is written empty first; the Catalog table and its single row,
            // bound through @p0 and @p1, are then added by name through Harness.Sql.
            File.WriteAllBytes(Path.Combine(Harness.StandInRoot, machine, "sql", "ReportServer_" + u + ".db"), new byte[0]);
            Harness.Sql(machine, "ReportServer_" + u, "CREATE TABLE Catalog (Path nvarchar(425), Name nvarchar(425))");
            Harness.Sql(machine, "ReportServer_" + u, "INSERT INTO Catalog (Path, Name) VALUES (@p0, @p1)", "/Reports/Report" + u, "Report" + u);
            return "ReportServer_" + u;
        }

        /// <summary>The databases of a TFS 2008 data tier and its report server's.</summary>
        private static readonly string[] TfsDatabases = { "TfsIntegration", "TfsVersionControl", "TfsWorkItemTracking",
            "TfsWorkItemTrackingAttachments", "TfsBuild", "TfsWarehouse", "TfsActivityLogging", "ReportServer" };

        /// <summary>The rows of Global.TFSInfo for the databases named, each of which it must list.</summary>
        private static DataTable PickDatabases(string machine, params string[] names)
        {
            DataTable info = new Global().TFSInfo(new Uri("http://" + machine + ":8080"), null);
            // Select() gives a snapshot array, so rows can be marked deleted while looping; every
            // row whose dbname is not among the names is marked.
            foreach (DataRow row in info.Select())
                if (Array.IndexOf(names, row["dbname"].ToString()) < 0) row.Delete();
            // AcceptChanges drops the deleted rows, so the count below counts only kept rows;
            // eight names with one of them unlisted leave seven rows and the test fails here.
            info.AcceptChanges();
            Assert.Equal(names.Length, info.Rows.Count);
            return info;
        }

        /// <summary>The id of the set of that name in the backup history of the server.</summary>
        private static int SetId(string server, string set)
        {
            // The filter matches the set name exactly, so a second backup under the same name
            // would give two rows and fail the length check.
            DataRow[] rows = new BackupServer().GetBackupHistory(server).Select("BackupsetName = '" + set + "'");
            Assert.Equal(1, rows.Length);
            // The row's TypeID must be 1; any other type fails the test.
            Assert.Equal(1, Convert.ToInt32(rows[0]["TypeID"]));
            return Convert.ToInt32(rows[0]["ID"]);
        }

        [Theory]
        [InlineData("TFSAPP")]
        [InlineData("TFSB")]
        public void BackupTfsServerLeavesTheSetInTheBackupFolderAndTheHistory(string machine)
        {
            TestProject p = TestProjects.Create(machine, TestProjects.NewName("Srv"));
            string u = Unique();
            // The second work item's title gets an ampersand, which the index check below expects
            // back unchanged in the XML text.
            TfsWorkItem task = TestProjects.Store(machine).GetWorkItem(p.WorkItemIds[1]);
            task.Fields["Title"].Value = "Guard the division & the modulo";
            task.Save();

            // All eight databases of TfsDatabases are picked; the remark and set name carry the
            // fresh suffix.
            Assert.True(new BackupServer().BackupTfsServer(machine, PickDatabases(machine, TfsDatabases), "remark " + u, "set" + u));

            // For both machines the set folder lies under this machine's Backup folder, named by
            // the history row's ID.
            string set = Path.Combine(Harness.StandInRoot, "TFSAPP", "Backup", SetId(machine, "set" + u).ToString());
            foreach (string db in TfsDatabases)
                Assert.True(File.Exists(Path.Combine(set, db + ".bak")));
            Assert.True(File.Exists(Path.Combine(set, "rskey.snk")));
            XmlDocument index = new XmlDocument();
            index.Load(Path.Combine(set, "ServerBackupInfo.xml"));
            // The index's root element is named after the machine and holds an element per project
            // name.
            XmlNode project = index.SelectSingleNode("/" + machine + "/" + p.Name);
            Assert.Equal(p.WorkItemIds.Length, project.SelectNodes("WorkItem").Count);
            // Each WorkItem node reads as id, colon, space, title; index 1 is the edited work
            // item, and the ampersand comes back as written.
            Assert.Equal(p.WorkItemIds[1] + ": Guard the division & the modulo", project.SelectNodes("WorkItem")[1].InnerText);
            Assert.Equal(TestProjects.Report, project.SelectSingleNode("Report").InnerText);
            Assert.Equal("http://" + machine + "/Sites/" + p.Name, project.SelectSingleNode("WssSite").InnerText);
        }

        [Fact]
        public void RestoreTFSServerBringsBackAWorkItemAndTheReportServerKeyOfTheSet()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("SrvRst"));
            string u = Unique();
            // The backup comes first, so the title edit and the key overwrite that follow are what
            // the restore has to undo.
            Assert.True(new BackupServer().BackupTfsServer("TFSAPP", PickDatabases("TFSAPP", TfsDatabases), "remark " + u, "set" + u));
            int id = SetId("TFSAPP", "set" + u);
            TfsWorkItem item = TestProjects.Store("TFSAPP").GetWorkItem(p.WorkItemIds[0]);
            item.Fields["Title"].Value = "changed";
            item.Save();
            // The report server key for TFSAPP is kept before being replaced, to compare with
            // after the restore.
            byte[] key = (byte[])Harness.Sql("TFSAPP", "ReportServer", "SELECT SymmetricKey FROM Keys WHERE MachineName = 'TFSAPP'");
            Harness.Sql("TFSAPP", "ReportServer", "UPDATE Keys SET SymmetricKey = @p0 WHERE MachineName = 'TFSAPP'", new byte[16]);

            string set = Path.Combine(Harness.StandInRoot, "TFSAPP", "Backup", id.ToString());
            // The restore takes the set folder and the history ID of the same set.
            Assert.True(new RestoreServer().RestoreTFSServer("TFSAPP", set, "restore " + u, id));

            // Expects the title the first work item had at backup time, not the "changed" written
            // afterwards.
            Assert.Equal("Division by zero crashes the calculator", TestProjects.Store("TFSAPP").GetWorkItem(p.WorkItemIds[0]).Title);
            Assert.Equal(key, (byte[])Harness.Sql("TFSAPP", "ReportServer", "SELECT SymmetricKey FROM Keys WHERE MachineName = 'TFSAPP'"));
        }

        [Fact]
        public void ABackupThatFailsOnADatabaseLeavesNoHistoryRowAndNoSet()
        {
            string u = Unique();
            // Only the test's own report server database is picked; a row for a database name the
            // data tier does not have is appended next.
            DataTable info = PickDatabases("TFSAPP", NewReportServerDatabase("TFSAPP", u));
            // a database gone from the data tier since the screen listed it
            info.Rows.Add("TfsMissing" + u, Harness.DataTierOf("TFSAPP"));

            // The backup must throw rather than return false.
            Assert.ThrowsAny<Exception>(delegate { new BackupServer().BackupTfsServer("TFSAPP", info, "remark " + u, "set" + u); });

            // After the failure neither a history row for the set nor a .bak of the real database,
            // in any set folder, may remain.
            Assert.Empty(new BackupServer().GetBackupHistory("TFSAPP").Select("BackupsetName = 'set" + u + "'"));
            Assert.Empty(Directory.GetFiles(Path.Combine(Harness.StandInRoot, "TFSAPP", "Backup"), "ReportServer_" + u + ".bak", SearchOption.AllDirectories));
        }
    }
}
