namespace PelteMex.Data.WorkItemDB
{
	using System;
	using System.Collections;
	using System.Data;

	/// <summary>
	/// The base class for <see cref="FieldUsagesCollection"/> that
	/// carries out the database actions.
	/// </summary>
	public abstract class FieldUsagesCollection_Base
	{
		public const string FldUsageIDColumnName = "FldUsageID";
		public const string ObjectIDColumnName = "ObjectID";
		public const string FldIDColumnName = "FldID";
		public const string DirectObjectIDColumnName = "DirectObjectID";
		public const string FOftenQueriedColumnName = "fOftenQueried";
		public const string FOldOftenQueriedColumnName = "fOldOftenQueried";
		public const string FCoreColumnName = "fCore";
		public const string FDeletedColumnName = "fDeleted";
		public const string FOldDeletedColumnName = "fOldDeleted";
		public const string PhysicalCachestampColumnName = "PhysicalCachestamp";
		public const string CachestampColumnName = "Cachestamp";
		private TfsWorkItemTracking _db;

		/// <summary>
		/// Initializes a new instance of the <see cref="FieldUsagesCollection_Base"/> class.
		/// </summary>
		public FieldUsagesCollection_Base(TfsWorkItemTracking db)
		{
			_db = db;
		}

		/// <summary>
		/// Gets the database.
		/// </summary>
		/// <value>The database.</value>
		protected TfsWorkItemTracking Database {
			get {
				return _db;
			}
		}

		#region GetAll methods

		/// <summary>
		/// Retrieves all rows and returns a strong-typed array.
		/// </summary>
		/// <remarks>
		/// Use this method with cautious on big table.
		/// </remarks>
		public virtual FieldUsagesRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}
		
