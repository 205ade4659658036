using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.BuildDB {
	/// <summary>
	/// An object representation of the 'tbl_BuildQueue' table.
	/// </summary>
	public abstract class tbl_BuildQueueCollection_Base {

		#region Column name constants
		
		public const string QueueIdColumnName = "QueueId";

		public const string AgentIdColumnName = "AgentId";

		public const string DefinitionIdColumnName = "DefinitionId";

		public const string QueueTimeColumnName = "QueueTime";

		public const string PriorityColumnName = "Priority";

		public const string StatusColumnName = "Status";

		public const string GetOptionColumnName = "GetOption";

		public const string CustomGetVersionColumnName = "CustomGetVersion";

		public const string DropLocationColumnName = "DropLocation";

		public const string RequestedForColumnName = "RequestedFor";

		public const string RequestedByColumnName = "RequestedBy";

		public const string CommandLineColumnName = "CommandLine";

		public const string BuildIdColumnName = "BuildId";

		#endregion
		
		#region Private member variables

		private TfsBuild _db;

		#endregion
		
		#region Constructors

		public tbl_BuildQueueCollection_Base(TfsBuild db) {
			_db = db;
		}

		#endregion
		
		#region Properties

		protected TfsBuild Database {
			get { return _db; }
		}
		#endregion

		#region GetAll methods

		public virtual tbl_BuildQueueRow[] GetAll() {
			return MapRecords(CreateGetAllCommand());
		}

		public virtual DataTable GetAllAsDataTable() {
			return this.MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		protected virtual IDbCommand CreateGetAllCommand() {
			return CreateGetCommand(null, null);
		}

		#endregion

		#region GetByParam methods

		/// <summary>
		/// Asks for one row from index 0 and returns the first match, or null when none match. The
		/// -1 count lets the read stop after that row instead of scanning the rest.
		/// </summary>
		public tbl_BuildQueueRow GetRow(String whereSql) {
			int totalRecordCount = -1;
			tbl_BuildQueueRow[] records = this.GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (records.Length == 0) {
				return null;
			} else {
				return records[0];
			}
		}

		public tbl_BuildQueueRow[] GetAsArray(String whereSql, String orderBySql) {
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Returns a partial list of the records that was produced by the SQL statement. If 
		/// there are elements before or after the ones that were returned, ref totalRecordCount 
		/// indicates how many records are available in total. Astute readers will notice that 
		/// if startIndex = 0 and length = int.MaxValue then GetAsArray will get all of the 
		/// elements and totalRecordCount will be the same as the length of the returned array.
		/// </summary>
		/// <param name="whereSql">A partial SQL statement identifying which rows to return. If null, all rows are returned.</param>
		/// <param name="orderBySql">A partial SQL statement identifying in which order to return the matching rows. If null, then the order is undefined.</param>
		/// <param name="startIndex">Which record to start on (0-based).</param>
		/// <param name="length">The maximum number of records to return (the real number returned appears in totalRecordCount).</param>
		/// <param name="totalRecordCount">The total number of records the SQL identifies, regardless of how many are returned here.</param>
		/// <returns>An array of row objects filled with data from the database where the data exists.</returns>
		public virtual tbl_BuildQueueRow[] GetAsArray(String whereSql, String orderBySql, int startIndex, int length, ref int totalRecordCount) {
			// The reader is disposed when the mapping returns, so every row must be copied out
			// inside this block.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		public DataTable GetAsDataTable(String whereSql, String orderBySql) {
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Returns a partial list of the records that was produced by the SQL statement. If 
		/// there are elements before or after the ones that were returned, ref totalRecordCount 
		/// indicates how many records are available in total. Astute readers will notice that 
		/// if startIndex = 0 and length = int.MaxValue then GetAsDataTable will get all of the 
		/// elements and totalRecordCount will be the same as the length of the returned DataTable.
		/// </summary>
		/// <param name="whereSql">A partial SQL statement identifying which rows to return. If null, all rows are returned.</param>
		/// <param name="orderBySql">A partial SQL statement identifying in which order to return the matching rows. If null, then the order is undefined.</param>
		/// <param name="startIndex">Which record to start on (0-based).</param>
		/// <param name="length">The maximum number of records to return (the real number returned appears in totalRecordCount).</param>
		/// <param name="totalRecordCount">The total number of records the SQL identifies, regardless of how many are returned here.</param>
		/// <returns>A DataTable filled with data from the database where the data exists.</returns>
		public virtual DataTable GetAsDataTable(String whereSql, String orderBySql, int startIndex, int length, ref int totalRecordCount) {
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		protected virtual IDbCommand CreateGetCommand(String whereSql, String orderBySql) {
			// The filter and sort text are appended verbatim after WHERE and ORDER BY. Null or
			// empty text adds no clause, so every row is selected in the order the server chooses.
			string strSql = "SELECT * FROM [dbo].[tbl_BuildQueue]";
			if (null != whereSql && 0 < whereSql.Length) 
				strSql += " WHERE " + whereSql;
			if (null != orderBySql && 0 < orderBySql.Length) 
				strSql += " ORDER BY " + orderBySql;
			return _db.CreateCommand(strSql);
		}
		
		#endregion

		#region GetByX methods

		/// <summary>
		/// The key has five parts. A row whose QueueTime, Priority or Status differs in any way
		/// from the arguments is not found, and null is returned.
		/// </summary>
		public virtual tbl_BuildQueueRow GetByPrimaryKey(int QueueId, int AgentId, DateTime QueueTime, int Priority, int Status) {
			string strSql = "[QueueId]=" + _db.CreateSqlParameterName(QueueIdColumnName) + " AND [AgentId]=" + _db.CreateSqlParameterName(AgentIdColumnName) + " AND [QueueTime]=" + _db.CreateSqlParameterName(QueueTimeColumnName) + " AND [Priority]=" + _db.CreateSqlParameterName(PriorityColumnName) + " AND [Status]=" + _db.CreateSqlParameterName(StatusColumnName);
			IDbCommand cmd = CreateGetCommand(strSql, null);
			AddParameter(cmd, QueueIdColumnName, QueueId);
			AddParameter(cmd, AgentIdColumnName, AgentId);
			AddParameter(cmd, QueueTimeColumnName, QueueTime);
			AddParameter(cmd, PriorityColumnName, Priority);
			AddParameter(cmd, StatusColumnName, Status);
			tbl_BuildQueueRow[] records = MapRecords(cmd);
			if (records.Length == 0) {
				return null;
			} else {
				return records[0];
			}
		}
		public virtual tbl_BuildQueueRow[] GetByQueueId(int QueueId) {
			return MapRecords(CreateGetByQueueIdCommand(QueueId));
		}

		public virtual DataTable GetByQueueIdAsDataTable(int QueueId) {
			return MapRecordsToDataTable(CreateGetByQueueIdCommand(QueueId));
		}

		/// <summary>
		/// QueueId alone is not the whole key, so this can match several rows and returns them all.
		/// </summary>
		protected virtual IDbCommand CreateGetByQueueIdCommand(int QueueId) {
			string strSql = "";
			strSql += "[QueueId]=" + _db.CreateSqlParameterName(QueueIdColumnName);
			IDbCommand cmd = CreateGetCommand(strSql, null);
			AddParameter(cmd, QueueIdColumnName, QueueId);
			return cmd;
		}

		#endregion

		#region Insert methods

		public virtual void Insert(tbl_BuildQueueRow value) {
			string strSql = "INSERT INTO [dbo].[tbl_BuildQueue] ([QueueId], [AgentId], [DefinitionId], [QueueTime], [Priority], [Status], [GetOption], [CustomGetVersion], [DropLocation], [RequestedFor], [RequestedBy], [CommandLine], [BuildId]) VALUES (" + _db.CreateSqlParameterName(QueueIdColumnName) + ", " + _db.CreateSqlParameterName(AgentIdColumnName) + ", " + _db.CreateSqlParameterName(DefinitionIdColumnName) + ", " + _db.CreateSqlParameterName(QueueTimeColumnName) + ", " + _db.CreateSqlParameterName(PriorityColumnName) + ", " + _db.CreateSqlParameterName(StatusColumnName) + ", " + _db.CreateSqlParameterName(GetOptionColumnName) + ", " + _db.CreateSqlParameterName(CustomGetVersionColumnName) + ", " + _db.CreateSqlParameterName(DropLocationColumnName) + ", " + _db.CreateSqlParameterName(RequestedForColumnName) + ", " + _db.CreateSqlParameterName(RequestedByColumnName) + ", " + _db.CreateSqlParameterName(CommandLineColumnName) + ", " + _db.CreateSqlParameterName(BuildIdColumnName) + ")";
			IDbCommand cmd = _db.CreateCommand(strSql);
			AddParameter(cmd, QueueIdColumnName, value.QueueId);
			AddParameter(cmd, AgentIdColumnName, value.AgentId);
			AddParameter(cmd, DefinitionIdColumnName, value.DefinitionId);
			AddParameter(cmd, QueueTimeColumnName, value.QueueTime);
			AddParameter(cmd, PriorityColumnName, value.Priority);
			AddParameter(cmd, StatusColumnName, value.Status);
			AddParameter(cmd, GetOptionColumnName, value.GetOption);
			AddParameter(cmd, CustomGetVersionColumnName, value.CustomGetVersion);
			AddParameter(cmd, DropLocationColumnName, value.DropLocation);
			AddParameter(cmd, RequestedForColumnName, value.RequestedFor);
			AddParameter(cmd, RequestedByColumnName, value.RequestedBy);
			AddParameter(cmd, CommandLineColumnName, value.CommandLine);
			AddParameter(cmd, BuildIdColumnName, value.BuildId);
			// IDENTITY_INSERT is switched on so the explicit QueueId in the value is stored
			// instead of one the server generates. It is switched off again after the insert.
			var identityInsertCommand = _db.CreateCommand("SET IDENTITY_INSERT [tbl_BuildQueue] ON"); identityInsertCommand.ExecuteNonQuery();
			cmd.ExecuteNonQuery();
			identityInsertCommand = _db.CreateCommand("SET IDENTITY_INSERT [tbl_BuildQueue] OFF"); identityInsertCommand.ExecuteNonQuery();
		}
		
		#endregion

		#region Update methods

		public virtual bool Update(tbl_BuildQueueRow value) {
			// The five key columns appear only in the WHERE clause. Update therefore cannot change
			// QueueId, AgentId, QueueTime, Priority or Status; it rewrites only the other eight
			// columns of the row that matches them.
			string strSql = "UPDATE [dbo].[tbl_BuildQueue] SET [DefinitionId]=" + _db.CreateSqlParameterName(DefinitionIdColumnName) + ", [GetOption]=" + _db.CreateSqlParameterName(GetOptionColumnName) + ", [CustomGetVersion]=" + _db.CreateSqlParameterName(CustomGetVersionColumnName) + ", [DropLocation]=" + _db.CreateSqlParameterName(DropLocationColumnName) + ", [RequestedFor]=" + _db.CreateSqlParameterName(RequestedForColumnName) + ", [RequestedBy]=" + _db.CreateSqlParameterName(RequestedByColumnName) + ", [CommandLine]=" + _db.CreateSqlParameterName(CommandLineColumnName) + ", [BuildId]=" + _db.CreateSqlParameterName(BuildIdColumnName) + " WHERE [QueueId]=" + _db.CreateSqlParameterName(QueueIdColumnName) + " AND [AgentId]=" + _db.CreateSqlParameterName(AgentIdColumnName) + " AND [QueueTime]=" + _db.CreateSqlParameterName(QueueTimeColumnName) + " AND [Priority]=" + _db.CreateSqlParameterName(PriorityColumnName) + " AND [Status]=" + _db.CreateSqlParameterName(StatusColumnName);
			IDbCommand cmd = _db.CreateCommand(strSql);
			AddParameter(cmd, DefinitionIdColumnName, value.DefinitionId);
			AddParameter(cmd, GetOptionColumnName, value.GetOption);
			AddParameter(cmd, CustomGetVersionColumnName, value.CustomGetVersion);
			AddParameter(cmd, DropLocationColumnName, value.DropLocation);
			AddParameter(cmd, RequestedForColumnName, value.RequestedFor);
			AddParameter(cmd, RequestedByColumnName, value.RequestedBy);
			AddParameter(cmd, CommandLineColumnName, value.CommandLine);
			AddParameter(cmd, BuildIdColumnName, value.BuildId);
			AddParameter(cmd, QueueIdColumnName, value.QueueId);
			AddParameter(cmd, AgentIdColumnName, value.AgentId);
			AddParameter(cmd, QueueTimeColumnName, value.QueueTime);
			AddParameter(cmd, PriorityColumnName, value.Priority);
			AddParameter(cmd, StatusColumnName, value.Status);
			// Returns true when at least one row matched the key, and false when nothing was
			// updated.
			return (0 != cmd.ExecuteNonQuery());
		}
		public void Update(DataTable table) {
			Update(table, true);
		}
		public virtual void Update(DataTable table, bool acceptChanges) {
			DataRowCollection rows = table.Rows;
			// Walks backwards because accepting a deleted row removes it from Rows. Going
			// backwards keeps the indexes of rows not yet visited valid.
			for (int i = rows.Count - 1; i >= 0; i--) {
				DataRow row = rows[i];
				switch (row.RowState) {
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A deleted row's current values cannot be read. RejectChanges brings the
						// key values back so the delete can use them.
						row.RejectChanges();
						try {
							DeleteByPrimaryKey((int)row[QueueIdColumnName], (int)row[AgentIdColumnName], (DateTime)row[QueueTimeColumnName], (int)row[PriorityColumnName], (int)row[StatusColumnName]);
						} finally	{
							// Marks the row deleted again even if the database delete throws, so
							// the table keeps the state the caller gave it.
							row.Delete();
						}
						// Accepting a deleted row removes it from the table.
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
				}
			}
		}
		
		#endregion

		#region Save methods
			
		public bool Delete(tbl_BuildQueueRow value) {
			return DeleteByPrimaryKey(value.QueueId, value.AgentId, value.QueueTime, value.Priority, value.Status);
		}
		
		
		#endregion
		
		#region Private/protected methods
		
		public virtual bool DeleteByPrimaryKey(int QueueId, int AgentId, DateTime QueueTime, int Priority, int Status) {
			string strSql = "[QueueId]=" + _db.CreateSqlParameterName(QueueIdColumnName) + " AND [AgentId]=" + _db.CreateSqlParameterName(AgentIdColumnName) + " AND [QueueTime]=" + _db.CreateSqlParameterName(QueueTimeColumnName) + " AND [Priority]=" + _db.CreateSqlParameterName(PriorityColumnName) + " AND [Status]=" + _db.CreateSqlParameterName(StatusColumnName);
			IDbCommand cmd = CreateDeleteCommand(strSql);
			AddParameter(cmd, QueueIdColumnName, QueueId);
			AddParameter(cmd, AgentIdColumnName, AgentId);
			AddParameter(cmd, QueueTimeColumnName, QueueTime);
			AddParameter(cmd, PriorityColumnName, Priority);
			AddParameter(cmd, StatusColumnName, Status);
			// True when one or more rows were removed; false when the key matched nothing.
			return (0 < cmd.ExecuteNonQuery());
		}
		
		#endregion

		#region DeleteByX methods
		
		/// <summary>
		/// Returns the number of rows removed. This may be several, because only QueueId is
		/// matched.
		/// </summary>
		public int DeleteByQueueId(int QueueId) {
			return CreateDeleteByQueueIdCommand(QueueId).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteByQueueIdCommand(int QueueId) {
			string strSql = "";
			strSql += "[QueueId]=" + _db.CreateSqlParameterName(QueueIdColumnName);
			IDbCommand cmd = CreateDeleteCommand(strSql);
			AddParameter(cmd, QueueIdColumnName, QueueId);
			return cmd;
		}

		#endregion

		#region Delete methods

		/// <summary>
		/// Null or empty text produces no WHERE clause and removes every row in the table.
		/// </summary>
		public int Delete(String whereSql) {
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		
		protected virtual IDbCommand CreateDeleteCommand(String whereSql) {
			string strSql = "DELETE FROM [dbo].[tbl_BuildQueue]";
			if (null != whereSql && 0 < whereSql.Length) 
				strSql += " WHERE " + whereSql;
			return _db.CreateCommand(strSql);
		}

		#endregion

		public int DeleteAll()
		{
			// The empty filter leaves out the WHERE clause, so this removes all rows and returns
			// how many there were.
			return Delete("");
		}

		#region MapRecords and MapRow methods

		/// <summary>
		/// Returns an array of all records read from the results of executing the command.
		/// </summary>
		/// <param name="command">The command to execute.</param>
		/// <returns>An array of row structures loaded from the IDataReader.</returns>
		protected tbl_BuildQueueRow[] MapRecords(IDbCommand command) {
			using (IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecords(reader);
			}
		}
		
		/// <summary>
		/// Returns an array of all records from an IDataReader. It assumes the reader is ready for reading 
		/// (position -1) with the next Read() operation yielding the first record.
		/// </summary>
		/// <param name="reader">The reader from which to read records.</param>
		protected tbl_BuildQueueRow[] MapRecords(IDataReader reader) {
			// The -1 count means no total is wanted. With length int.MaxValue every row is read
			// anyway, and the count comes back as -1.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Returns an array of records from an IDataReader, starting an startIndex and 
		/// retrieving length records. It assumes the reader is ready for reading 
		/// (position -1) with the next Read() operation yielding the first record.
		/// </summary>
		/// <param name="reader">The reader from which to read records.</param>
		/// <param name="startIndex">The record from which to start retrieving.</param>
		/// <param name="length">The maximum number of records to retrieve. If fewer records exist then this number, all will be fetched. To accomplish paging, you should only specify the length when you really need paged data--it is a less efficient mechanism than simply getting all the records at once (if they are not all going to be bound to a DataGrid or some such).</param>
		protected virtual tbl_BuildQueueRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			// Negative bounds are rejected before the reader is touched, so nothing has been read
			// when these throw.
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			// Ordinals are looked up once by name, so the column order in the result does not
			// matter here. A missing column throws at this point.
			int QueueIdIndex = reader.GetOrdinal(QueueIdColumnName);
			int AgentIdIndex = reader.GetOrdinal(AgentIdColumnName);
			int DefinitionIdIndex = reader.GetOrdinal(DefinitionIdColumnName);
			int QueueTimeIndex = reader.GetOrdinal(QueueTimeColumnName);
			int PriorityIndex = reader.GetOrdinal(PriorityColumnName);
			int StatusIndex = reader.GetOrdinal(StatusColumnName);
			int GetOptionIndex = reader.GetOrdinal(GetOptionColumnName);
			int CustomGetVersionIndex = reader.GetOrdinal(CustomGetVersionColumnName);
			int DropLocationIndex = reader.GetOrdinal(DropLocationColumnName);
			int RequestedForIndex = reader.GetOrdinal(RequestedForColumnName);
			int RequestedByIndex = reader.GetOrdinal(RequestedByColumnName);
			int CommandLineIndex = reader.GetOrdinal(CommandLineColumnName);
			int BuildIdIndex = reader.GetOrdinal(BuildIdColumnName);
			
			ArrayList recordList = new ArrayList();
			// recordIndex starts at -startIndex, so the first startIndex rows are read and
			// skipped. For example, with startIndex 10 and length 5, rows 11 to 15 of the result
			// give recordIndex 1 to 5 and are kept.
			int recordIndex = -startIndex;

			while (reader.Read()) {
				recordIndex++;
				if (0 < recordIndex && recordIndex <= length) {
					tbl_BuildQueueRow record = new tbl_BuildQueueRow();
					recordList.Add(record);

					// QueueId
					if (!reader.IsDBNull(QueueIdIndex))
						record.QueueId = Convert.ToInt32(reader.GetValue(QueueIdIndex));
					// AgentId
					if (!reader.IsDBNull(AgentIdIndex))
						record.AgentId = Convert.ToInt32(reader.GetValue(AgentIdIndex));
					// DefinitionId
					if (!reader.IsDBNull(DefinitionIdIndex))
						record.DefinitionId = Convert.ToInt32(reader.GetValue(DefinitionIdIndex));
					// QueueTime
					if (!reader.IsDBNull(QueueTimeIndex))
						record.QueueTime = Convert.ToDateTime(reader.GetValue(QueueTimeIndex));
					// Priority
					if (!reader.IsDBNull(PriorityIndex))
						record.Priority = Convert.ToInt32(reader.GetValue(PriorityIndex));
					// Status
					if (!reader.IsDBNull(StatusIndex))
						record.Status = Convert.ToInt32(reader.GetValue(StatusIndex));
					// GetOption
					if (!reader.IsDBNull(GetOptionIndex))
						record.GetOption = Convert.ToInt32(reader.GetValue(GetOptionIndex));
					// CustomGetVersion
					if (!reader.IsDBNull(CustomGetVersionIndex))
						record.CustomGetVersion = Convert.ToString(reader.GetValue(CustomGetVersionIndex));
					// DropLocation
					if (!reader.IsDBNull(DropLocationIndex))
						record.DropLocation = Convert.ToString(reader.GetValue(DropLocationIndex));
					// RequestedFor
					if (!reader.IsDBNull(RequestedForIndex))
						record.RequestedFor = Convert.ToString(reader.GetValue(RequestedForIndex));
					// RequestedBy
					if (!reader.IsDBNull(RequestedByIndex))
						record.RequestedBy = Convert.ToString(reader.GetValue(RequestedByIndex));
					// CommandLine
					if (!reader.IsDBNull(CommandLineIndex))
						record.CommandLine = Convert.ToString(reader.GetValue(CommandLineIndex));
					// BuildId
					if (!reader.IsDBNull(BuildIdIndex))
						record.BuildId = Convert.ToInt32(reader.GetValue(BuildIdIndex));


					// Stops early only when the caller did not ask for a total. With
					// totalRecordCount 0, the rest of the rows are read just to count them.
					if (recordIndex == length && 0 != totalRecordCount) break;
				}
			}
			
			// The total is filled in only when the caller passed 0; otherwise it comes back as -1.
			// For example, with 23 rows and startIndex 10, recordIndex ends at 13, and 13 + 10 =
			// 23.
			totalRecordCount = (0 == totalRecordCount ? recordIndex + startIndex : -1);
			
			return (tbl_BuildQueueRow[])recordList.ToArray(typeof(tbl_BuildQueueRow));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command) {
			using (IDataReader reader = _db.ExecuteReader(command)) {
				return this.MapRecordsToDataTable(reader);
			}
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader) {
			// Passing 0 here means a total is counted. The result is discarded, so only the table
			// is used.
			int totalRecordCount = 0;
			return this.MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int recordIndex = -startIndex;
			DataTable table = CreateDataTable();
			// Loading inside BeginLoadData and EndLoadData turns off notifications and constraint
			// checks until the load ends. A non-null column that receives a null throws at
			// EndLoadData.
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read()) {
				recordIndex++;
				if (0 < recordIndex && recordIndex <= length) {
					// Values are copied by position, not by name. This relies on the reader's
					// column order matching the order of the columns in CreateDataTable.
					reader.GetValues(values);
					// Passing true accepts each row as it loads, so the rows come back Unchanged
					// and a later Update(DataTable) writes nothing for them.
					table.LoadDataRow(values, true);
					if (recordIndex == length && 0 != totalRecordCount) break;
				}
			}
			table.EndLoadData();
			// The same count rule as MapRecords: the total is filled in only when 0 was passed,
			// otherwise it is -1.
			totalRecordCount = (0 == totalRecordCount ? recordIndex + startIndex : -1);
			return table;
		}
		
		/// <summary>
		/// Each value is cast directly. A column holding another type throws InvalidCastException
		/// instead of being converted, and a null column leaves the field at its default.
		/// </summary>
		protected virtual tbl_BuildQueueRow MapRow(DataRow row) {
			tbl_BuildQueueRow mappedObject = new tbl_BuildQueueRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			
			// QueueId
			dataColumn = dataTable.Columns[QueueIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.QueueId = (int)row[dataColumn];
			// AgentId
			dataColumn = dataTable.Columns[AgentIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.AgentId = (int)row[dataColumn];
			// DefinitionId
			dataColumn = dataTable.Columns[DefinitionIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.DefinitionId = (int)row[dataColumn];
			// QueueTime
			dataColumn = dataTable.Columns[QueueTimeColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.QueueTime = (DateTime)row[dataColumn];
			// Priority
			dataColumn = dataTable.Columns[PriorityColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Priority = (int)row[dataColumn];
			// Status
			dataColumn = dataTable.Columns[StatusColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Status = (int)row[dataColumn];
			// GetOption
			dataColumn = dataTable.Columns[GetOptionColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.GetOption = (int)row[dataColumn];
			// CustomGetVersion
			dataColumn = dataTable.Columns[CustomGetVersionColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.CustomGetVersion = (string)row[dataColumn];
			// DropLocation
			dataColumn = dataTable.Columns[DropLocationColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.DropLocation = (string)row[dataColumn];
			// RequestedFor
			dataColumn = dataTable.Columns[RequestedForColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.RequestedFor = (string)row[dataColumn];
			// RequestedBy
			dataColumn = dataTable.Columns[RequestedByColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.RequestedBy = (string)row[dataColumn];
			// CommandLine
			dataColumn = dataTable.Columns[CommandLineColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.CommandLine = (string)row[dataColumn];
			// BuildId
			dataColumn = dataTable.Columns[BuildIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.BuildId = (int)row[dataColumn];

			return mappedObject;
		}
		#endregion
	
		#region CreateDataTable methods
		
		/// <summary>
		/// Every column is non-nullable. A table built here rejects nulls on load, on add, or when
		/// a row is edited.
		/// </summary>
		protected virtual DataTable CreateDataTable() {
			DataTable t = new DataTable();
			t.TableName = "tbl_BuildQueue";
			
			DataColumn dataColumn;
			
			dataColumn = t.Columns.Add(QueueIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = t.Columns.Add(AgentIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = t.Columns.Add(DefinitionIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = t.Columns.Add(QueueTimeColumnName, typeof(DateTime));
			dataColumn.AllowDBNull = false;
			
			dataColumn = t.Columns.Add(PriorityColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = t.Columns.Add(StatusColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = t.Columns.Add(GetOptionColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = t.Columns.Add(CustomGetVersionColumnName, typeof(string));
			dataColumn.AllowDBNull = false;
			
			dataColumn = t.Columns.Add(DropLocationColumnName, typeof(string));
			dataColumn.AllowDBNull = false;
			
			dataColumn = t.Columns.Add(RequestedForColumnName, typeof(string));
			dataColumn.AllowDBNull = false;
			
			dataColumn = t.Columns.Add(RequestedByColumnName, typeof(string));
			dataColumn.AllowDBNull = false;
			
			dataColumn = t.Columns.Add(CommandLineColumnName, typeof(string));
			dataColumn.AllowDBNull = false;
			
			dataColumn = t.Columns.Add(BuildIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			return t;
		}
		
		#endregion

		#region AddParameter methods
		
		/// <summary>
		/// Only the thirteen column names are accepted, and each is given its column's DbType. Any
		/// other name throws, so custom parameters cannot be added through this method.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
			IDbDataParameter param;
			switch (paramName)	{
				case QueueIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case AgentIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case DefinitionIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case QueueTimeColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case PriorityColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case StatusColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case GetOptionColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case CustomGetVersionColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case DropLocationColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case RequestedForColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case RequestedByColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case CommandLineColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case BuildIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}
		#endregion
	}
}
