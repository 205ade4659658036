/*
 * Reads and writes rows of [dbo].[tbl_PendingChangeset] through the TfsBuild object held in _db,
 * returning either tbl_PendingChangesetRow arrays or untyped DataTables. Every statement starts in
 * CreateGetCommand, CreateDeleteCommand or a fixed INSERT/UPDATE string, and AddParameter then
 * attaches typed values keyed by the column-name constants. Readers are opened in using blocks and
 * turned into results by MapRecords or MapRecordsToDataTable, which share one paging scheme driven
 * by startIndex, length and totalRecordCount. Update(DataTable) walks a table's changed rows and
 * replays each one as Insert, Update or DeleteByPrimaryKey, with MapRow turning each DataRow back
 * into a row object.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlTypes;


namespace PelteMex.Data.BuildDB
{
	public abstract class tbl_PendingChangesetCollection_Base
	{
		public const string DefinitionIdColumnName = "DefinitionId";
		public const string ChangesetIdColumnName = "ChangesetId";
		public const string ChangesetVersionColumnName = "ChangesetVersion";
		public const string ChangesetOwnerColumnName = "ChangesetOwner";
		
		
		/// <summary>
		/// Set once by the constructor; every command in this class is created and run through it,
		/// and subclasses reach it through Database.
		/// </summary>
		private TfsBuild _db;
		
		
		public tbl_PendingChangesetCollection_Base(TfsBuild db)
		{
			_db = db;
		}
		
		protected TfsBuild Database
		{
			get { return _db; }
		}
		
		
		#region " GetAll "
		
		// Returns a strongly typed .NET Framework object.
		public virtual tbl_PendingChangesetRow[] GetAll()
		{
			// With no WHERE or ORDER BY, the whole table comes back in whatever order the server
			// returns.
			IDbCommand cmd = CreateGetAllCommand();
			return MapRecords(cmd);
		}
		
		// Returns an loosely typed .NET Framework object.
		public virtual DataTable GetAllAsDataTable()
		{
			IDbCommand cmd = CreateGetAllCommand();
			// The columns come from CreateDataTable, and every row is read.
			return MapRecordsToDataTable(cmd);
		}
		
		// Returns a command with the correct format for GetAll
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}
		#endregion
		
		
		#region " Get "
		
		// Returns a strongly typed .NET Framework object.
		public tbl_PendingChangesetRow GetRow(string whereSql)
		{	
			// A value other than 0 turns off counting, so MapRecords may stop reading early.
			int totalRecordCount = -1;
			
			tbl_PendingChangesetRow[] results;
			// Asks for startIndex 0 and length 1, so MapRecords breaks after the first matching
			// row instead of reading the rest.
			results = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			
			// An empty array means nothing matched, which the caller sees as null.
			if (results.Length > 0)
			{
				return results[0];
			}
			else
			{
				return null;
			}
		}
		
		// Returns a strongly typed .NET Framework object.
		public tbl_PendingChangesetRow[] GetAsArray(string whereSql, string orderBySql)
		{
			// -1 turns off counting, and int.MaxValue makes the page cover every row.
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		// Returns a strongly typed .NET Framework object.
		public virtual tbl_PendingChangesetRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql);
			
			// The reader is disposed when mapping ends, even if MapRecords throws.
			using (IDataReader reader = _db.ExecuteReader(cmd))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		// Returns an loosely typed .NET Framework object.
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}
		
		// Returns an loosely typed .NET Framework object.
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql);
			using (IDataReader reader = _db.ExecuteReader(cmd))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		// Returns a command with the correct format for the Get method overloads
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// whereSql and orderBySql are appended verbatim, so they must be valid SQL fragments;
			// null or empty values leave the clause out. Example: "[ChangesetId]>5" and
			// "[ChangesetId]" give SELECT * FROM [dbo].[tbl_PendingChangeset] WHERE
			// [ChangesetId]>5 ORDER BY [ChangesetId].
			string sqlCmd = "SELECT * FROM [dbo].[tbl_PendingChangeset]";
			if (whereSql != null && whereSql.Length > 0)
			{
				sqlCmd += " WHERE " + whereSql;
			}
			
			if (orderBySql != null && orderBySql.Length > 0)
			{
				sqlCmd += " ORDER BY " + orderBySql;
			}
			
			return _db.CreateCommand(sqlCmd);
		}
		#endregion
		#region " GetByPrimaryKey "
		
		// Returns a strongly typed .NET Framework object.
		public virtual tbl_PendingChangesetRow GetByPrimaryKey(int DefinitionId, int ChangesetId)
		{
			// The same constants are passed to CreateSqlParameterName here and to AddParameter
			// below, so each placeholder and its value share one name.
			string whereSql = "[DefinitionId]=" + _db.CreateSqlParameterName(DefinitionIdColumnName) + " AND [ChangesetId]=" + _db.CreateSqlParameterName(ChangesetIdColumnName);
			
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			
			AddParameter(cmd, DefinitionIdColumnName, DefinitionId);
			AddParameter(cmd, ChangesetIdColumnName, ChangesetId);
			
			
			tbl_PendingChangesetRow[] results;
			
			results = MapRecords(cmd);
			
			
			// Only the first result is returned, and no match gives null.
			if (results.Length > 0)
			{
				return results[0];
			}
			else
			{
				return null;
			}
		}
		#endregion
		#region " GetByDefinitionId "
		
		// Returns a strongly typed .NET Framework object.
		public virtual tbl_PendingChangesetRow[] GetByDefinitionId(int DefinitionId)
		{
			IDbCommand cmd = CreateGetByDefinitionIdCommand(DefinitionId);
			return MapRecords(cmd);
		}
		
		// Returns an loosely typed .NET Framework object.
		public virtual DataTable GetByDefinitionIdAsDataTable(int DefinitionId)
		{
			IDbCommand cmd = CreateGetByDefinitionIdCommand(DefinitionId);
			return MapRecordsToDataTable(cmd);
		}

		// Returns a command with the correct format for GetByDefinitionId
		protected virtual IDbCommand CreateGetByDefinitionIdCommand(int DefinitionId)
		{
			// Filters on DefinitionId alone, so every changeset stored for that definition is
			// selected.
			string whereSql = "";
			whereSql += "[DefinitionId]=" + _db.CreateSqlParameterName(DefinitionIdColumnName);
			
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			
			AddParameter(cmd, DefinitionIdColumnName, DefinitionId);
			
			return cmd;
		}
		#endregion
		
		
		#region " Insert Overloads "
		public virtual void Insert(tbl_PendingChangesetRow value)
		{
			// All four columns are written from the row object, including the key pair, which the
			// caller must set.
			string sqlInsert = "INSERT INTO [dbo].[tbl_PendingChangeset] ([DefinitionId], [ChangesetId], [ChangesetVersion], [ChangesetOwner] ) VALUES (" + _db.CreateSqlParameterName(DefinitionIdColumnName) + ", " + _db.CreateSqlParameterName(ChangesetIdColumnName) + ", " + _db.CreateSqlParameterName(ChangesetVersionColumnName) + ", " + _db.CreateSqlParameterName(ChangesetOwnerColumnName) + ");SELECT @@IDENTITY";
			
			IDbCommand cmdInsert = _db.CreateCommand(sqlInsert);

			AddParameter(cmdInsert, DefinitionIdColumnName, value.DefinitionId);
			AddParameter(cmdInsert, ChangesetIdColumnName, value.ChangesetId);
			AddParameter(cmdInsert, ChangesetVersionColumnName, value.ChangesetVersion);
			AddParameter(cmdInsert, ChangesetOwnerColumnName, value.ChangesetOwner);

			// ExecuteNonQuery returns only an affected-row count, so nothing from the trailing
			// SELECT reaches the caller.
			cmdInsert.ExecuteNonQuery();
		}
		#endregion
		
		
		#region " Update Overloads "
		
		// Updates a row in the database. Uses primary key for identifying record
		public virtual bool Update(tbl_PendingChangesetRow value)
		{
			// Only ChangesetVersion and ChangesetOwner are set, and the key pair forms the WHERE.
			// If a row's key changed in memory, the new key decides which database row, if any, is
			// updated.
			string sqlUpdate = "UPDATE [dbo].[tbl_PendingChangeset] SET [ChangesetVersion]=" + _db.CreateSqlParameterName(ChangesetVersionColumnName) + ", [ChangesetOwner]=" + _db.CreateSqlParameterName(ChangesetOwnerColumnName) + " WHERE [DefinitionId]=" + _db.CreateSqlParameterName(DefinitionIdColumnName) + " AND [ChangesetId]=" + _db.CreateSqlParameterName(ChangesetIdColumnName) + "";

			IDbCommand cmdUpdate = _db.CreateCommand(sqlUpdate);
			AddParameter(cmdUpdate, ChangesetVersionColumnName, value.ChangesetVersion);
			AddParameter(cmdUpdate, ChangesetOwnerColumnName, value.ChangesetOwner);
			AddParameter(cmdUpdate, DefinitionIdColumnName, value.DefinitionId);
			AddParameter(cmdUpdate, ChangesetIdColumnName, value.ChangesetId);

			// Any nonzero count reports true, and 0 means no row had that key pair.
			return (cmdUpdate.ExecuteNonQuery() != 0);
		}
		
		// Updates a DataTable. Uses primary key for identifying records
		public void Update(DataTable table)
		{
			// acceptChanges defaults to true, so rows sent to the database are marked Unchanged or
			// removed.
			Update(table, true);
		}
		
		// Updates a DataTable. Uses primary key for identifying records
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Runs from the end because AcceptChanges on a deleted row removes it from Rows.
			// Walking backwards keeps the indices still to be visited valid.
			for (int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];
				// Unchanged and Detached rows match no case and are left as they are.
				switch (row.RowState)
				{
					case DataRowState.Added:
						// AcceptChanges afterwards marks the row Unchanged, so a second Update
						// call does not insert it again.
						Insert(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
					
					case DataRowState.Deleted:
						// A Deleted row's values cannot be read through the default indexer, so
						// its changes are rejected first to bring back the key values needed for
						// the delete.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((int)row[DefinitionIdColumnName], (int)row[ChangesetIdColumnName]);
						}
						finally
						{
							// Re-marks the row Deleted even if the database delete throws, so the
							// table is left as the caller had it.
							row.Delete();
						}
						// AcceptChanges on a Deleted row removes it from the table.
						if (acceptChanges)
						     row.AcceptChanges();
						break;
					
					case DataRowState.Modified:
						// MapRow reads current values, so the edited version is what gets written.
						Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}
		#endregion
		
		
		#region " Delete Overloads "
		
		// Deletes a row in the database. Uses primary key for identifying record
		public bool Delete(tbl_PendingChangesetRow value)
		{
			return DeleteByPrimaryKey(value.DefinitionId, value.ChangesetId);
		}
		
		// Delete by primary key
		public virtual bool DeleteByPrimaryKey(int DefinitionId, int ChangesetId)
		{
			string whereSql = "[DefinitionId]=" + _db.CreateSqlParameterName(DefinitionIdColumnName) + " AND [ChangesetId]=" + _db.CreateSqlParameterName(ChangesetIdColumnName);
				
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, DefinitionIdColumnName, DefinitionId);
			AddParameter(cmd, ChangesetIdColumnName, ChangesetId);

			
			// true if at least one row was removed.
			return (cmd.ExecuteNonQuery() > 0);
		}
		
		public int DeleteByDefinitionId(int DefinitionId)
		{
			IDbCommand cmd = CreateDeleteByDefinitionIdCommand(DefinitionId);
			// Returns the number of rows removed, 0 when the definition has none.
			return cmd.ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteByDefinitionIdCommand(int DefinitionId)
		{
			string whereSql = "";
			whereSql += "[DefinitionId]=" + _db.CreateSqlParameterName(DefinitionIdColumnName);
			
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			
			AddParameter(cmd, DefinitionIdColumnName, DefinitionId);
			
			return cmd;
		}
		#endregion
		
		
		#region " Delete "
		/// <summary>
		/// A null or empty whereSql produces a DELETE with no WHERE, which removes every row;
		/// DeleteAll relies on this.
		/// </summary>
		public int Delete(string whereSql)
		{
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			return cmd.ExecuteNonQuery();
		}
		
		// Returns a command with the correct format for the Delete method overloads
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sqlCmd = "DELETE FROM [dbo].[tbl_PendingChangeset]";
			if (whereSql != null && whereSql.Length > 0)
			{
				sqlCmd += " WHERE " + whereSql;
			}
			
			return _db.CreateCommand(sqlCmd);
		}
		
		public int DeleteAll()
		{
			// The empty filter makes CreateDeleteCommand leave out the WHERE clause.
			return Delete("");
		}
		#endregion
		
		
		#region " MapRecords "

		// Used internally by GetAll, Get, and GetByPrimaryKey
		protected tbl_PendingChangesetRow[] MapRecords(IDbCommand command)
		{
			// The reader is disposed once mapping finishes or throws.
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		// Used internally by GetAll, Get, and GetByPrimaryKey
		protected tbl_PendingChangesetRow[] MapRecords(IDataReader reader)
		{
			// -1 turns off counting, and int.MaxValue covers every row.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		// Used internally by GetAll, Get, and GetByPrimaryKey
		protected virtual tbl_PendingChangesetRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Both limits must be zero or more; a bad value throws before anything is read.
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			
			// Ordinals are looked up by name, so the result's column order does not matter here,
			// unlike in MapRecordsToDataTable. A missing column fails before any row is read.
			int iDefinitionId = reader.GetOrdinal(DefinitionIdColumnName);
			int iChangesetId = reader.GetOrdinal(ChangesetIdColumnName);
			int iChangesetVersion = reader.GetOrdinal(ChangesetVersionColumnName);
			int iChangesetOwner = reader.GetOrdinal(ChangesetOwnerColumnName);

			ArrayList results = new ArrayList();
			// count becomes 1 on the first row of the page. Example: startIndex 2, length 3: rows
			// 1 and 2 reach -1 and 0 and are skipped, and rows 3 to 5 reach 1 to 3 and are mapped.
			int count = (-startIndex);
			
			while (reader.Read())
			{
				count++;
				if (count > 0 && count <= length)
				{
					tbl_PendingChangesetRow record = new tbl_PendingChangesetRow();

					// The record is added before its fields are filled; a database NULL leaves 0
					// for the ints and null for the strings.
					results.Add(record);
					
					if (!reader.IsDBNull(iDefinitionId))
						record.DefinitionId = Convert.ToInt32(reader.GetValue(iDefinitionId));
					
					if (!reader.IsDBNull(iChangesetId))
						record.ChangesetId = Convert.ToInt32(reader.GetValue(iChangesetId));
					
					if (!reader.IsDBNull(iChangesetVersion))
						record.ChangesetVersion = Convert.ToString(reader.GetValue(iChangesetVersion));
					
					if (!reader.IsDBNull(iChangesetOwner))
						record.ChangesetOwner = Convert.ToString(reader.GetValue(iChangesetOwner));
					
					
					// Once the page is full, reading stops unless totalRecordCount was 0. In that
					// case the loop keeps reading to the end, only to count rows. With length 0,
					// no row is mapped and this check is never reached.
					if (count == length && totalRecordCount != 0)
					{
						break;
					}
				}
			}
			
			// Example: 10 rows with startIndex 2 and counting on leave count at 8, so the total is
			// 8 + 2 = 10. Without counting the caller gets -1.
			totalRecordCount = (totalRecordCount == 0 ? (count + startIndex) : (-1));
			
			return (tbl_PendingChangesetRow[]) results.ToArray(typeof(tbl_PendingChangesetRow));
		}
		#endregion
		#region " MapRecordsToDataTable "

		// Used internally by GetAll, Get, and GetByPrimaryKey
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		// Used internally by GetAll, Get, and GetByPrimaryKey
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// 0 requests a count, but it is discarded, and with int.MaxValue every row is read
			// anyway.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		// Used internally by GetAll, Get, and GetByPrimaryKey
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
			
			int fieldCount = reader.FieldCount;
			
			// Same paging as MapRecords: count reaches 1 on the first row of the page.
			int count = (-startIndex);
			
			DataTable results = CreateDataTable();
			// Suspends notifications and constraint checks while rows load.
			results.BeginLoadData();
			
			object[] values = new object[fieldCount];
			
			while (reader.Read())
			{
				count++;
				if (count > 0 && count <= length)
				{
					// Values are taken by position, so SELECT * must return the columns in the
					// order CreateDataTable adds them. The array is refilled for each row.
					reader.GetValues(values);
					// Passing true accepts each loaded row, so the rows start Unchanged. A later
					// Update(table) replays only edits made after loading.
					results.LoadDataRow(values, true);
					
					if (count == length && totalRecordCount != 0)
					{
						break;
					}
				}
			}
			
			// Turns constraint checks back on, so a NULL in any of the four non-nullable columns
			// surfaces here.
			results.EndLoadData();

			totalRecordCount = (totalRecordCount == 0 ? (count + startIndex) : (-1));
			
			return results;
		}
		#endregion
		
		
		#region " MapRow "
		// Maps one DataRow to an object
		protected virtual tbl_PendingChangesetRow MapRow(DataRow row)
		{
			// Looks columns up by name and casts directly, so the table must hold int and string
			// values as CreateDataTable defines them. A null cell leaves the property at 0 or
			// null.
			tbl_PendingChangesetRow mappedObject = new tbl_PendingChangesetRow();

			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			
			dataColumn = dataTable.Columns[DefinitionIdColumnName];
			if (!row.IsNull(dataColumn))
			{
				mappedObject.DefinitionId = (int) row[dataColumn];
			}

			dataColumn = dataTable.Columns[ChangesetIdColumnName];
			if (!row.IsNull(dataColumn))
			{
				mappedObject.ChangesetId = (int) row[dataColumn];
			}

			dataColumn = dataTable.Columns[ChangesetVersionColumnName];
			if (!row.IsNull(dataColumn))
			{
				mappedObject.ChangesetVersion = (string) row[dataColumn];
			}

			dataColumn = dataTable.Columns[ChangesetOwnerColumnName];
			if (!row.IsNull(dataColumn))
			{
				mappedObject.ChangesetOwner = (string) row[dataColumn];
			}

			return mappedObject;
		}
		#endregion
		
		
		#region " CreateDataTable "
		// Creates an untyped DataTable
		protected virtual DataTable CreateDataTable()
		{
			// The column order here must match what SELECT * returns, since MapRecordsToDataTable
			// loads rows by position.
			DataTable results = new DataTable();
			results.TableName = "tbl_PendingChangeset";
			
			DataColumn dataColumn;

			// DefinitionId is read-only here but neither unique nor auto-increment, so a table can
			// hold several changesets for one definition.
			dataColumn = results.Columns.Add(DefinitionIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			dataColumn.Unique = false;
			dataColumn.AutoIncrement = false;

			// ChangesetId stays editable, and an edit changes which database row Update(DataTable)
			// targets.
			dataColumn = results.Columns.Add(ChangesetIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;

			dataColumn = results.Columns.Add(ChangesetVersionColumnName, typeof(string));
			dataColumn.AllowDBNull = false;

			dataColumn = results.Columns.Add(ChangesetOwnerColumnName, typeof(string));
			dataColumn.AllowDBNull = false;

			return results;
		}
		#endregion
		
		#region " AddParameter "
		
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			
			// Each column constant maps to Int32 or String. Any other name throws
			// ArgumentException before the command runs, so a new column needs a case here as well
			// as a constant.
			switch (paramName)
			{
				case DefinitionIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case ChangesetIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case ChangesetVersionColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case ChangesetOwnerColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			
			return param;
		}
		#endregion
	}
}
