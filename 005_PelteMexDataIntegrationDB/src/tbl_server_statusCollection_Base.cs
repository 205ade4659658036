namespace PelteMex.Data.IntegrationDB
{
	using System;
	using System.Data;
	using System.Collections;

	/// <summary>
	/// The base class for <see cref="tbl_server_statusCollection"/> that
	/// represents the Data Access Layer for the tbl_server_status Database Table/View/etc.
	/// </summary>
	[Serializable]
	public abstract class tbl_server_statusCollection_Base
	{
		/// <summary>
		/// A constant that represents the Data_type Column Name for tbl_server_status
		/// </summary>
		public const string Data_typeColumnName = "data_type";
		/// <summary>
		/// A constant that represents the Last_updated Column Name for tbl_server_status
		/// </summary>
		public const string Last_updatedColumnName = "last_updated";

		private TfsIntegration _db;

		///<summary>
		/// Creates a new instance of the <see cref="tbl_server_statusCollection_Base"/> class.
		///</summary>
		///<param name="db"></param>
		public tbl_server_statusCollection_Base (TfsIntegration db)
		{
			_db = db;
		}

		/// <summary>
		/// Gets the <see cref="Database"/> object that this collection uses.
		/// </summary>
		protected TfsIntegration Database
		{
			get
			{
				return _db;
			}
		}

		/// <summary>
		/// Gets all records in the table.
		/// </summary>
		/// <returns><see cref="tbl_server_statusRow"/>[]</returns>
		public virtual tbl_server_statusRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// Gets all records in the table as a DataTable.
		/// </summary>
		/// <returns><see cref="DataTable"/></returns>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// Creates a <see cref="IDbCommand"/> to get all records.
		/// </summary>
		/// <returns><see cref="IDbCommand"/></returns>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(
				null,
				null);
		}

		/// <summary>
		/// Gets a record from the tbl_server_status table using the specified <paramref name="whereSql"/>.
		/// </summary>
		/// <param name="whereSql"></param>
		/// <returns><see cref="tbl_server_statusRow"/></returns>
		public tbl_server_statusRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			const string orderBySql = null;
			// Only the first row is mapped. Because totalRecordCount is -1 rather than 0, the
			// reader stops after that row, and no total is counted.
			tbl_server_statusRow[] table = GetAsArray(whereSql, orderBySql, 0, 1, ref totalRecordCount);
			if(table.Length > 0)
			{
				return table[0];
			}
			return null;
		}

		/// <summary>
		/// Gets an array of tbl_server_statusRow objects that are contained in this table.
		/// </summary>
		/// <returns><see cref="tbl_server_statusRow"/>[]</returns>
		public tbl_server_statusRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// The value -1 asks for no total count. On return it is reset to -1 anyway.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets an array of tbl_server_statusRow objects that are contained in this table.
		/// </summary>
		/// <returns><see cref="tbl_server_statusRow"/>[]</returns>
		public virtual tbl_server_statusRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed before the array is returned. All rows are copied out first,
			// so the caller never holds an open reader.
			using( IDataReader reader = _db.ExecuteReader( CreateGetCommand(whereSql, orderBySql) ) )
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Gets a <see cref="DataTable"/> that contains tbl_server_statusRow objects that are contained in this table.
		/// </summary>
		/// <returns><see cref="DataTable"/></returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets a <see cref="DataTable"/> that contains tbl_server_statusRow objects that are contained in this table.
		/// </summary>
		/// <returns><see cref="DataTable"/></returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using( IDataReader reader = _db.ExecuteReader( CreateGetCommand(whereSql, orderBySql) ) )
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Creates a <see cref="IDbCommand"/> to get records.
		/// </summary>
		/// <returns><see cref="IDbCommand"/></returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string SQL = "SELECT * FROM [dbo].[tbl_server_status]";

			// whereSql is appended as raw SQL text. Only the values passed through AddParameter
			// are sent as parameters.
			if (whereSql != null && whereSql.Length > 0)
			{
				SQL += " WHERE " + whereSql;
			}

			if (orderBySql != null && orderBySql.Length > 0)
			{
				SQL += " ORDER BY " + orderBySql;
			}

			return _db.CreateCommand( SQL );
		}

		/// <summary>
		/// Retrieves a single tbl_server_statusRow object based on its primary key.
		/// </summary>
		/// <returns><see cref="tbl_server_statusRow"/></returns>
		public virtual tbl_server_statusRow GetByPrimaryKey(string data_type)
		{
			// The parameter name comes from the database object, so the placeholder prefix matches
			// its provider. The same name must be passed to AddParameter below.
			string whereSql = "[data_type]=" + _db.CreateSqlParameterName("Data_type");

			IDbCommand selectCommand = CreateGetCommand(whereSql, null);
			AddParameter(selectCommand, "Data_type", data_type);

			tbl_server_statusRow[] rows = MapRecords(selectCommand);
			if(rows.Length > 0)
			{
				return rows[0];
			}
			else
			{
				return null;
			}
		}


		/// <summary>
		/// Inserts a tbl_server_statusRow object into the database.
		/// </summary>
		/// <param name="value"></param>
		public virtual void Insert(tbl_server_statusRow value)
		{
			string SQL = "INSERT INTO [dbo].[tbl_server_status] ([data_type], [last_updated]) VALUES (";
			SQL += _db.CreateSqlParameterName("Data_type");
			SQL += ", ";
			SQL += _db.CreateSqlParameterName("Last_updated");
			SQL += ")";

			IDbCommand insertCommand = _db.CreateCommand(SQL);
			AddParameter(insertCommand, "Data_type", value.Data_type);
			AddParameter(insertCommand, "Last_updated", value.Last_updated);

			insertCommand.ExecuteNonQuery();
		}


		/// <summary>
		/// Updates a tbl_server_statusRow object to the database.
		/// </summary>
		/// <param name="value"></param>
		public virtual bool Update(tbl_server_statusRow value)
		{
			string SQL = "UPDATE [dbo].[tbl_server_status] SET [last_updated]=" + _db.CreateSqlParameterName("Last_updated");
			SQL += " WHERE [data_type]=" + _db.CreateSqlParameterName("Data_type");

			IDbCommand updateCommand = _db.CreateCommand(SQL);
			AddParameter(updateCommand, "Last_updated", value.Last_updated);
			AddParameter(updateCommand, "Data_type", value.Data_type);

			// Returns false when no row has the given data_type. This overload never inserts a
			// missing row.
			return ( 0 != updateCommand.ExecuteNonQuery() );
		}

		/// <summary>
		/// Updates all changes made in the DataTable to the database.
		/// </summary>
		/// <param name="table"></param>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Updates all changes made in the DataTable to the database
		/// and optionally calls AcceptChanges.
		/// </summary>
		/// <param name="table"></param>
		/// <param name="acceptChanges"></param>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Rows are walked from last to first. Accepting changes on a Deleted row removes it
			// from the collection, and a forward loop would then skip the row that moves into its
			// slot.
			for(int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];
				switch( row.RowState )
				{
					case DataRowState.Added:
					{
						Insert( MapRow(row) );
						if (acceptChanges)
						{
							row.AcceptChanges();
						}
						break;
					}
					case DataRowState.Deleted:
					{
						// Temporarily restore the data for the PK's so it can find it to delete.
						row.RejectChanges();
						try
						{
							// The indexer uses the DataTable column name "Data_type", not the
							// database column "data_type".
							DeleteByPrimaryKey((string)row["Data_type"]);
						}
						finally
						{
							// Re-delete the row.
							row.Delete();
						}

						if (acceptChanges)
						{
							row.AcceptChanges();
						}
						break;
					}
					case DataRowState.Modified:
					{
						this.Update( MapRow(row) );
						if (acceptChanges)
						{
							row.AcceptChanges();
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Deletes a tbl_server_statusRow object from the database.
		/// </summary>
		/// <param name="value"></param>
		public bool Delete(tbl_server_statusRow value)
		{
			return DeleteByPrimaryKey(value.Data_type);
		}

		/// <summary>
		/// Deletes a row from the tbl_server_status table by its primary key.
		/// </summary>
		/// <returns>True if the row was deleted successfully, false otherwise.</returns>
		public virtual bool DeleteByPrimaryKey(string data_type)
		{
			string whereSql = "[data_type]=" + _db.CreateSqlParameterName("Data_type");

			// Deletes at most the row with this key. The result is true only if the server reports
			// at least one affected row.
			IDbCommand deleteCommand = CreateDeleteCommand(whereSql);
			AddParameter(deleteCommand, "Data_type", data_type);

			return (0 < deleteCommand.ExecuteNonQuery());
		}

		/// <summary>
		/// Deletes records from the tbl_server_status table.
		/// </summary>
		/// <returns>Returns the number of rows affected.</returns>
		public int Delete(string whereSql)
		{
			IDbCommand deleteCommand = CreateDeleteCommand(whereSql);

			return deleteCommand.ExecuteNonQuery();
		}

		/// <summary>
		/// Creates a <see cref="IDbCommand"/> to delete records.
		/// </summary>
		/// <returns><see cref="IDbCommand"/></returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string SQL = "DELETE FROM [dbo].[tbl_server_status]";

			if (whereSql != null && whereSql.Length > 0)
			{
				SQL += " WHERE " + whereSql;
			}

			return _db.CreateCommand( SQL );
		}

		/// <summary>
		/// Deletes all records in the tbl_server_status table.
		/// </summary>
		/// <returns>Returns the number of rows affected.</returns>
		public int DeleteAll()
		{
			// An empty filter adds no WHERE clause, so every row in the table is deleted.
			return Delete("");
		}


		/// <summary>
		/// Maps all records in an IDataReader to an array of tbl_server_statusRow objects.
		/// </summary>
		/// <returns><see cref="tbl_server_statusRow"/>[]</returns>
		protected tbl_server_statusRow[] MapRecords(IDbCommand command)
		{
			using( IDataReader reader = _db.ExecuteReader(command) )
			{
				return MapRecords( reader );
			}
		}

		/// <summary>
		/// Maps all records in an IDataReader to an array of tbl_server_statusRow objects.
		/// </summary>
		/// <returns><see cref="tbl_server_statusRow"/>[]</returns>
		protected tbl_server_statusRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps a subset of all records in an IDataReader to an array of tbl_server_statusRow objects
		/// and provides the total record count when <paramref name="totalRecordCount"/> is zero.
		/// </summary>
		/// <returns><see cref="tbl_server_statusRow"/>[]</returns>
		protected virtual tbl_server_statusRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			int data_typeColumnIndex = reader.GetOrdinal(Data_typeColumnName);
			int last_updatedColumnIndex = reader.GetOrdinal(Last_updatedColumnName);

			ArrayList results = new ArrayList();

			// recordIndex starts at -startIndex, so the first wanted row becomes 1. For example,
			// with startIndex 2 and length 3, rows 3 to 5 of the result map to recordIndex 1 to 3.
			int recordIndex = -startIndex;
			while (reader.Read())
			{
				recordIndex++;
				if (recordIndex > 0 && recordIndex <= length)
				{
					// Record is within the data range desired
					tbl_server_statusRow record = new tbl_server_statusRow();
					results.Add(record);

					record.Data_type = System.Convert.ToString(reader.GetValue(data_typeColumnIndex));

					record.Last_updated = System.Convert.ToDateTime(reader.GetValue(last_updatedColumnIndex));

					// The loop stops early only when the page is full and no total was asked for.
					// When totalRecordCount is 0 on entry, reading goes on to the end so every row
					// is counted.
					if (recordIndex == length && totalRecordCount != 0)
					{
						// All records are read and no total record count is wanted.
						break;
					}
				}
			}

			// After a full read, recordIndex + startIndex is the number of rows read. For example,
			// 10 rows with startIndex 2 gives recordIndex 8, and the total is 10. Any caller that
			// did not pass 0 gets -1 back.
			totalRecordCount = totalRecordCount == 0 ? recordIndex + startIndex : -1;
			return (tbl_server_statusRow[])results.ToArray( typeof(tbl_server_statusRow) );
		}

		/// <summary>
		/// Maps all records in an IDataReader to a DataTable.
		/// </summary>
		/// <returns><see cref="DataTable"/></returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using( IDataReader reader = _db.ExecuteReader(command) )
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Maps all records in an IDataReader to a DataTable.
		/// </summary>
		/// <returns><see cref="DataTable"/></returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Unlike MapRecords(IDataReader), this passes 0. That asks for a total, so the whole
			// reader is always read.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps a subset of all records in an IDataReader to a DataTable
		/// and provides the total record count when <paramref name="totalRecordCount"/> is zero.
		/// </summary>
		/// <returns><see cref="DataTable"/></returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			int fieldCount = reader.FieldCount;

			int recordIndex = -startIndex;

			DataTable table = this.CreateDataTable();
			table.BeginLoadData();

			// One buffer is reused for every row. This works only because LoadDataRow copies the
			// values into the table.
			object[] values = new object[fieldCount];

			while (reader.Read())
			{
				recordIndex++;
				if (recordIndex > 0 && recordIndex <= length)
				{
					// Record is within the data range desired
					reader.GetValues(values);

					// Passing true for acceptChanges loads rows as Unchanged, so a later
					// Update(DataTable) will not insert them again.
					table.LoadDataRow(values, true);

					if (recordIndex == length && totalRecordCount != 0)
					{
						// All records are read and no total record count is wanted.
						break;
					}
				}
			}

			// Ends the BeginLoadData span. Constraints and indexes are checked here, so a null or
			// over-length value fails at this point rather than on the row that caused it.
			table.EndLoadData();
			totalRecordCount = totalRecordCount == 0 ? recordIndex + startIndex : -1;
			return table;
		}

		/// <summary>
		/// Creates an IDataParameter and assigns it the specified
		/// value as a tbl_server_statusRow object.
		/// </summary>
		/// <returns><see cref="IDataParameter"/>tbl_server_statusRow</returns>
		protected virtual tbl_server_statusRow MapRow(DataRow row)
		{
			tbl_server_statusRow mappedObject = new tbl_server_statusRow();
			DataTable dataTable = row.Table;

			DataColumn dataColumn;

			// Looked up by DataTable column name, not by caption. A table not built by
			// CreateDataTable needs a column with the same name, or the lookup returns null.
			dataColumn = dataTable.Columns["Data_type"];
			if ( !row.IsNull(dataColumn) )
			{
				// A null cell leaves the property at its default instead of throwing.
				mappedObject.Data_type = (string)row[dataColumn];
			}
			dataColumn = dataTable.Columns["Last_updated"];
			if ( !row.IsNull(dataColumn) )
			{
				mappedObject.Last_updated = (DateTime)row[dataColumn];
			}

			return mappedObject;
		}

		/// <summary>
		/// Creates a DataTable with the schema for the tbl_server_status table
		/// using the exact same DataTable name and Column Names as the stored procedures.
		/// </summary>
		/// <returns><see cref="DataTable"/>tbl_server_status</returns>
		protected virtual DataTable CreateDataTable()
		{
			DataTable mappedDataTable = new DataTable();

			mappedDataTable.TableName = "tbl_server_status";
			DataColumn mappedDataColumn;

			// The column name "Data_type" is what MapRow and Update(DataTable) index by. The
			// caption keeps the database column name.
			mappedDataColumn = mappedDataTable.Columns.Add("Data_type", typeof(string));
			mappedDataColumn.Caption = Data_typeColumnName;
			mappedDataColumn.MaxLength = 256;
			mappedDataColumn.AllowDBNull = false;

			mappedDataColumn = mappedDataTable.Columns.Add("Last_updated", typeof(DateTime));
			mappedDataColumn.Caption = Last_updatedColumnName;
			mappedDataColumn.AllowDBNull = false;


			return mappedDataTable;
		}


		/// <summary>
		/// Adds a named parameter to an IDbCommand.
		/// </summary>
		/// <returns><see cref="IDbDataParameter"/></returns>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			// Maps each parameter name to its DbType. Any name not listed here throws, so a new
			// column needs its own case.
			switch (paramName)
			{
				case "Data_type":
				{
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				}
				case "Last_updated":
				{
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				}
				default:
				{
					throw new ArgumentException( "Unknown parameter name (" + paramName + ")." );
				}
			}
		}


	}
}
