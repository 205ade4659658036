// Stand-in for witexport.exe (Visual Studio 2008 IDE folder): "witexport /t <server> /p <project> /n <type> /f <file>"
// writes the definition of a work item type of a team project (WITD XML) from the work item tracking data of the
// emulated server ($STANDIN_ROOT/<SERVER>/datatier, database TfsWorkItemTracking): the type is the WorkItemTypes row
// of the project's TreeNodes node whose name constant is <type>; its fields are the system fields every work item has
// (the named columns of WorkItemsAre) and the fields registered for the type in WorkItemTypeUsages (Fields), typed by
// their column; its states and transitions are those the type's work items went through (WorkItemsWere, WorkItemsAre:
// from the state of the previous revision, or none, to the state of the next, with its reason).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Xml;

namespace witexport
{
    internal static class Program
    {
        /// <summary>Column of WorkItemsAre, field name, reference name: the system fields.</summary>
        private static readonly string[,] SystemFields = {
            { "ID", "ID", "System.Id" }, { "Title", "Title", "System.Title" }, { "State", "State", "System.State" },
            { "Reason", "Reason", "System.Reason" }, { "Rev", "Rev", "System.Rev" }, { "Assigned To", "Assigned To", "System.AssignedTo" },
            { "Created By", "Created By", "System.CreatedBy" }, { "Changed By", "Changed By", "System.ChangedBy" },
            { "Created Date", "Created Date", "System.CreatedDate" }, { "Changed Date", "Changed Date", "System.ChangedDate" },
            { "Work Item Type", "Work Item Type", "System.WorkItemType" }, { "AreaID", "Area ID", "System.AreaId" },
            { "IterationID", "Iteration ID", "System.IterationId" } };

