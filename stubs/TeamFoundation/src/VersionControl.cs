// Stand-in for Microsoft.TeamFoundation.VersionControl.Client and .Common (TFS 2008): VersionControlServer,
// Workspace, Item, pending changes and check-in, on the stand-in data tier's TfsVersionControl database:
// tbl_Version (one row per item version; FullPath/ParentPath/ChildItem in the server's own form "$\Proj\Dir\file\",
// the latest version has VersionTo 2147483647), tbl_VersionedItem, tbl_File, tbl_ChangeSet, tbl_Identity,
// tbl_Workspace, tbl_WorkingFolder and tbl_PendingChange. File contents are files $STANDIN_ROOT/NAME/tfs/vc/<FileId>,
// also written to tbl_Content (read from there when the file is missing, e.g. rows restored by SQL).
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.TeamFoundation.Client;

namespace Microsoft.TeamFoundation.VersionControl.Common
{
    /// <summary>
    /// Workspace turns local paths into stored server paths through its Map rows in
    /// tbl_WorkingFolder, trying the longest local root first so the deepest mapping wins. It
    /// records adds and edits as tbl_PendingChange rows. CheckIn reads each pended file from disk
    /// into a Change, hands the list to VersionControlServer.Commit, then deletes those pending
    /// rows. Commit adds any missing parent folders and sorts by path length so parents are written
    /// first. It drops folders that already exist and edits whose MD5 matches the latest tbl_File
    /// hash, returning 0 if nothing is left. Otherwise it numbers the changeset, new items and new
    /// files as the current maximum plus one. An edited item's latest tbl_Version row is closed at
    /// the previous changeset, and a new row is inserted that runs to Tip.
    /// </summary>
    public static class VersionControlPath
    {
        public const string RootFolder = "$/";
        public const char Separator = '/';

        /// <summary>Joins a server path and a relative one ("$/A" + "B/c" = "$/A/B/c"); an absolute relative wins.</summary>
        public static string Combine(string parent, string relative)
        {
            if (string.IsNullOrEmpty(relative)) return parent;
            relative = relative.Replace('\\', '/');
            if (relative.StartsWith("$/", StringComparison.Ordinal) || relative == "$") return relative;
            if (string.IsNullOrEmpty(parent)) return relative;
            return parent.TrimEnd('/') + "/" + relative.TrimStart('/');
        }
    }
}

namespace Microsoft.TeamFoundation.VersionControl.Client
{
    public enum RecursionType { None = 0, OneLevel = 1, Full = 120 }
    public enum DeletedState { NonDeleted = 0, Deleted = 1, Any = 2 }
    public enum ItemType { Any = 0, Folder = 1, File = 2 }
    public enum WorkingFolderType { Map = 0, Cloak = 1 }

    public abstract class VersionSpec
    {
        public static VersionSpec Latest { get { return LatestVersionSpec.Instance; } }
    }

    public sealed class LatestVersionSpec : VersionSpec
    {
        internal static readonly LatestVersionSpec Instance = new LatestVersionSpec();
        private LatestVersionSpec() { }
        public override string ToString() { return "T"; }
    }

    public class WorkingFolder
    {
        public WorkingFolder(string serverItem, string localItem, WorkingFolderType type, RecursionType depth)
        {
            ServerItem = serverItem; LocalItem = localItem; Type = type; Depth = depth;
        }
        public string ServerItem { get; private set; }
        public string LocalItem { get; private set; }
        public WorkingFolderType Type { get; private set; }
        public RecursionType Depth { get; private set; }
    }

    public class TeamProjectFolderOptions
    {
        public TeamProjectFolderOptions(string teamProjectName) { TeamProjectName = teamProjectName; }
        public string TeamProjectName { get; private set; }
    }

    public class TeamProject
    {
        internal TeamProject(string name) { Name = name; ServerItem = "$/" + name; }
        public string Name { get; private set; }
        public string ServerItem { get; private set; }
    }

