using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.IntegrationDB
{
	#region tbl_projects_tombstoneCollection_Base Class
    /// <summary>
    /// This is a Base Collection class that provides the basic features of the base <see cref="tbl_projects_tombstoneCollection"/> class.
    /// </summary>
	[Serializable]
	public abstract class tbl_projects_tombstoneCollection_Base
	{
		#region Column Name Constants

		/// <summary>
		/// Each constant is the database column name. MapRecords looks columns up by these names,
		/// and CreateDataTable stores them as the column captions.
		/// </summary>
		public const string Project_idColumnName = "project_id";
		public const string Deleted_userColumnName = "deleted_user";
		public const string Deleted_timeColumnName = "deleted_time";

		#endregion

		TfsIntegration _db;

        /// <summary>
        /// This is a Constructor for the Base Collection Class
		/// </summary>
		/// <param name="db">Instance of the <see cref="TfsIntegration"/> class</param>
		public tbl_projects_tombstoneCollection_Base(TfsIntegration db)
		{
			_db = db;
		}

		/// <summary>
		/// This is a property that provides access to the <see cref="TfsIntegration"/> class.
		/// </summary>
		protected TfsIntegration Database
		{
			get { return _db; }
		}

		#region Get...() methods

		/// <summary>
		/// This method runs GetAllCommand.
		/// </summary>
		public virtual tbl_projects_tombstoneRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// This method runs GetAllCommand.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// With no WHERE or ORDER BY, every row of the table is selected.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}
		
		/// <summary>
		/// This is a Convenience Method. It internally calls the GetAsArray method.
		/// </summary>
		public tbl_projects_tombstoneRow GetRow(string whereSql)
		{
			// A count of -1 with a length of 1 lets the reader stop after the first matching row.
			int totalRecords = -1;
			tbl_projects_tombstoneRow[] records = 
				GetAsArray(whereSql, null, 0, 1, ref totalRecords);

			if (records.Length == 0) {
				return null;
			}
			
			return records[0];
		}
		
		/// <summary>
		/// This method uses the method <see cref="CreateGetCommand"/> to build the SELECT 
		/// Command and fills the Value Collection.
		/// </summary>
		/// <param name="whereSql">Represents the Where SQL Clause</param>
		/// <param name="orderBySql">Represents the Order by SQL Clause</param>
		/// <returns>An Value Collection</returns>
		public tbl_projects_tombstoneRow[] GetAsArray(
			string whereSql, string orderBySql)
		{
			// Passing -1 means the total is not counted, so the reader is not drained past the
			// last row it needs.
			int totalRecords = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecords);
		}

		/// <summary>
		/// This method uses the method <see cref="CreateGetCommand"/> to build the SELECT 
		/// Command and fills the Value Collection.
		/// </summary>
		/// <param name="whereSql">Represents the Where SQL Clause</param>
		/// <param name="orderBySql">Represents the Order by SQL Clause</param>
		/// <param name="startIndex">Represents the very first record to be retrieved (zero based index).</param>
		/// <param name="length">Represents the total number of records to be retrieved.</param>
		/// <param name="totalRecordCount">Represents the Total Record Count for the Query if there were no page limits</param>
		/// <returns>An Value Collection</returns>
		public virtual tbl_projects_tombstoneRow[] GetAsArray(
			string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(
				CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		
		/// <summary>
		/// This is a Convenience Method. It internally calls the GetAsDataTable method.
		/// </summary>
		public DataTable GetAsDataTable(
			string whereSql, string orderBySql)
		{
			int totalRecords = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecords);
		}
		
		/// <summary>
		/// This method uses the method <see cref="CreateGetCommand"/> to build the SELECT 
		/// Command and fills the Value Collection.
		/// </summary>
		/// <param name="whereSql">Represents the Where SQL Clause</param>
		/// <param name="orderBySql">Represents the Order by SQL Clause</param>
		/// <param name="startIndex">Represents the very first record to be retrieved (zero based index).</param>
		/// <param name="length">Represents the total number of records to be retrieved.</param>
		/// <param name="totalRecordCount">Represents the Total Record Count for the Query if there were no page limits</param>
		/// <returns>An Value Collection</returns>
		public virtual DataTable GetAsDataTable(
			string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(
				CreateGetCommand(whereSql, orderBySql))) 
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		protected virtual IDbCommand CreateGetCommand(
			string whereSql, string orderBySql)
		{
			// The WHERE and ORDER BY texts are appended to the SQL exactly as given. A null or
			// empty string leaves that clause out.
			string sql = @"SELECT * FROM [dbo].[tbl_projects_tombstone]";
			if ((null != whereSql) && (0 < whereSql.Length))
			{
				sql += " WHERE " + whereSql;
			}

			if ((null != orderBySql) && (0 < orderBySql.Length))
			{
				sql += " ORDER BY " + orderBySql;
			}

			return _db.CreateCommand(sql);
		}

		public virtual tbl_projects_tombstoneRow GetByPrimaryKey(Guid project_id)
		{
			// The Guid key goes in as a DbType.Guid parameter, and only the placeholder appears in
			// the SQL.
			string whereSql = "[project_id]="+_db.CreateSqlParameterName("Project_id");
			
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			
			AddParameter(cmd, "Project_id", project_id);

			tbl_projects_tombstoneRow[] records = MapRecords(cmd);
			if (0 == records.Length) {
				return null;
			}
			return records[0];
		}


		#endregion

		#region Insert() method

		public virtual void Insert(tbl_projects_tombstoneRow value)
		{
			// The placeholder order must match the order of the AddParameter calls below, in case
			// the provider binds parameters by position.
			string sql = @"INSERT INTO [dbo].[tbl_projects_tombstone] ([project_id], [deleted_user], [deleted_time]) VALUES ("
				+ _db.CreateSqlParameterName("Project_id") + ", "
				+ _db.CreateSqlParameterName("Deleted_user") + ", "
				+ _db.CreateSqlParameterName("Deleted_time") + ")";
			
			IDbCommand cmd = _db.CreateCommand(sql);
			
			AddParameter(cmd, "Project_id", value.Project_id);
			AddParameter(cmd, "Deleted_user", value.Deleted_user);
			// Deleted_time is sent as it is. There is no null path, and the column does not allow
			// nulls.
			AddParameter(cmd, "Deleted_time", value.Deleted_time);

			cmd.ExecuteNonQuery();
		}
		#endregion

		#region Update() methods

		public virtual bool Update(tbl_projects_tombstoneRow value)
		{
			// Only the user and the time can change here. project_id is used to find the row.
			string sql = @"UPDATE [dbo].[tbl_projects_tombstone] SET [deleted_user]=" + _db.CreateSqlParameterName("Deleted_user")
				+ ", [deleted_time]=" + _db.CreateSqlParameterName("Deleted_time")
				+ " WHERE [project_id]=" + _db.CreateSqlParameterName("Project_id");

			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, "Deleted_user", value.Deleted_user);
			AddParameter(cmd, "Deleted_time", value.Deleted_time);
			AddParameter(cmd, "Project_id", value.Project_id);

			// False means no tombstone had this project_id, and nothing was written.
			return (0 != cmd.ExecuteNonQuery());
		}


		public void Update(DataTable table) {
			Update(table, true);
		}
		
		public virtual void Update(DataTable table, bool acceptChanges) {
			DataRowCollection rows = table.Rows;
			// The loop runs from the end because AcceptChanges on a deleted row removes it from
			// the collection, which would shift later indexes.
			for (int i = rows.Count - 1; 0 <= i; i--) {
				DataRow row = rows[i];
				switch (row.RowState) {
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges) {
							row.AcceptChanges();
						}
						break;
					case DataRowState.Deleted:
						// The values of a deleted row cannot be read by default. Restoring the row
						// first makes Project_id readable for the key.
						row.RejectChanges();
						try {
							DeleteByPrimaryKey((Guid) row["Project_id"]);
						} finally {
							// The row is deleted again even if the database delete throws, so the
							// pending delete stays in the table.
							row.Delete();
						}
						if (acceptChanges) {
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

		#endregion

		#region Delete...() methods

		public bool Delete(tbl_projects_tombstoneRow value)
		{
			return DeleteByPrimaryKey(value.Project_id);
		}

		/// <summary>
		/// True only when a tombstone was removed. A missing key gives false.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(Guid project_id)
		{
			string whereSql = "[project_id]="+_db.CreateSqlParameterName("Project_id");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			
			AddParameter(cmd, "Project_id", project_id);
			
			return (0 < cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// The WHERE text goes into the SQL unchanged. Null or empty text deletes every row.
		/// </summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(
			string whereSql)
		{
			string sql = @"DELETE FROM [dbo].[tbl_projects_tombstone]";
			if ((null != whereSql) && (0 < whereSql.Length))
			{
				sql += " WHERE " + whereSql;
			}

			return _db.CreateCommand(sql);
		}
        
		/// <summary>
		/// This is a Convenience Method. It internally calls the Delete(whereSql) method.
		/// </summary>
		public int DeleteAll()
		{
			// An empty WHERE leaves the clause out, so every tombstone is removed.
			return Delete("");
		}

		#endregion

		#region Mapping Methods

		protected tbl_projects_tombstoneRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		protected tbl_projects_tombstoneRow[] MapRecords(IDataReader reader)
		{
			int totalRecords = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecords);
		}
		
		/// <summary>
		/// Skips startIndex rows and keeps up to length rows. A totalRecordCount of 0 on entry asks
		/// for the full count. Any other value lets the loop stop early and comes back as -1.
		/// </summary>
		protected virtual tbl_projects_tombstoneRow[] MapRecords(
			IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) {
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (0 > length) {
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			
			int project_idColumnIndex = reader.GetOrdinal(Project_idColumnName);
			int deleted_userColumnIndex = reader.GetOrdinal(Deleted_userColumnName);
			int deleted_timeColumnIndex = reader.GetOrdinal(Deleted_timeColumnName);

			ArrayList recordList = new ArrayList();
			// recordIndex becomes 1 at the first wanted row. Example: startIndex 5, length 3 keeps
			// reader rows 6 to 8.
			int recordIndex = -startIndex; 

			while (reader.Read()) {
				recordIndex += 1;
				if (recordIndex >= 1) {
					if (recordIndex <= length) {
						tbl_projects_tombstoneRow record = new tbl_projects_tombstoneRow();
						recordList.Add(record);

						// GetGuid needs a non-null uniqueidentifier value. The other two columns
						// are converted without a null check, because CreateDataTable marks all
						// three as not null.
						record.Project_id = reader.GetGuid(project_idColumnIndex);
						record.Deleted_user = Convert.ToString(reader.GetValue(deleted_userColumnIndex));
						record.Deleted_time = Convert.ToDateTime(reader.GetValue(deleted_timeColumnIndex));

						if (recordIndex == length && 0 != totalRecordCount) {
							break;
						}
					}
				}
			}

			// When counting, recordIndex + startIndex is the number of rows read. Example: 12 rows
			// and startIndex 5 end at 7, so 7 + 5 = 12.
			totalRecordCount = (0 == totalRecordCount) ?
				recordIndex + startIndex : -1;

			return ((tbl_projects_tombstoneRow[]) recordList.ToArray(typeof(tbl_projects_tombstoneRow)));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecordsToDataTable(reader);
			}
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Starting at 0 asks for a count, so the whole reader is read. The count is thrown
			// away.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Uses the same paging rules as MapRecords. Values are loaded by position, so the reader's
		/// column order must match CreateDataTable.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(
			IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) {
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (0 > length) {
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			int fieldCount = reader.FieldCount;
			int recordIndex = -startIndex; 
			DataTable table = CreateDataTable();
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read()) {
				recordIndex += 1;
				if (recordIndex >= 1) {
					if (recordIndex <= length) {
						reader.GetValues(values);
						// Passing true marks each loaded row Unchanged, so Update(DataTable) skips
						// it.
						table.LoadDataRow(values, true);
						if (recordIndex == length && 0 != totalRecordCount) {
							break;
						}
					}
				}
			}
			table.EndLoadData();

			totalRecordCount = (0 == totalRecordCount) ?
													 recordIndex + startIndex : -1;
			return table;
		}

		/// <summary>
		/// A null cell leaves the property at its default, for example Guid.Empty or
		/// DateTime.MinValue.
		/// </summary>
		protected virtual tbl_projects_tombstoneRow MapRow(DataRow row)
		{
			tbl_projects_tombstoneRow mappedObject = new tbl_projects_tombstoneRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns["Project_id"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Project_id = (System.Guid) row[dataColumn];
			}
			dataColumn = dataTable.Columns["Deleted_user"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Deleted_user = (string) row[dataColumn];
			}
			dataColumn = dataTable.Columns["Deleted_time"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Deleted_time = (System.DateTime) row[dataColumn];
			}
				
			return mappedObject;
		}

		/// <summary>
		/// Column names are the property names, and the captions are the database names. All three
		/// columns refuse nulls.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "tbl_projects_tombstone";

			DataColumn column;

			column = table.Columns.Add("Project_id", typeof(System.Guid));
			column.Caption = Project_idColumnName;
			column.AllowDBNull = false;
			column = table.Columns.Add("Deleted_user", typeof(System.String));
			column.Caption = Deleted_userColumnName;
			column.MaxLength = 256;
			column.AllowDBNull = false;
			column = table.Columns.Add("Deleted_time", typeof(System.DateTime));
			column.Caption = Deleted_timeColumnName;
			column.AllowDBNull = false;
				
			return table;
		}

		/// <summary>
		/// Maps each known parameter to its DbType. Any other name throws.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(
			IDbCommand cmd, string paramName, object value)
		{
			switch (paramName)
			{
				case "Project_id":
					return _db.AddParameter(cmd, paramName, DbType.Guid, value);
				case "Deleted_user":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "Deleted_time":
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
			}

			throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		}
		#endregion

	}
	#endregion

	#region tbl_projects_tombstoneCollection Class
    /// <summary>
	/// This class inherits from the tbl_projects_tombstoneCollection_Base class.
    /// </summary>
	/// <remarks>
	/// Please add any features you want in this class.
	/// </remarks>
	public class tbl_projects_tombstoneCollection : tbl_projects_tombstoneCollection_Base
	{
		/// <summary>
		/// The internal constructor means only code in this assembly can create this collection.
		/// </summary>
		internal tbl_projects_tombstoneCollection(TfsIntegration db)
			: base(db)
		{
		}
	}
	#endregion
}
