namespace PelteMex.Data.WorkItemDB
{
	using System;
	using System.Data;
	using System.Collections;

	public abstract class WorkItemTypeUsagesCollection_Base
	{
		public const string WorkItemTypeUsageIDColumnName = "WorkItemTypeUsageID";
		public const string FieldIDColumnName = "FieldID";
		public const string WorkItemTypeIDColumnName = "WorkItemTypeID";
		public const string FGreyOutColumnName = "fGreyOut";
		public const string FDeletedColumnName = "fDeleted";
		public const string PhysicalCachestampColumnName = "PhysicalCachestamp";
		public const string CachestampColumnName = "Cachestamp";
		public const string ChangerIDColumnName = "ChangerID";
		public const string ChangeDateColumnName = "ChangeDate";

		private TfsWorkItemTracking _db = null;
		#region Constructor
		/// <summary>
		/// Every command in this class is created and run through db.
		/// </summary>
		public WorkItemTypeUsagesCollection_Base(TfsWorkItemTracking db)
		{
			_db = db;
		}
		#endregion

		#region Public Properties
		protected TfsWorkItemTracking Database
		{
			get { return this._db; }
		}
		#endregion

		#region Get Methods

        /// <summary>
        /// Gets all records from the [dbo].[WorkItemTypeUsages] table as a <see cref="WorkItemTypeUsagesRow"/> array.
        /// </summary>
        /// <returns>The resultant <see cref="WorkItemTypeUsagesRow[]"/> array.</returns>
		public virtual WorkItemTypeUsagesRow[] GetAll() 
		{
			return MapRecords(CreateGetAllCommand());
		}

        /// <summary>
        /// Gets all records from the [dbo].[WorkItemTypeUsages] table as a <see cref="DataTable"/>.
        /// </summary>
        /// <returns>The resultant <see cref="DataTable"/> array.</returns>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		protected virtual IDbCommand CreateGetAllCommand()
		{
            return CreateGetCommand(null, null);
		}

        public WorkItemTypeUsagesRow GetRow(string whereSql)
        {
            int totalCount = -1;
		    // Asks for at most one record and returns the first match for whereSql, or null when
		    // nothing matches.
		    WorkItemTypeUsagesRow[] tranArray = GetAsArray(whereSql, null, 0, 1, ref totalCount);
            if (tranArray.Length > 0) return tranArray[0];
            return null;
        }

        public WorkItemTypeUsagesRow[] GetAsArray(string whereSql, string orderBySql)
        {
            int totalCount = -1;
            // Passing -1 skips the total count, so totalCount is discarded.
            return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalCount);
        }

        /// <summary>
        /// Gets all records from the [dbo].[WorkItemTypeUsages] table as a <see cref="WorkItemTypeUsagesRow"/> array.
        /// </summary>
        /// <param name="whereSql">The value that you would normally pass as the <b>WHERE</b> SQL Clause.</param>
        /// <param name="orderBySql">The value that you would normally pass as the <b>ORDER BY</b> Clause.</param>
        /// <param name="startIndex">The zero based record index to start returning records from. Pass an 0 to start with the first record.</param>
        /// <param name="length">The maximum number of records to return. If the number of records is greater than the length parameter, the extra records will be truncated so the output it limited to a maximum number of records as specified by the length parameter. Pass <see cref="Int32.MaxValue"/> to return all available records.</param>
        /// <param name="totalRecordCount">(OUTPUT) The total number of records that are available (some of which may have been truncated because of the length limitation see above).</param>
        /// <returns>The resultant <see cref="WorkItemTypeUsagesRow[]"/> array.</returns>
        public virtual WorkItemTypeUsagesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
        {
            using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
            {
                return MapRecords(reader, startIndex, length, ref totalRecordCount);
            }
        }

