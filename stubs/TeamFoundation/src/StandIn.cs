// Stand-in plumbing shared by the TFS 2008 client API stand-in: how a server name maps to an emulated machine
// ($STANDIN_ROOT/NAME), its data tier ($STANDIN_ROOT/NAME/datatier) and its file store ($STANDIN_ROOT/NAME/tfs),
// and plain parameterised SQL through SqlClient on that data tier.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Microsoft.TeamFoundation.Client;

namespace Microsoft.TeamFoundation
{
    internal static class StandIn
    {
        /// <summary>$STANDIN_ROOT (defaults to the current folder's "standin").</summary>
        internal static string Root
        {
            get
            {
                string r = Environment.GetEnvironmentVariable("STANDIN_ROOT");
                return string.IsNullOrEmpty(r) ? Path.GetFullPath("standin") : r;
            }
        }

        /// <summary>"http://NAME:8080/", "NAME:8080", "NAME" (or a data-tier name "NAME\INST", "NAME,port") => "NAME".</summary>
        internal static string MachineName(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            string n = name.Trim();
            Uri u;
            if (n.IndexOf("://", StringComparison.Ordinal) > 0 && Uri.TryCreate(n, UriKind.Absolute, out u))
                n = u.Host;
            // a data tier given as it is written in a machine's datatier file
            if (!Directory.Exists(Path.Combine(Root, n.ToUpperInvariant())) && Directory.Exists(Root))
            {
                foreach (string dir in Directory.GetDirectories(Root))
                {
                    string f = Path.Combine(dir, "datatier");
                    if (File.Exists(f) && string.Equals(File.ReadAllText(f).Trim(), n, StringComparison.OrdinalIgnoreCase))
                        return Path.GetFileName(dir);
                }
            }
            int cut = n.IndexOfAny(new char[] { ':', '/', '\\', ',' });
            if (cut > 0) n = n.Substring(0, cut);
            return n.ToUpperInvariant();
        }

        internal static string MachineFolder(string machine) { return Path.Combine(Root, machine); }

        /// <summary>The machine's data tier, or an exception when the machine does not exist.</summary>
        internal static string DataTier(string machine)
        {
            string f = Path.Combine(MachineFolder(machine), "datatier");
            if (!File.Exists(f))
                throw new WebExceptionLike("TF31002: Unable to connect to this Team Foundation Server: " + machine
                    + ". The server name is unknown (no " + f + ").");
            return File.ReadAllText(f).Trim();
        }

        /// <summary>$STANDIN_ROOT/NAME/tfs/&lt;sub&gt;, created on demand.</summary>
        internal static string TfsFolder(TeamFoundationServer tfs, string sub)
        {
            string p = Path.Combine(Path.Combine(MachineFolder(tfs.Name), "tfs"), sub);
            Directory.CreateDirectory(p);
            return p;
        }

        internal static SqlConnection Open(TeamFoundationServer tfs, string database)
        {
            SqlConnection c = new SqlConnection("Server=" + tfs.DataTier + ";Database=" + database + ";Integrated Security=SSPI");
            c.Open();
            return c;
        }

        private static SqlCommand Command(SqlConnection c, string sql, object[] args)
        {
            SqlCommand cmd = new SqlCommand(sql, c);
            for (int i = 0; args != null && i + 1 < args.Length; i += 2)
                cmd.Parameters.AddWithValue((string)args[i], args[i + 1] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>Rows of a query as name→value maps (DBNull as null); args are name, value pairs.</summary>
        internal static List<Dictionary<string, object>> Rows(TeamFoundationServer tfs, string db, string sql, params object[] args)
        {
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            using (SqlConnection c = Open(tfs, db))
            using (SqlCommand cmd = Command(c, sql, args))
            using (SqlDataReader r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < r.FieldCount; i++)
                        row[r.GetName(i)] = r.IsDBNull(i) ? null : r.GetValue(i);
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>As Rows, and the CLR type of each column as the data tier declares it.</summary>
        internal static List<Dictionary<string, object>> Rows(TeamFoundationServer tfs, string db, string sql,
            Dictionary<string, Type> types, params object[] args)
        {
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            using (SqlConnection c = Open(tfs, db))
            using (SqlCommand cmd = Command(c, sql, args))
            using (SqlDataReader r = cmd.ExecuteReader())
            {
                for (int i = 0; i < r.FieldCount; i++)
                    types[r.GetName(i)] = r.GetFieldType(i);
                while (r.Read())
                {
                    Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < r.FieldCount; i++)
                        row[r.GetName(i)] = r.IsDBNull(i) ? null : r.GetValue(i);
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>
        /// The user the server sees: the given credential's DOMAIN\user, else the identity SqlClient signs
        /// in with (first line DOMAIN:user:password of $NTLM_USER_FILE), else the process user.
        /// </summary>
        internal static string UserName(TeamFoundationServer tfs)
        {
            System.Net.NetworkCredential nc = (System.Net.NetworkCredential)tfs.Credentials;
            if (!string.IsNullOrEmpty(nc.UserName))
                return string.IsNullOrEmpty(nc.Domain) ? nc.UserName : nc.Domain + "\\" + nc.UserName;
            string f = Environment.GetEnvironmentVariable("NTLM_USER_FILE");
            if (!string.IsNullOrEmpty(f) && File.Exists(f))
            {
                foreach (string line in File.ReadAllLines(f))
                {
                    string[] p = line.Split(':');
                    if (p.Length >= 2 && p[1].Length > 0)
                        return p[0].Length > 0 ? p[0] + "\\" + p[1] : p[1];
                }
            }
            return Environment.UserDomainName + "\\" + Environment.UserName;
        }

        internal static object Scalar(TeamFoundationServer tfs, string db, string sql, params object[] args)
        {
            using (SqlConnection c = Open(tfs, db))
            using (SqlCommand cmd = Command(c, sql, args))
            {
                object o = cmd.ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }

        internal static int Exec(TeamFoundationServer tfs, string db, string sql, params object[] args)
        {
            using (SqlConnection c = Open(tfs, db))
            using (SqlCommand cmd = Command(c, sql, args))
                return cmd.ExecuteNonQuery();
        }

        internal static string Str(Dictionary<string, object> row, string col)
        {
            object o;
            return row.TryGetValue(col, out o) && o != null ? Convert.ToString(o) : null;
        }

        internal static int Int(Dictionary<string, object> row, string col)
        {
            object o;
            return row.TryGetValue(col, out o) && o != null ? Convert.ToInt32(o) : 0;
        }

        internal static int Int(object o) { return o == null ? 0 : Convert.ToInt32(o); }
    }

    /// <summary>The error a client gets for a server name nobody answers.</summary>
    internal class WebExceptionLike : System.Net.WebException
    {
        internal WebExceptionLike(string message) : base(message) { }
    }
}
