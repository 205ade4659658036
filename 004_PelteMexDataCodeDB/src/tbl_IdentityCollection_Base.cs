namespace PelteMex.Data.CodeDB
{
	using System;
	using System.Data;
	using System.Collections;


	/// <summary>
	/// A strongly-typed collection of <c>tbl_IdentityRow</c> objects.
	/// </summary>
	public abstract class tbl_IdentityCollection_Base
	{
		public const string IdentityIdColumnName = "IdentityId";
		public const string AuthenticationKeyColumnName = "AuthenticationKey";
		public const string AuthenticationTypeColumnName = "AuthenticationType";
		public const string DisplayNameColumnName = "DisplayName";
		public const string IsGroupIdentityColumnName = "IsGroupIdentity";
		public const string CreationDateColumnName = "CreationDate";
		public const string UniqueUserIdColumnName = "UniqueUserId";


		/// <summary>
		/// Creates a new <see cref="tbl_IdentityCollection"/> instance.
		/// </summary>
		public tbl_IdentityCollection_Base(TfsVersionControl db)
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
		public virtual tbl_IdentityRow[] GetAll()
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
		/// Gets a row from the tbl_Identity table that matches the specified criteria.
		/// </summary>
		/// <param name="whereSql">A SQL WHERE clause (excluding the WHERE keyword).</param>
		public tbl_IdentityRow GetRow(string whereSql)
		{
			int totalCount = -1;
			
			// Asks for a page of one starting at zero; a totalCount of -1 lets the reader stop
			// after the first match, so extra matches are ignored rather than reported.
			tbl_IdentityRow[] results = GetAsArray(whereSql, null, 0, 1, ref totalCount);
			
			return results.Length == 1 ? results[0] : null;
		}
		
		/// <summary>
		/// Gets an array of tbl_IdentityRow objects that match the specified criteria.
		/// </summary>
		/// <param name="whereSql">A SQL WHERE clause (excluding the WHERE keyword).</param>
		/// <param name="orderBySql">A SQL ORDER BY clause (excluding the ORDER BY keywords).</param>
		public tbl_IdentityRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalCount = -1;
			// int.MaxValue as the page length means every matching record is mapped, and -1 skips
			// the total count.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalCount);
		}
		
		/// <summary>
		/// Gets an array of tbl_IdentityRow objects that match the specified criteria.
		/// </summary>
		/// <param name="whereSql">A SQL WHERE clause (excluding the WHERE keyword).</param>
		/// <param name="orderBySql">A SQL ORDER BY clause (excluding the ORDER BY keywords).</param>
		/// <param name="startIndex">The index of the first record to return.</param>
		/// <param name="length">The maximum number of records to return.</param>
		/// <param name="totalRecordCount">Pass 0 to receive the total number of records that would be returned without paging;
		/// any other value stops reading at the end of the page and yields -1.</param>
		public virtual tbl_IdentityRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{	
			// The reader is disposed when mapping returns, so all rows are copied into objects
			// before the connection's reader closes.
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
			sql = "SELECT * FROM [dbo].[tbl_Identity]";
			// The where text is appended verbatim, so any values placed in it must already be
			// parameter names or literals the caller has built.
			if (whereSql != null && whereSql.Length > 0) sql += " WHERE " + whereSql;
			if (orderBySql != null && orderBySql.Length > 0) sql += " ORDER BY " + orderBySql;
			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// Gets a tbl_IdentityRow object that matches the specified primary key.
		/// </summary>
		/// <param name="identityId">IdentityId.</param>
		public virtual tbl_IdentityRow GetByPrimaryKey(int identityId)
		{
			// The key is passed as a named parameter and its name must match the one AddParameter
			// registers, IdentityIdColumnName.
			string where = @"[IdentityId]=" +
				_db.CreateSqlParameterName(IdentityIdColumnName);
			
			IDbCommand cmd = CreateGetCommand(where, null);
			AddParameter(cmd, IdentityIdColumnName, identityId);
			
			tbl_IdentityRow[] records = MapRecords(cmd);

	        // IdentityId is unique, so at most one record comes back; an empty result yields null.
	        return records.Length != 0 ? records[0] : null;
		}
		
		#endregion
		
		#region Insert

		/// <summary>
		/// Inserts the row into the database.
		/// </summary>
		/// <param name="value">The row to insert.</param>
		public virtual void Insert(tbl_IdentityRow value)
		{
			string sql;
			// IdentityId is left out because the database assigns it; the trailing SELECT
			// @@IDENTITY returns that new value in the same batch.
			sql =
				@"INSERT INTO [dbo].[tbl_Identity] ([AuthenticationKey], [AuthenticationType], [DisplayName], [IsGroupIdentity], [CreationDate], [UniqueUserId]) VALUES (" +
					_db.CreateSqlParameterName(AuthenticationKeyColumnName) + ", "
					 + _db.CreateSqlParameterName(AuthenticationTypeColumnName) + ", "
					 + _db.CreateSqlParameterName(DisplayNameColumnName) + ", "
					 + _db.CreateSqlParameterName(IsGroupIdentityColumnName) + ", "
					 + _db.CreateSqlParameterName(CreationDateColumnName) + ", "
					 + _db.CreateSqlParameterName(UniqueUserIdColumnName) + ");" +
				@"SELECT @@IDENTITY";
	
				
			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, AuthenticationKeyColumnName, value.AuthenticationKey);
			AddParameter(cmd, AuthenticationTypeColumnName, value.AuthenticationType);
			AddParameter(cmd, DisplayNameColumnName, value.DisplayName);
			AddParameter(cmd, IsGroupIdentityColumnName, value.IsGroupIdentity);
			AddParameter(cmd, CreationDateColumnName, value.CreationDate);
			// UniqueUserId is nullable, so its null flag is sent as DBNull instead of the default
			// integer.
			AddParameter(cmd, UniqueUserIdColumnName, value.IsUniqueUserIdNull ? DBNull.Value : (object) value.UniqueUserId);

			// Writes the generated key back into the row so the caller holds the saved identity.
			value.IdentityId = Convert.ToInt32(cmd.ExecuteScalar());
		}

		#endregion

		#region Update

		/// <summary>
		/// Updates a record in the database.
		/// </summary>
		/// <param name="value">The row to update.</param>
		/// <returns>True, if a record is updated; False, otherwise.</returns>
		public virtual bool Update(tbl_IdentityRow value)
		{
			string sql;
			sql =
				@"UPDATE [dbo].[tbl_Identity] SET [AuthenticationKey]=" +
					_db.CreateSqlParameterName(AuthenticationKeyColumnName) + ", [AuthenticationType]=" +
					_db.CreateSqlParameterName(AuthenticationTypeColumnName) + ", [DisplayName]=" +
					_db.CreateSqlParameterName(DisplayNameColumnName) + ", [IsGroupIdentity]=" +
					_db.CreateSqlParameterName(IsGroupIdentityColumnName) + ", [CreationDate]=" +
					_db.CreateSqlParameterName(CreationDateColumnName) + ", [UniqueUserId]=" +
					_db.CreateSqlParameterName(UniqueUserIdColumnName) + @" WHERE [IdentityId]=" +
				_db.CreateSqlParameterName(IdentityIdColumnName);
					
			IDbCommand cmd = _db.CreateCommand(sql);
			
			AddParameter(cmd, AuthenticationKeyColumnName, value.AuthenticationKey);
			AddParameter(cmd, AuthenticationTypeColumnName, value.AuthenticationType);
			AddParameter(cmd, DisplayNameColumnName, value.DisplayName);
			AddParameter(cmd, IsGroupIdentityColumnName, value.IsGroupIdentity);
			AddParameter(cmd, CreationDateColumnName, value.CreationDate);
			AddParameter(cmd, UniqueUserIdColumnName, value.IsUniqueUserIdNull ? DBNull.Value : (object) value.UniqueUserId);
			AddParameter(cmd, IdentityIdColumnName, value.IdentityId);

			// Zero affected rows means no record had this IdentityId.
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
						tbl_IdentityRow added = MapRow(row);
						Insert(added);
						bool idReadOnly = table.Columns[IdentityIdColumnName].ReadOnly;
						table.Columns[IdentityIdColumnName].ReadOnly = false;
						row[IdentityIdColumnName] = added.IdentityId;
						table.Columns[IdentityIdColumnName].ReadOnly = idReadOnly;
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// Reject changes...
						row.RejectChanges();
					
						try
						{
							// ...so that we can delete them from the database
							DeleteByPrimaryKey((int)row[IdentityIdColumnName]);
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
		public bool Delete(tbl_IdentityRow value)
		{
			return DeleteByPrimaryKey(value.IdentityId);
		}
		
		/// <summary>
		/// Deletes a row from the database table that matches a particular primary key.
		/// </summary>
		/// <returns>A boolean indicating whether a row was deleted (true if deleted, false if not).</returns>
		public virtual bool DeleteByPrimaryKey(int identityId)
		{
			string where = @"[IdentityId]=" + _db.CreateSqlParameterName(IdentityIdColumnName);
			IDbCommand cmd = CreateDeleteCommand(where);

			AddParameter(cmd, IdentityIdColumnName, identityId);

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
			sql = "DELETE FROM [dbo].[tbl_Identity]";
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
		protected tbl_IdentityRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}
		
		/// <summary>
		/// Maps each row in the <see cref="IDataReader"/> to an array of
		/// tbl_IdentityRow objects.
		/// </summary>
		/// <param name="reader">A IDataReader.</param>
		/// <returns>An array of zero or more objects with the type specified by MapRow method.</returns>
		protected tbl_IdentityRow[] MapRecords(IDataReader reader)
		{
			int totalCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalCount);
		}
		
		/// <summary>
		/// Maps each row in the <c>IDataReader</c> to an array of
		/// tbl_IdentityRow objects.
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
		protected virtual tbl_IdentityRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0) { throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero."); }
			if (length < 0) { throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero."); }
			
			int identityIdColumnIndex = reader.GetOrdinal(IdentityIdColumnName);
			int authenticationKeyColumnIndex = reader.GetOrdinal(AuthenticationKeyColumnName);
			int authenticationTypeColumnIndex = reader.GetOrdinal(AuthenticationTypeColumnName);
			int displayNameColumnIndex = reader.GetOrdinal(DisplayNameColumnName);
			int isGroupIdentityColumnIndex = reader.GetOrdinal(IsGroupIdentityColumnName);
			int creationDateColumnIndex = reader.GetOrdinal(CreationDateColumnName);
			int uniqueUserIdColumnIndex = reader.GetOrdinal(UniqueUserIdColumnName);
			
			ArrayList results = new ArrayList();

            // recordNumber starts at -startIndex so the first record to keep becomes 1; for
            // example startIndex 10 and length 5 keeps records 11 to 15.
            int recordNumber = -startIndex;

			while(reader.Read())
			{
				recordNumber++;
				
				// Records before startIndex and after the page are read but not mapped, so the
				// total count can keep running.
				if (recordNumber > 0 && recordNumber <= length)
				{
					tbl_IdentityRow record = new tbl_IdentityRow();
					
					// The record is added before its fields are set, so a conversion error leaves
					// a half-filled row in results, though the exception discards the array.
					results.Add(record);
					
					record.IdentityId = Convert.ToInt32(reader.GetValue(identityIdColumnIndex));
					// AuthenticationKey is cast, not converted, so the column must hold a byte
					// array; a null value would throw.
					record.AuthenticationKey = (byte[])reader.GetValue(authenticationKeyColumnIndex);
					record.AuthenticationType = Convert.ToByte(reader.GetValue(authenticationTypeColumnIndex));
					record.DisplayName = Convert.ToString(reader.GetValue(displayNameColumnIndex));
					record.IsGroupIdentity = Convert.ToBoolean(reader.GetValue(isGroupIdentityColumnIndex));
					record.CreationDate = Convert.ToDateTime(reader.GetValue(creationDateColumnIndex));
					if (!reader.IsDBNull(uniqueUserIdColumnIndex))
						record.UniqueUserId = Convert.ToInt32(reader.GetValue(uniqueUserIdColumnIndex));
					
					// Stop at the end of the page unless the total record count was requested
					if (recordNumber == length && totalRecordCount != 0) { break; }
				}
			}
			
			// Adding startIndex back undoes the offset, so the count is the number of rows read;
			// for example 23 rows with startIndex 10 gives 13 + 10 = 23.
			totalRecordCount = (totalRecordCount == 0) ? (recordNumber + startIndex) : -1;

			return (tbl_IdentityRow[])results.ToArray(typeof(tbl_IdentityRow));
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
			// The count starts at 0, so every row is read and the total is computed, though the
			// result is discarded.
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
			
			// BeginLoadData turns off notifications and constraints while rows load; EndLoadData
			// checks constraints again and may throw if loaded rows break them.
			dataTable.BeginLoadData();
			
			object[] values = new object[numColumns];

			while (reader.Read())
			{
				recordNumber++;
				
				if (recordNumber > 0 && recordNumber <= length)
				{
					// GetValues fills by position, so the reader's columns must come in the same
					// order as CreateDataTable's; SELECT * relies on the table's column order.
					reader.GetValues(values);
					// LoadDataRow with true accepts each row, so loaded rows are Unchanged and
					// Update(DataTable) will not write them back.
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
		/// Maps a <see cref="DataRow"/> to a tbl_IdentityRow object.
		/// </summary>
		/// <param name="row">The DataRow to map.</param>
		/// <returns>A tbl_IdentityRow object.</returns>
		protected virtual tbl_IdentityRow MapRow(DataRow row)
		{
			tbl_IdentityRow mappedObject = new tbl_IdentityRow();
			DataTable dataTable = row.Table;

			DataColumn dataColumn;

			dataColumn = dataTable.Columns[IdentityIdColumnName];
			// Null columns are skipped, leaving the row's defaults; for UniqueUserId this keeps
			// its null flag unset.
			if (!row.IsNull(dataColumn))
				mappedObject.IdentityId = (int)row[dataColumn];
	
			dataColumn = dataTable.Columns[AuthenticationKeyColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.AuthenticationKey = (byte[])row[dataColumn];
	
			dataColumn = dataTable.Columns[AuthenticationTypeColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.AuthenticationType = (byte)row[dataColumn];
	
			dataColumn = dataTable.Columns[DisplayNameColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.DisplayName = (string)row[dataColumn];
	
			dataColumn = dataTable.Columns[IsGroupIdentityColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.IsGroupIdentity = (bool)row[dataColumn];
	
			dataColumn = dataTable.Columns[CreationDateColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.CreationDate = (DateTime)row[dataColumn];
	
			dataColumn = dataTable.Columns[UniqueUserIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.UniqueUserId = (int)row[dataColumn];
	
			return mappedObject;
		}
		
		/// <summary>
		/// Creates a new <c>DataTable</c> instance that represents the tbl_Identity table.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			
			dataTable.TableName = "tbl_Identity";

			DataColumn dataCol;

			dataCol = new DataColumn(IdentityIdColumnName, typeof(Int32));
			dataCol.AllowDBNull = false;
			// IdentityId is read-only and auto-increment in the table because the database
			// generates it on insert.
			dataCol.ReadOnly = true;
			dataCol.Unique = true;
			dataCol.AutoIncrement = true;
			dataCol.AutoIncrementSeed = -1;
			dataCol.AutoIncrementStep = -1;
			dataTable.Columns.Add(dataCol);
			
			dataCol = new DataColumn(AuthenticationKeyColumnName, typeof(Byte[]));
			dataCol.AllowDBNull = false;
			dataTable.Columns.Add(dataCol);
			
			dataCol = new DataColumn(AuthenticationTypeColumnName, typeof(Byte));
			dataCol.AllowDBNull = false;
			dataTable.Columns.Add(dataCol);
			
			dataCol = new DataColumn(DisplayNameColumnName, typeof(String));
			// 256 matches the length the table enforces on DisplayName values set in the
			// DataTable.
			dataCol.MaxLength = 256;
			dataCol.AllowDBNull = false;
			dataTable.Columns.Add(dataCol);
			
			dataCol = new DataColumn(IsGroupIdentityColumnName, typeof(Boolean));
			dataCol.AllowDBNull = false;
			dataTable.Columns.Add(dataCol);
			
			dataCol = new DataColumn(CreationDateColumnName, typeof(DateTime));
			dataCol.AllowDBNull = false;
			dataTable.Columns.Add(dataCol);
			
			dataCol = new DataColumn(UniqueUserIdColumnName, typeof(Int32));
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
			// Each column name selects its DbType; any other name throws, so new columns need a
			// case here.
			switch (paramName)
			{ 
				case IdentityIdColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case AuthenticationKeyColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Binary, value);
					break;
				case AuthenticationTypeColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Byte, value);
					break;
				case DisplayNameColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case IsGroupIdentityColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case CreationDateColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case UniqueUserIdColumnName:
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
