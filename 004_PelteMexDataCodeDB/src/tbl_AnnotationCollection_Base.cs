namespace PelteMex.Data.CodeDB {

    using System;
    using System.Data;
    using System.Collections;

    /// <summary>Provides data access methods for the database table, dbo.tbl_Annotation.</summary>
    /// <remarks>This class contains methods to create, mend and query the database table.</remarks>
    public abstract class tbl_AnnotationCollection_Base {

        /// <summary>
        /// Column names used for SQL text, parameter names, reader ordinals and DataTable columns.
        /// AddParameter switches on these exact strings.
        /// </summary>
        public const string IdentityIdColumnName = "IdentityId";
        public const string ModifiedDateColumnName = "ModifiedDate";
        public const string AnnotationNameColumnName = "AnnotationName";
        public const string AnnotationValueColumnName = "AnnotationValue";
        public const string CommentColumnName = "Comment";
        public const string ResourceIdColumnName = "ResourceId";
        public const string VersionFromColumnName = "VersionFrom";

        private TfsVersionControl _db;

        /// <summary>Primary constructor.</summary>
        /// <param name="db">A <see cref="TfsVersionControl"/> instance.</param>
        public tbl_AnnotationCollection_Base(TfsVersionControl db) {
            _db = db;
        }

        /// <summary>This property gets the <see cref="TfsVersionControl"/> object that supplied this collection.</summary>
        protected TfsVersionControl Database {
            get { return _db; }
        }

        /// <summary>
        /// Reads every row in the table, with no filter or order.
        /// </summary>
        public virtual tbl_AnnotationRow[] GetAll() {
            return MapRecords(CreateGetAllCommand());
        }

        public virtual DataTable GetAllAsDataTable() {
            return MapRecordsToDataTable(CreateGetAllCommand());
        }

        /// <summary>Creates a command object that gets all rows.</summary>
        /// <remarks>The returned command will contain the SELECT sql command and any parameters used.</remarks>
        /// <returns>An initialized <see cref="IDbCommand"/> object.</returns>
        protected virtual IDbCommand CreateGetAllCommand() {
            // With no WHERE or ORDER BY, every row is returned in no fixed order.
            return CreateGetCommand(null, null);
        }

        /// <summary>Gets a single row from the database that matches the given where clause.</summary>
        /// <remarks>If more than one row in the database matches the where-clause, only the first one is returned.</remarks>
        /// <param name="whereSql">The where clause to use when querying the database.</param>
        /// <returns>A single <see cref="tbl_AnnotationRow"/> object, or null if the database query returns no rows.</returns>
        public tbl_AnnotationRow GetRow(string whereSql) {
            // Length 1 with a count of -1 makes MapRecords stop after the first match.
            int totalRecordCount = -1; // Initialize to -1 to indicate that the count field is not needed.
            tbl_AnnotationRow[] result = this.GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
            return 0 == result.Length ? null : result[0];
        }

        /// <summary>Returns all the rows in the table that match the given where-clause.</summary>
        /// <param name="whereSql">A where clause.</param>
        /// <param name="orderBySql">An order-by clause.</param>
        /// <returns>A <see cref="tbl_AnnotationRow"/> array instance.</returns>
        public tbl_AnnotationRow[] GetAsArray(string whereSql, string orderBySql) {
            int totalRecordCount = -1; // Initialize to -1 to indicate that the count field is not needed.
            // Start 0 and length int.MaxValue mean no paging.
            return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
        }

        /// <summary>Selects a number of rows in the database and returns them as an array.</summary>
        /// <param name="whereSql">Where-clause to use.</param>
        /// <param name="orderBySql">Order by clause to use.</param>
        /// <param name="startIndex">0-based start index of records to return.</param>
        /// <param name="length">Maximal number of records to return.</param>
        /// <param name="totalRecordCount">If set to 0, the method counts all records matching the query (which may be slow) and return the value in this parameter.</param>
        /// <returns>A <see cref="tbl_AnnotationRow"/> array instance containing the records.</returns>
        public virtual tbl_AnnotationRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
            // The reader is disposed after mapping, also when mapping throws.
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
            // SELECT * must keep the column order of CreateDataTable, because
            // MapRecordsToDataTable copies values by position.
            string section = "SELECT * FROM [dbo].[tbl_Annotation]";
            // A null or empty clause selects every row. The same rule applies to ORDER BY below.
            if ( null != whereSql && 0 < whereSql.Length )
                section += " WHERE " + whereSql;
            if ( null != orderBySql && 0 < orderBySql.Length )
                section += " ORDER BY " + orderBySql;
            return _db.CreateCommand(section);
        }
        
        /// <summary>Inserts a new row in the database.</summary>
        /// <param name="value">A <see cref="tbl_AnnotationRow"/> instance.</param>
        public virtual void Insert(tbl_AnnotationRow value) {
            // IdentityId and ModifiedDate are both taken from the row as given. Unlike the file
            // insert, no identity switching and no clock value are involved.
            string sqlInsert = "INSERT INTO [dbo].[tbl_Annotation] ([IdentityId], [ModifiedDate], [AnnotationName], [AnnotationValue], [Comment], [ResourceId], [VersionFrom]) VALUES ("
                + _db.CreateSqlParameterName(tbl_AnnotationCollection_Base.IdentityIdColumnName) + ", " + _db.CreateSqlParameterName(tbl_AnnotationCollection_Base.ModifiedDateColumnName) + ", " + _db.CreateSqlParameterName(tbl_AnnotationCollection_Base.AnnotationNameColumnName) + ", " + _db.CreateSqlParameterName(tbl_AnnotationCollection_Base.AnnotationValueColumnName) + ", " + _db.CreateSqlParameterName(tbl_AnnotationCollection_Base.CommentColumnName) + ", " + _db.CreateSqlParameterName(tbl_AnnotationCollection_Base.ResourceIdColumnName) + ", " + _db.CreateSqlParameterName(tbl_AnnotationCollection_Base.VersionFromColumnName) + ")";
            IDbCommand cmd = _db.CreateCommand(sqlInsert);
            this.AddParameter(cmd, IdentityIdColumnName, value.IdentityId);
            this.AddParameter(cmd, ModifiedDateColumnName, value.ModifiedDate);
            this.AddParameter(cmd, AnnotationNameColumnName, value.AnnotationName);
            this.AddParameter(cmd, AnnotationValueColumnName, value.AnnotationValue);
            this.AddParameter(cmd, CommentColumnName, value.Comment);
            // The row's null flags decide whether NULL is stored for ResourceId and VersionFrom,
            // whatever the property values are.
            this.AddParameter(cmd, ResourceIdColumnName, (value.IsResourceIdNull) ? DBNull.Value : (object)value.ResourceId);
            this.AddParameter(cmd, VersionFromColumnName, (value.IsVersionFromNull) ? DBNull.Value : (object)value.VersionFrom);
            cmd.ExecuteNonQuery();
        }

        /// <summary>Deletes all rows that match the given where-clause.</summary>
        /// <param name="whereSql">Where clause (without the WHERE-keyword).</param>
        /// <returns>The number of rows deleted.</returns>
        public int Delete(string whereSql) {
            // Returns the provider's count of affected rows.
            IDbCommand cmd = CreateDeleteCommand(whereSql);
            return cmd.ExecuteNonQuery();
        }
        
        /// <summary>Creates a <see cref="IDbCommand"/> instance with a delete-command properly initialized.</summary>
        /// <param name="whereSql">Where-clause to specify which rows to delete. If set to null, all rows will be deleted.</param>
        /// <returns>A <see cref="IDbCommand"/> instance.</returns>
        protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
            // A null or empty clause adds no WHERE, which deletes every row in the table.
            string section =  "DELETE FROM [dbo].[tbl_Annotation]";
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
        
        protected tbl_AnnotationRow[] MapRecords(IDbCommand command) {
            using (IDataReader reader = _db.ExecuteReader(command)) {
                return MapRecords(reader);
            }
        }
        
        protected tbl_AnnotationRow[] MapRecords(IDataReader reader) {
            // -1 means no total is wanted. With length int.MaxValue every row is mapped.
            int ignored = -1;
            return MapRecords(reader, 0, int.MaxValue, ref ignored);
        }
        
        /// <summary>Reads from a <see cref="IDataReader"/> instance into a new array of <see cref="tbl_AnnotationRow"/> instances.</summary>
        /// <param name="reader">A <see cref="IDataReader"/> instance.</param>
        /// <param name="startIndex">0-based start index of first returned record.</param>
        /// <param name="length">Maximum number of records to return.</param>
        /// <param name="totalRecordCount">If the incoming value is 0, the method will set this value to the total number of records matching the database query, otherwise this value will be set to -1.</param>
        /// <returns>A <see cref="tbl_AnnotationRow"/> array instance.</returns>
        protected virtual tbl_AnnotationRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
            if (0 > startIndex)
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            if (0 > length)
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            // Ordinals are looked up once by name, so column order in the reader does not matter
            // here. A missing column throws.
            int identityIdColumnIndex = reader.GetOrdinal(tbl_AnnotationCollection_Base.IdentityIdColumnName);
            int modifiedDateColumnIndex = reader.GetOrdinal(tbl_AnnotationCollection_Base.ModifiedDateColumnName);
            int annotationNameColumnIndex = reader.GetOrdinal(tbl_AnnotationCollection_Base.AnnotationNameColumnName);
            int annotationValueColumnIndex = reader.GetOrdinal(tbl_AnnotationCollection_Base.AnnotationValueColumnName);
            int commentColumnIndex = reader.GetOrdinal(tbl_AnnotationCollection_Base.CommentColumnName);
            int resourceIdColumnIndex = reader.GetOrdinal(tbl_AnnotationCollection_Base.ResourceIdColumnName);
            int versionFromColumnIndex = reader.GetOrdinal(tbl_AnnotationCollection_Base.VersionFromColumnName);
            ArrayList recordList = new ArrayList();
            // The counter starts at -startIndex so that the first kept row is 1. For example,
            // startIndex 5 and length 3 keep rows 6 to 8.
            int absoluteRecordCounter = -startIndex;
            while(reader.Read()) {
                ++absoluteRecordCounter;
                if (0 < absoluteRecordCounter && absoluteRecordCounter <= length) {
                    tbl_AnnotationRow resultRow = new tbl_AnnotationRow();
                    recordList.Add(resultRow);
                    resultRow.IdentityId = Convert.ToInt32(reader.GetValue(identityIdColumnIndex));
                    resultRow.ModifiedDate = Convert.ToDateTime(reader.GetValue(modifiedDateColumnIndex));
                    // AnnotationName is read without a null check, since the column does not allow
                    // null.
                    resultRow.AnnotationName = Convert.ToString(reader.GetValue(annotationNameColumnIndex));
                    // AnnotationValue, Comment, ResourceId and VersionFrom may be NULL. When they
                    // are, the property is left unset.
                    if (!reader.IsDBNull(annotationValueColumnIndex)) resultRow.AnnotationValue = Convert.ToString(reader.GetValue(annotationValueColumnIndex));
                    if (!reader.IsDBNull(commentColumnIndex)) resultRow.Comment = Convert.ToString(reader.GetValue(commentColumnIndex));
                    if (!reader.IsDBNull(resourceIdColumnIndex)) resultRow.ResourceId = Convert.ToInt32(reader.GetValue(resourceIdColumnIndex));
                    if (!reader.IsDBNull(versionFromColumnIndex)) resultRow.VersionFrom = Convert.ToInt32(reader.GetValue(versionFromColumnIndex));
                    // Stops when the page is full, unless 0 came in asking for a total.
                    if ((absoluteRecordCounter == length) && totalRecordCount != 0)
                        break;
                }
            }
            // Gives the number of rows read when a count was requested, for example startIndex 5
            // plus a final counter of 12 gives 17. Otherwise the value is -1.
            totalRecordCount = (0 == totalRecordCount) ? absoluteRecordCounter + startIndex : -1;
            return (tbl_AnnotationRow[])recordList.ToArray(typeof(tbl_AnnotationRow));
        }
        
        protected DataTable MapRecordsToDataTable(IDbCommand command) {
            using (IDataReader reader = _db.ExecuteReader(command)) {
                return MapRecordsToDataTable(reader);
            }
        }
        
        protected DataTable MapRecordsToDataTable(IDataReader reader) {
            // With length int.MaxValue every row is read anyway. The count written back is
            // discarded.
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
            int columnCount = reader.FieldCount;
            int absoluteRecordCounter = -startIndex;
            DataTable dataTable = this.CreateDataTable();
            // Constraint checks and index updates are suspended until EndLoadData.
            dataTable.BeginLoadData();
            object[] values = new object[columnCount];
            while (reader.Read()) {
                ++absoluteRecordCounter;
                if (0 < absoluteRecordCounter && absoluteRecordCounter <= length) {
                    reader.GetValues(values);
                    // Rows are loaded as Unchanged, with the buffer values copied by position.
                    dataTable.LoadDataRow(values, true);
                    if (absoluteRecordCounter == length && totalRecordCount != 0)
                        break;
                }
            }
            // Constraints such as non-null and MaxLength are enforced here and may throw for rows
            // that break them.
            dataTable.EndLoadData();
            totalRecordCount = (0 == totalRecordCount) ? absoluteRecordCounter + startIndex : -1;
            return dataTable;
        }
        
        /// <summary>Maps a <see cref="DataRow"/> into a new the row instance.</summary>
        /// <param name="row">A <see cref="DataRow"/> instance, expected to contain all columns provided by this table.</param>
        /// <returns>A <see cref="tbl_AnnotationRow"/> instance. Will never be null.</returns>
        protected virtual tbl_AnnotationRow MapRow(DataRow row) {
            // Null columns leave the matching property at its default.
            tbl_AnnotationRow result = new tbl_AnnotationRow();
            DataTable table = row.Table;
            DataColumn c;
            c = table.Columns[tbl_AnnotationCollection_Base.IdentityIdColumnName];
            // The casts need the exact column types created by CreateDataTable.
            if ( !row.IsNull(c)) result.IdentityId = (int)row[c];
            c = table.Columns[tbl_AnnotationCollection_Base.ModifiedDateColumnName];
            if ( !row.IsNull(c)) result.ModifiedDate = (DateTime)row[c];
            c = table.Columns[tbl_AnnotationCollection_Base.AnnotationNameColumnName];
            if ( !row.IsNull(c)) result.AnnotationName = (string)row[c];
            c = table.Columns[tbl_AnnotationCollection_Base.AnnotationValueColumnName];
            if ( !row.IsNull(c)) result.AnnotationValue = (string)row[c];
            c = table.Columns[tbl_AnnotationCollection_Base.CommentColumnName];
            if ( !row.IsNull(c)) result.Comment = (string)row[c];
            c = table.Columns[tbl_AnnotationCollection_Base.ResourceIdColumnName];
            if ( !row.IsNull(c)) result.ResourceId = (int)row[c];
            c = table.Columns[tbl_AnnotationCollection_Base.VersionFromColumnName];
            if ( !row.IsNull(c)) result.VersionFrom = (int)row[c];
            return result;
        }
        
        /// <summary>Creates an initialized <see cref="DataTable"/> instance matching the database table for this collection.</summary>
        /// <remarks>Derived collections may override this method to return a typed <see cref="DataTable"/> instance.</remarks>
        /// <returns>A <see cref="DataTable"/> instance.</returns>
        protected virtual DataTable CreateDataTable() {
            DataTable result = new DataTable();
            result.TableName = "tbl_Annotation";
            DataColumn c;
            c = result.Columns.Add(tbl_AnnotationCollection_Base.IdentityIdColumnName, typeof(int));
            c.AllowDBNull = false;
            c = result.Columns.Add(tbl_AnnotationCollection_Base.ModifiedDateColumnName, typeof(DateTime));
            c.AllowDBNull = false;
            c = result.Columns.Add(tbl_AnnotationCollection_Base.AnnotationNameColumnName, typeof(string));
            // MaxLength is enforced by the DataTable on assignment, so longer names are rejected
            // before any database call.
            c.MaxLength = 128;
            c.AllowDBNull = false;
            c = result.Columns.Add(tbl_AnnotationCollection_Base.AnnotationValueColumnName, typeof(string));
            c.MaxLength = 1073741823;
            c = result.Columns.Add(tbl_AnnotationCollection_Base.CommentColumnName, typeof(string));
            c.MaxLength = 1024;
            // ResourceId and VersionFrom are left nullable, in line with the null flags used in
            // Insert.
            c = result.Columns.Add(tbl_AnnotationCollection_Base.ResourceIdColumnName, typeof(int));
            c = result.Columns.Add(tbl_AnnotationCollection_Base.VersionFromColumnName, typeof(int));
            return result;
        }
        
        /// <summary>Used to add a parameter to a given command object.</summary>
        /// <param name="cmd">A <see cref="IDbCommand"/> instance.</param>
        /// <param name="paramName">Name of the parameter, e.g. "@city".</param>
        /// <param name="value">Value to fill in for the parameter. If the value is null or <see cref="DBNull.Value"/> the parameter will be set to null.</param>
        /// <returns>The new <see cref="IDbDataParameter"/> instance.</returns>
        protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
            // The DbType is chosen by column name. Any other name throws, so every parameter must
            // use one of the constants.
            switch (paramName) {
                case IdentityIdColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
                case ModifiedDateColumnName: return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
                case AnnotationNameColumnName: return _db.AddParameter(cmd, paramName, DbType.String, value);
                case AnnotationValueColumnName: return _db.AddParameter(cmd, paramName, DbType.String, value);
                case CommentColumnName: return _db.AddParameter(cmd, paramName, DbType.String, value);
                case ResourceIdColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
                case VersionFromColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
                default: throw new ArgumentException("Unknown parameter name (" + paramName + ").");
            }
        }
        
    }
    
}
