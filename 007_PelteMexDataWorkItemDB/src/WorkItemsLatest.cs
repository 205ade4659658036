/*
 * Reads and writes rows of the WorkItemsLatest table on a named server, opening a new SQL
 * connection in each call from a format string filled with the server and database names.
 * GetResultByPrimaryKey builds a SELECT filtered on ID through CreateSQLGetCommand and returns the
 * filled table. Update loads the stored rows for one ID, copies every column of each input row
 * into the row StoredRow.Find returns, and writes the changes back through a command builder.
 */
namespace PelteMex.Data.WorkItemDB
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	
	/// <summary>
	/// An object representation of the 'WorkItemsLatest' table. [No description found]
	/// </summary>
	public class WorkItemsLatest
	{
		#region Defaults

		/// <summary>
		/// {0} takes the server name and {1} the database name, and the connection uses Windows
		/// integrated authentication.
		/// </summary>
		private string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security = SSPI";
		#endregion
		
		#region Methods

		#region CreateSQLGetCommand
		/// <summary>
		/// Creates the command for getting.
		/// </summary>
		/// <param name="whereSql">How to limit the selection.</param>
		/// <param name="orderBySql">How to order the sequence of found rows.</param>
		/// <returns>The sql command string.</returns>
		protected string CreateSQLGetCommand(string whereSql, string orderBySql)
		{
			string sqlCommand = "SELECT * FROM [dbo].[WorkItemsLatest]";
			// A null or empty clause is left out, so two nulls give the bare SELECT of all rows;
			// for example, "[ID]=5" gives "SELECT * FROM [dbo].[WorkItemsLatest] WHERE [ID]=5".
			if (whereSql != null && whereSql.Length > 0)
			{
				sqlCommand = sqlCommand + " WHERE " + whereSql;
			}
			if (orderBySql != null && orderBySql.Length > 0)
			{
				sqlCommand = sqlCommand + " ORDER BY " + orderBySql;
			}

			return sqlCommand;
		}
		#endregion
		#region GetResultByPrimaryKey
		/// <summary>
		/// Gets a table as result when passed the primary key.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="Server">The database server.</param>
        public DataTable GetResultByPrimaryKey(int id, string Server)
        {
            DataTable tb = new DataTable("WorkItemsLatest");

            using (SqlConnection cn = new SqlConnection())
            {
            cn.ConnectionString = string.Format(this.DFLT_CONN_STR, Server, "TfsWorkItemTracking");
            cn.Open();
            String whereSql = "[ID]=" + id;
            string sql = this.CreateSQLGetCommand(whereSql, null);
            SqlDataAdapter da = new SqlDataAdapter(sql, cn);
            // FillSchema runs before Fill, so the returned table carries the source column types
            // and key along with the data.
            da.FillSchema(tb, SchemaType.Source);
            da.Fill(tb);
            return tb;
            }
        }
		#endregion

        public void Update(string Server, string FileLocation, DataTable dtWorkItemsLatest, int ID)
        {
            try
            {
                using (SqlConnection cnUpdate = new SqlConnection(string.Format(this.DFLT_CONN_STR, Server, "TfsWorkItemTracking")))
                {
                cnUpdate.ConnectionString = string.Format(this.DFLT_CONN_STR, Server, "TfsWorkItemTracking");
                cnUpdate.Open();
                DataSet dsUpdateAccessData = new DataSet();
                // Only stored rows whose ID equals the ID argument are loaded into dtTarget.
                SqlDataAdapter daUpdate = new SqlDataAdapter("select * from WorkItemsLatest where ID=" + ID, cnUpdate);
                // The builder derives the UPDATE statement from this SELECT, so the query must
                // return a key column.
                SqlCommandBuilder cbUpdate = new SqlCommandBuilder(daUpdate);
                daUpdate.Fill(dsUpdateAccessData, "WorkItemsLatest");
                DataTable dtTarget = dsUpdateAccessData.Tables["WorkItemsLatest"];
                dtTarget.PrimaryKey = new DataColumn[] { dtTarget.Columns["ID"] };

                for (int row = 0; row < dtWorkItemsLatest.Rows.Count; row++)
                {
                    DataRow targetRow = StoredRow.Find(dtTarget, dtWorkItemsLatest.Rows[row]);
                    for (int col = 0; col < dtWorkItemsLatest.Columns.Count; col++)
                    {
                        string columnName = dtWorkItemsLatest.Columns[col].ColumnName;
                        // Every column name must exist in the stored table.
                        targetRow[columnName] = dtWorkItemsLatest.Rows[row][columnName];
                    }
                    daUpdate.UpdateCommand = cbUpdate.GetUpdateCommand();
                    // Each pass of the loop writes back every change made to dtTarget so far.
                    daUpdate.Update(dsUpdateAccessData, "WorkItemsLatest");
                }
                }
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, and the using block has already
                // disposed the connection.
                throw;
            }
        }
		#endregion // Methods
	}
}
