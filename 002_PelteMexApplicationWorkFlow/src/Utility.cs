using System;
using System.Diagnostics;
using System.Net;

namespace PelteMex.Application.WorkFlow
{
    /// <summary>
    /// Credentials and helpers shared by the work flow items and the management layer.
    /// </summary>
    public static class Utility
    {
        #region Constants
        /// <summary>
        /// Connection string used with integrated security.
        /// </summary>
        private const string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security = SSPI";
        /// <summary>
        /// Connection string used with a login and password.
        /// </summary>
        private const string DFLT_RMTCONN_STR = "Server={0};Database={1};uid={2};pwd={3}";
        #endregion

        #region Credentials
        /// <summary>
        /// Credential of the TFS server being worked on.
        /// </summary>
        public static NetworkCredential TFSICredential;
        /// <summary>
        /// Credential of the source TFS server of a migration.
        /// </summary>
        public static NetworkCredential SrcTFSICredential;
        /// <summary>
        /// Credential of the destination TFS server of a migration.
        /// </summary>
        public static NetworkCredential DestTFSICredential;
        #endregion

        #region Public Methods and Functions
        /// <summary>
        /// Builds the connection string of a database on the given data tier.
        /// </summary>
        /// <param name="server">The data tier (SQL Server instance).</param>
        /// <param name="database">The database name.</param>
        /// <returns>The connection string.</returns>
        public static string GetConnectionString(string server, string database)
        {
            // Integrated security is used when there is no credential or its Domain is exactly "".
            // Any other Domain, null included, switches to a SQL login built from UserName and
            // Password.
            if (TFSICredential == null
                || TFSICredential.Domain == "")
                return string.Format(DFLT_CONN_STR, server, database);
            else
                return string.Format(DFLT_RMTCONN_STR, server, database,
                    TFSICredential.UserName,
                    TFSICredential.Password);
        }

        /// <summary>
        /// Method to log an Exception to the event viewer.
        /// </summary>
        /// <param name="source">Event Source.</param>
        /// <param name="ex">The Exception.</param>
        public static void LogToApplication(string source, Exception ex)
        {
            // A null source falls back to the executing assembly's full name.
            if (source == null)
                source = System.Reflection.Assembly.GetExecutingAssembly().FullName;
            // Registering a new event source requires administrative rights. Without them this
            // throws, and nothing is logged.
            if (!EventLog.SourceExists(source))
                EventLog.CreateEventSource(source, "Application");
            // Only the exception message is written, not its stack trace.
            EventLog.WriteEntry(source, ex.Message);
        }
        #endregion
    }
}
