namespace PelteMex.Data.ManagementDB {
	/// <summary>
	/// Base data access for the [Objects_Security] table. Every read and write goes through a
	/// dbo._Objects_Security_* stored procedure on the TFSDB passed in. Oid together with
	/// TransactionId is the primary key used by lookup and delete.
	/// </summary>
	public abstract class Objects_SecurityCollection_Base {
		/// <summary>
		/// These names must match the result column names the stored procedures return, because
		/// MapRecords looks up each ordinal by name. GetOrdinal throws if a column is absent.
		/// </summary>
		public const string OidColumnName = "oid";
		public const string Object_idColumnName = "object_id";
		public const string Oid_hashColumnName = "oid_hash";
		public const string Class_idColumnName = "class_id";
		public const string PidColumnName = "pid";
		public const string InheritsColumnName = "inherits";
		/// <summary>
		/// Unlike the other constants, this value keeps the table's own casing. It doubles as the
		/// parameter name passed to AddParameter, which switches on "TransactionId" exactly.
		/// </summary>
		public const string TransactionIdColumnName = "TransactionId";

		private TFSDB _db;


		/// <summary>
		/// The TFSDB instance is held for the life of the collection, and all commands are created
		/// from it.
		/// </summary>
		public Objects_SecurityCollection_Base(TFSDB db) {
			_db = db;
		}

		protected TFSDB Database {
			get { return _db; }
		}

		/// <summary>
		/// Gets all records from the [Objects_Security] table.
		/// </summary>
		/// <returns>An array of <see cref="Objects_SecurityRow"/> objects.</returns>
		public virtual Objects_SecurityRow[] GetAll() {
			// Reads every row into memory with no paging. The command's reader is disposed once
			// mapping is done.
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// Gets all records from the [Objects_Security] table.
		/// </summary>
		/// <returns>A <see cref="System.Data.DataTable"/> filled with all records from the [Objects_Security] table.</returns>
		public virtual System.Data.DataTable GetAllAsDataTable() {
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// Overridable so a derived class can point GetAll and GetAllAsDataTable at another
		/// procedure.
		/// </summary>
		protected virtual System.Data.IDbCommand CreateGetAllCommand() {
			return _db.CreateCommand("dbo._Objects_Security_GetAll", true);
		}



		/// <summary>
		/// Gets one record from the [Objects_Security] table selected by a dynamically built where clause.
		/// </summary>
		/// <param name="whereSql">The dynamically built where clause to use in the select statement. Do not specify the word "WHERE".</param>
		/// <returns>A <see cref="Objects_SecurityRow"/> that contains the data of the first row retrieved. <c>Null</c> if no record was selected.</returns>
		public Objects_SecurityRow GetRow(string whereSql) {
			// The page of length 1 is cut by the stored procedure. Whatever the where clause
			// matches beyond the first row is not returned, and the sort order is left to the
			// procedure because orderBySql is null.
			int totalRecordCount = -1;
			Objects_SecurityRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);

			return rows.Length == 0 ? null : rows[0];
		}


		/// <summary>
		/// Gets a set of records from the [Objects_Security] table selected by a dynamically built where clause.
		/// </summary>
		/// <param name="whereSql">The dynamically built where clause to use in the select statement. Do not specify the word "WHERE".</param>
		/// <param name="orderBySql">The dynamically built order by clause to use in the select statement. Do not specify the words "ORDER BY".</param>
		/// <returns>A <see cref="Objects_SecurityRow"/> array that contains the data of the records retrieved.</returns>
		public Objects_SecurityRow[] GetAsArray(string whereSql, string orderBySql) {
			// The whereSql and orderBySql strings are handed to the stored procedure as they
			// stand. No validation or quoting happens here.
			using (System.Data.IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecords(reader);
			}
		}


		/// <summary>
		/// Gets a page of records from the [Objects_Security] table selected by a dynamically built where clause.
		/// </summary>
		/// <param name="whereSql">The dynamically built where clause to use in the select statement. Do not specify the word "WHERE".</param>
		/// <param name="orderBySql">The dynamically built order by clause to use in the select statement. Do not specify the words "ORDER BY".</param>
		/// <param name="startIndex">The index of the first record to retrieve, where 0 is the first record in the probable collection of records.</param>
		/// <param name="length">The maximum number of records to retrieve.</param>
		/// <param name="totalRecordCount">Total number of records that would be retrieved if not paged.</param>
		/// <returns>A <see cref="Objects_SecurityRow"/> array that contains the data of the records retrieved.</returns>
		public virtual Objects_SecurityRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			// Paging is done by the stored procedure. MapRecords then reads every row it returns
			// without skipping any.
			System.Data.IDbCommand command = CreateGetCommand(whereSql, orderBySql, startIndex, length);

			using (System.Data.IDataReader reader = _db.ExecuteReader(command)) {
				Objects_SecurityRow[] rows = MapRecords(reader);

				// The reader must be closed before the output parameter is read. With SqlClient,
				// output values are only filled in once all results have been consumed.
				reader.Close();

				// This assumes the TFSDB command is a SqlCommand with SqlParameter instances, and
				// that TFSDB names the parameter "@rows" from the "rows" given in
				// CreateGetCommand. Another provider would make the cast throw.
				System.Data.SqlClient.SqlParameter totalParameter = (System.Data.SqlClient.SqlParameter) command.Parameters["@rows"];
				// This is the server's count of all rows matching whereSql, not the length of the
				// page. The cast throws if the procedure leaves @rows as DBNull.
				totalRecordCount = (int) totalParameter.Value;

				return rows;
			}
		}


