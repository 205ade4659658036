using System;
using System.Collections;
using System.Data;
using PelteMex.Data;

namespace PelteMex.Data.IntegrationDB
{
	// ------------------------------------------------------------------------
	// <summary>
	//	Represents a collection of all rows in a table or rows that meet a 
	//	certain condition.
	// </summary>	
	//	<remarks>
	//	Use this class to populate rows from a table into a collection of type 
	//	tbl_nodes_tombstoneRow.
	//	<p>
	//		Table:&nbsp;dbo.tbl_nodes_tombstone
	//		<br />
	//		Last Modified: 4/12/2010 6:27:45 AM
	//	</p>
	//	</remarks>
	[Serializable]
	public abstract class tbl_nodes_tombstoneCollection_Base
	{
		public const string Node_idColumnName = "node_id";
		public const string Project_idColumnName = "project_id";
		public const string Reclassify_idColumnName = "reclassify_id";
		public const string Deleted_userColumnName = "deleted_user";
		public const string Deleted_timeColumnName = "deleted_time";
		public const string Sequence_idColumnName = "sequence_id";

		private TfsIntegration _db;

		/// <summary>
		/// Stores the database wrapper without a null check; every query, insert, update and delete
		/// in this class goes through it.
		/// </summary>
		public tbl_nodes_tombstoneCollection_Base(TfsIntegration db) 
		{
			_db = db;
		}

		/// <summary>
		///	Gets TfsIntegration instance which this instance is associated with.
		/// </summary>
		protected TfsIntegration Database
		{
			get { return _db; }
		}
	#region GetAll Methods

		public virtual tbl_nodes_tombstoneRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}
		
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

	#endregion

	#region Get[By] Methods