    /// <summary>A pending add or edit of a workspace (a tbl_PendingChange row).</summary>
    public class PendingChange
    {
        internal PendingChange() { }
        public string ServerItem { get; internal set; }
        public string LocalItem { get; internal set; }
        public ItemType ItemType { get; internal set; }
        public int ItemId { get; internal set; }
        internal int PendingChangeId { get; set; }
        internal int Command { get; set; }
    }

    /// <summary>The latest version of a server item.</summary>
    public class Item
    {
        internal Item() { }
        internal VersionControlServer Server { get; set; }
        internal int FileId { get; set; }
        public string ServerItem { get; internal set; }
        public ItemType ItemType { get; internal set; }
        public int ItemId { get; internal set; }
        public int ChangesetId { get; internal set; }

        /// <summary>Writes the file's content to a local path.</summary>
        public void DownloadFile(string localFileName)
        {
            if (ItemType != ItemType.File)
                throw new InvalidOperationException("TF10169: " + ServerItem + " is a folder, not a file.");
            // the folder part as written: Mono's Path.GetDirectoryName turns \\server\share\dir into an invalid UNC path
            int cut = localFileName.LastIndexOfAny(new char[] { '\\', '/' });
            if (cut > 0) Directory.CreateDirectory(localFileName.Substring(0, cut));
            File.WriteAllBytes(localFileName, Server.ReadContent(FileId));
        }
    }

    /// <summary>A workspace (tbl_Workspace) with its mappings (tbl_WorkingFolder) and pending changes.</summary>
    public class Workspace
    {
        internal Workspace() { }
        internal int WorkspaceId { get; set; }
        public string Name { get; internal set; }
        public string OwnerName { get; internal set; }
        public string Computer { get; internal set; }
        public VersionControlServer VersionControlServer { get; internal set; }

        private TeamFoundationServer Tfs { get { return VersionControlServer.TeamFoundationServer; } }

        public void CreateMapping(WorkingFolder workingFolder)
        {
            string server = VersionControlServer.ToDb(workingFolder.ServerItem);
            StandIn.Exec(Tfs, VersionControlServer.Db,
                "DELETE FROM [dbo].[tbl_WorkingFolder] WHERE [WorkspaceId] = @WorkspaceId AND [ServerItem] = @ServerItem",
                "@WorkspaceId", WorkspaceId, "@ServerItem", server);
            StandIn.Exec(Tfs, VersionControlServer.Db,
                "INSERT INTO [dbo].[tbl_WorkingFolder] ([WorkspaceId], [ServerItem], [LocalItem], [MappingType], [CreationDate], [Depth]) " +
                "VALUES (@WorkspaceId, @ServerItem, @LocalItem, @MappingType, @CreationDate, @Depth)",
                "@WorkspaceId", WorkspaceId, "@ServerItem", server, "@LocalItem", workingFolder.LocalItem,
                "@MappingType", workingFolder.Type == WorkingFolderType.Map, "@CreationDate", DateTime.Now,
                "@Depth", (byte)workingFolder.Depth);
        }

        /// <summary>Mappings as (server item "$\..\", local item), longest local item first.</summary>
        private List<string[]> Mappings()
        {
            List<string[]> list = new List<string[]>();
            foreach (Dictionary<string, object> row in StandIn.Rows(Tfs, VersionControlServer.Db,
                "SELECT [ServerItem], [LocalItem] FROM [dbo].[tbl_WorkingFolder] WHERE [WorkspaceId] = @WorkspaceId AND [MappingType] = 1",
                "@WorkspaceId", WorkspaceId))
                list.Add(new string[] { StandIn.Str(row, "ServerItem"), StandIn.Str(row, "LocalItem") });
            list.Sort(delegate(string[] a, string[] b) { return b[1].Length.CompareTo(a[1].Length); });
            return list;
        }

        internal static string NormLocal(string path) { return (path ?? string.Empty).Replace('\\', '/').TrimEnd('/'); }

        /// <summary>The server item ("$\..\") of a local path, or null when it is not mapped.</summary>
        internal string ServerItemOf(string localPath, List<string[]> mappings)
        {
            string local = NormLocal(localPath);
            foreach (string[] m in mappings)
            {
                string root = NormLocal(m[1]);
                if (string.Equals(local, root, StringComparison.OrdinalIgnoreCase))
                    return m[0];
                if (local.StartsWith(root + "/", StringComparison.OrdinalIgnoreCase))
                    return m[0] + local.Substring(root.Length + 1).Replace('/', '\\') + "\\";
            }
            return null;
        }