        private static int Main(string[] args)
        {
            Dictionary<string, string> opts = new Dictionary<string, string>();
            // an option is one of the tool's names; the argument after it is its value (a path may start with "/")
            List<string> names = new List<string>(new string[] { "/t", "/p", "/n", "/f", "/e", "/exportgloballists" });
            for (int i = 0; i < args.Length; i++)
                if (names.Contains(args[i].ToLowerInvariant()))
                    opts[args[i].ToLowerInvariant()] = i + 1 < args.Length && !names.Contains(args[i + 1].ToLowerInvariant()) ? args[++i] : "";
            try
            {
                if (!opts.ContainsKey("/t") || !opts.ContainsKey("/p") || !opts.ContainsKey("/n"))
                    throw new ArgumentException("usage: witexport /t <server> /p <project> /n <type> [/f <file>]");
                byte[] xml = Export(opts["/t"], opts["/p"], opts["/n"]);
                if (opts.ContainsKey("/f"))
                    File.WriteAllBytes(opts["/f"].Replace('\\', Path.DirectorySeparatorChar), xml);
                else
                    Console.Write(Encoding.UTF8.GetString(xml));
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }



        private static byte[] Export(string server, string project, string typeName)
        {
            using (SqlConnection con = DataTier.Open(server, "TfsWorkItemTracking"))
            {
                // the project's nodes (the project node and all below it)
                Dictionary<int, int> parents = new Dictionary<int, int>();
                int projectNode = 0;
                using (SqlDataReader r = DataTier.Command(con, "SELECT ID, ParentID, Name, TypeID FROM TreeNodes WHERE fDeleted = 0").ExecuteReader())
                    while (r.Read())
                    {
                        parents[Convert.ToInt32(r["ID"])] = Convert.ToInt32(r["ParentID"]);
                        if (Convert.ToInt32(r["TypeID"]) == -42 && string.Equals(r["Name"].ToString(), project, StringComparison.OrdinalIgnoreCase))
                            projectNode = Convert.ToInt32(r["ID"]);
                    }
                if (projectNode == 0)
                    throw new ArgumentException("TF26015: Project " + project + " does not exist.");

                int typeId = 0, descriptionId = 0;
                using (SqlDataReader r = DataTier.Command(con, "SELECT t.WorkItemTypeID, t.DescriptionID, c.String FROM WorkItemTypes t, Constants c " +
                    "WHERE c.ConstID = t.NameConstantID AND t.ProjectID = @p0 AND t.fDeleted = 0", projectNode).ExecuteReader())
                    while (r.Read())
                        if (string.Equals(r["String"].ToString(), typeName, StringComparison.OrdinalIgnoreCase))
                        {
                            typeId = Convert.ToInt32(r["WorkItemTypeID"]);
                            descriptionId = Convert.ToInt32(r["DescriptionID"]);
                            typeName = r["String"].ToString();
                        }
                if (typeId == 0)
                    throw new ArgumentException("TF26028: Work item type " + typeName + " does not exist in project " + project + ".");
                object description = DataTier.Command(con, "SELECT String FROM Constants WHERE ConstID = @p0", descriptionId).ExecuteScalar();

                // the columns of a work item and their types
                Dictionary<string, Type> columns = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                using (SqlDataReader r = DataTier.Command(con, "SELECT * FROM WorkItemsAre WHERE ID = -1").ExecuteReader())
                    for (int i = 0; i < r.FieldCount; i++)
                        columns[r.GetName(i)] = r.GetFieldType(i);
                List<string[]> fields = new List<string[]>();
                for (int i = 0; i < SystemFields.GetLength(0); i++)
                    if (columns.ContainsKey(SystemFields[i, 0]))
                        fields.Add(new string[] { SystemFields[i, 1], SystemFields[i, 2], FieldType(columns[SystemFields[i, 0]]) });
                using (SqlDataReader r = DataTier.Command(con, "SELECT f.Name, f.ReferenceName, f.ColName FROM WorkItemTypeUsages u, Fields f " +
                    "WHERE f.FldID = u.FieldID AND u.WorkItemTypeID = @p0 AND u.fDeleted = 0 AND f.fDeleted = 0 ORDER BY f.FldID", typeId).ExecuteReader())
                    while (r.Read())
                    {
                        string col = r["ColName"] == DBNull.Value ? "" : r["ColName"].ToString().Trim('[', ']');
                        if (fields.Exists(delegate(string[] f) { return f[1] == r["ReferenceName"].ToString(); })) continue;
                        fields.Add(new string[] { r["Name"].ToString(), r["ReferenceName"].ToString(), columns.ContainsKey(col) ? FieldType(columns[col]) : "PlainText" });
                    }

                // states and transitions of the type's work items in the project, revision by revision
                List<string> states = new List<string>();
                // STATES and TRANSITIONS hold only what the type's work items went through, and
                // each transition gets the reason seen on it as its DEFAULTREASON; witexport
                // writes the workflow as the type defines it, while here a type with no work items
                // gets empty STATES and TRANSITIONS, and states or transitions never used are left
                // out.
                List<string[]> transitions = new List<string[]>();
                SortedDictionary<long, string[]> revisions = new SortedDictionary<long, string[]>();
                foreach (string table in new string[] { "WorkItemsWere", "WorkItemsAre" })
                    using (SqlDataReader r = DataTier.Command(con, "SELECT ID, Rev, AreaID, State, Reason FROM " + table + " WHERE [Work Item Type] = @p0", typeName).ExecuteReader())
                        while (r.Read())
                            if (Below(parents, Convert.ToInt32(r["AreaID"]), projectNode))
                                revisions[Convert.ToInt64(r["ID"]) * 100000 + Convert.ToInt64(r["Rev"])] =
                                    new string[] { r["ID"].ToString(), Convert.ToString(r["State"]), Convert.ToString(r["Reason"]) };
                string lastId = null, lastState = "";
                foreach (string[] rev in revisions.Values)
                {
                    string from = rev[0] == lastId ? lastState : "";
                    if (!states.Contains(rev[1])) states.Add(rev[1]);
                    if (from != rev[1] && !transitions.Exists(delegate(string[] t) { return t[0] == from && t[1] == rev[1] && t[2] == rev[2]; }))
                        transitions.Add(new string[] { from, rev[1], rev[2] });
                    lastId = rev[0];
                    lastState = rev[1];
                }

                MemoryStream text = new MemoryStream();
                XmlTextWriter w = new XmlTextWriter(text, new UTF8Encoding(false));
                w.Formatting = Formatting.Indented;
                w.WriteStartDocument();
                w.WriteStartElement("witd", "WITD", "http://schemas.microsoft.com/VisualStudio/2005/workitemtracking/typedef");
                w.WriteAttributeString("application", "Work item type editor");
                w.WriteAttributeString("version", "1.0");
                w.WriteStartElement("WORKITEMTYPE");
                w.WriteAttributeString("name", typeName);
                if (description != null && description != DBNull.Value)
                    w.WriteElementString("DESCRIPTION", description.ToString());
                w.WriteStartElement("FIELDS");
                foreach (string[] f in fields)
                {
                    w.WriteStartElement("FIELD");
                    w.WriteAttributeString("name", f[0]);
                    w.WriteAttributeString("refname", f[1]);
                    w.WriteAttributeString("type", f[2]);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteStartElement("WORKFLOW");
                w.WriteStartElement("STATES");
                foreach (string s in states)
                {
                    w.WriteStartElement("STATE");
                    w.WriteAttributeString("value", s);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteStartElement("TRANSITIONS");
                foreach (string[] t in transitions)
                {
                    w.WriteStartElement("TRANSITION");
                    w.WriteAttributeString("from", t[0]);
                    w.WriteAttributeString("to", t[1]);
                    w.WriteStartElement("REASONS");
                    w.WriteStartElement("DEFAULTREASON");
                    w.WriteAttributeString("value", t[2]);
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
                // The form is one FieldControl per field, in field order, and the fields carry no
                // rules; witexport writes the FORM and the field rules as the type defines them.
                w.WriteStartElement("FORM");
                w.WriteStartElement("Layout");
                foreach (string[] f in fields)
                {
                    w.WriteStartElement("Control");
                    w.WriteAttributeString("Type", "FieldControl");
                    w.WriteAttributeString("FieldName", f[1]);
                    w.WriteAttributeString("Label", f[0]);
                    w.WriteEndElement();
                }
                w.WriteEndDocument();
                w.Flush();
                return text.ToArray();
            }
        }

        private static bool Below(Dictionary<int, int> parents, int node, int ancestor)
        {
            for (int guard = 0; guard < 100 && node != 0; guard++)
            {
                if (node == ancestor) return true;
                if (!parents.TryGetValue(node, out node)) return false;
            }
            return false;
        }

        private static string FieldType(Type type)
        {
            if (type == typeof(int) || type == typeof(long) || type == typeof(short)) return "Integer";
            if (type == typeof(DateTime)) return "DateTime";
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal)) return "Double";
            return "String";
        }
    }
}
