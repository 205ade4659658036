/*
 * Reads and writes rows of tbl_BuildInformationField, keyed by NodeId plus FieldName, either as
 * row objects or as DataTables. Read methods build a SELECT with CreateGetCommand, run it through
 * the TfsBuild instance and hand the reader to MapRecords or MapRecordsToDataTable, which apply
 * start and length paging and an optional total count. Write methods put placeholders from
 * CreateSqlParameterName into the SQL and bind values through AddParameter using the same column
 * names, so placeholders and parameters line up. Update(DataTable) replays a table's pending
 * changes through Insert, Update and DeleteByPrimaryKey.
 */
using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Command builders and mappers are virtual so a subclass can replace them, while the
	/// non-virtual helpers keep routing through them.
	/// </summary>
	public abstract class tbl_BuildInformationFieldCollection_Base
	{
		/// <summary>
		/// Each name is used for result-column lookup, parameter placeholders and DataTable
		/// columns, so it must match the database column and the cases in AddParameter.
		/// </summary>
		public const string NodeIdColumnName = "NodeId";
		public const string FieldNameColumnName = "FieldName";
		public const string FieldValueColumnName = "FieldValue";

		/// <summary>
		/// The TfsBuild instance serves every command and reader; it is not null-checked here, so a
		/// null one fails on first use.
		/// </summary>
		public tbl_BuildInformationFieldCollection_Base(TfsBuild db) {
			_db = db;
		}
		
		protected TfsBuild Database {
			get {
				return _db;
			}
		}
		
		public virtual tbl_BuildInformationFieldRow[] GetAll() {
			return MapRecords(CreateGetAllCommand());
		}

		public virtual DataTable GetAllAsDataTable() {
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		protected virtual IDbCommand CreateGetAllCommand() {
			// No filter or ordering, so rows come back in whatever order the database returns
			// them.
			return CreateGetCommand(null, null);
		}
		
		public tbl_BuildInformationFieldRow GetRow(string whereSql) {
			// Reads with startIndex 0 and length 1, so at most one row is mapped; the count of -1
			// lets reading stop after that row instead of counting the rest.
			int totalRecordCount = -1;
			tbl_BuildInformationFieldRow[] recordArray = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (recordArray.Length > 0)
				return recordArray[0];
			return null;
		}

		public tbl_BuildInformationFieldRow[] GetAsArray(string whereSql, string orderBySql) {
			int totalRecordCount = -1;
			// int.MaxValue as length keeps every row from the first; -1 skips the total count.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// totalRecordCount is an in-out flag: pass 0 to get back the full number of rows the query
		/// produced, any other value comes back as -1. The reader is disposed once mapping ends.
		/// </summary>
		public virtual tbl_BuildInformationFieldRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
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

		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
			// whereSql and orderBySql are appended verbatim after WHERE and ORDER BY, so they must
			// be complete SQL fragments; null or empty skips the clause.
			string SQL = "SELECT * FROM [dbo].[tbl_BuildInformationField]";
			if (whereSql != null && whereSql.Length > 0)
				SQL = SQL + " WHERE " + whereSql;
			if (orderBySql != null && orderBySql.Length > 0)
				SQL = SQL + " ORDER BY " + orderBySql;
			return _db.CreateCommand(SQL);
		}

		public virtual tbl_BuildInformationFieldRow GetByPrimaryKey(Int32 NodeId, String FieldName) {
			// Placeholders come from the same names later passed to AddParameter, so each one
			// receives its bound value.
			string whereSql = "[NodeId]=" + _db.CreateSqlParameterName(NodeIdColumnName) + " AND [FieldName]=" + _db.CreateSqlParameterName(FieldNameColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "NodeId", NodeId);
			AddParameter(cmd, "FieldName", FieldName);
			// Maps every match and returns the first, or null when no row has that key.
			tbl_BuildInformationFieldRow[] recordArray = MapRecords(cmd);
			if (recordArray.Length > 0)
				return recordArray[0];
			return null;
		}
		
		public virtual tbl_BuildInformationFieldRow[] GetByNodeID(Int32 NodeId) {
			return MapRecords(CreateGetByNodeIDCommand(NodeId));
		}

		public virtual DataTable GetByNodeIDAsDataTable(Int32 NodeId) {
			return MapRecordsToDataTable(CreateGetByNodeIDCommand(NodeId));
		}

		protected virtual IDbCommand CreateGetByNodeIDCommand(Int32 NodeId) {
			string whereSql = "";
			// Filters on NodeId alone, so every field row of that node matches.
			whereSql += "[NodeId]=" + _db.CreateSqlParameterName(NodeIdColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "NodeId", NodeId);
			return cmd;
		}
		
		public virtual void Insert(tbl_BuildInformationFieldRow value) {
			// NodeId is written from the row object along with the other two columns, not
			// generated by this statement.
			string SQL = "INSERT INTO [dbo].[tbl_BuildInformationField] ([NodeId], [FieldName], [FieldValue] ) VALUES (" + _db.CreateSqlParameterName(NodeIdColumnName) + ", " + _db.CreateSqlParameterName(FieldNameColumnName) + ", " + _db.CreateSqlParameterName(FieldValueColumnName) + ")";
			IDbCommand cmd = _db.CreateCommand(SQL);
			AddParameter(cmd, NodeIdColumnName, value.NodeId);
			AddParameter(cmd, FieldNameColumnName, value.FieldName);
			AddParameter(cmd, FieldValueColumnName, value.FieldValue);
			cmd.ExecuteNonQuery();
		}
		
		public virtual bool Update(tbl_BuildInformationFieldRow value) {
			// Only FieldValue changes; NodeId and FieldName select the row, so changing a key
			// takes a delete followed by an insert.
			string SQL = "UPDATE [dbo].[tbl_BuildInformationField] SET [FieldValue]=" + _db.CreateSqlParameterName(FieldValueColumnName) + " WHERE [NodeId]=" + _db.CreateSqlParameterName(NodeIdColumnName) + " AND [FieldName]=" + _db.CreateSqlParameterName(FieldNameColumnName);
			IDbCommand cmd = _db.CreateCommand(SQL);
			AddParameter(cmd, FieldValueColumnName, value.FieldValue);
			AddParameter(cmd, NodeIdColumnName, value.NodeId);
			AddParameter(cmd, FieldNameColumnName, value.FieldName);
			// True when at least one database row was affected, false when no row had that key.
			return (0 != cmd.ExecuteNonQuery());
		}

		public void Update(DataTable table) {
			Update(table, true);
		}

		public virtual void Update(DataTable table, bool acceptChanges) {
			// Walks from the last row to the first because AcceptChanges on a Deleted row removes
			// it from the collection, and going backwards keeps the indices of unvisited rows
			// valid. Unchanged rows are skipped.
			DataRowCollection rows = table.Rows;
			for (int index = rows.Count - 1; index >= 0; index--) {
				DataRow row = rows[index];
				switch (row.RowState) {
					case DataRowState.Added:
						Insert(MapRow(row));
						// With acceptChanges false, rows keep their pending state, so a later call
						// sends the same writes again.
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A Deleted row's current values can't be read, so RejectChanges restores
						// it first; the delete then uses the row's original NodeId and FieldName.
						row.RejectChanges();
						try {
							DeleteByPrimaryKey((Int32) row[NodeIdColumnName], (String) row[FieldNameColumnName]);
						} finally {
							// Runs in finally so the row is marked Deleted again even when the
							// database delete throws, leaving the pending delete in the table.
							row.Delete();
						}
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Modified:
						// MapRow reads current values, so the WHERE clause uses the row's current
						// key fields.
						Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}

		public bool Delete(tbl_BuildInformationFieldRow value) {
			return DeleteByPrimaryKey(value.NodeId, value.FieldName);
		}
		
		public virtual bool DeleteByPrimaryKey(Int32 NodeId, String FieldName) {
			string whereSql = "[NodeId]=" + _db.CreateSqlParameterName(NodeIdColumnName) + " AND [FieldName]=" + _db.CreateSqlParameterName(FieldNameColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "NodeId", NodeId);
			AddParameter(cmd, "FieldName", FieldName);
			// True if any row was removed.
			return (0 < cmd.ExecuteNonQuery());
		}
		
		public int DeleteByNodeID(Int32 NodeId) {
			// Returns the number of rows removed, zero when the node had none.
			return CreateDeleteByNodeIDCommand(NodeId).ExecuteNonQuery();
		}
		
		protected virtual IDbCommand CreateDeleteByNodeIDCommand(Int32 NodeId) {
			string whereSql = "";
			whereSql += "[NodeId]=" + _db.CreateSqlParameterName(NodeIdColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "NodeId", NodeId);
			return cmd;
		}
		
		public int Delete(string whereSql) {
			// A null or empty whereSql adds no WHERE clause and removes every row in the table.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
			string SQL = "DELETE FROM [dbo].[tbl_BuildInformationField]";
			if (whereSql != null && whereSql.Length > 0)
				SQL = SQL + " WHERE " + whereSql;
			return _db.CreateCommand(SQL);
		}
		
		public int DeleteAll() {
			// An empty condition reaches CreateDeleteCommand with no WHERE, so every row is
			// deleted.
			return Delete("");
		}
		
		protected tbl_BuildInformationFieldRow[] MapRecords(IDbCommand command) {
			using (IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecords(reader);
			}
		}
		
		protected tbl_BuildInformationFieldRow[] MapRecords(IDataReader reader) {
			int totalRecordCount = -1;
			// The count of -1 means no total is computed.
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}
		
		protected virtual tbl_BuildInformationFieldRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// Each column position is resolved once so the loop reads by index; the query must
			// return columns with these names.
			int NodeIdColumnIndex = reader.GetOrdinal(NodeIdColumnName);
			int FieldNameColumnIndex = reader.GetOrdinal(FieldNameColumnName);
			int FieldValueColumnIndex = reader.GetOrdinal(FieldValueColumnName);

			ArrayList recordList = new ArrayList();
			// currentRecordIndex starts at -startIndex and goes up by one per row read, so a
			// record is kept only when it lands in 1..length. Example: startIndex 2, length 3
			// skips rows 1 and 2 (index -1 and 0) and keeps rows 3 to 5 (index 1 to 3).
			int currentRecordIndex = -startIndex;

			while (reader.Read()) {
				currentRecordIndex++;
				if (currentRecordIndex > 0 && currentRecordIndex <= length) {
					tbl_BuildInformationFieldRow record = new tbl_BuildInformationFieldRow();
					recordList.Add(record);

					// NULL columns are skipped, leaving the property as the row object's
					// constructor left it; Convert accepts any database type convertible to the
					// target.
					if (! reader.IsDBNull(NodeIdColumnIndex))
						record.NodeId = Convert.ToInt32(reader.GetValue(NodeIdColumnIndex));
					if (! reader.IsDBNull(FieldNameColumnIndex))
						record.FieldName = Convert.ToString(reader.GetValue(FieldNameColumnIndex));
					if (! reader.IsDBNull(FieldValueColumnIndex))
						record.FieldValue = Convert.ToString(reader.GetValue(FieldValueColumnIndex));
						
					// Stops once the page is full unless the caller asked for a total with 0, in
					// which case reading goes on to the end just to count.
					if (currentRecordIndex == length && totalRecordCount != 0)
						break;
				}
			}
			// When counting, currentRecordIndex plus startIndex is the number of rows read: with
			// 10 rows and startIndex 2 the index ends at 8, giving 10. A length of 0 keeps nothing
			// and reads every row.
			totalRecordCount = (totalRecordCount == 0 ? currentRecordIndex + startIndex : -1);
			return (tbl_BuildInformationFieldRow[]) recordList.ToArray(typeof(tbl_BuildInformationFieldRow));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command) {
			using (IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecordsToDataTable(reader);
			}
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader) {
			// The count starts at 0, so the whole result is read and counted even though the total
			// is then discarded.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int currentRecordIndex = -startIndex;
			DataTable table = CreateDataTable();
			// BeginLoadData turns off notifications, index maintenance and constraints during the
			// load; EndLoadData turns them back on.
			table.BeginLoadData();

			// One buffer is reused for every row because LoadDataRow copies the values; they go in
			// by position, so the query's columns must come in CreateDataTable's order: NodeId,
			// FieldName, FieldValue.
			object[] values = new object[fieldCount];
			while (reader.Read()) {
				currentRecordIndex++;
				if (currentRecordIndex > 0 && currentRecordIndex <= length) {
					reader.GetValues(values);
					// The table has no primary key, so each call adds a new row; true marks it
					// Unchanged, so Update(DataTable) skips it until it is edited.
					table.LoadDataRow(values, true);
					if (currentRecordIndex == length && totalRecordCount != 0)
						break;
				}
			}

			table.EndLoadData();
			totalRecordCount = (totalRecordCount == 0 ? currentRecordIndex + startIndex : -1);
			return table;
		}

		/// <summary>
		/// Direct casts need the columns to hold Int32 and String values, as CreateDataTable
		/// defines them; NULL columns are left unset.
		/// </summary>
		protected virtual tbl_BuildInformationFieldRow MapRow(DataRow row) {
			tbl_BuildInformationFieldRow mappedObject = new tbl_BuildInformationFieldRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns[NodeIdColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.NodeId = (Int32) row[dataColumn];
			dataColumn = dataTable.Columns[FieldNameColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.FieldName = (String) row[dataColumn];
			dataColumn = dataTable.Columns[FieldValueColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.FieldValue = (String) row[dataColumn];
			return mappedObject;
		}

		/// <summary>
		/// NodeId is ReadOnly and AutoIncrement, so rows added to this table get a generated NodeId
		/// that can't be changed afterward; none of the three columns allows nulls.
		/// </summary>
		protected virtual DataTable CreateDataTable() {
			DataTable table = new DataTable();
			table.TableName = "tbl_BuildInformationField";
			DataColumn dataColumn;
			dataColumn = table.Columns.Add(NodeIdColumnName, typeof(Int32));
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			dataColumn.AutoIncrement = true;
			dataColumn = table.Columns.Add(FieldNameColumnName, typeof(String));
			dataColumn.AllowDBNull = false;
			dataColumn = table.Columns.Add(FieldValueColumnName, typeof(String));
			dataColumn.AllowDBNull = false;
			return table;
		}

		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
			// Maps each known column name to its DbType; any other name, including one with
			// different casing, throws ArgumentException.
			switch (paramName) {
				case "NodeId" : 
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case "FieldName" : 
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "FieldValue" : 
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				default : 
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
		
		private TfsBuild _db;
	}
}
