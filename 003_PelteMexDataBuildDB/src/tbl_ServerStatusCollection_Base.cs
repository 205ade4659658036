using System;
using System.Data;

namespace PelteMex.Data.BuildDB {
	/// <summary>
	/// Provides data access methods for the <c>tbl_ServerStatus</c> table.
	/// </summary>
	public abstract class tbl_ServerStatusCollection_Base {

		#region Column name constants
		/// <summary>
		/// The column name for the LastBuildUploaded field.
		/// </summary>
		public const string LastBuildUploadedColumnName = "LastBuildUploaded";
		/// <summary>
		/// The column name for the LastBuildProcessed field.
		/// </summary>
		public const string LastBuildProcessedColumnName = "LastBuildProcessed";
		#endregion

		#region Private members
		private TfsBuild _db;
		#endregion
		
		public tbl_ServerStatusCollection_Base(TfsBuild db) {
			_db = db;
		}
		
		protected TfsBuild Database {
			get { return _db; }
		}
		
		/// <summary>
		/// Gets all tbl_ServerStatusRow records.
		/// </summary>
		/// <returns>A typed array.</returns>
		public virtual tbl_ServerStatusRow[] GetAll() {
			return MapRecords(CreateGetAllCommand());
		}
		
		/// <summary>
		/// Gets all tbl_ServerStatusRow records as a <see cref="DataTable"/>.
		/// </summary>
		/// <returns>A <see cref="DataTable"/>.</returns>
		public virtual DataTable GetAllAsDataTable() {
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		
		/// <returns>Returns a database command object prepared to run the <see cref="GetAll"/> query.</returns>
		protected virtual IDbCommand CreateGetAllCommand() {
			return CreateGetCommand(null, null);
		}


		/// <summary>
		/// Gets a single record from the database using the specified criteria.
		/// </summary>
		/// <param name="whereSql">A whereSql object that specifies the criteria for the query.</param>
		/// <returns>The requested row.</returns>
		public tbl_ServerStatusRow GetRow(string whereSql) {
			int totalRecordCount = -1;
			// Here length is 1 and totalRecordCount is -1, so mapping stops after the first row.
			// Without an ORDER BY, which row comes first is up to the database.
			tbl_ServerStatusRow[] records = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (records.Length > 0)
				return records[0];
			return null;
		}

		/// <summary>
		/// Gets all tbl_ServerStatusRow records that match the specified criteria.
		/// </summary>
		/// <returns>A typed array.</returns>
		public tbl_ServerStatusRow[] GetAsArray(string whereSql, string orderBySql) {
			int totalRecordCount = -1; // indicates we don't want to pay attention to the totalRecordCount variable
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Gets all tbl_ServerStatusRow records that match the specified criteria and returns only the specified number of rows starting with the specified row number.
		/// </summary>
		/// <param name="startIndex">The first row to return.</param>
		/// <param name="length">The maximum number of rows to return.</param>
		/// <param name="totalRecordCount">The total number of records that match the critieria, regardless of the startIndex and length values specified.</param>
		/// <returns>A typed array.</returns>
		public virtual tbl_ServerStatusRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
		}

		/// <summary>
		/// Gets all tbl_ServerStatusRow records as a <see cref="DataTable"/> that match the specified criteria.
		/// </summary>
		/// <returns>A <see cref="DataTable"/>.</returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql) {
			int totalRecordCount = -1; // indicates we don't want to pay attention to the totalRecordCount variable
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets all tbl_ServerStatusRow records as a <see cref="DataTable"/> that match the specified criteria and returns only the specified number of rows starting with the specified row number.
		/// </summary>
		/// <param name="startIndex">The first row to return.</param>
		/// <param name="length">The maximum number of rows to return.</param>
		/// <param name="totalRecordCount">The total number of records that match the critieria, regardless of the startIndex and length values specified.</param>
		/// <returns>A <see cref="DataTable"/>.</returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
		}

	
		/// <returns>Returns a database command object prepared to run a SELECT query on the table.</returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
			string commandText = @"SELECT * FROM [dbo].[tbl_ServerStatus]";
			// whereSql and orderBySql are appended as raw SQL text, so callers must pass fragments
			// that are valid for this table. Null or empty leaves the clause out.
			if (whereSql != null && whereSql.Length > 0)
				commandText += " WHERE " + whereSql;

			if (orderBySql != null && orderBySql.Length > 0)
				commandText += " ORDER BY " + orderBySql;

			return _db.CreateCommand(commandText);
		}


		/// <summary>
		/// Inserts a single row into the database using the values in the specified instance of tbl_ServerStatusRow.
		/// </summary>
		/// <param name="value">The row to insert.</param>
		public virtual void Insert(tbl_ServerStatusRow value) {
			string commandText = 
				"INSERT INTO [dbo].[tbl_ServerStatus] ([LastBuildUploaded], [LastBuildProcessed]) VALUES (" +
					_db.CreateSqlParameterName(LastBuildUploadedColumnName) + ", " +
					_db.CreateSqlParameterName(LastBuildProcessedColumnName) +
				")";

			IDbCommand command = _db.CreateCommand(commandText);
			
			// Parameter names are the column names, so they line up with the placeholders built by
			// CreateSqlParameterName above.
			AddParameter(command, LastBuildUploadedColumnName, value.LastBuildUploaded);
			AddParameter(command, LastBuildProcessedColumnName, value.LastBuildProcessed);
			
			command.ExecuteNonQuery();
		}


