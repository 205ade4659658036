// Stand-in for Microsoft.TeamFoundation.Build.Client and .Common (TFS 2008): IBuildServer, build definitions,
// build agents and the TFSBuild.proj project file, on the stand-in data tier's TfsBuild database: a team project's
// build group is the tbl_BuildGroup row whose TeamProject is the project URI; its agents are tbl_BuildAgent rows,
// its definitions tbl_BuildDefinition rows (ConfigurationFolderUri holds the server path of the folder of
// TFSBuild.proj, DefaultBuildAgent the AgentId).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.TeamFoundation.Client;

namespace Microsoft.TeamFoundation.Build.Common
{
    public static class BuildConstants
    {
        public const string ProjectFileName = "TFSBuild.proj";
    }
}

namespace Microsoft.TeamFoundation.Build.Client
{
    [Flags]
    public enum ContinuousIntegrationType
    {
        None = 1,
        Individual = 2,
        Batch = 4,
        Schedule = 8,
        ScheduleForced = 16,
        All = 31
    }

    public interface IBuildAgent
    {
        string Name { get; }
    }

    public interface ISolutionToBuild
    {
        string SolutionPath { get; set; }
    }

    public interface IConfigurationToBuild
    {
        string Platform { get; set; }
        string Flavor { get; set; }
    }

    public interface IProjectFile
    {
        ISolutionToBuild AddSolutionToBuild();
        IConfigurationToBuild AddConfigurationToBuild();
        void Save(string path);
    }

    public interface IBuildDefinition
    {
        string Name { get; set; }
        IBuildAgent DefaultBuildAgent { get; set; }
        string ConfigurationFolderPath { get; set; }
        string Description { get; set; }
        string DefaultDropLocation { get; set; }
        ContinuousIntegrationType ContinuousIntegrationType { get; set; }
        IProjectFile CreateProjectFile();
        void Save();
    }

    public interface IBuildServer
    {
        IBuildDefinition GetBuildDefinition(string teamProject, string name);
        IBuildDefinition CreateBuildDefinition(string teamProject);
        IBuildAgent[] QueryBuildAgents(string teamProject);
    }

    internal class BuildServer : IBuildServer
    {
        internal const string Db = "TfsBuild";
        private readonly TeamFoundationServer _tfs;
        internal BuildServer(TeamFoundationServer tfs) { _tfs = tfs; }
        internal TeamFoundationServer Tfs { get { return _tfs; } }

        /// <summary>The GroupId of a team project's build group (added when create is set), or 0.</summary>
        internal int GroupId(string teamProject, bool create)
        {
            Microsoft.TeamFoundation.Server.ProjectInfo project =
                new Microsoft.TeamFoundation.Server.CommonStructureService(_tfs).FindProject(teamProject);
            if (project == null)
                throw new ArgumentException("TF30063: The team project " + teamProject + " does not exist.");
            object id = StandIn.Scalar(_tfs, Db, "SELECT [GroupId] FROM [dbo].[tbl_BuildGroup] WHERE [TeamProject] = @TeamProject",
                "@TeamProject", project.Uri);
            if (id != null || !create) return StandIn.Int(id);
            return StandIn.Int(StandIn.Scalar(_tfs, Db,
                "INSERT INTO [dbo].[tbl_BuildGroup] ([TeamProject], [GroupPath], [GroupName], [Description]) VALUES (@TeamProject, @GroupPath, @GroupName, @Description);SELECT @@IDENTITY",
                "@TeamProject", project.Uri, "@GroupPath", "\\" + project.Name, "@GroupName", project.Name, "@Description", string.Empty));
        }

        internal BuildAgent Agent(int agentId)
        {
            foreach (Dictionary<string, object> row in StandIn.Rows(_tfs, Db,
                "SELECT [AgentId], [AgentName], [MachineName] FROM [dbo].[tbl_BuildAgent] WHERE [AgentId] = @AgentId", "@AgentId", agentId))
                return new BuildAgent(row);
            return null;
        }

