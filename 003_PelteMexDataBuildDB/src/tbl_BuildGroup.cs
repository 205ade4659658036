using System;
using System.Data;
using System.Data.SqlClient;

namespace PelteMex.Data.BuildDB
{
	///<summary>
	///This class is the base class for any classes that wrap the [dbo].[tbl_BuildGroup] 
	///table stored in the @Server SQL database.
	///</summary>
	public class tbl_BuildGroup
	{

		/// <summary>
		/// {0} takes the server name and {1} the database name; integrated Windows security is
		/// used, so no credentials appear here.
		/// </summary>
		string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security = SSPI";

		// Create the function to create the select statement
		protected string CreateSQLGetCommand(string whereSql, string orderBySql)
		{
			string sqlGetCommand = "SELECT * FROM [dbo].[tbl_BuildGroup]";
			// A null or empty clause is skipped, so passing neither returns every row in no set
			// order.
			if(whereSql != null && 0 < whereSql.Length)
			{
				// Callers pass the clause without its keyword, which is added here.
				sqlGetCommand += " WHERE " + whereSql;
			}
			if(orderBySql != null && 0 < orderBySql.Length)
			{
				sqlGetCommand += " ORDER BY " + orderBySql;
			}

			return sqlGetCommand;
		}
	
		
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, string Server)
		{
			// Create the DataTable for this table
			DataTable dtb_BuildGroup = new DataTable("tbl_BuildGroup");
			
			// Create the connection
			using (SqlConnection conntbl_BuildGroup = new SqlConnection())
			{
			// Only the server varies; the database is always TfsBuild.
			conntbl_BuildGroup.ConnectionString = String.Format(DFLT_CONN_STR, Server, "TfsBuild");
			conntbl_BuildGroup.Open();
		
			// Create Select command
			string sqlGetCmdtbl_BuildGroup = CreateSQLGetCommand(whereSql, orderBySql);
	
			// Create data adapter
			SqlDataAdapter datatbl_BuildGroup = new SqlDataAdapter(sqlGetCmdtbl_BuildGroup, conntbl_BuildGroup);
			// Added to fix problem loading null in non-nullable and where inserting null would cause 
			// a SQL exception to be thrown in a where the DataTable's schema was determined from the SQL database
			datatbl_BuildGroup.FillSchema(dtb_BuildGroup, SchemaType.Source); 
			// Load the data
			datatbl_BuildGroup.Fill(dtb_BuildGroup);		
			}
				
			// The filled table stays usable after the connection is disposed.
			return dtb_BuildGroup;
		}
	}

}
