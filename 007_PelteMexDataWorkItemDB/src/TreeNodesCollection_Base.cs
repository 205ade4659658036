namespace PelteMex.Data.WorkItemDB
{
	using System;
	using System.Data;
	using System.Collections;

	/// <summary>
	/// There are no comments for PelteMex.Data.WorkItemDB.TreeNodesCollection in the schema.
	/// </summary>
	public abstract class TreeNodesCollection_Base
	{
		/// <summary>
		/// Name of the ID table column
		/// </summary>
		public const string IDColumnName = "ID";
		/// <summary>
		/// Name of the TypeID table column
		/// </summary>
		public const string TypeIDColumnName = "TypeID";
		/// <summary>
		/// Name of the Name table column
		/// </summary>
		public const string NameColumnName = "Name";
		/// <summary>
		/// Name of the ParentID table column
		/// </summary>
		public const string ParentIDColumnName = "ParentID";
		/// <summary>
		/// Name of the FAdminOnly table column
		/// </summary>
		public const string FAdminOnlyColumnName = "fAdminOnly";
		/// <summary>
		/// Name of the FDeleted table column
		/// </summary>
		public const string FDeletedColumnName = "fDeleted";
		/// <summary>
		/// Name of the NewParentID table column
		/// </summary>
		public const string NewParentIDColumnName = "NewParentID";
		/// <summary>
		/// Name of the OldParentID table column
		/// </summary>
		public const string OldParentIDColumnName = "OldParentID";
		/// <summary>
		/// Name of the NewName table column
		/// </summary>
		public const string NewNameColumnName = "NewName";
		/// <summary>
		/// Name of the NewTypeID table column
		/// </summary>
		public const string NewTypeIDColumnName = "NewTypeID";
		/// <summary>
		/// Name of the CSSNodeId table column
		/// </summary>
		public const string CSSNodeIdColumnName = "CSSNodeId";
		/// <summary>
		/// Name of the StructureType table column
		/// </summary>
		public const string StructureTypeColumnName = "StructureType";
		/// <summary>
		/// Name of the FNewAdminOnly table column
		/// </summary>
		public const string FNewAdminOnlyColumnName = "fNewAdminOnly";
		/// <summary>
		/// Name of the FNewDeleted table column
		/// </summary>
		public const string FNewDeletedColumnName = "fNewDeleted";
		/// <summary>
		/// Name of the ChangerID table column
		/// </summary>
		public const string ChangerIDColumnName = "ChangerID";
		/// <summary>
		/// Name of the ChangeDate table column
		/// </summary>
		public const string ChangeDateColumnName = "ChangeDate";
		/// <summary>
		/// Name of the Cachestamp table column
		/// </summary>
		public const string CachestampColumnName = "Cachestamp";
		/// <summary>
		/// Name of the DeletedCachestamp table column
		/// </summary>
		public const string DeletedCachestampColumnName = "DeletedCachestamp";
		/// <summary>
		/// Name of the SPID table column
		/// </summary>
		public const string SPIDColumnName = "SPID";
		/// <summary>
		/// Name of the LastSyncUTC table column
		/// </summary>
		public const string LastSyncUTCColumnName = "LastSyncUTC";
		/// <summary>
		/// Name of the SeqId table column
		/// </summary>
		public const string SeqIdColumnName = "SeqId";

		/// <summary>
		/// Every command is created and run through this database object, so all calls on one
		/// collection share its connection and transaction handling.
		/// </summary>
		private TfsWorkItemTracking _db;

		/// <summary>
		/// Class constructor.
		/// </summary>
		public TreeNodesCollection_Base(TfsWorkItemTracking db)
		{
			this._db = db;
		}

		/// <summary>
		/// Read-only property referencing the containing database object.
		/// </summary>
		protected TfsWorkItemTracking Database 
		{
			get { return this._db; }
		}

		#region GetAll

		/// <summary>
		/// Returns all records.
		/// </summary>
		/// <returns>Array of table row objects</returns>
		public virtual TreeNodesRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// Returns all records in a DataTable.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// Creates a command object which runs a query that returns all records.
		/// </summary>
		/// <returns>Command object</returns>
		/// <remarks>Table adapter method uses this method to create a command object.</remarks>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return this.CreateGetCommand(null, null);
		}

		#endregion GetAll

		#region GetOneRow

		/// <summary>Retrieves a single row; returns <c>null</c> if a row does not match the specified SQL criteria.</summary>
		/// <returns>A table row object.</returns>
		public TreeNodesRow GetRow(string whereSql)
		{
			int count = -1;
			// Only the first matching row is mapped, but a null or empty whereSql still matches
			// the whole table, so with no ORDER BY which row comes back depends on the server. The
			// count of -1 skips counting the remaining rows.
			TreeNodesRow[] resultArray = GetAsArray(whereSql, null, 0, 1, ref count);
			// Returns null when nothing matches, never an empty row object.
			return resultArray.Length == 0 ? null : resultArray[0];
		}

		#endregion GetOneRow

		#region GetAsArray

		/// <summary>Returns table rows as an array for the specified SQL criteria (and all table rows if the SQL criteria is <c>null</c>.</summary>
		/// <returns>Array of objects mapped to database rows.</returns>
		public TreeNodesRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// A starting count of -1 stops the mapper from reading past the last row it needs, and
			// -1 also comes back out, so no total is reported.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>Returns table rows as an array for the specified SQL criteria and range.</summary>
		/// <returns>Array of objects mapped to database rows.</returns>
		public virtual TreeNodesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed as soon as mapping ends, so the connection is released even
			// when mapping throws.
			using (IDataReader reader = this._db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
		}
		#endregion GetAsArray

		#region GetAsDataTable

		/// <summary>Returns table rows DataTable for the specified SQL criteria (and all table rows if the SQL criteria is <c>null</c>.</summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			// A starting count of -1 means no total is wanted, so loading stops after the last row
			// in range.
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>Returns table rows as a DataTable for the specified SQL criteria and range.</summary>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = this._db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
		}
		#endregion GetAsDataTable

		#region GetCommand

		/// <summary>
		/// Creates a command object for the specified SQL WHERE criteria.
		/// </summary>
		/// <param name="whereSql">SQL WHERE clause (but does not include the "WHERE" word) that constrains the records affected.</param>
		/// <param name="orderBySql">SQL ORDER BY clause (but does not include the "ORDER BY" phrase) that specifies the order in which records affected are sorted.</param>
		/// <returns>Command object</returns>
		/// <remarks>Table adapter methods use this method to create a command object.</remarks>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// whereSql and orderBySql are added as raw text, so callers must never pass unescaped
			// user input through them.
			string sql = "SELECT * FROM [dbo].[TreeNodes]";
			// A null or empty clause leaves out the keyword entirely, so the query returns every
			// row.
			if (whereSql != null && 
			    whereSql.Length > 0) 
			    sql += " WHERE " + whereSql;
			if (orderBySql != null && 
			    orderBySql.Length > 0) 
			    sql += " ORDER BY " + orderBySql;
			return this._db.CreateCommand(sql);
		}

		#endregion GetCommand

		#region GetByPrimaryKey methods

		/// <summary>
		/// Retrieves a row based on the primary key.
		/// </summary>
		/// <returns>A TreeNodesRow object.</returns>
		public virtual TreeNodesRow GetByPrimaryKey(int id)
		{
			// The key is passed as a parameter, not as literal text, so only this value changes
			// between calls.
			string whereSql = "[ID]=" + _db.CreateSqlParameterName(IDColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			// The parameter name must match one of the cases in AddParameter, or it throws
			// ArgumentException.
			AddParameter(cmd, IDColumnName, id);
			TreeNodesRow[] rowArray = MapRecords(cmd);
			// Returns null when no row has this ID.
			return rowArray.Length == 0 ? null : rowArray[0];
		}

		#endregion GetByPrimaryKey methods

		#region Insert

		/// <summary>
		/// Persists a new TreeNodesRow object to the database.  It does not do a check 
		/// for an existing object.
		/// </summary>
		public virtual void Insert(TreeNodesRow value)
		{
			string sql;

			// ID is left out because the database generates it. Each value placeholder must have a
			// matching AddParameter call below.
			sql = "INSERT INTO [dbo].[TreeNodes] (" +
				"[TypeID], " +
				"[Name], " +
				"[ParentID], " +
				"[fAdminOnly], " +
				"[fDeleted], " +
				"[NewParentID], " +
				"[OldParentID], " +
				"[NewName], " +
				"[NewTypeID], " +
				"[CSSNodeId], " +
				"[StructureType], " +
				"[fNewAdminOnly], " +
				"[fNewDeleted], " +
				"[ChangerID], " +
				"[ChangeDate], " +
				"[Cachestamp], " +
				"[DeletedCachestamp], " +
				"[SPID], " +
				"[LastSyncUTC], " +
				"[SeqId]" +
				") VALUES (" +
				this._db.CreateSqlParameterName(TypeIDColumnName) + ", " +
				this._db.CreateSqlParameterName(NameColumnName) + ", " +
				this._db.CreateSqlParameterName(ParentIDColumnName) + ", " +
				this._db.CreateSqlParameterName("FAdminOnly") + ", " +
				this._db.CreateSqlParameterName("FDeleted") + ", " +
				this._db.CreateSqlParameterName(NewParentIDColumnName) + ", " +
				this._db.CreateSqlParameterName(OldParentIDColumnName) + ", " +
				this._db.CreateSqlParameterName(NewNameColumnName) + ", " +
				this._db.CreateSqlParameterName(NewTypeIDColumnName) + ", " +
				this._db.CreateSqlParameterName(CSSNodeIdColumnName) + ", " +
				this._db.CreateSqlParameterName(StructureTypeColumnName) + ", " +
				this._db.CreateSqlParameterName("FNewAdminOnly") + ", " +
				this._db.CreateSqlParameterName("FNewDeleted") + ", " +
				this._db.CreateSqlParameterName(ChangerIDColumnName) + ", " +
				this._db.CreateSqlParameterName(ChangeDateColumnName) + ", " +
				this._db.CreateSqlParameterName(CachestampColumnName) + ", " +
				this._db.CreateSqlParameterName(DeletedCachestampColumnName) + ", " +
				this._db.CreateSqlParameterName(SPIDColumnName) + ", " +
				this._db.CreateSqlParameterName(LastSyncUTCColumnName) + ", " +
				this._db.CreateSqlParameterName(SeqIdColumnName) +
				");";
			// @@IDENTITY gives the last identity value made in the session, which can include one
			// made by a trigger, not only this row's.
			sql += "SELECT @@IDENTITY";
			IDbCommand cmd = this._db.CreateCommand(sql);
			AddParameter(cmd, TypeIDColumnName, value.TypeID);
			AddParameter(cmd, NameColumnName, value.Name);
			AddParameter(cmd, ParentIDColumnName, value.ParentID);
			AddParameter(cmd, "FAdminOnly", value.FAdminOnly);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, NewParentIDColumnName, value.NewParentID);
			// The nullable columns are sent as DBNull when the row marks them null, so the
			// database stores NULL rather than a default value.
			AddParameter(cmd, OldParentIDColumnName, value.IsOldParentIDNull ? DBNull.Value : (object) value.OldParentID);
			AddParameter(cmd, NewNameColumnName, value.NewName);
			AddParameter(cmd, NewTypeIDColumnName, value.NewTypeID);
			AddParameter(cmd, CSSNodeIdColumnName, value.CSSNodeId);
			AddParameter(cmd, StructureTypeColumnName, value.StructureType);
			AddParameter(cmd, "FNewAdminOnly", value.FNewAdminOnly);
			AddParameter(cmd, "FNewDeleted", value.FNewDeleted);
			AddParameter(cmd, ChangerIDColumnName, value.ChangerID);
			AddParameter(cmd, ChangeDateColumnName, value.ChangeDate);
			// Both cachestamp columns are written on insert, but the update below leaves them out.
			AddParameter(cmd, CachestampColumnName, value.Cachestamp);
			AddParameter(cmd, DeletedCachestampColumnName, value.DeletedCachestamp);
			AddParameter(cmd, SPIDColumnName, value.SPID);
			AddParameter(cmd, LastSyncUTCColumnName, value.IsLastSyncUTCNull ? DBNull.Value : (object) value.LastSyncUTC);
			AddParameter(cmd, SeqIdColumnName, value.IsSeqIdNull ? DBNull.Value : (object) value.SeqId);
			
			// The new key is written back into the row object, so the caller can use it at once,
			// for example to Update or Delete it.
			value.ID = Convert.ToInt32(cmd.ExecuteScalar());
		}
		#endregion Insert

		#region UpdateTable

		/// <summary>
		/// Persists an existing TreeNodesRow object to the database.
		/// </summary>
		public virtual bool Update(TreeNodesRow value)
		{
			string sql;

			// Cachestamp and DeletedCachestamp are not in SET, so an update never changes them,
			// whatever the row holds.
			sql = "UPDATE [dbo].[TreeNodes] SET " +
				"[TypeID]=" + this._db.CreateSqlParameterName(TypeIDColumnName) + ", " +
				"[Name]=" + this._db.CreateSqlParameterName(NameColumnName) + ", " +
				"[ParentID]=" + this._db.CreateSqlParameterName(ParentIDColumnName) + ", " +
				"[fAdminOnly]=" + this._db.CreateSqlParameterName("FAdminOnly") + ", " +
				"[fDeleted]=" + this._db.CreateSqlParameterName("FDeleted") + ", " +
				"[NewParentID]=" + this._db.CreateSqlParameterName(NewParentIDColumnName) + ", " +
				"[OldParentID]=" + this._db.CreateSqlParameterName(OldParentIDColumnName) + ", " +
				"[NewName]=" + this._db.CreateSqlParameterName(NewNameColumnName) + ", " +
				"[NewTypeID]=" + this._db.CreateSqlParameterName(NewTypeIDColumnName) + ", " +
				"[CSSNodeId]=" + this._db.CreateSqlParameterName(CSSNodeIdColumnName) + ", " +
				"[StructureType]=" + this._db.CreateSqlParameterName(StructureTypeColumnName) + ", " +
				"[fNewAdminOnly]=" + this._db.CreateSqlParameterName("FNewAdminOnly") + ", " +
				"[fNewDeleted]=" + this._db.CreateSqlParameterName("FNewDeleted") + ", " +
				"[ChangerID]=" + this._db.CreateSqlParameterName(ChangerIDColumnName) + ", " +
				"[ChangeDate]=" + this._db.CreateSqlParameterName(ChangeDateColumnName) + ", " +
				"[SPID]=" + this._db.CreateSqlParameterName(SPIDColumnName) + ", " +
				"[LastSyncUTC]=" + this._db.CreateSqlParameterName(LastSyncUTCColumnName) + ", " +
				"[SeqId]=" + this._db.CreateSqlParameterName(SeqIdColumnName) +
				" WHERE [ID]=" + this._db.CreateSqlParameterName(IDColumnName);
			IDbCommand cmd = this._db.CreateCommand(sql);
			AddParameter(cmd, TypeIDColumnName, value.TypeID);
			AddParameter(cmd, NameColumnName, value.Name);
			AddParameter(cmd, ParentIDColumnName, value.ParentID);
			AddParameter(cmd, "FAdminOnly", value.FAdminOnly);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, NewParentIDColumnName, value.NewParentID);
			AddParameter(cmd, OldParentIDColumnName, value.IsOldParentIDNull ? DBNull.Value : (object) value.OldParentID);
			AddParameter(cmd, NewNameColumnName, value.NewName);
			AddParameter(cmd, NewTypeIDColumnName, value.NewTypeID);
			AddParameter(cmd, CSSNodeIdColumnName, value.CSSNodeId);
			AddParameter(cmd, StructureTypeColumnName, value.StructureType);
			AddParameter(cmd, "FNewAdminOnly", value.FNewAdminOnly);
			AddParameter(cmd, "FNewDeleted", value.FNewDeleted);
			AddParameter(cmd, ChangerIDColumnName, value.ChangerID);
			AddParameter(cmd, ChangeDateColumnName, value.ChangeDate);
			AddParameter(cmd, SPIDColumnName, value.SPID);
			AddParameter(cmd, LastSyncUTCColumnName, value.IsLastSyncUTCNull ? DBNull.Value : (object) value.LastSyncUTC);
			AddParameter(cmd, SeqIdColumnName, value.IsSeqIdNull ? DBNull.Value : (object) value.SeqId);
			AddParameter(cmd, IDColumnName, value.ID);
			// Returns false when no row has this ID. Nothing is inserted in that case.
			return cmd.ExecuteNonQuery() != 0;
		}

		/// <summary>
		/// Persists all updates made to the specified DataTable.
		/// </summary>
		/// <param name="table">DataTable with updates.</param>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Persists all updates made to the specified DataTable.
		/// </summary>
		/// <param name="table">DataTable with updates.</param>
		/// <param name="acceptChanges"><b>true</b> to call <see cref="DataTable.AcceptChanges"/> after updating the database.</param>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Process rows in reverse order.  This is important if updating
			// self-join relationship with cascade delete.
			for (int i = rows.Count - 1; 0 <= i; i--) {
				DataRow row = rows[i];
				switch (row.RowState) {
					case DataRowState.Added:
						TreeNodesRow inserted = MapRow(row);
						Insert(inserted);
						DataColumn idColumn = table.Columns[IDColumnName];
						bool idReadOnly = idColumn.ReadOnly;
						idColumn.ReadOnly = false;
						try {
							row[idColumn] = inserted.ID;
						} finally {
							idColumn.ReadOnly = idReadOnly;
						}
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A deleted row's current values cannot be read, so its changes are
						// rejected first to get the ID back, and then it is deleted again.
						row.RejectChanges();
						try {
							DeleteByPrimaryKey((int) row[IDColumnName]);
						}
						finally {
							row.Delete();
						}
						// On a deleted row, AcceptChanges detaches it and removes it from rows.
						// The reverse loop allows for this.
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Modified:
						// MapRow reads current values, and a row that is not found in the database
						// is skipped without any error.
						Update(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					default:
						break;
				}
			}
		}
		#endregion UpdateTable

		#region DeleteRow

		/// <summary>
		/// Deletes a single row in the database based on the primary key.
		/// </summary>
		/// <remarks>Returns <b>true</b> if a row is deleted; <b>false</b> otherwise.</remarks>
		public bool Delete(TreeNodesRow value)
		{
			return DeleteByPrimaryKey(value.ID);
		}

		/// <summary> Deletes a single row in the database based on the Primary Key.</summary>
		public virtual bool DeleteByPrimaryKey(int id)
		{
			string sql = "[ID]=" + _db.CreateSqlParameterName(IDColumnName);
			IDbCommand cmd = CreateDeleteCommand(sql);
			AddParameter(cmd, IDColumnName, id);
			// Returns true when at least one row was removed, and false when the ID does not
			// exist.
			return 0 < cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Deletes all rows from the database that satisfy the specific criteria.
		/// </summary>
		public int Delete(string whereSql)
		{
			// A null or empty whereSql deletes every row in the table. The return value is the
			// number of rows affected.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// Creates a command object for the specified WHERE criteria.
		/// </summary>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[TreeNodes]";
			if (whereSql != null &&
			    whereSql.Length > 0) 
			    sql += " WHERE " + whereSql;
			return this._db.CreateCommand(sql);
		}

		/// <summary>Deletes all rows from the database.</summary>
		/// <returns>Number of rows deleted.</returns>
		public int DeleteAll()
		{
			// The empty string leaves out the WHERE clause on purpose, so the whole table is
			// cleared.
			return Delete("");
		}
		#endregion DeleteRow

		#region internal methods

		#region MapRecords

		/// <summary>
		/// Reads all rows in the IDataReader and stores them in a TreeNodesRow struct.
		/// </summary>
		/// <returns>Array of structs</returns>
		protected TreeNodesRow[] MapRecords(IDbCommand command)
		{
			// The reader is disposed when mapping ends, even on failure.
			using(IDataReader reader = this._db.ExecuteReader(command))
				return MapRecords(reader);
		}

		/// <summary>
		/// Reads all rows in the IDataReader and stores them in a TreeNodesRow struct.
		/// </summary>
		/// <returns>Array of structs</returns>
		protected TreeNodesRow[] MapRecords(IDataReader reader)
		{
			// A count of -1 means no total is wanted, so reading stops once the range is full.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Reads all rows in the IDataReader and stores them in a TreeNodesRow struct.
		/// Implements paging of data.
		/// </summary>
		/// <param name="reader">IDataReader</param>
		/// <param name="startIndex">First record to be retrieved (zero based)</param>
		/// <param name="length">Number of records to retrieve</param>
		/// <param name="totalRecordCount">Returns total number of records if value passed is zero. Pass a non-zero value if not interested in total number of records.</param>
		/// <returns>Array of structs</returns>
		protected virtual TreeNodesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			// Ordinals are looked up once by name, so the row loop does not depend on the column
			// order of SELECT *. A missing column throws here, before any row is read.
			int indexID = reader.GetOrdinal(IDColumnName);
			int indexTypeID = reader.GetOrdinal(TypeIDColumnName);
			int indexName = reader.GetOrdinal(NameColumnName);
			int indexParentID = reader.GetOrdinal(ParentIDColumnName);
			int indexFAdminOnly = reader.GetOrdinal(FAdminOnlyColumnName);
			int indexFDeleted = reader.GetOrdinal(FDeletedColumnName);
			int indexNewParentID = reader.GetOrdinal(NewParentIDColumnName);
			int indexOldParentID = reader.GetOrdinal(OldParentIDColumnName);
			int indexNewName = reader.GetOrdinal(NewNameColumnName);
			int indexNewTypeID = reader.GetOrdinal(NewTypeIDColumnName);
			int indexCSSNodeId = reader.GetOrdinal(CSSNodeIdColumnName);
			int indexStructureType = reader.GetOrdinal(StructureTypeColumnName);
			int indexFNewAdminOnly = reader.GetOrdinal(FNewAdminOnlyColumnName);
			int indexFNewDeleted = reader.GetOrdinal(FNewDeletedColumnName);
			int indexChangerID = reader.GetOrdinal(ChangerIDColumnName);
			int indexChangeDate = reader.GetOrdinal(ChangeDateColumnName);
			int indexCachestamp = reader.GetOrdinal(CachestampColumnName);
			int indexDeletedCachestamp = reader.GetOrdinal(DeletedCachestampColumnName);
			int indexSPID = reader.GetOrdinal(SPIDColumnName);
			int indexLastSyncUTC = reader.GetOrdinal(LastSyncUTCColumnName);
			int indexSeqId = reader.GetOrdinal(SeqIdColumnName);

			ArrayList recordList = new ArrayList();

			// Skip rows before startIndex and after the requested range
			int recordIndex = -startIndex;
			while(reader.Read())
			{
				recordIndex ++;
				// Rows before the range, and rows after it when counting, are read but not mapped,
				// so they are only counted.
				if(recordIndex <= 0 || recordIndex > length) continue;
				TreeNodesRow record = new TreeNodesRow();
				recordList.Add(record);

				record.ID = Convert.ToInt32(reader.GetValue(indexID));
				record.TypeID = Convert.ToInt32(reader.GetValue(indexTypeID));
				record.Name = Convert.ToString(reader.GetValue(indexName));
				record.ParentID = Convert.ToInt32(reader.GetValue(indexParentID));
				record.FAdminOnly = Convert.ToBoolean(reader.GetValue(indexFAdminOnly));
				record.FDeleted = Convert.ToBoolean(reader.GetValue(indexFDeleted));
				record.NewParentID = Convert.ToInt32(reader.GetValue(indexNewParentID));
				// Nullable columns are set only when not NULL, so the row's own null flags stay
				// set.
				if(!reader.IsDBNull(indexOldParentID)) record.OldParentID = Convert.ToInt32(reader.GetValue(indexOldParentID));
				record.NewName = Convert.ToString(reader.GetValue(indexNewName));
				record.NewTypeID = Convert.ToInt32(reader.GetValue(indexNewTypeID));
				record.CSSNodeId = Convert.ToString(reader.GetValue(indexCSSNodeId));
				record.StructureType = Convert.ToInt32(reader.GetValue(indexStructureType));
				record.FNewAdminOnly = Convert.ToBoolean(reader.GetValue(indexFNewAdminOnly));
				record.FNewDeleted = Convert.ToBoolean(reader.GetValue(indexFNewDeleted));
				record.ChangerID = Convert.ToInt32(reader.GetValue(indexChangerID));
				record.ChangeDate = Convert.ToDateTime(reader.GetValue(indexChangeDate));
				// Binary columns are cast directly, because Convert has no conversion to byte[].
				if(!reader.IsDBNull(indexCachestamp)) record.Cachestamp = (byte[]) reader.GetValue(indexCachestamp);
				if(!reader.IsDBNull(indexDeletedCachestamp)) record.DeletedCachestamp = (byte[]) reader.GetValue(indexDeletedCachestamp);
				record.SPID = Convert.ToInt32(reader.GetValue(indexSPID));
				if(!reader.IsDBNull(indexLastSyncUTC)) record.LastSyncUTC = Convert.ToDateTime(reader.GetValue(indexLastSyncUTC));
				if(!reader.IsDBNull(indexSeqId)) record.SeqId = Convert.ToInt32(reader.GetValue(indexSeqId));
				// Stops early unless the caller passed 0 to ask for a total, which needs reading
				// to the end.
				if(recordIndex == length && totalRecordCount != 0) break;
			}
							
			// If total record count is requested (by passing zero), then we need to
			// read all records to the end in order to return the total.
			totalRecordCount = totalRecordCount == 0 ? recordIndex + startIndex : -1;
			return (TreeNodesRow[]) recordList.ToArray(typeof(TreeNodesRow));
		}
		#endregion MapRecords
		
		#region MapRecordsToDataTable

		/// <summary>
		/// Reads all rows in the IDataReader and stores them in a DataTable.
		/// </summary>
		/// <returns>Returns DataTable.</returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using(IDataReader reader = this._db.ExecuteReader(command))
				return MapRecordsToDataTable(reader);
		}

		/// <summary>
		/// Reads all rows in the IDataReader and stores them in a DataTable.
		/// </summary>
		/// <returns>Returns DataTable.</returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Unlike MapRecords, this passes 0, so every row is read and a total is worked out,
			// even though the total is then thrown away.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Reads all rows in the IDataReader and stores them in a DataTable.
		/// Implements paging of data.
		/// </summary>
		/// <param name="reader">IDataReader</param>
		/// <param name="startIndex">First record to be retrieved (zero based)</param>
		/// <param name="length">Number of records to retrieve</param>
		/// <param name="totalRecordCount">Returns total number of records if value passed is zero. Pass a non-zero value if not interested in total number of records.</param>
		/// <returns>Returns DataTable.</returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");	
			
			// The values buffer is sized from the reader, so the reader's column order must match
			// the order of the columns in CreateDataTable.
			int fieldCount = reader.FieldCount;

			// Skip rows before startIndex
			int recordIndex = -startIndex;

			DataTable table = CreateDataTable();
			table.BeginLoadData(); // Turn off notifications, index maintenance, and constraints while loading
			object[] values = new object[fieldCount];

			while(reader.Read())
			{
				recordIndex ++;
				if(recordIndex <= 0 || recordIndex > length) continue; // Outside the requested range
				// One buffer is reused for every row. LoadDataRow copies the values into the
				// table.
				reader.GetValues(values);			
				// Passing true marks loaded rows as Unchanged, so Update(DataTable) later only
				// acts on rows changed after loading.
				table.LoadDataRow(values, true);
				if(recordIndex == length && totalRecordCount != 0) break;
			}
			
			// Constraints such as Unique on ID are checked here, so a duplicate throws at this
			// point, not at each row.
			table.EndLoadData();
			// If total record count is requested (by passing zero), then we need to
			// read all records to the end in order to return the total.
			totalRecordCount = totalRecordCount == 0 ? recordIndex + startIndex : -1;
			return table;
		}
		#endregion MapRecordsToDataTable

		/// <summary>
		/// Takes a DataRow and returns a populated TreeNodesRow struct.
		/// </summary>
		protected virtual TreeNodesRow MapRow(DataRow row)
		{
			// Columns that are null keep the defaults of the row object. Direct casts require the
			// DataTable columns to have the exact CLR types made by CreateDataTable.
			TreeNodesRow mappedObject = new TreeNodesRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			
			dataColumn = dataTable.Columns[IDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.ID = (int) row[dataColumn];

			dataColumn = dataTable.Columns[TypeIDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.TypeID = (int) row[dataColumn];

			dataColumn = dataTable.Columns[NameColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.Name = (string) row[dataColumn];

			dataColumn = dataTable.Columns[ParentIDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.ParentID = (int) row[dataColumn];

			// The table names the flag columns FAdminOnly and so on, while the database column
			// name is kept in Caption.
			dataColumn = dataTable.Columns["FAdminOnly"];
			if (!row.IsNull(dataColumn)) mappedObject.FAdminOnly = (bool) row[dataColumn];

			dataColumn = dataTable.Columns["FDeleted"];
			if (!row.IsNull(dataColumn)) mappedObject.FDeleted = (bool) row[dataColumn];

			dataColumn = dataTable.Columns[NewParentIDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.NewParentID = (int) row[dataColumn];

			dataColumn = dataTable.Columns[OldParentIDColumnName];
			// If OldParentID is skipped here, the row's null flag for it stays as it was, so
			// Insert and Update send DBNull.
			if (!row.IsNull(dataColumn)) mappedObject.OldParentID = (int) row[dataColumn];

			dataColumn = dataTable.Columns[NewNameColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.NewName = (string) row[dataColumn];

			dataColumn = dataTable.Columns[NewTypeIDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.NewTypeID = (int) row[dataColumn];

			dataColumn = dataTable.Columns[CSSNodeIdColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.CSSNodeId = (string) row[dataColumn];

			dataColumn = dataTable.Columns[StructureTypeColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.StructureType = (int) row[dataColumn];

			dataColumn = dataTable.Columns["FNewAdminOnly"];
			if (!row.IsNull(dataColumn)) mappedObject.FNewAdminOnly = (bool) row[dataColumn];

			dataColumn = dataTable.Columns["FNewDeleted"];
			if (!row.IsNull(dataColumn)) mappedObject.FNewDeleted = (bool) row[dataColumn];

			dataColumn = dataTable.Columns[ChangerIDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.ChangerID = (int) row[dataColumn];

			dataColumn = dataTable.Columns[ChangeDateColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.ChangeDate = (DateTime) row[dataColumn];

			dataColumn = dataTable.Columns[CachestampColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.Cachestamp = (byte[]) row[dataColumn];

			dataColumn = dataTable.Columns[DeletedCachestampColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.DeletedCachestamp = (byte[]) row[dataColumn];

			dataColumn = dataTable.Columns[SPIDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.SPID = (int) row[dataColumn];

			dataColumn = dataTable.Columns[LastSyncUTCColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.LastSyncUTC = (DateTime) row[dataColumn];

			dataColumn = dataTable.Columns[SeqIdColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.SeqId = (int) row[dataColumn];

			return mappedObject;
		}

		/// <summary>
		/// Creates a DataTable that matches the schema for the TreeNodes table.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "TreeNodes";
			DataColumn column;

			// ID is read-only and auto-increment, so rows added on the client get temporary keys.
			// Insert then replaces them with the database identity.
			column = table.Columns.Add(IDColumnName, typeof(int));
			column.AllowDBNull = false;
			column.ReadOnly = true;
			column.Unique = true;
			column.AutoIncrement = true;
			column.AutoIncrementSeed = -1;
			column.AutoIncrementStep = -1;

			column = table.Columns.Add(TypeIDColumnName, typeof(int));
			column.AllowDBNull = false;

			column = table.Columns.Add(NameColumnName, typeof(string));
			column.MaxLength = 255;
			column.AllowDBNull = false;

			column = table.Columns.Add(ParentIDColumnName, typeof(int));
			column.AllowDBNull = false;

			// The column is named after the parameter and property, so MapRow and AddParameter
			// find it under that name. Caption keeps the database name.
			column = table.Columns.Add("FAdminOnly", typeof(bool));
			column.Caption = FAdminOnlyColumnName;
			column.AllowDBNull = false;

			column = table.Columns.Add("FDeleted", typeof(bool));
			column.Caption = FDeletedColumnName;
			column.AllowDBNull = false;

			column = table.Columns.Add(NewParentIDColumnName, typeof(int));
			column.AllowDBNull = false;

			// Columns that allow null in the database have no AllowDBNull = false here. This must
			// stay the same as the IsDBNull checks in MapRecords.
			column = table.Columns.Add(OldParentIDColumnName, typeof(int));

			column = table.Columns.Add(NewNameColumnName, typeof(string));
			column.MaxLength = 255;
			column.AllowDBNull = false;

			column = table.Columns.Add(NewTypeIDColumnName, typeof(int));
			column.AllowDBNull = false;

			column = table.Columns.Add(CSSNodeIdColumnName, typeof(string));
			column.MaxLength = 255;
			column.AllowDBNull = false;

			column = table.Columns.Add(StructureTypeColumnName, typeof(int));
			column.AllowDBNull = false;

			column = table.Columns.Add("FNewAdminOnly", typeof(bool));
			column.Caption = FNewAdminOnlyColumnName;
			column.AllowDBNull = false;

			column = table.Columns.Add("FNewDeleted", typeof(bool));
			column.Caption = FNewDeletedColumnName;
			column.AllowDBNull = false;

			column = table.Columns.Add(ChangerIDColumnName, typeof(int));
			column.AllowDBNull = false;

			column = table.Columns.Add(ChangeDateColumnName, typeof(DateTime));
			column.AllowDBNull = false;

			column = table.Columns.Add(CachestampColumnName, typeof(byte[]));

			column = table.Columns.Add(DeletedCachestampColumnName, typeof(byte[]));

			column = table.Columns.Add(SPIDColumnName, typeof(int));
			column.AllowDBNull = false;

			column = table.Columns.Add(LastSyncUTCColumnName, typeof(DateTime));

			column = table.Columns.Add(SeqIdColumnName, typeof(int));

			return table;
		}
		
		#region AddParameter

		/// <summary>
		/// Adds a new parameter to the command object.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			switch(paramName)
			{
				case IDColumnName : 
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case TypeIDColumnName : 
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case NameColumnName : 
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case ParentIDColumnName : 
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "FAdminOnly" : 
					param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case "FDeleted" : 
					param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case NewParentIDColumnName : 
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case OldParentIDColumnName : 
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case NewNameColumnName : 
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case NewTypeIDColumnName : 
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case CSSNodeIdColumnName : 
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case StructureTypeColumnName : 
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "FNewAdminOnly" : 
					param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case "FNewDeleted" : 
					param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case ChangerIDColumnName : 
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case ChangeDateColumnName : 
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case CachestampColumnName : 
					param = _db.AddParameter(cmd, paramName, DbType.Binary, value);
					break;
				case DeletedCachestampColumnName : 
					param = _db.AddParameter(cmd, paramName, DbType.Binary, value);
					break;
				case SPIDColumnName : 
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case LastSyncUTCColumnName : 
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case SeqIdColumnName : 
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				default:
					// Any name not listed here throws, so a new column needs a case added here as
					// well as in the SQL text.
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}
		#endregion
	
		#endregion internal methods

	}
}
