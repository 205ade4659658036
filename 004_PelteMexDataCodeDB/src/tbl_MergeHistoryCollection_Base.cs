/*
 * Reads rows of tbl_MergeHistory into tbl_MergeHistoryRow objects or DataTables and writes changes
 * back. Read methods build a SELECT through CreateGetCommand, run it on the TfsVersionControl
 * given at construction, and page the open reader through MapRecords or MapRecordsToDataTable.
 * Write methods build parameterized INSERT, UPDATE or DELETE text and bind values through
 * AddParameter, which picks each DbType from the column name. A row is identified by the five
 * columns SourceItemId through VersionLastMerged, and IgnoreMerge is the only column Update
 * changes. Update(DataTable) replays a table's pending row states as Insert, DeleteByPrimaryKey
 * and Update calls.
 */
namespace PelteMex.Data.CodeDB
{
	using System;
	using System.Data;
	using System.Collections;
	
	
	/// <summary>
	/// Abstract base that holds every query and mapping for the table. Its virtual command builders
	/// and mappers can be replaced by a derived class.
	/// </summary>
	public abstract class tbl_MergeHistoryCollection_Base
	{
		/// <summary>
		/// These names serve as parameter names and as reader and DataTable column names.
		/// AddParameter switches on these exact strings, so a changed value must still match its
		/// case there.
		/// </summary>
		public const string SourceItemIdColumnName = "SourceItemId";
		public const string SourceVersionFromColumnName = "SourceVersionFrom";
		public const string SourceVersionToColumnName = "SourceVersionTo";
		public const string TargetItemIdColumnName = "TargetItemId";
		public const string VersionLastMergedColumnName = "VersionLastMerged";
		public const string IgnoreMergeColumnName = "IgnoreMerge";
		
		// runtime
		private TfsVersionControl _db;
		
		/// <summary>
		/// Every command is created and run through db, and the collection keeps no connection of
		/// its own.
		/// </summary>
		public tbl_MergeHistoryCollection_Base(TfsVersionControl db)
		{
			_db = db;
		}
		
		/// <summary>
		/// Gives derived classes access to the shared database object.
		/// </summary>
		protected TfsVersionControl Database
		{
			get { return _db;  }
		}
		
		/// <summary>
		/// Loads every merge-history row tied to the project's versions and reads the whole result.
		/// </summary>
		public virtual tbl_MergeHistoryRow[] GetAll(string ProjectName)
		{
			return MapRecords(CreateGetAllCommand(ProjectName));
		}
		
		public virtual DataTable GetAllAsDataTable(string ProjectName)
		{
			return MapRecordsToDataTable(CreateGetAllCommand(ProjectName));
		}
		
		/// <summary>
		/// Selects history rows whose SourceVersionFrom appears among the VersionFrom values of
		/// tbl_version rows where ChildItem starts with the project name or ParentPath contains it.
		/// A single parameter fills both placeholders.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand(string ProjectName)
		{
			string projectParameterName = _db.CreateSqlParameterName("ProjectName");
			IDbCommand cmd = CreateGetCommand("sourceversionfrom in (select distinct Versionfrom " + 
				"from tbl_version where ChildItem Like " + projectParameterName + " + '%' or ParentPath Like '%' + " + projectParameterName + " + '%')", null);
			// A null project name is bound as an empty string, so the first pattern becomes '%'
			// and matches every version whose ChildItem is not null.
			_db.AddParameter(cmd, "ProjectName", DbType.String, null == ProjectName ? "" : ProjectName);
			return cmd;
		}
		
		/// <summary>
		/// Asks for at most one row (startIndex 0, length 1), and because the count is -1 the
		/// mapper stops reading after that row. Returns null when nothing matches.
		/// </summary>
		public tbl_MergeHistoryRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			tbl_MergeHistoryRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			
			if (0 < rows.Length)
				return rows[0];
			
			return null;
		}
		
