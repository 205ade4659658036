// Stand-in for Microsoft.TeamFoundation.Server (TFS 2008): ICommonStructureService, ProjectInfo, NodeInfo,
// ProjectState, on the stand-in data tier's TfsIntegration database (tbl_projects, tbl_nodes).
using System;
using System.Collections.Generic;
using System.Xml;
using Microsoft.TeamFoundation.Client;

namespace Microsoft.TeamFoundation.Server
{
    /// <summary>
    /// ProjectState, ProjectInfo and NodeInfo are plain holders that CommonStructureService fills
    /// from rows StandIn reads from tbl_projects and tbl_nodes. Project and node URIs are a fixed
    /// prefix plus the row's Guid, and ToGuid takes whatever follows the last slash. CreateProject
    /// rejects a name already listed (compared case-insensitively) and inserts the project in state
    /// New under a new Guid. It then walks the Nodes XML depth-first, and each child is given its
    /// parent's StructureType. Each Node gets its own Guid, a level, a backslash path under
    /// "\ProjectName", the next value of one order counter shared by the whole tree, and a
    /// TreeNodes row whose identity becomes the parent of its children.
    /// </summary>
    public enum ProjectState
    {
        New = 0,
        WellFormed = 1,
        Deleting = 2
    }

    public class ProjectInfo
    {
        public ProjectInfo() { }
        public ProjectInfo(string uri, string name, ProjectState status) { Uri = uri; Name = name; Status = status; }
        public string Uri { get; set; }
        public string Name { get; set; }
        public ProjectState Status { get; set; }
    }

    public class NodeInfo
    {
        public NodeInfo() { }
        public string Uri { get; set; }
        public string Name { get; set; }
        public string StructureType { get; set; }
        public string ParentUri { get; set; }
        public string ProjectUri { get; set; }
        public string Path { get; set; }
    }

    public interface ICommonStructureService
    {
        ProjectInfo[] ListAllProjects();
        NodeInfo[] ListStructures(string projectUri);
        ProjectInfo CreateProject(string projectName, XmlElement structure);
    }

    /// <summary>
    /// The Classification (common structure) service: team projects in tbl_projects and their areas and
    /// iterations in tbl_nodes of TfsIntegration. CreateProject also does what the server's work item
    /// tracking sync does: it adds the project's nodes to TreeNodes of TfsWorkItemTracking.
    /// </summary>
    internal class CommonStructureService : ICommonStructureService
    {
        internal const string ProjectUriPrefix = "vstfs:///Classification/TeamProject/";
        internal const string NodeUriPrefix = "vstfs:///Classification/Node/";
        private readonly TeamFoundationServer _tfs;
        internal CommonStructureService(TeamFoundationServer tfs) { _tfs = tfs; }

        internal static string ProjectUri(object projectId) { return ProjectUriPrefix + ToGuid(projectId).ToString("D"); }

        internal static Guid ToGuid(object value)
        {
            if (value is Guid) return (Guid)value;
            string s = Convert.ToString(value);
            int slash = s.LastIndexOf('/');
            return new Guid(slash >= 0 ? s.Substring(slash + 1) : s);
        }

        internal static ProjectState ParseState(string state)
        {
            if (string.Equals(state, "WellFormed", StringComparison.OrdinalIgnoreCase)) return ProjectState.WellFormed;
            if (string.Equals(state, "Deleting", StringComparison.OrdinalIgnoreCase)) return ProjectState.Deleting;
            return ProjectState.New;
        }

        public ProjectInfo[] ListAllProjects()
        {
            List<ProjectInfo> list = new List<ProjectInfo>();
            foreach (Dictionary<string, object> row in StandIn.Rows(_tfs, "TfsIntegration",
                "SELECT [project_id], [project_name], [state] FROM [dbo].[tbl_projects]"))
                list.Add(new ProjectInfo(ProjectUri(row["project_id"]), StandIn.Str(row, "project_name"),
                    ParseState(StandIn.Str(row, "state"))));
            return list.ToArray();
        }

        /// <summary>Finds a project by name (null if none).</summary>
        internal ProjectInfo FindProject(string name)
        {
            foreach (ProjectInfo p in ListAllProjects())
                if (string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)) return p;
            return null;
        }

