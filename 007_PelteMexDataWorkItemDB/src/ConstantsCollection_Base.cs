using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.WorkItemDB
{
    /// <summary>
    /// The base class for <see cref="ConstantsCollection"/>.
    /// </summary>
    /// <remarks>
    /// This is a generated file. To make changes, see the
    /// Partial class files.
    /// </remarks>
    public abstract class ConstantsCollection_Base
    {

        public const string ConstIDColumnName = "ConstID";
        public const string DomainPartColumnName = "DomainPart";
        public const string FInTrustedDomainColumnName = "fInTrustedDomain";
        public const string NamePartColumnName = "NamePart";
        public const string DisplayPartColumnName = "DisplayPart";
        public const string StringColumnName = "String";
        public const string ChangerIDColumnName = "ChangerID";
        public const string AddedDateColumnName = "AddedDate";
        public const string RemovedDateColumnName = "RemovedDate";
        public const string SIDColumnName = "SID";
        public const string PhysicalCachestampColumnName = "PhysicalCachestamp";
        public const string CachestampColumnName = "Cachestamp";

        private TfsWorkItemTracking _db;

        /// <summary>
        /// Create a new instance of the ConstantsCollection_Base class.
        /// </summary>
        public ConstantsCollection_Base(TfsWorkItemTracking db)
        {
            _db = db;
        }

        /// <summary>
        /// The <see cref="TfsWorkItemTracking"/> instance the collection is associated with.
        /// </summary>
        protected TfsWorkItemTracking Database
        {
            get { return _db; }
        }

        /// <summary>
        /// Gets a filled array of all the records.
        /// </summary>
        public virtual ConstantsRow[] GetAll()
        {
            return MapRecords(CreateGetAllCommand());
        }

        /// <summary>
        /// Gets a filled DataTable with all the records.
        /// </summary>
        public virtual DataTable GetAllAsDataTable()
        {
            return MapRecordsToDataTable(CreateGetAllCommand());
        }

        /// <summary>
        /// Creates a command for selecting all records.
        /// </summary>
        protected virtual IDbCommand CreateGetAllCommand()
        {
            return CreateGetCommand(null, null);
        }

        /// <summary>
        /// Gets a filled instance of the class that maps to a single record.
        /// </summary>
        /// <returns>null, if no record matched the parameters</returns>
        public ConstantsRow GetRow(string whereSql)
        {
          int totalRecordCount = -1;
          // Asking for one row with a negative count skips the row count, so the mapper stops
          // reading as soon as the first row has been mapped. If the clause matches several rows,
          // the first one in reader order is returned.
          ConstantsRow[] array = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
          if (array.Length > 0)
          {
            return array[0];
          }
          else
          {
            return null;
          }
        }

        /// <summary>
        /// Gets a filled array of all the records that match the <see cref="Database.CreateSqlParameterName(string)">named parameterized</see>
        /// sql where-clause and order by clause.
        /// </summary>
        /// <param name="whereSql">WHERE clause as a SQL string.</param>
        /// <param name="orderBySql">ORDER BY clause as a SQL string.</param>
        public ConstantsRow[] GetAsArray(string whereSql, string orderBySql)
        {
          int totalRecordCount = -1;
          return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Gets a filled array of records that match the <see cref="Database.CreateSqlParameterName(string)">named parameterized</see>
        /// sql where-clause and order by clause.
        /// </summary>
        /// <param name="whereSql">WHERE clause as a SQL string.</param>
        /// <param name="orderBySql">ORDER BY clause as a SQL string.</param>
        /// <param name="startIndex">
        /// Indicates the starting row index of the underlying query to return. Must be zero or greater.
        /// </param>
        /// <param name="length">
        /// Indicates the number of rows, starting with <paramref name="startIndex">startIndex</paramref>, is the maximum number rows
        /// returned. Any value less than one (1) will result in any empty array being returned. This parameter is ignored if
        /// <paramref name="totalRecordCount">totalRecordCount</paramref> is less than zero.
        /// </param>
        /// <param name="totalRecordCount">
        /// A reference to an integer which will be set to the total number of records in the underlying query after the method returns.
        /// If specified as less than zero, then this method will bypass determining the total record count and set this parameter to -1
        /// after method returns. This will improve performance because the query will need to bring back only those records specified by
        /// <paramref name="startIndex">startIndex</paramref> and <paramref name="length">length</paramref>.
        /// </param>
        public virtual ConstantsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
        {
          // The reader is disposed when the mapping returns or throws, so the rows are already
          // fully copied into the array and no open reader escapes this method.
          using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
          {
            return MapRecords(reader, startIndex, length, ref totalRecordCount);
          }
        }

        /// <summary>
        /// Gets a filled DataTable with all the records that match the <see cref="Database.CreateSqlParameterName(string)">named parameterized</see>
        /// sql where-clause and order by clause.
        /// </summary>
        /// <param name="whereSql">WHERE clause as a SQL string.</param>
        /// <param name="orderBySql">ORDER BY clause as a SQL string.</param>
        public DataTable GetAsDataTable(string whereSql, string orderBySql)
        {
          int totalRecordCount = -1;
          return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Gets a filled DataTable with all the records that match the <see cref="Database.CreateSqlParameterName(string)">named parameterized</see>
        /// sql where-clause and order by clause.
        /// </summary>
        /// <param name="whereSql">WHERE clause as a SQL string.</param>
        /// <param name="orderBySql">ORDER BY clause as a SQL string.</param>
        /// <param name="startIndex">
        /// Indicates the starting row index of the underlying query to return. Must be zero or greater.
        /// </param>
        /// <param name="length">
        /// Indicates the number of rows, starting with <paramref name="startIndex">startIndex</paramref>, is the maximum number rows
        /// returned. Any value less than one (1) will result in an empty rowset being returned. This parameter is ignored if
        /// <paramref name="totalRecordCount">totalRecordCount</paramref> is less than zero.
        /// </param>
        /// <param name="totalRecordCount">
        /// A reference to an integer which will be set to the total number of records in the underlying query after the method returns.
        /// If specified as less than zero, then this method will bypass determining the total record count and set this parameter to -1
        /// after method returns. This will improve performance because the query will need to bring back only those records specified by
        /// <paramref name="startIndex">startIndex</paramref> and <paramref name="length">length</paramref>.
        /// </param>
        public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
        {
          using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
          {
            return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
          }
        }

        /// <summary>
        /// Creates a command for selecting all records that match the
        /// <see cref="Database.CreateSqlParameterName(string)">named parameterized</see>
        /// sql where-clause and order by clause.
        /// </summary>
        /// <param name="whereSql">WHERE clause as a SQL string.</param>
        /// <param name="orderBySql">ORDER BY clause as a SQL string.</param>
        protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
        {
          // The where and order-by text is added to the SQL verbatim. Values should reach it only
          // through parameter names made with CreateSqlParameterName and added to the command, and
          // callers do that for key lookups.
          string sql = "SELECT * FROM [dbo].[Constants]";

          // A null or empty clause leaves the statement without a WHERE, so it selects every row.
          if (whereSql != null && whereSql.Length > 0)
          {
            sql +=  " WHERE " + whereSql;
          }

          if (orderBySql != null && orderBySql.Length > 0)
          {
            sql += " ORDER BY " + orderBySql;
          }

          return _db.CreateCommand(sql);
        }

        public virtual ConstantsRow GetByPrimaryKey(int constID)
        {
          // The parameter name passed here must match the name AddParameter is given below,
          // because the SQL placeholder and the parameter are bound by that name.
          string whereSql = "[ConstID]=" + _db.CreateSqlParameterName("ConstID");
          IDbCommand cmd = CreateGetCommand(whereSql, null);
          AddParameter(cmd, ConstIDColumnName, constID);
          ConstantsRow[] array = MapRecords(cmd);
          if (array.Length > 0)
          {
            return array[0];
          }
          else
          {
            return null;
          }
        }

        /// <summary>
        /// Inserts a record into the database based on the current state of the object.
        /// </summary>
        public virtual void Insert(ConstantsRow value)
        {
          // The parameter for fInTrustedDomain is named "FInTrustedDomain", not the column
          // constant, because AddParameter only accepts that spelling. ConstID and
          // PhysicalCachestamp are left out because the table fills them in. The trailing SELECT
          // @@IDENTITY returns the new key as the scalar result.
          string sql = "INSERT INTO [dbo].[Constants] ([DomainPart], [fInTrustedDomain], [NamePart], [DisplayPart], [String], [ChangerID], [AddedDate], [RemovedDate], [SID], [Cachestamp]) VALUES (" + _db.CreateSqlParameterName("DomainPart") + ", " + _db.CreateSqlParameterName("FInTrustedDomain") + ", " + _db.CreateSqlParameterName("NamePart") + ", " + _db.CreateSqlParameterName("DisplayPart") + ", " + _db.CreateSqlParameterName("String") + ", " + _db.CreateSqlParameterName("ChangerID") + ", " + _db.CreateSqlParameterName("AddedDate") + ", " + _db.CreateSqlParameterName("RemovedDate") + ", " + _db.CreateSqlParameterName("SID") + ", " + _db.CreateSqlParameterName("Cachestamp") + ");SELECT @@IDENTITY";
          IDbCommand cmd = _db.CreateCommand(sql);
          AddParameter(cmd, DomainPartColumnName, value.DomainPart);
          AddParameter(cmd, "FInTrustedDomain", value.FInTrustedDomain);
          AddParameter(cmd, NamePartColumnName, value.NamePart);
          AddParameter(cmd, DisplayPartColumnName, value.DisplayPart);
          AddParameter(cmd, StringColumnName, value.String);
          AddParameter(cmd, ChangerIDColumnName, value.ChangerID);
          AddParameter(cmd, AddedDateColumnName, value.AddedDate);
          AddParameter(cmd, RemovedDateColumnName, value.RemovedDate);
          AddParameter(cmd, SIDColumnName, value.SID);
          AddParameter(cmd, CachestampColumnName, value.Cachestamp);
          // The key generated by the database is written back into the passed row, so the caller's
          // object can be used for Update or Delete right after the insert.
          value.ConstID = Convert.ToInt32(cmd.ExecuteScalar());

        }

        /// <summary>
        /// Updates a record in the database based on the current state of the object.
        /// </summary>
        public virtual bool Update(ConstantsRow value)
        {
          // Every column except the key and PhysicalCachestamp is overwritten from the row, so a
          // row with unset members writes their default values over the stored ones.
          string sql = "UPDATE [dbo].[Constants] SET [DomainPart]=" + _db.CreateSqlParameterName("DomainPart") + ", [fInTrustedDomain]=" + _db.CreateSqlParameterName("FInTrustedDomain") + ", [NamePart]=" + _db.CreateSqlParameterName("NamePart") + ", [DisplayPart]=" + _db.CreateSqlParameterName("DisplayPart") + ", [String]=" + _db.CreateSqlParameterName("String") + ", [ChangerID]=" + _db.CreateSqlParameterName("ChangerID") + ", [AddedDate]=" + _db.CreateSqlParameterName("AddedDate") + ", [RemovedDate]=" + _db.CreateSqlParameterName("RemovedDate") + ", [SID]=" + _db.CreateSqlParameterName("SID") + ", [Cachestamp]=" + _db.CreateSqlParameterName("Cachestamp") + " WHERE [ConstID]=" + _db.CreateSqlParameterName("ConstID");
          IDbCommand cmd = _db.CreateCommand(sql);
          AddParameter(cmd, DomainPartColumnName, value.DomainPart);
          AddParameter(cmd, "FInTrustedDomain", value.FInTrustedDomain);
          AddParameter(cmd, NamePartColumnName, value.NamePart);
          AddParameter(cmd, DisplayPartColumnName, value.DisplayPart);
          AddParameter(cmd, StringColumnName, value.String);
          AddParameter(cmd, ChangerIDColumnName, value.ChangerID);
          AddParameter(cmd, AddedDateColumnName, value.AddedDate);
          AddParameter(cmd, RemovedDateColumnName, value.RemovedDate);
          AddParameter(cmd, SIDColumnName, value.SID);
          AddParameter(cmd, CachestampColumnName, value.Cachestamp);
          AddParameter(cmd, ConstIDColumnName, value.ConstID);

          // The return value is false when no row has the given ConstID. Nothing is inserted in
          // that case.
          return (cmd.ExecuteNonQuery() != 0);
        }

        /// <summary>
        /// Updates each record in the database to match the corresponding rows state and data in data table,
        /// adding, updating, and deleting records in the database as necessary. The assumption is made that
        /// the table structure corresponds directly to the table structure of the stored procedure being
        /// called to update the records. Added records take precedence over all other row states, changed
        /// records take next precedence, and deleted records are processed last. Any deleted rows in
        /// <paramref name="table">table</paramref> must already have had <see cref="System.Data.DataRow.RejectChanges()">RejectChanges()</see>
        /// called on them so that the original values can be referenced, and then <see cref="System.Data.DataRow.Delete()">Delete()</see>
        /// will be called on them so that the row will be deleted.
        /// </summary>
        /// <param name="table"></param>
        public void Update(DataTable table)
        {
          Update(table, true);
        }

        /// <summary>
        /// Updates each record in the database to match the corresponding rows state and data in data table,
        /// adding, updating, and deleting records in the database as necessary. The assumption is made that
        /// the table structure corresponds directly to the table structure of the stored procedure being
        /// called to update the records. Added records take precedence over all other row states, changed
        /// records take next precedence, and deleted records are processed last. Any deleted rows in
        /// <paramref name="table">table</paramref> must already have had <see cref="System.Data.DataRow.RejectChanges()">RejectChanges()</see>
        /// called on them so that the original values can be referenced, and then <see cref="System.Data.DataRow.Delete()">Delete()</see>
        /// will be called on them so that the row will be deleted.
        /// </summary>
        /// <param name="table">The table of records to be updated.</param>
        /// <param name="acceptChanges">
        /// If true, <see cref="System.Data.DataRow.AcceptChanges()">AcceptChanges()</see> will be called
        /// on each row in <paramref name="table">table</paramref> after it is successfully updated. If false,
        /// the row state will remain unchanged in <paramref name="table"/>.
        /// </param>
        public virtual void Update(DataTable table, bool acceptChanges)
        {
          //  Update each row in the table according to it's row state.
          DataRowCollection rows = table.Rows;
          // The loop walks backwards because AcceptChanges on a deleted row removes it from the
          // collection, and that would shift the indexes of rows not yet visited. All row states
          // are handled in one pass in index order, not grouped by state.
          for (int i = rows.Count - 1; i >= 0; i--)
          {
            DataRow row = rows[i];
            switch (row.RowState)
            {
              case DataRowState.Deleted:
                //  Must call RejectChanges so that original
                //  values will be available in the row.
                row.RejectChanges();
                // The finally clause deletes the row again even when the database delete throws,
                // so a failed call still leaves the row marked Deleted. The exception still
                // propagates, and AcceptChanges is then skipped.
                try
                {
                  // The cast needs ConstID to be a non-null int in the table, which holds for
                  // tables built by CreateDataTable.
                  this.DeleteByPrimaryKey((int) row[ConstIDColumnName]);
                }
                finally
                {
                  row.Delete();
                }
                if (acceptChanges) row.AcceptChanges();
                break;

              case DataRowState.Added:
                // Insert writes the new key into the mapped object, and that key is then copied
                // into the table row in place of the auto-increment value it was given locally.
                ConstantsRow addedRow = MapRow(row);
                Insert(addedRow);
                DataColumn keyColumn = table.Columns[ConstIDColumnName];
                bool keyWasReadOnly = keyColumn.ReadOnly;
                keyColumn.ReadOnly = false;
                try
                {
                  row[keyColumn] = addedRow.ConstID;
                }
                finally
                {
                  keyColumn.ReadOnly = keyWasReadOnly;
                }
                if (acceptChanges) row.AcceptChanges();
                break;

              case DataRowState.Modified:
                this.Update(MapRow(row));
                if (acceptChanges) row.AcceptChanges();
                break;
            }
          }
        }

        public bool Delete(ConstantsRow value)
        {
          return DeleteByPrimaryKey(value.ConstID);
        }

        public virtual bool DeleteByPrimaryKey(int constID)
        {
          string whereSql = "[ConstID]=" + _db.CreateSqlParameterName(ConstIDColumnName);
          IDbCommand cmd = CreateDeleteCommand(whereSql);
          AddParameter(cmd, ConstIDColumnName, constID);
          // The return value is true when at least one row was removed. A missing key gives false,
          // not an exception.
          return 0 < cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes all records that match the <see cref="Database.CreateSqlParameterName(string)">named parameterized</see> sql where-clause.
        /// </summary>
        public int Delete(string whereSql)
        {
          // An empty or null clause removes every row in the table.
          return CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }

        /// <summary>
        /// Creates a command for deleting all records that match the
        /// <see cref="Database.CreateSqlParameterName(string)">named parameterized</see>
        /// sql where-clause.
        /// </summary>
        protected virtual IDbCommand CreateDeleteCommand(string whereSql)
        {
          string sql = "DELETE FROM [dbo].[Constants]";

          if (whereSql != null && whereSql.Length > 0)
          {
            sql +=  " WHERE " + whereSql;
          }

          return _db.CreateCommand(sql);
        }

        /// <summary>
        /// Deletes all records in the database.
        /// </summary>
        public int DeleteAll()
        {
          // An empty string makes CreateDeleteCommand omit the WHERE, so this statement clears the
          // whole table.
          return Delete("");
        }

        /// <summary>
        /// Maps all the records to an array of object instances. Subclasses can call this method
        /// to populate an ArrayList with the translated instances.
        /// </summary>
        /// <param name="command">The command from which records are populated from.</param>
        protected ConstantsRow[] MapRecords(IDbCommand command)
        {
          using (IDataReader reader = _db.ExecuteReader(command))
          {
            return MapRecords(reader);
          }
        }

        /// <summary>
        /// Maps all the records to an array of <see cref="ConstantsRow"/> instances.
        /// </summary>
        /// <param name="reader">The reader from which to map the records from.</param>
        protected ConstantsRow[] MapRecords(IDataReader reader)
        {
          int totalRecordCount = -1;
          return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Maps records to an array of <see cref="ConstantsRow"/> instances, and sets the total
        /// record count as an output parameter.  This method can be used for stored procedures that
        /// return multiple results, the DataReader's NextResult method must be called to advance
        /// to the next result. For example, if the total record count or another result set is needed
        /// then the DataReader should be processed before passing it to this method.
        /// </summary>
        /// <param name="reader">The reader from which to map the records from.</param>
        /// <param name="startIndex">
        /// Indicates the starting row index of the underlying query to return. Must be zero or greater.
        /// </param>
        /// <param name="length">
        /// Indicates the number of rows, starting with <paramref name="startIndex">startIndex</paramref>, is the maximum number rows
        /// returned. Any value less than one (1) will result in empty rowset being returned.
        /// </param>
        /// <param name="totalRecordCount">
        /// A reference to an integer which will be set to the total number of records in the underlying query after the method returns.
        /// If specified as less than zero, then this method will bypass determining the total record count and set this parameter to -1
        /// after method returns. This will improve performance because the query will need to bring back only those records specified by
        /// <paramref name="startIndex">startIndex</paramref> and <paramref name="length">length</paramref>.
        /// </param>
        protected virtual ConstantsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
          // Both bounds are checked before any reader column is touched, so bad arguments never
          // consume rows.
          if (startIndex < 0)
          {
            throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
          }

          if (length < 0)
          {
            throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
          }

          // Ordinals are resolved once by name, so the SELECT may return columns in any order. A
          // missing column throws before any row is read.
          int constIdColumnIndex = reader.GetOrdinal(ConstIDColumnName);
          int domainPartColumnIndex = reader.GetOrdinal(DomainPartColumnName);
          int fInTrustedDomainColumnIndex = reader.GetOrdinal(FInTrustedDomainColumnName);
          int namePartColumnIndex = reader.GetOrdinal(NamePartColumnName);
          int displayPartColumnIndex = reader.GetOrdinal(DisplayPartColumnName);
          int stringColumnIndex = reader.GetOrdinal(StringColumnName);
          int changerIdColumnIndex = reader.GetOrdinal(ChangerIDColumnName);
          int addedDateColumnIndex = reader.GetOrdinal(AddedDateColumnName);
          int removedDateColumnIndex = reader.GetOrdinal(RemovedDateColumnName);
          int sidColumnIndex = reader.GetOrdinal(SIDColumnName);
          int physicalCachestampColumnIndex = reader.GetOrdinal(PhysicalCachestampColumnName);
          int cachestampColumnIndex = reader.GetOrdinal(CachestampColumnName);
          ArrayList recordList = new ArrayList();
          // currentIndex begins at -startIndex so that it reaches 1 on the first row to keep. For
          // example, with startIndex 10 and length 5, reads 1 to 10 are skipped and reads 11 to 15
          // are kept as indexes 1 to 5.
          int currentIndex = (-startIndex);
          while (reader.Read())
          {
            currentIndex++;
            // A length of 0 never satisfies this test, so no rows are kept. The reader is still
            // fully read when a count was requested.
            if (currentIndex > 0 && currentIndex <= length)
            {
              ConstantsRow record = new ConstantsRow();
              recordList.Add(record);

              record.ConstID = Convert.ToInt32(reader.GetValue(constIdColumnIndex));
              record.DomainPart = Convert.ToString(reader.GetValue(domainPartColumnIndex));
              // Convert.To* throws on DBNull, so these columns must be non-null in the database.
              // Only SID and Cachestamp are checked for null below.
              record.FInTrustedDomain = Convert.ToBoolean(reader.GetValue(fInTrustedDomainColumnIndex));
              record.NamePart = Convert.ToString(reader.GetValue(namePartColumnIndex));
              record.DisplayPart = Convert.ToString(reader.GetValue(displayPartColumnIndex));
              record.String = Convert.ToString(reader.GetValue(stringColumnIndex));
              record.ChangerID = Convert.ToInt32(reader.GetValue(changerIdColumnIndex));
              record.AddedDate = Convert.ToDateTime(reader.GetValue(addedDateColumnIndex));
              record.RemovedDate = Convert.ToDateTime(reader.GetValue(removedDateColumnIndex));
              if (false == reader.IsDBNull(sidColumnIndex))
                record.SID = Convert.ToString(reader.GetValue(sidColumnIndex));
              // The direct cast throws if the value is DBNull or is not a byte array.
              record.PhysicalCachestamp = (byte[]) reader.GetValue(physicalCachestampColumnIndex);
              if (false == reader.IsDBNull(cachestampColumnIndex))
                record.Cachestamp = (byte[]) reader.GetValue(cachestampColumnIndex);
              // The early exit happens only when no count was asked for. With totalRecordCount
              // equal to 0 the loop reads on to the end so the total can be counted.
              if (currentIndex == length && totalRecordCount != 0)
              {
                break;
              }
            }
          }

          // Only an input of exactly 0 requests a count. For example, startIndex 10 over 42 rows
          // gives currentIndex 32, and 32 + 10 gives a total of 42. Any other input, positive ones
          // included, comes back as -1.
          totalRecordCount = (totalRecordCount == 0) ? (currentIndex + startIndex) : (-1);

          return (ConstantsRow[]) recordList.ToArray(typeof(ConstantsRow));
        }

        /// <summary>
        /// Maps the records to a DataTable with all the records.
        /// </summary>
        /// <param name="command">The command from which records are populated from.</param>
        protected DataTable MapRecordsToDataTable(IDbCommand command)
        {
          using (IDataReader reader = _db.ExecuteReader(command))
          {
            return MapRecordsToDataTable(reader);
          }
        }

        /// <summary>
        /// Maps all the records to a DataTable with all the records in the IDataReader.
        /// </summary>
        /// <param name="reader">The reader from which to map the records from.</param>
        protected DataTable MapRecordsToDataTable(IDataReader reader)
        {
          // Zero asks for the full count here, unlike MapRecords, which passes -1. The table
          // overload therefore always reads every row, but it would read them all anyway with
          // length Int32.MaxValue.
          int totalRecordCount = 0;
          return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Maps records to a DataTable. This method can be used for stored procedures that
        /// return multiple results, the DataReader's NextResult method must be called to advance
        /// to the next result. For example, if the total record count or another result set is needed
        /// then the DataReader should be processed before passing it to this method.
        /// </summary>
        /// <param name="reader">The reader from which to map the records from.</param>
        /// <param name="startIndex">
        /// Indicates the starting row index of the underlying query to return. Must be zero or greater.
        /// </param>
        /// <param name="length">
        /// Indicates the number of rows, starting with <paramref name="startIndex">startIndex</paramref>, is the maximum number rows
        /// returned. Any value less than one (1) will result in an empty rowset being returned.
        /// </param>
        /// <param name="totalRecordCount">
        /// A reference to an integer which will be set to the total number of records in the underlying query after the method returns.
        /// If specified as less than zero, then this method will bypass determining the total record count and set this parameter to -1
        /// after method returns. This will improve performance because the query will need to bring back only those records specified by
        /// <paramref name="startIndex">startIndex</paramref> and <paramref name="length">length</paramref>.
        /// </param>
        protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
          if (startIndex < 0)
          {
            throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
          }

          if (length < 0)
          {
            throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
          }

          int fieldCount = reader.FieldCount;

          int currentIndex = (-startIndex);

          DataTable recordTable = CreateDataTable();
          recordTable.BeginLoadData();
          // The values buffer is reused for every row. LoadDataRow copies the values into the
          // table, so this reuse is sound. The buffer is sized from the reader, which means the
          // SELECT must return columns in the same count and order as CreateDataTable defines
          // them.
          object[] values = new object[fieldCount];
          while (reader.Read())
          {
            currentIndex++;
            if (currentIndex > 0 && currentIndex <= length)
            {
              reader.GetValues(values);
              // Passing true to LoadDataRow accepts each row at once, so freshly loaded rows are
              // Unchanged and an Update(DataTable) call writes nothing back until they are edited.
              recordTable.LoadDataRow(values, true);
              if (currentIndex == length && totalRecordCount != 0)
              {
                break;
              }
            }
          }

          // EndLoadData re-enables the constraints suspended by BeginLoadData. Duplicate ConstIDs
          // or nulls in non-null columns throw here, not during loading.
          recordTable.EndLoadData();

          totalRecordCount = (totalRecordCount == 0) ? (currentIndex + startIndex) : (-1);

          return recordTable;
        }

        /// <summary>
        /// Maps the DataRow to a <see cref="ConstantsRow"/> instance.
        /// </summary>
        protected virtual ConstantsRow MapRow(DataRow row)
        {
          ConstantsRow mappedObject = new ConstantsRow();
          DataTable dataTable = row.Table;
          DataColumn dataColumn;

          dataColumn = dataTable.Columns[ConstIDColumnName];
          // Null cells are skipped, so the matching members keep their ConstantsRow defaults. For
          // an Added row those defaults go to the database on insert.
          if (false == row.IsNull(dataColumn))
            mappedObject.ConstID = (int) row[dataColumn];

          dataColumn = dataTable.Columns[DomainPartColumnName];
          if (false == row.IsNull(dataColumn))
            mappedObject.DomainPart = (string) row[dataColumn];

          // This column is looked up as "FInTrustedDomain" because CreateDataTable names it that
          // way, with the database spelling kept only as the caption.
          dataColumn = dataTable.Columns["FInTrustedDomain"];
          if (false == row.IsNull(dataColumn))
            mappedObject.FInTrustedDomain = (bool) row[dataColumn];

          dataColumn = dataTable.Columns[NamePartColumnName];
          if (false == row.IsNull(dataColumn))
            mappedObject.NamePart = (string) row[dataColumn];

          dataColumn = dataTable.Columns[DisplayPartColumnName];
          if (false == row.IsNull(dataColumn))
            mappedObject.DisplayPart = (string) row[dataColumn];

          dataColumn = dataTable.Columns[StringColumnName];
          if (false == row.IsNull(dataColumn))
            mappedObject.String = (string) row[dataColumn];

          dataColumn = dataTable.Columns[ChangerIDColumnName];
          if (false == row.IsNull(dataColumn))
            mappedObject.ChangerID = (int) row[dataColumn];

          dataColumn = dataTable.Columns[AddedDateColumnName];
          if (false == row.IsNull(dataColumn))
            mappedObject.AddedDate = (DateTime) row[dataColumn];

          dataColumn = dataTable.Columns[RemovedDateColumnName];
          if (false == row.IsNull(dataColumn))
            mappedObject.RemovedDate = (DateTime) row[dataColumn];

          dataColumn = dataTable.Columns[SIDColumnName];
          if (false == row.IsNull(dataColumn))
            mappedObject.SID = (string) row[dataColumn];

          dataColumn = dataTable.Columns[PhysicalCachestampColumnName];
          if (false == row.IsNull(dataColumn))
            mappedObject.PhysicalCachestamp = (byte[]) row[dataColumn];

          dataColumn = dataTable.Columns[CachestampColumnName];
          if (false == row.IsNull(dataColumn))
            mappedObject.Cachestamp = (byte[]) row[dataColumn];

          return mappedObject;
        }

        /// <summary>
        /// Creates a new DataTable with the columns in the database.
        /// </summary>
        protected virtual DataTable CreateDataTable()
        {
          DataTable dataTable = new DataTable();
          dataTable.TableName = "Constants";

          DataColumn constIDColumn = dataTable.Columns.Add(ConstIDColumnName, typeof(int));
          constIDColumn.AllowDBNull = false;
          // ConstID is read-only and auto-increment in the table because its value comes from the
          // database identity. Rows added locally get a provisional key that Update replaces with
          // the database key after the insert.
          constIDColumn.ReadOnly = true;
          constIDColumn.Unique = true;
          constIDColumn.AutoIncrement = true;
          constIDColumn.AutoIncrementSeed = -1;
          constIDColumn.AutoIncrementStep = -1;

          DataColumn domainPartColumn = dataTable.Columns.Add(DomainPartColumnName, typeof(string));
          domainPartColumn.MaxLength = 256;
          domainPartColumn.AllowDBNull = false;

          // The column name differs from FInTrustedDomainColumnName in case only. MapRow and
          // AddParameter rely on this exact spelling.
          DataColumn fInTrustedDomainColumn = dataTable.Columns.Add("FInTrustedDomain", typeof(bool));
          fInTrustedDomainColumn.Caption = FInTrustedDomainColumnName;
          fInTrustedDomainColumn.AllowDBNull = false;

          DataColumn namePartColumn = dataTable.Columns.Add(NamePartColumnName, typeof(string));
          namePartColumn.MaxLength = 256;
          namePartColumn.AllowDBNull = false;

          DataColumn displayPartColumn = dataTable.Columns.Add(DisplayPartColumnName, typeof(string));
          displayPartColumn.MaxLength = 256;
          displayPartColumn.AllowDBNull = false;

          DataColumn stringColumn = dataTable.Columns.Add(StringColumnName, typeof(string));
          // String allows 513 characters, while the other text columns allow 256.
          stringColumn.MaxLength = 513;
          stringColumn.AllowDBNull = false;

          DataColumn changerIdColumn = dataTable.Columns.Add(ChangerIDColumnName, typeof(int));
          changerIdColumn.AllowDBNull = false;

          DataColumn addedDateColumn = dataTable.Columns.Add(AddedDateColumnName, typeof(DateTime));
          addedDateColumn.AllowDBNull = false;

          DataColumn removedDateColumn = dataTable.Columns.Add(RemovedDateColumnName, typeof(DateTime));
          removedDateColumn.AllowDBNull = false;

          DataColumn sidColumn = dataTable.Columns.Add(SIDColumnName, typeof(string));
          sidColumn.MaxLength = 256;

          // PhysicalCachestamp is non-null and read-only here, and Insert and Update never write
          // it, so its values come only from the database.
          DataColumn physicalCachestampColumn = dataTable.Columns.Add(PhysicalCachestampColumnName, typeof(byte[]));
          physicalCachestampColumn.AllowDBNull = false;
          physicalCachestampColumn.ReadOnly = true;

          DataColumn cachestampColumn = dataTable.Columns.Add(CachestampColumnName, typeof(byte[]));

          return dataTable;
        }

        /// <summary>
        /// Adds a named parameter and value to the command.
        /// </summary>
        /// <param name="cmd">The command to add the parameter to.</param>
        /// <param name="paramName">
        /// Name of the parameter to add. Must be one of the parameteres available as defined by
        /// <see cref="Database.CreateSqlParameterName(string)">CreateSqlParameterName(string)</see>.
        /// </param>
        /// <param name="value">The value to set the parameter to.</param>
        protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
        {
          // Only names listed here can be bound. Any other name, including the constant
          // FInTrustedDomainColumnName, throws ArgumentException.
          switch (paramName)
          {
            case ConstIDColumnName:
              return (IDbDataParameter) _db.AddParameter(cmd, paramName, DbType.Int32, value);

            case DomainPartColumnName:
              return (IDbDataParameter) _db.AddParameter(cmd, paramName, DbType.String, value);

            case "FInTrustedDomain":
              return (IDbDataParameter) _db.AddParameter(cmd, paramName, DbType.Boolean, value);

            case NamePartColumnName:
              return (IDbDataParameter) _db.AddParameter(cmd, paramName, DbType.String, value);

            case DisplayPartColumnName:
              return (IDbDataParameter) _db.AddParameter(cmd, paramName, DbType.String, value);

            case StringColumnName:
              return (IDbDataParameter) _db.AddParameter(cmd, paramName, DbType.String, value);

            case ChangerIDColumnName:
              return (IDbDataParameter) _db.AddParameter(cmd, paramName, DbType.Int32, value);

            case AddedDateColumnName:
              return (IDbDataParameter) _db.AddParameter(cmd, paramName, DbType.DateTime, value);

            case RemovedDateColumnName:
              return (IDbDataParameter) _db.AddParameter(cmd, paramName, DbType.DateTime, value);

            case SIDColumnName:
              return (IDbDataParameter) _db.AddParameter(cmd, paramName, DbType.String, value);

            case PhysicalCachestampColumnName:
              return (IDbDataParameter) _db.AddParameter(cmd, paramName, DbType.Binary, value);

            case CachestampColumnName:
              return (IDbDataParameter) _db.AddParameter(cmd, paramName, DbType.Binary, value);

            default:
              throw new ArgumentException("Unknown parameter name (" + paramName + ").");
          }
        }
    }
}
