namespace PelteMex.Data.BuildDB
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using System.Collections;
	using PelteMex.Data;

	/// <summary>
	/// Data access for tbl_RetentionPolicy, keyed on the pair DefinitionId and BuildStatus. All SQL
	/// runs through the TfsBuild instance given to the constructor.
	/// </summary>
	public abstract class tbl_RetentionPolicyCollection_Base 
	{
		public const string DefinitionIdColumnName = "DefinitionId";
		public const string BuildStatusColumnName = "BuildStatus";
		public const string NumberToKeepColumnName = "NumberToKeep";

		private TfsBuild _db;
		public tbl_RetentionPolicyCollection_Base( TfsBuild db )
		{
			_db = db;
		}

		protected TfsBuild Database
		{
			get
			{
				return _db;
			}
		}

		/// <summary>
		/// Get all the records in the database as an array of
		/// tbl_RetentionPolicyRow. 
		/// </summary>
		public virtual tbl_RetentionPolicyRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

	
		/// <summary>
		/// Get all the records in the database as a DataTable.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// Create an IDbCommand that is setup to get all
		/// records.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

		/// <summary>
		/// Get all the records that match a specified WHERE clause
		/// as a tbl_RetentionPolicyRow.
		/// </summary>
		/// <param name="whereSql">The where clause (excluding the WHERE)</param>
		/// <returns>The first record in the result set; or null if no records are matched.</returns>
		public tbl_RetentionPolicyRow GetRow( string whereSql )
		{
			int dummyTotalCount = -1;
			// Asks MapRecords for one row starting at index 0. A dummy count of -1 lets the read
			// stop after that first row.
			tbl_RetentionPolicyRow[] tbls = GetAsArray(whereSql, null, 0, 1, ref dummyTotalCount);
			if (tbls.Length == 0)
			{
				return null;
			}
			return tbls[0];
		}

		/// <summary>
		/// Get all the records as an array of 
		/// tbl_RetentionPolicyRow.
		/// </summary>
		/// <param name="whereSql">The where clause (excluding the WHERE)</param>
		/// <param name="orderBySql">The order by clause (excluding ORDER BY)</param>
		public tbl_RetentionPolicyRow[] GetAsArray( string whereSql, string orderBySql)
		{
			int dummyTotalCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref dummyTotalCount);
		}

		/// <summary>
		/// Get a "page" of records as an array of 
		/// tbl_RetentionPolicyRow.  Use this method when you want to
		/// get just a subset of the full query results.
		/// </summary>
		/// <param name="whereSql">The where clause (excluding the WHERE)</param>
		/// <param name="orderBySql">The order by clause (excluding ORDER BY)</param>
		/// <param name="startIndex">The zero-based starting position to retrieve from.</param>
		/// <param name="length">The number of records to return (max).</param>
		/// <param name="totalRecordCount">Returns the total number of records matched by the query (regardless of how many returned).  You can specify -1 if you don't need this information.</param>
		public virtual tbl_RetentionPolicyRow[] GetAsArray( string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}


		/// <summary>
		/// Get all the records that match a specified WHERE clause
		/// as a DataTable.
		/// </summary>
		/// <param name="whereSql">The where clause (excluding the WHERE)</param>
		/// <param name="orderBySql">The order by clause (excluding ORDER BY)</param>
		public DataTable GetAsDataTable( string whereSql, string orderBySql)
		{
			int dummyTotalCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref dummyTotalCount);
		}

		/// <summary>
		/// Get a "page" of records as a DataTable.  Use this method when 
		/// you want to get just a subset of the full query results.
		/// </summary>
		/// <param name="whereSql">The where clause (excluding the WHERE)</param>
		/// <param name="orderBySql">The order by clause (excluding ORDER BY)</param>
		/// <param name="startIndex">The zero-based starting position to retrieve from.</param>
		/// <param name="length">The number of records to return (max).</param>
		/// <param name="totalRecordCount">Returns the total number of records matched by the query (regardless of how many returned).  You can specify -1 if you don't need this information.</param>
		public virtual DataTable GetAsDataTable( string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}
		/// <summary>
		/// Create an IDataCommand that contains a SELECT query.
		/// </summary>
		/// <param name="whereSql">The where clause (excluding the WHERE)</param>
		/// <param name="orderBySql">The order by clause (excluding ORDER BY)</param>
		protected virtual IDbCommand CreateGetCommand( string whereSql, string orderBySql )
		{
			string sql = "SELECT * FROM [dbo].[tbl_RetentionPolicy]";
			// whereSql and orderBySql are added to the SQL text as given. Only the typed values
			// added through AddParameter are passed as parameters.
			if( whereSql != null && 0 < whereSql.Length )
			{
				sql += " WHERE " + whereSql;
			}
			if( orderBySql != null && 0 < orderBySql.Length )
			{
				sql += " ORDER BY " + orderBySql;
			}
			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// Get the single record that matches a given primary
		/// key.  If there is no match, null is returned.  
		/// </summary>
		/// <returns>The matching tbl_RetentionPolicyRow; else null if no match found.</returns>
		public virtual tbl_RetentionPolicyRow GetByPrimaryKey( int DefinitionId, int BuildStatus )
		{
			// The strings are joined directly after the parameter name, as in
			// "@DefinitionIdAND[BuildStatus]=". This relies on the parameter name ending before
			// "AND".
			string whereSql = "[DefinitionId]=" + _db.CreateSqlParameterName(DefinitionIdColumnName) + " AND [BuildStatus]=" + _db.CreateSqlParameterName(BuildStatusColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, DefinitionIdColumnName, DefinitionId);
			AddParameter(cmd, BuildStatusColumnName, BuildStatus);

			tbl_RetentionPolicyRow[] tbls = MapRecords(cmd);
			if( tbls.Length == 0 )
			{
				return null;
			}
			return tbls[0];
		}

		/// <summary>
		/// Get all the records that match the DefinitionId field
		/// value and return them in an array.
		/// </summary>
		public virtual tbl_RetentionPolicyRow[] GetByDefinitionId( int DefinitionId )
		{
			return MapRecords(CreateGetByDefinitionIdCommand(DefinitionId));
		}

		/// <summary>
		/// Get all the records that match the DefinitionId field
		/// value and return them as a DataTable.
		/// </summary>
		public virtual DataTable GetByDefinitionIdAsDataTable( int DefinitionId )
		{
			return MapRecordsToDataTable(CreateGetByDefinitionIdCommand(DefinitionId));
		}

		/// <summary>
		/// Create a SELECT command that will return all rows
		/// that match the DefinitionId field value.
		/// </summary>
		protected virtual IDbCommand CreateGetByDefinitionIdCommand( int DefinitionId )
		{
			string whereClause = "";
			whereClause += "[DefinitionId]=" + _db.CreateSqlParameterName(DefinitionIdColumnName);
			IDbCommand cmd = CreateGetCommand(whereClause, null);
			AddParameter(cmd, DefinitionIdColumnName, DefinitionId);
			return cmd;
		}

		/// <summary>
		/// Insert a row into the database.  the table identity/autoincrement
		/// is ignored if it exists (you can use InsertWithIdentity where you
		/// need to have a specific value inserted into the identity column). 
		/// </summary>
		public virtual void Insert( tbl_RetentionPolicyRow value )
		{
			string sql = "INSERT INTO [dbo].[tbl_RetentionPolicy] ([DefinitionId], [BuildStatus], [NumberToKeep] ) VALUES (" + _db.CreateSqlParameterName(DefinitionIdColumnName) + ", " + _db.CreateSqlParameterName(BuildStatusColumnName) + ", " + _db.CreateSqlParameterName(NumberToKeepColumnName) + ")";	
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, DefinitionIdColumnName, value.DefinitionId);
			AddParameter(cmd, BuildStatusColumnName, value.BuildStatus);
			AddParameter(cmd, NumberToKeepColumnName, value.NumberToKeep);
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Update a record in the database
		/// </summary>
		public virtual bool Update( tbl_RetentionPolicyRow value )
		{
			// Only NumberToKeep is updated, because the two key columns pick out the row.
			string sql = "UPDATE [dbo].[tbl_RetentionPolicy] SET [NumberToKeep]=" + _db.CreateSqlParameterName(NumberToKeepColumnName) + " WHERE [DefinitionId]=" + _db.CreateSqlParameterName(DefinitionIdColumnName) + " AND [BuildStatus]=" + _db.CreateSqlParameterName(BuildStatusColumnName) + "";
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, NumberToKeepColumnName, value.NumberToKeep);
			AddParameter(cmd, DefinitionIdColumnName, value.DefinitionId);
			AddParameter(cmd, BuildStatusColumnName, value.BuildStatus);
			// Returns true when at least one row was changed. No match gives false.
			return 0 != cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Update all changes to the DataTable. This is accomplished by
		/// issuing individual UPDATE commands for each row that has changed.
		/// </summary>
		public void Update( DataTable table )
		{
			Update( table, true );
		}

		/// <summary>
		/// Update all changes to the DataTable. This is accomplished by
		/// issuing individual UPDATE commands for each row that has changed.
		/// </summary>
		public virtual void Update( DataTable table, bool acceptChanges )
		{
			DataRowCollection rows = table.Rows;
			// The loop walks backwards so that accepting a deleted row, which removes it from
			// Rows, does not shift the indexes still to be visited.
			for( int i=rows.Count-1; i >= 0; i-- )
			{
				DataRow row = rows[i];
				switch( row.RowState )
				{
					case DataRowState.Added:
						Insert(MapRow(row));
						if( acceptChanges )
						{
							row.AcceptChanges();
						}
						break;
					case DataRowState.Deleted:
						// Values of a deleted row cannot be read at their current version.
						// Restoring the row first lets the key be read, and the finally block
						// marks it deleted again even if the DELETE throws.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((int) row[DefinitionIdColumnName], (int) row[BuildStatusColumnName]);
						}
						finally
						{
							row.Delete();
						}
						if( acceptChanges )
						{
							row.AcceptChanges();
						}
						break;
					case DataRowState.Modified:
						Update(MapRow(row));
						if( acceptChanges )
						{
							row.AcceptChanges();
						}
						break;
				}
			}
		}

		/// <summary>
		/// Deletes the record specified by the supplied value object
		/// from the database.
		/// </summary>
		public bool Delete( tbl_RetentionPolicyRow value )
		{
			return DeleteByPrimaryKey(value.DefinitionId, value.BuildStatus);
		}

		/// <summary>
		/// Deletes the record specified by the given primary key
		/// value from the database.
		/// </summary>
		public virtual bool DeleteByPrimaryKey( int DefinitionId, int BuildStatus )
		{
			string whereSql = "[DefinitionId]=" + _db.CreateSqlParameterName(DefinitionIdColumnName) + " AND [BuildStatus]=" + _db.CreateSqlParameterName(BuildStatusColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, DefinitionIdColumnName, DefinitionId);
			AddParameter(cmd, BuildStatusColumnName, BuildStatus);

			// Returns false when no row has that key.
			return 0 < cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Deletes all records from the database that match the specified
		/// DefinitionId field value.
		/// </summary>
		public int DeleteByDefinitionId( int DefinitionId )
		{
			return CreateDeleteByDefinitionIdCommand(DefinitionId).ExecuteNonQuery();
		}

		/// <summary>
		/// Creates a DELETE command that will delete all records from the
		/// database that match the specified DefinitionId field value.
		/// </summary>
		protected virtual IDbCommand CreateDeleteByDefinitionIdCommand( int DefinitionId )
		{
			string whereClause = "";
			whereClause += "[DefinitionId]=" + _db.CreateSqlParameterName(DefinitionIdColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereClause);
			AddParameter(cmd, DefinitionIdColumnName, DefinitionId);
			return cmd;
		}

		/// <summary>
		/// Deletes all records that match the specified
		/// WHERE clause.
		/// </summary>
		/// <param name="whereSql">The where clause (excluding the WHERE)</param>
		public int Delete( string whereSql )
		{
			return CreateDeleteCommand( whereSql ).ExecuteNonQuery();
		}

		/// <summary>
		/// Creates a IDbCommand object that can be used to
		/// to delete records in the database that match the
		/// specified WHERE clause.
		/// </summary>
		/// <param name="whereSql">The where clause (excluding the WHERE)</param>
		protected virtual IDbCommand CreateDeleteCommand( string whereSql )
		{
			string sql = "DELETE FROM [dbo].[tbl_RetentionPolicy]";
			if( whereSql != null && 0 < whereSql.Length )
			{
				sql += " WHERE " + whereSql;
			}
			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// Deletes all records in the matched table.  
		/// </summary>
		public int DeleteAll()
		{
			// An empty clause leaves out WHERE, so every row in the table is deleted.
			return Delete("");
		}

		/// <summary>
		/// Map the values in the IDataReader (a row in a data table) 
		/// to an instance of a tbl_RetentionPolicyRow
		/// </summary>
		protected tbl_RetentionPolicyRow[] MapRecords( IDbCommand command )
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Map the values in the IDataReader (a row in a data table) 
		/// to an instance of a tbl_RetentionPolicyRow
		/// </summary>
		protected tbl_RetentionPolicyRow[] MapRecords(IDataReader reader)
		{
			int dummyTotalCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref dummyTotalCount);
		}

		/// <summary>
		/// Map a "page" of rows in the IDataReader (several rows in a data table) 
		/// to an array of tbl_RetentionPolicyRow objects.
		/// </summary>
		protected virtual tbl_RetentionPolicyRow[] MapRecords( IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Both checks run before the reader is touched, so bad paging arguments fail without
			// reading any rows.
			if( startIndex < 0 )
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if( length < 0 )
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			// GetOrdinal throws if the result set lacks one of these columns.
			int DefinitionIdColumnIndex = reader.GetOrdinal(DefinitionIdColumnName);
			int BuildStatusColumnIndex = reader.GetOrdinal(BuildStatusColumnName);
			int NumberToKeepColumnIndex = reader.GetOrdinal(NumberToKeepColumnName);
			ArrayList results = new ArrayList();
			// absoluteIndex starts at minus startIndex so that it reaches 1 on the first row to
			// keep. For example, startIndex 20 and length 10 keep reader rows 21 to 30.
			int absoluteIndex = -startIndex;
			while (reader.Read())
			{
				absoluteIndex++;
				if (absoluteIndex > 0 && absoluteIndex <= length)
				{
					tbl_RetentionPolicyRow newObj = new tbl_RetentionPolicyRow();
					results.Add(newObj);

					// A NULL in the database leaves the field at its default of zero.
					if(!reader.IsDBNull(DefinitionIdColumnIndex))
					{
						newObj.DefinitionId = Convert.ToInt32(reader.GetValue(DefinitionIdColumnIndex));
					}

					if(!reader.IsDBNull(BuildStatusColumnIndex))
					{
						newObj.BuildStatus = Convert.ToInt32(reader.GetValue(BuildStatusColumnIndex));
					}

					if(!reader.IsDBNull(NumberToKeepColumnIndex))
					{
						newObj.NumberToKeep = Convert.ToInt32(reader.GetValue(NumberToKeepColumnIndex));
					}
					// The early break happens only when the caller passed a totalRecordCount other
					// than zero. Passing zero makes the loop read every row so the total can be
					// counted.
					if (absoluteIndex == length && totalRecordCount != 0)
					{
						break;
					}

				}
			}
			// Passing zero asks for a count. absoluteIndex plus startIndex gives the number of
			// rows read, so 45 matches with startIndex 20 leaves absoluteIndex at 25 and returns
			// 45. Any other input value is overwritten with -1.
			totalRecordCount = (totalRecordCount == 0 ? absoluteIndex + startIndex : -1);
			return (tbl_RetentionPolicyRow[])results.ToArray(typeof(tbl_RetentionPolicyRow));
		}

		/// <summary>
		/// Map all the values in the IDataReader (can contain multiple rows/records) 
		/// to a DataTable.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Map all the values in the IDataReader (can contain multiple rows/records) 
		/// to a DataTable.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Unlike MapRecords(reader), this passes zero, so it asks for the total. With length
			// at int.MaxValue the whole reader is read in either case.
			int dummyTotalCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref dummyTotalCount);
		}

		/// <summary>
		/// Map a "page" of rows in the IDataReader (several rows in a data table) 
		/// to a DataTable.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if( startIndex < 0 )
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if( length < 0 )
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			int FieldCount = reader.FieldCount;
			int absoluteIndex = -startIndex;
			DataTable results = CreateDataTable();
			// BeginLoadData turns off notifications and constraint checks while rows load.
			// EndLoadData below turns them back on and checks constraints against the loaded rows.
			results.BeginLoadData();
			object[] values = new object[FieldCount];
			while (reader.Read())
			{
				absoluteIndex++;
				if (absoluteIndex > 0 && absoluteIndex <= length)
				{
					reader.GetValues(values);
					// The values go in by column position, so the SELECT * column order must match
					// the columns built by CreateDataTable.
					results.LoadDataRow(values, true);
					// The early break works the same way as in MapRecords. It happens only when no
					// total was requested.
					if (absoluteIndex == length && totalRecordCount != 0)
					{
						break;
					}
				}
			}
			results.EndLoadData();
			totalRecordCount = (totalRecordCount == 0 ? absoluteIndex + startIndex : -1);
			return results;
		}

		/// <summary>
		/// Map the values in a DataRow (a row in a data table) 
		/// to an instance of a tbl_RetentionPolicyRow
		/// </summary>
		protected virtual tbl_RetentionPolicyRow MapRow( DataRow row )
		{
			tbl_RetentionPolicyRow newObj = new tbl_RetentionPolicyRow();
			DataTable table = row.Table;

			// The lookup is by name, and the cast to int assumes the column holds Int32 values.
			DataColumn DefinitionIdColumn = table.Columns["DefinitionId"];

			if(!row.IsNull(DefinitionIdColumn))
			{
				newObj.DefinitionId = (int) row[DefinitionIdColumn];
			}

			DataColumn BuildStatusColumn = table.Columns["BuildStatus"];

			if(!row.IsNull(BuildStatusColumn))
			{
				newObj.BuildStatus = (int) row[BuildStatusColumn];
			}

			DataColumn NumberToKeepColumn = table.Columns["NumberToKeep"];

			if(!row.IsNull(NumberToKeepColumn))
			{
				newObj.NumberToKeep = (int) row[NumberToKeepColumn];
			}

			return newObj;
		}

		/// <summary>
		/// Create a new, empty DataTable that has all the
		/// appropriate columns.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "tbl_RetentionPolicy";
			// DefinitionId alone is not marked Unique because the key is two columns. Rows
			// that share a DefinitionId with another BuildStatus load without a constraint
			// failure at EndLoadData.
			DataColumn DefinitionIdColumn = table.Columns.Add(DefinitionIdColumnName, typeof(int));
			DefinitionIdColumn.AllowDBNull = false;
			DefinitionIdColumn.ReadOnly = true;
			DefinitionIdColumn.Unique = false;
			DefinitionIdColumn.AutoIncrement = true;
			DataColumn BuildStatusColumn = table.Columns.Add(BuildStatusColumnName, typeof(int));
			BuildStatusColumn.AllowDBNull = false;
			DataColumn NumberToKeepColumn = table.Columns.Add(NumberToKeepColumnName, typeof(int));
			NumberToKeepColumn.AllowDBNull = false;
			return table;
		}

		/// <summary>
		/// Add a parameter to a given command.  This method uses the underlying
		/// database implementation to create the correct type of parameter and
		/// to add it to the command.
		/// </summary>
		protected virtual IDbDataParameter AddParameter( IDbCommand cmd, string paramName, object value )
		{
			// Every known column maps to DbType.Int32. Any other name throws, so a new column
			// needs a case here.
			IDbDataParameter param;
			switch(paramName)
			{
				case DefinitionIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case BuildStatusColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case NumberToKeepColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				default:
				{
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
				}
			}

			return param;
		}

	}
}
