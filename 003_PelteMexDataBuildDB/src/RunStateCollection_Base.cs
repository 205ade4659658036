namespace PelteMex.Data.BuildDB {
    using System;
    using System.Data;
    using System.Collections;

    // ------------------------------------------------------------------------
    /// <summary>
    ///		Base class for the RunStateCollection.
    /// </summary>
    public abstract class RunStateCollection_Base {
        #region Field Name Constants
        /// <summary> Name of the RunId field.</summary>
        public const string RunIdColumnName = "RunId";
        /// <summary> Name of the CurrentState field.</summary>
        public const string CurrentStateColumnName = "CurrentState";
        /// <summary> Name of the PreviousState field.</summary>
        public const string PreviousStateColumnName = "PreviousState";
        #endregion

        #region Private Members
            /// <summary>
            /// Set once by the constructor and shared by every command this class builds and runs.
            /// </summary>
            private TfsBuild _db;
        #endregion
            
        #region Constructors
        /// <summary>
        /// Creates a new <see cref="RunStateCollection_Base"/> instance.
        /// </summary>
        /// <param name="db">The current database.</param>
        public RunStateCollection_Base(TfsBuild db) {
            // Every query, parameter name and command goes through this object, so it must not be
            // null when any member runs.
            _db = db;
        }
        #endregion
        
        // ---------------------------------------------------------------------
        #region Properties
        /// <summary>
        ///		Returns the <see cref="PelteMex.Data.BuildDB.TfsBuild" /> object that is the parent of this 
        ///		<see cref="RunStateCollection" /> object.
        /// </summary>
        protected TfsBuild Database { 
            get {
                return _db;
            }
        }
        #endregion

        // ---------------------------------------------------------------------
        #region GetAll
        /// <summary>
        ///		Gets all the entities in the table.
        ///		Calls CreateGetAllCommand, then MapRecords.
        /// </summary>
        /// <returns><see cref="RunStateRow" /> array</returns>
        public virtual RunStateRow[] GetAll() {
            // Reads every row with no paging and no count, and returns an empty array for an empty
            // table.
            return MapRecords(CreateGetAllCommand());
        }
        
        /// <summary>
        ///		Gets all the entities in the table.
        ///		Calls CreateGetAllCommand, then MapRecordsToDataTable.
        /// </summary>
        /// <returns>System.Data.DataTable</returns>
        public virtual DataTable GetAllAsDataTable() {
            return MapRecordsToDataTable(CreateGetAllCommand());
        }

        /// <summary>
        ///		Creates a command to get all the entities in the table.
        ///		Calls <see cref="CreateGetCommand" />
        /// </summary>
        /// /// <returns><see cref="IDbCommand" /></returns>
        /// <seealso cref="CreateGetCommand(string, string)">CreateGetCommand</seealso>
        protected virtual IDbCommand CreateGetAllCommand() {
            // Null for both clauses selects every row with no set order.
            return CreateGetCommand(null, null);
        }
        #endregion
        
        // ---------------------------------------------------------------------
        #region GetRow
        /// <summary>
        ///		Gets the first row fulfilling the specified where clause,
        ///		without using an order-by clause.
        ///		Calls <see cref="GetAsArray(string, string, int, int, ref int)" />.
        /// </summary>
        /// <param name="whereSql">SQL WHERE clause</param>
        /// <returns>A single <see cref="RunStateRow" />.</returns>
        /// <example>		
        ///     The whereSql translates into a SQL WHERE clause so it should not include the 
        ///     actual WHERE keyword.
        ///     Example usage:
        ///     <code>
        ///     RunStateRow row = table.GetRow("CustomerID = 'ANATR'");
        ///     </code>
        /// </example>
        public RunStateRow GetRow(string whereSql) {
            // A value other than 0 lets the mapper stop after the first row instead of reading the
            // whole result.
            int totalRecordCount = -1;
            // Start 0 and length 1 keep at most one row. Without an ORDER BY clause, which row
            // comes first depends on the server.
            RunStateRow[] array = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
            if (array.Length > 0) {
                return array[0];
            }
            
            // Null, not an exception, is the result when nothing matches.
            return null;
        }
        #endregion
        
        // ---------------------------------------------------------------------
        #region GetAsArray
        /// <summary>
        ///		Gets the entities fulfilling the specified where clause
        ///		in an array, using the specified order-by clause.
        /// </summary>
        /// <param name="whereSql">SQL WHERE clause</param>
        /// <param name="orderBySql">SQL ORDER BY clause</param>
        /// <returns>The results in an <see cref="RunStateRow" /> array.</returns>
        /// <example>		
        ///     The whereSql translates into a SQL WHERE clause so it should not 
        ///     include the actual WHERE keyword. Same rule applies to the orderBySql.
        ///     Example usage:        
        ///     <code>
        ///     RunStateRow[] arrayByReader = 
        ///         table.GetAsArray(null, "CustomerID ASC, CompanyName DESC");
        ///     RunStateRow[] arrayByReader = 
        ///         table.GetAsArray("CustomerID LIKE 'M%'");
        ///     Console.WriteLine("Row count: {0}", arrayByReader.Length);
        ///     </code>
        /// </example>
        public RunStateRow[] GetAsArray(string whereSql,
                    string orderBySql) {
            int totalRecordCount = -1;
            // Length Int32.MaxValue means no upper bound, and -1 skips counting, so every match is
            // returned.
            return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        ///		Gets the index'th page of entities fulfilling the where clause
        ///		in an array, using the order-by clause. If desired, the total 
        ///		record count may get calculated and stored in the totalRecordCount
        ///		parameter (pass -1 if you're not interested).
        /// </summary>
        /// <param name="whereSql">SQL WHERE clause</param>
        /// <param name="orderBySql">SQL ORDER BY clause</param>
        /// <param name="startIndex">The starting number of the row to be returned.</param>
        /// <param name="length">The number of rows to return.</param>
        /// <param name="totalRecordCount">
        ///     Pass 0 to have all matching records counted; the total is then 
        ///     stored here. Any other value stops reading after the last 
        ///     requested record and is set to -1.
        /// </param>
        /// <returns><see cref="RunStateRow" /> array.</returns>
        public virtual RunStateRow[] GetAsArray(string whereSql, 
                    string orderBySql, int startIndex, int length,
                    ref int totalRecordCount) {
            // The reader is disposed when mapping ends or throws.
            using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
                return MapRecords(reader, startIndex, length, ref totalRecordCount);
            }
        }

        /// <summary>
        ///		Gets all entities fulfilling the specified where clause
        ///		in a DataTable, using the specified order-by clause.
        /// </summary>
        /// <param name="whereSql">SQL WHERE clause</param>
        /// <param name="orderBySql">SQL ORDER BY clause</param>
        /// <returns> System.Data.DataTable </returns>
        /// <example> 		
        ///     The whereSql translates into a SQL WHERE clause so it should not 
        ///     include the actual WHERE keyword. Same rule applies to the orderBySql.
        ///     Example usage: 
        ///     <code>
        ///     DataTable table = 
        ///         table.GetAsDataTable(null, "CustomerID ASC, CompanyName DESC");
        ///     DataTable table = 
        ///         table.GetAsDataTable("CustomerID LIKE 'M%'");
        ///     Console.WriteLine("Row count: {0}", table.Rows.Count);
        ///     </code>
        /// </example>
        public DataTable GetAsDataTable(string whereSql, string orderBySql) {
            int totalRecordCount = -1;
            // The -1 only skips counting; all matching rows are still loaded.
            return GetAsDataTable(whereSql, orderBySql,
                    0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        ///		Gets all entities fulfilling the specified where clause
        ///		in a DataTable using the specified order-by clause.
        /// </summary>
        /// <param name="whereSql">SQL WHERE clause</param>
        /// <param name="orderBySql">SQL ORDER BY clause</param>
        /// <param name="startIndex">
        ///     The zero-based index of the record to start retrieving. If this value
        ///     is greater than the total number of matching records, the result will
        ///     contain no rows with numbers above zero.
        /// </param>
        /// <param name="length">
        ///     The maximum number of records to retrieve. It must not be less 
        ///     than 0.
        /// </param>
        /// <param name="totalRecordCount">
        ///     Pass 0 to have all matching records counted; the total is then 
        ///     stored here. Any other value stops reading after the last 
        ///     requested record and is set to -1.
        /// </param>
        /// <returns> System.Data.DataTable </returns>
        public virtual DataTable GetAsDataTable(string whereSql, string orderBySql,
                    int startIndex, int length,
                    ref int totalRecordCount) {
            // The reader is disposed even if the argument checks in the mapper throw.
            using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
                return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
            }
        }

        /// <summary>
        ///		Creates a command for selecting entities given a
        ///		WHERE clause and an ORDER-BY clause. The clauses aren't
        ///		formatted in any way, so you'll have to provide keywords
        ///		when needed. For example, if you wish to sort a result
        ///		set by CustomerID ascendingly and CompanyName descendingly,
        ///		the orderBySql must be "CustomerID ASC, CompanyName DESC".
        ///		Refer to ADO.NET and SQL Server documentation for details.
        /// </summary>
        /// <param name="whereSql">SQL WHERE clause</param>
        /// <param name="orderBySql">SQL ORDER BY clause</param>
        /// <returns> System.Data.IDbCommand </returns>
        protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
            // SELECT * ties column order to the table definition, which the positional data table
            // mapper depends on.
            string sql = ("SELECT * FROM [dbo].[RunState]");
            
            // Null and empty clauses are treated alike; the text is added unchanged with no
            // escaping, so callers must not pass untrusted input here.
            if (null != whereSql  &&  0 < whereSql.Length) {
                sql += (" WHERE " + whereSql);
            }
            
            // The ORDER BY goes after the WHERE, as SQL requires.
            if (null != orderBySql  &&  0 < orderBySql.Length) {
                sql += (" ORDER BY " + orderBySql);
            }
            
            // The command is built but not run, so callers can add parameters first.
            return _db.CreateCommand(sql);
        }
        #endregion
        
        // ---------------------------------------------------------------------
        #region GetByPrimaryKey
        public virtual RunStateRow GetByPrimaryKey(Guid RunId) {
            // The key is passed as a Guid parameter, not spliced into the SQL text.
            string sql = "[RunId]=" + _db.CreateSqlParameterName(RunIdColumnName);
            
            IDbCommand cmd = CreateGetCommand(sql, null);
            AddParameter(cmd, RunIdColumnName, RunId);
            
            // At most one row is returned, and null when the key is not found.
            RunStateRow[] rows = MapRecords(cmd);
            if (rows.Length == 0) {
                return null;
            }
            
            return rows[0];
        }
        #endregion
        
        #region GetByRunID
        public virtual RunStateRow[] GetByRunID(Guid RunId) {
            // Returns an array, so zero or several rows may come back.
            return MapRecords(CreateGetByRunIDCommand(RunId));
        }

        public virtual DataTable GetByRunIDAsDataTable(Guid RunId) {
            return MapRecordsToDataTable(CreateGetByRunIDCommand(RunId));
        }
        
        protected virtual IDbCommand CreateGetByRunIDCommand(Guid RunId) {
            String whereSql = "";
            // The placeholder name must match the parameter added below.
            whereSql += "[RunId]=" + _db.CreateSqlParameterName(RunIdColumnName);


            IDbCommand cmd = CreateGetCommand(whereSql, null);
            // The value goes through AddParameter, which sends it with the DbType set there for
            // this column.
            AddParameter(cmd, RunIdColumnName, RunId);
            return cmd;
        }
        #endregion
        
        // ---------------------------------------------------------------------
        #region Insert
        public virtual void Insert(RunStateRow value) {
            // All three columns are written, so the caller supplies RunId.
            string sql = "INSERT INTO [dbo].[RunState]"
                        + " ([RunId], [CurrentState], [PreviousState]"
                        + " ) VALUES ("
                        + _db.CreateSqlParameterName(RunIdColumnName) + ", "
                        + _db.CreateSqlParameterName(CurrentStateColumnName) + ", "
                        + _db.CreateSqlParameterName(PreviousStateColumnName)
                        + ")";
            // Only the column name constants are valid parameter names here; anything else throws.
            IDbCommand cmd = _db.CreateCommand(sql);
            AddParameter(cmd, RunIdColumnName, value.RunId);
            AddParameter(cmd, CurrentStateColumnName, value.CurrentState);
            AddParameter(cmd, PreviousStateColumnName, value.PreviousState);

            // The affected row count is not returned; a failed insert shows up only as an
            // exception.
            cmd.ExecuteNonQuery();
        }
        #endregion
        
        // ---------------------------------------------------------------------
        #region Update
        public virtual bool Update(RunStateRow value) {
            // The row is found by RunId, which is used only in the WHERE, never in the SET.
            string sql = "UPDATE [dbo].[RunState] SET"
                        + " [CurrentState]=" + _db.CreateSqlParameterName(CurrentStateColumnName)
                        + ", [PreviousState]=" + _db.CreateSqlParameterName(PreviousStateColumnName)
                        + " WHERE [RunId]=" + _db.CreateSqlParameterName(RunIdColumnName);
            IDbCommand cmd = _db.CreateCommand(sql);
            AddParameter(cmd, CurrentStateColumnName, value.CurrentState);
            AddParameter(cmd, PreviousStateColumnName, value.PreviousState);
            AddParameter(cmd, RunIdColumnName, value.RunId);
            // False means no row with this RunId exists; no exception is thrown in that case.
            return 0 != cmd.ExecuteNonQuery();
        }
        
        public void Update(DataTable table) {
            // Each handled row is accepted after it is saved.
            Update(table, true);
        }

        public virtual void Update(DataTable table, bool acceptChanges) {
            DataRowCollection rows = table.Rows;
            // The loop runs backwards because accepting a deleted row removes it from the
            // collection.
            for (int i = rows.Count - 1; i >= 0; i--) {
                DataRow row = rows[i];
                // Unchanged and Detached rows fall through every case and are skipped.
                switch (row.RowState) {
                    case DataRowState.Added:
                        Insert(MapRow(row));
                        if (acceptChanges) {
                            row.AcceptChanges();
                        }
                        break;
                    case DataRowState.Deleted:
                        // A deleted row's values cannot be read, so the row is restored to read
                        // RunId.
                        row.RejectChanges();
                        try {             
                            // The cast throws InvalidCastException if RunId is DBNull.
                            DeleteByPrimaryKey((Guid) row[RunIdColumnName]);
 
                        }
                        finally {
                            // Runs even if the database delete throws, so the row is marked
                            // deleted again and the table's pending state is kept.
                            row.Delete();
                        }
                        // Reached only if the delete did not throw; a failed row stays pending.
                        if (acceptChanges) {
                            row.AcceptChanges();
                        }
                        break;
                    case DataRowState.Modified:
                        // The result is not checked, so a row missing from the database is still
                        // accepted.
                        Update(MapRow(row));
                        if (acceptChanges) {
                            row.AcceptChanges();
                        }
                        break;
                }
            }
        }
        #endregion

        // ---------------------------------------------------------------------
        #region Delete
        public bool Delete(RunStateRow value) {
            // Only RunId is used; the other fields are ignored.
            return DeleteByPrimaryKey( value.RunId);
        }
        #endregion

        #region DeleteByPrimaryKey        
        public virtual bool DeleteByPrimaryKey(Guid RunId) {
            string sql = "[RunId]=" + _db.CreateSqlParameterName(RunIdColumnName);
            
            IDbCommand cmd = CreateDeleteCommand(sql);
            AddParameter(cmd, RunIdColumnName, RunId);
            // True when at least one row was removed.
            return 0 < cmd.ExecuteNonQuery();
        }
        #endregion
        
        #region DeleteByRunID
        public int DeleteByRunID(Guid RunId) {
            // Returns the number of rows removed.
            return CreateDeleteByRunIDCommand(RunId).ExecuteNonQuery();
        }
        
        protected virtual IDbCommand CreateDeleteByRunIDCommand(Guid RunId) {
            String whereSql = "";
            whereSql += "[RunId]=" + _db.CreateSqlParameterName(RunIdColumnName);


            IDbCommand cmd = CreateDeleteCommand(whereSql);
            AddParameter(cmd, RunIdColumnName, RunId);
            return cmd;
        }
        #endregion
        
        // ---------------------------------------------------------------------
        #region Delete
        public int Delete(string whereSql) {
            // A null or empty whereSql deletes every row in the table.
            return CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }

        protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
            string sql = "DELETE FROM [dbo].[RunState]";

            if (null != whereSql  &&  0 < whereSql.Length) {
                sql += (" WHERE " + whereSql);
            }

            return _db.CreateCommand(sql);
        }
        #endregion
        
        #region DeleteAll
        public int DeleteAll() {
            // The empty string adds no WHERE clause, so all rows are removed; the return value is
            // how many.
            return Delete("");
        }
        #endregion
        
        // ---------------------------------------------------------------------
        #region MapRecords
        /// <summary>
        ///		Creates an array of <see cref="RunStateRow" /> given a command object.
        ///		The command gets executed and a data reader is retrieved.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns><see cref="RunStateRow" /> array</returns>
        protected RunStateRow[] MapRecords(IDbCommand command) {
            // The reader is freed when mapping ends.
            using (IDataReader reader = _db.ExecuteReader(command)) {
                return MapRecords(reader);
            }
        }

        /// <summary>
        ///		Given a data reader, maps all its records and returns them
        ///		in an array.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns><see cref="RunStateRow" /> array</returns>
        protected RunStateRow[] MapRecords(IDataReader reader) {
            // Reads every row with no early stop and no count.
            int totalRecordCount = -1;
            return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        ///		Given a DataReader, maps all its records into an array of
        ///		<see cref="RunStateRow" /> objects.
        /// </summary>
        /// <param name="reader">
        ///		The IDataReader implementation (probably SqlDataReader or
        ///		OleDbDataReader) to map.
        /// </param>
        /// <param name="startIndex">
        ///     The zero-based index of the record to start retrieving. If this value
        ///     is greater than the total number of matching records, the result will
        ///     contain no rows with numbers above zero.
        /// </param>
        /// <param name="length">
        ///     The maximum number of records to retrieve. It must not be less 
        ///     than 0.
        /// </param>
        /// <param name="totalRecordCount">
        ///     Pass 0 to have all matching records counted; the total is then 
        ///     stored here. Any other value stops reading after the last 
        ///     requested record and is set to -1.
        /// </param>
        /// <returns>
        ///		An array of <see cref="RunStateRow" /> objects.
        /// </returns>
        protected virtual RunStateRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {            
            // Both bounds are checked before any row is read.
            if (startIndex < 0) {
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            
            if (length < 0) {
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }
            
            // Positions are looked up once. A missing column makes GetOrdinal throw before any row
            // is read.
            int runidColumnIndex = reader.GetOrdinal(RunIdColumnName);
            int currentstateColumnIndex = reader.GetOrdinal(CurrentStateColumnName);
            int previousstateColumnIndex = reader.GetOrdinal(PreviousStateColumnName);
            
            ArrayList recordList = new ArrayList();

            // Starting at minus startIndex makes page rows 1 to length. Example: startIndex 5,
            // length 3 keeps result rows 6 to 8.
            int currentIndex = -startIndex;
            while (reader.Read()) {
                // Skipped rows are counted too, so the counter can give the total after the loop.
                ++currentIndex;

                // Rows outside the page are read but not mapped, and length 0 keeps none.
                if (currentIndex > 0  &&  currentIndex <= length) {

                    RunStateRow record = new RunStateRow();
                    recordList.Add(record);

                    if (!reader.IsDBNull(runidColumnIndex)) {
                        // GetGuid needs the column to really hold a Guid; there is no conversion
                        // as there is for the int columns.
                        record.RunId = reader.GetGuid(runidColumnIndex);
                    }
                    if (!reader.IsDBNull(currentstateColumnIndex)) {
                        // Convert accepts any numeric type the provider returns.
                        record.CurrentState = Convert.ToInt32(reader.GetValue(currentstateColumnIndex));
                    }
                    if (!reader.IsDBNull(previousstateColumnIndex)) {
                        record.PreviousState = Convert.ToInt32(reader.GetValue(previousstateColumnIndex));
                    }
                    // Reading stops at the end of the page only when no count was asked for.
                    if (currentIndex == length && 0 != totalRecordCount) {
                        break;
                    }
                }
            }

            // With counting on, this gives the full number of rows read. Example: startIndex 5
            // with 12 rows in all gives 7 + 5 = 12. Otherwise it is -1.
            totalRecordCount = (0 == totalRecordCount) ? currentIndex + startIndex : -1;            
            return ((RunStateRow[])(recordList.ToArray(typeof(RunStateRow))));
        }        
        #endregion
        
        // ---------------------------------------------------------------------
        #region MapRecordsToDataTable
        /// <summary>
        ///		Creates an array of <see cref="RunStateRow" /> given a command object.
        ///		The command gets executed and a data reader is retrieved.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns> System.Data.DataTable </returns>
        protected DataTable MapRecordsToDataTable(IDbCommand command) {
            // The reader is disposed even if loading throws.
            using (IDataReader reader = _db.ExecuteReader(command)) {
                return MapRecordsToDataTable(reader);
            }
        }

        /// <summary>
        ///		Given a data reader, maps its records to a data table.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns> System.Data.DataTable </returns>
        protected DataTable MapRecordsToDataTable(IDataReader reader) {
            // 0 turns counting on, so every row is read; the count is thrown away.
            int totalRecordCount = 0;
            return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        ///		Given a DataReader, maps its records to a DataTable object.
        /// </summary>
        /// <param name="reader">
        ///		The IDataReader implementation (probably SqlDataReader or
        ///		OleDbDataReader) to map.
        /// </param>
        /// <param name="startIndex">
        ///     The zero-based index of the record to start retrieving. If this value
        ///     is greater than the total number of matching records, the result will
        ///     contain no rows with numbers above zero.
        /// </param>
        /// <param name="length">
        ///     The maximum number of records to retrieve. It must not be less 
        ///     than 0.
        /// </param>
        /// <param name="totalRecordCount">
        ///     Pass 0 to have all matching records counted; the total is then 
        ///     stored here. Any other value stops reading after the last 
        ///     requested record and is set to -1.
        /// </param>
        /// <returns> System.Data.DataTable </returns>
        protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
            // These checks match the array mapper.
            if (startIndex < 0) {
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            
            if (length < 0) {
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }
            
            // Values are copied by position, so the reader columns must line up with the columns
            // of CreateDataTable.
            int fieldCount = reader.FieldCount;
            int currIndex = -startIndex;
            DataTable table = CreateDataTable();
            // Constraint checks and index upkeep are held off until EndLoadData.
            table.BeginLoadData();
            
            Object[] values = new Object[fieldCount];
            while (reader.Read()) {
                ++currIndex;                        
                if (currIndex > 0  &&  currIndex <= length) {
                    // The buffer is reused for each row; LoadDataRow copies its contents.
                    reader.GetValues(values);
                    // True leaves loaded rows Unchanged, so a later Update(DataTable) skips them.
                    table.LoadDataRow(values, true);
                    // Same early stop rule as the array mapper.
                    if (currIndex == length && 0 != totalRecordCount) {
                        break;
                    }
                }
            }
            
            // Held-off constraints, such as the Unique flag set in CreateDataTable, are checked
            // here and throw on a violation.
            table.EndLoadData();
            // currIndex plus startIndex equals the rows read when counting was on; otherwise the
            // result is -1.
            totalRecordCount = (0 == totalRecordCount) ? currIndex + startIndex : -1;
            return table;
        }
        #endregion
            
        // ---------------------------------------------------------------------
        #region MapRow
        protected virtual RunStateRow MapRow(DataRow row) {
            RunStateRow mappedObject = new RunStateRow();
            // Columns are looked up by name on the row's own table, which must have all of them.
            DataTable dataTable = row.Table;            
            DataColumn dataColumn;
            
            dataColumn = dataTable.Columns[RunIdColumnName];
            if (!row.IsNull(dataColumn)) {
                // A direct cast, so the column must hold exactly this type.
                mappedObject.RunId = (Guid) row[dataColumn];
            }
            
            dataColumn = dataTable.Columns[CurrentStateColumnName];
            if (!row.IsNull(dataColumn)) {
                mappedObject.CurrentState = (int) row[dataColumn];
            }
            
            dataColumn = dataTable.Columns[PreviousStateColumnName];
            if (!row.IsNull(dataColumn)) {
                mappedObject.PreviousState = (int) row[dataColumn];
            }
            
            return mappedObject;
        }
        #endregion
        
        // ---------------------------------------------------------------------
        #region CreateDataTable
        protected virtual DataTable CreateDataTable() {
            DataTable table = new DataTable();

            // The column order below must match the database table, because values are loaded by
            // position.
            table.TableName = "RunState";
            DataColumn column;
            
            // AllowDBNull false makes a null RunId throw when loading ends or when a row is added.
            column = table.Columns.Add(RunIdColumnName, typeof(Guid));
            column.AllowDBNull = false;

            // These flags keep the column editable, allow duplicate values, and take values from
            // the data rather than generating them.
            column = table.Columns.Add(CurrentStateColumnName, typeof(int));
            column.AllowDBNull = false;
            column.ReadOnly = false;
            column.Unique = false;
            column.AutoIncrement = false;

            column = table.Columns.Add(PreviousStateColumnName, typeof(int));
            column.AllowDBNull = false;
            return table;
        }
        #endregion

        // ---------------------------------------------------------------------
        #region AddParameter
        protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
            // Each column name maps to one fixed DbType.
            switch (paramName) {
                case RunIdColumnName: return _db.AddParameter(cmd, paramName, DbType.Guid, value);
                case CurrentStateColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
                case PreviousStateColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
                default:
                    // Any name other than the three column constants throws before a parameter is
                    // added.
                    throw new ArgumentException("Unknown parameter name (" + paramName + ").");
            }
        }
        #endregion
    }
}