        internal string LocalItemOf(string serverItem, List<string[]> mappings)
        {
            foreach (string[] m in mappings)
                if (serverItem.StartsWith(m[0], StringComparison.OrdinalIgnoreCase))
                {
                    string rest = serverItem.Substring(m[0].Length).TrimEnd('\\');
                    char sep = m[1].IndexOf('\\') >= 0 ? '\\' : '/'; // the local root's own style
                    return rest.Length == 0 ? m[1] : m[1].TrimEnd('\\', '/') + sep + rest.Replace('\\', sep);
                }
            return null;
        }

        internal bool IsMapped(string localPath) { return ServerItemOf(localPath, Mappings()) != null; }

        private string MappedOrThrow(string path, List<string[]> mappings)
        {
            string server = ServerItemOf(path, mappings);
            if (server == null)
                throw new InvalidOperationException("TF14061: The path " + path + " is not mapped in workspace " + Name + ".");
            return server;
        }

        private bool IsPending(string serverItem)
        {
            return StandIn.Int(StandIn.Scalar(Tfs, VersionControlServer.Db,
                "SELECT COUNT(*) FROM [dbo].[tbl_PendingChange] WHERE [WorkspaceId] = @WorkspaceId AND [TargetServerItem] = @TargetServerItem",
                "@WorkspaceId", WorkspaceId, "@TargetServerItem", serverItem)) > 0;
        }

        private void Pend(string serverItem, int command, ItemType type, int itemId, int versionFrom, object fileId)
        {
            string parent, child;
            VersionControlServer.Split(serverItem, out parent, out child);
            StandIn.Exec(Tfs, VersionControlServer.Db,
                "INSERT INTO [dbo].[tbl_PendingChange] ([WorkspaceId], [TargetParentPath], [TargetChildItem], [TargetServerItem], [ItemId], [VersionFrom], " +
                "[PendingCommand], [CreationDate], [ItemType], [Encoding], [LockStatus], [FileId], [IsPushed]) " +
                "VALUES (@WorkspaceId, @TargetParentPath, @TargetChildItem, @TargetServerItem, @ItemId, @VersionFrom, @PendingCommand, @CreationDate, @ItemType, @Encoding, 0, @FileId, 0)",
                "@WorkspaceId", WorkspaceId, "@TargetParentPath", parent, "@TargetChildItem", child, "@TargetServerItem", serverItem,
                "@ItemId", itemId, "@VersionFrom", versionFrom, "@PendingCommand", command, "@CreationDate", DateTime.Now,
                "@ItemType", (byte)type, "@Encoding", type == ItemType.Folder ? -3 : 1252, "@FileId", fileId);
        }

        /// <summary>Pends an edit of every file at or under a local path that is in version control.</summary>
        public int PendEdit(string path, RecursionType recursion)
        {
            List<string[]> mappings = Mappings();
            string server = MappedOrThrow(path, mappings);
            int count = 0;
            foreach (Dictionary<string, object> row in VersionControlServer.LatestUnder(server, recursion))
            {
                if (row["FileId"] == null) continue;
                string item = StandIn.Str(row, "FullPath");
                if (IsPending(item)) continue;
                Pend(item, VersionControlServer.Edit, ItemType.File, StandIn.Int(row, "ItemId"), StandIn.Int(row, "VersionFrom"), row["FileId"]);
                string local = LocalItemOf(item, mappings);
                if (local != null && File.Exists(local))
                    File.SetAttributes(local, File.GetAttributes(local) & ~FileAttributes.ReadOnly);
                count++;
            }
            return count;
        }

