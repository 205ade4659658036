using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	///  Provides a strong-typed collection of WorkItemLayoutPropertiesRow objects.
	/// </summary>
	public abstract class WorkItemLayoutPropertiesCollection_Base
	{
		#region Class Constants

		/// <summary>
		///  Defines the column name for the PropID database column.
		/// </summary>
		public const string PropIDColumnName = "PropID";

		/// <summary>
		///  Defines the column name for the AreaID database column.
		/// </summary>
		public const string AreaIDColumnName = "AreaID";

		/// <summary>
		///  Defines the column name for the Name database column.
		/// </summary>
		public const string NameColumnName = "Name";

		/// <summary>
		///  Defines the column name for the Value database column.
		/// </summary>
		public const string ValueColumnName = "Value";

		/// <summary>
		///  Defines the column name for the fDeleted database column.
		/// </summary>
		public const string FDeletedColumnName = "fDeleted";

		/// <summary>
		///  Defines the column name for the PhysicalCachestamp database column.
		/// </summary>
		public const string PhysicalCachestampColumnName = "PhysicalCachestamp";

		/// <summary>
		///  Defines the column name for the TransactionID database column.
		/// </summary>
		public const string TransactionIDColumnName = "TransactionID";

		#endregion

		#region Class Members

		private TFSDB _db;

		#endregion

		#region Instantiation

		/// <summary>
		///  Entry point used to acces typed collections of WorkItemLayoutPropertiesRow objects.
		/// </summary>
		/// <param name="db">
		///  A TFSDB object. Please see the remarks section for notes about the Database property.
		/// </param>
		/// <remarks>
		///  Use one of the Load methods to initialize the collection.
		/// </remarks>
		public WorkItemLayoutPropertiesCollection_Base( TFSDB db )
		{
			_db = db;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// The TFSDB object linked to this collection.
		/// </summary>
		/// <remarks>
		/// <p>
		/// This <see cref="ManagementDB.TFSDB">ManagementDB.TFSDB</see> object is used to access the database.
		/// </p>
		/// <p>
		/// This is the same TFSDB object that was used to
		/// obtain this collection.
		/// </p>
		/// </remarks>
		protected TFSDB Database
		{
			get { return _db; }
		}

		#endregion

		#region Typed Get All Methods

		/// <summary>
		///  Gets array of all WorkItemLayoutPropertiesRow objects.
		/// </summary>
		/// <remarks>
		///  This method returns an array containing all of the WorkItemLayoutPropertiesRow objects
		///  in the database. If there are no records in the table the returned
		///  array will contain zero elements. It will never be null.
		/// </remarks>
		public virtual WorkItemLayoutPropertiesRow[] GetAll()
		{
			return MapRecords( CreateGetAllCommand() );
		}

		/// <summary>
		///  Gets a DataTable with all WorkItemLayoutPropertiesRow objects.
		/// </summary>
		/// <remarks>
		///  This method returns a DataTable object filled with all of the records in
		///  the WorkItemLayoutProperties table.
		///
		///  The resulting data table returned from this method can be saved back
		///  to the database by passing it into one of the <see cref="WorkItemLayoutPropertiesCollection_Base.Update(System.Data.DataTable)">Update</see>
		///  methods.
		/// </remarks>
		/// <seealso cref="WorkItemLayoutPropertiesCollection_Base.Update(System.Data.DataTable)"/>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable( CreateGetAllCommand() );
		}

		/// <summary>
		///  Creates a command object with the GetAll stored procedure.
		/// </summary>
		/// <returns>A SqlCommand object.</returns>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			IDbCommand command = Database.CreateCommand( "dbo._WorkItemLayoutProperties_GetAll", true );
			return command;
		}

		#endregion

		#region Typed GetAsArray Methods by String

		/// <summary>
		///  Returns a WorkItemLayoutPropertiesRow object using a SQL filter
		/// </summary>
		/// <param name="whereSql">SQL WHERE clause.</param>
		/// <returns>A WorkItemLayoutPropertiesRow or null if there are no records.</returns>
		/// <seealso cref="GetAsArray(string, string, int, int, ref int)"/>
		public WorkItemLayoutPropertiesRow GetRow( string whereSql )
		{
			// Asks the paged query for one row starting at index 0, so only the first match in the
			// procedure's default order is returned.
			int totalRecordCount = -1;
			WorkItemLayoutPropertiesRow[] recs = GetAsArray( whereSql, null, 0, 1, ref totalRecordCount );
			if (recs.Length > 0)
				return recs[0];
			else
				return null;
		}

		/// <summary>
		///  Returns an array of WorkItemLayoutPropertiesRow objects using a SQL filter.
		/// </summary>
		/// <param name="whereSql">SQL WHERE clause.</param>
		/// <param name="orderBySql">SQL ORDER BY clause.</param>
		/// <returns>Array of WorkItemLayoutPropertiesRow objects.</returns>
		/// <seealso cref="GetAsArray(string, string, int, int, ref int)"/>
		public WorkItemLayoutPropertiesRow[] GetAsArray( string whereSql, string orderBySql )
		{
			using (IDataReader reader = Database.ExecuteReader(CreateGetCommand( whereSql, orderBySql )))
			{
				return MapRecords( reader );
			}
		}

		/// <summary>
		///  Returns an array of WorkItemLayoutPropertiesRow objects using a SQL filter with paging.
		/// </summary>
		/// <remarks>
		///  This method is useful if you want to return all the records that match the parameters
		///  but only want to work with a few records at a time. A typical use would be to return
		///  all the records in chunks of 20 which can then be used to support a paged grid or list.
		///
		///  To work with the returned array, loop from 0 to the length of the array.
		/// </remarks>
		public virtual WorkItemLayoutPropertiesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using (IDataReader reader = Database.ExecuteReader(cmd))
			{
				WorkItemLayoutPropertiesRow[] recordValues = MapRecords(reader);
				reader.Close();
				// The output parameter is only filled once the reader is closed, so Close must
				// come before reading @rows; the cast to int assumes the procedure assigned it.
				SqlParameter outputParam = (SqlParameter)cmd.Parameters["@rows"];
				totalRecordCount = (int)outputParam.Value;
				return recordValues;
			}
		}

		#endregion

		#region Typed GetAsDataTable Methods by String

		/// <summary>
		///  Return a DataTable filled with WorkItemLayoutPropertiesRow objects using a SQL filter.
		/// </summary>
		/// <param name="whereSql">SQL WHERE clause.</param>
		/// <param name="orderBySql">SQL ORDER BY clause.</param>
		/// <returns>DataTable with all records in the table or an empty table if no records are found.</returns>
		/// <seealso cref="GetAsDataTable(string, string, int, int, ref int)"/>
		/// <remarks>
		///
		///  The resulting data table returned from this method can be saved back
		///  to the database by passing it into one of the <see cref="WorkItemLayoutPropertiesCollection_Base.Update(System.Data.DataTable)">Update</see>
		///  methods.
		/// </remarks>
		/// <seealso cref="WorkItemLayoutPropertiesCollection_Base.Update(System.Data.DataTable)"/>
		public DataTable GetAsDataTable( string whereSql, string orderBySql )
		{
			using (IDataReader reader = Database.ExecuteReader(CreateGetCommand( whereSql, orderBySql )))
			{
				return MapRecordsToDataTable( reader );
			}
		}

		/// <summary>
		///  Returns a DataTable of WorkItemLayoutPropertiesRow objects using a SQL filter with paging.
		/// </summary>
		/// <remarks>
		///  This method is useful if you want to return all the records that match the parameters
		///  but only want to work with a few records at a time. A typical use would be to return
		///  all the records in chunks of 20 which can then be used to support a paged grid or list.
		/// </remarks>
		public virtual DataTable GetAsDataTable( string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using (IDataReader reader = Database.ExecuteReader(cmd))
			{
				DataTable table = MapRecordsToDataTable(reader);
				reader.Close();
				SqlParameter outputParam = (SqlParameter)cmd.Parameters["@rows"];
				totalRecordCount = (int)outputParam.Value;
				return table;
			}
		}

		#endregion

		#region Typed GetAs Method Default Implementations

		/// <summary>
		///  Creates a command to select a filtered set of records from the table.
		/// </summary>
		/// <param name="whereSql">SQL WHERE clause.</param>
		/// <param name="orderBySql">SQL ORDER BY clause.</param>
		/// <returns>A SqlCommand object.</returns>
		protected virtual IDbCommand CreateGetCommand( string whereSql, string orderBySql )
		{
			IDbCommand command = Database.CreateCommand( "dbo._WorkItemLayoutProperties_GetAdHoc", true );
			// The WHERE and ORDER BY texts are passed as raw SQL fragments to the ad hoc
			// procedure, so callers must build them as valid SQL for that table.
			Database.AddParameter(command, "where", System.Data.DbType.AnsiString, whereSql);
			Database.AddParameter(command, "orderby", System.Data.DbType.AnsiString, orderBySql);

			return command;
		}

		/// <summary>
		///  Creates a command to select a filterd set of records from the table with paging.
		/// </summary>
		/// <param name="whereSql">SQL WHERE clause.</param>
		/// <param name="orderBySql">SQL ORDER BY clause.</param>
		/// <param name="startIndex">The first record to retrieve.</param>
		/// <param name="length">Number of records to retrieve.</param>
		/// <returns>A SqlCommand object.</returns>
		protected virtual IDbCommand CreateGetCommand( string whereSql, string orderBySql, int startIndex, int length)
		{
			IDbCommand command = Database.CreateCommand( "dbo._WorkItemLayoutProperties_GetPageAdHoc", true );
			Database.AddParameter(command, "where", System.Data.DbType.AnsiString, whereSql);
			Database.AddParameter(command, "orderby", System.Data.DbType.AnsiString, orderBySql);
			// startIndex is zero-based for callers but is passed one-based to the procedure.
			// Example: startIndex 0 is sent as 1.
			Database.AddParameter(command, "startIndex", System.Data.DbType.Int32, startIndex+1);
			Database.AddParameter(command, "length", System.Data.DbType.Int32, length);
			// The @rows parameter is InputOutput and starts at -1; the procedure writes the total
			// match count back into it.
			IDbDataParameter outputParam = Database.AddParameter(command, "rows", System.Data.DbType.Int32, -1);
			outputParam.Direction = System.Data.ParameterDirection.InputOutput;

			return command;
		}

		#endregion

		#region Public Typed CRUD Methods

		/// <summary>
		///  Gets a WorkItemLayoutPropertiesRow object from the database.
		/// </summary>
		/// <param name="propID">Key to get from database.</param>
		/// <param name="transactionID">Transaction the object belongs to.</param>
		/// <returns>A WorkItemLayoutPropertiesRow instance, or null if there is no matching record.</returns>
		public virtual WorkItemLayoutPropertiesRow GetByPrimaryKey( int propID, int transactionID )
		{
			IDbCommand cmd = Database.CreateCommand("dbo._WorkItemLayoutProperties_GetByPrimaryKey", true);
			AddParameter(cmd, PropIDColumnName, propID);
			AddParameter(cmd, TransactionIDColumnName, transactionID);
			WorkItemLayoutPropertiesRow[] values = MapRecords(cmd);
			if (values.Length > 0)
			{
				return values[0];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		///  Inserts the WorkItemLayoutPropertiesRow into the database.
		/// </summary>
		/// <param name="value">Object to insert.</param>
		public virtual void Insert( WorkItemLayoutPropertiesRow value )
		{
			IDbCommand cmd = Database.CreateCommand("dbo._WorkItemLayoutProperties_Insert", true);
			AddParameter(cmd, AreaIDColumnName, value.AreaID);
			AddParameter(cmd, NameColumnName, value.Name);
			AddParameter(cmd, ValueColumnName, value.Value);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// The insert procedure returns the new key as a scalar, and it is written back into
			// the passed row.
			value.PropID = System.Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		///  Updates the WorkItemLayoutPropertiesRow in the database.
		/// </summary>
		/// <param name="value">Object to update.</param>
		/// <returns>True if record was updated</returns>
		public virtual bool Update( WorkItemLayoutPropertiesRow value )
		{
			IDbCommand cmd = Database.CreateCommand("dbo._WorkItemLayoutProperties_Update", true);
			AddParameter(cmd, AreaIDColumnName, value.AreaID);
			AddParameter(cmd, NameColumnName, value.Name);
			AddParameter(cmd, ValueColumnName, value.Value);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, PropIDColumnName, value.PropID);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// Reports true when the procedure affected any row, false when no row matched the key
			// pair.
			return (0 != cmd.ExecuteNonQuery());
		}

		/// <summary>
		///  Inserts or Updates the WorkItemLayoutPropertiesRow in the database.
		/// </summary>
		/// <param name="value">Object to save.</param>
		/// <remarks>
		///  Sets the primary key property of the provided instance when inserting into database.
		/// </remarks>
		public virtual void Save( WorkItemLayoutPropertiesRow value )
		{
			IDbCommand cmd = Database.CreateCommand("dbo._WorkItemLayoutProperties_Save", true);
			AddParameter(cmd, AreaIDColumnName, value.AreaID);
			AddParameter(cmd, NameColumnName, value.Name);
			AddParameter(cmd, ValueColumnName, value.Value);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, PropIDColumnName, value.PropID);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// Save also writes the returned key back, so after an insert the row carries its new
			// PropID.
			value.PropID = System.Convert.ToInt32(cmd.ExecuteScalar());
		}

		#endregion

		#region Typed DataTable Methods

		/// <summary>
		///  Saves all changes in the given DataTable object to the database.
		/// </summary>
		/// <remarks>
		///  This method evaluates the RowState property of the DataRow
		///  objects contained in the given DataTable.
		///
		///  Based on the RowState each row is saved to the database.
		///
		///  After all rows have been saved AcceptChanges() is called on them.
		/// </remarks>
		/// <param name="table">DataTable containing records to save.</param>
		public void Update( DataTable table )
		{
			Update( table, true );
		}

		/// <summary>
		///  Saves all changes in the given DataTable object to the database.
		/// </summary>
		/// <remarks>
		///  This method evaluates the RowState property of the DataRow
		///  objects contained in the given DataTable.
		///
		///  Based on the RowState each row is saved to the database.
		///
		///  After all rows have been saved AcceptChanges() is called if
		///  the acceptChanges parameter is true.
		/// </remarks>
		/// <param name="table">DataTable containing records to save.</param>
		/// <param name="acceptChanges">True if AcceptChanges should be called on saved rows at end of method.</param>
		public virtual void Update( DataTable table, bool acceptChanges )
		{
			DataRowCollection rows = table.Rows;

			// Traverse in reverse because AcceptChanges removes deleted rows from the
			// DataTable object's Rows collection
			for (int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];

				switch (row.RowState)
				{
					case DataRowState.Added:
						WorkItemLayoutPropertiesRow addedValue = MapRow(row);
						Insert( addedValue );
						DataColumn addedKeyColumn = table.Columns[PropIDColumnName];
						bool keyWasReadOnly = addedKeyColumn.ReadOnly;
						addedKeyColumn.ReadOnly = false;
						try
						{
							row[addedKeyColumn] = addedValue.PropID;
						}
						finally
						{
							addedKeyColumn.ReadOnly = keyWasReadOnly;
						}
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A deleted DataRow's values cannot be read, so the row is restored first
						// to get its key, then marked deleted again in finally even if the delete
						// call throws.
						row.RejectChanges();
						try
						{
							// The key is PropID together with TransactionID; both must be present
							// on the restored row.
							DeleteByPrimaryKey( (int)row[PropIDColumnName], (int)row[TransactionIDColumnName] );
						}
						finally
						{
							row.Delete();
						}
						// After AcceptChanges a deleted row leaves Rows, which is why the loop
						// runs from the end.
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Modified:
						Update( MapRow(row) );
						if (acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}

		#endregion

		#region Public Delete Methods

		/// <summary>
		///  Deletes the WorkItemLayoutPropertiesRow from the database.
		/// </summary>
		/// <param name="value">Object to delete.</param>
		/// <returns>True if record was deleted.</returns>
		public bool Delete( WorkItemLayoutPropertiesRow value )
		{
			return DeleteByPrimaryKey(value.PropID, value.TransactionID);
		}

		/// <summary>
		///  Deletes the WorkItemLayoutPropertiesRow from the database by primary key.
		/// </summary>
		/// <param name="propID">Primary key to delete.</param>
		/// <param name="transactionID">Primary key to delete.</param>
		/// <returns>True if record was deleted.</returns>
		public virtual bool DeleteByPrimaryKey( int propID, int transactionID )
		{
			IDbCommand cmd = Database.CreateCommand("dbo._WorkItemLayoutProperties_DeleteByPrimaryKey", true);
			AddParameter(cmd, PropIDColumnName, propID);
			AddParameter(cmd, TransactionIDColumnName, transactionID);
			return (0 < cmd.ExecuteNonQuery());
		}

		/// <summary>
		///  Deletes records from database using the given whereSql filter.
		/// </summary>
		/// <param name="whereSql">SQL WHERE clause.</param>
		/// <returns>Number of records deleted.</returns>
		public int Delete( string whereSql )
		{
			IDbCommand cmd = CreateDeleteCommand( whereSql );
			return cmd.ExecuteNonQuery();
		}

		/// <summary>
		///  Creates a command to delete records from database using the given whereSql filter.
		/// </summary>
		/// <param name="whereSql">SQL WHERE clause.</param>
		/// <returns>A SqlCommand object.</returns>
		protected virtual IDbCommand CreateDeleteCommand( string whereSql )
		{
			IDbCommand command = Database.CreateCommand( "dbo._WorkItemLayoutProperties_DeleteAdHoc", true );

			Database.AddParameter(command, "where", System.Data.DbType.AnsiString, whereSql);

			return command;
		}

		/// <summary>
		///  Deletes all records from the WorkItemLayoutPropertiesRow table.
		/// </summary>
		/// <returns>Number of records deleted.</returns>
		public int DeleteAll()
		{
			IDbCommand cmd = Database.CreateCommand("dbo._WorkItemLayoutProperties_DeleteAll", true);
			return cmd.ExecuteNonQuery();
		}

		#endregion

		#region Protected Mapping / Utility Methods

		/// <summary>
		///  Maps all of the records contained in the given command to an array
		///  of WorkItemLayoutPropertiesRow objects.
		/// </summary>
		/// <param name="command">A SqlCommand object.</param>
		/// <returns>An array of WorkItemLayoutPropertiesRow objects.</returns>
		protected WorkItemLayoutPropertiesRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = Database.ExecuteReader(command))
			{
				return MapRecords( reader );
			}
		}

		/// <summary>
		///  Maps all of the records in the given SqlDataReader to an array
		///  of WorkItemLayoutPropertiesRow objects.
		/// </summary>
		/// <param name="reader">A SqlDataReader object.</param>
		/// <returns>An array of WorkItemLayoutPropertiesRow objects.</returns>
		protected WorkItemLayoutPropertiesRow[] MapRecords(IDataReader reader)
		{
			// Starting at -1 means no count is wanted, but with length int.MaxValue every row is
			// read anyway.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		///  Maps all of the records in the given SqlDataReader to an array
		///  of WorkItemLayoutPropertiesRow objects.
		/// </summary>
		/// <param name="reader">A SqlDataReader object.</param>
		/// <param name="startIndex">First record to return</param>
		/// <param name="length">Number of records to return.</param>
		/// <param name="totalRecordCount">Total number of records in dataset.</param>
		/// <returns>An array of WorkItemLayoutPropertiesRow objects.</returns>
		protected virtual WorkItemLayoutPropertiesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Both bounds are checked before any row is read, so a bad page request fails without
			// touching the reader.
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int PropIDColumn = reader.GetOrdinal(PropIDColumnName);
			int AreaIDColumn = reader.GetOrdinal(AreaIDColumnName);
			int NameColumn = reader.GetOrdinal(NameColumnName);
			int ValueColumn = reader.GetOrdinal(ValueColumnName);
			int FDeletedColumn = reader.GetOrdinal(FDeletedColumnName);
			int PhysicalCachestampColumn = reader.GetOrdinal(PhysicalCachestampColumnName);
			int TransactionIDColumn = reader.GetOrdinal(TransactionIDColumnName);
			ArrayList results = new ArrayList();
			// pageIndex counts rows relative to the page start, so only rows 1..length of the page
			// are kept. Example: startIndex 20 and length 10 keep reader rows 21 to 30.
			int pageIndex = -startIndex;
			while (reader.Read())
			{
				pageIndex++;
				if (pageIndex > 0 && pageIndex <= length)
				{
					WorkItemLayoutPropertiesRow record = new WorkItemLayoutPropertiesRow();
					results.Add(record);

					record.PropID = System.Convert.ToInt32(reader.GetValue(PropIDColumn));
					record.AreaID = System.Convert.ToInt32(reader.GetValue(AreaIDColumn));
					record.Name = System.Convert.ToString(reader.GetValue(NameColumn));
					record.Value = System.Convert.ToString(reader.GetValue(ValueColumn));
					record.FDeleted = System.Convert.ToBoolean(reader.GetValue(FDeletedColumn));
					record.PhysicalCachestamp = (byte[])reader.GetValue(PhysicalCachestampColumn);
					record.TransactionID = System.Convert.ToInt32(reader.GetValue(TransactionIDColumn));
					// With totalRecordCount left at -1 the loop stops after the page is full; when
					// the caller passes 0 it keeps reading to the end so the full count can be
					// returned.
					if (pageIndex == length && totalRecordCount != 0) break;
				}
			}
			// pageIndex starts at -startIndex, so after reading every row pageIndex + startIndex
			// is the number of rows read. Example: startIndex 20 and 45 rows gives pageIndex 25,
			// so the count is 45. Any other input value reports -1.
			totalRecordCount = (totalRecordCount == 0) ? pageIndex + startIndex : -1;
			return (WorkItemLayoutPropertiesRow[])results.ToArray(typeof(WorkItemLayoutPropertiesRow));
		}

		/// <summary>
		///  Fills a DataTable with all of the records returned by the given command.
		/// </summary>
		/// <param name="command">A SqlCommand object.</param>
		/// <returns>A DataTable filled with the request SQL records.</returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = Database.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		///  Fills a new DataTable with all of the records contained in the given
		///  SQLDataReader.
		/// </summary>
		/// <param name="reader">A SQLDataReader object.</param>
		/// <returns>A DataTable object filled with the given records.</returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Starting at 0 asks for the full count, so this overload reads every row.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		///  Fills a new DataTable with the requested page of records contained in the given
		///  SQLDataReader.
		/// </summary>
		/// <param name="reader">A SQLDataReader object.</param>
		/// <returns>A DataTable object filled with the given records.</returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int pageIndex = -startIndex;
			DataTable results = CreateDataTable();
			results.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				pageIndex++;
				if (pageIndex > 0 && pageIndex <= length)
				{
					reader.GetValues(values);
					// Values are loaded by position, so the reader's column order must match the
					// columns made in CreateDataTable.
					results.LoadDataRow(values, true);
					if (pageIndex == length && totalRecordCount != 0) break;
				}
			}
			results.EndLoadData();
			// The count rule matches the array mapper: only an input of 0 yields a real total.
			totalRecordCount = (totalRecordCount == 0) ? pageIndex + startIndex : -1;
			return results;
		}

		/// <summary>
		///  Maps a DataRow to a strong-typed WorkItemLayoutPropertiesRow object.
		/// </summary>
		/// <param name="row">DataRow to map.</param>
		/// <returns>A WorkItemLayoutPropertiesRow object.</returns>
		protected virtual WorkItemLayoutPropertiesRow MapRow(DataRow row)
		{
			WorkItemLayoutPropertiesRow mappedObject = new WorkItemLayoutPropertiesRow();
			DataTable dataTable = row.Table;

			DataColumn PropIDColumn = dataTable.Columns[PropIDColumnName];
			// Null columns are skipped, so those properties keep their defaults instead of causing
			// a cast failure.
			if (false == row.IsNull(PropIDColumn))
				mappedObject.PropID = (int)row[PropIDColumn];

			DataColumn AreaIDColumn = dataTable.Columns[AreaIDColumnName];
			if (false == row.IsNull(AreaIDColumn))
				mappedObject.AreaID = (int)row[AreaIDColumn];

			DataColumn NameColumn = dataTable.Columns[NameColumnName];
			if (false == row.IsNull(NameColumn))
				mappedObject.Name = (string)row[NameColumn];

			DataColumn ValueColumn = dataTable.Columns[ValueColumnName];
			if (false == row.IsNull(ValueColumn))
				mappedObject.Value = (string)row[ValueColumn];

			// The table column is named "FDeleted" while the database column is "fDeleted"; the
			// lowercase name is kept only as the caption.
			DataColumn FDeletedColumn = dataTable.Columns["FDeleted"];
			if (false == row.IsNull(FDeletedColumn))
				mappedObject.FDeleted = (bool)row[FDeletedColumn];

			DataColumn PhysicalCachestampColumn = dataTable.Columns[PhysicalCachestampColumnName];
			if (false == row.IsNull(PhysicalCachestampColumn))
				mappedObject.PhysicalCachestamp = (byte[])row[PhysicalCachestampColumn];

			DataColumn TransactionIDColumn = dataTable.Columns[TransactionIDColumnName];
			if (false == row.IsNull(TransactionIDColumn))
				mappedObject.TransactionID = (int)row[TransactionIDColumn];

			return mappedObject;
		}

		#endregion
		#region Protected Factory Methods

		/// <summary>
		///  Creates a new DataTable for use with the MapRecords methods.
		/// </summary>
		/// <returns>A new DataTable.</returns>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			dataTable.TableName = "WorkItemLayoutProperties";

			// PropID is read-only, unique and auto-incremented, so new rows get temporary local
			// keys until Insert replaces them with real ones.
			DataColumn PropIDColumn = dataTable.Columns.Add(PropIDColumnName, typeof(int));
			PropIDColumn.AllowDBNull = false;
			PropIDColumn.ReadOnly = true;
			PropIDColumn.Unique = true;
			PropIDColumn.AutoIncrement = true;
			PropIDColumn.AutoIncrementSeed = -1;
			PropIDColumn.AutoIncrementStep = -1;

			DataColumn AreaIDColumn = dataTable.Columns.Add(AreaIDColumnName, typeof(int));
			AreaIDColumn.AllowDBNull = false;

			DataColumn NameColumn = dataTable.Columns.Add(NameColumnName, typeof(string));
			NameColumn.MaxLength = 120;
			NameColumn.AllowDBNull = false;

			DataColumn ValueColumn = dataTable.Columns.Add(ValueColumnName, typeof(string));
			// The maximum string length for this column is set to 1073741823 characters.
			ValueColumn.MaxLength = 1073741823;
			ValueColumn.AllowDBNull = false;

			DataColumn FDeletedColumn = dataTable.Columns.Add("FDeleted", typeof(bool));
			FDeletedColumn.Caption = FDeletedColumnName;
			FDeletedColumn.AllowDBNull = false;

			DataColumn PhysicalCachestampColumn = dataTable.Columns.Add(PhysicalCachestampColumnName, typeof(Byte[]));
			PhysicalCachestampColumn.AllowDBNull = false;
			// The cachestamp is read-only in the table and is never sent by Insert, Update or
			// Save.
			PhysicalCachestampColumn.ReadOnly = true;

			DataColumn TransactionIDColumn = dataTable.Columns.Add(TransactionIDColumnName, typeof(int));
			TransactionIDColumn.AllowDBNull = false;

			return dataTable;
		}

		#endregion
		#region Protected SqlCommand Methods

		/// <summary>
		///  Helper method for adding parameters to a SqlCommand object.
		/// </summary>
		/// <param name="cmd">SqlCommand object</param>
		/// <param name="paramName">Parameter name</param>
		/// <param name="value">Value to assign to parameter</param>
		/// <returns>The SqlParameter object created.</returns>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			// Each known column gets a fixed DbType; any other name throws, so a new column must
			// be added here before it is passed.
			switch (paramName)
			{
				case PropIDColumnName:
					param = Database.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
					break;
				case AreaIDColumnName:
					param = Database.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
					break;
				case NameColumnName:
					param = Database.AddParameter(cmd, paramName, System.Data.DbType.String, value);
					break;
				case ValueColumnName:
					param = Database.AddParameter(cmd, paramName, System.Data.DbType.String, value);
					break;
				// The "FDeleted" key with its uppercase F must match the literal used by the
				// callers, not FDeletedColumnName.
				case "FDeleted":
					param = Database.AddParameter(cmd, paramName, System.Data.DbType.Boolean, value);
					break;
				case PhysicalCachestampColumnName:
					param = Database.AddParameter(cmd, paramName, System.Data.DbType.Binary, value);
					break;
				case TransactionIDColumnName:
					param = Database.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
					break;
				default:
					throw new System.ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}

		#endregion
	}
}
