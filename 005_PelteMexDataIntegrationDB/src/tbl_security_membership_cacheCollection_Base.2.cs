namespace PelteMex.Data.IntegrationDB
{
	using System;
	using System.Data;
	using System.Collections;

	/// <summary>
	/// The base class for <see cref="tbl_security_membership_cacheCollection"/> that
	/// represents the Data Access Layer for the tbl_security_membership_cache Database Table/View/etc.
	/// </summary>
	[Serializable]
	public abstract class tbl_security_membership_cacheCollection_Base
	{
		/// <summary>
		/// A constant that represents the Key_ Column Name for tbl_security_membership_cache
		/// </summary>
		public const string Key_ColumnName = "key";
		/// <summary>
		/// A constant that represents the Type Column Name for tbl_security_membership_cache
		/// </summary>
		public const string TypeColumnName = "type";
		/// <summary>
		/// A constant that represents the Value Column Name for tbl_security_membership_cache
		/// </summary>
		public const string ValueColumnName = "value";

		private TfsIntegration _db;

		///<summary>
		/// Creates a new instance of the <see cref="tbl_security_membership_cacheCollection_Base"/> class.
		///</summary>
		///<param name="db"></param>
		public tbl_security_membership_cacheCollection_Base (TfsIntegration db)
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
		/// <returns><see cref="tbl_security_membership_cacheRow"/>[]</returns>
		public virtual tbl_security_membership_cacheRow[] GetAll()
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
		/// Gets a record from the tbl_security_membership_cache table using the specified <paramref name="whereSql"/>.
		/// </summary>
		/// <param name="whereSql"></param>
		/// <returns><see cref="tbl_security_membership_cacheRow"/></returns>
		public tbl_security_membership_cacheRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			const string orderBySql = null;
			// In this class the total is an out parameter, and it is always computed. Even this
			// single-row lookup reads the whole result set.
			tbl_security_membership_cacheRow[] table = GetAsArray(whereSql, orderBySql, 0, 1, out totalRecordCount);
			if(table.Length > 0)
			{
				return table[0];
			}
			return null;
		}

		/// <summary>
		/// Gets an array of tbl_security_membership_cacheRow objects that are contained in this table.
		/// </summary>
		/// <returns><see cref="tbl_security_membership_cacheRow"/>[]</returns>
		public tbl_security_membership_cacheRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// The initial -1 is overwritten. The out parameter always receives the full row count.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, out totalRecordCount);
		}

		/// <summary>
		/// Gets an array of tbl_security_membership_cacheRow objects that are contained in this table.
		/// </summary>
		/// <returns><see cref="tbl_security_membership_cacheRow"/>[]</returns>
		public virtual tbl_security_membership_cacheRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, out int totalRecordCount)
		{
			using( IDataReader reader = _db.ExecuteReader( CreateGetCommand(whereSql, orderBySql) ) )
			{
				return MapRecords(reader, startIndex, length, out totalRecordCount);
			}
		}

		/// <summary>
		/// Gets a <see cref="DataTable"/> that contains tbl_security_membership_cacheRow objects that are contained in this table.
		/// </summary>
		/// <returns><see cref="DataTable"/></returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, out totalRecordCount);
		}

		/// <summary>
		/// Gets a <see cref="DataTable"/> that contains tbl_security_membership_cacheRow objects that are contained in this table.
		/// </summary>
		/// <returns><see cref="DataTable"/></returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, out int totalRecordCount)
		{
			using( IDataReader reader = _db.ExecuteReader( CreateGetCommand(whereSql, orderBySql) ) )
			{
				return MapRecordsToDataTable(reader, startIndex, length, out totalRecordCount);
			}
		}

		/// <summary>
		/// Creates a <see cref="IDbCommand"/> to get records.
		/// </summary>
		/// <returns><see cref="IDbCommand"/></returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string SQL = "SELECT * FROM [dbo].[tbl_security_membership_cache]";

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
		/// Retrieves a single tbl_security_membership_cacheRow object based on its primary key.
		/// </summary>
		/// <returns><see cref="tbl_security_membership_cacheRow"/></returns>
		public virtual tbl_security_membership_cacheRow GetByPrimaryKey(string key_, string type)
		{
			// The key is composite. Both key and type must match for the lookup, and the same
			// holds for update and delete.
			string whereSql = "[key]=" + _db.CreateSqlParameterName("Key_");
			whereSql += " AND [type]=" + _db.CreateSqlParameterName("Type");

			IDbCommand selectCommand = CreateGetCommand(whereSql, null);
			AddParameter(selectCommand, "Key_", key_);
			AddParameter(selectCommand, "Type", type);

			tbl_security_membership_cacheRow[] rows = MapRecords(selectCommand);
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
		/// Inserts a tbl_security_membership_cacheRow object into the database.
		/// </summary>
		/// <param name="value"></param>
		public virtual void Insert(tbl_security_membership_cacheRow value)
		{
			string SQL = "INSERT INTO [dbo].[tbl_security_membership_cache] ([key], [type], [value]) VALUES (";
			SQL += _db.CreateSqlParameterName("Key_");
			SQL += ", ";
			SQL += _db.CreateSqlParameterName("Type");
			SQL += ", ";
			SQL += _db.CreateSqlParameterName("Value");
			SQL += ")";

			IDbCommand insertCommand = _db.CreateCommand(SQL);
			AddParameter(insertCommand, "Key_", value.Key_);
			AddParameter(insertCommand, "Type", value.Type);
			AddParameter(insertCommand, "Value", value.Value);

			insertCommand.ExecuteNonQuery();
		}


		/// <summary>
		/// Updates a tbl_security_membership_cacheRow object to the database.
		/// </summary>
		/// <param name="value"></param>
		public virtual bool Update(tbl_security_membership_cacheRow value)
		{
			string SQL = "UPDATE [dbo].[tbl_security_membership_cache] SET [value]=" + _db.CreateSqlParameterName("Value");
			SQL += " WHERE [key]=" + _db.CreateSqlParameterName("Key_");
			SQL += " AND [type]=" + _db.CreateSqlParameterName("Type");

			IDbCommand updateCommand = _db.CreateCommand(SQL);
			AddParameter(updateCommand, "Value", value.Value);
			AddParameter(updateCommand, "Key_", value.Key_);
			AddParameter(updateCommand, "Type", value.Type);

			// Only value is updated. Key and type identify the row and are never changed here.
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
			// Rows are walked from last to first, because accepting a Deleted row removes it from
			// the collection.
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
							// Uses the DataTable column names "Key_" and "Type", which differ from
							// the database columns "key" and "type".
							DeleteByPrimaryKey((string)row["Key_"],(string)row["Type"]);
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
		/// Deletes a tbl_security_membership_cacheRow object from the database.
		/// </summary>
		/// <param name="value"></param>
		public bool Delete(tbl_security_membership_cacheRow value)
		{
			return DeleteByPrimaryKey(value.Key_, value.Type);
		}

		/// <summary>
		/// Deletes a row from the tbl_security_membership_cache table by its primary key.
		/// </summary>
		/// <returns>True if the row was deleted successfully, false otherwise.</returns>
		public virtual bool DeleteByPrimaryKey(string key_, string type)
		{
			string whereSql = "[key]=" + _db.CreateSqlParameterName("Key_");
			whereSql += " AND [type]=" + _db.CreateSqlParameterName("Type");

			IDbCommand deleteCommand = CreateDeleteCommand(whereSql);
			AddParameter(deleteCommand, "Key_", key_);
			AddParameter(deleteCommand, "Type", type);

			return (0 < deleteCommand.ExecuteNonQuery());
		}

		/// <summary>
		/// Deletes records from the tbl_security_membership_cache table.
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
			string SQL = "DELETE FROM [dbo].[tbl_security_membership_cache]";

			if (whereSql != null && whereSql.Length > 0)
			{
				SQL += " WHERE " + whereSql;
			}

			return _db.CreateCommand( SQL );
		}

		/// <summary>
		/// Deletes all records in the tbl_security_membership_cache table.
		/// </summary>
		/// <returns>Returns the number of rows affected.</returns>
		public int DeleteAll()
		{
			// An empty filter means there is no WHERE clause, so every cache row is deleted.
			return Delete("");
		}


		/// <summary>
		/// Maps all records in an IDataReader to an array of tbl_security_membership_cacheRow objects.
		/// </summary>
		/// <returns><see cref="tbl_security_membership_cacheRow"/>[]</returns>
		protected tbl_security_membership_cacheRow[] MapRecords(IDbCommand command)
		{
			using( IDataReader reader = _db.ExecuteReader(command) )
			{
				return MapRecords( reader );
			}
		}

		/// <summary>
		/// Maps all records in an IDataReader to an array of tbl_security_membership_cacheRow objects.
		/// </summary>
		/// <returns><see cref="tbl_security_membership_cacheRow"/>[]</returns>
		protected tbl_security_membership_cacheRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, out totalRecordCount);
		}

		/// <summary>
		/// Maps a subset of all records in an IDataReader to an array of tbl_security_membership_cacheRow objects
		/// and provides the total record count.
		/// </summary>
		/// <returns><see cref="tbl_security_membership_cacheRow"/>[]</returns>
		protected virtual tbl_security_membership_cacheRow[] MapRecords(IDataReader reader, int startIndex, int length, out int totalRecordCount)
		{
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			int key_ColumnIndex = reader.GetOrdinal(Key_ColumnName);
			int typeColumnIndex = reader.GetOrdinal(TypeColumnName);
			int valueColumnIndex = reader.GetOrdinal(ValueColumnName);

			ArrayList results = new ArrayList();

			// totalRecordCount doubles as the zero-based row index. It ends up as the total number
			// of rows read, because the loop never stops early.
			totalRecordCount = 0;
			for (; reader.Read(); totalRecordCount++)
			{
				// The row is kept if its index falls between startIndex and startIndex + length -
				// 1. For example, with startIndex 2 and length 3, indexes 2, 3 and 4 are kept.
				if (totalRecordCount >= startIndex && (totalRecordCount < (startIndex + length) || length == -1))
				{
					// Record is within the data range desired
					tbl_security_membership_cacheRow record = new tbl_security_membership_cacheRow();
					results.Add(record);

					record.Key_ = System.Convert.ToString(reader.GetValue(key_ColumnIndex));

					record.Type = System.Convert.ToString(reader.GetValue(typeColumnIndex));

					record.Value = System.Convert.ToString(reader.GetValue(valueColumnIndex));
				}
			}

			return (tbl_security_membership_cacheRow[])results.ToArray( typeof(tbl_security_membership_cacheRow) );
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
			// The 0 is ignored, because the out parameter is reassigned inside the call.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, out totalRecordCount);
		}

		/// <summary>
		/// Maps a subset of all records in an IDataReader to a DataTable
		/// and provides the total record count.
		/// </summary>
		/// <returns><see cref="DataTable"/></returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, out int totalRecordCount)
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

			totalRecordCount = 0;

			DataTable table = this.CreateDataTable();
			table.BeginLoadData();

			object[] values = new object[fieldCount];

			// Every row is read to the end to count the total, even after the page has been
			// filled.
			for (; reader.Read(); totalRecordCount++)
			{
				if (totalRecordCount >= startIndex && (totalRecordCount < (startIndex + length) || length == -1))
				{
					// Record is within the data range desired
					reader.GetValues(values);

					// Rows are loaded as Unchanged, so Update(DataTable) will not insert them
					// again. The shared values buffer is copied on each load.
					table.LoadDataRow(values, true);
				}
			}

			table.EndLoadData();
			return table;
		}

		/// <summary>
		/// Creates an IDataParameter and assigns it the specified
		/// value as a tbl_security_membership_cacheRow object.
		/// </summary>
		/// <returns><see cref="IDataParameter"/>tbl_security_membership_cacheRow</returns>
		protected virtual tbl_security_membership_cacheRow MapRow(DataRow row)
		{
			tbl_security_membership_cacheRow mappedObject = new tbl_security_membership_cacheRow();
			DataTable dataTable = row.Table;

			DataColumn dataColumn;

			// Looked up by DataTable column name. A null cell leaves the property at its default.
			dataColumn = dataTable.Columns["Key_"];
			if ( !row.IsNull(dataColumn) )
			{
				mappedObject.Key_ = (string)row[dataColumn];
			}
			dataColumn = dataTable.Columns["Type"];
			if ( !row.IsNull(dataColumn) )
			{
				mappedObject.Type = (string)row[dataColumn];
			}
			dataColumn = dataTable.Columns["Value"];
			if ( !row.IsNull(dataColumn) )
			{
				mappedObject.Value = (string)row[dataColumn];
			}

			return mappedObject;
		}

		/// <summary>
		/// Creates a DataTable with the schema for the tbl_security_membership_cache table
		/// using the exact same DataTable name and Column Names as the stored procedures.
		/// </summary>
		/// <returns><see cref="DataTable"/>tbl_security_membership_cache</returns>
		protected virtual DataTable CreateDataTable()
		{
			DataTable mappedDataTable = new DataTable();

			mappedDataTable.TableName = "tbl_security_membership_cache";
			DataColumn mappedDataColumn;

			mappedDataColumn = mappedDataTable.Columns.Add("Key_", typeof(string));
			mappedDataColumn.Caption = Key_ColumnName;
			mappedDataColumn.MaxLength = 256;
			mappedDataColumn.AllowDBNull = false;

			mappedDataColumn = mappedDataTable.Columns.Add("Type", typeof(string));
			mappedDataColumn.Caption = TypeColumnName;
			mappedDataColumn.MaxLength = 256;
			mappedDataColumn.AllowDBNull = false;

			mappedDataColumn = mappedDataTable.Columns.Add("Value", typeof(string));
			mappedDataColumn.Caption = ValueColumnName;
			// No MaxLength is set for Value, unlike the two key columns.
			mappedDataColumn.AllowDBNull = false;


			return mappedDataTable;
		}


		/// <summary>
		/// Adds a named parameter to an IDbCommand.
		/// </summary>
		/// <returns><see cref="IDbDataParameter"/></returns>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			// Any parameter name not listed here throws, so a new column needs its own case.
			switch (paramName)
			{
				case "Key_":
				{
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				}
				case "Type":
				{
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				}
				case "Value":
				{
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				}
				default:
				{
					throw new ArgumentException( "Unknown parameter name (" + paramName + ")." );
				}
			}
		}


	}
}
