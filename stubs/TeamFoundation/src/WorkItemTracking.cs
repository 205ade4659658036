// Stand-in for Microsoft.TeamFoundation.WorkItemTracking.Client (TFS 2008): WorkItemStore, Project, WorkItem,
// fields, links, attachments and stored queries, on the stand-in data tier's TfsWorkItemTracking database:
// projects are TreeNodes rows with TypeID -42 (ParentID 0), work items the rows of WorkItemsAre (kept equal in
// WorkItemsLatest, earlier revisions in WorkItemsWere), field names from Fields (ColName = column), types from
// WorkItemTypes + Constants, queries in StoredQueries, related links in LocalRelatedEdges, attachments (FldID 50),
// hyperlinks (51) and external links (58) in WorkItemFiles. Attachment contents are files under
// $STANDIN_ROOT/NAME/tfs/attachments; registered link types are the link_name values of TfsIntegration's tbl_link.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.TeamFoundation.Client;

namespace Microsoft.TeamFoundation.WorkItemTracking.Client
{
    public enum BaseLinkType { RelatedLink = 0, Hyperlink = 1, ExternalLink = 2 }

    public enum QueryScope { Private = 0, Public = 1 }

    /// <summary>The work item tracking service of one server.</summary>
    public class WorkItemStore
    {
        internal const string Db = "TfsWorkItemTracking";
        internal const int AttachmentFld = 50, HyperlinkFld = 51, ExternalLinkFld = 58;
        internal static readonly DateTime Forever = new DateTime(9999, 1, 1);
        private readonly TeamFoundationServer _tfs;

        internal WorkItemStore(TeamFoundationServer tfs) { _tfs = tfs; }
        internal TeamFoundationServer Server { get { return _tfs; } }
        public TeamFoundationServer TeamFoundationServer { get { return _tfs; } }

        /// <summary>The live team projects (TreeNodes TypeID -42).</summary>
        public ProjectCollection Projects
        {
            get
            {
                List<Project> list = new List<Project>();
                foreach (Dictionary<string, object> row in StandIn.Rows(_tfs, Db,
                    "SELECT [ID], [Name] FROM [dbo].[TreeNodes] WHERE [TypeID] = -42 AND [fDeleted] = 0 ORDER BY [Name]"))
                {
                    Project p = new Project();
                    p.Id = StandIn.Int(row, "ID");
                    p.Name = StandIn.Str(row, "Name");
                    p.Store = this;
                    list.Add(p);
                }
                return new ProjectCollection(list);
            }
        }

        public RegisteredLinkTypeCollection RegisteredLinkTypes
        {
            get
            {
                List<RegisteredLinkType> list = new List<RegisteredLinkType>();
                foreach (Dictionary<string, object> row in StandIn.Rows(_tfs, "TfsIntegration",
                    "SELECT DISTINCT [link_name] FROM [dbo].[tbl_link]"))
                    list.Add(new RegisteredLinkType(StandIn.Str(row, "link_name")));
                return new RegisteredLinkTypeCollection(list);
            }
        }

        public WorkItem GetWorkItem(int id)
        {
            WorkItem wi = new WorkItem(this, id);
            wi.Load(new Tree(this), null);
            return wi;
        }

        public WorkItemCollection Query(string wiql) { return Query(wiql, null); }

        /// <summary>
        /// Runs a flat WIQL query: SELECT ... FROM WorkItems [WHERE a = b AND c &lt;&gt; d ...] [ORDER BY f [DESC]];
        /// values are 'literals', numbers or @names from the context (@me is the user).
        /// </summary>
        public WorkItemCollection Query(string wiql, IDictionary context)
        {
            // Only a flat SELECT … FROM WorkItems with AND-joined =, <> or != terms is accepted
            // here, and anything else throws ArgumentException; the library's WIQL also takes OR,
            // ordering comparisons and operators such as Under, In and Contains.
            Match m = Regex.Match(wiql ?? string.Empty,
                @"^\s*SELECT\s+.+?\s+FROM\s+WorkItems(?:\s+WHERE\s+(?<w>.+?))?(?:\s+ORDER\s+BY\s+(?<o>.+?))?\s*$",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success)
                throw new ArgumentException("TF51005: The query references an unsupported construct: " + wiql);
            List<Condition> conditions = new List<Condition>();
            if (m.Groups["w"].Success)
                foreach (string term in Regex.Split(m.Groups["w"].Value, @"\s+AND\s+", RegexOptions.IgnoreCase))
                    conditions.Add(Condition.Parse(term.Trim(), context, StandIn.UserName(_tfs)));

            Tree tree = new Tree(this);
            List<WorkItem> result = new List<WorkItem>();
            Dictionary<string, Type> types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
            foreach (Dictionary<string, object> row in StandIn.Rows(_tfs, Db, "SELECT * FROM [dbo].[WorkItemsAre] ORDER BY [ID]", types))
            {
                WorkItem wi = new WorkItem(this, StandIn.Int(row, "ID"));
                wi.Load(tree, new KeyValuePair<Dictionary<string, object>, Dictionary<string, Type>>(row, types));
                bool match = true;
                foreach (Condition c in conditions)
                    match &= c.Matches(wi);
                if (match) result.Add(wi);
            }
            if (m.Groups["o"].Success)
            {
                // Only the first token names the sort field and only a final DESC reverses it,
                // where WIQL takes a comma list with ASC or DESC on each field; "ORDER BY
                // [System.Id] DESC" gives field "System.Id" with desc true.
                string[] order = m.Groups["o"].Value.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                string field = order[0].Trim('[', ']');
                bool desc = order.Length > 1 && order[order.Length - 1].Equals("DESC", StringComparison.OrdinalIgnoreCase);
                result.Sort(delegate(WorkItem a, WorkItem b)
                {
                    int c = Comparer.Default.Compare(a.Fields[field].Value, b.Fields[field].Value);
                    return desc ? -c : c;
                });
            }
            return new WorkItemCollection(result);
        }

