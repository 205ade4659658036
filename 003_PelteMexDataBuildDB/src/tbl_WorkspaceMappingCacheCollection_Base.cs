/*
 * Reads and writes rows of tbl_WorkspaceMappingCache through the TfsBuild object given to the
 * constructor, returning them as tbl_WorkspaceMappingCacheRow arrays or as DataTables. Queries
 * come from CreateGetCommand or CreateDeleteCommand with an optional WHERE text, then get typed
 * values through AddParameter, whose names must match the placeholders made by
 * CreateSqlParameterName. Reads pass through MapRecords or MapRecordsToDataTable, which share one
 * paging scheme of start index, length and optional total count. A record is matched by four
 * columns, WorkspaceId, ParentEnd, ChildEnd and Type, in the key lookup, update and delete alike.
 */
using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.BuildDB
{

public abstract class tbl_WorkspaceMappingCacheCollection_Base
{
	#region Column Name Constants
	/// <summary>
	/// Each constant is used as the SQL column name, the reader and DataTable column name, and the
	/// parameter name, so all eight also appear as cases in AddParameter.
	/// </summary>
	public const string WorkspaceIdColumnName = "WorkspaceId";
	public const string ParentStartColumnName = "ParentStart";
	public const string ChildStartColumnName = "ChildStart";
	public const string ParentEndColumnName = "ParentEnd";
	public const string ChildEndColumnName = "ChildEnd";
	public const string ServerItemColumnName = "ServerItem";
	public const string LocalItemColumnName = "LocalItem";
	public const string TypeColumnName = "Type";
	#endregion

	/// <summary>
	/// Set once in the constructor; every method builds its commands, placeholders and readers
	/// through it.
	/// </summary>
	private TfsBuild _db;

	public tbl_WorkspaceMappingCacheCollection_Base(TfsBuild db)
	{
		_db = db;
	}

	/// <summary>
	/// Gives subclasses the same TfsBuild instance that the base methods use.
	/// </summary>
	protected TfsBuild Database
	{
		get { return _db;}
	}

	/// <summary>
	/// Selects all rows from the tbl_WorkspaceMappingCache table.
	/// </summary>
	public virtual tbl_WorkspaceMappingCacheRow[] GetAll()
	{
		return MapRecords(CreateGetAllCommand());
	}
	/// <summary>
	/// Selects all rows from the tbl_WorkspaceMappingCache table and returns a DataTable.
	/// </summary>
	/// <returns>A DataTable with the queried data.</returns>
	public virtual DataTable GetAllAsDataTable()
	{
		return MapRecordsToDataTable(CreateGetAllCommand());
	}

	protected virtual IDbCommand CreateGetAllCommand()
	{
		// Null for both clauses gives a plain SELECT * with no filter and no ordering.
		return CreateGetCommand(null, null);
	}

	/// <summary>
	/// Selects a single record from the table as an object.
	/// </summary>
	public tbl_WorkspaceMappingCacheRow GetRow(string whereSql)
	{
		// -1 means no total count is wanted, so with length 1 MapRecords stops after the first row
		// read.
		int totalRecordCount = -1;
		tbl_WorkspaceMappingCacheRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
		if (rows.Length > 0)
			return rows[0];

		// Reached when the query matched no rows.
		return null;
	}

	/// <summary>
	/// Selects rows from the table.
	/// </summary>
	/// <param name="whereSql">The where clause.</param>
	/// <param name="orderBySql">The order by clause.</param>
	public tbl_WorkspaceMappingCacheRow[] GetAsArray(string whereSql, string orderBySql)
	{
		int totalRecordCount = -1;
		// Start 0 and length int.MaxValue take every row; the total count is not computed.
		return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
	}

	/// <summary>
	/// Selects rows from the table.
	/// </summary>
	/// <param name="whereSql">The where clause.</param>
	/// <param name="orderBySql">The order by clause.</param>
	public virtual tbl_WorkspaceMappingCacheRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
	{
		// The reader is disposed when this block ends, so every requested row is copied into the
		// array first; startIndex and length page the result as MapRecords describes.
		using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
		{
			return MapRecords(reader, startIndex, length, ref totalRecordCount);
		}
	}

	/// <summary>
	/// Selects rows from the table and returns a DataTable.
	/// </summary>
	/// <param name="whereSql">The where clause.</param>
	/// <param name="orderBySql">The order by clause.</param>
	/// <returns>A DataTable with the queried data.</returns>
	public DataTable GetAsDataTable(string whereSql, string orderBySql)
	{
		int totalRecordCount = -1;
		return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
	}

	/// <summary>
	/// Selects rows from the table and returns a DataTable.
	/// </summary>
	/// <param name="whereSql">The where clause.</param>
	/// <param name="orderBySql">The order by clause.</param>
	/// <returns>A DataTable with the queried data.</returns>
	public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
	{
		// Same paging as the array version, but rows are loaded into the table built by
		// CreateDataTable.
		using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
		{
			return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
		}
	}

	/// <summary>
	/// Null or empty clauses are left out, so ("", null) and (null, null) both give the unfiltered
	/// SELECT. The clause texts are appended as given, and any placeholders in them must be filled
	/// by the caller with AddParameter on the returned command.
	/// </summary>
	protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
	{
		string commandText = "SELECT * FROM [dbo].[tbl_WorkspaceMappingCache]";

		if (whereSql != null && whereSql.Length > 0)
			commandText += " WHERE " + whereSql;

		if (orderBySql != null && orderBySql.Length > 0)
			commandText += " ORDER BY " + orderBySql;

		return _db.CreateCommand(commandText);
	}


	/// <summary>
	/// Selects a single record from the tbl_WorkspaceMappingCache table.
	/// </summary>
	public virtual tbl_WorkspaceMappingCacheRow GetByPrimaryKey(int WorkspaceId, string ParentEnd, string ChildEnd, string Type)
	{
		// Compares the four key columns; each placeholder comes from the same name later passed to
		// AddParameter, so the four values bind to them.
		string whereSql = "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) + " AND [ParentEnd]=" + _db.CreateSqlParameterName(ParentEndColumnName) + " AND [ChildEnd]=" + _db.CreateSqlParameterName(ChildEndColumnName) + " AND [Type]=" + _db.CreateSqlParameterName(TypeColumnName);

		IDbCommand cmd = CreateGetCommand(whereSql, null);

		AddParameter(cmd, WorkspaceIdColumnName, WorkspaceId);
		AddParameter(cmd, ParentEndColumnName, ParentEnd);
		AddParameter(cmd, ChildEndColumnName, ChildEnd);
		AddParameter(cmd, TypeColumnName, Type);

		// Only the first match is returned, or null when no record has this key.
		tbl_WorkspaceMappingCacheRow[] rows = MapRecords(cmd);
		if (rows.Length > 0)
			return rows[0];

		return null;
	}

	/// <summary>
	/// Selects rows from the tbl_WorkspaceMappingCache table.
	/// </summary>
	public virtual tbl_WorkspaceMappingCacheRow[] GetByWorkspaceId(int WorkspaceId)
	{
		return MapRecords(CreateGetByWorkspaceIdCommand(WorkspaceId));
	}

	/// <summary>
	/// Selects rows from the tbl_WorkspaceMappingCache table and returns a DataTable.
	/// </summary>
	/// <returns>A DataTable with the queried data.</returns>
	public virtual DataTable GetByWorkspaceIdAsDataTable(int WorkspaceId)
	{
		return MapRecordsToDataTable(CreateGetByWorkspaceIdCommand(WorkspaceId));
	}

	/// <summary>
	/// Shared by GetByWorkspaceId and GetByWorkspaceIdAsDataTable so both run the same filtered
	/// query, which can return several rows.
	/// </summary>
	protected virtual IDbCommand CreateGetByWorkspaceIdCommand(int WorkspaceId)
	{
		string whereClauses = "";
		whereClauses += "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName);

		IDbCommand cmd = CreateGetCommand(whereClauses, null);

		AddParameter(cmd, WorkspaceIdColumnName, WorkspaceId);

		return cmd;
	}

	/// <summary>
	/// Inserts a record into the tbl_WorkspaceMappingCache table.
	/// </summary>
	public virtual void Insert(tbl_WorkspaceMappingCacheRow value)
	{
		// Writes all eight columns, WorkspaceId included, so the caller supplies every value.
		string SQL = "INSERT INTO [dbo].[tbl_WorkspaceMappingCache] (" + "[WorkspaceId], [ParentStart], [ChildStart], [ParentEnd], [ChildEnd], [ServerItem], [LocalItem], [Type] " + ") VALUES (" + "" + _db.CreateSqlParameterName(WorkspaceIdColumnName) + ", " + _db.CreateSqlParameterName(ParentStartColumnName) + ", " + _db.CreateSqlParameterName(ChildStartColumnName) + ", " + _db.CreateSqlParameterName(ParentEndColumnName) + ", " + _db.CreateSqlParameterName(ChildEndColumnName) + ", " + _db.CreateSqlParameterName(ServerItemColumnName) + ", " + _db.CreateSqlParameterName(LocalItemColumnName) + ", " + _db.CreateSqlParameterName(TypeColumnName) + ")";

		IDbCommand cmd = _db.CreateCommand(SQL);

		AddParameter(cmd, WorkspaceIdColumnName, value.WorkspaceId);
		AddParameter(cmd, ParentStartColumnName, value.ParentStart);
		AddParameter(cmd, ChildStartColumnName, value.ChildStart);
		AddParameter(cmd, ParentEndColumnName, value.ParentEnd);
		AddParameter(cmd, ChildEndColumnName, value.ChildEnd);
		AddParameter(cmd, ServerItemColumnName, value.ServerItem);
		AddParameter(cmd, LocalItemColumnName, value.LocalItem);
		AddParameter(cmd, TypeColumnName, value.Type);

		// Runs straight on the command; reads instead go through _db.ExecuteReader.
		cmd.ExecuteNonQuery();
	}

	/// <summary>
	///  updates a record in the tbl_WorkspaceMappingCache table.
	/// </summary>
	public virtual bool Update(tbl_WorkspaceMappingCacheRow value)
	{
		// SET writes the non-key columns, and the key columns appear only in WHERE, so each
		// parameter name is added once.
		string SQL = "UPDATE [dbo].[tbl_WorkspaceMappingCache] SET " + "[ParentStart]=" + _db.CreateSqlParameterName(ParentStartColumnName) + ", [ChildStart]=" + _db.CreateSqlParameterName(ChildStartColumnName) + ", [ServerItem]=" + _db.CreateSqlParameterName(ServerItemColumnName) + ", [LocalItem]=" + _db.CreateSqlParameterName(LocalItemColumnName) + " WHERE " + "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) + " AND [ParentEnd]=" + _db.CreateSqlParameterName(ParentEndColumnName) + " AND [ChildEnd]=" + _db.CreateSqlParameterName(ChildEndColumnName) + " AND [Type]=" + _db.CreateSqlParameterName(TypeColumnName);

		// The key values of value pick the record that gets the new ParentStart, ChildStart,
		// ServerItem and LocalItem; the key columns themselves are not changed by this method.
		IDbCommand cmd = _db.CreateCommand(SQL);

		AddParameter(cmd, ParentStartColumnName, value.ParentStart);
		AddParameter(cmd, ChildStartColumnName, value.ChildStart);
		AddParameter(cmd, ServerItemColumnName, value.ServerItem);
		AddParameter(cmd, LocalItemColumnName, value.LocalItem);
		AddParameter(cmd, WorkspaceIdColumnName, value.WorkspaceId);
		AddParameter(cmd, ParentEndColumnName, value.ParentEnd);
		AddParameter(cmd, ChildEndColumnName, value.ChildEnd);
		AddParameter(cmd, TypeColumnName, value.Type);

		// True when at least one record matched the key, false when none did.
		return (0 != cmd.ExecuteNonQuery());
	}

	/// <summary>
	/// Inserts, updates or deletes the changed rows of the table in the database.
	/// </summary>
	public void Update(DataTable table)
	{
		// Accepts changes by default, so each saved row ends up Unchanged or, if deleted, removed
		// from the table.
		Update(table, true);
	}

	/// <summary>
	/// Inserts, updates or deletes the changed rows of the table in the database.
	/// </summary>
	public virtual void Update(DataTable table, bool acceptChanges)
	{
		DataRowCollection rows = table.Rows;
		// Runs from the end because AcceptChanges on a Deleted row removes it from Rows; going
		// backwards keeps the indexes of rows not yet visited valid. Unchanged and Detached rows
		// match no case and are left alone.
		for(int i = rows.Count - 1; i >= 0; i--)
		{
			DataRow row = rows[i];
			switch(row.RowState)
			{
				case DataRowState.Added:
					// MapRow copies the row's current values, so the inserted record holds what
					// the DataTable shows.
					Insert(MapRow(row));
					if(acceptChanges) row.AcceptChanges();
					break;
				case DataRowState.Deleted:
					// A Deleted row's current values cannot be read, so RejectChanges restores
					// them long enough to take the four key values.
					row.RejectChanges();
					try
					{
						DeleteByPrimaryKey((int)row[WorkspaceIdColumnName], (string)row[ParentEndColumnName], (string)row[ChildEndColumnName], (string)row[TypeColumnName]);
					}
					finally
					{
						// In finally so the row is marked Deleted again even if the database
						// delete throws, leaving the table as the caller left it.
						row.Delete();
					}
					// With acceptChanges the Deleted row is now removed from the table.
					if(acceptChanges) row.AcceptChanges();
					break;
				case DataRowState.Modified:
					// MapRow returns a tbl_WorkspaceMappingCacheRow, so this calls the
					// single-record Update, which finds the record by the row's current key
					// values.
					Update(MapRow(row));
					if(acceptChanges) row.AcceptChanges();
					break;
			}
		}
	}

	/// <summary>
	/// Deletes a record from the tbl_WorkspaceMappingCache table.
	/// </summary>
	public bool Delete(tbl_WorkspaceMappingCacheRow value)
	{
		// Only the four key fields of value are used; its other fields play no part.
		return DeleteByPrimaryKey(value.WorkspaceId, value.ParentEnd, value.ChildEnd, value.Type);
	}

	/// <summary>
	/// Deletes a record from the tbl_WorkspaceMappingCache table by its primary key.
	/// </summary>
	public virtual bool DeleteByPrimaryKey(int WorkspaceId, string ParentEnd, string ChildEnd, string Type)
	{
		string SQL = "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) + " AND [ParentEnd]=" + _db.CreateSqlParameterName(ParentEndColumnName) + " AND [ChildEnd]=" + _db.CreateSqlParameterName(ChildEndColumnName) + " AND [Type]=" + _db.CreateSqlParameterName(TypeColumnName);

		IDbCommand cmd = CreateDeleteCommand(SQL);

		AddParameter(cmd, WorkspaceIdColumnName, WorkspaceId);
		AddParameter(cmd, ParentEndColumnName, ParentEnd);
		AddParameter(cmd, ChildEndColumnName, ChildEnd);
		AddParameter(cmd, TypeColumnName, Type);

		// True if at least one record was removed.
		return 0 < cmd.ExecuteNonQuery();
	}

	/// <summary>
	/// Deletes one or more records from the tbl_WorkspaceMappingCache table.
	/// </summary>
	public int DeleteByWorkspaceId(int WorkspaceId)
	{
		// Returns the number of records removed, which is zero when the workspace has none.
		return CreateDeleteByWorkspaceIdCommand(WorkspaceId).ExecuteNonQuery();
	}

	protected virtual IDbCommand CreateDeleteByWorkspaceIdCommand(int WorkspaceId)
	{
		string whereClauses = "";
		whereClauses += "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName);

		IDbCommand cmd = CreateDeleteCommand(whereClauses);

		AddParameter(cmd, WorkspaceIdColumnName, WorkspaceId);

		return cmd;
	}


	/// <summary>
	/// Deletes a record(s) from the tbl_WorkspaceMappingCache table.
	/// </summary>
	public int Delete(string whereSql)
	{
		// whereSql is appended as given; null or empty removes every row, which DeleteAll relies
		// on.
		return CreateDeleteCommand(whereSql).ExecuteNonQuery();
	}

	protected virtual IDbCommand CreateDeleteCommand(string whereSql)
	{
		string commandText = "DELETE FROM [dbo].[tbl_WorkspaceMappingCache]";
		if (whereSql != null && whereSql.Length > 0)
			commandText += " WHERE " + whereSql;

		return _db.CreateCommand(commandText);
	}


	/// <summary>
	/// Deletes all rows from the tbl_WorkspaceMappingCache table.
	/// </summary>
	public int DeleteAll()
	{
		// The empty clause makes CreateDeleteCommand leave out WHERE, so every row is removed and
		// their count returned.
		return Delete("");
	}

	#region Helper Methods

	#region MapRecords
	protected tbl_WorkspaceMappingCacheRow[] MapRecords(IDbCommand command)
	{
		// The reader is disposed after mapping, and the returned array does not depend on it.
		using (IDataReader reader = _db.ExecuteReader(command))
		{ 
			return MapRecords(reader);
		}
	}

	protected tbl_WorkspaceMappingCacheRow[] MapRecords(IDataReader reader)
	{
		// -1 asks for no total count; with int.MaxValue as length every row is read anyway.
		int totalRecordCount = -1;
		return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
	}

	/// <summary>
	/// currentIndex starts at -startIndex and rises by one per row read, and a row is kept while it
	/// falls in 1..length. For startIndex 2 and length 3 over 10 rows, reads 1 and 2 give -1 and 0
	/// and are skipped, and reads 3 to 5 give 1 to 3 and are kept. If totalRecordCount is 0 on
	/// entry, reading goes on to the end and it becomes currentIndex + startIndex, here 8 + 2 = 10;
	/// any other value lets the loop stop at the last kept row and sets it to -1.
	/// </summary>
	protected virtual tbl_WorkspaceMappingCacheRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
	{
		if (startIndex < 0) 
			throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
		if (length < 0) 
			throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

		// Ordinals are looked up once by name, so the order of columns in the result does not
		// matter here; GetOrdinal throws if a column is absent.
		int WorkspaceIdColumnIndex = reader.GetOrdinal(WorkspaceIdColumnName);
		int ParentStartColumnIndex = reader.GetOrdinal(ParentStartColumnName);
		int ChildStartColumnIndex = reader.GetOrdinal(ChildStartColumnName);
		int ParentEndColumnIndex = reader.GetOrdinal(ParentEndColumnName);
		int ChildEndColumnIndex = reader.GetOrdinal(ChildEndColumnName);
		int ServerItemColumnIndex = reader.GetOrdinal(ServerItemColumnName);
		int LocalItemColumnIndex = reader.GetOrdinal(LocalItemColumnName);
		int TypeColumnIndex = reader.GetOrdinal(TypeColumnName);
		ArrayList recordList = new ArrayList();

		// Skip initial startIndex records and retrieve rows
		int currentIndex = -startIndex;
		while (reader.Read())
		{
			currentIndex++;
			// Add record info to array if index is greater than startIndex and within the result length.
			if(currentIndex > 0 && currentIndex <= length)
			{
				tbl_WorkspaceMappingCacheRow record = new tbl_WorkspaceMappingCacheRow();
				recordList.Add(record);
		
				// A DBNull column leaves that field as the new record object set it; Convert is
				// used rather than a cast, so values of another compatible type still map.
				if(!reader.IsDBNull(WorkspaceIdColumnIndex))
					record.WorkspaceId = Convert.ToInt32(reader.GetValue(WorkspaceIdColumnIndex));

				if(!reader.IsDBNull(ParentStartColumnIndex))
					record.ParentStart = Convert.ToString(reader.GetValue(ParentStartColumnIndex));

				if(!reader.IsDBNull(ChildStartColumnIndex))
					record.ChildStart = Convert.ToString(reader.GetValue(ChildStartColumnIndex));

				if(!reader.IsDBNull(ParentEndColumnIndex))
					record.ParentEnd = Convert.ToString(reader.GetValue(ParentEndColumnIndex));

				if(!reader.IsDBNull(ChildEndColumnIndex))
					record.ChildEnd = Convert.ToString(reader.GetValue(ChildEndColumnIndex));

				if(!reader.IsDBNull(ServerItemColumnIndex))
					record.ServerItem = Convert.ToString(reader.GetValue(ServerItemColumnIndex));

				if(!reader.IsDBNull(LocalItemColumnIndex))
					record.LocalItem = Convert.ToString(reader.GetValue(LocalItemColumnIndex));

				if(!reader.IsDBNull(TypeColumnIndex))
					record.Type = Convert.ToString(reader.GetValue(TypeColumnIndex));

				if(currentIndex == length && totalRecordCount != 0)
					break; // No need to continue reading since we have all the requested records and don't need the total count.
			}
		}
		// With counting and no rows, currentIndex stays at -startIndex, so the total comes out 0.
		totalRecordCount = totalRecordCount == 0 ? currentIndex + startIndex : -1;

		// ArrayList holds objects, so ToArray with the element type is needed to get a typed
		// array.
		return (tbl_WorkspaceMappingCacheRow[])recordList.ToArray(typeof(tbl_WorkspaceMappingCacheRow));
	}
	#endregion

	#region MapRecordsToDataTable

	protected DataTable MapRecordsToDataTable(IDbCommand command)
	{
		using (IDataReader reader = _db.ExecuteReader(command))
		{ 
			return MapRecordsToDataTable(reader);
		}
	}

	protected DataTable MapRecordsToDataTable(IDataReader reader)
	{
		// 0 asks for a total count; with length int.MaxValue every row is read in either case.
		int totalRecordCount = 0;
		return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
	}

	protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
	{
		if (startIndex < 0) 
			throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
		if (length < 0) 
			throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

		int fieldCount = reader.FieldCount;
		int currentIndex = -startIndex;
		DataTable table = CreateDataTable();
		// BeginLoadData suspends notifications, index upkeep and constraint checks until
		// EndLoadData, which checks constraints again and can throw if the loaded data breaks
		// them.
		table.BeginLoadData();
		// One array is reused for every row; LoadDataRow takes the values into the table before
		// the next GetValues overwrites them.
		object[] values = new object[fieldCount];
		while (reader.Read())
		{
			currentIndex++;
			if (currentIndex > 0 && currentIndex <= length)
			{
				reader.GetValues(values);
				// Values go in by position, so the reader's columns must come in the same order as
				// CreateDataTable's. True as the last argument marks each row Unchanged, so
				// Update(DataTable) skips it until it is edited.
				table.LoadDataRow(values, true);
				if (currentIndex == length && totalRecordCount != 0) 
					break; // No need to continue reading since we have all the requested records and don't need the total count.
			}
		}
		table.EndLoadData();
		totalRecordCount = totalRecordCount == 0 ? currentIndex + startIndex : -1;

		return table;
	}
	#endregion

	/// <summary>
	/// Builds a record from a DataRow by column name. The direct casts require the columns to hold
	/// int and string values, as CreateDataTable defines them, and a null column leaves that field
	/// unset.
	/// </summary>
	protected virtual tbl_WorkspaceMappingCacheRow MapRow(DataRow row)
	{
		tbl_WorkspaceMappingCacheRow mappedObject = new tbl_WorkspaceMappingCacheRow();
		DataTable dataTable = row.Table;
		DataColumn dataColumn;

		dataColumn = dataTable.Columns[WorkspaceIdColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.WorkspaceId = (int)row[dataColumn];

		dataColumn = dataTable.Columns[ParentStartColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.ParentStart = (string)row[dataColumn];

		dataColumn = dataTable.Columns[ChildStartColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.ChildStart = (string)row[dataColumn];

		dataColumn = dataTable.Columns[ParentEndColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.ParentEnd = (string)row[dataColumn];

		dataColumn = dataTable.Columns[ChildEndColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.ChildEnd = (string)row[dataColumn];

		dataColumn = dataTable.Columns[ServerItemColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.ServerItem = (string)row[dataColumn];

		dataColumn = dataTable.Columns[LocalItemColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.LocalItem = (string)row[dataColumn];

		dataColumn = dataTable.Columns[TypeColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.Type = (string)row[dataColumn];

		return mappedObject;
	}

	/// <summary>
	/// Defines the schema that MapRecordsToDataTable fills, with the columns in the same order as
	/// the constants.
	/// </summary>
	protected virtual DataTable CreateDataTable()
	{
		DataTable dataTable = new DataTable();
		DataColumn dataColumn;
		dataTable.TableName = "tbl_WorkspaceMappingCache";

		// WorkspaceId is not unique on its own, since a workspace can have several mappings.
		// AutoIncrement gives added rows a local WorkspaceId.
		dataColumn = dataTable.Columns.Add(WorkspaceIdColumnName, typeof(Int32));
		dataColumn.AllowDBNull = false;
		dataColumn.ReadOnly = true;
		dataColumn.Unique = false;
		dataColumn.AutoIncrement = true;

		// AllowDBNull false makes the DataTable reject a row that leaves this column null.
		dataColumn = dataTable.Columns.Add(ParentStartColumnName, typeof(String));
		dataColumn.AllowDBNull = false;
		dataColumn = dataTable.Columns.Add(ChildStartColumnName, typeof(String));
		dataColumn.AllowDBNull = false;
		dataColumn = dataTable.Columns.Add(ParentEndColumnName, typeof(String));
		dataColumn.AllowDBNull = false;
		dataColumn = dataTable.Columns.Add(ChildEndColumnName, typeof(String));
		dataColumn.AllowDBNull = false;
		dataColumn = dataTable.Columns.Add(ServerItemColumnName, typeof(String));
		dataColumn.AllowDBNull = false;
		dataColumn = dataTable.Columns.Add(LocalItemColumnName, typeof(String));
		dataColumn.AllowDBNull = false;
		// ReadOnly blocks changing the value in a row that is already in the table; loading and
		// adding rows can still set it.
		dataColumn.ReadOnly = true;
		dataColumn = dataTable.Columns.Add(TypeColumnName, typeof(String));
		dataColumn.ReadOnly = true;
		return dataTable;
	}

	#region AddParameter
	/// <summary>
	/// Maps each known column name to its DbType and passes name, type and value to
	/// _db.AddParameter, returning the parameter it creates. An unknown name throws
	/// ArgumentException, so a new column needs a case here as well as a constant.
	/// </summary>
	protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
	{
		switch(paramName)
		{
			case WorkspaceIdColumnName: 
				return _db.AddParameter(cmd, paramName, DbType.Int32, value); 
			case ParentStartColumnName: 
				return _db.AddParameter(cmd, paramName, DbType.String, value); 
			case ChildStartColumnName: 
				return _db.AddParameter(cmd, paramName, DbType.String, value); 
			case ParentEndColumnName: 
				return _db.AddParameter(cmd, paramName, DbType.String, value); 
			case ChildEndColumnName: 
				return _db.AddParameter(cmd, paramName, DbType.String, value); 
			case ServerItemColumnName: 
				return _db.AddParameter(cmd, paramName, DbType.String, value); 
			case LocalItemColumnName: 
				return _db.AddParameter(cmd, paramName, DbType.String, value); 
			case TypeColumnName: 
				return _db.AddParameter(cmd, paramName, DbType.String, value); 
			default: 
				throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		}
	}
	#endregion

	#endregion

}
} // namespace PelteMex.Data.BuildDB
