using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.TeamFoundation.Build.Client;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.Server;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using WorkItem = Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem;

namespace TFSDataManager.Tests
{
    /// <summary>A team project that TestProjects.Create put on an emulated machine.</summary>
    public class TestProject
    {
        public string Machine;
        public string Name;
        /// <summary>vstfs:///Classification/TeamProject/&lt;Id&gt;.</summary>
        public string Uri;
        public Guid Id;
        /// <summary>The Bug (related link to the Task, a hyperlink, an attachment) and the Task.</summary>
        public int[] WorkItemIds;
        /// <summary>$STANDIN_ROOT/&lt;Machine&gt;/work/&lt;Name&gt;: the workspace's local folders.</summary>
        public string WorkFolder;
        /// <summary>The local folder mapped to $/&lt;Name&gt;/&lt;TestProjects.Solution&gt;.</summary>
        public string SolutionFolder;
        /// <summary>http://&lt;Machine&gt;/Sites/&lt;Name&gt;.</summary>
        public string SiteUrl;
    }

    /// <summary>
    /// Puts a team project on an emulated machine as a TFS 2008 server has one after its project
    /// creation wizard: through the stand-ins' own APIs (common structure, work item tracking, version
    /// control, build, SharePoint object model) and, where a host writes its own databases or files
    /// with no API the tool calls, their rows (project properties and security, work item types, build
    /// agent, WSS webs, report catalog) or files (a site's folder, the report server's catalog). What TFS
    /// setup leaves on a machine (its registered databases and services) is made by .ci/machines.sh.
    /// Names must be new on the machine (use NewName); Create is idempotent per machine and name within a run.
    /// </summary>
    public static class TestProjects
    {
        public const string Solution = "Calculator";
        public static readonly string[] WorkItemTypes = { "Bug", "Task" };
        public const string Query = "All Work Items";
        public const string Library = "Shared Documents";
        public const string Document = "Vision.txt";
        public const string Report = "Work Items";
        public const string DataSource = "TfsReportDS";
        public const string BuildDefinition = "Nightly";

        private const string Rdl = @"<?xml version=""1.0"" encoding=""utf-8""?>
<Report xmlns=""http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition"">
  <DataSources><DataSource Name=""TfsReportDS""><DataSourceReference>/TfsReportDS</DataSourceReference></DataSource></DataSources>
  <DataSets><DataSet Name=""Items""><Query><DataSourceName>TfsReportDS</DataSourceName><CommandText>select 1</CommandText></Query></DataSet></DataSets>
  <ReportParameters><ReportParameter Name=""Iteration""><DataType>String</DataType><Prompt>Iteration</Prompt></ReportParameter></ReportParameters>
  <Body><Height>1in</Height></Body><Width>6in</Width>
</Report>";

        private static readonly Dictionary<string, TestProject> _made = new Dictionary<string, TestProject>();
        private static readonly object _lock = new object();

