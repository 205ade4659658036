namespace PelteMex.Data.BuildDB
{
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;

	/// <summary>
	/// Reads build definitions from a server named at call time, rather than through TfsBuild.
	/// </summary>
	public class tbl_BuildDefinition {
		protected string CreateSQLGetCommand( string whereSql, string orderBySql )
		{
			string sql = "SELECT * FROM [dbo].[tbl_BuildDefinition]";
			if( whereSql != null && 0 < whereSql.Length )
			{
				sql += " WHERE " + whereSql;
			}
			if( orderBySql != null && 0 < orderBySql.Length )
			{
				sql += " ORDER BY " + orderBySql;
			}
			return sql;
		}
		/// <summary>
		/// Get all the records that match a specified WHERE clause
		/// as a DataTable.
		/// </summary>
		/// <param name="whereSql">The where clause (excluding the WHERE)</param>
		/// <param name="orderBySql">The order by clause (excluding ORDER BY)</param>
		public virtual DataTable GetAsDataTable( string whereSql, string orderBySql, string Server)
		{
			DataTable dt = new DataTable("tbl_BuildDefinition");
			using( SqlConnection con = new SqlConnection() )
			{
			// Server fills {0} and the fixed database name fills {1}. SSPI signs in as the current
			// Windows identity.
			con.ConnectionString = string.Format(DFLT_CONN_STR, Server, "TfsBuild");
			con.Open();
			string mySqlSELECT = CreateSQLGetCommand(whereSql, orderBySql);
			SqlDataAdapter da = new SqlDataAdapter(mySqlSELECT, con);
			// FillSchema runs before Fill so the table takes column types and keys from the source
			// before rows arrive.
			da.FillSchema(dt,SchemaType.Source);
			da.Fill(dt);
			return dt;
			}
		}
		private string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security = SSPI";
	}
}
