using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.IntegrationDB {

  /// <summary>
	/// Represents a collection of "tbl_tmp_security_deleted_identities" rows.
	/// </summary>
	[Serializable()]
	public abstract class tbl_tmp_security_deleted_identitiesCollection_Base {

    // -----------------------------------------------------------------------
    // Constants
    // -----------------------------------------------------------------------
    /// <summary>SpId</summary>
    public const string SpIdColumnName = "SpId";
    /// <summary>Sid</summary>
    public const string SidColumnName = "sid";
    /// <summary>Used</summary>
    public const string UsedColumnName = "used";

    // -----------------------------------------------------------------------
    // Fields
    // -----------------------------------------------------------------------
    private TfsIntegration _db;

    // -----------------------------------------------------------------------
    // Constructors
    // -----------------------------------------------------------------------
    /// <summary>
		/// Constructs a new collection.
		/// </summary>
		/// <param name="db"></param>
		public tbl_tmp_security_deleted_identitiesCollection_Base(TfsIntegration db) {
			_db = db;
		}

    // -----------------------------------------------------------------------
    // Public properties
    // -----------------------------------------------------------------------

    /// <summary>
		/// Gets the database.
		/// </summary>
		protected TfsIntegration Database {
			get { return _db; }
		}

    /// <summary>
		/// Gets an array of all the rows in this collection.
		/// </summary>
		/// <returns>Array of all the rows in this collection.</returns>
    public virtual tbl_tmp_security_deleted_identitiesRow[] GetAll() {
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// Gets a DataTable with all the rows in this collection.
		/// </summary>
		/// <returns>DataTable in the same structure as the underlying table with all the rows in this collection.</returns>
		public virtual DataTable GetAllAsDataTable() {
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
    /// <summary>
    /// No filter and no order, so the returned rows come back in whatever order the server chooses.
    /// </summary>
    protected virtual IDbCommand CreateGetAllCommand() {
			return CreateGetCommand(null, null);
		}

    public tbl_tmp_security_deleted_identitiesRow GetRow(string whereSql) {
			// Asking for length 1 lets the mapper stop after the first match. -1 means the total
			// count is not requested, so the reader is not drained.
			int totalRecordCount = -1;
      // whereSql is inserted into the statement verbatim; any values in it should be bound through
      // parameters rather than concatenated.
      tbl_tmp_security_deleted_identitiesRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return (0 < rows.Length ? rows[0] : null);
		}

		/// <summary>
		/// Gets an array of all the rows in this collection that match the specified <paramref name="whereSql"/> 
		/// and <paramref name="orderBySql"/>.
		/// </summary>
		/// <param name="whereSql">SQL WHERE clause (do not include WHERE keyword) or null for no filter.</param>
		/// <param name="orderBySql">SQL ORDER BY clause (do not include ORDER BY keyword) or null for no order.</param>
		/// <returns>Array of rows matching the <paramref name="whereSql"/> and <paramref name="orderBySql"/>.</returns>
    public tbl_tmp_security_deleted_identitiesRow[] GetAsArray(string whereSql, string orderBySql) {
			// The int.MaxValue length together with a -1 count returns every matching row.
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets an array of all the rows in this collection that match the specified <paramref name="whereSql"/> 
		/// and <paramref name="orderBySql"/>, and skips the first <paramref name="startIndex"/> rows and limits the
		/// array to containing at most <paramref name="length"/> rows.
		/// </summary>
		/// <param name="whereSql">SQL WHERE clause (do not include WHERE keyword) or null for no filter.</param>
		/// <param name="orderBySql">SQL ORDER BY clause (do not include ORDER BY keyword) or null for no order.</param>
		/// <param name="startIndex">Starting index (zero-based), must not be less than zero.</param>
		/// <param name="length">Maximum number of rows to include in the array, must not be less than zero.</param>
		/// <param name="totalRecordCount">Specifies the total number of records that would be returned without 
		/// limiting the number of records (after filtering is applied).  To calculate this number, set this 
		/// parameter to zero when calling this method, and it will be set to the actual number of records
		/// after the method completes.  The value will be negative until calculated.</param>
		/// <returns>
		/// Array of rows matching the <paramref name="whereSql"/>, <paramref name="orderBySql"/> 
		/// <paramref name="startIndex"/>, and <paramref name="length"/>.
		/// </returns>
    public virtual tbl_tmp_security_deleted_identitiesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			// The using block closes the reader even if mapping throws, which frees the connection
			// for the next command.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
        return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Gets a DataTable with all the rows in this collection that match the specified <paramref name="whereSql"/> 
		/// and <paramref name="orderBySql"/>.
		/// </summary>
		/// <param name="whereSql">SQL WHERE clause (do not include WHERE keyword) or null for no filter.</param>
		/// <param name="orderBySql">SQL ORDER BY clause (do not include ORDER BY keyword) or null for no order.</param>
		/// <returns>DataTable in the same structure as the underlying table with all the rows in this collection that 
		/// match the <paramref name="whereSql"/> and <paramref name="orderBySql"/>.</returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql) {
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets a DataTable with all the rows in this collection that match the specified <paramref name="whereSql"/> 
		/// and <paramref name="orderBySql"/>, and skips the first <paramref name="startIndex"/> rows and limits
		/// the DataTable to containing at most <paramref name="length"/> rows.
		/// </summary>
		/// <param name="whereSql">SQL WHERE clause (do not include WHERE keyword) or null for no filter.</param>
		/// <param name="orderBySql">SQL ORDER BY clause (do not include ORDER BY keyword) or null for no order.</param>
		/// <param name="startIndex">Starting index (zero-based), must not be less than zero.</param>
		/// <param name="length">Maximum number of rows to include in the DataTable. Use int.MaxValue to return all rows.</param>
		/// <param name="totalRecordCount">Specifies the total number of records that would be returned without 
		/// limiting the number of records (after filtering is applied).  To calculate this number, set this 
		/// parameter to zero when calling this method, and it will be set to the actual number of records
		/// after the method completes.  The value will be negative until calculated.</param>
		/// <returns>
		/// DataTable in the same structure as the underlying table with rows matching the <paramref name="whereSql"/>, <paramref name="orderBySql"/> 
		/// <paramref name="startIndex"/>, and <paramref name="length"/>.
		/// </returns>
    public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
        return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}
    /// <summary>
    /// whereSql and orderBySql are appended as raw SQL. Null or empty strings omit the clause
    /// entirely.
    /// </summary>
    protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
			string sql = "SELECT * FROM [dbo].[tbl_tmp_security_deleted_identities]";
			if (whereSql != null && 0 < whereSql.Length) {
				sql += " WHERE " + whereSql;
			}
			if (orderBySql != null && 0 < orderBySql.Length) {
				sql += " ORDER BY " + orderBySql;
			}
			return _db.CreateCommand(sql);
		}

    /// <summary>
		/// Gets a row matching the specified primary key of this collection, or null if not found.
		/// </summary>
    /// <param name="spId"></param>
    /// <param name="sid"></param>
		/// <returns>A row matching the specified primary key, or null if not found.</returns>
    public virtual tbl_tmp_security_deleted_identitiesRow GetByPrimaryKey(int spId, string sid) {
			// The placeholders use the property-style name "Sid", not the column name "sid".
			// AddParameter only recognises "Sid", SpIdColumnName and "Used".
			string sql = "[SpId]=" + _db.CreateSqlParameterName(SpIdColumnName) + " AND [sid]=" + _db.CreateSqlParameterName("Sid");
			IDbCommand command = CreateGetCommand(sql, null);
			AddParameter(command, SpIdColumnName, spId);
      AddParameter(command, "Sid", sid);
      // The key covers both SpId and sid, so at most one row is expected; only the first is
      // returned.
      tbl_tmp_security_deleted_identitiesRow[] rows = MapRecords(command);
			return (0 < rows.Length ? rows[0] : null);
		}

    /// <summary>
		/// Inserts a new <see cref="tbl_tmp_security_deleted_identitiesRow"/> row into the 
		/// <see cref="tbl_tmp_security_deleted_identitiesCollection"/> collection.
		/// </summary>
    /// <param name="value">Value to insert into this collection.</param>
    public virtual void Insert(tbl_tmp_security_deleted_identitiesRow value) {
      string sql = "INSERT INTO [dbo].[tbl_tmp_security_deleted_identities] ([SpId], [sid], [used]) VALUES (" + _db.CreateSqlParameterName(SpIdColumnName) + ", " + _db.CreateSqlParameterName("Sid") + ", " + _db.CreateSqlParameterName("Used") + ")";
			IDbCommand command = _db.CreateCommand(sql);
      AddParameter(command, SpIdColumnName, value.SpId);
      AddParameter(command, "Sid", value.Sid);
      // IsUsedNull decides between SQL NULL and the flag, so an unset Used is stored as NULL
      // rather than false.
      AddParameter(command, "Used", value.IsUsedNull ? DBNull.Value : (object)value.Used);
			command.ExecuteNonQuery();
		}

    /// <summary>
		/// Updates an existing <see cref="tbl_tmp_security_deleted_identitiesRow"/> in the 
		/// <see cref="tbl_tmp_security_deleted_identitiesCollection"/> collection.
		/// </summary>
    /// <param name="value">Row data to update.</param>
    /// <returns>True if the row was updated, false otherwise.</returns>
    public virtual bool Update(tbl_tmp_security_deleted_identitiesRow value) {
      // Only [used] is updated; the key columns select the row and are never changed by this
      // statement.
      string sql = "UPDATE [dbo].[tbl_tmp_security_deleted_identities] SET [used]=" + _db.CreateSqlParameterName("Used") + " WHERE [SpId]=" + _db.CreateSqlParameterName(SpIdColumnName) + " AND [sid]=" + _db.CreateSqlParameterName("Sid");
			IDbCommand command = _db.CreateCommand(sql);
      AddParameter(command, "Used", value.IsUsedNull ? DBNull.Value : (object)value.Used);
      AddParameter(command, SpIdColumnName, value.SpId);
      AddParameter(command, "Sid", value.Sid);
			// False means no row matched the key; nothing is inserted in that case.
			return (0 != command.ExecuteNonQuery());
		}

		/// <summary>
		/// Saves all changes in the specified data table to the underlying database.
		/// </summary>
		/// <param name="table">Table containing rows to save.</param>
    public void Update(DataTable table) {
      Update(table, true);
    }

    /// <summary>
		/// Saves all changes in the specified data table to the underlying database.
		/// </summary>
		/// <param name="table">Table containing rows to save.</param>
    /// <param name="acceptChanges">True to perform a DataTable.AcceptChanges() on each row affected.</param>
    public virtual void Update(DataTable table, bool acceptChanges) {
      DataRowCollection rows = table.Rows;
			// Iterates backwards because AcceptChanges on a deleted row removes it from the Rows
			// collection. Going forwards would then skip the next row.
			for (int i = (rows.Count - 1); i >= 0; i--) {
				DataRow row = rows[i];
				switch (row.RowState) {
					case DataRowState.Added:
            Insert(MapRow(row));
            if (acceptChanges) {
              row.AcceptChanges();
            }
            break;
          case DataRowState.Deleted:
            // A deleted row's current values cannot be read, so RejectChanges temporarily restores
            // it in order to read the key columns.
            row.RejectChanges();
            try {
              // Uses the DataTable column name "Sid", not the database column "sid"; the table
              // comes from CreateDataTable's naming.
              DeleteByPrimaryKey((int)row[SpIdColumnName], (string)row["Sid"]);
            }
            finally {
              // In finally so the row is marked deleted again even when the database delete
              // throws, leaving the table as the caller had it.
              row.Delete();
            }
            if (acceptChanges) {
              // For a deleted row, AcceptChanges removes it from the table.
              row.AcceptChanges();
            }
            break;
          case DataRowState.Modified:
            Update(MapRow(row));
            if (acceptChanges) {
              row.AcceptChanges();
            }
            break;
				}
			}
		}

    /// <summary>
    /// Matches on the key alone; the row's Used value is ignored.
    /// </summary>
    public bool Delete(tbl_tmp_security_deleted_identitiesRow value) {
			return DeleteByPrimaryKey(value.SpId, value.Sid);
    }

    /// <summary>
		/// Deletes an existing <see cref="tbl_tmp_security_deleted_identitiesRow"/> row from the 
		/// <see cref="tbl_tmp_security_deleted_identitiesCollection"/> collection.
		/// </summary>
    /// <param name="spId">This collection's <see cref="tbl_tmp_security_deleted_identities.SpId"/> primary key to search for.</param>
    /// <param name="sid">This collection's <see cref="tbl_tmp_security_deleted_identities.Sid"/> primary key to search for.</param>
    /// <returns>True if the row was deleted, false otherwise.</returns>
    public virtual bool DeleteByPrimaryKey(int spId, string sid) {
      string sql = "[SpId]=" + _db.CreateSqlParameterName(SpIdColumnName) + " AND [sid]=" + _db.CreateSqlParameterName("Sid");
			IDbCommand command = CreateDeleteCommand(sql);
      AddParameter(command, SpIdColumnName, spId);
      AddParameter(command, "Sid", sid);
			// True when at least one row was removed. With a full primary key, that is normally
			// exactly one.
			return (0 < command.ExecuteNonQuery());
		}

		/// <summary>
		/// Deletes all rows matching the specified <paramref name="whereSql"/>.
		/// </summary>
		/// <param name="whereSql">SQL WHERE clause (do not include WHERE keyword) or null for no filter.</param>
		/// <returns>Number of rows affected by the delete.</returns>
    public int Delete(string whereSql) {
			// A null or empty whereSql deletes every row in the table.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
    protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
			string sql = "DELETE FROM [dbo].[tbl_tmp_security_deleted_identities]";
			if (whereSql != null && 0 < whereSql.Length) {
				sql += " WHERE " + whereSql;
			}
			return _db.CreateCommand(sql);
		}
		
		/// <summary>
		/// Deletes all rows in this collection.
		/// </summary>
		/// <returns>Number of rows affected by the delete.</returns>
		public int DeleteAll() {
			// The empty string produces a DELETE with no WHERE clause, removing all rows.
			return Delete("");
		}

    protected tbl_tmp_security_deleted_identitiesRow[] MapRecords(IDbCommand command) {
      using (IDataReader reader = _db.ExecuteReader(command)) {
        return MapRecords(reader);
      }
    }

    protected tbl_tmp_security_deleted_identitiesRow[] MapRecords(IDataReader reader) {
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

    /// <summary>
    /// Maps a window of rows after skipping startIndex rows. Example: with startIndex 10 and length
    /// 5, currentIndex starts at -10 and reaches 1..5 on reader rows 11..15; only those rows are
    /// kept.
    /// </summary>
    protected virtual tbl_tmp_security_deleted_identitiesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (0 > startIndex) {
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (0 > length) {
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			// Ordinals are resolved once, by database column names. A missing column makes
			// GetOrdinal throw before any row is read.
			int schemaSpIdColumn = reader.GetOrdinal(SpIdColumnName);
			int schemaSidColumn = reader.GetOrdinal(SidColumnName);
      int schemaUsedColumn = reader.GetOrdinal(UsedColumnName);

			ArrayList recordList = new ArrayList();
			// Starting at -startIndex makes currentIndex positive exactly once the skipped rows
			// are passed. Afterwards, currentIndex + startIndex equals the number of rows read.
			int currentIndex = -startIndex;
			while (reader.Read()) {
				currentIndex++;
				
				// Skip rows before startIndex and after length (when length != int.MaxValue)
				if (0 < currentIndex && length >= currentIndex) {
          tbl_tmp_security_deleted_identitiesRow newObject = new tbl_tmp_security_deleted_identitiesRow();
          recordList.Add(newObject);
          newObject.SpId = Convert.ToInt32(reader.GetValue(schemaSpIdColumn));
          newObject.Sid = Convert.ToString(reader.GetValue(schemaSidColumn));
          // A NULL in used leaves Used unset on the row object rather than setting it to false.
          if (!reader.IsDBNull(schemaUsedColumn)) {
            newObject.Used = Convert.ToBoolean(reader.GetValue(schemaUsedColumn));
          }

					// If we've reached our requested length, and totalRecordCount has not been
					// requested, then return as we have all the records we need.
					if (currentIndex == length && 0 != totalRecordCount) {
						break;
					}
				}
			}
			// The count is written only when the caller passed 0. Example: startIndex 10 and 37
			// rows read gives currentIndex 27, and 27 + 10 = 37. Any other input value comes back
			// as -1.
			totalRecordCount = (0 == totalRecordCount ? (currentIndex + startIndex) : -1);

      return (tbl_tmp_security_deleted_identitiesRow[])(recordList.ToArray(typeof(tbl_tmp_security_deleted_identitiesRow)));
		}
		protected DataTable MapRecordsToDataTable(IDbCommand command) {
      using (IDataReader reader = _db.ExecuteReader(command)) {
        return MapRecordsToDataTable(reader);
      }
		}
		protected DataTable MapRecordsToDataTable(IDataReader reader) {
      // This overload passes 0, so the full count is computed. With length int.MaxValue, every row
      // is read anyway.
      int totalRecordCount = 0;
      return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}
    protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (0 > startIndex) {
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (0 > length) {
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			// The values buffer is sized by the reader, so the result must have the same column
			// count and order as CreateDataTable. SELECT * relies on the table's column order.
			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;
			DataTable result = CreateDataTable();
			// BeginLoadData suspends constraint checks and index maintenance while rows load;
			// EndLoadData re-enables them.
			result.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read()) {
				currentIndex++;
				
				// Skip rows before startIndex and after length (when length != int.MaxValue)
				if (0 < currentIndex && length >= currentIndex) {
					// Add record to table.
					reader.GetValues(values);
					// true accepts each loaded row, so it starts as Unchanged and
					// Update(DataTable) will not resend it.
					result.LoadDataRow(values, true);

					// If we've reached our requested length, and totalRecordCount has not been
					// requested, then return as we have all the records we need.
					if (currentIndex == length && 0 != totalRecordCount) {
						break;
					}
				}
			}
			result.EndLoadData();

			totalRecordCount = (0 == totalRecordCount ? (currentIndex + startIndex) : -1);

			return result;
		}
    /// <summary>
    /// Columns are looked up by the DataTable names "Sid" and "Used", so the row must come from a
    /// table shaped like CreateDataTable. Null cells leave the row's default value.
    /// </summary>
    protected virtual tbl_tmp_security_deleted_identitiesRow MapRow(DataRow row) {
			tbl_tmp_security_deleted_identitiesRow result = new tbl_tmp_security_deleted_identitiesRow();
      DataTable table = row.Table;
      DataColumn column;
      column = table.Columns[SpIdColumnName];
      if (!row.IsNull(column)) {
        result.SpId = (int)row[column];
      }
      column = table.Columns["Sid"];
      if (!row.IsNull(column)) {
        result.Sid = (string)row[column];
      }
      column = table.Columns["Used"];
      if (!row.IsNull(column)) {
        result.Used = (bool)row[column];
      }
			return result;
		}
    protected virtual DataTable CreateDataTable() {
			DataTable result = new DataTable();
			result.TableName = "tbl_tmp_security_deleted_identities";
      DataColumn column;
      column = result.Columns.Add(SpIdColumnName, typeof(int));
      column.AllowDBNull = false;
      // The column name is "Sid" while the caption keeps the database name "sid". MapRow and
      // Update(DataTable) depend on the column name.
      column = result.Columns.Add("Sid", typeof(string));
      column.Caption = SidColumnName;
      // MaxLength 256 makes the DataTable reject longer strings before they reach the database.
      column.MaxLength = 256;
      column.AllowDBNull = false;
      // Used allows DBNull, unlike the two key columns.
      column = result.Columns.Add("Used", typeof(bool));
      column.Caption = UsedColumnName;
			return result;
    }

    /// <summary>
    /// The DbType comes from the parameter name, so every name used in SQL text must appear here;
    /// any other name throws ArgumentException.
    /// </summary>
    protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
      switch (paramName) {
        case SpIdColumnName:
          return _db.AddParameter(cmd, paramName, DbType.Int32, value);
        case "Sid":
          // AnsiString sends sid as a non-Unicode string.
          return _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
        case "Used":
          return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
        default:
          throw new ArgumentException("Unknown parameter name (" + paramName + ").");
      }
    }
  }
	public class tbl_tmp_security_deleted_identitiesCollection : tbl_tmp_security_deleted_identitiesCollection_Base {
    internal tbl_tmp_security_deleted_identitiesCollection(TfsIntegration db) : base(db) {}
  }
}
