using System;
using System.Data;
using System.Collections;
using System.Data.Common;


namespace PelteMex.Data.CodeDB
{
	#region tbl_tmpLobParameterCollection_Base Class
    /// <summary>
    /// This is the abstract base class for all Data Access tbl_tmpLobParameterCollection classes.
    /// </summary>
	public abstract class tbl_tmpLobParameterCollection_Base
	{
		//--------------------------------------------------------------------------
		// Class constants
		//--------------------------------------------------------------------------

		/// <summary>
		/// Parameter name for ParameterId column.
		/// </summary>
		public const string ParameterIdColumnName = "ParameterId";

		/// <summary>
		/// Parameter name for ParameterValue column.
		/// </summary>
		public const string ParameterValueColumnName = "ParameterValue";

		/// <summary>
		/// Parameter name for DateUpdated column.
		/// </summary>
		public const string DateUpdatedColumnName = "DateUpdated";

		//--------------------------------------------------------------------------
		// Protected/private members and accessors
		//--------------------------------------------------------------------------

		TfsVersionControl _db;


        /// <summary>
		/// The database helper instance associated with this collection.
		/// </summary>
        protected TfsVersionControl Database
		{
			get { return _db; }
		}


		/// <summary>
		/// Initializes a new instance of the tbl_tmpLobParameterCollection_Base with
		/// the specified TfsVersionControl instance.
        /// </summary>
        /// <param name="db">The TfsVersionControl to be associated with this collection.</param>
		public tbl_tmpLobParameterCollection_Base (TfsVersionControl db)
		{
			_db = db;
		}

		//--------------------------------------------------------------------------
		// Public members and accessors
		//--------------------------------------------------------------------------

		/// <summary>
		/// Returns all records from the underlying database table.
		/// </summary>
		/// <returns>Array of tbl_tmpLobParameterRow.</returns>
        public virtual tbl_tmpLobParameterRow[] GetAll()
		{
			IDbCommand cmd = CreateGetAllCommand();
			return MapRecords (cmd);
		}

		/// <summary>
		/// Returns all records from the underlying database table.
		/// </summary>
		/// <returns>Data set containing all records.</returns>
		public virtual DataTable GetAllAsDataTable()
		{
            // The command's reader is opened and disposed inside MapRecordsToDataTable.
            return MapRecordsToDataTable(CreateGetAllCommand());
		}


		/// <summary>
		/// Creates command to return all records from underlying database table.
		/// </summary>
		/// <returns>Command.</returns>
		protected virtual IDbCommand CreateGetAllCommand ()
		{
			return CreateGetCommand (null, null);
		}

		/// <summary>
        /// Returns the first record in the collection that matches the given criteria.
        /// </summary>
        /// <param name="whereSql">The SQL expression to use in the query's WHERE clause<br> or
        /// null to not filter records.</param>
        /// <returns>An tbl_tmpLobParameterRow with the specified criteria,
        /// or null if no records match the criteria.</returns>
        /// <remarks>
        /// No order is guaranteed when using this method. Callers should use
		/// <see cref="GetAsArray(string, string)"/> with a row count of 1 instead.
		/// </remarks>
        /// <example>
        /// <code>
        /// // Suppose that we want to retrieve the tbl_tmpLobParameterRow with
		/// // a Name of "Foo". To do it, we can use this GetRow
		/// // overload, since it takes a SQL-92 where clause.
		///
        /// tbl_tmpLobParameterRow tbl_tmpLobParameterRow = tbl_tmpLobParameterCollection.GetRow("Name='Foo'");
        /// if (tbl_tmpLobParameterRow != null)
        /// {
        ///		// do something
        /// }
        ///
        /// // To avoid SQL injection vulnerabilities, do not pass unsanitized or un-validated
        /// // user input as the whereSql argument.  Requirements for sanitized user input
        /// // vary between databases, so check your database's documentation for more information.
        ///
        /// </code>
        /// </example>
        public tbl_tmpLobParameterRow GetRow (string whereSql)
		{
            // Length 1 with a non-zero total makes the reader stop after the first match. Without
            // an order by, which row comes first is up to the database.
            int totalRecordCount = -1;
			tbl_tmpLobParameterRow[] rows = GetAsArray (whereSql, null, 0, 1, ref totalRecordCount);
			// An empty result gives null rather than throwing.
			if (0 < rows.Length)
			{
				return rows[0];
			}
			return null;
		}

