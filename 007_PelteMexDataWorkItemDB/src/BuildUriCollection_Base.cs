namespace PelteMex.Data.WorkItemDB {

  using System;
  using System.Data;

  /// <summary>
  /// The base collection class which implements the low-level database operations (CRUD)
  /// against the 'BuildUri' table.
  /// <remarks>
  /// The methods of this class operate on <see cref="BuildUriRow_Base"/> instances where each
  /// instance represents a single row in the BuildUri database table. Each
  /// instance has properties representing each of the columns in the 'BuildUri'
  /// table. The data type of each of the properties in the <see cref="BuildUriRow_Base"/>
  /// class maps to a native type in the underlying DBMS system. There is a two way mapping
  /// between the properties of a <see cref="BuildUriRow_Base"/> and the columns of a
  /// corresponding row in the table.
  /// </remarks>
  /// </summary>
  public abstract class BuildUriCollection_Base
  {
    public const string BuildUriIDColumnName = "BuildUriID";
    public const string ProjectColumnName = "Project";
    public const string BuildColumnName = "Build";
    public const string URIColumnName = "URI";

    private TfsWorkItemTracking _db;

    public BuildUriCollection_Base(TfsWorkItemTracking db) {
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
    /// An array of <see cref="BuildUriRow"/> which holds the results of the database operation. 
    /// </returns>
    public virtual BuildUriRow[] GetAll() {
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
    /// <see cref="BuildUriRow"/> which was retrieved from the database based upon the given WHERE clause
    /// </returns>
    public BuildUriRow GetRow(string whereSql) {
    
      int totalCount = -1;
      BuildUriRow[] recordsArray = GetAsArray(whereSql, (string) null, 0, 1, ref totalCount);
    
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
    /// <returns>An array of <see cref="BuildUriRow"/> which holds the results of the database operation.</returns>
    public BuildUriRow[] GetAsArray(string whereSql, string orderBySql) {
      int totalCount = -1;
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
    /// An array of <see cref="BuildUriRow"/> which holds the results of the database operation.
    /// </returns>
    /// <exception cref="ArgumentOutOfRangeException">If either <c>startIndex</c> or <c>length</c> is less than zero.</exception>
    public virtual BuildUriRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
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
      string sql = "SELECT * FROM [dbo].[BuildUri]";
      if (null != whereSql && whereSql.Length > 0) {
        sql += " WHERE " + whereSql;
      }
      if (null != orderBySql && orderBySql.Length > 0) {
        sql += " ORDER BY " + orderBySql;
      }
      return _db.CreateCommand(sql);
    }
    /// <summary>
    /// Gets a row from the database using the primary key fields passed as parameters.
    /// </summary>
    /// <param name="buildUriID"></param>
    /// <returns>
    /// A <see cref="BuildUriRow"/>
    /// which holds the results or the database operation. If no rows are returned then null is returned.
    /// </returns>    
    public virtual BuildUriRow GetByPrimaryKey(int buildUriID) {
      // The key is passed as a parameter, unlike the free-form whereSql of GetRow.
      string whereSql = "[BuildUriID]=" + _db.CreateSqlParameterName(BuildUriIDColumnName);
      IDbCommand cmd = CreateGetCommand(whereSql, null);
      AddParameter(cmd, BuildUriIDColumnName, buildUriID);
      BuildUriRow[] recordsArray = MapRecords(cmd);

      if (recordsArray.Length > 0) {
        return recordsArray[0];
      } else {
        return null;
      }
    }

    /// <summary>
    /// Inserts a new row in the database.
    /// </summary>
    /// <param name="value"><see cref="BuildUriRow"/> to insert.</param>
    /// <remarks>The autogenerated primary key is set in the original structure.</remarks>
    public virtual void Insert(BuildUriRow value) {
      // SELECT @@IDENTITY runs in the same batch, so ExecuteScalar returns the new identity value.
      // It is written back into value.BuildUriID. @@IDENTITY is the last identity made in the
      // session, and that can include one made by a trigger.
      string insertSql = "INSERT INTO [dbo].[BuildUri] ([Project], [Build], [URI]) VALUES (" + _db.CreateSqlParameterName(ProjectColumnName) + ", " + _db.CreateSqlParameterName(BuildColumnName) + ", " + _db.CreateSqlParameterName(URIColumnName) + ");SELECT @@IDENTITY";
      IDbCommand cmd = _db.CreateCommand(insertSql);
      AddParameter(cmd, ProjectColumnName, value.Project);
      AddParameter(cmd, BuildColumnName, value.Build);
      AddParameter(cmd, URIColumnName, value.URI);
      value.BuildUriID = Convert.ToInt32(cmd.ExecuteScalar());
    }
    
    /// <summary>
    /// Updates a row in the database.
    /// </summary>
    /// <param name="value"><see cref="BuildUriRow"/> to update.</param>
    /// <returns>A value of true if the update was successful, false otherwise.</returns>
    public virtual bool Update(BuildUriRow value) {
      string updateSql = "UPDATE [dbo].[BuildUri] SET [Project]=" + _db.CreateSqlParameterName(ProjectColumnName) + ", [Build]=" + _db.CreateSqlParameterName(BuildColumnName) + ", [URI]=" + _db.CreateSqlParameterName(URIColumnName) + " WHERE [BuildUriID]=" + _db.CreateSqlParameterName(BuildUriIDColumnName);
      IDbCommand cmd = _db.CreateCommand(updateSql);
      AddParameter(cmd, ProjectColumnName, value.Project);
      AddParameter(cmd, BuildColumnName, value.Build);
      AddParameter(cmd, URIColumnName, value.URI);
      AddParameter(cmd, BuildUriIDColumnName, value.BuildUriID);
      // Returns false when no row has the given BuildUriID. The update does not throw in that
      // case.
      return (0 != cmd.ExecuteNonQuery());
    }

    /// <summary>
    /// Updates a collection of rows in the database.
    /// </summary>
    /// <param name="table">The <see cref="DataTable"/> holding the rows to update.</param>
    public void Update(DataTable table) {
      this.Update(table, true);
    }
    
    /// <summary>
    /// Updates the specified <see cref="DataTable"/>.
    /// </summary>
    /// <param name="table">The <see cref="DataTable"/> holding the rows to update.</param>
    /// <param name="acceptChanges">If true, any changes will be committed.</param>
    public virtual void Update(DataTable table, bool acceptChanges) {
      // For each row in the table
      DataRowCollection rows = table.Rows;
      // The loop runs backward because AcceptChanges on a Deleted row removes it from Rows. A
      // forward index would then skip the next row.
      for (int i = rows.Count - 1; 0 <= i; i--) {
        DataRow row = rows[i];
        // Should this row be Added, Deleted or Updated in the database?
        switch (row.RowState) {
          case DataRowState.Added: {
              // Insert writes the new identity into the mapped object, which is then copied back into this DataRow.
              BuildUriRow inserted = MapRow(row);
              Insert(inserted);
              DataColumn idColumn = table.Columns[BuildUriIDColumnName];
              bool idReadOnly = idColumn.ReadOnly;
              idColumn.ReadOnly = false;
              try {
                row[idColumn] = inserted.BuildUriID;
              } finally {
                idColumn.ReadOnly = idReadOnly;
              }
              if (acceptChanges) {
                row.AcceptChanges();
              }
            }

            break;
          case DataRowState.Deleted: {
              // Restore the deleted row's values so its primary key can be read, then mark it deleted again
              row.RejectChanges();
              try {
              DeleteByPrimaryKey((int) row[BuildUriIDColumnName]);
              } finally {
                // The row is deleted again in finally, so it stays marked Deleted even if the
                // database delete throws.
                row.Delete();
              }
              if (acceptChanges) {
                // Accepting the change here removes the row from the table.
                row.AcceptChanges();
              }
            }

            break;
          case DataRowState.Modified: {
              Update(MapRow(row));
              if (acceptChanges) {
                row.AcceptChanges();
              }
            }
            break;
          default:
            break;
        }
      }
    }

    /// <summary>
    /// Deletes a row in the database
    /// with the same primary key as the <see cref="BuildUriRow"/>.
    /// </summary>
    /// <param name="value"><see cref="BuildUriRow"/> to delete.</param>
    /// <returns>True if the delete was successful, false otherwise.</returns>
    public bool Delete(BuildUriRow value) {
      return DeleteByPrimaryKey(value.BuildUriID);
    }

    /// <summary>
    /// Delete a single record based on the table's primary key.
    /// </summary>
    /// <param name="buildUriID">The primary key for this row.</param>
    /// <returns>True if the delete was successful, false otherwise.</returns>
    public virtual bool DeleteByPrimaryKey(int buildUriID) {
      string whereSql = "[BuildUriID]=" + _db.CreateSqlParameterName(BuildUriIDColumnName);
      IDbCommand cmd = CreateDeleteCommand(whereSql);
      AddParameter(cmd, BuildUriIDColumnName, buildUriID);
      // True when at least one row was deleted. False when the key was not found.
      return (0 < cmd.ExecuteNonQuery());
    }

    /// <summary>
    /// Delete the rows which match the given WHERE clause.
    /// </summary>
    /// <param name="whereSql">The rows which get deleted.</param>
    /// <returns>The number of rows deleted.</returns>
    public int Delete(string whereSql) {
      return CreateDeleteCommand(whereSql).ExecuteNonQuery();
    }
    
    /// <summary>
    /// Creates an SQL DELETE command for deleting rows.
    /// </summary>
    /// <param name="whereSql">An optional WHERE clause which does not include the 'WHERE' keyword.</param>
    /// <returns>The SQL command to execute.</returns>
    protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
      string sql = "DELETE FROM [dbo].[BuildUri]";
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
      // An empty clause deletes every BuildUri row.
      return Delete("");
    }

    protected BuildUriRow[] MapRecords(IDbCommand command) {
      using (IDataReader reader = _db.ExecuteReader(command)) {
        return MapRecords(reader);
      }
    }

    protected BuildUriRow[] MapRecords(IDataReader reader) {
      int totalRecordCount = -1;
      return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
    }

    /// <summary>
    /// Reads data from an IDataReader into an array of <see cref="BuildUriRow"/> objects.
    /// </summary>
    /// <param name="reader">The IDataReader that will be read from.</param>
    /// <param name="startIndex">The recordset index from which to start mapping.</param>
    /// <param name="length">The number of records to map from the recordset.</param>
    /// <param name="totalRecordCount">If this value is set to 0, the number of records read will be returned in this variable; otherwise it is set to -1.</param>
    /// <returns>
    /// An array of <see cref="BuildUriRow"/> containing the rows  form the  database.
    /// </returns>
    /// <exception cref="ArgumentOutOfRangeException">If either <c>startIndex</c> or <c>length</c> is less than zero.</exception>
    protected virtual BuildUriRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
    
      if (0 > startIndex) {
        throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
      }
    
      if (0 > length) {
        throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
      }
    
      int buildUriID_index = reader.GetOrdinal(BuildUriIDColumnName);
      int project_index = reader.GetOrdinal(ProjectColumnName);
      int build_index = reader.GetOrdinal(BuildColumnName);
      int uRI_index = reader.GetOrdinal(URIColumnName);

      System.Collections.ArrayList recordsArrayList = new System.Collections.ArrayList();
      // The first row after skipping startIndex rows gets index 1. Rows with index 0 or less are
      // skipped.
      int currentIndex = -startIndex;
      
      while (reader.Read()) {
        currentIndex++;
    
        if (currentIndex <= 0 || currentIndex > length) {
          continue;
        }
    
        BuildUriRow record= new BuildUriRow();
        recordsArrayList.Add(record);

        record.BuildUriID = Convert.ToInt32(reader.GetValue(buildUriID_index));
        record.Project = Convert.ToString(reader.GetValue(project_index));
        record.Build = Convert.ToString(reader.GetValue(build_index));
        record.URI = Convert.ToString(reader.GetValue(uRI_index));
    
        // The loop breaks early once length rows are kept, unless a total count was asked for.
        if (currentIndex == length && totalRecordCount != 0) {
          break;
        }
      }
      // The count is written back only when the caller passed 0. For example, startIndex 10 with
      // 25 matching rows gives 25. Any other input gives -1.
      totalRecordCount = (totalRecordCount == 0? currentIndex + startIndex: -1);
      BuildUriRow[] recordsArray = (BuildUriRow[]) recordsArrayList.ToArray(typeof(BuildUriRow));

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

      int fieldCount = reader.FieldCount;
      int currentIndex = -startIndex;
      DataTable recordsTable = CreateDataTable();
      
      recordsTable.BeginLoadData();
    
      object[] values = new object[fieldCount];
    
      while (reader.Read()) {
        currentIndex++;
    
        if (currentIndex <= 0 || currentIndex > length) {
          continue;
        }
    
        reader.GetValues(values);
        // LoadDataRow places values by position, so the SELECT * column order must match
        // CreateDataTable. Rows are loaded as Unchanged.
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
    /// Maps the given <see cref="DataRow"/> instance into a <see cref="BuildUriRow"/> instance.
    /// </summary>
    /// <param name="row">The <see cref="DataRow"/> instance to map.</param>
    /// <returns>A <see cref="BuildUriRow"/> instance that was created from the given <see cref="DataRow"/>.</returns>
    protected virtual BuildUriRow MapRow(DataRow row) {
      BuildUriRow mappedObject = new BuildUriRow();
    
      DataTable dataTable = row.Table;
      DataColumn dataColumn;
    
      dataColumn = dataTable.Columns[BuildUriIDColumnName];
      if (!row.IsNull(dataColumn)) {
        mappedObject.BuildUriID = (int) row[dataColumn];
      }
    
      dataColumn = dataTable.Columns[ProjectColumnName];
      if (!row.IsNull(dataColumn)) {
        mappedObject.Project = (string) row[dataColumn];
      }
    
      dataColumn = dataTable.Columns[BuildColumnName];
      if (!row.IsNull(dataColumn)) {
        mappedObject.Build = (string) row[dataColumn];
      }
    
      dataColumn = dataTable.Columns[URIColumnName];
      if (!row.IsNull(dataColumn)) {
        mappedObject.URI = (string) row[dataColumn];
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
      dataTable.TableName = "BuildUri";
      DataColumn column;
    
      // AutoIncrement gives local placeholder keys to new rows. The real key comes from the
      // database on Insert, and these placeholders are not sent.
      column = dataTable.Columns.Add(BuildUriIDColumnName, typeof(int));
      column.AllowDBNull = false;
      column.ReadOnly = true;
      column.Unique = true;
      column.AutoIncrement = true;
      column.AutoIncrementSeed = -1;
      column.AutoIncrementStep = -1;
    
      column = dataTable.Columns.Add(ProjectColumnName, typeof(string));
      column.MaxLength = 255;
      column.AllowDBNull = false;
    
      column = dataTable.Columns.Add(BuildColumnName, typeof(string));
      column.MaxLength = 255;
      column.AllowDBNull = false;
    
      column = dataTable.Columns.Add(URIColumnName, typeof(string));
      column.MaxLength = 255;
      column.AllowDBNull = false;
    
      return dataTable;
    }

    /// <summary>
    /// Adds an IDataParameter to an IDbCommand for the 'BuildUri' table.
    /// </summary>
    /// <param name="cmd">IDbCommand to which the parameter will be added.</param>
    /// <param name="paramName">The name of the parameter to add.</param>
    /// <param name="value">The value to assign to this parameter.</param>
    /// <returns>A reference to the IDataParameter that was added to the command.</returns>
    protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
      // An unknown column name throws here, so every name used in the SQL needs a case in this
      // switch.
      switch (paramName) {
        case BuildUriIDColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
        case ProjectColumnName: return _db.AddParameter(cmd, paramName, DbType.String, value);
        case BuildColumnName: return _db.AddParameter(cmd, paramName, DbType.String, value);
        case URIColumnName: return _db.AddParameter(cmd, paramName, DbType.String, value);
        default: throw new ArgumentException("Unknown parameter name (" + paramName + ").");
      }
    }
  }
}
