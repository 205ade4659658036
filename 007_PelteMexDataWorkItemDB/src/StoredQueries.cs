/*
 * Reads and rewrites rows of the StoredQueries table in the TfsWorkItemTracking database on a
 * given SQL Server, connecting with Windows integrated security. GetAsDataTable builds a SELECT
 * from optional WHERE and ORDER BY fragments and loads both the schema and the data into a new
 * table. Update loads one project's stored-query rows into a DataSet keyed on ID. It copies each
 * incoming row's columns onto the row returned by StoredRow.Find, then writes the changes back
 * through commands built by SqlCommandBuilder.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace PelteMex.Data.WorkItemDB
{
    public class StoredQueries
    {
        /// <summary>
        /// Format string with {0} as the server name and {1} as the database name; both methods
        /// fill {1} with TfsWorkItemTracking.
        /// </summary>
        private string DFLT_CONN_STR = "Server={0};" + "Database={1};" +
                "Integrated Security = SSPI";

        /// <summary>
        /// Appends WHERE and ORDER BY only when their fragments are non-null and non-empty, so
        /// passing null for both selects the whole table. The fragments are inserted as given,
        /// without quoting.
        /// </summary>
        protected string CreateSQLGetCommand(string whereSql, string orderBySql)
        {
            string commandText = "SELECT * FROM [dbo].[StoredQueries]";

            if ((whereSql != null) && (whereSql.Length > 0))
                commandText += " WHERE " + whereSql;

            if ((orderBySql != null) && (orderBySql.Length > 0))
                commandText += " ORDER BY " + orderBySql;

            return (commandText);
        }

        public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, string Server)
        {
            DataTable ResultDataTable = new DataTable("StoredQueries");

            using (SqlConnection SQLCon = new SqlConnection())
            {
            SQLCon.ConnectionString = string.Format(DFLT_CONN_STR, Server, "TfsWorkItemTracking");
            SQLCon.Open();

            string strsql = CreateSQLGetCommand(whereSql, orderBySql);
            SqlDataAdapter SQLDA = new SqlDataAdapter(strsql, SQLCon);
            // FillSchema runs before Fill so the table gets the source's column types, constraints
            // and key before the rows arrive.
            SQLDA.FillSchema(ResultDataTable, SchemaType.Source);
            SQLDA.Fill(ResultDataTable);
            }

            return ResultDataTable;
        }

        public void Update(string Server, string FileLocation, DataTable dtStoredQueries, string WhereSql)
        {
            try
            {
                using (SqlConnection SQLCon = new SqlConnection(string.Format(DFLT_CONN_STR, Server, "TfsWorkItemTracking")))
                {
                SQLCon.ConnectionString = string.Format(DFLT_CONN_STR, Server, "TfsWorkItemTracking");
                SQLCon.Open();
                DataSet DSUpdate = new DataSet();
                SqlDataAdapter SQLDAUpdate = new SqlDataAdapter("select * from StoredQueries where ProjectID=@ProjectID", SQLCon);
                // The parameter value is the WhereSql argument, so only rows with that ProjectID
                // are loaded and can be matched below.
                SQLDAUpdate.SelectCommand.Parameters.AddWithValue("@ProjectID", WhereSql);
                SqlCommandBuilder SQLcb = new SqlCommandBuilder(SQLDAUpdate);
                SQLDAUpdate.Fill(DSUpdate, "StoredQueries");
                DataTable dtTarget = DSUpdate.Tables["StoredQueries"];
                // Keying dtTarget on ID lets its rows be located by ID when incoming rows are
                // matched.
                dtTarget.PrimaryKey = new DataColumn[] { dtTarget.Columns["ID"] };


                for (int icnt = 0; icnt < dtStoredQueries.Rows.Count; icnt++)
                {
                    DataRow targetRow = StoredRow.Find(dtTarget, dtStoredQueries.Rows[icnt]);
                    // Copies by column name, so every column of the incoming table must exist in
                    // dtTarget, otherwise the row indexer throws.
                    for (int jcnt = 0; jcnt < dtStoredQueries.Columns.Count; jcnt++)
                    {
                        string ColName = dtStoredQueries.Columns[jcnt].ColumnName;
                        targetRow[ColName] = dtStoredQueries.Rows[icnt][ColName];
                    }
                    SQLDAUpdate.UpdateCommand = SQLcb.GetUpdateCommand();
                    SQLDAUpdate.Update(DSUpdate, "StoredQueries");
                }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

}
