/*
 * Reads rows of [dbo].[xxTree] into a DataTable over its own SqlClient connection, built from the
 * connection string given to the constructor, with optional WHERE and ORDER BY text appended as
 * is.
 */
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace PelteMex.Data.WorkItemDB
{
	public class xxTree
	{
		private string _connString;
		private string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security = SSPI";
		
		public xxTree(string ConnectionString) 
		{
			_connString = ConnectionString;
		}

		protected string CreateSQLGetCommand(string whereSql, string orderBySql) 
		{
			string sql = "SELECT * FROM [dbo].[xxTree]";
			if (whereSql != null && 0 < whereSql.Length)
				sql += " WHERE " + whereSql;
			if (orderBySql != null && 0 < orderBySql.Length)
				sql += " ORDER BY " + orderBySql;
			return sql;
		}

		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, string Server)
		{
			DataTable results = new DataTable("xxTree");
			using (SqlConnection MyCon = new SqlConnection())
			{
				MyCon.ConnectionString = _connString;
				MyCon.Open();
				string SQLCmd = CreateSQLGetCommand(whereSql, orderBySql);
				using (SqlDataAdapter MyDA = new SqlDataAdapter(SQLCmd, MyCon))
				{
					// FillSchema runs first so the table gets the source's column types, keys and
					// constraints before Fill loads the rows.
					MyDA.FillSchema(results, SchemaType.Source);
					MyDA.Fill(results);
				}
			}
			return results;
		}
	}
}
