using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.IntegrationDB
{
	#region tbl_gss_groupsCollection_Base Class
    /// <summary>
    /// This is a Base Collection class that provides the basic features of the base <see cref="tbl_gss_groupsCollection"/> class.
    /// </summary>
	[Serializable]
	public abstract class tbl_gss_groupsCollection_Base
	{
		#region Column Name Constants

		/// <summary>
		/// Each constant is the database column name. MapRecords looks columns up by these names,
		/// and CreateDataTable stores them as the column captions.
		/// </summary>
		public const string SidColumnName = "sid";
		public const string Special_typeColumnName = "special_type";
		public const string Display_nameColumnName = "display_name";
		public const string DescriptionColumnName = "description";
		public const string Last_updateColumnName = "last_update";
		public const string PidColumnName = "pid";

		#endregion

		/// <summary>
		/// This connection wrapper builds every command and parameter for this collection. It is
		/// set once in the constructor.
		/// </summary>
		TfsIntegration _db;

        /// <summary>
        /// This is a Constructor for the Base Collection Class
		/// </summary>
		/// <param name="db">Instance of the <see cref="TfsIntegration"/> class</param>
		public tbl_gss_groupsCollection_Base(TfsIntegration db)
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
		public virtual tbl_gss_groupsRow[] GetAll()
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
		/// With no WHERE or ORDER BY, every row of the table is selected in whatever order the
		/// server returns.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}
		
		/// <summary>
		/// This is a Convenience Method. It internally calls the GetAsArray method.
		/// </summary>
		public tbl_gss_groupsRow GetRow(string whereSql)
		{
			// A count of -1 with a length of 1 lets the reader stop after the first matching row
			// instead of counting the rest.
			int totalRecords = -1;
			tbl_gss_groupsRow[] records = 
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
		public tbl_gss_groupsRow[] GetAsArray(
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
		public virtual tbl_gss_groupsRow[] GetAsArray(
			string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed as soon as mapping returns, so every row must be copied out
			// before that.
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
			// Passing -1 means the total is not counted. The count comes back as -1.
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

		/// <summary>
		/// The WHERE and ORDER BY texts are appended to the SQL exactly as given. A null or empty
		/// string leaves that clause out.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(
			string whereSql, string orderBySql)
		{
			string sql = @"SELECT * FROM [dbo].[tbl_gss_groups]";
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

		public virtual tbl_gss_groupsRow GetByPrimaryKey(string sid)
		{
			// The key goes in as a parameter, so the WHERE text only holds the placeholder.
			string whereSql = "[sid]="+_db.CreateSqlParameterName("Sid");
			
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			
			AddParameter(cmd, "Sid", sid);

			// Only the first matching row is returned. Null means no row has this key.
			tbl_gss_groupsRow[] records = MapRecords(cmd);
			if (0 == records.Length) {
				return null;
			}
			return records[0];
		}


		#endregion

		#region Insert() method

		public virtual void Insert(tbl_gss_groupsRow value)
		{
			// The placeholder order here must match the order of the AddParameter calls below, in
			// case the provider binds parameters by position.
			string sql = @"INSERT INTO [dbo].[tbl_gss_groups] ([sid], [special_type], [display_name], [description], [last_update], [pid]) VALUES ("
				+ _db.CreateSqlParameterName("Sid") + ", "
				+ _db.CreateSqlParameterName("Special_type") + ", "
				+ _db.CreateSqlParameterName("Display_name") + ", "
				+ _db.CreateSqlParameterName("Description") + ", "
				+ _db.CreateSqlParameterName("Last_update") + ", "
				+ _db.CreateSqlParameterName("Pid") + ")";
			
			IDbCommand cmd = _db.CreateCommand(sql);
			
			AddParameter(cmd, "Sid", value.Sid);
			AddParameter(cmd, "Special_type", value.Special_type);
			AddParameter(cmd, "Display_name", value.Display_name);
			AddParameter(cmd, "Description", value.Description);
			// The row reports a null last_update through IsLast_updateNull, so DBNull is sent in
			// place of the default DateTime.
			AddParameter(cmd, "Last_update", (value.IsLast_updateNull ? DBNull.Value : (object) value.Last_update));
			AddParameter(cmd, "Pid", value.Pid);

			cmd.ExecuteNonQuery();
		}
		#endregion

		#region Update() methods

		public virtual bool Update(tbl_gss_groupsRow value)
		{
			// The key column is not in the SET list. It is only used to find the row.
			string sql = @"UPDATE [dbo].[tbl_gss_groups] SET [special_type]=" + _db.CreateSqlParameterName("Special_type")
				+ ", [display_name]=" + _db.CreateSqlParameterName("Display_name")
				+ ", [description]=" + _db.CreateSqlParameterName("Description")
				+ ", [last_update]=" + _db.CreateSqlParameterName("Last_update")
				+ ", [pid]=" + _db.CreateSqlParameterName("Pid")
				+ " WHERE [sid]=" + _db.CreateSqlParameterName("Sid");

			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, "Special_type", value.Special_type);
			AddParameter(cmd, "Display_name", value.Display_name);
			AddParameter(cmd, "Description", value.Description);
			AddParameter(cmd, "Last_update", (value.IsLast_updateNull ? DBNull.Value : (object) value.Last_update));
			AddParameter(cmd, "Pid", value.Pid);
			// Sid is added last because its placeholder comes last in the SQL.
			AddParameter(cmd, "Sid", value.Sid);

			// True when at least one row matched the key. False means no row had this Sid, and
			// nothing was written.
			return (0 != cmd.ExecuteNonQuery());
		}


		/// <summary>
		/// Saves all pending changes and then accepts them, so the table shows no changes
		/// afterwards.
		/// </summary>
		public void Update(DataTable table) {
			Update(table, true);
		}
		
		public virtual void Update(DataTable table, bool acceptChanges) {
			DataRowCollection rows = table.Rows;
			// The loop runs from the end because AcceptChanges on a deleted row removes it from
			// the collection. Going backwards keeps the indexes of rows not yet visited valid.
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
						// first makes its Sid readable again.
						row.RejectChanges();
						try {
							DeleteByPrimaryKey((string) row["Sid"]);
						} finally {
							// The row is deleted again even if the database delete throws, so the
							// table keeps the user's pending delete.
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

		public bool Delete(tbl_gss_groupsRow value)
		{
			return DeleteByPrimaryKey(value.Sid);
		}

		public virtual bool DeleteByPrimaryKey(string sid)
		{
			string whereSql = "[sid]="+_db.CreateSqlParameterName("Sid");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			
			AddParameter(cmd, "Sid", sid);
			
			// True only when a row was actually removed. A missing key gives false rather than an
			// error.
			return (0 < cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// The WHERE text goes into the SQL unchanged. Null or empty text deletes every row.
		/// Returns the number of rows removed.
		/// </summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(
			string whereSql)
		{
			string sql = @"DELETE FROM [dbo].[tbl_gss_groups]";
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
			// An empty WHERE makes CreateDeleteCommand leave the clause out, so every row in the
			// table is removed.
			return Delete("");
		}

		#endregion

		#region Mapping Methods

		protected tbl_gss_groupsRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		protected tbl_gss_groupsRow[] MapRecords(IDataReader reader)
		{
			int totalRecords = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecords);
		}
		
		/// <summary>
		/// Skips startIndex rows, then keeps up to length rows. totalRecordCount is an input flag:
		/// 0 asks for the full count and makes the loop read to the end. Any other value lets the
		/// loop stop early, and -1 is written back.
		/// </summary>
		protected virtual tbl_gss_groupsRow[] MapRecords(
			IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) {
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (0 > length) {
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			
			// Ordinals are looked up once, by name, so the column order of SELECT * does not
			// matter. A missing column throws here.
			int sidColumnIndex = reader.GetOrdinal(SidColumnName);
			int special_typeColumnIndex = reader.GetOrdinal(Special_typeColumnName);
			int display_nameColumnIndex = reader.GetOrdinal(Display_nameColumnName);
			int descriptionColumnIndex = reader.GetOrdinal(DescriptionColumnName);
			int last_updateColumnIndex = reader.GetOrdinal(Last_updateColumnName);
			int pidColumnIndex = reader.GetOrdinal(PidColumnName);

			ArrayList recordList = new ArrayList();
			// recordIndex becomes 1 at the first wanted row. Example: startIndex 20, length 10
			// keeps reader rows 21 to 30, which are zero-based 20 to 29.
			int recordIndex = -startIndex; 

			while (reader.Read()) {
				recordIndex += 1;
				if (recordIndex >= 1) {
					if (recordIndex <= length) {
						tbl_gss_groupsRow record = new tbl_gss_groupsRow();
						recordList.Add(record);

						record.Sid = Convert.ToString(reader.GetValue(sidColumnIndex));
						record.Special_type = Convert.ToInt32(reader.GetValue(special_typeColumnIndex));
						record.Display_name = Convert.ToString(reader.GetValue(display_nameColumnIndex));
						// A null description leaves the property at its default instead of
						// converting DBNull.
						if (!reader.IsDBNull(descriptionColumnIndex)) {
							record.Description = Convert.ToString(reader.GetValue(descriptionColumnIndex));
						}
						if (!reader.IsDBNull(last_updateColumnIndex)) {
							record.Last_update = Convert.ToDateTime(reader.GetValue(last_updateColumnIndex));
						}
						record.Pid = Convert.ToInt32(reader.GetValue(pidColumnIndex));

						// With no count requested, reading stops at the last wanted row.
						if (recordIndex == length && 0 != totalRecordCount) {
							break;
						}
					}
				}
			}

			// When counting, recordIndex + startIndex equals the number of rows read. Example: 45
			// rows and startIndex 20 end with recordIndex 25, so 25 + 20 = 45.
			totalRecordCount = (0 == totalRecordCount) ?
				recordIndex + startIndex : -1;

			return ((tbl_gss_groupsRow[]) recordList.ToArray(typeof(tbl_gss_groupsRow)));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecordsToDataTable(reader);
			}
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Starting at 0 asks for a count, so the whole reader is read. The count itself is
			// thrown away.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Uses the same paging rules as MapRecords. Values are copied by position, so the reader's
		/// column order must match the columns from CreateDataTable.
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
			// BeginLoadData turns off notifications and constraint checks until EndLoadData, which
			// then checks the rows all at once.
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read()) {
				recordIndex += 1;
				if (recordIndex >= 1) {
					if (recordIndex <= length) {
						reader.GetValues(values);
						// Passing true accepts each loaded row, so rows fresh from the database
						// are Unchanged. Update(DataTable) then skips them.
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
		/// Reads the table's own column names. A null cell leaves the property at its default.
		/// </summary>
		protected virtual tbl_gss_groupsRow MapRow(DataRow row)
		{
			tbl_gss_groupsRow mappedObject = new tbl_gss_groupsRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns["Sid"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Sid = (string) row[dataColumn];
			}
			dataColumn = dataTable.Columns["Special_type"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Special_type = (System.Int32) row[dataColumn];
			}
			dataColumn = dataTable.Columns["Display_name"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Display_name = (string) row[dataColumn];
			}
			dataColumn = dataTable.Columns["Description"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Description = (string) row[dataColumn];
			}
			dataColumn = dataTable.Columns["Last_update"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Last_update = (System.DateTime) row[dataColumn];
			}
			dataColumn = dataTable.Columns["Pid"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Pid = (System.Int32) row[dataColumn];
			}
				
			return mappedObject;
		}

		/// <summary>
		/// Column names are the property names, and the captions hold the database names. MaxLength
		/// and AllowDBNull are checked when rows are loaded or edited.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "tbl_gss_groups";

			DataColumn column;

			column = table.Columns.Add("Sid", typeof(System.String));
			column.Caption = SidColumnName;
			column.MaxLength = 128;
			column.AllowDBNull = false;
			column = table.Columns.Add("Special_type", typeof(System.Int32));
			column.Caption = Special_typeColumnName;
			column.AllowDBNull = false;
			column = table.Columns.Add("Display_name", typeof(System.String));
			column.Caption = Display_nameColumnName;
			column.MaxLength = 256;
			column.AllowDBNull = false;
			column = table.Columns.Add("Description", typeof(System.String));
			column.Caption = DescriptionColumnName;
			column.MaxLength = 1024;
			column = table.Columns.Add("Last_update", typeof(System.DateTime));
			column.Caption = Last_updateColumnName;
			column = table.Columns.Add("Pid", typeof(System.Int32));
			column.Caption = PidColumnName;
			column.AllowDBNull = false;
				
			return table;
		}

		/// <summary>
		/// Maps each known parameter to its DbType. Any other name throws, so a new column needs a
		/// case here.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(
			IDbCommand cmd, string paramName, object value)
		{
			switch (paramName)
			{
				case "Sid":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "Special_type":
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case "Display_name":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "Description":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "Last_update":
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case "Pid":
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
			}

			throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		}
		#endregion

	}
	#endregion

	#region tbl_gss_groupsCollection Class
    /// <summary>
	/// This class inherits from the tbl_gss_groupsCollection_Base class.
    /// </summary>
	/// <remarks>
	/// Please add any features you want in this class.
	/// </remarks>
	public class tbl_gss_groupsCollection : tbl_gss_groupsCollection_Base
	{
		/// <summary>
		/// The internal constructor means only code in this assembly can create this collection.
		/// </summary>
		internal tbl_gss_groupsCollection(TfsIntegration db)
			: base(db)
		{
		}
	}
	#endregion
}
