namespace PelteMex.Data.CodeDB
{
	using System;
	using System.Data;
	using System.Collections;


	/// <summary>
	/// A strongly-typed collection of <c>tbl_FileTypeRow</c> objects.
	/// </summary>
	public abstract class tbl_FileTypeCollection_Base
	{
		public const string FileTypeColumnName = "FileType";
		public const string AllowMultipleCheckoutColumnName = "AllowMultipleCheckout";
		public const string FileTypeIdColumnName = "FileTypeId";


		/// <summary>
		/// Creates a new <see cref="tbl_FileTypeCollection"/> instance.
		/// </summary>
		public tbl_FileTypeCollection_Base(TfsVersionControl db)
		{
			_db = db;
		}
		
		protected TfsVersionControl Database
		{
			get { return _db; }
		}
		
		private TfsVersionControl _db;

		#region GetAll

		/// <summary>
		/// Gets all the matching records.
		/// </summary>
		public virtual tbl_FileTypeRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}
		
		/// <summary>
		/// Gets all the matching records as a DataTable.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		/// <summary>
		/// Builds an IDbCommand to get all records.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

		#endregion

		#region Get By
		
		/// <summary>
		/// Gets a row from the tbl_FileType table that matches the specified criteria.
		/// </summary>
		/// <param name="whereSql">A SQL WHERE clause (excluding the WHERE keyword).</param>
		public tbl_FileTypeRow GetRow(string whereSql)
		{
			int totalCount = -1;
			
			// Asks for a one-record page; any further matches are not read and are not reported.
			tbl_FileTypeRow[] results = GetAsArray(whereSql, null, 0, 1, ref totalCount);
			
			return results.Length == 1 ? results[0] : null;
		}
		
