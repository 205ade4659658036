using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// The base class for <see cref="tbl_event_typeCollection"/> that
	/// represents the Data Access Layer for the tbl_event_type database table/view.
	/// </summary>
	[System.Serializable]
	public abstract class tbl_event_typeCollection_Base
	{

	#region Constructor

		/// <summary>
		/// Creates a new instance of the tbl_event_typeCollection class.
		/// </summary>
		public tbl_event_typeCollection_Base(TfsIntegration db)
		{
			// The instance is stored as given and used for every command. The commands never open
			// or close connections themselves.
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
		/// Gets all rows from the tbl_event_type table.
		/// </summary>
		/// <remarks>
		/// Returns an empty array if no rows are found.
		/// </remarks>
		public virtual tbl_event_typeRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// Gets all rows from the tbl_event_type table.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// Creates a <see cref="IDbCommand"/> command to get all rows from the tbl_event_type table.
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
		/// <see cref="tbl_event_typeRow"/> object is returned; otherwise null is returned.
		/// </returns>
		public tbl_event_typeRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;

			// A length of 1 with a total of -1 makes the mapper stop after the first matching row.
			// Any further matches are never read, and null comes back when nothing matches.
			tbl_event_typeRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (rows.Length > 0)
				return rows[0];
			else
				return null;
		}

	#endregion GetRow...

	#region GetAsArray...

		/// <summary>
		/// Fills an array of tbl_event_typeRow objects with records from the tbl_event_type table.
		/// </summary>
		/// <param name="whereSql">Search criteria. Can be null.</param>
		/// <param name="orderBySql">Sort expression. Can be null.</param>
		/// <returns>
		/// Returns an array of <see cref="tbl_event_typeRow"/> objects.
		/// </returns>
		public tbl_event_typeRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;

			// Int32.MaxValue as the length means no upper page bound. Passing -1 lets the mapper
			// stop as soon as that bound is reached, which in practice means at the end of the
			// data.
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Fills an array of tbl_event_typeRow objects with records from the tbl_event_type table.
		/// </summary>
		/// <param name="whereSql">Search criteria. Can be null.</param>
		/// <param name="orderBySql">Sort expression. Can be null.</param>
		/// <param name="startIndex">Record number to start with.</param>
		/// <param name="length">Maximum number of tbl_event_typeRows to return.</param>
		/// <param name="totalRecordCount">Pass 0 to receive the total record count
		/// in the table that matches the search criteria; otherwise this parameter
		/// returns -1 to indicate that the total record count is unknown.
		/// </param>
		/// <returns>
		/// Returns an array of tbl_event_typeRow objects.
		/// </returns>
		public virtual tbl_event_typeRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed when mapping returns. The paging rules, including the meaning
			// of totalRecordCount, are those of MapRecords.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

	#endregion GetAsArray...

	#region GetAsDataTable...

		/// <summary>
		/// Gets records from the tbl_event_type table as a <see cref="DataTable"/>.
		/// </summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;

			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Gets records from the tbl_event_type table as a <see cref="DataTable"/>.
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
      // Every read path, including GetAll and the key lookups, starts from this SELECT. The
      // clauses are appended as raw SQL text, so whereSql and orderBySql must already be valid SQL
      // fragments. A null or empty fragment leaves its clause out.
      string sqlCommand = @"SELECT * FROM [dbo].[tbl_event_type]";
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
		/// Gets a row from the tbl_event_type table by its primary key.
		/// </summary>
		/// <remarks>
		/// Returns null if no row matches the given key.
		/// </remarks>
		public virtual tbl_event_typeRow GetByPrimaryKey(int fk_registry_entry_id, string name)
		{
			// The parameter names built here must be the same strings passed to AddParameter
			// below, because AddParameter picks the DbType by name and throws for unknown names.
			string whereSql = "[fk_registry_entry_id]=" + _db.CreateSqlParameterName("Fk_registry_entry_id")
				+ " AND [name]=" + _db.CreateSqlParameterName("Name");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "Fk_registry_entry_id", fk_registry_entry_id);
			AddParameter(cmd, "Name", name);
			// The two key columns together identify at most one row, so only the first mapped row
			// is returned. If nothing matches, the result is null.
			tbl_event_typeRow[] rows = MapRecords(cmd);
			if (rows.Length != 0)
				return rows[0];
			else
				return null;
		}

	#endregion GetByPrimaryKey...

	#region GetByFk_registry_entry_id...

		/// <summary>
		/// Gets rows from the tbl_event_type table by its 'FK_registry_entry_id' foreign key.
		/// </summary>
		/// <remarks>
		/// Returns an empty array if no rows match the given key.
		/// </remarks>
		public virtual tbl_event_typeRow[] GetByFk_registry_entry_id(int fk_registry_entry_id)
		{
			return MapRecords(CreateGetByFk_registry_entry_idCommand(fk_registry_entry_id));
		}

		/// <summary>
		/// Gets rows from the tbl_event_type table by its 'FK_registry_entry_id' foreign key.
		/// </summary>
		/// <remarks>
		/// Returns an empty <see cref="DataTable"/> if no rows match the given key.
		/// </remarks>
		public virtual DataTable GetByFk_registry_entry_idAsDataTable(int fk_registry_entry_id)
		{
			return MapRecordsToDataTable(CreateGetByFk_registry_entry_idCommand(fk_registry_entry_id));
		}

		/// <summary>
		/// Creates a <see cref="IDbCommand"/> command to get rows from the tbl_event_type table by its FK_registry_entry_id foreign key.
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
		public virtual void Insert(tbl_event_typeRow value)
		{
			// Create command
			string sql = "INSERT INTO [dbo].[tbl_event_type] ([fk_registry_entry_id], [name], " +
				"[event_type_schema]) VALUES (" + _db.CreateSqlParameterName("Fk_registry_entry_id") + ", " + _db.CreateSqlParameterName("Name") + ", " +
				_db.CreateSqlParameterName("Event_type_schema") + ")";
			// The values are bound as parameters rather than concatenated, so name and schema text
			// reach the database unchanged. Nothing is returned, and any failure of the insert
			// surfaces as an exception from ExecuteNonQuery.
			IDbCommand cmd = _db.CreateCommand(sql);
      
			AddParameter(cmd, "Fk_registry_entry_id", value.Fk_registry_entry_id);
			AddParameter(cmd, "Name", value.Name);
			AddParameter(cmd, "Event_type_schema", value.Event_type_schema);
      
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
		public virtual bool Update(tbl_event_typeRow value)
		{
			// Create command
			string sql = 
				"UPDATE [dbo].[tbl_event_type] SET [event_type_schema]=" + _db.CreateSqlParameterName("Event_type_schema") + 
				" WHERE [fk_registry_entry_id]=" + _db.CreateSqlParameterName("Fk_registry_entry_id") +
				" AND [name]=" + _db.CreateSqlParameterName("Name");
      IDbCommand cmd = _db.CreateCommand(sql);
      
			// Only event_type_schema is written. The two key columns appear only in the WHERE
			// clause, so this method never changes a row's key.
			AddParameter(cmd, "Event_type_schema", value.Event_type_schema);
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
			// The loop runs backwards because AcceptChanges on a deleted row removes it from the
			// Rows collection. Walking from the end keeps the indexes of the rows still to be
			// visited valid.
			for (int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
						// Only Added, Deleted and Modified rows reach the database. Unchanged and
						// Detached rows are skipped. When acceptChanges is false, the rows keep
						// their state, so a second call sends the same changes again.
						Insert(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A row in the Deleted state exposes no current values, so it is restored
						// first to read its key. The key comes from its column values before the
						// deletion.
						row.RejectChanges();
						try
						{
							// The row is marked deleted again in the finally block, so even a
							// failing database delete leaves the DataTable showing the row as
							// deleted.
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

	#region Delete(tbl_event_typeRow value)

    /// <summary>
    /// Deletes the row from the database.
    /// </summary>
    public bool Delete(tbl_event_typeRow value)
    {
			// Returns true only when the database reports at least one affected row.
			return DeleteByPrimaryKey(value.Fk_registry_entry_id, value.Name);
    }

	#endregion Delete(tbl_event_typeRow value)

	#region DeleteByPrimaryKey

		/// <summary>
		/// Deletes a row from the tbl_event_type table by primary key.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int fk_registry_entry_id, string name)
		{
			string whereSql = "[fk_registry_entry_id]=" + _db.CreateSqlParameterName("Fk_registry_entry_id")
				+ " AND [name]=" + _db.CreateSqlParameterName("Name");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "Fk_registry_entry_id", fk_registry_entry_id);
			AddParameter(cmd, "Name", name);
			return 0 < cmd.ExecuteNonQuery();
		}

	#endregion DeleteByPrimaryKey

	#region DeleteByFk_registry_entry_id

		/// <summary>
		/// Deletes rows from the tbl_event_type table by the foreign key FK_registry_entry_id.
		/// </summary>
		/// <returns>Returns the number of rows deleted.</returns>
		public int DeleteByFk_registry_entry_id(int fk_registry_entry_id)
		{
			// delete the rows
			return CreateDeleteByFk_registry_entry_idCommand(fk_registry_entry_id).ExecuteNonQuery();
		}

		/// <summary>
		/// Creates a <see cref="IDbCommand"/> to delete rows in the tbl_event_type table by its FK_registry_entry_id foreign key.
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
		/// Deletes records from the tbl_event_type table that matches a specified criteria.
		/// </summary>
		/// <returns>Returns the number of rows deleted.</returns>
		public int Delete(string whereSql)
		{
			// A null or empty whereSql deletes every row in the table. DeleteAll relies on exactly
			// that.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// Creates a <see cref="IDbCommand"/> to delete rows in the tbl_event_type table.
		/// </summary>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sqlCommand = @"DELETE FROM [dbo].[tbl_event_type]";
			if (null != whereSql && 0 < whereSql.Length)
				sqlCommand += " WHERE " + whereSql;

      return _db.CreateCommand(sqlCommand);
		}

	#endregion Delete(string whereSql)

	#region DeleteAll...

		/// <summary>
		/// Deletes all records from the tbl_event_type table.
		/// </summary>
		/// <returns>Returns the number of rows deleted.</returns>
		public int DeleteAll()
		{
			// The empty string makes CreateDeleteCommand emit no WHERE clause.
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
    protected tbl_event_typeRow[] MapRecords(IDbCommand command)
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
		protected tbl_event_typeRow[] MapRecords(IDataReader reader)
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
		protected virtual tbl_event_typeRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Negative values are rejected because the skip counter and the upper bound both
			// assume non-negative numbers. A length of 0 is allowed and yields an empty array,
			// although the rows are still read when a total is requested.
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
      
      
			// Ordinals are looked up by name once, before the loop. The mapping therefore depends
			// on the result set containing these columns, not on their position, and a missing
			// column makes GetOrdinal throw before any row is read.
			int Fk_registry_entry_idColumnIndex = reader.GetOrdinal(Fk_registry_entry_idColumnName);
			int NameColumnIndex = reader.GetOrdinal(NameColumnName);
			int Event_type_schemaColumnIndex = reader.GetOrdinal(Event_type_schemaColumnName);

			ArrayList tbl_event_typeRowArray = new ArrayList();
			// startIndex is a count of rows to skip, so 0 means start at the first row. Because
			// the counter starts negative, rows before the page are read but never mapped.
			int currentIndex = -startIndex;
      
			// Iterate over rows returned in the query, starting from <startIndex>
			while (reader.Read())
			{
				currentIndex++;
				if (currentIndex > 0 && currentIndex <= length)
				{
					tbl_event_typeRow tbl_event_typeRowObject = new tbl_event_typeRow();
					tbl_event_typeRowArray.Add(tbl_event_typeRowObject);

					tbl_event_typeRowObject.Fk_registry_entry_id = Convert.ToInt32(reader.GetValue(Fk_registry_entry_idColumnIndex));
					tbl_event_typeRowObject.Name = Convert.ToString(reader.GetValue(NameColumnIndex));
					// event_type_schema may be NULL. In that case the property keeps its default
					// instead of receiving a converted DBNull.
					if (!reader.IsDBNull(Event_type_schemaColumnIndex))
						tbl_event_typeRowObject.Event_type_schema = Convert.ToString(reader.GetValue(Event_type_schemaColumnIndex));

          // The loop stops early only when the caller did not ask for a total. When
          // totalRecordCount is 0, the reader is drained to the end so the counter ends up
          // reflecting every matching row.
          if (currentIndex == length && totalRecordCount != 0)
						break;
				}
			}
      
			// When a total was requested, currentIndex plus startIndex gives the number of rows
			// read. For example, 23 rows with startIndex 10 leave currentIndex at 13, and 13 + 10
			// = 23. For any other input the result is reset to -1, which means the total is
			// unknown.
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;
      
			// The ArrayList is copied into a typed array before the caller's using block disposes
			// the reader. No row object depends on the reader after this returns.
			return (tbl_event_typeRow[])tbl_event_typeRowArray.ToArray(typeof(tbl_event_typeRow));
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
			// The total starts at 0 here, so the mapper reads every row. With an unbounded length,
			// this gives the same rows as passing -1.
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
      // The table layout from CreateDataTable must list columns in the same order as the reader's
      // fields. LoadDataRow fills the columns by position from the values array.
      DataTable table = CreateDataTable();
      // BeginLoadData suspends notifications, index upkeep and constraints while bulk loading.
      // EndLoadData re-enables them and can throw if a loaded row breaks a constraint.
      table.BeginLoadData();
			// The buffer is reused for every row. This is possible because LoadDataRow copies the
			// values into the new row.
			object[] values = new object[fieldCount];
			// Iterate over rows returned in the query, starting from <startIndex>
      while (reader.Read())
      {
        currentIndex++;
        if (currentIndex > 0 && currentIndex <= length)
        {
					reader.GetValues(values);
					// Passing true loads each row as Unchanged, so a later Update(DataTable) sends
					// only rows edited after loading.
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
    protected virtual tbl_event_typeRow MapRow(DataRow row)
    {
			tbl_event_typeRow mappedObject = new tbl_event_typeRow();

      DataTable dataTable = row.Table;
      DataColumn dataColumn;

      // Column "fk_registry_entry_id"
      dataColumn = dataTable.Columns["Fk_registry_entry_id"];
			// NULL cells are skipped, so the matching property keeps its default value. The casts
			// assume the column types set in CreateDataTable.
			if (!row.IsNull(dataColumn))
				mappedObject.Fk_registry_entry_id = (int)row[dataColumn];
      // Column "name"
      dataColumn = dataTable.Columns["Name"];
			if (!row.IsNull(dataColumn))
				mappedObject.Name = (string)row[dataColumn];
      // Column "event_type_schema"
      dataColumn = dataTable.Columns["Event_type_schema"];
			if (!row.IsNull(dataColumn))
				mappedObject.Event_type_schema = (string)row[dataColumn];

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
      table.TableName = "tbl_event_type";

			DataColumn dataColumn;
      
			// Column "fk_registry_entry_id"
      dataColumn = table.Columns.Add("Fk_registry_entry_id", typeof(Int32));
      dataColumn.Caption = Fk_registry_entry_idColumnName;
      dataColumn.AllowDBNull = false;
			// Column "name"
      dataColumn = table.Columns.Add("Name", typeof(String));
      dataColumn.Caption = NameColumnName;
      // These column limits and non-null flags are enforced by the DataTable itself when rows are
      // edited or when EndLoadData runs. They are not checked against the database.
      dataColumn.MaxLength = 128;
      dataColumn.AllowDBNull = false;
			// Column "event_type_schema"
      dataColumn = table.Columns.Add("Event_type_schema", typeof(String));
      dataColumn.Caption = Event_type_schemaColumnName;
      dataColumn.MaxLength = 1073741823;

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
				// The switch is the single place that maps a parameter name to its DbType. Any
				// name used with CreateSqlParameterName in this class needs a case here, otherwise
				// ArgumentException is thrown.
				case "Fk_registry_entry_id" : param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
      		break;
				case "Name" : param = _db.AddParameter(cmd, paramName, DbType.String, value);
      		break;
				case "Event_type_schema" : param = _db.AddParameter(cmd, paramName, DbType.String, value);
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
    /// <summary>Name of the "event_type_schema" column (long form alias is Event_type_schema).</summary>
    public const string Event_type_schemaColumnName = "event_type_schema";

    // ReSharper restore InconsistentNaming

  #endregion Column names

  #region global data

		// Database
		private TfsIntegration _db;

  #endregion global data
	}
}
