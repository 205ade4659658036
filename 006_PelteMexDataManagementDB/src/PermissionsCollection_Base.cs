using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace PelteMex.Data.ManagementDB
{
	
	/// <summary>
	/// A base class that provides the basic data access methods
	/// for the <see cref="PermissionsCollection"/> collection class.  These
	/// methods mirror those found in the corresponding stored
	/// procedures.
	/// </summary>
	public abstract class PermissionsCollection_Base
	{
		#region Table Column Names
		/// <summary>
		/// The name of the "aceid" column.
		/// </summary>
		public const string AceidColumnName = "aceid";
		/// <summary>
		/// The name of the "oid" column.
		/// </summary>
		public const string OidColumnName = "oid";
		/// <summary>
		/// The name of the "action_id" column.
		/// </summary>
		public const string Action_idColumnName = "action_id";
		/// <summary>
		/// The name of the "sid" column.
		/// </summary>
		public const string SidColumnName = "sid";
		/// <summary>
		/// The name of the "deny" column.
		/// </summary>
		public const string DenyColumnName = "deny";
		/// <summary>
		/// The name of the "sequence_id" column.
		/// </summary>
		public const string Sequence_idColumnName = "sequence_id";
		/// <summary>
		/// The name of the "deleted" column.
		/// </summary>
		public const string DeletedColumnName = "deleted";
		/// <summary>
		/// The name of the "TransactionId" column.
		/// </summary>
		public const string TransactionIdColumnName = "TransactionId";
		#endregion

		#region Private Instance Fields
		private TFSDB _db;
		#endregion

		#region Constructors
		/// <summary>
		/// Creates a new <see cref="PermissionsCollection_Base"/> instance.
		/// </summary>
		public PermissionsCollection_Base (TFSDB db)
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
		/// <returns>An array of <see cref="PermissionsRow"/> objects.</returns>
		public virtual PermissionsRow[] GetAll ()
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
			IDbCommand cmd = _db.CreateCommand("dbo._Permissions_GetAll", true);
			return cmd;
		} //end-method
		#endregion
		#endregion

		#region Public Ad Hoc Query Methods
		#region GetRow 
		/// <summary>
		/// Creates a new <see cref="PermissionsRow"/> instance and fills
		/// it with the first row of the results of the 
		/// user-provided query.
		/// </summary>
		/// <param name="whereSql">The "WHERE" clause for the query.</param>
		/// <returns>			
		/// A new <see cref="PermissionsRow"/> instance or <c>null</c> if 
		/// the query returned no records.
		/// </returns>
		public PermissionsRow GetRow (string whereSql)
		{
			// This value is overwritten from the @rows output parameter after the reader is
			// closed.
			int totalRecordCount = -1;
			// A start index of 0 and a length of 1 ask the paged procedure for only the first
			// matching row. An empty result gives null, not an exception.
			PermissionsRow[] results = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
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
		/// <returns>An array of <see cref="PermissionsRow"/> objects.</returns>
		public PermissionsRow[] GetAsArray (string whereSql, string orderBySql)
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
		/// <returns>An array of <see cref="PermissionsRow"/> objects.</returns>
		public virtual PermissionsRow[] GetAsArray (string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The command is kept in a local so its @rows output parameter can be read once the
			// query has run.
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using (IDataReader reader = _db.ExecuteReader(cmd))
			{
				// Every row the reader returns is mapped. The paged procedure has already limited
				// the rows to the requested page.
				PermissionsRow[] results = MapRecords(reader);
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
			IDbCommand cmd = _db.CreateCommand("dbo._Permissions_GetAdHoc", true);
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
			IDbCommand cmd = _db.CreateCommand("dbo._Permissions_GetPageAdHoc", true);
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
		/// <returns>A filled <see cref="PermissionsRow"/> instance or <c>null</c> if no match was found.</returns>
		public virtual PermissionsRow GetByPrimaryKey (int aceid, int transactionId)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Permissions_GetByPrimaryKey", true);
			// Parameter names must match a case in AddParameter(IDbCommand, string, object), or
			// that method throws ArgumentException.
			AddParameter(cmd,"Aceid",aceid);
			AddParameter(cmd,TransactionIdColumnName,transactionId);
			// The key is aceid plus transaction ID. Only the first returned row is used.
			PermissionsRow[] results = MapRecords(cmd);
			return results.Length == 0 
				? null
				: results[0];
		} //end-method

		#region Insert
		/// <summary>
		/// Inserts a new row in the database.
		/// </summary>
		/// <param name="value">A filled <see cref="PermissionsRow"/> instance.</param>
		public virtual void Insert (PermissionsRow value)
		{
			// Unlike the registry insert, Aceid is supplied by the caller and nothing is read back
			// from the procedure.
			IDbCommand cmd = _db.CreateCommand("dbo._Permissions_Insert", true);
			AddParameter(cmd,"Aceid",value.Aceid);
			AddParameter(cmd,"Oid",value.Oid);
			AddParameter(cmd,"Action_id",value.Action_id);
			AddParameter(cmd,"Sid",value.Sid);
			AddParameter(cmd,"Deny",value.Deny);
			AddParameter(cmd,"Sequence_id",value.Sequence_id);
			AddParameter(cmd,"Deleted",value.Deleted);
			AddParameter(cmd,TransactionIdColumnName,value.TransactionId);
			// The affected-row count is not checked, so an insert that affects no rows goes
			// unreported.
			cmd.ExecuteNonQuery();
		} //end-method
		#endregion

		#region Update
		#region Row Level
		/// <summary>
		/// Updates a row in the database.
		/// </summary>
		/// <param name="value">A filled <see cref="PermissionsRow"/> instance.</param>
		/// <returns><c>true</c> if the operation was successful; otherwise, <c>false</c>.</returns>
		public virtual bool Update (PermissionsRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Permissions_Update", true);
			AddParameter(cmd,"Oid",value.Oid);
			AddParameter(cmd,"Action_id",value.Action_id);
			AddParameter(cmd,"Sid",value.Sid);
			AddParameter(cmd,"Deny",value.Deny);
			AddParameter(cmd,"Sequence_id",value.Sequence_id);
			AddParameter(cmd,"Deleted",value.Deleted);
			AddParameter(cmd,"Aceid",value.Aceid);
			AddParameter(cmd,TransactionIdColumnName,value.TransactionId);
			// Returns true when at least one row was affected. When no row matches aceid and
			// transaction ID, it returns false rather than throwing.
			return 0 != cmd.ExecuteNonQuery();
		} //end-method

		/// <summary>
		/// Gets an existing row from the database if it exists; 
		/// otherwise inserts it if it doesn't.
		/// </summary>
		/// <param name="value">A filled <see cref="PermissionsRow"/> instance.</param>
		public virtual void Save (PermissionsRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Permissions_Save", true);
			AddParameter(cmd,"Oid",value.Oid);
			AddParameter(cmd,"Action_id",value.Action_id);
			AddParameter(cmd,"Sid",value.Sid);
			AddParameter(cmd,"Deny",value.Deny);
			AddParameter(cmd,"Sequence_id",value.Sequence_id);
			AddParameter(cmd,"Deleted",value.Deleted);
			AddParameter(cmd,"Aceid",value.Aceid);
			AddParameter(cmd,TransactionIdColumnName,value.TransactionId);
			// The row object is not changed, and the affected-row count is not returned.
			cmd.ExecuteNonQuery();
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
						Insert(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						continue;
					case DataRowState.Deleted:
						// A row in Deleted state throws when its current values are read.
						// RejectChanges restores it so Aceid and TransactionId can be read.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey(
								(int) row["Aceid"],
								(int) row[TransactionIdColumnName]);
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
		/// <param name="value">A filled <see cref="PermissionsRow"/> instance.</param>
		/// <returns><c>true</c> if the operation was successful; otherwise, <c>false</c>.</returns>
		public bool Delete (PermissionsRow value)
		{
			return DeleteByPrimaryKey (value.Aceid, value.TransactionId);
		} //end-method

		/// <summary>
		/// Deletes a single row from the database using its primary key
		/// value to perform the deletion.
		/// </summary>
		/// <returns><c>true</c> if the operation was successful; otherwise, <c>false</c>.</returns>
		public virtual bool DeleteByPrimaryKey (int aceid, int transactionId)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Permissions_DeleteByPrimaryKey", true);
			AddParameter(cmd,"Aceid",aceid);
			AddParameter(cmd,TransactionIdColumnName,transactionId);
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
			IDbCommand cmd = _db.CreateCommand("dbo._Permissions_DeleteAdHoc", true);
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
			return _db.CreateCommand("dbo._Permissions_DeleteAll", true).ExecuteNonQuery();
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
		/// <returns>An array of <see cref="PermissionsRow"/> objects.</returns>
		protected PermissionsRow[] MapRecords (IDbCommand command)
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
		/// <returns>An array of <see cref="PermissionsRow"/> objects.</returns>
		protected PermissionsRow[] MapRecords (IDataReader reader)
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
		/// <returns>An array of <see cref="PermissionsRow"/> objects.</returns>
		protected virtual PermissionsRow[] MapRecords (IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Negative start or length values are rejected before any row is read.
			if (startIndex < 0) throw new ArgumentOutOfRangeException ("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			//get a list of column names and their ordinal values

			int aceidColumn = reader.GetOrdinal(AceidColumnName);
			int oidColumn = reader.GetOrdinal(OidColumnName);
			int action_idColumn = reader.GetOrdinal(Action_idColumnName);
			int sidColumn = reader.GetOrdinal(SidColumnName);
			int denyColumn = reader.GetOrdinal(DenyColumnName);
			int sequence_idColumn = reader.GetOrdinal(Sequence_idColumnName);
			int deletedColumn = reader.GetOrdinal(DeletedColumnName);
			int transactionIdColumn = reader.GetOrdinal(TransactionIdColumnName);
			ArrayList results = new ArrayList();
			// The counter starts at minus startIndex, so the first startIndex rows are skipped.
			// For example, with startIndex 2 and length 3, rows 3 to 5 are kept.
			int ignored = -startIndex;
			while (reader.Read())
			{
				++ignored;
				if (ignored > 0 && ignored <= length)
				{
					PermissionsRow v = new PermissionsRow();
					results.Add(v);
					v.Aceid = Convert.ToInt32(reader.GetValue(aceidColumn));
					v.Oid = Convert.ToInt32(reader.GetValue(oidColumn));
					v.Action_id = Convert.ToString(reader.GetValue(action_idColumn));
					v.Sid = Convert.ToString(reader.GetValue(sidColumn));
					// Convert.ToBoolean accepts bit values, and also numeric values where any
					// nonzero number converts to true.
					v.Deny = Convert.ToBoolean(reader.GetValue(denyColumn));
					v.Sequence_id = Convert.ToInt32(reader.GetValue(sequence_idColumn));
					v.Deleted = Convert.ToBoolean(reader.GetValue(deletedColumn));
					v.TransactionId = Convert.ToInt32(reader.GetValue(transactionIdColumn));
					// A caller passing 0 for totalRecordCount wants a full count, so the loop
					// keeps reading to the end instead of stopping once the page is full.
					if (ignored == length && totalRecordCount != 0)
						break;
				}
			}
			// When counting, the counter plus startIndex equals the number of rows read. For
			// example, 10 rows with startIndex 2 give 8 + 2 = 10. Otherwise the count is -1.
			totalRecordCount = (totalRecordCount == 0 ? ignored + startIndex : -1);
			return (PermissionsRow[]) results.ToArray(typeof(PermissionsRow));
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
			// eight columns built by CreateDataTable.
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
		/// Creates a <see cref="PermissionsRow"/> instance from the current dataset data.
		/// </summary>
		/// <param name="row">The record.</param>
		/// <returns>A <see cref="PermissionsRow"/> object.</returns>
		protected virtual PermissionsRow MapRow (DataRow row)
		{
			// Any column holding DBNull leaves the matching property at its default value.
			PermissionsRow result = new PermissionsRow();
			DataTable dataTable = row.Table;

			// Column lookups use the DataTable column names such as "Aceid", not the database
			// column-name constants.
			DataColumn dataColumn = dataTable.Columns["Aceid"];
			if (!row.IsNull(dataColumn))
				result.Aceid = (int) row[dataColumn];
			dataColumn = dataTable.Columns["Oid"];
			if (!row.IsNull(dataColumn))
				result.Oid = (int) row[dataColumn];
			dataColumn = dataTable.Columns["Action_id"];
			if (!row.IsNull(dataColumn))
				result.Action_id = (string) row[dataColumn];
			dataColumn = dataTable.Columns["Sid"];
			if (!row.IsNull(dataColumn))
				result.Sid = (string) row[dataColumn];
			dataColumn = dataTable.Columns["Deny"];
			if (!row.IsNull(dataColumn))
				result.Deny = (bool) row[dataColumn];
			dataColumn = dataTable.Columns["Sequence_id"];
			if (!row.IsNull(dataColumn))
				result.Sequence_id = (int) row[dataColumn];
			dataColumn = dataTable.Columns["Deleted"];
			if (!row.IsNull(dataColumn))
				result.Deleted = (bool) row[dataColumn];
			dataColumn = dataTable.Columns[TransactionIdColumnName];
			if (!row.IsNull(dataColumn))
				result.TransactionId = (int) row[dataColumn];
			return result;
		} //end-method

		/// <summary>
		/// Creates a new <see cref="DataTable"/> object that is structured
		/// like the <see cref="PermissionsRow"/> object.
		/// </summary>
		/// <returns>A new, untyped <see cref="DataTable"/>.</returns>
		protected virtual DataTable CreateDataTable ()
		{
			DataTable result = new DataTable();
			result.TableName = "Permissions";
			DataColumn c;
			// Aceid is not marked unique or auto-increment, because its value comes from the
			// caller.
			c = result.Columns.Add("Aceid",typeof(int));
			c.Caption = AceidColumnName;
			c.AllowDBNull = false;

			c = result.Columns.Add("Oid",typeof(int));
			c.Caption = OidColumnName;
			c.AllowDBNull = false;

			c = result.Columns.Add("Action_id",typeof(string));
			c.Caption = Action_idColumnName;
			// Action_id is limited to 64 characters and Sid to 256 in the table. These limits are
			// checked when values are set on a row.
			c.MaxLength = 64;
			c.AllowDBNull = false;

			c = result.Columns.Add("Sid",typeof(string));
			c.Caption = SidColumnName;
			c.MaxLength = 256;
			c.AllowDBNull = false;

			c = result.Columns.Add("Deny",typeof(bool));
			c.Caption = DenyColumnName;
			c.AllowDBNull = false;

			c = result.Columns.Add("Sequence_id",typeof(int));
			c.Caption = Sequence_idColumnName;
			c.AllowDBNull = false;

			c = result.Columns.Add("Deleted",typeof(bool));
			c.Caption = DeletedColumnName;
			c.AllowDBNull = false;

			// This column uses the constant as its name, and its caption defaults to that name.
			c = result.Columns.Add(TransactionIdColumnName, typeof(int));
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
				case "Aceid":
					return _db.AddParameter(cmd,paramName,DbType.Int32,value);
				case "Oid":
					return _db.AddParameter(cmd,paramName,DbType.Int32,value);
				case "Action_id":
					// Action_id and Sid are sent as ANSI strings.
					return _db.AddParameter(cmd,paramName,DbType.AnsiString,value);
				case "Sid":
					return _db.AddParameter(cmd,paramName,DbType.AnsiString,value);
				case "Deny":
					return _db.AddParameter(cmd,paramName,DbType.Boolean,value);
				case "Sequence_id":
					return _db.AddParameter(cmd,paramName,DbType.Int32,value);
				case "Deleted":
					return _db.AddParameter(cmd,paramName,DbType.Boolean,value);
				case TransactionIdColumnName:
					return _db.AddParameter(cmd,paramName,DbType.Int32,value);
			}
			throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		} //end-method
		#endregion

		#endregion
	} //end-class
} //end-namespace