        /// <summary>Undoes the pending changes at or under a local path; a file left unchanged is read-only again.</summary>
        public int Undo(string path, RecursionType recursion)
        {
            List<string[]> mappings = Mappings();
            string server = MappedOrThrow(path, mappings);
            int count = 0;
            foreach (PendingChange c in GetPendingChanges())
            {
                string item = VersionControlServer.ToDb(c.ServerItem);
                // RecursionType.OneLevel is handled like None here and matches only the path
                // itself, whereas the real Undo also takes the items directly under a folder; only
                // Full reaches items below the path.
                if (!item.Equals(server, StringComparison.OrdinalIgnoreCase) &&
                    (recursion != RecursionType.Full || !item.StartsWith(server, StringComparison.OrdinalIgnoreCase))) continue;
                StandIn.Exec(Tfs, VersionControlServer.Db,
                    "DELETE FROM [dbo].[tbl_PendingChange] WHERE [PendingChangeId] = @PendingChangeId", "@PendingChangeId", c.PendingChangeId);
                // The real Undo of an edit also puts the workspace version back into the local
                // file; here the file keeps its edited content and is only made read-only again.
                if (c.Command == VersionControlServer.Edit && c.LocalItem != null && File.Exists(c.LocalItem))
                    File.SetAttributes(c.LocalItem, File.GetAttributes(c.LocalItem) | FileAttributes.ReadOnly);
                count++;
            }
            return count;
        }

        /// <summary>Pends an add of a local file or folder (and, when recursive, everything under it).</summary>
        public int PendAdd(string path, bool recursive)
        {
            List<string[]> mappings = Mappings();
            List<string> locals = new List<string>();
            locals.Add(path);
            if (recursive && Directory.Exists(path))
            {
                locals.AddRange(Directory.GetDirectories(path, "*", SearchOption.AllDirectories));
                locals.AddRange(Directory.GetFiles(path, "*", SearchOption.AllDirectories));
            }
            else if (!Directory.Exists(path) && !File.Exists(path))
                throw new FileNotFoundException("TF10107: The path " + path + " could not be found.", path);
            int count = 0;
            foreach (string local in locals)
            {
                string server = MappedOrThrow(local, mappings);
                if (VersionControlServer.Latest(server) != null || IsPending(server)) continue;
                Pend(server, VersionControlServer.Add, Directory.Exists(local) ? ItemType.Folder : ItemType.File, 0, 0, null);
                count++;
            }
            return count;
        }

        public PendingChange[] GetPendingChanges()
        {
            List<string[]> mappings = Mappings();
            List<PendingChange> list = new List<PendingChange>();
            foreach (Dictionary<string, object> row in StandIn.Rows(Tfs, VersionControlServer.Db,
                "SELECT [PendingChangeId], [TargetServerItem], [ItemId], [PendingCommand], [ItemType] FROM [dbo].[tbl_PendingChange] " +
                "WHERE [WorkspaceId] = @WorkspaceId ORDER BY [TargetServerItem]", "@WorkspaceId", WorkspaceId))
            {
                PendingChange c = new PendingChange();
                c.PendingChangeId = StandIn.Int(row, "PendingChangeId");
                c.ServerItem = VersionControlServer.ToApi(StandIn.Str(row, "TargetServerItem"));
                c.LocalItem = LocalItemOf(StandIn.Str(row, "TargetServerItem"), mappings);
                c.ItemId = StandIn.Int(row, "ItemId");
                c.Command = StandIn.Int(row, "PendingCommand");
                c.ItemType = (ItemType)StandIn.Int(row, "ItemType");
                list.Add(c);
            }
            return list.ToArray();
        }

        /// <summary>Checks the pending changes in as one new changeset; returns its number.</summary>
        public int CheckIn(PendingChange[] changes, string comment)
        {
            if (changes == null || changes.Length == 0)
                throw new InvalidOperationException("TF10139: The following check-in contains no changes.");
            List<VersionControlServer.Change> list = new List<VersionControlServer.Change>();
            foreach (PendingChange c in changes)
            {
                VersionControlServer.Change ch = new VersionControlServer.Change();
                ch.ServerItem = VersionControlServer.ToDb(c.ServerItem);
                ch.Folder = c.ItemType == ItemType.Folder;
                ch.ItemId = c.ItemId;
                if (!ch.Folder)
                {
                    if (c.LocalItem == null || !File.Exists(c.LocalItem))
                        throw new FileNotFoundException("TF10107: The local file for " + c.ServerItem + " could not be found.", c.LocalItem);
                    ch.Content = File.ReadAllBytes(c.LocalItem);
                }
                list.Add(ch);
            }
            int changeset = VersionControlServer.Commit(list, comment);
            foreach (PendingChange c in changes)
                StandIn.Exec(Tfs, VersionControlServer.Db,
                    "DELETE FROM [dbo].[tbl_PendingChange] WHERE [PendingChangeId] = @PendingChangeId", "@PendingChangeId", c.PendingChangeId);
            return changeset;
        }
    }

