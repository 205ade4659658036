namespace PelteMex.Data.BuildDB {
    using System;
    using System.Data;
    using System.Collections;

    // ------------------------------------------------------------------------
    /// <summary>
    ///		Base class for the tbl_BuildQualityCollection.
    /// </summary>
    public abstract class tbl_BuildQualityCollection_Base {
        #region Field Name Constants
        /// <summary> Name of the QualityId field.</summary>
        public const string QualityIdColumnName = "QualityId";
        /// <summary> Name of the TeamProject field.</summary>
        public const string TeamProjectColumnName = "TeamProject";
        /// <summary> Name of the Quality field.</summary>
        public const string QualityColumnName = "Quality";
        /// <summary> Name of the Deleted field.</summary>
        public const string DeletedColumnName = "Deleted";
        /// <summary> Name of the Verified field.</summary>
        public const string VerifiedColumnName = "Verified";
        #endregion

        #region Private Members
            /// <summary>
            /// Set once by the constructor and shared by every command this class builds and runs.
            /// </summary>
            private TfsBuild _db;
        #endregion
            
        #region Constructors
        /// <summary>
        /// Creates a new <see cref="tbl_BuildQualityCollection_Base"/> instance.
        /// </summary>
        /// <param name="db">The current database.</param>
        public tbl_BuildQualityCollection_Base(TfsBuild db) {
            // Every query, parameter name and command is built through this object, so it must not
            // be null when any member runs.
            _db = db;
        }
        #endregion
        
        // ---------------------------------------------------------------------
        #region Properties
        /// <summary>
        ///		Returns the <see cref="PelteMex.Data.BuildDB.TfsBuild" /> object that is the parent of this 
        ///		<see cref="tbl_BuildQualityCollection" /> object.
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
        /// <returns><see cref="tbl_BuildQualityRow" /> array</returns>
        public virtual tbl_BuildQualityRow[] GetAll() {
            // Reads every row with no paging and no count, and returns an empty array when the
            // table has no rows.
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
            // Null for both clauses leaves out the WHERE and the ORDER BY, so every row is
            // selected in the order the server picks.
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
        /// <returns>A single <see cref="tbl_BuildQualityRow" />.</returns>
        /// <example>		
        ///     The whereSql translates into a SQL WHERE clause so it should not include the 
        ///     actual WHERE keyword.
        ///     Example usage:
        ///     <code>
        ///     tbl_BuildQualityRow row = table.GetRow("CustomerID = 'ANATR'");
        ///     </code>
        /// </example>
        public tbl_BuildQualityRow GetRow(string whereSql) {
            // A value other than 0 lets the mapper stop after the first row instead of reading the
            // rest of the result.
            int totalRecordCount = -1;
            // Start 0 and length 1 keep at most the first match. Without an ORDER BY clause, which
            // row comes first depends on the server.
            tbl_BuildQualityRow[] array = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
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
        /// <returns>The results in an <see cref="tbl_BuildQualityRow" /> array.</returns>
        /// <example>		
        ///     The whereSql translates into a SQL WHERE clause so it should not 
        ///     include the actual WHERE keyword. Same rule applies to the orderBySql.
        ///     Example usage:        
        ///     <code>
        ///     tbl_BuildQualityRow[] arrayByReader = 
        ///         table.GetAsArray(null, "CustomerID ASC, CompanyName DESC");
        ///     tbl_BuildQualityRow[] arrayByReader = 
        ///         table.GetAsArray("CustomerID LIKE 'M%'");
        ///     Console.WriteLine("Row count: {0}", arrayByReader.Length);
        ///     </code>
        /// </example>
        public tbl_BuildQualityRow[] GetAsArray(string whereSql,
                    string orderBySql) {
            // Int32.MaxValue as length means no upper bound, and -1 skips counting, so this
            // returns every match.
            int totalRecordCount = -1;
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
        /// <returns><see cref="tbl_BuildQualityRow" /> array.</returns>
        public virtual tbl_BuildQualityRow[] GetAsArray(string whereSql, 
                    string orderBySql, int startIndex, int length,
                    ref int totalRecordCount) {
            // The reader is disposed when mapping finishes or throws, which also frees the
            // connection resources it holds.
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
            // The -1 here only skips the count; length Int32.MaxValue still reads every matching
            // row.
            int totalRecordCount = -1;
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
            // The reader is disposed even if the startIndex or length check in the mapper throws.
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
            // SELECT * ties column order to the table definition. The data table mapper copies
            // values by position, so that order must match CreateDataTable.
            string sql = ("SELECT * FROM [dbo].[tbl_BuildQuality]");
            
            // Null and empty clauses are treated alike, and the text is added as given with no
            // escaping, so callers must not pass untrusted input here.
            if (null != whereSql  &&  0 < whereSql.Length) {
                sql += (" WHERE " + whereSql);
            }
            
            // The ORDER BY text is added unchanged, after the WHERE, because SQL requires that
            // order.
            if (null != orderBySql  &&  0 < orderBySql.Length) {
                sql += (" ORDER BY " + orderBySql);
            }
            
            // The command is created but not run; callers add parameters before running it.
            return _db.CreateCommand(sql);
        }
        #endregion
        
        // ---------------------------------------------------------------------
        #region GetByPrimaryKey
        public virtual tbl_BuildQualityRow GetByPrimaryKey(string TeamProject, string Quality) {
            // Key values go in as parameters, not as text, so quotes in a team project or quality
            // name cannot change the query.
            string sql = "[TeamProject]=" + _db.CreateSqlParameterName(TeamProjectColumnName) + " AND [Quality]=" + _db.CreateSqlParameterName(QualityColumnName);
            
            IDbCommand cmd = CreateGetCommand(sql, null);
            AddParameter(cmd, TeamProjectColumnName, TeamProject);
            AddParameter(cmd, QualityColumnName, Quality);
            
            // At most one row is used. Any further matches are dropped, and null is returned when
            // there are none.
            tbl_BuildQualityRow[] rows = MapRecords(cmd);
            if (rows.Length == 0) {
                return null;
            }
            
            return rows[0];
        }
        #endregion
        
        #region GetByQualityID
        public virtual tbl_BuildQualityRow[] GetByQualityID(int QualityId) {
            // Returns an array because the filter column is not the key, so zero or several rows
            // may match.
            return MapRecords(CreateGetByQualityIDCommand(QualityId));
        }

        public virtual DataTable GetByQualityIDAsDataTable(int QualityId) {
            return MapRecordsToDataTable(CreateGetByQualityIDCommand(QualityId));
        }
        
        protected virtual IDbCommand CreateGetByQualityIDCommand(int QualityId) {
            String whereSql = "";
            // The parameter name comes from the database object, so the placeholder syntax follows
            // whatever that object produces.
            whereSql += "[QualityId]=" + _db.CreateSqlParameterName(QualityIdColumnName);


            IDbCommand cmd = CreateGetCommand(whereSql, null);
            // The value is added after the SQL text is built, and its name must match the
            // placeholder used in the WHERE text.
            AddParameter(cmd, QualityIdColumnName, QualityId);
            return cmd;
        }
        #endregion
        
        // ---------------------------------------------------------------------
        #region Insert
        public virtual void Insert(tbl_BuildQualityRow value) {
            // Every column is written, QualityId included, so the caller supplies its value
            // instead of the database generating one.
            string sql = "INSERT INTO [dbo].[tbl_BuildQuality]"
                        + " ([QualityId], [TeamProject], [Quality], [Deleted], [Verified]"
                        + " ) VALUES ("
                        + _db.CreateSqlParameterName(QualityIdColumnName) + ", "
                        + _db.CreateSqlParameterName(TeamProjectColumnName) + ", "
                        + _db.CreateSqlParameterName(QualityColumnName) + ", "
                        + _db.CreateSqlParameterName(DeletedColumnName) + ", "
                        + _db.CreateSqlParameterName(VerifiedColumnName)
                        + ")";
            // Each AddParameter below must use one of the column name constants, or AddParameter
            // throws ArgumentException.
            IDbCommand cmd = _db.CreateCommand(sql);
            AddParameter(cmd, QualityIdColumnName, value.QualityId);
            AddParameter(cmd, TeamProjectColumnName, value.TeamProject);
            AddParameter(cmd, QualityColumnName, value.Quality);
            AddParameter(cmd, DeletedColumnName, value.Deleted);
            AddParameter(cmd, VerifiedColumnName, value.Verified);

            cmd.ExecuteScalar();
        }
        #endregion
        
        // ---------------------------------------------------------------------
        #region Update
        public virtual bool Update(tbl_BuildQualityRow value) {
            // Rows are found by the TeamProject and Quality pair; those two columns are used only
            // in the WHERE, never in the SET.
            string sql = "UPDATE [dbo].[tbl_BuildQuality] SET"
                        + " [QualityId]=" + _db.CreateSqlParameterName(QualityIdColumnName)
                        + ", [Deleted]=" + _db.CreateSqlParameterName(DeletedColumnName)
                        + ", [Verified]=" + _db.CreateSqlParameterName(VerifiedColumnName)
                        + " WHERE [TeamProject]=" + _db.CreateSqlParameterName(TeamProjectColumnName) + " AND [Quality]=" + _db.CreateSqlParameterName(QualityColumnName);
            IDbCommand cmd = _db.CreateCommand(sql);
            AddParameter(cmd, QualityIdColumnName, value.QualityId);
            AddParameter(cmd, DeletedColumnName, value.Deleted);
            AddParameter(cmd, VerifiedColumnName, value.Verified);
            AddParameter(cmd, TeamProjectColumnName, value.TeamProject);
            AddParameter(cmd, QualityColumnName, value.Quality);
            // True when at least one row was changed. False means no row had that TeamProject and
            // Quality pair, and no exception is thrown.
            return 0 != cmd.ExecuteNonQuery();
        }
        
        public void Update(DataTable table) {
            // Calls AcceptChanges on each saved row, so each handled row ends up Unchanged, or
            // leaves the table if it was deleted.
            Update(table, true);
        }

        public virtual void Update(DataTable table, bool acceptChanges) {
            DataRowCollection rows = table.Rows;
            // The loop runs backwards because accepting a deleted row removes it from the
            // collection, which would shift indexes in a forward loop.
            for (int i = rows.Count - 1; i >= 0; i--) {
                DataRow row = rows[i];
                // Unchanged and Detached rows match no case and are skipped.
                switch (row.RowState) {
                    case DataRowState.Added:
                        Insert(MapRow(row));
                        if (acceptChanges) {
                            row.AcceptChanges();
                        }
                        break;
                    case DataRowState.Deleted:
                        // A deleted row's current values cannot be read. Restoring it first makes
                        // the key columns readable for the delete below.
                        row.RejectChanges();
                        try {             
                            // The casts throw InvalidCastException if a key column is DBNull.
                            DeleteByPrimaryKey((string) row[TeamProjectColumnName], (string) row[QualityColumnName]);
 
                        }
                        finally {
                            // Runs even when the database delete fails, so the row is marked
                            // deleted again and the table's pending state stays as it was.
                            row.Delete();
                        }
                        // Only runs if the delete succeeded; on an exception the row stays deleted
                        // and can be saved again later.
                        if (acceptChanges) {
                            row.AcceptChanges();
                        }
                        break;
                    case DataRowState.Modified:
                        // The result is not checked, so a modified row that matches nothing in the
                        // database is still accepted.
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
        public bool Delete(tbl_BuildQualityRow value) {
            // Only the TeamProject and Quality values are used; the other fields of the row are
            // ignored.
            return DeleteByPrimaryKey( value.TeamProject,  value.Quality);
        }
        #endregion

        #region DeleteByPrimaryKey        
        public virtual bool DeleteByPrimaryKey(string Teamproject,  string Quality) {
            string sql = "[Teamproject]=" + _db.CreateSqlParameterName(TeamProjectColumnName) + " AND [Quality]=" + _db.CreateSqlParameterName(QualityColumnName);
            
            IDbCommand cmd = CreateDeleteCommand(sql);
            AddParameter(cmd, TeamProjectColumnName, Teamproject);
            AddParameter(cmd, QualityColumnName, Quality);

            // True when at least one row was removed.
            return 0 < cmd.ExecuteNonQuery();
        }
        #endregion
        
        #region DeleteByQualityID
        public int DeleteByQualityID(int Qualityid) {
            // Returns the number of rows removed, which may be 0 or more than 1 because the filter
            // column is not the key.
            return CreateDeleteByQualityIDCommand(Qualityid).ExecuteNonQuery();
        }
        
        protected virtual IDbCommand CreateDeleteByQualityIDCommand(int Qualityid) {
            String whereSql = "";
            whereSql += "[Qualityid]=" + _db.CreateSqlParameterName(QualityIdColumnName);


            IDbCommand cmd = CreateDeleteCommand(whereSql);
            AddParameter(cmd, QualityIdColumnName, Qualityid);
            return cmd;
        }
        #endregion
        
        // ---------------------------------------------------------------------
        #region Delete
        public int Delete(string whereSql) {
            // A null or empty whereSql adds no WHERE, so every row in the table is deleted.
            return CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }

        protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
            // Unlike the select builder, no ORDER BY can be added here.
            string sql = "DELETE FROM [dbo].[tbl_BuildQuality]";

            if (null != whereSql  &&  0 < whereSql.Length) {
                sql += (" WHERE " + whereSql);
            }

            return _db.CreateCommand(sql);
        }
        #endregion
        
        #region DeleteAll
        public int DeleteAll() {
            // The empty string adds no WHERE clause, so every row is removed; the return value is
            // how many.
            return Delete("");
        }
        #endregion
        
        // ---------------------------------------------------------------------
        #region MapRecords
        /// <summary>
        ///		Creates an array of <see cref="tbl_BuildQualityRow" /> given a command object.
        ///		The command gets executed and a data reader is retrieved.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns><see cref="tbl_BuildQualityRow" /> array</returns>
        protected tbl_BuildQualityRow[] MapRecords(IDbCommand command) {
            // The reader, and the connection behind it, are freed when mapping ends.
            using (IDataReader reader = _db.ExecuteReader(command)) {
                return MapRecords(reader);
            }
        }

        /// <summary>
        ///		Given a data reader, maps all its records and returns them
        ///		in an array.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns><see cref="tbl_BuildQualityRow" /> array</returns>
        protected tbl_BuildQualityRow[] MapRecords(IDataReader reader) {
            // Length Int32.MaxValue with -1 means every row is mapped and the loop never breaks
            // early.
            int totalRecordCount = -1;
            return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        ///		Given a DataReader, maps all its records into an array of
        ///		<see cref="tbl_BuildQualityRow" /> objects.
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
        ///		An array of <see cref="tbl_BuildQualityRow" /> objects.
        /// </returns>
        protected virtual tbl_BuildQualityRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {            
            // Both bounds are checked before any row is read, so a bad page request uses up none
            // of the reader.
            if (startIndex < 0) {
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            
            if (length < 0) {
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }
            
            // Column positions are looked up once, not per row. A missing column makes GetOrdinal
            // throw before any row is read.
            int qualityidColumnIndex = reader.GetOrdinal("Qualityid");
            int teamprojectColumnIndex = reader.GetOrdinal(TeamProjectColumnName);
            int qualityColumnIndex = reader.GetOrdinal(QualityColumnName);
            int deletedColumnIndex = reader.GetOrdinal(DeletedColumnName);
            int verifiedColumnIndex = reader.GetOrdinal(VerifiedColumnName);
            
            // Rows are collected in an ArrayList and only copied to a typed array at the end, so
            // the page size need not be known ahead.
            ArrayList recordList = new ArrayList();

            // currentIndex starts at minus startIndex so that row N of the wanted page gets index
            // N. Example: startIndex 20, length 10 kept rows with indexes 1 to 10, which are rows
            // 21 to 30 of the result.
            int currentIndex = -startIndex;
            while (reader.Read()) {
                // The counter goes up for every row read, including skipped ones, so it can serve
                // as the total count after the loop.
                ++currentIndex;

                // Rows before the page (index 0 or less) and after it (index above length) are
                // read but not mapped. With length 0, no row is ever kept.
                if (currentIndex > 0  &&  currentIndex <= length) {

                    tbl_BuildQualityRow record = new tbl_BuildQualityRow();
                    recordList.Add(record);

                    // A DBNull column leaves that field at its default value in the row object.
                    if (!reader.IsDBNull(qualityidColumnIndex)) {
                        // Convert is used instead of a typed getter, so any numeric column type
                        // the provider returns is accepted.
                        record.QualityId = Convert.ToInt32(reader.GetValue(qualityidColumnIndex));
                    }
                    if (!reader.IsDBNull(teamprojectColumnIndex)) {
                        record.TeamProject = Convert.ToString(reader.GetValue(teamprojectColumnIndex));
                    }
                    if (!reader.IsDBNull(qualityColumnIndex)) {
                        record.Quality = Convert.ToString(reader.GetValue(qualityColumnIndex));
                    }
                    if (!reader.IsDBNull(deletedColumnIndex)) {
                        record.Deleted = Convert.ToBoolean(reader.GetValue(deletedColumnIndex));
                    }
                    if (!reader.IsDBNull(verifiedColumnIndex)) {
                        record.Verified = Convert.ToBoolean(reader.GetValue(verifiedColumnIndex));
                    }
                    // Reading stops at the last row of the page unless a count was asked for (0).
                    // Counting must read every remaining row.
                    if (currentIndex == length && 0 != totalRecordCount) {
                        break;
                    }
                }
            }

            // With counting, currentIndex plus startIndex is the total rows read. Example:
            // startIndex 20 and 35 rows in all gives 15 + 20 = 35. Without counting, the result is
            // always -1.
            totalRecordCount = (0 == totalRecordCount) ? currentIndex + startIndex : -1;            
            return ((tbl_BuildQualityRow[])(recordList.ToArray(typeof(tbl_BuildQualityRow))));
        }        
        #endregion
        
        // ---------------------------------------------------------------------
        #region MapRecordsToDataTable
        /// <summary>
        ///		Creates an array of <see cref="tbl_BuildQualityRow" /> given a command object.
        ///		The command gets executed and a data reader is retrieved.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns> System.Data.DataTable </returns>
        protected DataTable MapRecordsToDataTable(IDbCommand command) {
            // Disposal of the reader also covers the case where loading throws during a constraint
            // check.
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
            // 0 here turns counting on, so the loop never breaks early; the count itself is thrown
            // away.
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
            // These checks match the array mapper, so both paths reject the same bad arguments.
            if (startIndex < 0) {
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            
            if (length < 0) {
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }
            
            // The buffer is sized to the reader's columns, and values are copied by position, so
            // the reader must have the same columns in the same order as CreateDataTable.
            int fieldCount = reader.FieldCount;
            int currIndex = -startIndex;
            // The table gets its schema from CreateDataTable, so the constraints set there apply
            // to the loaded rows.
            DataTable table = CreateDataTable();
            // Notifications, index upkeep and constraint checks are held off until EndLoadData,
            // which makes a bulk load faster.
            table.BeginLoadData();
            
            Object[] values = new Object[fieldCount];
            while (reader.Read()) {
                ++currIndex;                        
                if (currIndex > 0  &&  currIndex <= length) {
                    // The same array is filled again for each row; LoadDataRow copies the values
                    // into the row, so reusing it is fine.
                    reader.GetValues(values);
                    // True calls AcceptChanges on each loaded row, so freshly read rows are
                    // Unchanged, and a later Update(DataTable) skips them.
                    table.LoadDataRow(values, true);
                    // Same early stop and same counting rule as the array mapper.
                    if (currIndex == length && 0 != totalRecordCount) {
                        break;
                    }
                }
            }
            
            // The held-off constraints are checked here, so duplicate or null values in
            // constrained columns throw at this point, not during the loop.
            table.EndLoadData();
            // Same formula as the array mapper: currIndex plus startIndex equals the rows read
            // when counting was on.
            totalRecordCount = (0 == totalRecordCount) ? currIndex + startIndex : -1;
            return table;
        }
        #endregion
            
        // ---------------------------------------------------------------------
        #region MapRow
        protected virtual tbl_BuildQualityRow MapRow(DataRow row) {
            // Fields whose column is DBNull keep the defaults of a new row object.
            tbl_BuildQualityRow mappedObject = new tbl_BuildQualityRow();
            // Columns are looked up by name on the row's own table, so the table must contain
            // every one of these columns.
            DataTable dataTable = row.Table;            
            DataColumn dataColumn;
            
            dataColumn = dataTable.Columns[QualityIdColumnName];
            if (!row.IsNull(dataColumn)) {
                // A direct cast, not Convert, so the column must hold exactly this type; a table
                // from CreateDataTable does.
                mappedObject.QualityId = (int) row[dataColumn];
            }
            
            dataColumn = dataTable.Columns[TeamProjectColumnName];
            if (!row.IsNull(dataColumn)) {
                mappedObject.TeamProject = (string) row[dataColumn];
            }
            
            dataColumn = dataTable.Columns[QualityColumnName];
            if (!row.IsNull(dataColumn)) {
                mappedObject.Quality = (string) row[dataColumn];
            }
            
            dataColumn = dataTable.Columns[DeletedColumnName];
            if (!row.IsNull(dataColumn)) {
                mappedObject.Deleted = (bool) row[dataColumn];
            }
            
            dataColumn = dataTable.Columns[VerifiedColumnName];
            if (!row.IsNull(dataColumn)) {
                mappedObject.Verified = (bool) row[dataColumn];
            }
            
            return mappedObject;
        }
        #endregion
        
        // ---------------------------------------------------------------------
        #region CreateDataTable
        protected virtual DataTable CreateDataTable() {
            // The schema must list the columns in the same order as the database table, because
            // the data table mapper loads values by position.
            DataTable table = new DataTable();

            table.TableName = "tbl_BuildQuality";
            DataColumn column;
            
            // AutoIncrement with ReadOnly means rows added in the table get generated values that
            // callers cannot overwrite; Unique rejects duplicates when data loading ends.
            column = table.Columns.Add(QualityIdColumnName, typeof(int));
            column.AllowDBNull = false;
            column.ReadOnly = true;
            column.Unique = true;
            column.AutoIncrement = true;

            // AllowDBNull false on these columns makes EndLoadData or a row add throw on a null
            // value.
            column = table.Columns.Add(TeamProjectColumnName, typeof(string));
            column.AllowDBNull = false;

            column = table.Columns.Add(QualityColumnName, typeof(string));
            column.AllowDBNull = false;

            column = table.Columns.Add(DeletedColumnName, typeof(bool));
            column.AllowDBNull = false;

            column = table.Columns.Add(VerifiedColumnName, typeof(bool));
            column.AllowDBNull = false;
            return table;
        }
        #endregion

        // ---------------------------------------------------------------------
        #region AddParameter
        protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
            // Each column name maps to its fixed DbType, so the same name always gets the same
            // parameter type.
            switch (paramName) {
                case QualityIdColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
                case TeamProjectColumnName: return _db.AddParameter(cmd, paramName, DbType.String, value);
                case QualityColumnName: return _db.AddParameter(cmd, paramName, DbType.String, value);
                case DeletedColumnName: return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
                case VerifiedColumnName: return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
                default:
                    // Only the column name constants are accepted; any other name throws before a
                    // parameter is added.
                    throw new ArgumentException("Unknown parameter name (" + paramName + ").");
            }
        }
        #endregion
    }
}
