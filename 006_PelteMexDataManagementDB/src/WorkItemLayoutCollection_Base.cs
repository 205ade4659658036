using System;
using System.Data;
using System.Data.SqlClient;

using System.Collections;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// Base implementation of WorkItemLayoutCollection
	/// </summary>
	public abstract class WorkItemLayoutCollection_Base
	{
		//--------------------------------------------------------------
		/// <summary>
		/// Constructor that injects the database instance from which this table is to be updated.
		/// </summary>
		public WorkItemLayoutCollection_Base(TFSDB db)
		{
			_db = db;
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Returns the injected TFSDB instance.
		/// </summary>
		protected TFSDB Database
		{
			get { return _db; }
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Returns all work item layout nodes.
		/// </summary>
		/// <returns>An array of WorkItemLayoutRow instances.</returns>
		public virtual WorkItemLayoutRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Returns all work item layout nodes.
		/// </summary>
		/// <returns>A <see cref="DataTable"/> instance.</returns>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Creates an <see cref="IDbCommand"/> for calling the 'dbo._WorkItemLayout_GetAll' stored procedure.
		/// </summary>
		/// <returns>An <see cref="IDbCommand"/> instance.</returns>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			// The second argument is passed as true in every call here, for each procedure this
			// class runs.
			return _db.CreateCommand("dbo._WorkItemLayout_GetAll", true);
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Returns the first row whose fields correspond to those specified by the WHERE clause.
		/// </summary>
		/// <param name="whereSql">A string used to for the WHERE clause of the corresponding T-Sql query.</param>
		/// <returns>An initialized <see cref="WorkItemLayoutRow"/> instance.</returns>
		public WorkItemLayoutRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			// Asks the paged procedure for one row from index 0; the total it returns is not used.
			// An empty result yields null rather than throwing.
			WorkItemLayoutRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return (rows.Length == 0) ? null : rows[0];
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Returns all rows whose fields correspond to those specified by the WHERE clause.
		/// </summary>
		/// <param name="whereSql">A string used to for the WHERE clause of the corresponding T-Sql query.</param>
		/// <param name="orderBySql">A string used to for the ORDER BY clause of the corresponding T-Sql query.</param>
		/// <returns>An array of WorkItemLayoutRow instances.</returns>
		public WorkItemLayoutRow[] GetAsArray(string whereSql, string orderBySql)
		{
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql);
			using (IDataReader reader = _db.ExecuteReader(cmd))
			{
				return MapRecords(reader);
			}
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Returns a range of rows whose fields correspond to those specified by the WHERE clause.
		/// </summary>
		/// <param name="whereSql">A string used to for the WHERE clause of the corresponding T-Sql query.</param>
		/// <param name="orderBySql">A string used to for the ORDER BY clause of the corresponding T-Sql query.</param>
		/// <param name="startIndex">A zero-based index to the initial record to fetch.</param>
		/// <param name="length">The maximum number of rows to return.</param>
		/// <param name="totalRecordCount">The total number of records that are referenced by the WHERE clause.</param>
		/// <returns>An array of WorkItemLayoutRow instances.</returns>
		public virtual WorkItemLayoutRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using (IDataReader reader = _db.ExecuteReader(cmd))
			{
				WorkItemLayoutRow[] mapped = MapRecords(reader);
				// The reader must be closed before the @rows output parameter is read, because
				// SqlClient fills output parameters only once the result set has been consumed and
				// closed.
				reader.Close();
				// The count comes from the stored procedure's @rows output, not from the mapper,
				// because the procedure returns only the requested page and the mapper never sees
				// the other rows.
				SqlParameter param = (SqlParameter)cmd.Parameters["@rows"];
				totalRecordCount = (int)param.Value;
				return mapped;
			}
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Returns all rows whose fields correspond to those specified by the WHERE clause.
		/// </summary>
		/// <param name="whereSql">A string used to for the WHERE clause of the corresponding T-Sql query.</param>
		/// <param name="orderBySql">A string used to for the ORDER BY clause of the corresponding T-Sql query.</param>
		/// <returns>A <see cref="DataTable"/> instance.</returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql);
			using (IDataReader reader = _db.ExecuteReader(cmd))
			{
				return MapRecordsToDataTable(reader);
			}
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Returns a range of rows whose fields correspond to those specified by the WHERE clause.
		/// </summary>
		/// <param name="whereSql">A string used to for the WHERE clause of the corresponding T-Sql query.</param>
		/// <param name="orderBySql">A string used to for the ORDER BY clause of the corresponding T-Sql query.</param>
		/// <param name="startIndex">A zero-based index to the initial record to fetch.</param>
		/// <param name="length">The maximum number of rows to return.</param>
		/// <param name="totalRecordCount">The total number of records that are referenced by the WHERE clause.</param>
		/// <returns>A <see cref="DataTable"/> instance.</returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using (IDataReader reader = _db.ExecuteReader(cmd))
			{
				DataTable mapped = MapRecordsToDataTable(reader);
				// Closing first is required here as well, or @rows still holds the -1 it was sent
				// with.
				reader.Close();
				SqlParameter param = (SqlParameter)cmd.Parameters["@rows"];
				totalRecordCount = (int)param.Value;
				return mapped;
			}
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Creates an <see cref="IDbCommand"/> for calling the 'dbo._WorkItemLayout_GetAdHoc' stored procedure.
		/// </summary>
		/// <returns>An <see cref="IDbCommand"/> instance.</returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemLayout_GetAdHoc", true);
			// whereSql and orderBySql are passed as text to the ad hoc procedure, which builds the
			// query from them, so they must be valid T-SQL fragments for this table.
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			return cmd;
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Creates an <see cref="IDbCommand"/> for calling the 'dbo._WorkItemLayout_GetPageAdHoc' stored procedure.
		/// </summary>
		/// <returns>An <see cref="IDbCommand"/> instance.</returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql, int startIndex, int length)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemLayout_GetPageAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			// startIndex is zero-based for callers while the procedure takes a one-based start: a
			// startIndex of 0 is sent as 1.
			_db.AddParameter(cmd, "startIndex", DbType.Int32, startIndex + 1);
			_db.AddParameter(cmd, "length", DbType.Int32, length);
			// Sent as -1 and marked InputOutput so the procedure can overwrite it with the total
			// number of matches for the WHERE clause.
			IDbDataParameter p = _db.AddParameter(cmd, "rows", DbType.Int32, -1);
			p.Direction = ParameterDirection.InputOutput;
			return cmd;
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Returns an initialized <see cref="WorkItemLayoutRow"/> corresponding to the record(s) 
		/// contained in '_WorkItemLayout' whose ID == id.
		/// </summary>
		/// <param name="id">id - value for '_WorkItemLayout' record</param>
		/// <param name="transactionID">transactionID - value for '_WorkItemLayout' record</param>
		/// <returns>An initialized <see cref="WorkItemLayoutRow"/> instance.</returns>
		public virtual WorkItemLayoutRow GetByPrimaryKey(int id, int transactionID)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemLayout_GetByPrimaryKey", true);
			// Both parts of the composite key are needed; one ID can exist under several
			// TransactionIDs.
			AddParameter(cmd, IDColumnName, id);
			AddParameter(cmd, TransactionIDColumnName, transactionID);
			WorkItemLayoutRow[] rows = MapRecords(cmd);
			// If the procedure returns more than one row, only the first is kept.
			return (rows.Length == 0) ? null : rows[0];
		}
		//--------------------------------------------------------------
		/// <summary>
		///	Inserts the specified <see cref="WorkItemLayoutRow"/> instance into the database.
		/// </summary>
		/// <param name="value">An initialized <see cref="WorkItemLayoutRow"/> instance.</param>
		public virtual void Insert(WorkItemLayoutRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemLayout_Insert", true);
			AddParameter(cmd, TypeIDColumnName, value.TypeID);
			AddParameter(cmd, NameColumnName, value.Name);
			AddParameter(cmd, ParentIDColumnName, value.ParentID);
			AddParameter(cmd, "FAdminOnly", value.FAdminOnly);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, NewParentIDColumnName, value.NewParentID);
			// OldParentID, LastSyncUTC and SeqId are the only nullable fields, so each is sent as
			// DBNull when its null flag is set rather than as a default value.
			AddParameter(cmd, OldParentIDColumnName, value.IsOldParentIDNull ? DBNull.Value : (object)value.OldParentID);
			AddParameter(cmd, NewNameColumnName, value.NewName);
			AddParameter(cmd, NewTypeIDColumnName, value.NewTypeID);
			AddParameter(cmd, CSSNodeIdColumnName, value.CSSNodeId);
			AddParameter(cmd, StructureTypeColumnName, value.StructureType);
			AddParameter(cmd, "FNewAdminOnly", value.FNewAdminOnly);
			AddParameter(cmd, "FNewDeleted", value.FNewDeleted);
			AddParameter(cmd, ChangerIDColumnName, value.ChangerID);
			AddParameter(cmd, ChangeDateColumnName, value.ChangeDate);
			AddParameter(cmd, SPIDColumnName, value.SPID);
			AddParameter(cmd, LastSyncUTCColumnName, value.IsLastSyncUTCNull ? DBNull.Value : (object)value.LastSyncUTC);
			AddParameter(cmd, SeqIdColumnName, value.IsSeqIdNull ? DBNull.Value : (object)value.SeqId);
			// PhysicalCachestamp is never sent, since it is read-only and set by the database; ID
			// is left out because the database generates it.
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// The procedure is expected to return the new identity as its scalar result; it is
			// copied onto the row so the caller can see the key the database assigned.
			value.ID = Convert.ToInt32(cmd.ExecuteScalar());
		}
		//--------------------------------------------------------------
		/// <summary>
		///	Updates the database with the specified <see cref="WorkItemLayoutRow"/> instance.
		/// </summary>
		/// <param name="value">An initialized <see cref="WorkItemLayoutRow"/> instance.</param>
		public virtual bool Update(WorkItemLayoutRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemLayout_Update", true);
			AddParameter(cmd, TypeIDColumnName, value.TypeID);
			AddParameter(cmd, NameColumnName, value.Name);
			AddParameter(cmd, ParentIDColumnName, value.ParentID);
			AddParameter(cmd, "FAdminOnly", value.FAdminOnly);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, NewParentIDColumnName, value.NewParentID);
			AddParameter(cmd, OldParentIDColumnName, value.IsOldParentIDNull ? DBNull.Value : (object)value.OldParentID);
			AddParameter(cmd, NewNameColumnName, value.NewName);
			AddParameter(cmd, NewTypeIDColumnName, value.NewTypeID);
			AddParameter(cmd, CSSNodeIdColumnName, value.CSSNodeId);
			AddParameter(cmd, StructureTypeColumnName, value.StructureType);
			AddParameter(cmd, "FNewAdminOnly", value.FNewAdminOnly);
			AddParameter(cmd, "FNewDeleted", value.FNewDeleted);
			AddParameter(cmd, ChangerIDColumnName, value.ChangerID);
			AddParameter(cmd, ChangeDateColumnName, value.ChangeDate);
			AddParameter(cmd, SPIDColumnName, value.SPID);
			AddParameter(cmd, LastSyncUTCColumnName, value.IsLastSyncUTCNull ? DBNull.Value : (object)value.LastSyncUTC);
			AddParameter(cmd, SeqIdColumnName, value.IsSeqIdNull ? DBNull.Value : (object)value.SeqId);
			// ID and TransactionID together form the primary key that selects the row to update,
			// so both go last after the field values.
			AddParameter(cmd, IDColumnName, value.ID);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// True when the procedure reports at least one affected row; a nonzero count from
			// triggers also gives true.
			return 0 != cmd.ExecuteNonQuery();
		}
		//--------------------------------------------------------------
		/// <summary>
		/// If a record corresponding to the specified <see cref="WorkItemLayoutRow"/> would be inserted into the WorkItemLayout table.
		/// otherwise it is updated.
		/// </summary>
		/// <param name="value">An initialized WorkItemLayoutRow instance.</param>
		/// <remarks>This method is a merge of the Insert and Update methods.</remarks>
		public virtual void Save(WorkItemLayoutRow value)
		{
			// Save sends the ID as well, so the procedure can choose between insert and update,
			// and the ID it returns replaces the one on the row.
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemLayout_Save", true);
			AddParameter(cmd, TypeIDColumnName, value.TypeID);
			AddParameter(cmd, NameColumnName, value.Name);
			AddParameter(cmd, ParentIDColumnName, value.ParentID);
			AddParameter(cmd, "FAdminOnly", value.FAdminOnly);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, NewParentIDColumnName, value.NewParentID);
			AddParameter(cmd, OldParentIDColumnName, value.IsOldParentIDNull ? DBNull.Value : (object)value.OldParentID);
			AddParameter(cmd, NewNameColumnName, value.NewName);
			AddParameter(cmd, NewTypeIDColumnName, value.NewTypeID);
			AddParameter(cmd, CSSNodeIdColumnName, value.CSSNodeId);
			AddParameter(cmd, StructureTypeColumnName, value.StructureType);
			AddParameter(cmd, "FNewAdminOnly", value.FNewAdminOnly);
			AddParameter(cmd, "FNewDeleted", value.FNewDeleted);
			AddParameter(cmd, ChangerIDColumnName, value.ChangerID);
			AddParameter(cmd, ChangeDateColumnName, value.ChangeDate);
			AddParameter(cmd, SPIDColumnName, value.SPID);
			AddParameter(cmd, LastSyncUTCColumnName, value.IsLastSyncUTCNull ? DBNull.Value : (object)value.LastSyncUTC);
			AddParameter(cmd, SeqIdColumnName, value.IsSeqIdNull ? DBNull.Value : (object)value.SeqId);
			AddParameter(cmd, IDColumnName, value.ID);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			value.ID = Convert.ToInt32(cmd.ExecuteScalar());
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Update the database from the specifed DataTable.
		/// </summary>
		/// <param name="table">Assumed to be a DataTable with a schema consistent with the ManagementDB.WorkItemLayout table.</param>
		public void Update(DataTable table)
		{
			Update(table, true);
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Update the database from the specifed DataTable.
		/// </summary>
		/// <param name="table">Assumed to be a DataTable with a schema consistent with the ManagementDB.WorkItemLayout table.</param>
		/// <param name="acceptChanges">If true, then the row states of the supplied table will be reset.</param>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Rows are walked from the end because handling a Deleted row with acceptChanges set
			// removes it from the collection, which would shift the indices of rows not yet
			// visited if the loop went forward.
			for( int i = rows.Count - 1; i >= 0 ; i-- )
			{
				DataRow row = rows[i];
				switch( row.RowState )
				{
					case DataRowState.Added:
						// Insert writes the new identity into the mapped WorkItemLayoutRow, and it
						// is copied back over this DataRow's locally generated ID.
						WorkItemLayoutRow inserted = MapRow(row);
						Insert(inserted);
						DataColumn idColumn = table.Columns[IDColumnName];
						bool idReadOnly = idColumn.ReadOnly;
						idColumn.ReadOnly = false;
						try
						{
							row[idColumn] = inserted.ID;
						}
						finally
						{
							idColumn.ReadOnly = idReadOnly;
						}
						if( acceptChanges ) row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A Deleted row's fields cannot be read in its current version, so the
						// deletion is undone to bring the row back to Unchanged before its key is
						// taken.
						row.RejectChanges();
						try
						{
							// The key is read from the Original version, so an ID or TransactionID
							// edited before the delete does not change which record is removed.
							DeleteByPrimaryKey((int)row[IDColumnName, DataRowVersion.Original], (int)row[TransactionIDColumnName, DataRowVersion.Original]);
						}
						finally
						{
							// In finally so the row is marked Deleted again even when the database
							// call throws, leaving the table in the state the caller gave it.
							row.Delete();
						}
						if( acceptChanges ) row.AcceptChanges();
						break;
					case DataRowState.Modified:
						// According to the RowState property, the current row has been modified
						// irrespective of whether AcceptChanges has been called.
						// Therefore, we attempt to update the database because at some point,
						// either implicitly or explcitly, AcceptChanges was called and then 
						// at least one of the fields was assigned a new value.
						Update(MapRow(row));
						if( acceptChanges ) row.AcceptChanges();
						break;
				}
			}
		}
		//--------------------------------------------------------------
		/// <summary>
		///	Deletes records from the database corresponding to the specified <see cref="WorkItemLayoutRow"/> instance.
		/// </summary>
		/// <remarks>
		/// This method deletes a single record from the database that corresponds to the primary
		/// key  of the specified <see cref="WorkItemLayoutRow"/> instance.
		/// </remarks>
		/// <param name="value">An initialized <see cref="WorkItemLayoutRow"/> instance.</param>
		public bool Delete(WorkItemLayoutRow value)
		{
			return DeleteByPrimaryKey(value.ID, value.TransactionID);
		}
		//--------------------------------------------------------------
		/// <summary>
		///	Deletes records from the database corresponding to the specified parameters.
		/// </summary>
		/// <remarks>
		/// This method deletes a single record from the database that corresponds to the primary
		/// key  of the specified parameters.
		/// </remarks>
		/// <param name="id">id - value for '_WorkItemLayout' record.</param>
		/// <param name="transactionID">transactionID - value for '_WorkItemLayout' record.</param>
		/// <returns>True, if any number of rows were deleted, otherwise false.</returns>
		public virtual bool DeleteByPrimaryKey(int id, int transactionID)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemLayout_DeleteByPrimaryKey", true);
			AddParameter(cmd, IDColumnName, id);
			AddParameter(cmd, TransactionIDColumnName, transactionID);
			// True when one or more rows were affected, false when no record matched the key.
			return (0 < cmd.ExecuteNonQuery());
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Returns the number of rows deleted after applying the WHERE clause.
		/// </summary>
		/// <param name="whereSql">A string used to for the WHERE clause of the corresponding T-Sql query.</param>
		/// <returns>The number of rows deleted.</returns>
		public int Delete(string whereSql)
		{
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			return cmd.ExecuteNonQuery();
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Creates an <see cref="IDbCommand"/> for calling the '_WorkItemLayout_DeleteAdHoc' stored procedure.
		/// </summary>
		/// <param name="whereSql">A string used to for the WHERE clause of the corresponding T-Sql query.</param>
		/// <returns>An <see cref="IDbCommand"/> instance.</returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemLayout_DeleteAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			return cmd;
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Delete all records from the WorkItemLayout table.
		/// </summary>
		/// <returns>The number of rows deleted.</returns>
		public int DeleteAll()
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemLayout_DeleteAll", true);
			return cmd.ExecuteNonQuery();
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Creates an array of <see cref="WorkItemLayoutRow"/> from the first
		/// result set from the specified value.
		/// </summary>
		/// <param name="command">A command that represents a database query to be executed.</param>
		/// <returns>An array of <see cref="WorkItemLayoutRow"/> instances.</returns>
		protected WorkItemLayoutRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Creates an array of <see cref="WorkItemLayoutRow"/> from the first
		/// result set from the specifed value.
		/// </summary>
		/// <param name="reader">A reader that represents a query cursor.</param>
		/// <returns>An array of <see cref="WorkItemLayoutRow"/> instances.</returns>
		protected WorkItemLayoutRow[] MapRecords(IDataReader reader)
		{
			// -1 keeps the loop free to stop after length rows, but with length at int.MaxValue
			// every row is read anyway, and the count returned is discarded.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Creates an array of <see cref="WorkItemLayoutRow"/> from a range within the first
		/// result set from the specifed value.
		/// </summary>
		/// <param name="reader">A reader that represents a query cursor.</param>
		/// <param name="startIndex">A zero-based index indicating the initial row.</param>
		/// <param name="length">The maximum number of rows to return.</param>
		/// <param name="totalRecordCount">The total number of rows in the query result set.</param>
		/// <returns>An array of <see cref="WorkItemLayoutRow"/> instances.</returns>
		protected virtual WorkItemLayoutRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if( 0 > startIndex )
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if( 0 > length )
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// Ordinals are looked up once before the loop so each row does not repeat the lookup
			// by name; a missing column throws here before any row is read.
			int IDColumnIndex = reader.GetOrdinal(IDColumnName);
			int TypeIDColumnIndex = reader.GetOrdinal(TypeIDColumnName);
			int NameColumnIndex = reader.GetOrdinal(NameColumnName);
			int ParentIDColumnIndex = reader.GetOrdinal(ParentIDColumnName);
			int FAdminOnlyColumnIndex = reader.GetOrdinal(FAdminOnlyColumnName);
			int FDeletedColumnIndex = reader.GetOrdinal(FDeletedColumnName);
			int NewParentIDColumnIndex = reader.GetOrdinal(NewParentIDColumnName);
			int OldParentIDColumnIndex = reader.GetOrdinal(OldParentIDColumnName);
			int NewNameColumnIndex = reader.GetOrdinal(NewNameColumnName);
			int NewTypeIDColumnIndex = reader.GetOrdinal(NewTypeIDColumnName);
			int CSSNodeIdColumnIndex = reader.GetOrdinal(CSSNodeIdColumnName);
			int StructureTypeColumnIndex = reader.GetOrdinal(StructureTypeColumnName);
			int FNewAdminOnlyColumnIndex = reader.GetOrdinal(FNewAdminOnlyColumnName);
			int FNewDeletedColumnIndex = reader.GetOrdinal(FNewDeletedColumnName);
			int ChangerIDColumnIndex = reader.GetOrdinal(ChangerIDColumnName);
			int ChangeDateColumnIndex = reader.GetOrdinal(ChangeDateColumnName);
			int PhysicalCachestampColumnIndex = reader.GetOrdinal(PhysicalCachestampColumnName);
			int SPIDColumnIndex = reader.GetOrdinal(SPIDColumnName);
			int LastSyncUTCColumnIndex = reader.GetOrdinal(LastSyncUTCColumnName);
			int SeqIdColumnIndex = reader.GetOrdinal(SeqIdColumnName);
			int TransactionIDColumnIndex = reader.GetOrdinal(TransactionIDColumnName);

			ArrayList recordsList = new ArrayList();
			// i counts rows relative to startIndex: for startIndex 2 and length 3, rows one and
			// two leave i at -1 and 0 and are skipped, rows three to five give i = 1..3 and are
			// mapped, and any later row only raises i.
			int i = -startIndex;
			while( reader.Read() )
			{
				i += 1;
				if( i <= 0 )
					continue;	// Not there yet.

				if( i > length )
					continue;

				WorkItemLayoutRow record = new WorkItemLayoutRow();
				recordsList.Add(record);

				record.ID = Convert.ToInt32(reader.GetValue(IDColumnIndex));
				record.TypeID = Convert.ToInt32(reader.GetValue(TypeIDColumnIndex));
				record.Name = Convert.ToString(reader.GetValue(NameColumnIndex));
				record.ParentID = Convert.ToInt32(reader.GetValue(ParentIDColumnIndex));
				record.FAdminOnly = Convert.ToBoolean(reader.GetValue(FAdminOnlyColumnIndex));
				record.FDeleted = Convert.ToBoolean(reader.GetValue(FDeletedColumnIndex));
				record.NewParentID = Convert.ToInt32(reader.GetValue(NewParentIDColumnIndex));
				// A null OldParentID is not assigned, so the row's own null flag is left set and
				// Insert and Update send DBNull again.
				if( !reader.IsDBNull(OldParentIDColumnIndex)) 
					record.OldParentID = Convert.ToInt32(reader.GetValue(OldParentIDColumnIndex));
				record.NewName = Convert.ToString(reader.GetValue(NewNameColumnIndex));
				record.NewTypeID = Convert.ToInt32(reader.GetValue(NewTypeIDColumnIndex));
				record.CSSNodeId = Convert.ToString(reader.GetValue(CSSNodeIdColumnIndex));
				record.StructureType = Convert.ToInt32(reader.GetValue(StructureTypeColumnIndex));
				record.FNewAdminOnly = Convert.ToBoolean(reader.GetValue(FNewAdminOnlyColumnIndex));
				record.FNewDeleted = Convert.ToBoolean(reader.GetValue(FNewDeletedColumnIndex));
				record.ChangerID = Convert.ToInt32(reader.GetValue(ChangerIDColumnIndex));
				record.ChangeDate = Convert.ToDateTime(reader.GetValue(ChangeDateColumnIndex));
				// Cast directly rather than converted, so the column must hold a byte array and
				// never DBNull.
				record.PhysicalCachestamp = (byte[])reader.GetValue(PhysicalCachestampColumnIndex);
				record.SPID = Convert.ToInt32(reader.GetValue(SPIDColumnIndex));
				if( !reader.IsDBNull(LastSyncUTCColumnIndex)) 
					record.LastSyncUTC = Convert.ToDateTime(reader.GetValue(LastSyncUTCColumnIndex));
				if( !reader.IsDBNull(SeqIdColumnIndex)) 
					record.SeqId = Convert.ToInt32(reader.GetValue(SeqIdColumnIndex));
				record.TransactionID = Convert.ToInt32(reader.GetValue(TransactionIDColumnIndex));

				// The loop stops after the last wanted row unless totalRecordCount came in as
				// zero; a zero input asks for the full count, so the reader is drained to the end
				// and i keeps counting skipped rows.
				if( i == length && 0 != totalRecordCount)
					break;
			}
			// With a zero input the count becomes i + startIndex, the number of rows read: for
			// startIndex 2 and eight rows, i ends at 6 and the count is 8. Any other input,
			// including the -1 passed by the callers here, comes back as -1.
			totalRecordCount = totalRecordCount == 0 ? i + startIndex : -1;
			return (WorkItemLayoutRow[])recordsList.ToArray(typeof(WorkItemLayoutRow));
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Creates a <see cref="DataTable"/> from the first
		/// result set from the specified value.
		/// </summary>
		/// <param name="command">A command that represents a database query to be executed.</param>
		/// <returns>A <see cref="DataTable"/> instance.</returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Creates a <see cref="DataTable"/> from the first
		/// result set from the specifed value.
		/// </summary>
		/// <param name="reader">A reader that represents a query cursor.</param>
		/// <returns>A <see cref="DataTable"/> instance.</returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Creates a <see cref="DataTable"/> from a range within the first
		/// result set from the specifed value.
		/// </summary>
		/// <param name="reader">A reader that represents a query cursor.</param>
		/// <param name="startIndex">A zero-based index indicating the initial row.</param>
		/// <param name="length">The maximum number of rows to return.</param>
		/// <param name="totalRecordCount">The total number of rows in the query result set.</param>
		/// <returns>A <see cref="DataTable"/> instance.</returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if( 0 > startIndex )
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if( 0 > length )
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			// The values buffer is sized from the reader, not from the table, so a result set with
			// extra columns is still read.
			int fieldCount = reader.FieldCount;
			int i = -startIndex;

			DataTable dt = CreateDataTable();
			// BeginLoadData suspends constraints and notifications during the bulk load;
			// EndLoadData re-applies them and throws if a loaded row breaks one.
			dt.BeginLoadData();
			object[] values = new object[fieldCount];
			while( reader.Read() )
			{
				i += 1;
				if( i <= 0 )
					continue;	// Not there yet.

				if( i > length )
					continue;
				
				// Values are copied by position, so the result set's columns must match the order
				// of CreateDataTable; the values array is reused and LoadDataRow copies its values
				// into the row.
				reader.GetValues(values);
				// Loading with acceptChanges true leaves the rows Unchanged, so a later
				// Update(DataTable) sends only edits made after loading.
				dt.LoadDataRow(values, true);
				
				if( i == length && 0 != totalRecordCount )
					break;
			}
			dt.EndLoadData();
			// Same rule as the object mapper: a zero input yields the total of rows read (i +
			// startIndex), anything else yields -1. The short MapRecordsToDataTable overload
			// passes zero, so it always reads the whole result set.
			totalRecordCount = (0 == totalRecordCount) ? i + startIndex : -1;
			return dt;
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Maps a <see cref="DataRow"/> instance to a <see cref="WorkItemLayoutRow"/> instance.
		/// </summary>
		/// <param name="row">A <see cref="DataRow"/> instance.</param>
		/// <returns>An initialized <see cref="WorkItemLayoutRow"/> instance.</returns>
		protected virtual WorkItemLayoutRow MapRow(DataRow row)
		{
			// Any column that is DBNull or missing from the row leaves the matching property at
			// its default or null state.
			WorkItemLayoutRow mappedObject = new WorkItemLayoutRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns[IDColumnName];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.ID = (int)row[dataColumn];

			dataColumn = dataTable.Columns[TypeIDColumnName];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.TypeID = (int)row[dataColumn];

			dataColumn = dataTable.Columns[NameColumnName];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.Name = (string)row[dataColumn];

			dataColumn = dataTable.Columns[ParentIDColumnName];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.ParentID = (int)row[dataColumn];

			// The boolean columns are looked up by their mixed-case names, which match the names
			// CreateDataTable gives them; their lower-case names are only captions.
			dataColumn = dataTable.Columns["FAdminOnly"];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.FAdminOnly = (bool)row[dataColumn];

			dataColumn = dataTable.Columns["FDeleted"];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.FDeleted = (bool)row[dataColumn];

			dataColumn = dataTable.Columns[NewParentIDColumnName];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.NewParentID = (int)row[dataColumn];

			dataColumn = dataTable.Columns[OldParentIDColumnName];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.OldParentID = (int)row[dataColumn];

			dataColumn = dataTable.Columns[NewNameColumnName];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.NewName = (string)row[dataColumn];

			dataColumn = dataTable.Columns[NewTypeIDColumnName];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.NewTypeID = (int)row[dataColumn];

			dataColumn = dataTable.Columns[CSSNodeIdColumnName];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.CSSNodeId = (string)row[dataColumn];

			dataColumn = dataTable.Columns[StructureTypeColumnName];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.StructureType = (int)row[dataColumn];

			dataColumn = dataTable.Columns["FNewAdminOnly"];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.FNewAdminOnly = (bool)row[dataColumn];

			dataColumn = dataTable.Columns["FNewDeleted"];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.FNewDeleted = (bool)row[dataColumn];

			dataColumn = dataTable.Columns[ChangerIDColumnName];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.ChangerID = (int)row[dataColumn];

			dataColumn = dataTable.Columns[ChangeDateColumnName];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.ChangeDate = (DateTime)row[dataColumn];

			dataColumn = dataTable.Columns[PhysicalCachestampColumnName];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.PhysicalCachestamp = (byte[])row[dataColumn];

			dataColumn = dataTable.Columns[SPIDColumnName];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.SPID = (int)row[dataColumn];

			dataColumn = dataTable.Columns[LastSyncUTCColumnName];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.LastSyncUTC = (DateTime)row[dataColumn];

			dataColumn = dataTable.Columns[SeqIdColumnName];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.SeqId = (int)row[dataColumn];

			dataColumn = dataTable.Columns[TransactionIDColumnName];
			if( !row.IsNull(dataColumn) ) 
				mappedObject.TransactionID = (int)row[dataColumn];

			return mappedObject;
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Creates a <see cref="DataTable"/> instance from the
		/// WorkItemLayout table.
		/// </summary>
		/// <returns>An initialized <see cref="DataTable"/> instance.</returns>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			dataTable.TableName = "WorkItemLayout"; // The name for this DataTable, not the table name from which it was constructed

			DataColumn IDColumn = dataTable.Columns.Add(IDColumnName, typeof(int));
			IDColumn.AllowDBNull = false;
			// ReadOnly and AutoIncrement give new rows a local ID; the real value is assigned by
			// the database's identity column.
			IDColumn.ReadOnly = true;	//  IDENTITY(1,1) NOT NULL,
			IDColumn.Unique = true;	//  IDENTITY(1,1) NOT NULL,
			IDColumn.AutoIncrement = true; //IDENTITY(1,1)
			IDColumn.AutoIncrementSeed = -1;
			IDColumn.AutoIncrementStep = -1;
			
			
			DataColumn TypeIDColumn = dataTable.Columns.Add(TypeIDColumnName, typeof(int));
			TypeIDColumn.AllowDBNull = false;
			
			
			DataColumn NameColumn = dataTable.Columns.Add(NameColumnName, typeof(string));
			NameColumn.MaxLength = 255;
			NameColumn.AllowDBNull = false;
			
			
			DataColumn ParentIDColumn = dataTable.Columns.Add(ParentIDColumnName, typeof(int));
			ParentIDColumn.AllowDBNull = false;
			
			DataColumn FAdminOnlyColumn = dataTable.Columns.Add("FAdminOnly", typeof(bool));
			// The column is named with the mixed-case spelling used by the parameters and MapRow,
			// while the caption keeps the lower-case database name.
			FAdminOnlyColumn.Caption = FAdminOnlyColumnName;
			FAdminOnlyColumn.AllowDBNull = false;
			
			DataColumn FDeletedColumn = dataTable.Columns.Add("FDeleted", typeof(bool));
			FDeletedColumn.Caption = FDeletedColumnName;
			FDeletedColumn.AllowDBNull = false;
			
			
			DataColumn NewParentIDColumn = dataTable.Columns.Add(NewParentIDColumnName, typeof(int));
			NewParentIDColumn.AllowDBNull = false;
			
			
			// OldParentID, LastSyncUTC and SeqId keep AllowDBNull at its default of true, matching
			// the nullable fields of the row type.
			DataColumn OldParentIDColumn = dataTable.Columns.Add(OldParentIDColumnName, typeof(int));
			
			
			DataColumn NewNameColumn = dataTable.Columns.Add(NewNameColumnName, typeof(string));
			NewNameColumn.MaxLength = 255;
			NewNameColumn.AllowDBNull = false;
			
			
			DataColumn NewTypeIDColumn = dataTable.Columns.Add(NewTypeIDColumnName, typeof(int));
			NewTypeIDColumn.AllowDBNull = false;
			
			
			DataColumn CSSNodeIdColumn = dataTable.Columns.Add(CSSNodeIdColumnName, typeof(string));
			CSSNodeIdColumn.MaxLength = 255;
			CSSNodeIdColumn.AllowDBNull = false;
			
			
			DataColumn StructureTypeColumn = dataTable.Columns.Add(StructureTypeColumnName, typeof(int));
			StructureTypeColumn.AllowDBNull = false;
			
			DataColumn FNewAdminOnlyColumn = dataTable.Columns.Add("FNewAdminOnly", typeof(bool));
			FNewAdminOnlyColumn.Caption = FNewAdminOnlyColumnName;
			FNewAdminOnlyColumn.AllowDBNull = false;
			
			DataColumn FNewDeletedColumn = dataTable.Columns.Add("FNewDeleted", typeof(bool));
			FNewDeletedColumn.Caption = FNewDeletedColumnName;
			FNewDeletedColumn.AllowDBNull = false;
			
			
			DataColumn ChangerIDColumn = dataTable.Columns.Add(ChangerIDColumnName, typeof(int));
			ChangerIDColumn.AllowDBNull = false;
			
			
			DataColumn ChangeDateColumn = dataTable.Columns.Add(ChangeDateColumnName, typeof(DateTime));
			ChangeDateColumn.AllowDBNull = false;
			
			
			DataColumn PhysicalCachestampColumn = dataTable.Columns.Add(PhysicalCachestampColumnName, typeof(byte[]));
			PhysicalCachestampColumn.AllowDBNull = false;
			// Read-only because the value is set by the database and is never sent back in Insert,
			// Update or Save.
			PhysicalCachestampColumn.ReadOnly = true;
			
			
			DataColumn SPIDColumn = dataTable.Columns.Add(SPIDColumnName, typeof(int));
			SPIDColumn.AllowDBNull = false;
			
			
			DataColumn LastSyncUTCColumn = dataTable.Columns.Add(LastSyncUTCColumnName, typeof(DateTime));
			
			
			DataColumn SeqIdColumn = dataTable.Columns.Add(SeqIdColumnName, typeof(int));
			
			
			DataColumn TransactionIDColumn = dataTable.Columns.Add(TransactionIDColumnName, typeof(int));
			TransactionIDColumn.AllowDBNull = false;	//  NOT NULL
			
			return dataTable;
		}
		//--------------------------------------------------------------
		/// <summary>
		/// Adds a new <see cref="IDbCommand"/> parameter.
		/// </summary>
		/// <param name="value">The parameter value</param>
		/// <param name="paramName">Name of the parameter.</param>
		/// <returns>An <see cref="IDbDataParameter"/> instance.</returns>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter p;
			// C# switch on strings compares case-sensitively, so only the exact names listed here
			// are accepted; the boolean parameters must use their mixed-case spelling.
			switch( paramName )
			{
				case IDColumnName:
					p = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case TypeIDColumnName:
					p = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case NameColumnName:
					// Text columns are sent as DbType.String so they are passed as Unicode,
					// matching their NVarChar(255) columns.
					p = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case ParentIDColumnName:
					p = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "FAdminOnly":
					p = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case "FDeleted":
					p = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case NewParentIDColumnName:
					p = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case OldParentIDColumnName:
					p = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case NewNameColumnName:
					p = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case NewTypeIDColumnName:
					p = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case CSSNodeIdColumnName:
					p = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case StructureTypeColumnName:
					p = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "FNewAdminOnly":
					p = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case "FNewDeleted":
					p = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case ChangerIDColumnName:
					p = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case ChangeDateColumnName:
					p = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case PhysicalCachestampColumnName:
					p = _db.AddParameter(cmd, paramName, DbType.Binary, value);
					break;
				case SPIDColumnName:
					p = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case LastSyncUTCColumnName:
					p = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case SeqIdColumnName:
					p = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case TransactionIDColumnName:
					p = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				default:
					// Throwing here keeps a misspelt column name from being sent as an untyped
					// parameter.
					throw new ArgumentException("Unknown parameter name ("+paramName+")."); 
			}
			return p;
		}
		//--------------------------------------------------------------
		//---------------------------------------------------------------
		/// <summary>
		/// ID - Part of the primary key.
		/// IDENTITY(1,1) NOT NULL, 
		/// </summary>
		public const string IDColumnName = "ID"; // ID
		//--------------------------------------------------------------
		/// <summary>
		/// TypeID  NOT NULL, 
		/// </summary>
		public const string TypeIDColumnName = "TypeID"; // TypeID
		//--------------------------------------------------------------
		/// <summary>
		/// Name - 255 characters String Column.
		/// NVarChar(255) NOT NULL, 
		/// </summary>
		public const string NameColumnName = "Name"; // Name
		//--------------------------------------------------------------
		/// <summary>
		/// ParentID  NOT NULL, 
		/// </summary>
		public const string ParentIDColumnName = "ParentID"; // ParentID
		//--------------------------------------------------------------
		/// <summary>
		/// FAdminOnly  NOT NULL, 
		/// </summary>
		public const string FAdminOnlyColumnName = "fAdminOnly"; // FAdminOnly
		//--------------------------------------------------------------
		/// <summary>
		/// FDeleted  NOT NULL, 
		/// </summary>
		public const string FDeletedColumnName = "fDeleted"; // FDeleted
		//--------------------------------------------------------------
		/// <summary>
		/// NewParentID  NOT NULL, 
		/// </summary>
		public const string NewParentIDColumnName = "NewParentID"; // NewParentID
		//--------------------------------------------------------------
		/// <summary>
		/// OldParentID 
		/// </summary>
		public const string OldParentIDColumnName = "OldParentID"; // OldParentID
		//--------------------------------------------------------------
		/// <summary>
		/// NewName - 255 characters String Column.
		/// NVarChar(255) NOT NULL, 
		/// </summary>
		public const string NewNameColumnName = "NewName"; // NewName
		//--------------------------------------------------------------
		/// <summary>
		/// NewTypeID  NOT NULL, 
		/// </summary>
		public const string NewTypeIDColumnName = "NewTypeID"; // NewTypeID
		//--------------------------------------------------------------
		/// <summary>
		/// CSSNodeId - 255 characters String Column.
		/// NVarChar(255) NOT NULL, 
		/// </summary>
		public const string CSSNodeIdColumnName = "CSSNodeId"; // CSSNodeId
		//--------------------------------------------------------------
		/// <summary>
		/// StructureType  NOT NULL, 
		/// </summary>
		public const string StructureTypeColumnName = "StructureType"; // StructureType
		//--------------------------------------------------------------
		/// <summary>
		/// FNewAdminOnly  NOT NULL, 
		/// </summary>
		public const string FNewAdminOnlyColumnName = "fNewAdminOnly"; // FNewAdminOnly
		//--------------------------------------------------------------
		/// <summary>
		/// FNewDeleted  NOT NULL, 
		/// </summary>
		public const string FNewDeletedColumnName = "fNewDeleted"; // FNewDeleted
		//--------------------------------------------------------------
		/// <summary>
		/// ChangerID  NOT NULL, 
		/// </summary>
		public const string ChangerIDColumnName = "ChangerID"; // ChangerID
		//--------------------------------------------------------------
		/// <summary>
		/// ChangeDate  NOT NULL, 
		/// </summary>
		public const string ChangeDateColumnName = "ChangeDate"; // ChangeDate
		//--------------------------------------------------------------
		/// <summary>
		/// Physical cachestamp
		/// </summary>
		public const string PhysicalCachestampColumnName = "PhysicalCachestamp"; // PhysicalCachestamp
		//--------------------------------------------------------------
		/// <summary>
		/// SPID  NOT NULL, 
		/// </summary>
		public const string SPIDColumnName = "SPID"; // SPID
		//--------------------------------------------------------------
		/// <summary>
		/// LastSyncUTC Date-time column
		/// </summary>
		public const string LastSyncUTCColumnName = "LastSyncUTC"; // LastSyncUTC
		//--------------------------------------------------------------
		/// <summary>
		/// SeqId 
		/// </summary>
		public const string SeqIdColumnName = "SeqId"; // SeqId
		//--------------------------------------------------------------
		/// <summary>
		/// TransactionID Part of the primary key.
		/// int NOT NULL  NOT NULL, 
		/// </summary>
		public const string TransactionIDColumnName = "TransactionID"; // TransactionID
		//---------------------------------------------------------------

		private TFSDB _db;
	}
	//---------------------------------------------------------------
}
