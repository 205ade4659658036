using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// The base collection class for PlatformsFlavorsRow data type.
	/// </summary>
	public abstract class PlatformsFlavorsCollection_Base
	{
		/// <summary>
		/// Name representation for the PlatformFlavorID column.
		/// </summary>
		public const string PlatformFlavorIDColumnName = "PlatformFlavorID";

		/// <summary>
		/// Name representation for the PlatformName column.
		/// </summary>
		public const string PlatformNameColumnName = "PlatformName";

		/// <summary>
		/// Name representation for the FlavorName column.
		/// </summary>
		public const string FlavorNameColumnName = "FlavorName";

		private TfsBuild _db;

		/// <summary>
		/// Copnstructs a new instance of corresponding collection with given database.
		/// </summary>
		/// <param name="db">The database to use.</param>
		public PlatformsFlavorsCollection_Base( TfsBuild db )
		{
			this._db = db;
		}

		/// <summary>
		/// Gets the database associated with this collection.
		/// </summary>
		protected TfsBuild Database
		{
			get
			{
				return _db;
			}
		}

		#region --- GetAll methods ---

		/// <summary>
		/// Reads all rows from the Platforms_Flavors table into
		/// PlatformsFlavorsRow array.
		/// </summary>
		/// <returns>An array of PlatformsFlavorsRow objects.</returns>
		public virtual PlatformsFlavorsRow[] GetAll()
		{
			// The command is built and executed in one step; the reader is closed inside
			// MapRecords before the array is returned.
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// Reads all rows from the Platforms_Flavors table into a DataTable.
		/// </summary>
		/// <remarks>Note: You must call Dispose method in DataTable when finished using table.</remarks>
		public virtual System.Data.DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// Creates a command for selecting all rows from the Platforms_Flavors table.
		/// </summary>
		protected virtual System.Data.IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}
		#endregion

		#region --- Get methods ---

		/// <summary>
		/// Reads <i>n</i> number of rows in the Platforms_Flavors table as a PlatformsFlavorsRow object.
		/// </summary>
		/// <param name="whereSql">The WHERE clause for the command without the WHERE keyword.</param>
		/// <returns>The read PlatformsFlavorsRow object or null, if reader could not find any row.</returns>
		public PlatformsFlavorsRow GetRow( string whereSql )
		{
			int total = -1;
			// The total is -1, so counting is skipped and the reader stops after the first row.
			PlatformsFlavorsRow[] rows = GetAsArray(whereSql, null, 0, 1, ref total);
			
			if (rows.Length > 0) 
				return rows[0];

			return null;
		}

		/// <summary>
		/// Reads rows from the Platforms_Flavors table as an array of PlatformsFlavorsRow objects.
		/// </summary>
		/// <param name="whereSql">The WHERE clause for the command without the WHERE keyword.</param>
		/// <param name="orderBySql">The ORDER BY clause for the command without the ORDER BY keyword.</param>
		/// <returns>An array of read PlatformsFlavorsRow objects.</returns>
		public PlatformsFlavorsRow[] GetAsArray( string whereSql, string orderBySql )
		{
			int total = -1;
			// int.MaxValue as length keeps every row from startIndex on, and the total of -1 skips
			// counting, so the out value is not used.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref total);
		}

		/// <summary>
		/// Reads rows from the Platforms_Flavors table as an array of PlatformsFlavorsRow objects.
		/// </summary>
		/// <param name="whereSql">The WHERE clause for the command without the WHERE keyword.</param>
		/// <param name="orderBySql">The ORDER BY clause for the command without the ORDER BY keyword.</param>
		/// <param name="startIndex">The startIndex parameter allows you to make repeated calls for a single query and return all the data in pieces. For the first query, pass 0 to read all the rows from the beginning. From the second query, pass the previous startIndex plus your maxItems. This will return the second 'page' of data. You can repeat this with progressive startIndex numbers to 'page' through the entire result sets.</param>
		/// <param name="length">The length parameter specifies how many rows of data you would like returned.</param>
		/// <param name="totalRecordCount">The totalRecordCount is an output parameter that on the first query will count and return the total number of records that would have been returned from the query. On subsequent 'paging' queries, the count will not be performed and you should pass the number that was originally returned. This number tells you the possible range of startIndex when you are paging through the data.</param>
		/// <remarks>To get the total record count, you must pass a 'ref' integer totalRecordCount with value 0.</remarks>
		/// <returns>An array of read PlatformsFlavorsRow objects.</returns>
		public virtual PlatformsFlavorsRow[] GetAsArray( string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount )
		{
			// The using block closes the reader even if mapping throws, since the reader is
			// created here and nothing else holds it.
			using (IDataReader rdr = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(rdr, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Reads rows from the Platforms_Flavors table as a DataTable.
		/// </summary>
		/// <param name="whereSql">The WHERE clause for the command without the WHERE keyword.</param>
		/// <param name="orderBySql">The ORDER BY clause for the command without the ORDER BY keyword.</param>
		/// <remarks>Note: You must call Dispose method in DataTable when finished using table.</remarks>
		public System.Data.DataTable GetAsDataTable( string whereSql, string orderBySql )
		{
			int total = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref total);
		}

		/// <summary>
		/// Reads rows from the Platforms_Flavors table as a DataTable.
		/// </summary>
		/// <param name="whereSql">The WHERE clause for the command without the WHERE keyword.</param>
		/// <param name="orderBySql">The ORDER BY clause for the command without the ORDER BY keyword.</param>
		/// <param name="startIndex">The startIndex parameter allows you to make repeated calls for a single query and return all the data in pieces. For the first query, pass 0 to read all the rows from the beginning. From the second query, pass the previous startIndex plus your maxItems. This will return the second 'page' of data. You can repeat this with progressive startIndex numbers to 'page' through the entire result sets.</param>
		/// <param name="length">The length parameter specifies how many rows of data you would like returned.</param>
		/// <param name="totalRecordCount">The totalRecordCount is an output parameter that on the first query will count and return the total number of records that would have been returned from the query. On subsequent 'paging' queries, the count will not be performed and you should pass the number that was originally returned. This number tells you the possible range of startIndex when you are paging through the data.</param>
		/// <remarks>To get the total record count, you must pass a 'ref' integer totalRecordCount with value 0.
		/// Note: You must call Dispose method in DataTable when finished using table.</remarks>
		public virtual System.Data.DataTable GetAsDataTable( string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount )
		{
			using (IDataReader rdr = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(rdr, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Creates a command object for selecting rows from the Platforms_Flavors table.
		/// </summary>
		/// <param name="whereSql">The WHERE clause for the command without the WHERE keyword.</param>
		/// <param name="orderBySql">The ORDER BY clause for the command without the ORDER BY keyword.</param>
		protected virtual System.Data.IDbCommand CreateGetCommand( string whereSql, string orderBySql )
		{
			// whereSql and orderBySql are appended as raw text, so callers must build them from
			// fixed SQL or parameter names, never from raw user input.
			string sql = "SELECT * FROM [dbo].[Platforms_Flavors]";

			if (null != whereSql && whereSql.Length > 0)
				sql += " WHERE " + whereSql;

			if (null != orderBySql && orderBySql.Length > 0)
				sql += " ORDER BY " + orderBySql;

			return _db.CreateCommand(sql);
		}
		#endregion

		#region --- Specific getters ---

		#region --- GetByPrimaryKey ---

		/// <summary>
		/// Gets a PlatformsFlavorsRow object from the Platforms_Flavors table by a primary key.
		/// </summary>
		public virtual PlatformsFlavorsRow GetByPrimaryKey( int PlatformFlavorID )
		{
			// The value goes in as a named parameter, so the key never becomes part of the SQL
			// text.
			string whereSql = "[PlatformFlavorID]=" + _db.CreateSqlParameterName(PlatformFlavorIDColumnName);

			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, PlatformFlavorIDColumnName, PlatformFlavorID);

			PlatformsFlavorsRow[] rows = MapRecords(cmd);
			// Only the first row is returned; because PlatformFlavorID is the key, at most one row
			// matches.
			if (0 < rows.Length)
				return rows[0];

			return null;
		}
		#endregion

		#region --- GetByPlatformFlavorID ---

		/// <summary>
		/// Gets a PlatformsFlavorsRow array by PlatformFlavorID.
		/// </summary>
		public virtual PlatformsFlavorsRow[] GetByPlatformFlavorID( int PlatformFlavorID )
		{
			return MapRecords(CreateGetByPlatformFlavorIDCommand(PlatformFlavorID));
		}
		
		/// <summary>
		/// Gets a PlatformFlavorsRow array by PlatformFlavorID as DataTable.
		/// </summary>
		/// <remarks>Note: You must call Dispose method in DataTable when finished using table.</remarks>
		public virtual System.Data.DataTable GetByPlatformFlavorIDAsDataTable( int PlatformFlavorID )
		{
			return MapRecordsToDataTable(CreateGetByPlatformFlavorIDCommand(PlatformFlavorID));
		}

		/// <summary>
		/// Creates a command for selecting a PlatformFlavorsRow array by PlatformFlavorID from the Platforms_Flavors table.
		/// </summary>
		protected virtual System.Data.IDbCommand CreateGetByPlatformFlavorIDCommand( int PlatformFlavorID )
		{
			// Builds the same filter as GetByPrimaryKey but returns every matching row as an
			// array.
			string whereSql = "";
			whereSql += "[PlatformFlavorID]=" + _db.CreateSqlParameterName(PlatformFlavorIDColumnName);

			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, PlatformFlavorIDColumnName, PlatformFlavorID);

			return cmd;
		}

		#endregion
		#endregion

		#region --- Insert methods ---

		/// <summary>
		/// Executes INSERT command to the Platforms_Flavors table.
		/// </summary>
		/// <remarks>The primary key property in the PlatformsFlavorsRow object will be updated.</remarks>
		/// <param name="value">The PlatformsFlavorsRow object to be inserted.</param>
		public virtual void Insert( PlatformsFlavorsRow value )
		{
			string sql = "INSERT INTO [dbo].[Platforms_Flavors] ([PlatformName], [FlavorName] ) VALUES ("
			 + _db.CreateSqlParameterName(PlatformNameColumnName)
			 + ", " + _db.CreateSqlParameterName(FlavorNameColumnName)
			 + ");SELECT @@IDENTITY";


			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, PlatformNameColumnName, value.PlatformName);
			AddParameter(cmd, FlavorNameColumnName, value.FlavorName);

			// The new identity is written into the passed object, so the caller sees the key after
			// the call.
			value.PlatformFlavorID = Convert.ToInt32(cmd.ExecuteScalar());
		}
		#endregion

		#region --- Update methods ---

		/// <summary>
		/// Updates PlatformsFlavorsRow in Platforms_Flavors table.
		/// </summary>
		/// <param name="value">The PlatformsFlavorsRow object to be updated.</param>
		/// <returns>True, if row was updated.</returns>
		public virtual bool Update( PlatformsFlavorsRow value )
		{
			string sql = "UPDATE [dbo].[Platforms_Flavors] SET [PlatformName]="
			 + _db.CreateSqlParameterName(PlatformNameColumnName)
			 + ", [FlavorName]="
			 + _db.CreateSqlParameterName(FlavorNameColumnName)
			 + " WHERE [PlatformFlavorID]="
			 + _db.CreateSqlParameterName(PlatformFlavorIDColumnName)
			;

			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, PlatformNameColumnName, value.PlatformName);
			AddParameter(cmd, FlavorNameColumnName, value.FlavorName);
									
			AddParameter(cmd, PlatformFlavorIDColumnName, value.PlatformFlavorID);

			// True when at least one row matched the key; a key with no row gives false and no
			// exception.
			return (0 != cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// Updates changes in the DataTable to the database.
		/// </summary>
		public void Update( System.Data.DataTable table )
		{
			Update(table, true);
		}
		
		/// <summary>
		/// Updates changes in the DataTable to the database.
		/// </summary>
		/// <param name="acceptChanges">Determines whether the AcceptChanges method is called after the update</param>
		public virtual void Update( System.Data.DataTable table, bool acceptChanges )
		{
			System.Data.DataRowCollection rows = table.Rows;
			// Rows are walked from the end. AcceptChanges on a deleted row takes it out of the
			// collection, and walking backward keeps the lower indexes still to be visited where
			// they are.
			for (int i = rows.Count - 1; i >= 0; i--)
			{
				System.Data.DataRow row = rows[i];
				switch (row.RowState)
				{
					case System.Data.DataRowState.Added:
						// Insert writes the new identity into the mapped object, not into the
						// DataRow, so the row keeps whatever key value it had before.
						Insert(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					case System.Data.DataRowState.Deleted:
						// The values of a deleted row cannot be read until its deletion is undone,
						// so RejectChanges restores the row before its key is read.
						row.RejectChanges();
						try {
							// The cast to int needs a non-null integer in the key column; an Added
							// row with no key would fail here.
							DeleteByPrimaryKey((int)row[PlatformFlavorIDColumnName]);
						} finally {
							// The row is marked deleted again even when the database delete
							// throws, so the table still shows the pending delete.
							row.Delete();
						}
						if (acceptChanges) row.AcceptChanges();
						break;
					case System.Data.DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					default:
						break;
				}
			}
		}
		#endregion

		#region --- Delete methods ---

		/// <summary>
		/// Deletes given PlatformsFlavorsRow type parameter.
		/// </summary>
		public bool Delete( PlatformsFlavorsRow value )
		{
			return DeleteByPrimaryKey(value.PlatformFlavorID);
		}

		/// <summary>
		/// Deletes by the primary key parameter.
		/// </summary>
		public virtual bool DeleteByPrimaryKey( int PlatformFlavorID )
		{
			string whereSql = "[PlatformFlavorID]=" + _db.CreateSqlParameterName(PlatformFlavorIDColumnName);

			IDbCommand cmd = CreateDeleteCommand(whereSql);

			AddParameter(cmd, PlatformFlavorIDColumnName, PlatformFlavorID);

			return (0 < cmd.ExecuteNonQuery());
		}
		
		/// <summary>
		/// Deletes rows by PlatformFlavorID.
		/// </summary>
		public int DeleteByPlatformFlavorID( int PlatformFlavorID )
		{
			return CreateDeleteByPlatformFlavorIDCommand(PlatformFlavorID).ExecuteNonQuery();
		}

		/// <summary>
		/// Creates delete command for deleting rows by PlatformFlavorID.
		/// </summary>
		protected virtual System.Data.IDbCommand CreateDeleteByPlatformFlavorIDCommand( int PlatformFlavorID )
		{
			string whereSql = "";
			whereSql += "[PlatformFlavorID]=" + _db.CreateSqlParameterName(PlatformFlavorIDColumnName);

			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, PlatformFlavorIDColumnName, PlatformFlavorID);

			return cmd;
		}

		/// <summary>
		/// Deletes rows from the Platforms_Flavors table with where clause.
		/// </summary>
		/// <returns>Number of affected rows.</returns>
		public int Delete( string whereSql )
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		
		/// <summary>
		/// Creates a command for deleting rows.
		/// </summary>
		protected virtual System.Data.IDbCommand CreateDeleteCommand( string whereSql )
		{
			string sql = "DELETE FROM [dbo].[Platforms_Flavors]";
	
			// A null or empty whereSql gives a DELETE with no WHERE, which removes every row;
			// Delete(string) with "" therefore acts like DeleteAll.
			if (null != whereSql && whereSql.Length > 0) 
				sql += " WHERE " + whereSql;
		
			return _db.CreateCommand(sql);
		}
		
		/// <summary>
		/// Deletes all rows in the Platforms_Flavors table.
		/// </summary>
		/// <returns>Number of deleted rows.</returns>
		public int DeleteAll()
		{
			// An empty filter leaves out the WHERE clause, so every row in the table is removed.
			return Delete("");
		}
		#endregion
		
		#region --- MapRecords methods ---

		/// <summary>
		/// Maps records by the IDataReader to an array of PlatformsFlavorsRow objects.
		/// </summary>
		protected PlatformsFlavorsRow[] MapRecords( System.Data.IDbCommand command )
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Maps records by the IDataReader to an array of PlatformsFlavorsRow objects.
		/// </summary>
		protected PlatformsFlavorsRow[] MapRecords( IDataReader reader )
		{
			// A total of -1 skips counting; with length int.MaxValue the early break never
			// triggers, so all rows are read anyway.
			int total = -1;
			return MapRecords(reader, 0, int.MaxValue, ref total);
		}

		/// <summary>
		/// Maps records by the IDataReader to an array of PlatformsFlavorsRow objects.
		/// </summary>
		/// <param name="reader">The data reader object.</param>
		/// <param name="startIndex">The startIndex parameter allows you to make repeated calls for a single query and return all the data in pieces. For the first query, pass 0 to read all the rows from the beginning. From the second query, pass the previous startIndex plus your maxItems. This will return the second 'page' of data. You can repeat this with progressive startIndex numbers to 'page' through the entire result sets.</param>
		/// <param name="length">The length parameter specifies how many rows of data you would like returned.</param>
		/// <param name="totalRecordCount">The totalRecordCount is an output parameter that on the first query will count and return the total number of records that would have been returned from the query. On subsequent 'paging' queries, the count will not be performed and you should pass the number that was originally returned. This number tells you the possible range of startIndex when you are paging through the data.</param>
		/// <remarks>To get the total record count, you must pass a 'ref' integer totalRecordCount with value 0.</remarks>
		protected virtual PlatformsFlavorsRow[] MapRecords( IDataReader reader, int startIndex, int length, ref int totalRecordCount )
		{
			// Both bounds are checked before any row is read, so a bad argument never moves the
			// reader forward.
			if (startIndex < 0) 
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			
			if (length < 0) 
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// Looking up ordinals once, by name, keeps the mapping correct whatever column order
			// SELECT * returns.
			int PlatformFlavorIDColumnIndex = reader.GetOrdinal(PlatformFlavorIDColumnName);
			int PlatformNameColumnIndex = reader.GetOrdinal(PlatformNameColumnName);
			int FlavorNameColumnIndex = reader.GetOrdinal(FlavorNameColumnName);

			ArrayList rows = new ArrayList();

			// j counts rows read minus startIndex, so a row is kept only when j runs from 1 to
			// length. Example: startIndex 20, length 10 keeps reader rows 21 through 30 (j 1 to
			// 10).
			int j = -startIndex;
			while (reader.Read())
			{
				j++;
				
				if (j > 0 && j <= length)
				{
					PlatformsFlavorsRow rowValue = new PlatformsFlavorsRow();
					rows.Add(rowValue);
					
					// A NULL column leaves the field at its default: 0 for the key, null for the
					// strings.
					if (!reader.IsDBNull(PlatformFlavorIDColumnIndex))
						rowValue.PlatformFlavorID = Convert.ToInt32(reader.GetValue(PlatformFlavorIDColumnIndex));
					
					if (!reader.IsDBNull(PlatformNameColumnIndex))
						rowValue.PlatformName = Convert.ToString(reader.GetValue(PlatformNameColumnIndex));
					
					if (!reader.IsDBNull(FlavorNameColumnIndex))
						rowValue.FlavorName = Convert.ToString(reader.GetValue(FlavorNameColumnIndex));
					
					// Reading stops early only when no total is wanted; with totalRecordCount 0
					// the loop runs to the end of the reader so that j covers every row.
					if (j == length && 0 != totalRecordCount) 
						break;
				}
			}

			// When the caller passed 0, j + startIndex is the number of rows the query returned.
			// Example: 57 rows with startIndex 20 leave j at 37, giving 57. Any other input value
			// comes back as -1.
			totalRecordCount = (0 == totalRecordCount) ? j + startIndex : -1;
			return (PlatformsFlavorsRow[])rows.ToArray(typeof(PlatformsFlavorsRow));
		}
		
		/// <summary>
		/// Maps records by the IDataReader to a DataTable.
		/// </summary>
		protected System.Data.DataTable MapRecordsToDataTable( System.Data.IDbCommand command )
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}
		
		/// <summary>
		/// Maps records by the IDataReader to a DataTable.
		/// </summary>
		protected System.Data.DataTable MapRecordsToDataTable( IDataReader reader )
		{
			// A total of 0 asks for a count here, so the whole reader is always read; the count is
			// then discarded.
			int total = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref total);
		}

		/// <summary>
		/// Maps records by the IDataReader to a DataTable.
		/// </summary>
		/// <param name="reader">The data reader object.</param>
		/// <param name="startIndex">The startIndex parameter allows you to make repeated calls for a single query and return all the data in pieces. For the first query, pass 0 to read all the rows from the beginning. From the second query, pass the previous startIndex plus your maxItems. This will return the second 'page' of data. You can repeat this with progressive startIndex numbers to 'page' through the entire result sets.</param>
		/// <param name="length">The length parameter specifies how many rows of data you would like returned.</param>
		/// <param name="totalRecordCount">The totalRecordCount is an output parameter that on the first query will count and return the total number of records that would have been returned from the query. On subsequent 'paging' queries, the count will not be performed and you should pass the number that was originally returned. This number tells you the possible range of startIndex when you are paging through the data.</param>
		/// <remarks>To get the total record count, you must pass a 'ref' integer totalRecordCount with value 0.</remarks>
		protected virtual System.Data.DataTable MapRecordsToDataTable( IDataReader reader, int startIndex, int length, ref int totalRecordCount )
		{
			if (startIndex < 0) 
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			
			if (length < 0) 
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
				
			// The values buffer is sized from the reader, so LoadDataRow assigns values by
			// position and relies on the query's column order matching the columns made in
			// CreateDataTable.
			int fieldCount = reader.FieldCount;

			int j = -startIndex;

			System.Data.DataTable tbl = CreateDataTable();
			// BeginLoadData turns off notifications, index upkeep and constraint checks while rows
			// load; EndLoadData checks the constraints again and throws if loaded rows break them.
			tbl.BeginLoadData();

			object[] values = new object[fieldCount];
			
			while (reader.Read())
			{
				j++;
				
				if (j > 0 && j <= length)
				{
					reader.GetValues(values);
					// Passing true makes each loaded row Unchanged, so a later Update(table) does
					// not send it back as an insert.
					tbl.LoadDataRow(values, true);
					if (j == length && 0 != totalRecordCount) 
						break;
				}
			}
			
			tbl.EndLoadData();
			totalRecordCount = (0 == totalRecordCount) ? j + startIndex : -1;

			return tbl;
		}
		#endregion
		
		/// <summary>
		/// Maps a new record in the table.
		/// </summary>
		protected virtual PlatformsFlavorsRow MapRow( System.Data.DataRow row )
		{
			PlatformsFlavorsRow mappedObject = new PlatformsFlavorsRow();
			System.Data.DataTable dataTable = row.Table;

			System.Data.DataColumn dataColumn;

			dataColumn = dataTable.Columns[PlatformFlavorIDColumnName];
			// Casts assume the column holds int and string values, as CreateDataTable sets up; a
			// table with other column types throws InvalidCastException.
			if (!row.IsNull(dataColumn))
				mappedObject.PlatformFlavorID = (int)row[dataColumn];

			dataColumn = dataTable.Columns[PlatformNameColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.PlatformName = (string)row[dataColumn];

			dataColumn = dataTable.Columns[FlavorNameColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.FlavorName = (string)row[dataColumn];

			return mappedObject;
		}
		
		/// <summary>
		/// Creates a new DataTable for the Platforms_Flavors table.
		/// </summary>
		protected virtual System.Data.DataTable CreateDataTable()
		{
			System.Data.DataTable dataTable = new System.Data.DataTable();

			dataTable.TableName = "Platforms_Flavors";

			System.Data.DataColumn dataColumn;
			
			// The key column is read-only and auto-incrementing to match the identity column in
			// the database; values loaded by LoadDataRow still fill it.
			dataColumn = dataTable.Columns.Add(PlatformFlavorIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			dataColumn.Unique = true;
			dataColumn.AutoIncrement = true;

			dataColumn = dataTable.Columns.Add(PlatformNameColumnName, typeof(string));
			dataColumn.AllowDBNull = false;
			
			dataColumn = dataTable.Columns.Add(FlavorNameColumnName, typeof(string));
			dataColumn.AllowDBNull = false;
			
			return dataTable;
		}

		/// <summary>
		/// Adds a new parameter to a command.
		/// </summary>
		/// <param name="cmd">The command to which to add the parameter.</param>
		/// <param name="paramName">The name of the parameter to add.</param>
		/// <param name="value">The value for the new parameter.</param>
		/// <returns>An IDataParameter representing the new command parameter.</returns>
		protected virtual System.Data.IDbDataParameter AddParameter( System.Data.IDbCommand cmd, string paramName, object value )
		{
			System.Data.IDbDataParameter parameter;

			// Only the three column names are known here; each is mapped to its DbType, and any
			// other name throws, so every new column needs a case added.
			switch (paramName)
			{
				case PlatformFlavorIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
					break;

				case PlatformNameColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.String, value);
					break;

				case FlavorNameColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.String, value);
					break;

				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			
			return parameter;
		}

	} // END CLASS DEFINITION PlatformsFlavorsCollection_Base
}
