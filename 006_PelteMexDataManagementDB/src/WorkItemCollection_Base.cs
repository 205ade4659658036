/*
 * Reads and writes work item records through stored procedures. It turns their result sets into
 * WorkItemRow arrays or DataTables, and turns WorkItemRow values back into procedure parameters.
 * Every operation builds a command through the TFSDB held in _db and fills it with typed
 * parameters via AddParameter; it then either maps a reader through MapRecords or
 * MapRecordsToDataTable or executes the command directly. Result sets are read by the spaced
 * column names in the constants, while the DataTable, MapRow and the parameter switch use the same
 * words with the spaces removed. Update(DataTable) maps each changed DataRow back to a WorkItemRow
 * and dispatches it to Insert, DeleteByPrimaryKey or Update.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;



namespace PelteMex.Data.ManagementDB
{

	#region WorkItemCollection_Base
	/// <summary>
	/// The Create...Command builders, the three-argument mappers, MapRow, CreateDataTable and
	/// AddParameter are virtual. A derived class can therefore replace procedure names, the table
	/// shape or the row mapping and keep the paging and change-dispatch logic here.
	/// </summary>
	public abstract class WorkItemCollection_Base
	{
		#region Database

		/// <summary>
		/// The database wrapper every command is created and executed through; it is set once in
		/// the constructor and never reassigned here.
		/// </summary>
		TFSDB _db;

		/// <summary>
		/// Stores the wrapper without checking it, so a null db only surfaces later, on the first
		/// call that builds a command.
		/// </summary>
		public WorkItemCollection_Base(TFSDB db)
		{
			_db = db;
		}

		/// <summary>
		/// Exposes the wrapper to derived classes so their overrides can build commands on the same
		/// database.
		/// </summary>
		protected TFSDB Database
		{
			get
			{
				return _db;
			}
		}

		#endregion

		#region GetAll (all records)
		/// <summary>
		/// Runs the get-all procedure and maps every returned row into a WorkItemRow; an empty
		/// result gives an empty array, not null.
		/// </summary>
		public virtual WorkItemRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}
		/// <summary>
		/// Same query as GetAll, loaded into the table from CreateDataTable. Values are placed by
		/// position, so the procedure's column order must match that table's column order.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		/// <summary>
		/// Both GetAll and GetAllAsDataTable go through this one builder, so overriding it
		/// redirects both.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
            return _db.CreateCommand("dbo._WorkItem_GetAll", true);
		}
		#endregion

		#region GetByFilter(where/orderby)

        /// <summary>
        /// Returns the first row matching whereSql, or null when nothing matches, by asking the
        /// paged query for a single row starting at index 0.
        /// </summary>
        public WorkItemRow GetRow(string whereSql)
        {
            // Seed value only; the paged GetAsArray overwrites it from the procedure's @rows
            // output, and this method never reads it.
            int totalRecordCount = -1;
            // startIndex 0 becomes 1 in CreateGetCommand and length 1 limits the page to one row,
            // so the array holds zero or one element.
            WorkItemRow[] returnValue = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
            return returnValue.Length == 0 ? null : returnValue[0];
        }

		/// <summary>
		/// Unpaged ad hoc query: the whole result is mapped, and the using block disposes the
		/// reader even if mapping throws.
		/// </summary>
		public WorkItemRow[] GetAsArray(string whereSql, string orderBySql)
		{
			using ( IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)) )
			{
				return MapRecords(reader);
			}
		}

		public virtual WorkItemRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The procedure already limits the rows, so the reader is mapped in full with
			// MapRecords(reader) rather than through the paging overload.
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using ( IDataReader reader = _db.ExecuteReader(cmd) )
			{
				WorkItemRow[] returnValue = MapRecords(reader);
				// SqlClient fills output parameters only after the reader is closed, so this
				// explicit Close must come before @rows is read; the using block still disposes
				// the reader afterwards.
				reader.Close();
				// The cast ties this method to SqlClient commands. The "@rows" key has to match
				// the name _db.AddParameter gave the "rows" parameter in CreateGetCommand.
				SqlParameter p = (SqlParameter) cmd.Parameters["@rows"];
				// Unboxes straight to int, so @rows must hold an integer; the -1 sent in comes
				// back if the procedure never assigns it.
				totalRecordCount = (int) p.Value;
				return returnValue;
			}
			
		}

		/// <summary>
		/// DataTable counterpart of the unpaged GetAsArray. Columns are filled by position, so the
		/// ad hoc procedure's column order must match CreateDataTable.
		/// </summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			using ( IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)) )
			{
				return MapRecordsToDataTable(reader);
			}
		}

		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using ( IDataReader reader = _db.ExecuteReader(cmd) )
			{
				DataTable returnValue = MapRecordsToDataTable(reader);
				// As in GetAsArray, the reader must be closed before the output parameter holds
				// the procedure's total.
				reader.Close();
				SqlParameter p = (SqlParameter) cmd.Parameters["@rows"];
				totalRecordCount = (int) p.Value;
				return returnValue;
			}
		}

		/// <summary>
		/// Builds the unpaged ad hoc query; whereSql and orderBySql are passed unchanged as
		/// AnsiString parameters.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
            IDbCommand cmd = _db.CreateCommand("dbo._WorkItem_GetAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			return cmd;
		}
		
		/// <summary>
		/// Paged variant: adds the page window and an input/output rows parameter, which the paged
		/// readers read back after closing their reader.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql, int startIndex, int length)
		{
            IDbCommand cmd = _db.CreateCommand("dbo._WorkItem_GetPageAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			// Callers pass a zero-based start and adding 1 gives the procedure a one-based
			// position; for example, startIndex 0 becomes 1 and startIndex 20 becomes 21.
			_db.AddParameter(cmd, "startIndex", DbType.Int32, startIndex + 1);
			_db.AddParameter(cmd, "length", DbType.Int32, length);
			// Starts at -1 and is made input/output on the next line so the procedure can return
			// the total match count through it.
			IDbDataParameter p = _db.AddParameter(cmd, "rows", DbType.Int32, -1);
			p.Direction = ParameterDirection.InputOutput;
			return cmd;		
		}
        #endregion

		#region GetByPrimaryKey
		
		/// <summary>
		/// Looks a row up by its two-part key of ID and TransactionID and returns null when the
		/// procedure yields no row. If several rows come back, only the first is returned.
		/// </summary>
		public virtual WorkItemRow GetByPrimaryKey(int id, int transactionID)
		{
            IDbCommand cmd = _db.CreateCommand("dbo._WorkItem_GetByPrimaryKey", true);
			// "ID" and "TransactionID" have no spaces, so their constants match cases in the
			// AddParameter switch directly.
			AddParameter(cmd, IDColumnName, id);
			AddParameter(cmd, TransactionIDColumnName, transactionID);
			WorkItemRow[] rows = MapRecords(cmd);
			return rows.Length == 0 ? null : rows[0];
		}
		
        #endregion

		#region Insert
		/// <summary>
		/// Sends every writable field to the insert procedure and stores the scalar it returns in
		/// value.ID. ID and ChangedOrder are not among the parameters sent.
		/// </summary>
		public virtual void Insert(WorkItemRow value)
		{
            IDbCommand cmd = _db.CreateCommand("dbo._WorkItem_Insert", true);
			// Multi-word fields use a literal spaceless name because the AddParameter switch only
			// knows that form. Passing NotAFieldColumnName ("Not A Field") here would reach its
			// default case and throw.
			AddParameter(cmd, "NotAField", value.NotAField);
            AddParameter(cmd, "ChangedDate", value.ChangedDate);
			AddParameter(cmd, PersonIdColumnName, value.PersonId);
			AddParameter(cmd, AreaIDColumnName, value.AreaID);
			AddParameter(cmd, RevColumnName, value.Rev);
			AddParameter(cmd, StateColumnName, value.State);
			AddParameter(cmd, ReasonColumnName, value.Reason);
			AddParameter(cmd, "AssignedTo", value.AssignedTo);
			AddParameter(cmd, "CreatedBy", value.CreatedBy);
			// Nullable fields check their Is...Null flag and send DBNull.Value instead of the
			// property value. The cast to object gives both branches of the conditional the same
			// type.
			AddParameter(cmd, "CreatedDate", value.IsCreatedDateNull ? DBNull.Value : (object) value.CreatedDate);
			AddParameter(cmd, IterationIDColumnName, value.IsIterationIDNull ? DBNull.Value : (object) value.IterationID);
			AddParameter(cmd, TitleColumnName, value.Title);
			AddParameter(cmd, "ChangedBy", value.ChangedBy);
			AddParameter(cmd, "WorkItemType", value.WorkItemType);
			AddParameter(cmd, Fld10002ColumnName, value.IsFld10002Null ? DBNull.Value : (object) value.Fld10002);
			AddParameter(cmd, Fld10003ColumnName, value.IsFld10003Null ? DBNull.Value : (object) value.Fld10003);
			AddParameter(cmd, Fld10005ColumnName, value.IsFld10005Null ? DBNull.Value : (object) value.Fld10005);
			AddParameter(cmd, Fld10008ColumnName, value.IsFld10008Null ? DBNull.Value : (object) value.Fld10008);
			AddParameter(cmd, Fld10010ColumnName, value.IsFld10010Null ? DBNull.Value : (object) value.Fld10010);
			// String fields are passed as they are, with no null check in this method.
			AddParameter(cmd, Fld10011ColumnName, value.Fld10011);
			AddParameter(cmd, Fld10012ColumnName, value.Fld10012);
			AddParameter(cmd, Fld10013ColumnName, value.Fld10013);
			AddParameter(cmd, Fld10014ColumnName, value.Fld10014);
			AddParameter(cmd, Fld10015ColumnName, value.Fld10015);
			AddParameter(cmd, Fld10016ColumnName, value.Fld10016);
			AddParameter(cmd, Fld10017ColumnName, value.Fld10017);
			AddParameter(cmd, Fld10009ColumnName, value.Fld10009);
			AddParameter(cmd, Fld10001ColumnName, value.Fld10001);
			AddParameter(cmd, Fld10006ColumnName, value.Fld10006);
			AddParameter(cmd, Fld10007ColumnName, value.Fld10007);
			AddParameter(cmd, Fld10004ColumnName, value.Fld10004);
			AddParameter(cmd, Fld10020ColumnName, value.IsFld10020Null ? DBNull.Value : (object) value.Fld10020);
			AddParameter(cmd, Fld10021ColumnName, value.IsFld10021Null ? DBNull.Value : (object) value.Fld10021);
			AddParameter(cmd, Fld10022ColumnName, value.IsFld10022Null ? DBNull.Value : (object) value.Fld10022);
			AddParameter(cmd, Fld10023ColumnName, value.IsFld10023Null ? DBNull.Value : (object) value.Fld10023);
			AddParameter(cmd, Fld10024ColumnName, value.IsFld10024Null ? DBNull.Value : (object) value.Fld10024);
			AddParameter(cmd, Fld10025ColumnName, value.Fld10025);
			AddParameter(cmd, Fld10018ColumnName, value.Fld10018);
			AddParameter(cmd, Fld10019ColumnName, value.Fld10019);
			AddParameter(cmd, Fld10027ColumnName, value.IsFld10027Null ? DBNull.Value : (object) value.Fld10027);
			AddParameter(cmd, Fld10026ColumnName, value.Fld10026);
			AddParameter(cmd, Fld10028ColumnName, value.Fld10028);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			AddParameter(cmd, HistoryTypeColumnName, value.HistoryType);
			// Convert.ToInt32 turns the scalar into the new ID; a null scalar becomes 0, while
			// DBNull makes the conversion throw.
			value.ID = Convert.ToInt32(cmd.ExecuteScalar());
		}

        #endregion

        #region Update

        /// <summary>
        /// Writes every field of the row keyed by ID and TransactionID and reports whether the
        /// procedure affected anything; unlike Insert and Save, it does not change value.
        /// </summary>
        public virtual bool Update(WorkItemRow value)
		{
            IDbCommand cmd = _db.CreateCommand("dbo._WorkItem_Update", true);
			AddParameter(cmd, "NotAField", value.NotAField);
            AddParameter(cmd, "ChangedDate", value.ChangedDate);
			AddParameter(cmd, PersonIdColumnName, value.PersonId);
			AddParameter(cmd, AreaIDColumnName, value.AreaID);
			AddParameter(cmd, RevColumnName, value.Rev);
			AddParameter(cmd, StateColumnName, value.State);
			AddParameter(cmd, ReasonColumnName, value.Reason);
			AddParameter(cmd, "AssignedTo", value.AssignedTo);
			AddParameter(cmd, "CreatedBy", value.CreatedBy);
			AddParameter(cmd, "CreatedDate", value.IsCreatedDateNull ? DBNull.Value : (object) value.CreatedDate);
			AddParameter(cmd, IterationIDColumnName, value.IsIterationIDNull ? DBNull.Value : (object) value.IterationID);
			AddParameter(cmd, TitleColumnName, value.Title);
			AddParameter(cmd, "ChangedBy", value.ChangedBy);
			AddParameter(cmd, "WorkItemType", value.WorkItemType);
			AddParameter(cmd, Fld10002ColumnName, value.IsFld10002Null ? DBNull.Value : (object) value.Fld10002);
			AddParameter(cmd, Fld10003ColumnName, value.IsFld10003Null ? DBNull.Value : (object) value.Fld10003);
			AddParameter(cmd, Fld10005ColumnName, value.IsFld10005Null ? DBNull.Value : (object) value.Fld10005);
			AddParameter(cmd, Fld10008ColumnName, value.IsFld10008Null ? DBNull.Value : (object) value.Fld10008);
			AddParameter(cmd, Fld10010ColumnName, value.IsFld10010Null ? DBNull.Value : (object) value.Fld10010);
			AddParameter(cmd, Fld10011ColumnName, value.Fld10011);
			AddParameter(cmd, Fld10012ColumnName, value.Fld10012);
			AddParameter(cmd, Fld10013ColumnName, value.Fld10013);
			AddParameter(cmd, Fld10014ColumnName, value.Fld10014);
			AddParameter(cmd, Fld10015ColumnName, value.Fld10015);
			AddParameter(cmd, Fld10016ColumnName, value.Fld10016);
			AddParameter(cmd, Fld10017ColumnName, value.Fld10017);
			AddParameter(cmd, Fld10009ColumnName, value.Fld10009);
			AddParameter(cmd, Fld10001ColumnName, value.Fld10001);
			AddParameter(cmd, Fld10006ColumnName, value.Fld10006);
			AddParameter(cmd, Fld10007ColumnName, value.Fld10007);
			AddParameter(cmd, Fld10004ColumnName, value.Fld10004);
			AddParameter(cmd, Fld10020ColumnName, value.IsFld10020Null ? DBNull.Value : (object) value.Fld10020);
			AddParameter(cmd, Fld10021ColumnName, value.IsFld10021Null ? DBNull.Value : (object) value.Fld10021);
			AddParameter(cmd, Fld10022ColumnName, value.IsFld10022Null ? DBNull.Value : (object) value.Fld10022);
			AddParameter(cmd, Fld10023ColumnName, value.IsFld10023Null ? DBNull.Value : (object) value.Fld10023);
			AddParameter(cmd, Fld10024ColumnName, value.IsFld10024Null ? DBNull.Value : (object) value.Fld10024);
			AddParameter(cmd, Fld10025ColumnName, value.Fld10025);
			AddParameter(cmd, Fld10018ColumnName, value.Fld10018);
			AddParameter(cmd, Fld10019ColumnName, value.Fld10019);
			AddParameter(cmd, Fld10027ColumnName, value.IsFld10027Null ? DBNull.Value : (object) value.Fld10027);
			AddParameter(cmd, Fld10026ColumnName, value.Fld10026);
			AddParameter(cmd, Fld10028ColumnName, value.Fld10028);
			AddParameter(cmd, HistoryTypeColumnName, value.HistoryType);
			// ID and TransactionID select the row being changed; neither is refreshed from the
			// database afterwards.
			AddParameter(cmd, IDColumnName, value.ID);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// Any nonzero count is treated as success, including -1, which ExecuteNonQuery returns
			// when the procedure suppresses row counts. DeleteByPrimaryKey instead requires a
			// positive count.
			return cmd.ExecuteNonQuery() != 0;
		}

		/// <summary>
		/// Sends the same parameters as Update, including the current ID, to the save procedure. It
		/// then replaces value.ID with the scalar the procedure returns.
		/// </summary>
		public virtual void Save(WorkItemRow value)
		{
            IDbCommand cmd = _db.CreateCommand("dbo._WorkItem_Save", true);
			AddParameter(cmd, "NotAField", value.NotAField);
			AddParameter(cmd, "ChangedDate", value.ChangedDate);
			AddParameter(cmd, PersonIdColumnName, value.PersonId);
			AddParameter(cmd, AreaIDColumnName, value.AreaID);
			AddParameter(cmd, RevColumnName, value.Rev);
			AddParameter(cmd, StateColumnName, value.State);
			AddParameter(cmd, ReasonColumnName, value.Reason);
			AddParameter(cmd, "AssignedTo", value.AssignedTo);
			AddParameter(cmd, "CreatedBy", value.CreatedBy);
			AddParameter(cmd, "CreatedDate", value.IsCreatedDateNull ? DBNull.Value : (object) value.CreatedDate);
			AddParameter(cmd, IterationIDColumnName, value.IsIterationIDNull ? DBNull.Value : (object) value.IterationID);
			AddParameter(cmd, TitleColumnName, value.Title);
			AddParameter(cmd, "ChangedBy", value.ChangedBy);
			AddParameter(cmd, "WorkItemType", value.WorkItemType);
			AddParameter(cmd, Fld10002ColumnName, value.IsFld10002Null ? DBNull.Value : (object) value.Fld10002);
			AddParameter(cmd, Fld10003ColumnName, value.IsFld10003Null ? DBNull.Value : (object) value.Fld10003);
			AddParameter(cmd, Fld10005ColumnName, value.IsFld10005Null ? DBNull.Value : (object) value.Fld10005);
			AddParameter(cmd, Fld10008ColumnName, value.IsFld10008Null ? DBNull.Value : (object) value.Fld10008);
			AddParameter(cmd, Fld10010ColumnName, value.IsFld10010Null ? DBNull.Value : (object) value.Fld10010);
			AddParameter(cmd, Fld10011ColumnName, value.Fld10011);
			AddParameter(cmd, Fld10012ColumnName, value.Fld10012);
			AddParameter(cmd, Fld10013ColumnName, value.Fld10013);
			AddParameter(cmd, Fld10014ColumnName, value.Fld10014);
			AddParameter(cmd, Fld10015ColumnName, value.Fld10015);
			AddParameter(cmd, Fld10016ColumnName, value.Fld10016);
			AddParameter(cmd, Fld10017ColumnName, value.Fld10017);
			AddParameter(cmd, Fld10009ColumnName, value.Fld10009);
			AddParameter(cmd, Fld10001ColumnName, value.Fld10001);
			AddParameter(cmd, Fld10006ColumnName, value.Fld10006);
			AddParameter(cmd, Fld10007ColumnName, value.Fld10007);
			AddParameter(cmd, Fld10004ColumnName, value.Fld10004);
			AddParameter(cmd, Fld10020ColumnName, value.IsFld10020Null ? DBNull.Value : (object) value.Fld10020);
			AddParameter(cmd, Fld10021ColumnName, value.IsFld10021Null ? DBNull.Value : (object) value.Fld10021);
			AddParameter(cmd, Fld10022ColumnName, value.IsFld10022Null ? DBNull.Value : (object) value.Fld10022);
			AddParameter(cmd, Fld10023ColumnName, value.IsFld10023Null ? DBNull.Value : (object) value.Fld10023);
			AddParameter(cmd, Fld10024ColumnName, value.IsFld10024Null ? DBNull.Value : (object) value.Fld10024);
			AddParameter(cmd, Fld10025ColumnName, value.Fld10025);
			AddParameter(cmd, Fld10018ColumnName, value.Fld10018);
			AddParameter(cmd, Fld10019ColumnName, value.Fld10019);
			AddParameter(cmd, Fld10027ColumnName, value.IsFld10027Null ? DBNull.Value : (object) value.Fld10027);
			AddParameter(cmd, Fld10026ColumnName, value.Fld10026);
			AddParameter(cmd, Fld10028ColumnName, value.Fld10028);
			AddParameter(cmd, HistoryTypeColumnName, value.HistoryType);
			AddParameter(cmd, IDColumnName, value.ID);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// Same conversion as Insert: a null scalar sets value.ID to 0, and DBNull throws.
			value.ID = Convert.ToInt32(cmd.ExecuteScalar());
		}

        /// <summary>
        /// Convenience overload that accepts changes on each processed row, so saved rows become
        /// Unchanged and deleted rows leave the table.
        /// </summary>
        public void Update(DataTable table)
        {
            Update(table, true);
        }

		/// <summary>
		/// Pushes pending DataTable changes row by row: Added rows are inserted, Deleted rows are
		/// removed by key, Modified rows are updated, and Unchanged rows fall through the switch.
		/// An exception stops the loop; rows already handled keep their new state and the rows not
		/// yet visited stay pending.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Walks from the last row to the first because AcceptChanges on a Deleted row removes
			// it from the collection. Going backwards keeps the indexes of the rows still to visit
			// stable.
			for ( int i = rows.Count - 1 ; i >= 0 ; i-- )
			{
				DataRow row = rows[i];
				switch ( row.RowState )
				{
					case DataRowState.Added:
						WorkItemRow inserted = MapRow(row);
						Insert(inserted);
						// The id produced by the insert is written to the mapped WorkItemRow and
						// copied back into the table row.
						DataColumn idColumn = table.Columns[IDColumnName];
						// CreateDataTable makes the ID column read-only, so the flag is lifted to
						// overwrite the placeholder and restored in finally even if the write
						// fails. For example, a placeholder of -1 becomes the ID the insert
						// returned.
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
						// Without acceptChanges the row stays Added, so a later call to this
						// method would insert it again.
						if ( acceptChanges ) row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// deal with this a bit differently
						row.RejectChanges();
						// A Deleted row's current values cannot be read, so the preceding
						// RejectChanges brings it back to read ID and TransactionID from its
						// original values. The finally block marks it deleted again whether or not
						// the database delete succeeds.
						try
						{
							DeleteByPrimaryKey((int) row[IDColumnName], (int) row[TransactionIDColumnName]);
						}
						finally
						{
							// The row is Deleted again at this point, so AcceptChanges below
							// removes it from the table.
							row.Delete();
						}
						// Skipping this leaves the row Deleted, and a later call would send the
						// same delete once more.
						if ( acceptChanges ) row.AcceptChanges();
						break;
					case DataRowState.Modified:
						// Calls Update(WorkItemRow) with the mapped values; its returned flag does
						// not affect what happens to the table row.
						Update(MapRow(row));
						if ( acceptChanges ) row.AcceptChanges();
						break;
				}
			}
		}
		#endregion

		#region Delete

		/// <summary>
		/// Deletes by the two-part key taken from value; the object itself is left as it is.
		/// </summary>
		public bool Delete(WorkItemRow value)
		{
			return DeleteByPrimaryKey(value.ID, value.TransactionID);
		}
		/// <summary>
		/// Returns true only when the procedure reports at least one affected row; a -1 count from
		/// suppressed row counting gives false.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int id, int transactionID)
		{
            IDbCommand cmd = _db.CreateCommand("dbo._WorkItem_DeleteByPrimaryKey", true);
			AddParameter(cmd, IDColumnName, id);
			AddParameter(cmd, TransactionIDColumnName, transactionID);
			return 0 < cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Runs the ad hoc delete and returns ExecuteNonQuery's result as reported by the
		/// procedure.
		/// </summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		/// <summary>
		/// Virtual so a derived class can replace the ad hoc delete procedure; whereSql goes in as
		/// an AnsiString parameter, as in the query builders.
		/// </summary>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
            IDbCommand cmd = _db.CreateCommand("dbo._WorkItem_DeleteAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			return cmd;
		}

		/// <summary>
		/// Removes rows through the delete-all procedure with no filter or key and returns the
		/// reported count.
		/// </summary>
		public int DeleteAll()
		{
            return _db.CreateCommand("dbo._WorkItem_DeleteAll", true).ExecuteNonQuery();
		}
		#endregion

		#region Map Helpers

		/// <summary>
		/// Opens a reader for command, maps all its rows, and disposes the reader through using
		/// even when mapping throws.
		/// </summary>
		protected WorkItemRow[] MapRecords(IDbCommand command)
		{
			using ( IDataReader reader = _db.ExecuteReader(command) )
			{
				return MapRecords(reader);
			}
		}
		/// <summary>
		/// Maps every row of a reader that is already open; disposing it stays with the caller.
		/// </summary>
		protected WorkItemRow[] MapRecords(IDataReader reader)
		{
			// A nonzero seed tells the paging overload not to count rows, and length
			// Int32.MaxValue keeps every row, so the whole result is mapped.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Skips startIndex rows, maps up to length rows into WorkItemRow objects by column name,
		/// and can count the whole result. Passing totalRecordCount as 0 requests a count, which
		/// means reading to the end. Any other value lets the loop stop after the last wanted row
		/// and sets the count to -1.
		/// </summary>
		protected virtual WorkItemRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Negative arguments are rejected before the reader is touched. Length 0 is allowed
			// and yields an empty array after reading every row.
			if ( startIndex < 0 ) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if ( length < 0 ) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			// Ordinals are looked up once by the spaced result-set names, so a missing column
			// makes GetOrdinal throw before any row is read.
			int notAFieldColumnIndex = reader.GetOrdinal(NotAFieldColumnName);
            int changedDateColumnIndex = reader.GetOrdinal(ChangedDateColumnName);
			int personIdColumnIndex = reader.GetOrdinal(PersonIdColumnName);
			int areaIDColumnIndex = reader.GetOrdinal(AreaIDColumnName);
			int revColumnIndex = reader.GetOrdinal(RevColumnName);
			int stateColumnIndex = reader.GetOrdinal(StateColumnName);
			int reasonColumnIndex = reader.GetOrdinal(ReasonColumnName);
			int assignedToColumnIndex = reader.GetOrdinal(AssignedToColumnName);
			int createdByColumnIndex = reader.GetOrdinal(CreatedByColumnName);
			int iDColumnIndex = reader.GetOrdinal(IDColumnName);
			int changedOrderColumnIndex = reader.GetOrdinal(ChangedOrderColumnName);
			int createdDateColumnIndex = reader.GetOrdinal(CreatedDateColumnName);
			int iterationIDColumnIndex = reader.GetOrdinal(IterationIDColumnName);
			int titleColumnIndex = reader.GetOrdinal(TitleColumnName);
			int changedByColumnIndex = reader.GetOrdinal(ChangedByColumnName);
			int workItemTypeColumnIndex = reader.GetOrdinal(WorkItemTypeColumnName);
			int fld10002ColumnIndex = reader.GetOrdinal(Fld10002ColumnName);
			int fld10003ColumnIndex = reader.GetOrdinal(Fld10003ColumnName);
			int fld10005ColumnIndex = reader.GetOrdinal(Fld10005ColumnName);
			int fld10008ColumnIndex = reader.GetOrdinal(Fld10008ColumnName);
			int fld10010ColumnIndex = reader.GetOrdinal(Fld10010ColumnName);
			int fld10011ColumnIndex = reader.GetOrdinal(Fld10011ColumnName);
			int fld10012ColumnIndex = reader.GetOrdinal(Fld10012ColumnName);
			int fld10013ColumnIndex = reader.GetOrdinal(Fld10013ColumnName);
			int fld10014ColumnIndex = reader.GetOrdinal(Fld10014ColumnName);
			int fld10015ColumnIndex = reader.GetOrdinal(Fld10015ColumnName);
			int fld10016ColumnIndex = reader.GetOrdinal(Fld10016ColumnName);
			int fld10017ColumnIndex = reader.GetOrdinal(Fld10017ColumnName);
			int fld10009ColumnIndex = reader.GetOrdinal(Fld10009ColumnName);
			int fld10001ColumnIndex = reader.GetOrdinal(Fld10001ColumnName);
			int fld10006ColumnIndex = reader.GetOrdinal(Fld10006ColumnName);
			int fld10007ColumnIndex = reader.GetOrdinal(Fld10007ColumnName);
			int fld10004ColumnIndex = reader.GetOrdinal(Fld10004ColumnName);
			int fld10020ColumnIndex = reader.GetOrdinal(Fld10020ColumnName);
			int fld10021ColumnIndex = reader.GetOrdinal(Fld10021ColumnName);
			int fld10022ColumnIndex = reader.GetOrdinal(Fld10022ColumnName);
			int fld10023ColumnIndex = reader.GetOrdinal(Fld10023ColumnName);
			int fld10024ColumnIndex = reader.GetOrdinal(Fld10024ColumnName);
			int fld10025ColumnIndex = reader.GetOrdinal(Fld10025ColumnName);
			int fld10018ColumnIndex = reader.GetOrdinal(Fld10018ColumnName);
			int fld10019ColumnIndex = reader.GetOrdinal(Fld10019ColumnName);
			int fld10027ColumnIndex = reader.GetOrdinal(Fld10027ColumnName);
			int fld10026ColumnIndex = reader.GetOrdinal(Fld10026ColumnName);
			int fld10028ColumnIndex = reader.GetOrdinal(Fld10028ColumnName);
			int transactionIDColumnIndex = reader.GetOrdinal(TransactionIDColumnName);
			int historyTypeColumnIndex = reader.GetOrdinal(HistoryTypeColumnName);
			// Holds the mapped rows until ToArray types them as WorkItemRow[]; with no kept rows
			// the result is an empty array.
			ArrayList results = new ArrayList();
			// currentIndex counts rows relative to the window: it starts at -startIndex and is
			// incremented before the test. With startIndex 2 and length 3, successive reads give
			// -1, 0, 1, 2, 3, so the third through fifth rows are kept.
			int currentIndex = -startIndex;
			while (reader.Read())
			{
				currentIndex++;
				if ( currentIndex > 0 && currentIndex <= length )
				{
					WorkItemRow row = new WorkItemRow();
					results.Add(row);
					// Required fields are converted without a null check, so a DBNull in any of
					// them makes Convert throw and aborts the whole mapping.
					row.NotAField = Convert.ToInt32(reader.GetValue(notAFieldColumnIndex));
                    row.ChangedDate = Convert.ToDateTime(reader.GetValue(changedDateColumnIndex));
					row.PersonId = Convert.ToInt32(reader.GetValue(personIdColumnIndex));
					row.AreaID = Convert.ToInt32(reader.GetValue(areaIDColumnIndex));
					row.Rev = Convert.ToInt32(reader.GetValue(revColumnIndex));
					// Nullable fields are set only when the column holds a value; otherwise the
					// property keeps whatever a new WorkItemRow starts with.
					if ( ! reader.IsDBNull(stateColumnIndex) )
						row.State = Convert.ToString(reader.GetValue(stateColumnIndex));
					if ( ! reader.IsDBNull(reasonColumnIndex) )
						row.Reason = Convert.ToString(reader.GetValue(reasonColumnIndex));
					if ( ! reader.IsDBNull(assignedToColumnIndex) )
						row.AssignedTo = Convert.ToString(reader.GetValue(assignedToColumnIndex));
					if ( ! reader.IsDBNull(createdByColumnIndex) )
						row.CreatedBy = Convert.ToString(reader.GetValue(createdByColumnIndex));
					row.ID = Convert.ToInt32(reader.GetValue(iDColumnIndex));
					// ChangedOrder is cast rather than converted, so the column must hold a byte
					// array; a DBNull would fail this cast.
					row.ChangedOrder = (byte[]) reader.GetValue(changedOrderColumnIndex);
					if ( ! reader.IsDBNull(createdDateColumnIndex) )
						row.CreatedDate = Convert.ToDateTime(reader.GetValue(createdDateColumnIndex));
					if ( ! reader.IsDBNull(iterationIDColumnIndex) )
						row.IterationID = Convert.ToInt32(reader.GetValue(iterationIDColumnIndex));
					if ( ! reader.IsDBNull(titleColumnIndex) )
						row.Title = Convert.ToString(reader.GetValue(titleColumnIndex));
					if ( ! reader.IsDBNull(changedByColumnIndex) )
						row.ChangedBy = Convert.ToString(reader.GetValue(changedByColumnIndex));
					if ( ! reader.IsDBNull(workItemTypeColumnIndex) )
						row.WorkItemType = Convert.ToString(reader.GetValue(workItemTypeColumnIndex));
					if ( ! reader.IsDBNull(fld10002ColumnIndex) )
						row.Fld10002 = Convert.ToDateTime(reader.GetValue(fld10002ColumnIndex));
					if ( ! reader.IsDBNull(fld10003ColumnIndex) )
						row.Fld10003 = Convert.ToDateTime(reader.GetValue(fld10003ColumnIndex));
					if ( ! reader.IsDBNull(fld10005ColumnIndex) )
						row.Fld10005 = Convert.ToDateTime(reader.GetValue(fld10005ColumnIndex));
					if ( ! reader.IsDBNull(fld10008ColumnIndex) )
						row.Fld10008 = Convert.ToDateTime(reader.GetValue(fld10008ColumnIndex));
					if ( ! reader.IsDBNull(fld10010ColumnIndex) )
						row.Fld10010 = Convert.ToInt32(reader.GetValue(fld10010ColumnIndex));
					if ( ! reader.IsDBNull(fld10011ColumnIndex) )
						row.Fld10011 = Convert.ToString(reader.GetValue(fld10011ColumnIndex));
					if ( ! reader.IsDBNull(fld10012ColumnIndex) )
						row.Fld10012 = Convert.ToString(reader.GetValue(fld10012ColumnIndex));
					if ( ! reader.IsDBNull(fld10013ColumnIndex) )
						row.Fld10013 = Convert.ToString(reader.GetValue(fld10013ColumnIndex));
					if ( ! reader.IsDBNull(fld10014ColumnIndex) )
						row.Fld10014 = Convert.ToString(reader.GetValue(fld10014ColumnIndex));
					if ( ! reader.IsDBNull(fld10015ColumnIndex) )
						row.Fld10015 = Convert.ToString(reader.GetValue(fld10015ColumnIndex));
					if ( ! reader.IsDBNull(fld10016ColumnIndex) )
						row.Fld10016 = Convert.ToString(reader.GetValue(fld10016ColumnIndex));
					if ( ! reader.IsDBNull(fld10017ColumnIndex) )
						row.Fld10017 = Convert.ToString(reader.GetValue(fld10017ColumnIndex));
					if ( ! reader.IsDBNull(fld10009ColumnIndex) )
						row.Fld10009 = Convert.ToString(reader.GetValue(fld10009ColumnIndex));
					if ( ! reader.IsDBNull(fld10001ColumnIndex) )
						row.Fld10001 = Convert.ToString(reader.GetValue(fld10001ColumnIndex));
					if ( ! reader.IsDBNull(fld10006ColumnIndex) )
						row.Fld10006 = Convert.ToString(reader.GetValue(fld10006ColumnIndex));
					if ( ! reader.IsDBNull(fld10007ColumnIndex) )
						row.Fld10007 = Convert.ToString(reader.GetValue(fld10007ColumnIndex));
					if ( ! reader.IsDBNull(fld10004ColumnIndex) )
						row.Fld10004 = Convert.ToString(reader.GetValue(fld10004ColumnIndex));
					if ( ! reader.IsDBNull(fld10020ColumnIndex) )
						row.Fld10020 = Convert.ToDouble(reader.GetValue(fld10020ColumnIndex));
					if ( ! reader.IsDBNull(fld10021ColumnIndex) )
						row.Fld10021 = Convert.ToDouble(reader.GetValue(fld10021ColumnIndex));
					if ( ! reader.IsDBNull(fld10022ColumnIndex) )
						row.Fld10022 = Convert.ToDouble(reader.GetValue(fld10022ColumnIndex));
					if ( ! reader.IsDBNull(fld10023ColumnIndex) )
						row.Fld10023 = Convert.ToDateTime(reader.GetValue(fld10023ColumnIndex));
					if ( ! reader.IsDBNull(fld10024ColumnIndex) )
						row.Fld10024 = Convert.ToDateTime(reader.GetValue(fld10024ColumnIndex));
					if ( ! reader.IsDBNull(fld10025ColumnIndex) )
						row.Fld10025 = Convert.ToString(reader.GetValue(fld10025ColumnIndex));
					if ( ! reader.IsDBNull(fld10018ColumnIndex) )
						row.Fld10018 = Convert.ToString(reader.GetValue(fld10018ColumnIndex));
					if ( ! reader.IsDBNull(fld10019ColumnIndex) )
						row.Fld10019 = Convert.ToString(reader.GetValue(fld10019ColumnIndex));
					if ( ! reader.IsDBNull(fld10027ColumnIndex) )
						row.Fld10027 = Convert.ToInt32(reader.GetValue(fld10027ColumnIndex));
					if ( ! reader.IsDBNull(fld10026ColumnIndex) )
						row.Fld10026 = Convert.ToString(reader.GetValue(fld10026ColumnIndex));
					if ( ! reader.IsDBNull(fld10028ColumnIndex) )
						row.Fld10028 = Convert.ToString(reader.GetValue(fld10028ColumnIndex));
					// HistoryType is narrowed with Convert.ToInt16, which throws on values outside
					// -32768 to 32767.
					row.TransactionID = Convert.ToInt32(reader.GetValue(transactionIDColumnIndex));
					row.HistoryType = Convert.ToInt16(reader.GetValue(historyTypeColumnIndex));
					// Stops reading once the last wanted row is mapped unless a total was
					// requested. In that case later rows are still read, only to be counted.
					if ( currentIndex == length && totalRecordCount != 0 ) break;
				}
			}
			// When a count was requested, currentIndex + startIndex equals the number of rows
			// read. For example, 10 rows with startIndex 2 leave currentIndex at 8, giving 10.
			// Otherwise the count is reported as -1.
			totalRecordCount = totalRecordCount == 0 ? currentIndex + startIndex : -1;
			return (WorkItemRow[]) results.ToArray(typeof(WorkItemRow));
		}

		/// <summary>
		/// DataTable counterpart of MapRecords(IDbCommand); it disposes the reader it opens.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using ( IDataReader reader = _db.ExecuteReader(command) )
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Loads every row of an open reader. totalRecordCount starts at 0, so the loop reads to
		/// the end and computes a count that this overload then drops.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Same window and counting rules as the paging MapRecords, but values are placed into the
		/// table from CreateDataTable by position, so result-set column names are never checked.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if ( startIndex < 0 ) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if ( length < 0 ) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// The buffer is sized from the reader, and LoadDataRow lines it up with the table's
			// columns by position, so the result set must use the CreateDataTable column order.
			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;
			DataTable dataTable = CreateDataTable();
 
			// BeginLoadData suspends notifications, index maintenance and constraints until
			// EndLoadData. At that point constraints such as the unique ID are checked for the
			// loaded rows.
			dataTable.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				currentIndex++;
				if ( currentIndex > 0 && currentIndex <= length )
				{
					reader.GetValues(values);
					// Passing true accepts each loaded row, so rows enter the table Unchanged and
					// Update(DataTable) later sends only rows edited after loading.
					dataTable.LoadDataRow(values, true);
					// Same early stop as in MapRecords: once the window is full and no total was
					// requested, the remaining rows are not read.
					if ( currentIndex == length && totalRecordCount != 0 ) break;
				}
			}
			dataTable.EndLoadData();
			// Same count rule as MapRecords: a total only when totalRecordCount was 0 on entry,
			// otherwise -1.
			totalRecordCount = totalRecordCount == 0 ? currentIndex + startIndex : -1;
			return dataTable;
		}

        /// <summary>
        /// Builds a WorkItemRow from a row of the table shaped by CreateDataTable, using the
        /// spaceless column names. Null cells leave the new object's values in place.
        /// </summary>
        protected virtual WorkItemRow MapRow(DataRow row)
        {
            WorkItemRow mappedObject = new WorkItemRow();
            DataTable dataTable = row.Table;
            DataColumn dataColumn;
			// Values are unboxed with direct casts, so each column must have exactly the type
			// CreateDataTable gives it; an int stored in the short HistoryType column, for
			// example, would throw.
			dataColumn = dataTable.Columns["NotAField"];
			if ( ! row.IsNull(dataColumn) )
				mappedObject.NotAField = (int) row[dataColumn];
            dataColumn = dataTable.Columns["ChangedDate"];
            if (!row.IsNull(dataColumn))
                mappedObject.ChangedDate = (DateTime)row[dataColumn];
            dataColumn = dataTable.Columns[PersonIdColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.PersonId = (int)row[dataColumn];
            dataColumn = dataTable.Columns[AreaIDColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.AreaID = (int)row[dataColumn];
            dataColumn = dataTable.Columns[RevColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Rev = (int)row[dataColumn];
            dataColumn = dataTable.Columns[StateColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.State = (string)row[dataColumn];
            dataColumn = dataTable.Columns[ReasonColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Reason = (string)row[dataColumn];
            dataColumn = dataTable.Columns["AssignedTo"];
            if (!row.IsNull(dataColumn))
                mappedObject.AssignedTo = (string)row[dataColumn];
            dataColumn = dataTable.Columns["CreatedBy"];
            if (!row.IsNull(dataColumn))
                mappedObject.CreatedBy = (string)row[dataColumn];
            // For an Added row this is the negative auto-increment placeholder; Insert does not
            // send ID, so the placeholder never reaches the database.
            dataColumn = dataTable.Columns[IDColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.ID = (int)row[dataColumn];
            dataColumn = dataTable.Columns["ChangedOrder"];
            if (!row.IsNull(dataColumn))
                mappedObject.ChangedOrder = (byte[])row[dataColumn];
            dataColumn = dataTable.Columns["CreatedDate"];
            if (!row.IsNull(dataColumn))
                mappedObject.CreatedDate = (DateTime)row[dataColumn];
            dataColumn = dataTable.Columns[IterationIDColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.IterationID = (int)row[dataColumn];
            dataColumn = dataTable.Columns[TitleColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Title = (string)row[dataColumn];
            dataColumn = dataTable.Columns["ChangedBy"];
            if (!row.IsNull(dataColumn))
                mappedObject.ChangedBy = (string)row[dataColumn];
            dataColumn = dataTable.Columns["WorkItemType"];
            if (!row.IsNull(dataColumn))
                mappedObject.WorkItemType = (string)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10002ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10002 = (DateTime)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10003ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10003 = (DateTime)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10005ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10005 = (DateTime)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10008ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10008 = (DateTime)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10010ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10010 = (int)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10011ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10011 = (string)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10012ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10012 = (string)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10013ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10013 = (string)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10014ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10014 = (string)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10015ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10015 = (string)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10016ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10016 = (string)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10017ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10017 = (string)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10009ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10009 = (string)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10001ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10001 = (string)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10006ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10006 = (string)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10007ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10007 = (string)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10004ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10004 = (string)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10020ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10020 = (double)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10021ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10021 = (double)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10022ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10022 = (double)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10023ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10023 = (DateTime)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10024ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10024 = (DateTime)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10025ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10025 = (string)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10018ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10018 = (string)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10019ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10019 = (string)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10027ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10027 = (int)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10026ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10026 = (string)row[dataColumn];
            dataColumn = dataTable.Columns[Fld10028ColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.Fld10028 = (string)row[dataColumn];
            dataColumn = dataTable.Columns[TransactionIDColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.TransactionID = (int)row[dataColumn];
            dataColumn = dataTable.Columns[HistoryTypeColumnName];
            if (!row.IsNull(dataColumn))
                mappedObject.HistoryType = (short)row[dataColumn];
            return mappedObject;
        }
		#endregion

		#region Mapping Metadata

		/// <summary>
		/// Constants hold the result-set column names. The multi-word ones contain spaces and serve
		/// only for reader ordinals and column captions, while DataTable columns and parameters use
		/// the same words without spaces.
		/// </summary>
		public const string NotAFieldColumnName = "Not A Field";
		public const string ChangedDateColumnName = "Changed Date";
		public const string PersonIdColumnName = "PersonId";
		public const string AreaIDColumnName = "AreaID";
		public const string RevColumnName = "Rev";
		public const string StateColumnName = "State";
		public const string ReasonColumnName = "Reason";
		public const string AssignedToColumnName = "Assigned To";
		public const string CreatedByColumnName = "Created By";
		public const string IDColumnName = "ID";
		public const string ChangedOrderColumnName = "Changed Order";
		public const string CreatedDateColumnName = "Created Date";
		public const string IterationIDColumnName = "IterationID";
		public const string TitleColumnName = "Title";
		public const string ChangedByColumnName = "Changed By";
		public const string WorkItemTypeColumnName = "Work Item Type";
		public const string Fld10002ColumnName = "Fld10002";
		public const string Fld10003ColumnName = "Fld10003";
		public const string Fld10005ColumnName = "Fld10005";
		public const string Fld10008ColumnName = "Fld10008";
		public const string Fld10010ColumnName = "Fld10010";
		public const string Fld10011ColumnName = "Fld10011";
		public const string Fld10012ColumnName = "Fld10012";
		public const string Fld10013ColumnName = "Fld10013";
		public const string Fld10014ColumnName = "Fld10014";
		public const string Fld10015ColumnName = "Fld10015";
		public const string Fld10016ColumnName = "Fld10016";
		public const string Fld10017ColumnName = "Fld10017";
		public const string Fld10009ColumnName = "Fld10009";
		public const string Fld10001ColumnName = "Fld10001";
		public const string Fld10006ColumnName = "Fld10006";
		public const string Fld10007ColumnName = "Fld10007";
		public const string Fld10004ColumnName = "Fld10004";
		public const string Fld10020ColumnName = "Fld10020";
		public const string Fld10021ColumnName = "Fld10021";
		public const string Fld10022ColumnName = "Fld10022";
		public const string Fld10023ColumnName = "Fld10023";
		public const string Fld10024ColumnName = "Fld10024";
		public const string Fld10025ColumnName = "Fld10025";
		public const string Fld10018ColumnName = "Fld10018";
		public const string Fld10019ColumnName = "Fld10019";
		public const string Fld10027ColumnName = "Fld10027";
		public const string Fld10026ColumnName = "Fld10026";
		public const string Fld10028ColumnName = "Fld10028";
		public const string TransactionIDColumnName = "TransactionID";
		public const string HistoryTypeColumnName = "HistoryType";

		/// <summary>
		/// Builds the empty table that MapRecordsToDataTable fills and MapRow reads. The column
		/// order here is the order result sets must use when loaded by position.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
            dataTable.TableName = "WorkItem";
			DataColumn dataColumn;
			// Multi-word columns are named without spaces and carry the spaced result-set name as
			// Caption, matching the names MapRow and AddParameter expect.
			dataColumn = dataTable.Columns.Add("NotAField", typeof(int));
			dataColumn.Caption = NotAFieldColumnName;
            dataColumn.AllowDBNull = false;
            dataColumn = dataTable.Columns.Add("ChangedDate", typeof(DateTime));
            dataColumn.Caption = ChangedDateColumnName;
            dataColumn.AllowDBNull = false;
            dataColumn = dataTable.Columns.Add(PersonIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(AreaIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(RevColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(StateColumnName, typeof(string));
			// MaxLength 256 matches the nvarchar(256) noted in AddParameter; assigning a longer
			// string to the column throws instead of truncating.
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add(ReasonColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add("AssignedTo", typeof(string));
			dataColumn.Caption = AssignedToColumnName;
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add("CreatedBy", typeof(string));
			dataColumn.Caption = CreatedByColumnName;
			dataColumn.MaxLength = 256;
			// ID is read-only, unique and non-null; Update(DataTable) lifts ReadOnly briefly to
			// store the IDs returned by inserts.
			dataColumn = dataTable.Columns.Add(IDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			dataColumn.Unique = true;
			// Seed -1 and step -1 give new rows the placeholders -1, -2, -3 and so on, until
			// Update(DataTable) overwrites them with inserted IDs.
			dataColumn.AutoIncrement = true;
			dataColumn.AutoIncrementSeed = -1;
			dataColumn.AutoIncrementStep = -1;
			// ChangedOrder is a read-only binary column; AddParameter labels it timestamp, and
			// none of the write methods here send it.
			dataColumn = dataTable.Columns.Add("ChangedOrder", typeof(byte[]));
			dataColumn.Caption = ChangedOrderColumnName;
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			dataColumn = dataTable.Columns.Add("CreatedDate", typeof(DateTime));
			dataColumn.Caption = CreatedDateColumnName;
			dataColumn = dataTable.Columns.Add(IterationIDColumnName, typeof(int));
			dataColumn = dataTable.Columns.Add(TitleColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add("ChangedBy", typeof(string));
			dataColumn.Caption = ChangedByColumnName;
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add("WorkItemType", typeof(string));
			dataColumn.Caption = WorkItemTypeColumnName;
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add(Fld10002ColumnName, typeof(DateTime));
			dataColumn = dataTable.Columns.Add(Fld10003ColumnName, typeof(DateTime));
			dataColumn = dataTable.Columns.Add(Fld10005ColumnName, typeof(DateTime));
			dataColumn = dataTable.Columns.Add(Fld10008ColumnName, typeof(DateTime));
			dataColumn = dataTable.Columns.Add(Fld10010ColumnName, typeof(int));
			dataColumn = dataTable.Columns.Add(Fld10011ColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add(Fld10012ColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add(Fld10013ColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add(Fld10014ColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add(Fld10015ColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add(Fld10016ColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add(Fld10017ColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add(Fld10009ColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add(Fld10001ColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add(Fld10006ColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add(Fld10007ColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add(Fld10004ColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add(Fld10020ColumnName, typeof(double));
			dataColumn = dataTable.Columns.Add(Fld10021ColumnName, typeof(double));
			dataColumn = dataTable.Columns.Add(Fld10022ColumnName, typeof(double));
			dataColumn = dataTable.Columns.Add(Fld10023ColumnName, typeof(DateTime));
			dataColumn = dataTable.Columns.Add(Fld10024ColumnName, typeof(DateTime));
			dataColumn = dataTable.Columns.Add(Fld10025ColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add(Fld10018ColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add(Fld10019ColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add(Fld10027ColumnName, typeof(int));
			dataColumn = dataTable.Columns.Add(Fld10026ColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			dataColumn = dataTable.Columns.Add(Fld10028ColumnName, typeof(string));
			dataColumn.MaxLength = 256;
			// TransactionID and HistoryType are required; both go into every write, TransactionID
			// is half of the key, and MapRow unboxes them without conversion.
			dataColumn = dataTable.Columns.Add(TransactionIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(HistoryTypeColumnName, typeof(short));
			dataColumn.AllowDBNull = false;
			return dataTable;
		}

		/// <summary>
		/// Maps a spaceless field name to the DbType of its column and adds the parameter through
		/// _db; the trailing comments give each column's SQL type. Any name not listed throws, so a
		/// new field needs a case here as well as in the mappers and CreateDataTable.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			// Multi-word fields are matched by literal strings and the rest by constants, because
			// a constant such as NotAFieldColumnName holds the spaced name and would not match
			// what the write methods pass.
			switch ( paramName )
			{
				case "NotAField": // int
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
                case "ChangedDate": // datetime
                    param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
                    break;
                case PersonIdColumnName: // int
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case AreaIDColumnName: // int
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case RevColumnName: // int
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case StateColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case ReasonColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "AssignedTo": // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "CreatedBy": // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case IDColumnName: // int
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				// None of the methods here pass ChangedOrder; this case serves callers that do.
				case "ChangedOrder": // timestamp
					param = _db.AddParameter(cmd, paramName, DbType.Binary, value);
					break;
				case "CreatedDate": // datetime
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case IterationIDColumnName: // int
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case TitleColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "ChangedBy": // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "WorkItemType": // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case Fld10002ColumnName: // datetime
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case Fld10003ColumnName: // datetime
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case Fld10005ColumnName: // datetime
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case Fld10008ColumnName: // datetime
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case Fld10010ColumnName: // int
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case Fld10011ColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case Fld10012ColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case Fld10013ColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case Fld10014ColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case Fld10015ColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case Fld10016ColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case Fld10017ColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case Fld10009ColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case Fld10001ColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case Fld10006ColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case Fld10007ColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case Fld10004ColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case Fld10020ColumnName: // double
					param = _db.AddParameter(cmd, paramName, DbType.Double, value);
					break;
				case Fld10021ColumnName: // double
					param = _db.AddParameter(cmd, paramName, DbType.Double, value);
					break;
				case Fld10022ColumnName: // double
					param = _db.AddParameter(cmd, paramName, DbType.Double, value);
					break;
				case Fld10023ColumnName: // datetime
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case Fld10024ColumnName: // datetime
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case Fld10025ColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case Fld10018ColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case Fld10019ColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case Fld10027ColumnName: // int
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case Fld10026ColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case Fld10028ColumnName: // nvarchar(256)
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case TransactionIDColumnName: // int
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case HistoryTypeColumnName: // smallint
					param = _db.AddParameter(cmd, paramName, DbType.Int16, value);
					break;
				// The message includes the unmatched name, which shows whether a spaced or unknown
				// field name was passed.
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}
		#endregion
	}
	#endregion


}
