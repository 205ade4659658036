/*
 * Reads and writes the Service_Interfaces table through commands that a shared TFSDB builds from
 * dbo._Service_Interfaces_* procedure names, and returns the results as Service_InterfacesRow
 * arrays or DataTables. Each query builds a command (all rows, an ad hoc where/order-by, or a
 * server-side page) and opens a reader through TFSDB. It then hands the reader to MapRecords or
 * MapRecordsToDataTable, which skip, take and count rows. Paged queries close the reader before
 * they read the @rows output parameter that carries the total match count. Insert types each value
 * by its parameter name through AddParameter, and CreateDataTable fixes the column layout that
 * DataTable loading and MapRow depend on.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace PelteMex.Data.ManagementDB
{
    public abstract class Service_InterfacesCollection_Base
    {
        #region Column Name Constants
        /// <summary>
        /// Names as they appear in the procedures' result sets. MapRecords looks them up with
        /// GetOrdinal and CreateDataTable keeps them as column captions, while the DataTable
        /// columns themselves are named "Fk_registry_entry_id", "Name" and "Url".
        /// </summary>
        public const string Fk_registry_entry_idColumnName = "fk_registry_entry_id";
public const string NameColumnName = "name";
public const string UrlColumnName = "url";
public const string TransactionIDColumnName = "TransactionID";
        #endregion

        /// <summary>
        /// Shared by every command this collection builds; the constructor sets it once and
        /// subclasses reach it through Database.
        /// </summary>
        private TFSDB _db;

        public Service_InterfacesCollection_Base(TFSDB db)
        {
            _db = db;
        }

        protected TFSDB Database
        {
            get { return _db; }
        }

        /// <summary>
        /// Gets all rows from the Service_Interfaces table.
        /// </summary>
        public virtual Service_InterfacesRow[] GetAll()
        {
            // MapRecords(IDbCommand) opens the reader and disposes it once every row has been
            // mapped.
            return MapRecords(CreateGetAllCommand());
        }

        /// <summary>
        /// Gets all rows from the Service_Interfaces table.
        /// </summary>
        public virtual DataTable GetAllAsDataTable()
        {
            // Runs the same GetAll procedure, but loads rows positionally into the schema from
            // CreateDataTable.
            return MapRecordsToDataTable(CreateGetAllCommand());
        }

        /// <summary>
        /// Creates a command object that gets all rows from the Service_Interfaces table.
        /// </summary>
        protected virtual IDbCommand CreateGetAllCommand()
        {
            return _db.CreateCommand("dbo._Service_Interfaces_GetAll", true);
        }

        /// <summary>
        /// Gets a single Service_InterfacesRow object.
        /// </summary>
        public Service_InterfacesRow GetRow(string whereSql)
        {
            // Asks the paged procedure for a one-row page starting at index 0, with orderBySql
            // passed as null. The -1 seed is overwritten by @rows and then discarded. An empty
            // page returns null, not an exception.
            int totalRecordCount = -1;
            Service_InterfacesRow[] results = 
                GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
            if (results.Length == 0)
                return null;

            return results[0];
        }

        /// <summary>
        /// Gets an array of Service_InterfacesRow objects matching the search criteria.
        /// </summary>
        public Service_InterfacesRow[] GetAsArray(string whereSql, string orderBySql)
        {
            // The non-paged query reads no output parameter, so the using block can dispose the
            // reader directly.
            using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
                return MapRecords(reader);
        }

        /// <summary>
        /// Gets an array of Service_InterfacesRow objects matching the search criteria.
        /// </summary>
        public virtual Service_InterfacesRow[] GetAsArray(
            string whereSql, string orderBySql, int startIndex, int length, 
            ref int totalRecordCount)
        {
            // The paging is left to the procedure, which receives startIndex and length;
            // MapRecords(reader) then maps every row the reader returns without skipping any.
            IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
            using (IDataReader reader = _db.ExecuteReader(cmd))
            {
                Service_InterfacesRow[] results = MapRecords(reader);
                // SqlClient fills output parameter values only after the reader is closed, so
                // Close must come before @rows is read; the later Dispose from the using block is
                // then harmless.
                reader.Close();
                // This line requires TFSDB to create SqlClient parameters and to name the "rows"
                // parameter "@rows"; if either does not hold, the cast or the lookup throws.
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
                // As in the paged GetAsArray, the reader must be closed before @rows holds the
                // total.
                reader.Close();
                SqlParameter outputParam = (SqlParameter)cmd.Parameters["@rows"];
                totalRecordCount = (int)outputParam.Value;
                return dataTable;
            }
        }

        protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
        {
            // whereSql and orderBySql are sent to the procedure unchanged, as ANSI string
            // parameters.
            IDbCommand cmd = _db.CreateCommand("dbo._Service_Interfaces_GetAdHoc", true);

            _db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
            _db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);

            return cmd;
        }

        protected virtual IDbCommand CreateGetCommand(
            string whereSql, string orderBySql, int startIndex, int length)
        {
            IDbCommand cmd = _db.CreateCommand("dbo._Service_Interfaces_GetPageAdHoc", true);

            _db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
            _db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
            // Converts the caller's zero-based startIndex to the one-based value the procedure
            // receives. For example, startIndex 20 with length 10 sends startIndex=21 and
            // length=10.
            _db.AddParameter(cmd, "startIndex", DbType.Int32, startIndex + 1);
            _db.AddParameter(cmd, "length", DbType.Int32, length);
            // @rows is seeded with -1 and marked InputOutput so the procedure can write back a
            // value. The paged Get methods read that value as the total after they close the
            // reader.
            IDbDataParameter retParam = _db.AddParameter(cmd, "rows", DbType.Int32, -1);
            retParam.Direction = ParameterDirection.InputOutput;

            return cmd;
        }

        #region Insert methods

        public virtual void Insert(Service_InterfacesRow value)
        {
            // Values go through the local AddParameter, which picks each DbType by name. The
            // affected-row count from ExecuteNonQuery is ignored.
            IDbCommand cmd = _db.CreateCommand("dbo._Service_Interfaces_Insert", true);

            AddParameter(cmd, "Fk_registry_entry_id", value.Fk_registry_entry_id);
			AddParameter(cmd, "Name", value.Name);
			AddParameter(cmd, "Url", value.Url);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);

            cmd.ExecuteNonQuery();
        }

        #endregion

        #region Delete methods
        /// <summary>
        /// Deletes one or more rows from the Service_Interfaces table that match the search criteria.
        /// </summary>
        public int Delete(string whereSql)
        {
            // Returns the number of rows the ad hoc delete affected, as ExecuteNonQuery reports
            // it.
            IDbCommand cmd = CreateDeleteCommand(whereSql);
            return cmd.ExecuteNonQuery();
        }

        protected virtual IDbCommand CreateDeleteCommand(string whereSql)
        {
            IDbCommand cmd = _db.CreateCommand("dbo._Service_Interfaces_DeleteAdHoc", true);

            _db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);

            return cmd;
        }

        /// <summary>
        /// Deletes all rows from the Service_Interfaces table.
        /// </summary>
        public int DeleteAll()
        {
            // Returns the affected-row count reported for the delete-all procedure.
            IDbCommand cmd = _db.CreateCommand("dbo._Service_Interfaces_DeleteAll", true);

            return cmd.ExecuteNonQuery();
        }

        #endregion

        #region MapRecord methods
        protected Service_InterfacesRow[] MapRecords(IDbCommand command)
        {
            // The using block disposes the reader as soon as mapping ends, including when mapping
            // throws.
            using (IDataReader reader = _db.ExecuteReader(command))
                return MapRecords(reader);
        }

        protected Service_InterfacesRow[] MapRecords(IDataReader reader)
        {
            // Maps every row: startIndex 0 and length Int32.MaxValue take all rows. Because the
            // seed is -1 and not 0, the core overload stops without counting and reports -1.
            int totalRecordCount = -1;
            return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }

        protected virtual Service_InterfacesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
            // Negative bounds are rejected before anything is read from the reader.
            if (0 > startIndex)
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");

            if (0 > length)
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

            // Ordinals are resolved once, by result-set column name, before the loop. A result
            // that lacks any of these columns fails here rather than on each row.
            int fk_registry_entry_idColumnIndex = reader.GetOrdinal(Fk_registry_entry_idColumnName);
            int nameColumnIndex = reader.GetOrdinal(NameColumnName);
            int urlColumnIndex = reader.GetOrdinal(UrlColumnName);
            int transactionIDColumnIndex = reader.GetOrdinal(TransactionIDColumnName);

            ArrayList results = new ArrayList();
            // count starts at -startIndex, so the first startIndex rows are read and skipped, and
            // rows whose count falls in 1..length are mapped. For example, startIndex 2 with
            // length 3 skips rows 1-2 and maps rows 3-5. The loop stops after the last mapped row
            // unless the caller passed totalRecordCount 0; in that case it reads to the end so it
            // can count every row.
            int count = -startIndex;
            while (reader.Read())
            {
                count++;
                if (0 < count && count <= length)
                {
                    Service_InterfacesRow record = new Service_InterfacesRow();
                    results.Add(record);

                    // Convert.ToInt32 throws on a DBNull value, while Convert.ToString turns
                    // DBNull into an empty string, so a null Name or Url becomes "" rather than
                    // null.
                    record.Fk_registry_entry_id = Convert.ToInt32(reader.GetValue(fk_registry_entry_idColumnIndex));
                    record.Name = Convert.ToString(reader.GetValue(nameColumnIndex));
                    record.Url = Convert.ToString(reader.GetValue(urlColumnIndex));
                    record.TransactionID = Convert.ToInt32(reader.GetValue(transactionIDColumnIndex));

                    if (count == length && 0 != totalRecordCount)
                        break;
                }
            }
            // Only a 0 seed asks for a total: count + startIndex is the number of rows read. For
            // example, 10 rows with startIndex 2 end at count 8, which gives 10. Any other seed
            // reports -1.
            totalRecordCount = (0 == totalRecordCount) ? (count + startIndex) : -1;
            // ArrayList.ToArray with the element type yields a typed array; when no rows match,
            // the result is a zero-length array, never null.
            return (Service_InterfacesRow[])results.ToArray(typeof(Service_InterfacesRow));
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
            // Seeded with 0, so the core overload reads to the end and computes a total, which
            // this wrapper then discards.
            int totalRecordCount = 0;
            return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }

        protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
            if (0 > startIndex)
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");

            if (0 > length)
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

            // The buffer is sized from the reader, not the table, and rows are loaded
            // positionally. The result set's column order must therefore match CreateDataTable's:
            // fk_registry_entry_id, name, url, TransactionID.
            int fieldCount = reader.FieldCount;
            int count = -startIndex;
            DataTable table = CreateDataTable();
            // BeginLoadData suspends notifications, index maintenance and constraints while rows
            // load; EndLoadData below turns them back on.
            table.BeginLoadData();
            object[] values = new object[fieldCount];
            while (reader.Read())
            {
                count++;
                if (0 < count && count <= length)
                {
                    // GetValues refills the reused buffer, and LoadDataRow copies it into the
                    // table. The table has no primary key, so each call adds a new row, and true
                    // makes that row Unchanged. Skipping and counting follow the same rules as
                    // MapRecords.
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

        protected virtual Service_InterfacesRow MapRow(DataRow row)
        {
            // Reads cells by DataTable column name, the forms created in CreateDataTable, not the
            // result-set names. A DBNull cell is skipped, so that property stays as the new
            // object's constructor left it.
            Service_InterfacesRow mappedObject = new Service_InterfacesRow();
            DataTable dataTable = row.Table;
            DataColumn dataColumn;

            dataColumn = dataTable.Columns["Fk_registry_entry_id"];
            if (!row.IsNull(dataColumn))
                mappedObject.Fk_registry_entry_id = (Int32)row[dataColumn];

            dataColumn = dataTable.Columns["Name"];
            if (!row.IsNull(dataColumn))
                mappedObject.Name = (string)row[dataColumn];

            dataColumn = dataTable.Columns["Url"];
            if (!row.IsNull(dataColumn))
                mappedObject.Url = (string)row[dataColumn];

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
            table.TableName = "Service_Interfaces";
            DataColumn column;

            // Each column gets a Pascal-cased name, and the result-set name is kept as its
            // Caption. TransactionID needs no Caption because Caption defaults to the column name,
            // which already matches.
            column = table.Columns.Add("Fk_registry_entry_id", typeof(Int32));
            column.Caption = Fk_registry_entry_idColumnName;
            column.AllowDBNull = false;

            column = table.Columns.Add("Name", typeof(string));
            column.Caption = NameColumnName;
            // Name and Url carry MaxLength 30 and 120 in the DataTable schema.
            column.MaxLength = 30;
            column.AllowDBNull = false;

            column = table.Columns.Add("Url", typeof(string));
            column.Caption = UrlColumnName;
            column.MaxLength = 120;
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
            // Chooses the DbType from the parameter name: Int32 for the two integer columns and
            // Unicode String for Name and Url. Any other name throws ArgumentException before the
            // command is touched.
            switch (paramName)
            {
                case "Fk_registry_entry_id":
                    returnValue = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case "Name":
                    returnValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                case "Url":
                    returnValue = _db.AddParameter(cmd, paramName, DbType.String, value);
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