        /// <summary>Field names of the work item columns (Fields.ColName → Name, ReferenceName).</summary>
        internal Dictionary<string, string[]> FieldDefinitions()
        {
            Dictionary<string, string[]> defs = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
            foreach (Dictionary<string, object> row in StandIn.Rows(_tfs, Db,
                "SELECT [Name], [ReferenceName], [ColName] FROM [dbo].[Fields] WHERE [fDeleted] = 0"))
            {
                string col = StandIn.Str(row, "ColName");
                if (!string.IsNullOrEmpty(col))
                    defs[col.Trim('[', ']')] = new string[] { StandIn.Str(row, "Name"), StandIn.Str(row, "ReferenceName") };
            }
            return defs;
        }

        /// <summary>One WIQL condition "field op value".</summary>
        private class Condition
        {
            private string _field;
            private string _op;
            private string _value;

            internal static Condition Parse(string term, IDictionary context, string user)
            {
                while (term.StartsWith("(") && term.EndsWith(")")) term = term.Substring(1, term.Length - 2).Trim();
                Match m = Regex.Match(term, @"^\[?(?<f>[^\]=<>!]+?)\]?\s*(?<op>=|<>|!=)\s*(?<v>.+)$", RegexOptions.Singleline);
                if (!m.Success || Regex.IsMatch(term, @"\s+OR\s+", RegexOptions.IgnoreCase))
                    throw new ArgumentException("TF51005: The query references an unsupported condition: " + term);
                Condition c = new Condition();
                c._field = m.Groups["f"].Value.Trim();
                c._op = m.Groups["op"].Value == "=" ? "=" : "<>";
                string v = m.Groups["v"].Value.Trim();
                if (v.StartsWith("'") && v.EndsWith("'") && v.Length >= 2)
                    c._value = v.Substring(1, v.Length - 2).Replace("''", "'");
                else if (v.StartsWith("@"))
                {
                    string name = v.Substring(1);
                    if (context != null && context.Contains(name)) c._value = Convert.ToString(context[name]);
                    else if (name.Equals("me", StringComparison.OrdinalIgnoreCase)) c._value = user;
                    else throw new ArgumentException("TF51011: The variable @" + name + " is not defined.");
                }
                else
                    c._value = v;
                return c;
            }

            internal bool Matches(WorkItem wi)
            {
                object value = wi.Fields[_field].Value;
                // Values are compared as invariant-culture text ignoring case, not by the field's
                // type, so a literal written differently from Convert.ToString's form never
                // matches: an ID of 7 matches '7' but not '07', which the library would treat as
                // the same number.
                string s = value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
                bool equal = string.Equals(s, _value, StringComparison.OrdinalIgnoreCase);
                return _op == "=" ? equal : !equal;
            }
        }
    }

    /// <summary>TreeNodes (ID → name, parent, type) for paths and the project of an area.</summary>
    internal class Tree
    {
        private readonly Dictionary<int, object[]> _nodes = new Dictionary<int, object[]>();

        internal Tree(WorkItemStore store)
        {
            foreach (Dictionary<string, object> row in StandIn.Rows(store.Server, WorkItemStore.Db,
                "SELECT [ID], [Name], [ParentID], [TypeID] FROM [dbo].[TreeNodes]"))
                _nodes[StandIn.Int(row, "ID")] = new object[] { StandIn.Str(row, "Name"), StandIn.Int(row, "ParentID"), StandIn.Int(row, "TypeID") };
        }

        /// <summary>The TreeNodes ID of the project (TypeID -42) a node belongs to, or 0.</summary>
        internal int ProjectOf(int id)
        {
            object[] n;
            int guard = 0;
            while (_nodes.TryGetValue(id, out n) && guard++ < 100)
            {
                if ((int)n[2] == -42) return id;
                id = (int)n[1];
            }
            return 0;
        }

