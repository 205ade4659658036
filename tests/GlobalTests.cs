/*
 * Checks the Global facade against shared state: the ServerList.xml file in the bin folder,
 * TFSManagement's Transactions table, the data tiers of TFSAPP and TFSB, and a work item file
 * written by the test itself. Tests that touch ServerList.xml run inside WithServerList, which
 * starts them with no file and puts the original back afterwards. The rollback test writes its
 * rows straight through TFSDB under a random TypeID, then expects Global to remove them newest
 * first. The DAT file test builds the backup DataSet in memory and checks how ReadDATFile names
 * and types its columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using PelteMex.Data.ManagementDB;
using TFSDataManager.Business;
using Xunit;

namespace TFSDataManager.Tests
{
    /// <summary>
    /// The jobs of the Global facade: the server list (ServerList.xml beside the 009 dll), the
    /// registered databases of a server, the data tiers, rolling back a transaction and reading a
    /// backed-up work item.
    /// </summary>
    public class GlobalTests
    {
        private static string ServerListFile
        {
            get { return Path.Combine(Harness.BinFolder, "ServerList.xml"); }
        }

        private static string Unique()
        {
            // The first eight hex digits of a new Guid give names of servers that cannot exist and
            // unique titles and folders.
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>Runs a test on ServerList.xml and puts the file back as it was.</summary>
        private static void WithServerList(Action test)
        {
            // The file is saved before deletion, so a test that fails still leaves ServerList.xml
            // as it found it, or absent if it was absent.
            byte[] saved = File.Exists(ServerListFile) ? File.ReadAllBytes(ServerListFile) : null;
            try
            {
                File.Delete(ServerListFile);
                test();
            }
            finally
            {
                if (saved != null) File.WriteAllBytes(ServerListFile, saved);
                else File.Delete(ServerListFile);
            }
        }

        [Fact]
        public void ServerListIsCreatedAndAValidatedServerIsAddedAndRemoved()
        {
            WithServerList(delegate
            {
                Global global = new Global();
                // With no file, the list comes back empty and the file is created, as the next
                // line checks.
                Assert.Empty(global.GetTFSServerList().Rows);
                Assert.True(File.Exists(ServerListFile));

                Assert.True(global.ValidateTFSServerName("tfsb", 8080));
                DataTable list = global.GetTFSServerList();
                Assert.Equal(1, list.Rows.Count);
                Assert.Equal("TFSB", list.Rows[0]["Name"]);
                // The lower-case name is kept upper-cased, and the URI is built from the name and
                // port with a trailing slash.
                Assert.Equal("http://tfsb:8080/", list.Rows[0]["URI"]);
                // added again, the name stands twice; removing it takes both entries
                Assert.True(global.ValidateTFSServerName("tfsb", 8080));

                // False means removal, and it has to take both entries added above for the list to
                // end up empty.
                global.UpdateXMLFile("tfsb", "http://tfsb:8080/", false);
                Assert.Empty(global.GetTFSServerList().Rows);
            });
        }

        [Fact]
        public void AServerThatCannotSignInIsNotAddedToTheList()
        {
            WithServerList(delegate
            {
                Global global = new Global();
                // The file is created first, so the last check shows only that a failed validation
                // adds nothing.
                global.GetTFSServerList();
                // An unknown server makes validation throw rather than return false.
                Assert.ThrowsAny<Exception>(delegate { global.ValidateTFSServerName("NOSRV" + Unique(), 8080); });
                Assert.Empty(global.GetTFSServerList().Rows);
            });
        }

        [Theory]
        [InlineData("TFSAPP")]
        [InlineData("TFSB")]
        public void TFSInfoListsTheRegisteredReportServerAndWssDatabasesOfAServer(string machine)
        {
            // The table is named after the server, with case ignored in the comparison below.
            DataTable info = new Global().TFSInfo(new Uri("http://" + machine + ":8080"), null);

            List<string> names = new List<string>();
            foreach (DataRow row in info.Rows) names.Add(row["dbname"].ToString());
            // registered by TFS setup in TfsIntegration, found on the data tier, and read from the agent's settings
            Assert.Contains("TfsWorkItemTracking", names);
            Assert.Contains("ReportServer", names);
            Assert.Contains("WSS_Config", names);
            Assert.Contains("WSS_Content", names);
            Assert.Equal(machine, info.TableName, StringComparer.OrdinalIgnoreCase);
        }

        [Fact]
        public void GetDataTierNameGivesThisMachinesSettingAndMachineBsThroughItsAgent()
        {
            Global global = new Global();
            Assert.Equal(Harness.DataTier, global.GetDataTierName("TFSAPP"));
            Assert.Equal(Harness.DataTierOf("TFSB"), global.GetDataTierName("TFSB"));
            Assert.ThrowsAny<Exception>(delegate { global.GetDataTierName("NOSRV" + Unique()); });
        }

        [Fact]
        public void RollBackTransactionRemovesTheNewestTransactionOfItsTypeUntilNoneIsLeft()
        {
            // Next excludes its upper bound, so the type falls between 1000 and 31999, keeping
            // other rows most likely out of this test's type.
            short type = (short)new Random().Next(1000, 32000);
            int older, newer;
            using (TFSDB db = new TFSDB(string.Format("Server={0};Database=TFSManagement;Integrated Security=SSPI", Harness.DataTier)))
            {
                older = Insert(db, type);
                // The second insert is the newer one and must be the first rolled back.
                newer = Insert(db, type);
            }

            Global global = new Global();
            Assert.Equal(newer, global.RollBackTransaction("TFSAPP", type));
            Assert.Equal(older, global.RollBackTransaction("TFSAPP", type));
            // Zero means no transaction of this type was left to remove.
            Assert.Equal(0, global.RollBackTransaction("TFSAPP", type));
        }

        private static int Insert(TFSDB db, short type)
        {
            TransactionsRow row = new TransactionsRow();
            row.Name = "RollBack test " + type;
            row.DateCreated = DateTime.Now;
            row.TypeID = type;
            row.Status = 0;
            row.Server = "TFSAPP";
            db.TransactionsCollection.Insert(row);
            // The ID is read after Insert, which fills it in on the row.
            return row.ID;
        }

        [Fact]
        public void ReadDATFileReadsABackedUpWorkItem()
        {
            // A work item file as 002 WorkItem.Backup writes it: its fields as untyped columns of WIInfo.
            DataTable wiInfo = new DataTable("WIInfo");
            foreach (string field in new string[] { "ID", "Title", "State", "Reason", "Work Item Type" })
                wiInfo.Columns.Add(field, typeof(object));
            wiInfo.Rows.Add(4711, "Crash on save " + Unique(), "Active", "New", "Bug");
            DataSet backup = new DataSet();
            backup.Tables.Add(wiInfo);
            backup.Tables.Add(new DataTable("HyperLink"));
            string folder = Path.Combine(Path.GetTempPath(), "WorkItems_" + Unique());
            string file = Path.Combine(Directory.CreateDirectory(folder).FullName, "wrkItem_4711.xml");
            // The schema is written with the data, so 4711 is read back as an Int32, which the
            // Assert.Equal on ID requires.
            backup.WriteXml(file, XmlWriteMode.WriteSchema);
            try
            {
                DataRow read = new Global().ReadDATFile(file).Rows[0];
                Assert.Equal(4711, read["ID"]);
                Assert.Equal(wiInfo.Rows[0]["Title"], read["Title"]);
                // The "Work Item Type" column of the file comes back as "Type".
                Assert.Equal("Bug", read["Type"]);
                Assert.Equal("Active", read["State"]);
            }
            finally
            {
                // The temporary folder is removed with its file even when an assertion fails.
                Directory.Delete(folder, true);
            }
        }
    }
}
