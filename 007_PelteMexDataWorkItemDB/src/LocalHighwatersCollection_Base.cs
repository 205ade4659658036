using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;


namespace PelteMex.Data.WorkItemDB
{
    /// <summary>
    /// Typed access to the LocalHighwaters table, with one row per ExtID. Column names are kept in
    /// constants because the SQL text, the parameter names and the DataTable columns must all
    /// match.
    /// </summary>
    public abstract class LocalHighwatersCollection_Base
    {
        public const string ExtIDColumnName = "ExtID";
        public const string LocalEdgeHighwaterColumnName = "LocalEdgeHighwater";
        public const string CrossEdgeHighwaterColumnName = "CrossEdgeHighwater";
        public const string LocalChildHighwaterColumnName = "LocalChildHighwater";
        public const string CrossChildHighwaterColumnName = "CrossChildHighwater";

        private TfsWorkItemTracking _db;



        public LocalHighwatersCollection_Base(TfsWorkItemTracking db)
        {
            _db = db;
        }

        protected TfsWorkItemTracking Database
        {
            get
            {
                return _db;
            }
        }

        /// <summary>
        /// Gets all of the records in the base table.
        /// </summary>
        /// <returns>An array of all of the records in the table.</returns>
        public virtual LocalHighwatersRow[] GetAll()
        {
            return MapRecords(CreateGetAllCommand());
        }

        /// <summary>
        /// Gets all of the records in the base table.
        /// </summary>
        /// <returns>A DataTable with all of the records in the base table.</returns>
        public virtual DataTable GetAllAsDataTable()
        {
            return MapRecordsToDataTable(CreateGetAllCommand());
        }

        /// <summary>
        /// Creates a command object for getting all of the records in the table.
        /// </summary>
        /// <returns>A command object that selects all rows from the table.</returns>
        protected virtual IDbCommand CreateGetAllCommand()
        {
            return CreateGetCommand(null , null );
        }

        /// <summary>
        /// Gets the first row that matches the specified search criteria.
        /// </summary>
        /// <param name="whereSql">Specifies the search criteria. Example: "MyBooleanColumn=1" (without the quotes).</param>
        /// <returns>The requested record or null if no record matched the search criteria.</returns>
        public LocalHighwatersRow GetRow(string whereSql)
        {
            // GetAsArray returns the count as -1 unless it is passed in as 0. Here it is -1, so
            // the reader stops after the first match.
            int totalRecordCount = -1;
            LocalHighwatersRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
            if (0 != rows.Length)
            {
                return rows[0];
            }
            return null;
        }