    /// <summary>The version control service of one server.</summary>
    public class VersionControlServer
    {
        internal const string Db = "TfsVersionControl";
        internal const int Add = 2, Edit = 4, Tip = int.MaxValue;
        private readonly TeamFoundationServer _tfs;

        internal VersionControlServer(TeamFoundationServer tfs) { _tfs = tfs; }
        public TeamFoundationServer TeamFoundationServer { get { return _tfs; } }
        public string AuthenticatedUser { get { return StandIn.UserName(_tfs); } }

        /// <summary>"$/A/B", "$\A\B" → the server's own form "$\A\B\".</summary>
        internal static string ToDb(string path)
        {
            string p = (path ?? string.Empty).Replace('/', '\\').TrimEnd('\\');
            if (!p.StartsWith("$")) throw new ArgumentException("TF10125: The path " + path + " must start with $/");
            return p + "\\";
        }

        internal static string ToApi(string db) { string p = db.TrimEnd('\\').Replace('\\', '/'); return p == "$" ? "$/" : p; }

        internal static void Split(string db, out string parent, out string child)
        {
            string p = db.TrimEnd('\\');
            int cut = p.LastIndexOf('\\');
            parent = p.Substring(0, cut + 1);
            child = p.Substring(cut + 1) + "\\";
        }

        /// <summary>The latest tbl_Version row of a server item ("$\..\"), or null.</summary>
        internal Dictionary<string, object> Latest(string db)
        {
            List<Dictionary<string, object>> rows = StandIn.Rows(_tfs, Db,
                "SELECT [ItemId], [VersionFrom], [FileId], [FullPath] FROM [dbo].[tbl_Version] WHERE [FullPath] = @FullPath AND [VersionTo] = @Tip",
                "@FullPath", db, "@Tip", Tip);
            return rows.Count == 0 ? null : rows[0];
        }

        /// <summary>Latest rows at and under a server item.</summary>
        internal List<Dictionary<string, object>> LatestUnder(string db, RecursionType recursion)
        {
            List<Dictionary<string, object>> result = new List<Dictionary<string, object>>();
            foreach (Dictionary<string, object> row in StandIn.Rows(_tfs, Db,
                "SELECT [ItemId], [VersionFrom], [FileId], [FullPath], [ParentPath] FROM [dbo].[tbl_Version] WHERE [FullPath] LIKE @Prefix AND [VersionTo] = @Tip ORDER BY [FullPath]",
                "@Prefix", db + "%", "@Tip", Tip))
            {
                string full = StandIn.Str(row, "FullPath");
                if (!full.StartsWith(db, StringComparison.OrdinalIgnoreCase)) continue;
                if (recursion == RecursionType.None && full.Length != db.Length) continue;
                if (recursion == RecursionType.OneLevel && full.Length != db.Length
                    && !string.Equals(StandIn.Str(row, "ParentPath"), db, StringComparison.OrdinalIgnoreCase)) continue;
                result.Add(row);
            }
            return result;
        }

        internal byte[] ReadContent(int fileId)
        {
            string file = Path.Combine(StandIn.TfsFolder(_tfs, "vc"), fileId.ToString());
            if (File.Exists(file)) return File.ReadAllBytes(file);
            object content = StandIn.Scalar(_tfs, Db, "SELECT [Content] FROM [dbo].[tbl_Content] WHERE [FileId] = @FileId", "@FileId", fileId);
            if (content == null)
                throw new FileNotFoundException("TF10131: The content of file " + fileId + " is missing on the server.");
            return (byte[])content;
        }

