/*
 * Reads and writes the [dbo].[LocalRelatedPoints] table through the TfsWorkItemTracking instance
 * given at construction, which creates commands, names parameters and executes readers. Reads
 * build a SELECT in CreateGetCommand, run it, and hand the reader to MapRecords or
 * MapRecordsToDataTable, which skip startIndex rows, keep up to length rows and can report a
 * total. Writes address a row by RemovedDate plus ID and bind values through AddParameter.
 * Update(DataTable) replays a table's pending row states as inserts, deletes and updates.
 */
using System;
using System.Collections;
using System.Data;

#pragma warning disable 1591

namespace PelteMex.Data.WorkItemDB {
	
	public abstract class LocalRelatedPointsCollection_Base {
		
		/// <summary>
		/// These names are used as result-column names, DataTable column names and parameter names,
		/// and they are also the case labels in AddParameter, so a rename has to stay consistent
		/// across all of those uses.
		/// </summary>
		public const string RemovedDateColumnName = "RemovedDate";
		public const string AddedDateColumnName = "AddedDate";
		public const string IDColumnName = "ID";
		public const string PushOrderColumnName = "PushOrder";
		
		private TfsWorkItemTracking _db;
		
		public LocalRelatedPointsCollection_Base(TfsWorkItemTracking db) {
			_db = db;
		}
		
		protected TfsWorkItemTracking Database {
			get { return _db; }
		}
		
		public virtual LocalRelatedPointsRow[] GetAll() {
			return MapRecords(CreateGetAllCommand());
		}
		
		public virtual DataTable GetAllAsDataTable() {
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		protected virtual IDbCommand CreateGetAllCommand() {
			return CreateGetCommand(null, null);
		}
		
		/// <summary>
		/// Asks for at most one row from offset zero. totalRecordCount is -1, so the mapper stops
		/// after that row instead of counting the rest, and null comes back when nothing matches.
		/// </summary>
		public LocalRelatedPointsRow GetRow(string whereSql) {
			int totalRecordCount = -1;
			LocalRelatedPointsRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return ((rows.Length == 0) ? null : rows[0]);
		}
		
		public LocalRelatedPointsRow[] GetAsArray(string whereSql, string orderBySql) {
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// whereSql and orderBySql go into the SQL text as written. The using block disposes the
		/// reader once mapping ends, including when mapping throws.
		/// </summary>
		public virtual LocalRelatedPointsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		public DataTable GetAsDataTable(string whereSql, string orderBySql) {
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}
		
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>
		/// Null or empty clauses are left out, so ("[ID]=5", "[AddedDate]") yields SELECT * FROM
		/// [dbo].[LocalRelatedPoints] WHERE [ID]=5 ORDER BY [AddedDate].
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
			string sql = "SELECT * FROM [dbo].[LocalRelatedPoints]";
			if (whereSql != null && 0 < whereSql.Length) sql += " WHERE " + whereSql;
			if (orderBySql != null && 0 < orderBySql.Length) sql += " ORDER BY " + orderBySql;
			return _db.CreateCommand(sql);
		}
		
		public virtual LocalRelatedPointsRow GetByPrimaryKey(DateTime removedDate, int id) {
			// Placeholders come from CreateSqlParameterName using the same constants that are
			// later passed to AddParameter, which is how each placeholder is matched to its bound
			// value.
			string whereSql = "[RemovedDate]=" + _db.CreateSqlParameterName(RemovedDateColumnName) + " AND [ID]=" + _db.CreateSqlParameterName(IDColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, RemovedDateColumnName, removedDate);
			AddParameter(cmd, IDColumnName, id);
			LocalRelatedPointsRow[] rows = MapRecords(cmd);
			return ((rows.Length == 0) ? null : rows[0]);
		}
		
		public virtual void Insert(LocalRelatedPointsRow value) {
			// PushOrder is not written; only RemovedDate, AddedDate and ID are bound, and
			// CreateDataTable marks PushOrder read-only.
			string sql = "INSERT INTO [dbo].[LocalRelatedPoints] ([RemovedDate], [AddedDate], [ID]) VALUES (" + _db.CreateSqlParameterName(RemovedDateColumnName) + ", " + _db.CreateSqlParameterName(AddedDateColumnName) + ", " + _db.CreateSqlParameterName(IDColumnName) + ")";
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, RemovedDateColumnName, value.RemovedDate);
			AddParameter(cmd, AddedDateColumnName, value.AddedDate);
			AddParameter(cmd, IDColumnName, value.ID);
			cmd.ExecuteNonQuery();
		}
		
