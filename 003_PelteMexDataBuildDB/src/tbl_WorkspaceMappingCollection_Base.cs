using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;

using PelteMex.Data.BuildDB;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// A collection of <see cref="tbl_WorkspaceMappingRow_Base"/> objects.
	/// </summary>
	public abstract class tbl_WorkspaceMappingCollection_Base
	{
		#region Column Names

		public const string WorkspaceIdColumnName = "WorkspaceId";
		public const string ServerItemColumnName = "ServerItem";
		public const string LocalItemColumnName = "LocalItem";
		public const string MappingTypeColumnName = "MappingType";
		public const string DepthColumnName = "Depth";

		#endregion

		private TfsBuild _db;

		/// <summary>
		/// Create a new instance of the <see cref="tbl_WorkspaceMappingCollection_Base"/> class.
		/// </summary>
		public tbl_WorkspaceMappingCollection_Base(TfsBuild db)
		{
			_db = db;
		}

		/// <summary>
		/// Gets the database instance this collection was created with.
		/// </summary>
		protected TfsBuild Database
		{
			get { return _db; }
		}


		/// <summary>
		/// Gets all records.
		/// </summary>
		public virtual tbl_WorkspaceMappingRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// Gets all records as a DataTable.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// Creates a command that will get all records when executed.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}


		/// <summary>
		/// Returns the one row for the specified where clause.
		/// </summary>
		public tbl_WorkspaceMappingRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			tbl_WorkspaceMappingRow[] records = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (records.Length > 0) {
				return records[0];
			}
			else {
				return null;
			}
		}


		/// <summary>
		/// Return all the records as an array.
		/// </summary>
		public tbl_WorkspaceMappingRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Return a set of records as an array.
		/// </summary>
		public virtual tbl_WorkspaceMappingRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}


		/// <summary>
		/// Return rows as a DataTable.
		/// </summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Return rows as a DataTable.
		/// </summary>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}


		/// <summary>
		/// Creates a command for querying the database.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// Caller text is appended verbatim as the WHERE and ORDER BY bodies; null or empty
			// leaves the clause out, so CreateGetCommand(null, null) selects every row.
			string sql = "SELECT * FROM [dbo].[tbl_WorkspaceMapping]";
			if (whereSql != null && whereSql.Length > 0) sql += " WHERE " + whereSql;
			if (orderBySql != null && orderBySql.Length > 0) sql += " ORDER BY " + orderBySql;

			return _db.CreateCommand(sql);
		}


		/// <summary>
		/// Get a single <see cref="tbl_WorkspaceMappingRow"/> object.
		/// </summary>
		public virtual tbl_WorkspaceMappingRow GetByPrimaryKey(int WorkspaceId, string ServerItem)
		{
			// Both key parts are matched by named parameters whose names come from the column-name
			// constants, so AddParameter below can map each one to its DbType.
			string sql = "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) +" AND [ServerItem]=" + _db.CreateSqlParameterName(ServerItemColumnName);

			IDbCommand cmd = CreateGetCommand(sql, null);

			AddParameter(cmd, WorkspaceIdColumnName, WorkspaceId);
			AddParameter(cmd, ServerItemColumnName, ServerItem);

			tbl_WorkspaceMappingRow[] records = MapRecords(cmd);
			if (records.Length > 0) {
				return records[0];
			}
			else {
				return null;
			}
		}


		/// <summary>
		/// Get the records that match the supplied criteria.
		/// </summary>
		public virtual tbl_WorkspaceMappingRow[] GetByWorkspaceId(int WorkspaceId)
		{
			return MapRecords(CreateGetByWorkspaceIdCommand(WorkspaceId));
		}

		/// <summary>
		/// Get the records that match the supplied criteria as a DataTable.
		/// </summary>
		public virtual DataTable GetByWorkspaceIdAsDataTable(int WorkspaceId)
		{
			return MapRecordsToDataTable(CreateGetByWorkspaceIdCommand(WorkspaceId));
		}

		/// <summary>
		/// Creates a command that will get records in this collection
		/// that match the supplied criteria when executed.
		/// </summary>
		protected virtual IDbCommand CreateGetByWorkspaceIdCommand(int WorkspaceId)
		{
			string whereSql = "";
			whereSql += "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, WorkspaceIdColumnName, WorkspaceId);
			return cmd;
		}


		/// <summary>
		/// Insert a <see cref="tbl_WorkspaceMappingRow"/> into the database.
		/// </summary>
		public virtual void Insert(tbl_WorkspaceMappingRow value)
		{
			string sql = "INSERT INTO [dbo].[tbl_WorkspaceMapping] ([WorkspaceId], [ServerItem], [LocalItem], [MappingType], [Depth] ) VALUES (" + _db.CreateSqlParameterName(WorkspaceIdColumnName) + ", " + _db.CreateSqlParameterName(ServerItemColumnName) + ", " + _db.CreateSqlParameterName(LocalItemColumnName) + ", " + _db.CreateSqlParameterName(MappingTypeColumnName) + ", " + _db.CreateSqlParameterName(DepthColumnName) + ")";
			IDbCommand cmd = _db.CreateCommand(sql);
			
			AddParameter(cmd, WorkspaceIdColumnName, value.WorkspaceId);
			AddParameter(cmd, ServerItemColumnName, value.ServerItem);
			AddParameter(cmd, LocalItemColumnName, value.LocalItem);
			AddParameter(cmd, MappingTypeColumnName, value.MappingType);
			AddParameter(cmd, DepthColumnName, value.Depth);
			
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Update a <see cref="tbl_WorkspaceMappingRow"/> in the database.
		/// </summary>
		public virtual bool Update(tbl_WorkspaceMappingRow value)
		{
			string sql = "UPDATE [dbo].[tbl_WorkspaceMapping] SET [LocalItem]=" + _db.CreateSqlParameterName(LocalItemColumnName) + ", [MappingType]=" + _db.CreateSqlParameterName(MappingTypeColumnName) + ", [Depth]=" + _db.CreateSqlParameterName(DepthColumnName) + " WHERE [WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) +" AND [ServerItem]=" + _db.CreateSqlParameterName(ServerItemColumnName);
			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, LocalItemColumnName, value.LocalItem);
			AddParameter(cmd, MappingTypeColumnName, value.MappingType);
			AddParameter(cmd, DepthColumnName, value.Depth);
			AddParameter(cmd, WorkspaceIdColumnName, value.WorkspaceId);
			AddParameter(cmd, ServerItemColumnName, value.ServerItem);

			// True when at least one row matched the key; the key columns are only in the WHERE
			// clause, so they cannot be changed here.
			return (0 != cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// Update a DataTable in the database.
		/// </summary>
		/// <remarks>
		/// AcceptChanges is always called on the DataTable after an update.
		/// </remarks>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Update a DataTable in the database.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;

			// walk backwards so that rows can be deleted if need be
			for (int i=rows.Count-1; i >= 0; i--)
			{
				DataRow row = rows[i];

				switch (row.RowState)
				{
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A deleted DataRow cannot be read, so its changes are rejected to read
						// the key values and the row is deleted again in finally, even if the
						// database delete throws.
						row.RejectChanges(); // restore to get the primary key(s)
						try
						{
							// The casts require the key columns to hold int and string; a DBNull
							// key throws InvalidCastException.
							DeleteByPrimaryKey((int)row[WorkspaceIdColumnName], (string)row[ServerItemColumnName]);
						}
						finally
						{
							row.Delete();
						}
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
					default:
						// don't do anything with unchanged rows
						break;
				}
			}
		}


		/// <summary>
		/// Delete a <see cref="tbl_WorkspaceMappingRow"/> from the database.
		/// </summary>
		public bool Delete(tbl_WorkspaceMappingRow value)
		{
			return this.DeleteByPrimaryKey(value.WorkspaceId, value.ServerItem);
		}


		/// <summary>
		/// Delete a <see cref="tbl_WorkspaceMappingRow"/> from the database.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int WorkspaceId, string ServerItem)
		{
			string sql = "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) +" AND [ServerItem]=" + _db.CreateSqlParameterName(ServerItemColumnName);
			IDbCommand cmd = CreateDeleteCommand(sql);
			AddParameter(cmd, WorkspaceIdColumnName, WorkspaceId);
			AddParameter(cmd, ServerItemColumnName, ServerItem);

			// True only if a row matched; a missing key returns false rather than throwing.
			return (0 < cmd.ExecuteNonQuery());
		}


		/// <summary>
		/// Delete the records that match the supplied criteria.
		/// </summary>
		public int DeleteByWorkspaceId(int WorkspaceId)
		{
			return CreateDeleteByWorkspaceIdCommand(WorkspaceId).ExecuteNonQuery();
		}

		/// <summary>
		/// Creates a command that will delete records in this collection
		/// that match the supplied criteria when executed.
		/// </summary>
		protected virtual IDbCommand CreateDeleteByWorkspaceIdCommand(int WorkspaceId)
		{
			string whereSql = "";
			whereSql += "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, WorkspaceIdColumnName, WorkspaceId);
			return cmd;
		}


		/// <summary>
		/// Delete records that match the supplied criteria.
		/// </summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}


		/// <summary>
		/// Creates a command that will delete records in this collection
		/// that match the supplied criteria when executed.
		/// </summary>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[tbl_WorkspaceMapping]";
			if (whereSql != null && whereSql.Length > 0) sql += " WHERE " + whereSql;

			return _db.CreateCommand(sql);
		}


		/// <summary>
		/// Deletes all records.
		/// </summary>
		public int DeleteAll()
		{
			// An empty where clause leaves out WHERE, so every row in the table is deleted.
			return this.Delete("");
		}


		/// <summary>
		/// Reads records from the database, returning an array.
		/// </summary>
		protected tbl_WorkspaceMappingRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}


		/// <summary>
		/// Reads records from the database, returning an array.
		/// </summary>
		protected tbl_WorkspaceMappingRow[] MapRecords(IDataReader reader)
		{
			// -1 asks for no total, so reading stops after the requested rows.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Reads records from the database, returning an array.
		/// </summary>
		protected virtual tbl_WorkspaceMappingRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Rows are taken after skipping startIndex rows, then up to length rows. For example
			// startIndex 10 and length 5 start absoluteIndex at -10, so reads 11 to 15 give
			// absoluteIndex 1 to 5 and are kept.
			if (startIndex < 0) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// Ordinals are looked up once; the reader must contain all five columns or GetOrdinal
			// throws.
			int WorkspaceIdColumnIndex = reader.GetOrdinal(WorkspaceIdColumnName);
			int ServerItemColumnIndex = reader.GetOrdinal(ServerItemColumnName);
			int LocalItemColumnIndex = reader.GetOrdinal(LocalItemColumnName);
			int MappingTypeColumnIndex = reader.GetOrdinal(MappingTypeColumnName);
			int DepthColumnIndex = reader.GetOrdinal(DepthColumnName);

			ArrayList results = new ArrayList();

			int absoluteIndex = -startIndex;

			while (reader.Read()) {
				absoluteIndex++;
				if ((absoluteIndex > 0) && (absoluteIndex <= length)) {
				
					tbl_WorkspaceMappingRow record = new tbl_WorkspaceMappingRow();
					results.Add(record);

					// A NULL column leaves the property at its default, 0 for int or null for
					// string.
					if (!reader.IsDBNull(WorkspaceIdColumnIndex))
						record.WorkspaceId = Convert.ToInt32(reader.GetValue(WorkspaceIdColumnIndex));
					if (!reader.IsDBNull(ServerItemColumnIndex))
						record.ServerItem = Convert.ToString(reader.GetValue(ServerItemColumnIndex));
					if (!reader.IsDBNull(LocalItemColumnIndex))
						record.LocalItem = Convert.ToString(reader.GetValue(LocalItemColumnIndex));
					if (!reader.IsDBNull(MappingTypeColumnIndex))
						record.MappingType = Convert.ToInt32(reader.GetValue(MappingTypeColumnIndex));
					if (!reader.IsDBNull(DepthColumnIndex))
						record.Depth = Convert.ToInt32(reader.GetValue(DepthColumnIndex));

					// Stop early only when no total was requested; with totalRecordCount 0 the
					// loop keeps reading just to count the remaining rows.
					if (absoluteIndex == length && totalRecordCount != 0) break;
				}
			}

			// On input 0 the out value is the number of rows read: 30 rows with startIndex 10
			// leave absoluteIndex 20, giving 30. Any other input comes back as -1.
			totalRecordCount = totalRecordCount == 0 ? (absoluteIndex + startIndex) : -1;
			return (tbl_WorkspaceMappingRow[])results.ToArray(typeof(tbl_WorkspaceMappingRow));
		}


		/// <summary>
		/// Reads records from the database, returning an DataTable.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}


		/// <summary>
		/// Reads records from the database, returning an DataTable.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Unlike the array overload this passes 0, so every row of the reader is read to count
			// them even though the count is discarded.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Reads records from the database, returning an DataTable.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int columnCount = reader.FieldCount;
			int absoluteIndex = -startIndex;
			DataTable resultTable = CreateDataTable();
			// BeginLoadData suspends constraint checks and index upkeep while rows load;
			// EndLoadData turns them back on and can throw if loaded rows break the column
			// constraints.
			resultTable.BeginLoadData();
			object[] values = new object[columnCount];

			while (reader.Read()) {
				absoluteIndex++;
				if ((absoluteIndex > 0) && (absoluteIndex <= length)) {
					// GetValues fills values by reader position, so the reader's column order must
					// match the columns made by CreateDataTable.
					reader.GetValues(values);
					// Passing true marks each loaded row unchanged, so Update(DataTable) ignores
					// these rows until they are edited.
					resultTable.LoadDataRow(values, true);
					if (absoluteIndex == length && totalRecordCount != 0) break;
				}
			}

			resultTable.EndLoadData();
			totalRecordCount = totalRecordCount == 0 ? (absoluteIndex + startIndex) : -1;

			return resultTable;
		}


		/// <summary>
		/// Convert a DataRow to a <see cref="tbl_WorkspaceMappingRow"/>.
		/// </summary>
		protected virtual tbl_WorkspaceMappingRow MapRow(DataRow row)
		{
			tbl_WorkspaceMappingRow result = new tbl_WorkspaceMappingRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns[WorkspaceIdColumnName];
			// Each cast requires the DataTable column to hold exactly that CLR type; a NULL cell
			// leaves the property at its default.
			if (!row.IsNull(dataColumn)) result.WorkspaceId = (int)row[dataColumn];
			dataColumn = dataTable.Columns[ServerItemColumnName];
			if (!row.IsNull(dataColumn)) result.ServerItem = (string)row[dataColumn];
			dataColumn = dataTable.Columns[LocalItemColumnName];
			if (!row.IsNull(dataColumn)) result.LocalItem = (string)row[dataColumn];
			dataColumn = dataTable.Columns[MappingTypeColumnName];
			if (!row.IsNull(dataColumn)) result.MappingType = (int)row[dataColumn];
			dataColumn = dataTable.Columns[DepthColumnName];
			if (!row.IsNull(dataColumn)) result.Depth = (int)row[dataColumn];

			return result;
		}


		/// <summary>
		/// Create an "empty" DataTable for the rows in this table.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable resultTable = new DataTable();
			resultTable.TableName = "tbl_WorkspaceMapping";
			DataColumn dataColumn;

			// WorkspaceId
			dataColumn = resultTable.Columns.Add(WorkspaceIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			dataColumn.Unique = false;
			dataColumn.AutoIncrement = false;

			// ServerItem
			dataColumn = resultTable.Columns.Add(ServerItemColumnName, typeof(string));
			dataColumn.AllowDBNull = false;

			// LocalItem
			dataColumn = resultTable.Columns.Add(LocalItemColumnName, typeof(string));
			dataColumn.AllowDBNull = false;

			// MappingType
			dataColumn = resultTable.Columns.Add(MappingTypeColumnName, typeof(int));
			dataColumn.AllowDBNull = false;

			// Depth
			dataColumn = resultTable.Columns.Add(DepthColumnName, typeof(int));
			dataColumn.AllowDBNull = false;

			return resultTable;
		}


		/// <summary>
		/// Applies the parameter to the command.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;

			switch (paramName) {
				case WorkspaceIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case ServerItemColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case LocalItemColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case MappingTypeColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case DepthColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}

	}
}
