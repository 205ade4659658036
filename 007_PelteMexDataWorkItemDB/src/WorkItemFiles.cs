/*
 * Reads and writes rows of the WorkItemFiles table in the TfsWorkItemTracking database on a named
 * server, using Windows-integrated sign-in. GetAsDataTable builds a SELECT from optional WHERE and
 * ORDER BY fragments, then loads the table's schema and its rows into a new DataTable. Update
 * loads the stored rows for one ID and matches each incoming row to a stored row. It copies every
 * column across by name and writes the changes back through a generated update command.
 */
using System;	
using System.Data;
using System.Data.SqlClient;


namespace PelteMex.Data.WorkItemDB
{
	//Class WorkItemFiles
	public class WorkItemFiles
	{
		/// <summary>
		/// Slot {0} takes the server name and slot {1} the database name; both methods fill these
		/// in.
		/// </summary>
		private string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security = SSPI";

		protected string CreateSQLGetCommand (string whereSql, string orderBySql)
		{
			string sql = "SELECT * FROM [dbo].[WorkItemFiles]";
			// Null or empty fragments are skipped, so CreateSQLGetCommand(null, null) selects
			// every row; fragments are appended as given, after the keyword.
			if(whereSql != null && whereSql.Length > 0) sql += " WHERE " + whereSql;
			if(orderBySql != null && orderBySql.Length > 0) sql += " ORDER BY " + orderBySql;
			return sql;
		} //CreateSQLGetCommand

		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, string Server)
		{
			DataTable WorkItemFiles_DT = new DataTable("WorkItemFiles");
			SqlConnection objSQLConn = new SqlConnection();
			objSQLConn.ConnectionString = string.Format(DFLT_CONN_STR, Server,"TfsWorkItemTracking"); 
			using (objSQLConn)
			{
			objSQLConn.Open(); 
			string l_strSQL = CreateSQLGetCommand(whereSql, orderBySql);
			using (SqlDataAdapter l_WorkItemFilesAdap = new SqlDataAdapter(l_strSQL, objSQLConn))
			{
			// FillSchema runs before Fill so the table takes the source's column types and key
			// before any rows arrive.
			l_WorkItemFilesAdap.FillSchema(WorkItemFiles_DT, SchemaType.Source);
			l_WorkItemFilesAdap.Fill(WorkItemFiles_DT);
			}
			}
			return WorkItemFiles_DT;
			
		}
		public void Update(String Server, string FileLocation, DataTable dtWorkItemFiles, int ID)
		{
			
			
			try
			{
				
				using (SqlConnection l_sqlconn = new SqlConnection(string.Format(DFLT_CONN_STR, Server,"TfsWorkItemTracking")))
				{
				l_sqlconn.ConnectionString = string.Format(DFLT_CONN_STR, Server,"TfsWorkItemTracking");
				l_sqlconn.Open(); 

			
				DataSet l_dsSource = new DataSet();
				string l_strSQL = "select * from WorkItemFiles where ID=" + ID; 
				using (SqlDataAdapter l_daUpdateable = new SqlDataAdapter(l_strSQL,l_sqlconn))
				using (SqlCommandBuilder l_cmdExcelUpdate = new SqlCommandBuilder(l_daUpdateable))
				{
				
				l_daUpdateable.Fill(l_dsSource,"WorkItemFiles");
				DataTable dtTarget = l_dsSource.Tables["WorkItemFiles"];
				// The five-column key lets a stored row be found by AddedDate, FldID, ID, FilePath
				// and OriginalName together.
				dtTarget.PrimaryKey = new DataColumn[] { dtTarget.Columns["AddedDate"], dtTarget.Columns["FldID"], dtTarget.Columns["ID"], dtTarget.Columns["FilePath"], dtTarget.Columns["OriginalName"] };
				for(int i=0; i<dtWorkItemFiles.Rows.Count; i++)
				{
					DataRow targetRow = StoredRow.Find(dtTarget, dtWorkItemFiles.Rows[i]);
					for(int j=0;j<dtWorkItemFiles.Columns.Count;j++)
					{
						string strFieldName = dtWorkItemFiles.Columns[j].ColumnName;
						// Copying by column name requires every column of the incoming table to
						// exist in the stored table.
						targetRow[strFieldName] = dtWorkItemFiles.Rows[i][strFieldName];
					}
					// The command builder derives the update command from the SELECT above; each
					// row's changes are written before the next row is copied.
					l_daUpdateable.UpdateCommand = l_cmdExcelUpdate.GetUpdateCommand(); 
					l_daUpdateable.Update(l_dsSource,"WorkItemFiles");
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
