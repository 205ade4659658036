using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;


namespace PelteMex.Data.WorkItemDB
{


/// <summary>
/// Base class giving access to the records of the WorkItemFiles table.
/// </summary>
public abstract class WorkItemFilesCollection_Base
{
	private TfsWorkItemTracking _db;
	private string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security = SSPI";

	/// <summary>
	/// Initializes a new instance of the WorkItemFilesCollection_Base class.
	/// </summary>
	public WorkItemFilesCollection_Base(TfsWorkItemTracking db)
	{
		_db = db;
	}

	/// <summary>
	/// Gets the database context
	/// </summary>
	protected TfsWorkItemTracking Database
	{
		get
		{
			return _db;
		}
	} //property


	/// <summary>
	/// Gets all records from database.
	/// </summary>
	/// <returns>Array of all records.</returns>
	public virtual WorkItemFilesRow[] GetAll()
	{
		return MapRecords(CreateGetAllCommand());
	} //GetAll


	/// <summary>
	/// Gets all records from database.
	/// </summary>
	/// <returns>DataTable holding all records.</returns>
	public virtual DataTable GetAllAsDataTable()
	{
		return MapRecordsToDataTable(CreateGetAllCommand());
	} //GetAllAsDataTable


	/// <summary>
	/// Creates command to fill this collection by all records from database.
	/// </summary>
	/// <returns>Command to fill this collection by all records from database.</returns>
	protected virtual IDbCommand CreateGetAllCommand()
	{
		return CreateGetCommand(null, null);
	} //CreateGetAllCommand


	/// <summary>
	/// Gets the first record matching the specified criteria.
	/// </summary>
	/// <param name="whereSql">
	/// String representing WHERE clause of SQL statement, not including "WHERE" key word.
	/// </param>
	/// <returns>First row of result,</returns>
	public WorkItemFilesRow GetRow(string whereSql)
	{
		int totalRecords = -1;
		// Paging asks for one row from index 0; the count stays -1, so the reader stops after the
		// first mapped row.
		WorkItemFilesRow[] items = GetAsArray(whereSql, null, 0, 1, ref totalRecords);
		if(items.Length > 0)
		{
			return items[0];
		} 
		return null;
	} //GetRow


	/// <summary>
	/// Gets the records matching the specified criteria.
	/// </summary>
	/// <param name="whereSql">
	/// String representing WHERE clause of SQL statement, not including "WHERE" key word.
	/// </param>
	/// <param name="orderBySql">
	/// String representing ORDER BY clause of SQL statement, not including "ORDER BY" key words.
	/// </param>
	/// <returns>Array of matching records.</returns>
	public WorkItemFilesRow[] GetAsArray(string whereSql, string orderBySql)
	{
		int totalRecords = -1;
		// A count of -1 means no total is wanted, so mapping stops once the last requested row is
		// read.
		return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecords);
	} //GetAsArray

	/// <summary>
	/// Gets the corresponding records from database.
	/// </summary>
	/// <param name="whereSql">
	/// String representing WHERE clause of SQL statement, not including "WHERE" key word.
	/// </param>
	/// <param name="orderBySql">
	/// String representing ORDER BY clause of SQL statement, not including "ORDER BY" key words.
	/// </param>
	/// <param name="startIndex">Zero based index of record to start population.</param>
	/// <param name="length">Maximum number of records to return.</param>
	/// <param name="totalRecordCount">Zero to request the total record count; receives the count or -1.</param>
	/// <returns>Array of matching records.</returns>
	public virtual WorkItemFilesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
	{
		// The reader is disposed when mapping returns, so the array is complete before the
		// connection is released.
		using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
		{
			return MapRecords(reader, startIndex, length, ref totalRecordCount);
		}
		
	} //GetAsArray