        /// <summary>Names from the project node (TypeID -42) down to the node.</summary>
        internal List<string> PathOf(int id)
        {
            List<string> names = new List<string>();
            object[] n;
            int guard = 0;
            while (_nodes.TryGetValue(id, out n) && guard++ < 100)
            {
                names.Insert(0, (string)n[0]);
                if ((int)n[2] == -42) break;
                id = (int)n[1];
            }
            return names;
        }
    }

    public class ProjectCollection : IEnumerable<Project>
    {
        private readonly List<Project> _items;
        internal ProjectCollection(List<Project> items) { _items = items; }
        public int Count { get { return _items.Count; } }
        public Project this[string name]
        {
            get
            {
                foreach (Project p in _items)
                    if (string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)) return p;
                throw new ArgumentException("TF26015: Project " + name + " does not exist.");
            }
        }
        public IEnumerator<Project> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class Project
    {
        internal Project() { }
        public string Name { get; internal set; }
        /// <summary>The project's TreeNodes ID.</summary>
        public int Id { get; internal set; }
        public WorkItemStore Store { get; internal set; }

        public WorkItemTypeCollection WorkItemTypes
        {
            get
            {
                List<WorkItemType> list = new List<WorkItemType>();
                foreach (Dictionary<string, object> row in StandIn.Rows(Store.Server, WorkItemStore.Db,
                    "SELECT c.[String] AS [Name] FROM [dbo].[WorkItemTypes] t, [dbo].[Constants] c " +
                    "WHERE c.[ConstID] = t.[NameConstantID] AND t.[ProjectID] = @ProjectID AND t.[fDeleted] = 0 ORDER BY c.[String]",
                    "@ProjectID", Id))
                {
                    WorkItemType t = new WorkItemType();
                    t.Name = StandIn.Str(row, "Name");
                    t.Project = this;
                    list.Add(t);
                }
                return new WorkItemTypeCollection(list);
            }
        }

        /// <summary>The project's public queries and the user's private ones.</summary>
        public StoredQueryCollection StoredQueries
        {
            get
            {
                List<StoredQuery> list = new List<StoredQuery>();
                foreach (Dictionary<string, object> row in StandIn.Rows(Store.Server, WorkItemStore.Db,
                    "SELECT [QueryName], [QueryText], [Description], [fPublic] FROM [dbo].[StoredQueries] " +
                    "WHERE [ProjectID] = @ProjectID AND [fDeleted] = 0 AND ([fPublic] = 1 OR [Owner] = @Owner) ORDER BY [QueryName]",
                    "@ProjectID", Id, "@Owner", StandIn.UserName(Store.Server)))
                    list.Add(new StoredQuery(Convert.ToBoolean(row["fPublic"]) ? QueryScope.Public : QueryScope.Private,
                        StandIn.Str(row, "QueryName"), StandIn.Str(row, "QueryText"), StandIn.Str(row, "Description")));
                return new StoredQueryCollection(this, list);
            }
        }
    }

    public class WorkItemType
    {
        internal WorkItemType() { }
        public string Name { get; internal set; }
        public Project Project { get; internal set; }
    }

    public class WorkItemTypeCollection : IEnumerable<WorkItemType>
    {
        private readonly List<WorkItemType> _items;
        internal WorkItemTypeCollection(List<WorkItemType> items) { _items = items; }
        public int Count { get { return _items.Count; } }
        public WorkItemType this[string name]
        {
            get
            {
                foreach (WorkItemType t in _items)
                    if (string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase)) return t;
                throw new ArgumentException("TF26028: Work item type " + name + " does not exist.");
            }
        }
        public IEnumerator<WorkItemType> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>One work item: its WorkItemsAre row, links and attachments.</summary>
    public class WorkItem
    {
        // column → (display name, reference name) of the system fields
        private static readonly string[,] SystemFields = {
            { "ID", "ID", "System.Id" }, { "Title", "Title", "System.Title" }, { "State", "State", "System.State" },
            { "Reason", "Reason", "System.Reason" }, { "Rev", "Rev", "System.Rev" },
            { "Assigned To", "Assigned To", "System.AssignedTo" }, { "Created By", "Created By", "System.CreatedBy" },
            { "Changed By", "Changed By", "System.ChangedBy" }, { "Created Date", "Created Date", "System.CreatedDate" },
            { "Changed Date", "Changed Date", "System.ChangedDate" }, { "Work Item Type", "Work Item Type", "System.WorkItemType" },
            { "AreaID", "Area ID", "System.AreaId" }, { "IterationID", "Iteration ID", "System.IterationId" } };
        private static readonly string[] ReadOnlyColumns = { "ID", "Rev", "Created Date", "Changed Date", "Work Item Type" };
        private static readonly string[] HiddenColumns = { "Not A Field", "Changed Order", "PersonId", "Revised Date" };

        private readonly WorkItemStore _store;
        private FieldCollection _fields;
        private LinkCollection _links;
        private AttachmentCollection _attachments;

        internal WorkItem(WorkItemStore store, int id) { _store = store; Id = id; }