		/// <summary>
		/// Reads all matches: int.MaxValue as length sets no practical limit, and -1 tells the
		/// mapper not to compute a total.
		/// </summary>
		public tbl_MergeHistoryRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, 0x7fffffff, ref totalRecordCount);
		}
		
		/// <summary>
		/// Hands the open reader to MapRecords, and the using block closes it once mapping returns.
		/// Paging is done client-side by skipping rows of the full result, not in the SQL.
		/// </summary>
		public virtual tbl_MergeHistoryRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader rdr = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(rdr, startIndex, length, ref totalRecordCount);
			}
		}
		
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, 0x7fffffff, ref totalRecordCount);
		}
		
		/// <summary>
		/// Same flow as the array overload, but raw values are loaded into a DataTable instead of
		/// row objects.
		/// </summary>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader rdr = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(rdr, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>
		/// A null or empty whereSql or orderBySql is left out, so CreateGetCommand(null, null)
		/// selects the whole table. Both strings are appended verbatim after WHERE and ORDER BY.
		/// SELECT * returns columns in the table's own order, which MapRecordsToDataTable depends
		/// on.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string commandText = "SELECT * FROM [dbo].[tbl_MergeHistory]";
			if (null != whereSql && 0 < whereSql.Length)
				commandText += " WHERE " + whereSql;
			if (null != orderBySql && 0 < orderBySql.Length)
				commandText += " ORDER BY " + orderBySql;
			
			return _db.CreateCommand(commandText);
		}
		
		/// <summary>
		/// Matches all five key columns, with IgnoreMerge taking no part, and returns the first
		/// mapped row or null.
		/// </summary>
		public virtual tbl_MergeHistoryRow GetByPrimaryKey(int sourceItemId, int sourceVersionFrom, int sourceVersionTo, int targetItemId, int versionLastMerged)
		{
			// Placeholder names come from CreateSqlParameterName on the same constants that
			// AddParameter binds, so the text and the parameters line up by name.
			IDbCommand cmd = CreateGetCommand("[SourceItemId]=" + _db.CreateSqlParameterName(SourceItemIdColumnName) + " AND [SourceVersionFrom]=" + _db.CreateSqlParameterName(SourceVersionFromColumnName) + " AND [SourceVersionTo]=" + _db.CreateSqlParameterName(SourceVersionToColumnName) + " AND [TargetItemId]=" + _db.CreateSqlParameterName(TargetItemIdColumnName) + " AND [VersionLastMerged]=" + _db.CreateSqlParameterName(VersionLastMergedColumnName), null);
			AddParameter(cmd, SourceItemIdColumnName, sourceItemId);
			AddParameter(cmd, SourceVersionFromColumnName, sourceVersionFrom);
			AddParameter(cmd, SourceVersionToColumnName, sourceVersionTo);
			AddParameter(cmd, TargetItemIdColumnName, targetItemId);
			AddParameter(cmd, VersionLastMergedColumnName, versionLastMerged);
			tbl_MergeHistoryRow[] rows = MapRecords(cmd);
			if (0 < rows.Length)
				return rows[0];
			else
				return null;
		}
		
		/// <summary>
		/// Writes all six columns from value and adds the parameters in the order their
		/// placeholders appear in the text.
		/// </summary>
		public virtual void Insert(tbl_MergeHistoryRow value)
		{
			string cmdText = 
				"INSERT INTO [dbo].[tbl_MergeHistory] ([SourceItemId], [SourceVersionFrom], [SourceVersionTo], [TargetItemId], [VersionLastMerged], [IgnoreMerge]) VALUES (" +
				_db.CreateSqlParameterName(SourceItemIdColumnName) + ", " +
				_db.CreateSqlParameterName(SourceVersionFromColumnName) + ", " +
				_db.CreateSqlParameterName(SourceVersionToColumnName) + ", " +
				_db.CreateSqlParameterName(TargetItemIdColumnName) + ", " +
				_db.CreateSqlParameterName(VersionLastMergedColumnName) + ", " +
				_db.CreateSqlParameterName(IgnoreMergeColumnName) + ")";
			IDbCommand cmd = _db.CreateCommand(cmdText);
			AddParameter(cmd, SourceItemIdColumnName, value.SourceItemId);
			AddParameter(cmd, SourceVersionFromColumnName, value.SourceVersionFrom);
			AddParameter(cmd, SourceVersionToColumnName, value.SourceVersionTo);
			AddParameter(cmd, TargetItemIdColumnName, value.TargetItemId);
			AddParameter(cmd, VersionLastMergedColumnName, value.VersionLastMerged);
			AddParameter(cmd, IgnoreMergeColumnName, value.IgnoreMerge);
		
			cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Changes only IgnoreMerge on the row whose five key columns equal value's. Returns true
		/// when any row was affected. Key columns cannot be changed this way because they form the
		/// WHERE clause.
		/// </summary>
		public virtual bool Update(tbl_MergeHistoryRow value)
		{
			string cmdText = "UPDATE [dbo].[tbl_MergeHistory] SET [IgnoreMerge]=" +
				_db.CreateSqlParameterName(IgnoreMergeColumnName) + " WHERE [SourceItemId]=" +
				_db.CreateSqlParameterName(SourceItemIdColumnName) + " AND [SourceVersionFrom]=" +
				_db.CreateSqlParameterName(SourceVersionFromColumnName) + " AND [SourceVersionTo]=" +
				_db.CreateSqlParameterName(SourceVersionToColumnName) + " AND [TargetItemId]=" +
				_db.CreateSqlParameterName(TargetItemIdColumnName) + " AND [VersionLastMerged]=" +
				_db.CreateSqlParameterName(VersionLastMergedColumnName) + "";
			IDbCommand cmd = _db.CreateCommand(cmdText);
			// IgnoreMerge is bound first because its placeholder comes before the key columns in
			// the text.
			AddParameter(cmd, IgnoreMergeColumnName, value.IgnoreMerge);
			AddParameter(cmd, SourceItemIdColumnName, value.SourceItemId);
			AddParameter(cmd, SourceVersionFromColumnName, value.SourceVersionFrom);
			AddParameter(cmd, SourceVersionToColumnName, value.SourceVersionTo);
			AddParameter(cmd, TargetItemIdColumnName, value.TargetItemId);
			AddParameter(cmd, VersionLastMergedColumnName, value.VersionLastMerged);
			return (0 != cmd.ExecuteNonQuery());
		}
		
		/// <summary>
		/// Sends a table's changes and then accepts them.
		/// </summary>
		public void Update(DataTable table)
		{
			Update(table, true);
		}
		
		/// <summary>
		/// Added rows go to Insert, Deleted rows to DeleteByPrimaryKey, and Modified rows to
		/// Update, while Unchanged and Detached rows are skipped. When acceptChanges is false the
		/// row states stay pending, so a second call sends the same changes again.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// we'll go in reverse to avoid problems with updates
			for (int i = rows.Count - 1; 0 <= i; i--)
			{
				// Accepting a Deleted row removes it from Rows and shifts every later row down one
				// index. Walking from the end keeps the indices still to be visited valid.
				DataRow row = rows[i];
				
				switch (row.RowState)
				{
					case DataRowState.Added: 
						Insert(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					
					case DataRowState.Deleted: 
						// A Deleted row's current values can't be read. Rolling the row back to
						// its original values makes the key columns readable for the delete.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((int) row[SourceItemIdColumnName], (int) row[SourceVersionFromColumnName], (int) row[SourceVersionToColumnName], (int) row[TargetItemIdColumnName], (int) row[VersionLastMergedColumnName]);
						}
						finally
						{
							// get back to deleted state
							row.Delete();
						}
						// For a Deleted row, AcceptChanges removes the row from the table
						// altogether.
						if (acceptChanges) row.AcceptChanges();
						break;
					
					case DataRowState.Modified: 
						// MapRow reads current values, so the WHERE clause uses the row's present
						// key values. Update's bool result is not checked here.
						Update(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					
				}
			}
		}
		
		/// <summary>
		/// Deletes by the five key fields of value, and IgnoreMerge plays no part.
		/// </summary>
		public bool Delete(tbl_MergeHistoryRow value)
		{
			return DeleteByPrimaryKey(value.SourceItemId, value.SourceVersionFrom, value.SourceVersionTo, value.TargetItemId, value.VersionLastMerged);
		}
		
		/// <summary>
		/// Returns true when at least one row was removed.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int sourceItemId, int sourceVersionFrom, int sourceVersionTo, int targetItemId, int versionLastMerged)
		{
			IDbCommand cmd = CreateDeleteCommand("[SourceItemId]=" + _db.CreateSqlParameterName(SourceItemIdColumnName) + " AND [SourceVersionFrom]=" + _db.CreateSqlParameterName(SourceVersionFromColumnName) + " AND [SourceVersionTo]=" + _db.CreateSqlParameterName(SourceVersionToColumnName) + " AND [TargetItemId]=" + _db.CreateSqlParameterName(TargetItemIdColumnName) + " AND [VersionLastMerged]=" + _db.CreateSqlParameterName(VersionLastMergedColumnName));
			AddParameter(cmd, SourceItemIdColumnName, sourceItemId);
			AddParameter(cmd, SourceVersionFromColumnName, sourceVersionFrom);
			AddParameter(cmd, SourceVersionToColumnName, sourceVersionTo);
			AddParameter(cmd, TargetItemIdColumnName, targetItemId);
			AddParameter(cmd, VersionLastMergedColumnName, versionLastMerged);
			return (0 < cmd.ExecuteNonQuery());
		}
		
		/// <summary>
		/// Returns the number of rows affected, and whereSql is appended as SQL text.
		/// </summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string commandText = "DELETE FROM [dbo].[tbl_MergeHistory]";
			if (null != whereSql && 0 < whereSql.Length)
				commandText += " WHERE " + whereSql;
			
			return _db.CreateCommand(commandText);
		}
		
		/// <summary>
		/// An empty filter produces a DELETE with no WHERE clause, which removes every row of the
		/// table.
		/// </summary>
		public int DeleteAll()
		{
			return Delete("");
		}
		
		/// <summary>
		/// Opens a reader for command, maps every record, and closes the reader through the using
		/// block.
		/// </summary>
		protected tbl_MergeHistoryRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}
		
		/// <summary>
		/// Maps every record, and -1 means no total is computed.
		/// </summary>
		protected tbl_MergeHistoryRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, 0x7fffffff, ref totalRecordCount);
		}
		
		/// <summary>
		/// Skips startIndex records and maps up to length of the ones after them. A negative
		/// startIndex or length throws before anything is read. A length of 0 maps nothing.
		/// </summary>
		protected virtual tbl_MergeHistoryRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex )
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length )
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			// Ordinals are looked up once before the loop, so a missing column makes GetOrdinal
			// fail before any record is read.
			int _sourceItemIdColumnIndex = reader.GetOrdinal(SourceItemIdColumnName);
			int _sourceVersionFromColumnIndex = reader.GetOrdinal(SourceVersionFromColumnName);
			int _sourceVersionToColumnIndex = reader.GetOrdinal(SourceVersionToColumnName);
			int _targetItemIdColumnIndex = reader.GetOrdinal(TargetItemIdColumnName);
			int _versionLastMergedColumnIndex = reader.GetOrdinal(VersionLastMergedColumnName);
			int _ignoreMergeColumnIndex = reader.GetOrdinal(IgnoreMergeColumnName);
			
			ArrayList recordList = new ArrayList();
			// The counter starts at -startIndex, so the first startIndex records leave it at zero
			// or below and are skipped, and record startIndex+1 brings it to 1.
			int currentRecordCountForPaging = -startIndex;
			while (reader.Read())
			{
				currentRecordCountForPaging++;
				if (0 < currentRecordCountForPaging)
				{
					if (currentRecordCountForPaging <= length)
					{
						tbl_MergeHistoryRow record = new tbl_MergeHistoryRow();
						recordList.Add(record);
						
						// Convert turns the provider's value into int or bool, so these five
						// columns and IgnoreMerge are read without a DBNull check.
						record.SourceItemId = Convert.ToInt32(reader.GetValue(_sourceItemIdColumnIndex));
						record.SourceVersionFrom = Convert.ToInt32(reader.GetValue(_sourceVersionFromColumnIndex));
						record.SourceVersionTo = Convert.ToInt32(reader.GetValue(_sourceVersionToColumnIndex));
						record.TargetItemId = Convert.ToInt32(reader.GetValue(_targetItemIdColumnIndex));
						record.VersionLastMerged = Convert.ToInt32(reader.GetValue(_versionLastMergedColumnIndex));
						record.IgnoreMerge = Convert.ToBoolean(reader.GetValue(_ignoreMergeColumnIndex));
						
						// Stops early only when the page is full and the caller passed a nonzero
						// count. With 0 the loop keeps reading to count every record.
						if (currentRecordCountForPaging == length && 0 != totalRecordCount)
						{
							// we don't need to go on, just stop the loop
							break;
						}
					}
				}
			}
			
			// Example: startIndex 10, length 5, 23 records, count 0 on entry. Records 11 to 15 are
			// mapped, the loop reads all 23, the counter ends at 13, and the total is 13 + 10 =
			// 23. Any nonzero input, such as -1, comes back as -1.
			totalRecordCount = (0 == totalRecordCount) ? currentRecordCountForPaging + startIndex : -1;
			
			return (tbl_MergeHistoryRow[]) recordList.ToArray(typeof(tbl_MergeHistoryRow));
		}
		
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}
		
		/// <summary>
		/// Passes 0 as the count, so the loop never breaks early, which changes nothing when length
		/// is int.MaxValue.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, 0x7fffffff, ref totalRecordCount);
		}
		
		/// <summary>
		/// Follows the same paging and count rules as MapRecords, but copies each record's raw
		/// values into a table from CreateDataTable.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			int fieldCount = reader.FieldCount;
			
			int currentRecordCountForPaging = -startIndex;
			
			DataTable dataTable = CreateDataTable();
			// BeginLoadData suspends notifications, index maintenance and constraints until
			// EndLoadData, and AllowDBNull is checked again at that point.
			dataTable.BeginLoadData();
			// Values are placed by position, so the reader's columns should match
			// CreateDataTable's columns in count and order.
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				currentRecordCountForPaging++;
				if (0 < currentRecordCountForPaging)
				{
					if (currentRecordCountForPaging <= length)
					{
						reader.GetValues(values);
						// With true the row is accepted at once and marked Unchanged, so a later
						// Update(DataTable) sends only edits made after loading. The values buffer
						// is reused for every record.
						dataTable.LoadDataRow(values, true);
						
						if (currentRecordCountForPaging == length && 0 != totalRecordCount)
						{
							// we don't need to go on, just stop the loop
							break;
						}
					}
				}
			}
			
			dataTable.EndLoadData();
			
			totalRecordCount = (0 == totalRecordCount) ? currentRecordCountForPaging + startIndex : -1;
			
			return dataTable;
		}
		
		/// <summary>
		/// Copies a DataRow's current values by column name and skips null columns, which leaves
		/// the object's defaults in place. The direct casts need the column types CreateDataTable
		/// sets, such as int and bool.
		/// </summary>
		protected virtual tbl_MergeHistoryRow MapRow(DataRow row)
		{
			tbl_MergeHistoryRow mappedObject = new tbl_MergeHistoryRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			
			dataColumn = dataTable.Columns[SourceItemIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.SourceItemId = (int) row[dataColumn];
			dataColumn = dataTable.Columns[SourceVersionFromColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.SourceVersionFrom = (int) row[dataColumn];
			dataColumn = dataTable.Columns[SourceVersionToColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.SourceVersionTo = (int) row[dataColumn];
			dataColumn = dataTable.Columns[TargetItemIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.TargetItemId = (int) row[dataColumn];
			dataColumn = dataTable.Columns[VersionLastMergedColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.VersionLastMerged = (int) row[dataColumn];
			dataColumn = dataTable.Columns[IgnoreMergeColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.IgnoreMerge = (bool) row[dataColumn];
			return mappedObject;
		}
		
		/// <summary>
		/// Defines the six columns in the order the mappers expect, each typed to match MapRow's
		/// casts and each non-nullable.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			dataTable.TableName = "tbl_MergeHistory";
			
			DataColumn c;
			c = dataTable.Columns.Add(SourceItemIdColumnName, typeof(int));
	            		c.AllowDBNull = false;
			c = dataTable.Columns.Add(SourceVersionFromColumnName, typeof(int));
	              		c.AllowDBNull = false;
			c = dataTable.Columns.Add(SourceVersionToColumnName, typeof(int));
	              		c.AllowDBNull = false;
			c = dataTable.Columns.Add(TargetItemIdColumnName, typeof(int));
	              		c.AllowDBNull = false;
			c = dataTable.Columns.Add(VersionLastMergedColumnName, typeof(int));
	              		c.AllowDBNull = false;
			c = dataTable.Columns.Add(IgnoreMergeColumnName, typeof(bool));
	              		c.AllowDBNull = false;
			return dataTable;
		}
		
		/// <summary>
		/// Uses Int32 for the five key columns and Boolean for IgnoreMerge. Any other name throws
		/// ArgumentException, so CreateGetAllCommand binds ProjectName through the database object
		/// directly.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			switch (paramName)
			{
				case SourceItemIdColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case SourceVersionFromColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case SourceVersionToColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case TargetItemIdColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case VersionLastMergedColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case IgnoreMergeColumnName: return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				default: throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
		
	}
}
