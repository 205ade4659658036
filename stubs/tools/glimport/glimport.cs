// Stand-in for glimport.exe (Visual Studio 2008 IDE folder): "glimport /t <server> /f <file>" imports the global lists
// of a GLOBALLISTS XML file (as glexport writes it) into the emulated server ($STANDIN_ROOT/<SERVER>/datatier,
// database TfsWorkItemTracking), as the constant sets glexport reads: the Constants row "GlobalLists" is the set of
// the lists (Sets rows ParentID = its ConstID, ConstID = the constant of a list's name), each list the set of its
// items. A list of the file replaces the server's list of that name (items not in the file are marked fDeleted);
// the server's other lists are kept.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Xml;

namespace glimport
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            Dictionary<string, string> opts = new Dictionary<string, string>();
            for (int i = 0; i < args.Length; i++)
                if (args[i].StartsWith("/"))
                    opts[args[i].ToLowerInvariant()] = i + 1 < args.Length && !args[i + 1].StartsWith("/") ? args[++i] : "";
            try
            {
                if (!opts.ContainsKey("/t") || !opts.ContainsKey("/f"))
                    throw new ArgumentException("usage: glimport /t <server> /f <file>");
                XmlDocument doc = new XmlDocument();
                doc.Load(opts["/f"].Replace('\\', Path.DirectorySeparatorChar));
                if (doc.DocumentElement.LocalName != "GLOBALLISTS")
                    throw new ArgumentException("TF26204: " + opts["/f"] + " is not a global list file (gl:GLOBALLISTS).");
                Import(opts["/t"], doc.DocumentElement);
                Console.WriteLine("Global list import complete.");
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }



        /// <summary>Makes constant member a live member of the set parent.</summary>
        private static void Member(SqlConnection con, int parent, int member)
        {
            if ((int)Convert.ToInt64(DataTier.Scalar(con, "UPDATE Sets SET fDeleted = 0, fDeletedHere = 0 WHERE ParentID = @p0 AND ConstID = @p1; SELECT @@ROWCOUNT", parent, member)) == 0)
                DataTier.Scalar(con, "INSERT INTO Sets (ParentID, ConstID, fDeletedInAD, fDeletedHere, fDeleted, ChangerID, ChangeDate, PhysicalCachestamp) VALUES (@p0, @p1, 0, 0, 0, 0, @p2, @p3)",
                    parent, member, DateTime.Now, new byte[8]);
        }

        private static void Import(string server, XmlElement lists)
        {
            using (SqlConnection con = DataTier.Open(server, "TfsWorkItemTracking"))
            {
                int root = DataTier.Constant(con, "GlobalLists");
                foreach (XmlNode l in lists.ChildNodes)
                {
                    XmlElement list = l as XmlElement;
                    if (list == null || list.LocalName != "GLOBALLIST") continue;
                    int name = DataTier.Constant(con, list.GetAttribute("name"));
                    Member(con, root, name);
                    DataTier.Scalar(con, "UPDATE Sets SET fDeleted = 1, fDeletedHere = 1 WHERE ParentID = @p0", name);
                    foreach (XmlNode i in list.ChildNodes)
                        if (i is XmlElement && i.LocalName == "LISTITEM")
                            Member(con, name, DataTier.Constant(con, ((XmlElement)i).GetAttribute("value")));
                }
            }
        }
    }
}
