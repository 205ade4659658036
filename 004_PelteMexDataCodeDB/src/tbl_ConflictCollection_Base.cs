/*
 * Reads and writes rows of the [dbo].[tbl_Conflict] table through a TfsVersionControl object,
 * converting between database records, tbl_ConflictRow objects and DataTables. Queries are built
 * by CreateGetCommand from optional filter and sort text, run through the shared _db, and mapped
 * by the MapRecords or MapRecordsToDataTable paging loops, which skip startIndex records and keep
 * up to length. Inserts, updates and deletes bind each column through AddParameter, which picks
 * the DbType by column name. Update(DataTable) replays the Added, Deleted and Modified rows of a
 * table shaped by CreateDataTable back to the database, and writes newly generated keys into that
 * table.
 */
namespace PelteMex.Data.CodeDB
{
	using System;
	using System.Data;
	
	/// <summary>
	///	 The collection class for the [dbo].[tbl_Conflict] table.
	/// </summary>
	public abstract class tbl_ConflictCollection_Base
	{
		/// <summary>
        /// Const for the [ConflictId] column.
        /// </summary>
        public const string ConflictIdColumnName = "ConflictId";
		/// <summary>
        /// Const for the [WorkspaceId] column.
        /// </summary>
        public const string WorkspaceIdColumnName = "WorkspaceId";
		/// <summary>
        /// Const for the [ConflictType] column.
        /// </summary>
        public const string ConflictTypeColumnName = "ConflictType";
		/// <summary>
        /// Const for the [PendingChangeId] column.
        /// </summary>
        public const string PendingChangeIdColumnName = "PendingChangeId";
		/// <summary>
        /// Const for the [YourChangeType] column.
        /// </summary>
        public const string YourChangeTypeColumnName = "YourChangeType";
		/// <summary>
        /// Const for the [YourServerItem] column.
        /// </summary>
        public const string YourServerItemColumnName = "YourServerItem";
		/// <summary>
        /// Const for the [YourEncoding] column.
        /// </summary>
        public const string YourEncodingColumnName = "YourEncoding";
		/// <summary>
        /// Const for the [YourVersionFrom] column.
        /// </summary>
        public const string YourVersionFromColumnName = "YourVersionFrom";
		/// <summary>
        /// Const for the [YourItemId] column.
        /// </summary>
        public const string YourItemIdColumnName = "YourItemId";
		/// <summary>
        /// Const for the [YourDeletionId] column.
        /// </summary>
        public const string YourDeletionIdColumnName = "YourDeletionId";
		/// <summary>
        /// Const for the [YourBranchFromItemId] column.
        /// </summary>
        public const string YourBranchFromItemIdColumnName = "YourBranchFromItemId";
		/// <summary>
        /// Const for the [YourBranchFromVersion] column.
        /// </summary>
        public const string YourBranchFromVersionColumnName = "YourBranchFromVersion";
		/// <summary>
        /// Const for the [YourLocalChangeType] column.
        /// </summary>
        public const string YourLocalChangeTypeColumnName = "YourLocalChangeType";
		/// <summary>
        /// Const for the [YourLastMergedVersion] column.
        /// </summary>
        public const string YourLastMergedVersionColumnName = "YourLastMergedVersion";
		/// <summary>
        /// Const for the [YourServerItemSource] column.
        /// </summary>
        public const string YourServerItemSourceColumnName = "YourServerItemSource";
		/// <summary>
        /// Const for the [BaseItemId] column.
        /// </summary>
        public const string BaseItemIdColumnName = "BaseItemId";
		/// <summary>
        /// Const for the [BaseVersion] column.
        /// </summary>
        public const string BaseVersionColumnName = "BaseVersion";
		/// <summary>
        /// Const for the [BaseChangeType] column.
        /// </summary>
        public const string BaseChangeTypeColumnName = "BaseChangeType";
		/// <summary>
        /// Const for the [TheirItemId] column.
        /// </summary>
        public const string TheirItemIdColumnName = "TheirItemId";
		/// <summary>
        /// Const for the [TheirVersion] column.
        /// </summary>
        public const string TheirVersionColumnName = "TheirVersion";
		/// <summary>
        /// Const for the [TheirRealVersion] column.
        /// </summary>
        public const string TheirRealVersionColumnName = "TheirRealVersion";
		/// <summary>
        /// Const for the [TheirLastMergedVersion] column.
        /// </summary>
        public const string TheirLastMergedVersionColumnName = "TheirLastMergedVersion";
		/// <summary>
        /// Const for the [Forced] column.
        /// </summary>
        public const string ForcedColumnName = "Forced";
		/// <summary>
        /// Const for the [IsBaseless] column.
        /// </summary>
        public const string IsBaselessColumnName = "IsBaseless";
		/// <summary>
        /// Const for the [SourceLocalItem] column.
        /// </summary>
        public const string SourceLocalItemColumnName = "SourceLocalItem";
		/// <summary>
        /// Const for the [TargetLocalItem] column.
        /// </summary>
        public const string TargetLocalItemColumnName = "TargetLocalItem";
		/// <summary>
        /// Const for the [LockStatus] column.
        /// </summary>
        public const string LockStatusColumnName = "LockStatus";
		/// <summary>
        /// Const for the [Reason] column.
        /// </summary>
        public const string ReasonColumnName = "Reason";
		/// <summary>
        /// Const for the [ConflictOptions] column.
        /// </summary>
        public const string ConflictOptionsColumnName = "ConflictOptions";
		
		/// <summary>
		/// The data access object shared by every method: commands are created, parameter names
		/// formatted, parameters added and readers executed through it, so the class holds no
		/// connection of its own.
		/// </summary>
		private TfsVersionControl _db;
		
		/// <summary>
		/// Takes the data access object that all later queries and writes run through; the value is
		/// stored as given and is not checked here.
		/// </summary>
		public tbl_ConflictCollection_Base(TfsVersionControl db)
		{
			this._db = db;
		}
		
		/// <summary>
		/// The Database for the collection.
		/// </summary>
		protected TfsVersionControl Database
		{
			// Lets derived classes build and run their own commands through the same object the
			// base methods use.
			get
			{
				return this._db;
			}
		}
		
		/// <summary>
		/// Reads every row of the table, unfiltered and unsorted, into tbl_ConflictRow objects; an
		/// empty table yields an empty array rather than null.
		/// </summary>
		public virtual tbl_ConflictRow[] GetAll()
		{
			return this.MapRecords(this.CreateGetAllCommand());
		}
		
		/// <summary>
		/// Same full read as GetAll, but returned as a DataTable shaped by CreateDataTable, with
		/// every loaded row marked Unchanged.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return this.MapRecordsToDataTable(this.CreateGetAllCommand());
		}
		
