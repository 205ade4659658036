using System;
using System.Data;
using System.Collections;
using System.Data.SqlTypes;


namespace PelteMex.Data.BuildDB
{
	#region tbl_WorkspaceTemplateCollection_Base

	/// <summary>
	/// Base class for manipulating records in the tbl_WorkspaceTemplate table.<br/>
	/// Default database: TfsBuild
	/// </summary>
	/// <remarks><b>Note:</b> Edit the derived <see cref="tbl_WorkspaceTemplateCollection"/> class rather than this base
	/// class to provide custom functionality.</remarks>
	public abstract class tbl_WorkspaceTemplateCollection_Base
	{
		#region Column name constants
		
		/// <summary>Column name constant for the <see cref="WorkspaceId"/> column.</summary>
		public const string WorkspaceIdColumnName = "WorkspaceId";
		
		/// <summary>Column name constant for the <see cref="DefinitionId"/> column.</summary>
		public const string DefinitionIdColumnName = "DefinitionId";
		
		/// <summary>Column name constant for the <see cref="LastModifiedDate"/> column.</summary>
		public const string LastModifiedDateColumnName = "LastModifiedDate";
		
		/// <summary>Column name constant for the <see cref="LastModifiedBy"/> column.</summary>
		public const string LastModifiedByColumnName = "LastModifiedBy";
		
		/// <summary>Column name constant for the <see cref="Dirty"/> column.</summary>
		public const string DirtyColumnName = "Dirty";

		#endregion
		
		#region Private member variables and properties
		
TfsBuild _db;

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public tbl_WorkspaceTemplateCollection_Base(TfsBuild db)
		{
			_db = db;
		}

		/// <summary>
		/// The database on which queries are executed.
		/// </summary>
		protected TfsBuild Database
		{
			get { return _db; }
		}

		#endregion
		
		#region Select methods
		
		/// <summary>Retrieves all records as an array of tbl_WorkspaceTemplateRow objects.</summary>
		public virtual tbl_WorkspaceTemplateRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}
		
		/// <summary>Retrieves all records as a typed DataTable.</summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		/// <summary>Creates a command for selecting all records from the tbl_WorkspaceTemplate table.</summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}
		
		/// <summary>
		/// Retrieves a single row via a WHERE clause.
		/// </summary>
		public tbl_WorkspaceTemplateRow GetRow(string whereSql)
		{
			// Because this overload doesn't take the length and startIndex
			// parameters, it will always return a single record (or null).
			int totalRecordCount = -1;
			// Requests one row from offset 0 with no count; a WHERE that matches several rows
			// still yields only the first one the database returns, since no ORDER BY is given.
			tbl_WorkspaceTemplateRow[] recordValues = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return (recordValues == null || recordValues.Length == 0) ? null : recordValues[0];
		}