	/// <summary>
	/// Gets the corresponding records from database.
	/// </summary>
	/// <param name="whereSql">
	/// String representing WHERE clause of SQL statement, not including "WHERE" key word.
	/// </param>
	/// <param name="orderBySql">
	/// String representing ORDER BY clause of SQL statement, not including "ORDER BY" key words.
	/// </param>
	/// <returns>DataTable holding matching records.</returns>
	public DataTable GetAsDataTable(string whereSql, string orderBySql)
	{
		int totalRecords = -1;
		return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecords);
	} //GetAsDataTable

	/// <summary>
	/// Gets the corresponding records from database.
	/// </summary>
	/// <param name="whereSql">
	/// String representing WHERE clause of SQL statement, not including "WHERE" key word.
	/// </param>
	/// <param name="orderBySql">
	/// String representing ORDER BY clause of SQL statement, not including "ORDER BY" key words.
	/// </param>
	/// <param name="startIndex">Zero based index of record to start population.</param>
	/// <param name="length">Maximum number of records to return.</param>
	/// <param name="totalRecordCount">Zero to request the total record count; receives the count or -1.</param>
	/// <returns>DataTable holding matching records.</returns>
	public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
	{
		using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
		{
			return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
		}

	} //GetAsDataTable
	
	/// <summary>
	/// Reads the ids of all records directly from the specified server.
	/// </summary>
	/// <param name="whereSql">Not used.</param>
	/// <param name="orderBySql">Not used.</param>
	/// <param name="Server">Name of the database server.</param>
	/// <returns>DataTable holding the ids.</returns>
	public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, string Server)
	{
		DataTable WorkItemFiles_DT = new DataTable("WorkItemFiles");
		using(SqlConnection objSQLConn = new SqlConnection())
		{
		// The server name is formatted into the connection string; the database name is fixed and
		// Windows authentication is used.
		objSQLConn.ConnectionString = string.Format(DFLT_CONN_STR, Server,"TfsWorkItemTracking"); 
		objSQLConn.Open(); 
		// Only the id column is selected, so the returned table has one column and the filter and
		// order arguments take no part.
		string l_strSQL = "SELECT id FROM [dbo].[WorkItemFiles]";
		using(SqlDataAdapter l_WorkItemFilesAdap = new SqlDataAdapter(l_strSQL, objSQLConn))
		{
			l_WorkItemFilesAdap.Fill(WorkItemFiles_DT);
		}
		}
		return WorkItemFiles_DT;      

	} //GetAsDataTable
	
	/// <summary>
	/// Creates command to fill this collection with corresponding records from database.
	/// </summary>
	/// <param name="whereSql">
	/// String representing WHERE clause of SQL statement, not including "WHERE" key word.
	/// </param>
	/// <param name="orderBySql">
	/// String representing ORDERY BY clause of SQL statement, not including "ORDERY BY" key
	/// words.
	/// </param>
	/// <returns>
	/// Command to fill this collection with corresponding records from database.
	/// </returns>
	protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
	{
		string sql = "SELECT * FROM [dbo].[WorkItemFiles]";
		// Null or empty filter text adds no WHERE clause, so every row is selected; the text is
		// appended as given.
		if(whereSql != null && whereSql.Length > 0) sql += " WHERE " + whereSql;
		if(orderBySql != null && orderBySql.Length > 0) sql += " ORDER BY " + orderBySql;

		return _db.CreateCommand(sql);
	} //CreateGetCommand


	/// <summary>
	/// Gets a row from database table that represents by this object.
	/// </summary>
	public virtual WorkItemFilesRow GetByPrimaryKey(System.DateTime addedDate, int fldID, int id, string filePath, string originalName)
	{
		// Five columns together identify a row, so all five must match; each value goes in as a
		// parameter.
		string whereSql = "[AddedDate]=" + _db.CreateSqlParameterName(AddedDateColumnName) + " AND [FldID]=" + _db.CreateSqlParameterName(FldIDColumnName) + " AND [ID]=" + _db.CreateSqlParameterName(IDColumnName) + " AND [FilePath]=" + _db.CreateSqlParameterName(FilePathColumnName) + " AND [OriginalName]=" + _db.CreateSqlParameterName(OriginalNameColumnName);
		IDbCommand cmd = CreateGetCommand(whereSql, null);

		AddParameter(cmd, AddedDateColumnName, addedDate);
		AddParameter(cmd, FldIDColumnName, fldID);
		AddParameter(cmd, IDColumnName, id);
		AddParameter(cmd, FilePathColumnName, filePath);
		AddParameter(cmd, OriginalNameColumnName, originalName);

		// The key should match at most one row; if several match, only the first one read is
		// returned.
		WorkItemFilesRow[] tmp = MapRecords(cmd);

		if(tmp.Length > 0)
			return tmp[0];
		else
			return null;
	} //GetByPrimaryKey


	/// <summary>
	/// Saves new record in database.
	/// </summary>
	public virtual void Insert(WorkItemFilesRow value)
	{
		// ExtID is written explicitly, which is why identity insert is switched on around this
		// statement.
		string cmdText = "INSERT INTO [dbo].[WorkItemFiles] ([RemovedDate], [AddedDate], [FldID], [ID], [FilePath], [OriginalName], [ExtID], [Comment], [CreationDate], [LastWriteDate], [Length]) VALUES (" + _db.CreateSqlParameterName(RemovedDateColumnName) + ", " + _db.CreateSqlParameterName(AddedDateColumnName) + ", " + _db.CreateSqlParameterName(FldIDColumnName) + ", " + _db.CreateSqlParameterName(IDColumnName) + ", " + _db.CreateSqlParameterName(FilePathColumnName) + ", " + _db.CreateSqlParameterName(OriginalNameColumnName) + ", " + _db.CreateSqlParameterName(ExtIDColumnName) + ", " + _db.CreateSqlParameterName(CommentColumnName) + ", " + _db.CreateSqlParameterName(CreationDateColumnName) + ", " + _db.CreateSqlParameterName(LastWriteDateColumnName) + ", " + _db.CreateSqlParameterName(LengthColumnName) + ")";

		IDbCommand cmd = _db.CreateCommand(cmdText);

		AddParameter(cmd, RemovedDateColumnName, value.RemovedDate);
		AddParameter(cmd, AddedDateColumnName, value.AddedDate);
		AddParameter(cmd, FldIDColumnName, value.FldID);
		AddParameter(cmd, IDColumnName, value.ID);
		AddParameter(cmd, FilePathColumnName, value.FilePath);
		AddParameter(cmd, OriginalNameColumnName, value.OriginalName);
		AddParameter(cmd, ExtIDColumnName, value.ExtID);
		AddParameter(cmd, CommentColumnName, value.Comment);
		AddParameter(cmd, CreationDateColumnName, value.CreationDate);
		AddParameter(cmd, LastWriteDateColumnName, value.LastWriteDate);
		AddParameter(cmd, LengthColumnName, value.Length);

		// Only one table per session may have identity insert on at a time, so it is switched off
		// elsewhere before being switched on here.
		IDbCommand idCmd = _db.CreateCommand("SET IDENTITY_INSERT [WorkItemsAre] OFF");
		idCmd.ExecuteNonQuery();
		idCmd = _db.CreateCommand("SET IDENTITY_INSERT [WorkItemFiles] ON");
		idCmd.ExecuteNonQuery();

		// If this insert throws, the statement that switches identity insert off again is not
		// reached.
		cmd.ExecuteNonQuery();

		idCmd = _db.CreateCommand("SET IDENTITY_INSERT [WorkItemFiles] OFF");
		idCmd.ExecuteNonQuery();
	} //Insert


	/// <summary>
	/// Updates this record in database.
	/// </summary>
	/// <returns>True if operation is successful, otherwise false.</returns>
	public virtual bool Update(WorkItemFilesRow value)
	{
		string whereSql = "[AddedDate]=" + _db.CreateSqlParameterName(AddedDateColumnName) + " AND [FldID]=" + _db.CreateSqlParameterName(FldIDColumnName) + " AND [ID]=" + _db.CreateSqlParameterName(IDColumnName) + " AND [FilePath]=" + _db.CreateSqlParameterName(FilePathColumnName) + " AND [OriginalName]=" + _db.CreateSqlParameterName(OriginalNameColumnName);
		// Only the five non-key columns are set; key columns and ExtID come from the WHERE clause
		// and are left unchanged.
		string cmdText = "UPDATE [dbo].[WorkItemFiles] SET [RemovedDate]=" + _db.CreateSqlParameterName(RemovedDateColumnName) + ", [Comment]=" + _db.CreateSqlParameterName(CommentColumnName) + ", [CreationDate]=" + _db.CreateSqlParameterName(CreationDateColumnName) + ", [LastWriteDate]=" + _db.CreateSqlParameterName(LastWriteDateColumnName) + ", [Length]=" + _db.CreateSqlParameterName(LengthColumnName) + " WHERE " + whereSql;
		IDbCommand cmd = _db.CreateCommand(cmdText);

		AddParameter(cmd, RemovedDateColumnName, value.RemovedDate);
		AddParameter(cmd, CommentColumnName, value.Comment);
		AddParameter(cmd, CreationDateColumnName, value.CreationDate);
		AddParameter(cmd, LastWriteDateColumnName, value.LastWriteDate);
		AddParameter(cmd, LengthColumnName, value.Length);

		AddParameter(cmd, AddedDateColumnName, value.AddedDate);
		AddParameter(cmd, FldIDColumnName, value.FldID);
		AddParameter(cmd, IDColumnName, value.ID);
		AddParameter(cmd, FilePathColumnName, value.FilePath);
		AddParameter(cmd, OriginalNameColumnName, value.OriginalName);

		// Zero rows affected means no row matched the key, and false is returned.
		return (cmd.ExecuteNonQuery() != 0);
	} //Update


	/// <summary>
	/// Persists all updates, deletes and insers to database and flushs update and delete buffers. 
	/// </summary>
	public void Update(DataTable table)
	{
		Update(table, true);
	} //Update


	/// <summary>
	/// Persists all updates, deletes and insers to database and flushs update and delete buffers. 
	/// </summary>
	public virtual void Update(DataTable table, bool acceptChanges)
	{
		DataRowCollection rows = table.Rows;
		// Rows are walked from last to first so a row removed by AcceptChanges after a delete does
		// not shift rows not yet visited.
		for(int i=rows.Count-1; i>=0; i--)
		{
			DataRow row = rows[i];
			switch(row.RowState)
			{
				case DataRowState.Added:

					Insert(MapRow(row));

					// With acceptChanges false the row keeps its state, and another call would
					// send the same change again.
					if(acceptChanges) row.AcceptChanges();

					break;

				case DataRowState.Deleted:

					// A deleted row's current values cannot be read, so the delete is undone first
					// to read the key, then repeated in finally so the row stays deleted even if
					// the database call throws.
					row.RejectChanges();

					try
					{
						DeleteByPrimaryKey(((System.DateTime)row[AddedDateColumnName]), ((int)row[FldIDColumnName]), ((int)row[IDColumnName]), ((string)row[FilePathColumnName]), ((string)row[OriginalNameColumnName]));
					}
					finally
					{
						row.Delete();
					}

					if(acceptChanges) row.AcceptChanges();

					break;

				case DataRowState.Modified:

					Update(MapRow(row));

					if(acceptChanges) row.AcceptChanges();

					break;
			} //switch
		} //for
	} //Update


	/// <summary>
	/// Deletes specified record from database.
	/// </summary>
	/// <returns>True if operation is successful, otherwise false.</returns>
	/// <param name="value">Record to be deleted.</param>
	public bool Delete(WorkItemFilesRow value)
	{
		return DeleteByPrimaryKey(value.AddedDate, value.FldID, value.ID, value.FilePath, value.OriginalName);
	}  //Delete

	/// <summary>
	/// Deletes a row from database table by its primary key.
	/// </summary>
	public virtual bool DeleteByPrimaryKey(System.DateTime addedDate, int fldID, int id, string filePath, string originalName)
	{
		string whereSql = "[AddedDate]=" + _db.CreateSqlParameterName(AddedDateColumnName) + " AND [FldID]=" + _db.CreateSqlParameterName(FldIDColumnName) + " AND [ID]=" + _db.CreateSqlParameterName(IDColumnName) + " AND [FilePath]=" + _db.CreateSqlParameterName(FilePathColumnName) + " AND [OriginalName]=" + _db.CreateSqlParameterName(OriginalNameColumnName);
		IDbCommand cmd = CreateDeleteCommand(whereSql);

		AddParameter(cmd, AddedDateColumnName, addedDate);
		AddParameter(cmd, FldIDColumnName, fldID);
		AddParameter(cmd, IDColumnName, id);
		AddParameter(cmd, FilePathColumnName, filePath);
		AddParameter(cmd, OriginalNameColumnName, originalName);

		// True only if at least one row was removed; no matching row gives false.
		return (cmd.ExecuteNonQuery() > 0);
	}

	/// <summary>
	/// Deletes records from database by specified criteria.
	/// </summary>
	/// <param name="whereSql">String representing WHERE clause of delete command.</param>
	/// <returns>Number of deleted records.</returns>
	public int Delete(string whereSql)
	{
		return CreateDeleteCommand(whereSql).ExecuteNonQuery();
	} //Delete


	/// <summary>
	/// Creates command to delete records from database by specified criteria.
	/// </summary>
	/// <param name="whereSql">String representing WHERE clause of select command.</param>
	/// <returns>Command to delete records from database.</returns>
	protected virtual IDbCommand CreateDeleteCommand(string whereSql)
	{	
		string sql = "DELETE FROM [dbo].[WorkItemFiles]";
		// Null or empty filter text deletes every row in the table.
		if(whereSql != null && whereSql.Length > 0) sql += " WHERE " + whereSql;
		return _db.CreateCommand(sql);
	} //CreateDeleteCommand


	/// <summary>
	/// Deletes all records from database.
	/// </summary>
	/// <returns>Number of deleted records.</returns>
	public int DeleteAll()
	{
		// Empty text adds no WHERE clause, so this removes every row.
		return Delete("");
	} //DeleteAll


	//Mapping methods

	/// <summary>
	/// Determines which collection item will be mapped to which database record by name.
	/// </summary>
	protected WorkItemFilesRow[] MapRecords(IDbCommand command)
	{
		using(IDataReader reader = _db.ExecuteReader(command)) 
		{ 
 			return MapRecords(reader); 
		}    
	} //MapRecords


	/// <summary>
	/// Determines which collection item will be mapped to which database record by name.
	/// </summary>
	protected WorkItemFilesRow[] MapRecords(IDataReader reader)
	{
		int totalRecords = -1;
		return MapRecords(reader, 0, int.MaxValue, ref totalRecords);
	}

	/// <summary>
	/// Determines which collection item will be mapped to which database record by name.
	/// </summary>
	protected virtual WorkItemFilesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
	{
		if(startIndex < 0)
			throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
		if(length < 0)
			throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

		int removedDateColumnIndex = reader.GetOrdinal(RemovedDateColumnName);
		int addedDateColumnIndex = reader.GetOrdinal(AddedDateColumnName);
		int fldIDColumnIndex = reader.GetOrdinal(FldIDColumnName);
		int idColumnIndex = reader.GetOrdinal(IDColumnName);
		int filePathColumnIndex = reader.GetOrdinal(FilePathColumnName);
		int originalNameColumnIndex = reader.GetOrdinal(OriginalNameColumnName);
		int extIDColumnIndex = reader.GetOrdinal(ExtIDColumnName);
		int commentColumnIndex = reader.GetOrdinal(CommentColumnName);
		int creationDateColumnIndex = reader.GetOrdinal(CreationDateColumnName);
		int lastWriteDateColumnIndex = reader.GetOrdinal(LastWriteDateColumnName);
		int lengthColumnIndex = reader.GetOrdinal(LengthColumnName);

		ArrayList tmpArrayList = new ArrayList();
		// The counter starts at minus startIndex and reaches 1 at the first row to keep. For
		// example, startIndex 10 skips 10 rows, then rows 11 through 10+length are mapped.
		int i = -startIndex;
		while(reader.Read())
		{
			i++;

			if(i <= 0)
				continue;

			if(i <= length)
			{
				WorkItemFilesRow record = new WorkItemFilesRow();
				
				tmpArrayList.Add(record);

				record.RemovedDate = System.Convert.ToDateTime(reader.GetValue(removedDateColumnIndex));
				record.AddedDate = System.Convert.ToDateTime(reader.GetValue(addedDateColumnIndex));
				record.FldID = System.Convert.ToInt32(reader.GetValue(fldIDColumnIndex));
				record.ID = System.Convert.ToInt32(reader.GetValue(idColumnIndex));
				record.FilePath = System.Convert.ToString(reader.GetValue(filePathColumnIndex));
				record.OriginalName = System.Convert.ToString(reader.GetValue(originalNameColumnIndex));
				record.ExtID = System.Convert.ToInt32(reader.GetValue(extIDColumnIndex));
				// Comment is the only column checked for null; a null in any other column makes
				// the conversion throw.
				if(!reader.IsDBNull(commentColumnIndex))
					record.Comment = System.Convert.ToString(reader.GetValue(commentColumnIndex));
				record.CreationDate = System.Convert.ToDateTime(reader.GetValue(creationDateColumnIndex));
				record.LastWriteDate = System.Convert.ToDateTime(reader.GetValue(lastWriteDateColumnIndex));
				record.Length = System.Convert.ToInt32(reader.GetValue(lengthColumnIndex));

				// Stops early only when no total is wanted; with a count of 0 the reader keeps
				// reading to the end so every row is counted.
				if(i == length && totalRecordCount != 0) 
					break;
			}
		}

		// After a full read, i + startIndex equals the number of rows read. For example, 25 rows
		// with startIndex 10 leave i at 15, giving 25. Any other count passed in comes back as -1.
		totalRecordCount = (totalRecordCount == 0 ? i + startIndex : -1);
		return (WorkItemFilesRow[])tmpArrayList.ToArray(typeof(WorkItemFilesRow));
	}

	/// <summary>
	/// Determines which collection item will be mapped to which database record by name.
	/// </summary>
	protected DataTable MapRecordsToDataTable(IDbCommand command)
	{
		using(IDataReader reader = _db.ExecuteReader(command)) 
		{ 
			return MapRecordsToDataTable(reader); 
		}    
	} //MapRecordsToDataTable


	/// <summary>
	/// Determines which collection item will be mapped to which database record by name.
	/// </summary>
	protected DataTable MapRecordsToDataTable(IDataReader reader)
	{
		// Passing 0 makes the reader go to the end, so the count is computed here even though it
		// is then discarded.
		int totalRecords = 0;
		return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecords);
	}

	/// <summary>
	/// Determines which collection item will be mapped to which database record by name.
	/// </summary>
	protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
	{
		if(startIndex < 0)
			throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
		if(length < 0)
			throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

		int columnCount = reader.FieldCount;

		int i = -startIndex;
		DataTable table = CreateDataTable();

		// Loading mode suspends constraints and index updates until EndLoadData, which then checks
		// the loaded rows.
		table.BeginLoadData();
		object[] values = new object[columnCount];

		while(reader.Read())
		{
			i++;

			if(i <= 0)
				continue;

			if(i <= length)
			{
				// Values are copied by position, so the query's column order must match the column
				// order set up in CreateDataTable.
				reader.GetValues(values);
				// Loading with acceptChanges true leaves rows Unchanged, so a later
				// Update(DataTable) sends only edits made afterward.
				table.LoadDataRow(values, true);
				if(i == length && totalRecordCount != 0) 
					break;
			}
		}

		table.EndLoadData();

		totalRecordCount = (totalRecordCount == 0 ? i + startIndex : -1);
		return table;
	} //MapRecordsToDataTable

		
	/// <summary>
	/// Determines which database record will be mapped to which collection item by name.
	/// </summary>
	protected virtual WorkItemFilesRow MapRow(DataRow row)
	{
		WorkItemFilesRow mappedObject = new WorkItemFilesRow();
		DataTable dataTable = row.Table;
		DataColumn dataColumn;
		
		// Null cells are skipped, so the object keeps its default values for those fields.
		dataColumn = dataTable.Columns[RemovedDateColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.RemovedDate = (System.DateTime)row[dataColumn];

		dataColumn = dataTable.Columns[AddedDateColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.AddedDate = (System.DateTime)row[dataColumn];

		dataColumn = dataTable.Columns[FldIDColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.FldID = (int)row[dataColumn];

		dataColumn = dataTable.Columns[IDColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.ID = (int)row[dataColumn];

		dataColumn = dataTable.Columns[FilePathColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.FilePath = (string)row[dataColumn];

		dataColumn = dataTable.Columns[OriginalNameColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.OriginalName = (string)row[dataColumn];

		dataColumn = dataTable.Columns[ExtIDColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.ExtID = (int)row[dataColumn];

		dataColumn = dataTable.Columns[CommentColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.Comment = (string)row[dataColumn];

		dataColumn = dataTable.Columns[CreationDateColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.CreationDate = (System.DateTime)row[dataColumn];

		dataColumn = dataTable.Columns[LastWriteDateColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.LastWriteDate = (System.DateTime)row[dataColumn];

		dataColumn = dataTable.Columns[LengthColumnName];
		if(!row.IsNull(dataColumn))
			mappedObject.Length = (int)row[dataColumn];

		return mappedObject;
	} //MapRow


	/// <summary>
	/// Creates a DataTable and columns matching the database table.
	/// </summary>
	protected virtual DataTable CreateDataTable()
	{
		DataTable dataTable = new DataTable();
		dataTable.TableName = "WorkItemFiles";
		
		DataColumn dataColumn;
		
		dataColumn = dataTable.Columns.Add(RemovedDateColumnName, typeof(System.DateTime));
		dataColumn.AllowDBNull = false;

		dataColumn = dataTable.Columns.Add(AddedDateColumnName, typeof(System.DateTime));
		dataColumn.AllowDBNull = false;

		dataColumn = dataTable.Columns.Add(FldIDColumnName, typeof(int));
		dataColumn.AllowDBNull = false;

		dataColumn = dataTable.Columns.Add(IDColumnName, typeof(int));
		dataColumn.AllowDBNull = false;

		dataColumn = dataTable.Columns.Add(FilePathColumnName, typeof(string));
		dataColumn.MaxLength = 255;
		dataColumn.AllowDBNull = false;

		dataColumn = dataTable.Columns.Add(OriginalNameColumnName, typeof(string));
		dataColumn.MaxLength = 255;
		dataColumn.AllowDBNull = false;

		dataColumn = dataTable.Columns.Add(ExtIDColumnName, typeof(int));
		dataColumn.AllowDBNull = false;
		// ExtID is database-generated, so it is read-only and auto-numbered here and new rows get
		// local values.
		dataColumn.ReadOnly = true;
		dataColumn.Unique = true;
		dataColumn.AutoIncrement = true;

		dataColumn = dataTable.Columns.Add(CommentColumnName, typeof(string));
		dataColumn.MaxLength = 255;

		dataColumn = dataTable.Columns.Add(CreationDateColumnName, typeof(System.DateTime));
		dataColumn.AllowDBNull = false;

		dataColumn = dataTable.Columns.Add(LastWriteDateColumnName, typeof(System.DateTime));
		dataColumn.AllowDBNull = false;

		dataColumn = dataTable.Columns.Add(LengthColumnName, typeof(int));
		dataColumn.AllowDBNull = false;


		return dataTable;
	} //CreateDataTable

	/// <summary>
	/// Adds named parameter to database command.
	/// </summary>
	/// <param name="cmd">Database command in which parameter will be added.</param>
	/// <param name="paramName">Name of parameter to be added.</param>
	/// <param name="value">Parameter value.</param>
	/// <returns>Created parameter.</returns>
	protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
	{
		IDbDataParameter param;

		// The name picks the database type; any name outside the column constants throws.
		switch(paramName)
		{
			case RemovedDateColumnName: 
				param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				break;

			case AddedDateColumnName: 
				param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				break;

			case FldIDColumnName: 
				param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
				break;

			case IDColumnName: 
				param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
				break;

			case FilePathColumnName: 
				param = _db.AddParameter(cmd, paramName, DbType.String, value);
				break;

			case OriginalNameColumnName: 
				param = _db.AddParameter(cmd, paramName, DbType.String, value);
				break;

			case ExtIDColumnName: 
				param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
				break;

			case CommentColumnName: 
				param = _db.AddParameter(cmd, paramName, DbType.String, value);
				break;

			case CreationDateColumnName: 
				param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				break;

			case LastWriteDateColumnName: 
				param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				break;

			case LengthColumnName: 
				param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
				break;


			default:
				throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		} //switch

		return param;
	} //AddParameter


	public const string RemovedDateColumnName = "RemovedDate";
	public const string AddedDateColumnName = "AddedDate";
	public const string FldIDColumnName = "FldID";
	public const string IDColumnName = "ID";
	public const string FilePathColumnName = "FilePath";
	public const string OriginalNameColumnName = "OriginalName";
	public const string ExtIDColumnName = "ExtID";
	public const string CommentColumnName = "Comment";
	public const string CreationDateColumnName = "CreationDate";
	public const string LastWriteDateColumnName = "LastWriteDate";
	public const string LengthColumnName = "Length";
} //WorkItemFilesCollection_Base

} //End of namespace
