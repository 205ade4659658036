using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient; 
namespace PelteMex.Data.WorkItemDB 
{
	///<summary>
 /// The base class for <see cref="PelteMex.Data.WorkItemDB.WorkItemsAreCollection"/> that 
	/// represents the Data Access Layer for WorkItemsAreCollection
	///</summary>
	public class WorkItemsAreCollection_Base
	{
		#region Constructors
		
		/// <summary>
		/// Creates a new <see cref="WorkItemsAreCollection_Base"/> instance.
		/// </summary>
		/// <param name="db">The <see cref="TfsWorkItemTracking"/> instance to use.</param>
		public WorkItemsAreCollection_Base(TfsWorkItemTracking db) 
		{
			_db = db;
		}

		/// <summary>
		/// Creates a new <see cref="WorkItemsAreCollection_Base"/> instance.
		/// </summary>
		public WorkItemsAreCollection_Base() 
		{
		}
		
		#endregion Constructors
		
		#region Properties

		/// <summary>
		/// Gets the <see cref="TfsWorkItemTracking"/> instance to use.
		/// </summary>
		/// <value>The <see cref="TfsWorkItemTracking"/> instance to use.</value>
		protected TfsWorkItemTracking Database 
		{
			get 
			{
				return _db;
			}
		}

		#endregion Properties

		#region GetAll
		
 /// <summary>
 /// Gets all rows from the WorkItemsAre table.
 /// </summary>
/// <returns>An array of <see cref="PelteMex.Data.WorkItemDB.WorkItemsAreRow"/> objects containing the retrieved rows.</returns>
 public virtual WorkItemsAreRow[] GetAll() 
		{
			return MapRecords(CreateGetAllCommand());
		}

 /// <summary>
 /// Gets all rows from the WorkItemsAre table.
 /// </summary>
/// <returns>A <see cref="System.Data.DataTable"/> containing the retrieved rows.</returns>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// Creates a <see cref="System.Data.IDbCommand"/> that can be used to get all rows from the WorkItemsAre table.
		/// </summary>
		/// <returns>A <see cref="System.Data.IDbCommand"/> that can be used to get all rows from the WorkItemsAre table.</returns>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

		#endregion GetAll

		#region Test
		/// <summary>
		/// gets an instance of the  PelteMex.Data.WorkItemDB.WorkItemsAreRow class using the following method
		/// </summary>
        /// <returns>An instance of the PelteMex.Data.WorkItemDB.WorkItemsAreRow class.</returns>
		public WorkItemsAreRow GetRow(string whereSql)
		{
			int count = -1;
			WorkItemsAreRow[] rows = GetAsArray(whereSql, null, 0, 1, ref count);
			return rows.Length == 0 ? null : rows[0];
		}

