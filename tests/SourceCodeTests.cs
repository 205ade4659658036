/*
 * Drives BackupSourceCode, RestoreSourceCode and OneClickMigrate against team projects that
 * TestProjects creates on this machine and on TFSB. Solutions supplies the rows (SolutionName,
 * CheckinPath, PhysicalPath) that the backup and migration calls take. SetId finds the history row
 * of a named set, whose ID names its folder under Backup, and ServerFile reads what reached
 * version control. Restore and migration tests first write a file that exists only in the working
 * folder, so its arrival on the server shows the working copy was carried. The tests share the
 * backup folder and history and tell their sets apart by fresh names.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Client;
using TFSDataManager.Business;
using Xunit;

namespace TFSDataManager.Tests
{
    /// <summary>
    /// Source code: the solutions of a project, their backup into a set, their restore (into the
    /// same project, or into a project of machine B), the check of a destination folder, and the
    /// one-click migration of solutions to machine B, as the source-code screens call them.
    /// </summary>
    public class SourceCodeTests
    {
        /// <summary>The solution row of the project, as the backup screen lists it.</summary>
        private static DataTable Solutions(TestProject p)
        {
            // The project name comes before the machine here, the reverse of the other calls.
            return new BackupSourceCode().GetSolutions(p.Name, p.Machine);
        }

        /// <summary>The id of the backup set of that name (a source-code set, TypeID 12) in the server's history.</summary>
        private static int SetId(string server, string set)
        {
            // Exactly one history row may carry the set name, and its TypeID must be 12.
            DataRow[] rows = new BackupServer().GetBackupHistory(server).Select("BackupsetName = '" + set + "'");
            Assert.Equal(1, rows.Length);
            Assert.Equal(12, Convert.ToInt32(rows[0]["TypeID"]));
            return Convert.ToInt32(rows[0]["ID"]);
        }

        /// <summary>The BackupFolder of this machine.</summary>
        private static readonly string Backup = Path.Combine(Path.Combine(Harness.StandInRoot, "TFSAPP"), "Backup");

        /// <summary>The latest checked-in content of a server item, or null when there is none.</summary>
        private static string ServerFile(string machine, string serverItem)
        {
            // Connects to the machine's TFS on port 8080 and takes its version control service.
            VersionControlServer vcs = (VersionControlServer)new TeamFoundationServer("http://" + machine + ":8080").GetService(typeof(VersionControlServer));
            // An absent or deleted file yields null instead of an exception, so a test's equality
            // check simply fails when content never arrived.
            if (!vcs.ServerItemExists(serverItem, VersionSpec.Latest, DeletedState.NonDeleted, ItemType.File))
                return null;
            // The item is downloaded into a temporary file, read as text, and the file deleted.
            string file = Path.GetTempFileName();
            vcs.GetItem(serverItem).DownloadFile(file);
            string content = File.ReadAllText(file);
            File.Delete(file);
            return content;
        }

        [Fact]
        public void GetSolutionsListsTheSolutionsMappedInAWorkspace()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("SlnList"));

            DataTable solutions = Solutions(p);

            // A new project has exactly one solution row.
            Assert.Equal(1, solutions.Rows.Count);
            Assert.Equal(TestProjects.Solution, solutions.Rows[0]["SolutionName"]);
            // The check-in path uses backslashes after $\ and ends with one, unlike the $/ server
            // paths used elsewhere.
            Assert.Equal(@"$\" + p.Name + @"\" + TestProjects.Solution + @"\", solutions.Rows[0]["CheckinPath"]);
            Assert.Equal(p.SolutionFolder, solutions.Rows[0]["PhysicalPath"]);
        }

        [Fact]
        public void BackupSolutionCopiesTheSolutionWithoutBuildOutputAndBindingsAndRecordsIt()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("SlnBak"));
            DataRow sln = Solutions(p).Rows[0];
            string set = TestProjects.NewName("set");
            // the user's own edit in the working folder
            Workspace ws = ((VersionControlServer)new TeamFoundationServer("http://" + p.Machine + ":8080").GetService(typeof(VersionControlServer))).GetWorkspace(p.SolutionFolder);
            // The user's pending edit on the solution's .cs must survive the backup, which the
            // assertion after the call checks.
            ws.PendEdit(Path.Combine(p.SolutionFolder, TestProjects.Solution + ".cs"), RecursionType.None);

            // Each solution field is passed from the listed row as it stands.
            Assert.True(new BackupSourceCode().BackupSolution(p.Machine, p.Name, (string)sln["SolutionName"], (string)sln["CheckinPath"], (string)sln["PhysicalPath"], "remark", set));

            // the backup leaves no edit of its own pending, and the user's in place
            Assert.Equal(new[] { "$/" + p.Name + "/" + TestProjects.Solution + "/" + TestProjects.Solution + ".cs" }, Array.ConvertAll(ws.GetPendingChanges(), c => c.ServerItem));
            // The copy lands in Backup, then the set ID, then SourceCode, then the solution name.
            string copy = Path.Combine(Path.Combine(Path.Combine(Backup, SetId(p.Machine, set).ToString()), "SourceCode"), TestProjects.Solution);
            // Only extensions are compared after an ordinal sort; with the empty subfolder check,
            // the copy must hold exactly one .cs, .csproj and .sln file and no folders.
            string[] files = Array.ConvertAll(Directory.GetFiles(copy), f => Path.GetExtension(f));
            Array.Sort(files, StringComparer.Ordinal);
            Assert.Equal(new[] { ".cs", ".csproj", ".sln" }, files);
            Assert.Empty(Directory.GetDirectories(copy));
            XmlDocument info = new XmlDocument();
            // SourceCodeInfo.xml sits beside the solution folders in the set's SourceCode folder.
            info.Load(Path.Combine(Path.GetDirectoryName(copy), "SourceCodeInfo.xml"));
            // The indexer returns the first child element named after the solution.
            XmlElement entry = info.DocumentElement[TestProjects.Solution];
            // The root element carries the machine name in lower case, though TFSAPP was passed in
            // upper case.
            Assert.Equal("tfsapp", info.DocumentElement.Name);
            Assert.Equal(TestProjects.Solution, entry["FileName"].InnerText);
            Assert.Equal(p.SolutionFolder, entry["PhysicalPath"].InnerText);
            // The workspace recorded is the project name.
            Assert.Equal(p.Name, entry["WorkSpace"].InnerText);
        }

        [Fact]
        public void BackupSourceBacksUpEverySolutionOfTheListInOneSet()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("SrcBak"));
            string set = TestProjects.NewName("set");

            // The whole solution list goes in one call under one set name.
            Assert.True(new BackupSourceCode().BackupSource(p.Machine, p.Name, Solutions(p), "remark", set));

            string source = Path.Combine(Path.Combine(Backup, SetId(p.Machine, set).ToString()), "SourceCode");
            // Each solution gets its own folder inside the set's SourceCode folder.
            Assert.True(File.Exists(Path.Combine(Path.Combine(source, TestProjects.Solution), TestProjects.Solution + ".sln")));
        }

        [Fact]
        public void ABackupThatFailsLeavesNoSet()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("SrcBad"));
            DataTable solutions = Solutions(p);
            // A second solution whose folder no workspace maps.
            solutions.Rows.Add("Lost", @"$\" + p.Name + @"\Lost\", Path.Combine(p.WorkFolder, "Lost"));
            string set = TestProjects.NewName("set");

            // The call must throw, not return false.
            Assert.ThrowsAny<Exception>(() => new BackupSourceCode().BackupSource(p.Machine, p.Name, solutions, "remark", set));

            // No history row may carry the set name.
            Assert.Equal(0, new BackupServer().GetBackupHistory(p.Machine).Select("BackupsetName = '" + set + "'").Length);
            // nor the folder of the first solution, which was backed up
            foreach (string info in Directory.GetFiles(Backup, "SourceCodeInfo.xml", SearchOption.AllDirectories))
                Assert.DoesNotContain(p.Name, File.ReadAllText(info));
        }

        /// <summary>Backs up the project's solution (a file only in its working folder, not yet checked in, beside it) into a new set.</summary>
        private static int BackupWithLocalFile(TestProject p, string file)
        {
            // The file's text names the project, so a server copy shows which project it came
            // from; it is written but not checked in.
            File.WriteAllText(Path.Combine(p.SolutionFolder, file), "// " + p.Name + "\r\n");
            DataRow sln = Solutions(p).Rows[0];
            string set = TestProjects.NewName("set");
            // The backup runs after the file exists, so the set holds it.
            Assert.True(new BackupSourceCode().BackupSolution(p.Machine, p.Name, (string)sln["SolutionName"], (string)sln["CheckinPath"], (string)sln["PhysicalPath"], "remark", set));
            // Returns the history ID, which restore takes as the set to read.
            return SetId(p.Machine, set);
        }

        [Fact]
        public void RestoreSourcCodePutsTheSolutionBackIntoItsWorkingFolderAndChecksItIn()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("SlnRes"));
            int id = BackupWithLocalFile(p, "Memory.cs");
            // The .cs contents are kept to compare; then the local-only file is deleted and the
            // .cs overwritten, so only the backup can bring either back.
            string cs = Path.Combine(p.SolutionFolder, TestProjects.Solution + ".cs"), original = File.ReadAllText(cs);
            File.Delete(Path.Combine(p.SolutionFolder, "Memory.cs"));
            File.WriteAllText(cs, "lost");

            // Arguments run source machine, target machine, source project, target project, set
            // ID, remark and solution name; here source and target are the same.
            Assert.True(new RestoreSourceCode().RestoreSourcCode(p.Machine, p.Machine, p.Name, p.Name, id, "remark", TestProjects.Solution));

            Assert.Equal(original, File.ReadAllText(cs));
            // Memory.cs was never checked in, so its content on the server shows the restore
            // checked in the restored folder.
            Assert.Equal("// " + p.Name + "\r\n", ServerFile(p.Machine, "$/" + p.Name + "/" + TestProjects.Solution + "/Memory.cs"));
        }

        [Fact]
        public void RestoreSourcCodeChecksTheSolutionInToAProjectOfMachineB()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("SlnSrc"));
            TestProject b = TestProjects.Create("TFSB", TestProjects.NewName("SlnDst"));
            int id = BackupWithLocalFile(p, "Memory.cs");

            // Same kind of set, but the target is the TFSB project, so the server path below uses
            // its project name.
            Assert.True(new RestoreSourceCode().RestoreSourcCode(p.Machine, b.Machine, p.Name, b.Name, id, "remark", TestProjects.Solution));

            Assert.Equal("// " + p.Name + "\r\n", ServerFile(b.Machine, "$/" + b.Name + "/" + TestProjects.Solution + "/Memory.cs"));
        }

        [Fact]
        public void VerifyLocationTellsWhetherAFolderIsMappedInAWorkspace()
        {
            TestProject b = TestProjects.Create("TFSB", TestProjects.NewName("SlnLoc"));

            // A new project's solution folder is mapped; a folder named Unmapped under the work
            // folder is expected not to be.
            Assert.True(new RestoreSourceCode().VerifyLocation(b.Machine, b.SolutionFolder));
            Assert.False(new RestoreSourceCode().VerifyLocation(b.Machine, Path.Combine(b.WorkFolder, "Unmapped")));
        }

        /// <summary>The transactions of the migrations of the project still recorded on this machine.</summary>
        private static int Migrations(string project)
        {
            // Reads TFSManagement on this machine's data tier directly, whichever machine the
            // migration went to.
            using (SqlConnection c = new SqlConnection(string.Format("Server={0};Database=TFSManagement;Integrated Security=SSPI", Harness.DataTierOf("TFSAPP"))))
            {
                c.Open();
                // Counts rows whose ProjectDetails equals the project name, bound as a parameter.
                SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM Transactions WHERE ProjectDetails = @p0", c);
                cmd.Parameters.AddWithValue("@p0", project);
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void OneClickMigrateSourceCodeCarriesTheListedSolutionsToMachineB()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("SrcMig"));
            TestProject b = TestProjects.Create("TFSB", TestProjects.NewName("SrcTgt"));
            // A working-folder-only file, so the migration must carry the working copy to reach
            // TFSB.
            File.WriteAllText(Path.Combine(p.SolutionFolder, "Memory.cs"), "// memory\r\n");

            // The full solution list is passed, as the screen lists it.
            Assert.True(new OneClickMigrate().OneClickMigrateSourceCode(p.Machine, b.Machine, p.Name, b.Name, Solutions(p)));

            Assert.Equal("// memory\r\n", ServerFile(b.Machine, "$/" + b.Name + "/" + TestProjects.Solution + "/Memory.cs"));
            // A finished migration must leave no transaction row for the source project on this
            // machine.
            Assert.Equal(0, Migrations(p.Name));
        }

        [Fact]
        public void OneClickMigrateSolutionCarriesOneSolutionToMachineB()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("SlnMig"));
            TestProject b = TestProjects.Create("TFSB", TestProjects.NewName("SlnTgt"));
            File.WriteAllText(Path.Combine(p.SolutionFolder, "Memory.cs"), "// memory\r\n");
            DataRow sln = Solutions(p).Rows[0];

            // One solution, given by the three fields of its row.
            Assert.True(new OneClickMigrate().OneClickMigrateSolution(p.Machine, b.Machine, p.Name, b.Name, (string)sln["SolutionName"], (string)sln["CheckinPath"], (string)sln["PhysicalPath"]));

            Assert.Equal("// memory\r\n", ServerFile(b.Machine, "$/" + b.Name + "/" + TestProjects.Solution + "/Memory.cs"));
            // As with the list migration, no transaction row may remain.
            Assert.Equal(0, Migrations(p.Name));
        }
    }
}