        /// <summary>
        /// Returns all records from the table that match the given criteria and are sorted
		/// by the given SQL expression.
        /// </summary>
        /// <param name="whereSql">The SQL expression to use in the query's WHERE clause<br> or
        /// null to not filter records.</param>
        /// <param name="orderBySql">The SQL expression to use in the query's ORDER BY clause<br> or
        /// null to not sort the records.</param>
        /// <returns>Array of tbl_tmpLobParameterRow.</returns>
        /// <example>
        /// <code>
        /// // Suppose that we want to retrieve all tbl_tmpLobParameterRow records with a Name
		/// // of "Foo" and sort the results by Name in ascending order. To do it,
		/// // we can use this GetAsArray overload, since it takes a SQL-92 where
		/// // clause and a SQL-92 order by clause.
		///
        /// tbl_tmpLobParameterRow[] tbl_tmpLobParameterRows = tbl_tmpLobParameterCollection.GetAsArray("Name='Foo'", "Name ASC");
        /// 
        /// foreach (tbl_tmpLobParameterRow row in tbl_tmpLobParameterRows)
        /// {
        ///		// do something
        /// }
        /// 
        /// // To avoid SQL injection vulnerabilities, do not pass unsanitized or un-validated
        /// // user input as the whereSql and orderBySql arguments.  Requirements for sanitized user input
        /// // vary between databases, so check your database's documentation for more information.
        /// 
        /// </code>
        /// </example>
        public tbl_tmpLobParameterRow[] GetAsArray (string whereSql,
                                                    string orderBySql)
		{
            int totalRecordCount = -1;
            // Int32.MaxValue as the length means no page limit. Passing -1 skips the total count.
            return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Returns a range of all records from the underlying database table.
		/// </summary>
		/// <param name="startIndex">Record index to start including records in result.<br> A zero value indicates starting with the first record.</param>
		/// <param name="length">Maximum number of records to include in result.</param>
		/// <param name="totalRecordCount">
		/// Total number of records that would be returned
		/// without paging, if this value is zero on the call; otherwise it is set to -1.
		/// </param>
        /// <returns>Array of tbl_tmpLobParameterRow.</returns>
		public virtual tbl_tmpLobParameterRow[] GetAsArray (string whereSql,
                                                            string orderBySql,
                                                            int startIndex,
                                                            int length,
                                                            ref int totalRecordCount)
		{
			// The reader is disposed when mapping finishes, including when mapping throws. The
			// returned array holds no reference to it.
			IDbCommand cmd = CreateGetCommand (whereSql, orderBySql);
            using (IDataReader reader = _db.ExecuteReader(cmd))
            {
                return MapRecords(reader, startIndex, length, ref totalRecordCount); 
            }
		}

		/// <summary>
        /// Returns all records from the table that match the given criteria and are sorted
		/// by the given SQL expression.
        /// </summary>
        /// <param name="whereSql">The SQL expression to use in the query's WHERE clause<br> or
        /// null to not filter records.</param>
        /// <param name="orderBySql">The SQL expression to use in the query's ORDER BY clause<br> or
        /// null to not sort the records.</param>
        /// <returns>Dataset containing all records.</returns>
		public DataTable GetAsDataTable (string whereSql,
		                                 string orderBySql)
		{
            int totalRecordCount = -1;
            // Passing -1 skips the total count. With length Int32.MaxValue every row is still
            // loaded.
            return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Returns a range of all records from the underlying database table.
		/// </summary>
		/// <param name="startIndex">Record index to start including records in result.<br> A zero value indicates starting with the first record.</param>
		/// <param name="length">Maximum number of records to include in result.</param>
		/// <param name="totalRecordCount">
		/// Total number of records that would be returned
		/// without paging, if this value is zero on the call; otherwise it is set to -1.
		/// </param>
		/// <returns>Dataset containing all records.</returns>
		public virtual DataTable GetAsDataTable (string whereSql,
		                                         string orderBySql,
		                                         int startIndex,
		                                         int length,
		                                         ref int totalRecordCount)
		{
			IDbCommand cmd = CreateGetCommand (whereSql, orderBySql);
            using (IDataReader reader = _db.ExecuteReader(cmd))
            {
                return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount); 
            }
		}

		/// <summary>
		/// Creates command to return the specified records from the underlying database table.
		/// </summary>
		/// <param name="whereSql">SQL expression to use in the WHERE clause.</param>
		/// <param name="orderBySql">SQL expression to use in the ORDER BY clause.</param>
		/// <returns>Command.</returns>
		protected virtual IDbCommand CreateGetCommand (string whereSql,
													   string orderBySql)
		{
            // Null or empty whereSql and orderBySql each leave out their clause. Both strings are
            // appended to the SQL as they are, so only values are parameterized and the clauses
            // themselves are taken verbatim.
            string sql = "SELECT * FROM [dbo].[tbl_tmpLobParameter]";
			if (null != whereSql && 0 < whereSql.Length)
			{
				sql += " WHERE " + whereSql;
			}
			if (null != orderBySql && 0 < orderBySql.Length)
			{
				sql += " ORDER BY " + orderBySql;
			}

			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// Returns the record that matches the given unique key value.
		/// </summary>
		/// <param name="parameterId">Record's ParameterId field.</param>
		/// <returns>
		/// tbl_tmpLobParameterRow record with the specified primary key,
		/// or null if no records match the criteria.
		/// </returns>
		public virtual tbl_tmpLobParameterRow GetByPrimaryKey (int parameterId)
		{
			// The key is passed as a parameter, not concatenated, so only the parameter name
			// appears in the SQL text.
			string whereSql = "[ParameterId]=" + _db.CreateSqlParameterName("ParameterId");

			IDbCommand cmd = CreateGetCommand (whereSql, null);

			AddParameter (cmd, ParameterIdColumnName, parameterId);

			// ParameterId is the table's unique key, so at most one row is expected here, and the
			// first row read is returned.
			tbl_tmpLobParameterRow[] rows = MapRecords (cmd);
			if (0 < rows.Length)
			{
				return rows[0];
			}

			return null;
		}

		/// <summary>
		/// Inserts a record into the underlying database table.
		/// </summary>
		/// <param name="value">Record to insert.</param>
		public virtual void Insert (tbl_tmpLobParameterRow value)
		{
            // ParameterId is left out of the column list because the database assigns it. The
            // trailing SELECT @@IDENTITY returns that new value as the command's scalar result.
            string sql = "INSERT INTO [dbo].[tbl_tmpLobParameter] ([ParameterValue], [DateUpdated]) VALUES ("
				+ _db.CreateSqlParameterName("ParameterValue") + ", " 
				+ _db.CreateSqlParameterName("DateUpdated") + ")"
				+ ";SELECT @@IDENTITY";

			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter (cmd, ParameterValueColumnName, value.ParameterValue);
			AddParameter (cmd, DateUpdatedColumnName, value.DateUpdated);

			// This writes the generated key back into the caller's row object, so after Insert the
			// object can be passed to Update or Delete.
			value.ParameterId = Convert.ToInt32 (cmd.ExecuteScalar());
		}

		/// <summary>
		/// Updates a record in the underlying database table.
		/// </summary>
		/// <param name="value">Record to update.</param>
		/// <returns>True if operation affected any records.</returns>
		public virtual bool Update (tbl_tmpLobParameterRow value)
		{
            // Every non-key column is overwritten, so a row object with unset fields writes
            // defaults, such as a null string or DateTime.MinValue, over the stored values.
            string sql = "UPDATE [dbo].[tbl_tmpLobParameter] SET "
					+ "[ParameterValue]=" + _db.CreateSqlParameterName("ParameterValue") + ", " 
					+ "[DateUpdated]=" + _db.CreateSqlParameterName("DateUpdated") 
					+ " WHERE [ParameterId]=" + _db.CreateSqlParameterName("ParameterId");

			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter (cmd, ParameterValueColumnName, value.ParameterValue);
			AddParameter (cmd, DateUpdatedColumnName, value.DateUpdated);
			AddParameter (cmd, ParameterIdColumnName, value.ParameterId);

			// A false result means no row had this ParameterId.
			return (0 != cmd.ExecuteNonQuery());
		}


        #region Update DataTable

        /// <summary>
        /// Calls the <see cref="Update(DataTable,bool)"/> method with acceptChanges=true.
        /// </summary>
        /// <param name="table">DataTable containing records to update.</param>
        public void Update(DataTable table)
        {
            Update(table, true);
        }

		/// <summary>
		/// Updates all records in the underlying database table that match the schema of the given DataTable.
		/// </summary>
		/// <param name="table">DataTable containing records to update.</param>
        /// <param name="acceptChanges">Accept the changes of each DataRow after it has been written.</param>
        /// <remarks>
        /// This method uses the RowState property of each DataRow in the DataTable to
        /// determine what type of update is required (insert, update, or delete).  If <b>acceptChanges</b> is true,
        /// AcceptChanges is called on each row after it has been processed.
        /// </remarks>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			// Each row's RowState picks the operation. Rows that are Unchanged or Detached are
			// skipped.
			DataRowCollection rows = table.Rows;

			// Loop in reverse order, since accepting a deleted row removes it from the collection.
			for (int i = rows.Count -1; i >= 0; i--)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges)
						{
							row.AcceptChanges();
						}
						break;

					case DataRowState.Deleted:
						// A Deleted row's current values cannot be read, so the row is restored
						// first to read its key.
						row.RejectChanges();
						try
						{
							// The delete result is ignored, so a row already gone from the
							// database is not reported.
							DeleteByPrimaryKey((int)row[ParameterIdColumnName]);
						}
						finally
						{
							// The row is marked deleted again even if the database delete throws,
							// so the table never ends up with a deleted row silently undone.
							row.Delete();
						}
						if (acceptChanges)
						{
							row.AcceptChanges();
						}
						break;

					case DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges)
						{
							row.AcceptChanges();
						}
						break;
				}
			}
		}
		#endregion

		/// <summary>
		/// Deletes the record from the underlying database table.
		/// </summary>
		/// <param name="value">Record to delete.</param>
		/// <returns>True if operation affected any records.</returns>
		public bool Delete (tbl_tmpLobParameterRow value)
		{
			// Only ParameterId is used, so the other fields of value need not be set.
			return DeleteByPrimaryKey (value.ParameterId);
		}

		/// <summary>
		/// Deletes the record that matches the given unique key value.
		/// </summary>
		/// <param name="parameterId">Record's ParameterId field.</param>
		/// <returns>True if operation affected any records.</returns>
		public virtual bool DeleteByPrimaryKey (int parameterId)
		{
			string whereSql = "[ParameterId]=" + _db.CreateSqlParameterName("ParameterId");

			IDbCommand cmd = CreateDeleteCommand (whereSql);

			AddParameter (cmd, ParameterIdColumnName, parameterId);

			// The result is true when at least one row matched the key.
			return (0 < cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// Deletes all records that match the given criteria from the underlying database table.
		/// </summary>
		/// <param name="whereSql">SQL expression to use in the DELETE statement's WHERE clause.</param>
		/// <returns>Count of records deleted.</returns>
		public int Delete(string whereSql)
		{
			// A null or empty whereSql removes every row in the table.
			return CreateDeleteCommand (whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// Creates a DbCommand object to delete all records that match the given criteria
		/// from the underlying database table.
		/// </summary>
		/// <param name="whereSql">SQL expression to use in the DELETE statement's WHERE clause.</param>
		/// <returns>Command.</returns>
		protected virtual IDbCommand CreateDeleteCommand (string whereSql)
		{
            string sql = "DELETE FROM [dbo].[tbl_tmpLobParameter]";
			if (null != whereSql && 0 < whereSql.Length)
			{
				sql += " WHERE " + whereSql;
			}

			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// Deletes all records from the underlying database table.
		/// </summary>
		/// <returns>Count of records deleted.</returns>
		public int DeleteAll()
		{
			// An empty string makes CreateDeleteCommand leave out the WHERE clause, so every row
			// is deleted.
			return Delete("");
		}

		/// <summary>
		/// Executes the command and returns the resulting records in a tbl_tmpLobParameterRow array.
		/// </summary>
		/// <param name="command">Command to execute.</param>
		/// <returns>Array of tbl_tmpLobParameterRow.</returns>
        protected tbl_tmpLobParameterRow[] MapRecords (IDbCommand command)
		{
            using (IDataReader reader = _db.ExecuteReader(command))
            {
                return MapRecords(reader);
            }
		}

		/// <summary>
		/// Destructively create an array of tbl_tmpLobParameterRow objects from IDataReader.
		/// </summary>
		/// <param name="reader">The IDataReader compatible reader to get results from.</param>
		/// <returns>Filled array.</returns>
		protected tbl_tmpLobParameterRow[] MapRecords (IDataReader reader)
		{
			// Passing -1 lets the reader stop early and skips counting. With length Int32.MaxValue
			// every row is still read.
			int totalRecordCount = -1;
			return MapRecords (reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Create an array of tbl_tmpLobParameterRow objects from IDataReader. Non-destructive mapping.
		/// </summary>
		/// <param name="reader">The IDataReader compatible reader to get results from.</param>
		/// <param name="startIndex">Start index to read records from result.</param>
		/// <param name="length">Maximum number of records to put in array (page size).</param>
		/// <param name="totalRecordCount">If this value is zero on the call, the result will contain the total record count.
		/// If the value is non-zero, it is set to -1.</param>
		/// <returns>Filled array.</returns>
        protected virtual tbl_tmpLobParameterRow[] MapRecords
			(
            IDataReader reader, 
			int startIndex, 
			int length, 
			ref int totalRecordCount
			)
		{
			// Zero is valid for both startIndex and length. A length of zero reads the whole
			// result but returns an empty array.
			if (0 > startIndex)
			{
				throw new ArgumentOutOfRangeException ("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (0 > length)
			{
				throw new ArgumentOutOfRangeException ("length", length, "Length cannot be less than zero.");
			}

            // Ordinals are looked up once by name, so the mapping does not depend on column order.
            // A missing column throws here before any row is read.
            int indexParameterId = reader.GetOrdinal(ParameterIdColumnName);
            int indexParameterValue = reader.GetOrdinal(ParameterValueColumnName);
            int indexDateUpdated = reader.GetOrdinal(DateUpdatedColumnName);

            ArrayList recordList = new ArrayList ();

			// count is the 1-based position within the requested page. Rows before startIndex
			// leave it at zero or below. Example: startIndex 10, length 5 keeps reader rows 11 to
			// 15, where count runs from 1 to 5.
			int count = -startIndex;
			while (reader.Read())
			{
				++count;
				// A row is kept only while count is between 1 and length. When the caller wants a
				// total, reading goes on past the page just to count.
				if (count > 0 && count <= length)
				{
					tbl_tmpLobParameterRow record = new tbl_tmpLobParameterRow();
					recordList.Add (record);
		
					record.ParameterId = Convert.ToInt32 (reader.GetValue(indexParameterId));
					// Convert.ToString turns a DBNull into an empty string, and Convert.ToDateTime
					// turns it into DateTime.MinValue, so null columns do not throw here.
					record.ParameterValue = Convert.ToString (reader.GetValue(indexParameterValue));
					record.DateUpdated = Convert.ToDateTime (reader.GetValue(indexDateUpdated));
					// Early exit happens only when the caller did not ask for a total. Otherwise
					// the reader is drained so count reaches the full row count.
					if (count == length && 0 != totalRecordCount)
					{
						break;
					}
				}
			}

			// When reading runs to the end, count plus startIndex equals the number of rows.
			// Example: startIndex 10 and 23 rows gives count 13, so the total is 23. When no total
			// was asked for, -1 is stored so the value cannot be mistaken for a count.
			totalRecordCount = (0 == totalRecordCount ? count + startIndex : -1);

            return (tbl_tmpLobParameterRow[])recordList.ToArray(typeof(tbl_tmpLobParameterRow));
        }

		/// <summary>
		/// Executes the command and returns the resulting records in a DataTable.
		/// </summary>
		/// <param name="command">Command to execute.</param>
		/// <returns>Filled DataTable.</returns>
		protected DataTable MapRecordsToDataTable (IDbCommand command)
		{
		    // The reader is disposed once the table is filled, so the returned table stands alone.
		    using (IDataReader reader = _db.ExecuteReader(command))
		    {
		       return MapRecordsToDataTable(reader); 
		    }
		}

        /// <summary>
        /// Destructively fill a DataTable from IDataReader.
        /// </summary>
        /// <param name="reader">The IDataReader compatible reader to get results from.</param>
        /// <returns>Filled DataTable.</returns>
        protected DataTable MapRecordsToDataTable (IDataReader reader)
		{
			// Unlike MapRecords(IDataReader), this passes zero, so every row is read and counted.
			// The count is then discarded.
			int totalRecordCount = 0;
			return MapRecordsToDataTable (reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Fill a DataTable from IDataReader. Non-destructive mapping.
		/// </summary>
		/// <param name="reader">The IDataReader compatible reader to get results from.</param>
		/// <param name="startIndex">Start index to read records from result.</param>
		/// <param name="length">Maximum number of records to put in DataTable.</param>
		/// <param name="totalRecordCount">If this value is zero on the call, the result will contain the total record count.
		/// If the value is non-zero, it is set to -1.</param>
		/// <returns>Filled DataTable.</returns>
        protected virtual DataTable MapRecordsToDataTable
			(
            IDataReader reader,
			int startIndex,
			int length,
			ref int totalRecordCount
            )
		{
			if (0 > startIndex)
			{
				throw new ArgumentOutOfRangeException ("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (0 > length)
			{
				throw new ArgumentOutOfRangeException ("length", length, "Length cannot be less than zero.");
			}

            // Values are copied by position, so the reader's column order must match the column
            // order from CreateDataTable. SELECT * depends on the table's own column order for
            // this.
            int fieldCount = reader.FieldCount;

			int count = -startIndex;
			DataTable table = CreateDataTable ();
			// BeginLoadData turns off notifications, index upkeep and constraints while rows are
			// loaded. EndLoadData turns them back on and checks the constraints.
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				++count;
				if (count > 0 && count <= length)
				{
					reader.GetValues (values);
					// The rows are loaded as accepted, so they start Unchanged, and
					// Update(DataTable) writes them only after the caller edits them.
					table.LoadDataRow (values, true);
					if (count == length && 0 != totalRecordCount)
					{
						break;
					}
				}
			}
			table.EndLoadData();

			// The total follows the same rule as in MapRecords: startIndex plus the final count
			// when a total was asked for, otherwise -1.
			totalRecordCount = (0 == totalRecordCount ? count + startIndex : -1);

            return table;
        }

		/// <summary>
		/// Maps values from a DataRow to a tbl_tmpLobParameterRow object.
		/// </summary>
		/// <param name="row">The row to map to an object.</param>
		/// <returns>A tbl_tmpLobParameterRow object.</returns>
		protected virtual tbl_tmpLobParameterRow MapRow (DataRow row)
		{
			// A null column leaves the field at its default: 0 for ints, null for strings,
			// DateTime.MinValue for dates.
			tbl_tmpLobParameterRow record = new tbl_tmpLobParameterRow ();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			// The columns are looked up by name in the row's own table, so a table without one of
			// these columns passes null to IsNull.
			dataColumn = dataTable.Columns[ParameterIdColumnName];
			if (!row.IsNull(dataColumn))
			{
				// These direct casts need the column to hold exactly int, string or DateTime. The
				// table from CreateDataTable uses those types.
				record.ParameterId = (int)row[dataColumn];
			}

			dataColumn = dataTable.Columns[ParameterValueColumnName];
			if (!row.IsNull(dataColumn))
			{
				record.ParameterValue = (string)row[dataColumn];
			}

			dataColumn = dataTable.Columns[DateUpdatedColumnName];
			if (!row.IsNull(dataColumn))
			{
				record.DateUpdated = (DateTime)row[dataColumn];
			}

			return record;
		}

		/// <summary>
		/// Creates a DataTable with the identical schema as the  underlying database table.
		/// </summary>
		/// <returns>DataTable with database schema.</returns>
		protected virtual DataTable CreateDataTable ()
		{
			DataTable dataTable = new DataTable();

			dataTable.TableName = "tbl_tmpLobParameter";

			DataColumn dataColumn;

			// ParameterId is marked read-only and auto-increment to match the database identity
			// column. Added rows get local values that Insert ignores.
			dataColumn = dataTable.Columns.Add(ParameterIdColumnName, typeof(Int32));
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			dataColumn.Unique = true;
			dataColumn.AutoIncrement = true;

			dataColumn = dataTable.Columns.Add(ParameterValueColumnName, typeof(String));
			// MaxLength matches a large text column. The DataTable enforces it on writes, and it
			// is never truncated here.
			dataColumn.MaxLength = 1073741823;
			dataColumn.AllowDBNull = false;

			dataColumn = dataTable.Columns.Add(DateUpdatedColumnName, typeof(DateTime));
			dataColumn.AllowDBNull = false;

			return dataTable;
		}

		//--------------------------------------------------------------------------
		// Abstracted database functions
		//--------------------------------------------------------------------------

		/// <summary>
		/// Creates a parameter and adds it to the IDbCommand.
		/// </summary>
		/// <param name="cmd">Command to add parameter.</param>
		/// <param name="paramName">Parameter name to create.</param>
		/// <param name="value">Value to set parameter.</param>
		/// <returns>New parameter added to command object.</returns>
		protected virtual IDbDataParameter AddParameter (IDbCommand cmd, string paramName, object value)
		{
			// Names are matched against the column constants to pick the DbType. A new column
			// needs its own case here, or it throws.
			switch (paramName)
			{
				case ParameterIdColumnName:
                    return _db.AddParameter(cmd, paramName, DbType.Int32, value);

				case ParameterValueColumnName:
                    return _db.AddParameter(cmd, paramName, DbType.String, value);

				case DateUpdatedColumnName:
                    return _db.AddParameter(cmd, paramName, DbType.DateTime, value);

				default:
                    // Unknown names fail fast instead of adding a parameter with no type.
                    throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
	}
	#endregion
} // End namespace