		/// <summary>
		/// Gets a set of records from the [Objects_Security] table selected by a dynamically built where clause.
		/// </summary>
		/// <param name="whereSql">The dynamically built where clause to use in the select statement. Do not specify the word "WHERE".</param>
		/// <param name="orderBySql">The dynamically built order by clause to use in the select statement. Do not specify the words "ORDER BY".</param>
		/// <returns>A <see cref="System.Data.DataTable"/> filled with the records retrieved.</returns>
		public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql) {
			using (System.Data.IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Gets a page of records from the [Objects_Security] table selected by a dynamically built where clause.
		/// </summary>
		/// <param name="whereSql">The dynamically built where clause to use in the select statement. Do not specify the word "WHERE".</param>
		/// <param name="orderBySql">The dynamically built order by clause to use in the select statement. Do not specify the words "ORDER BY".</param>
		/// <param name="startIndex">The index of the first record to retrieve, where 0 is the first record in the probable collection of records.</param>
		/// <param name="length">The maximum number of records to retrieve.</param>
		/// <param name="totalRecordCount">Total number of records that would be retrieved if not paged.</param>
		/// <returns>A <see cref="System.Data.DataTable"/> filled with the records retrieved.</returns>
		public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			// Same flow as the paged GetAsArray, but the page is returned as an untyped DataTable
			// built by CreateDataTable.
			System.Data.IDbCommand command = CreateGetCommand(whereSql, orderBySql, startIndex, length);

			using (System.Data.IDataReader reader = _db.ExecuteReader(command)) {
				System.Data.DataTable table = MapRecordsToDataTable(reader);

				// Closed first so the "@rows" output value is available on the next line.
				reader.Close();

				System.Data.SqlClient.SqlParameter totalParameter = (System.Data.SqlClient.SqlParameter)command.Parameters["@rows"];
				totalRecordCount = (int)totalParameter.Value;

				return table;
			}
		}



		/// <summary>
		/// Unpaged ad hoc query. Both clauses are sent as AnsiString, so characters outside the
		/// server code page cannot be passed through them.
		/// </summary>
		protected virtual System.Data.IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
			System.Data.IDbCommand cmd = _db.CreateCommand("dbo._Objects_Security_GetAdHoc", true);
			_db.AddParameter(cmd, "where", System.Data.DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", System.Data.DbType.AnsiString, orderBySql);

			return cmd;
		}


		protected virtual System.Data.IDbCommand CreateGetCommand(string whereSql, string orderBySql, int startIndex, int length) {
			System.Data.IDbCommand cmd = _db.CreateCommand("dbo._Objects_Security_GetPageAdHoc", true);
			_db.AddParameter(cmd, "where", System.Data.DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", System.Data.DbType.AnsiString, orderBySql);

			//Note: Start is zero based therefore we have to add one
			_db.AddParameter(cmd, "startIndex", System.Data.DbType.Int32, startIndex+1);
			_db.AddParameter(cmd, "length", System.Data.DbType.Int32, length);

			// This is InputOutput rather than Output, so the procedure receives -1 as the starting
			// value and overwrites it with the total.
			System.Data.IDbDataParameter rowCountParameter = _db.AddParameter(cmd, "rows", System.Data.DbType.Int32, -1);
			rowCountParameter.Direction = System.Data.ParameterDirection.InputOutput;

			return cmd;
		}


		/// <summary>
		/// Gets a record from the [Objects_Security] table by its primary key.
		/// </summary>
		/// <param name="oid">Property Oid of type System.Int32, primary key of type Int.</param>
		/// <param name="transactionId">Property TransactionId of type System.Int32, primary key of type Int.</param>
		/// <returns>A <see cref="Objects_SecurityRow"/> that contains the data of the retrieved row. <c>Null</c> if no record was found.</returns>
		public virtual Objects_SecurityRow GetByPrimaryKey(int oid, int transactionId) {
			// Both Oid and TransactionId are needed because together they form the key. The same
			// Oid can exist under several transactions.
			System.Data.IDbCommand cmd = _db.CreateCommand("dbo._Objects_Security_GetByPrimaryKey", true);
			AddParameter(cmd, "Oid", oid);
			AddParameter(cmd, TransactionIdColumnName, transactionId);

			// If the procedure returns more than one row, only the first is used.
			Objects_SecurityRow[] rows = MapRecords(cmd);
			return rows.Length == 0 ? null : rows[0];
		}



		/// <summary>
		/// Inserts a record into the [Objects_Security] table.
		/// </summary>
		/// <param name="value">A <see cref="Objects_SecurityRow"/> instance that contains the data to use as values for the new row. No changes are propagated back to the DataRow.</param>
		public virtual void Insert(Objects_SecurityRow value) {
			System.Data.IDbCommand cmd = _db.CreateCommand("dbo._Objects_Security_Insert", true);
		
			// Oid is supplied by the caller rather than generated, and no value is written back to
			// the row after the insert.
			AddParameter(cmd, "Oid", value.Oid);
			AddParameter(cmd, "Object_id", value.Object_id);
			// Nullable columns check the row's Is…Null flag so that an unset value is stored as
			// NULL instead of the field's default of 0.
			AddParameter(cmd, "Oid_hash", value.IsOid_hashNull ? System.DBNull.Value : (object)value.Oid_hash);
			AddParameter(cmd, "Class_id", value.Class_id);
			AddParameter(cmd, "Pid", value.Pid);
			AddParameter(cmd, "Inherits", value.IsInheritsNull ? System.DBNull.Value : (object)value.Inherits);
			AddParameter(cmd, TransactionIdColumnName, value.TransactionId);

			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Updates a record in the [Objects_Security] table.
		/// </summary>
		/// <param name="value">A <see cref="Objects_SecurityRow"/> instance that contains the data to use as updated values. No changes are propagated back to the DataRow.</param>
		/// <returns>A bool that indicates whether the record was updated.</returns>
		public virtual bool Update(Objects_SecurityRow value) {
			// Oid and TransactionId go last because they identify the row, while the other
			// parameters carry the new values. Parameter order does not matter for stored
			// procedures bound by name.
			System.Data.IDbCommand cmd = _db.CreateCommand("dbo._Objects_Security_Update", true);
			AddParameter(cmd, "Object_id", value.Object_id);
			AddParameter(cmd, "Oid_hash", value.IsOid_hashNull ? System.DBNull.Value : (object)value.Oid_hash);
			AddParameter(cmd, "Class_id", value.Class_id);
			AddParameter(cmd, "Pid", value.Pid);
			AddParameter(cmd, "Inherits", value.IsInheritsNull ? System.DBNull.Value : (object)value.Inherits);
			AddParameter(cmd, "Oid", value.Oid);
			AddParameter(cmd, TransactionIdColumnName, value.TransactionId);

			// False means no row matched the key. The row count depends on the procedure not
			// switching on NOCOUNT.
			return 0 != cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Saves a record in the [Objects_Security] table, if no record exist it inserts a new one, otherwise it updates.
		/// </summary>
		/// <param name="value">Object that contains the data to save to the table</param>
		public virtual void Save(Objects_SecurityRow value) {
			System.Data.IDbCommand cmd = _db.CreateCommand("dbo._Objects_Security_Save", true);
			AddParameter(cmd, "Object_id", value.Object_id);
			AddParameter(cmd, "Oid_hash", value.IsOid_hashNull ? System.DBNull.Value : (object)value.Oid_hash);
			AddParameter(cmd, "Class_id", value.Class_id);
			AddParameter(cmd, "Pid", value.Pid);
			AddParameter(cmd, "Inherits", value.IsInheritsNull ? System.DBNull.Value : (object)value.Inherits);
			AddParameter(cmd, "Oid", value.Oid);
			AddParameter(cmd, TransactionIdColumnName, value.TransactionId);

			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Updates a DataBase based on the RowState of <see cref="System.Data.DataTable"/>.
		/// </summary>
		/// <param name="table">the datasource to persist.</param>
		/// <remarks>
		/// Note that this method calls the Insert, Update and DeleteByPrimaryKey methods
		/// of this class as appropriate.
		///	After the update, the <see cref="System.Data.DataRow.AcceptChanges">AcceptChanges</see> 
		/// of the datarow is invoked.
		/// </remarks>
		public void Update(System.Data.DataTable table) {
			// Calls AcceptChanges on each row it persists, so afterwards the table no longer shows
			// those rows as pending.
			Update(table, true);
		}

		/// <summary>
		/// Updates a DataBase based on the RowState of <see cref="System.Data.DataTable"/>.
		/// </summary>
		/// <param name="table">the datasource to persist.</param>
		/// <param name="acceptChanges">true, after updating, <see cref="System.Data.DataRow.AcceptChanges">AcceptChanges</see> is invoked on each row in the table; otherwise false.</param>
		/// <remarks>
		/// Note that this method calls the Insert, Update and DeleteByPrimaryKey methods
		/// of this class as appropriate.
		/// </remarks>
		public virtual void Update(System.Data.DataTable table, bool acceptChanges) {
			// No transaction wraps this loop. If it fails partway, rows already written stay
			// written, and with acceptChanges they are already marked unchanged.
			System.Data.DataRowCollection rows = table.Rows;
			// Runs backwards because AcceptChanges on a deleted row removes it from Rows. Going
			// forward would skip the row that moves into its place.
			for (int i = rows.Count - 1; 0 <= i ; i--) {
				System.Data.DataRow row = rows[i];
				
				switch(row.RowState) {
					case System.Data.DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;

					case System.Data.DataRowState.Deleted:
						// A deleted row throws when its current values are read. RejectChanges
						// restores them so that Oid and TransactionId can be taken from it.
						row.RejectChanges();
						try {
							// These fields are read by column name, so the table must have "Oid"
							// and "TransactionId" columns of type int, as CreateDataTable makes.
							DeleteByPrimaryKey((int)row["Oid"], (int)row["TransactionId"]);
						}
						finally {
							// Put back in the deleted state even when the database call throws, so
							// the table's pending changes stay as the caller left them.
							row.Delete();
						}
						if (acceptChanges)
							row.AcceptChanges();
						break;

					// Update ignores a false result, so a row modified locally but missing in the
					// database is accepted without any error.
					case System.Data.DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
				}
				
			}
		}


		/// <summary>
		/// Deletes a record from the [Objects_Security] table.
		/// </summary>
		/// <param name="value">The row to delete.</param>
		/// <returns>Returns true if operation successful.</returns>
		public bool Delete(Objects_SecurityRow value) {
			// Only Oid and TransactionId are used. The other fields of value are ignored.
			return DeleteByPrimaryKey(value.Oid, value.TransactionId);
		}

		/// <summary>
		/// Deletes a record from the [Objects_Security] table by its primary key.
		/// </summary>
		/// <param name="oid">Property Oid of type mapped to System.Int32.</param>
		/// <param name="transactionId">Property TransactionId of type mapped to System.Int32.</param>
		/// <returns>Returns true if operation successful, false if record did not exist.</returns>
		public virtual bool DeleteByPrimaryKey(int oid, int transactionId) {
			System.Data.IDbCommand cmd = _db.CreateCommand("dbo._Objects_Security_DeleteByPrimaryKey", true);
			AddParameter(cmd, "Oid", oid);
			AddParameter(cmd, TransactionIdColumnName, transactionId);
			// Returns true if at least one row was removed.
			return 0 < cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Deletes a set of records from the [Objects_Security] table selected by a dynamically built where clause.
		/// </summary>
		/// <param name="whereSql">The dynamically built where clause to use in the delete statement. Do not specify the word "WHERE".</param>
		/// <returns>The number of records deleted.</returns>
		public int Delete(string whereSql) {
			// Passing a null or empty whereSql leaves the outcome to
			// dbo._Objects_Security_DeleteAdHoc.
			System.Data.IDbCommand cmd = CreateDeleteCommand(whereSql);
			return cmd.ExecuteNonQuery();
		}

		protected virtual System.Data.IDbCommand CreateDeleteCommand(string whereSql) {
			System.Data.IDbCommand cmd = _db.CreateCommand("dbo._Objects_Security_DeleteAdHoc", true);
			_db.AddParameter(cmd, "where", System.Data.DbType.AnsiString, whereSql);

			return cmd;
		}

		/// <summary>
		/// Deletes all records from the [Objects_Security] table.
		/// </summary>
		/// <returns>The number of records deleted.</returns>
		public int DeleteAll() {
			System.Data.IDbCommand cmd = _db.CreateCommand("dbo._Objects_Security_DeleteAll", true);
			return cmd.ExecuteNonQuery();
		}


		/// <summary>
		/// The reader is disposed when mapping finishes, but the command is not.
		/// </summary>
		protected Objects_SecurityRow[] MapRecords(System.Data.IDbCommand command) {
			using (System.Data.IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecords(reader);
			}
		}

		protected Objects_SecurityRow[] MapRecords(System.Data.IDataReader reader) {
			// A seed of -1 (not 0) means no total is requested. Reading stops after length rows,
			// but since length is int.MaxValue here, every row is read.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Skips startIndex rows on the client side, then maps up to length rows. When
		/// totalRecordCount comes in as 0, it keeps reading to the end and returns the total
		/// through it; otherwise it returns -1 there.
		/// </summary>
		protected virtual Objects_SecurityRow[] MapRecords(System.Data.IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (0 > startIndex)
				throw new System.ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");

			if (0 > length)
				throw new System.ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// Ordinals are resolved once before the loop, so each row is read by position.
			int indexOid = reader.GetOrdinal(OidColumnName);
			int indexObject_id = reader.GetOrdinal(Object_idColumnName);
			int indexOid_hash = reader.GetOrdinal(Oid_hashColumnName);
			int indexClass_id = reader.GetOrdinal(Class_idColumnName);
			int indexPid = reader.GetOrdinal(PidColumnName);
			int indexInherits = reader.GetOrdinal(InheritsColumnName);
			int indexTransactionId = reader.GetOrdinal(TransactionIdColumnName);
        		
			System.Collections.ArrayList recordList = new System.Collections.ArrayList();
			// currentIndex becomes the one-based position within the page. For example, with
			// startIndex 2 and length 3, records 3 to 5 reach positions 1 to 3 and are kept, while
			// records 1 and 2 stay at 0 or below and are skipped.
			int currentIndex = -startIndex;

			while (reader.Read()) {
				currentIndex++;
				if (0 < currentIndex && currentIndex <= length) {
					Objects_SecurityRow record = new Objects_SecurityRow();
					// The record is added before its fields are filled, so a conversion exception
					// leaves a partly filled record in the list. Since the exception propagates,
					// that list is never returned.
					recordList.Add(record);


					record.Oid = System.Convert.ToInt32(reader.GetValue(indexOid));
					record.Object_id = System.Convert.ToString(reader.GetValue(indexObject_id));
					// Null Oid_hash and Inherits are skipped, which leaves the row's null flag
					// set. The other columns are converted directly, and Convert.ToInt32 throws on
					// DBNull.
					if (!reader.IsDBNull(indexOid_hash))
						record.Oid_hash = System.Convert.ToInt32(reader.GetValue(indexOid_hash));
					record.Class_id = System.Convert.ToString(reader.GetValue(indexClass_id));
					record.Pid = System.Convert.ToInt32(reader.GetValue(indexPid));
					if (!reader.IsDBNull(indexInherits))
						record.Inherits = System.Convert.ToInt32(reader.GetValue(indexInherits));
					record.TransactionId = System.Convert.ToInt32(reader.GetValue(indexTransactionId));

					// A length of 0 never satisfies the earlier check, so reading runs to the end
					// and nothing is mapped.
					if (currentIndex == length && 0 != totalRecordCount) {
						//the total is not computed, therefore the remaining
						//records don't have to be read.
						break;
					}
				}
			} //end while

			//compute the out parameter totalRecordCount, using the follow rules:
			//	* If 0 == totalRecordCount then all records were read and
			//		the total is returned.
			//  * Otherwise the total is not computed and -1 is returned.
			totalRecordCount = (0 == totalRecordCount)
				? currentIndex + startIndex
				: -1;

			return (Objects_SecurityRow[]) recordList.ToArray(typeof(Objects_SecurityRow));
		}


		protected System.Data.DataTable MapRecordsToDataTable(System.Data.IDbCommand command) {
			using (System.Data.IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecordsToDataTable(reader);
			}
		}

		protected System.Data.DataTable MapRecordsToDataTable(System.Data.IDataReader reader) {
			// Seeded with 0, unlike MapRecords(reader), so the DataTable path always reads to the
			// end and computes the total.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Same paging and total rules as MapRecords, but values are copied in reader column order
		/// into CreateDataTable's columns.
		/// </summary>
		protected virtual System.Data.DataTable MapRecordsToDataTable(System.Data.IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (0 > startIndex)
				throw new System.ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");

			if (0 > length)
				throw new System.ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;
			
			System.Data.DataTable table = CreateDataTable();
			// BeginLoadData suspends constraints and index maintenance while rows load.
			// EndLoadData re-checks them, so a null in a non-null column throws there.
			table.BeginLoadData();

			object[] values = new object[fieldCount];
			
			while (reader.Read()) {
				currentIndex++;
				if (0 < currentIndex && currentIndex <= length) {
					// This relies on the reader's column order matching the column order in
					// CreateDataTable, since the names are never compared. Extra reader columns
					// would make LoadDataRow throw.
					reader.GetValues(values);
					// Passing true to LoadDataRow leaves the loaded rows Unchanged, so
					// Update(DataTable) ignores them until they are edited.
					table.LoadDataRow(values, true);

					if (currentIndex == length && 0 != totalRecordCount) {
						//the total is not computed, therefore the remaining
						//records don't have to be read.
						break;
					}
				}
			} //end while

			table.EndLoadData();

			//compute the out parameter totalRecordCount, using the follow rules:
			//	* If 0 == totalRecordCount then all records were read and
			//		the total is returned.
			//  * Otherwise the total is not computed and -1 is returned.
			totalRecordCount = (0 == totalRecordCount)
				? currentIndex + startIndex
				: -1;

			return table;
		}


		/// <summary>
		/// Maps a DataRow by the column names CreateDataTable uses. A null value leaves the
		/// property at its default, so the Is…Null flags stay set for nullable columns.
		/// </summary>
		protected virtual Objects_SecurityRow MapRow(System.Data.DataRow row) {
			Objects_SecurityRow mappedObject = new Objects_SecurityRow();
			System.Data.DataTable dataTable = row.Table;
			System.Data.DataColumn dataColumn;

			// Columns["…"] returns null when the column is missing, and IsNull with a null column
			// throws. The table must therefore have all seven columns.
			dataColumn = dataTable.Columns["Oid"];
			if (!row.IsNull(dataColumn))
				mappedObject.Oid = (int)row[dataColumn];

			dataColumn = dataTable.Columns["Object_id"];
			if (!row.IsNull(dataColumn))
				mappedObject.Object_id = (string)row[dataColumn];

			dataColumn = dataTable.Columns["Oid_hash"];
			if (!row.IsNull(dataColumn))
				mappedObject.Oid_hash = (int)row[dataColumn];

			dataColumn = dataTable.Columns["Class_id"];
			if (!row.IsNull(dataColumn))
				mappedObject.Class_id = (string)row[dataColumn];

			dataColumn = dataTable.Columns["Pid"];
			if (!row.IsNull(dataColumn))
				mappedObject.Pid = (int)row[dataColumn];

			dataColumn = dataTable.Columns["Inherits"];
			if (!row.IsNull(dataColumn))
				mappedObject.Inherits = (int)row[dataColumn];

			dataColumn = dataTable.Columns["TransactionId"];
			if (!row.IsNull(dataColumn))
				mappedObject.TransactionId = (int)row[dataColumn];

			return mappedObject;
		}

		/// <summary>
		/// Captions hold the database column names. TransactionId needs none, because its name
		/// already matches.
		/// </summary>
		protected virtual System.Data.DataTable CreateDataTable() {
			System.Data.DataTable table = new System.Data.DataTable();
			table.TableName = "Objects_Security";

			System.Data.DataColumn column;
	
			column = table.Columns.Add("Oid", typeof(int));
			column.Caption = OidColumnName;
			column.AllowDBNull = false;
	
			column = table.Columns.Add("Object_id", typeof(string));
			column.Caption = Object_idColumnName;
			// This MaxLength and the ones below are enforced on DataTable edits and loads, so
			// longer values throw before they reach the database.
			column.MaxLength = 1024;
			column.AllowDBNull = false;
	
			// Oid_hash and Inherits are the only columns that allow DBNull, matching the nullable
			// members that Insert, Update and Save check.
			column = table.Columns.Add("Oid_hash", typeof(int));
			column.Caption = Oid_hashColumnName;
	
			column = table.Columns.Add("Class_id", typeof(string));
			column.Caption = Class_idColumnName;
			column.MaxLength = 64;
			column.AllowDBNull = false;
	
			column = table.Columns.Add("Pid", typeof(int));
			column.Caption = PidColumnName;
			column.AllowDBNull = false;
	
			column = table.Columns.Add("Inherits", typeof(int));
			column.Caption = InheritsColumnName;
	
			column = table.Columns.Add("TransactionId", typeof(int));
			column.AllowDBNull = false;

			return table;
		}

		/// <summary>
		/// Sets the DbType for each known column. Object_id is sent as Unicode String and Class_id
		/// as AnsiString. An unknown name throws rather than adding an untyped parameter.
		/// </summary>
		protected virtual System.Data.IDbDataParameter AddParameter(System.Data.IDbCommand cmd, string paramName, object value) {
			System.Data.IDbDataParameter param;
	
			switch (paramName) {
				case "Oid":
					param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value); 
					break;

				case "Object_id":
					param = _db.AddParameter(cmd, paramName, System.Data.DbType.String, value); 
					break;

				case "Oid_hash":
					param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value); 
					break;

				case "Class_id":
					param = _db.AddParameter(cmd, paramName, System.Data.DbType.AnsiString, value); 
					break;

				case "Pid":
					param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value); 
					break;

				case "Inherits":
					param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value); 
					break;

				case "TransactionId":
					param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value); 
					break;

				default:
					throw new System.ArgumentException("Unknown parameter name (" + paramName + ").");
			}

			return param;
		}
	}
}
