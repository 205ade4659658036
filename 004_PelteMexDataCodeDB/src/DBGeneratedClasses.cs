namespace PelteMex.Data.CodeDB {
    using System;
    using System.Data;
    using System.Data.SqlTypes;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;
    using System.Collections;
    
    
    [Serializable()]
    public abstract class tbl_IdentityRow_Base {
        private int _identityId;
        
        private byte[] _authenticationKey;
        
        private byte _authenticationType;
        
        private string _displayName;
        
        private bool _isGroupIdentity;
        
        private System.DateTime _creationDate;
        
        private int _uniqueUserId;
        
        /// <summary>
        /// The field starts as null until a value is assigned.
        /// </summary>
        private bool _uniqueUserIdNull = true;
        
        public tbl_IdentityRow_Base() {
        }
        
        public int IdentityId {
            get {
                return this._identityId;
            }
            set {
                this._identityId = value;
            }
        }
        
        public byte[] AuthenticationKey {
            get {
                return this._authenticationKey;
            }
            set {
                this._authenticationKey = value;
            }
        }
        
        public byte AuthenticationType {
            get {
                return this._authenticationType;
            }
            set {
                this._authenticationType = value;
            }
        }
        
        public string DisplayName {
            get {
                return this._displayName;
            }
            set {
                this._displayName = value;
            }
        }
        
        public bool IsGroupIdentity {
            get {
                return this._isGroupIdentity;
            }
            set {
                this._isGroupIdentity = value;
            }
        }
        
        public System.DateTime CreationDate {
            get {
                return this._creationDate;
            }
            set {
                this._creationDate = value;
            }
        }
        
        public int UniqueUserId {
            get {
                // A null column has no int value, so check IsUniqueUserIdNull before reading this.
                if (this.IsUniqueUserIdNull) {
                    throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
                }
                return this._uniqueUserId;
            }
            set {
                // Setting a value also clears the null flag. Setting IsUniqueUserIdNull to true
                // afterwards brings the null back without resetting the stored number.
                this._uniqueUserIdNull = false;
                this._uniqueUserId = value;
            }
        }
        
        public bool IsUniqueUserIdNull {
            get {
                return this._uniqueUserIdNull;
            }
            set {
                this._uniqueUserIdNull = value;
            }
        }
        
        public override string ToString() {
            System.Text.StringBuilder s = new System.Text.StringBuilder(this.GetType().Name);
            s.Append(':');
            s.Append("  IdentityId=");
            s.Append(this.IdentityId);
            s.Append("  AuthenticationType=");
            s.Append(this.AuthenticationType);
            s.Append("  DisplayName=");
            s.Append(this.DisplayName);
            s.Append("  IsGroupIdentity=");
            s.Append(this.IsGroupIdentity);
            s.Append("  CreationDate=");
            s.Append(this.CreationDate);
            s.Append("  UniqueUserId=");
            // The boxing to object lets the conditional hold either the string or the int.
            s.Append((this.IsUniqueUserIdNull ? "<NULL>" : (object)this.UniqueUserId));
            return s.ToString();
        }
    }

    [Serializable()]
    public class tbl_IdentityRow : tbl_IdentityRow_Base {
        
        public tbl_IdentityRow() {
        }
    }
    
    public abstract class tbl_ExtensionCollection_Base {
        
        /// <summary>
        /// Name of the <see cref="FileType"/> database column.
        /// </summary>
        public const string FileTypeColumnName = "FileType";
        
        /// <summary>
        /// Name of the <see cref="Extension"/> database column.
        /// </summary>
        public const string ExtensionColumnName = "Extension";
        
        private TfsVersionControl _db;
        
        public tbl_ExtensionCollection_Base(TfsVersionControl db) {
            this._db = db;
        }

        /// <summary>
        /// Returns database where this table is contained.
        /// </summary>
        protected TfsVersionControl Database {
            get {
                return this._db;
            }
        }

        /// <summary>
        /// Reads all records from database.
        /// </summary>
        /// <returns> <see cref="tbl_ExtensionRow"/> array of all records in database (of this table), if database is empty it returns array of zero length.</returns>
        public virtual tbl_ExtensionRow[] GetAll() {
            return this.MapRecords(this.CreateGetAllCommand());
        }
        
        /// <summary>
        /// Reads all records from database and returns it as a datatable.
        /// </summary>
        /// <returns>datatable with all records.</returns>
        public virtual System.Data.DataTable GetAllAsDataTable() {
            return this.MapRecordsToDataTable(this.CreateGetAllCommand());
        }
        
        /// <summary>
        /// Creates database command to read all records from the database.
        /// </summary>
        /// <returns>database command that reads all records from the database.</returns>
        protected virtual System.Data.IDbCommand CreateGetAllCommand() {
            return this.CreateGetCommand(null, null);
        }
        
        /// <summary>
        /// Reads first record from database that satisfies the given sql criteria.
        /// </summary>
        /// <param name="whereSql">sql where expression (if null no criteria are applied).</param>
        /// <returns> <see cref="tbl_ExtensionRow"/> record from database. If there is no record that meets given criteria null is returned.</returns>
        public tbl_ExtensionRow GetRow(string whereSql) {
            // The single row is requested with a nonzero totalRecordCount so the reader can stop
            // after the first match instead of counting them all.
            int totalRecordCount = -1;
            tbl_ExtensionRow[] recordList = this.GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
            if ((recordList.Length != 0)) {
                return recordList[0];
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Reads records from database that satisfy the given arguments.
        /// </summary>
        /// <param name="whereSql">sql where expression (if null no criteria are applied).</param>
        /// <param name="orderBySql">sql order by expression (if null records are read in random order).</param>
        /// <returns> <see cref="tbl_ExtensionRow"/> array with all records that meet wanted criteria. If there is no record that meets given criteria zero length array is returned.</returns>
        public tbl_ExtensionRow[] GetAsArray(string whereSql, string orderBySql) {
            // A value of -1 means no total is wanted. With int.MaxValue as the length, every
            // matching row is still returned.
            int totalRecordCount = -1;
            return this.GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
        }
        
        /// <summary>
        /// Reads records from database that satisfy the given arguments.
        /// </summary>
        /// <param name="whereSql">sql where expression (if null no criteria are applied).</param>
        /// <param name="orderBySql">sql order by expression (if null records are read in random order).</param>
        /// <param name="startIndex">index of starting row index (count starts with 0)</param>
        /// <param name="length">max rows to return.</param>
        /// <param name="totalRecordCount">count of total record (records that satisfy the given sql criteria, regardles start row and length).</param>
        /// <returns> <see cref="tbl_ExtensionRow"/> array with all records that meet wanted criteria. If there is no record that meets given criteria zero length array is returned.</returns>
        public virtual tbl_ExtensionRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
            using (IDataReader reader = this._db.ExecuteReader(this.CreateGetCommand(whereSql, orderBySql))) {
                return this.MapRecords(reader, startIndex, length, ref totalRecordCount);
            }
        }
        
        /// <summary>
        /// Reads records from database that satisfy the given arguments.
        /// </summary>
        /// <param name="whereSql">sql where expression (if null no criteria are applied).</param>
        /// <param name="orderBySql">sql order by expression (if null records are read in random order).</param>
        /// <returns>datatable with all records that meet wanted criteria.</returns>
        public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql) {
            // -1 means the caller does not want the total count back.
            int totalRecordCount = -1;
            return this.GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
        }
        
        /// <summary>
        /// Reads records from database that satisfy the given arguments.
        /// </summary>
        /// <param name="whereSql">sql where expression (if null no criteria are applied).</param>
        /// <param name="orderBySql">sql order by expression (if null records are read in random order).</param>
        /// <param name="startIndex">index of starting row index (count starts with 0)</param>
        /// <param name="length">max rows to return.</param>
        /// <param name="totalRecordCount">count of total record (records that satisfy the given sql criteria, regardles start row and length).</param>
        /// <returns>datatable with all records that meet wanted criteria.</returns>
        public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
            using (IDataReader reader = this._db.ExecuteReader(this.CreateGetCommand(whereSql, orderBySql))) {
                return this.MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
            }
        }
        
        /// <summary>
        /// Creates database command to read the table records based on the given arguments.
        /// </summary>
        /// <param name="whereSql">sql where criteria.</param>
        /// <param name="orderBySql">sql order by criteria.</param>
        /// <returns>database command that reads required records from database.</returns>
        protected virtual System.Data.IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
            // whereSql and orderBySql are added as raw text. Only the primary-key helpers bind
            // their values as parameters. A null or empty string adds no clause.
            string sql = "SELECT * FROM [dbo].[tbl_Extension]";
            if ((whereSql != null)) {
                if ((0 < whereSql.Length)) {
                    sql = (sql + (" WHERE " + whereSql));
                }
            }
            if ((orderBySql != null)) {
                if ((0 < orderBySql.Length)) {
                    sql = (sql + (" ORDER BY " + orderBySql));
                }
            }
            return this._db.CreateCommand(sql);
        }
        
        /// <summary>
        /// Reads database row that satisfies the given arguments.
        /// </summary>
        /// <param name="extension">[nvarchar(520)] mapped onto <see cref="tbl_ExtensionRow.Extension"/>)</param>
        /// <returns> <see cref="tbl_ExtensionRow"/> row filled with all columns mapped from database. If there is no record in database that satisfies given arguments null is returned.</returns>
        public virtual tbl_ExtensionRow GetByPrimaryKey(string extension) {
            // The key is matched through a named parameter, not written into the SQL. The
            // parameter name must match the one AddParameter binds below.
            string sql = string.Concat(new string[] {
                        "[Extension]=",
                        this._db.CreateSqlParameterName(ExtensionColumnName)});
            System.Data.IDbCommand cmd = this.CreateGetCommand(sql, null);
            this.AddParameter(cmd, ExtensionColumnName, extension);
            tbl_ExtensionRow[] recordList = this.MapRecords(cmd);
            if ((0 < recordList.Length)) {
                return recordList[0];
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Inserts record to database.
        /// </summary>
        public virtual void Insert(tbl_ExtensionRow value) {
            string sql = string.Concat(new string[] {
                        "INSERT INTO [dbo].[tbl_Extension] ([FileType], [Extension]) VALUES (",
                        this._db.CreateSqlParameterName(FileTypeColumnName),
                        ", ",
                        this._db.CreateSqlParameterName(ExtensionColumnName),
                        ")"});
            System.Data.IDbCommand cmd = this._db.CreateCommand(sql);
            this.AddParameter(cmd, FileTypeColumnName, value.FileType);
            this.AddParameter(cmd, ExtensionColumnName, value.Extension);
            cmd.ExecuteNonQuery();
        }
        
        public virtual bool Update(tbl_ExtensionRow value) {
            // Only FileType can change here. Extension is the row key, so a changed Extension
            // updates no row, and the method returns false.
            string sql = ("UPDATE [dbo].[tbl_Extension] SET [FileType]=" + (this._db.CreateSqlParameterName(FileTypeColumnName) + (" WHERE [Extension]=" + this._db.CreateSqlParameterName(ExtensionColumnName))));
            System.Data.IDbCommand cmd = this._db.CreateCommand(sql);
            this.AddParameter(cmd, FileTypeColumnName, value.FileType);
            this.AddParameter(cmd, ExtensionColumnName, value.Extension);
            // True means at least one row matched the key.
            return (0 != cmd.ExecuteNonQuery());
        }
        
        public void Update(System.Data.DataTable table) {
            this.Update(table, true);
        }
        
        public virtual void Update(System.Data.DataTable table, bool acceptChanges) {
            System.Data.DataRowCollection rows = table.Rows;
            // The loop walks backwards because a Deleted row may leave the collection once
            // AcceptChanges runs, and a forward index would then skip the row after it.
            for (int i = (rows.Count - 1); (0 <= i); i = (i - 1)) {
                System.Data.DataRow row = rows[i];
                switch (row.RowState) {
                    case System.Data.DataRowState.Modified:
                        this.Update(this.MapRow(row));
                        if ((acceptChanges == true)) {
                            row.AcceptChanges();
                        }
                        break;
                    case System.Data.DataRowState.Deleted:
                        // A Deleted row cannot be read, so it is first restored to get its key
                        // value. It is deleted again in finally, which keeps the row marked
                        // deleted even if the database delete throws.
                        row.RejectChanges();
                        try {
                            this.DeleteByPrimaryKey(((string)(row[ExtensionColumnName])));
                        }
                        finally {
                            row.Delete();
                        }
                        // After Delete, AcceptChanges removes the row from the table.
                        if ((acceptChanges == true)) {
                            row.AcceptChanges();
                        }
                        break;
                    case System.Data.DataRowState.Added:
                        this.Insert(this.MapRow(row));
                        if ((acceptChanges == true)) {
                            row.AcceptChanges();
                        }
                        break;
                }
            }
        }
        
        public bool Delete(tbl_ExtensionRow value) {
            return this.DeleteByPrimaryKey(value.Extension);
        }
        
        /// <summary>
        /// Deletes database row that satisfies the given arguments.
        /// </summary>
        /// <param name="extension">[nvarchar(520)] mapped onto <see cref="tbl_ExtensionRow.Extension"/>)</param>
        /// <returns>true if row was deleted successfully.</returns>
        public virtual bool DeleteByPrimaryKey(string extension) {
            string sql = string.Concat(new string[] {
                        "[Extension]=",
                        this._db.CreateSqlParameterName(ExtensionColumnName)});
            System.Data.IDbCommand cmd = this.CreateDeleteCommand(sql);
            this.AddParameter(cmd, ExtensionColumnName, extension);
            // True when at least one row with this key was removed.
            return (0 < cmd.ExecuteNonQuery());
        }
        
        /// <summary>
        /// Deletes database records that satisfies the given arguments.
        /// </summary>
        /// <param name="whereSql">sql where expression (if null or empty no criteria are applied, thus ALL rows will be deleted.</param>
        /// <returns>count of deleted rows.</returns>
        public int Delete(string whereSql) {
            return this.CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }
        
        /// <summary>
        /// Creates command to delete records.
        /// </summary>
        /// <returns>delete command.</returns>
        protected virtual System.Data.IDbCommand CreateDeleteCommand(string whereSql) {
            // A null or empty whereSql adds no WHERE clause, so every row in the table is deleted.
            string sql = "DELETE FROM [dbo].[tbl_Extension]";
            if ((whereSql != null)) {
                if ((0 < whereSql.Length)) {
                    sql = (sql + (" WHERE " + whereSql));
                }
            }
            return this._db.CreateCommand(sql);
        }
        
        /// <summary>
        /// Deletes all records from the database.
        /// <returns>count of deleted rows</returns>
        /// </summary>
        public int DeleteAll() {
            // An empty string means no WHERE clause, which deletes every row.
            return this.Delete("");
        }

        /// <summary>
        /// Executes a database command and map reult onto a <see cref="tbl_ExtensionRow"/> records.
        /// </summary>
        /// <param name="command">command to execute.</param>
        /// <returns>array of record, empty array if there is no record.</returns>
        protected tbl_ExtensionRow[] MapRecords(System.Data.IDbCommand command) {
            using (IDataReader reader = this._db.ExecuteReader(command)) {
                return this.MapRecords(reader);
            }
        }

        /// <summary>
        /// Maps the data from the reader onto a <see cref="tbl_ExtensionRow"/> records.
        /// </summary>
        /// <param name="reader">reader to get records from.</param>
        /// <returns>array of record, empty array if there is no record.</returns>
        protected tbl_ExtensionRow[] MapRecords(IDataReader reader) {
            // -1 skips counting; the length is int.MaxValue, so all rows are mapped.
            int totalRecordCount = -1;
            return this.MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
        }
        
        /// <summary>
        /// Maps the data from the reader onto a <see cref="tbl_ExtensionRow"/> records.
        /// </summary>
        /// <param name="reader">reader to get records from.</param>
        /// <param name="startIndex">required index of first row to fetch.</param>
        /// <param name="length">max required rows.</param>
        /// <param name="totalRecordCount">count of total records that satisfies the requested criteria.</param>
        /// <returns>array of records, empty array if there is no record.</returns>
        protected virtual tbl_ExtensionRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
            // The paging arguments are checked before any column lookup or read, so a bad argument
            // leaves the reader untouched.
            if ((0 > startIndex)) {
                throw new System.ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            if ((0 > length)) {
                throw new System.ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }
            // Ordinals are looked up once, outside the loop. A missing column throws here before
            // any row is mapped.
            int _fileTypeIndex = reader.GetOrdinal(FileTypeColumnName);
            int _extensionIndex = reader.GetOrdinal(ExtensionColumnName);
            System.Collections.ArrayList recordList = new System.Collections.ArrayList();
            // recordIndex counts rows read minus startIndex, so it turns positive only once the
            // rows being skipped are past. Example: startIndex 2, length 3 gives -1, 0, then 1, 2,
            // 3 for the rows kept.
            int recordIndex = (0 - startIndex);
            while (reader.Read()) {
                recordIndex = (recordIndex + 1);
                if ((0 < recordIndex)) {
                    if ((recordIndex <= length)) {
                        tbl_ExtensionRow record = new tbl_ExtensionRow();
                        recordList.Add(record);
                        // Convert.ToString turns a DBNull value into an empty string, so a null
                        // column does not throw.
                        record.FileType = Convert.ToString(reader.GetValue(_fileTypeIndex));
                        record.Extension = Convert.ToString(reader.GetValue(_extensionIndex));
                        // Reading stops at the last wanted row only when the caller passed a
                        // nonzero totalRecordCount. A caller that passes 0 asks for the full
                        // count, so the loop keeps reading the rest of the rows without storing
                        // them.
                        if (((recordIndex == length) 
                                    && (totalRecordCount != 0))) {
                            break;
                        }
                    }
                }
            }
            // With a 0 request, recordIndex + startIndex equals every row read, which is the
            // total. Example: startIndex 2 and 7 matching rows give 5 + 2 = 7. Any other request
            // comes back as -1, because the early break leaves the count unknown.
            totalRecordCount = ((totalRecordCount == 0) ? (recordIndex + startIndex) : -1);
            return ((tbl_ExtensionRow[])(recordList.ToArray(typeof(tbl_ExtensionRow))));
        }
        
        /// <summary>
        /// Executes a database command and map reult onto a <see cref="tbl_ExtensionRow"/> records.
        /// </summary>
        /// <param name="command">command to execute.</param>
        /// <returns>data table filled with records.</returns>
        protected System.Data.DataTable MapRecordsToDataTable(System.Data.IDbCommand command) {
            using (IDataReader reader = this._db.ExecuteReader(command)) {
                return this.MapRecordsToDataTable(reader);
            }
        }
        
        /// <summary>
        /// Maps the data from the reader onto a <see cref="tbl_ExtensionRow"/> records.
        /// </summary>
        /// <param name="reader">reader to get records from.</param>
        /// <returns>data table filled with records.</returns>
        protected System.Data.DataTable MapRecordsToDataTable(IDataReader reader) {
            // 0 asks for the total. Since the length is int.MaxValue, every row is read in any
            // case.
            int totalRecordCount = 0;
            return this.MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Maps the data from the reader onto a <see cref="tbl_ExtensionRow"/> records.
        /// </summary>
        /// <param name="reader">reader to get records from.</param>
        /// <param name="startIndex">required index of first row to fetch.</param>
        /// <param name="length">max required rows.</param>
        /// <param name="totalRecordCount">count of total records that satisfies the requested criteria.</param>
        /// <returns>data table filled with records.</returns>
        protected virtual System.Data.DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
            if ((0 > startIndex)) {
                throw new System.ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            if ((0 > length)) {
                throw new System.ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }
            int fieldCount = reader.FieldCount;
            // This uses the same window arithmetic as MapRecords: rows before startIndex leave
            // recordIndex at zero or below and are skipped without being loaded.
            int recordIndex = (0 - startIndex);
            System.Data.DataTable table = this.CreateDataTable();
            // BeginLoadData turns off notifications and constraints while the rows load.
            // EndLoadData turns them back on and checks them.
            table.BeginLoadData();
            // One buffer is reused for every row, because LoadDataRow copies the values into the
            // table.
            object[] values = new object[fieldCount];
            while (reader.Read()) {
                recordIndex = (recordIndex + 1);
                if ((0 < recordIndex)) {
                    if ((recordIndex <= length)) {
                        reader.GetValues(values);
                        // Passing true accepts each row at once, so loaded rows are Unchanged and
                        // a later Update(DataTable) skips them.
                        table.LoadDataRow(values, true);
                        // The early break happens only when totalRecordCount is nonzero. The
                        // parameterless overload passes 0, so for it every row is read and the
                        // total is reported.
                        if (((recordIndex == length) 
                                    && (totalRecordCount != 0))) {
                            break;
                        }
                    }
                }
            }
            table.EndLoadData();
            // The count is filled only when the caller passed 0; in every other case it becomes
            // -1. Example: startIndex 0 and 4 rows give 4.
            totalRecordCount = ((totalRecordCount == 0) ? (recordIndex + startIndex) : -1);
            return table;
        }
        
        /// <summary>
        /// Maps the <see cref="DataRow"/> onto a <see cref="tbl_ExtensionRow"/> record.
        /// </summary>
        /// <param name="row">row to get record from.</param>
        /// <returns>mapped record.</returns>
        protected virtual tbl_ExtensionRow MapRow(System.Data.DataRow row) {
            tbl_ExtensionRow result = new tbl_ExtensionRow();
            System.Data.DataTable table = row.Table;
            System.Data.DataColumn dataColumn;
            dataColumn = table.Columns[FileTypeColumnName];
            // A null column leaves the property unset, so it stays at its default.
            if ((row.IsNull(dataColumn) == false)) {
                result.FileType = ((string)(row[dataColumn]));
            }
            dataColumn = table.Columns[ExtensionColumnName];
            if ((row.IsNull(dataColumn) == false)) {
                result.Extension = ((string)(row[dataColumn]));
            }
            return result;
        }

        /// <summary>
        /// Creates System.Data.DataTable with columns set that matches <see cref="tbl_ExtensionRow"/>.
        /// </summary>
        /// <returns>data table</returns>
        protected virtual System.Data.DataTable CreateDataTable() {
            System.Data.DataTable table = new System.Data.DataTable();
            table.TableName = "tbl_Extension";
            System.Data.DataColumn column;
            column = table.Columns.Add(FileTypeColumnName, typeof(string));
            // The limits set here apply only to the in-memory table.
            column.MaxLength = 64;
            column.AllowDBNull = false;
            column = table.Columns.Add(ExtensionColumnName, typeof(string));
            column.MaxLength = 260;
            column.AllowDBNull = false;
            return table;
        }
        
        /// <summary>
        /// Adds a new parameter to the given command.
        /// </summary>
        /// <param name="cmd">command to add parameter to.</param>
        /// <param name="paramName">paramete name.</param>
        /// <param name="value">paramete value.</param>
        /// <returns>Created parameter.</returns>
        protected virtual System.Data.IDbDataParameter AddParameter(System.Data.IDbCommand cmd, string paramName, object value) {
            // Only the known column names are accepted. Each one maps to its DbType, and any other
            // name throws.
            switch (paramName) {
                case FileTypeColumnName:
                    return this._db.AddParameter(cmd, paramName, System.Data.DbType.String, value);
                case ExtensionColumnName:
                    return this._db.AddParameter(cmd, paramName, System.Data.DbType.String, value);
                default:
                    throw new System.ArgumentException(("Unknown parameter name (" + (paramName + ")."))) ;
            }
        }
    }
    
    public class tbl_ExtensionCollection : tbl_ExtensionCollection_Base {
        
        internal tbl_ExtensionCollection(TfsVersionControl db) : 
                base(db) {
        }
    }
    
    [Serializable()]
    public abstract class tbl_ReleaseNoteRow_Base {
        private int _releaseNoteId;
        
        private System.DateTime _dateCreated;
        
        public tbl_ReleaseNoteRow_Base() {
        }
        
        public int ReleaseNoteId {
            get {
                return this._releaseNoteId;
            }
            set {
                this._releaseNoteId = value;
            }
        }
        
        public System.DateTime DateCreated {
            get {
                return this._dateCreated;
            }
            set {
                this._dateCreated = value;
            }
        }
        
        public override string ToString() {
            System.Text.StringBuilder s = new System.Text.StringBuilder(this.GetType().Name);
            s.Append(':');
            s.Append("  ReleaseNoteId=");
            s.Append(this.ReleaseNoteId);
            s.Append("  DateCreated=");
            s.Append(this.DateCreated);
            return s.ToString();
        }
    }
    
    
    public abstract class tbl_PermissionNoInheritCollection_Base {
        
        /// <summary>
        /// Name of the <see cref="ResourceType"/> database column.
        /// </summary>
        public const string ResourceTypeColumnName = "ResourceType";
        
        /// <summary>
        /// Name of the <see cref="ResourceName"/> database column.
        /// </summary>
        public const string ResourceNameColumnName = "ResourceName";
        
        private TfsVersionControl _db;
        
        public tbl_PermissionNoInheritCollection_Base(TfsVersionControl db) {
            this._db = db;
        }
        
        /// <summary>
        /// Returns database where this table is contained.
        /// </summary>
        protected TfsVersionControl Database {
            get {
                return this._db;
            }
        }
        
        /// <summary>
        /// Reads all records from database.
        /// </summary>
        /// <returns> <see cref="tbl_PermissionNoInheritRow"/> array of all records in database (of this table), if database is empty it returns array of zero length.</returns>
        public virtual tbl_PermissionNoInheritRow[] GetAll() {
            return this.MapRecords(this.CreateGetAllCommand());
        }
        
        /// <summary>
        /// Reads all records from database and returns it as a datatable.
        /// </summary>
        /// <returns>datatable with all records.</returns>
        public virtual System.Data.DataTable GetAllAsDataTable() {
            return this.MapRecordsToDataTable(this.CreateGetAllCommand());
        }
        
        /// <summary>
        /// Creates database command to read all records from the database.
        /// </summary>
        /// <returns>database command that reads all records from the database.</returns>
        protected virtual System.Data.IDbCommand CreateGetAllCommand() {
            return this.CreateGetCommand(null, null);
        }
        
        /// <summary>
        /// Reads first record from database that satisfies the given sql criteria.
        /// </summary>
        /// <param name="whereSql">sql where expression (if null no criteria are applied).</param>
        /// <returns> <see cref="tbl_PermissionNoInheritRow"/> record from database. If there is no record that meets given criteria null is returned.</returns>
        public tbl_PermissionNoInheritRow GetRow(string whereSql) {
            // Passing -1 instead of 0 skips the total count, so reading stops at the first match.
            int totalRecordCount = -1;
            tbl_PermissionNoInheritRow[] recordList = this.GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
            if ((recordList.Length != 0)) {
                return recordList[0];
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Reads records from database that satisfy the given arguments.
        /// </summary>
        /// <param name="whereSql">sql where expression (if null no criteria are applied).</param>
        /// <param name="orderBySql">sql order by expression (if null records are read in random order).</param>
        /// <returns> <see cref="tbl_PermissionNoInheritRow"/> array with all records that meet wanted criteria. If there is no record that meets given criteria zero length array is returned.</returns>
        public tbl_PermissionNoInheritRow[] GetAsArray(string whereSql, string orderBySql) {
            // -1 asks for no total, and int.MaxValue asks for no limit.
            int totalRecordCount = -1;
            return this.GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
        }
        
        /// <summary>
        /// Reads records from database that satisfy the given arguments.
        /// </summary>
        /// <param name="whereSql">sql where expression (if null no criteria are applied).</param>
        /// <param name="orderBySql">sql order by expression (if null records are read in random order).</param>
        /// <param name="startIndex">index of starting row index (count starts with 0)</param>
        /// <param name="length">max rows to return.</param>
        /// <param name="totalRecordCount">count of total record (records that satisfy the given sql criteria, regardles start row and length).</param>
        /// <returns> <see cref="tbl_PermissionNoInheritRow"/> array with all records that meet wanted criteria. If there is no record that meets given criteria zero length array is returned.</returns>
        public virtual tbl_PermissionNoInheritRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
            using (IDataReader reader = this._db.ExecuteReader(this.CreateGetCommand(whereSql, orderBySql))) {
                return this.MapRecords(reader, startIndex, length, ref totalRecordCount);
            }
        }
        
        /// <summary>
        /// Reads records from database that satisfy the given arguments.
        /// </summary>
        /// <param name="whereSql">sql where expression (if null no criteria are applied).</param>
        /// <param name="orderBySql">sql order by expression (if null records are read in random order).</param>
        /// <returns>datatable with all records that meet wanted criteria.</returns>
        public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql) {
            // -1 means no total count is needed.
            int totalRecordCount = -1;
            return this.GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
        }
        
        /// <summary>
        /// Reads records from database that satisfy the given arguments.
        /// </summary>
        /// <param name="whereSql">sql where expression (if null no criteria are applied).</param>
        /// <param name="orderBySql">sql order by expression (if null records are read in random order).</param>
        /// <param name="startIndex">index of starting row index (count starts with 0)</param>
        /// <param name="length">max rows to return.</param>
        /// <param name="totalRecordCount">count of total record (records that satisfy the given sql criteria, regardles start row and length).</param>
        /// <returns>datatable with all records that meet wanted criteria.</returns>
        public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
            using (IDataReader reader = this._db.ExecuteReader(this.CreateGetCommand(whereSql, orderBySql))) {
                return this.MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
            }
        }
        
        /// <summary>
        /// Creates database command to read the table records based on the given arguments.
        /// </summary>
        /// <param name="whereSql">sql where criteria.</param>
        /// <param name="orderBySql">sql order by criteria.</param>
        /// <returns>database command that reads required records from database.</returns>
        protected virtual System.Data.IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
            // The criteria are appended as raw SQL text, and a null or empty value leaves the
            // clause out.
            string sql = "SELECT * FROM [dbo].[tbl_PermissionNoInherit]";
            if ((whereSql != null)) {
                if ((0 < whereSql.Length)) {
                    sql = (sql + (" WHERE " + whereSql));
                }
            }
            if ((orderBySql != null)) {
                if ((0 < orderBySql.Length)) {
                    sql = (sql + (" ORDER BY " + orderBySql));
                }
            }
            return this._db.CreateCommand(sql);
        }
        
        /// <summary>
        /// Reads database row that satisfies the given arguments.
        /// </summary>
        /// <param name="resourceType">[tinyint] mapped onto <see cref="tbl_PermissionNoInheritRow.ResourceType"/>)</param>
        /// <param name="resourceName">[nvarchar(520)] mapped onto <see cref="tbl_PermissionNoInheritRow.ResourceName"/>)</param>
        /// <returns> <see cref="tbl_PermissionNoInheritRow"/> row filled with all columns mapped from database. If there is no record in database that satisfies given arguments null is returned.</returns>
        public virtual tbl_PermissionNoInheritRow GetByPrimaryKey(byte resourceType, string resourceName) {
            // Both key columns are bound through named parameters. The names must match the
            // AddParameter calls that follow.
            string sql = string.Concat(new string[] {
                        "[ResourceType]=",
                        this._db.CreateSqlParameterName(ResourceTypeColumnName),
                        " AND [ResourceName]=",
                        this._db.CreateSqlParameterName(ResourceNameColumnName)});
            System.Data.IDbCommand cmd = this.CreateGetCommand(sql, null);
            this.AddParameter(cmd, ResourceTypeColumnName, resourceType);
            this.AddParameter(cmd, ResourceNameColumnName, resourceName);
            tbl_PermissionNoInheritRow[] recordList = this.MapRecords(cmd);
            if ((0 < recordList.Length)) {
                return recordList[0];
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Inserts record to database.
        /// </summary>
        public virtual void Insert(tbl_PermissionNoInheritRow value) {
            string sql = string.Concat(new string[] {
                        "INSERT INTO [dbo].[tbl_PermissionNoInherit] ([ResourceType], [ResourceName]) VALUES (",
                        this._db.CreateSqlParameterName(ResourceTypeColumnName),
                        ", ",
                        this._db.CreateSqlParameterName(ResourceNameColumnName),
                        ")"});
            System.Data.IDbCommand cmd = this._db.CreateCommand(sql);
            this.AddParameter(cmd, ResourceTypeColumnName, value.ResourceType);
            this.AddParameter(cmd, ResourceNameColumnName, value.ResourceName);
            cmd.ExecuteNonQuery();
        }
        
        public bool Delete(tbl_PermissionNoInheritRow value) {
            return this.DeleteByPrimaryKey(value.ResourceType, value.ResourceName);
        }
        
        /// <summary>
        /// Deletes database row that satisfies the given arguments.
        /// </summary>
        /// <param name="resourceType">[tinyint] mapped onto <see cref="tbl_PermissionNoInheritRow.ResourceType"/>)</param>
        /// <param name="resourceName">[nvarchar(520)] mapped onto <see cref="tbl_PermissionNoInheritRow.ResourceName"/>)</param>
        /// <returns>true if row was deleted successfully.</returns>
        public virtual bool DeleteByPrimaryKey(byte resourceType, string resourceName) {
            string sql = string.Concat(new string[] {
                        "[ResourceType]=",
                        this._db.CreateSqlParameterName(ResourceTypeColumnName),
                        " AND [ResourceName]=",
                        this._db.CreateSqlParameterName(ResourceNameColumnName)});
            System.Data.IDbCommand cmd = this.CreateDeleteCommand(sql);
            this.AddParameter(cmd, ResourceTypeColumnName, resourceType);
            this.AddParameter(cmd, ResourceNameColumnName, resourceName);
            // True when a row with this type and name pair was removed.
            return (0 < cmd.ExecuteNonQuery());
        }
        
        /// <summary>
        /// Deletes database records that satisfies the given arguments.
        /// </summary>
        /// <param name="whereSql">sql where expression (if null or empty no criteria are applied, thus ALL rows will be deleted.</param>
        /// <returns>count of deleted rows.</returns>
        public int Delete(string whereSql) {
            return this.CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }
        
        /// <summary>
        /// Creates command to delete records.
        /// </summary>
        /// <returns>delete command.</returns>
        protected virtual System.Data.IDbCommand CreateDeleteCommand(string whereSql) {
            // With no criteria the DELETE has no WHERE clause and removes every row.
            string sql = "DELETE FROM [dbo].[tbl_PermissionNoInherit]";
            if ((whereSql != null)) {
                if ((0 < whereSql.Length)) {
                    sql = (sql + (" WHERE " + whereSql));
                }
            }
            return this._db.CreateCommand(sql);
        }
        
        /// <summary>
        /// Deletes all records from the database.
        /// <returns>count of deleted rows</returns>
        /// </summary>
        public int DeleteAll() {
            // The empty criteria remove every row.
            return this.Delete("");
        }
        
        /// <summary>
        /// Executes a database command and map reult onto a <see cref="tbl_PermissionNoInheritRow"/> records.
        /// </summary>
        /// <param name="command">command to execute.</param>
        /// <returns>array of record, empty array if there is no record.</returns>
        protected tbl_PermissionNoInheritRow[] MapRecords(System.Data.IDbCommand command) {
            using (IDataReader reader = this._db.ExecuteReader(command)) {
                return this.MapRecords(reader);
            }
        }
        
        /// <summary>
        /// Maps the data from the reader onto a <see cref="tbl_PermissionNoInheritRow"/> records.
        /// </summary>
        /// <param name="reader">reader to get records from.</param>
        /// <returns>array of record, empty array if there is no record.</returns>
        protected tbl_PermissionNoInheritRow[] MapRecords(IDataReader reader) {
            // -1 means no total count, and int.MaxValue means no row limit.
            int totalRecordCount = -1;
            return this.MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
        }
        
        /// <summary>
        /// Maps the data from the reader onto a <see cref="tbl_PermissionNoInheritRow"/> records.
        /// </summary>
        /// <param name="reader">reader to get records from.</param>
        /// <param name="startIndex">required index of first row to fetch.</param>
        /// <param name="length">max required rows.</param>
        /// <param name="totalRecordCount">count of total records that satisfies the requested criteria.</param>
        /// <returns>array of records, empty array if there is no record.</returns>
        protected virtual tbl_PermissionNoInheritRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
            if ((0 > startIndex)) {
                throw new System.ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            if ((0 > length)) {
                throw new System.ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }
            // Ordinals are resolved once, and a reader without these columns throws before any row
            // is read.
            int _resourceTypeIndex = reader.GetOrdinal(ResourceTypeColumnName);
            int _resourceNameIndex = reader.GetOrdinal(ResourceNameColumnName);
            System.Collections.ArrayList recordList = new System.Collections.ArrayList();
            // A negative start value makes the first startIndex rows, plus the one that brings
            // recordIndex to 0, fall outside the window. Kept rows are numbered 1 to length.
            int recordIndex = (0 - startIndex);
            while (reader.Read()) {
                recordIndex = (recordIndex + 1);
                if ((0 < recordIndex)) {
                    if ((recordIndex <= length)) {
                        tbl_PermissionNoInheritRow record = new tbl_PermissionNoInheritRow();
                        recordList.Add(record);
                        // Convert.ToByte throws if the stored value does not fit in a byte.
                        record.ResourceType = Convert.ToByte(reader.GetValue(_resourceTypeIndex));
                        record.ResourceName = Convert.ToString(reader.GetValue(_resourceNameIndex));
                        // A nonzero totalRecordCount means the caller needs no total, so reading
                        // can stop at the last wanted row.
                        if (((recordIndex == length) 
                                    && (totalRecordCount != 0))) {
                            break;
                        }
                    }
                }
            }
            // Only a 0 request gets the real total, which is rows read (recordIndex + startIndex).
            // Any other request gets -1, since the rows after an early break were never counted.
            totalRecordCount = ((totalRecordCount == 0) ? (recordIndex + startIndex) : -1);
            return ((tbl_PermissionNoInheritRow[])(recordList.ToArray(typeof(tbl_PermissionNoInheritRow))));
        }
        
        /// <summary>
        /// Executes a database command and map reult onto a <see cref="tbl_PermissionNoInheritRow"/> records.
        /// </summary>
        /// <param name="command">command to execute.</param>
        /// <returns>data table filled with records.</returns>
        protected System.Data.DataTable MapRecordsToDataTable(System.Data.IDbCommand command) {
            using (IDataReader reader = this._db.ExecuteReader(command)) {
                return this.MapRecordsToDataTable(reader);
            }
        }
        
        /// <summary>
        /// Maps the data from the reader onto a <see cref="tbl_PermissionNoInheritRow"/> records.
        /// </summary>
        /// <param name="reader">reader to get records from.</param>
        /// <returns>data table filled with records.</returns>
        protected System.Data.DataTable MapRecordsToDataTable(IDataReader reader) {
            // 0 asks for the total, and the whole result is read anyway because the length is
            // unbounded.
            int totalRecordCount = 0;
            return this.MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
        }
        
        /// <summary>
        /// Maps the data from the reader onto a <see cref="tbl_PermissionNoInheritRow"/> records.
        /// </summary>
        /// <param name="reader">reader to get records from.</param>
        /// <param name="startIndex">required index of first row to fetch.</param>
        /// <param name="length">max required rows.</param>
        /// <param name="totalRecordCount">count of total records that satisfies the requested criteria.</param>
        /// <returns>data table filled with records.</returns>
        protected virtual System.Data.DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
            if ((0 > startIndex)) {
                throw new System.ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            if ((0 > length)) {
                throw new System.ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }
            int fieldCount = reader.FieldCount;
            // Rows are counted the same way as in MapRecords. A row is loaded only while 0 <
            // recordIndex <= length.
            int recordIndex = (0 - startIndex);
            System.Data.DataTable table = this.CreateDataTable();
            table.BeginLoadData();
            object[] values = new object[fieldCount];
            while (reader.Read()) {
                recordIndex = (recordIndex + 1);
                if ((0 < recordIndex)) {
                    if ((recordIndex <= length)) {
                        reader.GetValues(values);
                        // Rows are loaded as accepted, so Update(DataTable) treats them as
                        // unchanged.
                        table.LoadDataRow(values, true);
                        // The loop stops early only when no total was requested, because a nonzero
                        // totalRecordCount means none is needed.
                        if (((recordIndex == length) 
                                    && (totalRecordCount != 0))) {
                            break;
                        }
                    }
                }
            }
            table.EndLoadData();
            // Example: startIndex 3, length 2, request 0, and 10 rows read gives recordIndex 7 and
            // a total of 10.
            totalRecordCount = ((totalRecordCount == 0) ? (recordIndex + startIndex) : -1);
            return table;
        }
        
        /// <summary>
        /// Maps the <see cref="DataRow"/> onto a <see cref="tbl_PermissionNoInheritRow"/> record.
        /// </summary>
        /// <param name="row">row to get record from.</param>
        /// <returns>mapped record.</returns>
        protected virtual tbl_PermissionNoInheritRow MapRow(System.Data.DataRow row) {
            tbl_PermissionNoInheritRow result = new tbl_PermissionNoInheritRow();
            System.Data.DataTable table = row.Table;
            System.Data.DataColumn dataColumn;
            dataColumn = table.Columns[ResourceTypeColumnName];
            if ((row.IsNull(dataColumn) == false)) {
                // The cast needs the column to hold a byte, as CreateDataTable defines it. A
                // column of another numeric type would throw.
                result.ResourceType = ((byte)(row[dataColumn]));
            }
            dataColumn = table.Columns[ResourceNameColumnName];
            if ((row.IsNull(dataColumn) == false)) {
                result.ResourceName = ((string)(row[dataColumn]));
            }
            return result;
        }
        
        /// <summary>
        /// Creates System.Data.DataTable with columns set that matches <see cref="tbl_PermissionNoInheritRow"/>.
        /// </summary>
        /// <returns>data table</returns>
        protected virtual System.Data.DataTable CreateDataTable() {
            System.Data.DataTable table = new System.Data.DataTable();
            table.TableName = "tbl_PermissionNoInherit";
            System.Data.DataColumn column;
            column = table.Columns.Add(ResourceTypeColumnName, typeof(byte));
            column.AllowDBNull = false;
            column = table.Columns.Add(ResourceNameColumnName, typeof(string));
            column.MaxLength = 260;
            column.AllowDBNull = false;
            return table;
        }
        
        /// <summary>
        /// Adds a new parameter to the given command.
        /// </summary>
        /// <param name="cmd">command to add parameter to.</param>
        /// <param name="paramName">paramete name.</param>
        /// <param name="value">paramete value.</param>
        /// <returns>Created parameter.</returns>
        protected virtual System.Data.IDbDataParameter AddParameter(System.Data.IDbCommand cmd, string paramName, object value) {
            // ResourceType is bound as DbType.Byte and ResourceName as a string. Any other name
            // throws.
            switch (paramName) {
                case ResourceTypeColumnName:
                    return this._db.AddParameter(cmd, paramName, System.Data.DbType.Byte, value);
                case ResourceNameColumnName:
                    return this._db.AddParameter(cmd, paramName, System.Data.DbType.String, value);
                default:
                    throw new System.ArgumentException(("Unknown parameter name (" + (paramName + ")."))) ;
            }
        }
    }
    
    public class tbl_MergeHistoryCollection : tbl_MergeHistoryCollection_Base {
        
        internal tbl_MergeHistoryCollection(TfsVersionControl db) : 
                base(db) {
        }
    }
    
    [Serializable()]
    public abstract class tbl_LabelRow_Base {
        private int _labelId;
        
        private string _labelName;
        
        private int _itemId;
        
        private int _ownerId;
        
        private string _comment;
        
        private System.DateTime _lastModified;
        
        public tbl_LabelRow_Base() {
        }
        
        public int LabelId {
            get {
                return this._labelId;
            }
            set {
                this._labelId = value;
            }
        }
        
        public string LabelName {
            get {
                return this._labelName;
            }
            set {
                this._labelName = value;
            }
        }
        
        public int ItemId {
            get {
                return this._itemId;
            }
            set {
                this._itemId = value;
            }
        }
        
        public int OwnerId {
            get {
                return this._ownerId;
            }
            set {
                this._ownerId = value;
            }
        }
        
        public string Comment {
            get {
                return this._comment;
            }
            set {
                this._comment = value;
            }
        }
        
        public System.DateTime LastModified {
            get {
                return this._lastModified;
            }
            set {
                this._lastModified = value;
            }
        }
        
        public override string ToString() {
            System.Text.StringBuilder s = new System.Text.StringBuilder(this.GetType().Name);
            s.Append(':');
            s.Append("  LabelId=");
            s.Append(this.LabelId);
            s.Append("  LabelName=");
            s.Append(this.LabelName);
            s.Append("  ItemId=");
            s.Append(this.ItemId);
            s.Append("  OwnerId=");
            s.Append(this.OwnerId);
            s.Append("  Comment=");
            s.Append(this.Comment);
            s.Append("  LastModified=");
            s.Append(this.LastModified);
            return s.ToString();
        }
    }
    
    /// <summary>
    ///Represents a record of tbl_LabelEntry table.
    ///</summary>
    [Serializable()]
    public abstract class tbl_LabelEntryRow_Base {
        private int _labelId;
        
        private int _itemId;
        
        private bool _recursive;
        
        private int _versionFrom;
        
        public tbl_LabelEntryRow_Base() {
        }
        
        public int LabelId {
            get {
                return this._labelId;
            }
            set {
                this._labelId = value;
            }
        }
        
        public int ItemId {
            get {
                return this._itemId;
            }
            set {
                this._itemId = value;
            }
        }
        
        public bool Recursive {
            get {
                return this._recursive;
            }
            set {
                this._recursive = value;
            }
        }
        
        public int VersionFrom {
            get {
                return this._versionFrom;
            }
            set {
                this._versionFrom = value;
            }
        }
        
        public override string ToString() {
            System.Text.StringBuilder s = new System.Text.StringBuilder(this.GetType().Name);
            s.Append(':');
            s.Append("  LabelId=");
            s.Append(this.LabelId);
            s.Append("  ItemId=");
            s.Append(this.ItemId);
            s.Append("  Recursive=");
            s.Append(this.Recursive);
            s.Append("  VersionFrom=");
            s.Append(this.VersionFrom);
            return s.ToString();
        }
    }
    
    /// <summary>
    ///Represents a record of tbl_LabelEntry table.
    ///</summary>
    [Serializable()]
    public class tbl_LabelEntryRow : tbl_LabelEntryRow_Base {
        
        public tbl_LabelEntryRow() {
        }
    }

    /// <summary>
    ///Represents a record of tbl_File table.
    ///<para> tbl_File description: </para>
    ///</summary>
    [Serializable()]
    public class tbl_FileRow : tbl_FileRow_Base {
        
        public tbl_FileRow() {
        }
    }
    
    
    /// <summary>
    ///Represents a record of tbl_Version table.
    ///<para> tbl_Version description: </para>
    ///</summary>
    [Serializable()]
    public class tbl_VersionRow : tbl_VersionRow_Base {
        
        public tbl_VersionRow() {
        }
    }

    /// <summary>
    ///Represents a record of tbl_SeparatorIndex table.
    ///</summary>
    [Serializable()]
    public class tbl_SeparatorIndexRow : tbl_SeparatorIndexRow_Base {
        
        public tbl_SeparatorIndexRow() {
        }
    }

    [Serializable()]
    public class tbl_PermissionRow : tbl_PermissionRow_Base {
        
        public tbl_PermissionRow() {
        }
    }
    
    /// <summary>
    ///Represents a record of tbl_ChangeSet table.
    ///</summary>
    [Serializable()]
    public class tbl_ChangeSetRow : tbl_ChangeSetRow_Base {
        
        public tbl_ChangeSetRow() {
        }
    }

    /// <summary>
    ///Represents the TfsVersionControl access layer. 
    ///</summary>
    public class TfsVersionControl : TfsVersionControl_Base {
        
        private string _cn;

        /// <summary>
        /// Constructor of the TfsVersionControl class.
        /// </summary>
        /// <param name="connection"><see cref="System.Data.SqlClient.SqlConnection"/> connection string.</param>
        public TfsVersionControl(string connection) : 
                base(false) {
            this._cn = connection;
            // The connection string has to be stored before InitConnection runs, because
            // CreateConnection reads it.
            this.InitConnection();
        }
        
        protected override IDbConnection CreateConnection() {
            // A new connection is built from the connection string stored by the constructor.
            return new System.Data.SqlClient.SqlConnection(this._cn);
        }
        
        protected internal System.Data.DataTable CreateDataTable(System.Data.IDbCommand command) {
            System.Data.DataTable result = new System.Data.DataTable();
            // The cast means this method works only with a SqlCommand. Any other IDbCommand throws
            // InvalidCastException.
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(((System.Data.SqlClient.SqlCommand)(command)));
            adapter.Fill(result);
            return result;
        }
        
        protected internal override string CreateSqlParameterName(string paramName) {
            // SQL Server parameters use the @ prefix, so the column name FileType becomes
            // @FileType.
            return ("@" + paramName);
        }
        
        protected override string CreateCollectionParameterName(string baseParamName) {
            // Collection parameters take the same @ prefix.
            return ("@" + baseParamName);
        }
    }

    /// <summary>
    ///Represents a record of tbl_WorkingFolder table.
    ///</summary>
    [Serializable()]
    public class tbl_WorkingFolderRow : tbl_WorkingFolderRow_Base {
        
        public tbl_WorkingFolderRow() {
        }
    }
}
