/*
 * Data access for the [dbo].[StoredQueries] table. It builds SELECT, INSERT, UPDATE and DELETE
 * commands through the TfsWorkItemTracking wrapper held in _db, runs them, and maps the results
 * either into StoredQueriesRow objects or into a DataTable whose schema CreateDataTable defines.
 * Most reads go through CreateGetCommand and then a MapRecords or MapRecordsToDataTable overload,
 * which pages by start index and length and can count the total rows. Writes bind every value
 * through AddParameter, which picks the DbType from the parameter name. Update(DataTable) replays
 * a table's pending changes as insert, update and delete calls. One GetAsDataTable overload skips
 * _db and queries a named server directly through SqlClient.
 */
namespace PelteMex.Data.WorkItemDB {
	using System;
	using System.Data;
	using System.Data.SqlTypes;
	using System.Collections;

	/// <summary>
	/// Abstract, so callers work through a subclass such as StoredQueriesCollection; most
	/// operations are virtual so a subclass can replace how commands are built or rows are mapped.
	/// </summary>
	public abstract class StoredQueriesCollection_Base {
		/// <summary>
		/// Column names as they appear in the SQL table; reader ordinals, parameter names and
		/// DataTable columns are found by these strings, except that AddParameter and the DataTable
		/// spell the two flag columns FPublic and FDeleted.
		/// </summary>
		public const string IDColumnName = "ID";
		public const string ProjectIDColumnName = "ProjectID";
		public const string QueryNameColumnName = "QueryName";
		public const string FPublicColumnName = "fPublic";
		public const string OwnerColumnName = "Owner";
		public const string QueryTextColumnName = "QueryText";
		public const string DescriptionColumnName = "Description";
		public const string CreateTimeColumnName = "CreateTime";
		public const string LastWriteTimeColumnName = "LastWriteTime";
		public const string PhysicalCachestampColumnName = "PhysicalCachestamp";
		public const string CachestampColumnName = "Cachestamp";
		public const string FDeletedColumnName = "fDeleted";

		/// <summary>
		/// Wrapper that creates and runs every command except in the GetAsDataTable overload that
		/// takes a server name.
		/// </summary>
		private TfsWorkItemTracking _db;
		/// <summary>
		/// Format string with {0} for the server and {1} for the database; only
		/// GetAsDataTable(whereSql, orderBySql, Server) uses it.
		/// </summary>
		private string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security = SSPI";

		public StoredQueriesCollection_Base(TfsWorkItemTracking db) { 
			_db = db; 
		}

		/// <summary>
		/// Lets subclasses reach the wrapper so their overrides can build and run their own
		/// commands.
		/// </summary>
		protected TfsWorkItemTracking Database { 
			get { return _db; }
		}

		public virtual StoredQueriesRow[] GetAll() {
			return MapRecords(CreateGetAllCommand());
		}

		public virtual DataTable GetAllAsDataTable() {
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// Create a command for getting all StoredQueries records.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand() {
			// Null where and order-by text make CreateGetCommand emit a bare SELECT over every
			// row.
			return this.CreateGetCommand((string) null, (string) null);
		}

		/// <summary>
		/// Returns the first row matching whereSql, or null when nothing matches; no ORDER BY is
		/// given, so the database decides which matching row comes first.
		/// </summary>
		public StoredQueriesRow GetRow(string whereSql) {
			// A non-zero count tells MapRecords to stop after the single requested row instead of
			// reading the rest of the result.
			int totalRecordCount = -1;
			StoredQueriesRow[] rows = GetAsArray(whereSql, (string) null, 0, 1, ref totalRecordCount);
		
			if (0 == rows.Length)
				return null;

			return rows[0];
		}