	    /// <summary>
	    /// Gets an array of  <see cref="PelteMex.Data.WorkItemDB.WorkItemsAreRow"/> objects using the supplied WHERE clause and ORDER BY clause.
	    /// </summary>
	    /// <param name="whereSql">The WHERE clause that will be applied to the SQL WHERE statement.</param>
	    /// <param name="orderBySql">The ORDER BY clause that will be applied to the SQL ORDER BY statement.</param>
	    /// <returns>An array of  <see cref="PelteMex.Data.WorkItemDB.WorkItemsAreRow"/> objects retrieved from the data store.</returns>
		public WorkItemsAreRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int count = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref count);
		}

		/// <summary>
		/// Gets a range of <see cref="PelteMex.Data.WorkItemDB.WorkItemsAreRow"/> objects using the supplied WHERE clause and ORDER BY clause.
		/// </summary>
		/// <param name="whereSql">The WHERE clause that will be applied to the SQL WHERE statement.</param>
		/// <param name="orderBySql">The ORDER BY clause that will be applied to the SQL ORDER BY statement.</param>
		/// <param name="startIndex">The row number to start retrieveing rows from. Uses a 0-bases index.</param>
		/// <param name="length">The maximum number of rows to retrieve.</param>
        /// <param name="totalRecordCount">When this method returns, contains the total record count of rows retrieved from the database by suppling the where sql and the order by SQL.</param>
        /// <returns>An array of PelteMex.Data.WorkItemDB.WorkItemsAreRow objects containing the requested rows.</returns>
		public virtual WorkItemsAreRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) 
				{
					return MapRecords(reader, startIndex, length, ref totalRecordCount);
				}
		}

		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int count = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref count);
		}

		/// <summary>
		/// Gets a range of <see cref="PelteMex.Data.WorkItemDB.WorkItemsAreRow"/> objects using the supplied WHERE clause and ORDER BY clause.
		/// </summary>
		/// <param name="whereSql">The WHERE clause that will be applied to the SQL WHERE statement.</param>
		/// <param name="orderBySql">The ORDER BY clause that will be applied to the SQL ORDER BY statement.</param>
		/// <param name="startIndex">The row number to start retrieveing rows from. Uses a 0-bases index.</param>
		/// <param name="length">The maximum number of rows to retrieve.</param>
        /// <param name="totalRecordCount">When this method returns, contains the total record count of rows retrieved from the database by suppling the where sql and the order by SQL.</param>
        /// <returns>A System.Data.DataTable containing the requested rows.</returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) 
				{
					return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
				}
		}

        public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, string Server)
        {
            DataTable WorkItemsArea =  new DataTable("WorkItemsAre");
   		   //std. conection code for sql 
            using (SqlConnection myConnection = new SqlConnection())
            {
            myConnection.ConnectionString = CreateConnectionString(Server);
            myConnection.Open();
            //SQL snippet that returns the information you 
            //need from the database 
            String strSQL = CreateGetCommand(whereSql, orderBySql).CommandText;
            
            //create a new data adaptor to connect to the database 
            using (SqlDataAdapter myAdapter = new SqlDataAdapter(strSQL, myConnection))
            {
            //create the datatable (which is like the worksheet in 
            //excel) to hold the data from the database 
            myAdapter.Fill(WorkItemsArea);
            }
            }

            return WorkItemsArea;

        }
		
		/// <summary>
		/// Creates a <see cref="System.Data.IDbCommand"/> that can be used to get a range of rows from the WorkItemsAre table.
		/// </summary>
		/// <param name="whereSql">The WHERE clause that will be applied to the SQL WHERE statement.</param>
		/// <param name="orderBySql">The ORDER BY clause that will be applied to the SQL ORDER BY statement.</param>
		/// <returns>A <see cref="System.Data.IDbCommand"/> that can be used to get a range of rows from the WorkItemsAre table.</returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string sql = "SELECT * FROM [dbo].[WorkItemsAre]";
			if (null != whereSql && 0 < whereSql.Length) 
				sql += " WHERE " + whereSql;
				
			if (null != orderBySql && 0 < orderBySql.Length)
				sql += " ORDER BY " + orderBySql;
						
			return _db.CreateCommand(sql);
		}
		#endregion

		#region GetByPrimaryKey
				
		/// <summary>
		/// Gets a row from the WorkItemsAre table using the specified  primary key value.
		/// </summary>
		/// <param name="id">An <see cref="int"/> value containing the id.</param>
		/// <returns>A <see cref="PelteMex.Data.WorkItemDB.WorkItemsAreRow"/> object containing the retrieved row.</returns>
			public virtual WorkItemsAreRow GetByPrimaryKey(int id)
		{
			string whereSql = "[ID]=" + _db.CreateSqlParameterName(IDColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "ID", id);
			WorkItemsAreRow[] rows = MapRecords(cmd);
			return (rows.Length == 0) ? null : rows[0];
		}
		#endregion
		
		#region Insert
 
		/// <summary>
		/// Inserts a record into the  WorkItemsAre table.
		/// </summary>
		/// <param name="value">The  <see cref="PelteMex.Data.WorkItemDB.WorkItemsAreRow"/> object to insert.</param>
		public virtual void Insert(WorkItemsAreRow value)
		{
			string sql;
			IDbCommand cmd;
			IDbCommand identityCmd;
			
			sql = "INSERT INTO [dbo].[WorkItemsAre] ([" +
				NotAFieldColumnName + "], [" +
				ChangedDateColumnName + "], [" +
				PersonIdColumnName + "], [" +
				AreaIDColumnName + "], [" +
				RevColumnName + "], [" +
				StateColumnName + "], [" +
				ReasonColumnName + "], [" +
				AssignedToColumnName + "], [" +
				CreatedByColumnName + "], [" +
			    IDColumnName + "], [" +
				CreatedDateColumnName + "], [" +
				IterationIDColumnName + "], [" +
				TitleColumnName + "], [" +
				ChangedByColumnName + "], [" +
				WorkItemTypeColumnName + "], [" +
				Fld10002ColumnName + "], [" +
				Fld10003ColumnName + "], [" +
				Fld10005ColumnName + "], [" +
				Fld10008ColumnName + "], [" +
				Fld10010ColumnName + "], [" +
				Fld10011ColumnName + "], [" +
				Fld10012ColumnName + "], [" +
				Fld10013ColumnName + "], [" +
				Fld10014ColumnName + "], [" +
				Fld10015ColumnName + "], [" +
				Fld10016ColumnName + "], [" +
				Fld10017ColumnName + "], [" +
				Fld10009ColumnName + "], [" +
				Fld10001ColumnName + "], [" +
				Fld10006ColumnName + "], [" +
				Fld10007ColumnName + "], [" +
				Fld10004ColumnName + "], [" +
				Fld10020ColumnName + "], [" +
				Fld10021ColumnName + "], [" +
				Fld10022ColumnName + "], [" +
				Fld10023ColumnName + "], [" +
				Fld10024ColumnName + "], [" +
				Fld10025ColumnName + "], [" +
				Fld10018ColumnName + "], [" +
				Fld10019ColumnName + "], [" +
				Fld10027ColumnName + "], [" +
				Fld10026ColumnName + "], [" +
				Fld10028ColumnName + "]) " +
				"VALUES (" +
				_db.CreateSqlParameterName("NotAField") + ", " +
				_db.CreateSqlParameterName("ChangedDate") + ", " +
				_db.CreateSqlParameterName(PersonIdColumnName) + ", " +
				_db.CreateSqlParameterName(AreaIDColumnName) + ", " +
				_db.CreateSqlParameterName(RevColumnName) + ", " +
				_db.CreateSqlParameterName(StateColumnName) + ", " +
				_db.CreateSqlParameterName(ReasonColumnName) + ", " +
				_db.CreateSqlParameterName("AssignedTo") + ", " +
				_db.CreateSqlParameterName("CreatedBy") + ", " +
			    _db.CreateSqlParameterName(IDColumnName) + ", " +
				_db.CreateSqlParameterName("CreatedDate") + ", " +
				_db.CreateSqlParameterName(IterationIDColumnName) + ", " +
				_db.CreateSqlParameterName(TitleColumnName) + ", " +
				_db.CreateSqlParameterName("ChangedBy") + ", " +
				_db.CreateSqlParameterName("WorkItemType") + ", "+
				_db.CreateSqlParameterName(Fld10002ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10003ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10005ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10008ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10010ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10011ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10012ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10013ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10014ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10015ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10016ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10017ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10009ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10001ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10006ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10007ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10004ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10020ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10021ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10022ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10023ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10024ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10025ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10018ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10019ColumnName) + ", "+
				_db.CreateSqlParameterName(Fld10027ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10026ColumnName) + ", " +
				_db.CreateSqlParameterName(Fld10028ColumnName) + ")";
				
			cmd = _db.CreateCommand(sql);

			AddParameter(cmd, "NotAField", value.NotAField);
			AddParameter(cmd, "ChangedDate", value.ChangedDate);
			AddParameter(cmd, PersonIdColumnName, value.PersonId);
			AddParameter(cmd, AreaIDColumnName, value.AreaID);
			AddParameter(cmd, RevColumnName, value.Rev);
			AddParameter(cmd, StateColumnName, value.State);
			AddParameter(cmd, ReasonColumnName, value.Reason);
			AddParameter(cmd, "AssignedTo", value.AssignedTo);
			AddParameter(cmd, "CreatedBy", value.CreatedBy);
			AddParameter(cmd, "ID", value.ID);
			AddParameter(cmd, "CreatedDate", value.IsCreatedDateNull ? DBNull.Value : (object)value.CreatedDate);
			AddParameter(cmd, "IterationID", value.IsIterationIDNull ? DBNull.Value : (object)value.IterationID);
			AddParameter(cmd, "Title", value.Title);
			AddParameter(cmd, "ChangedBy", value.ChangedBy);
			AddParameter(cmd, "WorkItemType", value.WorkItemType);
			AddParameter(cmd, Fld10002ColumnName, value.IsFld10002Null ? DBNull.Value : (object)value.Fld10002);
			AddParameter(cmd, Fld10003ColumnName, value.IsFld10003Null ? DBNull.Value : (object)value.Fld10003);
			AddParameter(cmd, Fld10005ColumnName, value.IsFld10005Null ? DBNull.Value : (object)value.Fld10005);
			AddParameter(cmd, Fld10008ColumnName, value.IsFld10008Null ? DBNull.Value : (object)value.Fld10008);
			AddParameter(cmd, Fld10010ColumnName, value.IsFld10010Null ? DBNull.Value : (object)value.Fld10010);
			AddParameter(cmd, Fld10011ColumnName, value.Fld10011);
			AddParameter(cmd, Fld10012ColumnName, value.Fld10012);
			AddParameter(cmd, Fld10013ColumnName, value.Fld10013);
			AddParameter(cmd, Fld10014ColumnName, value.Fld10014);
			AddParameter(cmd, Fld10015ColumnName, value.Fld10015);
			AddParameter(cmd, Fld10016ColumnName, value.Fld10016);
			AddParameter(cmd, Fld10017ColumnName, value.Fld10017);
			AddParameter(cmd, Fld10009ColumnName, value.Fld10009);
			AddParameter(cmd, Fld10001ColumnName, value.Fld10001);
			AddParameter(cmd, Fld10006ColumnName, value.Fld10006);
			AddParameter(cmd, Fld10007ColumnName, value.Fld10007);
			AddParameter(cmd, Fld10004ColumnName, value.Fld10004);
			AddParameter(cmd, Fld10020ColumnName, value.IsFld10020Null ? DBNull.Value : (object)value.Fld10020);
			AddParameter(cmd, Fld10021ColumnName, value.IsFld10021Null ? DBNull.Value : (object)value.Fld10021);
			AddParameter(cmd, Fld10022ColumnName, value.IsFld10022Null ? DBNull.Value : (object)value.Fld10022);
			AddParameter(cmd, Fld10023ColumnName, value.IsFld10023Null ? DBNull.Value : (object)value.Fld10023);
			AddParameter(cmd, Fld10024ColumnName, value.IsFld10024Null ? DBNull.Value : (object)value.Fld10024);
			AddParameter(cmd, Fld10025ColumnName, value.Fld10025);
			AddParameter(cmd, Fld10018ColumnName, value.Fld10018);
			AddParameter(cmd, Fld10019ColumnName, value.Fld10019);
			AddParameter(cmd, Fld10027ColumnName, value.IsFld10027Null ? DBNull.Value : (object)value.Fld10027);
			AddParameter(cmd, Fld10026ColumnName, value.Fld10026);
			AddParameter(cmd, Fld10028ColumnName, value.Fld10028);

			identityCmd = _db.CreateCommand("SET IDENTITY_INSERT [WorkItemsAre] ON");
			identityCmd.ExecuteNonQuery();
    		cmd.ExecuteNonQuery();
			identityCmd = _db.CreateCommand("SET IDENTITY_INSERT [WorkItemsAre] OFF");
			identityCmd.ExecuteNonQuery();
		} 
		
		#endregion Insert
		
		#region Update
				
		/// <summary>
		/// Updates a record in the  WorkItemsAre table.
		/// </summary>
		/// <param name="value">The <see cref="PelteMex.Data.WorkItemDB.WorkItemsAreRow"/> object to update.</param>
        /// <returns>True if the operation is successful; otherwise, false.</returns>
		public virtual bool Update(WorkItemsAreRow value)
		{
			string sql;
			IDbCommand cmd;
			
			sql = "UPDATE [dbo].[WorkItemsAre] SET [" +
				NotAFieldColumnName + "]=" + _db.CreateSqlParameterName("NotAField") + ", [" +
				ChangedDateColumnName + "]=" + _db.CreateSqlParameterName("ChangedDate") + ", [" +
				PersonIdColumnName + "]=" + _db.CreateSqlParameterName(PersonIdColumnName) + ", [" +
				AreaIDColumnName + "]=" + _db.CreateSqlParameterName(AreaIDColumnName) + ", [" +
				RevColumnName + "]=" + _db.CreateSqlParameterName(RevColumnName) + ", [" +
				StateColumnName + "]=" + _db.CreateSqlParameterName(StateColumnName) + ", [" +
				ReasonColumnName + "]=" + _db.CreateSqlParameterName(ReasonColumnName) + ", [" +
				AssignedToColumnName + "]=" + _db.CreateSqlParameterName("AssignedTo") + ", [" +
				CreatedByColumnName + "]=" + _db.CreateSqlParameterName("CreatedBy") + ", [" +
				CreatedDateColumnName + "]=" + _db.CreateSqlParameterName("CreatedDate") + ", [" +
				IterationIDColumnName + "]=" + _db.CreateSqlParameterName(IterationIDColumnName) + ", [" +
				TitleColumnName + "]=" + _db.CreateSqlParameterName(TitleColumnName) + ", [" +
				ChangedByColumnName + "]=" + _db.CreateSqlParameterName("ChangedBy") + ", [" +
				WorkItemTypeColumnName + "]=" + _db.CreateSqlParameterName("WorkItemType") + ", [" +
				Fld10002ColumnName + "]=" + _db.CreateSqlParameterName(Fld10002ColumnName) + ", [" +
				Fld10003ColumnName + "]=" + _db.CreateSqlParameterName(Fld10003ColumnName) + ", [" +
				Fld10005ColumnName + "]=" + _db.CreateSqlParameterName(Fld10005ColumnName) + ", [" +
				Fld10008ColumnName + "]=" + _db.CreateSqlParameterName(Fld10008ColumnName) + ", [" +
				Fld10010ColumnName + "]=" + _db.CreateSqlParameterName(Fld10010ColumnName) + ", [" +
				Fld10011ColumnName + "]=" + _db.CreateSqlParameterName(Fld10011ColumnName) + ", [" +
				Fld10012ColumnName + "]=" + _db.CreateSqlParameterName(Fld10012ColumnName) + ", [" +
				Fld10013ColumnName + "]=" + _db.CreateSqlParameterName(Fld10013ColumnName) + ", [" +
				Fld10014ColumnName + "]=" + _db.CreateSqlParameterName(Fld10014ColumnName) + ", [" +
				Fld10015ColumnName + "]=" + _db.CreateSqlParameterName(Fld10015ColumnName) + ", [" +
				Fld10016ColumnName + "]=" + _db.CreateSqlParameterName(Fld10016ColumnName) + ", [" +
				Fld10017ColumnName + "]=" + _db.CreateSqlParameterName(Fld10017ColumnName) + ", [" +
				Fld10009ColumnName + "]=" + _db.CreateSqlParameterName(Fld10009ColumnName) + ", [" +
				Fld10001ColumnName + "]=" + _db.CreateSqlParameterName(Fld10001ColumnName) + ", [" +
				Fld10006ColumnName + "]=" + _db.CreateSqlParameterName(Fld10006ColumnName) + ", [" +
				Fld10007ColumnName + "]=" + _db.CreateSqlParameterName(Fld10007ColumnName) + ", [" +
				Fld10004ColumnName + "]=" + _db.CreateSqlParameterName(Fld10004ColumnName) + ", [" +
				Fld10020ColumnName + "]=" + _db.CreateSqlParameterName(Fld10020ColumnName) + ", [" +
				Fld10021ColumnName + "]=" + _db.CreateSqlParameterName(Fld10021ColumnName) + ", [" +
				Fld10022ColumnName + "]=" + _db.CreateSqlParameterName(Fld10022ColumnName) + ", [" +
				Fld10023ColumnName + "]=" + _db.CreateSqlParameterName(Fld10023ColumnName) + ", [" +
				Fld10024ColumnName + "]=" + _db.CreateSqlParameterName(Fld10024ColumnName) + ", [" +
				Fld10025ColumnName + "]=" + _db.CreateSqlParameterName(Fld10025ColumnName) + ", [" +
				Fld10018ColumnName + "]=" + _db.CreateSqlParameterName(Fld10018ColumnName) + ", [" +
				Fld10019ColumnName + "]=" + _db.CreateSqlParameterName(Fld10019ColumnName) + ", [" +
				Fld10027ColumnName + "]=" + _db.CreateSqlParameterName(Fld10027ColumnName) + ", [" +
				Fld10026ColumnName + "]=" + _db.CreateSqlParameterName(Fld10026ColumnName) + ", [" +
				Fld10028ColumnName + "]=" + _db.CreateSqlParameterName(Fld10028ColumnName) + 
				" WHERE [" +
				IDColumnName + "]=" + _db.CreateSqlParameterName(IDColumnName);
				
			cmd = _db.CreateCommand(sql);

			AddParameter(cmd, "NotAField", value.NotAField);
			AddParameter(cmd, "ChangedDate", value.ChangedDate);
			AddParameter(cmd, PersonIdColumnName, value.PersonId);
			AddParameter(cmd, AreaIDColumnName, value.AreaID);
			AddParameter(cmd, RevColumnName, value.Rev);
			AddParameter(cmd, StateColumnName, value.State);
			AddParameter(cmd, ReasonColumnName, value.Reason);
			AddParameter(cmd, "AssignedTo", value.AssignedTo);
			AddParameter(cmd, "CreatedBy", value.CreatedBy);
			AddParameter(cmd, "CreatedDate", value.IsCreatedDateNull ? DBNull.Value : (object)value.CreatedDate);
			AddParameter(cmd, "IterationID", value.IsIterationIDNull ? DBNull.Value : (object)value.IterationID);
			AddParameter(cmd, "Title", value.Title);
			AddParameter(cmd, "ChangedBy", value.ChangedBy);
			AddParameter(cmd, "WorkItemType", value.WorkItemType);
			AddParameter(cmd, Fld10002ColumnName, value.IsFld10002Null ? DBNull.Value : (object)value.Fld10002);
			AddParameter(cmd, Fld10003ColumnName, value.IsFld10003Null ? DBNull.Value : (object)value.Fld10003);
			AddParameter(cmd, Fld10005ColumnName, value.IsFld10005Null ? DBNull.Value : (object)value.Fld10005);
			AddParameter(cmd, Fld10008ColumnName, value.IsFld10008Null ? DBNull.Value : (object)value.Fld10008);
			AddParameter(cmd, Fld10010ColumnName, value.IsFld10010Null ? DBNull.Value : (object)value.Fld10010);
			AddParameter(cmd, Fld10011ColumnName, value.Fld10011);
			AddParameter(cmd, Fld10012ColumnName, value.Fld10012);
			AddParameter(cmd, Fld10013ColumnName, value.Fld10013);
			AddParameter(cmd, Fld10014ColumnName, value.Fld10014);
			AddParameter(cmd, Fld10015ColumnName, value.Fld10015);
			AddParameter(cmd, Fld10016ColumnName, value.Fld10016);
			AddParameter(cmd, Fld10017ColumnName, value.Fld10017);
			AddParameter(cmd, Fld10009ColumnName, value.Fld10009);
			AddParameter(cmd, Fld10001ColumnName, value.Fld10001);
			AddParameter(cmd, Fld10006ColumnName, value.Fld10006);
			AddParameter(cmd, Fld10007ColumnName, value.Fld10007);
			AddParameter(cmd, Fld10004ColumnName, value.Fld10004);
			AddParameter(cmd, Fld10020ColumnName, value.IsFld10020Null ? DBNull.Value : (object)value.Fld10020);
			AddParameter(cmd, Fld10021ColumnName, value.IsFld10021Null ? DBNull.Value : (object)value.Fld10021);
			AddParameter(cmd, Fld10022ColumnName, value.IsFld10022Null ? DBNull.Value : (object)value.Fld10022);
			AddParameter(cmd, Fld10023ColumnName, value.IsFld10023Null ? DBNull.Value : (object)value.Fld10023);
			AddParameter(cmd, Fld10024ColumnName, value.IsFld10024Null ? DBNull.Value : (object)value.Fld10024);
			AddParameter(cmd, Fld10025ColumnName, value.Fld10025);
			AddParameter(cmd, Fld10018ColumnName, value.Fld10018);
			AddParameter(cmd, Fld10019ColumnName, value.Fld10019);
			AddParameter(cmd, Fld10027ColumnName, value.IsFld10027Null ? DBNull.Value : (object)value.Fld10027);
			AddParameter(cmd, Fld10026ColumnName, value.Fld10026);
			AddParameter(cmd, Fld10028ColumnName, value.Fld10028);
			AddParameter(cmd, "ID", value.ID);

			return (0 != cmd.ExecuteNonQuery());
		}

		public void Update(DataTable table)
		{
			Update(table, true);
		}
		
		/// <summary>
		/// Updates a collection of records in the  WorkItemsAre table.
		/// </summary>
		/// <param name="table">A <see cref="DataTable"/> object with a RowState that determines how the row will be updated in the database.</param>
		/// <param name="acceptChanges">A <see cref="Boolean"/> object that determines if <see cref="DataTable.AcceptChanges()"/> will be called.</param>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			
			for (int i = rows.Count - 1; i >= 0; i--) 
			{
				DataRow row = rows[i];

				switch (row.RowState) 
				{
					case DataRowState.Added:
						Insert(MapRow(row)) ;
						
						if (acceptChanges)
							row.AcceptChanges();
						break;
						
					case DataRowState.Deleted:
						row.RejectChanges();
						try 
						{
							DeleteByPrimaryKey((int)row["ID"]);
						}
						finally 
						{
							row.Delete();
						}

						if (acceptChanges)
							row.AcceptChanges();
						break;
						
					case DataRowState.Modified:
						Update(MapRow(row));
						
						if (acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}
		#endregion Update
		
		#region Delete
		
		/// <summary>
		/// Deletes a record from the  WorkItemsAre table.
		/// </summary>
		/// <param name="value">The  <see cref="PelteMex.Data.WorkItemDB.WorkItemsAreRow"/> to delete.</param>
		public bool Delete(WorkItemsAreRow value)
		{
			return DeleteByPrimaryKey(value.ID);
		}

		/// <summary>
		/// Deletes a record from the  WorkItemsAre table by its primary key.
		/// </summary>
		/// <param name="id">An <see cref="int"/> value containing the id.</param>
		/// <returns>A bool containing the value True upon successful deletion; otherwise, False.</returns>
		public virtual bool DeleteByPrimaryKey(int id)
		{
			string whereSql = "[ID]=" + _db.CreateSqlParameterName(IDColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "ID", id);
		
			return (0 < cmd.ExecuteNonQuery());
		}
		
		/// <summary>
		/// Deletes one or more records from the WorkItemsAre table that match the supplied criteria.
		/// </summary>
		/// <param name="whereSql">The WHERE clause that will be applied to the SQL WHERE statement.</param>
		/// <returns>The number of deleted records.</returns>
		public int Delete(string whereSql)
		{
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			return cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Creates a <see cref="System.Data.IDbCommand"/> that can be used to delete one or more records from the  WorkItemsAre table
		/// that match the supplied criteria.
		/// </summary>
		/// <param name="whereSql">The WHERE clause that will be applied to the SQL WHERE statement.</param>
		/// <returns>An <see cref="System.Data.IDbCommand"/> that can be used to delete one or more records from the  WorkItemsAre table
		/// that match the supplied criteria.</returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[WorkItemsAre]";
			if (null != whereSql && 0 < whereSql.Length) 
				sql += " WHERE " + whereSql;

			return _db.CreateCommand(sql);
		}

		public int DeleteAll()
		{
			return Delete("");
		}

		#endregion
		
		#region Map
		
		/// <summary>
		/// Reads values from the supplied <see cref="IDataReader"/> into an <see cref="System.Array"/> of <see cref="WorkItemsAreRow"/> objects.
		/// It is the caller's responsibility to advance and close the <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="command">The <see cref="IDbCommand"/> used to fetch the rows.</param>
		/// <returns>An <see cref="System.Array"/> of <see cref="WorkItemsAreRow"/> objects.</returns>
		protected WorkItemsAreRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Reads values from the supplied <see cref="IDataReader"/> into a <see cref="IDataReader"/> of <see cref="WorkItemsAreRow"/> objects.
		/// It is the caller's responsibility to advance and close the <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="reader">The <see cref="IDataReader"/> to read records in from.</param>
		/// <returns>An <see cref="System.Array"/> of <see cref="WorkItemsAreRow"/> objects.</returns>
		protected WorkItemsAreRow[] MapRecords(IDataReader reader)
		{
			int count = -1;
			return MapRecords(reader, 0, int.MaxValue, ref count);
		}

		/// <summary>
		/// Reads values from the supplied <see cref="IDataReader"/> into a <see cref="IDataReader"/> of <see cref="WorkItemsAreRow"/> objects.
		/// It is the caller's responsibility to advance and close the <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="reader">The <see cref="IDataReader"/> to read records in from.</param>
		/// <param name="startIndex">The row number to start retrieveing rows from. Uses a 0-bases index.</param>
		/// <param name="length">The maximum number of rows to retrieve.</param>
	    /// <param name="totalRecordCount">When this method returns, contains the total record count of rows.</param>
		/// <returns>An <see cref="System.Array"/> of <see cref="WorkItemsAreRow"/> objects.</returns>
		protected virtual WorkItemsAreRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{	
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
				
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
				
			int notAFieldColumnIndex = reader.GetOrdinal(NotAFieldColumnName);
			int changedDateColumnIndex = reader.GetOrdinal(ChangedDateColumnName);
			int personIdColumnIndex = reader.GetOrdinal(PersonIdColumnName);
			int areaIDColumnIndex = reader.GetOrdinal(AreaIDColumnName);
			int revColumnIndex = reader.GetOrdinal(RevColumnName);
			int stateColumnIndex = reader.GetOrdinal(StateColumnName);
			int reasonColumnIndex = reader.GetOrdinal(ReasonColumnName);
			int assignedToColumnIndex = reader.GetOrdinal(AssignedToColumnName);
			int createdByColumnIndex = reader.GetOrdinal(CreatedByColumnName);
			int idColumnIndex = reader.GetOrdinal(IDColumnName);
			int changedOrderColumnIndex = reader.GetOrdinal(ChangedOrderColumnName);
			int createdDateColumnIndex = reader.GetOrdinal(CreatedDateColumnName);
			int iterationIDColumnIndex = reader.GetOrdinal(IterationIDColumnName);
			int titleColumnIndex = reader.GetOrdinal(TitleColumnName);
			int changedByColumnIndex = reader.GetOrdinal(ChangedByColumnName);
			int workItemTypeColumnIndex = reader.GetOrdinal(WorkItemTypeColumnName);
			int fld10002ColumnIndex = reader.GetOrdinal(Fld10002ColumnName);
			int fld10003ColumnIndex = reader.GetOrdinal(Fld10003ColumnName);
			int fld10005ColumnIndex = reader.GetOrdinal(Fld10005ColumnName);
			int fld10008ColumnIndex = reader.GetOrdinal(Fld10008ColumnName);
			int fld10010ColumnIndex = reader.GetOrdinal(Fld10010ColumnName);
			int fld10011ColumnIndex = reader.GetOrdinal(Fld10011ColumnName);
			int fld10012ColumnIndex = reader.GetOrdinal(Fld10012ColumnName);
			int fld10013ColumnIndex = reader.GetOrdinal(Fld10013ColumnName);
			int fld10014ColumnIndex = reader.GetOrdinal(Fld10014ColumnName);
			int fld10015ColumnIndex = reader.GetOrdinal(Fld10015ColumnName);
			int fld10016ColumnIndex = reader.GetOrdinal(Fld10016ColumnName);
			int fld10017ColumnIndex = reader.GetOrdinal(Fld10017ColumnName);
			int fld10009ColumnIndex = reader.GetOrdinal(Fld10009ColumnName);
			int fld10001ColumnIndex = reader.GetOrdinal(Fld10001ColumnName);
			int fld10006ColumnIndex = reader.GetOrdinal(Fld10006ColumnName);
			int fld10007ColumnIndex = reader.GetOrdinal(Fld10007ColumnName);
			int fld10004ColumnIndex = reader.GetOrdinal(Fld10004ColumnName);
			int fld10020ColumnIndex = reader.GetOrdinal(Fld10020ColumnName);
			int fld10021ColumnIndex = reader.GetOrdinal(Fld10021ColumnName);
			int fld10022ColumnIndex = reader.GetOrdinal(Fld10022ColumnName);
			int fld10023ColumnIndex = reader.GetOrdinal(Fld10023ColumnName);
			int fld10024ColumnIndex = reader.GetOrdinal(Fld10024ColumnName);
			int fld10025ColumnIndex = reader.GetOrdinal(Fld10025ColumnName);
			int fld10018ColumnIndex = reader.GetOrdinal(Fld10018ColumnName);
			int fld10019ColumnIndex = reader.GetOrdinal(Fld10019ColumnName);
			int fld10027ColumnIndex = reader.GetOrdinal(Fld10027ColumnName);
			int fld10026ColumnIndex = reader.GetOrdinal(Fld10026ColumnName);
			int fld10028ColumnIndex = reader.GetOrdinal(Fld10028ColumnName);

			ArrayList records = new ArrayList() ;
			int recordIndex = -startIndex;
			while (reader.Read())
			{
				recordIndex++;
				if (recordIndex <= 0 || recordIndex > length)
			   		continue;

			    WorkItemsAreRow record = new WorkItemsAreRow();
			    records.Add(record);

				record.NotAField = Convert.ToInt32(reader.GetValue(notAFieldColumnIndex));
				record.ChangedDate = Convert.ToDateTime(reader.GetValue(changedDateColumnIndex));
				record.PersonId = Convert.ToInt32(reader.GetValue(personIdColumnIndex));
				record.AreaID = Convert.ToInt32(reader.GetValue(areaIDColumnIndex));
				record.Rev = Convert.ToInt32(reader.GetValue(revColumnIndex));
				if (!reader.IsDBNull(stateColumnIndex))
				{
					record.State = Convert.ToString(reader.GetValue(stateColumnIndex));
				}
				if (!reader.IsDBNull(reasonColumnIndex))
				{
					record.Reason = Convert.ToString(reader.GetValue(reasonColumnIndex));
				}
				if (!reader.IsDBNull(assignedToColumnIndex))
				{
					record.AssignedTo = Convert.ToString(reader.GetValue(assignedToColumnIndex));
				}
				if (!reader.IsDBNull(createdByColumnIndex))
				{
					record.CreatedBy = Convert.ToString(reader.GetValue(createdByColumnIndex));
				}
				record.ID = Convert.ToInt32(reader.GetValue(idColumnIndex));
				record.ChangedOrder = (byte[])(reader.GetValue(changedOrderColumnIndex));
				if (!reader.IsDBNull(createdDateColumnIndex))
				{
					record.CreatedDate = Convert.ToDateTime(reader.GetValue(createdDateColumnIndex));
				}
				if (!reader.IsDBNull(iterationIDColumnIndex))
				{
					record.IterationID = Convert.ToInt32(reader.GetValue(iterationIDColumnIndex));
				}
				if (!reader.IsDBNull(titleColumnIndex))
				{
					record.Title = Convert.ToString(reader.GetValue(titleColumnIndex));
				}
				if (!reader.IsDBNull(changedByColumnIndex))
				{
					record.ChangedBy = Convert.ToString(reader.GetValue(changedByColumnIndex));
				}
				if (!reader.IsDBNull(workItemTypeColumnIndex))
				{
					record.WorkItemType = Convert.ToString(reader.GetValue(workItemTypeColumnIndex));
				}
				if (!reader.IsDBNull(fld10002ColumnIndex))
				{
					record.Fld10002 = Convert.ToDateTime(reader.GetValue(fld10002ColumnIndex));
				}
				if (!reader.IsDBNull(fld10003ColumnIndex))
				{
					record.Fld10003 = Convert.ToDateTime(reader.GetValue(fld10003ColumnIndex));
				}
				if (!reader.IsDBNull(fld10005ColumnIndex))
				{
					record.Fld10005 = Convert.ToDateTime(reader.GetValue(fld10005ColumnIndex));
				}
				if (!reader.IsDBNull(fld10008ColumnIndex))
				{
					record.Fld10008 = Convert.ToDateTime(reader.GetValue(fld10008ColumnIndex));
				}
				if (!reader.IsDBNull(fld10010ColumnIndex))
				{
					record.Fld10010 = Convert.ToInt32(reader.GetValue(fld10010ColumnIndex));
				}
				if (!reader.IsDBNull(fld10011ColumnIndex))
				{
					record.Fld10011 = Convert.ToString(reader.GetValue(fld10011ColumnIndex));
				}
				if (!reader.IsDBNull(fld10012ColumnIndex))
				{
					record.Fld10012 = Convert.ToString(reader.GetValue(fld10012ColumnIndex));
				}
				if (!reader.IsDBNull(fld10013ColumnIndex))
				{
					record.Fld10013 = Convert.ToString(reader.GetValue(fld10013ColumnIndex));
				}
				if (!reader.IsDBNull(fld10014ColumnIndex))
				{
					record.Fld10014 = Convert.ToString(reader.GetValue(fld10014ColumnIndex));
				}
				if (!reader.IsDBNull(fld10015ColumnIndex))
				{
					record.Fld10015 = Convert.ToString(reader.GetValue(fld10015ColumnIndex));
				}
				if (!reader.IsDBNull(fld10016ColumnIndex))
				{
					record.Fld10016 = Convert.ToString(reader.GetValue(fld10016ColumnIndex));
				}
				if (!reader.IsDBNull(fld10017ColumnIndex))
				{
					record.Fld10017 = Convert.ToString(reader.GetValue(fld10017ColumnIndex));
				}
				if (!reader.IsDBNull(fld10009ColumnIndex))
				{
					record.Fld10009 = Convert.ToString(reader.GetValue(fld10009ColumnIndex));
				}
				if (!reader.IsDBNull(fld10001ColumnIndex))
				{
					record.Fld10001 = Convert.ToString(reader.GetValue(fld10001ColumnIndex));
				}
				if (!reader.IsDBNull(fld10006ColumnIndex))
				{
					record.Fld10006 = Convert.ToString(reader.GetValue(fld10006ColumnIndex));
				}
				if (!reader.IsDBNull(fld10007ColumnIndex))
				{
					record.Fld10007 = Convert.ToString(reader.GetValue(fld10007ColumnIndex));
				}
				if (!reader.IsDBNull(fld10004ColumnIndex))
				{
					record.Fld10004 = Convert.ToString(reader.GetValue(fld10004ColumnIndex));
				}
				if (!reader.IsDBNull(fld10020ColumnIndex))
				{
					record.Fld10020 = Convert.ToDouble(reader.GetValue(fld10020ColumnIndex));
				}
				if (!reader.IsDBNull(fld10021ColumnIndex))
				{
					record.Fld10021 = Convert.ToDouble(reader.GetValue(fld10021ColumnIndex));
				}
				if (!reader.IsDBNull(fld10022ColumnIndex))
				{
					record.Fld10022 = Convert.ToDouble(reader.GetValue(fld10022ColumnIndex));
				}
				if (!reader.IsDBNull(fld10023ColumnIndex))
				{
					record.Fld10023 = Convert.ToDateTime(reader.GetValue(fld10023ColumnIndex));
				}
				if (!reader.IsDBNull(fld10024ColumnIndex))
				{
					record.Fld10024 = Convert.ToDateTime(reader.GetValue(fld10024ColumnIndex));
				}
				if (!reader.IsDBNull(fld10025ColumnIndex))
				{
					record.Fld10025 = Convert.ToString(reader.GetValue(fld10025ColumnIndex));
				}
				if (!reader.IsDBNull(fld10018ColumnIndex))
				{
					record.Fld10018 = Convert.ToString(reader.GetValue(fld10018ColumnIndex));
				}
				if (!reader.IsDBNull(fld10019ColumnIndex))
				{
					record.Fld10019 = Convert.ToString(reader.GetValue(fld10019ColumnIndex));
				}
				if (!reader.IsDBNull(fld10027ColumnIndex))
				{
					record.Fld10027 = Convert.ToInt32(reader.GetValue(fld10027ColumnIndex));
				}
				if (!reader.IsDBNull(fld10026ColumnIndex))
				{
					record.Fld10026 = Convert.ToString(reader.GetValue(fld10026ColumnIndex));
				}
				if (!reader.IsDBNull(fld10028ColumnIndex))
				{
					record.Fld10028 = Convert.ToString(reader.GetValue(fld10028ColumnIndex));
				}

				if (recordIndex == length && 0 != totalRecordCount)
					break;
			}

			totalRecordCount = (0 == totalRecordCount ? recordIndex + startIndex : -1);		
			return (WorkItemsAreRow[])(records.ToArray(typeof(WorkItemsAreRow)));
		}
		
		/// <summary>
		/// Reads values from the supplied <see cref="IDataReader"/> into an <see cref="System.Array"/> of <see cref="WorkItemsAreRow"/> objects.
		/// It is the caller's responsibility to advance and close the <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="command">The <see cref="IDbCommand"/> used to fetch the rows.</param>
		/// <returns>An <see cref="System.Array"/> of <see cref="WorkItemsAreRow"/> objects.</returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Reads values from the supplied <see cref="IDataReader"/> into a <see cref="IDataReader"/> of <see cref="WorkItemsAreRow"/> objects.
		/// It is the caller's responsibility to advance and close the <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="reader">The <see cref="IDataReader"/> to read records in from.</param>
		/// <returns>An <see cref="System.Array"/> of <see cref="WorkItemsAreRow"/> objects.</returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			int count = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref count);
		}

		/// <summary>
		/// Reads values from the supplied <see cref="IDataReader"/> into a <see cref="IDataReader"/> of <see cref="WorkItemsAreRow"/> objects.
		/// It is the caller's responsibility to advance and close the <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="reader">The <see cref="IDataReader"/> to read records in from.</param>
		/// <param name="startIndex">The row number to start retrieveing rows from. Uses a 0-bases index.</param>
		/// <param name="length">The maximum number of rows to retrieve.</param>
		/// <param name="totalRecordCount">When this method returns, contains the total record count of rows.</param>
		/// <returns>An <see cref="System.Array"/> of <see cref="WorkItemsAreRow"/> objects.</returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{		
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
				
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
				
			int fieldCount = reader.FieldCount;
				
			int recordIndex = -startIndex;
			DataTable table = CreateDataTable();
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while(reader.Read())
			{
				recordIndex ++;
				if (recordIndex <= 0 || recordIndex > length)
			   		continue;
				
				reader.GetValues(values);
				table.LoadDataRow(values, true);

				if (recordIndex == length && 0 != totalRecordCount)
					break;
			}
			table.EndLoadData();
			totalRecordCount = (0 == totalRecordCount ? recordIndex + startIndex : -1);		
			return table;
		}

		
		/// <summary>
		/// Maps the data in the supplied <see cref="DataRow"/> into a <see cref="WorkItemsAreRow"/> object.
		/// </summary>
		/// <param name="row">A <see cref="DataRow"/> containing the dataset for this object.</param>
		/// <returns>A <see cref="WorkItemsAreRow"/> object.</returns>
		protected virtual WorkItemsAreRow MapRow(DataRow row)
		{
			WorkItemsAreRow mappedObject = new WorkItemsAreRow();
			DataTable dataTable = row.Table;

			DataColumn notAFieldColumn = dataTable.Columns["NotAField"];
			if (!row.IsNull(notAFieldColumn)) 
					mappedObject.NotAField = (int)row[notAFieldColumn];
			DataColumn changedDateColumn = dataTable.Columns["ChangedDate"];
			if (!row.IsNull(changedDateColumn)) 
					mappedObject.ChangedDate = (DateTime)row[changedDateColumn];
			DataColumn personIdColumn = dataTable.Columns["PersonId"];
			if (!row.IsNull(personIdColumn)) 
					mappedObject.PersonId = (int)row[personIdColumn];
			DataColumn areaIDColumn = dataTable.Columns["AreaID"];
			if (!row.IsNull(areaIDColumn)) 
					mappedObject.AreaID = (int)row[areaIDColumn];
			DataColumn revColumn = dataTable.Columns["Rev"];
			if (!row.IsNull(revColumn)) 
					mappedObject.Rev = (int)row[revColumn];
			DataColumn stateColumn = dataTable.Columns["State"];
			if (!row.IsNull(stateColumn)) 
					mappedObject.State = (string)row[stateColumn];
			DataColumn reasonColumn = dataTable.Columns["Reason"];
			if (!row.IsNull(reasonColumn)) 
					mappedObject.Reason = (string)row[reasonColumn];
			DataColumn assignedToColumn = dataTable.Columns["AssignedTo"];
			if (!row.IsNull(assignedToColumn)) 
					mappedObject.AssignedTo = (string)row[assignedToColumn];
			DataColumn createdByColumn = dataTable.Columns["CreatedBy"];
			if (!row.IsNull(createdByColumn)) 
					mappedObject.CreatedBy = (string)row[createdByColumn];
			DataColumn idColumn = dataTable.Columns["ID"];
			if (!row.IsNull(idColumn)) 
					mappedObject.ID = (int)row[idColumn];
			DataColumn changedOrderColumn = dataTable.Columns["ChangedOrder"];
			if (!row.IsNull(changedOrderColumn)) 
					mappedObject.ChangedOrder = (byte[])row[changedOrderColumn];
			DataColumn createdDateColumn = dataTable.Columns["CreatedDate"];
			if (!row.IsNull(createdDateColumn)) 
					mappedObject.CreatedDate = (DateTime)row[createdDateColumn];
			DataColumn iterationIDColumn = dataTable.Columns["IterationID"];
			if (!row.IsNull(iterationIDColumn)) 
					mappedObject.IterationID = (int)row[iterationIDColumn];
			DataColumn titleColumn = dataTable.Columns["Title"];
			if (!row.IsNull(titleColumn)) 
					mappedObject.Title = (string)row[titleColumn];
			DataColumn changedByColumn = dataTable.Columns["ChangedBy"];
			if (!row.IsNull(changedByColumn)) 
					mappedObject.ChangedBy = (string)row[changedByColumn];
			DataColumn workItemTypeColumn = dataTable.Columns["WorkItemType"];
			if (!row.IsNull(workItemTypeColumn)) 
					mappedObject.WorkItemType = (string)row[workItemTypeColumn];
			DataColumn fld10002Column = dataTable.Columns["Fld10002"];
			if (!row.IsNull(fld10002Column)) 
					mappedObject.Fld10002 = (DateTime)row[fld10002Column];
			DataColumn fld10003Column = dataTable.Columns["Fld10003"];
			if (!row.IsNull(fld10003Column)) 
					mappedObject.Fld10003 = (DateTime)row[fld10003Column];
			DataColumn fld10005Column = dataTable.Columns["Fld10005"];
			if (!row.IsNull(fld10005Column)) 
					mappedObject.Fld10005 = (DateTime)row[fld10005Column];
			DataColumn fld10008Column = dataTable.Columns["Fld10008"];
			if (!row.IsNull(fld10008Column)) 
					mappedObject.Fld10008 = (DateTime)row[fld10008Column];
			DataColumn fld10010Column = dataTable.Columns["Fld10010"];
			if (!row.IsNull(fld10010Column)) 
					mappedObject.Fld10010 = (int)row[fld10010Column];
			DataColumn fld10011Column = dataTable.Columns["Fld10011"];
			if (!row.IsNull(fld10011Column)) 
					mappedObject.Fld10011 = (string)row[fld10011Column];
			DataColumn fld10012Column = dataTable.Columns["Fld10012"];
			if (!row.IsNull(fld10012Column)) 
					mappedObject.Fld10012 = (string)row[fld10012Column];
			DataColumn fld10013Column = dataTable.Columns["Fld10013"];
			if (!row.IsNull(fld10013Column)) 
					mappedObject.Fld10013 = (string)row[fld10013Column];
			DataColumn fld10014Column = dataTable.Columns["Fld10014"];
			if (!row.IsNull(fld10014Column)) 
					mappedObject.Fld10014 = (string)row[fld10014Column];
			DataColumn fld10015Column = dataTable.Columns["Fld10015"];
			if (!row.IsNull(fld10015Column)) 
					mappedObject.Fld10015 = (string)row[fld10015Column];
			DataColumn fld10016Column = dataTable.Columns["Fld10016"];
			if (!row.IsNull(fld10016Column)) 
					mappedObject.Fld10016 = (string)row[fld10016Column];
			DataColumn fld10017Column = dataTable.Columns["Fld10017"];
			if (!row.IsNull(fld10017Column)) 
					mappedObject.Fld10017 = (string)row[fld10017Column];
			DataColumn fld10009Column = dataTable.Columns["Fld10009"];
			if (!row.IsNull(fld10009Column)) 
					mappedObject.Fld10009 = (string)row[fld10009Column];
			DataColumn fld10001Column = dataTable.Columns["Fld10001"];
			if (!row.IsNull(fld10001Column)) 
					mappedObject.Fld10001 = (string)row[fld10001Column];
			DataColumn fld10006Column = dataTable.Columns["Fld10006"];
			if (!row.IsNull(fld10006Column)) 
					mappedObject.Fld10006 = (string)row[fld10006Column];
			DataColumn fld10007Column = dataTable.Columns["Fld10007"];
			if (!row.IsNull(fld10007Column)) 
					mappedObject.Fld10007 = (string)row[fld10007Column];
			DataColumn fld10004Column = dataTable.Columns["Fld10004"];
			if (!row.IsNull(fld10004Column)) 
					mappedObject.Fld10004 = (string)row[fld10004Column];
			DataColumn fld10020Column = dataTable.Columns["Fld10020"];
			if (!row.IsNull(fld10020Column)) 
					mappedObject.Fld10020 = (double)row[fld10020Column];
			DataColumn fld10021Column = dataTable.Columns["Fld10021"];
			if (!row.IsNull(fld10021Column)) 
					mappedObject.Fld10021 = (double)row[fld10021Column];
			DataColumn fld10022Column = dataTable.Columns["Fld10022"];
			if (!row.IsNull(fld10022Column)) 
					mappedObject.Fld10022 = (double)row[fld10022Column];
			DataColumn fld10023Column = dataTable.Columns["Fld10023"];
			if (!row.IsNull(fld10023Column)) 
					mappedObject.Fld10023 = (DateTime)row[fld10023Column];
			DataColumn fld10024Column = dataTable.Columns["Fld10024"];
			if (!row.IsNull(fld10024Column)) 
					mappedObject.Fld10024 = (DateTime)row[fld10024Column];
			DataColumn fld10025Column = dataTable.Columns["Fld10025"];
			if (!row.IsNull(fld10025Column)) 
					mappedObject.Fld10025 = (string)row[fld10025Column];
			DataColumn fld10018Column = dataTable.Columns["Fld10018"];
			if (!row.IsNull(fld10018Column)) 
					mappedObject.Fld10018 = (string)row[fld10018Column];
			DataColumn fld10019Column = dataTable.Columns["Fld10019"];
			if (!row.IsNull(fld10019Column)) 
					mappedObject.Fld10019 = (string)row[fld10019Column];
			DataColumn fld10027Column = dataTable.Columns["Fld10027"];
			if (!row.IsNull(fld10027Column)) 
					mappedObject.Fld10027 = (int)row[fld10027Column];
			DataColumn fld10026Column = dataTable.Columns["Fld10026"];
			if (!row.IsNull(fld10026Column)) 
					mappedObject.Fld10026 = (string)row[fld10026Column];
			DataColumn fld10028Column = dataTable.Columns["Fld10028"];
			if (!row.IsNull(fld10028Column)) 
					mappedObject.Fld10028 = (string)row[fld10028Column];
			
			return mappedObject;
		}

		#endregion Map
		
		#region CreateDataTable

		/// <summary>
		/// Creates an instance of the <see cref="System.Data.DataTable"/> class using the schema of the WorkItemsAre table. 
		/// </summary>
		/// <returns>A <see cref="System.Data.DataTable"/>.</returns>
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "WorkItemsAre";
			
		    DataColumn notAFieldColumn = table.Columns.Add("NotAField", typeof(int));
			notAFieldColumn.Caption = NotAFieldColumnName;
			notAFieldColumn.AllowDBNull = false;

		    DataColumn changedDateColumn = table.Columns.Add("ChangedDate", typeof(DateTime));
			changedDateColumn.Caption = ChangedDateColumnName;
			changedDateColumn.AllowDBNull = false;

		    DataColumn personIdColumn = table.Columns.Add("PersonId", typeof(int));
			personIdColumn.AllowDBNull = false;

		    DataColumn areaIDColumn = table.Columns.Add("AreaID", typeof(int));
			areaIDColumn.AllowDBNull = false;

		    DataColumn revColumn = table.Columns.Add("Rev", typeof(int));
			revColumn.AllowDBNull = false;

		    DataColumn stateColumn = table.Columns.Add("State", typeof(string));
			stateColumn.MaxLength = 256;

		    DataColumn reasonColumn = table.Columns.Add("Reason", typeof(string));
			reasonColumn.MaxLength = 256;

		    DataColumn assignedToColumn = table.Columns.Add("AssignedTo", typeof(string));
			assignedToColumn.Caption = AssignedToColumnName;
			assignedToColumn.MaxLength = 256;

		    DataColumn createdByColumn = table.Columns.Add("CreatedBy", typeof(string));
			createdByColumn.Caption = CreatedByColumnName;
			createdByColumn.MaxLength = 256;

		    DataColumn idColumn = table.Columns.Add("ID", typeof(int));
			idColumn.AllowDBNull = false;
			idColumn.ReadOnly = true;
			idColumn.Unique = true;
			idColumn.AutoIncrement = true;

		    DataColumn changedOrderColumn = table.Columns.Add("ChangedOrder", typeof(byte[]));
			changedOrderColumn.Caption = ChangedOrderColumnName;
			changedOrderColumn.AllowDBNull = false;
			changedOrderColumn.ReadOnly = true;

		    DataColumn createdDateColumn = table.Columns.Add("CreatedDate", typeof(DateTime));
			createdDateColumn.Caption = CreatedDateColumnName;

		    DataColumn iterationIDColumn = table.Columns.Add("IterationID", typeof(int));

		    DataColumn titleColumn = table.Columns.Add("Title", typeof(string));
			titleColumn.MaxLength = 256;

		    DataColumn changedByColumn = table.Columns.Add("ChangedBy", typeof(string));
			changedByColumn.Caption = ChangedByColumnName;
			changedByColumn.MaxLength = 256;

		    DataColumn workItemTypeColumn = table.Columns.Add("WorkItemType", typeof(string));
			workItemTypeColumn.Caption = WorkItemTypeColumnName;
			workItemTypeColumn.MaxLength = 256;

		    DataColumn fld10002Column = table.Columns.Add("Fld10002", typeof(DateTime));

		    DataColumn fld10003Column = table.Columns.Add("Fld10003", typeof(DateTime));

		    DataColumn fld10005Column = table.Columns.Add("Fld10005", typeof(DateTime));

		    DataColumn fld10008Column = table.Columns.Add("Fld10008", typeof(DateTime));

		    DataColumn fld10010Column = table.Columns.Add("Fld10010", typeof(int));

		    DataColumn fld10011Column = table.Columns.Add("Fld10011", typeof(string));
			fld10011Column.MaxLength = 256;

		    DataColumn fld10012Column = table.Columns.Add("Fld10012", typeof(string));
			fld10012Column.MaxLength = 256;

		    DataColumn fld10013Column = table.Columns.Add("Fld10013", typeof(string));
			fld10013Column.MaxLength = 256;

		    DataColumn fld10014Column = table.Columns.Add("Fld10014", typeof(string));
			fld10014Column.MaxLength = 256;

		    DataColumn fld10015Column = table.Columns.Add("Fld10015", typeof(string));
			fld10015Column.MaxLength = 256;

		    DataColumn fld10016Column = table.Columns.Add("Fld10016", typeof(string));
			fld10016Column.MaxLength = 256;

		    DataColumn fld10017Column = table.Columns.Add("Fld10017", typeof(string));
			fld10017Column.MaxLength = 256;

		    DataColumn fld10009Column = table.Columns.Add("Fld10009", typeof(string));
			fld10009Column.MaxLength = 256;

		    DataColumn fld10001Column = table.Columns.Add("Fld10001", typeof(string));
			fld10001Column.MaxLength = 256;

		    DataColumn fld10006Column = table.Columns.Add("Fld10006", typeof(string));
			fld10006Column.MaxLength = 256;

		    DataColumn fld10007Column = table.Columns.Add("Fld10007", typeof(string));
			fld10007Column.MaxLength = 256;

		    DataColumn fld10004Column = table.Columns.Add("Fld10004", typeof(string));
			fld10004Column.MaxLength = 256;

		    DataColumn fld10020Column = table.Columns.Add("Fld10020", typeof(double));

		    DataColumn fld10021Column = table.Columns.Add("Fld10021", typeof(double));

		    DataColumn fld10022Column = table.Columns.Add("Fld10022", typeof(double));

		    DataColumn fld10023Column = table.Columns.Add("Fld10023", typeof(DateTime));

		    DataColumn fld10024Column = table.Columns.Add("Fld10024", typeof(DateTime));

		    DataColumn fld10025Column = table.Columns.Add("Fld10025", typeof(string));
			fld10025Column.MaxLength = 256;

		    DataColumn fld10018Column = table.Columns.Add("Fld10018", typeof(string));
			fld10018Column.MaxLength = 256;

		    DataColumn fld10019Column = table.Columns.Add("Fld10019", typeof(string));
			fld10019Column.MaxLength = 256;

		    DataColumn fld10027Column = table.Columns.Add("Fld10027", typeof(int));

		    DataColumn fld10026Column = table.Columns.Add("Fld10026", typeof(string));
			fld10026Column.MaxLength = 256;

		    DataColumn fld10028Column = table.Columns.Add("Fld10028", typeof(string));
			fld10028Column.MaxLength = 256;

			return table;
		}
		
		#endregion CreateDataTable
		
		#region AddParameter
		
		/// <summary>
		/// Creates a new <see cref="System.Data.IDbDataParameter"/> and adds it to 
		/// the <see cref="System.Data.IDbCommand"/> using the supplied settings.
		/// </summary>
		/// <param name="cmd">A <see cref="System.Data.IDbCommand"/> to add the parameter to.</param>
		/// <param name="paramName">The name of the parameter.</param>
		/// <param name="value">A <see cref="System.Object"/> value containing the value of the parameter.</param>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
		
			switch (paramName)
			{
				case "NotAField":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
					
				case "ChangedDate":
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
					
				case "PersonId":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
					
				case "AreaID":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
					
				case "Rev":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
					
				case "State":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "Reason":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "AssignedTo":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "CreatedBy":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "ID":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
					
				case "ChangedOrder":
					param = _db.AddParameter(cmd, paramName, DbType.Binary, value);
					break;
					
				case "CreatedDate":
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
					
				case "IterationID":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
					
				case "Title":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "ChangedBy":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "WorkItemType":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "Fld10002":
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
					
				case "Fld10003":
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
					
				case "Fld10005":
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
					
				case "Fld10008":
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
					
				case "Fld10010":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
					
				case "Fld10011":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "Fld10012":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "Fld10013":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "Fld10014":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "Fld10015":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "Fld10016":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "Fld10017":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "Fld10009":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "Fld10001":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "Fld10006":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "Fld10007":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "Fld10004":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "Fld10020":
					param = _db.AddParameter(cmd, paramName, DbType.Double, value);
					break;
					
				case "Fld10021":
					param = _db.AddParameter(cmd, paramName, DbType.Double, value);
					break;
					
				case "Fld10022":
					param = _db.AddParameter(cmd, paramName, DbType.Double, value);
					break;
					
				case "Fld10023":
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
					
				case "Fld10024":
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
					
				case "Fld10025":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "Fld10018":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "Fld10019":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "Fld10027":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
					
				case "Fld10026":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case "Fld10028":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}
		#endregion AddParameter
		protected string CreateSQLGetCommand(string whereSql, string orderBySql)
		{
			string sql = "SELECT * FROM [dbo].[WorkItemsAre]";
			if (null != whereSql && 0 < whereSql.Length) 
				sql += " WHERE " + whereSql;
				
			if (null != orderBySql && 0 < orderBySql.Length)
				sql += " ORDER BY " + orderBySql;

			return sql;
		}
		public DataTable GetResultByPrimaryKey(int id, string Server)
		{
			DataTable WorkItemsArea =  new DataTable("WorkItemsAre");
		
		   //std. conection code for sql 
			using (SqlConnection myConnection = new SqlConnection())
			{
			myConnection.ConnectionString = CreateConnectionString(Server);
			myConnection.Open();
			//SQL snippet that returns the information you 
			//need from the database 
			string whereSql = "[ID]=" + id;
			String strSQL = CreateSQLGetCommand(whereSql, null);
			
			//create a new data adaptor to connect to the database 
			using (SqlDataAdapter myAdapter = new SqlDataAdapter(strSQL, myConnection))
			{
			//create the datatable (which is like the worksheet in 
			//excel) to hold the data from the database 
			myAdapter.Fill(WorkItemsArea);
			}
			}
		
			return WorkItemsArea;
		}
		private string CreateConnectionString(string server)
		{
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(String.Format(DFLT_CONN_STR, String.Empty, "TfsWorkItemTracking"));
			builder.DataSource = (server == null) ? String.Empty : server;
			return builder.ConnectionString;
		}
		#region Private Members
		private TfsWorkItemTracking _db;
		private string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security = SSPI";
		// names of columns
		public const string NotAFieldColumnName = "Not A Field";
		public const string ChangedDateColumnName = "Changed Date";
		public const string PersonIdColumnName = "PersonId";
		public const string AreaIDColumnName = "AreaID";
		public const string RevColumnName = "Rev";
		public const string StateColumnName = "State";
		public const string ReasonColumnName = "Reason";
		public const string AssignedToColumnName = "Assigned To";
		public const string CreatedByColumnName = "Created By";
		public const string IDColumnName = "ID";
		public const string ChangedOrderColumnName = "Changed Order";
		public const string CreatedDateColumnName = "Created Date";
		public const string IterationIDColumnName = "IterationID";
		public const string TitleColumnName = "Title";
		public const string ChangedByColumnName = "Changed By";
		public const string WorkItemTypeColumnName = "Work Item Type";
		public const string Fld10002ColumnName = "Fld10002";
		public const string Fld10003ColumnName = "Fld10003";
		public const string Fld10005ColumnName = "Fld10005";
		public const string Fld10008ColumnName = "Fld10008";
		public const string Fld10010ColumnName = "Fld10010";
		public const string Fld10011ColumnName = "Fld10011";
		public const string Fld10012ColumnName = "Fld10012";
		public const string Fld10013ColumnName = "Fld10013";
		public const string Fld10014ColumnName = "Fld10014";
		public const string Fld10015ColumnName = "Fld10015";
		public const string Fld10016ColumnName = "Fld10016";
		public const string Fld10017ColumnName = "Fld10017";
		public const string Fld10009ColumnName = "Fld10009";
		public const string Fld10001ColumnName = "Fld10001";
		public const string Fld10006ColumnName = "Fld10006";
		public const string Fld10007ColumnName = "Fld10007";
		public const string Fld10004ColumnName = "Fld10004";
		public const string Fld10020ColumnName = "Fld10020";
		public const string Fld10021ColumnName = "Fld10021";
		public const string Fld10022ColumnName = "Fld10022";
		public const string Fld10023ColumnName = "Fld10023";
		public const string Fld10024ColumnName = "Fld10024";
		public const string Fld10025ColumnName = "Fld10025";
		public const string Fld10018ColumnName = "Fld10018";
		public const string Fld10019ColumnName = "Fld10019";
		public const string Fld10027ColumnName = "Fld10027";
		public const string Fld10026ColumnName = "Fld10026";
		public const string Fld10028ColumnName = "Fld10028";
		#endregion Private Members
	}
}
