/*
 * Provides typed read, insert, update and delete access to the [dbo].[Actions] table through a
 * TfsWorkItemTracking database object given at construction. Each query goes through
 * CreateGetCommand or CreateDeleteCommand, which append optional WHERE and ORDER BY text, then
 * gets its values bound through AddParameter. Readers are turned into ActionsRow arrays by
 * MapRecords, or into DataTables shaped by CreateDataTable through MapRecordsToDataTable.
 * Update(DataTable) replays a table's pending row changes back through Insert, Update and
 * DeleteByPrimaryKey. Both mapping paths page by skipping startIndex rows and taking up to length
 * rows, and they can also count every row when asked.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace PelteMex.Data.WorkItemDB {

	/// <summary>The base class for ActionsCollection. Auto generated - manual changes here will be lost.</summary>
	public abstract class ActionsCollection_Base {

		#region Constants

		/// <summary>
		/// Database column names, also used as parameter names and DataTable column names. The
		/// deleted flag is an exception: the DataTable column and parameter use the literal
		/// "FDeleted", and only reader lookups use FDeletedColumnName.
		/// </summary>
		public const string ActionIDColumnName = "ActionID";
		public const string NameColumnName = "Name";
		public const string WorkItemTypeIDColumnName = "WorkItemTypeID";
		public const string FromStateConstIDColumnName = "FromStateConstID";
		public const string ToStateConstIDColumnName = "ToStateConstID";
		public const string FDeletedColumnName = "fDeleted";
		public const string PhysicalCachestampColumnName = "PhysicalCachestamp";
		public const string CachestampColumnName = "Cachestamp";

		#endregion

		/// <summary>
		/// Set once by the constructor and shared by every command built here; it builds parameter
		/// names, creates commands and runs readers.
		/// </summary>
		private TfsWorkItemTracking _db;

		public ActionsCollection_Base(TfsWorkItemTracking db) { 
			_db = db; 
		}

		protected TfsWorkItemTracking Database {
			get { return _db; }
		}

		#region Get

		/// <summary>Get all records as a strongly typed ActionsRow[].</summary>
		public virtual ActionsRow[] GetAll() {
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>Get all records as an ADO.NET DataTable.  Useful for databinding.</summary>
		public virtual DataTable GetAllAsDataTable() {
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>Create command to get all records.</summary>
		protected virtual IDbCommand CreateGetAllCommand() {
			return CreateGetCommand(null, null);
		}

		/// <summary>Get a strongly typed row based on a standard WHERE clause (do not include the WHERE).</summary>
		public ActionsRow GetRow(string whereSql)  {
			// -1 tells MapRecords it does not need a full count, so it stops reading once the
			// first row has been taken.
			int totalRecordCount = -1;
			ActionsRow[] recordValues = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return recordValues.Length == 0 ? null : recordValues[0];
		}

		/// <summary>Get an ordered array of strongly typed rows based on a where and order by clause.</summary>
		public ActionsRow[] GetAsArray(string whereSql, string orderBySql) {
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>Get an ordered array of typed strongly rows.</summary>
		public virtual ActionsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			// The reader is disposed when mapping returns, so MapRecords must finish reading
			// inside this block.
			using (IDataReader reader = Database.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>Get DataTable, based on a where and order by clause, used for databinding.</summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql) {
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>Get ordered and paged DataTable, used for databinding.</summary>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			using (IDataReader reader = Database.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>Create a command based on an optional WHERE clause and optional ORDER BY clause.</summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
			// whereSql and orderBySql are inserted as raw SQL text, so callers must supply
			// complete, valid clause bodies without the WHERE or ORDER BY keyword. Null or empty
			// leaves the clause out.
			string sql = "SELECT * FROM [dbo].[Actions]";
			if (whereSql != null && 0 < whereSql.Length) sql += " WHERE " + whereSql;
			if (orderBySql != null && 0 < orderBySql.Length) sql += " ORDER BY " + orderBySql;
			return Database.CreateCommand(sql);
		}

		////////////////////////////////////////
		// GetByPrimaryKey and Alternate keys

		/// <summary>Get all possibly matching rows based on the values of a selective set of ActionsRow fields.</summary>
		public virtual ActionsRow GetByPrimaryKey(int actionID) {
			// The key value is passed as a parameter rather than in the text, and AddParameter
			// binds it under the same ActionIDColumnName key.
			string sql = "[ActionID]=" + Database.CreateSqlParameterName(ActionIDColumnName);

			IDbCommand command = CreateGetCommand(sql, null);
			AddParameter(command, ActionIDColumnName, actionID);
			ActionsRow[] rows = MapRecords(command);
			// The key is unique, so at most one row is expected; null means no match.
			return rows.Length == 0 ? null : rows[0];
		}

		////////////////////////////////////////
		// GetListByForeign...

		/// <summary>Get all possibly matching rows based on the values of a selective set of ActionsRow fields.</summary>
		public virtual ActionsRow[] GetByWorkItemTypeID(int workItemTypeID) {
			return MapRecords(CreateGetByWorkItemTypeIDCommand(workItemTypeID));
		}

		public virtual DataTable GetByWorkItemTypeIDAsDataTable(int workItemTypeID) {
			return MapRecordsToDataTable(CreateGetByWorkItemTypeIDCommand(workItemTypeID));
		}

		protected virtual IDbCommand CreateGetByWorkItemTypeIDCommand(int workItemTypeID) {
			// Same pattern as GetByPrimaryKey, but it can return many rows for one work item type.
			string sql = "";

			sql += "[WorkItemTypeID]=" + Database.CreateSqlParameterName(WorkItemTypeIDColumnName);

			IDbCommand command = CreateGetCommand(sql, null);
			AddParameter(command, WorkItemTypeIDColumnName, workItemTypeID);
			return command;
		}

		#endregion

		#region Insert
		/// <summary>Insert a ActionsRow.</summary>
		public virtual void Insert(ActionsRow value) {
			// ActionID and PhysicalCachestamp are not written. The trailing SELECT @@IDENTITY
			// makes the batch return the identity value generated for the new row as its scalar
			// result.
			string sql = "INSERT INTO [dbo].[Actions] ([Name], [WorkItemTypeID], [FromStateConstID], [ToStateConstID], [fDeleted], [Cachestamp]) VALUES (" + Database.CreateSqlParameterName(NameColumnName) + ", " + Database.CreateSqlParameterName(WorkItemTypeIDColumnName) + ", " + Database.CreateSqlParameterName(FromStateConstIDColumnName) + ", " + Database.CreateSqlParameterName(ToStateConstIDColumnName) + ", " + Database.CreateSqlParameterName("FDeleted") + ", " + Database.CreateSqlParameterName(CachestampColumnName) + ");SELECT @@IDENTITY";

			IDbCommand cmd = Database.CreateCommand(sql);

			AddParameter(cmd, NameColumnName, value.Name);
			AddParameter(cmd, WorkItemTypeIDColumnName, value.WorkItemTypeID);
			AddParameter(cmd, FromStateConstIDColumnName, value.FromStateConstID);
			AddParameter(cmd, ToStateConstIDColumnName, value.ToStateConstID);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, CachestampColumnName, value.Cachestamp);

			// The new identity is written back into the caller's row, so after Insert the passed
			// object carries its database key.
			value.ActionID = Convert.ToInt32(cmd.ExecuteScalar());
		}
		#endregion

		#region Update
		/// <summary>Update a ActionsRow.  Returns true if record found and updated.</summary>
		public virtual bool Update(ActionsRow value) {
			// Every writable column is overwritten from value, so a row with unset fields will
			// write their defaults. ActionID only selects the row, and PhysicalCachestamp is left
			// untouched.
			string sql = "UPDATE [dbo].[Actions] SET [Name]=" + Database.CreateSqlParameterName(NameColumnName) + ", [WorkItemTypeID]=" + Database.CreateSqlParameterName(WorkItemTypeIDColumnName) + ", [FromStateConstID]=" + Database.CreateSqlParameterName(FromStateConstIDColumnName) + ", [ToStateConstID]=" + Database.CreateSqlParameterName(ToStateConstIDColumnName) + ", [fDeleted]=" + Database.CreateSqlParameterName("FDeleted") + ", [Cachestamp]=" + Database.CreateSqlParameterName(CachestampColumnName) + " WHERE [ActionID]=" + Database.CreateSqlParameterName(ActionIDColumnName);

			IDbCommand cmd = Database.CreateCommand(sql);

			AddParameter(cmd, NameColumnName, value.Name);
			AddParameter(cmd, WorkItemTypeIDColumnName, value.WorkItemTypeID);
			AddParameter(cmd, FromStateConstIDColumnName, value.FromStateConstID);
			AddParameter(cmd, ToStateConstIDColumnName, value.ToStateConstID);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, CachestampColumnName, value.Cachestamp);
			AddParameter(cmd, ActionIDColumnName, value.ActionID);

			// True when at least one row matched the ActionID. Zero affected rows means no record
			// had that key.
			return (0 != cmd.ExecuteNonQuery());
		}

		/// <summary>Update all changes in a DataTable.</summary>
		public void Update(DataTable table) {
			Update(table, true);
		}

		/// <summary>Update all changes in a DataTable.</summary>
		public virtual void Update(DataTable table, bool acceptChanges) {
			DataRowCollection rows = table.Rows;
			// AcceptChanges on a deleted row removes it from table.Rows. Walking from the end
			// keeps the indices of rows not yet visited valid when that happens.
			for (int i = rows.Count - 1; 0 <= i; i--) { // reverse order for contraints
				DataRow row = rows[i];
				switch (row.RowState) {
				case DataRowState.Added:
					// The DataTable row may hold a negative placeholder key from CreateDataTable's
					// auto-increment. Insert replaces it with the real identity on addedRow.
					ActionsRow addedRow = MapRow(row);
					this.Insert(addedRow);
					DataColumn idColumn = table.Columns[ActionIDColumnName];
					bool idReadOnly = idColumn.ReadOnly;
					// CreateDataTable makes ActionID read-only, so the flag is lifted just long
					// enough to store the real identity. The finally block restores it even if the
					// assignment throws.
					idColumn.ReadOnly = false;
					try {
						row[idColumn] = addedRow.ActionID;
					} finally {
						idColumn.ReadOnly = idReadOnly;
					}
					if (acceptChanges) row.AcceptChanges();
					break;
				case DataRowState.Deleted:
					// A row in Deleted state does not expose its current values. Rejecting the
					// change restores its values so the ActionID can be read.
					row.RejectChanges();
					try {
					this.DeleteByPrimaryKey((int) row[ActionIDColumnName]);
					} finally {
						// The row is marked deleted again in finally, so a failed database delete
						// still leaves the table's local deletion in place.
						row.Delete();
					}
					if (acceptChanges) row.AcceptChanges();
					break;
				case DataRowState.Modified:
					// Modified rows are mapped back to a typed row and written by primary key.
					// Update's bool result is not checked here, so a row missing from the database
					// goes unnoticed.
					this.Update(MapRow(row));
					if (acceptChanges) row.AcceptChanges();
					break;
				}
			}
		}
		#endregion

		#region Delete
		/// <summary>Delete a ActionsRow.</summary>
		public bool Delete(ActionsRow value) {
			return DeleteByPrimaryKey(value.ActionID);
		}

		/// <summary>Delete a ActionsRow by its primary key.</summary>
		public virtual bool DeleteByPrimaryKey(int actionID) {
			string sql = "[ActionID]=" + Database.CreateSqlParameterName(ActionIDColumnName);

			IDbCommand command = CreateDeleteCommand(sql);
			AddParameter(command, ActionIDColumnName, actionID);
			// Returns true when any row was removed for that key.
			return (0 < command.ExecuteNonQuery());
		}

		/// <summary>Delete all possibly matching rows based on the values of a selective set of ActionsRow fields.</summary>
		public int DeleteByWorkItemTypeID(int workItemTypeID) {
			// Returns the number of rows removed, which may be zero or many.
			return CreateDeleteByWorkItemTypeIDCommand(workItemTypeID).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteByWorkItemTypeIDCommand(int workItemTypeID) {
			string sql = "";

			sql += "[WorkItemTypeID]=" + Database.CreateSqlParameterName(WorkItemTypeIDColumnName);

			IDbCommand command = CreateDeleteCommand(sql);
			AddParameter(command, WorkItemTypeIDColumnName, workItemTypeID);
			return command;
		}

		/// <summary>Delete all rows that match the supplied standard WHERE clause (without the WHERE). NOTE: Potentially a dangerous method!</summary>
		public int Delete(string whereSql) {
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>Create a command based on an optional WHERE clause. NOTE: Potentially a dangerous method!</summary>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
			// With a null or empty whereSql no WHERE is added, so every row in the table is
			// deleted. DeleteAll relies on this.
			string sql = "DELETE FROM [dbo].[Actions]";
			if (whereSql != null && 0 < whereSql.Length) sql += " WHERE " + whereSql;
			return Database.CreateCommand(sql);
		}

		/// <summary>Delete all rows in the table.  NOTE: Dangerous method!</summary>
		public int DeleteAll() {
			return Delete("");
		}
		#endregion

		#region Mapping

		/// <summary>Execute command and map resulting records.</summary>
		protected ActionsRow[] MapRecords(IDbCommand command) {
			using (IDataReader reader = Database.ExecuteReader(command)) {
				return MapRecords(reader);
			}
		}

		/// <summary>Maps all records available in a IDataReader into an array.</summary>
		protected ActionsRow[] MapRecords(IDataReader reader) {
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>Maps a set of records available in a IDataReader into an array.</summary>
		protected virtual ActionsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			// Paging example: with startIndex 2 and length 3, index starts at -2. The first two
			// rows raise it to -1 and 0 and are skipped. Rows three to five (index 1 to 3) are
			// mapped.
			if (startIndex < 0) throw new ArgumentOutOfRangeException("startIndex",  startIndex, "StartIndex cannot be less than zero.");
			if (length < 0) throw new ArgumentOutOfRangeException("length",  length, "Length cannot be less than zero.");

			// Ordinals are looked up once by name, so the mapping does not depend on column order.
			// A missing column makes GetOrdinal throw before any row is read.
			int ActionIDColumnIndex = reader.GetOrdinal(ActionIDColumnName);
			int NameColumnIndex = reader.GetOrdinal(NameColumnName);
			int WorkItemTypeIDColumnIndex = reader.GetOrdinal(WorkItemTypeIDColumnName);
			int FromStateConstIDColumnIndex = reader.GetOrdinal(FromStateConstIDColumnName);
			int ToStateConstIDColumnIndex = reader.GetOrdinal(ToStateConstIDColumnName);
			int FDeletedColumnIndex = reader.GetOrdinal(FDeletedColumnName);
			int PhysicalCachestampColumnIndex = reader.GetOrdinal(PhysicalCachestampColumnName);
			int CachestampColumnIndex = reader.GetOrdinal(CachestampColumnName);

			ArrayList results = new ArrayList();
			int index = -startIndex;
			while (reader.Read()) {
				index++;
				if (0 < index && index <= length) {
					ActionsRow record = new ActionsRow();
					results.Add(record);

					record.ActionID = Convert.ToInt32(reader.GetValue(ActionIDColumnIndex));
					record.Name = Convert.ToString(reader.GetValue(NameColumnIndex));
					record.WorkItemTypeID = Convert.ToInt32(reader.GetValue(WorkItemTypeIDColumnIndex));
					record.FromStateConstID = Convert.ToInt32(reader.GetValue(FromStateConstIDColumnIndex));
					record.ToStateConstID = Convert.ToInt32(reader.GetValue(ToStateConstIDColumnIndex));
					record.FDeleted = Convert.ToBoolean(reader.GetValue(FDeletedColumnIndex));
					// PhysicalCachestamp is cast without a null check, while a null Cachestamp is
					// skipped and keeps the ActionsRow default.
					record.PhysicalCachestamp = (byte[]) reader.GetValue(PhysicalCachestampColumnIndex);
					if (!reader.IsDBNull(CachestampColumnIndex)) 
						record.Cachestamp = (byte[]) reader.GetValue(CachestampColumnIndex);
					// When the last wanted row is reached, reading stops early unless the caller
					// passed totalRecordCount 0. A 0 asks for every remaining row to be read so
					// they can be counted.
					if (index == length && totalRecordCount != 0) break;
				}
			}
			// In the example above, with 10 rows in all and counting requested, the loop ends with
			// index 8, giving 8 + 2 = 10. Any other input value yields -1.
			totalRecordCount = ((totalRecordCount == 0) ? index + startIndex : -1);
			return (ActionsRow[]) results.ToArray(typeof(ActionsRow));
		}

		/// <summary>Execute command and map resulting records to a DataTable. Useful for databinding.</summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command) {
			using (IDataReader reader = Database.ExecuteReader(command)) {
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>Maps all records available in IDataReader to a DataTable. Useful for databinding.</summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader) {
			// 0 requests a full count, though with length int.MaxValue every row is read anyway.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>Maps a set of records available in IDataReader to a DataTable. Useful for databinding.</summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (startIndex < 0) throw new ArgumentOutOfRangeException("startIndex",  startIndex, "StartIndex cannot be less than zero.");
			if (length < 0) throw new ArgumentOutOfRangeException("length",  length, "Length cannot be less than zero.");

			int columnCount = reader.FieldCount;
			int index = -startIndex;
			DataTable table = CreateDataTable();
			// Load mode is held until EndLoadData, which applies once for the whole batch.
			table.BeginLoadData();
			object[] values = new object[columnCount];
			while (reader.Read()) {
				index++;
				if (0 < index && index <= length) {
					// Values are copied by position, so the SELECT column order must match the
					// column order of CreateDataTable. GetValues fills values with one entry per
					// reader field.
					reader.GetValues(values);
					// Loading with acceptChanges true leaves rows Unchanged, so Update(DataTable)
					// only acts on edits made afterwards.
					table.LoadDataRow(values, true);
					if (index == length && totalRecordCount != 0) break;
				}
			}
			table.EndLoadData();
			// Same count rule as MapRecords: the full row count when 0 was passed in, otherwise
			// -1.
			totalRecordCount = ((totalRecordCount == 0) ? index + startIndex : -1);

			return table;
		}

		/// <summary>Maps from a row in a DataTable to a strongly typed ActionsRow.</summary>
		protected virtual ActionsRow MapRow(DataRow row) {
			// Null cells are skipped, so the matching ActionsRow fields keep their defaults.
			// Columns are found by the names set in CreateDataTable, including the literal
			// "FDeleted".
			ActionsRow mappedObject = new ActionsRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns[ActionIDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.ActionID = (int) row[dataColumn];
			dataColumn = dataTable.Columns[NameColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.Name = (string) row[dataColumn];
			dataColumn = dataTable.Columns[WorkItemTypeIDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.WorkItemTypeID = (int) row[dataColumn];
			dataColumn = dataTable.Columns[FromStateConstIDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.FromStateConstID = (int) row[dataColumn];
			dataColumn = dataTable.Columns[ToStateConstIDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.ToStateConstID = (int) row[dataColumn];
			// Must match the DataTable column name "FDeleted", not FDeletedColumnName.
			dataColumn = dataTable.Columns["FDeleted"];
			if (!row.IsNull(dataColumn)) mappedObject.FDeleted = (bool) row[dataColumn];
			dataColumn = dataTable.Columns[PhysicalCachestampColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.PhysicalCachestamp = (byte[]) row[dataColumn];
			dataColumn = dataTable.Columns[CachestampColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.Cachestamp = (byte[]) row[dataColumn];
			return mappedObject;
		}

		/// <summary>Creates a non-populated DataTable with the table's schema. Useful for databinding.</summary>
		protected virtual DataTable CreateDataTable() {
			DataTable dataTable = new DataTable();
			dataTable.TableName = "Actions";
			DataColumn column;
			// The negative seed and step give rows added to the table keys -1, -2 and so on.
			// Update(DataTable) overwrites these with the identities returned by Insert.
			column = dataTable.Columns.Add(ActionIDColumnName, typeof(int));
			column.AllowDBNull = false;
			column.ReadOnly = true;
			column.Unique = true;
			column.AutoIncrement = true;
			column.AutoIncrementSeed = -1;
			column.AutoIncrementStep = -1;
			column = dataTable.Columns.Add(NameColumnName, typeof(string));
			column.MaxLength = 255;
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(WorkItemTypeIDColumnName, typeof(int));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(FromStateConstIDColumnName, typeof(int));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(ToStateConstIDColumnName, typeof(int));
			column.AllowDBNull = false;
			// The DataTable column is named "FDeleted" to match MapRow and AddParameter. The
			// database name is kept only as the caption.
			column = dataTable.Columns.Add("FDeleted", typeof(bool));
			column.Caption = FDeletedColumnName;
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(PhysicalCachestampColumnName, typeof(byte[]));
			column.AllowDBNull = false;
			// PhysicalCachestamp is never sent by Insert or Update, so it is read-only in the
			// table as well.
			column.ReadOnly = true;
			// Cachestamp is the only column left nullable, matching the IsDBNull check in
			// MapRecords.
			column = dataTable.Columns.Add(CachestampColumnName, typeof(byte[]));
			return dataTable;
		}
		#endregion

		#region Parameter Helper
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
			// Picks the DbType from the logical name. Every name passed by this class, including
			// the literal "FDeleted", must have a case here.
			switch (paramName) {
				case ActionIDColumnName:     return Database.AddParameter(cmd, paramName, DbType.Int32, value);
				case NameColumnName:         return Database.AddParameter(cmd, paramName, DbType.String, value);
				case WorkItemTypeIDColumnName:  return Database.AddParameter(cmd, paramName, DbType.Int32, value);
				case FromStateConstIDColumnName:  return Database.AddParameter(cmd, paramName, DbType.Int32, value);
				case ToStateConstIDColumnName:  return Database.AddParameter(cmd, paramName, DbType.Int32, value);
				case "FDeleted":              return Database.AddParameter(cmd, paramName, DbType.Boolean, value);
				case PhysicalCachestampColumnName: return Database.AddParameter(cmd, paramName, DbType.Binary, value);
				case CachestampColumnName:   return Database.AddParameter(cmd, paramName, DbType.Binary, value);
			}
			// Any name without a case throws, so new columns need a case added.
			throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		}
		#endregion
	}
}