        /// <summary>
        /// Gets all records in the base table that match the specified search criteria as a typed array of records.
        /// </summary>
        /// <param name="whereSql">Specifies the search criteria. Example: "MyBooleanColumn=1" (without the quotes).</param>
        /// <param name="orderBySql">Specifies the sort order for the records in the array in SQL. Example: "MyDateTimeColumn DESC" (without the quotes).</param>
        /// <returns>An array of all of the records that matched the search criteria.</returns>
        public LocalHighwatersRow[] GetAsArray(string whereSql, string orderBySql)
        {
            int totalRecordCount = -1;
            // Paging from index 0 with int.MaxValue as the length returns every match. A total
            // count of -1 skips counting.
            return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Gets the records from the base table that match the specified search criteria as a typed array of records.
        /// </summary>
        /// <remarks>This method is useful for paging through a query.</remarks>
        /// <param name="whereSql">Specifies the search criteria. Example: "MyBooleanColumn=1" (without the quotes).</param>
        /// <param name="orderBySql">Specifies the sort order for the records in the array in SQL. Example: "MyDateTimeColumn DESC" (without the quotes).</param>
        /// <param name="startIndex">The (0-based) index of the first record that you want to retrieve. (Example: pass zero to start with the first record in the query.)</param>
        /// <param name="length">The number of records that you want to retrieve. int.MaxValue can be used to get all remaining records.</param>
        /// <param name="totalRecordCount">[out] Specifies the total number of records that matched the search criteria. (This value is not effected by the startIndex and length parameters.)</param>
        /// <returns>An array of the records that match the requested search criteria.</returns>
        public virtual LocalHighwatersRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
        {
            // The reader is disposed when mapping finishes, even if mapping throws.
            using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
            {
                return MapRecords(reader, startIndex, length, ref totalRecordCount);
            }
        }

        /// <summary>
        /// Gets all records in the base table that match the specified search criteria as a DataTable.
        /// </summary>
        /// <param name="whereSql">Specifies the search criteria. Example: "MyBooleanColumn=1" (without the quotes).</param>
        /// <param name="orderBySql">Specifies the sort order for the records in the array in SQL. Example: "MyDateTimeColumn DESC" (without the quotes).</param>
        /// <returns>A DataTable with all of the records that matched the search criteria.</returns>
        public DataTable GetAsDataTable(string whereSql, string orderBySql)
        {
            int totalRecordCount = -1;
            return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Gets the records from the base table that match the specified search criteria as a DataTable.
        /// </summary>
        /// <remarks>This method is useful for paging through a query.</remarks>
        /// <param name="whereSql">Specifies the search criteria. Example: "MyBooleanColumn=1" (without the quotes).</param>
        /// <param name="orderBySql">Specifies the sort order for the records in the array in SQL. Example: "MyDateTimeColumn DESC" (without the quotes).</param>
        /// <param name="startIndex">The (0-based) index of the first record that you want to retrieve. (Example: pass zero to start with the first record in the query.)</param>
        /// <param name="length">The number of records that you want to retrieve. int.MaxValue can be used to get all remaining records.</param>
        /// <param name="totalRecordCount">[out] Specifies the total number of records that matched the search criteria. (This value is not effected by the startIndex and length parameters.)</param>
        /// <returns>A DataTable with the requested records.</returns>
        public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
        {
            using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
            {
                return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
            }
        }

        /// <summary>
        /// Creates a command object with the specified SQL for selecting records from this table.
        /// </summary>
        /// <param name="whereSql">Specifies the search criteria. Example: "MyBooleanColumn=1" (without the quotes).</param>
        /// <param name="orderBySql">Specifies the sort order for the records in the array in SQL. Example: "MyDateTimeColumn DESC" (without the quotes).</param>
        /// <returns>A command object with the requested SQL.</returns>
        protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
        {
            // whereSql and orderBySql are added as raw SQL text. Null or empty strings leave out
            // the clause.
            string commandText = @"SELECT * FROM [dbo].[LocalHighwaters]";
            if (whereSql != null && 0 < whereSql.Length)
            {
                commandText += " WHERE " + whereSql;
            }
            if (orderBySql != null && 0 < orderBySql.Length)
            {
                commandText += " ORDER BY " + orderBySql;
            }
            return _db.CreateCommand(commandText);
        }


        public virtual LocalHighwatersRow GetByPrimaryKey(int extID)
        {
            // The key value goes in as a parameter and not as literal text. The same column-name
            // constant is used for the placeholder and for AddParameter, so the two line up.
            string whereSql = @"[ExtID]=" + _db.CreateSqlParameterName(ExtIDColumnName);

            IDbCommand cmd = CreateGetCommand(whereSql, null);
            AddParameter(cmd, ExtIDColumnName, extID);

            // ExtID is the primary key, so at most one row can come back. An empty result returns
            // null.
            LocalHighwatersRow[] results = MapRecords(cmd);
            if (0 != results.Length)
            {
                return results[0];
            }
            return null;
        }


        public virtual void Insert(LocalHighwatersRow value)
        {
            string insertSql = @"INSERT INTO [dbo].[LocalHighwaters] ([ExtID], [LocalEdgeHighwater], [CrossEdgeHighwater], [LocalChildHighwater], [CrossChildHighwater]) VALUES (" + _db.CreateSqlParameterName(ExtIDColumnName) + ", " + _db.CreateSqlParameterName(LocalEdgeHighwaterColumnName) + ", " + _db.CreateSqlParameterName(CrossEdgeHighwaterColumnName) + ", " + _db.CreateSqlParameterName(LocalChildHighwaterColumnName) + ", " + _db.CreateSqlParameterName(CrossChildHighwaterColumnName) + ")";
            IDbCommand cmd = _db.CreateCommand(insertSql);
            AddParameter(cmd, ExtIDColumnName, value.ExtID);
            AddParameter(cmd, LocalEdgeHighwaterColumnName, value.LocalEdgeHighwater);
            AddParameter(cmd, CrossEdgeHighwaterColumnName, value.CrossEdgeHighwater);
            AddParameter(cmd, LocalChildHighwaterColumnName, value.LocalChildHighwater);
            AddParameter(cmd, CrossChildHighwaterColumnName, value.CrossChildHighwater);

            cmd.ExecuteNonQuery();
        }

        public virtual bool Update(LocalHighwatersRow value)
        {
            // Every column except ExtID is overwritten. ExtID only picks the row, so this method
            // cannot change a key.
            string updateSql = @"UPDATE [dbo].[LocalHighwaters] SET [LocalEdgeHighwater]=" + _db.CreateSqlParameterName(LocalEdgeHighwaterColumnName) + ", [CrossEdgeHighwater]=" + _db.CreateSqlParameterName(CrossEdgeHighwaterColumnName) + ", [LocalChildHighwater]=" + _db.CreateSqlParameterName(LocalChildHighwaterColumnName) + ", [CrossChildHighwater]=" + _db.CreateSqlParameterName(CrossChildHighwaterColumnName) + " WHERE [ExtID]=" + _db.CreateSqlParameterName(ExtIDColumnName) + "";
            IDbCommand cmd = _db.CreateCommand(updateSql);
            AddParameter(cmd, LocalEdgeHighwaterColumnName, value.LocalEdgeHighwater);
            AddParameter(cmd, CrossEdgeHighwaterColumnName, value.CrossEdgeHighwater);
            AddParameter(cmd, LocalChildHighwaterColumnName, value.LocalChildHighwater);
            AddParameter(cmd, CrossChildHighwaterColumnName, value.CrossChildHighwater);
            AddParameter(cmd, ExtIDColumnName, value.ExtID);

            // The method returns false when no row has the given ExtID. No insert happens in that
            // case.
            return 0 != cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Synchornizes the DataTable with the database table for an insert, update or delete. Each record (row) is inspected for its RowState and the detected action is performed.
        /// </summary>
        /// <param name="table">A DataTable object whose rows should be synchronized with a table in the database.</param>
        public void Update(DataTable table)
        {
            Update(table, true);
        }

        /// <summary>
        /// Synchornizes the DataTable with the database table for an insert, update or delete. Each record (row) is inspected for its RowState and the detected action is performed.
        /// </summary>
        /// <param name="table">A DataTable object whose rows should be synchronized with a table in the database.</param>
        /// <param name="acceptChanges">true to call AcceptChanges() on the each inserted, updated or deleted record (row) after the synchronization is performed, otherwise false.</param>
        public virtual void Update(DataTable table, bool acceptChanges)
        {
            DataRowCollection rows = table.Rows;
            // The loop runs backwards because AcceptChanges on a deleted row removes it from the
            // collection. Going backwards keeps the indices of the rows not yet visited valid.
            for (int i = rows.Count - 1; 0 <= i; i--)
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
                        // The values of a deleted row cannot be read, so the deletion is undone
                        // first to get ExtID back. The finally block marks the row deleted again
                        // even if the database delete throws, so the table state matches what the
                        // caller asked for.
                        row.RejectChanges();
                        try
                        {
                            DeleteByPrimaryKey((int)row[ExtIDColumnName]);
                        }
                        finally
                        {
                            row.Delete();
                        }
                        // When acceptChanges is false, the row stays in the Deleted state. A
                        // second Update call would then issue the delete again.
                        if (acceptChanges)
                        {
                            row.AcceptChanges();
                        }
                        break;
                    // Rows in the Unchanged or Detached state fall through without any database
                    // call.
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

        /// <summary>
        /// Deletes a specified record from the table.
        /// </summary>
        /// <remarks>To delete more than one record from the database, use the Delete(string) method.</remarks>
        /// <param name="value">The record to delete. (The record is matched by its ExtID.)</param>
        public bool Delete(LocalHighwatersRow value)
        {
            return DeleteByPrimaryKey(value.ExtID);
        }

        /// <summary>
        /// Deletes the row that matches the specified primary key.
        /// </summary>
        public virtual bool DeleteByPrimaryKey(int extID)
        {
            string whereSql = @"[ExtID]=" + _db.CreateSqlParameterName(ExtIDColumnName);
            IDbCommand cmd = CreateDeleteCommand(whereSql);
            AddParameter(cmd, ExtIDColumnName, extID);

            // The method returns true if at least one row was removed.
            return 0 < cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// A null or empty whereSql deletes every row in the table. The return value is the number
        /// of rows affected.
        /// </summary>
        public int Delete(string whereSql)
        {
            return CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }

        protected virtual IDbCommand CreateDeleteCommand(string whereSql)
        {
            string deleteSql = @"DELETE FROM [dbo].[LocalHighwaters]";
            if (whereSql != null && 0 < whereSql.Length)
            {
                deleteSql += " WHERE " + whereSql;
            }

            return _db.CreateCommand(deleteSql);
        }

        public int DeleteAll()
        {
            // The empty string leaves out the WHERE clause, so every row is removed.
            return Delete("");
        }

        /// <summary>
        /// Executes the command and maps all returned records into an array.
        /// </summary>
        protected LocalHighwatersRow[] MapRecords(IDbCommand command)
        {
            using (IDataReader reader = _db.ExecuteReader(command))
            {
                return MapRecords(reader);
            }
        }

        /// <summary>
        /// Maps all records into an array.
        /// Stops when all records are mapped.
        /// </summary>
        protected LocalHighwatersRow[] MapRecords(IDataReader reader)
        {
            // Passing -1 as the count means the reader stops after the last requested row instead
            // of being read to the end. With int.MaxValue as the length, that end is the last row
            // anyway.
            int totalRecordCount = -1;
            return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Maps the records from the data reader into an array.
        /// Skips startIndex records before mapping count records.
        /// Sets totalRecordCount to the total record count if it equals zero when passed in.
        /// </summary>
        protected virtual LocalHighwatersRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
            if (0 > startIndex)
            {
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            if (0 > length)
            {
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }

            int extIDColumnOrdinal = reader.GetOrdinal(ExtIDColumnName);
            int localEdgeHighwaterColumnOrdinal = reader.GetOrdinal(LocalEdgeHighwaterColumnName);
            int crossEdgeHighwaterColumnOrdinal = reader.GetOrdinal(CrossEdgeHighwaterColumnName);
            int localChildHighwaterColumnOrdinal = reader.GetOrdinal(LocalChildHighwaterColumnName);
            int crossChildHighwaterColumnOrdinal = reader.GetOrdinal(CrossChildHighwaterColumnName);

            ArrayList results = new ArrayList();
            // recordIndex starts negative so that the first startIndex rows are skipped. For
            // example, with startIndex 10 and length 5, reads 1 to 10 end at index 0 and nothing
            // is mapped. Reads 11 to 15 get indices 1 to 5 and are mapped, so the rows returned
            // are 0-based rows 10 to 14.
            int recordIndex = -startIndex;
            while (reader.Read())
            {
                recordIndex++;
                if (0 < recordIndex && recordIndex <= length)
                {
                    LocalHighwatersRow newRecord = new LocalHighwatersRow();
                    results.Add(newRecord);
                    // Convert.ToInt32 throws on DBNull. The byte[] casts below also throw on
                    // DBNull, so every column must be non-null.
                    newRecord.ExtID = Convert.ToInt32(reader.GetValue(extIDColumnOrdinal));
                    newRecord.LocalEdgeHighwater = Convert.ToInt32(reader.GetValue(localEdgeHighwaterColumnOrdinal));
                    newRecord.CrossEdgeHighwater = (byte[])reader.GetValue(crossEdgeHighwaterColumnOrdinal);
                    newRecord.LocalChildHighwater = (byte[])reader.GetValue(localChildHighwaterColumnOrdinal);
                    newRecord.CrossChildHighwater = (byte[])reader.GetValue(crossChildHighwaterColumnOrdinal);

                    if (recordIndex == length)
                    {
                        // The caller asks for a total count by passing 0. In that case the reader
                        // keeps going past the page, only to count the rest of the rows.
                        if (0 == totalRecordCount)
                        {
                            // requested more than total - must loop through till end
                            continue;
                        }
                        break;
                    }
                }
            }
            // For example, with startIndex 10 and 23 rows read in all, recordIndex ends at 13, so
            // the total is 13 + 10 = 23. If the count was not requested, the value is set to -1.
            totalRecordCount = (0 == totalRecordCount) ? recordIndex + startIndex : -1;
            return (LocalHighwatersRow[])results.ToArray(typeof(LocalHighwatersRow));
        }

        /// <summary>
        /// Maps all records into a DataTable.
        /// </summary>
        protected DataTable MapRecordsToDataTable(IDbCommand command)
        {
            using (IDataReader reader = _db.ExecuteReader(command))
            {
                return MapRecordsToDataTable(reader);
            }
        }

        /// <summary>
        /// Maps all records into a DataTable.
        /// Stops when all records are mapped.
        /// </summary>
        protected DataTable MapRecordsToDataTable(IDataReader reader)
        {
            // The count is passed in as 0, so the reader is always read to the end here. The count
            // that comes back is thrown away.
            int tempTotalRecordCount = 0;
            return MapRecordsToDataTable(reader, 0, int.MaxValue, ref tempTotalRecordCount);
        }

        /// <summary>
        /// Maps the records from the data reader into a DataTable.
        /// Skips startIndex records before mapping count records.
        /// Sets totalRecordCount to the total record count if it equals zero when passed in.
        /// </summary>
        protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
            if (0 > startIndex)
            {
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            if (0 > length)
            {
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }

            // The reader's values are copied by position. The reader's column order must match the
            // column order in CreateDataTable, and SELECT * relies on the table's own column
            // order.
            int fieldCount = reader.FieldCount;
            int recordIndex = -startIndex;
            DataTable results = CreateDataTable();
            // BeginLoadData turns off notifications and constraints while rows load. EndLoadData
            // turns them back on and checks them.
            results.BeginLoadData();
            object[] values = new object[fieldCount];
            while (reader.Read())
            {
                recordIndex++;
                if (0 < recordIndex && recordIndex <= length)
                {
                    reader.GetValues(values);
                    // Passing true accepts the changes, so loaded rows start out Unchanged. A
                    // later Update(DataTable) will not write them back.
                    results.LoadDataRow(values, true);

                    if (recordIndex == length)
                    {
                        if (0 == totalRecordCount)
                        {
                            // requested more than total - must loop through till end
                            continue;
                        }
                        break;
                    }
                }
            }
            results.EndLoadData();
            totalRecordCount = (0 == totalRecordCount) ? recordIndex + startIndex : -1;
            return results;
        }

        /// <summary>
        /// Columns that are null or missing-valued are skipped, so those properties keep their
        /// defaults. A missing column name gives a null DataColumn and throws.
        /// </summary>
        protected virtual LocalHighwatersRow MapRow(DataRow row)
        {
            LocalHighwatersRow mappedObject = new LocalHighwatersRow();
            DataTable dataTable = row.Table;
            DataColumn dataColumn;

            dataColumn = dataTable.Columns[ExtIDColumnName];
            if (!row.IsNull(dataColumn))
            {
                mappedObject.ExtID = (int)row[dataColumn];
            }

            dataColumn = dataTable.Columns[LocalEdgeHighwaterColumnName];
            if (!row.IsNull(dataColumn))
            {
                mappedObject.LocalEdgeHighwater = (int)row[dataColumn];
            }

            dataColumn = dataTable.Columns[CrossEdgeHighwaterColumnName];
            if (!row.IsNull(dataColumn))
            {
                mappedObject.CrossEdgeHighwater = (byte[])row[dataColumn];
            }

            dataColumn = dataTable.Columns[LocalChildHighwaterColumnName];
            if (!row.IsNull(dataColumn))
            {
                mappedObject.LocalChildHighwater = (byte[])row[dataColumn];
            }

            dataColumn = dataTable.Columns[CrossChildHighwaterColumnName];
            if (!row.IsNull(dataColumn))
            {
                mappedObject.CrossChildHighwater = (byte[])row[dataColumn];
            }
            return mappedObject;
        }

        protected virtual DataTable CreateDataTable()
        {
            DataTable results = new DataTable();
            results.TableName = "LocalHighwaters";
            DataColumn dataColumn;

            // All five columns reject nulls, which matches the mapping code: it cannot hold DBNull
            // in these fields.
            dataColumn = results.Columns.Add(ExtIDColumnName, typeof(int));
            dataColumn.AllowDBNull = false;

            dataColumn = results.Columns.Add(LocalEdgeHighwaterColumnName, typeof(int));
            dataColumn.AllowDBNull = false;

            dataColumn = results.Columns.Add(CrossEdgeHighwaterColumnName, typeof(byte[]));
            dataColumn.AllowDBNull = false;

            dataColumn = results.Columns.Add(LocalChildHighwaterColumnName, typeof(byte[]));
            dataColumn.AllowDBNull = false;

            dataColumn = results.Columns.Add(CrossChildHighwaterColumnName, typeof(byte[]));
            dataColumn.AllowDBNull = false;

            return results;
        }

        /// <summary>
        /// Chooses the database type from the column name: Int32 for ExtID and LocalEdgeHighwater,
        /// Binary for the three other highwater columns. Any other name throws, so new columns must
        /// be added here too.
        /// </summary>
        protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
        {
            IDbDataParameter aParameter;
            switch (paramName)
            {
                case ExtIDColumnName:
                    aParameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case LocalEdgeHighwaterColumnName:
                    aParameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case CrossEdgeHighwaterColumnName:
                    aParameter = _db.AddParameter(cmd, paramName, DbType.Binary, value);
                    break;
                case LocalChildHighwaterColumnName:
                    aParameter = _db.AddParameter(cmd, paramName, DbType.Binary, value);
                    break;
                case CrossChildHighwaterColumnName:
                    aParameter = _db.AddParameter(cmd, paramName, DbType.Binary, value);
                    break;
                default:
                    throw new ArgumentException("Unknown parameter name (" + paramName + ").");
            }
            return aParameter;
        }
    } // end of class LocalHighwatersCollection_Base
} // end of namespace PelteMex.Data.WorkItemDB
