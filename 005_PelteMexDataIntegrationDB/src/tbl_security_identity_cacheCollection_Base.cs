namespace PelteMex.Data.IntegrationDB {
  using System;
  using System.Collections;
  using System.Data;

  /// <summary>
  /// The base collection class for the [tbl_security_identity_cache] table.
  /// </summary>
  [Serializable]
  public abstract class tbl_security_identity_cacheCollection_Base {
    /// <summary>
    /// The &apos;sid&apos; column (type: string, length: 256) name.
    /// </summary>
    public const string SidColumnName = "sid";
    /// <summary>
    /// The &apos;type&apos; column (type: System.Byte) name.
    /// </summary>
    public const string TypeColumnName = "type";
    /// <summary>
    /// The &apos;display_name&apos; column (type: string, length: 256) name.
    /// </summary>
    public const string Display_nameColumnName = "display_name";
    /// <summary>
    /// The &apos;description&apos; column (type: string, length: 1024) name.
    /// </summary>
    public const string DescriptionColumnName = "description";
    /// <summary>
    /// The &apos;domain&apos; column (type: string, length: 256) name.
    /// </summary>
    public const string DomainColumnName = "domain";
    /// <summary>
    /// The &apos;account_name&apos; column (type: string, length: 256) name.
    /// </summary>
    public const string Account_nameColumnName = "account_name";
    /// <summary>
    /// The &apos;distinguished_name&apos; column (type: string, length: 1024) name.
    /// </summary>
    public const string Distinguished_nameColumnName = "distinguished_name";
    /// <summary>
    /// The &apos;mail_address&apos; column (type: string, length: 256) name.
    /// </summary>
    public const string Mail_addressColumnName = "mail_address";
    /// <summary>
    /// The &apos;special_type&apos; column (type: System.Byte) name.
    /// </summary>
    public const string Special_typeColumnName = "special_type";
    /// <summary>
    /// The &apos;last_update&apos; column (type: System.DateTime) name.
    /// </summary>
    public const string Last_updateColumnName = "last_update";
    /// <summary>
    /// The &apos;hash_distinguished_name&apos; column (type: int) name.
    /// </summary>
    public const string Hash_distinguished_nameColumnName = "hash_distinguished_name";
    /// <summary>
    /// The &apos;hash_domain&apos; column (type: int) name.
    /// </summary>
    public const string Hash_domainColumnName = "hash_domain";
    /// <summary>
    /// The &apos;sequence_id&apos; column (type: int) name.
    /// </summary>
    public const string Sequence_idColumnName = "sequence_id";
    /// <summary>
    /// The &apos;deleted&apos; column (type: bool) name.
    /// </summary>
    public const string DeletedColumnName = "deleted";
    /// <summary>
    /// This is set once by the constructor and used for every command and reader in the class.
    /// </summary>
    private TfsIntegration _db;

    /// <summary>
    /// Creates a new <see cref="tbl_security_identity_cacheCollection_Base"/> instance.
    /// </summary>
    /// <param name="db">The <see cref="TfsIntegration"/> implementation instance to use.</param>
    public tbl_security_identity_cacheCollection_Base(global::PelteMex.Data.IntegrationDB.TfsIntegration db) {
      this._db = db;
    }

    /// <summary>
    /// The underlying <see cref="TfsIntegration"/> instance.
    /// </summary>
    protected TfsIntegration Database {
      get {
        return _db;
      }
    }

    #region GetAll / GetAllAsDataTable
    /// <summary>
    /// Gets all <see cref="tbl_security_identity_cacheRow"/> records from the database.
    /// </summary>
    /// <returns>An array containing all <see cref="tbl_security_identity_cacheRow"/> records in the database.</returns>
    public virtual tbl_security_identity_cacheRow[] GetAll() {
      return MapRecords(CreateGetAllCommand());
    }

    /// <summary>
    /// Gets all <see cref="tbl_security_identity_cacheRow"/> records from the database.
    /// </summary>
    /// <returns>A <see cref="DataTable"/> containing all <see cref="tbl_security_identity_cacheRow"/> records in the database.</returns>
    public virtual DataTable GetAllAsDataTable() {
      return MapRecordsToDataTable(CreateGetAllCommand());
    }

    /// <summary>
    /// Creates a command object for getting all the records in the [tbl_security_identity_cache] table.
    /// </summary>
    /// <returns>A command object.</returns>
    protected virtual IDbCommand CreateGetAllCommand() {
      return CreateGetCommand(null, null);
    }
    #endregion

    #region Get(...)

    /// <summary>
    /// Gets the <see cref="tbl_security_identity_cacheRow"/>s in the database filtered by the given criteria.
    /// </summary>
    /// <param name="whereSql">A filter to be used in the WHERE clause of the underlying SQL statement.</param>
    /// <returns>A <see cref="tbl_security_identity_cacheRow"/> instance or null if not found.</returns>
    public tbl_security_identity_cacheRow GetRow(string whereSql) {
      int totalRecordCount = -1;
      // The range is limited to one row and no total is asked for, so the reader stops after the
      // first match. If the filter matches more than one row, the row returned depends on the
      // unspecified order, because no ORDER BY is given.
      tbl_security_identity_cacheRow[] results = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
      return (0 == results.Length) ? null : results[0];
    }

    /// <summary>
    /// Gets an array of <see cref="tbl_security_identity_cacheRow"/>s in the database filtered and sorted by the given criteria.
    /// </summary>
    /// <param name="whereSql">A filter to be used in the WHERE clause of the underlying SQL statement.</param>
    /// <param name="orderBySql">A sort expression to be used in the ORDER BY clause of the underlying SQL statement.</param>
    /// <returns>An array of <see cref="tbl_security_identity_cacheRow"/> instances.</returns>
    public tbl_security_identity_cacheRow[] GetAsArray(string whereSql, string orderBySql) {
      int totalRecordCount = -1;
      return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
    }

    /// <summary>
    /// Gets an array of <see cref="tbl_security_identity_cacheRow"/>s in the database filtered and sorted by the given criteria.
    /// </summary>
    /// <param name="whereSql">A filter to be used in the WHERE clause of the underlying SQL statement.</param>
    /// <param name="orderBySql">A sort expression to be used in the ORDER BY clause of the underlying SQL statement.</param>
    /// <param name="startIndex">The zero-based index of the first record to retrieve.</param>
    /// <param name="length">The maximum number of records to retrieve.</param>
    /// <param name="totalRecordCount">Pass 0 to request the total number of records in the database matching the given filter; it then returns that number, otherwise -1.</param>
    /// <returns>An array of <see cref="tbl_security_identity_cacheRow"/> instances.</returns>
    public virtual tbl_security_identity_cacheRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
      // The reader is disposed when mapping finishes, even if mapping throws. Only the mapped
      // array leaves the using block.
      using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
        return MapRecords(reader, startIndex, length, ref totalRecordCount);
      }
    }

    /// <summary>
    /// Gets a DataTable containing all the <see cref="tbl_security_identity_cacheRow"/>s in the database filtered and sorted by the given criteria.
    /// </summary>
    /// <param name="whereSql">A filter to be used in the WHERE clause of the underlying SQL statement.</param>
    /// <param name="orderBySql">A sort expression to be used in the ORDER BY clause of the underlying SQL statement.</param>
    /// <returns>A DataTable.</returns>
    public DataTable GetAsDataTable(string whereSql, string orderBySql) {
      int totalRecordCount = -1;
      return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
    }

    /// <summary>
    /// Gets a DataTable containing all <see cref="tbl_security_identity_cacheRow"/>s in the database filtered and sorted by the given criteria.
    /// </summary>
    /// <param name="whereSql">A filter to be used in the WHERE clause of the underlying SQL statement.</param>
    /// <param name="orderBySql">A sort expression to be used in the ORDER BY clause of the underlying SQL statement.</param>
    /// <param name="startIndex">The zero-based index of the first record to retrieve.</param>
    /// <param name="length">The maximum number of records to retrieve.</param>
    /// <param name="totalRecordCount">Pass 0 to request the total number of records in the database matching the given filter; it then returns that number, otherwise -1.</param>
    /// <returns>A DataTable.</returns>
    public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
      using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
        return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
      }
    }

    /// <summary>
    /// Creates a command object with the given filtering and sorting criteria.
    /// </summary>
    /// <param name="whereSql">A filter to be used in the WHERE clause of the underlying SQL statement.</param>
    /// <param name="orderBySql">A sort expression to be used in the ORDER BY clause of the underlying SQL statement.</param>
    /// <returns>A command object.</returns>
    protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
      // whereSql and orderBySql are added to the statement as raw SQL text. Callers must build
      // them only from values they control, or bind any values as parameters the way
      // GetByPrimaryKey does.
      string sql = "SELECT * FROM [dbo].[tbl_security_identity_cache]";
      // A null or empty filter leaves the statement without a WHERE clause, so all rows are
      // selected.
      if ((null != whereSql) && (0 < whereSql.Length)) {
        sql = sql + " WHERE " + whereSql;
      }
      if ((null != orderBySql) && (0 < orderBySql.Length)) {
        sql = sql + " ORDER BY " + orderBySql;
      }
      return _db.CreateCommand(sql);
    }

    /// <summary>
    /// Gets a record from the [tbl_security_identity_cache] table by its primary key.
    /// </summary>
    /// <param name="sid">The value to search for in the Sid column.</param>
    public virtual tbl_security_identity_cacheRow GetByPrimaryKey(string sid) {
      // Only the key is passed as a parameter, so the value is never written into the SQL text.
      // Sid is sent as a DbType.AnsiString, as AddParameter sets.
      string sql = "[sid]=" + _db.CreateSqlParameterName("Sid");
      IDbCommand cmd = CreateGetCommand(sql, null);
      AddParameter(cmd, "Sid", sid);
      tbl_security_identity_cacheRow[] records = MapRecords(cmd);
      // sid is the primary key, so at most one row can match. When there is no match the result is
      // null.
      return (0 < records.Length) ? records[0] : null;
    }
    #endregion

    #region Insert(...)

    /// <summary>
    /// Inserts a <see cref="tbl_security_identity_cacheRow"/> record into the database.
    /// </summary>
    /// <param name="value">A <see cref="tbl_security_identity_cacheRow"/> instance.</param>
    public virtual void Insert(tbl_security_identity_cacheRow value) {
      string sql = "INSERT INTO [dbo].[tbl_security_identity_cache] ([sid], [type], [display_name], [description], [domain], [account_name], [distinguished_name], [mail_address], [special_type], [last_update], [hash_distinguished_name], [hash_domain], [sequence_id], [deleted]) VALUES ("
        + _db.CreateSqlParameterName("Sid") + ", "
        + _db.CreateSqlParameterName("Type") + ", "
        + _db.CreateSqlParameterName("Display_name") + ", "
        + _db.CreateSqlParameterName("Description") + ", "
        + _db.CreateSqlParameterName("Domain") + ", "
        + _db.CreateSqlParameterName("Account_name") + ", "
        + _db.CreateSqlParameterName("Distinguished_name") + ", "
        + _db.CreateSqlParameterName("Mail_address") + ", "
        + _db.CreateSqlParameterName("Special_type") + ", "
        + _db.CreateSqlParameterName("Last_update") + ", "
        + _db.CreateSqlParameterName("Hash_distinguished_name") + ", "
        + _db.CreateSqlParameterName("Hash_domain") + ", "
        + _db.CreateSqlParameterName("Sequence_id") + ", "
        + _db.CreateSqlParameterName("Deleted") + ")";
      IDbCommand cmd = _db.CreateCommand(sql);
      AddParameter(cmd, "Sid", value.Sid);
      AddParameter(cmd, "Type", value.Type);
      AddParameter(cmd, "Display_name", value.Display_name);
      AddParameter(cmd, "Description", value.Description);
      AddParameter(cmd, "Domain", value.Domain);
      AddParameter(cmd, "Account_name", value.Account_name);
      AddParameter(cmd, "Distinguished_name", value.Distinguished_name);
      AddParameter(cmd, "Mail_address", value.Mail_address);
      AddParameter(cmd, "Special_type", value.Special_type);
      // DBNull is sent in place of the property value whenever the matching Is...Null flag is set.
      // Only these three nullable columns are checked. The other columns always send the property
      // value as it is.
      AddParameter(cmd, "Last_update", value.IsLast_updateNull ? DBNull.Value : (object) value.Last_update);
      AddParameter(cmd, "Hash_distinguished_name", value.IsHash_distinguished_nameNull ? DBNull.Value : (object) value.Hash_distinguished_name);
      AddParameter(cmd, "Hash_domain", value.IsHash_domainNull ? DBNull.Value : (object) value.Hash_domain);
      AddParameter(cmd, "Sequence_id", value.Sequence_id);
      AddParameter(cmd, "Deleted", value.Deleted);
      cmd.ExecuteNonQuery();
    }
    #endregion

    #region Update(...)

    /// <summary>
    /// Updates a record in the database with new values.
    /// </summary>
    /// <param name="value">An <see cref="tbl_security_identity_cacheRow"/> instance that contains the new values.</param>
    /// <returns>True if the record was updated and false otherwise.</returns>
    public virtual bool Update(tbl_security_identity_cacheRow value) {
      string sql = "UPDATE [dbo].[tbl_security_identity_cache] SET [type]=" + _db.CreateSqlParameterName("Type") + ", [display_name]=" + _db.CreateSqlParameterName("Display_name") + ", [description]=" + _db.CreateSqlParameterName("Description") + ", [domain]=" + _db.CreateSqlParameterName("Domain") + ", [account_name]=" + _db.CreateSqlParameterName("Account_name") + ", [distinguished_name]=" + _db.CreateSqlParameterName("Distinguished_name") + ", [mail_address]=" + _db.CreateSqlParameterName("Mail_address") + ", [special_type]=" + _db.CreateSqlParameterName("Special_type") + ", [last_update]=" + _db.CreateSqlParameterName("Last_update") + ", [hash_distinguished_name]=" + _db.CreateSqlParameterName("Hash_distinguished_name") + ", [hash_domain]=" + _db.CreateSqlParameterName("Hash_domain") + ", [sequence_id]=" + _db.CreateSqlParameterName("Sequence_id") + ", [deleted]=" + _db.CreateSqlParameterName("Deleted") + " WHERE [sid]=" + _db.CreateSqlParameterName("Sid");
      IDbCommand cmd = _db.CreateCommand(sql);
      AddParameter(cmd, "Type", value.Type);
      AddParameter(cmd, "Display_name", value.Display_name);
      AddParameter(cmd, "Description", value.Description);
      AddParameter(cmd, "Domain", value.Domain);
      AddParameter(cmd, "Account_name", value.Account_name);
      AddParameter(cmd, "Distinguished_name", value.Distinguished_name);
      AddParameter(cmd, "Mail_address", value.Mail_address);
      AddParameter(cmd, "Special_type", value.Special_type);
      AddParameter(cmd, "Last_update", value.IsLast_updateNull ? DBNull.Value : (object) value.Last_update);
      AddParameter(cmd, "Hash_distinguished_name", value.IsHash_distinguished_nameNull ? DBNull.Value : (object) value.Hash_distinguished_name);
      AddParameter(cmd, "Hash_domain", value.IsHash_domainNull ? DBNull.Value : (object) value.Hash_domain);
      AddParameter(cmd, "Sequence_id", value.Sequence_id);
      AddParameter(cmd, "Deleted", value.Deleted);
      // Sid is the key in the WHERE clause and is not part of the SET list, so an Update cannot
      // change a record's key. A record whose key is changed will not be found.
      AddParameter(cmd, "Sid", value.Sid);
      // The result is true only when at least one row matched Sid.
      return (0 < cmd.ExecuteNonQuery());
    }

    /// <summary>
    /// Updates the <see cref="tbl_security_identity_cacheRow"/> records in the database whose row state is modified with the
    /// current <see cref="tbl_security_identity_cacheRow"/> records in the given DataTable. 
    /// </summary>
    /// <param name="table">A DataTable of <see cref="tbl_security_identity_cacheRow"/> records.</param>
    public void Update(DataTable table) {
      Update(table, true);
    }

    /// <summary>
    /// Updates the <see cref="tbl_security_identity_cacheRow"/> records in the database whose row state is modified with the
    /// current <see cref="tbl_security_identity_cacheRow"/> records in the given DataTable.
    /// </summary>
    /// <param name="table">A DataTable of <see cref="tbl_security_identity_cacheRow"/> records.</param>
    /// <param name="acceptChanges">Determines whether to commit changes to the DataTable after each successful Insert/Update/Delete.</param>
    public virtual void Update(DataTable table, bool acceptChanges) {
      DataRowCollection rows = table.Rows;
      // Rows are walked from last to first because AcceptChanges on a Deleted row takes it out of
      // the collection. Going in forward order would skip the row that moves into the freed index.
      for (int i = rows.Count - 1; 0 <= i; i--) {
        DataRow row = rows[i];
        // Rows in the Unchanged or Detached state are left alone.
        switch (row.RowState) {
          case DataRowState.Added:
            // Rows are mapped by the column names of CreateDataTable. A table whose columns are
            // named differently gets a null DataColumn, and the IsNull check in MapRow then
            // throws.
            Insert(MapRow(row));
            if (acceptChanges) {
              row.AcceptChanges();
            }
            break;
          case DataRowState.Deleted:
            // The value of a Deleted row cannot be read, so the row is restored first to get Sid
            // back. In the finally block it is marked Deleted again even if the database delete
            // throws, so the table keeps the pending deletion.
            row.RejectChanges();
            try {
              // The column is read by its DataTable name, "Sid", not by the database name. The
              // DataTable must therefore come from CreateDataTable or use the same column names.
              DeleteByPrimaryKey((string) row["Sid"]);
            } finally {
              row.Delete();
            }
            if (acceptChanges) {
              row.AcceptChanges();
            }
            break;
          case DataRowState.Modified:
            // If no record has this Sid, Update returns false. The result is ignored and the row
            // is still accepted.
            Update(MapRow(row));
            if (acceptChanges) {
              row.AcceptChanges();
            }
            break;
        }
      }
    }
    #endregion

    #region Delete(...)

    /// <summary>
    /// Deletes all records in the database with the same primary key as the given value.
    /// </summary>
    /// <param name="value">A <see cref="tbl_security_identity_cacheRow"/> instance.</param>
    /// <returns>True if one or more records were deleted and false otherwise.</returns>
    public bool Delete(tbl_security_identity_cacheRow value) {
      return DeleteByPrimaryKey(value.Sid);
    }

    /// <summary>
    /// Deletes a single record from the database by its primary key.
    /// </summary>
    /// <param name="sid">The value to search for in the Sid column.</param>
    /// <returns>True if a record was deleted and false otherwise.</returns>
    public virtual bool DeleteByPrimaryKey(string sid) {
      string sql = "[sid]=" + _db.CreateSqlParameterName("Sid");
      IDbCommand cmd = CreateDeleteCommand(sql);
      AddParameter(cmd, "Sid", sid);
      // This returns true when at least one row was removed.
      return (0 < cmd.ExecuteNonQuery());
    }

    /// <summary>
    /// Deletes all rows in the [tbl_security_identity_cache] table that match the criteria of the given SQL filter.
    /// </summary>
    /// <param name="whereSql">The filter to limit deleted rows.</param>
    /// <returns>The number of deleted rows.</returns>
    public int Delete(string whereSql) {
      return CreateDeleteCommand(whereSql).ExecuteNonQuery();
    }

    /// <summary>
    /// Creates a command object that deletes all rows in the [tbl_security_identity_cache] table that match the criteria of the given SQL filter.
    /// </summary>
    /// <param name="whereSql">The filter to limit deleted rows.</param>
    /// <returns>A command object.</returns>
    protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
      string sql = "DELETE FROM [dbo].[tbl_security_identity_cache]";
      // A null or empty filter produces a DELETE with no WHERE clause, which removes every row in
      // the table. DeleteAll depends on this.
      if ((null != whereSql) && (0 < whereSql.Length)) {
        sql = sql + " WHERE " + whereSql;
      }
      return _db.CreateCommand(sql);
    }

    /// <summary>
    /// Deletes all rows in the [tbl_security_identity_cache] table.
    /// </summary>
    /// <returns>The number of rows deleted.</returns>
    public int DeleteAll() {
      // An empty filter makes CreateDeleteCommand leave out the WHERE clause.
      return Delete(string.Empty);
    }
    #endregion

    #region Record Mapping

    /// <summary>
    /// Maps the records produced by the given command to <see cref="tbl_security_identity_cacheRow"/> instances.
    /// </summary>
    /// <param name="command">The command object that is executed to produce the given data reader.</param>
    /// <returns>An array of mapped records.</returns>
    protected tbl_security_identity_cacheRow[] MapRecords(IDbCommand command) {
      using (IDataReader reader = _db.ExecuteReader(command)) {
        return MapRecords(reader);
      }
    }

    /// <summary>
    /// Maps the records in the given data reader to <see cref="tbl_security_identity_cacheRow"/> instances.
    /// </summary>
    /// <param name="reader">A data reader containing the desired record(s) as its first result set.</param>
    /// <returns>An array of mapped records.</returns>
    protected tbl_security_identity_cacheRow[] MapRecords(IDataReader reader) {
      int totalRecordCount = -1;
      return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
    }

    /// <summary>
    /// Maps the records in the first result set of the given data reader to the specified range of the underlying collection.
    /// </summary>
    /// <param name="reader">A data reader with the desired record(s) in its first result set.</param>
    /// <param name="startIndex">The inclusive starting position of the range to map.</param>
    /// <param name="length">The maximum number of records to map.</param>
    /// <param name="totalRecordCount">Pass 0 to request the total number of records in the result set of the data reader; it then returns that number, otherwise -1.</param>
    /// <returns>An array of mapped records.</returns>
    protected virtual tbl_security_identity_cacheRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
      // Negative arguments are rejected before the reader is touched. A length of int.MaxValue is
      // used as meaning "no upper limit".
      if (0 > startIndex) { throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero."); }
      if (0 > length) { throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero."); }
      // Ordinals are looked up once, by the database column name, before the loop. This way the
      // mapping does not depend on the column order of SELECT *.
      int sidColumnIndex = reader.GetOrdinal(SidColumnName);
      int typeColumnIndex = reader.GetOrdinal(TypeColumnName);
      int display_nameColumnIndex = reader.GetOrdinal(Display_nameColumnName);
      int descriptionColumnIndex = reader.GetOrdinal(DescriptionColumnName);
      int domainColumnIndex = reader.GetOrdinal(DomainColumnName);
      int account_nameColumnIndex = reader.GetOrdinal(Account_nameColumnName);
      int distinguished_nameColumnIndex = reader.GetOrdinal(Distinguished_nameColumnName);
      int mail_addressColumnIndex = reader.GetOrdinal(Mail_addressColumnName);
      int special_typeColumnIndex = reader.GetOrdinal(Special_typeColumnName);
      int last_updateColumnIndex = reader.GetOrdinal(Last_updateColumnName);
      int hash_distinguished_nameColumnIndex = reader.GetOrdinal(Hash_distinguished_nameColumnName);
      int hash_domainColumnIndex = reader.GetOrdinal(Hash_domainColumnName);
      int sequence_idColumnIndex = reader.GetOrdinal(Sequence_idColumnName);
      int deletedColumnIndex = reader.GetOrdinal(DeletedColumnName);
      System.Collections.ArrayList results = new ArrayList();
      // currentIndex starts at minus startIndex so that the first startIndex rows read leave it at
      // zero or below and are skipped; row number startIndex+1 brings it to 1. With startIndex 20
      // and length 10, rows 21 to 30 of the reader are mapped, as currentIndex runs from 1 to 10.
      int currentIndex = -startIndex;
      while (reader.Read()) {
        currentIndex++;
        // A length of 0 maps no rows, but the loop still runs through the reader. If no total was
        // asked for, the break below is never reached, because currentIndex never equals 0 inside
        // this branch.
        if ((0 < currentIndex) && (currentIndex <= length)) {
          tbl_security_identity_cacheRow record = new tbl_security_identity_cacheRow();
          results.Add(record);
          record.Sid = Convert.ToString(reader.GetValue(sidColumnIndex));
          record.Type = Convert.ToByte(reader.GetValue(typeColumnIndex));
          record.Display_name = Convert.ToString(reader.GetValue(display_nameColumnIndex));
          record.Description = Convert.ToString(reader.GetValue(descriptionColumnIndex));
          // Domain, Last_update and the two hash columns are the only columns tested for DBNull.
          // For Domain, a NULL leaves the property at its default. The other columns are converted
          // without such a check.
          if (!reader.IsDBNull(domainColumnIndex)) {
            record.Domain = Convert.ToString(reader.GetValue(domainColumnIndex));
          }
          record.Account_name = Convert.ToString(reader.GetValue(account_nameColumnIndex));
          record.Distinguished_name = Convert.ToString(reader.GetValue(distinguished_nameColumnIndex));
          record.Mail_address = Convert.ToString(reader.GetValue(mail_addressColumnIndex));
          record.Special_type = Convert.ToByte(reader.GetValue(special_typeColumnIndex));
          if (!reader.IsDBNull(last_updateColumnIndex)) {
            record.Last_update = Convert.ToDateTime(reader.GetValue(last_updateColumnIndex));
          }
          if (!reader.IsDBNull(hash_distinguished_nameColumnIndex)) {
            record.Hash_distinguished_name = Convert.ToInt32(reader.GetValue(hash_distinguished_nameColumnIndex));
          }
          if (!reader.IsDBNull(hash_domainColumnIndex)) {
            record.Hash_domain = Convert.ToInt32(reader.GetValue(hash_domainColumnIndex));
          }
          record.Sequence_id = Convert.ToInt32(reader.GetValue(sequence_idColumnIndex));
          record.Deleted = Convert.ToBoolean(reader.GetValue(deletedColumnIndex));
          // Reading stops at the last wanted row only when no total was asked for. When the caller
          // passed 0 the loop keeps reading to the end, so that currentIndex can give the full
          // count.
          if ((currentIndex == length) && (0 != totalRecordCount)) {
            break;
          }
        }
      }
      // After the loop currentIndex plus startIndex is the number of rows read. With startIndex 20
      // and a reader of 57 rows, currentIndex ends at 37 and the total returned is 57. Any caller
      // that did not pass 0 gets -1 back.
      totalRecordCount = (0 == totalRecordCount) ? (currentIndex + startIndex) : -1;
      return (tbl_security_identity_cacheRow[]) results.ToArray(typeof(tbl_security_identity_cacheRow));
    }

    /// <summary>
    /// Maps the records produced by the given command to a <see cref="DataTable"/> instance.
    /// </summary>
    /// <param name="command">The command object that is executed to produce the given data reader.</param>
    /// <returns>A DataTable containing the results of the given command object's execution.</returns>
    protected DataTable MapRecordsToDataTable(IDbCommand command) {
      using (IDataReader reader = _db.ExecuteReader(command)) {
        return MapRecordsToDataTable(reader);
      }
    }

    /// <summary>
    /// Maps the records in the given data reader to a <see cref="DataTable"/> instance.
    /// </summary>
    /// <param name="reader">A data reader containing the desired record(s).</param>
    /// <returns>A DataTable containing the results of executing the given data reader's command object.</returns>
    protected DataTable MapRecordsToDataTable(IDataReader reader) {
      // The total is requested here, unlike the typed overload, which passes -1. As a result every
      // row is read even though the range is unbounded, and the count that comes back is thrown
      // away.
      int totalRecordCount = 0;
      return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
    }

    /// <summary>
    /// Maps the records in the first result set of the given data reader to the specified range of the underlying collection.
    /// </summary>
    /// <param name="reader">A data reader containing the desired record(s) in its first result set.</param>
    /// <param name="startIndex">The inclusive starting position of the range to map.</param>
    /// <param name="length">The maximum number of records to map.</param>
    /// <param name="totalRecordCount">Pass 0 to request the total number of records in the result set of the data reader; it then returns that number, otherwise -1.</param>
    /// <returns>A DataTable containing the results of the data reader's command object's execution.</returns>
    protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
      if (0 > startIndex) { throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero."); }
      if (0 > length) { throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero."); }
      int fieldCount = reader.FieldCount;
      int currentIndex = -startIndex;
      DataTable results = CreateDataTable();
      object[] values = new object[fieldCount];
      // Loading with BeginLoadData and EndLoadData turns off notifications and constraint checks
      // while the rows are added; they are checked again in EndLoadData. Passing true to
      // LoadDataRow leaves each row Unchanged, so a later Update(DataTable) will not write these
      // rows back.
      results.BeginLoadData();
      while (reader.Read()) {
        currentIndex++;
        if ((0 < currentIndex) && (currentIndex <= length)) {
          // values is allocated once and reused for every row. This works because LoadDataRow
          // copies the array into a new row. It relies on the reader's column order matching the
          // column order of CreateDataTable, because the two are matched by position and not by
          // name.
          reader.GetValues(values);
          results.LoadDataRow(values, true);
          // This uses the same early stop as the typed mapping: it breaks only when the caller did
          // not ask for a total.
          if ((currentIndex == length) && (0 != totalRecordCount)) {
            break;
          }
        }
      }
      results.EndLoadData();
      // This gives the same total as the typed mapping, or -1 when no total was asked for.
      totalRecordCount = (0 == totalRecordCount) ? (currentIndex + startIndex) : -1;
      return results;
    }

    /// <summary>
    /// Maps the given row to a record instance.
    /// </summary>
    /// <param name="row">The row to map.</param>
    protected virtual tbl_security_identity_cacheRow MapRow(DataRow row) {
      tbl_security_identity_cacheRow record = new tbl_security_identity_cacheRow();
      DataTable table = row.Table;
      DataColumn sidColumn = table.Columns["Sid"];
      // Each value is copied only when the cell is not null. Otherwise the record keeps the
      // default value of that property, and for Last_update and the hashes this is presumably what
      // the Is...Null flags report.
      if (!row.IsNull(sidColumn)) {
        record.Sid = (string) row[sidColumn];
      }
      DataColumn typeColumn = table.Columns["Type"];
      if (!row.IsNull(typeColumn)) {
        record.Type = (byte) row[typeColumn];
      }
      DataColumn display_nameColumn = table.Columns["Display_name"];
      if (!row.IsNull(display_nameColumn)) {
        record.Display_name = (string) row[display_nameColumn];
      }
      DataColumn descriptionColumn = table.Columns["Description"];
      if (!row.IsNull(descriptionColumn)) {
        record.Description = (string) row[descriptionColumn];
      }
      DataColumn domainColumn = table.Columns["Domain"];
      if (!row.IsNull(domainColumn)) {
        record.Domain = (string) row[domainColumn];
      }
      DataColumn account_nameColumn = table.Columns["Account_name"];
      if (!row.IsNull(account_nameColumn)) {
        record.Account_name = (string) row[account_nameColumn];
      }
      DataColumn distinguished_nameColumn = table.Columns["Distinguished_name"];
      if (!row.IsNull(distinguished_nameColumn)) {
        record.Distinguished_name = (string) row[distinguished_nameColumn];
      }
      DataColumn mail_addressColumn = table.Columns["Mail_address"];
      if (!row.IsNull(mail_addressColumn)) {
        record.Mail_address = (string) row[mail_addressColumn];
      }
      DataColumn special_typeColumn = table.Columns["Special_type"];
      if (!row.IsNull(special_typeColumn)) {
        record.Special_type = (byte) row[special_typeColumn];
      }
      DataColumn last_updateColumn = table.Columns["Last_update"];
      if (!row.IsNull(last_updateColumn)) {
        record.Last_update = (DateTime) row[last_updateColumn];
      }
      DataColumn hash_distinguished_nameColumn = table.Columns["Hash_distinguished_name"];
      if (!row.IsNull(hash_distinguished_nameColumn)) {
        record.Hash_distinguished_name = (int) row[hash_distinguished_nameColumn];
      }
      DataColumn hash_domainColumn = table.Columns["Hash_domain"];
      if (!row.IsNull(hash_domainColumn)) {
        record.Hash_domain = (int) row[hash_domainColumn];
      }
      DataColumn sequence_idColumn = table.Columns["Sequence_id"];
      if (!row.IsNull(sequence_idColumn)) {
        record.Sequence_id = (int) row[sequence_idColumn];
      }
      DataColumn deletedColumn = table.Columns["Deleted"];
      if (!row.IsNull(deletedColumn)) {
        record.Deleted = (bool) row[deletedColumn];
      }
      return record;
    }
    #endregion

    #region CreateDataTable
    /// <summary>
    /// Creates a DataTable with the appropriate structure to represent rows in the [tbl_security_identity_cache] table.
    /// </summary>
    protected virtual DataTable CreateDataTable() {
      DataTable results = new DataTable();
      results.TableName = "tbl_security_identity_cache";
      // Column names use the property-style names that MapRow and Update(DataTable) look up.
      // Caption holds the database column name. MaxLength and AllowDBNull follow the column sizes
      // and nullability given by the constants.
      DataColumn sidColumn = results.Columns.Add("Sid", typeof(string));
      sidColumn.Caption = SidColumnName;
      sidColumn.MaxLength = 256;
      sidColumn.AllowDBNull = false;
      DataColumn typeColumn = results.Columns.Add("Type", typeof(byte));
      typeColumn.Caption = TypeColumnName;
      typeColumn.AllowDBNull = false;
      DataColumn display_nameColumn = results.Columns.Add("Display_name", typeof(string));
      display_nameColumn.Caption = Display_nameColumnName;
      display_nameColumn.MaxLength = 256;
      display_nameColumn.AllowDBNull = false;
      DataColumn descriptionColumn = results.Columns.Add("Description", typeof(string));
      descriptionColumn.Caption = DescriptionColumnName;
      descriptionColumn.MaxLength = 1024;
      descriptionColumn.AllowDBNull = false;
      // Domain, Last_update and the two hash columns are left nullable, matching the DBNull
      // handling in MapRecords.
      DataColumn domainColumn = results.Columns.Add("Domain", typeof(string));
      domainColumn.Caption = DomainColumnName;
      domainColumn.MaxLength = 256;
      DataColumn account_nameColumn = results.Columns.Add("Account_name", typeof(string));
      account_nameColumn.Caption = Account_nameColumnName;
      account_nameColumn.MaxLength = 256;
      account_nameColumn.AllowDBNull = false;
      DataColumn distinguished_nameColumn = results.Columns.Add("Distinguished_name", typeof(string));
      distinguished_nameColumn.Caption = Distinguished_nameColumnName;
      distinguished_nameColumn.MaxLength = 1024;
      distinguished_nameColumn.AllowDBNull = false;
      DataColumn mail_addressColumn = results.Columns.Add("Mail_address", typeof(string));
      mail_addressColumn.Caption = Mail_addressColumnName;
      mail_addressColumn.MaxLength = 256;
      mail_addressColumn.AllowDBNull = false;
      DataColumn special_typeColumn = results.Columns.Add("Special_type", typeof(byte));
      special_typeColumn.Caption = Special_typeColumnName;
      special_typeColumn.AllowDBNull = false;
      DataColumn last_updateColumn = results.Columns.Add("Last_update", typeof(DateTime));
      last_updateColumn.Caption = Last_updateColumnName;
      DataColumn hash_distinguished_nameColumn = results.Columns.Add("Hash_distinguished_name", typeof(int));
      hash_distinguished_nameColumn.Caption = Hash_distinguished_nameColumnName;
      DataColumn hash_domainColumn = results.Columns.Add("Hash_domain", typeof(int));
      hash_domainColumn.Caption = Hash_domainColumnName;
      DataColumn sequence_idColumn = results.Columns.Add("Sequence_id", typeof(int));
      sequence_idColumn.Caption = Sequence_idColumnName;
      sequence_idColumn.AllowDBNull = false;
      DataColumn deletedColumn = results.Columns.Add("Deleted", typeof(bool));
      deletedColumn.Caption = DeletedColumnName;
      deletedColumn.AllowDBNull = false;
      return results;
    }
    #endregion

    /// <summary>
    /// Used internally to get the correct parameter type for the current data provider implementation.
    /// </summary>
    protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
      // Each column name maps to the DbType the provider needs. Sid alone is sent as an ANSI
      // string; the other text columns are sent as Unicode.
      switch (paramName) {
        case "Sid": return _db.AddParameter(cmd, paramName, DbType.AnsiString, value); 
        case "Type": return _db.AddParameter(cmd, paramName, DbType.Byte, value); 
        case "Display_name": return _db.AddParameter(cmd, paramName, DbType.String, value); 
        case "Description": return _db.AddParameter(cmd, paramName, DbType.String, value); 
        case "Domain": return _db.AddParameter(cmd, paramName, DbType.String, value); 
        case "Account_name": return _db.AddParameter(cmd, paramName, DbType.String, value); 
        case "Distinguished_name": return _db.AddParameter(cmd, paramName, DbType.String, value); 
        case "Mail_address": return _db.AddParameter(cmd, paramName, DbType.String, value); 
        case "Special_type": return _db.AddParameter(cmd, paramName, DbType.Byte, value); 
        case "Last_update": return _db.AddParameter(cmd, paramName, DbType.DateTime, value); 
        case "Hash_distinguished_name": return _db.AddParameter(cmd, paramName, DbType.Int32, value); 
        case "Hash_domain": return _db.AddParameter(cmd, paramName, DbType.Int32, value); 
        case "Sequence_id": return _db.AddParameter(cmd, paramName, DbType.Int32, value); 
        case "Deleted": return _db.AddParameter(cmd, paramName, DbType.Boolean, value); 
      }
      // A name that is not one of the fourteen column parameters reaches this line and throws, so
      // a new column must be added to this switch as well.
      throw new ArgumentException("Unknown parameter name (" + paramName + ").");
    }
  }
}