		public virtual bool Update(LocalRelatedPointsRow value) {
			// Only AddedDate can change, because RemovedDate and ID locate the row. The method
			// returns true when the affected-row count is nonzero.
			string sql = "UPDATE [dbo].[LocalRelatedPoints] SET [AddedDate]=" + _db.CreateSqlParameterName(AddedDateColumnName) + " WHERE [RemovedDate]=" + _db.CreateSqlParameterName(RemovedDateColumnName) + " AND [ID]=" + _db.CreateSqlParameterName(IDColumnName);
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, AddedDateColumnName, value.AddedDate);
			AddParameter(cmd, RemovedDateColumnName, value.RemovedDate);
			AddParameter(cmd, IDColumnName, value.ID);
			return (0 != cmd.ExecuteNonQuery());
		}
		
		public void Update(DataTable table) {
			Update(table, true);
		}
		
		public virtual void Update(DataTable table, bool acceptChanges) {
			DataRowCollection rows = table.Rows;
			// Walks backwards because AcceptChanges on a deleted row removes it from Rows, which
			// would shift the indexes of rows not yet visited. Unchanged rows fall through the
			// switch untouched.
			for (int index = rows.Count - 1; 0 <= index; index--) {
				DataRow row = rows[index];
				switch (row.RowState) {
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A Deleted row's current values cannot be read, so RejectChanges restores
						// the row in order to read its key. The finally block marks it deleted
						// again even if the database delete throws, so the table's pending state
						// is kept.
						row.RejectChanges();
						try {
							DeleteByPrimaryKey((DateTime) row[RemovedDateColumnName], (int) row[IDColumnName]);
						} finally {
							row.Delete();
						}
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
				}
			}
		}
		
		public bool Delete(LocalRelatedPointsRow value) {
			return DeleteByPrimaryKey(value.RemovedDate, value.ID);
		}
		
		public virtual bool DeleteByPrimaryKey(DateTime removedDate, int id) {
			string whereSql = "[RemovedDate]=" + _db.CreateSqlParameterName(RemovedDateColumnName) + " AND [ID]=" + _db.CreateSqlParameterName(IDColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, RemovedDateColumnName, removedDate);
			AddParameter(cmd, IDColumnName, id);
			return (0 < cmd.ExecuteNonQuery());
		}
		
		/// <summary>
		/// whereSql is used verbatim and the affected-row count is returned. DeleteAll passes an
		/// empty string, which drops the WHERE clause and empties the table.
		/// </summary>
		public int Delete(string whereSql) {
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		
		protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
			string sql = "DELETE FROM [dbo].[LocalRelatedPoints]";
			if (whereSql != null && 0 < whereSql.Length) sql += " WHERE " + whereSql;
			return _db.CreateCommand(sql);
		}
		
		public int DeleteAll() {
			return Delete(string.Empty);
		}

		protected LocalRelatedPointsRow[] MapRecords(IDbCommand command) {
			using (IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecords(reader);
			}
		}
		
		protected LocalRelatedPointsRow[] MapRecords(IDataReader reader) {
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// count starts at -startIndex and rises once per row read, so rows are kept while count is
		/// between 1 and length; with startIndex 10 and length 5, the 11th to 15th rows are kept.
		/// An input totalRecordCount of 0 asks for a total, so the loop drains the reader instead
		/// of breaking after the page: with 23 rows, count ends at 13 and 13 + 10 = 23 is reported.
		/// Any other input comes back as -1.
		/// </summary>
		protected virtual LocalRelatedPointsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			// GetOrdinal throws if the result lacks any of these four columns, so a SELECT
			// narrower than * fails here before any row is read.
			int removedDateColumnIndex = reader.GetOrdinal(RemovedDateColumnName);
			int addedDateColumnIndex = reader.GetOrdinal(AddedDateColumnName);
			int idColumnIndex = reader.GetOrdinal(IDColumnName);
			int pushOrderColumnIndex = reader.GetOrdinal(PushOrderColumnName);
			ArrayList results = new ArrayList();
			int count = (0 - startIndex);
			while (reader.Read()) {
				count++;
				if (0 < count && count <= length) {
					LocalRelatedPointsRow current = new LocalRelatedPointsRow();
					results.Add(current);
					current.RemovedDate = Convert.ToDateTime(reader.GetValue(removedDateColumnIndex));
					current.AddedDate = Convert.ToDateTime(reader.GetValue(addedDateColumnIndex));
					current.ID = Convert.ToInt32(reader.GetValue(idColumnIndex));
					// PushOrder is cast rather than converted, so a DBNull in that column throws
					// InvalidCastException.
					current.PushOrder = ((byte[]) (reader.GetValue(pushOrderColumnIndex)));
					
					if (count == length && 0 != totalRecordCount) {
						break;
					}
				}
			}
			totalRecordCount = (0 == totalRecordCount) ? (count + startIndex) : -1;
			return ((LocalRelatedPointsRow[]) results.ToArray(typeof(LocalRelatedPointsRow)));
		}
		