		/// <summary>
		/// Retrieves all rows and fill a strong-typed DataTable.
		/// </summary>
		/// <remarks>
		/// Use this method with cautious on big table.
		/// </remarks>
		public virtual System.Data.DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		/// <summary>
		/// Creates a command that retrieves all row.
		/// </summary>
		/// <returns>The data command.</returns>
		/// <remarks>
		/// Use this method with cautious on big table.
		/// </remarks>
		protected virtual System.Data.IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}
		
		#endregion
		
		#region GetAsXxx methods

		/// <summary>
		/// Retrieves one row that matches the condition specified by the
		/// parameter.
		/// </summary>
		/// <param name="whereSql">
		/// The SQL representation of the where clause.
		/// </param>
		/// <returns>
		/// The found row or null if no row is found.
		/// </returns>
		public FieldUsagesRow GetRow(string whereSql)
		{
			int totalRecords = -1;
			// A length of 1 with a total of -1 makes the read stop after the first row.
			FieldUsagesRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecords);
			if (0 == rows.Length)
				return null;
			return rows[0];
		}

		/// <summary>
		/// Retrieves the rows as a <see cref="FieldUsagesRow"/> array
		/// that match the condition specified.
		/// </summary>
		/// <param name="whereSql">
		/// The SQL representation of the where clause.
		/// </param>
		/// <param name="orderBySql">
		/// The SQL representation of the order by clause.
		/// </param>
		public FieldUsagesRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecords = -1;
			// int.MaxValue as length with a total of -1 maps every remaining row without counting
			// a total.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecords);
		}

		public virtual FieldUsagesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{			
			using (System.Data.IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
			return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}		

		/// <summary>
		/// Retrieves the rows as a <see cref="System.Data.DataTable"/> 
		/// that match the condition specified.
		/// </summary>
		/// <param name="whereSql">
		/// The SQL representation of the where clause.
		/// </param>
		/// <param name="orderBySql">
		/// The SQL representation of the order by clause.
		/// </param>
		public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecords = -1;
			return GetAsDataTable(whereSql, orderBySql, 0,  int.MaxValue, ref totalRecords);
		}

		public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{			
			using (System.Data.IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
			return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>
		/// Creates a command that retrieves rows.
		/// </summary>
		/// <param name="whereSql">
		/// The SQL representation of the where clause.
		/// </param>
		/// <param name="orderBySql">
		/// The SQL representation of the order by clause.
		/// </param>
		/// <returns>The data command.</returns>
		protected virtual System.Data.IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string sql = @"SELECT * FROM [dbo].[FieldUsages]";
			// A null or empty whereSql leaves the query unfiltered. The same applies to orderBySql
			// and the sort.
			if (null != whereSql && 0 < whereSql.Length)
				sql += (" WHERE " + whereSql);
			if (null != orderBySql && 0 < orderBySql.Length)
				sql += (" ORDER BY " + orderBySql);
			return _db.CreateCommand(sql);
		}
		#endregion
		
		#region GetByPrimaryKey(s) methods

		/// <summary>
		/// Loads the row based on its primary key values from the database.
		/// </summary>
		/// <returns>
		/// Returns null if the row is not found. Otherwise, a
		/// <see cref="FieldUsagesRow"/> instance.
		/// </returns>
		public virtual FieldUsagesRow GetByPrimaryKey(int objectID, int fldID)
		{
			// The key is the ObjectID and FldID pair, used the same way by Update and
			// DeleteByPrimaryKey.
			string whereSql = @"[ObjectID]=" + _db.CreateSqlParameterName(ObjectIDColumnName) + " AND [FldID]=" + _db.CreateSqlParameterName(FldIDColumnName);
			System.Data.IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, ObjectIDColumnName, objectID);
			AddParameter(cmd, FldIDColumnName, fldID);
			FieldUsagesRow[] rows = MapRecords(cmd);
			if (0 == rows.Length)
				return null;
			return rows[0];			
		}
		#endregion

		#region Insert methods

		/// <summary>
		/// Persists a new row.
		/// </summary>
		/// <param name="value">A <see cref="FieldUsagesRow"/> instance that provides the data to be persisted.</param>
		public virtual void Insert(FieldUsagesRow value)
		{
			// FldUsageID and PhysicalCachestamp are not inserted. SELECT @@IDENTITY sends back the
			// new identity value, which is then stored in FldUsageID.
			string sql = @"INSERT INTO [dbo].[FieldUsages] ([ObjectID], [FldID], [DirectObjectID], [fOftenQueried], [fOldOftenQueried], [fCore], [fDeleted], [fOldDeleted], [Cachestamp]) VALUES (" + _db.CreateSqlParameterName(ObjectIDColumnName) + ", " + _db.CreateSqlParameterName(FldIDColumnName) + ", " + _db.CreateSqlParameterName(DirectObjectIDColumnName) + ", " + _db.CreateSqlParameterName("FOftenQueried") + ", " + _db.CreateSqlParameterName("FOldOftenQueried") + ", " + _db.CreateSqlParameterName("FCore") + ", " + _db.CreateSqlParameterName("FDeleted") + ", " + _db.CreateSqlParameterName("FOldDeleted") + ", " + _db.CreateSqlParameterName(CachestampColumnName) + ");SELECT @@IDENTITY";
			System.Data.IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, ObjectIDColumnName, value.ObjectID);
			AddParameter(cmd, FldIDColumnName, value.FldID);
			AddParameter(cmd, DirectObjectIDColumnName, value.DirectObjectID);
			// The flag parameters use the mixed-case names "FOftenQueried" and the like, not the
			// column name constants. AddParameter only recognises these literal names for the
			// flags and throws on anything else.
			AddParameter(cmd, "FOftenQueried", value.FOftenQueried);
			AddParameter(cmd, "FOldOftenQueried", value.FOldOftenQueried);
			AddParameter(cmd, "FCore", value.FCore);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, "FOldDeleted", value.FOldDeleted);
			AddParameter(cmd, CachestampColumnName, value.Cachestamp);
			value.FldUsageID = Convert.ToInt32(cmd.ExecuteScalar());
		}
		#endregion
		
		#region Update methods

		/// <summary>
		/// Updates an exisiting row in the database.
		/// </summary>
		/// <param name="value">A <see cref="FieldUsagesRow"/> instance that provides the data to be updated.</param>
		public virtual bool Update(FieldUsagesRow value)
		{
			// Rows are located by the ObjectID and FldID pair. FldUsageID and PhysicalCachestamp
			// are never written.
			string sql = @"UPDATE [dbo].[FieldUsages] SET [DirectObjectID]=" + _db.CreateSqlParameterName(DirectObjectIDColumnName) + ", [fOftenQueried]=" + _db.CreateSqlParameterName("FOftenQueried") + ", [fOldOftenQueried]=" + _db.CreateSqlParameterName("FOldOftenQueried") + ", [fCore]=" + _db.CreateSqlParameterName("FCore") + ", [fDeleted]=" + _db.CreateSqlParameterName("FDeleted") + ", [fOldDeleted]=" + _db.CreateSqlParameterName("FOldDeleted") + ", [Cachestamp]=" + _db.CreateSqlParameterName(CachestampColumnName) + " WHERE [ObjectID]=" + _db.CreateSqlParameterName(ObjectIDColumnName) + " AND [FldID]=" + _db.CreateSqlParameterName(FldIDColumnName) + "";
			System.Data.IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, DirectObjectIDColumnName, value.DirectObjectID);
			AddParameter(cmd, "FOftenQueried", value.FOftenQueried);
			AddParameter(cmd, "FOldOftenQueried", value.FOldOftenQueried);
			AddParameter(cmd, "FCore", value.FCore);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, "FOldDeleted", value.FOldDeleted);
			AddParameter(cmd, CachestampColumnName, value.Cachestamp);
			// Key parameters are added last, so they follow the same order as their placeholders
			// in the SQL. This order matters for providers that bind parameters by position.
			AddParameter(cmd, ObjectIDColumnName, value.ObjectID);
			AddParameter(cmd, FldIDColumnName, value.FldID);
			// True when at least one row matched the key. False means there was nothing to update.
			return (0 != cmd.ExecuteNonQuery());
		}
		
		/// <summary>
		/// Same as Update(table, true): each row is accepted after it is written.
		/// </summary>
		public void Update(System.Data.DataTable table)
		{
			Update(table, true);		
		}
		
		/// <summary>
		/// Update a DataTable, and optionally accept the changes.
		/// </summary>		
		public virtual void Update(System.Data.DataTable table, bool acceptChanges)
		{
			System.Data.DataRowCollection rows = table.Rows;
			// Walks backwards because accepting a deleted row removes it from Rows. Going from the
			// end keeps the lower indexes valid.
			for (int i = rows.Count - 1; i >= 0; i--)
			{
				System.Data.DataRow row = rows[i];
				switch(row.RowState)
				{
				case System.Data.DataRowState.Added:
					Insert(MapRow(row));
					if (acceptChanges)
						row.AcceptChanges();
					break;
				case System.Data.DataRowState.Deleted:
					// A row in the Deleted state cannot give its current values. Rejecting the
					// delete first makes the key columns readable.
					row.RejectChanges();
					try
					{
						DeleteByPrimaryKey((int)row[ObjectIDColumnName], (int)row[FldIDColumnName]);
					}	
					finally
					{
						// Runs in finally, so the row is marked Deleted again even when the
						// database delete throws.
						row.Delete();
					}		
					if (acceptChanges)				
						row.AcceptChanges();
					break;
				case System.Data.DataRowState.Modified:
					// MapRow reads the current column values. The key for the WHERE clause
					// therefore comes from the current ObjectID and FldID, not the original ones.
					Update(MapRow(row));
					if (acceptChanges)
						row.AcceptChanges();
					break;
				default:
					break;
				}
			}
		}
		#endregion
		
		#region Delete(s) methods

		/// <summary>
		/// Deletes an existing row using its primary key values to locate
		/// the row.
		/// </summary>
		/// <param name="value">A <see cref="FieldUsagesRow"/> instance that provides the data to be deleted.</param>
		public bool Delete(FieldUsagesRow value)
		{
			return DeleteByPrimaryKey(value.ObjectID, value.FldID);
		}
	
		/// <summary>
		/// Deletes the row from the database using its primary key.
		/// </summary>
		/// <returns>
		/// True, if delete succeeded. False, otherwise.
		/// </returns>
		public virtual bool DeleteByPrimaryKey(int objectID, int fldID)
		{
			string whereSql = @"[ObjectID]=" + _db.CreateSqlParameterName(ObjectIDColumnName) + " AND [FldID]=" + _db.CreateSqlParameterName(FldIDColumnName);
			System.Data.IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, ObjectIDColumnName, objectID);
			AddParameter(cmd, FldIDColumnName, fldID);
			// True when any row was removed. False when no row had this key.
			return (0 < cmd.ExecuteNonQuery());
		}
		
		/// <summary>
		/// Deletes all rows can be found by the specified condition.
		/// </summary>
		/// <param name="whereSql">
		/// The SQL representation of the where clause.
		/// </param>
		/// <returns>Returns the number of row affected.</returns>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		
		/// <summary>
		/// Creates a command that deletes rows.
		/// </summary>
		/// <param name="whereSql">
		/// The SQL representation of the where clause.
		/// </param>
		protected virtual System.Data.IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = @"DELETE FROM [dbo].[FieldUsages]";
			// With a null or empty condition, every row in the table is deleted.
			if (null != whereSql && 0 < whereSql.Length)
				sql += (" WHERE " + whereSql);
			return _db.CreateCommand(sql);
		}
		
		/// <summary>
		/// Deletes all rows from the underlying database table.
		/// </summary>
		/// <returns>Returns the number of row affected.</returns>
		public int DeleteAll()
		{
			// An empty condition makes CreateDeleteCommand omit WHERE, so the whole table is
			// cleared.
			return Delete("");
		}
		#endregion

		#region Protected methods
		/// <summary>
		/// Maps all rows using command.
		/// </summary>
		protected FieldUsagesRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecords(reader);
		}

		/// <summary>
		/// Maps all rows in a data reader.
		/// </summary>
		protected FieldUsagesRow[] MapRecords(IDataReader reader)
		{
			// Passes -1, so with int.MaxValue as length no total is counted.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}
		/// <summary>
		/// Maps rows in a data reader, starting from the specified startIndex,
		/// until length rows have been read.
		/// </summary>
		/// <param name="reader">The underlying data reader.</param>
		/// <param name="startIndex">Zero-based index to indicate where the staring point.</param>
		/// <param name="length">Maximum rows will be returned.</param>
		/// <param name="totalRecordCount">
		/// If zero on input, the reader is read to the end and this returns
		/// the total number of rows in the data reader. Otherwise, reading
		/// stops once length rows have been mapped and this returns -1.
		/// </param>
		protected virtual FieldUsagesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// A negative start or length is rejected. A length of zero is allowed and maps no
			// rows.
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			// Ordinals are looked up once, before the loop. A missing column throws here, before
			// any row is read.
			int FldUsageIDIndex = reader.GetOrdinal(FldUsageIDColumnName);
			int ObjectIDIndex = reader.GetOrdinal(ObjectIDColumnName);
			int FldIDIndex = reader.GetOrdinal(FldIDColumnName);
			int DirectObjectIDIndex = reader.GetOrdinal(DirectObjectIDColumnName);
			int FOftenQueriedIndex = reader.GetOrdinal(FOftenQueriedColumnName);
			int FOldOftenQueriedIndex = reader.GetOrdinal(FOldOftenQueriedColumnName);
			int FCoreIndex = reader.GetOrdinal(FCoreColumnName);
			int FDeletedIndex = reader.GetOrdinal(FDeletedColumnName);
			int FOldDeletedIndex = reader.GetOrdinal(FOldDeletedColumnName);
			int PhysicalCachestampIndex = reader.GetOrdinal(PhysicalCachestampColumnName);
			int CachestampIndex = reader.GetOrdinal(CachestampColumnName);

			// Index arithmetic: count starts at -startIndex, so the first startIndex rows leave it
			// at zero or below and are skipped. With startIndex 20 and length 10, reader rows 21
			// to 30 are mapped, as count runs 1 to 10.
			ArrayList results = new ArrayList();
			int count = -startIndex;
			while(reader.Read())
			{
				++count;
				if (0 < count && count <= length)
				{
					FieldUsagesRow record = new FieldUsagesRow();
					results.Add(record);
					
					record.FldUsageID = Convert.ToInt32(reader.GetValue(FldUsageIDIndex));
					record.ObjectID = Convert.ToInt32(reader.GetValue(ObjectIDIndex));
					record.FldID = Convert.ToInt32(reader.GetValue(FldIDIndex));
					record.DirectObjectID = Convert.ToInt32(reader.GetValue(DirectObjectIDIndex));
					record.FOftenQueried = Convert.ToBoolean(reader.GetValue(FOftenQueriedIndex));
					record.FOldOftenQueried = Convert.ToBoolean(reader.GetValue(FOldOftenQueriedIndex));
					record.FCore = Convert.ToBoolean(reader.GetValue(FCoreIndex));
					record.FDeleted = Convert.ToBoolean(reader.GetValue(FDeletedIndex));
					record.FOldDeleted = Convert.ToBoolean(reader.GetValue(FOldDeletedIndex));
					// PhysicalCachestamp is cast with no DBNull check, so this mapping expects the
					// column never to be null.
					record.PhysicalCachestamp = (byte[])reader.GetValue(PhysicalCachestampIndex);
					// Cachestamp is the only nullable column here. A null leaves the record's
					// Cachestamp at its default.
					if(! reader.IsDBNull(CachestampIndex))
						record.Cachestamp = (byte[])reader.GetValue(CachestampIndex);
					
					// Stops early only when the caller did not ask for a total. A totalRecordCount
					// of 0 on input means keep reading to the end so every row is counted.
					if(count == length && 0 != totalRecordCount)
						break;
				}
			}
			// With startIndex 20 and 57 rows read, count ends at 37 and the total returned is 57.
			// When reading stopped early, the true total is unknown, so -1 is returned.
			totalRecordCount = (0 == totalRecordCount ? count + startIndex : -1);
			return ((FieldUsagesRow[])results.ToArray(typeof(FieldUsagesRow)));
		}

		/// <summary>
		/// Map all record to a DataTable instance.
		/// </summary>
		/// <param name="command">The data command.</param>
		protected System.Data.DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecordsToDataTable(reader);
		}

		/// <summary>
		/// Map all records in a data reader to a DataTable instance.
		/// </summary>
		protected System.Data.DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passes 0, unlike MapRecords(IDataReader), which passes -1. The whole reader is
			// therefore always read here, and the out value is the row count.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Map rows in a data reader, starting from the specified startIndex,
		/// until length rows have been read to a DataTable instance.
		/// </summary>
		/// <param name="reader">The underlying data reader.</param>
		/// <param name="startIndex">Zero-based index to indicate where the staring point.</param>
		/// <param name="length">Maximum rows will be returned.</param>
		/// <param name="totalRecordCount">
		/// If zero on input, the reader is read to the end and this returns
		/// the total number of rows in the data reader. Otherwise, reading
		/// stops once length rows have been loaded and this returns -1.
		/// </param>
		protected virtual System.Data.DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			int dataReadercolumnCount = reader.FieldCount;
			// Same skip arithmetic as MapRecords: rows with count at or below zero fall before
			// startIndex and are not loaded.
			int count = -startIndex;
			System.Data.DataTable table = CreateDataTable();
			// BeginLoadData suspends constraint checks and index upkeep until EndLoadData, which
			// follows the loop.
			table.BeginLoadData();
			object[] values = new object[dataReadercolumnCount];
			while(reader.Read())
			{
				++count;
				if (0 < count && count <= length)
				{
					reader.GetValues(values);
					// LoadDataRow matches values to columns by position, not by name. The column
					// order in CreateDataTable must therefore follow the order of the columns
					// returned by SELECT *. The true flag marks each loaded row as Unchanged.
					table.LoadDataRow(values, true);

					if(count == length && 0 != totalRecordCount)
						break;
				}
			}
			table.EndLoadData();
			totalRecordCount = (0 == totalRecordCount ? count + startIndex : -1);
			return table;
		}

		/// <summary>
		/// Creates a strong-typed <see cref="FieldUsagesRow"/> instance filled with data from the DataRow instance.
		/// </summary>
		protected virtual FieldUsagesRow MapRow(DataRow row)
		{
			FieldUsagesRow mappedObject = new FieldUsagesRow();
			DataTable dataTable = row.Table;

			DataColumn dataColumn;
			
			dataColumn = dataTable.Columns[FldUsageIDColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.FldUsageID = (Int32) row[dataColumn];
			dataColumn = dataTable.Columns[ObjectIDColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.ObjectID = (Int32) row[dataColumn];
			dataColumn = dataTable.Columns[FldIDColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.FldID = (Int32) row[dataColumn];
			dataColumn = dataTable.Columns[DirectObjectIDColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.DirectObjectID = (Int32) row[dataColumn];
			dataColumn = dataTable.Columns["FOftenQueried"];
			if (! row.IsNull(dataColumn))
				mappedObject.FOftenQueried = (Boolean) row[dataColumn];
			dataColumn = dataTable.Columns["FOldOftenQueried"];
			if (! row.IsNull(dataColumn))
				mappedObject.FOldOftenQueried = (Boolean) row[dataColumn];
			dataColumn = dataTable.Columns["FCore"];
			if (! row.IsNull(dataColumn))
				mappedObject.FCore = (Boolean) row[dataColumn];
			dataColumn = dataTable.Columns["FDeleted"];
			if (! row.IsNull(dataColumn))
				mappedObject.FDeleted = (Boolean) row[dataColumn];
			dataColumn = dataTable.Columns["FOldDeleted"];
			if (! row.IsNull(dataColumn))
				mappedObject.FOldDeleted = (Boolean) row[dataColumn];
			dataColumn = dataTable.Columns[PhysicalCachestampColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.PhysicalCachestamp = (Byte[]) row[dataColumn];
			dataColumn = dataTable.Columns[CachestampColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.Cachestamp = (byte[]) row[dataColumn];
			
			return mappedObject;
		}
		#endregion

		#region Protected members
		/// <summary>
		/// Creates a DataTable instance with the schema same to that returned
		/// by calling the GetAll or GetAsXxx methods.
		/// </summary>
		/// <returns>The DataTable instance.</returns>
		protected virtual System.Data.DataTable CreateDataTable()
		{
			System.Data.DataTable table = new System.Data.DataTable();
			
			table.TableName = @"FieldUsages";

			DataColumn column;
			
			column = table.Columns.Add(FldUsageIDColumnName, typeof(Int32));
			column.AllowDBNull = false;
			column.ReadOnly = true;
			column.Unique = true;
			// FldUsageID is generated by the database on insert and is read-only here.
			column.AutoIncrement = true;
			column = table.Columns.Add(ObjectIDColumnName, typeof(Int32));
			column.AllowDBNull = false;
			column = table.Columns.Add(FldIDColumnName, typeof(Int32));
			column.AllowDBNull = false;
			column = table.Columns.Add(DirectObjectIDColumnName, typeof(Int32));
			column.AllowDBNull = false;
			// The flag columns are named in mixed case to match MapRow and AddParameter. Caption
			// keeps the database column name.
			column = table.Columns.Add("FOftenQueried", typeof(Boolean));
			column.Caption = FOftenQueriedColumnName;
			column.AllowDBNull = false;
			column = table.Columns.Add("FOldOftenQueried", typeof(Boolean));
			column.Caption = FOldOftenQueriedColumnName;
			column.AllowDBNull = false;
			column = table.Columns.Add("FCore", typeof(Boolean));
			column.Caption = FCoreColumnName;
			column.AllowDBNull = false;
			column = table.Columns.Add("FDeleted", typeof(Boolean));
			column.Caption = FDeletedColumnName;
			column.AllowDBNull = false;
			column = table.Columns.Add("FOldDeleted", typeof(Boolean));
			column.Caption = FOldDeletedColumnName;
			column.AllowDBNull = false;
			column = table.Columns.Add(PhysicalCachestampColumnName, typeof(Byte[]));
			column.AllowDBNull = false;
			column.ReadOnly = true;
			// Cachestamp is the only column that accepts null, in line with the DBNull check in
			// MapRecords.
			column = table.Columns.Add(CachestampColumnName, typeof(byte[]));
			
			return table;
		}

		/// <summary>
		/// Adds a new parameter to a database command.
		/// </summary>
		/// <param name="cmd">The data command.</param>
		/// <param name="paramName">Name of the parameter</param>>
		/// <param name="value">Value to be assigned to the parameter.</param>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			switch (paramName)
			{
			case FldUsageIDColumnName:
				param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
				break;
			case ObjectIDColumnName:
				param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
				break;
			case FldIDColumnName:
				param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
				break;
			case DirectObjectIDColumnName:
				param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
				break;
			case "FOftenQueried":
				param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				break;
			case "FOldOftenQueried":
				param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				break;
			case "FCore":
				param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				break;
			case "FDeleted":
				param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				break;
			case "FOldDeleted":
				param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				break;
			case PhysicalCachestampColumnName:
				param = _db.AddParameter(cmd, paramName, DbType.Binary, value);
				break;
			case CachestampColumnName:
				param = _db.AddParameter(cmd, paramName, DbType.Binary, value);
				break;
			default:
				// Only names listed above are accepted. The flag names must be the mixed-case
				// literals, not the lower-case column constants.
				throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}
		#endregion
	}
}