        /// <summary>A new work item of a type, in the type's project (Id 0 until saved).</summary>
        public WorkItem(WorkItemType type)
        {
            // A new item gets none of its type's rules or defaults: State, Reason and the other
            // fields start null, where the library sets the initial workflow state. Area and
            // Iteration both point at the project node.
            if (type == null || type.Project == null) throw new ArgumentNullException("type");
            _store = type.Project.Store;
            Dictionary<string, Type> types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
            StandIn.Rows(_store.Server, WorkItemStore.Db, "SELECT * FROM [dbo].[WorkItemsAre] WHERE [ID] = -1", types);
            Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (string col in types.Keys) row[col] = null;
            row["Work Item Type"] = type.Name;
            row["AreaID"] = type.Project.Id;
            row["IterationID"] = type.Project.Id;
            row["Rev"] = 0;
            Load(new Tree(_store), new KeyValuePair<Dictionary<string, object>, Dictionary<string, Type>>(row, types));
            _links = new LinkCollection();
            _attachments = new AttachmentCollection();
        }

        public bool IsNew { get { return Id == 0; } }

        public int Id { get; private set; }
        public WorkItemStore Store { get { return _store; } }
        /// <summary>
        /// Title and State are read-only here, unlike the library's WorkItem, where both have
        /// setters; set them through Fields["Title"].Value instead.
        /// </summary>
        public string Title { get { return Fields["Title"].Value as string; } }
        public string State { get { return Fields["State"].Value as string; } }
        public WorkItemType Type { get; private set; }
        public Project Project { get; private set; }
        public FieldCollection Fields { get { return _fields; } }

        public LinkCollection Links
        {
            get { if (_links == null) LoadLinks(); return _links; }
        }

        public AttachmentCollection Attachments
        {
            get { if (_links == null) LoadLinks(); return _attachments; }
        }

        /// <summary>Opens the work item for editing on its latest revision.</summary>
        public void Open()
        {
            Load(new Tree(_store), null);
        }

        /// <summary>Reads the row (or takes the given one) and builds the fields.</summary>
        internal void Load(Tree tree, KeyValuePair<Dictionary<string, object>, Dictionary<string, Type>>? given)
        {
            Dictionary<string, object> row;
            Dictionary<string, Type> types;
            if (given.HasValue)
            {
                row = given.Value.Key;
                types = given.Value.Value;
            }
            else
            {
                types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                List<Dictionary<string, object>> rows = StandIn.Rows(_store.Server, WorkItemStore.Db,
                    "SELECT * FROM [dbo].[WorkItemsAre] WHERE [ID] = @ID", types, "@ID", Id);
                // A missing row throws ArgumentException in this stub, where the library throws
                // DeniedOrNotExistException.
                if (rows.Count == 0)
                    throw new ArgumentException("TF26193: The work item " + Id + " does not exist, or you do not have permission to access it.");
                row = rows[0];
            }
            Dictionary<string, string[]> defs = _store.FieldDefinitions();
            List<Field> fields = new List<Field>();
            foreach (KeyValuePair<string, object> col in row)
            {
                if (Array.IndexOf(HiddenColumns, col.Key) >= 0) continue;
                string name = col.Key, refName = col.Key;
                string[] def;
                if (defs.TryGetValue(col.Key, out def))
                {
                    name = def[0];
                    refName = def[1];
                }
                else
                {
                    for (int i = 0; i < SystemFields.GetLength(0); i++)
                        if (string.Equals(SystemFields[i, 0], col.Key, StringComparison.OrdinalIgnoreCase))
                        {
                            name = SystemFields[i, 1];
                            refName = SystemFields[i, 2];
                        }
                }
                Type type;
                types.TryGetValue(col.Key, out type);
                fields.Add(new Field(name, refName, col.Key, type ?? typeof(string), col.Value,
                    Array.IndexOf(ReadOnlyColumns, col.Key) >= 0));
            }
            List<string> area = tree.PathOf(StandIn.Int(row, "AreaID"));
            List<string> iteration = tree.PathOf(StandIn.Int(row, "IterationID"));
            string projectName = area.Count > 0 ? area[0] : null;
            fields.Add(new Field("Team Project", "System.TeamProject", null, typeof(string), projectName, true));
            fields.Add(new Field("Area Path", "System.AreaPath", null, typeof(string), string.Join("\\", area.ToArray()), true));
            fields.Add(new Field("Iteration Path", "System.IterationPath", null, typeof(string), string.Join("\\", iteration.ToArray()), true));
            _fields = new FieldCollection(fields);

            WorkItemType t = new WorkItemType();
            t.Name = StandIn.Str(row, "Work Item Type");
            Project p = new Project();
            p.Name = projectName;
            p.Id = tree.ProjectOf(StandIn.Int(row, "AreaID"));
            p.Store = _store;
            t.Project = p;
            Type = t;
            Project = p;
            _links = null;
            _attachments = null;
        }