        public IBuildAgent[] QueryBuildAgents(string teamProject)
        {
            List<IBuildAgent> list = new List<IBuildAgent>();
            int group = GroupId(teamProject, false);
            foreach (Dictionary<string, object> row in StandIn.Rows(_tfs, Db,
                "SELECT [AgentId], [AgentName], [MachineName] FROM [dbo].[tbl_BuildAgent] WHERE [GroupId] = @GroupId ORDER BY [AgentName]",
                "@GroupId", group))
                list.Add(new BuildAgent(row));
            return list.ToArray();
        }

        public IBuildDefinition GetBuildDefinition(string teamProject, string name)
        {
            int group = GroupId(teamProject, false);
            foreach (Dictionary<string, object> row in StandIn.Rows(_tfs, Db,
                "SELECT * FROM [dbo].[tbl_BuildDefinition] WHERE [GroupId] = @GroupId", "@GroupId", group))
                if (string.Equals(StandIn.Str(row, "DefinitionName").TrimStart('\\'), (name ?? string.Empty).TrimStart('\\'), StringComparison.OrdinalIgnoreCase))
                    return new BuildDefinition(this, teamProject, row);
            // A definition that is not found gives InvalidOperationException in this stub, unlike
            // TFS, which throws BuildDefinitionNotFoundException.
            throw new InvalidOperationException("TF42046: The build definition " + teamProject + "\\" + name + " was not found.");
        }

        public IBuildDefinition CreateBuildDefinition(string teamProject)
        {
            GroupId(teamProject, false);
            return new BuildDefinition(this, teamProject, null);
        }
    }

    internal class BuildAgent : IBuildAgent
    {
        internal BuildAgent(Dictionary<string, object> row)
        {
            AgentId = StandIn.Int(row, "AgentId");
            Name = StandIn.Str(row, "AgentName");
            MachineName = StandIn.Str(row, "MachineName");
        }
        internal int AgentId { get; private set; }
        public string Name { get; private set; }
        public string MachineName { get; private set; }
    }

    /// <summary>A tbl_BuildDefinition row (DefinitionId 0 until saved).</summary>
    internal class BuildDefinition : IBuildDefinition
    {
        private readonly BuildServer _server;
        private readonly string _teamProject;
        private int _definitionId;
        private IBuildAgent _agent;
        private int _agentId;

        internal BuildDefinition(BuildServer server, string teamProject, Dictionary<string, object> row)
        {
            _server = server;
            _teamProject = teamProject;
            if (row == null) return;
            _definitionId = StandIn.Int(row, "DefinitionId");
            Name = StandIn.Str(row, "DefinitionName");
            _agentId = StandIn.Int(row, "DefaultBuildAgent");
            DefaultDropLocation = StandIn.Str(row, "DropLocation");
            ConfigurationFolderPath = StandIn.Str(row, "ConfigurationFolderUri");
            ContinuousIntegrationType = (ContinuousIntegrationType)StandIn.Int(row, "ContinuousIntegrationType");
            Description = StandIn.Str(row, "Description");
        }

        public string Name { get; set; }
        public string ConfigurationFolderPath { get; set; }
        public string Description { get; set; }
        public string DefaultDropLocation { get; set; }
        public ContinuousIntegrationType ContinuousIntegrationType { get; set; }
        internal string TeamProject { get { return _teamProject; } }

        public IBuildAgent DefaultBuildAgent
        {
            get
            {
                if (_agent == null && _agentId != 0) _agent = _server.Agent(_agentId);
                return _agent;
            }
            set { _agent = value; _agentId = value is BuildAgent ? ((BuildAgent)value).AgentId : 0; }
        }

        public IProjectFile CreateProjectFile() { return new ProjectFile(this); }

