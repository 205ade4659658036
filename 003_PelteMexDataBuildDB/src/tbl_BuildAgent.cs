/*
 * Reads rows of tbl_BuildAgent from the TfsBuild database on the named server into a new
 * DataTable, opening a Windows-authenticated connection for each call. The SELECT text is built
 * from optional WHERE and ORDER BY fragments.
 */
using System.Data;
using System.Data.SqlClient;

using PelteMex.Data.BuildDB;

namespace PelteMex.Data.BuildDB
{
    public class tbl_BuildAgent
    {
        private string DFLT_CONN_STR = @"Server={0};Database={1};Integrated Security = SSPI";

        protected string CreateSQLGetCommand(string whereSql, string orderBySql)
        {
            string sql = "SELECT * FROM [dbo].[tbl_BuildAgent]";
            // A null or empty fragment drops its clause. Any other fragment is appended as given,
            // so the caller must pass valid SQL text.
            if (whereSql != null && whereSql.Length > 0) sql += " WHERE " + whereSql;
            if (orderBySql != null && orderBySql.Length > 0) sql += " ORDER BY " + orderBySql;

            return sql;
        }

        /// <summary>
        /// Return rows as a DataTable.
        /// </summary>
        public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, string Server)
        {
            DataTable myDataTable = new DataTable("tbl_BuildAgent");
            using (SqlConnection myConn = new SqlConnection())
            {
                myConn.ConnectionString = string.Format(DFLT_CONN_STR, Server, "TfsBuild");
                myConn.Open();
                string sql;
                sql = CreateSQLGetCommand(whereSql, orderBySql);

                SqlDataAdapter myDataAdapter = new SqlDataAdapter(sql, myConn);
                // FillSchema runs first, so the table gets the source column types and keys before
                // Fill loads the rows.
                myDataAdapter.FillSchema(myDataTable,SchemaType.Source);
                myDataAdapter.Fill(myDataTable);
            }
            // The table stays usable after the using block has closed the connection.
            return myDataTable;
        }
    }
}
