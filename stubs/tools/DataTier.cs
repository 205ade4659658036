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
}
