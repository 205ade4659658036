/*
 * Reads and writes the WorkItemTextDefinitions table through commands that a shared TFSDB builds
 * from dbo._WorkItemTextDefinitions_* procedure names, and returns the results as
 * WorkItemTextDefinitionsRow arrays or DataTables. A row is addressed by four values, AddedDate,
 * FldID, ID and TransactionID, which every by-key lookup, update, save and delete sends. Each
 * query builds a command and opens a reader through TFSDB, and the MapRecords methods then skip,
 * take and count rows; paged queries read the @rows total only after the reader is closed.
 * Update(DataTable) replays a DataTable's pending changes row by row through Insert, Update and
 * DeleteByPrimaryKey, and MapRow turns each DataRow back into a row object.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace PelteMex.Data.ManagementDB
{
    public abstract class WorkItemTextDefinitionsCollection_Base
    {
        #region Column Name Constants
        public const string AddedDateColumnName = "AddedDate";
public const string FldIDColumnName = "FldID";
public const string IDColumnName = "ID";
public const string WordsColumnName = "Words";
/// <summary>
/// "Changed Order" contains a space, so the DataTable column is named "ChangedOrder" and keeps this
/// result-set name only as its Caption.
/// </summary>
public const string ChangedOrderColumnName = "Changed Order";
public const string RevColumnName = "Rev";
public const string TransactionIDColumnName = "TransactionID";
        #endregion

        /// <summary>
        /// Shared by every command this collection builds; the constructor sets it once and
        /// subclasses reach it through Database.
        /// </summary>
        private TFSDB _db;

        public WorkItemTextDefinitionsCollection_Base(TFSDB db)
        {
            _db = db;
        }

        protected TFSDB Database
        {
            get { return _db; }
        }

        /// <summary>
        /// Gets all rows from the WorkItemTextDefinitions table.
        /// </summary>
        public virtual WorkItemTextDefinitionsRow[] GetAll()
        {
            // MapRecords(IDbCommand) opens the reader and disposes it once every row has been
            // mapped.
            return MapRecords(CreateGetAllCommand());
        }

        /// <summary>
        /// Gets all rows from the WorkItemTextDefinitions table.
        /// </summary>
        public virtual DataTable GetAllAsDataTable()
        {
            return MapRecordsToDataTable(CreateGetAllCommand());
        }

        /// <summary>
        /// Creates a command object that gets all rows from the WorkItemTextDefinitions table.
        /// </summary>
        protected virtual IDbCommand CreateGetAllCommand()
        {
            return _db.CreateCommand("dbo._WorkItemTextDefinitions_GetAll", true);
        }

        /// <summary>
        /// Gets a single WorkItemTextDefinitionsRow object.
        /// </summary>
        public WorkItemTextDefinitionsRow GetRow(string whereSql)
        {
            // Asks the paged procedure for a one-row page from index 0, with orderBySql passed as
            // null. The @rows total overwrites the seed and is then dropped. No match returns
            // null.
            int totalRecordCount = -1;
            WorkItemTextDefinitionsRow[] results = 
                GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
            if (results.Length == 0)
                return null;

            return results[0];
        }

        /// <summary>
        /// Gets an array of WorkItemTextDefinitionsRow objects matching the search criteria.
        /// </summary>
        public WorkItemTextDefinitionsRow[] GetAsArray(string whereSql, string orderBySql)
        {
            using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
                return MapRecords(reader);
        }

        /// <summary>
        /// Gets an array of WorkItemTextDefinitionsRow objects matching the search criteria.
        /// </summary>
        public virtual WorkItemTextDefinitionsRow[] GetAsArray(
            string whereSql, string orderBySql, int startIndex, int length, 
            ref int totalRecordCount)
        {
            IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
            using (IDataReader reader = _db.ExecuteReader(cmd))
            {
                // The procedure has already applied startIndex and length, so every row the reader
                // returns is mapped.
                WorkItemTextDefinitionsRow[] results = MapRecords(reader);
                // Output values become readable only after the reader is closed, so this Close
                // must come before @rows is read.
                reader.Close();
                // This line requires TFSDB to create SqlClient parameters named with an @ prefix;
                // otherwise the cast or the lookup throws.
                SqlParameter outputParam = (SqlParameter)cmd.Parameters["@rows"];
                totalRecordCount = (int)outputParam.Value;
                return results;
            }
        }

        /// <summary>
        /// Gets rows matching the search criteria as a DataTable object.
        /// </summary>
        public DataTable GetAsDataTable(string whereSql, string orderBySql)
        {
            using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
                return MapRecordsToDataTable(reader);
        }

        /// <summary>
        /// Gets rows matching the search criteria as a DataTable object.
        /// </summary>
        public virtual DataTable GetAsDataTable(
            string whereSql, string orderBySql, int startIndex, int length, 
            ref int totalRecordCount)
        {
            IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
            using (IDataReader reader = _db.ExecuteReader(cmd))
            {
                DataTable dataTable = MapRecordsToDataTable(reader);
                // As above, the reader is closed first so that @rows holds the total.
                reader.Close();
                SqlParameter outputParam = (SqlParameter)cmd.Parameters["@rows"];
                totalRecordCount = (int)outputParam.Value;
                return dataTable;
            }
        }

        protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
        {
            IDbCommand cmd = _db.CreateCommand("dbo._WorkItemTextDefinitions_GetAdHoc", true);

            _db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
            _db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);

            return cmd;
        }

        protected virtual IDbCommand CreateGetCommand(
            string whereSql, string orderBySql, int startIndex, int length)
        {
            IDbCommand cmd = _db.CreateCommand("dbo._WorkItemTextDefinitions_GetPageAdHoc", true);

            _db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
            _db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
            // Converts the zero-based startIndex to one-based; for example, startIndex 0 with
            // length 25 sends startIndex=1 and length=25.
            _db.AddParameter(cmd, "startIndex", DbType.Int32, startIndex + 1);
            _db.AddParameter(cmd, "length", DbType.Int32, length);
            // @rows is seeded with -1 and set to InputOutput so the procedure can write back the
            // total match count.
            IDbDataParameter retParam = _db.AddParameter(cmd, "rows", DbType.Int32, -1);
            retParam.Direction = ParameterDirection.InputOutput;

            return cmd;
        }

        #region GetByPrimaryKey methods
        public virtual WorkItemTextDefinitionsRow GetByPrimaryKey(DateTime addedDate, int fldID, int id, int transactionID)
        {
            // All four key values are sent. MapRecords maps every row returned and only the first
            // is kept; a key that matches nothing returns null.
            IDbCommand cmd = _db.CreateCommand("dbo._WorkItemTextDefinitions_GetByPrimaryKey", true);

            AddParameter(cmd, AddedDateColumnName, addedDate);
			AddParameter(cmd, FldIDColumnName, fldID);
			AddParameter(cmd, IDColumnName, id);
			AddParameter(cmd, TransactionIDColumnName, transactionID);

            WorkItemTextDefinitionsRow[] records = MapRecords(cmd);

            if (records.Length == 0)
                return null;

            return records[0];
        }
        #endregion

        #region Insert methods

        public virtual void Insert(WorkItemTextDefinitionsRow value)
        {
            // Sends the four key values plus Words and Rev. ChangedOrder is not sent, and its
            // DataTable column is read-only. The affected-row count is discarded.
            IDbCommand cmd = _db.CreateCommand("dbo._WorkItemTextDefinitions_Insert", true);

            AddParameter(cmd, AddedDateColumnName, value.AddedDate);
			AddParameter(cmd, FldIDColumnName, value.FldID);
			AddParameter(cmd, IDColumnName, value.ID);
			AddParameter(cmd, WordsColumnName, value.Words);
			AddParameter(cmd, RevColumnName, value.Rev);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);

            cmd.ExecuteNonQuery();
        }

        #endregion

        #region Update methods

        public virtual bool Update(WorkItemTextDefinitionsRow value)
        {
            // Sends the non-key values Words and Rev, then the four key values that address the
            // row.
            IDbCommand cmd = _db.CreateCommand("dbo._WorkItemTextDefinitions_Update", true);

            AddParameter(cmd, WordsColumnName, value.Words);
			AddParameter(cmd, RevColumnName, value.Rev);

			AddParameter(cmd, AddedDateColumnName, value.AddedDate);
            AddParameter(cmd, FldIDColumnName, value.FldID);
            AddParameter(cmd, IDColumnName, value.ID);
            AddParameter(cmd, TransactionIDColumnName, value.TransactionID);

            int result = cmd.ExecuteNonQuery();
            // Returns true when ExecuteNonQuery reports any affected row, and false at 0. A -1
            // count, which ExecuteNonQuery returns when no count is available, also gives true.
            return (0 != result);
        }

        #endregion

        #region Save methods

        public virtual void Save(WorkItemTextDefinitionsRow value)
        {
            // Takes the same parameters as Update but runs a separate procedure, and ignores the
            // affected-row count, so no outcome is returned.
            IDbCommand cmd = _db.CreateCommand("dbo._WorkItemTextDefinitions_Save", true);

            AddParameter(cmd, WordsColumnName, value.Words);
			AddParameter(cmd, RevColumnName, value.Rev);

			AddParameter(cmd, AddedDateColumnName, value.AddedDate);
            AddParameter(cmd, FldIDColumnName, value.FldID);
            AddParameter(cmd, IDColumnName, value.ID);
            AddParameter(cmd, TransactionIDColumnName, value.TransactionID);

            cmd.ExecuteNonQuery();
        }

        #endregion

        #region Update(DataTable) methods

        /// <summary>
        /// Calls Update for all added, modified, and deleted rows in the table.
        /// Accepts changes on success.
        /// </summary>
        public void Update(DataTable table)
        {
            // Accepts each row's changes once that row has been written.
            Update(table, true);
        }

        /// <summary>
        /// Calls Update for all added, modified, and deleted rows in the table.
        /// </summary>
        public virtual void Update(DataTable table, bool acceptChanges)
        {
            DataRowCollection rowCollection = table.Rows;
            // Walks the rows from last to first because accepting a deleted row removes it from
            // Rows; going backwards keeps the indexes of rows not yet visited valid. No
            // transaction is opened here, so if one row throws, rows already written and accepted
            // stay that way.
            for (int i = rowCollection.Count - 1;  i >= 0;  i--)
            {
                DataRow row = rowCollection[i];
                // Unchanged rows match no case and are left alone.
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        // The added row is converted by MapRow and inserted; with acceptChanges it
                        // then becomes Unchanged.
                        Insert(MapRow(row));
                        if (acceptChanges)
                            row.AcceptChanges();
                        break;

                    case DataRowState.Deleted:
                        // A deleted row's current values cannot be read, so RejectChanges restores
                        // them, and the key used is the original one rather than any edit made
                        // before deletion. The finally block marks the row deleted again even when
                        // the database delete throws, so the table keeps its pending state.
                        row.RejectChanges();
                        try
                        {
                            // A false result, meaning no row matched, is ignored and the row is
                            // still accepted.
                            DeleteByPrimaryKey((DateTime) row[AddedDateColumnName], (Int32) row[FldIDColumnName], (Int32) row[IDColumnName], (Int32) row[TransactionIDColumnName]);
                        }
                        finally
                        {
                            row.Delete();
                        }
                        if (acceptChanges)
                            row.AcceptChanges();
                        break;

                    case DataRowState.Modified:
                        // Modified rows go through Update(row object); a false result for an
                        // unmatched key is ignored and the row is still accepted.
                        Update(MapRow(row));
                        if (acceptChanges)
                            row.AcceptChanges();
                        break;
                }
            }
        }
        #endregion

        #region Delete methods

        public bool Delete(WorkItemTextDefinitionsRow value)
        {
            // Deletes by the object's four key values only; Words, Rev and ChangedOrder play no
            // part.
            return DeleteByPrimaryKey(value.AddedDate, value.FldID, value.ID, value.TransactionID);
        }

        /// <summary>
        /// Deletes a single row in the WorkItemTextDefinitions table.
        /// </summary>
        public virtual bool DeleteByPrimaryKey(DateTime addedDate, int fldID, int id, int transactionID)
        {
            IDbCommand cmd = _db.CreateCommand("dbo._WorkItemTextDefinitions_DeleteByPrimaryKey", true);

            AddParameter(cmd, AddedDateColumnName, addedDate);
			AddParameter(cmd, FldIDColumnName, fldID);
			AddParameter(cmd, IDColumnName, id);
			AddParameter(cmd, TransactionIDColumnName, transactionID);

            int result = cmd.ExecuteNonQuery();
            // True only when ExecuteNonQuery reports at least one affected row; a -1 count gives
            // false here, unlike in Update.
            return (0 < result);
        }

        /// <summary>
        /// Deletes one or more rows from the WorkItemTextDefinitions table that match the search criteria.
        /// </summary>
        public int Delete(string whereSql)
        {
            IDbCommand cmd = CreateDeleteCommand(whereSql);
            // Returns the number of rows the ad hoc delete affected.
            return cmd.ExecuteNonQuery();
        }

        protected virtual IDbCommand CreateDeleteCommand(string whereSql)
        {
            IDbCommand cmd = _db.CreateCommand("dbo._WorkItemTextDefinitions_DeleteAdHoc", true);

            _db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);

            return cmd;
        }

        /// <summary>
        /// Deletes all rows from the WorkItemTextDefinitions table.
        /// </summary>
        public int DeleteAll()
        {
            IDbCommand cmd = _db.CreateCommand("dbo._WorkItemTextDefinitions_DeleteAll", true);

            // Returns the affected-row count reported for the delete-all procedure.
            return cmd.ExecuteNonQuery();
        }

        #endregion

        #region MapRecord methods
        protected WorkItemTextDefinitionsRow[] MapRecords(IDbCommand command)
        {
            // The using block disposes the reader as soon as mapping ends, including on an
            // exception.
            using (IDataReader reader = _db.ExecuteReader(command))
                return MapRecords(reader);
        }

        protected WorkItemTextDefinitionsRow[] MapRecords(IDataReader reader)
        {
            // Takes every row; the -1 seed means no counting pass, so the core overload reports
            // -1.
            int totalRecordCount = -1;
            return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }

        protected virtual WorkItemTextDefinitionsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
            if (0 > startIndex)
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");

            if (0 > length)
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

            // Ordinals are resolved once, by result-set name, before the loop; a missing column
            // fails here.
            int fldIDColumnIndex = reader.GetOrdinal(FldIDColumnName);
            int addedDateColumnIndex = reader.GetOrdinal(AddedDateColumnName);
            int idColumnIndex = reader.GetOrdinal(IDColumnName);
            int wordsColumnIndex = reader.GetOrdinal(WordsColumnName);
            int changedOrderColumnIndex = reader.GetOrdinal(ChangedOrderColumnName);
            int revColumnIndex = reader.GetOrdinal(RevColumnName);
            int transactionIDColumnIndex = reader.GetOrdinal(TransactionIDColumnName);

            ArrayList results = new ArrayList();
            // count starts at -startIndex, so rows are mapped only while count is in 1..length.
            // For example, startIndex 0 with length 1 maps the first row and then breaks, unless
            // the seed is 0, which forces the loop to read on and count the rest.
            int count = -startIndex;
            while (reader.Read())
            {
                count++;
                if (0 < count && count <= length)
                {
                    WorkItemTextDefinitionsRow record = new WorkItemTextDefinitionsRow();
                    results.Add(record);

                    // Convert.ToDateTime and Convert.ToInt32 throw on DBNull, and so does the
                    // direct byte[] cast for Changed Order; Convert.ToString maps a DBNull Words
                    // to "".
                    record.AddedDate = Convert.ToDateTime(reader.GetValue(addedDateColumnIndex));
                    record.FldID = Convert.ToInt32(reader.GetValue(fldIDColumnIndex));
                    record.ID = Convert.ToInt32(reader.GetValue(idColumnIndex));
                    record.Words = Convert.ToString(reader.GetValue(wordsColumnIndex));
                    record.ChangedOrder = (byte[])reader.GetValue(changedOrderColumnIndex);
                    record.Rev = Convert.ToInt32(reader.GetValue(revColumnIndex));
                    record.TransactionID = Convert.ToInt32(reader.GetValue(transactionIDColumnIndex));

                    if (count == length && 0 != totalRecordCount)
                        break;
                }
            }
            // With a 0 seed, count + startIndex is the number of rows read; for example, 7 rows
            // with startIndex 3 end at count 4, which gives 7. Any other seed yields -1.
            totalRecordCount = (0 == totalRecordCount) ? (count + startIndex) : -1;
            // A query with no matches yields a zero-length array, never null.
            return (WorkItemTextDefinitionsRow[])results.ToArray(typeof(WorkItemTextDefinitionsRow));
        }
        #endregion

        #region MapRecordsToDataTable methods

        protected DataTable MapRecordsToDataTable(IDbCommand command)
        {
            using (IDataReader reader = _db.ExecuteReader(command))
                return MapRecordsToDataTable(reader);
        }

        protected DataTable MapRecordsToDataTable(IDataReader reader)
        {
            // The 0 seed makes the core overload read to the end and compute a total, which this
            // wrapper discards.
            int totalRecordCount = 0;
            return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }

        protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
            if (0 > startIndex)
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");

            if (0 > length)
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

            // Rows are loaded positionally, so the result set's columns must come in
            // CreateDataTable's order: AddedDate, FldID, ID, Words, Changed Order, Rev,
            // TransactionID.
            int fieldCount = reader.FieldCount;
            int count = -startIndex;
            DataTable table = CreateDataTable();
            // BeginLoadData suspends notifications, index maintenance and constraints until
            // EndLoadData.
            table.BeginLoadData();
            object[] values = new object[fieldCount];
            while (reader.Read())
            {
                count++;
                if (0 < count && count <= length)
                {
                    // The buffer is reused for every row, and LoadDataRow copies it. With no
                    // primary key each call adds a new row, and true marks that row Unchanged.
                    reader.GetValues(values);
                    table.LoadDataRow(values, true);

                    if (count == length && 0 != totalRecordCount)
                        break;
                }
            }
            table.EndLoadData();
            totalRecordCount = (0 == totalRecordCount) ? (count + startIndex) : -1;
            return table;
        }

        protected virtual WorkItemTextDefinitionsRow MapRow(DataRow row)
        {
            // Reads cells by DataTable column name, so this method looks up "ChangedOrder" rather
            // than the spaced result-set name. A DBNull cell is skipped and leaves the field at
            // its default: DateTime.MinValue, 0 or null. Update(DataTable) uses this for added and
            // modified rows.
            WorkItemTextDefinitionsRow mappedObject = new WorkItemTextDefinitionsRow();
            DataTable dataTable = row.Table;
            DataColumn dataColumn;

            dataColumn = dataTable.Columns[AddedDateColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.AddedDate = (DateTime)row[dataColumn];

            dataColumn = dataTable.Columns[FldIDColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.FldID = (Int32)row[dataColumn];

            dataColumn = dataTable.Columns[IDColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.ID = (Int32)row[dataColumn];

            dataColumn = dataTable.Columns[WordsColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Words = (string)row[dataColumn];

            dataColumn = dataTable.Columns["ChangedOrder"];
            if (!row.IsNull(dataColumn))
                mappedObject.ChangedOrder = (byte[])row[dataColumn];

            dataColumn = dataTable.Columns[RevColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Rev = (Int32)row[dataColumn];

            dataColumn = dataTable.Columns[TransactionIDColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.TransactionID = (Int32)row[dataColumn];

            return mappedObject;
        }
        #endregion

        #region Schema information

        protected virtual DataTable CreateDataTable()
        {
            DataTable table = new DataTable();
            table.TableName = "WorkItemTextDefinitions";
            DataColumn column;

            // Columns are added in the order that MapRecordsToDataTable fills them positionally.
            column = table.Columns.Add(AddedDateColumnName, typeof(DateTime));
            column.AllowDBNull = false;

            column = table.Columns.Add(FldIDColumnName, typeof(Int32));
            column.AllowDBNull = false;

            column = table.Columns.Add(IDColumnName, typeof(Int32));
            column.AllowDBNull = false;

            column = table.Columns.Add(WordsColumnName, typeof(string));
            column.MaxLength = 1073741823;
            column.AllowDBNull = false;

            column = table.Columns.Add("ChangedOrder", typeof(byte[]));
            column.Caption = ChangedOrderColumnName;
            column.AllowDBNull = false;
            // ChangedOrder is read-only, so existing rows cannot have its value assigned through
            // the DataTable.
            column.ReadOnly = true;

            column = table.Columns.Add(RevColumnName, typeof(Int32));
            column.AllowDBNull = false;

            column = table.Columns.Add(TransactionIDColumnName, typeof(Int32));
            column.AllowDBNull = false;

            return table;
        }
        #endregion

        #region Parameter helper methods
        protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
        {
            IDbDataParameter returnValue;
            // Keys on the parameter name: DateTime for AddedDate, Unicode String for Words, Binary
            // for "ChangedOrder" and Int32 for the rest. ChangedOrderColumnName has no case of its
            // own, so passing it falls to default and throws ArgumentException.
            switch (paramName)
            {
                case AddedDateColumnName:
                    returnValue = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
                    break;
                case FldIDColumnName:
                    returnValue = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case IDColumnName:
                    returnValue = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case WordsColumnName:
                    returnValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                case "ChangedOrder":
                    returnValue = _db.AddParameter(cmd, paramName, DbType.Binary, value);
                    break;
                case RevColumnName:
                    returnValue = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case TransactionIDColumnName:
                    returnValue = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                default:
                    throw new ArgumentException("Unknown parameter name (" + paramName + ").");
            }
            return returnValue;
        }

        #endregion
    }
}
