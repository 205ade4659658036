/*
 * Reads and writes the WorkItemsWere table of the TfsWorkItemTracking database on a named server,
 * using SqlClient directly and opening a new Windows-authenticated connection for each call.
 * GetAsDataTable fills a table, together with its source schema, from a SELECT built from optional
 * WHERE and ORDER BY text. Update loads the stored rows for one ID, copies every column of each
 * caller row onto the stored row that StoredRow.Find returns, and saves the changes through a
 * command builder.
 */
using System.Data;
using System.Data.SqlClient;

namespace PelteMex.Data.WorkItemDB
{
    public class WorkItemsWere
    {
        /// <summary>
        /// The placeholders {0} and {1} take the server name and the database name.
        /// </summary>
        private string DFLT_CONN_STR ="Server={0};Database={1};Integrated Security = SSPI";

        protected string CreateSQLGetCommand(string whereSql, string orderBySql)
        {
            string sql = "SELECT * FROM [dbo].[WorkItemsWere]";
            if (whereSql != null && 0 < whereSql.Length)
                sql += " WHERE " + whereSql;
            if (orderBySql != null && 0 < orderBySql.Length)
                sql += " ORDER BY " + orderBySql;
            return sql;
        }

        public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, string Server)
        {
            //use SQL server .net dataprovider
            DataTable dtWorkItemsWere = new DataTable("WorkItemsWere");
            using (SqlConnection conn = new SqlConnection())
            {

            // The database is always TfsWorkItemTracking; only the server varies.
            conn.ConnectionString = string.Format(DFLT_CONN_STR, Server, "TfsWorkItemTracking");
            conn.Open();
            string Sql;
            Sql = CreateSQLGetCommand(whereSql, orderBySql);
            SqlDataAdapter adapter = new SqlDataAdapter(Sql, conn);
            // FillSchema with SchemaType.Source loads the source columns and key information
            // before Fill, so the returned table carries them along with the data.
            adapter.FillSchema(dtWorkItemsWere, SchemaType.Source);
            adapter.Fill(dtWorkItemsWere);
            return dtWorkItemsWere;
            }
        }
        
        public void Update(string Server, string FileLocation,DataTable dtWorkItemsWere, int ID)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(string.Format(DFLT_CONN_STR, Server, "TfsWorkItemTracking")))
                {
                conn.ConnectionString = string.Format(DFLT_CONN_STR, Server, "TfsWorkItemTracking");
                conn.Open();

                DataSet dsWorkItemsWere = new DataSet();
                // Only rows with this ID are loaded, and SqlCommandBuilder derives its UPDATE
                // statement from this SELECT.
                SqlDataAdapter adapter = new SqlDataAdapter("select * from WorkItemsWere where ID=" + ID, conn);
                SqlCommandBuilder cmdBuilder = new SqlCommandBuilder(adapter);

                adapter.Fill(dsWorkItemsWere, "WorkItemsWere");
                DataTable dtTarget = dsWorkItemsWere.Tables["WorkItemsWere"];
                // Sets a composite key of "Revised Date" and ID on the loaded table before that
                // table is passed to StoredRow.Find.
                dtTarget.PrimaryKey = new DataColumn[] { dtTarget.Columns["Revised Date"], dtTarget.Columns["ID"] };

                for (int irow = 0; irow < dtWorkItemsWere.Rows.Count; irow++)
                {
                    DataRow targetRow = StoredRow.Find(dtTarget, dtWorkItemsWere.Rows[irow]);
                    // Copies by column name, so every column of dtWorkItemsWere must also exist in
                    // the stored table.
                    for (int icol = 0; icol < dtWorkItemsWere.Columns.Count; icol++)
                    {
                        string ColumnName = dtWorkItemsWere.Columns[icol].ColumnName;
                        targetRow[ColumnName] =
                            dtWorkItemsWere.Rows[irow][ColumnName];
                    }
                    adapter.UpdateCommand = cmdBuilder.GetUpdateCommand();
                    // Saves after each source row, sending every row changed so far.
                    adapter.Update(dsWorkItemsWere, "WorkItemsWere");
                }
                }

            }
            catch (System.Exception) {
                // Rethrows the original exception with its stack trace intact.
                throw;
            }
        }
    }
}
