using System;
using System.IO;
using Microsoft.TeamFoundation.Build.Client;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using PelteMex.TFS.Management;
using TFSDataManager.Business;
using Xunit;

namespace TFSDataManager.Tests
{
    /// <summary>
    /// Whole-project migration onto machine B: from a backup set (MigrateProject), and backup plus
    /// migration in one call (OneClickMigrate); B's agent creates the project and restores its parts.
    /// </summary>
    public class MigrationTests
    {
        /// <summary>The project, its work item types and work items, solution, site document, report and build definition are on B.</summary>
        private static void AssertMigratedToB(TestProject p)
        {
            TeamFoundationServer tfs = new TeamFoundationServer("http://TFSB:8080");
            WorkItemStore store = (WorkItemStore)tfs.GetService(typeof(WorkItemStore));
            Project project = store.Projects[p.Name];
            Assert.Equal(TestProjects.WorkItemTypes.Length, project.WorkItemTypes.Count);
            Assert.Equal(new string[] { "Division by zero crashes the calculator", "Guard the division" }, Titles(store.Query(
                "SELECT [System.Id] FROM WorkItems WHERE [System.TeamProject] = '" + p.Name + "'")));
            VersionControlServer vcs = (VersionControlServer)tfs.GetService(typeof(VersionControlServer));
            Assert.Equal(ItemType.File, vcs.GetItem("$/" + p.Name + "/" + TestProjects.Solution + "/" + TestProjects.Solution + ".sln").ItemType);
            string b = Path.Combine(Harness.StandInRoot, "TFSB");
            Assert.True(File.Exists(Path.Combine(b, "sharepoint", "Sites", p.Name, TestProjects.Library, TestProjects.Document)));
            Assert.True(File.Exists(Path.Combine(b, "reports", p.Name, TestProjects.Report + ".rdl")));
            IBuildServer builds = (IBuildServer)tfs.GetService(typeof(IBuildServer));
            Assert.Equal(TestProjects.BuildDefinition, builds.GetBuildDefinition(p.Name, TestProjects.BuildDefinition).Name);
        }

        /// <summary>The titles in order: the set's work items are created in the order their files are listed.</summary>
        private static string[] Titles(WorkItemCollection items)
        {
            string[] titles = new string[items.Count];
            for (int i = 0; i < items.Count; i++) titles[i] = items[i].Title;
            Array.Sort(titles);
            return titles;
        }

        [Fact]
        public void MigrateProjectPutsABackedUpProjectOnMachineB()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("Mig"));
            TFSProjectInfo info = new BackupProject().GetProjectInfo(p.Name, "TFSAPP");
            Utility.ProjectBackupInfo set = new BackupProject().BackupTfsProject(info, "TFSAPP", "before the move", "set" + p.Name);

            Assert.True(new MigrateProject().migrateProject("TFSAPP", "TFSB", p.Name, info.WSS.ToString(), set.TransactionId,
                @"\\TFSAPP\Backup\" + set.TransactionId + @"\", "moved to B"));
            AssertMigratedToB(p);
        }

        [Fact]
        public void OneClickMigrateProjectBacksUpAndMovesTheProjectToB()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("One"));

            Assert.True(new OneClickMigrate().OneClickMigrateProject("TFSAPP", "TFSB", p.Name));
            AssertMigratedToB(p);
        }

        /// <summary>
        /// Migrating onto a machine that has a project of that name: creating it fails, B's agent
        /// answers false before it reads the set, and B's project keeps its work items.
        /// </summary>
        [Fact]
        public void MigrateProjectOntoAMachineThatHasTheProjectAnswersFalse()
        {
            TestProject b = TestProjects.Create("TFSB", TestProjects.NewName("Dup"));

            Assert.False(new MigrateProject().migrateProject("TFSAPP", "TFSB", b.Name, "http://tfsapp/Sites/" + b.Name, 0, @"\\TFSAPP\Backup\0\", "no set"));
            WorkItemStore store = (WorkItemStore)new TeamFoundationServer("http://TFSB:8080").GetService(typeof(WorkItemStore));
            Assert.Equal(2, store.Query("SELECT [System.Id] FROM WorkItems WHERE [System.TeamProject] = '" + b.Name + "'").Count);
        }
    }
}