		/// <summary>
		/// Creates a command object for the query all operation.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			// Null filter and sort make CreateGetCommand emit a bare SELECT with no WHERE or ORDER
			// BY clause.
			return this.CreateGetCommand(null, null);
		}
		
		/// <summary>
		/// Gets the row corresponding to the whereSql.
		///	The whereSql should not contain the WHERE keyword, only the filter.
		/// </summary>
		public tbl_ConflictRow GetRow(string whereSql)
		{
			// -1 tells the paging loop not to count the remaining records, and length 1 lets it
			// stop after the first match, so only one record is materialized.
			int totalRowCount = -1;
			// No sort is passed, so when the filter matches several records the row returned is
			// whichever one the database yields first.
			tbl_ConflictRow[] rows = this.GetAsArray(whereSql, null, 0, 1, ref totalRowCount);
			
			// A filter that matches nothing gives an empty array, and the method then returns null
			// rather than throwing.
			if (0 != rows.Length)
			{
				return rows[0];
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Gets the array of rows that match the filter.
		///	The whereSql should not contain the WHERE keyword, only the filter.
		/// </summary>
		public tbl_ConflictRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRowCount = -1;
			// With startIndex 0, a length of int.MaxValue keeps every matching record; the -1
			// count means no total is computed, and the local is discarded anyway.
			return this.GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRowCount);
		}

		/// <summary>
		/// Gets the array of rows from <paramref name="startIndex"/> to <paramref name="startIndex"/>
		/// + <paramref name="length"/> that match the filter.  The totalRecordCount is the 
		/// total number of rows that match the filter.
		///	The whereSql should not contain the WHERE keyword, only the filter.
		/// </summary>
		public virtual tbl_ConflictRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed by the using block once mapping ends, including when mapping
			// throws; totalRecordCount receives a real total only when the caller passes it in as
			// 0, otherwise it comes back as -1.
			using (IDataReader reader = this._db.ExecuteReader(this.CreateGetCommand(whereSql, orderBySql)))
			{
				return this.MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>
		/// Gets the DataTable of rows that match the filter.
		///	The whereSql should not contain the WHERE keyword, only the filter.
		/// </summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRowCount = -1;
			// Same full, uncounted read as the array overload, returned as a DataTable instead of
			// row objects.
			return this.GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRowCount);
		}
		
		/// <summary>
		/// Gets the DataTable of rows from <paramref name="startIndex"/> to <paramref name="startIndex"/>
		/// + <paramref name="length"/> that match the filter.  The totalRecordCount is the 
		/// total number of rows that match the filter.
		///	The whereSql should not contain the WHERE keyword, only the filter.
		/// </summary>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// Same paging as the array version: 0 passed in as totalRecordCount asks for the
			// total, and any other value comes back as -1.
			using (IDataReader reader = this._db.ExecuteReader(this.CreateGetCommand(whereSql, orderBySql)))
			{
				return this.MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// Both clauses are appended as raw text, so whereSql and orderBySql must be valid SQL
			// fragments for this table, without their keywords; for example "WorkspaceId=5" and
			// "ConflictId DESC" give SELECT * FROM [dbo].[tbl_Conflict] WHERE WorkspaceId=5 ORDER
			// BY ConflictId DESC.
			string sql = "SELECT * FROM [dbo].[tbl_Conflict]";
			// Null and empty strings are treated alike and leave the clause out.
			if ((null != whereSql) && (0 < whereSql.Length)) sql += " WHERE " + whereSql;
			if ((null != orderBySql) && (0 < orderBySql.Length)) sql += " ORDER BY " + orderBySql;

			// Prepare the command object.
			IDbCommand cmd = this._db.CreateCommand(sql);

			return cmd;
		}
		
		/// <summary>
		/// Gets the row corresponding to the primary key.
		/// </summary>
		public virtual tbl_ConflictRow GetByPrimaryKey(int conflictId)
		{
			// The key goes in through a named parameter rather than into the text, and the name is
			// formatted by the database object so that it matches the parameter added below.
			string whereSql = "[ConflictId]=" + this._db.CreateSqlParameterName("ConflictId");
			IDbCommand cmd = this.CreateGetCommand(whereSql, null);
			// AddParameter binds the key as Int32 because the name matches ConflictIdColumnName.
			this.AddParameter(cmd, "ConflictId", conflictId);
			
			// MapRecords reads every match; the filter is on the key, so the first row is
			// returned, or null when no record has that key.
			tbl_ConflictRow[] rows = this.MapRecords(cmd);
			if (0 < rows.Length)
			{
				return rows[0];
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Inserts a record into the database.
		/// </summary>
		public virtual void Insert(tbl_ConflictRow value)
		{
			// ConflictId is left out of the column list; the trailing SELECT @@IDENTITY returns
			// the identity generated for the new record as the command's scalar result. Each
			// parameter marker's name must match a parameter added below.
			string sql = "INSERT INTO [dbo].[tbl_Conflict] ([WorkspaceId], [ConflictType], [PendingChangeId], [YourChangeType], [YourServerItem], [YourEncoding], [YourVersionFrom], [YourItemId], [YourDeletionId], [YourBranchFromItemId], [YourBranchFromVersion], [YourLocalChangeType], [YourLastMergedVersion], [YourServerItemSource], [BaseItemId], [BaseVersion], [BaseChangeType], [TheirItemId], [TheirVersion], [TheirRealVersion], [TheirLastMergedVersion], [Forced], [IsBaseless], [SourceLocalItem], [TargetLocalItem], [LockStatus], [Reason], [ConflictOptions]) VALUES (" + this._db.CreateSqlParameterName("WorkspaceId") + ", " + this._db.CreateSqlParameterName("ConflictType") + ", " + this._db.CreateSqlParameterName("PendingChangeId") + ", " + this._db.CreateSqlParameterName("YourChangeType") + ", " + this._db.CreateSqlParameterName("YourServerItem") + ", " + this._db.CreateSqlParameterName("YourEncoding") + ", " + this._db.CreateSqlParameterName("YourVersionFrom") + ", " + this._db.CreateSqlParameterName("YourItemId") + ", " + this._db.CreateSqlParameterName("YourDeletionId") + ", " + this._db.CreateSqlParameterName("YourBranchFromItemId") + ", " + this._db.CreateSqlParameterName("YourBranchFromVersion") + ", " + this._db.CreateSqlParameterName("YourLocalChangeType") + ", " + this._db.CreateSqlParameterName("YourLastMergedVersion") + ", " + this._db.CreateSqlParameterName("YourServerItemSource") + ", " + this._db.CreateSqlParameterName("BaseItemId") + ", " + this._db.CreateSqlParameterName("BaseVersion") + ", " + this._db.CreateSqlParameterName("BaseChangeType") + ", " + this._db.CreateSqlParameterName("TheirItemId") + ", " + this._db.CreateSqlParameterName("TheirVersion") + ", " + this._db.CreateSqlParameterName("TheirRealVersion") + ", " + this._db.CreateSqlParameterName("TheirLastMergedVersion") + ", " + this._db.CreateSqlParameterName("Forced") + ", " + this._db.CreateSqlParameterName("IsBaseless") + ", " + this._db.CreateSqlParameterName("SourceLocalItem") + ", " + this._db.CreateSqlParameterName("TargetLocalItem") + ", " + this._db.CreateSqlParameterName("LockStatus") + ", " + this._db.CreateSqlParameterName("Reason") + ", " + this._db.CreateSqlParameterName("ConflictOptions") + ");SELECT @@IDENTITY";
			IDbCommand cmd = this._db.CreateCommand(sql);
			// Parameters are added under the same names used in the SQL text; AddParameter throws
			// for a name it does not know.
			this.AddParameter(cmd, "WorkspaceId", value.WorkspaceId);
			this.AddParameter(cmd, "ConflictType", value.ConflictType);
			// Nullable columns all follow one pattern: a set Is...Null flag on the row sends
			// DBNull.Value, otherwise the typed value is sent, and the object cast gives both
			// branches of the conditional a common type.
			this.AddParameter(cmd, "PendingChangeId", (value.IsPendingChangeIdNull ? DBNull.Value : (object)value.PendingChangeId));
			this.AddParameter(cmd, "YourChangeType", (value.IsYourChangeTypeNull ? DBNull.Value : (object)value.YourChangeType));
			// YourServerItem has no null flag check and is passed as the row holds it; the same
			// holds for YourServerItemSource, SourceLocalItem and TargetLocalItem, and for the
			// required Forced, IsBaseless and ConflictOptions.
			this.AddParameter(cmd, "YourServerItem", value.YourServerItem);
			this.AddParameter(cmd, "YourEncoding", (value.IsYourEncodingNull ? DBNull.Value : (object)value.YourEncoding));
			this.AddParameter(cmd, "YourVersionFrom", (value.IsYourVersionFromNull ? DBNull.Value : (object)value.YourVersionFrom));
			this.AddParameter(cmd, "YourItemId", (value.IsYourItemIdNull ? DBNull.Value : (object)value.YourItemId));
			this.AddParameter(cmd, "YourDeletionId", (value.IsYourDeletionIdNull ? DBNull.Value : (object)value.YourDeletionId));
			this.AddParameter(cmd, "YourBranchFromItemId", (value.IsYourBranchFromItemIdNull ? DBNull.Value : (object)value.YourBranchFromItemId));
			this.AddParameter(cmd, "YourBranchFromVersion", (value.IsYourBranchFromVersionNull ? DBNull.Value : (object)value.YourBranchFromVersion));
			this.AddParameter(cmd, "YourLocalChangeType", (value.IsYourLocalChangeTypeNull ? DBNull.Value : (object)value.YourLocalChangeType));
			this.AddParameter(cmd, "YourLastMergedVersion", (value.IsYourLastMergedVersionNull ? DBNull.Value : (object)value.YourLastMergedVersion));
			this.AddParameter(cmd, "YourServerItemSource", value.YourServerItemSource);
			this.AddParameter(cmd, "BaseItemId", (value.IsBaseItemIdNull ? DBNull.Value : (object)value.BaseItemId));
			this.AddParameter(cmd, "BaseVersion", (value.IsBaseVersionNull ? DBNull.Value : (object)value.BaseVersion));
			this.AddParameter(cmd, "BaseChangeType", (value.IsBaseChangeTypeNull ? DBNull.Value : (object)value.BaseChangeType));
			this.AddParameter(cmd, "TheirItemId", (value.IsTheirItemIdNull ? DBNull.Value : (object)value.TheirItemId));
			this.AddParameter(cmd, "TheirVersion", (value.IsTheirVersionNull ? DBNull.Value : (object)value.TheirVersion));
			this.AddParameter(cmd, "TheirRealVersion", (value.IsTheirRealVersionNull ? DBNull.Value : (object)value.TheirRealVersion));
			this.AddParameter(cmd, "TheirLastMergedVersion", (value.IsTheirLastMergedVersionNull ? DBNull.Value : (object)value.TheirLastMergedVersion));
			this.AddParameter(cmd, "Forced", value.Forced);
			this.AddParameter(cmd, "IsBaseless", value.IsBaseless);
			this.AddParameter(cmd, "SourceLocalItem", value.SourceLocalItem);
			this.AddParameter(cmd, "TargetLocalItem", value.TargetLocalItem);
			this.AddParameter(cmd, "LockStatus", (value.IsLockStatusNull ? DBNull.Value : (object)value.LockStatus));
			this.AddParameter(cmd, "Reason", (value.IsReasonNull ? DBNull.Value : (object)value.Reason));
			this.AddParameter(cmd, "ConflictOptions", value.ConflictOptions);
			// ExecuteScalar runs both statements and returns the identity value, which
			// Convert.ToInt32 turns into the key written back onto the row object;
			// Update(DataTable) relies on this to copy the new key into the table.
			value.ConflictId = Convert.ToInt32(cmd.ExecuteScalar());
		}
		
		/// <summary>
		/// Updates a record in the database.
		/// </summary>
		public virtual bool Update(tbl_ConflictRow value)
		{
			// Every column except the key is rewritten from the row object, so fields left at
			// their defaults overwrite the stored values; the key only selects the record in the
			// WHERE clause.
			string sql = "UPDATE [dbo].[tbl_Conflict] SET [WorkspaceId]=" + this._db.CreateSqlParameterName("WorkspaceId") + ", [ConflictType]=" + this._db.CreateSqlParameterName("ConflictType") + ", [PendingChangeId]=" + this._db.CreateSqlParameterName("PendingChangeId") + ", [YourChangeType]=" + this._db.CreateSqlParameterName("YourChangeType") + ", [YourServerItem]=" + this._db.CreateSqlParameterName("YourServerItem") + ", [YourEncoding]=" + this._db.CreateSqlParameterName("YourEncoding") + ", [YourVersionFrom]=" + this._db.CreateSqlParameterName("YourVersionFrom") + ", [YourItemId]=" + this._db.CreateSqlParameterName("YourItemId") + ", [YourDeletionId]=" + this._db.CreateSqlParameterName("YourDeletionId") + ", [YourBranchFromItemId]=" + this._db.CreateSqlParameterName("YourBranchFromItemId") + ", [YourBranchFromVersion]=" + this._db.CreateSqlParameterName("YourBranchFromVersion") + ", [YourLocalChangeType]=" + this._db.CreateSqlParameterName("YourLocalChangeType") + ", [YourLastMergedVersion]=" + this._db.CreateSqlParameterName("YourLastMergedVersion") + ", [YourServerItemSource]=" + this._db.CreateSqlParameterName("YourServerItemSource") + ", [BaseItemId]=" + this._db.CreateSqlParameterName("BaseItemId") + ", [BaseVersion]=" + this._db.CreateSqlParameterName("BaseVersion") + ", [BaseChangeType]=" + this._db.CreateSqlParameterName("BaseChangeType") + ", [TheirItemId]=" + this._db.CreateSqlParameterName("TheirItemId") + ", [TheirVersion]=" + this._db.CreateSqlParameterName("TheirVersion") + ", [TheirRealVersion]=" + this._db.CreateSqlParameterName("TheirRealVersion") + ", [TheirLastMergedVersion]=" + this._db.CreateSqlParameterName("TheirLastMergedVersion") + ", [Forced]=" + this._db.CreateSqlParameterName("Forced") + ", [IsBaseless]=" + this._db.CreateSqlParameterName("IsBaseless") + ", [SourceLocalItem]=" + this._db.CreateSqlParameterName("SourceLocalItem") + ", [TargetLocalItem]=" + this._db.CreateSqlParameterName("TargetLocalItem") + ", [LockStatus]=" + this._db.CreateSqlParameterName("LockStatus") + ", [Reason]=" + this._db.CreateSqlParameterName("Reason") + ", [ConflictOptions]=" + this._db.CreateSqlParameterName("ConflictOptions") + " WHERE [ConflictId]=" + this._db.CreateSqlParameterName("ConflictId");
			IDbCommand cmd = this._db.CreateCommand(sql);
			this.AddParameter(cmd, "WorkspaceId", value.WorkspaceId);
			this.AddParameter(cmd, "ConflictType", value.ConflictType);
			// Null handling matches Insert: a set Is...Null flag stores SQL NULL in that column.
			this.AddParameter(cmd, "PendingChangeId", (value.IsPendingChangeIdNull ? DBNull.Value : (object)value.PendingChangeId));
			this.AddParameter(cmd, "YourChangeType", (value.IsYourChangeTypeNull ? DBNull.Value : (object)value.YourChangeType));
			this.AddParameter(cmd, "YourServerItem", value.YourServerItem);
			this.AddParameter(cmd, "YourEncoding", (value.IsYourEncodingNull ? DBNull.Value : (object)value.YourEncoding));
			this.AddParameter(cmd, "YourVersionFrom", (value.IsYourVersionFromNull ? DBNull.Value : (object)value.YourVersionFrom));
			this.AddParameter(cmd, "YourItemId", (value.IsYourItemIdNull ? DBNull.Value : (object)value.YourItemId));
			this.AddParameter(cmd, "YourDeletionId", (value.IsYourDeletionIdNull ? DBNull.Value : (object)value.YourDeletionId));
			this.AddParameter(cmd, "YourBranchFromItemId", (value.IsYourBranchFromItemIdNull ? DBNull.Value : (object)value.YourBranchFromItemId));
			this.AddParameter(cmd, "YourBranchFromVersion", (value.IsYourBranchFromVersionNull ? DBNull.Value : (object)value.YourBranchFromVersion));
			this.AddParameter(cmd, "YourLocalChangeType", (value.IsYourLocalChangeTypeNull ? DBNull.Value : (object)value.YourLocalChangeType));
			this.AddParameter(cmd, "YourLastMergedVersion", (value.IsYourLastMergedVersionNull ? DBNull.Value : (object)value.YourLastMergedVersion));
			this.AddParameter(cmd, "YourServerItemSource", value.YourServerItemSource);
			this.AddParameter(cmd, "BaseItemId", (value.IsBaseItemIdNull ? DBNull.Value : (object)value.BaseItemId));
			this.AddParameter(cmd, "BaseVersion", (value.IsBaseVersionNull ? DBNull.Value : (object)value.BaseVersion));
			this.AddParameter(cmd, "BaseChangeType", (value.IsBaseChangeTypeNull ? DBNull.Value : (object)value.BaseChangeType));
			this.AddParameter(cmd, "TheirItemId", (value.IsTheirItemIdNull ? DBNull.Value : (object)value.TheirItemId));
			this.AddParameter(cmd, "TheirVersion", (value.IsTheirVersionNull ? DBNull.Value : (object)value.TheirVersion));
			this.AddParameter(cmd, "TheirRealVersion", (value.IsTheirRealVersionNull ? DBNull.Value : (object)value.TheirRealVersion));
			this.AddParameter(cmd, "TheirLastMergedVersion", (value.IsTheirLastMergedVersionNull ? DBNull.Value : (object)value.TheirLastMergedVersion));
			this.AddParameter(cmd, "Forced", value.Forced);
			this.AddParameter(cmd, "IsBaseless", value.IsBaseless);
			this.AddParameter(cmd, "SourceLocalItem", value.SourceLocalItem);
			this.AddParameter(cmd, "TargetLocalItem", value.TargetLocalItem);
			this.AddParameter(cmd, "LockStatus", (value.IsLockStatusNull ? DBNull.Value : (object)value.LockStatus));
			this.AddParameter(cmd, "Reason", (value.IsReasonNull ? DBNull.Value : (object)value.Reason));
			this.AddParameter(cmd, "ConflictOptions", value.ConflictOptions);
			// The key fills the WHERE parameter; if it matches no record, nothing is written.
			this.AddParameter(cmd, "ConflictId", value.ConflictId);
			// True when at least one record was changed; false means no record carries that
			// ConflictId.
			return (0 != cmd.ExecuteNonQuery());
		}
		
		/// <summary>
		/// Updates changed records in the DataTable.
		/// </summary>
		public void Update(DataTable table)
		{
			// Changes are accepted by default, so after a successful call the table holds only
			// Unchanged rows.
			this.Update(table, true);
		}
		
		/// <summary>
		/// Updates changed records in the DataTable.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			// The loop runs from the last index down because accepting a deleted row removes it
			// from this collection, and in a forward loop that would shift the rows not yet
			// visited.
			DataRowCollection rows = table.Rows;
			
			// Iterate backwards so that deleted rows are accounted for correctly.
			for (int index = (rows.Count - 1); (0 <= index); --index)
			{
				DataRow row = rows[index];
				
				// Each row state maps to one database operation, and the state is read once per
				// row before anything changes it.
				switch (row.RowState)
				{
					case DataRowState.Added:
						// MapRow copies the current values; the key it carries is the temporary
						// negative value from the table's auto-increment, which Insert ignores and
						// then replaces with the database identity.
						tbl_ConflictRow added = this.MapRow(row);
						this.Insert(added);
						// The key column is read-only in tables from CreateDataTable, and writing
						// to it would throw, so the flag is saved, cleared for the write and then
						// restored to what it was.
						bool idReadOnly = table.Columns[ConflictIdColumnName].ReadOnly;
						table.Columns[ConflictIdColumnName].ReadOnly = false;
						row[ConflictIdColumnName] = added.ConflictId;
						table.Columns[ConflictIdColumnName].ReadOnly = idReadOnly;
						// AcceptChanges moves the row to Unchanged, so a later call does not
						// insert it again; with acceptChanges false the row stays Added, and a
						// second call would insert it a second time.
						if (acceptChanges) row.AcceptChanges();
						break;
				
					case DataRowState.Deleted:
						// Must call RejectChanges in order to access the original data.
						row.RejectChanges();
						// RejectChanges takes the row back to its last accepted values, so the key
						// read is the one last accepted. The finally block marks the row deleted
						// again even when the database delete throws, and that exception then
						// leaves the loop with the remaining rows unprocessed.
						try
						{
							// Delete record and then remove the row.
							this.DeleteByPrimaryKey(((int)(row[ConflictIdColumnName])));
						}
						finally
						{
							// Ensure the row is removed, even if an exception occurred.
							row.Delete();
						}
						
						// For a deleted row, AcceptChanges removes it from the table's Rows
						// collection, which is why the loop runs backwards; the bool result of
						// DeleteByPrimaryKey is not looked at.
						if (acceptChanges) row.AcceptChanges();
						break;
				
					case DataRowState.Modified:
						// Writes the current values over the record with the row's key; the bool
						// result of Update is not used, so a row whose key matches no record
						// passes without an error.
						this.Update(this.MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					
					// Unchanged rows need no write; detached rows are not in the Rows collection
					// and never reach this switch.
					default:
						// Nothing to do.
						break;
				}
			}
		}

		/// <summary>
		/// Deletes a record from the database.
		/// </summary>
		public bool Delete(tbl_ConflictRow value)
		{
			// Deletes by the row object's key alone; none of the other fields take part in the
			// match.
			return this.DeleteByPrimaryKey(value.ConflictId);
		}
		
		/// <summary>
		/// Deletes the record with the specified primary key from the database.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int conflictId)
		{
			// The key filter uses a named parameter, and CreateDeleteCommand adds the WHERE
			// keyword in front of it.
			string sql = "[ConflictId]=" + this._db.CreateSqlParameterName("ConflictId");
			IDbCommand cmd = this.CreateDeleteCommand(sql);
			this.AddParameter(cmd, "ConflictId", conflictId);
			
			// True when a record was removed, false when no record had that key.
			return (0 < cmd.ExecuteNonQuery());
		}
		
		/// <summary>
		/// Deletes the rows matching the filter from the database.
		///	The whereSql should not contain the WHERE keyword, only the filter.
		/// </summary>
		public int Delete(string whereSql)
		{
			// The filter is raw SQL appended after WHERE; a null or empty filter produces a DELETE
			// with no WHERE, which removes every record.
			IDbCommand cmd = this.CreateDeleteCommand(whereSql);

			// Returns the number of records the database reports as affected.
			return cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Creates a command object for the delete by filter operation.
		/// </summary>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			// As in CreateGetCommand, the filter is appended verbatim and only when it is
			// non-empty.
			string sql = "DELETE FROM [dbo].[tbl_Conflict]";
			if ((null != whereSql) && (0 < whereSql.Length))
			{
				sql += (" WHERE " + whereSql);
			}

			// Prepare the command object.
			IDbCommand cmd = this._db.CreateCommand(sql);

			return cmd;
		}
		
		public int DeleteAll()
		{
			// An empty filter makes CreateDeleteCommand leave out the WHERE clause, so every
			// record in the table is deleted and their count is returned.
			string whereSql = "";
			return this.Delete(whereSql);
		}
		
		/// <summary>
		/// Maps a record to a tbl_ConflictRow.
		/// </summary>
		protected tbl_ConflictRow[] MapRecords(IDbCommand command)
		{
			// The reader is opened from the command and disposed when mapping finishes or throws.
			using (IDataReader reader = this._db.ExecuteReader(command))
			{
				return this.MapRecords(reader);
			}
		}
		
		/// <summary>
		/// Maps a record to a tbl_ConflictRow.
		/// </summary>
		protected tbl_ConflictRow[] MapRecords(IDataReader reader)
		{			
			// -1 skips counting, so the loop stops at the last kept record, and the resulting -1
			// is discarded.
			int totalRowCount = -1;
			return this.MapRecords(reader, 0, int.MaxValue, ref totalRowCount);
		}

		/// <summary>
		/// Maps a subset of records to an array of tbl_ConflictRow objects.
		/// </summary>
		protected virtual tbl_ConflictRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{			
			// Negative bounds are rejected before any record is read; a length of 0 is allowed,
			// maps nothing and returns an empty array, though the loop still reads through every
			// record.
			if ((0 > startIndex)) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if ((0 > length)) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			// Ordinals are looked up by name once, before the loop, so the reader's column order
			// does not matter here; a result lacking any of these columns makes GetOrdinal throw
			// before any row is mapped.
			int ConflictIdColumnIndex = reader.GetOrdinal("ConflictId");
			int WorkspaceIdColumnIndex = reader.GetOrdinal("WorkspaceId");
			int ConflictTypeColumnIndex = reader.GetOrdinal("ConflictType");
			int PendingChangeIdColumnIndex = reader.GetOrdinal("PendingChangeId");
			int YourChangeTypeColumnIndex = reader.GetOrdinal("YourChangeType");
			int YourServerItemColumnIndex = reader.GetOrdinal("YourServerItem");
			int YourEncodingColumnIndex = reader.GetOrdinal("YourEncoding");
			int YourVersionFromColumnIndex = reader.GetOrdinal("YourVersionFrom");
			int YourItemIdColumnIndex = reader.GetOrdinal("YourItemId");
			int YourDeletionIdColumnIndex = reader.GetOrdinal("YourDeletionId");
			int YourBranchFromItemIdColumnIndex = reader.GetOrdinal("YourBranchFromItemId");
			int YourBranchFromVersionColumnIndex = reader.GetOrdinal("YourBranchFromVersion");
			int YourLocalChangeTypeColumnIndex = reader.GetOrdinal("YourLocalChangeType");
			int YourLastMergedVersionColumnIndex = reader.GetOrdinal("YourLastMergedVersion");
			int YourServerItemSourceColumnIndex = reader.GetOrdinal("YourServerItemSource");
			int BaseItemIdColumnIndex = reader.GetOrdinal("BaseItemId");
			int BaseVersionColumnIndex = reader.GetOrdinal("BaseVersion");
			int BaseChangeTypeColumnIndex = reader.GetOrdinal("BaseChangeType");
			int TheirItemIdColumnIndex = reader.GetOrdinal("TheirItemId");
			int TheirVersionColumnIndex = reader.GetOrdinal("TheirVersion");
			int TheirRealVersionColumnIndex = reader.GetOrdinal("TheirRealVersion");
			int TheirLastMergedVersionColumnIndex = reader.GetOrdinal("TheirLastMergedVersion");
			int ForcedColumnIndex = reader.GetOrdinal("Forced");
			int IsBaselessColumnIndex = reader.GetOrdinal("IsBaseless");
			int SourceLocalItemColumnIndex = reader.GetOrdinal("SourceLocalItem");
			int TargetLocalItemColumnIndex = reader.GetOrdinal("TargetLocalItem");
			int LockStatusColumnIndex = reader.GetOrdinal("LockStatus");
			int ReasonColumnIndex = reader.GetOrdinal("Reason");
			int ConflictOptionsColumnIndex = reader.GetOrdinal("ConflictOptions");
			// An untyped list is used because the number of kept records is unknown until the
			// reader ends; it is turned into a typed array at the end.
			System.Collections.ArrayList rows = new System.Collections.ArrayList();
			// currentIndex starts at -startIndex and is raised before each record is handled, so
			// it first reaches 1 on the record at position startIndex.
			int currentIndex = (0 - startIndex);
			
			while (reader.Read())
			{
				++currentIndex;
				
				// Only records with currentIndex from 1 to length are kept. Example: startIndex 2
				// and length 3 give currentIndex -1, 0, 1, 2, 3 on the first five records, so
				// records three to five are mapped and the first two are only read past.
				if ((0 < currentIndex) && (currentIndex <= length))
				{
					// The row object joins the list before it is filled; if a conversion throws,
					// the exception leaves the method and the partly built list is discarded.
					tbl_ConflictRow rowTemp = new tbl_ConflictRow();
					rows.Add(rowTemp);
					// ConflictId, WorkspaceId and ConflictType are converted without a DBNull
					// check, so a NULL in any of them makes Convert.ToInt32 throw; Convert accepts
					// whatever convertible numeric type the provider returns.
					rowTemp.ConflictId = Convert.ToInt32(reader.GetValue(ConflictIdColumnIndex));
					rowTemp.WorkspaceId = Convert.ToInt32(reader.GetValue(WorkspaceIdColumnIndex));
					rowTemp.ConflictType = Convert.ToInt32(reader.GetValue(ConflictTypeColumnIndex));
					// Nullable columns are assigned only when they are not DBNull; otherwise the
					// property keeps the value a new tbl_ConflictRow starts with.
					if ((!reader.IsDBNull(PendingChangeIdColumnIndex)))
					{
						rowTemp.PendingChangeId = Convert.ToInt32(reader.GetValue(PendingChangeIdColumnIndex));
					}
					if ((!reader.IsDBNull(YourChangeTypeColumnIndex)))
					{
						rowTemp.YourChangeType = Convert.ToInt32(reader.GetValue(YourChangeTypeColumnIndex));
					}
					if ((!reader.IsDBNull(YourServerItemColumnIndex)))
					{
						rowTemp.YourServerItem = Convert.ToString(reader.GetValue(YourServerItemColumnIndex));
					}
					if ((!reader.IsDBNull(YourEncodingColumnIndex)))
					{
						rowTemp.YourEncoding = Convert.ToInt32(reader.GetValue(YourEncodingColumnIndex));
					}
					if ((!reader.IsDBNull(YourVersionFromColumnIndex)))
					{
						rowTemp.YourVersionFrom = Convert.ToInt32(reader.GetValue(YourVersionFromColumnIndex));
					}
					if ((!reader.IsDBNull(YourItemIdColumnIndex)))
					{
						rowTemp.YourItemId = Convert.ToInt32(reader.GetValue(YourItemIdColumnIndex));
					}
					if ((!reader.IsDBNull(YourDeletionIdColumnIndex)))
					{
						rowTemp.YourDeletionId = Convert.ToInt32(reader.GetValue(YourDeletionIdColumnIndex));
					}
					if ((!reader.IsDBNull(YourBranchFromItemIdColumnIndex)))
					{
						rowTemp.YourBranchFromItemId = Convert.ToInt32(reader.GetValue(YourBranchFromItemIdColumnIndex));
					}
					if ((!reader.IsDBNull(YourBranchFromVersionColumnIndex)))
					{
						rowTemp.YourBranchFromVersion = Convert.ToInt32(reader.GetValue(YourBranchFromVersionColumnIndex));
					}
					if ((!reader.IsDBNull(YourLocalChangeTypeColumnIndex)))
					{
						rowTemp.YourLocalChangeType = Convert.ToInt32(reader.GetValue(YourLocalChangeTypeColumnIndex));
					}
					if ((!reader.IsDBNull(YourLastMergedVersionColumnIndex)))
					{
						rowTemp.YourLastMergedVersion = Convert.ToInt32(reader.GetValue(YourLastMergedVersionColumnIndex));
					}
					if ((!reader.IsDBNull(YourServerItemSourceColumnIndex)))
					{
						rowTemp.YourServerItemSource = Convert.ToString(reader.GetValue(YourServerItemSourceColumnIndex));
					}
					if ((!reader.IsDBNull(BaseItemIdColumnIndex)))
					{
						rowTemp.BaseItemId = Convert.ToInt32(reader.GetValue(BaseItemIdColumnIndex));
					}
					if ((!reader.IsDBNull(BaseVersionColumnIndex)))
					{
						rowTemp.BaseVersion = Convert.ToInt32(reader.GetValue(BaseVersionColumnIndex));
					}
					if ((!reader.IsDBNull(BaseChangeTypeColumnIndex)))
					{
						rowTemp.BaseChangeType = Convert.ToInt32(reader.GetValue(BaseChangeTypeColumnIndex));
					}
					if ((!reader.IsDBNull(TheirItemIdColumnIndex)))
					{
						rowTemp.TheirItemId = Convert.ToInt32(reader.GetValue(TheirItemIdColumnIndex));
					}
					if ((!reader.IsDBNull(TheirVersionColumnIndex)))
					{
						rowTemp.TheirVersion = Convert.ToInt32(reader.GetValue(TheirVersionColumnIndex));
					}
					if ((!reader.IsDBNull(TheirRealVersionColumnIndex)))
					{
						rowTemp.TheirRealVersion = Convert.ToInt32(reader.GetValue(TheirRealVersionColumnIndex));
					}
					if ((!reader.IsDBNull(TheirLastMergedVersionColumnIndex)))
					{
						rowTemp.TheirLastMergedVersion = Convert.ToInt32(reader.GetValue(TheirLastMergedVersionColumnIndex));
					}
					// Forced and IsBaseless are read without a DBNull check, matching their
					// required columns in CreateDataTable.
					rowTemp.Forced = Convert.ToBoolean(reader.GetValue(ForcedColumnIndex));
					rowTemp.IsBaseless = Convert.ToBoolean(reader.GetValue(IsBaselessColumnIndex));
					if ((!reader.IsDBNull(SourceLocalItemColumnIndex)))
					{
						rowTemp.SourceLocalItem = Convert.ToString(reader.GetValue(SourceLocalItemColumnIndex));
					}
					if ((!reader.IsDBNull(TargetLocalItemColumnIndex)))
					{
						rowTemp.TargetLocalItem = Convert.ToString(reader.GetValue(TargetLocalItemColumnIndex));
					}
					if ((!reader.IsDBNull(LockStatusColumnIndex)))
					{
						rowTemp.LockStatus = Convert.ToInt32(reader.GetValue(LockStatusColumnIndex));
					}
					if ((!reader.IsDBNull(ReasonColumnIndex)))
					{
						rowTemp.Reason = Convert.ToInt32(reader.GetValue(ReasonColumnIndex));
					}
					// ConflictOptions is likewise read without a check, as a required column.
					rowTemp.ConflictOptions = Convert.ToInt32(reader.GetValue(ConflictOptionsColumnIndex));

					// With a count requested (totalRecordCount 0), the loop keeps reading past the
					// page to count every record; otherwise it stops on the last kept record.
					// Example: 10 records, startIndex 2, length 3, no count requested: reading
					// stops at the fifth record.
					if ((currentIndex == length) && (totalRecordCount != 0))
					{
						break;
					}
				}
			}
			
			// When counting, currentIndex + startIndex equals the number of records read, which is
			// all of them: with 10 records and startIndex 2, currentIndex ends at 8, and 8 + 2
			// gives 10. With startIndex 15 the page is empty, and -5 + 15 still gives 10. Without
			// counting, -1 is stored.
			totalRecordCount = ((totalRecordCount == 0) ? (currentIndex + startIndex) : -1);
			// ToArray with the element type builds a tbl_ConflictRow[], which is empty when no
			// record was kept.
			return ((tbl_ConflictRow[])(rows.ToArray(typeof(tbl_ConflictRow))));
		}
		
		/// <summary>
		/// Maps a record to a DataTable.
		/// </summary>
		protected System.Data.DataTable MapRecordsToDataTable(IDbCommand command)
		{
			// The reader is opened from the command and disposed when loading finishes or throws.
			using (IDataReader reader = this._db.ExecuteReader(command))
			{
				return this.MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Maps a record to a DataTable.
		/// </summary>
		protected System.Data.DataTable MapRecordsToDataTable(IDataReader reader)
		{			
			// Unlike MapRecords(IDataReader), 0 is passed here, so the loop counts while reading
			// every record; with length int.MaxValue it would read them all anyway, and the
			// computed count is discarded.
			int totalRowCount = 0;
			return this.MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRowCount);
		}

		/// <summary>
		/// Maps a subset of records to a DataTable.
		/// </summary>
		protected virtual System.Data.DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{			
			// Same bounds rule as MapRecords: negatives throw before any record is read, and a
			// length of 0 returns an empty table.
			if ((0 > startIndex)) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if ((0 > length)) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// This code uses an optimization that obtains all of the field count
			// from the reader ahead of time.  Since they are used inside the loop, the
			// property calls can be costly if we do not use a local variable to
			// cache the value prior to iterating.
			int readerFieldCount = reader.FieldCount;
			// Same paging counter as in MapRecords: the page holds the records whose currentIndex
			// falls in 1 to length.
			int currentIndex = (0 - startIndex);
			// The schema comes from CreateDataTable, not from the reader, and LoadDataRow assigns
			// values by position, so the table's column order must match the order of the reader's
			// columns.
			System.Data.DataTable newTable = this.CreateDataTable();
			// BeginLoadData turns off notifications, index maintenance and constraint checks
			// during the bulk load; EndLoadData below turns them back on.
			newTable.BeginLoadData();
			// One buffer is reused for every record; LoadDataRow copies its values into the new
			// row, so overwriting the buffer on the next record does not change rows already
			// loaded.
			object[] values = new object[readerFieldCount];

			while (reader.Read())
			{
				++currentIndex;
				
				if ((0 < currentIndex) && (currentIndex <= length))
				{
					// GetValues fills the buffer in reader column order, with DBNull.Value for SQL
					// NULLs.
					reader.GetValues(values);
					// Passing true accepts each row at once, so it is loaded as Unchanged, and
					// Update(DataTable) later sends only edits made after loading. The table has
					// no primary key set, so every call adds a new row.
					newTable.LoadDataRow(values, true);

					// Same stopping rule as in MapRecords: stop on the last kept record unless a
					// count was requested.
					if ((currentIndex == length) && (totalRecordCount != 0))
					{
						break;
					}
				}
			}
			
			// EndLoadData turns constraints back on and checks the loaded rows, so a duplicate
			// ConflictId or a NULL in a required column throws here.
			newTable.EndLoadData();			
			// As in MapRecords, a count requested with 0 comes back as the number of records read,
			// and any other value comes back as -1.
			totalRecordCount = ((totalRecordCount == 0) ? (currentIndex + startIndex) : -1);
			return newTable;
		}
		
		/// <summary>
		/// Maps a DataRow to a tbl_ConflictRow.
		/// </summary>
		protected virtual tbl_ConflictRow MapRow(DataRow row)
		{			
			// MapRow is the inverse of the DataTable shape from CreateDataTable: each column is
			// found by its name constant, and NULL cells leave the matching property unset.
			tbl_ConflictRow mappedObject = new tbl_ConflictRow();
			DataTable dataTable = row.Table;
			
			DataColumn ConflictIdColumn = dataTable.Columns[ConflictIdColumnName];
			if ((!row.IsNull(ConflictIdColumn)))
			{
				// Direct casts need the cell to hold a boxed int; tables built by CreateDataTable
				// guarantee this for their integer columns, while a table with other column types
				// would throw InvalidCastException.
				mappedObject.ConflictId = ((int)(row[ConflictIdColumn]));
			}
			
			DataColumn WorkspaceIdColumn = dataTable.Columns[WorkspaceIdColumnName];
			if ((!row.IsNull(WorkspaceIdColumn)))
			{
				mappedObject.WorkspaceId = ((int)(row[WorkspaceIdColumn]));
			}
			
			DataColumn ConflictTypeColumn = dataTable.Columns[ConflictTypeColumnName];
			if ((!row.IsNull(ConflictTypeColumn)))
			{
				mappedObject.ConflictType = ((int)(row[ConflictTypeColumn]));
			}
			
			DataColumn PendingChangeIdColumn = dataTable.Columns[PendingChangeIdColumnName];
			if ((!row.IsNull(PendingChangeIdColumn)))
			{
				mappedObject.PendingChangeId = ((int)(row[PendingChangeIdColumn]));
			}
			
			DataColumn YourChangeTypeColumn = dataTable.Columns[YourChangeTypeColumnName];
			if ((!row.IsNull(YourChangeTypeColumn)))
			{
				mappedObject.YourChangeType = ((int)(row[YourChangeTypeColumn]));
			}
			
			DataColumn YourServerItemColumn = dataTable.Columns[YourServerItemColumnName];
			if ((!row.IsNull(YourServerItemColumn)))
			{
				// String columns are cast the same way, and a NULL cell leaves the property as a
				// new row object has it.
				mappedObject.YourServerItem = ((string)(row[YourServerItemColumn]));
			}
			
			DataColumn YourEncodingColumn = dataTable.Columns[YourEncodingColumnName];
			if ((!row.IsNull(YourEncodingColumn)))
			{
				mappedObject.YourEncoding = ((int)(row[YourEncodingColumn]));
			}
			
			DataColumn YourVersionFromColumn = dataTable.Columns[YourVersionFromColumnName];
			if ((!row.IsNull(YourVersionFromColumn)))
			{
				mappedObject.YourVersionFrom = ((int)(row[YourVersionFromColumn]));
			}
			
			DataColumn YourItemIdColumn = dataTable.Columns[YourItemIdColumnName];
			if ((!row.IsNull(YourItemIdColumn)))
			{
				mappedObject.YourItemId = ((int)(row[YourItemIdColumn]));
			}
			
			DataColumn YourDeletionIdColumn = dataTable.Columns[YourDeletionIdColumnName];
			if ((!row.IsNull(YourDeletionIdColumn)))
			{
				mappedObject.YourDeletionId = ((int)(row[YourDeletionIdColumn]));
			}
			
			DataColumn YourBranchFromItemIdColumn = dataTable.Columns[YourBranchFromItemIdColumnName];
			if ((!row.IsNull(YourBranchFromItemIdColumn)))
			{
				mappedObject.YourBranchFromItemId = ((int)(row[YourBranchFromItemIdColumn]));
			}
			
			DataColumn YourBranchFromVersionColumn = dataTable.Columns[YourBranchFromVersionColumnName];
			if ((!row.IsNull(YourBranchFromVersionColumn)))
			{
				mappedObject.YourBranchFromVersion = ((int)(row[YourBranchFromVersionColumn]));
			}
			
			DataColumn YourLocalChangeTypeColumn = dataTable.Columns[YourLocalChangeTypeColumnName];
			if ((!row.IsNull(YourLocalChangeTypeColumn)))
			{
				mappedObject.YourLocalChangeType = ((int)(row[YourLocalChangeTypeColumn]));
			}
			
			DataColumn YourLastMergedVersionColumn = dataTable.Columns[YourLastMergedVersionColumnName];
			if ((!row.IsNull(YourLastMergedVersionColumn)))
			{
				mappedObject.YourLastMergedVersion = ((int)(row[YourLastMergedVersionColumn]));
			}
			
			DataColumn YourServerItemSourceColumn = dataTable.Columns[YourServerItemSourceColumnName];
			if ((!row.IsNull(YourServerItemSourceColumn)))
			{
				mappedObject.YourServerItemSource = ((string)(row[YourServerItemSourceColumn]));
			}
			
			DataColumn BaseItemIdColumn = dataTable.Columns[BaseItemIdColumnName];
			if ((!row.IsNull(BaseItemIdColumn)))
			{
				mappedObject.BaseItemId = ((int)(row[BaseItemIdColumn]));
			}

			DataColumn BaseVersionColumn = dataTable.Columns[BaseVersionColumnName];
			if ((!row.IsNull(BaseVersionColumn)))
			{
				mappedObject.BaseVersion = ((int)(row[BaseVersionColumn]));
			}
			
			DataColumn BaseChangeTypeColumn = dataTable.Columns[BaseChangeTypeColumnName];
			if ((!row.IsNull(BaseChangeTypeColumn)))
			{
				mappedObject.BaseChangeType = ((int)(row[BaseChangeTypeColumn]));
			}
			
			DataColumn TheirItemIdColumn = dataTable.Columns[TheirItemIdColumnName];
			if ((!row.IsNull(TheirItemIdColumn)))
			{
				mappedObject.TheirItemId = ((int)(row[TheirItemIdColumn]));
			}
			
			DataColumn TheirVersionColumn = dataTable.Columns[TheirVersionColumnName];
			if ((!row.IsNull(TheirVersionColumn)))
			{
				mappedObject.TheirVersion = ((int)(row[TheirVersionColumn]));
			}
			
			DataColumn TheirRealVersionColumn = dataTable.Columns[TheirRealVersionColumnName];
			if ((!row.IsNull(TheirRealVersionColumn)))
			{
				mappedObject.TheirRealVersion = ((int)(row[TheirRealVersionColumn]));
			}
			
			DataColumn TheirLastMergedVersionColumn = dataTable.Columns[TheirLastMergedVersionColumnName];
			if ((!row.IsNull(TheirLastMergedVersionColumn)))
			{
				mappedObject.TheirLastMergedVersion = ((int)(row[TheirLastMergedVersionColumn]));
			}
			
			DataColumn ForcedColumn = dataTable.Columns[ForcedColumnName];
			if ((!row.IsNull(ForcedColumn)))
			{
				// Boolean cells are cast directly as well; in tables from CreateDataTable these
				// columns cannot be NULL, so the check only matters for tables built elsewhere.
				mappedObject.Forced = ((bool)(row[ForcedColumn]));
			}
			
			DataColumn IsBaselessColumn = dataTable.Columns[IsBaselessColumnName];
			if ((!row.IsNull(IsBaselessColumn)))
			{
				mappedObject.IsBaseless = ((bool)(row[IsBaselessColumn]));
			}

			DataColumn SourceLocalItemColumn = dataTable.Columns[SourceLocalItemColumnName];
			if ((!row.IsNull(SourceLocalItemColumn)))
			{
				mappedObject.SourceLocalItem = ((string)(row[SourceLocalItemColumn]));
			}
			
			DataColumn TargetLocalItemColumn = dataTable.Columns[TargetLocalItemColumnName];
			if ((!row.IsNull(TargetLocalItemColumn)))
			{
				mappedObject.TargetLocalItem = ((string)(row[TargetLocalItemColumn]));
			}
			
			DataColumn LockStatusColumn = dataTable.Columns[LockStatusColumnName];
			if ((!row.IsNull(LockStatusColumn)))
			{
				mappedObject.LockStatus = ((int)(row[LockStatusColumn]));
			}
			
			DataColumn ReasonColumn = dataTable.Columns[ReasonColumnName];
			if ((!row.IsNull(ReasonColumn)))
			{
				mappedObject.Reason = ((int)(row[ReasonColumn]));
			}
			
			DataColumn ConflictOptionsColumn = dataTable.Columns[ConflictOptionsColumnName];
			if ((!row.IsNull(ConflictOptionsColumn)))
			{
				mappedObject.ConflictOptions = ((int)(row[ConflictOptionsColumn]));
			}

			// The returned object carries the row's current values; for a Modified row these are
			// the edited values that Update writes.
			return mappedObject;
		}
		
		/// <summary>
		/// Creates a DataTable with the correct schema for the table.
		/// </summary>
		protected virtual System.Data.DataTable CreateDataTable()
		{			
			// Columns must be added in the order the reader returns them, because
			// MapRecordsToDataTable fills rows by position; adding, removing or reordering a
			// column here has to match the database table.
			DataTable dataTable = new DataTable();
			dataTable.TableName = "tbl_Conflict";
			

			DataColumn ConflictIdColumn = dataTable.Columns.Add(ConflictIdColumnName, typeof(int));
			// The key is required, read-only and unique within the table.
			ConflictIdColumn.AllowDBNull = false;
			ConflictIdColumn.ReadOnly = true;
			ConflictIdColumn.Unique = true;
			// New rows get temporary keys counting down from -1: the first added row gets -1, the
			// second -2; Update(DataTable) replaces each with the identity returned by Insert.
			ConflictIdColumn.AutoIncrement = true;
			ConflictIdColumn.AutoIncrementSeed = -1;
			ConflictIdColumn.AutoIncrementStep = -1;

			DataColumn WorkspaceIdColumn = dataTable.Columns.Add(WorkspaceIdColumnName, typeof(int));
			// WorkspaceId and ConflictType are the other integer columns that reject NULL.
			WorkspaceIdColumn.AllowDBNull = false;

			DataColumn ConflictTypeColumn = dataTable.Columns.Add(ConflictTypeColumnName, typeof(int));
			ConflictTypeColumn.AllowDBNull = false;

			// Columns with no AllowDBNull setting keep the DataColumn default, which accepts NULL,
			// matching the Is...Null checks used for them in Insert and Update.
			DataColumn PendingChangeIdColumn = dataTable.Columns.Add(PendingChangeIdColumnName, typeof(int));


			DataColumn YourChangeTypeColumn = dataTable.Columns.Add(YourChangeTypeColumnName, typeof(int));


			DataColumn YourServerItemColumn = dataTable.Columns.Add(YourServerItemColumnName, typeof(string));
			// Assigning a longer string to this column makes the DataRow throw; the same
			// 260-character limit is set on the other three string columns.
			YourServerItemColumn.MaxLength = 260;


			DataColumn YourEncodingColumn = dataTable.Columns.Add(YourEncodingColumnName, typeof(int));


			DataColumn YourVersionFromColumn = dataTable.Columns.Add(YourVersionFromColumnName, typeof(int));


			DataColumn YourItemIdColumn = dataTable.Columns.Add(YourItemIdColumnName, typeof(int));


			DataColumn YourDeletionIdColumn = dataTable.Columns.Add(YourDeletionIdColumnName, typeof(int));


			DataColumn YourBranchFromItemIdColumn = dataTable.Columns.Add(YourBranchFromItemIdColumnName, typeof(int));


			DataColumn YourBranchFromVersionColumn = dataTable.Columns.Add(YourBranchFromVersionColumnName, typeof(int));


			DataColumn YourLocalChangeTypeColumn = dataTable.Columns.Add(YourLocalChangeTypeColumnName, typeof(int));


			DataColumn YourLastMergedVersionColumn = dataTable.Columns.Add(YourLastMergedVersionColumnName, typeof(int));


			DataColumn YourServerItemSourceColumn = dataTable.Columns.Add(YourServerItemSourceColumnName, typeof(string));
			YourServerItemSourceColumn.MaxLength = 260;

			DataColumn BaseItemIdColumn = dataTable.Columns.Add(BaseItemIdColumnName, typeof(int));

			DataColumn BaseVersionColumn = dataTable.Columns.Add(BaseVersionColumnName, typeof(int));


			DataColumn BaseChangeTypeColumn = dataTable.Columns.Add(BaseChangeTypeColumnName, typeof(int));

			DataColumn TheirItemIdColumn = dataTable.Columns.Add(TheirItemIdColumnName, typeof(int));


			DataColumn TheirVersionColumn = dataTable.Columns.Add(TheirVersionColumnName, typeof(int));


			DataColumn TheirRealVersionColumn = dataTable.Columns.Add(TheirRealVersionColumnName, typeof(int));


			DataColumn TheirLastMergedVersionColumn = dataTable.Columns.Add(TheirLastMergedVersionColumnName, typeof(int));

			DataColumn ForcedColumn = dataTable.Columns.Add(ForcedColumnName, typeof(bool));
			// Forced and IsBaseless are required, matching their unchecked reads in MapRecords.
			ForcedColumn.AllowDBNull = false;

			DataColumn IsBaselessColumn = dataTable.Columns.Add(IsBaselessColumnName, typeof(bool));
			IsBaselessColumn.AllowDBNull = false;

			DataColumn SourceLocalItemColumn = dataTable.Columns.Add(SourceLocalItemColumnName, typeof(string));
			SourceLocalItemColumn.MaxLength = 260;

			DataColumn TargetLocalItemColumn = dataTable.Columns.Add(TargetLocalItemColumnName, typeof(string));
			TargetLocalItemColumn.MaxLength = 260;

			DataColumn LockStatusColumn = dataTable.Columns.Add(LockStatusColumnName, typeof(int));


			DataColumn ReasonColumn = dataTable.Columns.Add(ReasonColumnName, typeof(int));

			DataColumn ConflictOptionsColumn = dataTable.Columns.Add(ConflictOptionsColumnName, typeof(int));
			// ConflictOptions is the last required column, read unchecked in MapRecords as well.
			ConflictOptionsColumn.AllowDBNull = false;


			// The table starts empty and has no primary key set, so LoadDataRow always appends to
			// it.
			return dataTable;
		}
		
		/// <summary>
		/// Adds a typed parameter for the named column to the command.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			// The DbType is chosen by column name: integer columns bind as Int32, the four string
			// columns as String, and Forced and IsBaseless as Boolean; the switch matches names
			// exactly, including case.
			switch (paramName)
			{
				case ConflictIdColumnName:
					// The value, DBNull.Value included, is handed to the database object unchanged
					// together with the name and type.
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case WorkspaceIdColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case ConflictTypeColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case PendingChangeIdColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case YourChangeTypeColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case YourServerItemColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.String, value);
					break;

				case YourEncodingColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case YourVersionFromColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case YourItemIdColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case YourDeletionIdColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case YourBranchFromItemIdColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case YourBranchFromVersionColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case YourLocalChangeTypeColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case YourLastMergedVersionColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case YourServerItemSourceColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.String, value);
					break;
					
				case BaseItemIdColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
					
				case BaseVersionColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
					
				case BaseChangeTypeColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
					
				case TheirItemIdColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
					
				case TheirVersionColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case TheirRealVersionColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
					
				case TheirLastMergedVersionColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case ForcedColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;

				case IsBaselessColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;

				case SourceLocalItemColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.String, value);
					break;

				case TargetLocalItemColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.String, value);
					break;

				case LockStatusColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case ReasonColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case ConflictOptionsColumnName:
					param = this._db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				
				default:
					// Any name outside the column constants throws, so a misspelled parameter name
					// fails before the command runs instead of leaving a SQL parameter unbound.
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			
			// The parameter is returned for callers that need to adjust it; the methods of this
			// class do not use the result.
			return param;
        }
	}
}
