using System;
using System.Collections;
using System.Data;
using System.Data.Common;

namespace PelteMex.Data.CodeDB
{
    #region tbl_PolicyOverrideCollection_Base Class
    /// <summary>
    /// This is the abstract base class for all Data Access tbl_PolicyOverrideCollection classes.
    /// </summary>
    public abstract class
        tbl_PolicyOverrideCollection_Base
    {
        //--------------------------------------------------------------------------
        // Class constants
        //--------------------------------------------------------------------------

        /// <summary>
        /// Parameter name for ChangeSetId column.
        /// </summary>
        public const string ChangeSetIdColumnName = "ChangeSetId";

        /// <summary>
        /// Parameter name for Comment column.
        /// </summary>
        public const string CommentColumnName = "Comment";

        //--------------------------------------------------------------------------
        // Protected/private members and accessors
        //--------------------------------------------------------------------------

        TfsVersionControl _db;


        /// <summary>
        /// The database helper instance associated with this collection.
        /// </summary>
        protected
            TfsVersionControl Database
        {
            get { return _db; }
        }


        /// <summary>
        /// Initializes a new instance of the tbl_PolicyOverrideCollection_Base with
        /// the specified TfsVersionControl instance.
        /// </summary>
        /// <param name="db">The TfsVersionControl to be associated with this collection.</param>
        public
            tbl_PolicyOverrideCollection_Base
            (
            TfsVersionControl db
            )
        {
            _db = db;
        }

        //--------------------------------------------------------------------------
        // Public members and accessors
        //--------------------------------------------------------------------------

        /// <summary>
        /// Returns all records from the underlying database table.
        /// </summary>
        /// <returns>Array of tbl_PolicyOverrideRow.</returns>
        public virtual
            tbl_PolicyOverrideRow[]
            GetAll
            (
            )
        {
            IDbCommand cmd = CreateGetAllCommand();
            return MapRecords(cmd);
        }

        /// <summary>
        /// Returns all records from the underlying database table.
        /// </summary>
        /// <returns>Data set containing all records.</returns>
        public virtual
            DataTable
            GetAllAsDataTable
            (
            )
        {
            return MapRecordsToDataTable(CreateGetAllCommand());
        }


        /// <summary>
        /// Creates command to return all records from underlying database table.
        /// </summary>
        /// <returns>Command.</returns>
        protected virtual
            IDbCommand
            CreateGetAllCommand
            (
            )
        {
            return CreateGetCommand(null, null);
        }

        /// <summary>
        /// Returns the first record in the collection that matches the given criteria.
        /// </summary>
        /// <param name="whereSql">The SQL expression to use in the query's WHERE clause<br> or
        /// null to not filter records.</param>
        /// <returns>An tbl_PolicyOverrideRow with the specified criteria,
        /// or null if no records match the criteria.</returns>
        /// <remarks>
        /// No order is guaranteed when using this method. Callers should use
        /// <see cref="GetAsArray(string, string)"/> with a row count of 1 instead.
        /// </remarks>
        /// <example>
        /// <code>
        /// // Suppose that we want to retrieve the tbl_PolicyOverrideRow with
        /// // a Name of "Foo". To do it, we can use this GetRow
        /// // overload, since it takes a SQL-92 where clause.
        ///
        /// tbl_PolicyOverrideRow tbl_PolicyOverrideRow = tbl_PolicyOverrideCollection.GetRow("Name='Foo'");
        /// if (tbl_PolicyOverrideRow != null)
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
        public
            tbl_PolicyOverrideRow
            GetRow
            (
            string whereSql
            )
        {
            // Length 1 and a non-zero total make the read stop after the first match. Without
            // ordering, which row that is depends on the database.
            int totalRecordCount = -1;
            tbl_PolicyOverrideRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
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
        /// <returns>Array of tbl_PolicyOverrideRow.</returns>
        /// <example>
        /// <code>
        /// // Suppose that we want to retrieve all tbl_PolicyOverrideRow records with a Name
        /// // of "Foo" and sort the results by Name in ascending order. To do it,
        /// // we can use this GetAsArray overload, since it takes a SQL-92 where
        /// // clause and a SQL-92 order by clause.
        ///
        /// tbl_PolicyOverrideRow[] tbl_PolicyOverrideRows = tbl_PolicyOverrideCollection.GetAsArray("Name='Foo'", "Name ASC");
        /// 
        /// foreach (tbl_PolicyOverrideRow row in tbl_PolicyOverrideRows)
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
        public
            tbl_PolicyOverrideRow[]
            GetAsArray
            (
            string whereSql,
            string orderBySql
            )
        {
            int totalRecordCount = -1;
            // Int32.MaxValue means no page limit. Passing -1 skips the total count.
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
        /// <returns>Array of tbl_PolicyOverrideRow.</returns>
        public virtual
            tbl_PolicyOverrideRow[]
            GetAsArray
            (
            string whereSql,
            string orderBySql,
            int startIndex,
            int length,
            ref int totalRecordCount
            )
        {
            IDbCommand cmd = CreateGetCommand(whereSql, orderBySql);
            // The reader is disposed once mapping ends, including on an exception.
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
        public
            DataTable
            GetAsDataTable
            (
            string whereSql,
            string orderBySql
            )
        {
            int totalRecordCount = -1;
            // Passing -1 skips counting. Every row is still loaded, because the length is
            // unbounded.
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
        public virtual
            DataTable
            GetAsDataTable
            (
            string whereSql,
            string orderBySql,
            int startIndex,
            int length,
            ref int totalRecordCount
            )
        {
            IDbCommand cmd = CreateGetCommand(whereSql, orderBySql);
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
        protected virtual
            IDbCommand
            CreateGetCommand
            (
            string whereSql,
            string orderBySql
            )
        {
            // Null or empty clauses are left out. whereSql and orderBySql go into the SQL text
            // unchanged.
            string sql = "SELECT * FROM [dbo].[tbl_PolicyOverride]";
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
        /// <param name="changeSetId">Record's ChangeSetId field.</param>
        /// <returns>
        /// tbl_PolicyOverrideRow record with the specified primary key,
        /// or null if no records match the criteria.
        /// </returns>
        public virtual
            tbl_PolicyOverrideRow
            GetByPrimaryKey
            (
            int changeSetId
            )
        {
            // ChangeSetId is both the key and a caller-supplied value, so lookups, updates and
            // deletes all go through this parameter.
            string whereSql = "[ChangeSetId]=" + _db.CreateSqlParameterName("ChangeSetId");

            IDbCommand cmd = CreateGetCommand(whereSql, null);

            AddParameter(cmd, ChangeSetIdColumnName, changeSetId);

            // ChangeSetId is unique as the key, so the first row read is the only match.
            tbl_PolicyOverrideRow[] rows = MapRecords(cmd);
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
        public virtual
            void
            Insert
            (
            tbl_PolicyOverrideRow value
            )
        {
            // Unlike the identity-keyed table, the key is inserted explicitly. The caller must set
            // ChangeSetId before inserting, and a ChangeSetId that is already present fails
            // according to the database's key rules.
            string sql = "INSERT INTO [dbo].[tbl_PolicyOverride] ([ChangeSetId], [Comment]) VALUES ("
                         + _db.CreateSqlParameterName("ChangeSetId") + ", "
                         + _db.CreateSqlParameterName(CommentColumnName) + ")";

            IDbCommand cmd = _db.CreateCommand(sql);

            AddParameter(cmd, ChangeSetIdColumnName, value.ChangeSetId);
            AddParameter(cmd, CommentColumnName, value.Comment);

            // No key is read back, because ChangeSetId already came from the caller.
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Updates a record in the underlying database table.
        /// </summary>
        /// <param name="value">Record to update.</param>
        /// <returns>True if operation affected any records.</returns>
        public virtual
            bool
            Update
            (
            tbl_PolicyOverrideRow value
            )
        {
            // Only Comment can change. A row's ChangeSetId cannot be changed through Update; that
            // takes a delete followed by an insert.
            string sql = "UPDATE [dbo].[tbl_PolicyOverride] SET "
                         + "[Comment]=" + _db.CreateSqlParameterName(CommentColumnName)
                         + " WHERE [ChangeSetId]=" + _db.CreateSqlParameterName("ChangeSetId");

            IDbCommand cmd = _db.CreateCommand(sql);

            // Parameters are matched by the names built into the SQL above, so the order in which
            // they are added does not have to follow the order in the SQL.
            AddParameter(cmd, CommentColumnName, value.Comment);
            AddParameter(cmd, ChangeSetIdColumnName, value.ChangeSetId);

            // A false result means no override exists for this ChangeSetId. Nothing is inserted in
            // that case.
            return (0 != cmd.ExecuteNonQuery());
        }


        #region Update DataTable

        /// <summary>
        /// Calls the <see cref="Update(DataTable,bool)"/> method with acceptChanges=true.
        /// </summary>
        /// <param name="table">DataTable containing records to update.</param>
        public
            void
            Update
            (
            DataTable table
            )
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
        public virtual
            void
            Update
            (
            DataTable table,
            bool acceptChanges
            )
        {
            // Each row's RowState picks the operation. Rows that are Unchanged or Detached are
            // left alone.
            DataRowCollection rows = table.Rows;

            // Loop in reverse order, since accepting a deleted row removes it from the collection.
            for (int i = rows.Count - 1; i >= 0; i--)
            {
                DataRow row = rows[i];
                switch (row.RowState)
                {
                    // An added row must carry a ChangeSetId, because the column does not
                    // auto-increment and MapRow leaves a null key as 0.
                    case
                        DataRowState.Added:
                        Insert(MapRow(row));
                        if (acceptChanges)
                        {
                            row.AcceptChanges();
                        }
                        break;

                    // A Deleted row's current values cannot be read, so RejectChanges restores
                    // them long enough to read the key.
                    case
                        DataRowState.Deleted:
                        row.RejectChanges();
                        // finally marks the row deleted again even if the database call throws, so
                        // the DataTable keeps the caller's pending delete.
                        try
                        {
                            // The delete result is ignored, so removing an override already gone
                            // from the database passes silently.
                            DeleteByPrimaryKey((int)row[ChangeSetIdColumnName]);
                        }
                        finally
                        {
                            row.Delete();
                        }
                        if (acceptChanges)
                        {
                            row.AcceptChanges();
                        }
                        break;

                    // A modified key is sent as the WHERE value, so changing ChangeSetId in a
                    // DataRow updates whichever row has the new key.
                    case
                        DataRowState.Modified:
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
        public
            bool
            Delete
            (
            tbl_PolicyOverrideRow value
            )
        {
            // Only ChangeSetId is read from value.
            return DeleteByPrimaryKey(value.ChangeSetId);
        }

        /// <summary>
        /// Deletes the record that matches the given unique key value.
        /// </summary>
        /// <param name="changeSetId">Record's ChangeSetId field.</param>
        /// <returns>True if operation affected any records.</returns>
        public virtual
            bool
            DeleteByPrimaryKey
            (
            int changeSetId
            )
        {
            string whereSql = "[ChangeSetId]=" + _db.CreateSqlParameterName("ChangeSetId");

            IDbCommand cmd = CreateDeleteCommand(whereSql);

            AddParameter(cmd, ChangeSetIdColumnName, changeSetId);

            // The result is true when at least one row was deleted.
            return (0 < cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// Deletes all records that match the given criteria from the underlying database table.
        /// </summary>
        /// <param name="whereSql">SQL expression to use in the DELETE statement's WHERE clause.</param>
        /// <returns>Count of records deleted.</returns>
        public
            int
            Delete
            (
            string whereSql
            )
        {
            // A null or empty whereSql deletes every override in the table.
            return CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }

        /// <summary>
        /// Creates a DbCommand object to delete all records that match the given criteria
        /// from the underlying database table.
        /// </summary>
        /// <param name="whereSql">SQL expression to use in the DELETE statement's WHERE clause.</param>
        /// <returns>Command.</returns>
        protected virtual
            IDbCommand
            CreateDeleteCommand
            (
            string whereSql
            )
        {
            // An absent where clause gives an unfiltered DELETE. The text is appended verbatim.
            string sql = "DELETE FROM [dbo].[tbl_PolicyOverride]";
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
        public
            int
            DeleteAll
            (
            )
        {
            // An empty string leaves out the WHERE clause, so every row is deleted.
            return Delete("");
        }

        /// <summary>
        /// Executes the command and returns the resulting records in a tbl_PolicyOverrideRow array.
        /// </summary>
        /// <param name="command">Command to execute.</param>
        /// <returns>Array of tbl_PolicyOverrideRow.</returns>
        protected
            tbl_PolicyOverrideRow[]
            MapRecords
            (
            IDbCommand command
            )
        {
            // The reader lives only for the mapping call. The returned array holds plain copies of
            // the values.
            using (IDataReader reader = _db.ExecuteReader(command))
            {
                return MapRecords(reader);
            }
        }

        /// <summary>
        /// Destructively create an array of tbl_PolicyOverrideRow objects from IDataReader.
        /// </summary>
        /// <param name="reader">The IDataReader compatible reader to get results from.</param>
        /// <returns>Filled array.</returns>
        protected
            tbl_PolicyOverrideRow[]
            MapRecords
            (
            IDataReader reader
            )
        {
            // Passing -1 skips the total count. The unbounded length still reads every row.
            int totalRecordCount = -1;
            return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Create an array of tbl_PolicyOverrideRow objects from IDataReader. Non-destructive mapping.
        /// </summary>
        /// <param name="reader">The IDataReader compatible reader to get results from.</param>
        /// <param name="startIndex">Start index to read records from result.</param>
        /// <param name="length">Maximum number of records to put in array (page size).</param>
        /// <param name="totalRecordCount">If this value is zero on the call, the result will contain the total record count.
        /// If the value is non-zero, it is set to -1.</param>
        /// <returns>Filled array.</returns>
        protected virtual
            tbl_PolicyOverrideRow[]
            MapRecords
            (
            IDataReader reader,
            int startIndex,
            int length,
            ref int totalRecordCount
            )
        {
            // Zero is valid for both startIndex and length. A length of zero drains the reader and
            // returns an empty array.
            if (0 > startIndex)
            {
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            if (0 > length)
            {
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }

            // Ordinals are looked up by name once, so column order in the result does not matter.
            // A missing column throws before any row is read.
            int indexChangeSetId = reader.GetOrdinal(ChangeSetIdColumnName);
            int indexComment = reader.GetOrdinal(CommentColumnName);

            ArrayList recordList = new ArrayList();

            // count is the 1-based position within the page. It stays at zero or below while the
            // first startIndex rows are skipped. Example: startIndex 20 and length 10 keep reader
            // rows 21 to 30.
            int count = -startIndex;
            while (reader.Read())
            {
                ++count;
                // Rows after the page are read but not kept only when a total is wanted, so that
                // count keeps growing.
                if (count > 0 && count <= length)
                {
                    tbl_PolicyOverrideRow record = new
                    tbl_PolicyOverrideRow();
                    recordList.Add(record);

                    // Convert.ToString turns a database null into an empty string, so a null
                    // Comment becomes an empty string and does not throw.
                    record.ChangeSetId = Convert.ToInt32(reader.GetValue(indexChangeSetId));
                    record.Comment = Convert.ToString(reader.GetValue(indexComment));
                    // Stopping early is allowed only when no total was asked for. Otherwise every
                    // row must be read.
                    if (count == length && 0 != totalRecordCount)
                    {
                        break;
                    }
                }
            }

            // After a full read, count plus startIndex is the number of rows. Example: startIndex
            // 20 and 47 rows give count 27, so the total is 47. Without a total request the value
            // becomes -1.
            totalRecordCount = (0 == totalRecordCount ? count + startIndex : -1);

            return
                (tbl_PolicyOverrideRow[])recordList.ToArray(typeof(tbl_PolicyOverrideRow));
        }

        /// <summary>
        /// Executes the command and returns the resulting records in a DataTable.
        /// </summary>
        /// <param name="command">Command to execute.</param>
        /// <returns>Filled DataTable.</returns>
        protected
            DataTable
            MapRecordsToDataTable
            (
            IDbCommand command
            )
        {
            // The reader is disposed after the table is filled, so the table does not depend on
            // it.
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
        protected
            DataTable
            MapRecordsToDataTable
            (
            IDataReader reader
            )
        {
            // Unlike MapRecords(IDataReader), zero is passed here, so the whole result is read and
            // counted. The count is then discarded.
            int totalRecordCount = 0;
            return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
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
        protected virtual
            DataTable
            MapRecordsToDataTable
            (
            IDataReader reader,
            int startIndex,
            int length,
            ref int totalRecordCount
            )
        {
            if (0 > startIndex)
            {
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            if (0 > length)
            {
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }

            // Values are copied by position, so the result's columns must come in the order
            // CreateDataTable defines: ChangeSetId, then Comment.
            int fieldCount = reader.FieldCount;

            int count = -startIndex;
            DataTable table = CreateDataTable();
            // Constraints and index upkeep are off during loading. EndLoadData turns them back on
            // and checks the loaded rows, so duplicate keys fail there.
            table.BeginLoadData();
            object[] values = new object[fieldCount];
            while (reader.Read())
            {
                ++count;
                if (count > 0 && count <= length)
                {
                    reader.GetValues(values);
                    // Rows are loaded as accepted, so they stay Unchanged and Update(DataTable)
                    // skips them until edited.
                    table.LoadDataRow(values, true);
                    if (count == length && 0 != totalRecordCount)
                    {
                        break;
                    }
                }
            }
            table.EndLoadData();

            // The total follows the same rule as MapRecords: startIndex plus the final count, or
            // -1 when no total was asked for.
            totalRecordCount = (0 == totalRecordCount ? count + startIndex : -1);

            return table;
        }

        /// <summary>
        /// Maps values from a DataRow to a tbl_PolicyOverrideRow object.
        /// </summary>
        /// <param name="row">The row to map to an object.</param>
        /// <returns>A tbl_PolicyOverrideRow object.</returns>
        protected virtual
            tbl_PolicyOverrideRow
            MapRow
            (
            DataRow row
            )
        {
            // A null column leaves its default: 0 for ChangeSetId and null for Comment.
            tbl_PolicyOverrideRow record = new tbl_PolicyOverrideRow();
            DataTable dataTable = row.Table;
            DataColumn dataColumn;

            // The columns are looked up by name in the row's own table, so tables not built by
            // CreateDataTable need columns with these names.
            dataColumn = dataTable.Columns[ChangeSetIdColumnName];
            if (!row.IsNull(dataColumn))
            {
                // The direct casts need exactly int and string values. A table with other column
                // types throws here.
                record.ChangeSetId = (int)row[dataColumn];
            }

            dataColumn = dataTable.Columns[CommentColumnName];
            if (!row.IsNull(dataColumn))
            {
                record.Comment = (string)row[dataColumn];
            }

            return record;
        }

        /// <summary>
        /// Creates a DataTable with the identical schema as the  underlying database table.
        /// </summary>
        /// <returns>DataTable with database schema.</returns>
        protected virtual
            DataTable
            CreateDataTable
            (
            )
        {
            DataTable dataTable = new DataTable();

            dataTable.TableName = "tbl_PolicyOverride";

            DataColumn dataColumn;

            // ChangeSetId is not auto-incremented or read-only, because its value comes from the
            // caller rather than the database.
            dataColumn = dataTable.Columns.Add(ChangeSetIdColumnName, typeof(Int32));
            dataColumn.AllowDBNull = false;

            dataColumn = dataTable.Columns.Add(CommentColumnName, typeof(String));
            // MaxLength makes the DataTable reject longer comments on write, before any database
            // call.
            dataColumn.MaxLength = 2048;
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
        protected virtual
            IDbDataParameter
            AddParameter
            (
            IDbCommand cmd,
            string paramName,
            object value
            )
        {
            // Only the column constants are accepted, and each one fixes its DbType. A new column
            // needs a case here.
            switch (paramName)
            {
                case
                    ChangeSetIdColumnName:
                    return _db.AddParameter(cmd, paramName, DbType.Int32, value);

                case
                    CommentColumnName:
                    return _db.AddParameter(cmd, paramName, DbType.String, value);

                default:
                    // Unknown names throw instead of adding an untyped parameter.
                    throw new ArgumentException("Unknown parameter name (" + paramName + ").");
            }
        }
    }
    #endregion

    #region tbl_PolicyOverrideCollection Class
    /// <summary>
    /// This is the Data Access tbl_PolicyOverrideCollection class.
    /// </summary>
    public class
        tbl_PolicyOverrideCollection
        : tbl_PolicyOverrideCollection_Base
    {
        /// <summary>
        /// Initializes a new instance of the tbl_PolicyOverrideCollection class.
        /// </summary>
        /// <param name="db">The TfsVersionControl to be associated with this collection.</param>
        internal
            tbl_PolicyOverrideCollection
            (
            TfsVersionControl db
            )
            : base(db)
        {
        }
    }
    #endregion
} // End namespace
