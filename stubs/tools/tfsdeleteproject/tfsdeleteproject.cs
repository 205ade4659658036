// Stand-in for TfsDeleteProject.exe (Visual Studio 2008 IDE folder): "tfsdeleteproject [/q] [/force] /server:<server>
// <project>" deletes a team project from the emulated server ($STANDIN_ROOT/<SERVER>, its data tier in datatier), as
// the real tool does for what the stand-ins keep: it marks the project Deleting, then removes its portal site (the
// site folder under sharepoint/ and its WSS_Content Webs rows), its report folder (the folder under reports/ and its
// ReportServer Catalog rows), its build group, agents, definitions and builds (TfsBuild), its version control items
// ($/<project> in TfsVersionControl, with their files and pending changes), its work item tracking data (the
// project's TreeNodes and what hangs on them: work items with their revisions, links, files and attachment contents,
// stored queries, work item types, tree properties), and finally the project itself (TfsIntegration: its nodes,
// properties, security scope, objects and ACLs, and the tbl_projects row, leaving a tombstone).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;

namespace tfsdeleteproject
{
    internal static class Program
    {
        private static string _tier;

        private static int Main(string[] args)
        {
            string server = null, project = null;
            foreach (string arg in args)
            {
                // /q and /force are read past and dropped here, like any other argument starting
                // with "/" besides /server:, so the run never asks for confirmation and always
                // behaves as if /q were given; TfsDeleteProject asks before deleting unless /q is
                // set.
                if (arg.StartsWith("/server:", StringComparison.OrdinalIgnoreCase))
                    server = arg.Substring("/server:".Length).Trim('"');
                else if (!arg.StartsWith("/"))
                    project = project == null ? arg : project + " " + arg;
            }
            // All steps run inside this one try, so the first delete that fails ends the run with
            // exit code 1 and leaves the later parts (the work item data and the project row) in
            // place, even when /force is given; TfsDeleteProject with /force goes on past
            // components it cannot delete.
            try
            {
                if (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(project))
                    throw new ArgumentException("usage: TfsDeleteProject [/q] [/force] /server:<server> <team project>");
                Delete(server, project.Trim('"'));
                Console.WriteLine("Deleted the team project " + project + ".");
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }

        private static void Delete(string server, string name)
        {
            string folder = DataTier.Folder(server);
            _tier = File.ReadAllText(Path.Combine(folder, "datatier")).Trim();

            object projectId = null;
            foreach (object[] row in Rows("TfsIntegration", "SELECT project_id, project_name FROM tbl_projects"))
                if (string.Equals((string)row[1], name, StringComparison.OrdinalIgnoreCase))
                {
                    projectId = row[0];
                    name = (string)row[1];
                }
            if (projectId == null)
                throw new ArgumentException("TF30063: The team project " + name + " does not exist on " + server + ".");
            string uri = "vstfs:///Classification/TeamProject/" + new Guid(projectId.ToString()).ToString("D");
            Exec("TfsIntegration", "UPDATE tbl_projects SET state = 'Deleting', last_update = @p1 WHERE project_id = @p0", projectId, DateTime.Now);

            // the portal site and the report folder
            object siteRoot = Scalar("TfsIntegration", "SELECT url FROM tbl_service_interface WHERE name = 'BaseSiteUrl'");
            string site = (siteRoot == null ? "Sites" : new Uri((string)siteRoot).AbsolutePath.Trim('/')) + "/" + name;
            DeleteFolder(Path.Combine(Path.Combine(folder, "sharepoint"), site.Replace('/', Path.DirectorySeparatorChar)));
            Exec("WSS_Content", "DELETE FROM Webs WHERE FullUrl = @p0 OR FullUrl LIKE @p1", site, site + "/%");
            DeleteFolder(Path.Combine(Path.Combine(folder, "reports"), name));
            Exec("ReportServer", "DELETE FROM Catalog WHERE Path = @p0 OR Path LIKE @p1", "/" + name, "/" + name + "/%");

            // team build
            foreach (object[] group in Rows("TfsBuild", "SELECT GroupId FROM tbl_BuildGroup WHERE TeamProject = @p0", uri))
            {
                Exec("TfsBuild", "DELETE FROM tbl_Build WHERE DefinitionId IN (SELECT DefinitionId FROM tbl_BuildDefinition WHERE GroupId = @p0)", group[0]);
                Exec("TfsBuild", "DELETE FROM tbl_BuildDefinition WHERE GroupId = @p0", group[0]);
                Exec("TfsBuild", "DELETE FROM tbl_BuildAgent WHERE GroupId = @p0", group[0]);
                Exec("TfsBuild", "DELETE FROM tbl_BuildGroup WHERE GroupId = @p0", group[0]);
            }

            // version control: $\<name>\ and everything under it
            string path = "$\\" + name + "\\";
            Exec("TfsVersionControl", "DELETE FROM tbl_PendingChange WHERE TargetServerItem LIKE @p0", path + "%");
            Exec("TfsVersionControl", "DELETE FROM tbl_Content WHERE FileId IN (SELECT FileId FROM tbl_Version WHERE FullPath LIKE @p0)", path + "%");
            Exec("TfsVersionControl", "DELETE FROM tbl_File WHERE ItemId IN (SELECT ItemId FROM tbl_Version WHERE FullPath LIKE @p0)", path + "%");
            Exec("TfsVersionControl", "DELETE FROM tbl_VersionedItem WHERE ItemId IN (SELECT ItemId FROM tbl_Version WHERE FullPath LIKE @p0)", path + "%");
            Exec("TfsVersionControl", "DELETE FROM tbl_Version WHERE FullPath LIKE @p0", path + "%");

            // work item tracking: the project's tree and what hangs on it
            List<int> nodes = new List<int>();
            List<object[]> tree = Rows("TfsWorkItemTracking", "SELECT ID, ParentID, Name, TypeID FROM TreeNodes");
            foreach (object[] node in tree)
                if (Convert.ToInt32(node[3]) == -42 && string.Equals((string)node[2], name, StringComparison.OrdinalIgnoreCase))
                    nodes.Add(Convert.ToInt32(node[0]));
            for (int i = 0; i < nodes.Count; i++)
                foreach (object[] node in tree)
                    if (Convert.ToInt32(node[1]) == nodes[i] && !nodes.Contains(Convert.ToInt32(node[0])))
                        nodes.Add(Convert.ToInt32(node[0]));
            if (nodes.Count > 0)
            {
                List<int> items = new List<int>();
                foreach (string table in new string[] { "WorkItemsLatest", "WorkItemsAre", "WorkItemsWere" })
                    foreach (object[] row in Rows("TfsWorkItemTracking", "SELECT ID FROM " + table + " WHERE AreaID IN ({0})", nodes))
                        if (!items.Contains(Convert.ToInt32(row[0]))) items.Add(Convert.ToInt32(row[0]));
                if (items.Count > 0)
                {
                    string attachments = Path.Combine(Path.Combine(folder, "tfs"), "attachments");
                    foreach (object[] file in Rows("TfsWorkItemTracking", "SELECT FilePath FROM WorkItemFiles WHERE FldID = 50 AND ID IN ({0})", items))
                        if (File.Exists(Path.Combine(attachments, (string)file[0]))) File.Delete(Path.Combine(attachments, (string)file[0]));
                    foreach (string table in new string[] { "WorkItemFiles", "WorkItemLongTexts", "WorkItemsWere", "WorkItemsAre", "WorkItemsLatest" })
                        Rows("TfsWorkItemTracking", "DELETE FROM " + table + " WHERE ID IN ({0})", items);
                    Rows("TfsWorkItemTracking", "DELETE FROM LocalRelatedEdges WHERE LoID IN ({0}) OR HiID IN ({0})", items);
                }
                Rows("TfsWorkItemTracking", "DELETE FROM StoredQueries WHERE ProjectID IN ({0})", nodes);
                Rows("TfsWorkItemTracking", "DELETE FROM WorkItemTypeUsages WHERE WorkItemTypeID IN (SELECT WorkItemTypeID FROM WorkItemTypes WHERE ProjectID IN ({0}))", nodes);
                Rows("TfsWorkItemTracking", "DELETE FROM WorkItemTypes WHERE ProjectID IN ({0})", nodes);
                Rows("TfsWorkItemTracking", "DELETE FROM TreeProperties WHERE AreaID IN ({0})", nodes);
                Rows("TfsWorkItemTracking", "DELETE FROM TreeIDPairs WHERE AboveID IN ({0}) OR BelowID IN ({0})", nodes);
                Rows("TfsWorkItemTracking", "DELETE FROM xxTree WHERE ID IN ({0})", nodes);
                Rows("TfsWorkItemTracking", "DELETE FROM TreeNodes WHERE ID IN ({0})", nodes);
            }

            // the project: structure, properties, security, and the project row (a tombstone stays)
            object pid = Scalar("TfsIntegration", "SELECT pid FROM tbl_security_projects WHERE uri = @p0", uri);
            Exec("TfsIntegration", "DELETE FROM tbl_security_acls WHERE oid IN (SELECT oid FROM tbl_security_objects WHERE pid = @p0 OR object_id LIKE @p1)", pid ?? -1, "%" + uri + "%");
            Exec("TfsIntegration", "DELETE FROM tbl_security_objects WHERE pid = @p0 OR object_id LIKE @p1", pid ?? -1, "%" + uri + "%");
            Exec("TfsIntegration", "DELETE FROM tbl_security_projects WHERE uri = @p0", uri);
            Exec("TfsIntegration", "DELETE FROM tbl_nodes WHERE project_id = @p0", projectId);
            Exec("TfsIntegration", "DELETE FROM tbl_project_properties WHERE project_id = @p0", projectId);
            Exec("TfsIntegration", "DELETE FROM tbl_projects WHERE project_id = @p0", projectId);
            Exec("TfsIntegration", "INSERT INTO tbl_projects_tombstone (project_id, deleted_user, deleted_time) VALUES (@p0, @p1, @p2)",
                projectId, Environment.UserDomainName + "\\" + Environment.UserName, DateTime.Now);
        }

        private static void DeleteFolder(string path)
        {
            if (Directory.Exists(path)) Directory.Delete(path, true);
        }


        private static SqlConnection Open(string database)
        {
            SqlConnection con = new SqlConnection(string.Format("Server={0};Database={1};Integrated Security=SSPI", _tier, database));
            con.Open();
            return con;
        }

        private static void Exec(string database, string sql, params object[] values)
        {
            using (SqlConnection con = Open(database))
                DataTier.Command(con, sql, values).ExecuteNonQuery();
        }

        private static object Scalar(string database, string sql, params object[] values)
        {
            using (SqlConnection con = Open(database))
            {
                object result = DataTier.Command(con, sql, values).ExecuteScalar();
                return result == DBNull.Value ? null : result;
            }
        }

        private static List<object[]> Rows(string database, string sql, params object[] values)
        {
            using (SqlConnection con = Open(database))
            using (SqlDataReader r = DataTier.Command(con, sql, values).ExecuteReader())
            {
                List<object[]> rows = new List<object[]>();
                while (r.Read())
                {
                    object[] row = new object[r.FieldCount];
                    r.GetValues(row);
                    rows.Add(row);
                }
                return rows;
            }
        }

        /// <summary>Runs sql with {0} standing for the ids as parameters @p0, @p1...; returns its rows.</summary>
        private static List<object[]> Rows(string database, string sql, List<int> ids)
        {
            string[] names = new string[ids.Count];
            object[] values = new object[ids.Count];
            for (int i = 0; i < ids.Count; i++)
            {
                names[i] = "@p" + i;
                values[i] = ids[i];
            }
            return Rows(database, string.Format(sql, string.Join(", ", names)), values);
        }
    }
}