		/// <summary>Retrieves all records via a WHERE clause.</summary>
		/// <param name="whereSql">WHERE clause of the query (without the WHERE keyword).</param>
		/// <param name="orderBySql">ORDER BY clause of the query (without the ORDER BY keywords).</param>
		/// <returns>An array of tbl_WorkspaceTemplateRow objects.</returns>
		public tbl_WorkspaceTemplateRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>Retrieves a range of records via a WHERE clause.</summary>
		/// <param name="whereSql">WHERE clause of the query (without the WHERE keyword).</param>
		/// <param name="orderBySql">ORDER BY clause of the query (without the ORDER BY keywords).</param>
		/// <param name="startIndex">Index of the first row to return.</param>
		/// <param name="length">Maximum number of rows to return.</param>
		/// <param name="totalRecordCount">When passed as 0, contains on return the total record count of the query ignoring the <paramref name="startIndex"/> and <paramref name="length"/> parameters.</param>
		/// <remarks>A value of -1 for <paramref name="totalRecordCount"/> means the record count was not requested.</remarks>
		/// <returns>An array of tbl_WorkspaceTemplateRow objects.</returns>
		public virtual tbl_WorkspaceTemplateRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>Retrieves all records via a WHERE clause as a typed DataTable.</summary>
		/// <returns>A DataTable object.</returns>
		/// <param name="whereSql">WHERE clause of the query (without the WHERE keyword).</param>
		/// <param name="orderBySql">ORDER BY clause of the query (without the ORDER BY keywords).</param>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>Retrieves a range of records via a WHERE clause as a typed DataTable.</summary>
		/// <param name="whereSql">WHERE clause of the query (without the WHERE keyword).</param>
		/// <param name="orderBySql">ORDER BY clause of the query (without the ORDER BY keywords).</param>
		/// <param name="startIndex">Index of the first row to return.</param>
		/// <param name="length">Maximum number of rows to return.</param>
		/// <param name="totalRecordCount">When passed as 0, contains on return the total record count of the query ignoring the <paramref name="startIndex"/> and <paramref name="length"/> parameters.</param>
		/// <remarks>A value of -1 for <paramref name="totalRecordCount"/> means the record count was not requested.</remarks>
		/// <returns>A DataTable object.</returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Creates a command using a where and order by clause.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string commandText = "SELECT * FROM [dbo].[tbl_WorkspaceTemplate]";
			// Null or empty clauses are left out, so a call with neither clause selects the whole
			// table.
			if (whereSql != null && whereSql.Length > 0)
			{
				commandText += " WHERE " + whereSql;
			}
			if (orderBySql != null && orderBySql.Length > 0)
			{
				commandText += " ORDER BY " + orderBySql;
			}
			return _db.CreateCommand(commandText);
		}
		
		/// <summary>Retrieves data from the tbl_WorkspaceTemplate table by primary key.</summary>
		public virtual tbl_WorkspaceTemplateRow GetByPrimaryKey(int WorkspaceId)
		{
			// The key is sent as a typed parameter, not joined into the SQL text.
			string whereSql = "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName);
			IDbCommand command = CreateGetCommand(whereSql, null);
			AddParameter(command, WorkspaceIdColumnName, WorkspaceId);
			tbl_WorkspaceTemplateRow[] recordValues = MapRecords(command);
			// WorkspaceId is the primary key here, so at most one row is expected; only the first
			// is returned.
			return (recordValues.Length == 0) ? null : recordValues[0];
		}

		/// <summary>Retrieves data from the tbl_WorkspaceTemplate table by the [IX_tbl_WorkspaceTemplate] index.</summary>
		/// <returns>An array of tbl_WorkspaceTemplateRow objects.</returns>
		public virtual tbl_WorkspaceTemplateRow[] GetByWorkspaceId(int WorkspaceId)
		{
			return MapRecords(CreateGetByWorkspaceIdCommand(WorkspaceId));				
		}
		
		/// <summary>Retrieves data from the tbl_WorkspaceTemplate table by the [IX_tbl_WorkspaceTemplate] as a typed DataTable.</summary>
		/// <returns>A DataTable object.</returns>
		public virtual DataTable GetByWorkspaceIdAsDataTable(int WorkspaceId)
		{
			return MapRecordsToDataTable(CreateGetByWorkspaceIdCommand(WorkspaceId));				
		}

		/// <summary>Creates a command for selecting data from the tbl_WorkspaceTemplate table by the [IX_tbl_WorkspaceTemplate] index.</summary>
		protected virtual IDbCommand CreateGetByWorkspaceIdCommand(int WorkspaceId)
		{
			string whereSql = null;	
			whereSql += "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName);				
			IDbCommand command = CreateGetCommand(whereSql, null);
			AddParameter(command, WorkspaceIdColumnName, WorkspaceId);				
			return command;
		}



		#endregion

		#region Insert methods
	
		/// <summary>
		/// Inserts a new record into the tbl_WorkspaceTemplate table using an ADO.NET command.
		/// </summary>
		/// <remarks>
		/// <para>
		/// The following code shows how to create a new instance of the <see cref="tbl_WorkspaceTemplateRow"/>
		/// class and insert it into the tbl_WorkspaceTemplate table:
		/// </para>
		/// <code>
		/// var rec = new tbl_WorkspaceTemplateRow();
		/// rec.WorkspaceId = ...
		/// rec.DefinitionId = ...
		/// rec.LastModifiedDate = ...
		/// rec.LastModifiedBy = ...
		/// rec.Dirty = ...
		/// db.tbl_WorkspaceTemplate.Insert(rec);
		/// </code>
		/// </remarks>
		/// <param name="value">Row containing the tbl_WorkspaceTemplate record to insert.</param>
		public virtual void Insert(tbl_WorkspaceTemplateRow value)
		{
			// WorkspaceId is written explicitly, which needs IDENTITY_INSERT switched on for the
			// table; this overload keeps the key the caller put in the row.
			string commandText = "INSERT INTO [dbo].[tbl_WorkspaceTemplate] ([WorkspaceId], [DefinitionId], [LastModifiedDate], [LastModifiedBy], [Dirty] ) VALUES (" + _db.CreateSqlParameterName(WorkspaceIdColumnName) + ", " + _db.CreateSqlParameterName(DefinitionIdColumnName) + ", " + _db.CreateSqlParameterName(LastModifiedDateColumnName) + ", " + _db.CreateSqlParameterName(LastModifiedByColumnName) + ", " + _db.CreateSqlParameterName(DirtyColumnName) + ")";
			
			IDbCommand command = _db.CreateCommand(commandText);
			AddParameter(command, WorkspaceIdColumnName, value.WorkspaceId);
			AddParameter(command, DefinitionIdColumnName, value.DefinitionId);
			AddParameter(command, LastModifiedDateColumnName, value.LastModifiedDate);
			AddParameter(command, LastModifiedByColumnName, value.LastModifiedBy);
			AddParameter(command, DirtyColumnName, value.Dirty);
			
			// The ON, the insert and the OFF run as three separate commands, so they must share
			// one session for the setting to apply; the OFF is sent even if the insert throws.
			IDbCommand cmd1 = _db.CreateCommand("SET IDENTITY_INSERT [tbl_WorkspaceTemplate] ON");
            cmd1.ExecuteNonQuery();
			try
			{
				command.ExecuteNonQuery();
			}
			finally
			{
				cmd1 = _db.CreateCommand("SET IDENTITY_INSERT [tbl_WorkspaceTemplate] OFF");
				cmd1.ExecuteNonQuery();
			}
		}
		
		/// <summary>
		/// Inserts a new record into the tbl_WorkspaceTemplate table using an ADO.NET command.
		/// </summary>
		/// <remarks>
		/// This method differs from the regular <see cref="Insert(tbl_WorkspaceTemplateRow)"/> method in one way:
		/// the value of the WorkspaceId will be auto-generated.
		/// </remarks>
		/// <param name="value">Row containing the tbl_WorkspaceTemplate record to insert.</param>
		public virtual void Insert(tbl_WorkspaceTemplateRow value, bool GenerateWSpaceId)
		{
			// WorkspaceId is left out so the database assigns it, and @@IDENTITY is read back in
			// the same batch; the flag parameter is never read, and choosing this overload alone
			// selects the behaviour.
			string commandText = "INSERT INTO [dbo].[tbl_WorkspaceTemplate] ([DefinitionId], [LastModifiedDate], [LastModifiedBy], [Dirty] ) VALUES (" + _db.CreateSqlParameterName(DefinitionIdColumnName) + ", " + _db.CreateSqlParameterName(LastModifiedDateColumnName) + ", " + _db.CreateSqlParameterName(LastModifiedByColumnName) + ", " + _db.CreateSqlParameterName(DirtyColumnName) + ");SELECT @@IDENTITY";
			
			IDbCommand command = _db.CreateCommand(commandText);
			AddParameter(command, DefinitionIdColumnName, value.DefinitionId);
			AddParameter(command, LastModifiedDateColumnName, value.LastModifiedDate);
			AddParameter(command, LastModifiedByColumnName, value.LastModifiedBy);
			AddParameter(command, DirtyColumnName, value.Dirty);
			
			// The generated key is written back into the passed row, so the caller's object holds
			// the new id after the call.
			value.WorkspaceId = Convert.ToInt32(command.ExecuteScalar());
		}

		#endregion
			
		#region Update methods

		/// <summary>
		/// Updates a record in the tbl_WorkspaceTemplate table.
		/// </summary>
		/// <remarks>
		/// <para>
		/// This method uses a corresponding <see cref="tbl_WorkspaceTemplateRow"/> object in order to
		/// make use of the strongly-typed properties.
		/// </para>
		/// </remarks>
		/// <param name="value">The row containing the updated information.</param>
		/// <returns>bool</returns>
		public virtual bool Update(tbl_WorkspaceTemplateRow value)
		{
			string commandText = "UPDATE [dbo].[tbl_WorkspaceTemplate] SET [LastModifiedDate]=" + _db.CreateSqlParameterName(LastModifiedDateColumnName) + ", [DefinitionId]=" + _db.CreateSqlParameterName(DefinitionIdColumnName) + ", [LastModifiedBy]=" + _db.CreateSqlParameterName(LastModifiedByColumnName) + ", [Dirty]=" + _db.CreateSqlParameterName(DirtyColumnName) + " WHERE [WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) + "";
			
			IDbCommand command = _db.CreateCommand(commandText);
			AddParameter(command, LastModifiedDateColumnName, value.LastModifiedDate);
			AddParameter(command, DefinitionIdColumnName, value.DefinitionId);
			AddParameter(command, LastModifiedByColumnName, value.LastModifiedBy);
			AddParameter(command, DirtyColumnName, value.Dirty);
			
			AddParameter(command, WorkspaceIdColumnName, value.WorkspaceId);  
			// False means no row had the given WorkspaceId; nothing is inserted in that case.
			return 0 != command.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Updates a collection of rows in a typed DataTable.
		/// </summary>
		/// <param name="table">The typed DataTable containing the updated records.</param>
		/// <remarks>
		/// This method updates any <see cref="DataRow"/>s in the <see cref="DataTable"/> which have a 
		/// <see cref="DataRow.RowState"/> property of <see cref="DataRowState.Added"/>, <see cref="DataRowState.Deleted"/>
		/// or <see cref="DataRowState.Modified"/>.
		/// <para>
		/// After calling this method, the updated <b>DataRows</b> will have <see cref="DataRow.AcceptChanges()"/> called.
		/// </para>
		/// </remarks>
		public void Update(DataTable table)
		{
			Update(table, true);
		}
		
		/// <summary>
		/// Updates a collection of rows in a typed DataTable.
		/// </summary>
		/// <param name="table">The typed DataTable containing the updated records.</param>
		/// <param name="acceptChanges">Specifies whether <see cref="DataRow.AcceptChanges()"/> will be called on all rows after they are updated.</param>
		/// <remarks>
		/// This method updates any <see cref="DataRow"/>s in the <see cref="DataTable"/> which have a 
		/// <see cref="DataRow.RowState"/> property of <see cref="DataRowState.Added"/>, <see cref="DataRowState.Deleted"/>
		/// or <see cref="DataRowState.Modified"/>.
		/// </remarks>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rowCollection = table.Rows;
			// Row states are read one by one and each row is sent through the single-row Insert,
			// Update or DeleteByPrimaryKey, so one failing row stops the loop with earlier rows
			// already written.
			for (int i = rowCollection.Count - 1; i >= 0; i--) // back to front to be used in conjunction with DataSet update routines.
			{
				DataRow row = rowCollection[i];
				switch(row.RowState)
				{
				case DataRowState.Added:
					// Added rows go through the Insert overload that lets the database assign the
					// WorkspaceId, and the generated key is written back into the row.
					tbl_WorkspaceTemplateRow addedRow = MapRow(row);
					Insert(addedRow, true);
					DataColumn keyColumn = table.Columns[WorkspaceIdColumnName];
					bool keyReadOnly = keyColumn.ReadOnly;
					keyColumn.ReadOnly = false;
					try
					{
						row[keyColumn] = addedRow.WorkspaceId;
					}
					finally
					{
						keyColumn.ReadOnly = keyReadOnly;
					}
					if (acceptChanges)
						row.AcceptChanges();
					break;
				case DataRowState.Deleted:
					// A Deleted row cannot be read, so its changes are rolled back first to get
					// the key back, and the row is deleted again in the finally even if the
					// database delete throws.
					row.RejectChanges();
					try
					{
						// A zero return from the delete is ignored; a row already gone from the
						// database does not stop the loop.
						DeleteByPrimaryKey((int)row[WorkspaceIdColumnName]);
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

		#endregion

		#region Delete methods

		/// <summary>
		/// Deletes the specified record from the tbl_WorkspaceTemplate table.
		/// </summary>
		/// <remarks>
		/// This method uses a corresponding <see cref="tbl_WorkspaceTemplateRow"/> object in order to
		/// affect the right record when deleting.
		/// </remarks>
		/// <param name="value">The row representing the record to delete.</param>
		/// <returns>bool</returns>
		public bool Delete(tbl_WorkspaceTemplateRow value)
		{
			return DeleteByPrimaryKey(value.WorkspaceId);
		}

		/// <summary>
		/// Deletes a single record from the tbl_WorkspaceTemplate table using a primary key.
		/// </summary>
		/// <returns>bool</returns>
		public virtual bool DeleteByPrimaryKey(int WorkspaceId)
		{
			string whereSql = "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName);
			IDbCommand command = CreateDeleteCommand(whereSql);
			AddParameter(command, WorkspaceIdColumnName, WorkspaceId);
			// True if at least one row was removed, false when no row had the key.
			return 0 < command.ExecuteNonQuery();
		}

		/// <summary>
		/// Executes a DELETE using <b>WorkspaceId</b> in the WHERE clause.
		/// </summary>
		/// <returns>The number of records affected.</returns>
		public int DeleteByWorkspaceId(int WorkspaceId)
		{
			return CreateDeleteByWorkspaceIdCommand(WorkspaceId).ExecuteNonQuery();
		}
		
		/// <summary>
		/// Creates a command for deleting records using a WHERE clause on the [WorkspaceId] column.
		/// </summary>
		protected virtual IDbCommand CreateDeleteByWorkspaceIdCommand(int WorkspaceId)
		{
			string whereSql = null;	
			whereSql += "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName);				
			IDbCommand command = CreateDeleteCommand(whereSql);
			AddParameter(command, WorkspaceIdColumnName, WorkspaceId);				
			return command;		
		}
		
			
		/// <summary>
		/// Executes a DELETE using the specified WHERE clause.
		/// </summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		
		/// <summary>
		/// Creates a command for deleting records using a WHERE clause.
		/// </summary>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string commandText = "DELETE FROM [dbo].[tbl_WorkspaceTemplate]";
			// An empty or null WHERE produces an unfiltered DELETE that removes every row;
			// DeleteAll depends on this.
			if (whereSql != null && whereSql.Length > 0)
			{
				commandText += " WHERE " + whereSql;
			}
			return _db.CreateCommand(commandText);
		}

		/// <summary>
		/// Deletes all records in the tbl_WorkspaceTemplate table.
		/// To protect from accidental deletes, use the <see cref="Delete(string)"/> overload with <code>1=1</code> parameter.
		/// </summary>
		/// <returns>An <b>int</b> with the number of deleted records.</returns>
		public int DeleteAll()
		{
			// The empty string leaves out the WHERE clause, so this deletes every row in the
			// table.
			return Delete("");
		}

		#endregion
		
		#region Mapping methods

		/// <summary>
		/// Creates a command using the specified SELECT statement,
		/// executes it, and maps the resulting data to an array
		/// of <see cref="tbl_WorkspaceTemplateRow"/> objects.
		/// </summary>
		protected tbl_WorkspaceTemplateRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Maps a data reader on the tbl_WorkspaceTemplate table to an array of <see cref="tbl_WorkspaceTemplateRow"/> objects.
		/// </summary>
		protected tbl_WorkspaceTemplateRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps a range of records a data reader on the tbl_WorkspaceTemplate table to an array of <see cref="tbl_WorkspaceTemplateRow"/> objects.
		/// </summary>
		/// <param name="reader">Data reader posititoned before the first record to evaluate.</param>
		/// <param name="startIndex">Index of the first row to return.</param>
		/// <param name="length">Maximum number of rows to return.</param>
		/// <param name="totalRecordCount">When passed as 0, contains on return the total record count of the query ignoring the <paramref name="startIndex"/> and <paramref name="length"/> parameters.</param>
		protected virtual tbl_WorkspaceTemplateRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Negative values are rejected before the reader is touched; a length of 0 is allowed
			// and returns an empty array, while still counting rows when the count is requested.
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			
			// Ordinals are looked up once by name, so the mapping does not depend on column order
			// in the SELECT *; a missing column fails here before any row is read.
			int ordWorkspaceId = reader.GetOrdinal(WorkspaceIdColumnName);
			int ordDefinitionId = reader.GetOrdinal(DefinitionIdColumnName);
			int ordLastModifiedDate = reader.GetOrdinal(LastModifiedDateColumnName);
			int ordLastModifiedBy = reader.GetOrdinal(LastModifiedByColumnName);
			int ordDirty = reader.GetOrdinal(DirtyColumnName);
			
			ArrayList recordList = new ArrayList();
			// Index starts at minus startIndex so that it reaches 1 on the first wanted row; with
			// startIndex 3 and length 2, reads 1 to 3 are skipped and reads 4 and 5 become index 1
			// and 2.
			int index = -startIndex;
			while (reader.Read())
			{
				index++;
				if (index > 0 && index <= length)
				{
					tbl_WorkspaceTemplateRow record = new tbl_WorkspaceTemplateRow();
					recordList.Add(record);
					
					// Columns that are NULL leave the property at its default (0,
					// DateTime.MinValue, null, false) instead of throwing.
					if (!reader.IsDBNull(ordWorkspaceId))
						record.WorkspaceId = Convert.ToInt32(reader.GetValue(ordWorkspaceId));
					if (!reader.IsDBNull(ordDefinitionId))
						record.DefinitionId = Convert.ToInt32(reader.GetValue(ordDefinitionId));
					if (!reader.IsDBNull(ordLastModifiedDate))
						record.LastModifiedDate = Convert.ToDateTime(reader.GetValue(ordLastModifiedDate));
					if (!reader.IsDBNull(ordLastModifiedBy))
						record.LastModifiedBy = Convert.ToString(reader.GetValue(ordLastModifiedBy));
					if (!reader.IsDBNull(ordDirty))
						record.Dirty = Convert.ToBoolean(reader.GetValue(ordDirty));
					
					// Stops reading once the page is full, unless the caller asked for a total
					// count (0), in which case the loop keeps reading to the end so that index
					// counts every row.
					if (index == length && totalRecordCount != 0)
					{
						break;
					}
				}				
			}
			
			// If the caller requested a record count, read all records to the end in order
			// to obtain the number of records that would have been returned by the non-range query
			totalRecordCount = (totalRecordCount == 0) ? index + startIndex : -1;
						
			return (tbl_WorkspaceTemplateRow[]) recordList.ToArray(typeof(tbl_WorkspaceTemplateRow));
		}

		/// <summary>
		/// Creates a command using the specified SELECT statement,
		/// executes it, and maps the resulting data to a typed DataTable.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Maps a data reader on the tbl_WorkspaceTemplate table to a typed DataTable.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Starts at 0, so a count is requested and the reader is always read to the end; the
			// count itself is thrown away.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps a range of records from a data reader on the tbl_WorkspaceTemplate table to a typed DataTable.
		/// </summary>
		/// <param name="reader">Data reader posititoned before the first record to evaluate.</param>
		/// <param name="startIndex">Index of the first row to return.</param>
		/// <param name="length">Maximum number of rows to return.</param>
		/// <param name="totalRecordCount">When passed as 0, contains on return the total record count of the query ignoring the <paramref name="startIndex"/> and <paramref name="length"/> parameters.</param>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			// GetValues fills the buffer in reader column order, which LoadDataRow takes to match
			// the columns built by CreateDataTable; a differing column order or count in the table
			// would put values in the wrong columns.
			int bufferSize = reader.FieldCount;

			int index = -startIndex;

			// Use the schema to create a new DataTable instance having columns of the correct type.
			DataTable table = CreateDataTable();
			// Optimizes the DataTable's rows collection for adding a number of rows.
			table.BeginLoadData();
			
			object[] buffer = new object[bufferSize];
			while (reader.Read())
			{
				index++;
				if (index > 0 && index <= length)
				{
					reader.GetValues(buffer);
					// Passing true makes each loaded row Unchanged, so a later Update(DataTable)
					// only acts on rows the caller has since edited, added or deleted.
					table.LoadDataRow(buffer, true);
					if (index == length && totalRecordCount != 0)
					{
						break;
					}
				}
			}
			// Informs the DataTable that all rows are loaded.
			table.EndLoadData();
			
			// If the caller requested a record count, read all records to the end in order
			// to obtain the number of records that would have been returned by the non-range query
			totalRecordCount = (totalRecordCount == 0) ? index + startIndex : -1;
			// The table is returned even when no rows matched, with its columns but no rows.
			return table;
		}
		
		/// <summary>
		/// Maps a DataRow to a strongly typed <see cref="tbl_WorkspaceTemplateRow"/>.
		/// </summary>
		protected virtual tbl_WorkspaceTemplateRow MapRow(DataRow row)
		{
			var rowData = new tbl_WorkspaceTemplateRow();
			DataTable table = row.Table;
			
			DataColumn isWorkspaceIdColumn = table.Columns[WorkspaceIdColumnName];
			if (!row.IsNull(isWorkspaceIdColumn))
				rowData.WorkspaceId = (int) row[isWorkspaceIdColumn];
			DataColumn isDefinitionIdColumn = table.Columns[DefinitionIdColumnName];
			if (!row.IsNull(isDefinitionIdColumn))
				rowData.DefinitionId = (int) row[isDefinitionIdColumn];
			DataColumn isLastModifiedDateColumn = table.Columns[LastModifiedDateColumnName];
			if (!row.IsNull(isLastModifiedDateColumn))
				rowData.LastModifiedDate = (DateTime) row[isLastModifiedDateColumn];
			DataColumn isLastModifiedByColumn = table.Columns[LastModifiedByColumnName];
			if (!row.IsNull(isLastModifiedByColumn))
				rowData.LastModifiedBy = (string) row[isLastModifiedByColumn];
			DataColumn isDirtyColumn = table.Columns[DirtyColumnName];
			if (!row.IsNull(isDirtyColumn))
				rowData.Dirty = (bool) row[isDirtyColumn];
			return rowData;
		}

		/// <summary>
		/// Creates a new strongly typed DataTable.
		/// </summary>	
		protected virtual DataTable CreateDataTable()
		{
			var table = new DataTable();
			table.TableName = "tbl_WorkspaceTemplate";
			DataColumn column;
			
			column = table.Columns.Add(WorkspaceIdColumnName, typeof(int));
			column.AllowDBNull = false;
			// ReadOnly and AutoIncrement mean rows added through the table get their key from the
			// table, and it cannot be edited afterwards; Unique rejects a duplicate key while
			// loading.
			column.ReadOnly = true;
			column.Unique = true;
			column.AutoIncrement = true;
			column = table.Columns.Add(DefinitionIdColumnName, typeof(int));
			column.AllowDBNull = false;
			column = table.Columns.Add(LastModifiedDateColumnName, typeof(System.DateTime));
			column.AllowDBNull = false;
			column = table.Columns.Add(LastModifiedByColumnName, typeof(string));
			column.AllowDBNull = false;
			column = table.Columns.Add(DirtyColumnName, typeof(bool));
			column.AllowDBNull = false;
			
			return table;
		}
		#endregion

		#region Parameter helper methods

		/// <summary>
		/// Adds a new parameter to the specified command.
		/// </summary>
		/// <description>
		/// The name and value of the parameter are supplied. The database type
		/// is chosen from the column the parameter belongs to.
		/// </description>
		/// <returns>The provider-specific parameter that was added</returns>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			// The switch compares on the column name constants, so a parameter must be named after
			// one of the five columns for its DbType to be chosen; any other name throws.
			switch(paramName)
			{
			case WorkspaceIdColumnName:
				return _db.AddParameter(cmd, paramName, DbType.Int32, value);
			case DefinitionIdColumnName:
				return _db.AddParameter(cmd, paramName, DbType.Int32, value);
			case LastModifiedDateColumnName:
				return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
			case LastModifiedByColumnName:
				return _db.AddParameter(cmd, paramName, DbType.String, value);
			case DirtyColumnName:
				return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
			default:
				throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
		#endregion
	}
	#endregion
}
