using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using PelteMex.TFS.Management;
using TFSDataManager.Business;
using WorkItem = Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem;
using Xunit;

namespace TFSDataManager.Tests
{
    /// <summary>
    /// Team projects as the project screens handle them: their details, a whole-project backup (on this machine,
    /// and on machine B through its agent), the restore of such a set, and deleting a project.
    /// </summary>
    public class ProjectTests
    {

        /// <summary>The folder of a backup set of this machine.</summary>
        private static string SetFolder(int id)
        {
            // The folder is always under TFSAPP, even when the machine is TFSB: the theory expects
            // a set made through B's agent to be stored in this machine's Backup folder.
            return Path.Combine(Harness.StandInRoot, "TFSAPP", "Backup", id.ToString());
        }

        /// <summary>Backs the project up as the backup screen does: the project picked from GetProjectInfo.</summary>
        private static Utility.ProjectBackupInfo Backup(TestProject p)
        {
            TFSProjectInfo info = new BackupProject().GetProjectInfo(p.Name, p.Machine);
            // The remark and set name include the project name, so sets from different tests can
            // be told apart.
            return new BackupProject().BackupTfsProject(info, p.Machine, "remark " + p.Name, "set " + p.Name);
        }

        [Fact]
        public void ProjectDetailsGiveServerSiteAndStructureAndNullForAnUnknownName()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("Info"));
            // A second project on the same machine means the lookup must match by name rather than
            // return the only project there.
            TestProjects.Create("TFSAPP", TestProjects.NewName("Other"));

            // The name is passed upper-cased, so the lookup must ignore case; info.Name must still
            // come back in the project's own casing.
            TFSProjectInfo info = new BackupProject().GetProjectInfo(p.Name.ToUpperInvariant(), "TFSAPP");
            Assert.Equal(p.Name, info.Name);
            Assert.Equal(new Uri(p.Uri), info.Location);
            // Server is expected in lower case even though the machine is named "TFSAPP".
            Assert.Equal("tfsapp", info.Server);
            Assert.Equal(new Uri(p.SiteUrl), info.WSS);
            // Select() with no filter returns every node row, and sorting removes any dependence
            // on row order.
            Assert.Equal(new[] { "Area", "Iteration" }, info.Structure.NodeInfo.Select().Select(n => (string)n["Name"]).OrderBy(n => n));
            Assert.Contains(p.Name, new RestoreProject().GetProjects("TFSAPP").Select(i => i.Name));
            Assert.Equal(p.Uri, new RestoreProject().GetProject(p.Name, "TFSAPP").Location.ToString());

