/*
 * Reads and writes the WorkItemTypes table in the TfsWorkItemTracking database on a named SQL
 * Server, opening a separate connection with Windows authentication for each call. GetAsDataTable
 * builds a SELECT from optional WHERE and ORDER BY text and fills a new table with schema and
 * data. Update loads the rows of one project, copies the values of each incoming row onto its
 * stored counterpart, and saves the changes through commands generated by SqlCommandBuilder.
 */
namespace PelteMex.Data.WorkItemDB {
	using System;
	using System.Data;
	using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Data.Common;

	/// <include file='doc/PrimaryKeyCollection.doc' path='PrimaryKeyCollection/Members/Class[@name="WorkItemTypes"]/*' />
	public class WorkItemTypes  {
		/// <summary>
		/// The server name fills {0} and the database name fills {1}.
		/// </summary>
		private string DFLT_CONN_STR = @"Server={0};Database={1};Integrated Security = SSPI";

protected string CreateSQLGetCommand(string whereSql, string orderBySql) {
			string sqlCmd = "SELECT * FROM [dbo].[WorkItemTypes]";
			if(null != whereSql && 0 < whereSql.Length) {
				sqlCmd += " WHERE " + whereSql;
			}
			if(null != orderBySql && 0 < orderBySql.Length) {
				sqlCmd += " ORDER BY " + orderBySql;
			}
			return sqlCmd;
		}

/// <summary>
/// The connection and adapter are disposed when the method returns, and only the filled table
/// leaves it.
/// </summary>
public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, string Server) {			
		DataTable tblWorkItemTypes	= new DataTable("WorkItemTypes");
		
		using (SqlConnection cnn = new SqlConnection())
		{
		cnn.ConnectionString = string.Format(DFLT_CONN_STR,Server,"TfsWorkItemTracking");
		cnn.Open();
		
		string sqlCommand = CreateSQLGetCommand(whereSql,orderBySql);      
		
		using (SqlDataAdapter adapter = new SqlDataAdapter(sqlCommand,cnn))
		{
		// FillSchema loads column types and key information before Fill adds the rows.
		adapter.FillSchema(tblWorkItemTypes,SchemaType.Source);
		adapter.Fill(tblWorkItemTypes);
		}
		}
		return tblWorkItemTypes;
	}

		/// <include file='doc/PrimaryKeyCollection.doc' path='PrimaryKeyCollection/Members/Method[@name="WorkItemTypes:Update_ADONET"][@for="DataTable"]/*' />
		public void Update(string Server, string FileLocation, System.Data.DataTable dtWorkItemTypes, string WhereSql)
		{
		try{

		 	using (SqlConnection cnn = new SqlConnection(String.Format(DFLT_CONN_STR,Server,"TfsWorkItemTracking")))
			{
			cnn.ConnectionString = String.Format(DFLT_CONN_STR,Server,"TfsWorkItemTracking");
			cnn.Open();	
			DataSet ds1 = new DataSet(); 
			using (SqlDataAdapter adapter = new SqlDataAdapter("select * from WorkItemTypes where ProjectID=@ProjectID",cnn))
			{
			// WhereSql is sent as the value of @ProjectID, not as SQL text.
			adapter.SelectCommand.Parameters.AddWithValue("@ProjectID", WhereSql);
			using (SqlCommandBuilder cb = new SqlCommandBuilder(adapter))
			{
			adapter.Fill(ds1,"WorkItemTypes"); 
			DataTable dtTarget = ds1.Tables["WorkItemTypes"];
			// WorkItemTypeID becomes the key of the loaded table before incoming rows are matched
			// against it.
			dtTarget.PrimaryKey = new DataColumn[] { dtTarget.Columns["WorkItemTypeID"] };

		for(int i=0;i<dtWorkItemTypes.Rows.Count;i++)
		{
			DataRow targetRow = StoredRow.Find(dtTarget, dtWorkItemTypes.Rows[i]);
			for(int j=0;j<dtWorkItemTypes.Columns.Count;j++)
			{
				String ColumnName=dtWorkItemTypes.Columns[j].ColumnName;
				// Every column of the incoming table is copied by name, so each of those columns
				// must also exist in the stored table.
				targetRow[ColumnName]=dtWorkItemTypes.Rows[i][ColumnName];
			}
			adapter.UpdateCommand = cb.GetUpdateCommand();
			// The adapter saves pending changes after each incoming row.
			adapter.Update(ds1,"WorkItemTypes");
		}
			}
			}
			}
		}
		catch(Exception)
		{
			throw;
		}
		}
	}
}
