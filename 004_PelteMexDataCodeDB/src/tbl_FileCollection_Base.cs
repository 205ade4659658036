namespace PelteMex.Data.CodeDB {

    using System;
    using System.Data;
    using System.Collections;

    /// <summary>Provides data access methods for the database table, dbo.tbl_File.</summary>
    /// <remarks>This class contains methods to create, mend and query the database table.</remarks>
    public abstract class tbl_FileCollection_Base {

        /// <summary>
        /// Column names shared by the SQL text, the parameter names, reader ordinals and DataTable
        /// columns. AddParameter switches on these exact strings, so renaming one means renaming it
        /// everywhere.
        /// </summary>
        public const string FileIdColumnName = "FileId";
        public const string ItemIdColumnName = "ItemId";
        public const string VersionFromColumnName = "VersionFrom";
        public const string HashValueColumnName = "HashValue";
        public const string FileLengthColumnName = "FileLength";
        public const string ContentTypeColumnName = "ContentType";
        public const string CreationDateColumnName = "CreationDate";
        public const string CompressedLengthColumnName = "CompressedLength";
        public const string CompressionTypeColumnName = "CompressionType";

        private TfsVersionControl _db;

        /// <summary>Primary constructor.</summary>
        /// <param name="db">A <see cref="TfsVersionControl"/> instance.</param>
        public tbl_FileCollection_Base(TfsVersionControl db) {
            _db = db;
        }

        /// <summary>This property gets the <see cref="TfsVersionControl"/> object that supplied this collection.</summary>
        protected TfsVersionControl Database {
            get { return _db; }
        }

        /// <summary>
        /// Returns the file rows whose VersionFrom belongs to a version whose path mentions
        /// ProjectName. See CreateGetAllCommand for how the match is made.
        /// </summary>
        public virtual tbl_FileRow[] GetAll(string ProjectName) {
            return MapRecords(CreateGetAllCommand( ProjectName));
        }

        public virtual DataTable GetAllAsDataTable(string ProjectName) {
            return MapRecordsToDataTable(CreateGetAllCommand(ProjectName));
        }

        /// <summary>Creates a command object that gets all rows.</summary>
        /// <remarks>The returned command will contain the SELECT sql command and any parameters used.</remarks>
        /// <returns>An initialized <see cref="IDbCommand"/> object.</returns>
        protected virtual IDbCommand CreateGetAllCommand(string ProjectName) {
            // The parameter placeholder is built by the database object, so the same text can be
            // spliced twice into the SQL below.
            string projectParameterName = _db.CreateSqlParameterName("ProjectName");
            // ProjectName is matched as a substring of either ChildItem or ParentPath, by wrapping
            // the parameter in '%' inside the LIKE. A name that is a part of a longer path segment
            // also matches. For example, "Ab" matches a path containing "Abc". Characters such as
            // '%' or '_' in the name act as LIKE wildcards.
            IDbCommand cmd = CreateGetCommand(string.Format("VersionFrom in (select distinct Versionfrom from tbl_version where ChildItem Like '%' + {0} + '%' or ParentPath Like '%' + {0} + '%')", projectParameterName), null);
            // A null name is sent as an empty string, which turns the pattern into '%%'. That
            // matches every row whose ChildItem or ParentPath is not null. The parameter is added
            // through the database object directly, because "ProjectName" is not a column and the
            // local AddParameter would throw for it.
            _db.AddParameter(cmd, "ProjectName", DbType.String, ProjectName ?? string.Empty);
            return cmd;
        }

        /// <summary>Gets a single row from the database that matches the given where clause.</summary>
        /// <remarks>If more than one row in the database matches the where-clause, only the first one is returned.</remarks>
        /// <param name="whereSql">The where clause to use when querying the database.</param>
        /// <returns>A single <see cref="tbl_FileRow"/> object, or null if the database query returns no rows.</returns>
        public tbl_FileRow GetRow(string whereSql) {
            // Asking for length 1 with a count of -1 makes MapRecords stop after the first
            // matching row instead of reading the rest.
            int totalRecordCount = -1; // Initialize to -1 to indicate that the count field is not needed.
            tbl_FileRow[] result = this.GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
            return 0 == result.Length ? null : result[0];
        }

        /// <summary>Returns all the rows in the table that match the given where-clause.</summary>
        /// <param name="whereSql">A where clause.</param>
        /// <param name="orderBySql">An order-by clause.</param>
        /// <returns>A <see cref="tbl_FileRow"/> array instance.</returns>
        public tbl_FileRow[] GetAsArray(string whereSql, string orderBySql) {
            int totalRecordCount = -1; // Initialize to -1 to indicate that the count field is not needed.
            // Start 0 and length int.MaxValue mean no paging; every matching row is returned.
            return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
        }

        /// <summary>Selects a number of rows in the database and returns them as an array.</summary>
        /// <param name="whereSql">Where-clause to use.</param>
        /// <param name="orderBySql">Order by clause to use.</param>
        /// <param name="startIndex">0-based start index of records to return.</param>
        /// <param name="length">Maximal number of records to return.</param>
        /// <param name="totalRecordCount">If set to 0, the method counts all records matching the query (which may be slow) and return the value in this parameter.</param>
        /// <returns>A <see cref="tbl_FileRow"/> array instance containing the records.</returns>
        public virtual tbl_FileRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
            // The reader is disposed when mapping finishes, including when mapping throws part
            // way.
            using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
                return MapRecords(reader, startIndex, length, ref totalRecordCount);
            }
        }

        /// <summary>Returns all the rows in the table that match the given where-clause.</summary>
        /// <param name="whereSql">A where clause.</param>
        /// <param name="orderBySql">An order-by clause.</param>
        /// <returns>A <see cref="System.Data.DataTable"/> instance.</returns>
        public DataTable GetAsDataTable(string whereSql, string orderBySql) {
            int totalRecordCount = -1; // Initialize to -1 to indicate that the count field is not needed.
            return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
        }

        /// <summary>Selects a number of rows in the database and returns them as a typed <see cref="System.Data.DataTable"/>.</summary>
        /// <param name="whereSql">Where-clause to use.</param>
        /// <param name="orderBySql">Order by clause to use.</param>
        /// <param name="startIndex">0-based start index of records to return.</param>
        /// <param name="length">Maximal number of records to return.</param>
        /// <param name="totalRecordCount">If set to 0, the method counts all records matching the query (which may be slow) and return the value in this parameter.</param>
        /// <returns>A typed <see cref="System.Data.DataTable"/> instance containing the records.</returns>
        public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
            using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
                return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
            }
        }

        /// <summary>Creates a <see cref="IDbCommand"/> instance with a select-command properly initialized.</summary>
        /// <param name="whereSql">Where-clause to specify which rows to return. If set to null, all rows will be returned.</param>
        /// <param name="orderBySql">Order-by-clause to specify in what order to return the rows. If set to null, the rows will be returned in an arbitrary order.</param>
        /// <returns>A <see cref="IDbCommand"/> instance</returns>
        protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
            // SELECT * is required here. The DataTable mapping copies values by position, so the
            // table's column order must match CreateDataTable.
            string section = "SELECT * FROM [dbo].[tbl_File]";
            // A null or empty clause adds no WHERE and so selects every row. The same rule applies
            // to ORDER BY below, where rows then come back in no fixed order.
            if ( null != whereSql && 0 < whereSql.Length )
                section += " WHERE " + whereSql;
            if ( null != orderBySql && 0 < orderBySql.Length )
                section += " ORDER BY " + orderBySql;
            return _db.CreateCommand(section);
        }
        
        /// <summary>Returns a single row in the database matching the given primary key.</summary>
        /// <param name="fileId">Primary key value.</param>
        /// <returns>
        /// Primitive properties will only be set if the corresponding columns allow null.
        /// The <c>IsNull&lt;Column&gt;</c> property is available for testing value availability.
        /// If no row exists for the primary key, null will be returned.
        /// </returns>
        public virtual tbl_FileRow GetByPrimaryKey(int fileId) {
            // The key is passed as a parameter, not spliced into the SQL text.
            string whereSql = "[FileId]=" + _db.CreateSqlParameterName(tbl_FileCollection_Base.FileIdColumnName);
            IDbCommand cmd = this.CreateGetCommand(whereSql, null);
            this.AddParameter(cmd, tbl_FileCollection_Base.FileIdColumnName, fileId);
            tbl_FileRow[] ret = this.MapRecords(cmd);
            // FileId is unique, so at most one row is expected. An empty result becomes null
            // rather than an exception.
            return 0 == ret.Length ? null : ret[0];
        }

        /// <summary>Inserts a new row in the database.</summary>
        /// <remarks>The identity value is inserted explicitly, and so is the row's creation date.</remarks>
        /// <param name="value">A <see cref="tbl_FileRow"/> instance.</param>
        public virtual void Insert(tbl_FileRow value) {
            // FileId is listed explicitly, so the caller's value is stored rather than one
            // generated by the database.
            string sqlInsert = "INSERT INTO [dbo].[tbl_File] ([FileId], [ItemId], [VersionFrom], [HashValue], [FileLength], [ContentType], [CreationDate], [CompressedLength], [CompressionType]) VALUES ("
                + _db.CreateSqlParameterName(tbl_FileCollection_Base.FileIdColumnName) + ", " + _db.CreateSqlParameterName(tbl_FileCollection_Base.ItemIdColumnName) + ", " + _db.CreateSqlParameterName(tbl_FileCollection_Base.VersionFromColumnName) + ", " + _db.CreateSqlParameterName(tbl_FileCollection_Base.HashValueColumnName) + ", " + _db.CreateSqlParameterName(tbl_FileCollection_Base.FileLengthColumnName) + ", " + _db.CreateSqlParameterName(tbl_FileCollection_Base.ContentTypeColumnName) + ", " + _db.CreateSqlParameterName(tbl_FileCollection_Base.CreationDateColumnName) + ", " + _db.CreateSqlParameterName(tbl_FileCollection_Base.CompressedLengthColumnName) + ", " + _db.CreateSqlParameterName(tbl_FileCollection_Base.CompressionTypeColumnName) + ")";
            IDbCommand cmd = _db.CreateCommand(sqlInsert);
            this.AddParameter(cmd, FileIdColumnName, value.FileId);
            this.AddParameter(cmd, ItemIdColumnName, value.ItemId);
            this.AddParameter(cmd, VersionFromColumnName, (value.IsVersionFromNull) ? DBNull.Value : (object)value.VersionFrom);
            this.AddParameter(cmd, HashValueColumnName, value.HashValue);
            this.AddParameter(cmd, FileLengthColumnName, value.FileLength);
            this.AddParameter(cmd, ContentTypeColumnName, value.ContentType);
            this.AddParameter(cmd, CreationDateColumnName, value.CreationDate);
            this.AddParameter(cmd, CompressedLengthColumnName, value.CompressedLength);
            this.AddParameter(cmd, CompressionTypeColumnName, value.CompressionType);
            // SQL Server rejects an explicit value for an identity column unless IDENTITY_INSERT
            // is ON for that table. It must therefore be switched on before the INSERT runs.
            var insertIdentityColumn = this._db.CreateCommand("SET IDENTITY_INSERT [tbl_File] ON");
            insertIdentityColumn.ExecuteNonQuery();
            cmd.ExecuteNonQuery();
            // Only one table per session may have IDENTITY_INSERT ON, so it is switched off again
            // once the row is in.
            insertIdentityColumn = this._db.CreateCommand("SET IDENTITY_INSERT [tbl_File] OFF");
            insertIdentityColumn.ExecuteNonQuery();
        }

        /// <summary>Updates a row in the database.</summary>
        /// <remarks>This method assumes that the value given is derived from Load() or similar, and therefore will allways update all fields (except for non-unique primary keys).</remarks>
        /// <param name="value">A <see cref="tbl_FileRow"/> instance.</param>
        public virtual bool Update(tbl_FileRow value) {
            // FileId appears only in the WHERE clause. Every other column is overwritten with the
            // row's values, including CreationDate.
            string sqlUpdate = "UPDATE [dbo].[tbl_File] SET [ItemId]=" + _db.CreateSqlParameterName(tbl_FileCollection_Base.ItemIdColumnName) + ", [VersionFrom]=" + _db.CreateSqlParameterName(tbl_FileCollection_Base.VersionFromColumnName) + ", [HashValue]=" + _db.CreateSqlParameterName(tbl_FileCollection_Base.HashValueColumnName) + ", [FileLength]=" + _db.CreateSqlParameterName(tbl_FileCollection_Base.FileLengthColumnName) + ", [ContentType]=" + _db.CreateSqlParameterName(tbl_FileCollection_Base.ContentTypeColumnName) + ", [CreationDate]=" + _db.CreateSqlParameterName(tbl_FileCollection_Base.CreationDateColumnName) + ", [CompressedLength]=" + _db.CreateSqlParameterName(tbl_FileCollection_Base.CompressedLengthColumnName) + ", [CompressionType]=" + _db.CreateSqlParameterName(tbl_FileCollection_Base.CompressionTypeColumnName) + " WHERE [FileId]=" + _db.CreateSqlParameterName(tbl_FileCollection_Base.FileIdColumnName);
            IDbCommand cmd = _db.CreateCommand(sqlUpdate);
            this.AddParameter(cmd, ItemIdColumnName, value.ItemId);
            // The row's IsVersionFromNull flag, not the VersionFrom property value, decides
            // whether NULL is stored.
            this.AddParameter(cmd, VersionFromColumnName, (value.IsVersionFromNull) ? DBNull.Value : (object)value.VersionFrom);
            this.AddParameter(cmd, HashValueColumnName, value.HashValue);
            this.AddParameter(cmd, FileLengthColumnName, value.FileLength);
            this.AddParameter(cmd, ContentTypeColumnName, value.ContentType);
            this.AddParameter(cmd, CreationDateColumnName, value.CreationDate);
            this.AddParameter(cmd, CompressedLengthColumnName, value.CompressedLength);
            this.AddParameter(cmd, CompressionTypeColumnName, value.CompressionType);
            // FileId selects the row to change. It is the only value in this statement that is not
            // written.
            this.AddParameter(cmd, FileIdColumnName, value.FileId);
            // Returns false when no row had that FileId, for example when it was deleted
            // meanwhile.
            return (0 != cmd.ExecuteNonQuery());
        }
        
        /// <summary>Calls the insert, update or delete method for each row in the table, depending on the state of the table row.</summary>
        /// <remarks>Reflects the rows in the table against the database table.</remarks>
        /// <remarks>This is a convenience method which will call <see cref="Update(DataTable, bool)"/> and specify that the table's changes shuold be accepted.</remarks>
        /// <param name="table">A <see cref="DataTable"/> instance obtained from e.g. <see cref="GetAsDataTable(string, string)"/>.</param>
        public void Update(DataTable table) {
            // Changes are accepted, so processed rows end up Unchanged and deleted rows leave the
            // table.
            Update(table, true);
        }
        
        /// <summary>Calls the insert, update or delete method for each row in the table, depending on the state of the table row.</summary>
        /// <remarks>Reflects the rows in the table against the database table.</remarks>
        /// <param name="table">A <see cref="DataTable"/> instance obtained from e.g. <see cref="GetAsDataTable(string, string)"/>.</param>
        /// <param name="acceptChanges">If true, the method will call the table instance's AcceptChanges after successfully processing each row.</param>
        public virtual void Update(DataTable table, bool acceptChanges) {
            DataRowCollection rows = table.Rows;
            // The loop walks backwards because AcceptChanges on a Deleted row removes it from the
            // collection. Going from the end keeps the indexes of rows not yet visited valid.
            for (int i = rows.Count - 1; 0 <= i; --i) {
                DataRow row = rows[i];
                // Unchanged and Detached rows fall through the switch and are left alone.
                switch (row.RowState) {
                    case DataRowState.Added:
                        // The row goes through the typed Insert, so the identity insert and the
                        // current-time CreationDate apply here too.
                        Insert(MapRow(row));
                        if (acceptChanges) row.AcceptChanges();
                        break;
                    case DataRowState.Deleted:
                        // The current values of a Deleted row cannot be read. Rejecting the delete
                        // brings back the original FileId needed for the database delete.
                        row.RejectChanges(); // Get the original values.
                        try {
                            DeleteByPrimaryKey((int)row[tbl_FileCollection_Base.FileIdColumnName]);
                        } finally {
                            // This runs in finally, so the row returns to the Deleted state even
                            // when the database delete throws. A later retry still sees it as a
                            // deletion.
                            row.Delete(); // Put back to deleted-state.
                        }
                        if (acceptChanges) row.AcceptChanges();
                        break;
                    case DataRowState.Modified:
                        // All columns are written from the row, so values the caller did not touch
                        // are sent back as they were loaded.
                        Update(MapRow(row));
                        if (acceptChanges) row.AcceptChanges();
                        break;
                }
            }
        }
        
        /// <summary>Deletes a single row in the database.</summary>
        /// <param name="value">A <see cref="tbl_FileRow"/> instance.</param>
        public bool Delete(tbl_FileRow value) {
            // Only FileId is used; the other values on the row play no part in the delete.
            return DeleteByPrimaryKey(value.FileId);
        }
        
        /// <summary>Deletes a single row in the database.</summary>
        /// <param name="fileId">Primary key.</param>
        public virtual bool DeleteByPrimaryKey(int fileId) {
            string whereSql = "[FileId]=" + _db.CreateSqlParameterName(tbl_FileCollection_Base.FileIdColumnName);
            IDbCommand cmd = CreateDeleteCommand(whereSql);
            this.AddParameter(cmd, tbl_FileCollection_Base.FileIdColumnName, fileId);
            // True when at least one row was removed. False means no row had that key.
            return (0 < cmd.ExecuteNonQuery());
        }
        
        /// <summary>Deletes all rows that match the given where-clause.</summary>
        /// <param name="whereSql">Where clause (without the WHERE-keyword).</param>
        /// <returns>The number of rows deleted.</returns>
        public int Delete(string whereSql) {
            IDbCommand cmd = CreateDeleteCommand(whereSql);
            // Returns the provider's count of affected rows.
            return cmd.ExecuteNonQuery();
        }
        
        /// <summary>Creates a <see cref="IDbCommand"/> instance with a delete-command properly initialized.</summary>
        /// <param name="whereSql">Where-clause to specify which rows to delete. If set to null, all rows will be deleted.</param>
        /// <returns>A <see cref="IDbCommand"/> instance.</returns>
        protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
            // A null or empty clause adds no WHERE, which deletes every row in the table.
            string section =  "DELETE FROM [dbo].[tbl_File]";
            if ( null != whereSql && 0 < whereSql.Length )
                section += " WHERE " + whereSql;
            return _db.CreateCommand(section);
        }
        
        /// <summary>Deletes all rows in the database.</summary>
        /// <returns>The number of rows deleted.</returns>
        public int DeleteAll() {
            // The empty clause relies on CreateDeleteCommand dropping the WHERE, so this removes
            // all rows.
            return Delete("");
        }
        
        protected tbl_FileRow[] MapRecords(IDbCommand command) {
            using (IDataReader reader = _db.ExecuteReader(command)) {
                return MapRecords(reader);
            }
        }
        
        protected tbl_FileRow[] MapRecords(IDataReader reader) {
            // -1 means no total is wanted. With length int.MaxValue the loop ends only when the
            // reader runs out.
            int ignored = -1;
            return MapRecords(reader, 0, int.MaxValue, ref ignored);
        }
        
        /// <summary>Reads from a <see cref="IDataReader"/> instance into a new array of <see cref="tbl_FileRow"/> instances.</summary>
        /// <param name="reader">A <see cref="IDataReader"/> instance.</param>
        /// <param name="startIndex">0-based start index of first returned record.</param>
        /// <param name="length">Maximum number of records to return.</param>
        /// <param name="totalRecordCount">If the incoming value is 0, the method will set this value to the total number of records matching the database query, otherwise this value will be set to -1.</param>
        /// <returns>A <see cref="tbl_FileRow"/> array instance.</returns>
        protected virtual tbl_FileRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
            // Negative values are rejected before any row is read.
            if (0 > startIndex)
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            if (0 > length)
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            // Ordinals are looked up once by name, so the reader's column order does not matter
            // for this mapping. A missing column throws here.
            int fileIdColumnIndex = reader.GetOrdinal(tbl_FileCollection_Base.FileIdColumnName);
            int itemIdColumnIndex = reader.GetOrdinal(tbl_FileCollection_Base.ItemIdColumnName);
            int versionFromColumnIndex = reader.GetOrdinal(tbl_FileCollection_Base.VersionFromColumnName);
            int hashValueColumnIndex = reader.GetOrdinal(tbl_FileCollection_Base.HashValueColumnName);
            int fileLengthColumnIndex = reader.GetOrdinal(tbl_FileCollection_Base.FileLengthColumnName);
            int contentTypeColumnIndex = reader.GetOrdinal(tbl_FileCollection_Base.ContentTypeColumnName);
            int creationDateColumnIndex = reader.GetOrdinal(tbl_FileCollection_Base.CreationDateColumnName);
            int compressedLengthColumnIndex = reader.GetOrdinal(tbl_FileCollection_Base.CompressedLengthColumnName);
            int compressionTypeColumnIndex = reader.GetOrdinal(tbl_FileCollection_Base.CompressionTypeColumnName);
            ArrayList recordList = new ArrayList();
            // The counter starts at -startIndex so that the first kept row is counted as 1. For
            // example, with startIndex 20 and length 10, rows 21 to 30 of the result get counter
            // values 1 to 10 and are kept. Rows 1 to 20 stay at or below 0 and are skipped.
            int absoluteRecordCounter = -startIndex;
            while(reader.Read()) {
                ++absoluteRecordCounter;
                // Rows before the page and rows after it are both read but not mapped. A count
                // request makes the loop continue past the page.
                if (0 < absoluteRecordCounter && absoluteRecordCounter <= length) {
                    tbl_FileRow resultRow = new tbl_FileRow();
                    // The row is added to the list before its fields are set. A conversion failure
                    // still throws and discards the whole result.
                    recordList.Add(resultRow);
                    resultRow.FileId = Convert.ToInt32(reader.GetValue(fileIdColumnIndex));
                    resultRow.ItemId = Convert.ToInt32(reader.GetValue(itemIdColumnIndex));
                    // VersionFrom is the only nullable column in this mapping. When it is NULL the
                    // property is left unset.
                    if (!reader.IsDBNull(versionFromColumnIndex)) resultRow.VersionFrom = Convert.ToInt32(reader.GetValue(versionFromColumnIndex));
                    // HashValue is cast without a null check. A NULL in this column would fail the
                    // cast.
                    resultRow.HashValue = (byte[])reader.GetValue(hashValueColumnIndex);
                    resultRow.FileLength = Convert.ToInt64(reader.GetValue(fileLengthColumnIndex));
                    resultRow.ContentType = Convert.ToByte(reader.GetValue(contentTypeColumnIndex));
                    resultRow.CreationDate = Convert.ToDateTime(reader.GetValue(creationDateColumnIndex));
                    resultRow.CompressedLength = Convert.ToInt64(reader.GetValue(compressedLengthColumnIndex));
                    resultRow.CompressionType = Convert.ToByte(reader.GetValue(compressionTypeColumnIndex));
                    // Stops once the page is full, unless a total was requested with 0. In that
                    // case the remaining rows are read only to be counted.
                    if ((absoluteRecordCounter == length) && totalRecordCount != 0)
                        break;
                }
            }
            // With a count request the result is the number of rows read. For example, startIndex
            // 20 plus a final counter of 15 gives 35 matching rows. Any other incoming value is
            // replaced with -1.
            totalRecordCount = (0 == totalRecordCount) ? absoluteRecordCounter + startIndex : -1;
            return (tbl_FileRow[])recordList.ToArray(typeof(tbl_FileRow));
        }
        
        protected DataTable MapRecordsToDataTable(IDbCommand command) {
            using (IDataReader reader = _db.ExecuteReader(command)) {
                return MapRecordsToDataTable(reader);
            }
        }
        
        protected DataTable MapRecordsToDataTable(IDataReader reader) {
            // With length int.MaxValue every row is read whatever this value is. The count written
            // back is simply discarded.
            int ignored = 0;
            return MapRecordsToDataTable(reader, 0, int.MaxValue, ref ignored);
        }
        
        /// <summary>Reads from a <see cref="IDataReader"/> instance into a new typed <see cref="DataTable"/>.</summary>
        /// <param name="reader">The <see cref="IDataReader"/> instance to read from.</param>
        /// <param name="startIndex">0-based start index of first returned record.</param>
        /// <param name="length">Maximum number of records to return.</param>
        /// <param name="totalRecordCount">If the incoming value is 0, the method will set this value to the total number of records matching the database query, otherwise this value will be set to -1.</param>
        /// <returns>A <see cref="DataTable"/> instance.</returns>
        protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
            if (0 > startIndex)
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            if (0 > length)
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            // The values buffer is sized to the reader's columns. LoadDataRow then matches them to
            // the table's columns by position.
            int columnCount = reader.FieldCount;
            int absoluteRecordCounter = -startIndex;
            DataTable dataTable = this.CreateDataTable();
            // BeginLoadData suspends constraint checks and index updates while rows are loaded.
            // They are checked again in EndLoadData.
            dataTable.BeginLoadData();
            // One buffer is reused for every row, because LoadDataRow copies the values into the
            // new row.
            object[] values = new object[columnCount];
            while (reader.Read()) {
                ++absoluteRecordCounter;
                if (0 < absoluteRecordCounter && absoluteRecordCounter <= length) {
                    reader.GetValues(values);
                    // Passing true loads rows as Unchanged. Update(DataTable) skips them until the
                    // caller edits, adds or deletes rows.
                    dataTable.LoadDataRow(values, true);
                    // Same page and count rule as in MapRecords.
                    if (absoluteRecordCounter == length && totalRecordCount != 0)
                        break;
                }
            }
            // Constraints such as the unique FileId are checked here, so duplicate keys in the
            // result would throw at this point.
            dataTable.EndLoadData();
            // The total follows the same rule as in MapRecords: rows read when 0 came in,
            // otherwise -1.
            totalRecordCount = (0 == totalRecordCount) ? absoluteRecordCounter + startIndex : -1;
            return dataTable;
        }
        
        /// <summary>Maps a <see cref="DataRow"/> into a new the row instance.</summary>
        /// <param name="row">A <see cref="DataRow"/> instance, expected to contain all columns provided by this table.</param>
        /// <returns>A <see cref="tbl_FileRow"/> instance. Will never be null.</returns>
        protected virtual tbl_FileRow MapRow(DataRow row) {
            // Columns that are null in the row leave the matching property at its default. For
            // VersionFrom that keeps the row's null flag as it is.
            tbl_FileRow result = new tbl_FileRow();
            DataTable table = row.Table;
            DataColumn c;
            c = table.Columns[tbl_FileCollection_Base.FileIdColumnName];
            // The casts require exact column types (int, long, byte, byte[], DateTime).
            // CreateDataTable provides these types, but other tables may not.
            if ( !row.IsNull(c)) result.FileId = (int)row[c];
            c = table.Columns[tbl_FileCollection_Base.ItemIdColumnName];
            if ( !row.IsNull(c)) result.ItemId = (int)row[c];
            c = table.Columns[tbl_FileCollection_Base.VersionFromColumnName];
            if ( !row.IsNull(c)) result.VersionFrom = (int)row[c];
            c = table.Columns[tbl_FileCollection_Base.HashValueColumnName];
            if ( !row.IsNull(c)) result.HashValue = (byte[])row[c];
            c = table.Columns[tbl_FileCollection_Base.FileLengthColumnName];
            if ( !row.IsNull(c)) result.FileLength = (long)row[c];
            c = table.Columns[tbl_FileCollection_Base.ContentTypeColumnName];
            if ( !row.IsNull(c)) result.ContentType = (byte)row[c];
            c = table.Columns[tbl_FileCollection_Base.CreationDateColumnName];
            if ( !row.IsNull(c)) result.CreationDate = (DateTime)row[c];
            c = table.Columns[tbl_FileCollection_Base.CompressedLengthColumnName];
            if ( !row.IsNull(c)) result.CompressedLength = (long)row[c];
            c = table.Columns[tbl_FileCollection_Base.CompressionTypeColumnName];
            if ( !row.IsNull(c)) result.CompressionType = (byte)row[c];
            return result;
        }
        
        /// <summary>Creates an initialized <see cref="DataTable"/> instance matching the database table for this collection.</summary>
        /// <remarks>The returned table instance kan be used with the method <see cref="Update(DataTable)"/> to reflect changes in the table against the database.
        /// Derived collections may override this method to return a typed <see cref="DataTable"/> instance.</remarks>
        /// <returns>A <see cref="DataTable"/> instance.</returns>
        protected virtual DataTable CreateDataTable() {
            DataTable result = new DataTable();
            result.TableName = "tbl_File";
            DataColumn c;
            // FileId is unique, read-only and auto-incremented in memory. Rows added to the table
            // get a local value, and Insert writes that value to the database as given.
            c = result.Columns.Add(tbl_FileCollection_Base.FileIdColumnName, typeof(int));
            c.AllowDBNull = false;
            c.ReadOnly = true;
            c.Unique = true;
            c.AutoIncrement = true;
            c = result.Columns.Add(tbl_FileCollection_Base.ItemIdColumnName, typeof(int));
            c.AllowDBNull = false;
            // VersionFrom is the only column left nullable, in line with the null handling in
            // Insert, Update and MapRecords.
            c = result.Columns.Add(tbl_FileCollection_Base.VersionFromColumnName, typeof(int));
            c = result.Columns.Add(tbl_FileCollection_Base.HashValueColumnName, typeof(byte[]));
            c.AllowDBNull = false;
            c = result.Columns.Add(tbl_FileCollection_Base.FileLengthColumnName, typeof(long));
            c.AllowDBNull = false;
            c = result.Columns.Add(tbl_FileCollection_Base.ContentTypeColumnName, typeof(byte));
            c.AllowDBNull = false;
            c = result.Columns.Add(tbl_FileCollection_Base.CreationDateColumnName, typeof(DateTime));
            c.AllowDBNull = false;
            c = result.Columns.Add(tbl_FileCollection_Base.CompressedLengthColumnName, typeof(long));
            c.AllowDBNull = false;
            c = result.Columns.Add(tbl_FileCollection_Base.CompressionTypeColumnName, typeof(byte));
            c.AllowDBNull = false;
            return result;
        }
        
        /// <summary>Used to add a parameter to a given command object.</summary>
        /// <param name="cmd">A <see cref="IDbCommand"/> instance.</param>
        /// <param name="paramName">Name of the parameter, e.g. "@city".</param>
        /// <param name="value">Value to fill in for the parameter. If the value is null or <see cref="DBNull.Value"/> the parameter will be set to null.</param>
        /// <returns>The new <see cref="IDbDataParameter"/> instance.</returns>
        protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
            // The DbType is chosen by column name. Any name that is not one of the constants
            // throws, so parameters that are not columns must go through the database object
            // directly.
            switch (paramName) {
                case FileIdColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
                case ItemIdColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
                case VersionFromColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
                case HashValueColumnName: return _db.AddParameter(cmd, paramName, DbType.Binary, value);
                case FileLengthColumnName: return _db.AddParameter(cmd, paramName, DbType.Int64, value);
                case ContentTypeColumnName: return _db.AddParameter(cmd, paramName, DbType.Byte, value);
                case CreationDateColumnName: return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
                case CompressedLengthColumnName: return _db.AddParameter(cmd, paramName, DbType.Int64, value);
                case CompressionTypeColumnName: return _db.AddParameter(cmd, paramName, DbType.Byte, value);
                default: throw new ArgumentException("Unknown parameter name (" + paramName + ").");
            }
        }
        
    }
    
}
