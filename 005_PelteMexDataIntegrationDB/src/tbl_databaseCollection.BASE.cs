using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// The base class for <see cref="tbl_databaseCollection"/> that
	/// represents the Data Access Layer for the tbl_database database table/view.
	/// </summary>
	[System.Serializable]
	public abstract class tbl_databaseCollection_Base
	{

	#region Constructor

		/// <summary>
		/// Creates a new instance of the tbl_databaseCollection class.
		/// </summary>
		public tbl_databaseCollection_Base(TfsIntegration db)
		{
			// The TfsIntegration instance is kept for the lifetime of the object and supplies
			// every command and reader.
			_db = db;
		}

	#endregion Constructor

	#region Database property

		/// <summary>
		/// Gets a reference to the <see cref="TfsIntegration"/> instance that this
    /// type was loaded from.
		/// </summary>
		protected TfsIntegration Database
		{
			get { return _db; }
		}

	#endregion Database property

	#region Data retrieval methods

	#region GetAll...

		/// <summary>
		/// Gets all rows from the tbl_database table.
		/// </summary>
		/// <remarks>
		/// Returns an empty array if no rows are found.
		/// </remarks>
		public virtual tbl_databaseRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// Gets all rows from the tbl_database table.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// Creates a <see cref="IDbCommand"/> command to get all rows from the tbl_database table.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

	#endregion GetAll...

	#region GetRow...

		/// <summary>
		/// Gets a single record from the database that matches the search criteria
		/// supplied in the SQL WHERE clause.
		/// </summary>
		/// <param name="whereSql">The SQL WHERE clause to use when looking 
		/// up the record in the database.</param>
		/// <returns>
		/// If a record is found in the database that matches the search criteria, a 
		/// <see cref="tbl_databaseRow"/> object is returned; otherwise null is returned.
		/// </returns>
		public tbl_databaseRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;

			// A length of 1 with a total of -1 stops the read after the first match. Null is
			// returned when there is none.
			tbl_databaseRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (rows.Length > 0)
				return rows[0];
			else
				return null;
		}

	#endregion GetRow...

	#region GetAsArray...

		/// <summary>
		/// Fills an array of tbl_databaseRow objects with records from the tbl_database table.
		/// </summary>
		/// <param name="whereSql">Search criteria. Can be null.</param>
		/// <param name="orderBySql">Sort expression. Can be null.</param>
		/// <returns>
		/// Returns an array of <see cref="tbl_databaseRow"/> objects.
		/// </returns>
		public tbl_databaseRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;

			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Fills an array of tbl_databaseRow objects with records from the tbl_database table.
		/// </summary>
		/// <param name="whereSql">Search criteria. Can be null.</param>
		/// <param name="orderBySql">Sort expression. Can be null.</param>
		/// <param name="startIndex">Record number to start with.</param>
		/// <param name="length">Maximum number of tbl_databaseRows to return.</param>
		/// <param name="totalRecordCount">Pass 0 to receive the total record count
		/// in the table that matches the search criteria; otherwise this parameter
		/// returns -1 to indicate that the total record count is unknown.
		/// </param>
		/// <returns>
		/// Returns an array of tbl_databaseRow objects.
		/// </returns>
		public virtual tbl_databaseRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

	#endregion GetAsArray...

	#region GetAsDataTable...

		/// <summary>
		/// Gets records from the tbl_database table as a <see cref="DataTable"/>.
		/// </summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;

			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Gets records from the tbl_database table as a <see cref="DataTable"/>.
		/// </summary>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

	#endregion GetAsDataTable...

	#region CreateGetCommand...

    /// <summary>
    /// Creates a command object with a SELECT statement that is used internally for 
    /// all retrieval methods (with the exception of GetAll()).
    /// </summary>
    /// <param name="whereSql">The SQL WHERE clause to append to the command.</param>
    /// <param name="orderBySql">The SQL ORDER BY expression to append to the command.</param>
    protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
    {
      // DISTINCT collapses rows that share the same dbname and servername pair, so each pair
      // appears once however many registry entries reference it. The column order here is dbname
      // then servername.
      string sqlCommand = @"SELECT DISTINCT dbname,servername FROM [dbo].[tbl_database]";
      // Add WHERE clause if it is provided.
      if (null != whereSql && 0 < whereSql.Length)
        sqlCommand += @" WHERE " + whereSql;
      // Add ORDER BY clause if it is provided.
      if (null != orderBySql && 0 < orderBySql.Length)
        sqlCommand += @" ORDER BY " + orderBySql;

      return _db.CreateCommand(sqlCommand);
    }

	#endregion CreateGetCommand...

	#region GetByPrimaryKey...

		/// <summary>
		/// Gets a row from the tbl_database table by its primary key.
		/// </summary>
		/// <remarks>
		/// Returns null if no row matches the given key.
		/// </remarks>
		public virtual tbl_databaseRow GetByPrimaryKey(int fk_registry_entry_id, string name)
		{
			string whereSql = "[fk_registry_entry_id]=" + _db.CreateSqlParameterName("Fk_registry_entry_id")
				+ " AND [name]=" + _db.CreateSqlParameterName("Name");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "Fk_registry_entry_id", fk_registry_entry_id);
			AddParameter(cmd, "Name", name);
			// Only the first mapped row is returned. The result is null when nothing matches the
			// key pair.
			tbl_databaseRow[] rows = MapRecords(cmd);
			if (rows.Length != 0)
				return rows[0];
			else
				return null;
		}

	#endregion GetByPrimaryKey...

	#region GetByFk_registry_entry_id...

		/// <summary>
		/// Gets rows from the tbl_database table by its 'FK_registry_entry_id' foreign key.
		/// </summary>
		/// <remarks>
		/// Returns an empty array if no rows match the given key.
		/// </remarks>
		public virtual tbl_databaseRow[] GetByFk_registry_entry_id(int fk_registry_entry_id)
		{
			return MapRecords(CreateGetByFk_registry_entry_idCommand(fk_registry_entry_id));
		}

		/// <summary>
		/// Gets rows from the tbl_database table by its 'FK_registry_entry_id' foreign key.
		/// </summary>
		/// <remarks>
		/// Returns an empty <see cref="DataTable"/> if no rows match the given key.
		/// </remarks>
		public virtual DataTable GetByFk_registry_entry_idAsDataTable(int fk_registry_entry_id)
		{
			return MapRecordsToDataTable(CreateGetByFk_registry_entry_idCommand(fk_registry_entry_id));
		}

		/// <summary>
		/// Creates a <see cref="IDbCommand"/> command to get rows from the tbl_database table by its FK_registry_entry_id foreign key.
		/// </summary>
		protected virtual IDbCommand CreateGetByFk_registry_entry_idCommand(int fk_registry_entry_id)
		{
			string whereSql = "";
			whereSql += "[fk_registry_entry_id]=" + _db.CreateSqlParameterName("Fk_registry_entry_id");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "Fk_registry_entry_id", fk_registry_entry_id);
			return cmd;
		}

	#endregion GetByFk_registry_entry_id...

	#endregion Data retrieval methods

	#region Data insert methods

	#region Insert

		/// <summary>
		/// Inserts the row into the database.
		/// </summary>
		public virtual void Insert(tbl_databaseRow value)
		{
			// Create command
			string sql = "INSERT INTO [dbo].[tbl_database] ([fk_registry_entry_id], [name], " +
				"[dbname], [servername], [connection], [excludebackup]) VALUES (" + _db.CreateSqlParameterName("Fk_registry_entry_id") + ", " + _db.CreateSqlParameterName("Name") + ", " +
				_db.CreateSqlParameterName("Dbname") + ", " + _db.CreateSqlParameterName("Servername") + ", " + _db.CreateSqlParameterName("Connection") + ", " +
				_db.CreateSqlParameterName("Excludebackup") + ")";
			// All six values are bound as parameters. The names must match the cases in
			// AddParameter, which chooses Boolean for Excludebackup and String for the text
			// columns.
			IDbCommand cmd = _db.CreateCommand(sql);
      
			AddParameter(cmd, "Fk_registry_entry_id", value.Fk_registry_entry_id);
			AddParameter(cmd, "Name", value.Name);
			AddParameter(cmd, "Dbname", value.Dbname);
			AddParameter(cmd, "Servername", value.Servername);
			AddParameter(cmd, "Connection", value.Connection);
			AddParameter(cmd, "Excludebackup", value.Excludebackup);
      
			// Execute command
			cmd.ExecuteNonQuery();
		}

	#endregion Insert

	#endregion Data insert methods

	#region Data update methods

	#region Update

		/// <summary>
		/// Saves all changes to the database.
		/// </summary>
		/// <remarks>
		/// Returns true if a row was changed in the database; otherwise false.
		/// </remarks>
		public virtual bool Update(tbl_databaseRow value)
		{
			// Create command
			string sql = 
				"UPDATE [dbo].[tbl_database] SET [dbname]=" + _db.CreateSqlParameterName("Dbname") + ", [servername]=" + _db.CreateSqlParameterName("Servername") + 
				", [connection]=" + _db.CreateSqlParameterName("Connection") + ", [excludebackup]=" + _db.CreateSqlParameterName("Excludebackup") + 
				" WHERE [fk_registry_entry_id]=" + _db.CreateSqlParameterName("Fk_registry_entry_id") +
				" AND [name]=" + _db.CreateSqlParameterName("Name");
      IDbCommand cmd = _db.CreateCommand(sql);
      
			// The key columns are bound only for the WHERE clause. This update rewrites the four
			// data columns and leaves fk_registry_entry_id and name unchanged.
			AddParameter(cmd, "Dbname", value.Dbname);
			AddParameter(cmd, "Servername", value.Servername);
			AddParameter(cmd, "Connection", value.Connection);
			AddParameter(cmd, "Excludebackup", value.Excludebackup);
			AddParameter(cmd, "Fk_registry_entry_id", value.Fk_registry_entry_id);
			AddParameter(cmd, "Name", value.Name);
      
			// Execute command
			return 0 != cmd.ExecuteNonQuery();
		}

	#endregion Update

	#region Update - DataTable...


		/// <summary>
		/// Saves all changes made in the DataTable back to the database.
		/// </summary>
		/// <remarks>
		/// The table structure must match the row structure or a 
		/// <see cref="ArgumentException"/> is thrown.
		/// </remarks>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Saves all changes made in the DataTable back to the database.
		/// </summary>
		/// <remarks>
		/// The table structure must match the row structure or a 
		/// <see cref="ArgumentException"/> is thrown.
		/// </remarks>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			// Iterate over each row
			DataRowCollection rows = table.Rows;
			// Iterating from the last row keeps indexes valid when AcceptChanges removes a deleted
			// row from the collection.
			for (int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					// Only Added, Deleted and Modified rows are written. Without acceptChanges,
					// the states persist and the same changes are sent again on the next call.
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// Deleted rows have no current version, so the deletion is undone to read
						// the key and then redone in the finally block. The row therefore stays
						// marked deleted whether or not the database delete succeeds.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((int)row["Fk_registry_entry_id"], (string)row["Name"]);
						}
						finally
						{
							// Ensure this row can't be found and deleted again in the database.
							row.Delete();
						}
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}

	#endregion Update - DataTable...

	#endregion Data update methods

	#region Data delete methods

	#region Delete(tbl_databaseRow value)

    /// <summary>
    /// Deletes the row from the database.
    /// </summary>
    public bool Delete(tbl_databaseRow value)
    {
			return DeleteByPrimaryKey(value.Fk_registry_entry_id, value.Name);
    }

	#endregion Delete(tbl_databaseRow value)

	#region DeleteByPrimaryKey

		/// <summary>
		/// Deletes a row from the tbl_database table by primary key.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int fk_registry_entry_id, string name)
		{
			string whereSql = "[fk_registry_entry_id]=" + _db.CreateSqlParameterName("Fk_registry_entry_id")
				+ " AND [name]=" + _db.CreateSqlParameterName("Name");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "Fk_registry_entry_id", fk_registry_entry_id);
			AddParameter(cmd, "Name", name);
			// True means at least one row matched the key pair and was removed.
			return 0 < cmd.ExecuteNonQuery();
		}

	#endregion DeleteByPrimaryKey

	#region DeleteByFk_registry_entry_id

		/// <summary>
		/// Deletes rows from the tbl_database table by the foreign key FK_registry_entry_id.
		/// </summary>
		/// <returns>Returns the number of rows deleted.</returns>
		public int DeleteByFk_registry_entry_id(int fk_registry_entry_id)
		{
			// delete the rows
			return CreateDeleteByFk_registry_entry_idCommand(fk_registry_entry_id).ExecuteNonQuery();
		}

		/// <summary>
		/// Creates a <see cref="IDbCommand"/> to delete rows in the tbl_database table by its FK_registry_entry_id foreign key.
		/// </summary>
		protected virtual IDbCommand CreateDeleteByFk_registry_entry_idCommand(int fk_registry_entry_id)
		{
			string whereSql = "";
			whereSql += "[fk_registry_entry_id]=" + _db.CreateSqlParameterName("Fk_registry_entry_id");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "Fk_registry_entry_id", fk_registry_entry_id);
			return cmd;
		}

	#endregion DeleteByFk_registry_entry_id

	#region Delete(string whereSql)

		/// <summary>
		/// Deletes records from the tbl_database table that matches a specified criteria.
		/// </summary>
		/// <returns>Returns the number of rows deleted.</returns>
		public int Delete(string whereSql)
		{
			// A null or empty whereSql removes every row, which is what DeleteAll uses.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// Creates a <see cref="IDbCommand"/> to delete rows in the tbl_database table.
		/// </summary>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sqlCommand = @"DELETE FROM [dbo].[tbl_database]";
			if (null != whereSql && 0 < whereSql.Length)
				sqlCommand += " WHERE " + whereSql;

      return _db.CreateCommand(sqlCommand);
		}

	#endregion Delete(string whereSql)

	#region DeleteAll...

		/// <summary>
		/// Deletes all records from the tbl_database table.
		/// </summary>
		/// <returns>Returns the number of rows deleted.</returns>
		public int DeleteAll()
		{
			return Delete("");
		}

	#endregion DeleteAll...

	#endregion Data delete methods

	#region MapRecords...

	#region MapRecords(IDbCommand cmd)

    /// <summary>
    /// Maps the result set of the specified command object into an array
    /// of row objects.
    /// </summary>
    /// <remarks>
    /// An empty array is returned if no rows are found.
    /// </remarks>
    protected tbl_databaseRow[] MapRecords(IDbCommand command)
    {
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
    }

	#endregion MapRecords(IDbCommand cmd)

		#region MapRecords(IDataReader reader)

		/// <summary>
		/// Maps the current result set of the specified IDataReader into an array
		/// of row objects. The reader is not closed by this method.
		/// </summary>
		/// <remarks>
		/// <para>The provider is expected to return data in ordinal order (as specified in SQL statement).</para>
		/// <para>An empty array is returned if no rows are found.</para>
		/// </remarks>
		protected tbl_databaseRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Maps the current result set of the specified IDataReader into an array
		/// of row objects. The reader is not closed by this method.
		/// </summary>
		/// <remarks>
		/// <para>The provider is expected to return data in ordinal order (as specified in SQL statement).</para>
		/// <para>An empty array is returned if no rows are found.</para>
		/// <para>
		/// You can specify an index and number of rows to map.
		/// The totalRecordCount parameter can help with creating pagination logic.
		/// </para>
		/// </remarks>
		protected virtual tbl_databaseRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
      
      
			// All six ordinals are resolved by name before reading. Any column absent from the
			// result set makes GetOrdinal throw here.
			int Fk_registry_entry_idColumnIndex = reader.GetOrdinal(Fk_registry_entry_idColumnName);
			int NameColumnIndex = reader.GetOrdinal(NameColumnName);
			int DbnameColumnIndex = reader.GetOrdinal(DbnameColumnName);
			int ServernameColumnIndex = reader.GetOrdinal(ServernameColumnName);
			int ConnectionColumnIndex = reader.GetOrdinal(ConnectionColumnName);
			int ExcludebackupColumnIndex = reader.GetOrdinal(ExcludebackupColumnName);

			ArrayList tbl_databaseRowArray = new ArrayList();
			int currentIndex = -startIndex;
      
			// Iterate over rows returned in the query, starting from <startIndex>
			while (reader.Read())
			{
				currentIndex++;
				// Same paging scheme as the other mapper. For example, startIndex 2 and length 3
				// map the third to fifth rows read.
				if (currentIndex > 0 && currentIndex <= length)
				{
					tbl_databaseRow tbl_databaseRowObject = new tbl_databaseRow();
					tbl_databaseRowArray.Add(tbl_databaseRowObject);

					tbl_databaseRowObject.Fk_registry_entry_id = Convert.ToInt32(reader.GetValue(Fk_registry_entry_idColumnIndex));
					tbl_databaseRowObject.Name = Convert.ToString(reader.GetValue(NameColumnIndex));
					tbl_databaseRowObject.Dbname = Convert.ToString(reader.GetValue(DbnameColumnIndex));
					tbl_databaseRowObject.Servername = Convert.ToString(reader.GetValue(ServernameColumnIndex));
					tbl_databaseRowObject.Connection = Convert.ToString(reader.GetValue(ConnectionColumnIndex));
					// Excludebackup is converted from whatever the provider returns.
					// Convert.ToBoolean accepts bool and numeric values, with non-zero meaning
					// true.
					tbl_databaseRowObject.Excludebackup = Convert.ToBoolean(reader.GetValue(ExcludebackupColumnIndex));

          // The early exit applies only when no total was requested. A totalRecordCount of 0 keeps
          // reading so the count can be computed.
          if (currentIndex == length && totalRecordCount != 0)
						break;
				}
			}
      
			// With a total requested, currentIndex + startIndex equals the rows read. For example,
			// 7 rows with startIndex 2 give 5 + 2 = 7. Otherwise the result is -1.
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;
      
			return (tbl_databaseRow[])tbl_databaseRowArray.ToArray(typeof(tbl_databaseRow));
		}

  #endregion MapRecords(IDataReader reader)

  #region MapRecordsToDataTable(IDbCommand command)

    /// <summary>
    /// Maps the result set of a IDataReader object into a new <see cref="DataTable"/> object.
    /// </summary>
    /// <param name="command">The <see cref="IDbCommand"/> with the select statement.</param>
    protected DataTable MapRecordsToDataTable(IDbCommand command)
    {
      using (IDataReader reader = _db.ExecuteReader(command))
      {
        return MapRecordsToDataTable(reader);
      }
    }

  #endregion MapRecordsToDataTable(IDbCommand command)

  #region MapRecordsToDataTable(IDataReader reader)

    /// <summary>
    /// Maps the current result set of the specified IDataReader into a new
    /// <see cref="DataTable"/> object. The reader is not closed by this method.
    /// </summary>
    protected DataTable MapRecordsToDataTable(IDataReader reader)
    {
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
    }

  #endregion MapRecordsToDataTable(IDataReader reader)

  #region MapRecordsToDataTable(IDataReader reader, int startIndex, int length)

    /// <summary>
    /// Maps the current result set of the specified IDataReader into a new
    /// <see cref="DataTable"/> object. The reader is not closed by this method.
		/// </summary>
		/// <remarks>
		/// <para>The provider is expected to return data in ordinal order (as specified in SQL statement).</para>
    /// <para>An empty <see cref="DataTable"/> is returned if no rows are found.</para>
		/// <para>
		/// You can specify an index and number of rows to map.
		/// The totalRecordCount parameter can help with creating pagination logic.
		/// </para>
    /// </remarks>
    protected virtual DataTable MapRecordsToDataTable(
      IDataReader reader, int startIndex, int length, ref int totalRecordCount)
    {
      if (startIndex < 0)
        throw new ArgumentOutOfRangeException("startIndex", startIndex, 
          "StartIndex cannot be less than zero.");
      if (length < 0)
        throw new ArgumentOutOfRangeException("length", length,
          "Length cannot be less than zero.");

      int fieldCount = reader.FieldCount;
      int currentIndex = -startIndex;
      DataTable table = CreateDataTable();
      // Constraints such as the non-null flags are checked when EndLoadData runs, not row by row.
      table.BeginLoadData();
			// The buffer is sized from the reader's field count, which for the default SELECT is
			// two. One array is reused across rows because LoadDataRow copies its values.
			object[] values = new object[fieldCount];
			// Iterate over rows returned in the query, starting from <startIndex>
      while (reader.Read())
      {
        currentIndex++;
        if (currentIndex > 0 && currentIndex <= length)
        {
					reader.GetValues(values);
					// Rows are loaded as Unchanged, so only later edits count as changes for
					// Update(DataTable).
					table.LoadDataRow(values, true);

          if (currentIndex == length && totalRecordCount != 0)
            break;
        }
			}
      table.EndLoadData();
      
      totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;
      
      return table;
    }

  #endregion MapRecordsToDataTable(IDataReader reader, int startIndex, int length)

  #region MapRow

    /// <summary>
    /// Maps a data row of a <see cref="DataTable"/> to an object.
    /// </summary>
    protected virtual tbl_databaseRow MapRow(DataRow row)
    {
			tbl_databaseRow mappedObject = new tbl_databaseRow();

      DataTable dataTable = row.Table;
      DataColumn dataColumn;

      // Column "fk_registry_entry_id"
      dataColumn = dataTable.Columns["Fk_registry_entry_id"];
			// NULL cells leave the property at its default. Each cast requires the column to hold
			// exactly that .NET type.
			if (!row.IsNull(dataColumn))
				mappedObject.Fk_registry_entry_id = (int)row[dataColumn];
      // Column "name"
      dataColumn = dataTable.Columns["Name"];
			if (!row.IsNull(dataColumn))
				mappedObject.Name = (string)row[dataColumn];
      // Column "dbname"
      dataColumn = dataTable.Columns["Dbname"];
			if (!row.IsNull(dataColumn))
				mappedObject.Dbname = (string)row[dataColumn];
      // Column "servername"
      dataColumn = dataTable.Columns["Servername"];
			if (!row.IsNull(dataColumn))
				mappedObject.Servername = (string)row[dataColumn];
      // Column "connection"
      dataColumn = dataTable.Columns["Connection"];
			if (!row.IsNull(dataColumn))
				mappedObject.Connection = (string)row[dataColumn];
      // Column "excludebackup"
      dataColumn = dataTable.Columns["Excludebackup"];
			if (!row.IsNull(dataColumn))
				mappedObject.Excludebackup = (bool)row[dataColumn];

			return mappedObject;
    }

  #endregion MapRow
  #region CreateDataTable

    /// <summary>
    /// Returns a <see cref="DataTable"/> object with the proper name and columns
    /// that is used as the base structure for the table methods.
    /// </summary>
    protected virtual DataTable CreateDataTable()
    {
      DataTable table = new DataTable();
      // This table has only Dbname and Servername, in that order. It matches the two fields of the
      // SELECT, so LoadDataRow can fill them by position.
      table.TableName = "tbl_database";

			DataColumn dataColumn;
      
			// Column "dbname"
      dataColumn = table.Columns.Add("Dbname", typeof(String));
      dataColumn.Caption = DbnameColumnName;
      dataColumn.MaxLength = 128;
      dataColumn.AllowDBNull = false;
			// Column "servername"
      dataColumn = table.Columns.Add("Servername", typeof(String));
      dataColumn.Caption = ServernameColumnName;
      dataColumn.MaxLength = 128;
      dataColumn.AllowDBNull = false;

			return table;
		}

	#endregion CreateDataTable

	#endregion MapRecords...

	#region AddParameter

		/// <summary>
		/// Adds a new <see cref="parameter"/> with the specified <paramref name="paramName"/>
		/// and value to the specified <paramref name="cmd"/> object.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(
			IDbCommand cmd, 
			string paramName,
			object value)
		{
			IDbDataParameter param;
      switch(paramName)
			{
				// Parameter names are tied to DbTypes here. A name with no case throws
				// ArgumentException, so new columns need an entry.
				case "Fk_registry_entry_id" : param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
      		break;
				case "Name" : param = _db.AddParameter(cmd, paramName, DbType.String, value);
      		break;
				case "Dbname" : param = _db.AddParameter(cmd, paramName, DbType.String, value);
      		break;
				case "Servername" : param = _db.AddParameter(cmd, paramName, DbType.String, value);
      		break;
				case "Connection" : param = _db.AddParameter(cmd, paramName, DbType.String, value);
      		break;
				case "Excludebackup" : param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
      		break;
        default : throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
      return param;
		}

	#endregion AddParameter

  #region Column names

    // ReSharper disable InconsistentNaming
    /// <summary>Name of the "fk_registry_entry_id" column (long form alias is Fk_registry_entry_id).</summary>
    public const string Fk_registry_entry_idColumnName = "fk_registry_entry_id";
    /// <summary>Name of the "name" column (long form alias is Name).</summary>
    public const string NameColumnName = "name";
    /// <summary>Name of the "dbname" column (long form alias is Dbname).</summary>
    public const string DbnameColumnName = "dbname";
    /// <summary>Name of the "servername" column (long form alias is Servername).</summary>
    public const string ServernameColumnName = "servername";
    /// <summary>Name of the "connection" column (long form alias is Connection).</summary>
    public const string ConnectionColumnName = "connection";
    /// <summary>Name of the "excludebackup" column (long form alias is Excludebackup).</summary>
    public const string ExcludebackupColumnName = "excludebackup";

    // ReSharper restore InconsistentNaming

  #endregion Column names

  #region global data

		// Database
		private TfsIntegration _db;

  #endregion global data
	}
}