        private void LoadLinks()
        {
            _links = new LinkCollection();
            _attachments = new AttachmentCollection();
            DateTime now = DateTime.Now;
            foreach (Dictionary<string, object> row in StandIn.Rows(_store.Server, WorkItemStore.Db,
                "SELECT [LoID], [HiID], [Comment] FROM [dbo].[LocalRelatedEdges] WHERE ([LoID] = @ID OR [HiID] = @ID) AND [RemovedDate] > @Now ORDER BY [EdgeID]",
                "@ID", Id, "@Now", now))
            {
                int other = StandIn.Int(row, "LoID") == Id ? StandIn.Int(row, "HiID") : StandIn.Int(row, "LoID");
                RelatedLink l = new RelatedLink(other);
                l.Comment = StandIn.Str(row, "Comment");
                l.Stored = true;
                _links.Add(l);
            }
            string folder = StandIn.TfsFolder(_store.Server, "attachments");
            foreach (Dictionary<string, object> row in StandIn.Rows(_store.Server, WorkItemStore.Db,
                "SELECT [FldID], [FilePath], [OriginalName], [Comment] FROM [dbo].[WorkItemFiles] WHERE [ID] = @ID AND [RemovedDate] > @Now ORDER BY [AddedDate]",
                "@ID", Id, "@Now", now))
            {
                int fld = StandIn.Int(row, "FldID");
                string path = StandIn.Str(row, "FilePath");
                string comment = StandIn.Str(row, "Comment");
                if (fld == WorkItemStore.AttachmentFld)
                {
                    Attachment a = new Attachment(Path.Combine(folder, path), comment);
                    a.Name = StandIn.Str(row, "OriginalName");
                    // The URI points at the copy in the local attachments folder, where the
                    // library gives an HTTP address on the server for download.
                    a.Uri = new Uri(Path.GetFullPath(Path.Combine(folder, path)));
                    _attachments.Add(a);
                    _attachments.StoredCount++;
                }
                else
                {
                    Link l = fld == WorkItemStore.HyperlinkFld ? (Link)new Hyperlink(path)
                        : new ExternalLink(new RegisteredLinkType(StandIn.Str(row, "OriginalName")), path);
                    l.Comment = comment;
                    l.Stored = true;
                    _links.Add(l);
                }
            }
        }

        /// <summary>Writes changed fields as a new revision, then new links and attachments.</summary>
        public void Save()
        {
            // Nothing is checked against the type's rules before writing, where the library's Save
            // throws ValidationException for invalid fields such as a missing required Title.
            TeamFoundationServer tfs = _store.Server;
            List<Field> changed = new List<Field>();
            foreach (Field f in _fields)
                if (f.Dirty) changed.Add(f);
            List<Link> newLinks = new List<Link>();
            List<Attachment> newAttachments = new List<Attachment>();
            if (_links != null)
            {
                foreach (Link l in _links) if (!l.Stored) newLinks.Add(l);
                int i = 0;
                foreach (Attachment a in _attachments) if (i++ >= _attachments.StoredCount) newAttachments.Add(a);
            }
            if (Id != 0 && changed.Count == 0 && newLinks.Count == 0 && newAttachments.Count == 0)
                return;

            DateTime now = DateTime.Now;
            string user = StandIn.UserName(tfs);
            if (Id == 0)
                Insert(now, user);
            else
                AddRevision(now, user, changed);
            SaveLinks(now, newLinks, newAttachments);
            Load(new Tree(_store), null);
        }

        /// <summary>Adds a new work item (WorkItemsAre and WorkItemsLatest, Rev 1) and takes its new ID.</summary>
        private void Insert(DateTime now, string user)
        {
            TeamFoundationServer tfs = _store.Server;
            int id = Math.Max(StandIn.Int(StandIn.Scalar(tfs, WorkItemStore.Db, "SELECT MAX([ID]) FROM [dbo].[WorkItemsAre]")),
                StandIn.Int(StandIn.Scalar(tfs, WorkItemStore.Db, "SELECT MAX([ID]) FROM [dbo].[WorkItemsLatest]"))) + 1;
            Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (Field f in _fields)
                if (f.Column != null && f.Value != null) values[f.Column] = f.Value;
            values["ID"] = id;
            values["Rev"] = 1;
            values["Not A Field"] = 0;
            values["PersonId"] = 0;
            values["Changed Date"] = now;
            values["Created Date"] = now;
            values["Changed Order"] = BitConverter.GetBytes(now.Ticks);
            if (!values.ContainsKey("AreaID")) values["AreaID"] = Project.Id;
            if (!values.ContainsKey("Created By")) values["Created By"] = user;
            if (!values.ContainsKey("Changed By")) values["Changed By"] = user;
            List<object> args = new List<object>();
            string cols = string.Empty, vals = string.Empty;
            int n = 0;
            foreach (KeyValuePair<string, object> v in values)
            {
                cols += (n > 0 ? ", " : string.Empty) + "[" + v.Key + "]";
                vals += (n > 0 ? ", " : string.Empty) + "@p" + n;
                args.Add("@p" + n); args.Add(v.Value);
                n++;
            }
            StandIn.Exec(tfs, WorkItemStore.Db, "INSERT INTO [dbo].[WorkItemsAre] (" + cols + ") VALUES (" + vals + ")", args.ToArray());
            args.Add("@Revised"); args.Add(WorkItemStore.Forever);
            StandIn.Exec(tfs, WorkItemStore.Db, "INSERT INTO [dbo].[WorkItemsLatest] ([Revised Date], " + cols + ") VALUES (@Revised, " + vals + ")", args.ToArray());
            Id = id;
        }

