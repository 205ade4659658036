/*
 * Reads and writes rows of the Databases table through dbo._Databases_* stored procedures run on a
 * shared TFSDB, where each row is keyed by registry entry id, name and transaction id. Query
 * methods build a command, open a reader and pass it to one of two mappers. One mapper fills
 * DatabasesRow objects by column name; the other loads a DataTable shaped by CreateDataTable,
 * matching columns by position. Paged queries let the procedure choose the page and return the
 * total match count in an output parameter. Update(DataTable) sends pending row changes back to
 * Insert, Update or DeleteByPrimaryKey, using MapRow to convert each DataRow.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace PelteMex.Data.ManagementDB
{
    /// <summary>
    /// Concrete collection with an internal constructor, so only code in this assembly can create
    /// one from a TFSDB.
    /// </summary>
    public class DatabasesCollection : DatabasesCollection_Base
    {
        internal DatabasesCollection(TFSDB db) : base(db) { }
    }

    /// <summary>
    /// Every operation goes through a named stored procedure. The command builders, mappers and
    /// parameter typing are virtual, so a subclass can change any one of them without touching the
    /// public methods.
    /// </summary>
    public abstract class DatabasesCollection_Base
    {
        /// <summary>
        /// These constants are the column names in the procedures' result sets. MapRecords looks
        /// columns up by these names, and CreateDataTable stores them as column captions.
        /// </summary>
        public const string Fk_registry_entry_idColumnName = "fk_registry_entry_id";
        public const string NameColumnName = "name";
        public const string DbnameColumnName = "dbname";
        public const string ServernameColumnName = "servername";
        public const string ConnectionColumnName = "connection";
        public const string ExcludebackupColumnName = "excludebackup";
        /// <summary>
        /// Unlike the other constants, this name is also used as is for the DataTable column name
        /// and the stored procedure parameter name.
        /// </summary>
        public const string TranasactionIDColumnName = "TranasactionID";

        /// <summary>
        /// TFSDB instance shared by every command this collection builds; it is set once in the
        /// constructor.
        /// </summary>
        private TFSDB _db;

        public DatabasesCollection_Base(TFSDB db)
        {
            _db = db;
        }

        /// <summary>
        /// Exposes the shared TFSDB to subclasses so their overrides can build commands on the same
        /// database object.
        /// </summary>
        protected TFSDB Database
        {
            get
            {
                return _db;
            }
        }

        #region GetAll methods

        /// <summary>
        /// Returns every row, mapped by column name into DatabasesRow objects. The reader is opened
        /// and disposed inside MapRecords(IDbCommand).
        /// </summary>
        public virtual DatabasesRow[] GetAll()
        {
            return MapRecords(CreateGetAllCommand());
        }

        /// <summary>
        /// Loads every row into a DataTable. Rows come in as Unchanged, because the loader accepts
        /// changes as it goes.
        /// </summary>
        public virtual DataTable GetAllAsDataTable()
        {
            return MapRecordsToDataTable(CreateGetAllCommand());
        }

        /// <summary>
        /// Both GetAll methods build their command here, so overriding this one method changes the
        /// source for both.
        /// </summary>
        protected virtual IDbCommand CreateGetAllCommand()
        {
            return _db.CreateCommand("dbo._Databases_GetAll", /* isStoredProc */ true);
        }

        #endregion

        #region Get methods

        /// <summary>
        /// Gets a row from the Databases table using a Where SQL clause.
        /// </summary>
        /// <param name="whereSql">The where SQL clause.</param>
        /// <returns>Returns a DatabasesRow object.</returns>
        public DatabasesRow GetRow(string whereSql)
        {
            // Asks for a one-row page at index 0. The count argument is overwritten from the
            // procedure's output parameter and then ignored.
            int totalRecordCount = -1;
            DatabasesRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
            // Returns null when nothing matches the filter; callers must check for it.
            if (rows.Length == 0) { return null; }
            return rows[0];
        }

        /// <summary>
        /// Gets an array of DatabasesRow objects from the Databases table using a Where SQL
        /// clause and an Order By SQL clause.
        /// </summary>
        /// <param name="whereSql">The where SQL clause.</param>
        /// <param name="orderBySql">The order by SQL clause.</param>
        /// <returns>Returns an array of DatabasesRow objects.</returns>
        public DatabasesRow[] GetAsArray(string whereSql, string orderBySql)
        {
            // Unpaged: the reader is disposed by the using block once every row is mapped.
            using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
            {
                return MapRecords(reader);
            }
        }

        /// <summary>
        /// Gets an array of DatabasesRow objects from the Databases table using a Where SQL
        /// clause and an Order By SQL clause.  The query results are paged and only the records
        /// in the requested page are returned.
        /// </summary>
        /// <param name="whereSql">The where SQL clause.</param>
        /// <param name="orderBySql">The order by SQL clause.</param>
        /// <param name="startIndex">The zero-based starting record of the page.</param>
        /// <param name="length">The maximum number of records in the page.</param>
        /// <param name="totalRecordCount">The total number of records matching the Where SQL criteria.</param>
        /// <returns>Returns an array of DatabasesRow objects.</returns>
        public virtual DatabasesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
        {
            // The paged procedure picks the page on the server, so the reader yields only the
            // requested rows.
            IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
            using (IDataReader reader = _db.ExecuteReader(cmd))
            {
                // Uses the unpaged mapper because paging already happened in the procedure; the
                // mapper only converts what it receives.
                DatabasesRow[] rows = MapRecords(reader);
                // The reader is closed before the output parameter is read, because SqlClient
                // fills output parameters only after the result set is closed.
                reader.Close();
                // The cast assumes the command came from SqlClient. The lookup key "@rows" must
                // match the name given to the "rows" parameter added in CreateGetCommand.
                SqlParameter totalRecordCountParam = (SqlParameter)cmd.Parameters["@rows"];
                // This is the procedure's total of all matching records, not the page size. For
                // example, asking for 10 rows at index 20 out of 45 matches gives 10 rows and a
                // count of 45.
                totalRecordCount = (int)totalRecordCountParam.Value;
                return rows;
            }
        }

        /// <summary>
        /// Gets the Databases table as a DataTable using a Where SQL clause and an Order By SQL clause.
        /// </summary>
        /// <param name="whereSql">The where SQL clause.</param>
        /// <param name="orderBySql">The order by SQL clause.</param>
        /// <returns>Returns the Databases table as a DataTable.</returns>
        public DataTable GetAsDataTable(string whereSql, string orderBySql)
        {
            return MapRecordsToDataTable(CreateGetCommand(whereSql, orderBySql));
        }

        /// <summary>
        /// Gets the Databases table as a DataTable using a Where SQL clause and an Order By SQL
        /// clause.  The query results are paged and only the records in the requested page are returned.
        /// </summary>
        /// <param name="whereSql">The where SQL clause.</param>
        /// <param name="orderBySql">The order by SQL clause.</param>
        /// <param name="startIndex">The zero-based starting record of the page.</param>
        /// <param name="length">The maximum number of records in the page.</param>
        /// <param name="totalRecordCount">The total number of records matching the Where SQL criteria.</param>
        /// <returns>Returns the Databases table as a DataTable.</returns>
        public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
        {
            // Same flow as the paged GetAsArray, but the rows are loaded into a DataTable by
            // column position.
            IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
            using (IDataReader reader = _db.ExecuteReader(cmd))
            {
                DataTable dataTable = MapRecordsToDataTable(reader);
                // Closed before the output parameter is read, for the same SqlClient reason as in
                // GetAsArray.
                reader.Close();
                SqlParameter totalRecordCountParam = (SqlParameter)cmd.Parameters["@rows"];
                totalRecordCount = (int)totalRecordCountParam.Value;
                return dataTable;
            }
        }

        protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
        {
            // The where and order-by texts are handed to the procedure unchanged as non-Unicode
            // strings; this method applies no filtering of its own.
            IDbCommand cmd = _db.CreateCommand("dbo._Databases_GetAdHoc", /* isStoredProc */ true);
            _db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
            _db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
            return cmd;
        }

        protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql, int startIndex, int length)
        {
            // Same inputs as the unpaged builder, plus the page bounds and an in/out count.
            IDbCommand cmd = _db.CreateCommand("dbo._Databases_GetPageAdHoc", /* isStoredProc */ true);
            _db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
            _db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
            //The input parameter to the stored procedure is 1-based as follows:
            //10 => The first 10 records (records 1-10).
            //10, 10 => The second 10 records (records 11-20).
            _db.AddParameter(cmd, "startIndex", DbType.Int32, startIndex + 1);
            // Length is passed through unchanged; only the start index is shifted to 1-based.
            _db.AddParameter(cmd, "length", DbType.Int32, length);
            // Sent as -1 and marked InputOutput so the procedure can write the total match count
            // back into it.
            IDbDataParameter totalRecordCountParam = _db.AddParameter(cmd, "rows", DbType.Int32, -1);
            totalRecordCountParam.Direction = ParameterDirection.InputOutput;
            return cmd;
        }

        #endregion

        #region GetByPrimaryKey methods

        /// <summary>
        /// Looks up one row by its composite key of registry entry id, name and transaction id, and
        /// returns null when none matches.
        /// </summary>
        public virtual DatabasesRow GetByPrimaryKey(Int32 fk_registry_entry_id, string name, Int32 tranasactionID)
        {
            IDbCommand cmd = _db.CreateCommand("dbo._Databases_GetByPrimaryKey", /* isStoredProc */ true);
            // The key names go through AddParameter, which chooses each DbType by name; an
            // unrecognised name throws.
            AddParameter(cmd, "Fk_registry_entry_id", fk_registry_entry_id);
            AddParameter(cmd, "Name", name);
            AddParameter(cmd, TranasactionIDColumnName, tranasactionID);
            DatabasesRow[] rows = MapRecords(cmd);
            if (rows.Length == 0) { return null; }
            return rows[0];
        }

        #endregion

        #region Insert methods

        /// <summary>
        /// Inserts every field of the row, including all three key parts. Nothing is returned, so a
        /// failure surfaces only as an exception from the command.
        /// </summary>
        public virtual void Insert(DatabasesRow value)
        {
            IDbCommand cmd = _db.CreateCommand("dbo._Databases_Insert", /* isStoredProc */ true);
            AddParameter(cmd, "Fk_registry_entry_id", value.Fk_registry_entry_id);
            AddParameter(cmd, "Name", value.Name);
            AddParameter(cmd, "Dbname", value.Dbname);
            AddParameter(cmd, "Servername", value.Servername);
            AddParameter(cmd, "Connection", value.Connection);
            AddParameter(cmd, "Excludebackup", value.Excludebackup);
            AddParameter(cmd, TranasactionIDColumnName, value.TranasactionID);
            // Executed on the command itself rather than through _db, using whatever connection
            // CreateCommand attached to it.
            cmd.ExecuteNonQuery();
        }

        #endregion

        #region Update methods

        /// <summary>
        /// Updates the non-key fields of the row matching the three key values. Returns true when
        /// the affected-row count is nonzero.
        /// </summary>
        public virtual bool Update(DatabasesRow value)
        {
            IDbCommand cmd = _db.CreateCommand("dbo._Databases_Update", /* isStoredProc */ true);
            AddParameter(cmd, "Dbname", value.Dbname);
            AddParameter(cmd, "Servername", value.Servername);
            AddParameter(cmd, "Connection", value.Connection);
            AddParameter(cmd, "Excludebackup", value.Excludebackup);
            AddParameter(cmd, "Fk_registry_entry_id", value.Fk_registry_entry_id);
            AddParameter(cmd, "Name", value.Name);
            AddParameter(cmd, TranasactionIDColumnName, value.TranasactionID);
            return (0 != cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// Passes the same parameters as Update to the _Databases_Save procedure and ignores the
        /// row count.
        /// </summary>
        public virtual void Save(DatabasesRow value)
        {
            IDbCommand cmd = _db.CreateCommand("dbo._Databases_Save", /* isStoredProc */ true);
            AddParameter(cmd, "Dbname", value.Dbname);
            AddParameter(cmd, "Servername", value.Servername);
            AddParameter(cmd, "Connection", value.Connection);
            AddParameter(cmd, "Excludebackup", value.Excludebackup);
            AddParameter(cmd, "Fk_registry_entry_id", value.Fk_registry_entry_id);
            AddParameter(cmd, "Name", value.Name);
            AddParameter(cmd, TranasactionIDColumnName, value.TranasactionID);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Convenience overload that marks each processed row as accepted.
        /// </summary>
        public void Update(DataTable table)
        {
            Update(table, true);
        }
        /// <summary>
        /// Writes the table's pending changes to the database one row at a time. Unchanged and
        /// detached rows are skipped. When acceptChanges is false, every row keeps its state, so a
        /// second call sends the same changes again.
        /// </summary>
        public virtual void Update(DataTable table, bool acceptChanges)
        {
            DataRowCollection rows = table.Rows;
            // Walks backwards because AcceptChanges on a deleted row removes it from Rows. Going
            // from the end means that removal never shifts a row that has not been visited yet.
            for (int i = rows.Count - 1; 0 <= i; i--)
            {
                DataRow row = rows[i];
                switch (row.RowState)
                { 
                    case DataRowState.Added:
                        // MapRow reads the current values, so an added row is inserted as it now
                        // stands.
                        Insert(MapRow(row));
                        if (acceptChanges) { row.AcceptChanges(); }
                        break;
                    case DataRowState.Deleted:
                        // Temporarily undelete the row so its key values can be read
                        row.RejectChanges();
                        try
                        {
                            // After RejectChanges the row holds its original values, so a row that
                            // was edited and then deleted is deleted using its original key.
                            DeleteByPrimaryKey((int)row["Fk_registry_entry_id"], (string)row["Name"], (int)row[TranasactionIDColumnName]);
                        }
                        finally
                        {
                            // Runs even if the database delete throws, so the row is never left
                            // undeleted in the table.
                            row.Delete();
                        }
                        // Accepting a deleted row removes it from the table altogether.
                        if (acceptChanges) { row.AcceptChanges(); }
                        break;
                    case DataRowState.Modified:
                        // The boolean from Update is not checked, so the row is still accepted
                        // when no database row matched its key.
                        Update(MapRow(row));
                        if (acceptChanges) { row.AcceptChanges(); }
                        break;
                }
            }
        }
        #endregion

        #region Delete methods

        /// <summary>
        /// Deletes by the three key fields of the given object; its other fields are ignored.
        /// </summary>
        public bool Delete(DatabasesRow value)
        {
            return DeleteByPrimaryKey(value.Fk_registry_entry_id, value.Name, value.TranasactionID);
        }

        /// <summary>
        /// Returns true only when the procedure reports at least one row deleted.
        /// </summary>
        public virtual bool DeleteByPrimaryKey(Int32 fk_registry_entry_id, string name, Int32 tranasactionID)
        {
            IDbCommand cmd = _db.CreateCommand("dbo._Databases_DeleteByPrimaryKey", /* isStoredProc */ true);
            AddParameter(cmd, "Fk_registry_entry_id", fk_registry_entry_id);
            AddParameter(cmd, "Name", name);
            AddParameter(cmd, TranasactionIDColumnName, tranasactionID);
            return (0 < cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// Returns the affected-row count reported for the ad-hoc filtered delete.
        /// </summary>
        public int Delete(string whereSql)
        {
            return CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }

        protected virtual IDbCommand CreateDeleteCommand(string whereSql)
        {
            // The where text is passed unchanged, as in the ad-hoc queries.
            IDbCommand cmd = _db.CreateCommand("dbo._Databases_DeleteAdHoc", /* isStoredProc */ true);
            _db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
            return cmd;
        }

        /// <summary>
        /// Returns the affected-row count reported by the delete-all procedure.
        /// </summary>
        public int DeleteAll()
        {
            return _db.CreateCommand("dbo._Databases_DeleteAll", /* isStoredProc */ true).ExecuteNonQuery();
        }

        #endregion

        #region Map methods

        /// <summary>
        /// Opens a reader for the command and disposes it once all rows are mapped.
        /// </summary>
        protected DatabasesRow[] MapRecords(IDbCommand command)
        {
            using (IDataReader reader = _db.ExecuteReader(command))
            {
                return MapRecords(reader);
            }
        }

        protected DatabasesRow[] MapRecords(IDataReader reader)
        {
            // Any count other than 0 skips the counting pass, so the result comes back as -1 and
            // is discarded. With a length of Int32.MaxValue every row is kept.
            int totalRecordCount = -1;
            return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Keeps a page of rows by position. If totalRecordCount is 0 on entry, it keeps reading
        /// after the page and returns the total number of rows read. Otherwise it stops once the
        /// page is full and returns -1.
        /// </summary>
        protected virtual DatabasesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
            // Negative bounds are rejected before any row is read.
            if (0 > startIndex) { throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero."); }
            if (0 > length) { throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero."); }

            // Column indexes are resolved once by name, so column order in the result set does not
            // matter. GetOrdinal fails if any named column is missing.
            int fk_registry_entry_idColumnIndex = reader.GetOrdinal(Fk_registry_entry_idColumnName);
            int nameColumnIndex = reader.GetOrdinal(NameColumnName);
            int dbnameColumnIndex = reader.GetOrdinal(DbnameColumnName);
            int servernameColumnIndex = reader.GetOrdinal(ServernameColumnName);
            int connectionColumnIndex = reader.GetOrdinal(ConnectionColumnName);
            int excludebackupColumnIndex = reader.GetOrdinal(ExcludebackupColumnName);
            int tranasactionIDColumnIndex = reader.GetOrdinal(TranasactionIDColumnName);
            
            ArrayList results = new ArrayList();
            
            // The counter starts at -startIndex, so row number startIndex+1 brings it to 1. For
            // startIndex 20 and length 10, rows 21 to 30 are kept.
            int currentIndex = -startIndex;
            while (reader.Read())
            {
                currentIndex++;
                // Rows before the page are still read, so the reader moves past them.
                if (0 < currentIndex && currentIndex <= length)
                {
                    // Add result to collection
                    DatabasesRow record = new DatabasesRow();
                    // Added before its fields are set; because the list holds a reference, the
                    // later assignments still show up in it.
                    results.Add(record);
                    record.Fk_registry_entry_id = Convert.ToInt32(reader.GetValue(fk_registry_entry_idColumnIndex));
                    record.Name = Convert.ToString(reader.GetValue(nameColumnIndex));
                    record.Dbname = Convert.ToString(reader.GetValue(dbnameColumnIndex));
                    record.Servername = Convert.ToString(reader.GetValue(servernameColumnIndex));
                    record.Connection = Convert.ToString(reader.GetValue(connectionColumnIndex));
                    record.Excludebackup = Convert.ToBoolean(reader.GetValue(excludebackupColumnIndex));
                    record.TranasactionID = Convert.ToInt32(reader.GetValue(tranasactionIDColumnIndex));

                    // Stops early only when the caller did not ask for a total. A counting call
                    // keeps reading to the end.
                    if (currentIndex == length && 0 != totalRecordCount) { break; }
                }
            }

            // For a counting call over 45 rows with startIndex 20, the counter ends at 25, and 25
            // + 20 = 45. With only 5 rows it ends at -15, which still gives 5.
            totalRecordCount = (0 == totalRecordCount) ? (currentIndex + startIndex) : -1;

            return (DatabasesRow[])results.ToArray(typeof(DatabasesRow));
        }
        
        /// <summary>
        /// Opens a reader for the command and disposes it after the table is loaded.
        /// </summary>
        protected DataTable MapRecordsToDataTable(IDbCommand command)
        {
            using (IDataReader reader = _db.ExecuteReader(command))
            {
                return MapRecordsToDataTable(reader);
            }
        }

        protected DataTable MapRecordsToDataTable(IDataReader reader)
        {
            // Starts the count at 0, so every row is read and counted even though the result is
            // discarded.
            int totalRecordCount = 0;
            return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Same paging and counting rules as the array mapper, but it copies whole records by
        /// position into a table from CreateDataTable.
        /// </summary>
        protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
            if (0 > startIndex) { throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero."); }
            if (0 > length) { throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero."); }

            // The values buffer is sized from the reader. A result with more fields than the table
            // has columns fails on LoadDataRow.
            int fieldCount = reader.FieldCount;

            int currentIndex = -startIndex;
            DataTable table = CreateDataTable();
            // Suspends notifications, index upkeep and constraint checks during the load;
            // EndLoadData turns them back on.
            table.BeginLoadData();
            object[] values = new object[fieldCount];
            while (reader.Read())
            {
                currentIndex++;
                if (0 < currentIndex && currentIndex <= length)
                {
                    // Add record to collection
                    reader.GetValues(values);
                    // Values are matched to columns by position, so the procedure's column order
                    // must follow CreateDataTable. Passing true marks each loaded row Unchanged.
                    table.LoadDataRow(values, true);
                    
                    // Stops early only when no total was requested, as in the array mapper.
                    if (currentIndex == length && 0 != totalRecordCount) { break; }
                }
            }
            table.EndLoadData();

            // Uses the same total arithmetic as the array mapper.
            totalRecordCount = (0 == totalRecordCount) ? (currentIndex + startIndex) : -1;

            return table;
        }

        /// <summary>
        /// Converts a DataRow into a DatabasesRow using the DataTable's property-style column
        /// names, not the database names. Null columns keep the object's default values. Each cast
        /// requires the column to hold exactly the expected type.
        /// </summary>
        protected virtual DatabasesRow MapRow(DataRow row)
        {
            DatabasesRow mappedObject = new DatabasesRow();
            DataTable dataTable = row.Table;
            DataColumn dataColumn;

            // The table must have a column with this name; otherwise the lookup returns null and
            // the IsNull check fails.
            dataColumn = dataTable.Columns["Fk_registry_entry_id"];
            if (false == row.IsNull(dataColumn))
                mappedObject.Fk_registry_entry_id = (Int32)row[dataColumn];

            dataColumn = dataTable.Columns["Name"];
            if (false == row.IsNull(dataColumn))
                mappedObject.Name = (string)row[dataColumn];

            dataColumn = dataTable.Columns["Dbname"];
            if (false == row.IsNull(dataColumn))
                mappedObject.Dbname = (string)row[dataColumn];

            dataColumn = dataTable.Columns["Servername"];
            if (false == row.IsNull(dataColumn))
                mappedObject.Servername = (string)row[dataColumn];

            dataColumn = dataTable.Columns["Connection"];
            if (false == row.IsNull(dataColumn))
                mappedObject.Connection = (string)row[dataColumn];

            dataColumn = dataTable.Columns["Excludebackup"];
            if (false == row.IsNull(dataColumn))
                mappedObject.Excludebackup = (bool)row[dataColumn];

            dataColumn = dataTable.Columns[TranasactionIDColumnName];
            if (false == row.IsNull(dataColumn))
                mappedObject.TranasactionID = (Int32)row[dataColumn];

            return mappedObject;
        }

        /// <summary>
        /// Builds an empty table whose columns, in this order, match the positional load in
        /// MapRecordsToDataTable. Column names match MapRow and AddParameter, and every column
        /// disallows DBNull.
        /// </summary>
        protected virtual DataTable CreateDataTable()
        {
            DataTable table = new DataTable();
            table.TableName = "Databases";
            DataColumn column;

            column = table.Columns.Add("Fk_registry_entry_id", typeof(System.Int32));
            // The caption records the database column name, while the column name follows the
            // property name.
            column.Caption = Fk_registry_entry_idColumnName;
            column.AllowDBNull = false;

            column = table.Columns.Add("Name", typeof(System.String));
            column.Caption = NameColumnName;
            // MaxLength makes the DataTable reject longer strings when a value is set.
            column.MaxLength = 64;
            column.AllowDBNull = false;

            column = table.Columns.Add("Dbname", typeof(System.String));
            column.Caption = DbnameColumnName;
            column.MaxLength = 128;
            column.AllowDBNull = false;

            column = table.Columns.Add("Servername", typeof(System.String));
            column.Caption = ServernameColumnName;
            column.MaxLength = 128;
            column.AllowDBNull = false;

            column = table.Columns.Add("Connection", typeof(System.String));
            column.Caption = ConnectionColumnName;
            column.MaxLength = 1028;
            column.AllowDBNull = false;

            column = table.Columns.Add("Excludebackup", typeof(System.Boolean));
            column.Caption = ExcludebackupColumnName;
            column.AllowDBNull = false;

            // No caption is set here; the column name is the database name itself.
            column = table.Columns.Add(TranasactionIDColumnName, typeof(System.Int32));
            column.AllowDBNull = false;

            return table;
        }

        #endregion

        /// <summary>
        /// Chooses the DbType from the parameter name, so every key and field name used in this
        /// class must appear here. Names are matched case-sensitively against the property-style
        /// spellings.
        /// </summary>
        protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
        {
            switch (paramName)
            {
                case "Fk_registry_entry_id":
                    return _db.AddParameter(cmd, paramName, DbType.Int32, value);
                case "Name":
                    // String maps to Unicode text, unlike the non-Unicode where and orderby
                    // parameters.
                    return _db.AddParameter(cmd, paramName, DbType.String, value);
                case "Dbname":
                    return _db.AddParameter(cmd, paramName, DbType.String, value);
                case "Servername":
                    return _db.AddParameter(cmd, paramName, DbType.String, value);
                case "Connection":
                    return _db.AddParameter(cmd, paramName, DbType.String, value);
                case "Excludebackup":
                    return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
                case TranasactionIDColumnName:
                    return _db.AddParameter(cmd, paramName, DbType.Int32, value);
                default:
                    // An unrecognised name throws before any parameter is added to the command.
                    throw new ArgumentException("Unknown parameter name (" + paramName	+ ").");
            }
        }
    }
}
