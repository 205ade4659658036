using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using Microsoft.SharePoint;
using TFSDataManager.Business;
using Xunit;

namespace TFSDataManager.Tests
{
    /// <summary>
    /// The document jobs: listing a project site's document libraries (here and on machine B through its
    /// agent), backing a library up into a set of this machine, restoring documents from the set, and
    /// carrying a library to machine B.
    /// </summary>
    public class DocumentTests
    {
        /// <summary>
        /// Nothing here writes this text, so it has to equal the content TestProjects.Create gives
        /// TestProjects.Document; backup, restore and migration are each judged by this text
        /// arriving unchanged.
        /// </summary>
        private const string Text = "The calculator divides.\n";

        /// <summary>The folder of a library of the project's site.</summary>
        private static string LibraryFolder(TestProject p, string library)
        {
            return Path.Combine(Harness.StandInRoot, p.Machine, "sharepoint", "Sites", p.Name, library);
        }

        /// <summary>A library of the set's Documents folder (the set is always on this machine).</summary>
        private static string SetFolder(int id, string library)
        {
            // With an empty library name Path.Combine returns the Documents folder itself, which
            // is how the test of a whole-site backup lists every library in the set.
            return Path.Combine(Harness.StandInRoot, "TFSAPP", "Backup", id.ToString(), "Documents", library);
        }

        /// <summary>Backs a library of the project up as the backup screen does; returns the set's id from the history.</summary>
        private static int Backup(TestProject p, string library)
        {
            // The set name "set" plus the project name is what ties the backup to its history row
            // below.
            Assert.True(new BackupDocuments().BackupTeamProjectDocuments(p.Machine, p.Name, "remark " + p.Name, "set" + p.Name, library));
            // Single throws if the history holds no row or two rows with this set name, so a
            // failed backup or a reused name stops the test here.
            DataRow row = new BackupServer().GetBackupHistory(p.Machine).Select("BackupsetName = 'set" + p.Name + "'").Single();
            // Every document backup in these tests is expected to be recorded with TypeID 11.
            Assert.Equal(11, Convert.ToInt32(row["TypeID"]));
            return Convert.ToInt32(row["ID"]);
        }

        /// <summary>The credential the screen asks for machine B.</summary>
        private static NetworkCredential Admin()
        {
            return new NetworkCredential("tfsadmin", "Passw0rd!", "TFSDOM");
        }

        [Fact]
        public void GetDocumentsListsTheDocumentLibrariesOfTheProjectSiteOnly()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("DocList"));
            SPListCollection lists = new SPSite(p.SiteUrl).RootWeb.Lists;
            // The XML form library and the generic list are not document libraries and must be
            // left out of the result.
            lists.Add("Forms", "", SPListTemplateType.XMLForm);
            lists.Add("Tasks", "", SPListTemplateType.GenericList);
            // a sub-site of the project site, with a library of its own
            Directory.CreateDirectory(LibraryFolder(p, "Team"));
            // The sub-site's library is expected in the result as well, so GetDocuments has to
            // reach into sub-sites.
            new SPSite(p.SiteUrl + "/Team").RootWeb.Lists.Add("Team Documents", "", SPListTemplateType.DocumentLibrary);

            string[] libraries = new BackupDocuments().GetDocuments(p.Name, "TFSAPP");