        public Item GetItem(string path)
        {
            string db = ToDb(path);
            Dictionary<string, object> row = Latest(db);
            if (row == null)
                throw new InvalidOperationException("TF14019: The item " + ToApi(db) + " could not be found in your workspace, or you do not have permission to access it.");
            Item item = new Item();
            item.Server = this;
            item.ServerItem = ToApi(db);
            item.ItemId = StandIn.Int(row, "ItemId");
            item.ChangesetId = StandIn.Int(row, "VersionFrom");
            item.ItemType = row["FileId"] == null ? ItemType.Folder : ItemType.File;
            item.FileId = StandIn.Int(row, "FileId");
            return item;
        }

        /// <summary>
        /// The version argument is ignored and only the latest version is looked at, where the real
        /// service checks the item at the given version; DeletedState.Deleted always gives false
        /// here.
        /// </summary>
        public bool ServerItemExists(string path, VersionSpec version, DeletedState deletedState, ItemType itemType)
        {
            Dictionary<string, object> row = Latest(ToDb(path));
            if (row == null) return false;
            if (deletedState == DeletedState.Deleted) return false;
            if (itemType == ItemType.File) return row["FileId"] != null;
            if (itemType == ItemType.Folder) return row["FileId"] == null;
            return true;
        }

        private List<Workspace> AllWorkspaces()
        {
            List<Workspace> list = new List<Workspace>();
            foreach (Dictionary<string, object> row in StandIn.Rows(_tfs, Db,
                "SELECT w.[WorkspaceId], w.[WorkspaceName], w.[Computer], i.[DisplayName] FROM [dbo].[tbl_Workspace] w, [dbo].[tbl_Identity] i " +
                "WHERE i.[IdentityId] = w.[OwnerId] ORDER BY w.[WorkspaceId]"))
            {
                Workspace ws = new Workspace();
                ws.VersionControlServer = this;
                ws.WorkspaceId = StandIn.Int(row, "WorkspaceId");
                ws.Name = StandIn.Str(row, "WorkspaceName");
                ws.Computer = StandIn.Str(row, "Computer");
                ws.OwnerName = StandIn.Str(row, "DisplayName");
                list.Add(ws);
            }
            return list;
        }

        /// <summary>Workspaces by name, owner and computer (null matches any).</summary>
        public Workspace[] QueryWorkspaces(string workspaceName, string workspaceOwner, string computer)
        {
            List<Workspace> list = new List<Workspace>();
            foreach (Workspace ws in AllWorkspaces())
                if ((workspaceName == null || string.Equals(ws.Name, workspaceName, StringComparison.OrdinalIgnoreCase))
                    && (workspaceOwner == null || string.Equals(ws.OwnerName, workspaceOwner, StringComparison.OrdinalIgnoreCase))
                    && (computer == null || string.Equals(ws.Computer, computer, StringComparison.OrdinalIgnoreCase)))
                    list.Add(ws);
            return list.ToArray();
        }

        /// <summary>The workspace that maps a local path (this computer's first).</summary>
        public Workspace GetWorkspace(string localPath)
        {
            Workspace other = null;
            foreach (Workspace ws in AllWorkspaces())
                if (ws.IsMapped(localPath))
                {
                    if (string.Equals(ws.Computer, Environment.MachineName, StringComparison.OrdinalIgnoreCase)) return ws;
                    if (other == null) other = ws;
                }
            if (other != null) return other;
            throw new InvalidOperationException("TF14061: The workspace for " + localPath + " could not be determined; the path is not mapped.");
        }

        /// <summary>A new workspace of the authenticated user on this computer.</summary>
        public Workspace CreateWorkspace(string name)
        {
            string owner = AuthenticatedUser;
            if (QueryWorkspaces(name, owner, null).Length > 0)
                throw new InvalidOperationException("TF14044: The workspace " + name + ";" + owner + " already exists.");
            DateTime now = DateTime.Now;
            StandIn.Exec(_tfs, Db,
                "INSERT INTO [dbo].[tbl_Workspace] ([OwnerId], [WorkspaceName], [Type], [Comment], [CreationDate], [Computer], [PolicyOverrideComment], [LastAccessDate], [HasRenames]) " +
                "VALUES (@OwnerId, @WorkspaceName, 0, @Comment, @Now, @Computer, @Comment, @Now, 0)",
                "@OwnerId", IdentityId(owner), "@WorkspaceName", name, "@Comment", string.Empty, "@Now", now, "@Computer", Environment.MachineName);
            return QueryWorkspaces(name, owner, Environment.MachineName)[0];
        }

