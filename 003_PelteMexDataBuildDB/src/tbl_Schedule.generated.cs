using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Data-access base for the tbl_Schedule table, keyed by DefinitionId. Every command is built
	/// and run through the TfsBuild instance given to the constructor.
	/// </summary>
	public abstract class tbl_ScheduleCollection_Base
	{
		/// <summary>
		/// These names serve as SQL column names, parameter names and AddParameter switch labels. A
		/// rename here has to match the table and the switch cases.
		/// </summary>
		public const string DefinitionIdColumnName = "DefinitionId";
		public const string ScheduleTimeColumnName = "ScheduleTime";
		public const string Weekday1ColumnName = "Weekday1";
		public const string Weekday2ColumnName = "Weekday2";
		public const string Weekday3ColumnName = "Weekday3";
		public const string Weekday4ColumnName = "Weekday4";
		public const string Weekday5ColumnName = "Weekday5";
		public const string Weekday6ColumnName = "Weekday6";
		public const string Weekday7ColumnName = "Weekday7";

		private TfsBuild _db;

		public tbl_ScheduleCollection_Base(TfsBuild db)
		{
			_db = db;
		}

		protected TfsBuild Database
		{
			get { return _db; }
		}

		/// <summary> Gets all records from the tbl_Schedule table. </summary>
		public virtual tbl_ScheduleRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary> Gets all records from the tbl_Schedule table as a DataTable. </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary> Creates a command for the GetAll() method. </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

		/// <summary> Gets a single row. Returns null if whereSql produces no results. </summary>
		public tbl_ScheduleRow GetRow(string whereSql)
		{
			// The -1 tells MapRecords not to count past the requested rows, so it can stop after
			// the first match.
			int totalRecordCount = -1;
			// startIndex 0 and length 1 map at most one row, the first one the reader returns.
			tbl_ScheduleRow[] result = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (result.Length > 0) { return result[0]; }
			else { return null; }
		}

		/// <summary> Gets all records from the tbl_Schedule table. </summary>
		public tbl_ScheduleRow[] GetAsArray(string whereSql, string orderBySql)
		{
			// Make the specified method do the work to improve code reuse.
			int totalRecordCount = -1;
			// Passing int.MaxValue as the length means no limit. With -1 the count is not
			// computed.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary> Gets all records from the tbl_Schedule table. </summary>
		public virtual tbl_ScheduleRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The using block disposes the reader even if mapping throws.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary> Gets all records from the tbl_Schedule table as a DataTable. </summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			// Make the specified method do the work to improve code reuse.
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary> Gets all records from the tbl_Schedule table as a DataTable. </summary>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary> Creates a command for the Get() methods. </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// whereSql and orderBySql are pasted into the SQL text as they are. Only values sent
			// through AddParameter are parameterized.
			string commandText = "SELECT * FROM [dbo].[tbl_Schedule]";
			// A null or empty whereSql leaves out the WHERE clause, so the command selects every
			// row.
			if (whereSql != null && whereSql.Length > 0) { commandText += " WHERE " + whereSql; }
			if (orderBySql != null && orderBySql.Length > 0) { commandText += " ORDER BY " + orderBySql; }
			return _db.CreateCommand(commandText);
		}

		/// <summary> Gets a single record from the tbl_Schedule table with the specified key. </summary>
		public virtual tbl_ScheduleRow GetByPrimaryKey(int DefinitionId)
		{
			// Uses the Create-method to ensure that inheritors can change the way this command is created simply by overriding the Create-method. Reduces the amount of re-code required.
			string cmdText = "[DefinitionId]=" + _db.CreateSqlParameterName(DefinitionIdColumnName);
			IDbCommand cmd = CreateGetCommand(cmdText, null);
			AddParameter(cmd, DefinitionIdColumnName, DefinitionId);
			tbl_ScheduleRow[] data = MapRecords(cmd);
			// If more than one row matches, only the first is returned. If none match, the result
			// is null.
			if (data.Length > 0) { return data[0]; }
			else { return null; }
		}
		
		/// <summary> Gets all matching records from the tbl_Schedule table. </summary>
		public virtual tbl_ScheduleRow[] GetByDefinitionId(int DefinitionId)
		{
			return MapRecords(CreateGetByDefinitionIdCommand(DefinitionId));
		}

		/// <summary> Gets all matching records from the tbl_Schedule table as a DataTable. </summary>
		public virtual DataTable GetByDefinitionIdAsDataTable(int DefinitionId)
		{
			return MapRecordsToDataTable(CreateGetByDefinitionIdCommand(DefinitionId));
		}

		/// <summary> Creates a command for the GetByDefinitionId() methods. </summary>
		protected virtual IDbCommand CreateGetByDefinitionIdCommand(int DefinitionId)
		{
			string cmdText = "";
			cmdText += "[DefinitionId]=" + _db.CreateSqlParameterName(DefinitionIdColumnName);
			IDbCommand cmd = CreateGetCommand(cmdText, null);
			AddParameter(cmd, DefinitionIdColumnName, DefinitionId);
			return cmd;
		}

		/// <summary> Inserts a record into the tbl_Schedule table. </summary>
		public virtual void Insert(tbl_ScheduleRow value)
		{
			// The order of the column list must match the order of the VALUES placeholders.
			// Parameters are bound by name, not by position.
			string commandText = "INSERT INTO [dbo].[tbl_Schedule] ([DefinitionId], [ScheduleTime], [Weekday1], [Weekday2], [Weekday3], [Weekday4], [Weekday5], [Weekday6], [Weekday7]) VALUES (" + _db.CreateSqlParameterName(DefinitionIdColumnName) + ", " + _db.CreateSqlParameterName(ScheduleTimeColumnName) + ", " + _db.CreateSqlParameterName(Weekday1ColumnName) + ", " + _db.CreateSqlParameterName(Weekday2ColumnName) + ", " + _db.CreateSqlParameterName(Weekday3ColumnName) + ", " + _db.CreateSqlParameterName(Weekday4ColumnName) + ", " + _db.CreateSqlParameterName(Weekday5ColumnName) + ", " + _db.CreateSqlParameterName(Weekday6ColumnName) + ", " + _db.CreateSqlParameterName(Weekday7ColumnName) + ")";
			IDbCommand cmd = _db.CreateCommand(commandText);
			AddParameter(cmd, DefinitionIdColumnName, value.DefinitionId);
			AddParameter(cmd, ScheduleTimeColumnName, value.ScheduleTime);
			AddParameter(cmd, Weekday1ColumnName, value.Weekday1);
			AddParameter(cmd, Weekday2ColumnName, value.Weekday2);
			AddParameter(cmd, Weekday3ColumnName, value.Weekday3);
			AddParameter(cmd, Weekday4ColumnName, value.Weekday4);
			AddParameter(cmd, Weekday5ColumnName, value.Weekday5);
			AddParameter(cmd, Weekday6ColumnName, value.Weekday6);
			AddParameter(cmd, Weekday7ColumnName, value.Weekday7);
			cmd.ExecuteNonQuery();
		}

		/// <summary> Updates a record in the tbl_Schedule table. </summary>
		public virtual bool Update(tbl_ScheduleRow value)
		{
			// DefinitionId appears only in the WHERE clause, so an update can never change the
			// key.
			string commandText = "UPDATE [dbo].[tbl_Schedule] SET [ScheduleTime]=" + _db.CreateSqlParameterName(ScheduleTimeColumnName) + ", [Weekday1]=" + _db.CreateSqlParameterName(Weekday1ColumnName) + ", [Weekday2]=" + _db.CreateSqlParameterName(Weekday2ColumnName) + ", [Weekday3]=" + _db.CreateSqlParameterName(Weekday3ColumnName) + ", [Weekday4]=" + _db.CreateSqlParameterName(Weekday4ColumnName) + ", [Weekday5]=" + _db.CreateSqlParameterName(Weekday5ColumnName) + ", [Weekday6]=" + _db.CreateSqlParameterName(Weekday6ColumnName) + ", [Weekday7]=" + _db.CreateSqlParameterName(Weekday7ColumnName) + " WHERE [DefinitionId]=" + _db.CreateSqlParameterName(DefinitionIdColumnName);
			IDbCommand cmd = _db.CreateCommand(commandText);
			AddParameter(cmd, ScheduleTimeColumnName, value.ScheduleTime);
			AddParameter(cmd, Weekday1ColumnName, value.Weekday1);
			AddParameter(cmd, Weekday2ColumnName, value.Weekday2);
			AddParameter(cmd, Weekday3ColumnName, value.Weekday3);
			AddParameter(cmd, Weekday4ColumnName, value.Weekday4);
			AddParameter(cmd, Weekday5ColumnName, value.Weekday5);
			AddParameter(cmd, Weekday6ColumnName, value.Weekday6);
			AddParameter(cmd, Weekday7ColumnName, value.Weekday7);
			AddParameter(cmd, DefinitionIdColumnName, value.DefinitionId);
			// Returns false when no row has this DefinitionId. Nothing is inserted in that case.
			return (cmd.ExecuteNonQuery() == 0 ? false : true);
		}

		/// <summary> Commits all changes made to the DataTable to the database. </summary>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary> Commits all changes made to the DataTable to the database. </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Notice the i-- in the forloop. This is because we do not want to do a rows.Count each iteration. 
			for (int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
						Insert(MapRow(row));
						// With acceptChanges false, the row keeps its Added state. Calling this
						// method again would insert it a second time.
						if (acceptChanges) { row.AcceptChanges(); }
						break;
					case DataRowState.Deleted:
						// Need to do a RejectChanges() here to be able to read the key.
						row.RejectChanges();
						// The finally block marks the row deleted again even if the delete command
						// throws, so the table still shows the pending delete.
						try { DeleteByPrimaryKey((Int32)row[DefinitionIdColumnName]); }
						finally { row.Delete(); }
						// For a row that was added and then deleted, AcceptChanges removes it from
						// the table. Any other deleted row becomes unchanged.
						if (acceptChanges) { row.AcceptChanges(); }
						break;
					case DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges) { row.AcceptChanges(); }
						break;
				}
			}
		}

		/// <summary> Deletes a record from the tbl_Schedule table. </summary>
		public bool Delete(tbl_ScheduleRow value)
		{
			return DeleteByPrimaryKey(value.DefinitionId);
		}

		/// <summary> Deletes a record from the tbl_Schedule table with the specified key. </summary>
		public virtual bool DeleteByPrimaryKey(int DefinitionId)
		{
			// Uses the Create-method to ensure that inheritors can change the way this command is created simply by overriding the Create-method. Reduces the amount of re-code required.
			string cmdText = "[DefinitionId]=" + _db.CreateSqlParameterName(DefinitionIdColumnName);
			IDbCommand cmd = CreateDeleteCommand(cmdText);
			AddParameter(cmd, DefinitionIdColumnName, DefinitionId);
			// Returns true when at least one row was removed.
			return (0 < cmd.ExecuteNonQuery() ? true : false);
		}

		/// <summary> Deletes all matching records from the tbl_Schedule table. </summary>
		public int DeleteByDefinitionId(int DefinitionId)
		{
			return CreateDeleteByDefinitionIdCommand(DefinitionId).ExecuteNonQuery();
		}

		/// <summary> Creates a command for the DeleteByDefinitionId() methods. </summary>
		protected virtual IDbCommand CreateDeleteByDefinitionIdCommand(int DefinitionId)
		{
			string cmdText = "";
			cmdText += "[DefinitionId]=" + _db.CreateSqlParameterName(DefinitionIdColumnName);
			IDbCommand cmd = CreateDeleteCommand(cmdText);
			AddParameter(cmd, DefinitionIdColumnName, DefinitionId);
			return cmd;
		}

		/// <summary> Deletes records from the tbl_Schedule table. </summary>
		public int Delete(string whereSql)
		{
			// An empty or null whereSql produces an unfiltered DELETE, which removes every row.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary> Creates a command for the Delete() methods. </summary>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string commandText = "DELETE FROM [dbo].[tbl_Schedule]";
			if (whereSql != null && whereSql.Length > 0) { commandText += " WHERE " + whereSql; }
			return _db.CreateCommand(commandText);
		}

		/// <summary> Deletes all records in the tbl_Schedule table. USE WITH CAUTION! </summary>
		public int DeleteAll()
		{
			// An empty filter drops the WHERE clause, so this deletes the whole table.
			return Delete("");
		}

		/// <summary>
		/// Executes the specified command and returns a typed array.
		/// </summary>
		protected tbl_ScheduleRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}
	
		/// <summary>
			/// Reads the specified data reader and returns a typed array. Takes the first record and continues until there are no records left.
			/// </summary>
		protected tbl_ScheduleRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary> Reads the specified data reader and returns a typed array. The
		/// startIndex-variable specifies how many records to skip, length specifies how many records to include.</summary>
		protected virtual tbl_ScheduleRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Negative values would break the window arithmetic below, so they are rejected before
			// the reader is touched.
			if (startIndex < 0) { throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero."); }
			if (length < 0) { throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero."); }
			
			// Prepare for the loop.
			int defIdOrdinal = reader.GetOrdinal(DefinitionIdColumnName);
			int schTimeOrdinal = reader.GetOrdinal(ScheduleTimeColumnName);
			int wd1Ordinal = reader.GetOrdinal(Weekday1ColumnName);
			int wd2Ordinal = reader.GetOrdinal(Weekday2ColumnName);
			int wd3Ordinal = reader.GetOrdinal(Weekday3ColumnName);
			int wd4Ordinal = reader.GetOrdinal(Weekday4ColumnName);
			int wd5Ordinal = reader.GetOrdinal(Weekday5ColumnName);
			int wd6Ordinal = reader.GetOrdinal(Weekday6ColumnName);
			int wd7Ordinal = reader.GetOrdinal(Weekday7ColumnName);
			ArrayList results = new ArrayList();
			tbl_ScheduleRow tableItem;
			// currentIndex starts at -startIndex, so record number n gets index n - startIndex.
			// For example, with startIndex 2 and length 3, only records 3 to 5 become indexes 1 to
			// 3 and are kept.
			int currentIndex = -startIndex;
			
			while (reader.Read())
			{
				currentIndex++;
				// Rows before the window are read and skipped. Rows after it are skipped as well,
				// because in counting mode the loop keeps reading to the end.
				if (currentIndex > 0 && currentIndex <= length)
				{
					tableItem = new tbl_ScheduleRow();
					results.Add(tableItem);
					// A NULL column leaves the row's default value in place rather than throwing.
					if (!reader.IsDBNull(defIdOrdinal)) { tableItem.DefinitionId = Convert.ToInt32(reader.GetValue(defIdOrdinal)); }
					if (!reader.IsDBNull(schTimeOrdinal)) { tableItem.ScheduleTime = Convert.ToInt32(reader.GetValue(schTimeOrdinal)); }
					if (!reader.IsDBNull(wd1Ordinal)) { tableItem.Weekday1 = Convert.ToBoolean(reader.GetValue(wd1Ordinal)); }
					if (!reader.IsDBNull(wd2Ordinal)) { tableItem.Weekday2 = Convert.ToBoolean(reader.GetValue(wd2Ordinal)); }
					if (!reader.IsDBNull(wd3Ordinal)) { tableItem.Weekday3 = Convert.ToBoolean(reader.GetValue(wd3Ordinal)); }
					if (!reader.IsDBNull(wd4Ordinal)) { tableItem.Weekday4 = Convert.ToBoolean(reader.GetValue(wd4Ordinal)); }
					if (!reader.IsDBNull(wd5Ordinal)) { tableItem.Weekday5 = Convert.ToBoolean(reader.GetValue(wd5Ordinal)); }
					if (!reader.IsDBNull(wd6Ordinal)) { tableItem.Weekday6 = Convert.ToBoolean(reader.GetValue(wd6Ordinal)); }
					if (!reader.IsDBNull(wd7Ordinal)) { tableItem.Weekday7 = Convert.ToBoolean(reader.GetValue(wd7Ordinal)); }
					// The loop stops early only when no total count was asked for, that is, when
					// totalRecordCount is not 0.
					if (currentIndex == length && totalRecordCount != 0) { break; }
				}
			}
			// A caller passes 0 to get the total number of records. For example, with startIndex 2
			// and 10 records read, currentIndex is 8, so the total is 10. Any other input yields
			// -1.
			totalRecordCount = (totalRecordCount == 0 ? currentIndex + startIndex : -1);
			return (tbl_ScheduleRow[])results.ToArray(typeof(tbl_ScheduleRow));
		}

		/// <summary> Executes the specified command and returns a DataTable. </summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary> Reads the specified data reader and returns a DataTable. Takes the first record and continues until there are no records left.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Unlike MapRecords, this starts at 0 and so reads the reader to the end. The
			// resulting count is not used.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary> Reads the specified data reader and returns a DataTable. The startIndex-variable specifies how many records to skip, length specifies how many records to include. This method also sets the column-types in the DataSchema.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0) { throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero."); }
			if (length < 0) { throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero."); }
			
			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;
			// The columns come from CreateDataTable, not from the reader. The reader's field order
			// must match the order in which the columns are added there.
			DataTable schemaTable = CreateDataTable();
			object[] values = new object[fieldCount];
			// BeginLoadData suspends notifications and constraint checks while rows load.
			// EndLoadData turns them back on and checks the loaded data.
			schemaTable.BeginLoadData();
			while (reader.Read())
			{
				currentIndex++;
				if (currentIndex > 0 && currentIndex <= length)
				{
					reader.GetValues(values);
					// The true argument accepts each row, so the loaded rows start in the
					// Unchanged state.
					schemaTable.LoadDataRow(values, true);
					if (currentIndex == length && totalRecordCount != 0) { break; }
				}
			}
			schemaTable.EndLoadData();
			totalRecordCount = (totalRecordCount == 0 ? currentIndex + startIndex : -1);
			return schemaTable;
		}

		protected virtual tbl_ScheduleRow MapRow(DataRow row)
		{
			tbl_ScheduleRow mappedObject = new tbl_ScheduleRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			// DefinitionId
			dataColumn = dataTable.Columns[DefinitionIdColumnName];
			// Direct casts assume the column types set in CreateDataTable. A column of a different
			// type throws InvalidCastException.
			if (!row.IsNull(dataColumn)) { mappedObject.DefinitionId = (Int32)row[dataColumn]; }
			// ScheduleTime
			dataColumn = dataTable.Columns[ScheduleTimeColumnName];
			if (!row.IsNull(dataColumn)) { mappedObject.ScheduleTime = (Int32)row[dataColumn]; }
			// Weekday1
			dataColumn = dataTable.Columns[Weekday1ColumnName];
			if (!row.IsNull(dataColumn)) { mappedObject.Weekday1 = (Boolean)row[dataColumn]; }
			// Weekday2
			dataColumn = dataTable.Columns[Weekday2ColumnName];
			if (!row.IsNull(dataColumn)) { mappedObject.Weekday2 = (Boolean)row[dataColumn]; }
			// Weekday3
			dataColumn = dataTable.Columns[Weekday3ColumnName];
			if (!row.IsNull(dataColumn)) { mappedObject.Weekday3 = (Boolean)row[dataColumn]; }
			// Weekday4
			dataColumn = dataTable.Columns[Weekday4ColumnName];
			if (!row.IsNull(dataColumn)) { mappedObject.Weekday4 = (Boolean)row[dataColumn]; }
			// Weekday5
			dataColumn = dataTable.Columns[Weekday5ColumnName];
			if (!row.IsNull(dataColumn)) { mappedObject.Weekday5 = (Boolean)row[dataColumn]; }
			// Weekday6
			dataColumn = dataTable.Columns[Weekday6ColumnName];
			if (!row.IsNull(dataColumn)) { mappedObject.Weekday6 = (Boolean)row[dataColumn]; }
			// Weekday7
			dataColumn = dataTable.Columns[Weekday7ColumnName];
			if (!row.IsNull(dataColumn)) { mappedObject.Weekday7 = (Boolean)row[dataColumn]; }
			return mappedObject;
		}

		/// <summary> Creates a strongly typed DataTable. </summary>
		protected virtual DataTable CreateDataTable()
		{
			// Columns are added in the same order as the table's columns. MapRecordsToDataTable
			// loads values by position and relies on this.
			DataTable table = new DataTable();
			table.TableName = "tbl_Schedule";
			DataColumn dataColumn;
			// DefinitionId
			dataColumn = table.Columns.Add(DefinitionIdColumnName, typeof(Int32));
			// Because the key column is read-only, rows loaded from the reader can only take their
			// DefinitionId from the initial load.
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			dataColumn.Unique = true;
			dataColumn.AutoIncrement = true;
			// ScheduleTime
			dataColumn = table.Columns.Add(ScheduleTimeColumnName, typeof(Int32));
			dataColumn.AllowDBNull = false;
			// Weekday1
			dataColumn = table.Columns.Add(Weekday1ColumnName, typeof(Boolean));
			dataColumn.AllowDBNull = false;
			// Weekday2
			dataColumn = table.Columns.Add(Weekday2ColumnName, typeof(Boolean));
			dataColumn.AllowDBNull = false;
			// Weekday3
			dataColumn = table.Columns.Add(Weekday3ColumnName, typeof(Boolean));
			dataColumn.AllowDBNull = false;
			// Weekday4
			dataColumn = table.Columns.Add(Weekday4ColumnName, typeof(Boolean));
			dataColumn.AllowDBNull = false;
			// Weekday5
			dataColumn = table.Columns.Add(Weekday5ColumnName, typeof(Boolean));
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = false;
			// Weekday6
			dataColumn = table.Columns.Add(Weekday6ColumnName, typeof(Boolean));
			dataColumn.ReadOnly = false;
			// Weekday7
			dataColumn = table.Columns.Add(Weekday7ColumnName, typeof(Boolean));
			dataColumn.ReadOnly = false;
			return table;
		}

		/// <summary> Creates a new parameter and adds it to the specified command. </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter parameter;
			switch (paramName)
			{
				case DefinitionIdColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case ScheduleTimeColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case Weekday1ColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case Weekday2ColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case Weekday3ColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case Weekday4ColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case Weekday5ColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case Weekday6ColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case Weekday7ColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return parameter;
		}
	}
}