		/// <summary>
		/// Gets a row from the tbl_nodes_tombstone table that meets the condition specified in
		/// the <c>whereSql</c> parameters.
		/// </summary>
		public tbl_nodes_tombstoneRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			// Asks for one row starting at index 0, and returns null when nothing matches; which
			// row comes first is left to the database, because no ORDER BY is passed.
			tbl_nodes_tombstoneRow[] _result = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return _result.Length == 0 ? null : _result[0];
		}


		/// <summary>
		/// Gets an array of tbl_nodes_tombstoneRow objects that meet the condition specified in
		/// the <c>whereSql</c> and sorted by the orderBySql parameters.
		/// </summary>
		public tbl_nodes_tombstoneRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// A length of int.MaxValue maps every row; with a total of -1 passed in, no total
			// count is computed.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Gets an array of tbl_nodes_tombstoneRow objects that meet the condition specified in
		/// the <c>whereSql</c> parameter.
		/// </summary>
		public virtual tbl_nodes_tombstoneRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed when this block exits, so every row is mapped into objects
			// before the method returns.
			using(IDataReader rdr = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(rdr, startIndex, length, ref totalRecordCount);
			}
		}
		

		/// <summary>
		/// Gets a DataTable with rows from the tbl_nodes_tombstone table that meet the condition specified in
		/// the <c>whereSql</c> and sorted by the orderBySql parameters.
		/// </summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Gets a DataTable with rows from the tbl_nodes_tombstone table that meet the condition specified in
		/// the <c>whereSql</c> parameter.
		/// </summary>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
				using(IDataReader rdr = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				{
					return MapRecordsToDataTable(rdr, startIndex, length, ref totalRecordCount);
				}
		}
		
		/// <summary>
		/// Creates an IDbCommand instance with CommandText set to a SELECT statement for rows in the tbl_nodes_tombstone 
		/// </summary>		
		/// <remarks>
		/// This command used by other methods in this class to retrieve items from the [dbo].[tbl_nodes_tombstone] table and
		///	it could be used to create a method to retrieve different columns from the [dbo].[tbl_nodes_tombstone] table. 
		/// </remarks>
		/// <param name="whereSql">Filter of records to return</param>
		/// <param name="orderBySql">Sortorder of records to return</param>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// Selects every column; the mapping methods look columns up by name through
			// GetOrdinal, so the column order in the table does not matter.
			string sql = "SELECT * FROM [dbo].[tbl_nodes_tombstone]";
			// whereSql and orderBySql are joined into the SQL text as they are, so callers must
			// build them from trusted fragments and pass values as parameters.
			if (whereSql != null && whereSql.Length > 0)
				sql += " WHERE " + whereSql;
			if (orderBySql != null && orderBySql.Length > 0) 
				sql += " ORDER BY " + orderBySql;
			return _db.CreateCommand(sql);
		}

		public virtual tbl_nodes_tombstoneRow GetByPrimaryKey(System.Guid node_id)
		{
			// The parameter name passed here must match the name given to AddParameter below, and
			// must be one of the names its switch accepts.
			string whereSql = "[node_id]=" + _db.CreateSqlParameterName("Node_id");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "Node_id", node_id);
						
			tbl_nodes_tombstoneRow[] results = MapRecords(cmd);

			return results.Length == 0 ? null : results[0];
		}
	#endregion

	#region Insert Methods
		/// <summary>
		/// Inserts a new row in the [dbo].[tbl_nodes_tombstone] table.
		/// </summary>
		public virtual void Insert(tbl_nodes_tombstoneRow value) 
		{
			// The column list and the parameter list must stay in the same order and be the same
			// length, or values will land in the wrong columns.
			string sql = "INSERT INTO [dbo].[tbl_nodes_tombstone] ([node_id], [project_id], [reclassify_id], [deleted_user], [deleted_time], [sequence_id]) VALUES (" +
			 _db.CreateSqlParameterName("Node_id") + ", " +
			 _db.CreateSqlParameterName("Project_id") + ", " +
			 _db.CreateSqlParameterName("Reclassify_id") + ", " +
			 _db.CreateSqlParameterName("Deleted_user") + ", " +
			 _db.CreateSqlParameterName("Deleted_time") + ", " +
			 _db.CreateSqlParameterName("Sequence_id") + ")";
			 
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, "Node_id", value.Node_id);						
			AddParameter(cmd, "Project_id", value.Project_id);						
			AddParameter(cmd, "Reclassify_id", value.Reclassify_id);						
			AddParameter(cmd, "Deleted_user", value.Deleted_user);						
			AddParameter(cmd, "Deleted_time", value.Deleted_time);						
			// A null sequence_id is sent as DBNull, because the row keeps nullness in
			// IsSequence_idNull and not in the int value.
			AddParameter(cmd, "Sequence_id", value.IsSequence_idNull ? DBNull.Value : (object)value.Sequence_id);						
			cmd.ExecuteNonQuery();
		}
	#endregion
	#region Update Methods

		/// <summary>
		/// Updates a row in the [dbo].[tbl_nodes_tombstone] table.
		/// </summary>
		public virtual bool Update(tbl_nodes_tombstoneRow value) 
		{
			// node_id is only the key in the WHERE clause and is never changed; changing a primary
			// key means a delete followed by an insert.
			string sql = "UPDATE [dbo].[tbl_nodes_tombstone] SET [project_id]=" + _db.CreateSqlParameterName("Project_id") + 
	            ", [reclassify_id]=" + _db.CreateSqlParameterName("Reclassify_id") + 
	            ", [deleted_user]=" + _db.CreateSqlParameterName("Deleted_user") + 
	            ", [deleted_time]=" + _db.CreateSqlParameterName("Deleted_time") + 
	            ", [sequence_id]=" + _db.CreateSqlParameterName("Sequence_id") + 
				" WHERE [node_id]=" + _db.CreateSqlParameterName("Node_id");
			 
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, "Project_id", value.Project_id);						
			AddParameter(cmd, "Reclassify_id", value.Reclassify_id);						
			AddParameter(cmd, "Deleted_user", value.Deleted_user);						
			AddParameter(cmd, "Deleted_time", value.Deleted_time);						
			AddParameter(cmd, "Sequence_id", value.IsSequence_idNull ? DBNull.Value : (object)value.Sequence_id);						
			AddParameter(cmd, "Node_id", value.Node_id);						

			// Returns false when no row has the given node_id, so an update of a missing row does
			// not throw.
			return 0 != cmd.ExecuteNonQuery();
		}
	
	
		/// <summary>
		/// Updates rows in the [dbo].[tbl_nodes_tombstone] table by using a DataTable for updated data
		/// and its row::RowState to determine the type of update.
		/// </summary>
		public void Update(DataTable table)
		{
			Update(table, true);
		}
		
		/// <summary>
		/// Updates rows in the [dbo].[tbl_nodes_tombstone] table by using a DataTable for updated data
		/// and its row::RowState to determine the type of update.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Walks backwards so that rows removed by AcceptChanges on a deleted row do not shift
			// the indexes still to be visited.
			for (int i=rows.Count-1; i >= 0 ; i--)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
						Insert(MapRow(row));
						if(acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A deleted DataRow cannot be read, so RejectChanges brings it back long
						// enough to read Node_id; the finally block then deletes it again even if
						// the database call fails.
						row.RejectChanges();
						try
						{
							// Reads the column named "Node_id", which is the DataTable column name
							// set up in CreateDataTable, not the database column name.
							DeleteByPrimaryKey((System.Guid)row["Node_id"]);
						}
						finally
						{
							row.Delete();
						}
						if(acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Modified:
						Update(MapRow(row));
						if(acceptChanges) row.AcceptChanges();
						break;
				}
			}
		}

	#endregion
	#region Delete Methods

		/// <summary>
		/// Deletes a row from the [dbo].[tbl_nodes_tombstone] table.
		/// </summary>
		public bool Delete(tbl_nodes_tombstoneRow value) 
		{
			return DeleteByPrimaryKey(value.Node_id);
		}

		/// <summary>
		/// Deletes a row from the [dbo].[tbl_nodes_tombstone] table by primary key.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(System.Guid node_id)
		{
			string whereSql = "[node_id]=" + _db.CreateSqlParameterName("Node_id");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "Node_id", node_id);						

			// Returns true when at least one row was removed.
			return 0 < cmd.ExecuteNonQuery();
		}
        

        /// <summary>
        /// Deletes rows from the [dbo].[tbl_nodes_tombstone] table that match the condition specified by 
		/// the <c>whereSql</c> parameter. If <c>whereSql</c> is empty or null all rows are deleted.
        /// </summary>
        public int Delete(string whereSql)
        {
            return CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }

		
		/// <summary>
		/// Creates an IDbCommand instance with CommandText set to a DELETE statement for rows in the tbl_nodes_tombstone 
		/// </summary>		
		/// <remarks>
		/// This command used by the Delete methods in this class to delete items from the [dbo].[tbl_nodes_tombstone] table.
		/// </remarks>
		/// <param name="whereSql">Filter of records to delete</param>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[tbl_nodes_tombstone]";
	        // A null or empty whereSql leaves out the WHERE clause, so every row in the table is
	        // deleted.
	        if (whereSql != null && whereSql.Length > 0) sql += " WHERE " + whereSql;

			return _db.CreateCommand(sql);
		}
		
		/// <summary>
		/// Deletes all rows in the [dbo].[tbl_nodes_tombstone] table.
		/// </summary>
		public int DeleteAll()
		{
			// Passing an empty string makes CreateDeleteCommand leave out the WHERE clause.
			return Delete("");
		}
		

	#endregion

	#region Data Mapping Methods

		/// <summary>
		/// Maps the rows returned by a command to tbl_nodes_tombstoneRow objects.
		/// </summary>
		/// <remarks>
		/// The values of the row are in the following order:
		/// <code>node_id</code>
		/// <code>project_id</code>
		/// <code>reclassify_id</code>
		/// <code>deleted_user</code>
		/// <code>deleted_time</code>
		/// <code>sequence_id</code>
		/// </remarks>
		/// <param name="command">The command whose result rows are mapped.</param>
		protected tbl_nodes_tombstoneRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}
	
		/// <summary>
		/// Maps data reader rows to tbl_nodes_tombstoneRow objects.
		/// </summary>
		/// <param name="reader">The data reader whose rows are mapped.</param>
		protected tbl_nodes_tombstoneRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Maps a range of data reader rows to tbl_nodes_tombstoneRow objects.
		/// </summary>
		/// <param name="reader">The data reader whose rows are mapped.</param>
		/// <param name="startIndex">The zero-based record number to start with.</param>
		/// <param name="length">The number of records to map.</param>
		/// <param name="totalRecordCount">Total number of records in the reader.
		/// </param>
		protected virtual tbl_nodes_tombstoneRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// For example, startIndex 10 and length 5 give rows 10 to 14, counting from zero.
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			int colNode_id = reader.GetOrdinal(Node_idColumnName);
			int colProject_id = reader.GetOrdinal(Project_idColumnName);
			int colReclassify_id = reader.GetOrdinal(Reclassify_idColumnName);
			int colDeleted_user = reader.GetOrdinal(Deleted_userColumnName);
			int colDeleted_time = reader.GetOrdinal(Deleted_timeColumnName);
			int colSequence_id = reader.GetOrdinal(Sequence_idColumnName);
			ArrayList results = new ArrayList();
			// count starts at -startIndex, so it reaches 1 at the first row to be kept. With
			// startIndex 10, row 10 has count 1 and row 14 has count 5.
			int count = -startIndex;
			while(reader.Read())
			{
				count++;
				if (count > 0 && count <= length)
				{
					tbl_nodes_tombstoneRow record = new tbl_nodes_tombstoneRow();
					results.Add(record);
					record.Node_id = reader.GetGuid(colNode_id);
					record.Project_id = reader.GetGuid(colProject_id);
					record.Reclassify_id = reader.GetGuid(colReclassify_id);
					record.Deleted_user = Convert.ToString(reader.GetValue(colDeleted_user));
					record.Deleted_time = Convert.ToDateTime(reader.GetValue(colDeleted_time));
					if (!reader.IsDBNull(colSequence_id))
						record.Sequence_id = Convert.ToInt32(reader.GetValue(colSequence_id));
					// The loop stops early only when no total was asked for. When totalRecordCount
					// is 0 on entry, the reader is read to the end so that every row is counted.
					if (count == length && totalRecordCount != 0)
						break;
				}
			}
			// Passing 0 asks for the total number of rows, and count plus startIndex equals the
			// rows read. For example, 23 rows with startIndex 10 give count 13, and 13 + 10 = 23.
			// Any other value on entry comes back as -1.
			totalRecordCount = (totalRecordCount == 0) ? (count + startIndex) : -1;
			return (tbl_nodes_tombstoneRow[])results.ToArray(typeof(tbl_nodes_tombstoneRow));
		}
		
		
		/// <summary>
		/// Maps all rows returned by a command to a DataTable.
		/// </summary>
		/// <param name="command">The command whose result rows are mapped.</param>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}
		
		/// <summary>
		/// Maps all data reader rows to a DataTable.
		/// </summary>
		/// <param name="reader">The data reader whose rows are mapped.</param>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// 0 asks for the total, so the loop reads to the end; with length int.MaxValue it
			// would read every row anyway.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}
		
		
		/// <summary>
		/// Maps a range of rows from a data reader to DataTable.
		/// </summary>
		/// <param name="reader">The data reader whose rows are mapped.</param>
		/// <param name="startIndex">The zero-based record number to start with.</param>
		/// <param name="length">The number of records to map.</param>
		/// <param name="totalRecordCount">Total number of records in the reader.
		/// </param>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			int fieldCount = reader.FieldCount;
			int count = -startIndex;
			
			DataTable table = CreateDataTable();
			// BeginLoadData turns off notifications, index upkeep and constraints while rows load;
			// EndLoadData turns them back on and checks constraints.
			table.BeginLoadData();

			// The values buffer is reused for each row; this is sound because LoadDataRow copies
			// the values into the row.
			object[] values = new Object[fieldCount];
			while(reader.Read())
			{
				count++;
				if (count > 0 && count <= length)
				{
					// GetValues fills the buffer by position, so the SELECT column order must
					// match the column order made in CreateDataTable.
					reader.GetValues(values);
					// Passing true to LoadDataRow loads each row as Unchanged, so
					// Update(DataTable) skips it until it is edited.
					table.LoadDataRow(values, true);
					if (count == length && totalRecordCount != 0)
						break;
				}
			}
			
			table.EndLoadData();
			totalRecordCount = (totalRecordCount == 0) ? (count + startIndex) : -1;
			return table;
		}

		/// <summary>
		/// Maps a DataRow to tbl_nodes_tombstone class.
		/// </summary>
		/// <param name="row">The DataRow to map.</param>
		protected virtual tbl_nodes_tombstoneRow MapRow(DataRow row)
		{
			tbl_nodes_tombstoneRow mappedObject = new tbl_nodes_tombstoneRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			// A null cell is skipped, so the field keeps its default value; for Sequence_id this
			// means the row's null flag is never cleared.
			if (!row.IsNull(dataColumn = dataTable.Columns["Node_id"]))
			    mappedObject.Node_id = (System.Guid)row[dataColumn];
			if (!row.IsNull(dataColumn = dataTable.Columns["Project_id"]))
			    mappedObject.Project_id = (System.Guid)row[dataColumn];
			if (!row.IsNull(dataColumn = dataTable.Columns["Reclassify_id"]))
			    mappedObject.Reclassify_id = (System.Guid)row[dataColumn];
			if (!row.IsNull(dataColumn = dataTable.Columns["Deleted_user"]))
			    mappedObject.Deleted_user = (string)row[dataColumn];
			if (!row.IsNull(dataColumn = dataTable.Columns["Deleted_time"]))
			    mappedObject.Deleted_time = (System.DateTime)row[dataColumn];
			if (!row.IsNull(dataColumn = dataTable.Columns["Sequence_id"]))
			    mappedObject.Sequence_id = (int)row[dataColumn];
			return mappedObject;
		}

		/// <summary>
		/// Creates a DataTable.
		/// </summary>
		/// <returns>new DataTable</returns>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			dataTable.TableName = "tbl_nodes_tombstone";
			DataColumn dataColumn;

			// DataTable columns take the property names; Caption keeps the database column name.
			dataColumn = dataTable.Columns.Add("Node_id", typeof(System.Guid));
			dataColumn.Caption = Node_idColumnName;
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add("Project_id", typeof(System.Guid));
			dataColumn.Caption = Project_idColumnName;
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add("Reclassify_id", typeof(System.Guid));
			dataColumn.Caption = Reclassify_idColumnName;
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add("Deleted_user", typeof(string));
			dataColumn.Caption = Deleted_userColumnName;
			// Values longer than 256 characters are rejected when the value is set on a row.
			dataColumn.MaxLength = 256;
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add("Deleted_time", typeof(System.DateTime));
			dataColumn.Caption = Deleted_timeColumnName;
			dataColumn.AllowDBNull = false;
			// Sequence_id is the only column that allows DBNull here, matching the nullable
			// sequence_id column.
			dataColumn = dataTable.Columns.Add("Sequence_id", typeof(int));
			dataColumn.Caption = Sequence_idColumnName;
			return dataTable;
		}
	#endregion
		
		#region Parameter Mapping Methods
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
		    // Sets the DbType that belongs to each column; a parameter name that is not listed
		    // throws rather than being sent without a type.
		    switch (paramName)
		    {
		        case "Node_id" : return _db.AddParameter(cmd, paramName, DbType.Guid, value);
		        case "Project_id" : return _db.AddParameter(cmd, paramName, DbType.Guid, value);
		        case "Reclassify_id" : return _db.AddParameter(cmd, paramName, DbType.Guid, value);
		        case "Deleted_user" : return _db.AddParameter(cmd, paramName, DbType.String, value);
		        case "Deleted_time" : return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
		        case "Sequence_id" : return _db.AddParameter(cmd, paramName, DbType.Int32, value);
		        default: throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		    }
		}
		#endregion
	}
}