        /// <summary>Adds or updates the definition in its team project's build group.</summary>
        public void Save()
        {
            if (string.IsNullOrEmpty(Name)) throw new InvalidOperationException("TF42047: The build definition needs a name.");
            if (DefaultBuildAgent == null)
                throw new InvalidOperationException("TF42048: The build definition " + Name + " needs a default build agent.");
            if (string.IsNullOrEmpty(ConfigurationFolderPath))
                throw new InvalidOperationException("TF42049: The build definition " + Name + " needs a configuration folder.");
            TeamFoundationServer tfs = _server.Tfs;
            int group = _server.GroupId(_teamProject, true);
            object[] args = { "@GroupId", group, "@DefinitionName", Name, "@DefaultBuildAgent", _agentId, "@DropLocation", DefaultDropLocation ?? string.Empty,
                "@ConfigurationFolderUri", ConfigurationFolderPath, "@ContinuousIntegrationType", (int)ContinuousIntegrationType,
                "@Description", Description ?? string.Empty, "@DefinitionId", _definitionId };
            object other = StandIn.Scalar(tfs, BuildServer.Db,
                "SELECT COUNT(*) FROM [dbo].[tbl_BuildDefinition] WHERE [GroupId] = @GroupId AND [DefinitionName] = @DefinitionName AND [DefinitionId] <> @DefinitionId", args);
            if (StandIn.Int(other) > 0)
                throw new InvalidOperationException("TF42050: The build definition " + _teamProject + "\\" + Name + " already exists.");
            if (_definitionId == 0)
            {
                args[args.Length - 1] = StandIn.Int(StandIn.Scalar(tfs, BuildServer.Db, "SELECT MAX([DefinitionId]) FROM [dbo].[tbl_BuildDefinition]")) + 1;
                StandIn.Exec(tfs, BuildServer.Db,
                    "INSERT INTO [dbo].[tbl_BuildDefinition] ([DefinitionId], [GroupId], [DefinitionName], [DefaultBuildAgent], [DropLocation], [ConfigurationFolderUri], [MaxTimeout], " +
                    "[ContinuousIntegrationType], [ContinuousIntegrationQuietPeriod], [LastBuildUri], [LastGoodBuildUri], [LastGoodBuildLabel], [Enabled], [Description], " +
                    "[LastSystemQueueId], [LastSystemBuildStartTime]) " +
                    "VALUES (@DefinitionId, @GroupId, @DefinitionName, @DefaultBuildAgent, @DropLocation, @ConfigurationFolderUri, 0, @ContinuousIntegrationType, 0, @Empty, @Empty, @Empty, 1, @Description, " +
                    "0, @Never)", new List<object>(args) { "@Empty", string.Empty, "@Never", new DateTime(1900, 1, 1) }.ToArray());
                _definitionId = (int)args[args.Length - 1];
            }
            else
                StandIn.Exec(tfs, BuildServer.Db,
                    "UPDATE [dbo].[tbl_BuildDefinition] SET [DefinitionName] = @DefinitionName, [DefaultBuildAgent] = @DefaultBuildAgent, [DropLocation] = @DropLocation, " +
                    "[ConfigurationFolderUri] = @ConfigurationFolderUri, [ContinuousIntegrationType] = @ContinuousIntegrationType, [Description] = @Description " +
                    "WHERE [DefinitionId] = @DefinitionId", args);
        }
    }

    internal class SolutionToBuild : ISolutionToBuild { public string SolutionPath { get; set; } }

    internal class ConfigurationToBuild : IConfigurationToBuild
    {
        public string Platform { get; set; }
        public string Flavor { get; set; }
    }

    /// <summary>A TFSBuild.proj (MSBuild) for a definition.</summary>
    internal class ProjectFile : IProjectFile
    {
        private const string MsBuild = "http://schemas.microsoft.com/developer/msbuild/2003";
        private readonly BuildDefinition _definition;
        private readonly List<SolutionToBuild> _solutions = new List<SolutionToBuild>();
        private readonly List<ConfigurationToBuild> _configurations = new List<ConfigurationToBuild>();

        internal ProjectFile(BuildDefinition definition) { _definition = definition; }

        public ISolutionToBuild AddSolutionToBuild() { SolutionToBuild s = new SolutionToBuild(); _solutions.Add(s); return s; }

