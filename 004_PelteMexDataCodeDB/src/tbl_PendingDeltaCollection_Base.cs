/*
 * Reads and writes rows of the [dbo].[tbl_PendingDelta] table through a TfsVersionControl object
 * that builds commands, names parameters and opens readers. Queries build a SELECT in
 * CreateGetCommand and run it. The reader is then mapped either into typed row objects by
 * MapRecords or into a DataTable shaped by CreateDataTable, with optional paging and row counting.
 * Writes build INSERT, UPDATE or DELETE text keyed on the pair ItemId and VersionOld, and every
 * value goes through AddParameter, which picks the DbType from the column name. Update(DataTable)
 * replays the Added, Deleted and Modified rows of a table through these single-row writes.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace PelteMex.Data.CodeDB
{
	#region tbl_PendingDeltaCollection

	/// <summary>
	/// Summary description for tbl_PendingDelta.
	/// </summary>
	public abstract class tbl_PendingDeltaCollection_Base
	{
		#region Member Variables

		/// <summary>
		/// Source of every command, parameter and reader; set once by the constructor and shared by
		/// all methods.
		/// </summary>
		private TfsVersionControl _db;

		#endregion Member Variables

		#region Database and DataTable Columns

		/// <summary>
		/// Each name serves three roles: the column read from the reader, the DataTable column, and
		/// the parameter name passed to AddParameter, whose switch rejects any other string.
		/// </summary>
		public const String ItemIdColumnName = "ItemId";
		public const String VersionOldColumnName = "VersionOld";
		public const String VersionNewColumnName = "VersionNew";
		public const String CreationDateColumnName = "CreationDate";
		public const String TempFileIdColumnName = "TempFileId";
		public const String RetriesColumnName = "Retries";
		#endregion

		public tbl_PendingDeltaCollection_Base(TfsVersionControl db)
		{
			_db = db;
		}

		protected TfsVersionControl Database
		{
			get { return _db; }
		}
		
		#region Standard Data Selection Methods
		
		public virtual tbl_PendingDeltaRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		protected virtual IDbCommand CreateGetAllCommand()
		{
			// Null for both parts leaves the SELECT with no WHERE or ORDER BY, so every row is
			// returned.
			return CreateGetCommand(null,null);
		}

		public tbl_PendingDeltaRow GetRow(string whereSql)
		{
			// Passing -1 rather than 0 as the count lets the mapper stop after the first row
			// instead of reading the rest just to count them; with a length of 1 only the first
			// matching row is kept.
			int totalRowCount = -1;
			tbl_PendingDeltaRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRowCount);
			return rows.Length == 0 ? null : rows[0];
		}


		public tbl_PendingDeltaRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRowCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRowCount);
		}

		/// <summary>
		/// startIndex is the number of matching rows to skip and length the most to return. If
		/// totalRecordCount is 0 on entry, reading goes on to the end and it comes back holding the
		/// number of rows the query matched; any other value comes back as -1.
		/// </summary>
		public virtual tbl_PendingDeltaRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The using block disposes the reader when mapping returns or throws, including when
			// the mapper stops early.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRowCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRowCount);
		}

		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// whereSql and orderBySql are appended as SQL text after WHERE and ORDER BY, and null or
		/// empty leaves that clause out. GetByPrimaryKey puts values in as placeholders and adds
		/// the matching parameters to the returned command before running it.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			String sql = @"SELECT * FROM [dbo].[tbl_PendingDelta]";
			if (null != whereSql && 0 < whereSql.Length) sql += " WHERE " + whereSql;
			if (null != orderBySql && 0 < orderBySql.Length) sql += " ORDER BY " + orderBySql;
			return _db.CreateCommand(sql);
		}

		public virtual tbl_PendingDeltaRow GetByPrimaryKey(int itemId, int versionOld)
		{
			// The placeholder names come from the same constants later passed to AddParameter, so
			// the names in the SQL text and on the command line up.
			String whereSql = "[ItemId]=" + _db.CreateSqlParameterName(ItemIdColumnName) + " AND [VersionOld]=" + _db.CreateSqlParameterName(VersionOldColumnName);
			
			IDbCommand command = CreateGetCommand(whereSql, null);
			AddParameter(command, ItemIdColumnName, itemId);
			AddParameter(command, VersionOldColumnName, versionOld);
			tbl_PendingDeltaRow[] rows = MapRecords(command);
			// Null when no row matches; if several did, only the first one read is returned.
			return rows.Length == 0 ? null : rows[0];
		}

		#endregion Standard Data Selection Methods

		#region Standard Data Modification Methods

		/// <summary>
		/// All six columns are sent. TempFileId and Retries go as DBNull when the row marks them
		/// null, while the other four are always taken from the row's values.
		/// </summary>
		public virtual void Insert(tbl_PendingDeltaRow value)
		{
			String sql = @"INSERT INTO [dbo].[tbl_PendingDelta] ([ItemId], [VersionOld], [VersionNew], [CreationDate], [TempFileId], [Retries]) VALUES (" +
				_db.CreateSqlParameterName(ItemIdColumnName) + ", " +
				_db.CreateSqlParameterName(VersionOldColumnName) + ", " +
				_db.CreateSqlParameterName(VersionNewColumnName) + ", " +
				_db.CreateSqlParameterName(CreationDateColumnName) + ", " +
				_db.CreateSqlParameterName(TempFileIdColumnName) + ", " +
				_db.CreateSqlParameterName(RetriesColumnName) + ")";
		
			IDbCommand command = _db.CreateCommand(sql);
			AddParameter(command, ItemIdColumnName, value.ItemId);
			AddParameter(command, VersionOldColumnName, value.VersionOld);
			AddParameter(command, VersionNewColumnName, value.VersionNew);
			AddParameter(command, CreationDateColumnName, value.CreationDate);
			AddParameter(command, TempFileIdColumnName, value.IsTempFileIdNull ? DBNull.Value : (Object)value.TempFileId);
			AddParameter(command, RetriesColumnName, value.IsRetriesNull ? DBNull.Value : (Object)value.Retries);
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Only VersionNew, CreationDate, TempFileId and Retries are changed; the key pair selects
		/// the row and cannot be altered this way. Returns false when no row has that key.
		/// </summary>
		public virtual bool Update(tbl_PendingDeltaRow value)
		{
			String sql = @"UPDATE [dbo].[tbl_PendingDelta] SET [VersionNew]=" + _db.CreateSqlParameterName(VersionNewColumnName) +
				", [CreationDate]=" + _db.CreateSqlParameterName(CreationDateColumnName) +
				", [TempFileId]=" + _db.CreateSqlParameterName(TempFileIdColumnName) +
				", [Retries]=" + _db.CreateSqlParameterName(RetriesColumnName) + " WHERE [ItemId]=" + _db.CreateSqlParameterName(ItemIdColumnName) +
				" AND [VersionOld]=" + _db.CreateSqlParameterName(VersionOldColumnName);
		
			IDbCommand command = _db.CreateCommand(sql);
			// Parameters are added in the order their placeholders appear in the SQL text, so
			// binding still lines up if the placeholders are positional.
			AddParameter(command, VersionNewColumnName, value.VersionNew);
			AddParameter(command, CreationDateColumnName, value.CreationDate);
			AddParameter(command, TempFileIdColumnName, value.IsTempFileIdNull ? DBNull.Value : (Object)value.TempFileId);
			AddParameter(command, RetriesColumnName, value.IsRetriesNull ? DBNull.Value : (Object)value.Retries);
			AddParameter(command, ItemIdColumnName, value.ItemId);
			AddParameter(command, VersionOldColumnName, value.VersionOld);

			int rows = command.ExecuteNonQuery();
			return 0 != rows;
		}

		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Rows are visited from last to first because accepting changes on a deleted row removes
		/// it from Rows, which in a forward loop would shift the index of rows not yet visited.
		/// Unchanged rows are skipped. With acceptChanges false, rows keep their state, so a later
		/// call sends the same changes again. A failing write throws and leaves the lower-index
		/// rows unprocessed.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			for (int i = rows.Count - 1; 0 <= i; i--)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
					{
						Insert(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					}
					case DataRowState.Deleted:
					{
						/*
						 * Setting this will allow the delete if we use it
						 * but will result in an exception for all others
						 */
						row.RejectChanges();
						// A Deleted row's current values cannot be read, so RejectChanges first
						// restores them to get the key. The finally re-marks the row as Deleted
						// even when the database delete throws.
						try
						{
							DeleteByPrimaryKey((int)row[ItemIdColumnName], (int)row[VersionOldColumnName]);
						}
						finally
						{
							/* 
							 * The Data Adapter does the same as we just did if it deals 
							 * with deleted rows - sets them to detached
							 */
							row.Delete();
						}
						if (acceptChanges) row.AcceptChanges();
						break;
					}
					case DataRowState.Modified:
					{
						Update(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					}
				}
			}
	
		}


		#region Strongly Typed Parameter Methods

        /// <summary>
        /// Only the key properties of value are used; returns true when a row was removed.
        /// </summary>
        public bool Delete(tbl_PendingDeltaRow value)
        {
            return DeleteByPrimaryKey(
                value.ItemId, value.VersionOld);
        }

		public virtual bool DeleteByPrimaryKey(int itemId, int versionOld)
		{
			String whereSql = "[ItemId]=" + _db.CreateSqlParameterName(ItemIdColumnName) + " AND [VersionOld]=" + _db.CreateSqlParameterName(VersionOldColumnName);
			
			IDbCommand command = CreateDeleteCommand(whereSql);
			AddParameter(command, ItemIdColumnName, itemId);
			AddParameter(command, VersionOldColumnName, versionOld);
			int rows = command.ExecuteNonQuery();
			// True when at least one row was deleted.
			return 0 < rows;
		}

		#endregion Strongly Typed Parameter Methods

		#endregion Standard Data Modification Methods

		#region Special Data Modification Methods
		
		/// <summary>
		/// null or empty whereSql deletes every row in the table; returns the number of rows
		/// removed.
		/// </summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			String sql = @"DELETE FROM [dbo].[tbl_PendingDelta]";
			if (null != whereSql && 0 < whereSql.Length) sql += " WHERE " + whereSql;
			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// An empty condition makes CreateDeleteCommand add no WHERE clause.
		/// </summary>
		public int DeleteAll()
		{
			return Delete("");
		}
		
		#endregion Special Data Modification Methods
	
		#region Map To Array

		protected tbl_PendingDeltaRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		protected tbl_PendingDeltaRow[] MapRecords(IDataReader reader)
		{
			int totalRowCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRowCount);
		}

		/// <summary>
		/// currentIndex starts at -startIndex and rises by one for each row read, so a row is kept
		/// only when it lands in 1..length. Example: startIndex 2 and length 3 over 10 rows give -1
		/// and 0 for the first two rows, which are skipped, and keep rows three to five at 1, 2 and
		/// 3. The loop then breaks or, when totalRecordCount was 0, reads on to 8, and 8 + 2
		/// reports 10 rows.
		/// </summary>
		protected virtual tbl_PendingDeltaRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
		
			// Each column is looked up once, before the loop; GetOrdinal throws if the result set
			// lacks one of these names.
			int itemId_index = reader.GetOrdinal(ItemIdColumnName);
			int versionOld_index = reader.GetOrdinal(VersionOldColumnName);
			int versionNew_index = reader.GetOrdinal(VersionNewColumnName);
			int creationDate_index = reader.GetOrdinal(CreationDateColumnName);
			int tempFileId_index = reader.GetOrdinal(TempFileIdColumnName);
			int retries_index = reader.GetOrdinal(RetriesColumnName);
			ArrayList records = new ArrayList();
			int currentIndex = -startIndex;
			while (reader.Read())
			{
				currentIndex ++;
				if (0 < currentIndex && currentIndex <= length)
				{
					tbl_PendingDeltaRow record = new tbl_PendingDeltaRow();
					records.Add(record);

					// The four required columns are converted with no null check, so a DBNull
					// there makes Convert throw. The two nullable ones are set only when the
					// reader holds a value.
					record.ItemId = Convert.ToInt32(reader.GetValue(itemId_index));
					record.VersionOld = Convert.ToInt32(reader.GetValue(versionOld_index));
					record.VersionNew = Convert.ToInt32(reader.GetValue(versionNew_index));
					record.CreationDate = Convert.ToDateTime(reader.GetValue(creationDate_index));
					if (!reader.IsDBNull(tempFileId_index))
						record.TempFileId = Convert.ToInt32(reader.GetValue(tempFileId_index));
					if (!reader.IsDBNull(retries_index))
						record.Retries = Convert.ToInt32(reader.GetValue(retries_index));

					if (currentIndex == length && 0 != totalRecordCount) break;
				}
			}

			// When no total was asked for, -1 comes back rather than a partial count.
			totalRecordCount = 0 == totalRecordCount ? currentIndex + startIndex : -1;
			return (tbl_PendingDeltaRow[])records.ToArray(typeof(tbl_PendingDeltaRow));
		}

		#endregion

		#region Map To DataTable

		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Starting at 0 makes the paged overload read to the end to count, and that count is
			// then discarded.
			int totalRowCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRowCount);
		}

		/// <summary>
		/// Values are loaded by position: GetValues fills the buffer in result-set order and
		/// LoadDataRow matches it to the columns of CreateDataTable in order, so the SELECT *
		/// column order must match that table. Paging and counting follow the same rules as
		/// MapRecords.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
		
			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;
			
			DataTable table = CreateDataTable();
			// BeginLoadData holds back notifications, index upkeep and constraint checks until
			// EndLoadData, which then checks rules such as the non-null columns and can throw.
			table.BeginLoadData();
			Object[] values = new Object[fieldCount];
			while (reader.Read())
			{
				currentIndex ++;
				if (0 < currentIndex && currentIndex <= length)
				{
					reader.GetValues(values);
					// true marks each loaded row as Unchanged, so handing this table straight to
					// Update(DataTable) writes nothing until rows are edited.
					table.LoadDataRow(values, true);
					if (currentIndex == length && 0 != totalRecordCount) break;
				}
			}
			table.EndLoadData();

			totalRecordCount = 0 == totalRecordCount ? currentIndex + startIndex : -1;
			
			return table;
		}

		#endregion

		#region Row - Data Mapping

		/// <summary>
		/// Copies the current values of row into a new typed row by column name, and a null cell
		/// leaves that property unset. The casts are direct, so each cell must hold exactly an int
		/// or a DateTime, as the columns from CreateDataTable do.
		/// </summary>
		protected virtual tbl_PendingDeltaRow MapRow(DataRow row)
		{
			tbl_PendingDeltaRow mappedObject = new tbl_PendingDeltaRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			
			// ItemId
			dataColumn = dataTable.Columns[ItemIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ItemId = (int)row[dataColumn];
			// VersionOld
			dataColumn = dataTable.Columns[VersionOldColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.VersionOld = (int)row[dataColumn];
			// VersionNew
			dataColumn = dataTable.Columns[VersionNewColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.VersionNew = (int)row[dataColumn];
			// CreationDate
			dataColumn = dataTable.Columns[CreationDateColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.CreationDate = (DateTime)row[dataColumn];
			// TempFileId
			dataColumn = dataTable.Columns[TempFileIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.TempFileId = (int)row[dataColumn];
			// Retries
			dataColumn = dataTable.Columns[RetriesColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Retries = (int)row[dataColumn];
			
			return mappedObject;
		}


		#endregion

		#region Create DataTable

		/// <summary>
		/// Column order here is the order MapRecordsToDataTable loads values in. ItemId,
		/// VersionOld, VersionNew and CreationDate refuse nulls, while TempFileId and Retries allow
		/// them.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "tbl_PendingDelta";

			DataColumn column;
			column = table.Columns.Add(ItemIdColumnName, typeof(int));
			column.AllowDBNull = false;
			column = table.Columns.Add(VersionOldColumnName, typeof(int));
			column.AllowDBNull = false;
		
			column = table.Columns.Add(VersionNewColumnName, typeof(int));
			column.AllowDBNull = false;
			column = table.Columns.Add(CreationDateColumnName, typeof(DateTime));
			column.AllowDBNull = false;
			column = table.Columns.Add(TempFileIdColumnName, typeof(int));
			column = table.Columns.Add(RetriesColumnName, typeof(int));
			
			return table;
		}

		#endregion
	
		#region Add Parameter

		/// <summary>
		/// Matches paramName against the column constants to choose the DbType and hands the rest
		/// to the database object; any other name throws ArgumentException. value may be DBNull for
		/// the nullable columns.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			switch (paramName)
			{
				case ItemIdColumnName:
					return _db.AddParameter(cmd,paramName,DbType.Int32,value);
		
				case VersionOldColumnName:
					return _db.AddParameter(cmd,paramName,DbType.Int32,value);
		
				case VersionNewColumnName:
					return _db.AddParameter(cmd,paramName,DbType.Int32,value);
                case CreationDateColumnName:
                    return _db.AddParameter(cmd,paramName,DbType.DateTime,value);
		
				case TempFileIdColumnName:
					return _db.AddParameter(cmd,paramName,DbType.Int32,value);
				case RetriesColumnName:
					return _db.AddParameter(cmd,paramName,DbType.Int32,value);
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}

		#endregion
	}

	#endregion tbl_PendingDeltaCollection
}
