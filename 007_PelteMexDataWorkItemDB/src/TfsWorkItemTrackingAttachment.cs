/*
 * Binds the abstract attachment data layer to SQL Server: it opens a SqlConnection from the given
 * connection string, fills DataTables through a SqlDataAdapter and prefixes parameter names with
 * '@'.
 */
using System.Data;

namespace PelteMex.Data.WorkItemDB
{
    public class TfsWorkItemTrackingAttachment : TfsWorkItemTrackingAttachment_Base
    {
        string _cn = "";
        /// <summary>
        /// Passes false so the base constructor, which runs first, does not call CreateConnection
        /// while _cn is still empty; the connection is opened only after _cn is set.
        /// </summary>
        public TfsWorkItemTrackingAttachment(string connection) : base(false)
        {
            _cn = connection;
            InitConnection();
        }

        protected override IDbConnection CreateConnection()
        {
            return new System.Data.SqlClient.SqlConnection(_cn);
        }

        protected internal DataTable CreateDataTable(IDbCommand command)
        {
            DataTable dataTable = new DataTable();
            new System.Data.SqlClient.SqlDataAdapter((System.Data.SqlClient.SqlCommand) command).Fill(dataTable);
            return dataTable;
        }

        protected internal override string CreateSqlParameterName( string paramName )
        {
            return "@" + paramName;
        }

        protected override string CreateCollectionParameterName( string baseParamName )
        {
            return "@" + baseParamName;
        }
    } // end of class
} // end of namespace
