namespace PelteMex.Data.WorkItemDB {

  using System;
  using System.Data;

  /// <summary>
  /// The base collection class which implements the low-level database operations (CRUD)
  /// against the 'FieldsDataArchive' table.
  /// <remarks>
  /// The methods of this class operate on <see cref="FieldsDataArchiveRow_Base"/> instances where each
  /// instance represents a single row in the FieldsDataArchive database table. Each
  /// instance has properties representing each of the columns in the 'FieldsDataArchive'
  /// table. The data type of each of the properties in the <see cref="FieldsDataArchiveRow_Base"/>
  /// class maps to a native type in the underlying DBMS system. There is a two way mapping
  /// between the properties of a <see cref="FieldsDataArchiveRow_Base"/> and the columns of a
  /// corresponding row in the table.
  /// </remarks>
  /// </summary>
  public abstract class FieldsDataArchiveCollection_Base
  {
    public const string FldIDColumnName = "FldID";
    public const string IDColumnName = "ID";
    public const string ValueColumnName = "Value";

    private TfsWorkItemTracking _db;

    public FieldsDataArchiveCollection_Base(TfsWorkItemTracking db) {
      this._db = db;
    }
    /// <summary>
    /// Gets the database object to which this collection belongs.
    /// </summary>
    protected TfsWorkItemTracking Database
    {
      get { return _db; }
    }

    /// <summary>
    /// Gets all the table rows from the database.
    /// </summary>
    /// <returns>
    /// An array of <see cref="FieldsDataArchiveRow"/> which holds the results of the database operation. 
    /// </returns>
    public virtual FieldsDataArchiveRow[] GetAll() {
      return MapRecords(CreateGetAllCommand());
    }
    
    /// <summary>
    /// Gets all the rows in the table as a DataTable.
    /// </summary>
    /// <returns>A DataTable containing all the rows from the database table.</returns>
    public virtual DataTable GetAllAsDataTable() {
      return MapRecordsToDataTable(CreateGetAllCommand());
    }
    
    /// <summary>
    /// Creates a SQL query appropriate for retrieving all rows.
    /// </summary>
    /// <returns>A query which fetches all rows from this collection's corresponding database table.</returns>
    protected virtual IDbCommand CreateGetAllCommand() {
      return CreateGetCommand(null, null);
    }

    /// <summary>
    /// Gets a database row based on the given WHERE clause
    /// </summary>
    /// <param name="whereSql">SQL WHERE clause</param>
    /// <returns>
    /// <see cref="FieldsDataArchiveRow"/> which was retrieved from the database based upon the given WHERE clause
    /// </returns>
    public FieldsDataArchiveRow GetRow(string whereSql) {
    
      int totalCount = -1;
      // This asks for one row (startIndex 0, length 1), with totalCount -1, so the reader stops
      // after the first match. With no ORDER BY, which row comes first is up to the database.
      FieldsDataArchiveRow[] recordsArray = GetAsArray(whereSql, (string) null, 0, 1, ref totalCount);
    
      if (recordsArray.Length > 0) {
        return recordsArray[0];
      } else {
        return null;
      }
    }

    /// <summary>
    /// Gets all the table rows from the database which meet the specified criteria (as a WHERE clause).
    /// </summary>
    /// <param name="whereSql">SQL WHERE clause</param>
    /// <param name="orderBySql">SQL ORDER BY clause</param>
    /// <returns>An array of <see cref="FieldsDataArchiveRow"/> which holds the results of the database operation.</returns>
    public FieldsDataArchiveRow[] GetAsArray(string whereSql, string orderBySql) {
      int totalCount = -1;
      // int.MaxValue as the length means no upper limit on the page.
      return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalCount);
    }