		/// <summary>
		/// Gets an array of tbl_FileTypeRow objects that match the specified criteria.
		/// </summary>
		/// <param name="whereSql">A SQL WHERE clause (excluding the WHERE keyword).</param>
		/// <param name="orderBySql">A SQL ORDER BY clause (excluding the ORDER BY keywords).</param>
		public tbl_FileTypeRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalCount);
		}
		
		/// <summary>
		/// Gets an array of tbl_FileTypeRow objects that match the specified criteria.
		/// </summary>
		/// <param name="whereSql">A SQL WHERE clause (excluding the WHERE keyword).</param>
		/// <param name="orderBySql">A SQL ORDER BY clause (excluding the ORDER BY keywords).</param>
		/// <param name="startIndex">The index of the first record to return.</param>
		/// <param name="length">The maximum number of records to return.</param>
		/// <param name="totalRecordCount">Pass 0 to receive the total number of records that would be returned without paging;
		/// any other value stops reading at the end of the page and yields -1.</param>
		public virtual tbl_FileTypeRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{	
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Gets a <see cref="DataTable"/> with the records that match the specified criteria.
		/// </summary>
		/// <param name="whereSql">A SQL WHERE clause (excluding the WHERE keyword).</param>
		/// <param name="orderBySql">A SQL ORDER BY clause (excluding the ORDER BY keywords).</param>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalCount);
		}
		
		/// <summary>
		/// Gets a <see cref="DataTable"/> with the records that match the specified criteria.
		/// </summary>
		/// <param name="whereSql">A SQL WHERE clause (excluding the WHERE keyword).</param>
		/// <param name="orderBySql">A SQL ORDER BY clause (excluding the ORDER BY keywords).</param>
		/// <param name="startIndex">The index of the first record to return.</param>
		/// <param name="length">The maximum number of records to return.</param>
		/// <param name="totalRecordCount">Pass 0 to receive the total number of records that would be returned without paging;
		/// any other value stops reading at the end of the page and yields -1.</param>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{	
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		
		/// <summary>
		/// Gets a database command configured to get a recordset that matches the given filter.
		/// </summary>
		/// <param name="whereSql">An SQL WHERE clause (without the WHERE keyword)</param>
		/// <param name="orderBySql">An SQL ORDER BY clause (without the ORDER BY keywords)</param>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string sql;
			sql = "SELECT * FROM [dbo].[tbl_FileType]";
			// The where text is appended verbatim, so values in it must already be parameter names
			// or literals.
			if (whereSql != null && whereSql.Length > 0) sql += " WHERE " + whereSql;
			if (orderBySql != null && orderBySql.Length > 0) sql += " ORDER BY " + orderBySql;
			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// Gets a tbl_FileTypeRow object that matches the specified primary key.
		/// </summary>
		/// <param name="fileType">FileType.</param>
		public virtual tbl_FileTypeRow GetByPrimaryKey(string fileType)
		{
			string where = @"[FileType]=" +
				_db.CreateSqlParameterName(FileTypeColumnName);
			
			IDbCommand cmd = CreateGetCommand(where, null);
			// FileType is the primary key, so it is passed as a named parameter rather than built
			// into the SQL.
			AddParameter(cmd, FileTypeColumnName, fileType);
			
			tbl_FileTypeRow[] records = MapRecords(cmd);

	        return records.Length != 0 ? records[0] : null;
		}
		
		#endregion
		
		#region Insert

		/// <summary>
		/// Inserts the row into the database.
		/// </summary>
		/// <param name="value">The row to insert.</param>
		public virtual void Insert(tbl_FileTypeRow value)
		{
			string sql;
			// FileTypeId is supplied by the caller here, so the row must carry its value before
			// insert; nothing is read back.
			sql =
				@"INSERT INTO [dbo].[tbl_FileType] ([FileType], [AllowMultipleCheckout], [FileTypeId]) VALUES (" +
					_db.CreateSqlParameterName(FileTypeColumnName) + ", "
					 + _db.CreateSqlParameterName(AllowMultipleCheckoutColumnName) + ", "
					 + _db.CreateSqlParameterName(FileTypeIdColumnName) + ")";
	
				
			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, FileTypeColumnName, value.FileType);
			AddParameter(cmd, AllowMultipleCheckoutColumnName, value.AllowMultipleCheckout);
			AddParameter(cmd, FileTypeIdColumnName, value.FileTypeId);

			cmd.ExecuteNonQuery();
		}

		#endregion

		#region Update

		/// <summary>
		/// Updates a record in the database.
		/// </summary>
		/// <param name="value">The row to update.</param>
		/// <returns>True, if a record is updated; False, otherwise.</returns>
		public virtual bool Update(tbl_FileTypeRow value)
		{
			string sql;
			// FileType is the key and appears only in the WHERE clause, so renaming a file type is
			// not done by Update.
			sql =
				@"UPDATE [dbo].[tbl_FileType] SET [AllowMultipleCheckout]=" +
					_db.CreateSqlParameterName(AllowMultipleCheckoutColumnName) + ", [FileTypeId]=" +
					_db.CreateSqlParameterName(FileTypeIdColumnName) + @" WHERE [FileType]=" +
				_db.CreateSqlParameterName(FileTypeColumnName);
					
			IDbCommand cmd = _db.CreateCommand(sql);
			
			AddParameter(cmd, AllowMultipleCheckoutColumnName, value.AllowMultipleCheckout);
			AddParameter(cmd, FileTypeIdColumnName, value.FileTypeId);
			// The parameters are added by name, so their order does not have to match their order
			// in the SQL.
			AddParameter(cmd, FileTypeColumnName, value.FileType);

			return 0 != cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Updates changes in the <see cref="DataTable"/> to the database and commits changes to the <see cref="DataTable"/>.
		/// </summary>
		/// <param name="table">The DataTable containing the changes to save</param>
		public void Update(DataTable table)
		{		
			Update(table, true);
		}
		
		/// <summary>
		/// Updates changes the the <see cref="DataTable"/> to the database and optionally commits changes.
		/// </summary>
		/// <param name="table">The DataTable containing the changes to save.</param>
		/// <param name="acceptChanges">Whether or not to commit the changes to the DataTable.</param>
		public virtual void Update(DataTable table, bool acceptChanges)
		{		
			DataRowCollection rows = table.Rows;

			// go through Rows array backwards
			for (int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];
				
				// handle Added, Deleted and Modified rows
				switch (row.RowState)
				{
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// Reject changes...
						row.RejectChanges();
					
						try
						{
							// ...so that we can delete them from the database
							DeleteByPrimaryKey((string)row[FileTypeColumnName]);
						}
						finally
						{
							// set the state back to Deleted
							row.Delete();
						}
						
						// accept changes if necessary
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
		/// Deletes the row from the database by primary key.
		/// </summary>
		public bool Delete(tbl_FileTypeRow value)
		{
			return DeleteByPrimaryKey(value.FileType);
		}
		
		/// <summary>
		/// Deletes a row from the database table that matches a particular primary key.
		/// </summary>
		/// <returns>A boolean indicating whether a row was deleted (true if deleted, false if not).</returns>
		public virtual bool DeleteByPrimaryKey(string fileType)
		{
			string where = @"[FileType]=" + _db.CreateSqlParameterName(FileTypeColumnName);
			IDbCommand cmd = CreateDeleteCommand(where);

			AddParameter(cmd, FileTypeColumnName, fileType);

            // Returns true only when at least one row was removed.
            return 0 < cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Deletes all rows from the database table that match the filter.
		/// </summary>
		/// <param name="whereSql">A SQL WHERE clause (without the WHERE keyword).</param>
		/// <returns>The number of affected rows.</returns>
		public int Delete(string whereSql)
		{
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			
			return cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Gets a database command configured to delete the rows in the database that match the given filter.
		/// </summary>
		/// <param name="whereSql">An SQL WHERE clause (without the WHERE keyword)</param>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql;
			sql = "DELETE FROM [dbo].[tbl_FileType]";
			if (whereSql != null && whereSql.Length > 0) sql += " WHERE " + whereSql;
			return _db.CreateCommand(sql);
		}
		
		/// <summary>
		/// Deletes all rows from the table.
		/// </summary>
		/// <returns>The number of affected rows.</returns>
        public int DeleteAll()
        {
            // An empty filter adds no WHERE clause, so every row in the table is deleted.
            return Delete("");
        }
		#endregion
		
		#region Mapping
		
		/// <summary>
		/// Sends a command to the database and maps the
		/// resulting DbDataReader to an object array.
		/// </summary>
		/// <param name="command">The command to send to the database.</param>
		/// <returns>An array of zero or more objects with the type specified by MapRow method.</returns>
		protected tbl_FileTypeRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}
		
		/// <summary>
		/// Maps each row in the <see cref="IDataReader"/> to an array of
		/// tbl_FileTypeRow objects.
		/// </summary>
		/// <param name="reader">A IDataReader.</param>
		/// <returns>An array of zero or more objects with the type specified by MapRow method.</returns>
		protected tbl_FileTypeRow[] MapRecords(IDataReader reader)
		{
			int totalCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalCount);
		}
		
		/// <summary>
		/// Maps each row in the <c>IDataReader</c> to an array of
		/// tbl_FileTypeRow objects.
		/// </summary>
		/// <remarks>
		/// If startIndex = 0, all records are considered.  If startIndex
		/// is beyond the last record, 0 total records are considered.
		/// </remarks>
		/// <param name="reader">A IDataReader.</param>
		/// <param name="startIndex">The index of the first record to return.</param>
		/// <param name="length">The maximum number of records to return.</param>
		/// <param name="totalRecordCount">Pass 0 to receive the total number of records read;
		/// any other value stops reading at the end of the page and yields -1.</param>
		/// <returns>An array of zero or more objects with the type specified by MapRow method.</returns>
		protected virtual tbl_FileTypeRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0) { throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero."); }
			if (length < 0) { throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero."); }
			
			int fileTypeColumnIndex = reader.GetOrdinal(FileTypeColumnName);
			int allowMultipleCheckoutColumnIndex = reader.GetOrdinal(AllowMultipleCheckoutColumnName);
			int fileTypeIdColumnIndex = reader.GetOrdinal(FileTypeIdColumnName);
			
			ArrayList results = new ArrayList();

            // Starting at -startIndex makes the first kept record number 1; startIndex 4 and
            // length 2 keeps records 5 and 6.
            int recordNumber = -startIndex;

			while(reader.Read())
			{
				recordNumber++;
				
				if (recordNumber > 0 && recordNumber <= length)
				{
					tbl_FileTypeRow record = new tbl_FileTypeRow();
					
					results.Add(record);
					
					record.FileType = Convert.ToString(reader.GetValue(fileTypeColumnIndex));
					record.AllowMultipleCheckout = Convert.ToBoolean(reader.GetValue(allowMultipleCheckoutColumnIndex));
					record.FileTypeId = Convert.ToInt32(reader.GetValue(fileTypeIdColumnIndex));
					
					// Stop at the end of the page unless the total record count was requested
					if (recordNumber == length && totalRecordCount != 0) { break; }
				}
			}
			
			// Adding startIndex back gives the number of rows read, which is the full total only
			// when the page did not stop early.
			totalRecordCount = (totalRecordCount == 0) ? (recordNumber + startIndex) : -1;

			return (tbl_FileTypeRow[])results.ToArray(typeof(tbl_FileTypeRow));
		}

		/// <summary>
		/// Sends a command to the database and maps the
		/// resulting DbDataReader to a *new* System.Data.DataTable
		/// object.
		/// </summary>
		/// <param name="command">The SQL command.</param>
		/// <returns>A new System.Data.DataTable loaded with records.</returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}
		
		/// <summary>
		/// Maps each row in the <c>IDataReader</c> to an *new* System.Data.DataTable.
		/// </summary>
		/// <param name="reader">A TDataReader.</param>
		/// <returns>A new System.Data.DataTable loaded with records.</returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			int originalTotalCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref originalTotalCount);
		}

		/// <summary>
		/// Maps each row in the <c>IDataReader</c> to an <c>System.Data.DataTable</c>.
		/// </summary>
		/// <remarks>
		/// If startIndex = 0, all records are considered.  If startIndex
		/// is beyond the last record, 0 total records are considered.
		/// </remarks>
		/// <param name="reader">A IDataReader.</param>
		/// <param name="startIndex">The index of the first record to return.</param>
		/// <param name="length">The maximum number of records to return.</param>
		/// <param name="totalRecordCount">Pass 0 to receive the total number of records read;
		/// any other value stops reading at the end of the page and yields -1.</param>
		/// <returns>A new System.Data.DataTable loaded with records.</returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0) { throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero."); }
			if (length < 0) { throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero."); }

			int numColumns = reader.FieldCount;
			
			int recordNumber = -startIndex;

			DataTable dataTable = CreateDataTable();
			
			// Constraints are suspended while loading; EndLoadData checks them again and may throw
			// on bad rows.
			dataTable.BeginLoadData();
			
			object[] values = new object[numColumns];

			while (reader.Read())
			{
				recordNumber++;
				
				if (recordNumber > 0 && recordNumber <= length)
				{
					// GetValues fills by position, so SELECT * must return columns in
					// CreateDataTable's order.
					reader.GetValues(values);
					dataTable.LoadDataRow(values, true);

					// Stop at the end of the page unless the total record count was requested
					if (recordNumber == length && totalRecordCount != 0) { break; }
				}
			}
			
			dataTable.EndLoadData();

			totalRecordCount = (totalRecordCount == 0) ? (recordNumber + startIndex) : -1;

			return dataTable;
		}
		
		/// <summary>
		/// Maps a <see cref="DataRow"/> to a tbl_FileTypeRow object.
		/// </summary>
		/// <param name="row">The DataRow to map.</param>
		/// <returns>A tbl_FileTypeRow object.</returns>
		protected virtual tbl_FileTypeRow MapRow(DataRow row)
		{
			tbl_FileTypeRow mappedObject = new tbl_FileTypeRow();
			DataTable dataTable = row.Table;

			DataColumn dataColumn;

			dataColumn = dataTable.Columns[FileTypeColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.FileType = (string)row[dataColumn];
	
			dataColumn = dataTable.Columns[AllowMultipleCheckoutColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.AllowMultipleCheckout = (bool)row[dataColumn];
	
			dataColumn = dataTable.Columns[FileTypeIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.FileTypeId = (int)row[dataColumn];
	
			return mappedObject;
		}
		
		/// <summary>
		/// Creates a new <c>DataTable</c> instance that represents the tbl_FileType table.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			
			dataTable.TableName = "tbl_FileType";

			DataColumn dataCol;

			dataCol = new DataColumn(FileTypeColumnName, typeof(String));
			// 64 matches the length enforced on FileType values set in the DataTable.
			dataCol.MaxLength = 64;
			dataCol.AllowDBNull = false;
			dataTable.Columns.Add(dataCol);
			
			dataCol = new DataColumn(AllowMultipleCheckoutColumnName, typeof(Boolean));
			dataCol.AllowDBNull = false;
			dataTable.Columns.Add(dataCol);
			
			dataCol = new DataColumn(FileTypeIdColumnName, typeof(Int32));
			dataCol.AllowDBNull = false;
			dataTable.Columns.Add(dataCol);
			
			return dataTable;
		}

		#endregion
		
		#region AddParameter

		/// <summary>
		/// Gets an <c>IDbDataParameter</c> with the specified name and value
		/// and adds it to the <c>IDbCommand</c>'s parameters collection.
		/// </summary>
		/// <param name="cmd">The command to add the parameter to.</param>
		/// <param name="paramName">The name of the parameter.</param>
		/// <param name="value">The value of the parameter.</param>
		/// <returns>The newly added parameter.</returns>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter parameter = null;
			// Each column name selects its DbType; unknown names throw.
			switch (paramName)
			{ 
				case FileTypeColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case AllowMultipleCheckoutColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case FileTypeIdColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			
			return parameter;
		}
		#endregion
	}
}