            // An unknown project or an unknown server gives null rather than throwing.
            Assert.Null(new BackupProject().GetProjectInfo("No" + p.Name, "TFSAPP"));
            Assert.Null(new RestoreProject().GetProject(p.Name, "NOSUCHSERVER"));
        }

        [Theory]
        [InlineData("TFSAPP")]
        [InlineData("TFSB")]
        public void BackupTfsProjectRunsEveryStageIntoTheSet(string machine)
        {
            TestProject p = TestProjects.Create(machine, TestProjects.NewName("Bkp"));

            Utility.ProjectBackupInfo result = Backup(p);

            Assert.True(result.ProjectInfo && result.WorkIteminfo && result.WSSInfo && result.SourceCodeInfo
                && result.ProjectReportInfo && result.ProjectDocumentInfo && result.BuildInfo);
            string set = SetFolder(result.TransactionId);
            // Each path is made relative by removing the set folder and its separator, e.g.
            // "<set>/Reports/Work Items.rdl" becomes "Reports/Work Items.rdl".
            string[] files = Directory.GetFiles(set, "*", SearchOption.AllDirectories).Select(f => f.Substring(set.Length + 1)).ToArray();
            string[] expected = { "Project Info/project_" + p.Name + ".xml", "WorkItems/wrkItem_" + p.WorkItemIds[0] + ".xml",
                "WorkItems/wrkItem_" + p.WorkItemIds[1] + ".xml", "WorkItems/Attachments/" + p.WorkItemIds[0] + "/repro.txt",
                "WorkItems/StoredQueries.xml", "WorkItems/WITypes/Bug.xml", "WorkItems/WITypes/Task.xml", "WorkItems/WITypes/GlobalList.xml",
                "WssSite/WssSite.bak", "SourceCode/SourceCodeInfo.xml", "SourceCode/Calculator/Calculator.sln", "Reports/Work Items.rdl",
                "Documents/Shared Documents/Vision.txt", "Build/build_" + p.Name + ".dat", "Build/DefinitionDetails.xml" };
            // Except checks only that every expected file is present; extra files in the set are
            // allowed.
            Assert.Empty(expected.Except(files));
            // The .vssscc binding file and the bin output sit in the solution folder but must not
            // be copied into the set.
            Assert.DoesNotContain(files, f => f.EndsWith(".vssscc") || f.Contains("/bin/"));
            Assert.Contains("<WORKITEMTYPE name=\"Bug\">", File.ReadAllText(Path.Combine(set, "WorkItems/WITypes/Bug.xml")));
            Assert.Contains(TestProjects.Query, File.ReadAllText(Path.Combine(set, "WorkItems/StoredQueries.xml")));
            DataSet project = new DataSet();
            project.ReadXml(Path.Combine(set, "Project Info/project_" + p.Name + ".xml"), XmlReadMode.ReadSchema);
            // There are two CSS_NODE rows because the project's two structures, Area and
            // Iteration, are each secured once.
            Assert.Equal(2, project.Tables["tbl_security_objects"].Select("class_id = 'CSS_NODE'").Length);
        }

        [Theory]
        [InlineData("TFSAPP")]
        [InlineData("TFSB")]
        public void RestoreTeamProjectPutsTheBackedUpProjectBack(string machine)
        {
            TestProject p = TestProjects.Create(machine, TestProjects.NewName("Rst"));
            int id = Backup(p).TransactionId;
            RestoreProject restore = new RestoreProject();
            // StringSplitOptions.None keeps any empty field, so the name, URI and site URL stay at
            // indexes 0, 1 and 2.
            string[] details = restore.GetProjectDetails(id).Split(new[] { "::" }, StringSplitOptions.None);
            Assert.Equal(new[] { p.Name, p.Uri, new Uri(p.SiteUrl).ToString() }, details);
            WorkItem bug = TestProjects.Store(p.Machine).GetWorkItem(p.WorkItemIds[0]);
            string title = bug.Title;
            // The work item title and the process template property are changed after the backup,
            // so the restore has to put both back.
            bug.Fields["Title"].Value = "Changed after the backup";
            bug.Save();
            Harness.Sql(machine, "TfsIntegration", "UPDATE tbl_project_properties SET value = 'Changed' WHERE project_id = @p0", p.Id);

            Assert.True(restore.RestoreTeamProject(p.Name, details[2], machine, id, "restore " + p.Name));

            Assert.Equal(title, TestProjects.Store(p.Machine).GetWorkItem(p.WorkItemIds[0]).Title);
            Assert.Equal("MSF for Agile Software Development - v4.2",
                Harness.Sql(machine, "TfsIntegration", "SELECT value FROM tbl_project_properties WHERE project_id = @p0", p.Id));
            // The build definition is found through its group, whose TeamProject column holds the
            // project URI.
            Assert.Equal(TestProjects.BuildDefinition, Harness.Sql(machine, "TfsBuild", "SELECT d.DefinitionName FROM tbl_BuildDefinition d, tbl_BuildGroup g " +
                "WHERE d.GroupId = g.GroupId AND g.TeamProject = @p0", p.Uri));

            // A server whose property table holds fewer rows than the set: the restore adds the project's rows.
            Harness.Sql(machine, "TfsIntegration", "DELETE FROM tbl_project_properties");
            Assert.True(restore.RestoreTeamProject(p.Name, details[2], machine, id, "restore " + p.Name));
            Assert.Equal("MSF for Agile Software Development - v4.2",
                Harness.Sql(machine, "TfsIntegration", "SELECT value FROM tbl_project_properties WHERE project_id = @p0", p.Id));
        }

        [Fact]
        public void DeleteProjectRemovesTheProjectAndItsData()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("Del"));

            new RestoreProject().DeleteProject(p.Name, "TFSAPP");

            Assert.Null(new BackupProject().GetProjectInfo(p.Name, "TFSAPP"));
            // Reading a work item of the deleted project is expected to throw ArgumentException.
            Assert.Throws<ArgumentException>(() => TestProjects.Store(p.Machine).GetWorkItem(p.WorkItemIds[0]));
            // Version control stores paths with backslashes, hence the "$\Name\%" pattern. The
            // count is converted to Int64 because Harness.Sql may already have turned it into an
            // int.
            Assert.Equal(0L, Convert.ToInt64(Harness.Sql("TFSAPP", "TfsVersionControl", "SELECT COUNT(*) FROM tbl_Version WHERE FullPath LIKE @p0", "$\\" + p.Name + "\\%")));
            Assert.False(Directory.Exists(Path.Combine(Harness.StandInRoot, "TFSAPP", "sharepoint", "Sites", p.Name)));
            Assert.False(Directory.Exists(Path.Combine(Harness.StandInRoot, "TFSAPP", "reports", p.Name)));
        }
    }
}
