using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace PelteMex.Data.WorkItemDB
{
	/// <summary>
	/// Reads and writes dbo.tbl_project_properties through a DataSet and SqlCommandBuilder. Each
	/// call opens its own connection from the string passed to the constructor.
	/// </summary>
	public class tbl_project_properties	{

		// The _connString should always be initialized with values
		private string _connString;

		// This is the template of the connection used
		private string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security = SSPI";

		public tbl_project_properties(string ConnectionString)
		{
			_connString = ConnectionString;
		}

		/// <summary>
		/// This method creates the appropriate and valid SQL
		/// </summary>
		/// <param name="whereSql">The optional WHERE SQL to be supplied</param>
		/// <param name="orderBySql">The optional ORDER BY SQL to be supplied</param>
		/// <returns>The SQL created</returns>
		private string CreateSQLGetCommand(string whereSql, string orderBySql)
		{
		  
			// Build the sql SELECT command
			string sql	= "SELECT * FROM [dbo].[tbl_project_properties]";

			// Null or empty clauses are skipped, so passing null for both selects the whole table
			// in whatever order the server returns.
			if(whereSql != null && whereSql.Length > 0)
			{
				// The clause text is appended as given and must be valid T-SQL against this table.
				sql += " WHERE " + whereSql;
			} // end of if(whereSql != null && whereSql.Length > 0)

			if(orderBySql != null && orderBySql.Length > 0)
			{
				sql += " ORDER BY " + orderBySql;
			} // end of orderBySql != null && orderBySql.Length > 0)

			return sql;
		}

		#region GetAsDataTable auto-generated function

		/// <summary>
		/// Selects <see cref="tbl_project_properties" /> rows from the database and returns them in a <see cref="DataTable"/>
		/// </summary>
		/// <param name="whereSql">
		/// The optional WHERE SQL to be supplied that applies the rows returned
		/// </param>
		/// <param name="orderBySql">
		/// The optional ORDER BY SQL to be supplied that applies the order of the rows returned
		/// </param>
		/// <returns>The specified <see cref="DataTable"/></returns>
        public DataTable GetAsDataTable(string whereSql, string orderBySql, string Server)
	  	{

			// Create the DataTable to put the output into
			DataTable dttbl_project_properties = new DataTable("tbl_project_properties");

			// Create the SqlConnection
			using (SqlConnection cn = new SqlConnection())
			{

			// Open the connection
			cn.ConnectionString = _connString;
			// The using block closes the connection even if FillSchema or Fill throws. The
			// returned DataTable is disconnected and stays usable afterwards.
			cn.Open();

			// Create the appropriate and valid SQL
			string sql = CreateSQLGetCommand(whereSql, orderBySql);

			// Create the SqlCommand
			SqlDataAdapter da = new SqlDataAdapter(sql, cn);

			// Fill the schema from the database
			da.FillSchema(dttbl_project_properties, SchemaType.Source);

			// Fill the data from the database
			da.Fill(dttbl_project_properties);

			// Return the filled DataTable
			return dttbl_project_properties;
			}
		}

		#endregion

		#region Insert auto-generated function

        public void Insert(string Server, string FileLocation, DataTable dttbl_project_properties)
		{

			// Create a SqlConnection
			using (SqlConnection cn = new SqlConnection())
			{

			// Open the connection
			cn.ConnectionString = _connString;
			cn.Open();

			// Create a DataSet to put the data into
			DataSet ds = new DataSet();

			// Create the appropriate and valid SQL
			string getSQL = CreateSQLGetCommand(null, null);

			// Get the database into the DataSet
			SqlDataAdapter da = new SqlDataAdapter(getSQL, cn);
			// The builder generates its write commands from this single-table SELECT *, so the
			// query has to stay on one table.
			SqlCommandBuilder cb = new SqlCommandBuilder(da);
			// Rows loaded here keep Unchanged state. Only the rows added below are in Added state.
			da.Fill(ds, "tbl_project_properties");

			// Copy data from the input
			for(int i = 0; i < dttbl_project_properties.Rows.Count; i++)
			{
				DataRow newRow = ds.Tables["tbl_project_properties"].NewRow();
				for(int j = 0; j < dttbl_project_properties.Columns.Count; j++)
				{
					string columnName = dttbl_project_properties.Columns[j].ColumnName;
					// Columns are matched by name, not position. An input column the table does
					// not have makes the indexer throw.
					newRow[columnName] = dttbl_project_properties.Rows[i][columnName];
				} // end of for(int j = 0; j < dtTarget.Columns.Count; j++)
				ds.Tables["tbl_project_properties"].Rows.Add(newRow);
			} // end of for(int i = 0; i < dtSource.Rows.Count; i++)

			// Perform the insert
			da.UpdateCommand = cb.GetInsertCommand();
			da.Update(ds, "tbl_project_properties");

			}
		}

		#endregion

		#region Update auto-generated function

        public void Update(string Server, string FileLocation, DataTable dttbl_project_properties, string whereSql, string orderBySql)
		{

			// Create a SqlConnection
			using (SqlConnection cn = new SqlConnection())
			{

			// Open the connection
			cn.ConnectionString = _connString;
			cn.Open();

			// Create a DataSet to put the data into
			DataSet ds = new DataSet();

			// whereSql and orderBySql limit which stored rows are loaded for matching.
			string getSQL = CreateSQLGetCommand(whereSql, orderBySql);

			// Get the database into the DataSet
			SqlDataAdapter da = new SqlDataAdapter(getSQL, cn);
			SqlCommandBuilder cb = new SqlCommandBuilder(da);
			da.Fill(ds, "tbl_project_properties");
			DataTable dtTarget = ds.Tables["tbl_project_properties"];
			// Fill without key schema sets no primary key, so the composite project_id plus name
			// key is assigned before rows are located.
			dtTarget.PrimaryKey = new DataColumn[] { dtTarget.Columns["project_id"], dtTarget.Columns["name"] };

			// Copy data from the input
			for(int i = 0; i < dttbl_project_properties.Rows.Count; i++)
			{
				DataRow targetRow = StoredRow.Find(dtTarget, dttbl_project_properties.Rows[i]);
				for(int j = 0; j < dttbl_project_properties.Columns.Count; j++)
				{
					string columnName = dttbl_project_properties.Columns[j].ColumnName;
					// Copied by name, so the input table needs only a subset of the columns, in
					// any order.
					targetRow[columnName] = dttbl_project_properties.Rows[i][columnName];
				} // end of for(int j = 0; j < dtTarget.Columns.Count; j++)

				// Perform the update
				da.UpdateCommand = cb.GetUpdateCommand();
				da.Update(ds, "tbl_project_properties");

			} // end of for(int i = 0; i < dtSource.Rows.Count; i++)

			}
		}

		#endregion

	}
}