		protected DataTable MapRecordsToDataTable(IDbCommand command) {
			using (IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecordsToDataTable(reader);
			}
		}
		
		/// <summary>
		/// Seeds totalRecordCount with 0 rather than -1; with length int.MaxValue, every row is
		/// read either way.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader) {
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Copies each row by position into the table from CreateDataTable, so the reader's column
		/// order must be RemovedDate, AddedDate, ID, PushOrder. Passing true to LoadDataRow loads
		/// rows as Unchanged, so a later Update(DataTable) skips them. Paging and the total behave
		/// as in MapRecords.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			int fieldCount = reader.FieldCount;
			int count = (0 - startIndex);
			DataTable table = CreateDataTable();
			// BeginLoadData turns off notifications, index maintenance and constraints while rows
			// are loaded, and EndLoadData turns them back on.
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read()) {
				count++;
				if (0 < count && count <= length) {
					reader.GetValues(values);
					table.LoadDataRow(values, true);
					if (count == length && 0 != totalRecordCount) {
						break;
					}
				}
			}
			table.EndLoadData();
			totalRecordCount = (0 == totalRecordCount) ? (count + startIndex) : -1;
			return table;
		}
		
		/// <summary>
		/// Reads the row's current values, so it cannot be used on a Deleted row. Null cells leave
		/// the matching property at its default.
		/// </summary>
		protected virtual LocalRelatedPointsRow MapRow(DataRow row) {
			LocalRelatedPointsRow mappedObject = new LocalRelatedPointsRow();
			DataTable table = row.Table;
			
			DataColumn removedDateColumn = table.Columns[RemovedDateColumnName];
			if (!row.IsNull(removedDateColumn))
				mappedObject.RemovedDate = (DateTime) row[removedDateColumn];
			
			DataColumn addedDateColumn = table.Columns[AddedDateColumnName];
			if (!row.IsNull(addedDateColumn))
				mappedObject.AddedDate = (DateTime) row[addedDateColumn];
			
			DataColumn idColumn = table.Columns[IDColumnName];
			if (!row.IsNull(idColumn))
				mappedObject.ID = (int) row[idColumn];
			
			DataColumn pushOrderColumn = table.Columns[PushOrderColumnName];
			if (!row.IsNull(pushOrderColumn))
				mappedObject.PushOrder = ((byte[]) (row[pushOrderColumn]));
			
			return mappedObject;
		}
		
		protected virtual DataTable CreateDataTable() {
			DataTable table = new DataTable();
			table.TableName = "LocalRelatedPoints";
			DataColumn column;
			
			column = table.Columns.Add(RemovedDateColumnName, typeof(DateTime));
			column.AllowDBNull = false;
			
			column = table.Columns.Add(AddedDateColumnName, typeof(DateTime));
			column.AllowDBNull = false;
			
			column = table.Columns.Add(IDColumnName, typeof(int));
			column.AllowDBNull = false;
			
			column = table.Columns.Add(PushOrderColumnName, typeof(byte[]));
			column.AllowDBNull = false;
			column.ReadOnly = true;
			
			return table;
		}
		
		/// <summary>
		/// Picks the DbType for each known column name and lets the database object create and
		/// attach the parameter. Any other name throws ArgumentException.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
			IDbDataParameter param;
			switch (paramName) {
				case RemovedDateColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case AddedDateColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case IDColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case PushOrderColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Binary, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}
	}
}
