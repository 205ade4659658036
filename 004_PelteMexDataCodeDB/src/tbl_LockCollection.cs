using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace PelteMex.Data.CodeDB
{
	#region tbl_LockCollection_Base
	/// <summary>
	///		The base class for <see cref="tbl_LockCollection"/>
	/// </summary>
	public abstract class tbl_LockCollection_Base
	{
		#region Constants
	
		/// <summary>
		/// Specifies the <see cref="tbl_LockRow.FullPath"/> column for this table.
		/// </summary>
		public const string FullPathColumnName = "FullPath";
		
		/// <summary>
		/// Specifies the <see cref="tbl_LockRow.WorkspaceId"/> column for this table.
		/// </summary>
		public const string WorkspaceIdColumnName = "WorkspaceId";
		
		/// <summary>
		/// Specifies the <see cref="tbl_LockRow.LockStatus"/> column for this table.
		/// </summary>
		public const string LockStatusColumnName = "LockStatus";
		
		/// <summary>
		/// Specifies the <see cref="tbl_LockRow.LockType"/> column for this table.
		/// </summary>
		public const string LockTypeColumnName = "LockType";
		
		/// <summary>
		/// Specifies the <see cref="tbl_LockRow.PendingChangeId"/> column for this table.
		/// </summary>
		public const string PendingChangeIdColumnName = "PendingChangeId";
		
		#endregion

		// Reference to the database that this collection uses to covert with
		private TfsVersionControl _db;
		
		#region Constructor
		// Constructor
		public tbl_LockCollection_Base(
			TfsVersionControl db
			)
		{
			_db = db;
		}
		#endregion
		
		#region Database Accessor
		/// <summary>
		/// Returns the database this collection is using.
		/// </summary>
		protected TfsVersionControl Database
		{
			get { return _db; }
		}
		#endregion

		#region GetAll
		/// <summary>
		/// Gets all the records in the <see cref="tbl_LockRow"/> table.
		/// </summary>
		/// <returns>An array of <see cref="tbl_LockRow"/> containing all the records.</returns>
		public virtual tbl_LockRow[] GetAll() 
		{
			return MapRecords( CreateGetAllCommand() );
		}
		
		/// <summary>
		/// Gets all the records in the <see cref="tbl_LockRow"/> table.
		/// </summary>
		/// <returns>A <see cref="DataTable" /> containing all the records.</returns>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable( CreateGetAllCommand() );
		}

		/// <summary>
		/// Creates a command that gets all the records in the <see cref="tbl_LockRow"/> table.
		/// </summary>
		/// <returns>An <see cref="IDbCommand"/> with the CommandText populated.</returns>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}
		#endregion

		#region GetRow
		/// <summary>
		/// Gets a single <see cref="tbl_LockRow"/> from the table using a WHERE clause.
		/// </summary>
		/// <param name="whereSql">The WHERE clause that identifies the record to retrieve.</param>
		/// <returns>A <see cref="tbl_LockRow"/> object containing the selected record.
		/// The object is null if the record with the specified ID does not exist in the database.</returns>
		public tbl_LockRow GetRow(string whereSql)
		{
			// Passing length 1 with a count of -1 lets the mapper stop after the first matching
			// row. Any further matches are ignored, and with no ORDER BY the row returned is
			// whichever the database yields first.
			int totalRecordCount = -1;
			tbl_LockRow[] recordArray = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);

			if (0 != recordArray.Length)
			{
				return recordArray[0];
			}

			return null;
		}
		#endregion
		
		#region Get
		/// <summary>
		/// Gets all the records in the <see cref="tbl_LockRow"/> table that match the WHERE criteria of the query.
		/// </summary>
		/// <param name="whereSql">The WHERE clause that determines the records to retrieve.</param>
		/// <param name="orderBySql">The ORDER BY clause that determines the column(s) and direction(s) to sort by.</param>
		/// <returns>An array of <see cref="tbl_LockRow"/> containing the selected records.</returns>
		public tbl_LockRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// A length of int.MaxValue means no upper bound. The -1 tells the mapper not to count,
			// so the count comes back as -1.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets all the records in the <see cref="tbl_LockRow"/> table that match the WHERE criteria of the query.
		/// </summary>
		/// <param name="whereSql">The WHERE clause that determines the records to retrieve.</param>
		/// <param name="orderBySql">The ORDER BY clause that determines the column(s) and direction(s) to sort by.</param>
		/// <param name="startIndex">The row number to start reading from in the recordset.  Pass in 0 to start at the beginning.</param>
		/// <param name="length">The number of rows to return.  If more rows exist in the database, an additional query will need
		/// to be executed to retrieve any remaining rows. Rows retrieved can then be appended to the returned array.</param>
		/// <param name="totalRecordCount">The total number of records that would be returned by the query if there were no limitations
		/// on startIndex and length.  If this value is returned as -1, that means the original query was not paramaterized with a 
		/// WHERE clause and the entire dataset is returned.</param>
		/// <returns>An array of <see cref="tbl_LockRow"/> containing the selected records.</returns>
		public virtual tbl_LockRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using( IDataReader reader = _db.ExecuteReader( CreateGetCommand (whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Gets all the records in the <see cref="tbl_LockRow"/> table that match the WHERE criteria of the query.
		/// </summary>
		/// <param name="whereSql">The WHERE clause that determines the records to retrieve.</param>
		/// <param name="orderBySql">The ORDER BY clause that determines the column(s) and direction(s) to sort by.</param>
		/// <returns>A <see cref="DataTable" /> containing the selected records.</returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable( whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets all the records in the <see cref="tbl_LockRow"/> table that match the WHERE criteria of the query.
		/// </summary>
		/// <param name="whereSql">The WHERE clause that determines the records to retrieve.</param>
		/// <param name="orderBySql">The ORDER BY clause that determines the column(s) and direction(s) to sort by.</param>
		/// <param name="startIndex">The row number to start reading from in the recordset.  Pass in 0 to start at the beginning.</param>
		/// <param name="length">The number of rows to return.  If more rows exist in the database, an additional query will need
		/// to be executed to retrieve any remaining rows. Rows retrieved can then be appended to the returned DataTable.</param>
		/// <param name="totalRecordCount">The total number of records that would be returned by the query if there were no limitations
		/// on startIndex and length.  If this value is returned as -1, that means the original query was not paramaterized with a 
		/// WHERE clause and the entire dataset is returned.</param>
		/// <returns>A <see cref="DataTable" /> containing the selected records.</returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using( IDataReader reader = _db.ExecuteReader( CreateGetCommand (whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Returns an <see cref="IDbCommand"/> instance that querys the <see cref="tbl_LockRow"/> table.
		/// </summary>
		/// <param name="whereSql">WHERE clause to use in the SELECT query for this command, without the "WHERE".</param>
		/// <param name="orderBySql">ORDER BY clause to use for the select query for this command, without the "ORDER BY".</param>
		/// <returns>An <see cref="IDbCommand"/> that queries the records.</returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string cmdText = "SELECT * FROM [dbo].[tbl_Lock]";
			// whereSql and orderBySql are appended to the statement text exactly as given, without
			// the WHERE and ORDER BY keywords. A null or empty value omits that clause, so the
			// query returns the whole table.
			if( whereSql != null && 0 < whereSql.Length ) cmdText += " WHERE " + whereSql;
			if( orderBySql != null && 0 < orderBySql.Length ) cmdText += " ORDER BY " + orderBySql;
			return _db.CreateCommand( cmdText );
		}
		#endregion

		#region GetByPrimaryKey
		/// <summary>
		/// Gets a record from the <see cref="tbl_Lock"/> table that matches the specified primary key.
		/// </summary>
		/// <param name="fullPath">The primary key value identifying the record to retrieve.</param>
		/// <returns>A <see cref="tbl_LockRow"/> that matches the specified record.
		/// The returned object is null if the specified record does not exist.</returns>
		public virtual tbl_LockRow GetByPrimaryKey(string fullPath)
		{
			// The key is passed as a parameter rather than concatenated, so any characters in the
			// path reach the database as data.
			string whereSql = "[FullPath]=" + _db.CreateSqlParameterName(FullPathColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter( cmd, FullPathColumnName, fullPath );

			// FullPath is the primary key, so at most one row can match. An empty result is
			// reported as null.
			tbl_LockRow[] recordArray = MapRecords(cmd);

			if (0 != recordArray.Length)
			{
				return recordArray[0];
			}

			return null;
		}
		#endregion

		#region Insert
		/// <summary>
		/// Inserts a new row in the <see cref="tbl_Lock"/> table.
		/// </summary>
		/// <param name="value"><see cref="tbl_LockRow"/> instance to insert into the table.</param>
		public virtual void Insert(tbl_LockRow value)
		{
			string cmdText = "INSERT INTO [dbo].[tbl_Lock] ([FullPath], [WorkspaceId], [LockStatus], [LockType], [PendingChangeId]) VALUES (" + _db.CreateSqlParameterName(FullPathColumnName) + ", " + _db.CreateSqlParameterName(WorkspaceIdColumnName) + ", " + _db.CreateSqlParameterName(LockStatusColumnName) + ", " + _db.CreateSqlParameterName(LockTypeColumnName) + ", " + _db.CreateSqlParameterName(PendingChangeIdColumnName) + ")";
			IDbCommand cmd = _db.CreateCommand(cmdText);

			// Every column, including the key, is written. A duplicate FullPath is rejected by the
			// database and surfaces as an exception from ExecuteNonQuery.
			AddParameter( cmd, FullPathColumnName, value.FullPath );
			AddParameter( cmd, WorkspaceIdColumnName, value.WorkspaceId );
			AddParameter( cmd, LockStatusColumnName, value.LockStatus );
			AddParameter( cmd, LockTypeColumnName, value.LockType );
			AddParameter( cmd, PendingChangeIdColumnName, value.PendingChangeId );

			cmd.ExecuteNonQuery();
		}
		#endregion

		#region Update
		/// <summary>
		/// Updates a record in the <see cref="tbl_Lock"/> table.
		/// </summary>
		/// <param name="value"><see cref="tbl_LockRow"/> instance to update in the table.</param>
		/// <returns>True if the record was updated.  False if the record was not found 
		/// in the table.  Use the <see cref="Insert(tbl_LockRow)"/>
		/// method to add records to the table.</returns>
		public virtual bool Update(tbl_LockRow value)
		{
			// FullPath appears only in the WHERE clause, so an update can never change a row's
			// key. To move a lock to another path, delete the old row and insert a new one.
			string cmdText = "UPDATE [dbo].[tbl_Lock] SET [WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) + ", [LockStatus]=" + _db.CreateSqlParameterName(LockStatusColumnName) + ", [LockType]=" + _db.CreateSqlParameterName(LockTypeColumnName) + ", [PendingChangeId]=" + _db.CreateSqlParameterName(PendingChangeIdColumnName) + " WHERE [FullPath]=" + _db.CreateSqlParameterName(FullPathColumnName);
			IDbCommand cmd = _db.CreateCommand(cmdText);

			// Parameters are added in the same order their placeholders appear in the statement
			// text, with the key last.
			AddParameter( cmd, WorkspaceIdColumnName, value.WorkspaceId );
			AddParameter( cmd, LockStatusColumnName, value.LockStatus );
			AddParameter( cmd, LockTypeColumnName, value.LockType );
			AddParameter( cmd, PendingChangeIdColumnName, value.PendingChangeId );
			AddParameter( cmd, FullPathColumnName, value.FullPath );

			// A result of zero affected rows means no row has this FullPath. Nothing is inserted
			// in that case; the method just returns false.
			return 0 != cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Updates all changes made in this table in the database.
		/// </summary>
		/// <param name="table"><see cref="DataTable"/> instance to update in the database.</param>
		/// <remarks>
		///		Calling this method has the same effect as calling the <see cref="Update(DataTable, bool)"/>
		///		method and passing in true for the acceptChanges parameter.
		/// </remarks>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Updates all changes made in this table in the database.
		/// </summary>
		/// <param name="table"><see cref="DataTable"/> instance to update in the database.</param>
		/// <param name="acceptChanges">
		/// Value indicating whether or not to call <see cref="DataRow.AcceptChanges"/>
		/// on each row after the update has occurred.
		/// </param>
		/// <remarks>
		///		Each row is handled by its state: an added row is inserted, a deleted row
		///		is deleted by its primary key and a modified row is updated.
		/// </remarks>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Rows are walked from the end because AcceptChanges on a deleted row removes it from
			// the collection. Walking backwards keeps the indexes of the rows still to be visited
			// valid.
			for( int i = rows.Count - 1; i >= 0; i-- )
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
				case DataRowState.Added:
					// Rows in the Unchanged or Detached state match no case and are skipped. If
					// one row fails, rows already processed keep their database changes and their
					// AcceptChanges calls.
					Insert( MapRow(row) );
					if( acceptChanges ) row.AcceptChanges();
					break;
				case DataRowState.Deleted:
					// A row in the Deleted state does not expose its current values. RejectChanges
					// brings back the original values so the key can be read.
					row.RejectChanges();
					// The finally block deletes the row again even if the database call throws.
					// The row therefore never stays restored in the table with its deletion lost.
					try { DeleteByPrimaryKey( (string)row[FullPathColumnName] ); }
					finally { row.Delete(); }
					if( acceptChanges ) row.AcceptChanges();
					break;
				case DataRowState.Modified:
					// The bool result of the update is ignored. A modified row whose key is no
					// longer in the database is silently accepted.
					Update( MapRow(row) );
					if( acceptChanges ) row.AcceptChanges();
					break;
				}
			}
		}
		#endregion

		#region Delete		
		/// <summary>
		/// Deletes the specified record from the database.
		/// </summary>
		/// <param name="value"><see cref="tbl_LockRow" /> object to delete.</param>
		/// <returns>True if the record was deleted.  False if the record was not found in the table.</returns>
		public bool Delete(tbl_LockRow value)
		{
			return DeleteByPrimaryKey(value.FullPath);
		}

		/// <summary>
		/// Deletes a record from the <see cref="tbl_Lock"/> table by a primary key.
		/// </summary>
		/// <param name="fullPath">Primary key value identifying the record to delete.</param>
		/// <returns>True if the record was deleted.  False if the record was not found in the table.</returns>
		public virtual bool DeleteByPrimaryKey(string fullPath)
		{
			string whereSql = "[FullPath]=" + _db.CreateSqlParameterName(FullPathColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter( cmd, FullPathColumnName, fullPath );
			
			// Any positive count returns true. FullPath is the key, so only 0 or 1 row is
			// expected.
			return 0 < cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Deletes multiple records from the <see cref="tbl_Lock"/> table using the
		/// specified WHERE clause.
		/// </summary>
		/// <param name="whereSql">The WHERE clause that identifies the record(s) to delete.</param>
		/// <returns>The number of records that were deleted.</returns>
		public int Delete(string whereSql)
		{
			// An empty or null whereSql produces an unconditional DELETE that removes every row.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// Returns an <see cref="IDbCommand"/> instance that deletes records from the <see cref="tbl_Lock"/> 
		/// table based on the condition specified.
		/// </summary>
		/// <param name="whereSql">The WHERE clause to use when deleting records in the DELETE query.</param>
		/// <returns>An <see cref="IDbCommand"/> that deletes the records.</returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string cmdText = "DELETE FROM [dbo].[tbl_Lock]";
			if( whereSql != null && 0 < whereSql.Length )
				cmdText += " WHERE " + whereSql;
			
			return _db.CreateCommand(cmdText);
		}		
		
		/// <summary>
		/// Deletes all records from the table.
		/// </summary>
		/// <returns>The number of records that were deleted.</returns>
		public int DeleteAll()
		{
			// The empty clause makes CreateDeleteCommand emit DELETE with no WHERE, which clears
			// the whole table.
			return Delete("");
		}
		#endregion
		
		#region MapRecords
		/// <summary>
		/// Fills an array of <see cref="tbl_LockRow" /> with rows from an IDataReader.
		/// </summary>
		/// <param name="command">IDbCommand to generate the IDataReader from.</param>
		/// <returns>An array of <see cref="tbl_LockRow" /> containing records from the IDataReader.</returns>
		protected tbl_LockRow[] MapRecords(IDbCommand command)
		{
			// Create and fill the IDataReader
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Fills an array of <see cref="tbl_LockRow" /> with rows from an IDataReader.
		/// </summary>
		/// <param name="reader">IDataReader to generate the records from.</param>
		/// <returns>An array of <see cref="tbl_LockRow" /> containing records from the IDataReader.</returns>
		protected tbl_LockRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords( reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Fills an array of <see cref="tbl_LockRow" /> with rows from an IDataReader.
		/// </summary>
		/// <param name="reader">IDataReader to generate the records from.</param>
		/// <param name="startIndex">The row number to start reading from in the recordset.  Pass in 0 to start at the beginning.</param>
		/// <param name="length">The number of rows to return.  If more rows exist in the database, an additional query will need
		/// to be executed to retrieve any remaining rows. Rows retrieved can then be appended to the returned array.</param>
		/// <param name="totalRecordCount">The total number of records that would be returned by the query if there were no limitations
		/// on startIndex and length.  If this value is returned as -1, that means the original query was not paramaterized with a 
		/// WHERE clause and the entire dataset is returned.</param>
		/// <returns>An array of <see cref="tbl_LockRow" /> containing records from the IDataReader.</returns>
		protected virtual tbl_LockRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Negative bounds are rejected before any row is read, so the reader is not advanced
			// when the arguments are bad.
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// Ordinals are looked up once by name, so the mapping does not depend on the column
			// order of SELECT *. A missing column throws here, before any row is read.
			int FullPathColumnIndex = reader.GetOrdinal(FullPathColumnName);
			int WorkspaceIdColumnIndex = reader.GetOrdinal(WorkspaceIdColumnName);
			int LockStatusColumnIndex = reader.GetOrdinal(LockStatusColumnName);
			int LockTypeColumnIndex = reader.GetOrdinal(LockTypeColumnName);
			int PendingChangeIdColumnIndex = reader.GetOrdinal(PendingChangeIdColumnName);

			ArrayList recordList = new ArrayList();
			// currentIndex counts rows relative to the requested window: it reaches 1 on the row
			// at position startIndex, so rows are kept only while it is between 1 and length. For
			// example, startIndex 10 and length 5 skip the first 10 rows and keep rows 11 to 15.
			int currentIndex = -startIndex;
			while(reader.Read())
			{
				currentIndex++;
				if (0 < currentIndex && currentIndex <= length)			
				{
					tbl_LockRow record = new tbl_LockRow();
					recordList.Add(record);

					// A DBNull path becomes an empty string here. DBNull in the integer or byte
					// columns makes the Convert calls below throw, so a null in those columns
					// fails the whole read.
					record.FullPath = Convert.ToString(reader.GetValue(FullPathColumnIndex));
					record.WorkspaceId = Convert.ToInt32(reader.GetValue(WorkspaceIdColumnIndex));
					record.LockStatus = Convert.ToByte(reader.GetValue(LockStatusColumnIndex));
					record.LockType = Convert.ToByte(reader.GetValue(LockTypeColumnIndex));
					record.PendingChangeId = Convert.ToInt32(reader.GetValue(PendingChangeIdColumnIndex));
				
					// The loop stops early only when the caller did not ask for a count
					// (totalRecordCount not 0). With 0 passed in, it keeps reading to the end so
					// the total can be counted, even after the window is full.
					if (currentIndex == length && totalRecordCount != 0)
						break;
					
				}
			}

			// totalRecordCount is an in/out flag. Passing in 0 returns the number of rows read;
			// passing anything else returns -1. For example, startIndex 10 with 42 rows in the
			// reader leaves currentIndex at 32, so 32 + 10 gives 42. Every public GetAsArray
			// overload passes -1, so from those the count is always -1.
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;		
			return (tbl_LockRow[])recordList.ToArray(typeof(tbl_LockRow));
		}

		/// <summary>
		/// Fills a <see cref="DataTable" /> with records from an IDataReader.
		/// </summary>
		/// <param name="command">IDbCommand to generate the IDataReader from.</param>
		/// <returns>A <see cref="DataTable" /> with the fields of the IDataReader.  Schema for the <see cref="DataTable" />
		/// will be based on the <see cref="tbl_LockRow" /> schema.</returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			// Create and fill the IDataReader
			using (IDataReader reader = _db.ExecuteReader (command))
			{
				return MapRecordsToDataTable ( reader );
			}
		}

		/// <summary>
		/// Fills a <see cref="DataTable" /> with records from an IDataReader.
		/// </summary>
		/// <param name="reader">IDataReader to generate the records from.</param>
		/// <returns>A <see cref="DataTable" /> with the fields of the IDataReader.  Schema for the <see cref="DataTable" />
		/// will be based on the <see cref="tbl_LockRow" /> schema.</returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// This overload starts the count at 0, unlike the array overloads, so it reads the
			// whole reader and counts its rows.
			int totalRecordCount = 0;
			return MapRecordsToDataTable( reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Fills a <see cref="DataTable" /> with records from an IDataReader.
		/// </summary>
		/// <param name="reader">IDataReader to generate the records from.</param>
		/// <param name="startIndex">The row number to start reading from in the recordset.  Pass in 0 to start at the beginning.</param>
		/// <param name="length">The number of rows to return.  If more rows exist in the database, an additional query will need
		/// to be executed to retrieve any remaining rows. Rows retrieved can then be appended to the returned DataTable.</param>
		/// <param name="totalRecordCount">The total number of records that would be returned by the query if there were no limitations
		/// on startIndex and length.  If this value is returned as -1, that means the original query was not paramaterized with a 
		/// WHERE clause and the entire DataTable is returned.</param>
		/// <returns>A <see cref="DataTable" /> with the fields of the IDataReader.  Schema for the <see cref="DataTable" />
		/// will be based on the <see cref="tbl_LockRow" /> schema.</returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int FieldCount = reader.FieldCount;
			int currentIndex = -startIndex;
			DataTable table = CreateDataTable();
			// BeginLoadData suspends notifications, index maintenance and constraints during the
			// load. EndLoadData turns them back on and checks the constraints then, so it can
			// throw on bad data.
			table.BeginLoadData();
			// The values buffer is reused for every row. This works because LoadDataRow copies the
			// values into the row.
			object[] values = new object[FieldCount];
			while(reader.Read())
			{
				currentIndex++;
				if (0 < currentIndex && currentIndex <= length)			
				{
					// GetValues copies the columns by position, so SELECT * must return them in
					// the same order CreateDataTable declares them.
					reader.GetValues( values );
					// Passing true accepts the row on load, so loaded rows start Unchanged. Only
					// later edits are sent by Update(DataTable).
					table.LoadDataRow( values, true );

					if (currentIndex == length && totalRecordCount != 0)
						break;
				}
			}
			table.EndLoadData();

			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;
			return table;
		}

		/// <summary>
		/// Fills an <see cref="tbl_LockRow" /> with values from a <see cref="DataRow" />.
		/// </summary>
		/// <param name="row"><see cref="DataRow" /> containing the raw data for the record.</param>
		/// <returns><see cref="tbl_LockRow" /> object containing data from the <see cref="DataRow" />.</returns>
		protected virtual tbl_LockRow MapRow(DataRow row)
		{
			tbl_LockRow mappedObject = new tbl_LockRow();
			DataTable dataTable = row.Table;

			DataColumn FullPathColumn = dataTable.Columns[FullPathColumnName];
			// A null column leaves the property at its default value. The direct casts need the
			// column to hold exactly string, int or byte, which CreateDataTable guarantees for
			// tables it built.
			if (!row.IsNull(FullPathColumn))
				mappedObject.FullPath = (string)row[FullPathColumn];
			
			DataColumn WorkspaceIdColumn = dataTable.Columns[WorkspaceIdColumnName];
			if (!row.IsNull(WorkspaceIdColumn))
				mappedObject.WorkspaceId = (int)row[WorkspaceIdColumn];
			
			DataColumn LockStatusColumn = dataTable.Columns[LockStatusColumnName];
			if (!row.IsNull(LockStatusColumn))
				mappedObject.LockStatus = (byte)row[LockStatusColumn];
			
			DataColumn LockTypeColumn = dataTable.Columns[LockTypeColumnName];
			if (!row.IsNull(LockTypeColumn))
				mappedObject.LockType = (byte)row[LockTypeColumn];
			
			DataColumn PendingChangeIdColumn = dataTable.Columns[PendingChangeIdColumnName];
			if (!row.IsNull(PendingChangeIdColumn))
				mappedObject.PendingChangeId = (int)row[PendingChangeIdColumn];
			
			return mappedObject;
		}
		#endregion
		#region CreateDataTable
		/// <summary>
		/// Creates a new <see cref="DataTable" /> instance with the schema based on the 
		/// definition of the <see cref="tbl_Lock"/> table.
		/// </summary>
		/// <returns>
		/// A <see cref="DataTable" /> instance with the schema based on the 
		/// definition of the <see cref="tbl_Lock"/> table.
		/// </returns>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			
			// Set initial properties
			dataTable.TableName = "tbl_Lock";

			// Create the columns for the DataTable
			DataColumn FullPathColumn = dataTable.Columns.Add(FullPathColumnName, typeof(string));
			// 260 caps FullPath in tables built here. A longer value set on a row throws at that
			// point, before reaching the database.
			FullPathColumn.MaxLength = 260;
			FullPathColumn.AllowDBNull = false;
			DataColumn WorkspaceIdColumn = dataTable.Columns.Add(WorkspaceIdColumnName, typeof(int));
			WorkspaceIdColumn.AllowDBNull = false;
			DataColumn LockStatusColumn = dataTable.Columns.Add(LockStatusColumnName, typeof(byte));
			LockStatusColumn.AllowDBNull = false;
			DataColumn LockTypeColumn = dataTable.Columns.Add(LockTypeColumnName, typeof(byte));
			LockTypeColumn.AllowDBNull = false;
			DataColumn PendingChangeIdColumn = dataTable.Columns.Add(PendingChangeIdColumnName, typeof(int));
			PendingChangeIdColumn.AllowDBNull = false;

			return dataTable;
		}
		#endregion
		#region AddParameter
		/// <summary>
		/// Adds a parameter to the IDbCommand.
		/// </summary>
		/// <param name="cmd">The IDbCommand to add the parameter to.</param>
		/// <param name="paramName">The name of the parameter.</param>
		/// <param name="value">The value of the parameter.</param>
		/// <returns>The IDbDataParameter that was added to the IDbCommand.</returns>
		protected virtual IDbDataParameter AddParameter(
			IDbCommand cmd,
			string paramName,
			object value)
		{
			// Each parameter's DbType is chosen by matching the column-name constant. Any other
			// name throws, so parameter names must be one of the constants above.
			switch(paramName)
			{
				case FullPathColumnName: return _db.AddParameter(cmd, paramName, DbType.String, value);
				case WorkspaceIdColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case LockStatusColumnName: return _db.AddParameter(cmd, paramName, DbType.Byte, value);
				case LockTypeColumnName: return _db.AddParameter(cmd, paramName, DbType.Byte, value);
				case PendingChangeIdColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
			}
			throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		}
		#endregion
	}
	#endregion
	
	#region tbl_LockCollection
	/// <summary>
	///		Represents the records of the <see cref="tbl_Lock" /> table.
	/// </summary>
	public class tbl_LockCollection : tbl_LockCollection_Base
	{
		#region Constructor
		/// <summary>
		/// The internal constructor limits creation to this assembly, where a database instance is
		/// supplied.
		/// </summary>
		internal tbl_LockCollection(TfsVersionControl db) : base(db)
		{
		}
		#endregion

	}
	#endregion
}