		/// <summary>
		/// Deletes records that match the specified criteria.
		/// </summary>
		/// <returns>Returns the number of rows affected.</returns>
		public int Delete(string whereSql) {
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		
		/// <returns>Returns a database command object prepared to run the <see cref="Delete"/> query.</returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
			string commandText = @"DELETE FROM [dbo].[tbl_ServerStatus]";
			// A null or empty whereSql adds no WHERE clause, so every row in the table is deleted.
			// DeleteAll relies on this behaviour.
			if (whereSql != null && whereSql.Length > 0)
				commandText += " WHERE " + whereSql;
			return _db.CreateCommand(commandText);
		}
		
		/// <summary>
		/// Deletes all rows in the tbl_ServerStatus table.
		/// </summary>
		/// <returns>Returns the number of rows affected.</returns>
		public int DeleteAll(){
			// The empty string omits the WHERE clause in CreateDeleteCommand, so all rows are
			// removed.
			return Delete("");
		}
		

		#region Helper methods

		/// <summary>
		/// Maps all records from the <see cref="IDataReader"/> to an array of type <see cref="tbl_ServerStatusRow"/>.
		/// </summary>
		/// <returns>A typed array.</returns>
		protected tbl_ServerStatusRow[] MapRecords(IDbCommand command) {
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecords(reader);
		}

		/// <summary>
		/// Maps all records from the <see cref="IDataReader"/> to an array of type <see cref="tbl_ServerStatusRow"/>.
		/// </summary>
		/// <param name="reader">An open <see cref="IDataReader"/>.</param>
		/// <returns>A typed array</returns>
		protected tbl_ServerStatusRow[] MapRecords(IDataReader reader)
		{
			// Passing -1 means no total is wanted, but with length int.MaxValue the early page
			// exit is never reached, so every row is still read.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps a specified number of rows from the current position of the <see cref="IDataReader"/> to an array of type <see cref="tbl_ServerStatusRow"/>, starting at the specified record number.
		/// </summary>
		/// <param name="reader">An open <see cref="IDataReader"/>.</param>
		/// <param name="startIndex">The first row to return.</param>
		/// <param name="length">The maximum number of rows to return.</param>
		/// <param name="totalRecordCount">The total number of records that match the critieria, regardless of the startIndex and length values specified.</param>
		/// <returns>A typed array</returns>
		protected virtual tbl_ServerStatusRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Sanity-check parameters
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			
			// Ordinals are looked up once, before the loop. A missing column makes GetOrdinal
			// throw before any row is read.
			int LastBuildUploadedColumnIndex = reader.GetOrdinal(LastBuildUploadedColumnName);
			int LastBuildProcessedColumnIndex = reader.GetOrdinal(LastBuildProcessedColumnName);
			
			System.Collections.ArrayList retval = new System.Collections.ArrayList();
			// absoluteIndex counts rows relative to startIndex: a row is kept only while
			// absoluteIndex is in 1..length. With startIndex 10 and length 5, the 11th to 15th
			// rows read (absoluteIndex 1 to 5) are returned and the first ten are skipped.
			int absoluteIndex = -startIndex; // Set up so that the first increment gives 0.
			while (reader.Read()) {
				// Only start tracking which item number we're on when we've reached the start of the items the caller wanted.
				// This allows for lazy evaluation of rows.
				++absoluteIndex;
				if (absoluteIndex > 0 && absoluteIndex <= length) {
					tbl_ServerStatusRow record = new tbl_ServerStatusRow();
					retval.Add(record);
					
					// A DBNull value leaves the field at its default of 0.
					if (!reader.IsDBNull(LastBuildUploadedColumnIndex))
						record.LastBuildUploaded = Convert.ToInt32(reader.GetValue(LastBuildUploadedColumnIndex));
					if (!reader.IsDBNull(LastBuildProcessedColumnIndex))
						record.LastBuildProcessed = Convert.ToInt32(reader.GetValue(LastBuildProcessedColumnIndex));
						

					// If we only want one page, quit if we've reached it.
					if (absoluteIndex == length && totalRecordCount != 0)
						break;
				}
			} // while (reader.Read())

			// A totalRecordCount of 0 on entry requests the total, and it becomes the number of
			// rows read. With startIndex 10 over 30 rows, absoluteIndex ends at 20, so the total
			// is 20 + 10 = 30. Any other entry value comes back as -1.
			totalRecordCount = (totalRecordCount == 0) ? absoluteIndex + startIndex : -1;
			
			return (tbl_ServerStatusRow[])retval.ToArray(typeof(tbl_ServerStatusRow));
		} // MapRecords