        public IConfigurationToBuild AddConfigurationToBuild() { ConfigurationToBuild c = new ConfigurationToBuild(); _configurations.Add(c); return c; }

        /// <summary>Writes the file to a local path (a folder, or a path ending in .proj).</summary>
        public void Save(string path)
        {
            string file = path.EndsWith(".proj", StringComparison.OrdinalIgnoreCase) ? path
                : Path.Combine(path, Microsoft.TeamFoundation.Build.Common.BuildConstants.ProjectFileName);
            string dir = Path.GetDirectoryName(file);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);

            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement project = Add(doc, doc, "Project");
            project.SetAttribute("DefaultTargets", "DesktopBuild");
            project.SetAttribute("ToolsVersion", "3.5");
            Add(doc, project, "Import").SetAttribute("Project",
                @"$(MSBuildExtensionsPath)\Microsoft\VisualStudio\TeamBuild\Microsoft.TeamFoundation.Build.targets");
            XmlElement ext = Add(doc, project, "ProjectExtensions");
            Add(doc, ext, "ProjectFileVersion").InnerText = "2";
            Add(doc, ext, "Description").InnerText = _definition.Description ?? string.Empty;
            IBuildAgent agent = _definition.DefaultBuildAgent;
            Add(doc, ext, "BuildMachine").InnerText = agent is BuildAgent ? ((BuildAgent)agent).MachineName : string.Empty;
            XmlElement props = Add(doc, project, "PropertyGroup");
            Add(doc, props, "TeamProject").InnerText = _definition.TeamProject;
            Add(doc, props, "DropLocation").InnerText = _definition.DefaultDropLocation ?? string.Empty;
            // RunTest and RunCodeAnalysis are always written as false and Never in this stub,
            // unlike the TFS project file, which takes them from its RunTest and RunCodeAnalysis
            // properties.
            Add(doc, props, "RunTest").InnerText = "false";
            Add(doc, props, "RunCodeAnalysis").InnerText = "Never";
            XmlElement items = Add(doc, project, "ItemGroup");
            foreach (SolutionToBuild s in _solutions)
            {
                XmlElement e = Add(doc, items, "SolutionToBuild");
                e.SetAttribute("Include", Relative(s.SolutionPath));
                Add(doc, e, "Targets");
                Add(doc, e, "Properties");
            }
            XmlElement configs = Add(doc, project, "ItemGroup");
            foreach (ConfigurationToBuild c in _configurations)
            {
                XmlElement e = Add(doc, configs, "ConfigurationToBuild");
                e.SetAttribute("Include", c.Flavor + "|" + c.Platform);
                Add(doc, e, "FlavorToBuild").InnerText = c.Flavor;
                Add(doc, e, "PlatformToBuild").InnerText = c.Platform;
            }
            doc.Save(file);
        }

        private static XmlElement Add(XmlDocument doc, XmlNode parent, string name)
        {
            return (XmlElement)parent.AppendChild(doc.CreateElement(name, MsBuild));
        }

        /// <summary>A server path as MSBuild sees it from the configuration folder: $(BuildProjectFolderPath)/../../X/Y.sln.</summary>
        private string Relative(string solutionPath)
        {
            string sln = (solutionPath ?? string.Empty).Replace('\\', '/').TrimEnd('/');
            string folder = (_definition.ConfigurationFolderPath ?? string.Empty).Replace('\\', '/').TrimEnd('/');
            if (!sln.StartsWith("$/") || !folder.StartsWith("$/")) return sln;
            string[] a = folder.Split('/'), b = sln.Split('/');
            int common = 0;
            while (common < a.Length && common < b.Length - 1 && string.Equals(a[common], b[common], StringComparison.OrdinalIgnoreCase)) common++;
            string rel = "$(BuildProjectFolderPath)";
            for (int i = common; i < a.Length; i++) rel += "/..";
            for (int i = common; i < b.Length; i++) rel += "/" + b[i];
            return rel;
        }
    }
}
