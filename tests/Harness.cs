using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;

namespace TFSDataManager.Tests
{
    /// <summary>
    /// Where the test run finds the build folder and the stand-ins' state (set by .ci/run).
    /// </summary>
    public static class Harness
    {
        /// <summary>The folder every assembly and config file of the build lands in.</summary>
        public static string BinFolder
        {
            get { return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath); }
        }

        /// <summary>The folder of the emulated machines' state (one subfolder per machine).</summary>
        public static string StandInRoot
        {
            get { return Environment.GetEnvironmentVariable("STANDIN_ROOT"); }
        }

        /// <summary>The SQL instance of an emulated machine (its datatier file), e.g. "127.0.0.1,1435".</summary>
        public static string DataTierOf(string machine)
        {
            return File.ReadAllText(Path.Combine(Path.Combine(StandInRoot, machine.ToUpperInvariant()), "datatier")).Trim();
        }

        /// <summary>The SQL stand-in of this machine, as the ServerName setting names it.</summary>
        public static string DataTier
        {
            get { return Environment.GetEnvironmentVariable("TFS_DATATIER") ?? "localhost"; }
        }

        /// <summary>Runs SQL on a database of the machine's data tier; values are @p0, @p1...; returns the first value.</summary>
        public static object Sql(string machine, string database, string sql, params object[] values)
        {
            using (SqlConnection connection = new SqlConnection("Server=" + DataTierOf(machine) + ";Database=" + database + ";Integrated Security=SSPI"))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                connection.Open();
                object result = command.ExecuteScalar();
                return result == DBNull.Value ? null : result is decimal || result is long ? Convert.ToInt32(result) : result;
            }
        }
    }
}