    /// <summary>
    /// Gets all the table rows from the database which meet the specified criteria (as a WHERE clause).
    /// </summary>
    /// <param name="whereSql">SQL WHERE clause</param>
    /// <param name="orderBySql">SQL ORDER BY clause</param>
    /// <param name="startIndex">The number of results to skip before returning results.</param>
    /// <param name="length">The maximum number of results to return.</param>
    /// <param name="totalRecordCount">If this value is set to 0, the number of records read will be returned in this variable; otherwise it is set to -1.</param>
    /// <returns>
    /// An array of <see cref="FieldsDataArchiveRow"/> which holds the results of the database operation.
    /// </returns>
    /// <exception cref="ArgumentOutOfRangeException">If either <c>startIndex</c> or <c>length</c> is less than zero.</exception>
    public virtual FieldsDataArchiveRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
      using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
        return MapRecords(reader, startIndex, length, ref totalRecordCount);
      }
    }
    
    /// <summary>
    /// Creates a new <see cref="DataTable"/> instance and populates it with the results
    /// of a query with the given WHERE clause and given ORDER BY clause.
    /// </summary>
    /// <param name="whereSql">SQL WHERE clause</param>
    /// <param name="orderBySql">SQL ORDER BY clause</param>
    /// <returns>
    /// A strongly-typed <see cref="DataTable"/> containing the result set.
    /// </returns>
    public DataTable GetAsDataTable(string whereSql, string orderBySql) {
      int totalCount = -1;
      return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalCount);
    }
    
    /// <summary>
    /// Creates a new <see cref="DataTable"/> instance and populates it with the results
    /// of a query with the given WHERE clause and given ORDER BY clause, using the given starting row index
    /// and maximum number of rows to return.
    /// </summary>
    /// <param name="whereSql">SQL WHERE clause</param>
    /// <param name="orderBySql">SQL ORDER BY clause</param>
    /// <returns>
    /// A strongly-typed <see cref="DataTable"/> containing the result set.
    /// </returns>
    public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
      using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
        return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
      }
    }
    
    /// <summary>
    /// Creates an SQL SELECT command for fetching rows.
    /// </summary>
    /// <param name="whereSql">An optional WHERE clause which does not include the 'WHERE' keyword.</param>
    /// <param name="orderBySql">An optional ORDER BY clause which does not include the 'ORDER BY' keywords.</param>
    /// <returns>The SQL command to execute.</returns>
    protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
      string sql = "SELECT * FROM [dbo].[FieldsDataArchive]";
      // whereSql is appended as raw SQL text and is not parameterised. Null or empty adds no WHERE
      // clause.
      if (null != whereSql && whereSql.Length > 0) {
        sql += " WHERE " + whereSql;
      }
      if (null != orderBySql && orderBySql.Length > 0) {
        sql += " ORDER BY " + orderBySql;
      }
      return _db.CreateCommand(sql);
    }
  
    /// <summary>
    /// Inserts a new row in the database.
    /// </summary>
    /// <param name="value"><see cref="FieldsDataArchiveRow"/> to insert.</param>
    public virtual void Insert(FieldsDataArchiveRow value) {
      // The parameter names in the SQL come from CreateSqlParameterName. They must match the names
      // AddParameter gives, which are the same column-name constants.
      string insertSql = "INSERT INTO [dbo].[FieldsDataArchive] ([FldID], [ID], [Value]) VALUES (" + _db.CreateSqlParameterName(FldIDColumnName) + ", " + _db.CreateSqlParameterName(IDColumnName) + ", " + _db.CreateSqlParameterName(ValueColumnName) + ")";
      IDbCommand cmd = _db.CreateCommand(insertSql);
      AddParameter(cmd, FldIDColumnName, value.FldID);
      AddParameter(cmd, IDColumnName, value.ID);
      AddParameter(cmd, ValueColumnName, value.Value);

      cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// Delete the rows which match the given WHERE clause.
    /// </summary>
    /// <param name="whereSql">The rows which get deleted.</param>
    /// <returns>The number of rows deleted.</returns>
    public int Delete(string whereSql) {
      // An empty or null whereSql deletes every row in the table.
      return CreateDeleteCommand(whereSql).ExecuteNonQuery();
    }
    
    /// <summary>
    /// Creates an SQL DELETE command for deleting rows.
    /// </summary>
    /// <param name="whereSql">An optional WHERE clause which does not include the 'WHERE' keyword.</param>
    /// <returns>The SQL command to execute.</returns>
    protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
      string sql = "DELETE FROM [dbo].[FieldsDataArchive]";
      if (null != whereSql && whereSql.Length > 0) {
        sql += " WHERE " + whereSql;
      }
      return _db.CreateCommand(sql);
    }

    /// <summary>
    /// Deletes all rows in the table.
    /// </summary>
    /// <returns>The number of rows that were deleted.</returns>
    public int DeleteAll() {
      // The empty clause makes CreateDeleteCommand leave out the WHERE clause, so the whole table
      // is deleted.
      return Delete("");
    }

    protected FieldsDataArchiveRow[] MapRecords(IDbCommand command) {
      using (IDataReader reader = _db.ExecuteReader(command)) {
        return MapRecords(reader);
      }
    }

    protected FieldsDataArchiveRow[] MapRecords(IDataReader reader) {
      int totalRecordCount = -1;
      return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
    }

    /// <summary>
    /// Reads data from an IDataReader into an array of <see cref="FieldsDataArchiveRow"/> objects.
    /// </summary>
    /// <param name="reader">The IDataReader that will be read from.</param>
    /// <param name="startIndex">The recordset index from which to start mapping.</param>
    /// <param name="length">The number of records to map from the recordset.</param>
    /// <param name="totalRecordCount">If this value is set to 0, the number of records read will be returned in this variable; otherwise it is set to -1.</param>
    /// <returns>
    /// An array of <see cref="FieldsDataArchiveRow"/> containing the rows  form the  database.
    /// </returns>
    /// <exception cref="ArgumentOutOfRangeException">If either <c>startIndex</c> or <c>length</c> is less than zero.</exception>
    protected virtual FieldsDataArchiveRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
    
      if (0 > startIndex) {
        throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
      }
    
      if (0 > length) {
        throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
      }
    
      // Column ordinals are looked up once, before the loop. GetOrdinal throws if the query result
      // lacks one of these columns, so an override of CreateGetCommand must still return them.
      int fldID_index = reader.GetOrdinal(FldIDColumnName);
      int iD_index = reader.GetOrdinal(IDColumnName);
      int value_index = reader.GetOrdinal(ValueColumnName);

      System.Collections.ArrayList recordsArrayList = new System.Collections.ArrayList();
      // currentIndex starts at -startIndex so that the first row kept gets 1. For example,
      // startIndex 3 skips rows at -2, -1 and 0, and the fourth row read becomes 1.
      int currentIndex = -startIndex;
      
      while (reader.Read()) {
        currentIndex++;
    
        // Rows before the page (index 0 or less) and rows after it (index above length) are
        // skipped. This covers the loop when it keeps reading only to count rows.
        if (currentIndex <= 0 || currentIndex > length) {
          continue;
        }
    
        FieldsDataArchiveRow record= new FieldsDataArchiveRow();
        recordsArrayList.Add(record);

        // Convert.ToInt32 and Convert.ToString accept any numeric or text value from the provider.
        // A DBNull Value becomes an empty string.
        record.FldID = Convert.ToInt32(reader.GetValue(fldID_index));
        record.ID = Convert.ToInt32(reader.GetValue(iD_index));
        record.Value = Convert.ToString(reader.GetValue(value_index));
    
        // The reader stops once the page is full, unless the caller asked for a total count. In
        // that case the rest of the result set is read but not kept.
        if (currentIndex == length && totalRecordCount != 0) {
          break;
        }
      }
      // Only a caller that passes totalRecordCount as 0 gets a count back; any other input comes
      // back as -1. Because the early break is skipped in that case, currentIndex + startIndex
      // equals every row read. For example, 25 rows with startIndex 10 end at currentIndex 15,
      // giving 25.
      totalRecordCount = (totalRecordCount == 0? currentIndex + startIndex: -1);
      FieldsDataArchiveRow[] recordsArray = (FieldsDataArchiveRow[]) recordsArrayList.ToArray(typeof(FieldsDataArchiveRow));

      return recordsArray;
    }
    
    /// <summary>
    /// Maps an IDbCommand into a database table.
    /// </summary>
    /// <param name="command">The command containing the query to execute.</param>
    /// <returns></returns>
    protected DataTable MapRecordsToDataTable(IDbCommand command) {
      using (IDataReader reader = _db.ExecuteReader(command)) {
        return MapRecordsToDataTable(reader);
      }
    }

    protected DataTable MapRecordsToDataTable(IDataReader reader) {
      // Starting at 0 asks for the count and turns off the early break. With int.MaxValue as the
      // length, the break could not happen anyway.
      int totalRecordCount = 0;
      return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
    }
    
    /// <summary>
    /// Maps all then given results of the given IDataReader into a <see cref="DataTable"/>.
    /// </summary>
    /// <param name="reader">The IDataReader instance that will be read from.</param>
    /// <param name="startIndex">The recordset index from which to start mapping.</param>
    /// <param name="length">The number of records to map from the recordset.</param>
    /// <param name="totalRecordCount">If this value is set to 0, the number of records returned will be returned in this variable.</param>
    /// <returns>A <see cref="DataTable"/> containing the results of the recordset from the given IDBCommand. The total number of records returned will also be returned.</returns>
    /// <exception cref="ArgumentOutOfRangeException">If either <c>startIndex</c> or <c>length</c> is less than zero.</exception>
    protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
    
      if (0 > startIndex) {
        throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
      }
    
      if (0 > length) {
        throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
      }

      // The values buffer is sized from the reader, not from the table. LoadDataRow maps values by
      // position, so the SELECT column order must match the columns made in CreateDataTable.
      int fieldCount = reader.FieldCount;
      int currentIndex = -startIndex;
      DataTable recordsTable = CreateDataTable();
      
      // BeginLoadData turns off constraint checks and index upkeep while rows load. EndLoadData
      // turns them back on and checks the rows then.
      recordsTable.BeginLoadData();
    
      object[] values = new object[fieldCount];
    
      while (reader.Read()) {
        currentIndex++;
    
        if (currentIndex <= 0 || currentIndex > length) {
          continue;
        }
    
        reader.GetValues(values);
        // Passing true to LoadDataRow accepts the row, so its RowState is Unchanged and an Update
        // pass will not write it back.
        recordsTable.LoadDataRow(values, true);
    
        if (currentIndex == length && totalRecordCount != 0) {
          break;
        }
      }
    
      recordsTable.EndLoadData();
    
      totalRecordCount = (totalRecordCount == 0? currentIndex + startIndex: -1);
    
      return recordsTable;
    }

    /// <summary>
    /// Maps the given <see cref="DataRow"/> instance into a <see cref="FieldsDataArchiveRow"/> instance.
    /// </summary>
    /// <param name="row">The <see cref="DataRow"/> instance to map.</param>
    /// <returns>A <see cref="FieldsDataArchiveRow"/> instance that was created from the given <see cref="DataRow"/>.</returns>
    protected virtual FieldsDataArchiveRow MapRow(DataRow row) {
      FieldsDataArchiveRow mappedObject = new FieldsDataArchiveRow();
    
      DataTable dataTable = row.Table;
      DataColumn dataColumn;
    
      dataColumn = dataTable.Columns[FldIDColumnName];
      // A null column leaves the property at its default. The casts assume the column types that
      // CreateDataTable sets.
      if (!row.IsNull(dataColumn)) {
        mappedObject.FldID = (int) row[dataColumn];
      }
    
      dataColumn = dataTable.Columns[IDColumnName];
      if (!row.IsNull(dataColumn)) {
        mappedObject.ID = (int) row[dataColumn];
      }
    
      dataColumn = dataTable.Columns[ValueColumnName];
      if (!row.IsNull(dataColumn)) {
        mappedObject.Value = (string) row[dataColumn];
      }
    
      return mappedObject;
    }
    
    /// <summary>
    /// Creates a new <see cref="DataTable"/> instance representing the database table.
    /// </summary>
    /// <returns>
    /// A <see cref="DataTable"/> instance with a <see cref="DataColumnCollection"/> representing the database table columns.
    /// </returns>
    protected virtual DataTable CreateDataTable() {
      DataTable dataTable = new DataTable();
      dataTable.TableName = "FieldsDataArchive";
      DataColumn column;
    
      column = dataTable.Columns.Add(FldIDColumnName, typeof(int));
      column.AllowDBNull = false;
    
      column = dataTable.Columns.Add(IDColumnName, typeof(int));
      column.AllowDBNull = false;
    
      column = dataTable.Columns.Add(ValueColumnName, typeof(string));
      // The 4000-character limit is checked only on DataTables made here, not on Insert.
      column.MaxLength = 4000;
      column.AllowDBNull = false;
    
      return dataTable;
    }

    /// <summary>
    /// Adds an IDataParameter to an IDbCommand for the 'FieldsDataArchive' table.
    /// </summary>
    /// <param name="cmd">IDbCommand to which the parameter will be added.</param>
    /// <param name="paramName">The name of the parameter to add.</param>
    /// <param name="value">The value to assign to this parameter.</param>
    /// <returns>A reference to the IDataParameter that was added to the command.</returns>
    protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
      // Each parameter gets its type from its column name. An unknown name throws, which catches a
      // column added to the table but not to this switch.
      switch (paramName) {
        case FldIDColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
        case IDColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
        case ValueColumnName: return _db.AddParameter(cmd, paramName, DbType.String, value);
        default: throw new ArgumentException("Unknown parameter name (" + paramName + ").");
      }
    }
  }
}