		public StoredQueriesRow[] GetAsArray(string whereSql, string orderBySql) { 
			// -1 means no total count is wanted; start 0 with length int.MaxValue takes every row.
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// The reader is disposed when mapping returns, including when the page ends before the
		/// result does.
		/// </summary>
		public virtual StoredQueriesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) { 
			using (IDataReader reader = _db.ExecuteReader(this.CreateGetCommand(whereSql, orderBySql))) {
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		public DataTable GetAsDataTable(string whereSql, string orderBySql) { 
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Runs the query through _db and loads the requested page into a table built by
		/// CreateDataTable.
		/// </summary>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) { 
			using (IDataReader reader = _db.ExecuteReader(this.CreateGetCommand(whereSql, orderBySql))) {
				return this.MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Create a command for fetching StoredQueries records using the specified where clause, returning the results in the specified order.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
			// whereSql and orderBySql are appended as SQL text, and a null or empty value leaves
			// its clause out; for example ("[ProjectID]=5", "QueryName") yields SELECT * FROM
			// [dbo].[StoredQueries] WHERE [ProjectID]=5 ORDER BY QueryName.
			string sql = "SELECT * FROM [dbo].[StoredQueries]";
			if (whereSql != null && 0 < whereSql.Length)
				sql += " WHERE " + whereSql;
			if (orderBySql != null && 0 < orderBySql.Length)
				sql += " ORDER BY " + orderBySql;

			return _db.CreateCommand(sql);
		}

		public virtual StoredQueriesRow GetByPrimaryKey(Guid id) {
			// The WHERE text holds only the placeholder from CreateSqlParameterName; the Guid
			// itself is bound as a parameter named by IDColumnName.
			string sql = "[ID]=" + _db.CreateSqlParameterName(StoredQueriesCollection_Base.IDColumnName);
			IDbCommand cmd = CreateGetCommand(sql, (string) null);
			AddParameter(cmd, StoredQueriesCollection_Base.IDColumnName, id);

			// At most one row is expected for a key; an empty result yields null.
			StoredQueriesRow[] rows = MapRecords(cmd);
			if (0 == rows.Length)
				return null;
			else
				return rows[0];
		}

		public virtual StoredQueriesRow[] GetByProjectID(int projectID) {
			return MapRecords(CreateGetByProjectIDCommand(projectID));
		}

		public virtual DataTable GetByProjectIDAsDataTable(int projectID) {
			return MapRecordsToDataTable(CreateGetByProjectIDCommand(projectID));
		}

		/// <summary>
		/// Create a command for fetching StoredQueries records using the ProjectID index.
		/// </summary>
		protected virtual IDbCommand CreateGetByProjectIDCommand(int projectID) {
			// WHERE text for CreateGetCommand with the ProjectID bound as a parameter; no ORDER BY
			// is added.
			string sql = "";
			sql += "[ProjectID]=" + _db.CreateSqlParameterName(StoredQueriesCollection_Base.ProjectIDColumnName);

			IDbCommand cmd = CreateGetCommand(sql, (string) null);
			AddParameter(cmd, StoredQueriesCollection_Base.ProjectIDColumnName, projectID);
			return cmd;
		}

		public virtual void Insert(StoredQueriesRow value) {
			// Guard that skips the insert when a row with the same ProjectID and ID already
			// exists; in that case the statement changes nothing and raises no error.
			string sInsertIfNonExistSyntax = "if not exists (select * from storedqueries where projectid =" + _db.CreateSqlParameterName(StoredQueriesCollection_Base.ProjectIDColumnName) + " AND ID= " + _db.CreateSqlParameterName(StoredQueriesCollection_Base.IDColumnName) + ")";
			// The column list leaves out PhysicalCachestamp and Cachestamp, so Insert never writes
			// them; the flag placeholders are named FPublic and FDeleted because those are the
			// only spellings AddParameter accepts for them.
			string sql = sInsertIfNonExistSyntax + " INSERT INTO [dbo].[StoredQueries] (" + "[ID], [ProjectID], [QueryName], [fPublic], [Owner], [QueryText], [Description], [CreateTime], [LastWriteTime], [fDeleted]"
				 + ") VALUES (" + _db.CreateSqlParameterName(StoredQueriesCollection_Base.IDColumnName) + ", " + _db.CreateSqlParameterName(StoredQueriesCollection_Base.ProjectIDColumnName) + ", " + _db.CreateSqlParameterName(StoredQueriesCollection_Base.QueryNameColumnName) + ", " + _db.CreateSqlParameterName("FPublic") + ", " + _db.CreateSqlParameterName(StoredQueriesCollection_Base.OwnerColumnName) + ", " + _db.CreateSqlParameterName(StoredQueriesCollection_Base.QueryTextColumnName) + ", " + _db.CreateSqlParameterName(StoredQueriesCollection_Base.DescriptionColumnName) + ", " + _db.CreateSqlParameterName(StoredQueriesCollection_Base.CreateTimeColumnName) + ", " + _db.CreateSqlParameterName(StoredQueriesCollection_Base.LastWriteTimeColumnName) + ", " + _db.CreateSqlParameterName("FDeleted") + ")";

			IDbCommand insertCommand = _db.CreateCommand(sql);
			// Each name bound here must match a placeholder in sql and a case in AddParameter,
			// which throws ArgumentException for any other name.
			AddParameter(insertCommand, StoredQueriesCollection_Base.IDColumnName, value.ID);
			AddParameter(insertCommand, StoredQueriesCollection_Base.ProjectIDColumnName, value.ProjectID);
			AddParameter(insertCommand, StoredQueriesCollection_Base.QueryNameColumnName, value.QueryName);
			AddParameter(insertCommand, "FPublic", value.FPublic);
			AddParameter(insertCommand, StoredQueriesCollection_Base.OwnerColumnName, value.Owner);
			AddParameter(insertCommand, StoredQueriesCollection_Base.QueryTextColumnName, value.QueryText);
			AddParameter(insertCommand, StoredQueriesCollection_Base.DescriptionColumnName, value.Description);
			AddParameter(insertCommand, StoredQueriesCollection_Base.CreateTimeColumnName, value.CreateTime);
			AddParameter(insertCommand, StoredQueriesCollection_Base.LastWriteTimeColumnName, value.LastWriteTime);
			AddParameter(insertCommand, "FDeleted", value.FDeleted);
			// The affected-row count is discarded, so a call that the guard skipped returns
			// exactly like one that inserted.
			insertCommand.ExecuteNonQuery();
		}

		public virtual bool Update(StoredQueriesRow value) {
			// Rewrites every writable column of the row whose ID matches; ID appears only in the
			// WHERE clause, so the key never changes, and the two cachestamp columns are left as
			// they are.
			string sql = "UPDATE [dbo].[StoredQueries] SET [ProjectID]=" + _db.CreateSqlParameterName(StoredQueriesCollection_Base.ProjectIDColumnName) + ", [QueryName]=" + _db.CreateSqlParameterName(StoredQueriesCollection_Base.QueryNameColumnName) + ", [fPublic]=" + _db.CreateSqlParameterName("FPublic") + ", [Owner]=" + _db.CreateSqlParameterName(StoredQueriesCollection_Base.OwnerColumnName) + ", [QueryText]=" + _db.CreateSqlParameterName(StoredQueriesCollection_Base.QueryTextColumnName) + ", [Description]=" + _db.CreateSqlParameterName(StoredQueriesCollection_Base.DescriptionColumnName) + ", [CreateTime]=" + _db.CreateSqlParameterName(StoredQueriesCollection_Base.CreateTimeColumnName) + ", [LastWriteTime]=" + _db.CreateSqlParameterName(StoredQueriesCollection_Base.LastWriteTimeColumnName) + ", [fDeleted]=" + _db.CreateSqlParameterName("FDeleted") + " WHERE [ID]=" + _db.CreateSqlParameterName(StoredQueriesCollection_Base.IDColumnName);
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, StoredQueriesCollection_Base.ProjectIDColumnName, value.ProjectID);
			AddParameter(cmd, StoredQueriesCollection_Base.QueryNameColumnName, value.QueryName);
			AddParameter(cmd, "FPublic", value.FPublic);
			AddParameter(cmd, StoredQueriesCollection_Base.OwnerColumnName, value.Owner);
			AddParameter(cmd, StoredQueriesCollection_Base.QueryTextColumnName, value.QueryText);
			AddParameter(cmd, StoredQueriesCollection_Base.DescriptionColumnName, value.Description);
			AddParameter(cmd, StoredQueriesCollection_Base.CreateTimeColumnName, value.CreateTime);
			AddParameter(cmd, StoredQueriesCollection_Base.LastWriteTimeColumnName, value.LastWriteTime);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, StoredQueriesCollection_Base.IDColumnName, value.ID);

			// True when at least one row had the ID, false when none did.
			return 0 != cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Passes acceptChanges true, so every row that is processed is committed in the DataTable.
		/// </summary>
		public void Update(DataTable table) {
			Update(table, true);
		}

		public virtual void Update(DataTable table, bool acceptChanges) {
			DataRowCollection rows = table.Rows;
			// Walks from the last row to the first because AcceptChanges on a deleted row removes
			// it from the collection, and counting down keeps the remaining indexes valid; rows in
			// other states are left alone.
			for (int i = rows.Count-1; 0 <= i; i--) {
				DataRow row = rows[i];
				switch (row.RowState) { 
					case DataRowState.Added:
						// MapRow turns the row's current values into a StoredQueriesRow; once
						// accepted, the row becomes Unchanged.
						Insert(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;

					case DataRowState.Deleted:
						// A deleted row's values cannot be read, so RejectChanges brings the row
						// back to read its original ID; the finally block deletes it again whether
						// or not the database delete succeeds, so after an exception the table
						// still shows the pending delete.
						row.RejectChanges();
						try {
							this.DeleteByPrimaryKey((Guid) row[StoredQueriesCollection_Base.IDColumnName]);
						}
						finally {
							row.Delete();
						}
						// Accepting a Deleted row removes it from table.Rows.
						if (acceptChanges)
							row.AcceptChanges();
						break;

					case DataRowState.Modified:
						// Writes the current values back by ID; the row is accepted whether or not
						// any database row matched that ID.
						this.Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}

		public bool Delete(StoredQueriesRow value) {
			// Only value.ID is used; the other fields of value play no part in the delete.
			return this.DeleteByPrimaryKey(value.ID);
		}

		public virtual bool DeleteByPrimaryKey(Guid id) {
			string sql = "[ID]=" + _db.CreateSqlParameterName(StoredQueriesCollection_Base.IDColumnName);
			IDbCommand cmd = CreateDeleteCommand(sql);
			AddParameter(cmd, StoredQueriesCollection_Base.IDColumnName, id);
			// True when at least one row was removed.
			return 0 < cmd.ExecuteNonQuery();
		}

		public int DeleteByProjectID(int projectID) {
			// Returns how many rows for the project were removed, which may be zero.
			return this.CreateDeleteByProjectIDCommand(projectID).ExecuteNonQuery();
		}

		/// <summary>
		/// Create a command for deleting StoredQueries records using the ProjectID index.
		/// </summary>
		protected virtual IDbCommand CreateDeleteByProjectIDCommand(int projectID) {
			string sql = "";
			sql += "[ProjectID]=" + _db.CreateSqlParameterName(StoredQueriesCollection_Base.ProjectIDColumnName);

			IDbCommand cmd = CreateDeleteCommand(sql);
			AddParameter(cmd, StoredQueriesCollection_Base.ProjectIDColumnName, projectID);
			return cmd;
		}

		public int Delete(string whereSql) {
			// whereSql is appended as SQL text; with null or empty text every row in the table is
			// deleted and counted.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// Create a DELETE command using the specified SQL for the WHERE clause.
		/// </summary>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
			string sql = "DELETE FROM [dbo].[StoredQueries]";
			if (whereSql != null && 0 < whereSql.Length)
				sql += " WHERE " + whereSql;
			return _db.CreateCommand(sql);
		}

		public int DeleteAll() {
			// Empty text makes CreateDeleteCommand leave out the WHERE clause, so every row is
			// deleted.
			return Delete("");
		}

		//-------------------- Fill Methods ----------------------

		protected StoredQueriesRow[] MapRecords(IDbCommand command) {
			// The reader is disposed once all rows are mapped.
			using (IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecords(reader);
			}
		}

		protected StoredQueriesRow[] MapRecords(IDataReader reader) {
			// With length int.MaxValue every row is mapped; -1 skips the count and comes back as
			// -1.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Reads a subset of data from an <c>IDataReader</c> and returns it as an array of <c>StoredQueriesRow</c> objects.
		/// </summary>
		protected virtual StoredQueriesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			// Rows are numbered currentIndex = position − startIndex, and only rows with 1 ≤
			// currentIndex ≤ length are mapped. When totalRecordCount arrives as 0, the reader
			// runs to the end and totalRecordCount returns the number of rows read; any other
			// value stops after the last wanted row and returns -1. Example: startIndex 10, length
			// 5, 23 rows, count 0: currentIndex runs from −9 to 13, rows 11 to 15 are mapped, and
			// 13 + 10 = 23 is returned.
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException ("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException ("length", length, "Length cannot be less than zero.");

			// Ordinals are looked up once before the loop; GetOrdinal throws if the result lacks
			// any of the twelve columns, so the SELECT must return all of them.
			int idColumn = reader.GetOrdinal(StoredQueriesCollection_Base.IDColumnName);
			int projectIDColumn = reader.GetOrdinal(StoredQueriesCollection_Base.ProjectIDColumnName);
			int queryNameColumn = reader.GetOrdinal(StoredQueriesCollection_Base.QueryNameColumnName);
			int fPublicColumn = reader.GetOrdinal(StoredQueriesCollection_Base.FPublicColumnName);
			int ownerColumn = reader.GetOrdinal(StoredQueriesCollection_Base.OwnerColumnName);
			int queryTextColumn = reader.GetOrdinal(StoredQueriesCollection_Base.QueryTextColumnName);
			int descriptionColumn = reader.GetOrdinal(StoredQueriesCollection_Base.DescriptionColumnName);
			int createTimeColumn = reader.GetOrdinal(StoredQueriesCollection_Base.CreateTimeColumnName);
			int lastWriteTimeColumn = reader.GetOrdinal(StoredQueriesCollection_Base.LastWriteTimeColumnName);
			int physicalCachestampColumn = reader.GetOrdinal(StoredQueriesCollection_Base.PhysicalCachestampColumnName);
			int cachestampColumn = reader.GetOrdinal(StoredQueriesCollection_Base.CachestampColumnName);
			int fDeletedColumn = reader.GetOrdinal(StoredQueriesCollection_Base.FDeletedColumnName);

			ArrayList results = new ArrayList();
			int currentIndex = -startIndex;
			while (reader.Read()) {
				currentIndex++;

				if (0 < currentIndex && currentIndex <= length) { 
					StoredQueriesRow record = new StoredQueriesRow();
					results.Add(record);

					// Only Owner and Cachestamp are checked for DBNull; the other columns are read
					// as non-null, which matches the AllowDBNull settings in CreateDataTable.
					record.ID = reader.GetGuid(idColumn);
					record.ProjectID = Convert.ToInt32(reader.GetValue(projectIDColumn));
					record.QueryName = Convert.ToString(reader.GetValue(queryNameColumn));
					record.FPublic = Convert.ToBoolean(reader.GetValue(fPublicColumn));
					if (!reader.IsDBNull(ownerColumn))
						record.Owner = Convert.ToString(reader.GetValue(ownerColumn));
					record.QueryText = Convert.ToString(reader.GetValue(queryTextColumn));
					record.Description = Convert.ToString(reader.GetValue(descriptionColumn));
					record.CreateTime = Convert.ToDateTime(reader.GetValue(createTimeColumn));
					record.LastWriteTime = Convert.ToDateTime(reader.GetValue(lastWriteTimeColumn));
					record.PhysicalCachestamp = (byte[]) reader.GetValue(physicalCachestampColumn);
					if (!reader.IsDBNull(cachestampColumn))
						record.Cachestamp = (byte[]) reader.GetValue(cachestampColumn);
					record.FDeleted = Convert.ToBoolean(reader.GetValue(fDeletedColumn));
					// Stops early only when no total count was requested; with totalRecordCount 0
					// the loop keeps reading so it can count the remaining rows.
					if (currentIndex == length && 0 != totalRecordCount)
						break;
				}
			}

			// if the requested index wasn't hit, indicate the number available
			totalRecordCount = (0 == totalRecordCount ? currentIndex+startIndex : -1);

			// An empty result gives a zero-length array, not null.
			return (StoredQueriesRow[]) results.ToArray(typeof(StoredQueriesRow));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command) {
			using (IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecordsToDataTable(reader);
			}
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader) {
			// Unlike MapRecords(IDataReader), this passes 0, so the whole result is read and
			// counted even though the count is then dropped.
			int totalRecordCount = 0;
			return MapRecordsToDataTable (reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Reads a subset of data from an <c>IDataReader</c> and returns it as a <c>DataTable</c>.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			// Same paging and counting rules as MapRecords, but values are placed by position, so
			// the SELECT's column order must match the column order built in CreateDataTable.
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException ("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException ("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;
			DataTable results = CreateDataTable();
			// BeginLoadData suspends notifications, index upkeep and constraint checks while rows
			// load; EndLoadData turns them back on and can throw if the loaded data breaks a
			// constraint.
			results.BeginLoadData();
			// One buffer, sized to the reader's column count, is refilled for each row.
			object[] values = new object[fieldCount];
			while (reader.Read()) {
				currentIndex++;

				if (0 < currentIndex && currentIndex <= length) { 
					reader.GetValues(values);
					// The true argument accepts each loaded row, so rows start Unchanged and
					// Update(DataTable) ignores them until they are edited.
					results.LoadDataRow(values, true);
					if (currentIndex == length && 0 != totalRecordCount)
						break;
				}
			}
			results.EndLoadData();

			// if the requested index wasn't hit, indicate the number available
			totalRecordCount = (0 == totalRecordCount ? currentIndex+startIndex : -1);
			return results;
		}

		/// <summary>
		/// Transforms a <c>DataRow</c> into a <c>StoredQueriesRow</c> object.
		/// </summary>
		protected virtual StoredQueriesRow MapRow(DataRow row) {
			// Only non-null columns are copied; a null column leaves that field as a new
			// StoredQueriesRow has it.
			StoredQueriesRow mappedObject = new StoredQueriesRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			// The casts expect the column types set in CreateDataTable (Guid, int, string, bool,
			// DateTime, byte[]); a table holding other types throws InvalidCastException.
			dataColumn = dataTable.Columns[StoredQueriesCollection_Base.IDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ID = (Guid) row[dataColumn];
			
			dataColumn = dataTable.Columns[StoredQueriesCollection_Base.ProjectIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ProjectID = (int) row[dataColumn];
			
			dataColumn = dataTable.Columns[StoredQueriesCollection_Base.QueryNameColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.QueryName = (string) row[dataColumn];
			
			// Found under FPublic, the name CreateDataTable gives this column.
			dataColumn = dataTable.Columns["FPublic"];
			if (!row.IsNull(dataColumn))
				mappedObject.FPublic = (bool) row[dataColumn];
			
			dataColumn = dataTable.Columns[StoredQueriesCollection_Base.OwnerColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Owner = (string) row[dataColumn];
			
			dataColumn = dataTable.Columns[StoredQueriesCollection_Base.QueryTextColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.QueryText = (string) row[dataColumn];
			
			dataColumn = dataTable.Columns[StoredQueriesCollection_Base.DescriptionColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Description = (string) row[dataColumn];
			
			dataColumn = dataTable.Columns[StoredQueriesCollection_Base.CreateTimeColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.CreateTime = (DateTime) row[dataColumn];
			
			dataColumn = dataTable.Columns[StoredQueriesCollection_Base.LastWriteTimeColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.LastWriteTime = (DateTime) row[dataColumn];
			
			dataColumn = dataTable.Columns[StoredQueriesCollection_Base.PhysicalCachestampColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.PhysicalCachestamp = (byte[]) row[dataColumn];
			
			dataColumn = dataTable.Columns[StoredQueriesCollection_Base.CachestampColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Cachestamp = (byte[]) row[dataColumn];
			
			dataColumn = dataTable.Columns["FDeleted"];
			if (!row.IsNull(dataColumn))
				mappedObject.FDeleted = (bool) row[dataColumn];
			
			return mappedObject;
		}

		//-------------------- Table Schema ----------------------

		protected virtual DataTable CreateDataTable() {
			// In-memory schema that MapRecordsToDataTable fills by position, so the column order
			// here must follow the database table's column order.
			DataTable results = new DataTable();
			results.TableName = "StoredQueries";
			DataColumn dataColumn;

			dataColumn = results.Columns.Add(StoredQueriesCollection_Base.IDColumnName, typeof(Guid));
			dataColumn.AllowDBNull = false;

			dataColumn = results.Columns.Add(StoredQueriesCollection_Base.ProjectIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;

			dataColumn = results.Columns.Add(StoredQueriesCollection_Base.QueryNameColumnName, typeof(string));
			// The DataTable enforces MaxLength and AllowDBNull when rows are loaded or edited.
			dataColumn.MaxLength = 255;
			dataColumn.AllowDBNull = false;

			// Named FPublic, with the database name kept in Caption; MapRow and AddParameter use
			// this spelling.
			dataColumn = results.Columns.Add("FPublic", typeof(bool));
			dataColumn.Caption = StoredQueriesCollection_Base.FPublicColumnName;
			dataColumn.AllowDBNull = false;

			dataColumn = results.Columns.Add(StoredQueriesCollection_Base.OwnerColumnName, typeof(string));
			dataColumn.MaxLength = 256;

			dataColumn = results.Columns.Add(StoredQueriesCollection_Base.QueryTextColumnName, typeof(string));
			dataColumn.MaxLength = 1073741823;
			dataColumn.AllowDBNull = false;

			dataColumn = results.Columns.Add(StoredQueriesCollection_Base.DescriptionColumnName, typeof(string));
			dataColumn.MaxLength = 255;
			dataColumn.AllowDBNull = false;

			dataColumn = results.Columns.Add(StoredQueriesCollection_Base.CreateTimeColumnName, typeof(DateTime));
			dataColumn.AllowDBNull = false;

			dataColumn = results.Columns.Add(StoredQueriesCollection_Base.LastWriteTimeColumnName, typeof(DateTime));
			dataColumn.AllowDBNull = false;

			dataColumn = results.Columns.Add(StoredQueriesCollection_Base.PhysicalCachestampColumnName, typeof(byte[]));
			dataColumn.AllowDBNull = false;
			// Read-only, so edits in the DataTable cannot change it; Insert and Update never send
			// it.
			dataColumn.ReadOnly = true;

			// Allows nulls, matching the DBNull check for Cachestamp in MapRecords.
			dataColumn = results.Columns.Add(StoredQueriesCollection_Base.CachestampColumnName, typeof(byte[]));

			dataColumn = results.Columns.Add("FDeleted", typeof(bool));
			dataColumn.Caption = StoredQueriesCollection_Base.FDeletedColumnName;
			dataColumn.AllowDBNull = false;

			return results;
		}

		//-------------------- Column Definitions ----------------------

		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
			IDbDataParameter result;
			// Chooses the DbType from the parameter name. The switch is case-sensitive, so the
			// flags must be passed as FPublic and FDeleted rather than the fPublic and fDeleted
			// constants, or the default case throws.
			switch (paramName) { 
				case IDColumnName:
					result = _db.AddParameter(cmd, paramName, DbType.Guid, value);
					break;

				case ProjectIDColumnName:
					result = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case QueryNameColumnName:
					result = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;

				case "FPublic":
					result = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;

				case OwnerColumnName:
					result = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;

				case QueryTextColumnName:
					result = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;

				case DescriptionColumnName:
					result = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;

				case CreateTimeColumnName:
					result = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;

				case LastWriteTimeColumnName:
					result = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;

				case PhysicalCachestampColumnName:
					result = _db.AddParameter(cmd, paramName, DbType.Binary, value);
					break;

				case CachestampColumnName:
					result = _db.AddParameter(cmd, paramName, DbType.Binary, value);
					break;

				case "FDeleted":
					result = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;

				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}

			return result;
		}

		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, string Server)
		{
			// Skips _db and opens a new SqlConnection with integrated security to the
			// TfsWorkItemTracking database on Server; the adapter infers the columns itself, so
			// the names, types and constraints from CreateDataTable do not apply to this table.
			DataTable results = new DataTable("StoredQueries");
			using (System.Data.SqlClient.SqlConnection MyCon = new System.Data.SqlClient.SqlConnection())
			{
			MyCon.ConnectionString = string.Format(DFLT_CONN_STR, Server, "TfsWorkItemTracking");
			MyCon.Open();
			string SQLCmd = "SELECT * FROM [dbo].[StoredQueries]";
			if (whereSql != null && 0 < whereSql.Length)
				SQLCmd += " WHERE " + whereSql;
			if (orderBySql != null && 0 < orderBySql.Length)
				SQLCmd += " ORDER BY " + orderBySql;
			using (System.Data.SqlClient.SqlDataAdapter MyDA = new System.Data.SqlClient.SqlDataAdapter(SQLCmd, MyCon))
			{
			// The connection is already open, so Fill leaves it open and the using block closes
			// it.
			MyDA.Fill(results);
			}
			}
			return results;
		}
	}
}
