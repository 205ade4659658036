/*
 * Reads and writes rows of the [dbo].[tbl_tmpBranch] table through a TfsVersionControl object,
 * returning either tbl_tmpBranchRow objects or a DataTable. SELECT and DELETE text is built from
 * optional caller-supplied WHERE and ORDER BY fragments. Key lookups, inserts and updates use
 * placeholders from CreateSqlParameterName, with values bound through AddParameter, which picks a
 * DbType per column. Readers opened by the database object are disposed after mapping, and paging
 * is done in memory by skipping rows as the reader advances. A row is identified by the composite
 * key SpId, SourceItemId and SourceVersionFrom, and Update(DataTable) writes a table's pending
 * changes back row by row.
 */
using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.CodeDB {
	/// <summary>
	/// Provides methods for retrieving and modifying <see cref="tbl_tmpBranchRow"/> instances.
	/// </summary>
	/// <remarks>
	/// The code for tbl_tmpBranchCollection_Base is generated and should not be
	/// modified.  To customize it, edit tbl_tmpBranchCollection.cs instead.
	/// </remarks>
	public abstract class tbl_tmpBranchCollection_Base {
		#region Column Name Constants
		/// <summary>
		/// These names serve three purposes: column names in the SQL text, parameter names passed
		/// to CreateSqlParameterName and AddParameter, and column names for reader ordinals and
		/// DataTable columns. Renaming one affects all three.
		/// </summary>
		public const string SpIdColumnName = "SpId";
		public const string SourceItemIdColumnName = "SourceItemId";
		public const string TargetItemIdColumnName = "TargetItemId";
		public const string SourceVersionFromColumnName = "SourceVersionFrom";
		public const string SourceServerItemColumnName = "SourceServerItem";
		public const string TargetServerItemColumnName = "TargetServerItem";
		public const string LockStatusColumnName = "LockStatus";
		public const string ExtensionColumnName = "Extension";
		#endregion


		/// <summary>
		/// Every command and reader in this class is created through this one database object.
		/// </summary>
		private TfsVersionControl _db;

		public tbl_tmpBranchCollection_Base(TfsVersionControl db) {
			_db = db;
		}
		
		/// <summary>
		/// Lets subclasses reach the same database object that the base methods use.
		/// </summary>
		protected TfsVersionControl Database {
			get { return _db; }
		}

		/// <summary>
		/// No WHERE or ORDER BY clause is added, so every row is returned in whatever order the
		/// database yields.
		/// </summary>
		public virtual tbl_tmpBranchRow[] GetAll() {
			return MapRecords(CreateGetAllCommand());
		}		
		
		public virtual DataTable GetAllAsDataTable() {
			return MapRecordsToDataTable(CreateGetAllCommand());
		}		

		protected virtual IDbCommand CreateGetAllCommand() {
			return CreateGetCommand(null, null);
		}
				
		/// <summary>
		/// The provided WHERE clause may reference the default alias, 'main'.
		/// </summary>
		public tbl_tmpBranchRow GetRow(string whereSql) {
			// Passing -1 (non-zero) together with length 1 makes MapRecords stop right after the
			// first matching row instead of reading the rest of the result.
			int totalRecordCount = -1;
			tbl_tmpBranchRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (0 < rows.Length)
				return rows[0];
			return null;
		}			

		/// <summary>
		/// The provided WHERE clause and ORDER BY clause may reference the default alias, 'main'.
		/// </summary>
		/// <remarks>
		/// This method is implemented for backwards compatibility.
		/// It calls GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount).
		/// </remarks>
		public tbl_tmpBranchRow[] GetAsArray(string whereSql, string orderBySql) {
			// -1 means the total is not counted, and int.MaxValue means no practical limit on the
			// number of rows returned.
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets an array of <see cref="tbl_tmpBranchRow"/> instances containing the selected records.
		/// The provided WHERE clause and ORDER BY clause may reference the default alias, 'main'.
		/// </summary>
		public virtual tbl_tmpBranchRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			// The reader is disposed when mapping finishes, even if mapping throws.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
		}		
		
		/// <summary>
		/// Gets a <see cref="DataTable"/> containing the selected data.
		/// The provided WHERE clause and ORDER BY clause may reference the default alias, 'main'.
		/// </summary>
		/// <remarks>
		/// This method is implemented for backwards compatibility.
		/// It calls GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount).
		/// </remarks>
		public DataTable GetAsDataTable(string whereSql, string orderBySql) {
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets a <see cref="DataTable"/> containing the selected data.
		/// The provided WHERE clause and ORDER BY clause may reference the default alias, 'main'.
		/// </summary>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
		}		

		/// <summary>
		/// Provides a single point in code for generating the prototype's SELECT
		/// statement based on the WHERE clause and ORDER BY clause arguments passed in.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {

			// whereSql and orderBySql are appended verbatim. A null or empty fragment simply omits
			// its clause, so CreateGetCommand(null, null) selects the whole table.
			string commandText = "SELECT * FROM [dbo].[tbl_tmpBranch]";
			if ((null != whereSql) && (0 < whereSql.Length))
				commandText += " WHERE " + whereSql;
			if ((null != orderBySql) && (0 < orderBySql.Length))
				commandText += " ORDER BY " + orderBySql;

			return _db.CreateCommand(commandText);
		}


		public virtual tbl_tmpBranchRow GetByPrimaryKey(int spId, int sourceItemId, int sourceVersionFrom) {
			// Each placeholder name must match a name later given to AddParameter, because the
			// values are bound by those names.
			string whereSql = "[SpId]=" + _db.CreateSqlParameterName("SpId") + " AND [SourceItemId]=" + _db.CreateSqlParameterName("SourceItemId") + " AND [SourceVersionFrom]=" + _db.CreateSqlParameterName("SourceVersionFrom");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, SpIdColumnName, spId);
			AddParameter(cmd, SourceItemIdColumnName, sourceItemId);
			AddParameter(cmd, SourceVersionFromColumnName, sourceVersionFrom);
			// The key is composite, so at most one row is expected. An empty result yields null.
			tbl_tmpBranchRow[] rows = MapRecords(cmd);
			if (0 < rows.Length)
				return rows[0];
			return null;
		}


		public virtual void Insert(tbl_tmpBranchRow value) {

			// The column list and placeholders follow the same order as the parameters added
			// below.
			string commandText = "INSERT INTO [dbo].[tbl_tmpBranch] ([SpId], [SourceItemId], [TargetItemId], [SourceVersionFrom], [SourceServerItem], [TargetServerItem], [LockStatus], [Extension]) VALUES (" + _db.CreateSqlParameterName("SpId") + ", " + _db.CreateSqlParameterName("SourceItemId") + ", " + _db.CreateSqlParameterName("TargetItemId") + ", " + _db.CreateSqlParameterName("SourceVersionFrom") + ", " + _db.CreateSqlParameterName("SourceServerItem") + ", " + _db.CreateSqlParameterName("TargetServerItem") + ", " + _db.CreateSqlParameterName("LockStatus") + ", " + _db.CreateSqlParameterName("Extension") + ")";
			IDbCommand cmd = _db.CreateCommand(commandText);

			AddParameter(cmd, SpIdColumnName, value.SpId);
			AddParameter(cmd, SourceItemIdColumnName, value.SourceItemId);
			// TargetItemId and LockStatus are the nullable columns that have an Is…Null flag. When
			// the flag is set, DBNull is sent instead of the property's value.
			AddParameter(cmd, TargetItemIdColumnName, value.IsTargetItemIdNull ? DBNull.Value : (object) value.TargetItemId);
			AddParameter(cmd, SourceVersionFromColumnName, value.SourceVersionFrom);
			AddParameter(cmd, SourceServerItemColumnName, value.SourceServerItem);
			AddParameter(cmd, TargetServerItemColumnName, value.TargetServerItem);
			AddParameter(cmd, LockStatusColumnName, value.IsLockStatusNull ? DBNull.Value : (object) value.LockStatus);
			AddParameter(cmd, ExtensionColumnName, value.Extension);

			cmd.ExecuteNonQuery();
		}


		public virtual bool Update(tbl_tmpBranchRow value) {
			// Only non-key columns are in SET. The three key columns appear only in WHERE, so this
			// method cannot change a row's key.
			string commandText = "UPDATE [dbo].[tbl_tmpBranch] SET [TargetItemId]=" + _db.CreateSqlParameterName("TargetItemId") + ", [SourceServerItem]=" + _db.CreateSqlParameterName("SourceServerItem") + ", [TargetServerItem]=" + _db.CreateSqlParameterName("TargetServerItem") + ", [LockStatus]=" + _db.CreateSqlParameterName("LockStatus") + ", [Extension]=" + _db.CreateSqlParameterName("Extension") + " WHERE [SpId]=" + _db.CreateSqlParameterName("SpId") + " AND [SourceItemId]=" + _db.CreateSqlParameterName("SourceItemId") + " AND [SourceVersionFrom]=" + _db.CreateSqlParameterName("SourceVersionFrom");
			IDbCommand cmd = _db.CreateCommand(commandText);
			
			// Parameters are added in the order their placeholders appear in the statement text:
			// SET columns first, then key columns.
			AddParameter(cmd, TargetItemIdColumnName, value.IsTargetItemIdNull ? DBNull.Value : (object) value.TargetItemId);
			AddParameter(cmd, SourceServerItemColumnName, value.SourceServerItem);
			AddParameter(cmd, TargetServerItemColumnName, value.TargetServerItem);
			AddParameter(cmd, LockStatusColumnName, value.IsLockStatusNull ? DBNull.Value : (object) value.LockStatus);
			AddParameter(cmd, ExtensionColumnName, value.Extension);
			AddParameter(cmd, SpIdColumnName, value.SpId);
			AddParameter(cmd, SourceItemIdColumnName, value.SourceItemId);
			AddParameter(cmd, SourceVersionFromColumnName, value.SourceVersionFrom);
			
			// The result is true when the database reports at least one affected row, and false
			// when no row had this key.
			return (0 != cmd.ExecuteNonQuery());
		}


		/// <summary>
		/// Updates the database with the inserts/updates/deletes made to the provided <see cref="DataTable"/>.
		/// </summary>
		/// <remarks>
		/// This method calls Update(table, true);
		/// </remarks>
		public void Update(DataTable table) {
			Update(table, true);
		}

		/// <summary>
		/// Updates the database with the inserts/updates/deletes made to the provided <see cref="DataTable"/>.
		/// </summary>
		/// <remarks>
		/// acceptChanges determines whether or not to call DataRow.AcceptChanges()
		/// after the row has been inserted/updated/deleted.
		/// </remarks>
		public virtual void Update(DataTable table, bool acceptChanges) {
			// Rows are walked from last to first because AcceptChanges on a deleted row removes it
			// from the collection. Going backwards keeps the indices of rows not yet visited
			// stable.
			DataRowCollection rows = table.Rows;
			for (int i = rows.Count - 1; 0 <= i; i--) {
				DataRow row = rows[i];
				switch (row.RowState) {
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A Deleted row's values cannot be read, so RejectChanges restores the
						// original values long enough to read the key. The key used is therefore
						// the one the row had before any edits.
						row.RejectChanges();
						try {
							DeleteByPrimaryKey(((int) row[SpIdColumnName]), ((int) row[SourceItemIdColumnName]), ((int) row[SourceVersionFromColumnName]));
						} finally {
							// Putting the row back into the Deleted state in finally keeps the
							// table's view consistent even if the database delete throws.
							row.Delete();
						}
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Modified:
						// The bool result of Update is ignored, so a modified row whose key
						// matches nothing in the database is silently skipped.
						Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
					default:
						// Unchanged rows, and any other state, are left untouched.
						continue;
				}
			}
		}



		public bool Delete(tbl_tmpBranchRow value) {
			// Only the key properties of value are used; its other fields play no part in the
			// delete.
			return DeleteByPrimaryKey(value.SpId, value.SourceItemId, value.SourceVersionFrom);
		}


		public virtual bool DeleteByPrimaryKey(int spId, int sourceItemId, int sourceVersionFrom) {
			string whereSql = "[SpId]=" + _db.CreateSqlParameterName("SpId") + " AND [SourceItemId]=" + _db.CreateSqlParameterName("SourceItemId") + " AND [SourceVersionFrom]=" + _db.CreateSqlParameterName("SourceVersionFrom");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, SpIdColumnName, spId);
			AddParameter(cmd, SourceItemIdColumnName, sourceItemId);
			AddParameter(cmd, SourceVersionFromColumnName, sourceVersionFrom);
			// The result is true if at least one row was removed.
			return (0 < cmd.ExecuteNonQuery());
		}


		/// <summary>
		/// The provided WHERE clause may reference the default alias, 'main'.
		/// </summary>
		public int Delete(string whereSql) {
			// Returns the database's affected-row count. A null or empty whereSql produces a
			// DELETE with no WHERE, which removes every row.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}


		/// <summary>
		/// Provides a single point in code for generating the prototype's DELETE
		/// statement based on the WHERE clause arguments passed in.
		/// </summary>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql) {

			// Same pattern as CreateGetCommand: the WHERE text is appended verbatim only when it
			// is non-empty.
			string commandText = "DELETE FROM [dbo].[tbl_tmpBranch]";
			if ((null != whereSql) && (0 < whereSql.Length))
				commandText += " WHERE " + whereSql;

			return _db.CreateCommand(commandText);
		}		

		public int DeleteAll() {
			// The empty string makes CreateDeleteCommand omit the WHERE clause, so this clears the
			// whole table.
			return Delete(string.Empty);
		}

		protected tbl_tmpBranchRow[] MapRecords(IDbCommand command) {
			// The reader is disposed once the rows are mapped.
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecords(reader);
		}
		
		protected tbl_tmpBranchRow[] MapRecords(IDataReader reader) {
			int totalRecordCount = -1;
			// A start of 0 and a length of Int32.MaxValue return every row, and -1 skips counting.
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Paging works on the reader. currentIndex starts at -startIndex, so a row is kept only
		/// once currentIndex is between 1 and length. Example: startIndex 10, length 5, 23 rows
		/// gives currentIndex values -9..13, so rows 11 to 15 are kept. If totalRecordCount is 0 on
		/// entry, reading continues to the end and the total becomes 13+10=23. Otherwise reading
		/// stops after row 15 and the total is set to -1.
		/// </summary>
		protected virtual tbl_tmpBranchRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (0 > startIndex)
				throw(new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero."));
			if (0 > length)
				throw(new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero."));

			// Ordinals are looked up by name once, so the mapping does not depend on the column
			// order that SELECT * returns.
			int sinkHoleIndex = reader.GetOrdinal(SpIdColumnName);
			int sourceItemIdIndex = reader.GetOrdinal(SourceItemIdColumnName);
			int targetItemIdIndex = reader.GetOrdinal(TargetItemIdColumnName);
			int sourceVersionFromIndex = reader.GetOrdinal(SourceVersionFromColumnName);
			int sourceServerItemIndex = reader.GetOrdinal(SourceServerItemColumnName);
			int targetServerItemIndex = reader.GetOrdinal(TargetServerItemColumnName);
			int lockStatusIndex = reader.GetOrdinal(LockStatusColumnName);
			int extensionIndex = reader.GetOrdinal(ExtensionColumnName);
			
			ArrayList resultRows = new ArrayList();
			int currentIndex = -startIndex;
			while (reader.Read()) {
				currentIndex++;
				// When length is 0 this is never true, so the result is empty even though the
				// reader is still read through.
				if ((0 < currentIndex) && (currentIndex <= length)) {
					tbl_tmpBranchRow resultRow = new tbl_tmpBranchRow();
					resultRows.Add(resultRow);
					
					resultRow.SpId = Convert.ToInt32(reader.GetValue(sinkHoleIndex));
					resultRow.SourceItemId = Convert.ToInt32(reader.GetValue(sourceItemIdIndex));
					// TargetItemId, LockStatus and Extension are nullable in the database. When
					// the value is DBNull, the property keeps the default of a new
					// tbl_tmpBranchRow.
					if (!reader.IsDBNull(targetItemIdIndex))
						resultRow.TargetItemId = Convert.ToInt32(reader.GetValue(targetItemIdIndex));
					resultRow.SourceVersionFrom = Convert.ToInt32(reader.GetValue(sourceVersionFromIndex));
					resultRow.SourceServerItem = Convert.ToString(reader.GetValue(sourceServerItemIndex));
					resultRow.TargetServerItem = Convert.ToString(reader.GetValue(targetServerItemIndex));
					if (!reader.IsDBNull(lockStatusIndex))
						resultRow.LockStatus = Convert.ToByte(reader.GetValue(lockStatusIndex));
					if (!reader.IsDBNull(extensionIndex))
						resultRow.Extension = Convert.ToString(reader.GetValue(extensionIndex));

					// The early exit is taken only when the caller did not ask for a total. Asking
					// for one forces a read to the end of the result.
					if ((currentIndex == length) && (totalRecordCount != 0))
						break;
				}
			}
		
			// currentIndex + startIndex equals the number of rows read, which is the full count
			// only when the loop was not cut short.
			totalRecordCount = ((0 == totalRecordCount) ? currentIndex + startIndex : (-1));
			return (tbl_tmpBranchRow[])resultRows.ToArray(typeof(tbl_tmpBranchRow));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command) {
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecordsToDataTable(reader);
		}
		
		protected DataTable MapRecordsToDataTable(IDataReader reader) {
			// Unlike MapRecords(reader), this passes 0, so the total is counted. With length
			// Int32.MaxValue that makes no difference to which rows are loaded.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// The skip, take and count rules are the same as in MapRecords, but rows are copied as raw
		/// value arrays instead of mapped objects.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (0 > startIndex)
				throw(new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero."));
			if (0 > length)
				throw(new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero."));

			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;
			
			DataTable table = CreateDataTable();
			// BeginLoadData suspends notifications, index maintenance and constraint checks while
			// rows are loaded. EndLoadData turns them back on and can throw if a loaded row breaks
			// a constraint.
			table.BeginLoadData();
			// One buffer is reused for every row, because LoadDataRow copies the values into the
			// new row.
			object[] values = new object[fieldCount];
			while (reader.Read()) {
				currentIndex++;
				if ((0 < currentIndex) && (currentIndex <= length)) {
					reader.GetValues(values);
					// Values are matched to columns by position, so this relies on the query
					// returning columns in the order CreateDataTable defines them. Passing true
					// marks the loaded rows Unchanged, so Update(DataTable) later sees only edits
					// made after loading.
					table.LoadDataRow(values, true);
					if ((currentIndex == length) && (totalRecordCount != 0))
						break;
				}
			}
			table.EndLoadData();
			
			totalRecordCount = ((0 == totalRecordCount) ? currentIndex + startIndex : (-1));
			return table;
		}
		
		/// <summary>
		/// The casts expect the exact column types set in CreateDataTable (int, string, byte). A
		/// column that is null leaves the object's default value in place.
		/// </summary>
		protected virtual tbl_tmpBranchRow MapRow(DataRow row) {
			tbl_tmpBranchRow mappedObject = new tbl_tmpBranchRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			
			dataColumn = dataTable.Columns[SpIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.SpId = (int) row[dataColumn];
			dataColumn = dataTable.Columns[SourceItemIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.SourceItemId = (int) row[dataColumn];
			dataColumn = dataTable.Columns[TargetItemIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.TargetItemId = (int) row[dataColumn];
			dataColumn = dataTable.Columns[SourceVersionFromColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.SourceVersionFrom = (int) row[dataColumn];
			dataColumn = dataTable.Columns[SourceServerItemColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.SourceServerItem = (string) row[dataColumn];
			dataColumn = dataTable.Columns[TargetServerItemColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.TargetServerItem = (string) row[dataColumn];
			dataColumn = dataTable.Columns[LockStatusColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.LockStatus = (byte) row[dataColumn];
			dataColumn = dataTable.Columns[ExtensionColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Extension = (string) row[dataColumn];
				
			return mappedObject;
		}

		/// <summary>
		/// The schema mirrors the table: key and server-item columns reject nulls, while
		/// TargetItemId, LockStatus and Extension allow them. The string lengths are enforced by
		/// the DataTable when values are set. No primary key is defined on it.
		/// </summary>
		protected virtual DataTable CreateDataTable() {
			DataTable resultTable = new DataTable();
			resultTable.TableName = "tbl_tmpBranch";
			DataColumn dataColumn;
			
			dataColumn = resultTable.Columns.Add(SpIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = resultTable.Columns.Add(SourceItemIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = resultTable.Columns.Add(TargetItemIdColumnName, typeof(int));
			dataColumn = resultTable.Columns.Add(SourceVersionFromColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = resultTable.Columns.Add(SourceServerItemColumnName, typeof(string));
			dataColumn.MaxLength = 260;
			dataColumn.AllowDBNull = false;
			dataColumn = resultTable.Columns.Add(TargetServerItemColumnName, typeof(string));
			dataColumn.MaxLength = 520;
			dataColumn.AllowDBNull = false;
			dataColumn = resultTable.Columns.Add(LockStatusColumnName, typeof(byte));
			dataColumn = resultTable.Columns.Add(ExtensionColumnName, typeof(string));
			dataColumn.MaxLength = 260;

			return resultTable;
		}


		/// <summary>
		/// The DbType is chosen from the column name, so paramName must be one of the column-name
		/// constants. Any other name throws ArgumentException before anything is added to cmd.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
			IDbDataParameter param;
			switch (paramName) {
				case SpIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case SourceItemIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case TargetItemIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case SourceVersionFromColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case SourceServerItemColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case TargetServerItemColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case LockStatusColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Byte, value);
					break;
				case ExtensionColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				default:
					throw(new ArgumentException("Unknown parameter name (" + paramName + ")."));
			}

			return param;
		}
	}
}