        /// <summary>Moves the current revision to WorkItemsWere and writes the changed fields as the next one.</summary>
        private void AddRevision(DateTime now, string user, List<Field> changed)
        {
            TeamFoundationServer tfs = _store.Server;
            // the revision being replaced goes to WorkItemsWere
            List<Dictionary<string, object>> current = StandIn.Rows(tfs, WorkItemStore.Db,
                "SELECT * FROM [dbo].[WorkItemsAre] WHERE [ID] = @ID", "@ID", Id);
            if (current.Count == 0)
                throw new InvalidOperationException("TF26193: The work item " + Id + " does not exist.");
            List<object> args = new List<object>();
            string cols = "[Revised Date]", vals = "@p0";
            args.Add("@p0"); args.Add(now);
            int n = 1;
            foreach (KeyValuePair<string, object> col in current[0])
            {
                if (string.Equals(col.Key, "Revised Date", StringComparison.OrdinalIgnoreCase)) continue;
                cols += ", [" + col.Key + "]";
                vals += ", @p" + n;
                args.Add("@p" + n); args.Add(col.Value);
                n++;
            }
            StandIn.Exec(tfs, WorkItemStore.Db, "INSERT INTO [dbo].[WorkItemsWere] (" + cols + ") VALUES (" + vals + ")", args.ToArray());

            args.Clear();
            string set = "[Rev] = [Rev] + 1, [Changed Date] = @ChangedDate";
            args.Add("@ChangedDate"); args.Add(now);
            bool changedBy = false;
            n = 0;
            foreach (Field f in changed)
            {
                set += ", [" + f.Column + "] = @f" + n;
                args.Add("@f" + n); args.Add(f.Value);
                changedBy |= string.Equals(f.Column, "Changed By", StringComparison.OrdinalIgnoreCase);
                n++;
            }
            if (!changedBy)
            {
                set += ", [Changed By] = @ChangedBy";
                args.Add("@ChangedBy"); args.Add(user);
            }
            args.Add("@ID"); args.Add(Id);
            StandIn.Exec(tfs, WorkItemStore.Db, "UPDATE [dbo].[WorkItemsAre] SET " + set + " WHERE [ID] = @ID", args.ToArray());
            StandIn.Exec(tfs, WorkItemStore.Db, "UPDATE [dbo].[WorkItemsLatest] SET " + set + " WHERE [ID] = @ID", args.ToArray());
        }

        private void SaveLinks(DateTime now, List<Link> newLinks, List<Attachment> newAttachments)
        {
            TeamFoundationServer tfs = _store.Server;

            foreach (Link l in newLinks)
            {
                if (l.BaseType == BaseLinkType.RelatedLink)
                {
                    int other = ((RelatedLink)l).RelatedWorkItemId;
                    StandIn.Exec(tfs, WorkItemStore.Db,
                        "INSERT INTO [dbo].[LocalRelatedEdges] ([LoID], [FromLo], [FromHi], [HiID], [AddedDate], [AdderID], [Comment], [RemovedDate]) " +
                        "VALUES (@LoID, 1, 1, @HiID, @AddedDate, 0, @Comment, @RemovedDate)",
                        "@LoID", Math.Min(Id, other), "@HiID", Math.Max(Id, other), "@AddedDate", now,
                        "@Comment", l.Comment, "@RemovedDate", WorkItemStore.Forever);
                }
                else if (l.BaseType == BaseLinkType.Hyperlink)
                    AddFileRow(WorkItemStore.HyperlinkFld, ((Hyperlink)l).Location, ((Hyperlink)l).Location, l.Comment, 0, now, now, now);
                else
                {
                    ExternalLink x = (ExternalLink)l;
                    AddFileRow(WorkItemStore.ExternalLinkFld, x.LinkedArtifactUri, x.ArtifactLinkType.Name, l.Comment, 0, now, now, now);
                }
            }
            string folder = StandIn.TfsFolder(tfs, "attachments");
            foreach (Attachment a in newAttachments)
            {
                FileInfo source = new FileInfo(a.Path);
                if (!source.Exists)
                    throw new FileNotFoundException("TF26170: The attachment file was not found.", a.Path);
                string stored = Guid.NewGuid().ToString("D") + source.Extension;
                File.Copy(source.FullName, Path.Combine(folder, stored));
                AddFileRow(WorkItemStore.AttachmentFld, stored, a.Name, a.Comment, (int)source.Length,
                    source.CreationTime, source.LastWriteTime, now);
            }
        }

