// Shared by the tool stand-ins of stubs/tools: the emulated machine a TFS server name means, and its data tier.
using System;
using System.Data.SqlClient;
using System.IO;

internal static class DataTier
{
    /// <summary>The folder of machine NAME ($STANDIN_ROOT/NAME) for "http://NAME:8080" or "NAME"; throws when it has no data tier.</summary>
    internal static string Folder(string server)
    {
        string machine = server.Contains("://") ? new Uri(server).Host : server;
        machine = machine.Split(':', '/', '\\')[0].ToUpperInvariant();
        string folder = Path.Combine(Environment.GetEnvironmentVariable("STANDIN_ROOT"), machine);
        if (!File.Exists(Path.Combine(folder, "datatier")))
            throw new InvalidOperationException("TF31002: Unable to connect to this Team Foundation Server: " + server + ".");
        return folder;
    }

    /// <summary>Opens a database on the data tier of the server's machine.</summary>
    internal static SqlConnection Open(string server, string database)
    {
        string tier = File.ReadAllText(Path.Combine(Folder(server), "datatier")).Trim();
        SqlConnection con = new SqlConnection(string.Format("Server={0};Database={1};Integrated Security=SSPI", tier, database));
        con.Open();
        return con;
    }

    /// <summary>A command on the connection; values are @p0, @p1... (null as DBNull).</summary>
    internal static SqlCommand Command(SqlConnection con, string sql, params object[] values)
    {
        SqlCommand cmd = new SqlCommand(sql, con);
        for (int i = 0; i < values.Length; i++)
            cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
        return cmd;
    }

    /// <summary>The first value of a query, null for none or NULL.</summary>
    internal static object Scalar(SqlConnection con, string sql, params object[] values)
    {
        object o = Command(con, sql, values).ExecuteScalar();
        return o == DBNull.Value ? null : o;
    }

    /// <summary>The ConstID of a string in TfsWorkItemTracking's Constants, added when it has none.</summary>
    internal static int Constant(SqlConnection con, string text)
    {
        object id = Scalar(con, "SELECT ConstID FROM Constants WHERE String = @p0", text)
            ?? Scalar(con, "INSERT INTO Constants (DomainPart, fInTrustedDomain, NamePart, DisplayPart, String, ChangerID, AddedDate, RemovedDate, PhysicalCachestamp) " +
                "VALUES ('', 0, @p0, @p0, @p0, 0, @p1, @p2, @p3); SELECT @@IDENTITY", text, DateTime.Now, new DateTime(9999, 1, 1), new byte[8]);
        return Convert.ToInt32(id);
    }
}