        /// <summary>A project name no other test uses: prefix and 8 hex digits.</summary>
        public static string NewName(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>The work item store of machine "TFSAPP" or "TFSB".</summary>
        public static WorkItemStore Store(string machine)
        {
            return (WorkItemStore)new TeamFoundationServer("http://" + machine + ":8080").GetService(typeof(WorkItemStore));
        }

        /// <summary>The machine's report server (started by .ci/machines.sh), ending in "/ReportServer/".</summary>
        public static string ReportServerUrl(string machine)
        {
            return string.Format("http://127.0.0.1:{0}/ReportServer/", machine.ToUpperInvariant() == "TFSB" ? 8082 : 8081);
        }

        /// <summary>Creates the team project on machine "TFSAPP" or "TFSB" (once per run); workItems false: without work items.</summary>
        public static TestProject Create(string machine, string name, bool workItems = true)
        {
            machine = machine.ToUpperInvariant();
            lock (_lock)
            {
                TestProject p;
                if (_made.TryGetValue(machine + "/" + name.ToUpperInvariant(), out p))
                    return p;
                p = new TestProject();
                p.Machine = machine;
                p.Name = name;
                p.WorkFolder = Path.Combine(Path.Combine(Path.Combine(Harness.StandInRoot, machine), "work"), name);
                p.SolutionFolder = Path.Combine(p.WorkFolder, Solution);
                p.SiteUrl = "http://" + machine + "/Sites/" + name;
                Directory.CreateDirectory(p.WorkFolder);
                TeamFoundationServer tfs = new TeamFoundationServer("http://" + machine + ":8080");

                CreateStructure(tfs, p);
                if (workItems) CreateWorkItems(tfs, p);
                Workspace ws = CheckInSolution(tfs, p);
                CreateBuild(tfs, ws, p);
                CreateSite(p);
                PublishReport(p);
                // The workspace is the server's own: the tool copies and checks in the solutions on the server machine.
                Harness.Sql(machine, "TfsVersionControl", "UPDATE tbl_Workspace SET Computer = @p0 WHERE WorkspaceName = @p1", machine, name);
                // The wizard's last step.
                Harness.Sql(machine, "TfsIntegration", "UPDATE tbl_projects SET state = 'WellFormed' WHERE project_id = @p0", p.Id);
                _made[machine + "/" + name.ToUpperInvariant()] = p;
                return p;
            }
        }

        /// <summary>The project (Classification.xml's structure), its properties and security.</summary>
        private static void CreateStructure(TeamFoundationServer tfs, TestProject p)
        {
            ICommonStructureService css = (ICommonStructureService)tfs.GetService(typeof(ICommonStructureService));
            XmlDocument classification = new XmlDocument();
            classification.Load(Path.Combine(Harness.BinFolder, "Classification.xml"));
            p.Uri = css.CreateProject(p.Name, classification.DocumentElement).Uri;
            p.Id = new Guid(p.Uri.Substring(p.Uri.LastIndexOf('/') + 1));
            Harness.Sql(p.Machine, "TfsIntegration", "INSERT INTO tbl_project_properties (project_id, name, value) VALUES (@p0, @p1, @p2)",
                p.Id, "Process Template", "MSF for Agile Software Development - v4.2");

            // The project's security scope; its Project Administrators group holds the rights.
            object pid = Harness.Sql(p.Machine, "TfsIntegration", "INSERT INTO tbl_security_projects (uri, uri_hash) VALUES (@p0, @p1); SELECT @@IDENTITY", p.Uri, p.Uri.GetHashCode());
            string admins = "S-1-9-1551374245-" + (uint)p.Id.GetHashCode() + "-1";
            Secure(p.Machine, pid, "$PROJECT:" + p.Uri + ":", "PROJECT", admins, "GENERIC_READ", "GENERIC_WRITE", "DELETE");
            foreach (NodeInfo node in css.ListStructures(p.Uri))
                Secure(p.Machine, pid, node.Uri, "CSS_NODE", admins, "GENERIC_READ", "WORK_ITEM_READ", "WORK_ITEM_WRITE");
        }

        private static void Secure(string machine, object pid, string objectId, string classId, string sid, params string[] actions)
        {
            object oid = Harness.Sql(machine, "TfsIntegration", "INSERT INTO tbl_security_objects (object_id, oid_hash, class_id, pid) VALUES (@p0, @p1, @p2, @p3); SELECT @@IDENTITY",
                objectId, objectId.GetHashCode(), classId, pid);
            for (int i = 0; i < actions.Length; i++)
                Harness.Sql(machine, "TfsIntegration", "INSERT INTO tbl_security_acls (oid, action_id, sid, deny, sequence_id, deleted) VALUES (@p0, @p1, @p2, 0, @p3, 0)",
                    oid, actions[i], sid, i);
        }

        /// <summary>The work item types (as witimport registers them), two work items and a stored query.</summary>
        private static void CreateWorkItems(TeamFoundationServer tfs, TestProject p)
        {
            WorkItemStore store = (WorkItemStore)tfs.GetService(typeof(WorkItemStore));
            Project project = store.Projects[p.Name];
            foreach (string type in WorkItemTypes)
            {
                object name = Harness.Sql(p.Machine, "TfsWorkItemTracking", "SELECT ConstID FROM Constants WHERE String = @p0", type)
                    ?? Harness.Sql(p.Machine, "TfsWorkItemTracking", "INSERT INTO Constants (DomainPart, fInTrustedDomain, NamePart, DisplayPart, String, ChangerID, AddedDate, RemovedDate, PhysicalCachestamp) " +
                        "VALUES ('', 0, @p0, @p0, @p0, 0, @p1, @p2, @p3); SELECT @@IDENTITY", type, DateTime.Now, new DateTime(9999, 1, 1), new byte[8]);
                Harness.Sql(p.Machine, "TfsWorkItemTracking", "INSERT INTO WorkItemTypes (NameConstantID, ProjectID, DescriptionID, fDeleted) VALUES (@p0, @p1, 0, 0)", name, project.Id);
            }
            WorkItem bug = NewWorkItem(project, "Bug", "Division by zero crashes the calculator");
            WorkItem task = NewWorkItem(project, "Task", "Guard the division");
            string repro = Path.Combine(p.WorkFolder, "repro.txt");
            File.WriteAllText(repro, "1 / 0 =\n");
            bug.Links.Add(new RelatedLink(task.Id));
            bug.Links.Add(new Hyperlink("http://" + p.Machine + "/Sites/" + p.Name + "/" + Library + "/" + Document));
            bug.Attachments.Add(new Attachment(repro, "Steps to reproduce"));
            bug.Save();
            p.WorkItemIds = new int[] { bug.Id, task.Id };
            project.StoredQueries.Add(new StoredQuery(QueryScope.Public, Query,
                "SELECT [System.Id], [System.Title] FROM WorkItems WHERE [System.TeamProject] = @project ORDER BY [System.Id]", "The project's work items"));
        }

        private static WorkItem NewWorkItem(Project project, string type, string title)
        {
            WorkItem item = new WorkItem(project.WorkItemTypes[type]);
            item.Fields["Title"].Value = title;
            item.Fields["State"].Value = "Active";
            item.Fields["Reason"].Value = "New";
            item.Save();
            return item;
        }

        /// <summary>
        /// $/Name/Calculator/{Calculator.sln, .vssscc, .csproj, .cs} checked in from a workspace mapping
        /// that folder; bin and obj are build output beside them, not in version control.
        /// </summary>
        private static Workspace CheckInSolution(TeamFoundationServer tfs, TestProject p)
        {
            VersionControlServer vcs = (VersionControlServer)tfs.GetService(typeof(VersionControlServer));
            vcs.CreateTeamProjectFolder(new TeamProjectFolderOptions(p.Name));
            Workspace ws = vcs.CreateWorkspace(p.Name);
            ws.CreateMapping(new WorkingFolder("$/" + p.Name + "/" + Solution, p.SolutionFolder, WorkingFolderType.Map, RecursionType.Full));
            Directory.CreateDirectory(p.SolutionFolder);
            string project = Guid.NewGuid().ToString("B").ToUpperInvariant();
            File.WriteAllText(Path.Combine(p.SolutionFolder, Solution + ".sln"),
                "Microsoft Visual Studio Solution File, Format Version 10.00\r\n# Visual Studio 2008\r\n" +
                "Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"" + Solution + "\", \"" + Solution + ".csproj\", \"" + project + "\"\r\nEndProject\r\n" +
                "Global\r\n\tGlobalSection(TeamFoundationVersionControl) = preSolution\r\n\t\tSccNumberOfProjects = 1\r\n" +
                "\t\tSccTeamFoundationServer = http://" + p.Machine + ":8080/\r\n\tEndGlobalSection\r\nEndGlobal\r\n");
            File.WriteAllText(Path.Combine(p.SolutionFolder, Solution + ".vssscc"),
                "\"\"\r\n{\r\n\"FILE_VERSION\" = \"9237\"\r\n\"ENLISTMENT_CHOICE\" = \"NEVER\"\r\n\"SOURCE_CONTROL_SETTINGS_PROVIDER\" = \"PROVIDER\"\r\n}\r\n");
            File.WriteAllText(Path.Combine(p.SolutionFolder, Solution + ".csproj"),
                "<Project ToolsVersion=\"3.5\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">\r\n" +
                "  <PropertyGroup><ProjectGuid>" + project + "</ProjectGuid><OutputType>Library</OutputType><OutputPath>bin\\Debug\\</OutputPath></PropertyGroup>\r\n" +
                "  <ItemGroup><Compile Include=\"" + Solution + ".cs\" /></ItemGroup>\r\n" +
                "  <Import Project=\"$(MSBuildToolsPath)\\Microsoft.CSharp.targets\" />\r\n</Project>\r\n");
            File.WriteAllText(Path.Combine(p.SolutionFolder, Solution + ".cs"),
                "public class " + Solution + "\r\n{\r\n    public int Divide(int a, int b) { return a / b; }\r\n}\r\n");
            ws.PendAdd(p.SolutionFolder, true);
            ws.CheckIn(ws.GetPendingChanges(), "Calculator solution");
            foreach (string output in new string[] { "bin", "obj" })
            {
                Directory.CreateDirectory(Path.Combine(Path.Combine(p.SolutionFolder, output), "Debug"));
                File.WriteAllBytes(Path.Combine(Path.Combine(Path.Combine(p.SolutionFolder, output), "Debug"), Solution + ".dll"), new byte[] { 77, 90 });
            }
            return ws;
        }

        /// <summary>The build group and agent of the project, and a definition with its checked-in TFSBuild.proj.</summary>
        private static void CreateBuild(TeamFoundationServer tfs, Workspace ws, TestProject p)
        {
            object group = Harness.Sql(p.Machine, "TfsBuild", "INSERT INTO tbl_BuildGroup (TeamProject, GroupPath, GroupName, Description) VALUES (@p0, @p1, @p2, ''); SELECT @@IDENTITY",
                p.Uri, @"\" + p.Name, p.Name);
            Harness.Sql(p.Machine, "TfsBuild", "INSERT INTO tbl_BuildAgent (GroupId, AgentName, MachineName, Port, RequireSecureChannel, MaxProcesses, BuildDirectory, Status, StatusMessage, " +
                "Description, QueueCount, InitializingStatus, InitializingStatusMessage) VALUES (@p0, @p1, @p1, 9191, 0, 1, @p2, 0, '', '', 0, 0, '')",
                group, p.Machine, @"C:\Builds\$(BuildDefinitionPath)");

            IBuildServer bs = (IBuildServer)tfs.GetService(typeof(IBuildServer));
            IBuildDefinition definition = bs.CreateBuildDefinition(p.Name);
            definition.Name = BuildDefinition;
            definition.Description = "Nightly build of " + Solution;
            definition.DefaultBuildAgent = bs.QueryBuildAgents(p.Name)[0];
            definition.ConfigurationFolderPath = "$/" + p.Name + "/TeamBuildTypes/" + BuildDefinition;
            definition.DefaultDropLocation = @"\\" + p.Machine + @"\Drops";
            definition.ContinuousIntegrationType = ContinuousIntegrationType.None;
            IProjectFile file = definition.CreateProjectFile();
            file.AddSolutionToBuild().SolutionPath = "$/" + p.Name + "/" + Solution + "/" + Solution + ".sln";
            IConfigurationToBuild configuration = file.AddConfigurationToBuild();
            configuration.Flavor = "Release";
            configuration.Platform = "Any CPU";
            string local = Path.Combine(Path.Combine(p.WorkFolder, "TeamBuildTypes"), BuildDefinition);
            ws.CreateMapping(new WorkingFolder(definition.ConfigurationFolderPath, local, WorkingFolderType.Map, RecursionType.Full));
            file.Save(local);
            ws.PendAdd(local, true);
            ws.CheckIn(ws.GetPendingChanges(), "Build definition " + BuildDefinition);
            definition.Save();
        }

        /// <summary>The project portal: a site (a folder, as WSS's own layout has it) with a library holding a document.</summary>
        private static void CreateSite(TestProject p)
        {
            Directory.CreateDirectory(Path.Combine(Path.Combine(Path.Combine(Path.Combine(Harness.StandInRoot, p.Machine), "sharepoint"), "Sites"), p.Name));
            SPWeb web = new SPSite(p.SiteUrl).RootWeb;
            web.Lists.Add(Library, "Documents of the team", SPListTemplateType.DocumentLibrary);
            foreach (SPList list in web.Lists)
                if (list.Title == Library)
                    list.RootFolder.Files.Add(Library + "/" + Document, Encoding.UTF8.GetBytes("The calculator divides.\n"), true);
            Harness.Sql(p.Machine, "WSS_Content", "INSERT INTO Webs (Id, SiteId, FullUrl, Title, TimeCreated, LastMetadataChange, WebTemplate, Language) VALUES (@p0, @p0, @p1, @p2, @p3, @p3, 1, 1033)",
                Guid.NewGuid(), "Sites/" + p.Name, p.Name, DateTime.Now);
        }

        /// <summary>
        /// The project's report folder with one report, in the report server's catalog (its documented
        /// file layout: the SOAP proxy would switch Mono's configuration system in the test domain,
        /// and WCF would lose its client endpoints) and in its catalog database.
        /// </summary>
        private static void PublishReport(TestProject p)
        {
            string folder = Path.Combine(Path.Combine(Path.Combine(Harness.StandInRoot, p.Machine), "reports"), p.Name);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, Report + ".rdl"), Rdl);
            Guid id = AddCatalogItem(p.Machine, "/" + p.Name, 1, null, null);
            AddCatalogItem(p.Machine, "/" + p.Name + "/" + Report, 2, id, Encoding.UTF8.GetBytes(Rdl));
        }

        private static Guid AddCatalogItem(string machine, string path, int type, object parent, byte[] content)
        {
            Guid id = Guid.NewGuid();
            Harness.Sql(machine, "ReportServer", "INSERT INTO Catalog (ItemID, Path, Name, ParentID, Type, Content, CreatedByID, CreationDate, ModifiedByID, ModifiedDate, PolicyID, PolicyRoot, ExecutionFlag) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p6, @p7, @p6, 0, 1)",
                id, path, path.Substring(path.LastIndexOf('/') + 1), parent, type, content, Guid.Empty, DateTime.Now);
            return id;
        }

    }
}
