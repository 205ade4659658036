// Stand-in for glexport.exe (Visual Studio 2008 IDE folder): "glexport /t <server> [/f <file>]" writes the global
// lists of the emulated server ($STANDIN_ROOT/<SERVER>/datatier, database TfsWorkItemTracking) as GLOBALLISTS XML.
// Global lists are constant sets as the work item rules keep them: the Constants row named "GlobalLists" is the set
// of the lists (Sets rows with ParentID = its ConstID, ConstID = the constant of a list's name), and each list is the
// set of its items (Sets rows with ParentID = the list's ConstID, ConstID = the constant of an item); rows marked
// fDeleted are left out. A server with no lists gets an empty GLOBALLISTS element.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Xml;

namespace glexport
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            Dictionary<string, string> opts = new Dictionary<string, string>();
            // an option is one of the tool's names; the argument after it is its value (a path may start with "/")
            List<string> names = new List<string>(new string[] { "/t", "/f" });
            for (int i = 0; i < args.Length; i++)
                if (names.Contains(args[i].ToLowerInvariant()))
                    opts[args[i].ToLowerInvariant()] = i + 1 < args.Length && !names.Contains(args[i + 1].ToLowerInvariant()) ? args[++i] : "";
            try
            {
                if (!opts.ContainsKey("/t"))
                    throw new ArgumentException("usage: glexport /t <server> [/f <file>]");
                byte[] xml = Export(opts["/t"]);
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

        private static byte[] Export(string server)
        {

            // list name -> items, in the order of their set rows
            List<KeyValuePair<string, List<string>>> lists = new List<KeyValuePair<string, List<string>>>();
            using (SqlConnection con = DataTier.Open(server, "TfsWorkItemTracking"))
            {
                const string members = "SELECT s.ConstID, c.String FROM Sets s, Constants c WHERE c.ConstID = s.ConstID AND s.ParentID = @p0 " +
                    "AND (s.fDeleted IS NULL OR s.fDeleted = 0) ORDER BY s.RuleSetID";
                SqlCommand root = new SqlCommand("SELECT ConstID FROM Constants WHERE String = 'GlobalLists'", con);
                object rootId = root.ExecuteScalar();
                if (rootId != null && rootId != DBNull.Value)
                {
                    List<KeyValuePair<int, string>> names = Members(con, members, Convert.ToInt32(rootId));
                    foreach (KeyValuePair<int, string> name in names)
                    {
                        List<string> items = new List<string>();
                        foreach (KeyValuePair<int, string> item in Members(con, members, name.Key))
                            items.Add(item.Value);
                        lists.Add(new KeyValuePair<string, List<string>>(name.Value, items));
                    }
                }
            }

            MemoryStream text = new MemoryStream();
            XmlTextWriter w = new XmlTextWriter(text, new UTF8Encoding(false));
            w.Formatting = Formatting.Indented;
            w.WriteStartDocument();
            w.WriteStartElement("gl", "GLOBALLISTS", "http://schemas.microsoft.com/VisualStudio/2005/workitemtracking/globallists");
            foreach (KeyValuePair<string, List<string>> list in lists)
            {
                w.WriteStartElement("GLOBALLIST");
                w.WriteAttributeString("name", list.Key);
                foreach (string item in list.Value)
                {
                    w.WriteStartElement("LISTITEM");
                    w.WriteAttributeString("value", item);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            w.WriteEndDocument();
            w.Flush();
            return text.ToArray();
        }

        private static List<KeyValuePair<int, string>> Members(SqlConnection con, string sql, int parent)
        {
            List<KeyValuePair<int, string>> result = new List<KeyValuePair<int, string>>();
            SqlCommand cmd = new SqlCommand(sql, con);
            cmd.Parameters.AddWithValue("@p0", parent);
            using (SqlDataReader r = cmd.ExecuteReader())
                while (r.Read())
                    result.Add(new KeyValuePair<int, string>(Convert.ToInt32(r["ConstID"]), r["String"].ToString()));
            return result;
        }
    }
}
