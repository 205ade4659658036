using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// This class is responsible for creating the base row data collection class.
	/// </summary>
	public abstract class Projects_SecurityCollection_Base
	{
		/// <summary>The column name of the pid</summary>
		public const string PidColumnName = "pid";
		/// <summary>The column name of the uri</summary>
		public const string UriColumnName = "uri";
		/// <summary>The column name of the uri_hash</summary>
		public const string Uri_hashColumnName = "uri_hash";
		/// <summary>The column name of the TransactionID</summary>
		public const string TransactionIDColumnName = "TransactionID";
		#region Private Members
		private TFSDB _db;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the Projects_SecurityCollection_Base class.
		/// </summary>
		public Projects_SecurityCollection_Base(TFSDB db)
		{
			_db = db;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Returns the database used.
		/// </summary>
		protected TFSDB Database { get { return _db; } }
		#endregion

		#region Methods

		#region GetAll
		/// <summary>
		/// Gets all of the records in the database as an array of Projects_SecurityRow records.
		/// </summary>
		public virtual Projects_SecurityRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// Gets all the records in the database as a DataTable.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// Creates a command that can be used to retrieve all the records in the database.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return _db.CreateCommand("dbo._Projects_Security_GetAll", true);
		}
		#endregion

		#region GetRow
		/// <summary>
		/// Gets a row from the database as a Projects_SecurityRow record.  If no
		/// rows are found in the database then null is returned.  If more than
		/// one row is found then only the first one is returned.
		/// </summary>
		/// <param name="whereSql">The SQL text that contains the conditions that
		/// should apply to the query that retrieves the data row.</param>
		public Projects_SecurityRow GetRow(string whereSql)
		{
			// Starts at -1 so the mapper never counts the rows; the total is read back from the
			// @rows output parameter.
			int totalRecordCount = -1;

			// Asks for a page of one row, so only the first row matching whereSql is fetched,
			// whatever the match count.
			Projects_SecurityRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);

			if (0 == rows.Length)
				return null;

			return rows[0];
		}
		#endregion

		#region GetAsArray
		/// <summary>
		/// Gets an array of Projects_SecurityRow records from the database that meet
		/// the criteria passed to this method.
		/// </summary>
		/// <param name="whereSql">The SQL text that contains the conditions that
		/// should apply to the query that retrieves the data row.</param>
		/// <param name="orderBySql">The SQL text that contains the order by clause
		/// for the query that retrieves the data row.</param>
		public Projects_SecurityRow[] GetAsArray(string whereSql, string orderBySql)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Gets a page of records from the database that meet
		/// the criteria passed to this method.  This method also returns
		/// the total number of records (if totalRecordCount is zero) that meet
		/// the criteria specified.  The data returned is similar to what
		/// the most databases return when writing the select statement
		/// with a where clause and the order by statement.
		/// </summary>
		/// <param name="whereSql">The SQL text that contains the conditions that
		/// should apply to the query that retrieves the data row.</param>
		/// <param name="orderBySql">The SQL text that contains the order by clause
		/// for the query that retrieves the data row.</param>
		/// <param name="startIndex">A zero based index of the first record to begin
		/// getting data from.</param>
		/// <param name="length">The maximum number of records to bring back from
		/// the database.</param>
		/// <param name="totalRecordCount">An output parameter that contains the total
		/// number of records that the query found in the database.</param>
		/// <remarks>If totalRecordCount is zero then the total number of records will
		/// be calculated by this method otherwise whatever value is in totalRecordCount
		/// will be used as the count of records found.</remarks>
		public virtual Projects_SecurityRow[] GetAsArray(string whereSql, string orderBySql,
				int startIndex, int length, ref int totalRecordCount)
		{
			// The paging is done by the stored procedure, not here; it gets the page bounds and
			// fills @rows with the total it found.
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);

			using (IDataReader reader = _db.ExecuteReader(cmd))
			{
				// Maps every row the reader holds, because the procedure has already cut the
				// result down to the requested page.
				Projects_SecurityRow[] rows = MapRecords(reader);
				// The reader is closed first because output parameters such as @rows are only
				// filled in once the reader is closed.
				reader.Close();
				SqlParameter rowsParm = (SqlParameter)cmd.Parameters["@rows"];
				// Whatever value totalRecordCount held on entry is always replaced by the count
				// the procedure returned.
				totalRecordCount = (int)rowsParm.Value;
				return rows;
			}
		}
		#endregion

		#region GetAsDataTable
		/// <summary>
		/// Gets the records from the database as a DataTable that meet the 
		/// criteria passed into this method.
		/// </summary>
		/// <param name="whereSql">The SQL text that contains the conditions that
		/// should apply to the query that retrieves the data row.</param>
		/// <param name="orderBySql">The SQL text that contains the order by clause
		/// for the query that retrieves the data row.</param>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Gets a page of records from the database that meet
		/// the criteria passed to this method.  This method also returns
		/// the total number of records (if totalRecordCount is zero) that meet
		/// the criteria specified.  The data returned is similar to what
		/// the most databases return when writing the select statement
		/// with a where clause and the order by statement.
		/// </summary>
		/// <param name="whereSql">The SQL text that contains the conditions that
		/// should apply to the query that retrieves the data row.</param>
		/// <param name="orderBySql">The SQL text that contains the order by clause
		/// for the query that retrieves the data row.</param>
		/// <param name="startIndex">A zero based index of the first record to begin
		/// getting data from.</param>
		/// <param name="length">The maximum number of records to bring back from
		/// the database.</param>
		/// <param name="totalRecordCount">An output parameter that contains the total
		/// number of records that the query found in the database.</param>
		/// <remarks>If totalRecordCount is zero then the total number of records will
		/// be calculated by this method otherwise whatever value is in totalRecordCount
		/// will be used as the count of records found.</remarks>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql,
				int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);

			using (IDataReader reader = _db.ExecuteReader(cmd))
			{
				// Maps every row the reader holds, because the procedure has already cut the
				// result down to the requested page.
				DataTable table = MapRecordsToDataTable(reader);
				// The reader is closed first because output parameters such as @rows are only
				// filled in once the reader is closed.
				reader.Close();
				SqlParameter rowsParm = (SqlParameter)cmd.Parameters["@rows"];
				totalRecordCount = (int)rowsParm.Value;
				return table;
			}
		}
		#endregion

		#region CreateGetCommand
		/// <summary>
		/// Creates a command object that can be used to retrieve a row
		/// from the database.  All of the methods in this class that retrieve
		/// data from the database pass their SQL portion of the statement
		/// through this method.
		/// </summary>
		/// <param name="whereSql">The SQL text that contains the conditions that
		/// should apply to the query that retrieves the data row.</param>
		/// <param name="orderBySql">The SQL text that contains the order by clause
		/// for the query that retrieves the data row.</param>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Projects_Security_GetAdHoc", true);
			// whereSql is passed as text for the procedure to apply, so the caller has to supply a
			// valid SQL condition.
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			return cmd;
		}

		/// <summary>
		/// Creates a command object that can be used to retrieve a row
		/// from the database.  All of the methods in this class that retrieve
		/// data from the database pass their SQL portion of the statement
		/// through this method.
		/// </summary>
		/// <param name="whereSql">The SQL text that contains the conditions that
		/// should apply to the query that retrieves the data row.</param>
		/// <param name="orderBySql">The SQL text that contains the order by clause
		/// for the query that retrieves the data row.</param>
		/// <param name="startIndex">A zero based index of the first record to begin
		/// getting data from.</param>
		/// <param name="length">The maximum number of records to bring back from
		/// the database.</param>
		/// <remarks>If totalRecordCount is zero then the total number of records will
		/// be calculated by this method otherwise whatever value is in totalRecordCount
		/// will be used as the count of records found.</remarks>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql,
				int startIndex, int length)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Projects_Security_GetPageAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			// Callers pass a zero-based index but the procedure takes one-based positions, so a
			// startIndex of 0 is sent as 1.
			_db.AddParameter(cmd, "startIndex", DbType.Int32, startIndex + 1);
			_db.AddParameter(cmd, "length", DbType.Int32, length);
			// Sent as -1 and marked InputOutput so the procedure can write the total row count
			// back into it.
			IDbDataParameter rowsParm = _db.AddParameter(cmd, "rows", DbType.Int32, -1);
			rowsParm.Direction = ParameterDirection.InputOutput;
			return cmd;
		}
		#endregion

		#region GetByPrimaryKey
		/// <summary>
		/// Gets a row from the database as a Projects_SecurityRow record by the primary key specified.
		/// </summary>
		/// <param name="pid">A int that represents the pid column.</param>
		public virtual Projects_SecurityRow GetByPrimaryKey(int pid, int transactionID)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Projects_Security_GetByPrimaryKey", true);
			// Parameters go through AddParameter, which picks the DbType from the name; a name not
			// listed in its switch throws.
			AddParameter(cmd, "Pid", pid);
			// The TransactionID is sent with the key, so the lookup is tied to the row version as
			// well as the pid.
			AddParameter(cmd, TransactionIDColumnName, transactionID);

			Projects_SecurityRow[] rows = MapRecords(cmd);
			if (0 == rows.Length)
				return null;

			return rows[0];
		}
		#endregion

		#region Insert
		/// <summary>
		/// Inserts a Projects_SecurityRow record into the database
		/// and updates the record with the newly created record id.
		/// </summary>
		/// <param name="value">The Projects_SecurityRow object to insert into the database.</param>
		/// <remarks>This method will update the Pid property of the row.</remarks>
		public virtual void Insert(Projects_SecurityRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Projects_Security_Insert", true);
			AddParameter(cmd, "Uri", value.Uri);
			AddParameter(cmd, "Uri_hash", value.IsUri_hashNull ? DBNull.Value : (object)value.Uri_hash);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// The procedure returns the new pid as a scalar, and it is written back onto the row;
			// values that cannot be converted to an int throw.
			value.Pid = Convert.ToInt32(cmd.ExecuteScalar());
		}
		#endregion

		#region Update
		/// <summary>
		/// Updates a record in the database based on the values of
		/// the Projects_SecurityRow object passed to this method.
		/// </summary>
		/// <param name="value">The Projects_SecurityRow object contains the values
		/// to update in the database.  It also identifies the record to update
		/// in the database based on it's record id.</param>
		public virtual bool Update(Projects_SecurityRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Projects_Security_Update", true);
			AddParameter(cmd, "Uri", value.Uri);
			AddParameter(cmd, "Uri_hash", value.IsUri_hashNull ? DBNull.Value : (object)value.Uri_hash);
			AddParameter(cmd, "Pid", value.Pid);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// Returns false when no row was changed, for example when the pid or TransactionID no
			// longer matches.
			return (0 != cmd.ExecuteNonQuery());
		}
		#endregion

		#region Save
		/// <summary>
		/// Saves (insert or update) a record to the database based on whether
		/// the primary key already exists in the database.  If the primary key does
		/// not exist, the record is inserted otherwise it is updated.
		/// </summary>
		/// <param name="value">The Projects_SecurityRow object contains the values
		/// to save to the database.</param>
		public virtual void Save(Projects_SecurityRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Projects_Security_Save", true);
			AddParameter(cmd, "Uri", value.Uri);
			AddParameter(cmd, "Uri_hash", value.IsUri_hashNull ? DBNull.Value : (object)value.Uri_hash);
			AddParameter(cmd, "Pid", value.Pid);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// Save also reads a pid back, so after an insert the row carries the pid the database
			// assigned.
			value.Pid = Convert.ToInt32(cmd.ExecuteScalar());
		}
		#endregion

		#region Update (DataTable)

		/// <summary>
		/// Updates records in the database that have been either changed, added
		/// or deleted from the table.  Records are identified by the RowState
		/// property on the DataTable.  The AcceptChanges method is invoked
		/// for each row updated in the table..
		/// </summary>
		/// <param name="table">A DataTable containing rows to update, add or delete.</param>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Updates records in the database that have been either changed, added
		/// or deleted from the table.  Records are identified by the RowState
		/// property on the DataTable.  The AcceptChanges method is invoked
		/// for each row updated in the table..
		/// </summary>
		/// <param name="table">A DataTable containing rows to update, add or delete.</param>
		/// <param name="acceptChanges">Whether or not to invoke the AcceptChanges
		/// method on the DataRow objects within the DataTable after updating it.</param>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;

			// Walks the rows from last to first, so any row removed while the loop runs cannot
			// shift rows that are still waiting to be handled.
			for (int rowCnt = rows.Count - 1; 0 <= rowCnt; rowCnt--)
			{
				DataRow row = rows[rowCnt];

				switch (row.RowState)
				{
					case DataRowState.Added:
					{
						Projects_SecurityRow addedValue = MapRow(row);
						Insert(addedValue);
						DataColumn pidColumn = table.Columns["Pid"];
						bool pidReadOnly = pidColumn.ReadOnly;
						pidColumn.ReadOnly = false;
						try
						{
							row[pidColumn] = addedValue.Pid;
						}
						finally
						{
							pidColumn.ReadOnly = pidReadOnly;
						}
						if (acceptChanges) row.AcceptChanges();
						break;
					}
					case DataRowState.Deleted:
						// A deleted row cannot be read, so it is restored first to get its key
						// values, then deleted again in finally.
						row.RejectChanges();
						try
						{
							// If this delete throws, the finally block still marks the row deleted
							// again, so the row state in the table stays as the caller left it.
							DeleteByPrimaryKey((int)row["Pid"], (int)row[TransactionIDColumnName]);
						}
						finally
						{
							// Rows that are neither Added, Deleted nor Modified fall through the
							// switch and are left alone.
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
		#endregion

		#region Delete
		/// <summary>
		/// Permanently removes a record from the database.
		/// </summary>
		/// <param name="value">An instance of the Projects_SecurityRow class that
		/// identifies which record to delete from the database.</param>
		public bool Delete(Projects_SecurityRow value)
		{
			return DeleteByPrimaryKey(value.Pid, value.TransactionID);
		}

		/// <summary>
		/// Permanently removes a record from the database identified by the primary key
		/// passed to the method.
		/// </summary>
		/// <param name="pid">A int that represents the pid column.</param>
		public virtual bool DeleteByPrimaryKey(int pid, int transactionID)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Projects_Security_DeleteByPrimaryKey", true);
			AddParameter(cmd, "Pid", pid);
			AddParameter(cmd, TransactionIDColumnName, transactionID);
			
			// Returns true only when at least one row was removed.
			return (0 < cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// Permanently removes records from the database that match the sql passed in.
		/// </summary>
		/// <param name="whereSql">The SQL text that contains the conditions that
		/// should apply to the query.</param>
		public int Delete(string whereSql)
		{
			// Returns the number of rows the procedure affected.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// Creates a command object for deleteing the data specified in the where clause.
		/// </summary>
		/// <param name="whereSql">The SQL text that contains the conditions that
		/// should apply to the query.</param>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Projects_Security_DeleteAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			return cmd;
		}
		#endregion

		#region DeleteAll
		/// <summary>
		/// Permanently removes all records from the Projects_Security table.
		/// </summary>
		public int DeleteAll()
		{
			// Returns the number of rows removed.
			return _db.CreateCommand("dbo._Projects_Security_DeleteAll", true).ExecuteNonQuery();
		}
		#endregion

		#region Mapping Methods

		/// <summary>
		/// Executes the and map records.
		/// </summary>
		protected Projects_SecurityRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Maps the data records to Projects_SecurityRow objects.
		/// </summary>
		protected Projects_SecurityRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			// Maps every row: startIndex 0, no length limit, and -1 so no total is counted.
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps the data records to Projects_SecurityRow objects.
		/// </summary>
		protected virtual Projects_SecurityRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) 
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) 
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// Columns are looked up by name once, before the loop; a missing column throws here.
			int pidColumn = reader.GetOrdinal(PidColumnName);
			int uriColumn = reader.GetOrdinal(UriColumnName);
			int uri_hashColumn = reader.GetOrdinal(Uri_hashColumnName);
			int transactionIDColumn = reader.GetOrdinal(TransactionIDColumnName);

			ArrayList records = new ArrayList();
			Projects_SecurityRow record = null;

			// currentIndex runs from -startIndex, so it reaches 1 on the first row that is kept.
			// For example, with startIndex 2 and length 3, rows 3 to 5 are mapped.
			int currentIndex = -startIndex;
			while (reader.Read())
			{
				currentIndex++;
				if ((0 < currentIndex) && (length >= currentIndex))
				{
					record = new Projects_SecurityRow();
					records.Add(record);

					record.Pid = Convert.ToInt32(reader.GetValue(pidColumn));
					record.Uri = Convert.ToString(reader.GetValue(uriColumn));
					// A NULL uri_hash is left unset on the row, so the row's null flag for that
					// field stays on.
					if (!reader.IsDBNull(uri_hashColumn)) record.Uri_hash = Convert.ToInt32(reader.GetValue(uri_hashColumn));
					record.TransactionID = Convert.ToInt32(reader.GetValue(transactionIDColumn));

					// Stops reading after the last row of the page unless the caller passed 0 and
					// asked for a total count.
					if (currentIndex == length && 0 != totalRecordCount)
					{
						// this is an optimization that keeps us from returning the total record
						// count if the caller doesn't have a totalRecordCount parameter to populate
						// otherwise we'll have to enumerate all records in the database and that's
						// just not necessary for the caller.
						break;
					}
				}
			}

			// With 0 on entry the result is the number of rows read, for example 5 rows read with
			// startIndex 2 gives currentIndex 3 and a total of 5; any other entry value becomes
			// -1.
			totalRecordCount = (0 == totalRecordCount ? currentIndex + startIndex : -1);
			return (Projects_SecurityRow[])records.ToArray(typeof(Projects_SecurityRow));
		}
		#endregion

		#region MapRecordsToDataTable

		/// <summary>
		/// Executes the and map records to data table.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Maps the data records to a DataTable.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passing 0 asks for a total count, so the whole reader is read even though the count
			// is thrown away.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps the data records to a DataTable.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, 
				int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;

			int currentIndex = -startIndex;

			DataTable table = CreateDataTable();

			// Turns off checks and index upkeep while rows are loaded; EndLoadData turns them back
			// on and checks constraints again.
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				currentIndex++;
				if ((0 < currentIndex) && (length >= currentIndex))
				{
					// The values are copied into the table columns by position, so the reader's
					// column order has to match CreateDataTable.
					reader.GetValues(values);
					// true accepts each loaded row at once, so the rows start Unchanged and
					// Update(DataTable) skips them until they are edited.
					table.LoadDataRow(values, true);
					if (currentIndex == length && 0 != totalRecordCount)
					{
						// this is an optimization that keeps us from returning the total record
						// count if the caller doesn't have a totalRecordCount parameter to populate
						// otherwise we'll have to enumerate all records in the database and that's
						// just not necessary for the caller.
						break;
					}
				}
			}
			table.EndLoadData();

			totalRecordCount = (0 == totalRecordCount ? currentIndex + startIndex : -1);
			return table;
		}
		#endregion

		#region MapRow
		/// <summary>
		/// Takes a DataRow and maps it's values to an instance of a Projects_SecurityRow 
		/// </summary>
		/// <param name="row">The datarow to convert to a Projects_SecurityRow</param>
		protected virtual Projects_SecurityRow MapRow(DataRow row)
		{
			Projects_SecurityRow value = new Projects_SecurityRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns["Pid"];
			// A column that is null is left at the row default and not copied.
			if (!row.IsNull(dataColumn)) value.Pid = (int)row[dataColumn];
			dataColumn = dataTable.Columns["Uri"];
			if (!row.IsNull(dataColumn)) value.Uri = (string)row[dataColumn];
			dataColumn = dataTable.Columns["Uri_hash"];
			if (!row.IsNull(dataColumn)) value.Uri_hash = (int)row[dataColumn];
			dataColumn = dataTable.Columns[TransactionIDColumnName];
			if (!row.IsNull(dataColumn)) value.TransactionID = (int)row[dataColumn];
			return value;
		}
		#endregion

		#region CreateDataTable
		/// <summary>
		/// Creates the data table.
		/// </summary>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification="The DataTable is returned to the user so therefore cannot be disposed.")]
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "Projects_Security";

			DataColumn pidColumn;
			// Column names use the property spelling while Caption holds the database column name.
			pidColumn = table.Columns.Add("Pid", typeof(int));
			pidColumn.Caption = PidColumnName;
			pidColumn.AllowDBNull = false;
			// Marked read-only and auto-increment because the database assigns pid on insert.
			pidColumn.ReadOnly = true;
			pidColumn.Unique = true;
			pidColumn.AutoIncrement = true;
			pidColumn.AutoIncrementSeed = -1;
			pidColumn.AutoIncrementStep = -1;

			DataColumn uriColumn;
			uriColumn = table.Columns.Add("Uri", typeof(string));
			uriColumn.Caption = UriColumnName;
			// Values longer than 256 characters are refused when a row is set.
			uriColumn.MaxLength = 256;
			uriColumn.AllowDBNull = false;

			DataColumn uri_hashColumn;
			uri_hashColumn = table.Columns.Add("Uri_hash", typeof(int));
			uri_hashColumn.Caption = Uri_hashColumnName;

			DataColumn versionColumn;
			versionColumn = table.Columns.Add(TransactionIDColumnName, typeof(int));
			versionColumn.AllowDBNull = false;

			return table;
		}
		#endregion

		#region AddParameter
		/// <summary>
		/// Adds a parameter to the command object using the specified name for the parameter.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			switch (paramName)
			{
				case "Pid":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "Uri":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "Uri_hash":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				// Keyed on the same constant the callers pass, so the names stay in step.
				case TransactionIDColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				// Only the column names above are accepted; any other name throws an
				// ArgumentException.
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}
		#endregion
		#endregion
	}
	
	/// <summary>
	/// Represents a collection of Projects_SecurityRow objects.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="This type is a part of generated code.")]
	public class Projects_SecurityCollection : Projects_SecurityCollection_Base
	{
		/// <summary>
		/// Internal constructor, so only code inside this assembly can create the collection.
		/// </summary>
		internal Projects_SecurityCollection(TFSDB db) : base(db)
		{
		}
	}
}