        private void AddFileRow(int fld, string filePath, string originalName, string comment, int length,
            DateTime created, DateTime written, DateTime added)
        {
            StandIn.Exec(_store.Server, WorkItemStore.Db,
                "INSERT INTO [dbo].[WorkItemFiles] ([RemovedDate], [AddedDate], [FldID], [ID], [FilePath], [OriginalName], [ExtID], [Comment], [CreationDate], [LastWriteDate], [Length]) " +
                "VALUES (@RemovedDate, @AddedDate, @FldID, @ID, @FilePath, @OriginalName, 0, @Comment, @CreationDate, @LastWriteDate, @Length)",
                "@RemovedDate", WorkItemStore.Forever, "@AddedDate", added, "@FldID", fld, "@ID", Id, "@FilePath", filePath,
                "@OriginalName", originalName, "@Comment", comment, "@CreationDate", created, "@LastWriteDate", written, "@Length", length);
        }
    }

    public class WorkItemCollection : IEnumerable<WorkItem>
    {
        private readonly List<WorkItem> _items;
        internal WorkItemCollection(List<WorkItem> items) { _items = items; }
        public int Count { get { return _items.Count; } }
        public WorkItem this[int index] { get { return _items[index]; } }
        public IEnumerator<WorkItem> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>A field of a work item; a column of its WorkItemsAre row, or a computed path.</summary>
    public class Field
    {
        private object _value;
        private readonly Type _type;
        private readonly bool _readOnly;

        internal Field(string name, string referenceName, string column, Type type, object value, bool readOnly)
        {
            Name = name; ReferenceName = referenceName; Column = column; _type = type; _value = value;
            _readOnly = readOnly || column == null;
        }

        public string Name { get; private set; }
        public string ReferenceName { get; private set; }
        public bool IsEditable { get { return !_readOnly; } }
        internal string Column { get; private set; }
        internal bool Dirty { get; private set; }

        /// <summary>The value; a string set on a typed field is converted ("" means empty).</summary>
        public object Value
        {
            get { return _value; }
            set
            {
                if (_readOnly)
                    throw new InvalidOperationException("TF26194: The field " + Name + " cannot be changed.");
                object v = value;
                if (v is string && _type != typeof(string))
                {
                    string s = (string)v;
                    if (s.Length == 0) v = null;
                    else if (_type == typeof(Guid)) v = new Guid(s);
                    else v = Convert.ChangeType(s, _type, CultureInfo.CurrentCulture);
                }
                else if (v is string && ((string)v).Length == 0)
                    v = null;
                if (object.Equals(v, _value)) return;
                _value = v;
                Dirty = true;
            }
        }
    }