        public TeamProject TryGetTeamProject(string name)
        {
            Dictionary<string, object> row = Latest(ToDb("$/" + name));
            return row == null || row["FileId"] != null ? null : new TeamProject(name);
        }

        public void CreateTeamProjectFolder(TeamProjectFolderOptions options)
        {
            string db = ToDb("$/" + options.TeamProjectName);
            if (Latest(db) != null)
                throw new InvalidOperationException("TF10160: The team project folder " + ToApi(db) + " already exists.");
            Change c = new Change();
            c.ServerItem = db;
            c.Folder = true;
            Commit(new List<Change>(new Change[] { c }), "Created team project folder " + ToApi(db));
        }

        /// <summary>The tbl_Identity row of a user, added when missing.</summary>
        internal int IdentityId(string user)
        {
            object id = StandIn.Scalar(_tfs, Db, "SELECT [IdentityId] FROM [dbo].[tbl_Identity] WHERE [DisplayName] = @DisplayName", "@DisplayName", user);
            if (id != null) return StandIn.Int(id);
            return StandIn.Int(StandIn.Scalar(_tfs, Db,
                "INSERT INTO [dbo].[tbl_Identity] ([AuthenticationKey], [AuthenticationType], [DisplayName], [IsGroupIdentity], [CreationDate]) " +
                "VALUES (@AuthenticationKey, 0, @DisplayName, 0, @CreationDate);SELECT @@IDENTITY",
                "@AuthenticationKey", System.Text.Encoding.Unicode.GetBytes(user), "@DisplayName", user, "@CreationDate", DateTime.Now));
        }

        /// <summary>An add (ItemId 0) or edit of one item in a check-in.</summary>
        internal class Change
        {
            internal string ServerItem;
            internal bool Folder;
            internal int ItemId;
            internal byte[] Content;
        }

        private static byte[] Md5(byte[] content)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
                return md5.ComputeHash(content);
        }

