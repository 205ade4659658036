using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using TFSDataManager.Business;
using Xunit;

namespace TFSDataManager.Tests
{
    /// <summary>
    /// Server backup (on this machine and on machine B through its agent), the backup history and
    /// server restore, of databases picked from those Global.TFSInfo lists, as the backup screen lets
    /// the user pick: the report server's, or one of the test's own that it may restore.
    /// </summary>
    public class ServerBackupTests
    {
        private static string Unique()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }


        /// <summary>A report server database of the test's own, ReportServer_&lt;u&gt;, holding one report.</summary>
        private static string NewReportServerDatabase(string machine, string u)
        {
            File.WriteAllBytes(Path.Combine(Harness.StandInRoot, machine, "sql", "ReportServer_" + u + ".db"), new byte[0]);
            Harness.Sql(machine, "ReportServer_" + u, "CREATE TABLE Catalog (Path nvarchar(425), Name nvarchar(425))");
            Harness.Sql(machine, "ReportServer_" + u, "INSERT INTO Catalog (Path, Name) VALUES (@p0, @p1)", "/Reports/Report" + u, "Report" + u);
            return "ReportServer_" + u;
        }

        /// <summary>
        /// Gives the machine's report server its symmetric key, and returns the rows of
        /// Global.TFSInfo for the databases named (a name it does not list is added as typed).
        /// </summary>
        private static DataTable PickDatabases(string machine, params string[] names)
        {
            Harness.Sql(machine, "ReportServer", "DELETE FROM Keys WHERE MachineName = @p0", machine);
            Harness.Sql(machine, "ReportServer", "INSERT INTO Keys (MachineName, InstallationID, Client, SymmetricKey) VALUES (@p0, @p1, 1, @p2)",
                machine, Guid.NewGuid(), Guid.NewGuid().ToByteArray());

            DataTable info = new Global().TFSInfo(new Uri("http://" + machine + ":8080"), null);
            foreach (DataRow row in info.Select())
                if (Array.IndexOf(names, row["dbname"].ToString()) < 0) row.Delete();
            foreach (string name in names)
                if (info.Select("dbname = '" + name + "'").Length == 0) info.Rows.Add(name, Harness.DataTierOf(machine));
            info.AcceptChanges();
            return info;
        }

        /// <summary>The id of the set of that name in the backup history of the server.</summary>
        private static int SetId(string server, string set)
        {
            DataRow[] rows = new BackupServer().GetBackupHistory(server).Select("BackupsetName = '" + set + "'");
            Assert.Equal(1, rows.Length);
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

            Assert.True(new BackupServer().BackupTfsServer(machine, PickDatabases(machine, "ReportServer"), "remark " + u, "set" + u));

            string set = Path.Combine(Harness.StandInRoot, "TFSAPP", "Backup", SetId(machine, "set" + u).ToString());
            Assert.True(File.Exists(Path.Combine(set, "ReportServer.bak")));
            Assert.True(File.Exists(Path.Combine(set, "rskey.snk")));
            XmlDocument index = new XmlDocument();
            index.Load(Path.Combine(set, "ServerBackupInfo.xml"));
            XmlNode project = index.SelectSingleNode("/" + machine + "/" + p.Name);
            Assert.Equal(p.WorkItemIds.Length, project.SelectNodes("WorkItem").Count);
            Assert.Equal(TestProjects.Report, project.SelectSingleNode("Report").InnerText);
            Assert.Equal("http://" + machine + "/Sites/" + p.Name, project.SelectSingleNode("WssSite").InnerText);
        }

        [Fact]
        public void RestoreTFSServerBringsBackTheDatabasesAndTheReportServerKeyOfTheSet()
        {
            string u = Unique();
            string db = NewReportServerDatabase("TFSAPP", u);
            Assert.True(new BackupServer().BackupTfsServer("TFSAPP", PickDatabases("TFSAPP", db), "remark " + u, "set" + u));
            int id = SetId("TFSAPP", "set" + u);
            Harness.Sql("TFSAPP", db, "UPDATE Catalog SET Name = 'changed'");
            byte[] key = (byte[])Harness.Sql("TFSAPP", "ReportServer", "SELECT SymmetricKey FROM Keys WHERE MachineName = 'TFSAPP'");
            Harness.Sql("TFSAPP", "ReportServer", "UPDATE Keys SET SymmetricKey = @p0 WHERE MachineName = 'TFSAPP'", new byte[16]);

            string set = Path.Combine(Harness.StandInRoot, "TFSAPP", "Backup", id.ToString());
            Assert.True(new RestoreServer().RestoreTFSServer("TFSAPP", set, "restore " + u, id));

            Assert.Equal("Report" + u, Harness.Sql("TFSAPP", db, "SELECT Name FROM Catalog"));
            Assert.Equal(key, (byte[])Harness.Sql("TFSAPP", "ReportServer", "SELECT SymmetricKey FROM Keys WHERE MachineName = 'TFSAPP'"));
        }

        [Fact]
        public void ABackupThatFailsOnADatabaseLeavesNoHistoryRowAndNoSet()
        {
            string u = Unique();
            DataTable info = PickDatabases("TFSAPP", NewReportServerDatabase("TFSAPP", u), "TfsMissing" + u);

            Assert.ThrowsAny<Exception>(delegate { new BackupServer().BackupTfsServer("TFSAPP", info, "remark " + u, "set" + u); });

            Assert.Empty(new BackupServer().GetBackupHistory("TFSAPP").Select("BackupsetName = 'set" + u + "'"));
            Assert.Empty(Directory.GetFiles(Path.Combine(Harness.StandInRoot, "TFSAPP", "Backup"), "ReportServer_" + u + ".bak", SearchOption.AllDirectories));
        }
    }
}
