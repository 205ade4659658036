/*
 * Reads and writes rows of [dbo].[tbl_PendingMerge] through the TfsVersionControl helper,
 * returning results either as tbl_PendingMergeRow objects or as a DataTable. Reads go from the
 * Get* methods through CreateGetCommand to ExecuteReader, then to MapRecords or
 * MapRecordsToDataTable, which skip startIndex rows and keep up to length rows. Writes go through
 * Insert, Update and DeleteByPrimaryKey, each keyed by WorkspaceId, ParentItemId and TargetItemId.
 * Update(DataTable) sends each changed DataRow to one of those methods according to its RowState.
 * Every parameter in this class is bound through AddParameter, which accepts only the eight
 * column-name constants.
 */
using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.CodeDB {
    public abstract class tbl_PendingMergeCollection_Base {
        /// <summary>
        /// Each constant serves as a column name in SQL text, a DataTable column name and a
        /// parameter name, and AddParameter switches on these exact strings, so renaming one
        /// changes all of those uses at once.
        /// </summary>
        public const string WorkspaceIdColumnName = "WorkspaceId";
        public const string ParentItemIdColumnName = "ParentItemId";
        public const string TargetItemIdColumnName = "TargetItemId";
        public const string SourceItemIdColumnName = "SourceItemId";
        public const string SourceVersionFromColumnName = "SourceVersionFrom";
        public const string SourceVersionToColumnName = "SourceVersionTo";
        public const string HowMergedColumnName = "HowMerged";
        public const string TargetDeltaCommandColumnName = "TargetDeltaCommand";

        /// <summary>
        /// Helper used by every method here to create commands, build parameter placeholder names,
        /// bind values and execute readers.
        /// </summary>
        private TfsVersionControl _db;
        public tbl_PendingMergeCollection_Base(TfsVersionControl db) {
            _db = db;
        }
        protected TfsVersionControl Database {
            get { return _db; }
        }
        public virtual tbl_PendingMergeRow[] GetAll() {
            return MapRecords(CreateGetAllCommand());
        }
        public virtual DataTable GetAllAsDataTable() {
            return MapRecordsToDataTable(CreateGetAllCommand());
        }
        protected virtual IDbCommand CreateGetAllCommand() {
            return CreateGetCommand(null, null);
        }
        /// <summary>
        /// Requests a page of length 1 starting at index 0. Because totalRecordCount is -1 rather
        /// than 0, MapRecords stops reading after the first kept row instead of reading on to count
        /// the rest. Returns null when nothing matches.
        /// </summary>
        public tbl_PendingMergeRow GetRow(string whereSql) {
            int totalRecordCount= -1;
            tbl_PendingMergeRow[] rows= GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
            return (0 < rows.Length) ? rows[0] : null;
        }
        public tbl_PendingMergeRow[] GetAsArray(string whereSql, string orderBySql) {
            int totalRecordCount= -1;
            return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
        }
        /// <summary>
        /// The reader is disposed by the using block once mapping returns, so the returned array is
        /// fully materialised and does not depend on the open reader.
        /// </summary>
        public virtual tbl_PendingMergeRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
            using(IDataReader reader= _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
                return MapRecords(reader, startIndex, length, ref totalRecordCount);
            }
        }
        public DataTable GetAsDataTable(string whereSql, string orderBySql) {
            int totalRecordCount= -1;
            return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
        }
        public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
            using(IDataReader reader= _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
                return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
            }
        }
        /// <summary>
        /// A null or empty whereSql or orderBySql omits that clause, and the text is appended as
        /// given. For example, ("[WorkspaceId]=1", null) yields "SELECT * FROM
        /// [dbo].[tbl_PendingMerge] WHERE [WorkspaceId]=1".
        /// </summary>
        protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
            string commandText= "SELECT * FROM [dbo].[tbl_PendingMerge]";
            if((null != whereSql) && (0 < whereSql.Length)) commandText += " WHERE " + whereSql;
            if((null != orderBySql) && (0 < orderBySql.Length)) commandText += " ORDER BY " + orderBySql;
            return _db.CreateCommand(commandText);
        }
        /// <summary>
        /// The WHERE text holds only placeholder names from the helper, and the actual values are
        /// bound afterwards by AddParameter under the same three names. The result is the first
        /// mapped row, or null if none matched.
        /// </summary>
        public virtual tbl_PendingMergeRow GetByPrimaryKey(int workspaceId, int parentItemId, int targetItemId) {
            string whereSql= "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) 
                + " AND [ParentItemId]=" + _db.CreateSqlParameterName(ParentItemIdColumnName) 
                + " AND [TargetItemId]=" + _db.CreateSqlParameterName(TargetItemIdColumnName);
            IDbCommand cmd= CreateGetCommand(whereSql, null);
            AddParameter(cmd, WorkspaceIdColumnName, workspaceId);
            AddParameter(cmd, ParentItemIdColumnName, parentItemId);
            AddParameter(cmd, TargetItemIdColumnName, targetItemId);
            tbl_PendingMergeRow[] rows= MapRecords(cmd);
            return (0 < rows.Length) ? rows[0] : null;
        }
        /// <summary>
        /// All eight columns are written, including the three key columns, and parameters are added
        /// in the same order as their placeholders appear in VALUES.
        /// </summary>
        public virtual void Insert(tbl_PendingMergeRow value) {
            string commandText= "INSERT INTO [dbo].[tbl_PendingMerge] ([WorkspaceId], [ParentItemId], [TargetItemId], [SourceItemId], [SourceVersionFrom], [SourceVersionTo], [HowMerged], [TargetDeltaCommand]) VALUES (" 
                + _db.CreateSqlParameterName(WorkspaceIdColumnName) + ", " 
                + _db.CreateSqlParameterName(ParentItemIdColumnName) + ", " 
                + _db.CreateSqlParameterName(TargetItemIdColumnName) + ", " 
                + _db.CreateSqlParameterName(SourceItemIdColumnName) + ", " 
                + _db.CreateSqlParameterName(SourceVersionFromColumnName) + ", " 
                + _db.CreateSqlParameterName(SourceVersionToColumnName) + ", " 
                + _db.CreateSqlParameterName(HowMergedColumnName) + ", " 
                + _db.CreateSqlParameterName(TargetDeltaCommandColumnName) + ")";
            IDbCommand cmd= _db.CreateCommand(commandText);
            AddParameter(cmd, WorkspaceIdColumnName, value.WorkspaceId);
            AddParameter(cmd, ParentItemIdColumnName, value.ParentItemId);
            AddParameter(cmd, TargetItemIdColumnName, value.TargetItemId);
            AddParameter(cmd, SourceItemIdColumnName, value.SourceItemId);
            AddParameter(cmd, SourceVersionFromColumnName, value.SourceVersionFrom);
            AddParameter(cmd, SourceVersionToColumnName, value.SourceVersionTo);
            AddParameter(cmd, HowMergedColumnName, value.HowMerged);
            AddParameter(cmd, TargetDeltaCommandColumnName, value.TargetDeltaCommand);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// SET covers only the five non-key columns, while the three key columns sit in WHERE, so
        /// this method cannot change a row's key. Parameters are added in placeholder order: SET
        /// values first, then key values. Returns true when at least one row changed.
        /// </summary>
        public virtual bool Update(tbl_PendingMergeRow value) {
            string commandText= "UPDATE [dbo].[tbl_PendingMerge] SET [SourceItemId]=" + _db.CreateSqlParameterName(SourceItemIdColumnName)
                + ", [SourceVersionFrom]=" + _db.CreateSqlParameterName(SourceVersionFromColumnName)
                + ", [SourceVersionTo]=" + _db.CreateSqlParameterName(SourceVersionToColumnName)
                + ", [HowMerged]=" + _db.CreateSqlParameterName(HowMergedColumnName)
                + ", [TargetDeltaCommand]=" + _db.CreateSqlParameterName(TargetDeltaCommandColumnName)
                + " WHERE [WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName)
                + " AND [ParentItemId]=" + _db.CreateSqlParameterName(ParentItemIdColumnName)
                + " AND [TargetItemId]=" + _db.CreateSqlParameterName(TargetItemIdColumnName);
            IDbCommand cmd= _db.CreateCommand(commandText);
            AddParameter(cmd, SourceItemIdColumnName, value.SourceItemId);
            AddParameter(cmd, SourceVersionFromColumnName, value.SourceVersionFrom);
            AddParameter(cmd, SourceVersionToColumnName, value.SourceVersionTo);
            AddParameter(cmd, HowMergedColumnName, value.HowMerged);
            AddParameter(cmd, TargetDeltaCommandColumnName, value.TargetDeltaCommand);
            AddParameter(cmd, WorkspaceIdColumnName, value.WorkspaceId);
            AddParameter(cmd, ParentItemIdColumnName, value.ParentItemId);
            AddParameter(cmd, TargetItemIdColumnName, value.TargetItemId);
            return (0 != cmd.ExecuteNonQuery());
        }
        public void Update(DataTable table) {
            Update(table, true);
        }
        /// <summary>
        /// Walks the rows from last to first because AcceptChanges on a deleted row removes it from
        /// table.Rows, which would shift the indexes of a forward loop. Rows in the Unchanged or
        /// Detached state match no case and are skipped.
        /// </summary>
        public virtual void Update(DataTable table, bool acceptChanges) {
            DataRowCollection rows= table.Rows;
            for(int i= rows.Count-1; i >= 0; i--) {
                DataRow row= rows[i];
                switch (row.RowState) {
                    case DataRowState.Added:
                        Insert(MapRow(row));
                        if(acceptChanges) row.AcceptChanges();
                        break;
                    case DataRowState.Deleted:
                        // A row in the Deleted state throws when its current values are read, so
                        // it is first restored to read its key. The finally block marks it deleted
                        // again even if the database delete throws, leaving the row as the caller
                        // had it.
                        row.RejectChanges();
                        try {
                            // The bool result is not checked, so a key with no matching database
                            // row still counts as processed and the row is accepted when
                            // acceptChanges is true.
                            DeleteByPrimaryKey((int)row[WorkspaceIdColumnName], (int)row[ParentItemIdColumnName], (int)row[TargetItemIdColumnName]);
                        }
                        finally {
                            row.Delete();
                        }
                        if(acceptChanges) row.AcceptChanges();
                        break;
                    case DataRowState.Modified:
                        // MapRow rebuilds the object from the row's current values, so the key
                        // columns taken from the DataTable select which database row receives the
                        // new values.
                        Update(MapRow(row));
                        if(acceptChanges) row.AcceptChanges();
                        break;
                }
            }
        }
        public bool Delete(tbl_PendingMergeRow value) {
            return DeleteByPrimaryKey(value.WorkspaceId, value.ParentItemId, value.TargetItemId);
        }
        /// <summary>
        /// Returns true when at least one row was removed, and false when the key matched nothing.
        /// </summary>
        public virtual bool DeleteByPrimaryKey(int workspaceId, int parentItemId, int targetItemId) {
            string whereSql= "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) 
                + " AND [ParentItemId]=" + _db.CreateSqlParameterName(ParentItemIdColumnName) 
                + " AND [TargetItemId]=" + _db.CreateSqlParameterName(TargetItemIdColumnName);
            IDbCommand cmd= CreateDeleteCommand(whereSql);
            AddParameter(cmd, WorkspaceIdColumnName, workspaceId);
            AddParameter(cmd, ParentItemIdColumnName, parentItemId);
            AddParameter(cmd, TargetItemIdColumnName, targetItemId);
            return (0 < cmd.ExecuteNonQuery());
        }
        /// <summary>
        /// Returns the number of affected rows. A null or empty whereSql produces a DELETE without
        /// WHERE that removes every row, which DeleteAll relies on.
        /// </summary>
        public int Delete(string whereSql) {
            return CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }
        protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
            string commandText= "DELETE FROM [dbo].[tbl_PendingMerge]";
            if((null != whereSql) && (0 < whereSql.Length)) commandText += " WHERE " + whereSql;
            return _db.CreateCommand(commandText);
        }
        public int DeleteAll() {
            return Delete("");
        }
        protected tbl_PendingMergeRow[] MapRecords(IDbCommand command) {
            using(IDataReader reader= _db.ExecuteReader(command)) {
                return MapRecords(reader);
            }
        }
        protected tbl_PendingMergeRow[] MapRecords(IDataReader reader) {
            int totalRecordCount= -1;
            return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }
        /// <summary>
        /// Paging works with a counter that starts at -startIndex and rises once per row read, so
        /// it first becomes positive at the row with zero-based index startIndex. For example, with
        /// startIndex 2, length 3 and 10 rows, rows 0 and 1 give -1 and 0 and are skipped, and rows
        /// 2, 3 and 4 give 1, 2 and 3 and are kept.
        /// </summary>
        protected virtual tbl_PendingMergeRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
            if(0 > startIndex) {
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            if(0 > length) {
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }

            // Column positions are looked up once before the loop rather than per row, and
            // GetOrdinal throws if the result set lacks one of the eight columns.
            int workspaceIdColumnIndex= reader.GetOrdinal(WorkspaceIdColumnName);
            int parentItemIdColumnIndex= reader.GetOrdinal(ParentItemIdColumnName);
            int targetItemIdColumnIndex= reader.GetOrdinal(TargetItemIdColumnName);
            int sourceItemIdColumnIndex= reader.GetOrdinal(SourceItemIdColumnName);
            int sourceVersionFromColumnIndex= reader.GetOrdinal(SourceVersionFromColumnName);
            int sourceVersionToColumnIndex= reader.GetOrdinal(SourceVersionToColumnName);
            int howMergedColumnIndex= reader.GetOrdinal(HowMergedColumnName);
            int targetDeltaCommandColumnIndex= reader.GetOrdinal(TargetDeltaCommandColumnName);
            ArrayList array= new ArrayList();
            int currentRecordIndex= -startIndex;
            while (reader.Read()) {
                currentRecordIndex++;
                if(0 < currentRecordIndex) {
                    if(currentRecordIndex <= length) {
                        tbl_PendingMergeRow row= new tbl_PendingMergeRow();
                        array.Add(row);
                        // Each value goes through Convert.ToInt32, so a column of any numeric type
                        // converts, but a DBNull value makes the conversion throw.
                        row.WorkspaceId = Convert.ToInt32(reader.GetValue(workspaceIdColumnIndex));
                        row.ParentItemId = Convert.ToInt32(reader.GetValue(parentItemIdColumnIndex));
                        row.TargetItemId = Convert.ToInt32(reader.GetValue(targetItemIdColumnIndex));
                        row.SourceItemId = Convert.ToInt32(reader.GetValue(sourceItemIdColumnIndex));
                        row.SourceVersionFrom = Convert.ToInt32(reader.GetValue(sourceVersionFromColumnIndex));
                        row.SourceVersionTo = Convert.ToInt32(reader.GetValue(sourceVersionToColumnIndex));
                        row.HowMerged = Convert.ToInt32(reader.GetValue(howMergedColumnIndex));
                        row.TargetDeltaCommand = Convert.ToInt32(reader.GetValue(targetDeltaCommandColumnIndex));
                        // Stops reading once the page is full, unless the caller passed
                        // totalRecordCount as 0 to ask for a full count. In that case the loop
                        // keeps reading without adding rows.
                        if((currentRecordIndex == length) && 0 != totalRecordCount) break;
                    }
                }
            }
            // In the example above with counting requested, the counter ends at 8 after all 10
            // rows, and 8 + 2 gives a total of 10. With an empty result the counter stays at
            // -startIndex and the total is 0. Any non-zero input becomes -1.
            totalRecordCount = (0 == totalRecordCount) ? (currentRecordIndex + startIndex) : -1;
            return (tbl_PendingMergeRow[])array.ToArray(typeof(tbl_PendingMergeRow));
        }
        protected DataTable MapRecordsToDataTable(IDbCommand command) {
            using(IDataReader reader= _db.ExecuteReader(command)) {
                return MapRecordsToDataTable(reader);
            }
        }
        /// <summary>
        /// Passes 0 so the total is counted. With length Int32.MaxValue the whole reader is
        /// consumed in either mode, and the computed count is then discarded.
        /// </summary>
        protected DataTable MapRecordsToDataTable(IDataReader reader) {
            int totalRecordCount= 0;
            return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }
        protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
            if(0 > startIndex) {
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            if(0 > length) {
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }

            // GetValues fills the array by ordinal and LoadDataRow assigns by position, so the
            // SELECT * column order must match the column order built by CreateDataTable.
            int fieldCount= reader.FieldCount;
            int currentRecordIndex= -startIndex;
            DataTable table= CreateDataTable();
            // BeginLoadData turns off notifications, index upkeep and constraint checks during the
            // bulk load, and EndLoadData turns them back on and applies the constraints.
            table.BeginLoadData();
            object[] values= new object[fieldCount];
            while (reader.Read()) {
                currentRecordIndex++;
                if(0 < currentRecordIndex) {
                    if(currentRecordIndex <= length) {
                        reader.GetValues(values);
                        // Passing true accepts each loaded row, so rows arrive as Unchanged and
                        // Update(DataTable) ignores them until they are edited. The table has no
                        // primary key, so every call adds a new row rather than merging with an
                        // existing one.
                        table.LoadDataRow(values, true);
                        if((currentRecordIndex == length) && 0 != totalRecordCount) break;
                    }
                }
            }
            table.EndLoadData();
            totalRecordCount = (0 == totalRecordCount) ? (currentRecordIndex + startIndex) : -1;
            return table;
        }
        /// <summary>
        /// Null columns are skipped and leave the new object's default values. The (int) casts
        /// require each DataTable column to hold Int32 values, as CreateDataTable's columns do.
        /// </summary>
        protected virtual tbl_PendingMergeRow MapRow(DataRow row) {
            tbl_PendingMergeRow mappedObject= new tbl_PendingMergeRow();
            DataTable dataTable= row.Table;
            DataColumn dataColumn;
            dataColumn = dataTable.Columns[WorkspaceIdColumnName];
            if(!row.IsNull(dataColumn)) mappedObject.WorkspaceId = (int)row[dataColumn];
            dataColumn = dataTable.Columns[ParentItemIdColumnName];
            if(!row.IsNull(dataColumn)) mappedObject.ParentItemId = (int)row[dataColumn];
            dataColumn = dataTable.Columns[TargetItemIdColumnName];
            if(!row.IsNull(dataColumn)) mappedObject.TargetItemId = (int)row[dataColumn];
            dataColumn = dataTable.Columns[SourceItemIdColumnName];
            if(!row.IsNull(dataColumn)) mappedObject.SourceItemId = (int)row[dataColumn];
            dataColumn = dataTable.Columns[SourceVersionFromColumnName];
            if(!row.IsNull(dataColumn)) mappedObject.SourceVersionFrom = (int)row[dataColumn];
            dataColumn = dataTable.Columns[SourceVersionToColumnName];
            if(!row.IsNull(dataColumn)) mappedObject.SourceVersionTo = (int)row[dataColumn];
            dataColumn = dataTable.Columns[HowMergedColumnName];
            if(!row.IsNull(dataColumn)) mappedObject.HowMerged = (int)row[dataColumn];
            dataColumn = dataTable.Columns[TargetDeltaCommandColumnName];
            if(!row.IsNull(dataColumn)) mappedObject.TargetDeltaCommand = (int)row[dataColumn];
            return mappedObject;
        }
        /// <summary>
        /// Builds all eight columns as non-nullable Int32 in the same order that
        /// MapRecordsToDataTable loads by position. No primary key is set on the table.
        /// </summary>
        protected virtual DataTable CreateDataTable() {
            DataTable table= new DataTable();
            table.TableName= "tbl_PendingMerge";
            DataColumn column;
            column = table.Columns.Add(WorkspaceIdColumnName, typeof(Int32));
            column.AllowDBNull = false;
            column = table.Columns.Add(ParentItemIdColumnName, typeof(Int32));
            column.AllowDBNull = false;
            column = table.Columns.Add(TargetItemIdColumnName, typeof(Int32));
            column.AllowDBNull = false;
            column = table.Columns.Add(SourceItemIdColumnName, typeof(Int32));
            column.AllowDBNull = false;
            column = table.Columns.Add(SourceVersionFromColumnName, typeof(Int32));
            column.AllowDBNull = false;
            column = table.Columns.Add(SourceVersionToColumnName, typeof(Int32));
            column.AllowDBNull = false;
            column = table.Columns.Add(HowMergedColumnName, typeof(Int32));
            column.AllowDBNull = false;
            column = table.Columns.Add(TargetDeltaCommandColumnName, typeof(Int32));
            column.AllowDBNull = false;
            return table;
        }
        /// <summary>
        /// Every known name binds as DbType.Int32 under the column name itself, which matches the
        /// placeholders built with CreateSqlParameterName. Any other name throws ArgumentException
        /// before the command is touched.
        /// </summary>
        protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
            IDbDataParameter param;
            switch (paramName) {
                case WorkspaceIdColumnName: 
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case ParentItemIdColumnName: 
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case TargetItemIdColumnName: 
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case SourceItemIdColumnName: 
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case SourceVersionFromColumnName: 
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case SourceVersionToColumnName: 
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case HowMergedColumnName: 
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case TargetDeltaCommandColumnName: 
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                default:
                    throw new ArgumentException("Unknown parameter name (" + paramName + ").");
            }
            return param;
        }
    }
    /// <summary>
    /// The constructor is internal, so only code in this assembly can create the collection, always
    /// around a given TfsVersionControl.
    /// </summary>
    public class tbl_PendingMergeCollection : tbl_PendingMergeCollection_Base {
        internal tbl_PendingMergeCollection(TfsVersionControl db) : base(db) { }
    }
}