            // Null entries of the result are dropped before comparing, and because Assert.Equal
            // compares sequences in order, the project site's library must come before the
            // sub-site's.
            Assert.Equal(new[] { TestProjects.Library, "Team Documents" }, libraries.Where(l => l != null));
        }

        [Fact]
        public void GetDocumentsFromRemoteListsTheLibrariesOfMachineB()
        {
            TestProject p = TestProjects.Create("TFSB", TestProjects.NewName("DocListB"));

            // A project name limits FileNames to that project's libraries; null returns every
            // project, with ProjectInfo mapping each project name to the ProjID that its FileNames
            // rows carry.
            DataSet one = new BackupDocuments().GetDocumentsFromRemote("TFSB", p.Name, Admin());
            DataSet all = new BackupDocuments().GetDocumentsFromRemote("TFSB", null, Admin());

            Assert.Equal(TestProjects.Library, one.Tables["FileNames"].Rows.Cast<DataRow>().Single()["ProjFileName"]);
            // The project name is placed inside the filter's quotes as it stands, which relies on
            // NewName giving names without quotes.
            object id = all.Tables["ProjectInfo"].Select("ProjFileName = '" + p.Name + "'").Single()["ProjID"];
            Assert.Equal(TestProjects.Library, all.Tables["FileNames"].Select("ProjID = " + id).Single()["ProjFileName"]);
        }

        [Theory]
        [InlineData("TFSAPP")]
        [InlineData("TFSB")]
        public void BackupTeamProjectDocumentsCopiesTheLibraryIntoASetOfThisMachine(string machine)
        {
            TestProject p = TestProjects.Create(machine, TestProjects.NewName("DocBkp"));

            int id = Backup(p, TestProjects.Library);

            // The same check covers both machines, because the set is read from TFSAPP even when
            // the library is on TFSB.
            Assert.Equal(Text, File.ReadAllText(Path.Combine(SetFolder(id, TestProjects.Library), TestProjects.Document)));
        }

        [Fact]
        public void BackupTeamProjectDocumentsWithoutALibraryCopiesEveryDocumentLibrary()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("DocAll"));
            SPListCollection lists = new SPSite(p.SiteUrl).RootWeb.Lists;
            lists.Add("Specs", "", SPListTemplateType.DocumentLibrary);
            lists.Add("Forms", "", SPListTemplateType.XMLForm);
            // Writing into the Specs folder relies on lists.Add having created the library's
            // folder.
            File.WriteAllText(Path.Combine(LibraryFolder(p, "Specs"), "Spec.txt"), "spec");

            // A null library means every document library of the site.
            int id = Backup(p, null);

            // Sorting the folder names keeps the comparison independent of the order the file
            // system lists them in; Forms must not appear among them.
            Assert.Equal(new[] { TestProjects.Library, "Specs" }, Directory.GetDirectories(SetFolder(id, "")).Select(Path.GetFileName).OrderBy(d => d));
            Assert.Equal("spec", File.ReadAllText(Path.Combine(SetFolder(id, "Specs"), "Spec.txt")));
        }

        [Fact]
        public void BackupTeamProjectDocumentsOnMachineBOfAProjectItDoesNotHaveReturnsFalse()
        {
            TestProject p = TestProjects.Create("TFSAPP", TestProjects.NewName("DocNotOnB"));

            // This project exists only on TFSAPP, so a backup on TFSB has nothing to copy and must
            // report false.
            Assert.False(new BackupDocuments().BackupTeamProjectDocuments("TFSB", p.Name, "remark", "set" + p.Name, TestProjects.Library));

            // A failed backup must leave no history row behind.
            Assert.Empty(new BackupServer().GetBackupHistory("TFSB").Select("BackupsetName = 'set" + p.Name + "'"));
        }

        [Theory]
        [InlineData("TFSAPP")]
        [InlineData("TFSB")]
        public void RestoreDocumentFilesPutsADeletedDocumentBackAlsoIntoAnotherLibrary(string machine)
        {
            TestProject p = TestProjects.Create(machine, TestProjects.NewName("DocRst"));
            // A second document enters the set so that the last assertion can show a restore takes
            // only the named document.
            File.WriteAllText(Path.Combine(LibraryFolder(p, TestProjects.Library), "Notes.txt"), "notes");
            int id = Backup(p, TestProjects.Library);
            File.Delete(Path.Combine(LibraryFolder(p, TestProjects.Library), TestProjects.Document));

            string[] details = new RestoreDocuments().GetDocumentsDetails(id);
            // The details hold the project and library joined by "::", then the set name, then the
            // remark; details[2] below is therefore the remark.
            Assert.Equal(new[] { p.Name + "::" + TestProjects.Library, "set" + p.Name, "remark " + p.Name }, details);
            foreach (string library in new[] { TestProjects.Library, "Restored" })
            {
                // The first machine is the one holding the set, always this one; the second is
                // where the project lives. The first pass restores into the original library, and
                // the second into "Restored", which did not exist, so the restore has to create
                // the library.
                Assert.True(new RestoreDocuments().RestoreDocumentFiles(Environment.MachineName, machine, p.Name, details[2],
                    TestProjects.Library, library, TestProjects.Document, id));
                Assert.Equal(Text, File.ReadAllText(Path.Combine(LibraryFolder(p, library), TestProjects.Document)));
            }
            // Only the documents named are put back.
            Assert.False(File.Exists(Path.Combine(LibraryFolder(p, "Restored"), "Notes.txt")));
        }

        [Fact]
        public void OneClickMigrateDocumentCarriesALibraryToMachineB()
        {
            TestProject source = TestProjects.Create("TFSAPP", TestProjects.NewName("DocMigA"));
            TestProject target = TestProjects.Create("TFSB", TestProjects.NewName("DocMigB"));

            // The source library is copied into a library named "Carried" of a different project
            // on TFSB.
            Assert.True(new OneClickMigrate().OneClickMigrateDocument("TFSAPP", "TFSB", source.Name, target.Name, TestProjects.Library, "Carried"));

            Assert.Equal(Text, File.ReadAllText(Path.Combine(LibraryFolder(target, "Carried"), TestProjects.Document)));
        }
    }
}
