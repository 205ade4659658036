using System;
using System.Data;
using System.Data.SqlClient;

namespace PelteMex.Data.WorkItemDB
{
	/// <summary>
	/// This is am implementation of a DataAccessLayer class designed to produce 
	/// type safe record class and manipulate the collection WorkItemLongTexts
	/// </summary>
	public class WorkItemTexts 
	{

		/// <summary>
		/// Composite format string: {0} is the server name and {1} the database name; the
		/// connection uses Windows authentication.
		/// </summary>
		private string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security = SSPI";

		/// <summary>
		/// Builds the statement to retrieve a set of records.
		/// </summary>
		/// <param name="whereSql">The where clause of the SQL statement</param>
		/// <param name="orderBySql">The order clause of the SQL statement</param>
		/// <returns>A string that contains the SQL statement.</returns>
		protected string CreateSQLGetCommand(string whereSql, string orderBySql)
		{
			string sqlCommand = "SELECT * FROM [dbo].[WorkItemLongTexts]";
			if (null != whereSql && 0 < whereSql.Length)
				sqlCommand += " WHERE " + whereSql;

			if (null != orderBySql && 0 < orderBySql.Length)
				sqlCommand += " ORDER BY " + orderBySql;

			return sqlCommand;
		}

		/// <summary>
		/// Queries the data source to retrieve the records as a data table
		/// </summary>
		/// <param name="whereSql">The where clause of the SQL statement</param>
		/// <param name="orderBySql">The order clause of the SQL statement</param>
		/// <returns>A DataTable that contains the records from the query.</returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, string Server)
		{
			DataTable dt = new DataTable("WorkItemLongTexts");
			SqlConnection conn = new SqlConnection();

			//Get server from caller
			conn.ConnectionString = string.Format(DFLT_CONN_STR, Server, "TfsWorkItemTracking");
		
			try
			{
				conn.Open();
				String str_statement = CreateSQLGetCommand(whereSql, orderBySql);
				SqlDataAdapter da = new SqlDataAdapter(str_statement, conn);
				da.FillSchema(dt, System.Data.SchemaType.Source);
				da.Fill(dt);
			}
			finally
			{
				conn.Close();
			}
			return dt;
		}

		/// <summary>
		/// Updates the data source to save the records from the table.
		/// </summary>
		/// <param name="dtWorkItemLongTexts">The DataTable that contains the records to be
		/// saved to the data source</param>
		public void Update(string Server, string FileLocation, DataTable dtWorkItemLongTexts, int ID)
		{
			SqlConnection conn = new SqlConnection(string.Format(DFLT_CONN_STR, Server, "TfsWorkItemTracking"));
			try
			{
				//Setting the first string as default
				conn.ConnectionString = string.Format(DFLT_CONN_STR, Server, "TfsWorkItemTracking");
				conn.Open();
				
				DataSet ds = new DataSet();
				// SqlCommandBuilder builds the UPDATE from this select, so the select must return
				// the table's key column.
				SqlDataAdapter da = new SqlDataAdapter("select * from WorkItemLongTexts where ID=" + ID, conn);
				SqlCommandBuilder UpdateCmd = new SqlCommandBuilder(da);
				//Fill Dataset with table before updating it
				da.Fill(ds, "WorkItemLongTexts");
				DataTable dtTarget = ds.Tables["WorkItemLongTexts"];
				dtTarget.PrimaryKey = new DataColumn[] { dtTarget.Columns["AddedDate"], dtTarget.Columns["FldID"], dtTarget.Columns["ID"] };
				for (int r = 0; r < dtWorkItemLongTexts.Rows.Count; r++)
				{
					DataRow targetRow = StoredRow.Find(dtTarget, dtWorkItemLongTexts.Rows[r]);
					for (int c = 0; c < dtWorkItemLongTexts.Columns.Count; c++)
					{
						//copy each column separately
						String ColumnName = dtWorkItemLongTexts.Columns[c].ColumnName;
						targetRow[ColumnName] = dtWorkItemLongTexts.Rows[r][ColumnName];
					}

					// Update is called inside the loop, so each source row is saved before the
					// next row is copied.
					da.UpdateCommand = UpdateCmd.GetUpdateCommand();
					da.Update(ds, "WorkItemLongTexts");
				}

			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				conn.Close();
			}
		}

		public WorkItemTexts()
		{
		}
	}
}
