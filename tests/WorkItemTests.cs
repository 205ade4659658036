/*
 * Tests the tool's work item screens against the emulated machines TFSAPP and TFSB. Each test
 * makes fresh team projects with TestProjects.Create, whose Bug links to the Task and carries a
 * hyperlink and an attachment. It then drives BackupWorkItem, RestoreWorkItem and OneClickMigrate
 * and checks the results through the work item store, the backup folder on disk and database rows.
 * Restore and migration tests first call Backup, which runs the backup and returns the set's
 * history ID that those calls take. The store is read ordered by System.Id, so expected arrays
 * list the Bug before the Task, in their creation order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using TfsWorkItem = Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem;
using WorkItem = TFSDataManager.Business.WorkItem;
using TFSDataManager.Business;
using Xunit;

namespace TFSDataManager.Tests
{
    /// <summary>
    /// Work items as the work item screens handle them: the list of a project's items, their backup as a set,
    /// the restore of one item or of the set, and their migration to the same project on machine B.
    /// </summary>
    public class WorkItemTests
    {
        /// <summary>Backs up the project's work items as the screen does; returns the id of the set in the history.</summary>
        private static int Backup(TestProject p)
        {
            // The set name is "set" plus the project name. Project names come from NewName and are
            // new on each run, so the history lookup below matches exactly one row.
            Assert.True(new BackupWorkItem().BackupWorkitems(p.Machine, "remark " + p.Name, p.Name, "all items", "set" + p.Name));
            // The filter string is built by plain concatenation. This works because NewName yields
            // only the prefix and hex digits, so there are no quotes to escape.
            DataRow set = new BackupServer().GetBackupHistory(p.Machine).Select("BackupsetName = 'set" + p.Name + "'").Single();
            Assert.Equal(10, Convert.ToInt32(set["TypeID"]));
            return Convert.ToInt32(set["ID"]);
        }


        private static string WorkItemsFolder(int id)
        {
            return Path.Combine(Harness.StandInRoot, "TFSAPP", "Backup", id.ToString(), "WorkItems");
        }

        /// <summary>The titles of the project's work items on the machine, by ID.</summary>
        private static string[] Titles(string machine, string project)
        {
            // The project name is concatenated into WIQL, which is fine for NewName names. The
            // ORDER BY makes copies restored into a project come last, because they get higher IDs
            // (see RestoreItemIntoAnotherProjectAddsItThere).
            return TestProjects.Store(machine).Query("SELECT [System.Id] FROM WorkItems WHERE [System.TeamProject] = '" + project + "' ORDER BY [System.Id]")
                .Select(w => w.Title).ToArray();
        }

        [Fact]
        public void GetProjectWorkitemsAndGetWorkItemsListTheProjectsItems()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("WiList"));

            DataTable items = new BackupWorkItem().GetProjectWorkitems(p.Name, "TFSAPP");
            // Both rows come back in the Bug, Task order of TestProject.WorkItemIds.
            Assert.Equal(p.WorkItemIds, items.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ID"])));
            Assert.Equal(new[] { "Bug", "Task" }, items.Rows.Cast<DataRow>().Select(r => (string)r["Work Item Type"]));

            DataTable projects = new DataTable();
            projects.Columns.Add("ProjectName");
            projects.Rows.Add(p.Name);
            DataTable listed = new WorkItem().GetWorkItems("TFSAPP", projects).Tables[p.Name];
            // Each listed row's columns, joined with "|", are ID, title, type and state. "Active"
            // is the state that NewWorkItem set.
            Assert.Equal(new[] { p.WorkItemIds[0] + "|Division by zero crashes the calculator|Bug|Active", p.WorkItemIds[1] + "|Guard the division|Task|Active" },
                listed.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
        }

        [Fact]
        public void BackupWorkitemsWritesEachItemWithLinksAndAttachmentsAndRecordsTheSet()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("WiBkp"));

            int id = Backup(p);

            Assert.Equal(new[] { p.Name, "all items" }, new RestoreWorkItem().GetWorkItemDetails(id));
            // An ID with no history row yields a two-element array of nulls rather than an
            // exception.
            Assert.Equal(new string[2], new RestoreWorkItem().GetWorkItemDetails(-1));
            DataSet bug = new DataSet();
            // Each item is written as wrkItem_<id>.xml together with its schema. Its tables
            // WIInfo, RelatedLink, HyperLink and Attachments hold the fields, the link to the
            // Task, the hyperlink and the attachment.
            bug.ReadXml(Path.Combine(WorkItemsFolder(id), "wrkItem_" + p.WorkItemIds[0] + ".xml"), XmlReadMode.ReadSchema);
            Assert.Equal("Division by zero crashes the calculator", bug.Tables["WIInfo"].Rows[0]["Title"]);
            Assert.Equal(p.WorkItemIds[1], Convert.ToInt32(bug.Tables["RelatedLink"].Rows[0]["RelatedWorkItemId"]));
            Assert.Equal(1, bug.Tables["HyperLink"].Rows.Count);
            Assert.Equal("Steps to reproduce", bug.Tables["Attachments"].Rows[0]["Comment"]);
            // The attachment is copied under Attachments/<bug id> with its own file name and its
            // content unchanged.
            Assert.Equal("1 / 0 =\n", File.ReadAllText(Path.Combine(WorkItemsFolder(id), "Attachments", p.WorkItemIds[0].ToString(), "repro.txt")));
            Assert.True(File.Exists(Path.Combine(WorkItemsFolder(id), "wrkItem_" + p.WorkItemIds[1] + ".xml")));
            Assert.True(File.Exists(Path.Combine(WorkItemsFolder(id), "WITypes", "Bug.xml")));
        }

        [Fact]
        public void RestoreItemBringsBackOneChangedItemAndRestoreWorkItemsTheSet()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("WiRst"));
            int id = Backup(p);
            // Both titles are changed after the backup, so each restore shows which items it
            // brought back.
            foreach (int wi in p.WorkItemIds)
            {
                TfsWorkItem item = TestProjects.Store("TFSAPP").GetWorkItem(wi);
                item.Fields["Title"].Value = "changed";
                item.Save();
            }

            // The target machine is given in lower case and the restore still succeeds. Only the
            // Bug gets its title back; the Task keeps "changed".
            Assert.True(new RestoreWorkItem().RestoreItem(p.WorkItemIds[0], "TFSAPP", "tfsapp", p.Name, p.Name, id, "undo"));
            Assert.Equal(new[] { "Division by zero crashes the calculator", "changed" }, Titles("TFSAPP", p.Name));

            // An ID 1000 above the Task is not in the set, so RestoreItem answers false.
            Assert.False(new RestoreWorkItem().RestoreItem(p.WorkItemIds[1] + 1000, "TFSAPP", "TFSAPP", p.Name, p.Name, id, "not in the set"));
            // Restoring the whole set returns the Task's title as well.
            Assert.True(new RestoreWorkItem().RestoreWorkItems("TFSAPP", p.Name, id, "undo all"));
            Assert.Equal(new[] { "Division by zero crashes the calculator", "Guard the division" }, Titles("TFSAPP", p.Name));
        }

        /// <summary>B's project holds its own two items, then copies of A's: title, type, the hyperlink and the attachment.</summary>
        private static void AssertCarriedToB(string name)
        {
            // B's project already holds its own Bug and Task from TestProjects.Create, so four
            // items are expected. Skip(2) drops those two, because the migrated copies get higher
            // IDs.
            TfsWorkItem[] items = TestProjects.Store("TFSB").Query("SELECT [System.Id] FROM WorkItems WHERE [System.TeamProject] = '" + name + "' ORDER BY [System.Id]").ToArray();
            Assert.Equal(4, items.Length);
            // The copies are sorted before comparing because the test does not pin the order in
            // which they are made.
            Assert.Equal(new[] { "Bug|Division by zero crashes the calculator", "Task|Guard the division" }, items.Skip(2).Select(w => w.Type.Name + "|" + w.Title).OrderBy(t => t));
            TfsWorkItem bug = items.Skip(2).Single(w => w.Type.Name == "Bug");
            // The hyperlink is carried as it was and still points at TFSAPP's site, not B's.
            Assert.Equal("http://TFSAPP/Sites/" + name + "/" + TestProjects.Library + "/" + TestProjects.Document,
                ((Hyperlink)bug.Links.Single(l => l.BaseType == BaseLinkType.Hyperlink)).Location);
            Assert.Equal("repro.txt|Steps to reproduce", string.Join("|", bug.Attachments.Select(a => a.Name + "|" + a.Comment)));
        }

        [Fact]
        public void MigrateWorkItemsCarriesABackedUpSetToTheProjectOnB()
        {
            string name = TestProjects.NewName("WiMig");
            TestProject a = TestProjects.Create("TFSAPP", name);
            TestProjects.Create("TFSB", name);
            int id = Backup(a);

            // The last argument is the UNC path of the set's folder on TFSAPP.
            Assert.True(new RestoreWorkItem().MigrateWorkItems("TFSAPP", "TFSB", name, id, "to B", @"\\TFSAPP\Backup\" + id));
            AssertCarriedToB(name);
        }

        [Fact]
        public void OneClickMigrateWorkItemsCarriesTheItemsToBAndDropsTheSet()
        {
            string name = TestProjects.NewName("WiOne");
            TestProjects.Create("TFSAPP", name);
            TestProjects.Create("TFSB", name);

            Assert.True(new OneClickMigrate().OneClickMigrateWorkItems("TFSAPP", "TFSB", name, name));
            AssertCarriedToB(name);
            // After the one-click run, TFSManagement on TFSAPP holds no Transactions row for the
            // project.
            Assert.Equal(0, Convert.ToInt32(Harness.Sql("TFSAPP", "TFSManagement", "SELECT COUNT(*) FROM Transactions WHERE ProjectDetails = @p0", name)));
        }

        /// <summary>Without the project on B, both migrations answer false and B gets nothing.</summary>
        [Fact]
        public void MigratingToAMachineWithoutTheProjectAnswersFalse()
        {
            // The project exists only on TFSAPP, so both migrations find no target project on
            // TFSB.
            TestProject a = TestProjects.Create("TFSAPP", TestProjects.NewName("WiNoB"));
            int id = Backup(a);

            Assert.False(new RestoreWorkItem().MigrateWorkItems("TFSAPP", "TFSB", a.Name, id, "to B", @"\\TFSAPP\Backup\" + id));
            Assert.False(new OneClickMigrate().OneClickMigrateWorkItems("TFSAPP", "TFSB", a.Name, a.Name));
            // Querying TFSB for a project it lacks returns no items, which shows that no migration
            // wrote anything there.
            Assert.Empty(Titles("TFSB", a.Name));
        }

        /// <summary>RestoreItem into another project of the server creates the item there as a new one.</summary>
        [Fact]
        public void RestoreItemIntoAnotherProjectAddsItThere()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("WiSrc"));
            TestProject q = TestProjects.Create("TFSAPP", TestProjects.NewName("WiDst"));
            int id = Backup(p);

            // The Task is restored from p into q. q keeps its own two items and gains the copy
            // last, and p is left unchanged.
            Assert.True(new RestoreWorkItem().RestoreItem(p.WorkItemIds[1], "TFSAPP", "TFSAPP", p.Name, q.Name, id, "copy"));
            Assert.Equal(new[] { "Division by zero crashes the calculator", "Guard the division", "Guard the division" }, Titles("TFSAPP", q.Name));
            Assert.Equal(new[] { "Division by zero crashes the calculator", "Guard the division" }, Titles("TFSAPP", p.Name));
        }

        /// <summary>
        /// A project with no work items: BackupWorkitems answers false and records no set (the same
        /// answer as a failed backup); an unknown project makes it throw.
        /// </summary>
        [Fact]
        public void BackupWorkitemsOfAProjectWithNoWorkItemsAnswersFalseAndWritesNothing()
        {
            // Passing false creates the project without work item types or items.
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("WiNone"), false);

            Assert.False(new BackupWorkItem().BackupWorkitems("TFSAPP", "remark", p.Name, "none", "set" + p.Name));
            Assert.Empty(new BackupServer().GetBackupHistory("TFSAPP").Select("BackupsetName = 'set" + p.Name + "'"));
            // An unknown project name throws instead of answering false, unlike the empty project
            // above.
            Assert.ThrowsAny<Exception>(delegate { new BackupWorkItem().BackupWorkitems("TFSAPP", "remark", "No" + p.Name, "none", "setNo" + p.Name); });
        }
    }
}