        public DataTable GetAsDataTable(string whereSql, string orderBySql)
        {
            int totalCount = -1;
            return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalCount);
        }

        /// <summary>
        /// Gets all records from the [dbo].[WorkItemTypeUsages] table as a <see cref="DataTable"/>.
        /// </summary>
        /// <param name="whereSql">The value that you would normally pass as the <b>WHERE</b> SQL Clause.</param>
        /// <param name="orderBySql">The value that you would normally pass as the <b>ORDER BY</b> Clause.</param>
        /// <param name="startIndex">The zero based record index to start returning records from. Pass an 0 to start with the first record.</param>
        /// <param name="length">The maximum number of records to return. If the number of records is greater than the length parameter, the extra records will be truncated so the output it limited to a maximum number of records as specified by the length parameter. Pass <see cref="Int32.MaxValue"/> to return all available records.</param>
        /// <param name="totalRecordCount">(OUTPUT) The total number of records that are available (some of which may have been truncated because of the length limitation see above).</param>
        /// <returns>The resultant <see cref="DataTable"/> array.</returns>
        public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
        {
            using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
            {
                return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
            }
        }

		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string selectSql = "SELECT * FROM [dbo].[WorkItemTypeUsages]";
			// whereSql and orderBySql are appended to the statement as raw SQL text. A null or
			// empty value leaves that clause out.
			if ((whereSql != null) && (whereSql.Length > 0))
				selectSql += " WHERE " + whereSql;
			if ((orderBySql != null) && (orderBySql.Length > 0)) 
				selectSql +=  " ORDER BY " + orderBySql;
			return _db.CreateCommand(selectSql);
		}

        /// <summary>
        /// Gets a record from the [dbo].[WorkItemTypeUsages] table by its <c>PRIMARY KEY</c> value.
        /// </summary>
        /// <returns>The resultant <see cref="WorkItemTypeUsagesRow"/> object.</returns>
		public virtual WorkItemTypeUsagesRow GetByPrimaryKey(int workItemTypeUsageID, int fieldID, int workItemTypeID) 
		{
			// Matches all three key columns, so at most one row is expected. Only the first row is
			// returned.
			string whereSql = "[WorkItemTypeUsageID]=" + _db.CreateSqlParameterName(WorkItemTypeUsageIDColumnName)+ " AND [FieldID]=" + _db.CreateSqlParameterName(FieldIDColumnName)+ " AND [WorkItemTypeID]=" + _db.CreateSqlParameterName(WorkItemTypeIDColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, WorkItemTypeUsageIDColumnName, workItemTypeUsageID);
			AddParameter(cmd, FieldIDColumnName, fieldID);
			AddParameter(cmd, WorkItemTypeIDColumnName, workItemTypeID);
			WorkItemTypeUsagesRow[] rowArray = MapRecords(cmd);
			if (rowArray.Length > 0)
				return rowArray[0];
			return null;
		}

        /// <summary>
        /// Gets multiple records from the [dbo].[WorkItemTypeUsages] table by their <c>INDEX</c> values.
        /// </summary>
        /// <returns>The resultant <see cref="WorkItemTypeUsagesRow[]"/> array.</returns>
		public virtual WorkItemTypeUsagesRow[] GetByFieldID(int fieldID) 
		{
			return MapRecords(CreateGetByFieldIDCommand(fieldID));
		}

        /// <summary>
        /// Gets multiple records from the [dbo].[WorkItemTypeUsages] table by their <c>INDEX</c> values.
        /// </summary>
        /// <returns>The resultant <see cref="DataTable"/> object.</returns>
		public virtual DataTable GetByFieldIDAsDataTable(int fieldID) 
		{
			return MapRecordsToDataTable(CreateGetByFieldIDCommand(fieldID));
		}

        /// <summary>
        /// Creates the <see cref="IDbCommand"/> object for the GetByFieldIDAsDataTable method.
        /// </summary>
		protected virtual IDbCommand CreateGetByFieldIDCommand(int fieldID) 
		{
			string whereSql = "";
			whereSql += "[FieldID]=" + _db.CreateSqlParameterName(FieldIDColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, FieldIDColumnName, fieldID);
			return cmd;
		}

        /// <summary>
        /// Gets multiple records from the [dbo].[WorkItemTypeUsages] table by their <c>INDEX</c> values.
        /// </summary>
        /// <returns>The resultant <see cref="WorkItemTypeUsagesRow[]"/> array.</returns>
		public virtual WorkItemTypeUsagesRow[] GetByWorkItemTypeID(int workItemTypeID) 
		{
			return MapRecords(CreateGetByWorkItemTypeIDCommand(workItemTypeID));
		}

        /// <summary>
        /// Gets multiple records from the [dbo].[WorkItemTypeUsages] table by their <c>INDEX</c> values.
        /// </summary>
        /// <returns>The resultant <see cref="DataTable"/> object.</returns>
		public virtual DataTable GetByWorkItemTypeIDAsDataTable(int workItemTypeID) 
		{
			return MapRecordsToDataTable(CreateGetByWorkItemTypeIDCommand(workItemTypeID));
		}

        /// <summary>
        /// Creates the <see cref="IDbCommand"/> object for the GetByWorkItemTypeIDAsDataTable method.
        /// </summary>
		protected virtual IDbCommand CreateGetByWorkItemTypeIDCommand(int workItemTypeID) 
		{
			string whereSql = "";
			whereSql += "[WorkItemTypeID]=" + _db.CreateSqlParameterName(WorkItemTypeIDColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, WorkItemTypeIDColumnName, workItemTypeID);
			return cmd;
		}

		#endregion

		#region Insert Methods

        /// <summary>
        /// Insert a record in the [dbo].[WorkItemTypeUsages] table using a a <see cref="WorkItemTypeUsagesRow"/> object as input argument,
        ///as well as assigning the automatically generated ID value to that input argument.
        /// </summary>
		public virtual void Insert(WorkItemTypeUsagesRow value)
		{
			// WorkItemTypeUsageID and PhysicalCachestamp are not inserted. SELECT @@IDENTITY in
			// the same batch returns the generated ID.
			string insertSql = "INSERT INTO [dbo].[WorkItemTypeUsages] ([FieldID], [WorkItemTypeID], [fGreyOut], [fDeleted], [Cachestamp], [ChangerID], [ChangeDate]) VALUES (" + _db.CreateSqlParameterName(FieldIDColumnName)+ ", " + _db.CreateSqlParameterName(WorkItemTypeIDColumnName)+ ", " + _db.CreateSqlParameterName("FGreyOut")+ ", " + _db.CreateSqlParameterName("FDeleted")+ ", " + _db.CreateSqlParameterName(CachestampColumnName)+ ", " + _db.CreateSqlParameterName(ChangerIDColumnName)+ ", " + _db.CreateSqlParameterName(ChangeDateColumnName) + ");SELECT @@IDENTITY";
			IDbCommand cmd = _db.CreateCommand(insertSql);
			AddParameter(cmd, FieldIDColumnName, value.FieldID);
			AddParameter(cmd, WorkItemTypeIDColumnName, value.WorkItemTypeID);
			AddParameter(cmd, "FGreyOut", value.FGreyOut);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, CachestampColumnName, value.Cachestamp);
			AddParameter(cmd, ChangerIDColumnName, value.ChangerID);
			AddParameter(cmd, ChangeDateColumnName, value.ChangeDate);
			// ExecuteScalar returns @@IDENTITY as a decimal on SQL Server, so it is converted to
			// Int32 before being written back into the row.
			value.WorkItemTypeUsageID = Convert.ToInt32(cmd.ExecuteScalar());
		}

		#endregion

		#region Update Methods
		/// <summary>
		/// Updates a record in the [dbo].[WorkItemTypeUsages] table.
		/// </summary>
		public virtual bool Update(WorkItemTypeUsagesRow value) 
		{
			// The three key columns appear only in the WHERE clause, so this method cannot change
			// a row's key.
			string updateSql = "UPDATE [dbo].[WorkItemTypeUsages] SET [fGreyOut]=" + _db.CreateSqlParameterName("FGreyOut")+ ", [fDeleted]=" + _db.CreateSqlParameterName("FDeleted")+ ", [Cachestamp]=" + _db.CreateSqlParameterName(CachestampColumnName)+ ", [ChangerID]=" + _db.CreateSqlParameterName(ChangerIDColumnName)+ ", [ChangeDate]=" + _db.CreateSqlParameterName(ChangeDateColumnName) + " WHERE [WorkItemTypeUsageID]=" + _db.CreateSqlParameterName(WorkItemTypeUsageIDColumnName) + " AND [FieldID]=" + _db.CreateSqlParameterName(FieldIDColumnName) + " AND [WorkItemTypeID]=" + _db.CreateSqlParameterName(WorkItemTypeIDColumnName);
			IDbCommand cmd = _db.CreateCommand(updateSql);
			AddParameter(cmd, "FGreyOut", value.FGreyOut);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, CachestampColumnName, value.Cachestamp);
			AddParameter(cmd, ChangerIDColumnName, value.ChangerID);
			AddParameter(cmd, ChangeDateColumnName, value.ChangeDate);
			AddParameter(cmd, WorkItemTypeUsageIDColumnName, value.WorkItemTypeUsageID);
			AddParameter(cmd, FieldIDColumnName, value.FieldID);
			AddParameter(cmd, WorkItemTypeIDColumnName, value.WorkItemTypeID);
			// Returns false when no row matched the key, so nothing was updated.
			return (0 != cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// Updates a collection of rows in the [dbo].[WorkItemTypeUsages] table.
		/// </summary>
		public void Update(DataTable table) 
		{
			// Make sure to call AcceptChanges after updating each row.
			Update(table, true);
		}

		/// <summary>
		/// Updates a collection of rows in the [dbo].[WorkItemTypeUsages] table.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges) 
		{
			DataRowCollection rows = table.Rows;
			// Rows are walked from the end because AcceptChanges on a deleted row removes it from
			// the collection. A forward loop would then skip the row that moves into the freed
			// index.
			for (int i = rows.Count - 1; i >= 0; --i)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
						WorkItemTypeUsagesRow inserted = MapRow(row);
						Insert(inserted);
						// The ID column is read-only in tables built by CreateDataTable. The flag
						// is lifted only long enough to write the identity value returned by
						// Insert, and the finally block restores it even if the assignment fails.
						DataColumn idColumn = table.Columns[WorkItemTypeUsageIDColumnName];
						bool idReadOnly = idColumn.ReadOnly;
						idColumn.ReadOnly = false;
						try
						{
							row[idColumn] = inserted.WorkItemTypeUsageID;
						}
						finally
						{
							idColumn.ReadOnly = idReadOnly;
						}
						// Without AcceptChanges the row stays Added, and a later call would insert
						// it a second time.
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// RejectChanges returns the row to its unchanged state so its key values
						// can be read. The original version is used so the server row is found
						// even if the keys were edited before deleting.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((System.Int32) row[WorkItemTypeUsageIDColumnName, DataRowVersion.Original], (System.Int32) row[FieldIDColumnName, DataRowVersion.Original], (System.Int32) row[WorkItemTypeIDColumnName, DataRowVersion.Original]);
						}
						finally
						{
							// Delete is called in finally, so the row is marked deleted again even
							// if the database delete throws. The table state then matches what the
							// caller had before.
							row.Delete();
						}
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}

		#endregion

		#region Delete Methods
		/// <summary>
		/// Deletes a record from the [dbo].[WorkItemTypeUsages] table.
		/// </summary>
		public bool Delete(WorkItemTypeUsagesRow value) 
		{
			return DeleteByPrimaryKey( value.WorkItemTypeUsageID, value.FieldID, value.WorkItemTypeID);
		}

		/// <summary>
		/// Deletes a single record from the [dbo].[WorkItemTypeUsages] table by its <c>PRIMARY KEY</c> value.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int workItemTypeUsageID, int fieldID, int workItemTypeID) 
		{
			string deleteSql = "[WorkItemTypeUsageID]=" + _db.CreateSqlParameterName(WorkItemTypeUsageIDColumnName) + " AND [FieldID]=" + _db.CreateSqlParameterName(FieldIDColumnName) + " AND [WorkItemTypeID]=" + _db.CreateSqlParameterName(WorkItemTypeIDColumnName);
			IDbCommand cmd = CreateDeleteCommand(deleteSql);
			AddParameter(cmd, WorkItemTypeUsageIDColumnName, workItemTypeUsageID);
			AddParameter(cmd, FieldIDColumnName, fieldID);
			AddParameter(cmd, WorkItemTypeIDColumnName, workItemTypeID);
			// Returns true when at least one row was deleted.
			return 0 < cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Deletes multiple records from the [dbo].[WorkItemTypeUsages] table by their <c>INDEX</c> values.
		/// </summary>
		public int DeleteByFieldID(int fieldID) 
		{
			return CreateDeleteByFieldIDCommand(fieldID).ExecuteNonQuery();
		}

        protected virtual IDbCommand CreateDeleteByFieldIDCommand(int fieldID)
        {
			string whereSql = "";
			whereSql += "[FieldID]=" + _db.CreateSqlParameterName(FieldIDColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, FieldIDColumnName, fieldID);
			return cmd;
        }

		/// <summary>
		/// Deletes multiple records from the [dbo].[WorkItemTypeUsages] table by their <c>INDEX</c> values.
		/// </summary>
		public int DeleteByWorkItemTypeID(int workItemTypeID) 
		{
			return CreateDeleteByWorkItemTypeIDCommand(workItemTypeID).ExecuteNonQuery();
		}

        protected virtual IDbCommand CreateDeleteByWorkItemTypeIDCommand(int workItemTypeID)
        {
			string whereSql = "";
			whereSql += "[WorkItemTypeID]=" + _db.CreateSqlParameterName(WorkItemTypeIDColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, WorkItemTypeIDColumnName, workItemTypeID);
			return cmd;
        }

		/// <summary>
		/// Deletes records from the [dbo].[WorkItemTypeUsages] table using the WHERE clause argument.
		/// </summary>
		public int Delete(string whereSql) 
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql) 
		{
			string deleteSql = "DELETE FROM [dbo].[WorkItemTypeUsages]";
			// A null or empty whereSql produces a DELETE with no WHERE, which removes every row.
			// DeleteAll relies on this.
			if ((whereSql != null) && (whereSql.Length > 0))
				deleteSql += " WHERE " + whereSql;
			return _db.CreateCommand(deleteSql);
		}

		/// <summary>
		/// Deletes all records from the [dbo].[WorkItemTypeUsages] table.
		/// </summary>
		/// <returns>The number of rows deleted.</returns>
		public int DeleteAll() 
		{
			return Delete("");
		}

		#endregion

		#region MapRecords Methods

		protected WorkItemTypeUsagesRow[] MapRecords(IDbCommand command) 
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		protected WorkItemTypeUsagesRow[] MapRecords(IDataReader reader) 
		{
			// Passing -1 means no total is computed. With length Int32.MaxValue the early break is
			// never reached in practice, so all rows are mapped.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		protected virtual WorkItemTypeUsagesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) 
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, @"StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, @"Length cannot be less than zero.");
			int workItemTypeUsageIDColumnIndex = reader.GetOrdinal(WorkItemTypeUsageIDColumnName);
			int fieldIDColumnIndex = reader.GetOrdinal(FieldIDColumnName);
			int workItemTypeIDColumnIndex = reader.GetOrdinal(WorkItemTypeIDColumnName);
			int fGreyOutColumnIndex = reader.GetOrdinal(FGreyOutColumnName);
			int fDeletedColumnIndex = reader.GetOrdinal(FDeletedColumnName);
			int physicalCachestampColumnIndex = reader.GetOrdinal(PhysicalCachestampColumnName);
			int cachestampColumnIndex = reader.GetOrdinal(CachestampColumnName);
			int changerIDColumnIndex = reader.GetOrdinal(ChangerIDColumnName);
			int changeDateColumnIndex = reader.GetOrdinal(ChangeDateColumnName);
			ArrayList rows = new ArrayList();
			// count starts at -startIndex so the first startIndex rows are skipped. Example: with
			// startIndex 2 and length 3, count runs -1, 0, 1, 2, 3, so the third to fifth records
			// (indexes 2 to 4) are mapped.
			int count = -startIndex;
			while (reader.Read())
			{
				count++;
				if (count > 0 && count <= length)
				{
					WorkItemTypeUsagesRow rowValue = new WorkItemTypeUsagesRow();
					rows.Add(rowValue);
					rowValue.WorkItemTypeUsageID = Convert.ToInt32(reader.GetValue(workItemTypeUsageIDColumnIndex));
					rowValue.FieldID = Convert.ToInt32(reader.GetValue(fieldIDColumnIndex));
					rowValue.WorkItemTypeID = Convert.ToInt32(reader.GetValue(workItemTypeIDColumnIndex));
					rowValue.FGreyOut = Convert.ToBoolean(reader.GetValue(fGreyOutColumnIndex));
					rowValue.FDeleted = Convert.ToBoolean(reader.GetValue(fDeletedColumnIndex));
					rowValue.PhysicalCachestamp = (byte[]) reader.GetValue(physicalCachestampColumnIndex);
					// Cachestamp is left unset when the column is DBNull. PhysicalCachestamp is
					// cast without a null check, so a DBNull there would throw
					// InvalidCastException.
					if (!reader.IsDBNull(cachestampColumnIndex)) rowValue.Cachestamp = (byte[]) reader.GetValue(cachestampColumnIndex);
					rowValue.ChangerID = Convert.ToInt32(reader.GetValue(changerIDColumnIndex));
					rowValue.ChangeDate = Convert.ToDateTime(reader.GetValue(changeDateColumnIndex));
					// Reading stops early only when the caller did not ask for a total
					// (totalRecordCount not 0 on entry). When a total is wanted, the reader is
					// drained so that every remaining row is counted.
					if (count == length && totalRecordCount != 0) break;
				}
			}
			// totalRecordCount works as both an input flag and an output. Pass 0 to get the full
			// row count back: with startIndex 2 and 10 rows, count ends at 8 and 8 + 2 = 10. Any
			// other input value comes back as -1.
			totalRecordCount = totalRecordCount == 0 ? count + startIndex : -1;
			return (WorkItemTypeUsagesRow[]) rows.ToArray(typeof(WorkItemTypeUsagesRow));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command) 
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader) 
		{
			// Passing 0 asks for a total, so the reader is always read to the end here.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) 
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, @"StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, @"Length cannot be less than zero.");
			int columnCount = reader.FieldCount;
			int count = -startIndex;
			// LoadDataRow fills columns by position. The column order in CreateDataTable must
			// therefore match the column order that SELECT * returns from the table.
			DataTable table = CreateDataTable();
			// BeginLoadData suspends constraint checks and notifications during the load.
			// EndLoadData turns them back on and can throw if the loaded rows break the Unique or
			// AllowDBNull rules.
			table.BeginLoadData();
			object[] values = new object[columnCount];
			while (reader.Read())
			{
				count++;
				if (count > 0 && count <= length)
				{
					reader.GetValues(values);
					// Passing true accepts each row, so loaded rows are Unchanged.
					// Update(DataTable) ignores them until they are edited.
					table.LoadDataRow(values, true);
					if (count == length && totalRecordCount != 0) break;
				}
			}
			table.EndLoadData();
			totalRecordCount = totalRecordCount == 0 ? count + startIndex : -1;
			return table;
		}

		protected virtual WorkItemTypeUsagesRow MapRow(DataRow row) 
		{
			WorkItemTypeUsagesRow mappedObject = new WorkItemTypeUsagesRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			dataColumn = dataTable.Columns[WorkItemTypeUsageIDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.WorkItemTypeUsageID = (System.Int32) row[dataColumn];
			dataColumn = dataTable.Columns[FieldIDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.FieldID = (System.Int32) row[dataColumn];
			dataColumn = dataTable.Columns[WorkItemTypeIDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.WorkItemTypeID = (System.Int32) row[dataColumn];
			dataColumn = dataTable.Columns["FGreyOut"];
			if (!row.IsNull(dataColumn)) mappedObject.FGreyOut = (System.Boolean) row[dataColumn];
			dataColumn = dataTable.Columns["FDeleted"];
			if (!row.IsNull(dataColumn)) mappedObject.FDeleted = (System.Boolean) row[dataColumn];
			dataColumn = dataTable.Columns[PhysicalCachestampColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.PhysicalCachestamp = (System.Byte[]) row[dataColumn];
			dataColumn = dataTable.Columns[CachestampColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.Cachestamp = (System.Byte[]) row[dataColumn];
			dataColumn = dataTable.Columns[ChangerIDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.ChangerID = (System.Int32) row[dataColumn];
			dataColumn = dataTable.Columns[ChangeDateColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.ChangeDate = (System.DateTime) row[dataColumn];
			return mappedObject;
		}

		#endregion

		#region CreateDataTable
		protected virtual DataTable CreateDataTable() 
		{
			DataTable table = new DataTable();
			table.TableName = "WorkItemTypeUsages";
			DataColumn column = table.Columns.Add(WorkItemTypeUsageIDColumnName, typeof(System.Int32));
			column.AllowDBNull = false;
			column.ReadOnly = true;
			column.Unique = true;
			column.AutoIncrement = true;
			// Seed and step of -1 give new local rows the IDs -1, -2, -3 and so on. Insert
			// replaces these with the database value.
			column.AutoIncrementSeed = -1;
			column.AutoIncrementStep = -1;
			column = table.Columns.Add(FieldIDColumnName, typeof(System.Int32));
			column.AllowDBNull = false;
			column = table.Columns.Add(WorkItemTypeIDColumnName, typeof(System.Int32));
			column.AllowDBNull = false;
			// The DataTable column is named "FGreyOut" while the database column is "fGreyOut",
			// which is kept in the caption. MapRow and AddParameter look the column up by
			// "FGreyOut", so these names must stay in step.
			column = table.Columns.Add("FGreyOut", typeof(System.Boolean));
			column.Caption = FGreyOutColumnName;
			column.AllowDBNull = false;
			column = table.Columns.Add("FDeleted", typeof(System.Boolean));
			column.Caption = FDeletedColumnName;
			column.AllowDBNull = false;
			column = table.Columns.Add(PhysicalCachestampColumnName, typeof(System.Byte[]));
			column.AllowDBNull = false;
			// PhysicalCachestamp is never written by Insert or Update, so it is read-only in the
			// table.
			column.ReadOnly = true;
			column = table.Columns.Add(CachestampColumnName, typeof(System.Byte[]));
			column = table.Columns.Add(ChangerIDColumnName, typeof(System.Int32));
			column.AllowDBNull = false;
			column = table.Columns.Add(ChangeDateColumnName, typeof(System.DateTime));
			column.AllowDBNull = false;
			return table;
		}

		#endregion

		#region AddParameter
		
		///<summary>
		///	A strongly-typed AddParameter method which will create a parameter matching the type the column and adding it to the 'cmd' input parameter.
		///</summary>
		///<returns>The IDataParameter created.</returns>
		///<exception cref="ArgumentException">Unknown param name input.</exception>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) 
		{
			IDbDataParameter parameter;
			// Each parameter name fixes the DbType used. Any name not listed here throws
			// ArgumentException, so a new column needs its own case.
			switch (paramName)
			{
				case WorkItemTypeUsageIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case FieldIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case WorkItemTypeIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "FGreyOut":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case "FDeleted":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case PhysicalCachestampColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Binary, value);
					break;
				case CachestampColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Binary, value);
					break;
				case ChangerIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case ChangeDateColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				default:
					throw new ArgumentException(@"Unknown parameter name (" + paramName + ").");
			}
			return parameter;
		
		}

		#endregion
	}
}