        /// <summary>Writes the changes as a new changeset (0 when nothing changed); adds missing parent folders.</summary>
        internal int Commit(List<Change> changes, string comment)
        {
            // parents first; a missing parent folder is added too
            List<Change> all = new List<Change>();
            Dictionary<string, bool> seen = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
            foreach (Change c in changes) seen[c.ServerItem] = true;
            foreach (Change c in changes)
            {
                string parent, child;
                Split(c.ServerItem, out parent, out child);
                while (parent.Length > 2 && !seen.ContainsKey(parent) && Latest(parent) == null)
                {
                    Change p = new Change();
                    p.ServerItem = parent;
                    p.Folder = true;
                    all.Add(p);
                    seen[parent] = true;
                    Split(parent, out parent, out child);
                }
                all.Add(c);
            }
            all.Sort(delegate(Change a, Change b) { return a.ServerItem.Length.CompareTo(b.ServerItem.Length); });

            // an edit whose content equals the latest version's is not checked in
            all.RemoveAll(delegate(Change c)
            {
                Dictionary<string, object> latest = Latest(c.ServerItem);
                if (latest == null || c.Folder) return latest != null && c.Folder;
                object hash = StandIn.Scalar(_tfs, Db, "SELECT [HashValue] FROM [dbo].[tbl_File] WHERE [FileId] = @FileId", "@FileId", StandIn.Int(latest, "FileId"));
                return hash is byte[] && Convert.ToBase64String((byte[])hash) == Convert.ToBase64String(Md5(c.Content ?? new byte[0]));
            });
            if (all.Count == 0) return 0;

            DateTime now = DateTime.Now;
            int owner = IdentityId(AuthenticatedUser);
            int changeset = StandIn.Int(StandIn.Scalar(_tfs, Db, "SELECT MAX([ChangeSetId]) FROM [dbo].[tbl_ChangeSet]")) + 1;
            StandIn.Exec(_tfs, Db,
                "INSERT INTO [dbo].[tbl_ChangeSet] ([ChangeSetId], [OwnerId], [CreationDate], [Comment], [CommitterId]) VALUES (@ChangeSetId, @OwnerId, @CreationDate, @Comment, @OwnerId)",
                "@ChangeSetId", changeset, "@OwnerId", owner, "@CreationDate", now, "@Comment", comment ?? string.Empty);

            foreach (Change c in all)
            {
                Dictionary<string, object> latest = Latest(c.ServerItem);
                int itemId = c.ItemId != 0 ? c.ItemId : latest != null ? StandIn.Int(latest, "ItemId") : 0;
                int command = itemId == 0 ? Add : Edit;
                if (itemId == 0)
                {
                    itemId = StandIn.Int(StandIn.Scalar(_tfs, Db, "SELECT MAX([ItemId]) FROM [dbo].[tbl_VersionedItem]")) + 1;
                    StandIn.Exec(_tfs, Db,
                        "INSERT INTO [dbo].[tbl_VersionedItem] ([ItemId], [ItemType], [InitialVersionFrom]) VALUES (@ItemId, @ItemType, @InitialVersionFrom)",
                        "@ItemId", itemId, "@ItemType", (byte)(c.Folder ? ItemType.Folder : ItemType.File), "@InitialVersionFrom", changeset);
                }
                else
                    StandIn.Exec(_tfs, Db,
                        "UPDATE [dbo].[tbl_Version] SET [VersionTo] = @VersionTo WHERE [ItemId] = @ItemId AND [VersionTo] = @Tip",
                        "@VersionTo", changeset - 1, "@ItemId", itemId, "@Tip", Tip);
                object fileId = null;
                if (!c.Folder)
                {
                    int id = StandIn.Int(StandIn.Scalar(_tfs, Db, "SELECT MAX([FileId]) FROM [dbo].[tbl_File]")) + 1;
                    byte[] content = c.Content ?? new byte[0];
                    File.WriteAllBytes(Path.Combine(StandIn.TfsFolder(_tfs, "vc"), id.ToString()), content);
                    byte[] hash = Md5(content);
                    StandIn.Exec(_tfs, Db,
                        "INSERT INTO [dbo].[tbl_File] ([FileId], [ItemId], [VersionFrom], [HashValue], [FileLength], [ContentType], [CreationDate], [CompressedLength], [CompressionType]) " +
                        "VALUES (@FileId, @ItemId, @VersionFrom, @HashValue, @FileLength, 1, @CreationDate, @FileLength, 0)",
                        "@FileId", id, "@ItemId", itemId, "@VersionFrom", changeset, "@HashValue", hash,
                        "@FileLength", (long)content.Length, "@CreationDate", now);
                    StandIn.Exec(_tfs, Db,
                        "INSERT INTO [dbo].[tbl_Content] ([CreationDate], [Content], [FileId], [OffsetFrom], [OffsetTo]) VALUES (@CreationDate, @Content, @FileId, 0, @OffsetTo)",
                        "@CreationDate", now, "@Content", content, "@FileId", id, "@OffsetTo", (long)content.Length);
                    fileId = id;
                }
                string parentPath, childItem;
                Split(c.ServerItem, out parentPath, out childItem);
                StandIn.Exec(_tfs, Db,
                    "INSERT INTO [dbo].[tbl_Version] ([VersionFrom], [VersionTo], [ItemId], [Command], [ParentPath], [ChildItem], [Encoding], [DeletionId], [FileId], [FullPath]) " +
                    "VALUES (@VersionFrom, @Tip, @ItemId, @Command, @ParentPath, @ChildItem, @Encoding, 0, @FileId, @FullPath)",
                    "@VersionFrom", changeset, "@Tip", Tip, "@ItemId", itemId, "@Command", (short)command, "@ParentPath", parentPath,
                    "@ChildItem", childItem, "@Encoding", c.Folder ? -3 : 1252, "@FileId", fileId, "@FullPath", c.ServerItem);
            }
            return changeset;
        }
    }
}