        /// <summary>The root structures of a project (its Area and Iteration nodes).</summary>
        public NodeInfo[] ListStructures(string projectUri)
        {
            Guid projectId = ToGuid(projectUri);
            List<NodeInfo> list = new List<NodeInfo>();
            foreach (Dictionary<string, object> row in StandIn.Rows(_tfs, "TfsIntegration",
                "SELECT [id], [name], [parent_id], [structure_type], [path] FROM [dbo].[tbl_nodes] WHERE [project_id] = @project_id AND [parent_id] IS NULL ORDER BY [order_number]",
                "@project_id", projectId))
            {
                NodeInfo n = new NodeInfo();
                n.Uri = NodeUriPrefix + ToGuid(row["id"]).ToString("D");
                n.Name = StandIn.Str(row, "name");
                n.StructureType = StandIn.Str(row, "structure_type");
                n.ParentUri = string.Empty;
                n.ProjectUri = ProjectUriPrefix + projectId.ToString("D");
                n.Path = StandIn.Str(row, "path");
                list.Add(n);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Creates a team project in state New with the given structure
        /// (&lt;Nodes&gt;&lt;Node StructureType=".." Name=".."&gt;&lt;Children&gt;&lt;Node/&gt;..).
        /// </summary>
        public ProjectInfo CreateProject(string projectName, XmlElement structure)
        {
            if (string.IsNullOrEmpty(projectName)) throw new ArgumentNullException("projectName");
            if (FindProject(projectName) != null)
                throw new InvalidOperationException("TF30034: The team project " + projectName + " already exists.");
            Guid projectId = Guid.NewGuid();
            DateTime now = DateTime.Now;
            StandIn.Exec(_tfs, "TfsIntegration",
                "INSERT INTO [dbo].[tbl_projects] ([project_id], [project_name], [state], [last_update]) VALUES (@project_id, @project_name, @state, @last_update)",
                "@project_id", projectId, "@project_name", projectName, "@state", "New", "@last_update", now);

            // work item tracking's copy of the hierarchy: the project node (TypeID -42, ParentID 0)
            int projectNode = AddTreeNode(projectName, 0, -42, 0, projectId);
            int order = 0;
            if (structure != null)
                foreach (XmlNode node in structure.ChildNodes)
                    if (node is XmlElement && node.LocalName == "Node")
                        AddNode((XmlElement)node, projectName, projectId, null, "\\" + projectName, 1, ref order, projectNode);
            return new ProjectInfo(ProjectUriPrefix + projectId.ToString("D"), projectName, ProjectState.New);
        }

        private void AddNode(XmlElement node, string projectName, Guid projectId, Guid? parentId, string parentPath,
            int level, ref int order, int parentTreeNode)
        {
            Guid id = Guid.NewGuid();
            string name = node.GetAttribute("Name");
            string structureType = node.GetAttribute("StructureType");
            if (string.IsNullOrEmpty(structureType) && node.ParentNode != null && node.ParentNode.ParentNode is XmlElement)
                structureType = ((XmlElement)node.ParentNode.ParentNode).GetAttribute("StructureType");
            string path = parentPath + "\\" + name;
            StandIn.Exec(_tfs, "TfsIntegration",
                "INSERT INTO [dbo].[tbl_nodes] ([id], [name], [parent_id], [project_id], [structure_type], [order_number], [last_update], [level], [path]) " +
                "VALUES (@id, @name, @parent_id, @project_id, @structure_type, @order_number, @last_update, @level, @path)",
                "@id", id, "@name", name, "@parent_id", parentId.HasValue ? (object)parentId.Value : null, "@project_id", projectId,
                "@structure_type", structureType, "@order_number", order++, "@last_update", DateTime.Now, "@level", level, "@path", path);
            bool iteration = string.Equals(structureType, "ProjectLifecycle", StringComparison.OrdinalIgnoreCase);
            int treeNode = AddTreeNode(name, parentTreeNode, iteration ? -44 : -43, iteration ? 2 : 1, id);
            foreach (XmlNode children in node.ChildNodes)
                if (children is XmlElement && children.LocalName == "Children")
                    foreach (XmlNode child in children.ChildNodes)
                        if (child is XmlElement && child.LocalName == "Node")
                        {
                            ((XmlElement)child).SetAttribute("StructureType", structureType);
                            AddNode((XmlElement)child, projectName, projectId, id, path, level + 1, ref order, treeNode);
                        }
        }

        private int AddTreeNode(string name, int parentId, int typeId, int structureType, Guid cssNodeId)
        {
            DateTime now = DateTime.Now;
            return StandIn.Int(StandIn.Scalar(_tfs, "TfsWorkItemTracking",
                "INSERT INTO [dbo].[TreeNodes] ([TypeID], [Name], [ParentID], [fAdminOnly], [fDeleted], [NewParentID], [NewName], [NewTypeID], " +
                "[CSSNodeId], [StructureType], [fNewAdminOnly], [fNewDeleted], [ChangerID], [ChangeDate], [SPID]) " +
                "VALUES (@TypeID, @Name, @ParentID, 0, 0, @ParentID, @Name, @TypeID, @CSSNodeId, @StructureType, 0, 0, 0, @ChangeDate, 0);SELECT @@IDENTITY",
                "@TypeID", typeId, "@Name", name, "@ParentID", parentId, "@CSSNodeId", cssNodeId.ToString("D"),
                "@StructureType", structureType, "@ChangeDate", now));
        }
    }
}