		/// <summary>
		/// Maps all records from the <see cref="IDataReader"/> to a <see cref="DataTable"/>.
		/// </summary>
		/// <returns>A <see cref="DataTable"/></returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command) {
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecordsToDataTable(reader);
		}

		/// <summary>
		/// Maps all records from the <see cref="IDataReader"/> to a <see cref="DataTable"/>.
		/// </summary>
		/// <param name="reader">An open <see cref="IDataReader"/>.</param>
		/// <returns>A <see cref="DataTable"/>.</returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passing 0 requests the total, so the whole reader is consumed even though the total
			// is discarded.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps a specified number of rows from the current position of the <see cref="IDataReader"/> to a <see cref="DataTable"/>, starting at the specified record number.
		/// </summary>
		/// <param name="reader">An open <see cref="IDataReader"/>.</param>
		/// <param name="startIndex">The first row to return.</param>
		/// <param name="length">The maximum number of rows to return.</param>
		/// <param name="totalRecordCount">The total number of records that match the critieria, regardless of the startIndex and length values specified.</param>
		/// <returns>A <see cref="DataTable"/></returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Sanity-check parameters
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;

			// The same windowing as in MapRecords applies: a row is loaded only while
			// absoluteIndex is in 1..length, counted from startIndex.
			int absoluteIndex = -startIndex; // Set up so that the first increment gives 0.
			DataTable dataTable = CreateDataTable();
			dataTable.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read()) {
				// Only start tracking which item number we're on when we've reached the start of the items the caller wanted.
				// This allows for lazy evaluation of rows.
				++absoluteIndex;
				if (absoluteIndex > 0 && absoluteIndex <= length) {
					reader.GetValues(values);
					// LoadDataRow fills columns by position, so the column order from
					// CreateDataTable must match the column order returned by SELECT *. The second
					// argument marks the loaded rows as unchanged.
					dataTable.LoadDataRow(values, true);

					// If we only want one page, quit if we've reached it.
					if (absoluteIndex == length && totalRecordCount != 0)
						break;
				}
			}
			dataTable.EndLoadData();

			// Only an entry value of 0 yields the row total here;
			// MapRecordsToDataTable(IDataReader) passes 0, so it always reads the reader to the
			// end.
			totalRecordCount = (totalRecordCount == 0) ? absoluteIndex + startIndex : -1;

			return dataTable;
		} // MapRecordsToDataTable
			

		/// <summary>
		/// Maps the current record in the <see cref="DataRow"/> to an instance of type <see cref="tbl_ServerStatusRow"/>.
		/// </summary>
		/// <param name="row">The <see cref="DataRow"/> to map.</param>
		/// <returns>A typed instance.</returns>
		protected virtual tbl_ServerStatusRow MapRow(DataRow row) {
			tbl_ServerStatusRow mappedObject = new tbl_ServerStatusRow();
			DataTable dataTable = row.Table;
			
			DataColumn dataColumn = dataTable.Columns[LastBuildUploadedColumnName];
			// The direct cast requires the column to hold int values, as CreateDataTable declares.
			if (!row.IsNull(dataColumn))
				mappedObject.LastBuildUploaded = (int)row[dataColumn];
				
			dataColumn = dataTable.Columns[LastBuildProcessedColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.LastBuildProcessed = (int)row[dataColumn];
			
			return mappedObject;
		}

		/// <summary>
		/// Creates a new <see cref="DataTable"/> that matches the schema for the <c>tbl_ServerStatus</c> table.
		/// </summary>
		/// <returns>A strongly-typed <see cref="DataTable"/>.</returns>
		protected virtual DataTable CreateDataTable() {
			DataTable dataTable = new DataTable();
			dataTable.TableName = "tbl_ServerStatus";
			
			DataColumn dataColumn;
			
			// This column is read-only, unique and auto-incrementing, so table edits cannot set
			// its values directly.
			dataColumn = dataTable.Columns.Add(LastBuildUploadedColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			dataColumn.Unique = true;
			dataColumn.AutoIncrement = true;
			dataColumn = dataTable.Columns.Add(LastBuildProcessedColumnName, typeof(int));
			dataColumn.AllowDBNull = false;

			return dataTable;
		}

		/// <summary>
		/// Adds a new parameter to the command.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
			// Each known column is mapped to its DbType. Any other name throws, so new columns
			// must be added to this switch.
			switch (paramName) {
				case LastBuildUploadedColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case LastBuildProcessedColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}

		#endregion // Helper methods
	} // class tbl_ServerStatusCollection_Base

	/// <summary>
	/// Strongly-typed collection of <see cref="tbl_ServerStatusRow"/> objects.
	/// </summary>
	public class tbl_ServerStatusCollection : tbl_ServerStatusCollection_Base {
	
		/// <summary>
		/// The internal constructor limits creation to this assembly; instances share the TfsBuild
		/// passed in.
		/// </summary>
		internal tbl_ServerStatusCollection(TfsBuild db) : base(db) {}
		
		/*
		 * Place business methods into this class so that they won't be overwritten by the code generator.
		 */
	}
}
