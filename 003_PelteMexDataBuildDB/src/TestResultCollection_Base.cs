/*
 * Maps the [dbo].[TestResult] table to TestResultRow objects and to DataTables, building every SQL
 * statement as text plus named parameters through the TfsBuild instance kept in _db. Reads run
 * CreateGetCommand, then TfsBuild.ExecuteReader, then MapRecords or MapRecordsToDataTable, with
 * optional paging by startIndex and length. Writes go through Insert, Update and the Delete
 * methods. Update(DataTable) replays a DataTable's pending row changes against the database using
 * those same single-row methods. The column-name constants tie together SQL placeholders, reader
 * lookups, DataTable columns and the AddParameter type switch.
 */
using System;
using System.Data;

namespace PelteMex.Data.BuildDB {
	public abstract class TestResultCollection_Base {
		/// <summary>
		/// These constants serve as parameter names, reader lookup names, DataTable column names
		/// and AddParameter switch labels, while the bracketed names inside the SQL strings are
		/// written out separately, so a rename must change both.
		/// </summary>
		public const string RunIdColumnName = "RunId";
		public const string ExecIdColumnName = "ExecId";
		public const string TestIdColumnName = "TestId";
		public const string TestTypeColumnName = "TestType";
		public const string TestNameColumnName = "TestName";
		public const string TestOutcomeColumnName = "TestOutcome";
		public const string IsRunnableColumnName = "IsRunnable";
		public const string OwnerColumnName = "Owner";
		public const string CategoryFullNameColumnName = "CategoryFullName";
		public const string CategoryIdColumnName = "CategoryId";
		public const string StartTimeColumnName = "StartTime";
		public const string EndTimeColumnName = "EndTime";
		public const string SubTestCountColumnName = "SubTestCount";
		public const string SubTestPassColumnName = "SubTestPass";
		public const string WhUploadCompleteColumnName = "WhUploadComplete";
		/// <summary>
		/// Connection helper supplied by the owning TfsBuild; every command, parameter name,
		/// parameter and reader in this class is created through it.
		/// </summary>
		private TfsBuild _db;
		public TestResultCollection_Base(TfsBuild db) {
			_db = db;
		}
		protected TfsBuild Database {
			get { return _db; }
		}
		/// <summary>
		/// Loads every row with no filter, ordering or paging.
		/// </summary>
		public virtual TestResultRow[] GetAll() {
			return MapRecords(CreateGetAllCommand());
		}
		public virtual DataTable GetAllAsDataTable() {
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		/// <summary>
		/// Null where and order clauses make CreateGetCommand return a bare SELECT over the whole
		/// table.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand() {
			return CreateGetCommand(null, null);
		}
		/// <summary>
		/// Asks for one row (startIndex 0, length 1) with the -1 count sentinel, so mapping stops
		/// after the first match; returns null when nothing matches. whereSql goes in as SQL text
		/// with no parameters attached.
		/// </summary>
		public TestResultRow GetRow(string whereSql) {
			int totalRecordCount__ = -1;
			var rows__ = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount__);
			return (rows__.Length > 0) ? rows__[0] : null;
		}
		/// <summary>
		/// Unpaged form: length Int32.MaxValue covers any result, and the -1 sentinel skips
		/// counting.
		/// </summary>
		public TestResultRow[] GetAsArray(string whereSql, string orderBySql) {
			int totalRecordCount__ = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount__);
		}
		/// <summary>
		/// Paged read: skips startIndex rows, maps up to length rows, and reports the total row
		/// count through totalRecordCount only when the caller passes 0 in it (see MapRecords). The
		/// reader is disposed once mapping returns.
		/// </summary>
		public virtual TestResultRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			using (var reader__ = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecords(reader__, startIndex, length, ref totalRecordCount);
			}
		}
		/// <summary>
		/// Unpaged DataTable form with the -1 sentinel, mirroring GetAsArray(whereSql, orderBySql).
		/// </summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql) {
			int totalRecordCount__ = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount__);
		}
		/// <summary>
		/// Same paging and count contract as GetAsArray, but fills a table from CreateDataTable
		/// instead of row objects.
		/// </summary>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			using (var reader__ = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecordsToDataTable(reader__, startIndex, length, ref totalRecordCount);
			}
		}
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
			string __sql = @"SELECT * FROM [dbo].[TestResult]";
			if (whereSql != null && whereSql.Length > 0) __sql += " WHERE " + whereSql;
			if (orderBySql != null && orderBySql.Length > 0) __sql += " ORDER BY " + orderBySql;
			return _db.CreateCommand(__sql);
		}
		/// <summary>
		/// The placeholder from CreateSqlParameterName and the parameter from AddParameter share
		/// the name ExecId, which is what binds them. Returns the first mapped row, or null when
		/// none matched.
		/// </summary>
		public virtual TestResultRow GetByPrimaryKey(Guid ExecId) {
			string whereSql__ = @"[ExecId]=" + _db.CreateSqlParameterName(ExecIdColumnName);
			IDbCommand cmd__ = CreateGetCommand(whereSql__, null);
			AddParameter(cmd__, ExecIdColumnName, ExecId);
			var rows__ = MapRecords(cmd__);
			return (rows__.Length > 0) ? rows__[0] : null;
		}
		/// <summary>
		/// Same query as GetByPrimaryKey, but returns every matching row, as an empty array when
		/// none match.
		/// </summary>
		public virtual TestResultRow[] GetByExecId(Guid ExecId) {
			return MapRecords(CreateGetByExecIdCommand(ExecId));
		}
		public virtual DataTable GetByExecIdAsDataTable(Guid ExecId) {
			return MapRecordsToDataTable(CreateGetByExecIdCommand(ExecId));
		}
		/// <summary>
		/// Shared by GetByExecId and GetByExecIdAsDataTable so both run the identical parameterised
		/// query.
		/// </summary>
		protected virtual IDbCommand CreateGetByExecIdCommand(Guid ExecId) {
			string whereSql__ = "";
			whereSql__ += "[ExecId]=" + _db.CreateSqlParameterName(ExecIdColumnName);
			IDbCommand cmd__ = CreateGetCommand(whereSql__, null);
			AddParameter(cmd__, ExecIdColumnName, ExecId);
			return cmd__;
		}
		/// <summary>
		/// Inserts all fifteen columns, including the ExecId key, from value; the affected-row
		/// count from ExecuteNonQuery is not returned.
		/// </summary>
		public virtual void Insert(TestResultRow value) {
			string sql__ = @"INSERT INTO [dbo].[TestResult] ([RunId], [ExecId], [TestId], [TestType], [TestName], [TestOutcome], [IsRunnable], [Owner], [CategoryFullName], [CategoryId], [StartTime], [EndTime], [SubTestCount], [SubTestPass], [WhUploadComplete]) VALUES (" +
				_db.CreateSqlParameterName(RunIdColumnName) + ", " +
				_db.CreateSqlParameterName(ExecIdColumnName) + ", " +
				_db.CreateSqlParameterName(TestIdColumnName) + ", " +
				_db.CreateSqlParameterName(TestTypeColumnName) + ", " +
				_db.CreateSqlParameterName(TestNameColumnName) + ", " +
				_db.CreateSqlParameterName(TestOutcomeColumnName) + ", " +
				_db.CreateSqlParameterName(IsRunnableColumnName) + ", " +
				_db.CreateSqlParameterName(OwnerColumnName) + ", " +
				_db.CreateSqlParameterName(CategoryFullNameColumnName) + ", " +
				_db.CreateSqlParameterName(CategoryIdColumnName) + ", " +
				_db.CreateSqlParameterName(StartTimeColumnName) + ", " +
				_db.CreateSqlParameterName(EndTimeColumnName) + ", " +
				_db.CreateSqlParameterName(SubTestCountColumnName) + ", " +
				_db.CreateSqlParameterName(SubTestPassColumnName) + ", " +
				_db.CreateSqlParameterName(WhUploadCompleteColumnName) + ")";
			IDbCommand cmd__ = _db.CreateCommand(sql__);
			// Parameters are added in the same order as their placeholders appear in the INSERT
			// text.
			AddParameter(cmd__, RunIdColumnName, value.RunId);
			AddParameter(cmd__, ExecIdColumnName, value.ExecId);
			AddParameter(cmd__, TestIdColumnName, value.TestId);
			AddParameter(cmd__, TestTypeColumnName, value.TestType);
			AddParameter(cmd__, TestNameColumnName, value.TestName);
			AddParameter(cmd__, TestOutcomeColumnName, value.TestOutcome);
			AddParameter(cmd__, IsRunnableColumnName, value.IsRunnable);
			AddParameter(cmd__, OwnerColumnName, value.Owner);
			AddParameter(cmd__, CategoryFullNameColumnName, value.CategoryFullName);
			AddParameter(cmd__, CategoryIdColumnName, value.CategoryId);
			AddParameter(cmd__, StartTimeColumnName, value.StartTime);
			AddParameter(cmd__, EndTimeColumnName, value.EndTime);
			AddParameter(cmd__, SubTestCountColumnName, value.SubTestCount);
			AddParameter(cmd__, SubTestPassColumnName, value.SubTestPass);
			AddParameter(cmd__, WhUploadCompleteColumnName, value.WhUploadComplete);
			cmd__.ExecuteNonQuery();
		}
		/// <summary>
		/// Overwrites every non-key column of the row whose ExecId equals value.ExecId; ExecId
		/// appears only in the WHERE clause, so this method never changes a row's key. Returns
		/// false when zero rows were affected.
		/// </summary>
		public virtual bool Update(TestResultRow value) {
			string sql__ = @"UPDATE [dbo].[TestResult] SET [RunId]=" + _db.CreateSqlParameterName(RunIdColumnName) + ", [TestId]=" + _db.CreateSqlParameterName(TestIdColumnName) + ", [TestType]=" + _db.CreateSqlParameterName(TestTypeColumnName) + ", [TestName]=" + _db.CreateSqlParameterName(TestNameColumnName) + ", [TestOutcome]=" + _db.CreateSqlParameterName(TestOutcomeColumnName) + ", [IsRunnable]=" + _db.CreateSqlParameterName(IsRunnableColumnName) + ", [Owner]=" + _db.CreateSqlParameterName(OwnerColumnName) + ", [CategoryFullName]=" + _db.CreateSqlParameterName(CategoryFullNameColumnName) + ", [CategoryId]=" + _db.CreateSqlParameterName(CategoryIdColumnName) + ", [StartTime]=" + _db.CreateSqlParameterName(StartTimeColumnName) + ", [EndTime]=" + _db.CreateSqlParameterName(EndTimeColumnName) + ", [SubTestCount]=" + _db.CreateSqlParameterName(SubTestCountColumnName) + ", [SubTestPass]=" + _db.CreateSqlParameterName(SubTestPassColumnName) + ", [WhUploadComplete]=" + _db.CreateSqlParameterName(WhUploadCompleteColumnName) + " WHERE [ExecId]=" + _db.CreateSqlParameterName(ExecIdColumnName);
			IDbCommand cmd__ = _db.CreateCommand(sql__);
			AddParameter(cmd__, RunIdColumnName, value.RunId);
			AddParameter(cmd__, TestIdColumnName, value.TestId);
			AddParameter(cmd__, TestTypeColumnName, value.TestType);
			AddParameter(cmd__, TestNameColumnName, value.TestName);
			AddParameter(cmd__, TestOutcomeColumnName, value.TestOutcome);
			AddParameter(cmd__, IsRunnableColumnName, value.IsRunnable);
			AddParameter(cmd__, OwnerColumnName, value.Owner);
			AddParameter(cmd__, CategoryFullNameColumnName, value.CategoryFullName);
			AddParameter(cmd__, CategoryIdColumnName, value.CategoryId);
			AddParameter(cmd__, StartTimeColumnName, value.StartTime);
			AddParameter(cmd__, EndTimeColumnName, value.EndTime);
			AddParameter(cmd__, SubTestCountColumnName, value.SubTestCount);
			AddParameter(cmd__, SubTestPassColumnName, value.SubTestPass);
			AddParameter(cmd__, WhUploadCompleteColumnName, value.WhUploadComplete);
			// The key parameter is added last, matching where its placeholder sits at the end of
			// the UPDATE text.
			AddParameter(cmd__, ExecIdColumnName, value.ExecId);
			return 0 != cmd__.ExecuteNonQuery();
		}
		/// <summary>
		/// Accepts each row's changes after it is written.
		/// </summary>
		public void Update(DataTable table) {
			Update(table, true);
		}
		/// <summary>
		/// Pushes each pending DataRow change to the database one row at a time via Insert,
		/// DeleteByPrimaryKey or Update; Unchanged and Detached rows fall through the switch
		/// untouched. With acceptChanges false the rows keep their states, so calling again sends
		/// the same changes again.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges) {
			DataRowCollection rows__ = table.Rows;
			// Walks backwards because AcceptChanges on a Deleted row removes it from table.Rows;
			// starting at the end keeps the indexes of rows not yet visited valid.
			for (int i__ = rows__.Count - 1; i__ >= 0; --i__) {
				DataRow row__ = rows__[i__];
				switch (row__.RowState) {
					case DataRowState.Added:
						// MapRow casts each cell straight to its type, so the row's columns must
						// use the types CreateDataTable declares.
						Insert(MapRow(row__));
						if (acceptChanges) row__.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A Deleted row's values cannot be read, so the deletion is undone long
						// enough to read its original ExecId key.
						row__.RejectChanges();
						try {
							DeleteByPrimaryKey((System.Guid) row__[ExecIdColumnName]);
						} finally {
							// In finally, so the row is marked Deleted again even if the database
							// delete throws, leaving the DataRow as the caller left it.
							row__.Delete();
						}
						// AcceptChanges on a Deleted row removes it from the table.
						if (acceptChanges) row__.AcceptChanges();
						break;
					case DataRowState.Modified:
						Update(MapRow(row__));
						if (acceptChanges) row__.AcceptChanges();
						break;
				}
			}
		}
		/// <summary>
		/// Deletes by key alone; the other fields of value are not compared.
		/// </summary>
		public bool Delete(TestResultRow value) {
			return DeleteByPrimaryKey(value.ExecId);
		}
		/// <summary>
		/// Returns true when at least one row was removed.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(Guid ExecId) {
			string whereSql__ = @"[ExecId]=" + _db.CreateSqlParameterName(ExecIdColumnName);
			IDbCommand cmd__ = CreateDeleteCommand(whereSql__);
			AddParameter(cmd__, ExecIdColumnName, ExecId);
			return (0 < cmd__.ExecuteNonQuery());
		}
		/// <summary>
		/// Returns the affected-row count from the ExecId filter instead of a bool.
		/// </summary>
		public int DeleteByExecId(Guid ExecId) {
			IDbCommand cmd__ = CreateDeleteByExecIdCommand(ExecId);
			return cmd__.ExecuteNonQuery();
		}
		protected virtual IDbCommand CreateDeleteByExecIdCommand(Guid ExecId) {
			string whereSql__ = "";
			whereSql__ += "[ExecId]=" + _db.CreateSqlParameterName(ExecIdColumnName);
			IDbCommand cmd__ = CreateDeleteCommand(whereSql__);
			AddParameter(cmd__, ExecIdColumnName, ExecId);
			return cmd__;
		}
		/// <summary>
		/// whereSql is SQL text; null or empty drops the WHERE clause and deletes every row in the
		/// table. Returns the affected-row count.
		/// </summary>
		public int Delete(string whereSql) {
			IDbCommand cmd__ = CreateDeleteCommand(whereSql);
			return cmd__.ExecuteNonQuery();
		}
		protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
			string __sql = @"DELETE FROM [dbo].[TestResult]";
			if (whereSql != null && whereSql.Length > 0) __sql += " WHERE " + whereSql;
			return _db.CreateCommand(__sql);
		}
		/// <summary>
		/// The empty filter makes the DELETE run without WHERE, removing every row.
		/// </summary>
		public int DeleteAll() {
			return Delete("");
		}
		/// <summary>
		/// Maps all rows; the array is complete before the using block disposes the reader.
		/// </summary>
		protected TestResultRow[] MapRecords(IDbCommand command) {
			using (var reader__ = _db.ExecuteReader(command)) {
				return MapRecords(reader__);
			}
		}
		/// <summary>
		/// The -1 sentinel means no total is wanted.
		/// </summary>
		protected TestResultRow[] MapRecords(IDataReader reader) {
			int totalRecordCount__ = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount__);
		}
		/// <summary>
		/// Pages over a forward-only reader: index__ starts at -startIndex and rises by one per row
		/// read, so a row is mapped only while index__ is in 1..length. totalRecordCount is an
		/// in/out flag: passed as 0, reading continues to the end and it returns the total row
		/// count; any other value stops after the last wanted row and it returns -1.
		/// </summary>
		protected virtual TestResultRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			// Ordinals are looked up once by name, so the loop reads by index and does not depend
			// on the column order SELECT * returns.
			int RunIdColumnOrdinal__ = reader.GetOrdinal(RunIdColumnName);
			int ExecIdColumnOrdinal__ = reader.GetOrdinal(ExecIdColumnName);
			int TestIdColumnOrdinal__ = reader.GetOrdinal(TestIdColumnName);
			int TestTypeColumnOrdinal__ = reader.GetOrdinal(TestTypeColumnName);
			int TestNameColumnOrdinal__ = reader.GetOrdinal(TestNameColumnName);
			int TestOutcomeColumnOrdinal__ = reader.GetOrdinal(TestOutcomeColumnName);
			int IsRunnableColumnOrdinal__ = reader.GetOrdinal(IsRunnableColumnName);
			int OwnerColumnOrdinal__ = reader.GetOrdinal(OwnerColumnName);
			int CategoryFullNameColumnOrdinal__ = reader.GetOrdinal(CategoryFullNameColumnName);
			int CategoryIdColumnOrdinal__ = reader.GetOrdinal(CategoryIdColumnName);
			int StartTimeColumnOrdinal__ = reader.GetOrdinal(StartTimeColumnName);
			int EndTimeColumnOrdinal__ = reader.GetOrdinal(EndTimeColumnName);
			int SubTestCountColumnOrdinal__ = reader.GetOrdinal(SubTestCountColumnName);
			int SubTestPassColumnOrdinal__ = reader.GetOrdinal(SubTestPassColumnName);
			int WhUploadCompleteColumnOrdinal__ = reader.GetOrdinal(WhUploadCompleteColumnName);
			System.Collections.ArrayList results__ = new System.Collections.ArrayList();
			// Example: 42 rows, startIndex 10, length 5, count 0: rows 1–10 take index__ from -9
			// to 0 and are skipped, rows 11–15 take it from 1 to 5 and are mapped, and counting
			// runs on to 32.
			int index__ = -startIndex;
			while (reader.Read()) {
				index__++;
				// A length of 0 never passes this test, so nothing is mapped, the break is never
				// reached and the reader is read to its end.
				if (index__ > 0 && index__ <= length) {
					TestResultRow ___item__ = new TestResultRow();
					// Added before its fields are filled; each NULL column leaves the matching
					// property at the value a new TestResultRow starts with.
					results__.Add(___item__);
					if (!reader.IsDBNull(RunIdColumnOrdinal__)) ___item__.RunId = reader.GetGuid(RunIdColumnOrdinal__);
					if (!reader.IsDBNull(ExecIdColumnOrdinal__)) ___item__.ExecId = reader.GetGuid(ExecIdColumnOrdinal__);
					if (!reader.IsDBNull(TestIdColumnOrdinal__)) ___item__.TestId = reader.GetGuid(TestIdColumnOrdinal__);
					// Text, flag, date and number columns go through Convert on the raw value
					// rather than typed getters; Guid columns use GetGuid directly.
					if (!reader.IsDBNull(TestTypeColumnOrdinal__)) ___item__.TestType = Convert.ToString(reader.GetValue(TestTypeColumnOrdinal__));
					if (!reader.IsDBNull(TestNameColumnOrdinal__)) ___item__.TestName = Convert.ToString(reader.GetValue(TestNameColumnOrdinal__));
					if (!reader.IsDBNull(TestOutcomeColumnOrdinal__)) ___item__.TestOutcome = Convert.ToString(reader.GetValue(TestOutcomeColumnOrdinal__));
					if (!reader.IsDBNull(IsRunnableColumnOrdinal__)) ___item__.IsRunnable = Convert.ToBoolean(reader.GetValue(IsRunnableColumnOrdinal__));
					if (!reader.IsDBNull(OwnerColumnOrdinal__)) ___item__.Owner = Convert.ToString(reader.GetValue(OwnerColumnOrdinal__));
					if (!reader.IsDBNull(CategoryFullNameColumnOrdinal__)) ___item__.CategoryFullName = Convert.ToString(reader.GetValue(CategoryFullNameColumnOrdinal__));
					if (!reader.IsDBNull(CategoryIdColumnOrdinal__)) ___item__.CategoryId = reader.GetGuid(CategoryIdColumnOrdinal__);
					if (!reader.IsDBNull(StartTimeColumnOrdinal__)) ___item__.StartTime = Convert.ToDateTime(reader.GetValue(StartTimeColumnOrdinal__));
					if (!reader.IsDBNull(EndTimeColumnOrdinal__)) ___item__.EndTime = Convert.ToDateTime(reader.GetValue(EndTimeColumnOrdinal__));
					if (!reader.IsDBNull(SubTestCountColumnOrdinal__)) ___item__.SubTestCount = Convert.ToInt32(reader.GetValue(SubTestCountColumnOrdinal__));
					if (!reader.IsDBNull(SubTestPassColumnOrdinal__)) ___item__.SubTestPass = Convert.ToInt32(reader.GetValue(SubTestPassColumnOrdinal__));
					if (!reader.IsDBNull(WhUploadCompleteColumnOrdinal__)) ___item__.WhUploadComplete = Convert.ToBoolean(reader.GetValue(WhUploadCompleteColumnOrdinal__));
					// Stops early only when no total is wanted; with a 0 sentinel the loop keeps
					// consuming rows just to count them.
					if (index__ == length && totalRecordCount != 0) break;
				}
			}
			// index__ + startIndex is the number of rows read: 32 + 10 = 42 in the example above,
			// and 7 rows with startIndex 10 end at -3 + 10 = 7 with an empty result.
			totalRecordCount = (totalRecordCount == 0) ? index__ + startIndex : -1;
			return (TestResultRow[]) results__.ToArray(typeof(TestResultRow));
		}
		protected DataTable MapRecordsToDataTable(IDbCommand command) {
			using (var reader__ = _db.ExecuteReader(command)) {
				return MapRecordsToDataTable(reader__);
			}
		}
		/// <summary>
		/// Passes 0 as the count sentinel, so the whole reader is counted, but the total is not
		/// returned.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader) {
			int totalRecordCount__ = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount__);
		}
		/// <summary>
		/// Same index__ paging and totalRecordCount contract as MapRecords(IDataReader, int, int,
		/// ref int).
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			int fieldCount__ = reader.FieldCount;
			int index__ = -startIndex;
			DataTable table__ = CreateDataTable();
			// BeginLoadData suspends notifications, index maintenance and constraints while rows
			// load; EndLoadData below restores them.
			table__.BeginLoadData();
			object[] values__ = new object[fieldCount__];
			while (reader.Read()) {
				index__++;
				if (index__ > 0 && index__ <= length) {
					// GetValues fills values__ in reader column order and LoadDataRow assigns by
					// position, so the query's column order must match the order CreateDataTable
					// adds columns.
					reader.GetValues(values__);
					// Passing true accepts each loaded row, so it starts Unchanged and
					// Update(DataTable) will not write it back.
					table__.LoadDataRow(values__, true);
					if (index__ == length && totalRecordCount != 0) break;
				}
			}
			table__.EndLoadData();
			totalRecordCount = (totalRecordCount == 0) ? index__ + startIndex : -1;
			return table__;
		}
		/// <summary>
		/// Looks columns up by name, so their order does not matter, but the direct casts need each
		/// cell to hold the exact CLR type CreateDataTable declares. Null cells leave the property
		/// at its initial value.
		/// </summary>
		protected virtual TestResultRow MapRow(DataRow row) {
			TestResultRow result__ = new TestResultRow();
			DataTable table__ = row.Table;
			DataColumn column__;
			column__ = table__.Columns[RunIdColumnName];
			if (!row.IsNull(column__)) result__.RunId = (System.Guid) row[column__];
			column__ = table__.Columns[ExecIdColumnName];
			if (!row.IsNull(column__)) result__.ExecId = (System.Guid) row[column__];
			column__ = table__.Columns[TestIdColumnName];
			if (!row.IsNull(column__)) result__.TestId = (System.Guid) row[column__];
			column__ = table__.Columns[TestTypeColumnName];
			if (!row.IsNull(column__)) result__.TestType = (System.String) row[column__];
			column__ = table__.Columns[TestNameColumnName];
			if (!row.IsNull(column__)) result__.TestName = (System.String) row[column__];
			column__ = table__.Columns[TestOutcomeColumnName];
			if (!row.IsNull(column__)) result__.TestOutcome = (System.String) row[column__];
			column__ = table__.Columns[IsRunnableColumnName];
			if (!row.IsNull(column__)) result__.IsRunnable = (System.Boolean) row[column__];
			column__ = table__.Columns[OwnerColumnName];
			if (!row.IsNull(column__)) result__.Owner = (System.String) row[column__];
			column__ = table__.Columns[CategoryFullNameColumnName];
			if (!row.IsNull(column__)) result__.CategoryFullName = (System.String) row[column__];
			column__ = table__.Columns[CategoryIdColumnName];
			if (!row.IsNull(column__)) result__.CategoryId = (System.Guid) row[column__];
			column__ = table__.Columns[StartTimeColumnName];
			if (!row.IsNull(column__)) result__.StartTime = (System.DateTime) row[column__];
			column__ = table__.Columns[EndTimeColumnName];
			if (!row.IsNull(column__)) result__.EndTime = (System.DateTime) row[column__];
			column__ = table__.Columns[SubTestCountColumnName];
			if (!row.IsNull(column__)) result__.SubTestCount = (System.Int32) row[column__];
			column__ = table__.Columns[SubTestPassColumnName];
			if (!row.IsNull(column__)) result__.SubTestPass = (System.Int32) row[column__];
			column__ = table__.Columns[WhUploadCompleteColumnName];
			if (!row.IsNull(column__)) result__.WhUploadComplete = (System.Boolean) row[column__];
			return result__;
		}
		/// <summary>
		/// Adds the fifteen columns in the same order as the INSERT column list, the positional
		/// order MapRecordsToDataTable relies on.
		/// </summary>
		protected virtual DataTable CreateDataTable() {
			DataTable table__ = new DataTable();
			table__.TableName = "TestResult";
			DataColumn column__;
			column__ = table__.Columns.Add(RunIdColumnName, typeof(System.Guid));
			// Every column disallows nulls, so this table rejects added rows that lack any of the
			// fifteen values.
			column__.AllowDBNull = false;
			column__ = table__.Columns.Add(ExecIdColumnName, typeof(System.Guid));
			column__.AllowDBNull = false;
			column__ = table__.Columns.Add(TestIdColumnName, typeof(System.Guid));
			column__.AllowDBNull = false;
			column__ = table__.Columns.Add(TestTypeColumnName, typeof(System.String));
			column__.AllowDBNull = false;
			column__ = table__.Columns.Add(TestNameColumnName, typeof(System.String));
			column__.AllowDBNull = false;
			column__ = table__.Columns.Add(TestOutcomeColumnName, typeof(System.String));
			column__.AllowDBNull = false;
			column__ = table__.Columns.Add(IsRunnableColumnName, typeof(System.Boolean));
			column__.AllowDBNull = false;
			column__ = table__.Columns.Add(OwnerColumnName, typeof(System.String));
			column__.AllowDBNull = false;
			column__ = table__.Columns.Add(CategoryFullNameColumnName, typeof(System.String));
			column__.AllowDBNull = false;
			column__ = table__.Columns.Add(CategoryIdColumnName, typeof(System.Guid));
			column__.AllowDBNull = false;
			column__ = table__.Columns.Add(StartTimeColumnName, typeof(System.DateTime));
			column__.AllowDBNull = false;
			column__ = table__.Columns.Add(EndTimeColumnName, typeof(System.DateTime));
			column__.AllowDBNull = false;
			column__ = table__.Columns.Add(SubTestCountColumnName, typeof(System.Int32));
			column__.AllowDBNull = false;
			column__ = table__.Columns.Add(SubTestPassColumnName, typeof(System.Int32));
			column__.AllowDBNull = false;
			column__ = table__.Columns.Add(WhUploadCompleteColumnName, typeof(System.Boolean));
			column__.AllowDBNull = false;
			return table__;
		}
		/// <summary>
		/// Picks the DbType from the column-name constant and delegates to TfsBuild.AddParameter;
		/// the case labels are the same names used for placeholders, so any other name throws
		/// ArgumentException instead of adding an untyped parameter.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
			switch (paramName) {
				case RunIdColumnName: return _db.AddParameter(cmd, paramName, DbType.Guid, value);
				case ExecIdColumnName: return _db.AddParameter(cmd, paramName, DbType.Guid, value);
				case TestIdColumnName: return _db.AddParameter(cmd, paramName, DbType.Guid, value);
				case TestTypeColumnName: return _db.AddParameter(cmd, paramName, DbType.String, value);
				case TestNameColumnName: return _db.AddParameter(cmd, paramName, DbType.String, value);
				case TestOutcomeColumnName: return _db.AddParameter(cmd, paramName, DbType.String, value);
				case IsRunnableColumnName: return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				case OwnerColumnName: return _db.AddParameter(cmd, paramName, DbType.String, value);
				case CategoryFullNameColumnName: return _db.AddParameter(cmd, paramName, DbType.String, value);
				case CategoryIdColumnName: return _db.AddParameter(cmd, paramName, DbType.Guid, value);
				case StartTimeColumnName: return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case EndTimeColumnName: return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case SubTestCountColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case SubTestPassColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case WhUploadCompleteColumnName: return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				default: throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
	}
}
