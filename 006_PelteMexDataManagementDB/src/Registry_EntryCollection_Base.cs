using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace PelteMex.Data.ManagementDB
{
	
	/// <summary>
	/// A base class that provides the basic data access methods
	/// for the <see cref="Registry_EntryCollection"/> collection class.  These
	/// methods mirror those found in the corresponding stored
	/// procedures.
	/// </summary>
	public abstract class Registry_EntryCollection_Base
	{
		#region Table Column Names
		/// <summary>
		/// The name of the "id" column.
		/// </summary>
		public const string IdColumnName = "id";
		/// <summary>
		/// The name of the "type" column.
		/// </summary>
		public const string TypeColumnName = "type";
		/// <summary>
		/// The name of the "TransactionID" column.
		/// </summary>
		public const string TransactionIDColumnName = "TransactionID";
		#endregion

		#region Private Instance Fields
		private TFSDB _db;
		#endregion

		#region Constructors
		/// <summary>
		/// Creates a new <see cref="Registry_EntryCollection_Base"/> instance.
		/// </summary>
		public Registry_EntryCollection_Base (TFSDB db)
		{
			_db = db;
		} //end-constructor
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets the associated <see cref="TFSDB"/> instance.
		/// </summary>
		protected TFSDB Database { get { return _db; }}
		#endregion

		#region Public Virtual Methods
		// Get*
		/// <summary>
		/// Gets all records.
		/// </summary>
		/// <returns>An array of <see cref="Registry_EntryRow"/> objects.</returns>
		public virtual Registry_EntryRow[] GetAll ()
		{
			// Reads every row the procedure returns; no paging is applied here.
			return MapRecords(CreateGetAllCommand());
		} //end-method

		/// <summary>
		/// Gets all records as a <see cref="DataTable"/>.
		/// </summary>
		/// <returns>A <see cref="DataTable"/> filled with the appropriate records.</returns>
		public virtual DataTable GetAllAsDataTable ()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		} //end-method

		#region GetAll Command Factory Method
		/// <summary>
		/// Creates and initializes an <see cref="IDbCommand"/> used to run
		/// the stored procedure returning all records.
		/// </summary>
		/// <returns>An <see cref="IDbCommand"/> instance.</returns>
		protected virtual IDbCommand CreateGetAllCommand ()
		{
			// The second argument to CreateCommand is true for every stored-procedure command in
			// this class.
			IDbCommand cmd = _db.CreateCommand("dbo._Registry_Entry_GetAll", true);
			return cmd;
		} //end-method
		#endregion
		#endregion

		#region Public Ad Hoc Query Methods
		#region GetRow 
		/// <summary>
		/// Creates a new <see cref="Registry_EntryRow"/> instance and fills
		/// it with the first row of the results of the 
		/// user-provided query.
		/// </summary>
		/// <param name="whereSql">The "WHERE" clause for the query.</param>
		/// <returns>			
		/// A new <see cref="Registry_EntryRow"/> instance or <c>null</c> if 
		/// the query returned no records.
		/// </returns>
		public Registry_EntryRow GetRow (string whereSql)
		{
			// This value is overwritten from the @rows output parameter after the reader is
			// closed.
			int totalRecordCount = -1;
			// A start index of 0 and a length of 1 ask the paged procedure for only the first
			// matching row. An empty result gives null, not an exception.
			Registry_EntryRow[] results = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return (results.Length == 0)
				? null
				: results[0];
		} //end-method
		#endregion

		#region GetAsArray
		/// <summary>
		/// Runs a query that mimmics the basic "SELECT ... FROM ... WHERE ..."
		/// form of SQL queries.  This method allows the user to specify
		/// some basic filtering, ordering and also grouping of
		/// records to be included in the result set.
		/// </summary>
		/// <param name="whereSql">The "WHERE" clause for the query.</param>
		/// <param name="orderBySql">The "ORDER BY" clause for the query.</param>
		/// <returns>An array of <see cref="Registry_EntryRow"/> objects.</returns>
		public Registry_EntryRow[] GetAsArray (string whereSql, string orderBySql)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader);
			}
		} //end-method

		/// <summary>
		/// Runs a query that mimmics the basic "SELECT ... FROM ... WHERE ..."
		/// form of SQL queries.  This method allows the user to specify
		/// some basic filtering, ordering and also grouping of
		/// records to be included in the result set.  This overload
		/// also allows the user to specify a starting point and
		/// number of records to be included in the result set from
		/// the base query, beginning at the specified starting index.
		/// </summary>
		/// <param name="whereSql">The "WHERE" clause for the query.</param>
		/// <param name="orderBySql">The "ORDER BY" clause for the query.</param>
		/// <param name="startIndex">The first record to be included in the result set.</param>
		/// <param name="length">The total number of records to include in the result set.</param>
		/// <param name="totalRecordCount">An <see cref="Int32"/> to be filled in with the total number of available records.</param>
		/// <returns>An array of <see cref="Registry_EntryRow"/> objects.</returns>
		public virtual Registry_EntryRow[] GetAsArray (string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The command is kept in a local so its @rows output parameter can be read once the
			// query has run.
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using (IDataReader reader = _db.ExecuteReader(cmd))
			{
				// Every row the reader returns is mapped. The paged procedure has already limited
				// the rows to the requested page.
				Registry_EntryRow[] results = MapRecords(reader);
				// With SqlClient, output parameter values are set only after the reader is closed,
				// so this must happen before @rows is read.
				reader.Close();
				// The total comes from the procedure's @rows output, not from counting rows on the
				// client.
				SqlParameter totalRowsParm = (SqlParameter) cmd.Parameters["@rows"];
				totalRecordCount = (int) totalRowsParm.Value;
				return results;
			}
		} //end-method
		#endregion

		#region GetAsDataTable
		/// <summary>
		/// Runs a query that mimmics the basic "SELECT ... FROM ... WHERE ..."
		/// form of SQL queries.  This method allows the user to specify
		/// some basic filtering, ordering and also grouping of
		/// records to be included in the result set.
		/// </summary>
		/// <param name="whereSql">The "WHERE" clause for the query.</param>
		/// <param name="orderBySql">The "ORDER BY" clause for the query.</param>
		/// <returns>A <see cref="DataTable"/> containing the appropriate rows.</returns>
		public DataTable GetAsDataTable (string whereSql, string orderBySql)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader);
			}
		} //end-method

		/// <summary>
		/// Runs a query that mimmics the basic "SELECT ... FROM ... WHERE ..."
		/// form of SQL queries.  This method allows the user to specify
		/// some basic filtering, ordering and also grouping of
		/// records to be included in the result set.  This overload
		/// also allows the user to specify a starting point and
		/// number of records to be included in the result set from
		/// the base query, beginning at the specified starting index.
		/// </summary>
		/// <param name="whereSql">The "WHERE" clause for the query.</param>
		/// <param name="orderBySql">The "ORDER BY" clause for the query.</param>
		/// <param name="startIndex">The first record to be included in the result set.</param>
		/// <param name="length">The total number of records to include in the result set.</param>
		/// <param name="totalRecordCount">An <see cref="Int32"/> to be filled in with the total number of available records.</param>
		/// <returns>A <see cref="DataTable"/> containing the appropriate rows.</returns>
		public virtual DataTable GetAsDataTable (string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The command is kept in a local so its @rows output parameter can be read once the
			// query has run.
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using (IDataReader reader = _db.ExecuteReader(cmd))
			{
				DataTable results = MapRecordsToDataTable(reader);
				// With SqlClient, output parameter values are set only after the reader is closed,
				// so this must happen before @rows is read.
				reader.Close();
				SqlParameter totalRowsParm = (SqlParameter) cmd.Parameters["@rows"];
				totalRecordCount = (int) totalRowsParm.Value;
				return results;
			}
		} //end-method
		#endregion

		#region Ad Hoc Command Factory Methods
		/// <summary>
		/// Creates and initializes an <see cref="IDbCommand"/> instance
		/// to be used by the <see cref="GetAsArray"/> and
		/// <see cref="GetAsDataTable"/> ad hoc query methods.
		/// </summary>
		/// <param name="whereSql">The "WHERE" clause for the query.</param>
		/// <param name="orderBySql">The "ORDER BY" clause for the query.</param>
		/// <returns>An <see cref="IDbCommand"/> instance.</returns>
		protected virtual IDbCommand CreateGetCommand (string whereSql, string orderBySql)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Registry_Entry_GetAdHoc", true);
			// The WHERE and ORDER BY text goes to the procedure as ANSI strings. Null is passed
			// through as given.
			_db.AddParameter(cmd,"where",DbType.AnsiString,whereSql);
			_db.AddParameter(cmd,"orderby",DbType.AnsiString,orderBySql);
			return cmd;
		} //end-method

		/// <summary>
		/// Creates and initializes an <see cref="IDbCommand"/> instance
		/// to be used by the <see cref="GetAsArray(string, string, int, int, ref int)"/> and
		/// <see cref="GetAsDataTable(string, string, int, int, ref int)"/> ad hoc query methods.
		/// </summary>
		/// <param name="whereSql">The "WHERE" clause for the query.</param>
		/// <param name="orderBySql">The "ORDER BY" clause for the query.</param>
		/// <param name="startIndex">The first record to be included in the result set.</param>
		/// <param name="length">The total number of records to include in the result set.</param>
		/// <returns>An <see cref="IDbCommand"/> instance.</returns>
		protected virtual IDbCommand CreateGetCommand (string whereSql, string orderBySql, int startIndex, int length)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Registry_Entry_GetPageAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			// The procedure takes a 1-based start position, while callers pass a 0-based index.
			// For example, startIndex 0 becomes 1 and startIndex 20 becomes 21.
			_db.AddParameter(cmd, "startIndex", DbType.Int32, startIndex + 1);
			_db.AddParameter(cmd, "length", DbType.Int32, length);
			// @rows goes in as -1 and is InputOutput, so the procedure can return the total count
			// of matching rows through it.
			IDbDataParameter totalRowsParm = _db.AddParameter(cmd, "rows", DbType.Int32, -1);
			totalRowsParm.Direction = ParameterDirection.InputOutput;
			return cmd;
		} //end-method
		#endregion
		#endregion

		#region Public CRUD Methods
		// GetByPrimaryKey
		/// <summary>
		/// Gets a single row from the database using its 
		/// primary key value to perform the lookup.
		/// </summary>
		/// <returns>A filled <see cref="Registry_EntryRow"/> instance or <c>null</c> if no match was found.</returns>
		public virtual Registry_EntryRow GetByPrimaryKey (int id, int transactionID)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Registry_Entry_GetByPrimaryKey", true);
			// Parameter names must match a case in AddParameter(IDbCommand, string, object), or
			// that method throws ArgumentException.
			AddParameter(cmd,"Id",id);
			AddParameter(cmd,TransactionIDColumnName,transactionID);
			// The key is id plus transaction ID. Only the first returned row is used.
			Registry_EntryRow[] results = MapRecords(cmd);
			return results.Length == 0 
				? null
				: results[0];
		} //end-method

		#region Insert
		/// <summary>
		/// Inserts a new row in the database.  The auto-increment value from the
		/// <see cref="Registry_EntryRow"/> will be modified to reflect the new value.
		/// </summary>
		/// <param name="value">A filled <see cref="Registry_EntryRow"/> instance.</param>
		public virtual void Insert (Registry_EntryRow value)
		{
			// Id is not sent. The procedure returns the new identity as a scalar, and it is
			// written back to the row.
			IDbCommand cmd = _db.CreateCommand("dbo._Registry_Entry_Insert", true);
			AddParameter(cmd,"Type",value.Type);
			AddParameter(cmd,TransactionIDColumnName,value.TransactionID);
			// Convert.ToInt32 throws if the procedure returns no value (null) or returns a value
			// that cannot be converted.
			value.Id = Convert.ToInt32(cmd.ExecuteScalar());
		} //end-method
		#endregion

		#region Update
		#region Row Level
		/// <summary>
		/// Updates a row in the database.
		/// </summary>
		/// <param name="value">A filled <see cref="Registry_EntryRow"/> instance.</param>
		/// <returns><c>true</c> if the operation was successful; otherwise, <c>false</c>.</returns>
		public virtual bool Update (Registry_EntryRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Registry_Entry_Update", true);
			AddParameter(cmd,"Type",value.Type);
			AddParameter(cmd,"Id",value.Id);
			AddParameter(cmd,TransactionIDColumnName,value.TransactionID);
			// Returns true when at least one row was affected. When no row matches id and
			// transaction ID, it returns false rather than throwing.
			return 0 != cmd.ExecuteNonQuery();
		} //end-method

		/// <summary>
		/// Gets an existing row from the database if it exists; 
		/// otherwise inserts it if it doesn't.  The auto-increment 
		/// value from the <see cref="Registry_EntryRow"/> will be modified to reflect the 
		/// new value if an insert was performed.
		/// </summary>
		/// <param name="value">A filled <see cref="Registry_EntryRow"/> instance.</param>
		public virtual void Save (Registry_EntryRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Registry_Entry_Save", true);
			AddParameter(cmd,"Type",value.Type);
			AddParameter(cmd,"Id",value.Id);
			AddParameter(cmd,TransactionIDColumnName,value.TransactionID);
			// Save writes the Id the procedure returns back to the row, whether that Id is an
			// existing one or a newly inserted one.
			value.Id = Convert.ToInt32(cmd.ExecuteScalar());
		} //end-method
		#endregion
		#region DataTable
		/// <summary>
		/// Persists changes within a <see cref="DataTable"/> to the database.
		/// It is assumed that the table has been filled by one of the Get*AsDataTable methods.
		/// </summary>
		/// <param name="table">The table containing the changes to be saved to the database.</param>
		/// <remarks>
		/// Inserts, updates and deletes are performed through
		/// <see cref="Update(DataTable,bool)"/>.
		/// After successful update operations, the <b>AcceptChanges</b> method
		/// is called for the DataRow.
		/// </remarks>
		public void Update (DataTable table)
		{
			Update(table, true);
		} //end-method

		/// <summary>
		/// Persists changes within a <see cref="DataTable"/> to the database.
		/// It is assumed that the table has been filled by one of the Get*AsDataTable methods.
		/// </summary>
		/// <param name="table">The table containing the changes to be saved to the database.</param>
		/// <param name="acceptChanges"><c>true</c> if <b>AcceptChanges</b> should be called for each saved row; otherwise, <c>false</c>.</param>
		public virtual void Update (DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Rows are walked from the end because AcceptChanges on a deleted row removes it from
			// Rows. A descending index keeps the rows not yet visited at the same positions.
			for (int i = rows.Count - 1; i >= 0; --i)
			{
				DataRow row = rows[i];
				switch(row.RowState)
				{
					case DataRowState.Added:
						Registry_EntryRow added = MapRow(row);
						Insert(added);
						DataColumn idColumn = table.Columns["Id"];
						bool idReadOnly = idColumn.ReadOnly;
						idColumn.ReadOnly = false;
						try
						{
							row[idColumn] = added.Id;
						}
						finally
						{
							idColumn.ReadOnly = idReadOnly;
						}
						if (acceptChanges) row.AcceptChanges();
						continue;
					case DataRowState.Deleted:
						// A row in Deleted state throws when its current values are read.
						// RejectChanges restores it so its key columns can be read.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey(
								(int) row["Id"],
								(int) row[TransactionIDColumnName]);
						}
						finally
						{
							// The row is marked Deleted again even if the database delete throws,
							// so its in-memory state matches what the caller asked for.
							row.Delete();
						}
						// AcceptChanges on a Deleted row detaches it from the table.
						if (acceptChanges) row.AcceptChanges();
						continue;
					case DataRowState.Modified:
						// Rows in Unchanged or Detached state match no case and are skipped.
						Update(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						continue;
				}
			}
		} //end-method
		#endregion
		#endregion

		#region Delete
		#region Row Level
		/// <summary>
		/// Deletes a record from the database.
		/// </summary>
		/// <param name="value">A filled <see cref="Registry_EntryRow"/> instance.</param>
		/// <returns><c>true</c> if the operation was successful; otherwise, <c>false</c>.</returns>
		public bool Delete (Registry_EntryRow value)
		{
			return DeleteByPrimaryKey (value.Id, value.TransactionID);
		} //end-method

		/// <summary>
		/// Deletes a single row from the database using its primary key
		/// value to perform the deletion.
		/// </summary>
		/// <returns><c>true</c> if the operation was successful; otherwise, <c>false</c>.</returns>
		public virtual bool DeleteByPrimaryKey (int id, int transactionID)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Registry_Entry_DeleteByPrimaryKey", true);
			AddParameter(cmd,"Id",id);
			AddParameter(cmd,TransactionIDColumnName,transactionID);
			// Returns true only when the procedure reports at least one affected row.
			return 0 < cmd.ExecuteNonQuery();
		} //end-method
		#endregion

		#region Delete With String
		#region Ad Hoc
		/// <summary>
		/// Deletes rows from the database using a user provided SQL WHERE clause.
		/// </summary>
		/// <param name="whereSql">The "WHERE" clause for the query.</param>
		/// <returns>The total number of rows deleted.</returns>
		public int Delete (string whereSql)
		{
			// The WHERE text is handed to the procedure unchanged. The return value is the
			// affected-row count the procedure reports.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		} //end-method

		#region Ad Hoc Command Factory Method
		/// <summary>
		/// Creates and initializes an <see cref="IDbCommand"/> instance
		/// to be used by the <see cref="Delete(string)"/>
		/// ad hoc query method.
		/// </summary>
		/// <param name="whereSql">The "WHERE" clause for the query.</param>
		/// <returns>An <see cref="IDbCommand"/> instance.</returns>
		protected virtual IDbCommand CreateDeleteCommand (string whereSql)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Registry_Entry_DeleteAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			return cmd;
		} //end-method
		#endregion
		#endregion
		#endregion

		#region Delete All
		/// <summary>
		/// Deletes all records from the table.  Use with caution!
		/// </summary>
		/// <returns>The total number of records deleted.</returns>
		public int DeleteAll ()
		{
			// Removes every row through the procedure and returns its affected-row count.
			return _db.CreateCommand("dbo._Registry_Entry_DeleteAll", true).ExecuteNonQuery();
		} //end-method
		#endregion
		#endregion
		#endregion

		#region Protected Instance Methods
		#region Create + Fill
		/// <summary>
		/// Executes and <see cref="IDbCommand"/> and returns the 
		/// resulting records as an array.
		/// </summary>
		/// <param name="command">The command used to run the query.</param>
		/// <returns>An array of <see cref="Registry_EntryRow"/> objects.</returns>
		protected Registry_EntryRow[] MapRecords (IDbCommand command)
		{
			// The reader is disposed when mapping ends, including when mapping throws.
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		} //end-method

		/// <summary>
		/// Reads all rows from the <see cref="IDataReader"/> as an array.
		/// </summary>
		/// <param name="reader">An <see cref="IDataReader"/> containing the records.</param>
		/// <returns>An array of <see cref="Registry_EntryRow"/> objects.</returns>
		protected Registry_EntryRow[] MapRecords (IDataReader reader)
		{
			// Any nonzero count makes the paged overload stop at length rows and set the count to
			// -1. Here length is Int32.MaxValue, so every row is read anyway.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		} //end-method

		/// <summary>
		/// Reads the requested rows from the <see cref="IDataReader"/> as an array.
		/// </summary>
		/// <param name="reader">An <see cref="IDataReader"/> containing the records.</param>
		/// <param name="startIndex">The first record to be included in the result set.</param>
		/// <param name="length">The total number of records to include in the result set.</param>
		/// <param name="totalRecordCount">An <see cref="Int32"/> to be filled in with the total number of available records.</param>
		/// <returns>An array of <see cref="Registry_EntryRow"/> objects.</returns>
		protected virtual Registry_EntryRow[] MapRecords (IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Negative start or length values are rejected before any row is read.
			if (startIndex < 0) throw new ArgumentOutOfRangeException ("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			//get a list of column names and their ordinal values

			int idColumn = reader.GetOrdinal(IdColumnName);
			int typeColumn = reader.GetOrdinal(TypeColumnName);
			int transactionIDColumn = reader.GetOrdinal(TransactionIDColumnName);
			ArrayList results = new ArrayList();
			// The counter starts at minus startIndex, so the first startIndex rows are skipped.
			// For example, with startIndex 2 and length 3, rows 3 to 5 are kept (counter values 1
			// to 3).
			int ignored = -startIndex;
			while (reader.Read())
			{
				++ignored;
				if (ignored > 0 && ignored <= length)
				{
					Registry_EntryRow v = new Registry_EntryRow();
					results.Add(v);
					v.Id = Convert.ToInt32(reader.GetValue(idColumn));
					v.Type = Convert.ToString(reader.GetValue(typeColumn));
					v.TransactionID = Convert.ToInt32(reader.GetValue(transactionIDColumn));
					// A caller passing 0 for totalRecordCount wants a full count, so the loop
					// keeps reading to the end instead of stopping once the page is full.
					if (ignored == length && totalRecordCount != 0)
						break;
				}
			}
			// When counting, the counter plus startIndex equals the number of rows read. For
			// example, 10 rows with startIndex 2 give 8 + 2 = 10. Otherwise the count is -1.
			totalRecordCount = (totalRecordCount == 0 ? ignored + startIndex : -1);
			return (Registry_EntryRow[]) results.ToArray(typeof(Registry_EntryRow));
		} //end-method

		/// <summary>
		/// Runs the procedure with the specified command and 
		/// fills a new <see cref="DataTable"/> with the results.
		/// </summary>
		/// <returns>A <see cref="DataTable"/> filled with the results of the running the command.</returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		} //end-method

		/// <summary>
		/// Fills a <see cref="DataTable"/> with data read from an <see cref="IDataReader"/>.
		/// </summary>
		/// <returns>A <see cref="DataTable"/> filled with database results.</returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passing 0 makes the paged overload read to the end and count rows. That count is
			// discarded here.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		} //end-method

		/// <summary>
		/// Fills a <see cref="DataTable"/> with data read from an <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="reader">An <see cref="IDataReader"/> containing the records.</param>
		/// <param name="startIndex">The first record to be included in the result set.</param>
		/// <param name="length">The total number of records to include in the result set.</param>
		/// <param name="totalRecordCount">An <see cref="Int32"/> to be filled in with the total number of available records.</param>
		/// <returns>A <see cref="DataTable"/> filled with database results.</returns>
		protected virtual DataTable MapRecordsToDataTable (IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			int fieldCount = reader.FieldCount;
			int ignored = -startIndex;
			// LoadDataRow fills columns by position, so the reader's field order must match the
			// columns built by CreateDataTable.
			DataTable results = CreateDataTable();
			// BeginLoadData turns off notifications, index upkeep and constraint checks until
			// EndLoadData. EndLoadData checks constraints and throws if any are broken.
			results.BeginLoadData();
			
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				++ignored;
				if (ignored > 0 && ignored <= length)
				{
					reader.GetValues(values);
					// Passing true calls AcceptChanges on each loaded row. Loaded rows start
					// Unchanged, so Update(DataTable) sees only later edits.
					results.LoadDataRow(values, true);
					if (ignored == length && totalRecordCount != 0)
						break;
				}
			}
			results.EndLoadData();
			// Same count rule as the array overload: rows read when the caller passed 0, otherwise
			// -1.
			totalRecordCount = (totalRecordCount == 0 ? ignored + startIndex : -1);
			return results;
		} //end-method

		/// <summary>
		/// Creates a <see cref="Registry_EntryRow"/> instance from the current dataset data.
		/// </summary>
		/// <param name="row">The record.</param>
		/// <returns>A <see cref="Registry_EntryRow"/> object.</returns>
		protected virtual Registry_EntryRow MapRow (DataRow row)
		{
			// Any column holding DBNull leaves the matching property at its default value.
			Registry_EntryRow result = new Registry_EntryRow();
			DataTable dataTable = row.Table;

			// Column lookups use the DataTable column names ("Id", "Type"), not the database
			// column-name constants.
			DataColumn dataColumn = dataTable.Columns["Id"];
			if (!row.IsNull(dataColumn))
				result.Id = (int) row[dataColumn];
			dataColumn = dataTable.Columns["Type"];
			if (!row.IsNull(dataColumn))
				result.Type = (string) row[dataColumn];
			dataColumn = dataTable.Columns[TransactionIDColumnName];
			if (!row.IsNull(dataColumn))
				result.TransactionID = (int) row[dataColumn];
			return result;
		} //end-method

		/// <summary>
		/// Creates a new <see cref="DataTable"/> object that is structured
		/// like the <see cref="Registry_EntryRow"/> object.
		/// </summary>
		/// <returns>A new, untyped <see cref="DataTable"/>.</returns>
		protected virtual DataTable CreateDataTable ()
		{
			DataTable result = new DataTable();
			result.TableName = "Registry_Entry";
			DataColumn c;
			// Id is read-only and auto-increment in the table. Its values come from loaded rows or
			// the local seed until Update writes the database identity back.
			c = result.Columns.Add("Id",typeof(int));
			c.Caption = IdColumnName;
			c.AllowDBNull = false;
			c.ReadOnly = true;
			c.Unique = true;
			c.AutoIncrement = true;
			c.AutoIncrementSeed = -1;
			c.AutoIncrementStep = -1;

			c = result.Columns.Add("Type",typeof(string));
			c.Caption = TypeColumnName;
			// Type is limited to 20 characters in the table.
			c.MaxLength = 20;
			c.AllowDBNull = false;

			// This column uses the constant as its name, and its caption defaults to that name.
			c = result.Columns.Add(TransactionIDColumnName, typeof(int));
			c.AllowDBNull = false;

			return result;
		} //end-method
		#endregion

		#region IDbCommand Helper Methods
		/// <summary>
		/// Adds a named parameter to an <see cref="IDbCommand"/>.
		/// </summary>
		/// <param name="cmd">The command to which the parameter should be added.</param>
		/// <param name="paramName">The name of the parameter to be added.</param>
		/// <param name="value">The value that should be assigned to this parameter.</param>
		/// <returns>The resulting <see cref="IDbDataParameter"/> instance.</returns>
		protected virtual IDbDataParameter AddParameter (IDbCommand cmd, string paramName, object value)
		{
			// Only these names are mapped to a DbType. Any other name falls through to the throw
			// below.
			switch (paramName)
			{
				case "Id":
					return _db.AddParameter(cmd,paramName,DbType.Int32,value);
				case "Type":
					// Type is sent as a Unicode string, while ad hoc clauses are sent as ANSI
					// strings.
					return _db.AddParameter(cmd,paramName,DbType.String,value);
				case TransactionIDColumnName:
					return _db.AddParameter(cmd,paramName,DbType.Int32,value);
			}
			throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		} //end-method
		#endregion

		#endregion
	} //end-class
} //end-namespace