    public class FieldCollection : IEnumerable<Field>
    {
        private readonly List<Field> _items;
        internal FieldCollection(List<Field> items) { _items = items; }
        public int Count { get { return _items.Count; } }
        public bool Contains(string name)
        {
            foreach (Field f in _items)
                if (string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(f.ReferenceName, name, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }
        public Field this[string name]
        {
            get
            {
                foreach (Field f in _items)
                    if (string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(f.ReferenceName, name, StringComparison.OrdinalIgnoreCase)) return f;
                // An unknown name throws ArgumentException in this stub, where the library throws
                // FieldDefinitionNotExistException.
                throw new ArgumentException("TF26026: Field " + name + " does not exist.");
            }
        }
        public IEnumerator<Field> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    public abstract class Link
    {
        internal Link() { }
        public abstract BaseLinkType BaseType { get; }
        public string Comment { get; set; }
        /// <summary>True once the link is in the data tier.</summary>
        internal bool Stored { get; set; }
        /// <summary>What the link points at (a link is there once per type and target).</summary>
        internal abstract string Target { get; }
    }

    public class Hyperlink : Link
    {
        public Hyperlink(string location) { Location = location; }
        public string Location { get; private set; }
        public override BaseLinkType BaseType { get { return BaseLinkType.Hyperlink; } }
        internal override string Target { get { return Location; } }
    }

    public class ExternalLink : Link
    {
        public ExternalLink(RegisteredLinkType linkType, string artifactUri)
        {
            if (linkType == null) throw new ArgumentNullException("linkType");
            ArtifactLinkType = linkType; LinkedArtifactUri = artifactUri;
        }
        public RegisteredLinkType ArtifactLinkType { get; private set; }
        public string LinkedArtifactUri { get; private set; }
        public override BaseLinkType BaseType { get { return BaseLinkType.ExternalLink; } }
        internal override string Target { get { return ArtifactLinkType.Name + " " + LinkedArtifactUri; } }
    }

    public class RelatedLink : Link
    {
        public RelatedLink(int relatedWorkItemId) { RelatedWorkItemId = relatedWorkItemId; }
        public int RelatedWorkItemId { get; private set; }
        public override BaseLinkType BaseType { get { return BaseLinkType.RelatedLink; } }
        internal override string Target { get { return RelatedWorkItemId.ToString(); } }
    }

    public class LinkCollection : IEnumerable<Link>
    {
        private readonly List<Link> _items = new List<Link>();
        internal LinkCollection() { }
        public int Count { get { return _items.Count; } }
        public int Add(Link link)
        {
            if (link == null) throw new ArgumentNullException("link");
            foreach (Link l in _items)
                if (l.BaseType == link.BaseType && string.Equals(l.Target, link.Target, StringComparison.OrdinalIgnoreCase))
                    throw new InvalidOperationException("TF237099: The work item already has this link (" + link.Target + ").");
            _items.Add(link);
            return _items.Count - 1;
        }
        public IEnumerator<Link> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class RegisteredLinkType
    {
        public RegisteredLinkType(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class RegisteredLinkTypeCollection : IEnumerable<RegisteredLinkType>
    {
        private readonly List<RegisteredLinkType> _items;
        internal RegisteredLinkTypeCollection(List<RegisteredLinkType> items) { _items = items; }
        public int Count { get { return _items.Count; } }
        public RegisteredLinkType this[string name]
        {
            get
            {
                foreach (RegisteredLinkType t in _items)
                    if (string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase)) return t;
                throw new ArgumentException("TF26205: The link type " + name + " is not registered.");
            }
        }
        public IEnumerator<RegisteredLinkType> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class Attachment
    {
        /// <summary>A new attachment of the local file path (saved with the work item).</summary>
        public Attachment(string path, string comment)
        {
            Path = path; Comment = comment;
            Name = System.IO.Path.GetFileName((path ?? string.Empty).Replace('\\', '/'));
        }
        internal string Path { get; set; }
        public string Name { get; internal set; }
        public string Comment { get; internal set; }
        /// <summary>Where the stored content is read (a file:// URI); null until saved.</summary>
        public Uri Uri { get; internal set; }
    }

    public class AttachmentCollection : IEnumerable<Attachment>
    {
        private readonly List<Attachment> _items = new List<Attachment>();
        internal AttachmentCollection() { }
        internal int StoredCount { get; set; }
        public int Count { get { return _items.Count; } }
        public int Add(Attachment attachment)
        {
            if (attachment == null) throw new ArgumentNullException("attachment");
            _items.Add(attachment);
            return _items.Count - 1;
        }
        public IEnumerator<Attachment> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class StoredQuery
    {
        public StoredQuery(QueryScope queryScope, string name, string queryText, string description)
        {
            QueryScope = queryScope; Name = name; QueryText = queryText; Description = description;
        }
        public QueryScope QueryScope { get; private set; }
        public string Name { get; private set; }
        public string QueryText { get; private set; }
        public string Description { get; private set; }
    }

    public class StoredQueryCollection : IEnumerable<StoredQuery>
    {
        private readonly Project _project;
        private readonly List<StoredQuery> _items;
        internal StoredQueryCollection(Project project, List<StoredQuery> items) { _project = project; _items = items; }
        public int Count { get { return _items.Count; } }

        /// <summary>Saves a new query to the project (a name is unique per scope and owner).</summary>
        public int Add(StoredQuery query)
        {
            if (query == null) throw new ArgumentNullException("query");
            TeamFoundationServer tfs = _project.Store.Server;
            string owner = StandIn.UserName(tfs);
            bool isPublic = query.QueryScope == QueryScope.Public;
            object dup = StandIn.Scalar(tfs, WorkItemStore.Db,
                "SELECT COUNT(*) FROM [dbo].[StoredQueries] WHERE [ProjectID] = @ProjectID AND [QueryName] = @QueryName AND [fDeleted] = 0 " +
                "AND [fPublic] = @fPublic AND ([fPublic] = 1 OR [Owner] = @Owner)",
                "@ProjectID", _project.Id, "@QueryName", query.Name, "@fPublic", isPublic, "@Owner", owner);
            if (StandIn.Int(dup) > 0)
                throw new InvalidOperationException("TF26179: A query named " + query.Name + " already exists.");
            DateTime now = DateTime.Now;
            StandIn.Exec(tfs, WorkItemStore.Db,
                "INSERT INTO [dbo].[StoredQueries] ([ID], [ProjectID], [QueryName], [fPublic], [Owner], [QueryText], [Description], [CreateTime], [LastWriteTime], [PhysicalCachestamp], [fDeleted]) " +
                "VALUES (@ID, @ProjectID, @QueryName, @fPublic, @Owner, @QueryText, @Description, @Now, @Now, @Stamp, 0)",
                "@ID", Guid.NewGuid(), "@ProjectID", _project.Id, "@QueryName", query.Name, "@fPublic", isPublic, "@Owner", owner,
                "@QueryText", query.QueryText ?? string.Empty, "@Description", query.Description ?? string.Empty, "@Now", now,
                "@Stamp", BitConverter.GetBytes(now.Ticks));
            _items.Add(query);
            return _items.Count - 1;
        }

        public IEnumerator<StoredQuery> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }
}
