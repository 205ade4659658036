using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace PelteMex.Data.CodeDB
{
	#region tbl_LabelEntryCollection_Base
	/// <summary>
	///		The base class for <see cref="tbl_LabelEntryCollection"/>
	/// </summary>
	public abstract class tbl_LabelEntryCollection_Base
	{
		#region Constants
	
		/// <summary>
		/// Specifies the <see cref="tbl_LabelEntryRow.LabelId"/> column for this table.
		/// </summary>
		public const string LabelIdColumnName = "LabelId";
		
		/// <summary>
		/// Specifies the <see cref="tbl_LabelEntryRow.ItemId"/> column for this table.
		/// </summary>
		public const string ItemIdColumnName = "ItemId";
		
		/// <summary>
		/// Specifies the <see cref="tbl_LabelEntryRow.Recursive"/> column for this table.
		/// </summary>
		public const string RecursiveColumnName = "Recursive";
		
		/// <summary>
		/// Specifies the <see cref="tbl_LabelEntryRow.VersionFrom"/> column for this table.
		/// </summary>
		public const string VersionFromColumnName = "VersionFrom";
		
		#endregion

		// Reference to the database that this collection uses to covert with
		private TfsVersionControl _db;
		
		#region Constructor
		// Constructor
		public tbl_LabelEntryCollection_Base(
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
		/// Gets all the records in the <see cref="tbl_LabelEntryRow"/> table.
		/// </summary>
		/// <returns>An array of <see cref="tbl_LabelEntryRow"/> containing all the records.</returns>
		public virtual tbl_LabelEntryRow[] GetAll(string ProjectName) 
		{
			// Unlike the lock table, the "all" read here is filtered to one project, so it returns
			// only entries whose VersionFrom appears in tbl_version for that project.
			return MapRecords( CreateGetAllCommand(ProjectName) );
		}
		
		/// <summary>
		/// Gets all the records in the <see cref="tbl_LabelEntryRow"/> table.
		/// </summary>
		/// <returns>A <see cref="DataTable" /> containing all the records.</returns>
		public virtual DataTable GetAllAsDataTable(string ProjectName)
		{
			return MapRecordsToDataTable( CreateGetAllCommand(ProjectName) );
		}

		/// <summary>
		/// Creates a command that gets all the records in the <see cref="tbl_LabelEntryRow"/> table.
		/// </summary>
		/// <returns>An <see cref="IDbCommand"/> with the CommandText populated.</returns>
		protected virtual IDbCommand CreateGetAllCommand(string ProjectName)
		{
			// One parameter name is used twice in the SQL but added only once, which depends on
			// the provider binding parameters by name.
			string projectParameter = _db.CreateSqlParameterName("ProjectName");
			// The project name is used as a LIKE pattern: ChildItem must start with it, or
			// ParentPath must contain it. Any % or _ in the name therefore acts as a wildcard.
			IDbCommand cmd = CreateGetCommand("VersionFrom in (select distinct Versionfrom from tbl_version where ChildItem Like " + projectParameter + " + '%' or ParentPath Like '%' + " + projectParameter + " + '%')", null);
			// A null project name becomes an empty string. The patterns then reduce to '%', which
			// matches every label entry whose version row has a non-null ChildItem or ParentPath.
			_db.AddParameter(cmd, "ProjectName", DbType.String, ProjectName ?? string.Empty);
			return cmd;
		}
		#endregion

		#region GetRow
		/// <summary>
		/// Gets a single <see cref="tbl_LabelEntryRow"/> from the table using a WHERE clause.
		/// </summary>
		/// <param name="whereSql">The WHERE clause that identifies the record to retrieve.</param>
		/// <returns>A <see cref="tbl_LabelEntryRow"/> object containing the selected record.
		/// The object is null if the record with the specified ID does not exist in the database.</returns>
		public tbl_LabelEntryRow GetRow(string whereSql)
		{
			// The length is 1 and no count is requested, so reading stops at the first match. The
			// order is not defined when there are several matches.
			int totalRecordCount = -1;
			tbl_LabelEntryRow[] recordArray = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);

			if (0 != recordArray.Length)
			{
				return recordArray[0];
			}

			return null;
		}
		#endregion
		
		#region Get
		/// <summary>
		/// Gets all the records in the <see cref="tbl_LabelEntryRow"/> table that match the WHERE criteria of the query.
		/// </summary>
		/// <param name="whereSql">The WHERE clause that determines the records to retrieve.</param>
		/// <param name="orderBySql">The ORDER BY clause that determines the column(s) and direction(s) to sort by.</param>
		/// <returns>An array of <see cref="tbl_LabelEntryRow"/> containing the selected records.</returns>
		public tbl_LabelEntryRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// int.MaxValue places no upper limit on the rows returned. The count is not requested
			// and comes back as -1.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets all the records in the <see cref="tbl_LabelEntryRow"/> table that match the WHERE criteria of the query.
		/// </summary>
		/// <param name="whereSql">The WHERE clause that determines the records to retrieve.</param>
		/// <param name="orderBySql">The ORDER BY clause that determines the column(s) and direction(s) to sort by.</param>
		/// <param name="startIndex">The row number to start reading from in the recordset.  Pass in 0 to start at the beginning.</param>
		/// <param name="length">The number of rows to return.  If more rows exist in the database, an additional query will need
		/// to be executed to retrieve any remaining rows. Rows retrieved can then be appended to the returned array.</param>
		/// <param name="totalRecordCount">The total number of records that would be returned by the query if there were no limitations
		/// on startIndex and length.  If this value is returned as -1, that means the original query was not paramaterized with a 
		/// WHERE clause and the entire dataset is returned.</param>
		/// <returns>An array of <see cref="tbl_LabelEntryRow"/> containing the selected records.</returns>
		public virtual tbl_LabelEntryRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using( IDataReader reader = _db.ExecuteReader( CreateGetCommand (whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Gets all the records in the <see cref="tbl_LabelEntryRow"/> table that match the WHERE criteria of the query.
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
		/// Gets all the records in the <see cref="tbl_LabelEntryRow"/> table that match the WHERE criteria of the query.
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
		/// Returns an <see cref="IDbCommand"/> instance that querys the <see cref="tbl_LabelEntryRow"/> table.
		/// </summary>
		/// <param name="whereSql">WHERE clause to use in the SELECT query for this command, without the "WHERE".</param>
		/// <param name="orderBySql">ORDER BY clause to use for the select query for this command, without the "ORDER BY".</param>
		/// <returns>An <see cref="IDbCommand"/> that queries the records.</returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string cmdText = "SELECT * FROM [dbo].[tbl_LabelEntry]";
			// Both clauses are inserted verbatim and omitted when null or empty. With no filter
			// the whole tbl_LabelEntry table is read.
			if( whereSql != null && 0 < whereSql.Length ) cmdText += " WHERE " + whereSql;
			if( orderBySql != null && 0 < orderBySql.Length ) cmdText += " ORDER BY " + orderBySql;
			return _db.CreateCommand( cmdText );
		}
		#endregion

		#region GetByPrimaryKey
		/// <summary>
		/// Gets a record from the <see cref="tbl_LabelEntry"/> table that matches the specified primary key.
		/// </summary>
		/// <param name="labelId">The primary key value identifying the record to retrieve.</param>
		/// <param name="itemId">The primary key value identifying the record to retrieve.</param>
		/// <param name="recursive">The primary key value identifying the record to retrieve.</param>
		/// <returns>A <see cref="tbl_LabelEntryRow"/> that matches the specified record.
		/// The returned object is null if the specified record does not exist.</returns>
		public virtual tbl_LabelEntryRow GetByPrimaryKey(int labelId, int itemId, bool recursive)
		{
			// The key has three columns, LabelId, ItemId and Recursive. All three must match, so
			// the same label and item can hold two entries that differ only by Recursive.
			string whereSql = "[LabelId]=" + _db.CreateSqlParameterName(LabelIdColumnName) + " AND [ItemId]=" + _db.CreateSqlParameterName(ItemIdColumnName) + " AND [Recursive]=" + _db.CreateSqlParameterName(RecursiveColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter( cmd, LabelIdColumnName, labelId );
			AddParameter( cmd, ItemIdColumnName, itemId );
			AddParameter( cmd, RecursiveColumnName, recursive );

			tbl_LabelEntryRow[] recordArray = MapRecords(cmd);

			if (0 != recordArray.Length)
			{
				return recordArray[0];
			}

			return null;
		}
		#endregion

		#region Insert
		/// <summary>
		/// Inserts a new row in the <see cref="tbl_LabelEntry"/> table.
		/// </summary>
		/// <param name="value"><see cref="tbl_LabelEntryRow"/> instance to insert into the table.</param>
		public virtual void Insert(tbl_LabelEntryRow value)
		{
			// The insert includes the full key. An existing key combination is rejected by the
			// database as an exception.
			string cmdText = "INSERT INTO [dbo].[tbl_LabelEntry] ([LabelId], [ItemId], [Recursive], [VersionFrom]) VALUES (" + _db.CreateSqlParameterName(LabelIdColumnName) + ", " + _db.CreateSqlParameterName(ItemIdColumnName) + ", " + _db.CreateSqlParameterName(RecursiveColumnName) + ", " + _db.CreateSqlParameterName(VersionFromColumnName) + ")";
			IDbCommand cmd = _db.CreateCommand(cmdText);

			AddParameter( cmd, LabelIdColumnName, value.LabelId );
			AddParameter( cmd, ItemIdColumnName, value.ItemId );
			AddParameter( cmd, RecursiveColumnName, value.Recursive );
			AddParameter( cmd, VersionFromColumnName, value.VersionFrom );

			cmd.ExecuteNonQuery();
		}
		#endregion

		#region Update
		/// <summary>
		/// Updates a record in the <see cref="tbl_LabelEntry"/> table.
		/// </summary>
		/// <param name="value"><see cref="tbl_LabelEntryRow"/> instance to update in the table.</param>
		/// <returns>True if the record was updated.  False if the record was not found 
		/// in the table.  Use the <see cref="Insert(tbl_LabelEntryRow)"/>
		/// method to add records to the table.</returns>
		public virtual bool Update(tbl_LabelEntryRow value)
		{
			// Only VersionFrom is updated. The three key columns appear only in the WHERE clause,
			// so an update never changes an entry's key.
			string cmdText = "UPDATE [dbo].[tbl_LabelEntry] SET [VersionFrom]=" + _db.CreateSqlParameterName(VersionFromColumnName) + " WHERE [LabelId]=" + _db.CreateSqlParameterName(LabelIdColumnName) + " AND [ItemId]=" + _db.CreateSqlParameterName(ItemIdColumnName) + " AND [Recursive]=" + _db.CreateSqlParameterName(RecursiveColumnName);
			IDbCommand cmd = _db.CreateCommand(cmdText);

			AddParameter( cmd, VersionFromColumnName, value.VersionFrom );
			AddParameter( cmd, LabelIdColumnName, value.LabelId );
			AddParameter( cmd, ItemIdColumnName, value.ItemId );
			AddParameter( cmd, RecursiveColumnName, value.Recursive );

			// A result of zero means no entry has this key. No row is added in that case.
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
			// The loop runs backwards because accepting a deleted row removes it from the
			// collection. A forward walk would skip the row that shifts into its slot.
			for( int i = rows.Count - 1; i >= 0; i-- )
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
				case DataRowState.Added:
					// Unchanged and Detached rows fall through the switch. A failure part way
					// through leaves rows already handled both committed and accepted.
					Insert( MapRow(row) );
					if( acceptChanges ) row.AcceptChanges();
					break;
				case DataRowState.Deleted:
					// The values of a deleted row are not readable until RejectChanges restores
					// the original version. The three key columns are then cast directly from that
					// version.
					row.RejectChanges();
					// The finally block deletes the row again even if the database delete throws,
					// so the table's pending state is not lost.
					try { DeleteByPrimaryKey( (int)row[LabelIdColumnName], (int)row[ItemIdColumnName], (bool)row[RecursiveColumnName] ); }
					finally { row.Delete(); }
					if( acceptChanges ) row.AcceptChanges();
					break;
				case DataRowState.Modified:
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
		/// <param name="value"><see cref="tbl_LabelEntryRow" /> object to delete.</param>
		/// <returns>True if the record was deleted.  False if the record was not found in the table.</returns>
		public bool Delete(tbl_LabelEntryRow value)
		{
			return DeleteByPrimaryKey(value.LabelId, value.ItemId, value.Recursive);
		}

		/// <summary>
		/// Deletes a record from the <see cref="tbl_LabelEntry"/> table by a primary key.
		/// </summary>
		/// <param name="labelId">Primary key value identifying the record to delete.</param>
		/// <param name="itemId">Primary key value identifying the record to delete.</param>
		/// <param name="recursive">Primary key value identifying the record to delete.</param>
		/// <returns>True if the record was deleted.  False if the record was not found in the table.</returns>
		public virtual bool DeleteByPrimaryKey(int labelId, int itemId, bool recursive)
		{
			string whereSql = "[LabelId]=" + _db.CreateSqlParameterName(LabelIdColumnName) + " AND [ItemId]=" + _db.CreateSqlParameterName(ItemIdColumnName) + " AND [Recursive]=" + _db.CreateSqlParameterName(RecursiveColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter( cmd, LabelIdColumnName, labelId );
			AddParameter( cmd, ItemIdColumnName, itemId );
			AddParameter( cmd, RecursiveColumnName, recursive );
			
			// The result is true whenever at least one row was removed. With a full key match, at
			// most one row is expected.
			return 0 < cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Deletes multiple records from the <see cref="tbl_LabelEntry"/> table using the
		/// specified WHERE clause.
		/// </summary>
		/// <param name="whereSql">The WHERE clause that identifies the record(s) to delete.</param>
		/// <returns>The number of records that were deleted.</returns>
		public int Delete(string whereSql)
		{
			// A null or empty clause deletes every label entry.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// Returns an <see cref="IDbCommand"/> instance that deletes records from the <see cref="tbl_LabelEntry"/> 
		/// table based on the condition specified.
		/// </summary>
		/// <param name="whereSql">The WHERE clause to use when deleting records in the DELETE query.</param>
		/// <returns>An <see cref="IDbCommand"/> that deletes the records.</returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string cmdText = "DELETE FROM [dbo].[tbl_LabelEntry]";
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
			// The empty clause yields a DELETE with no WHERE.
			return Delete("");
		}
		#endregion
		
		#region MapRecords
		/// <summary>
		/// Fills an array of <see cref="tbl_LabelEntryRow" /> with rows from an IDataReader.
		/// </summary>
		/// <param name="command">IDbCommand to generate the IDataReader from.</param>
		/// <returns>An array of <see cref="tbl_LabelEntryRow" /> containing records from the IDataReader.</returns>
		protected tbl_LabelEntryRow[] MapRecords(IDbCommand command)
		{
			// Create and fill the IDataReader
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Fills an array of <see cref="tbl_LabelEntryRow" /> with rows from an IDataReader.
		/// </summary>
		/// <param name="reader">IDataReader to generate the records from.</param>
		/// <returns>An array of <see cref="tbl_LabelEntryRow" /> containing records from the IDataReader.</returns>
		protected tbl_LabelEntryRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords( reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Fills an array of <see cref="tbl_LabelEntryRow" /> with rows from an IDataReader.
		/// </summary>
		/// <param name="reader">IDataReader to generate the records from.</param>
		/// <param name="startIndex">The row number to start reading from in the recordset.  Pass in 0 to start at the beginning.</param>
		/// <param name="length">The number of rows to return.  If more rows exist in the database, an additional query will need
		/// to be executed to retrieve any remaining rows. Rows retrieved can then be appended to the returned array.</param>
		/// <param name="totalRecordCount">The total number of records that would be returned by the query if there were no limitations
		/// on startIndex and length.  If this value is returned as -1, that means the original query was not paramaterized with a 
		/// WHERE clause and the entire dataset is returned.</param>
		/// <returns>An array of <see cref="tbl_LabelEntryRow" /> containing records from the IDataReader.</returns>
		protected virtual tbl_LabelEntryRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int LabelIdColumnIndex = reader.GetOrdinal(LabelIdColumnName);
			int ItemIdColumnIndex = reader.GetOrdinal(ItemIdColumnName);
			int RecursiveColumnIndex = reader.GetOrdinal(RecursiveColumnName);
			int VersionFromColumnIndex = reader.GetOrdinal(VersionFromColumnName);

			ArrayList recordList = new ArrayList();
			// The window works the same way as in the lock collection: startIndex 3 and length 2
			// keep rows 4 and 5 of the reader.
			int currentIndex = -startIndex;
			while(reader.Read())
			{
				currentIndex++;
				if (0 < currentIndex && currentIndex <= length)			
				{
					tbl_LabelEntryRow record = new tbl_LabelEntryRow();
					recordList.Add(record);

					record.LabelId = Convert.ToInt32(reader.GetValue(LabelIdColumnIndex));
					record.ItemId = Convert.ToInt32(reader.GetValue(ItemIdColumnIndex));
					// A DBNull value in any column makes these Convert calls throw, so a single
					// null fails the whole read.
					record.Recursive = Convert.ToBoolean(reader.GetValue(RecursiveColumnIndex));
					record.VersionFrom = Convert.ToInt32(reader.GetValue(VersionFromColumnIndex));
				
					// The early exit applies only when no count was requested. A count of 0 forces
					// reading to the end of the reader.
					if (currentIndex == length && totalRecordCount != 0)
						break;
					
				}
			}

			// A count of 0 passed in becomes the total number of rows read, for example 2 + 3 = 5
			// when the reader holds 5 rows and startIndex is 3. Any other value passed in becomes
			// -1.
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;		
			return (tbl_LabelEntryRow[])recordList.ToArray(typeof(tbl_LabelEntryRow));
		}

		/// <summary>
		/// Fills a <see cref="DataTable" /> with records from an IDataReader.
		/// </summary>
		/// <param name="command">IDbCommand to generate the IDataReader from.</param>
		/// <returns>A <see cref="DataTable" /> with the fields of the IDataReader.  Schema for the <see cref="DataTable" />
		/// will be based on the <see cref="tbl_LabelEntryRow" /> schema.</returns>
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
		/// will be based on the <see cref="tbl_LabelEntryRow" /> schema.</returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passing 0 here makes the full read count its rows, unlike the array path.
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
		/// will be based on the <see cref="tbl_LabelEntryRow" /> schema.</returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int FieldCount = reader.FieldCount;
			int currentIndex = -startIndex;
			DataTable table = CreateDataTable();
			table.BeginLoadData();
			object[] values = new object[FieldCount];
			while(reader.Read())
			{
				currentIndex++;
				if (0 < currentIndex && currentIndex <= length)			
				{
					// Values are copied by position, which relies on SELECT * returning columns in
					// CreateDataTable's order: LabelId, ItemId, Recursive, VersionFrom.
					reader.GetValues( values );
					// Passing true loads each row as Unchanged, so only edits made after loading
					// are written back by Update(DataTable).
					table.LoadDataRow( values, true );

					if (currentIndex == length && totalRecordCount != 0)
						break;
				}
			}
			// Constraints suspended by BeginLoadData are checked here. A null in a non-nullable
			// column throws at this point.
			table.EndLoadData();

			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;
			return table;
		}

		/// <summary>
		/// Fills an <see cref="tbl_LabelEntryRow" /> with values from a <see cref="DataRow" />.
		/// </summary>
		/// <param name="row"><see cref="DataRow" /> containing the raw data for the record.</param>
		/// <returns><see cref="tbl_LabelEntryRow" /> object containing data from the <see cref="DataRow" />.</returns>
		protected virtual tbl_LabelEntryRow MapRow(DataRow row)
		{
			tbl_LabelEntryRow mappedObject = new tbl_LabelEntryRow();
			DataTable dataTable = row.Table;

			DataColumn LabelIdColumn = dataTable.Columns[LabelIdColumnName];
			if (!row.IsNull(LabelIdColumn))
				mappedObject.LabelId = (int)row[LabelIdColumn];
			
			DataColumn ItemIdColumn = dataTable.Columns[ItemIdColumnName];
			if (!row.IsNull(ItemIdColumn))
				mappedObject.ItemId = (int)row[ItemIdColumn];
			
			DataColumn RecursiveColumn = dataTable.Columns[RecursiveColumnName];
			// A null column keeps the property's default value. The direct casts need the column
			// to hold exactly int or bool.
			if (!row.IsNull(RecursiveColumn))
				mappedObject.Recursive = (bool)row[RecursiveColumn];
			
			DataColumn VersionFromColumn = dataTable.Columns[VersionFromColumnName];
			if (!row.IsNull(VersionFromColumn))
				mappedObject.VersionFrom = (int)row[VersionFromColumn];
			
			return mappedObject;
		}
		#endregion
		#region CreateDataTable
		/// <summary>
		/// Creates a new <see cref="DataTable" /> instance with the schema based on the 
		/// definition of the <see cref="tbl_LabelEntry"/> table.
		/// </summary>
		/// <returns>
		/// A <see cref="DataTable" /> instance with the schema based on the 
		/// definition of the <see cref="tbl_LabelEntry"/> table.
		/// </returns>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			
			// Set initial properties
			dataTable.TableName = "tbl_LabelEntry";

			// Create the columns for the DataTable
			DataColumn LabelIdColumn = dataTable.Columns.Add(LabelIdColumnName, typeof(int));
			LabelIdColumn.AllowDBNull = false;
			DataColumn ItemIdColumn = dataTable.Columns.Add(ItemIdColumnName, typeof(int));
			ItemIdColumn.AllowDBNull = false;
			DataColumn RecursiveColumn = dataTable.Columns.Add(RecursiveColumnName, typeof(bool));
			RecursiveColumn.AllowDBNull = false;
			DataColumn VersionFromColumn = dataTable.Columns.Add(VersionFromColumnName, typeof(int));
			VersionFromColumn.AllowDBNull = false;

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
			// The DbType is picked by constant name. An unknown name throws, so the project filter
			// above adds its parameter through the database object directly.
			switch(paramName)
			{
				case LabelIdColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case ItemIdColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case RecursiveColumnName: return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				case VersionFromColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
			}
			throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		}
		#endregion
	}
	#endregion
	
	#region tbl_LabelEntryCollection
	/// <summary>
	///		Represents the records of the <see cref="tbl_LabelEntry" /> table.
	/// </summary>
	public class tbl_LabelEntryCollection : tbl_LabelEntryCollection_Base
	{
		#region Constructor
		/// <summary>
		/// Collections are created only inside this assembly, together with the database they use.
		/// </summary>
		internal tbl_LabelEntryCollection(TfsVersionControl db) : base(db)
		{
		}
		#endregion

	}
	#endregion
}
