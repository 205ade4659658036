using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.IntegrationDB
{
	///<summary>
	///The base collection class that reprents records in the database table <c>tbl_tmp_security_acls</c>.
	///</summary>
	[SerializableAttribute]   
	public abstract class tbl_tmp_security_aclsCollection_Base
	{
		#region Constants
		///<summary>
		///The name of the <c>SpId</c> column.
		///</summary>
		public const string SpIdColumnName = "SpId";
		///<summary>
		///The name of the <c>action_id</c> column.
		///</summary>
		public const string Action_idColumnName = "action_id";
		///<summary>
		///The name of the <c>sid</c> column.
		///</summary>
		public const string SidColumnName = "sid";
		///<summary>
		///The name of the <c>deny</c> column.
		///</summary>
		public const string DenyColumnName = "deny";
		///<summary>
		///The name of the <c>change</c> column.
		///</summary>
		public const string ChangeColumnName = "change";
		#endregion
		
		#region Private members
		private TfsIntegration _db;
		#endregion
		
		
		#region Constructors
		///<summary>
		///Intializes a new instance of the <see cref="tbl_tmp_security_aclsCollection_Base"/> class.
		///</summary>
		public tbl_tmp_security_aclsCollection_Base(TfsIntegration db)
		{
			_db = db;
		}
		#endregion
		
		#region Properties
		protected TfsIntegration Database
		{
			get { return _db; }
		}
		#endregion
	
		#region Public Methods
		///<summary>
		///Gets all the <c>tbl_tmp_security_aclsRow</c> rows.
		///</summary>
		public virtual tbl_tmp_security_aclsRow[] GetAll()
		{
			
			return MapRecords(CreateGetAllCommand());
		}
		///<summary>
		///Gets all the <c>tbl_tmp_security_aclsRow</c> rows as a <see cref="DataTable"/>
		///</summary>
		///<returns>A <see cref="DataTable"/> with the query results.</returns>
		public virtual DataTable GetAllAsDataTable()
		{
			
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		///<summary>
		///Gets all the <c>tbl_tmp_security_aclsRow</c> rows in the database as <see cref="IDbCommand"/>
		///</summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}
		
		///<summary>
		///Gets a <see cref="tbl_tmp_security_aclsRow"/> by the given set of parameters.
		///</summary>
		public tbl_tmp_security_aclsRow GetRow(string whereSql)
		{
			// Passing -1 as the total-count sentinel means the count is not wanted, so the reader
			// stops after the first row; the count is set back to -1.
			int totalRecs = -1;
			tbl_tmp_security_aclsRow[] results = GetAsArray(whereSql, null, 0, 1, ref totalRecs); 
			if (results.Length > 0)
				return results[0];
			return null;
		}

		///<summary>
		///Gets a <see cref="tbl_tmp_security_aclsRow"/> array of rows by the parameters given.
		///</summary>
		///<returns>A <see cref="tbl_tmp_security_aclsRow"/> array of the results.</returns>
		public tbl_tmp_security_aclsRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecords = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecords);
		}
		
		///<summary>
		///Gets a <see cref="tbl_tmp_security_aclsRow"/> array of rows by the parameters given.
		///</summary>
		///<returns>A <see cref="tbl_tmp_security_aclsRow"/> array of the results.</returns>
		public virtual tbl_tmp_security_aclsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		///<summary>
		///Gets a <see cref="tbl_tmp_security_aclsRow"/> <see cref="DataTable"/> of rows by the parameters given.
		///</summary>
		///<returns>A <see cref="DataTable"/> of the results.</returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecords = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecords);
		}
		
		///<summary>
		///Gets a <see cref="tbl_tmp_security_aclsRow"/> <see cref="DataTable"/> of rows by the parameters given.
		///</summary>
		///<returns>A <see cref="DataTable"/> of the results.</returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		///<summary>
		///Gets a database <see cref="IDbCommand"/> with the given parameters.
		///</summary>
		///<param name="whereSql">A formatted '<c>WHERE</c>' clause that selects the results from the database (must start with the '<c>WHERE</c>' keyword).</param>
		///<returns>A <see cref="IDbCommand"/> object.</returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// whereSql and orderBySql are appended as raw SQL text without the leading keyword;
			// only empty or null values leave the clause out.
			string cmdSql = @"SELECT * FROM [dbo].[tbl_tmp_security_acls]";
			
			if (whereSql != null && whereSql.Length > 0)
				cmdSql += " WHERE " + whereSql;
			
			if (orderBySql != null && orderBySql.Length > 0)
				cmdSql += " ORDER BY " + orderBySql;
			
			return _db.CreateCommand(cmdSql);
		}
		
		///<summary>
		///Gets a <see cref="tbl_tmp_security_aclsRow"/> by it's primary key.
		///</summary>
		///<param name="spId">A <see cref="System.Int32"/> value for the <c>SpId</c> column.</param>
		///<param name="action_id">A <see cref="System.String"/> value for the <c>action_id</c> column.</param>
		///<param name="sid">A <see cref="System.String"/> value for the <c>sid</c> column.</param>
		///<param name="deny">A <see cref="System.Boolean"/> value for the <c>deny</c> column.</param>
		///<returns>A <see cref="tbl_tmp_security_aclsRow"/> object.</returns>
		public virtual tbl_tmp_security_aclsRow GetByPrimaryKey(int spId, string action_id, string sid, bool deny)
		{
			
			// Parameter names are the DataTable column names while the SQL uses the database
			// column names; AddParameter only accepts the names listed in its switch.
			string whereSql = @""
				+ "[SpId]=" + _db.CreateSqlParameterName(SpIdColumnName)
				+ " AND [action_id]=" + _db.CreateSqlParameterName("Action_id")
				+ " AND [sid]=" + _db.CreateSqlParameterName("Sid")
				+ " AND [deny]=" + _db.CreateSqlParameterName("Deny");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, SpIdColumnName, spId);
			AddParameter(cmd, "Action_id", action_id);
			AddParameter(cmd, "Sid", sid);
			AddParameter(cmd, "Deny", deny);
			
			tbl_tmp_security_aclsRow[] results = MapRecords(cmd);
			if (results.Length > 0)
				return results[0];
			return null;
		}
			

		///<summary>
		///Inserts a <see cref="tbl_tmp_security_aclsRow"/> object using a <see cref="IDbCommand"/> object.
		///</summary>
		///<param name="value">A <see cref="tbl_tmp_security_aclsRow"/> object.</param>
		public virtual void Insert(tbl_tmp_security_aclsRow value)
		{
			string cmdSql = 
				 @"INSERT INTO [dbo].[tbl_tmp_security_acls] ([SpId], [action_id], [sid], [deny], [change]) VALUES (" 
				+ _db.CreateSqlParameterName(SpIdColumnName) + ", " 
				+ _db.CreateSqlParameterName("Action_id") + ", " 
				+ _db.CreateSqlParameterName("Sid") + ", " 
				+ _db.CreateSqlParameterName("Deny") + ", " 
				+ _db.CreateSqlParameterName("Change") + ")";

			
			IDbCommand cmd = _db.CreateCommand(cmdSql);
			AddParameter(cmd, SpIdColumnName, value.SpId);
			AddParameter(cmd, "Action_id", value.Action_id);
			AddParameter(cmd, "Sid", value.Sid);
			AddParameter(cmd, "Deny", value.Deny);
			// DBNull.Value stands in for a missing change so that the column receives SQL NULL
			// rather than the row's default value.
			AddParameter(cmd, "Change", value.IsChangeNull ? DBNull.Value : (object) value.Change);
			
			cmd.ExecuteNonQuery();
			
		}
		///<summary>
		///Updates a <see cref="tbl_tmp_security_aclsRow"/> row with the values in the given <see cref="tbl_tmp_security_aclsRow"/> object.
		///</summary>
		/// <param name="value">A <see cref="tbl_tmp_security_aclsRow"/> object.</param>
		public virtual bool Update(tbl_tmp_security_aclsRow value)
		{

			// Only change is updated. All four key columns form the WHERE clause, so a key cannot
			// be changed through Update, and a false result means no row matched the key.
			string cmdSql = 
				 @"UPDATE [dbo].[tbl_tmp_security_acls] SET [change]=" + _db.CreateSqlParameterName("Change") + " WHERE " 
				+ "[SpId]=" + _db.CreateSqlParameterName(SpIdColumnName) 
				+ " AND [action_id]=" + _db.CreateSqlParameterName("Action_id") 
				+ " AND [sid]=" + _db.CreateSqlParameterName("Sid") 
				+ " AND [deny]=" + _db.CreateSqlParameterName("Deny");
			
			IDbCommand cmd = _db.CreateCommand(cmdSql);
			AddParameter(cmd, "Change", value.IsChangeNull ? DBNull.Value : (object) value.Change);
			AddParameter(cmd, SpIdColumnName, value.SpId);
			AddParameter(cmd, "Action_id", value.Action_id);
			AddParameter(cmd, "Sid", value.Sid);
			AddParameter(cmd, "Deny", value.Deny);
			
			return (0 != cmd.ExecuteNonQuery());
		}
		///<summary>
		///Updates a <see cref="DataTable"/> with data in a <see cref="DataTable"/>.
		///</summary>
		///<param name="table">A <see cref="DataTable"/> object with data to update.</param>
		public void Update(DataTable table)
		{
			Update(table, true);
		}
		
		///<summary>
		///Updates a <see cref="DataTable"/> with data in a <see cref="DataTable"/> and accepts any changes.
		///</summary>
		///<param name="table">A <see cref="DataTable"/> object with data to update.</param>
		///<param name="acceptChanges">A <see cref="System.Boolean"/> value indicating whether to accept changes after the insert/update/delete operation.</param>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// The loop runs backwards because AcceptChanges on a Deleted row removes it from Rows;
			// a forward index would then skip the following row.
			for (int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];
				switch (row.RowState) {
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// The key values of a Deleted row cannot be read, so the row is restored
						// first to read them. It is deleted again in finally so the table state
						// matches whether or not the database delete throws.
						row.RejectChanges();							
						try {
							// The key is read through the DataTable column names (Action_id, Sid,
							// Deny), not the database column names, so this only works on tables
							// shaped by CreateDataTable.
							DeleteByPrimaryKey( (int) row[SpIdColumnName], (string) row["Action_id"], (string) row["Sid"], (bool) row["Deny"] );
							
						} finally {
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
					// Unchanged and Detached rows are left alone.
					default:
						continue;
				}
			}
		}

		///<summary>
		///Deletes a single <see cref="tbl_tmp_security_aclsRow"/> row in the database using a <see cref="tbl_tmp_security_aclsRow"/> object.
		///</summary>
		///<param name="value">A <see cref="tbl_tmp_security_aclsRow"/> object.</param>
		public bool Delete(tbl_tmp_security_aclsRow value)
		{
			return DeleteByPrimaryKey(value.SpId, value.Action_id, value.Sid, value.Deny);
		}

		///<summary>
		///Deletes a row in the database by it's primary key using a <see cref="IDbCommand"/> object.
		///</summary>
		public virtual bool DeleteByPrimaryKey(int spId, string action_id, string sid, bool deny)
		{
			string whereSql = @""
				+ "[SpId]=" + _db.CreateSqlParameterName(SpIdColumnName)
				+ " AND [action_id]=" + _db.CreateSqlParameterName("Action_id")
				+ " AND [sid]=" + _db.CreateSqlParameterName("Sid")
				+ " AND [deny]=" + _db.CreateSqlParameterName("Deny");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, SpIdColumnName, spId);
			AddParameter(cmd, "Action_id", action_id);
			AddParameter(cmd, "Sid", sid);
			AddParameter(cmd, "Deny", deny);
			
			return (0 < cmd.ExecuteNonQuery());
		}
	
		///<summary>
		///Deletes a set of <see cref="tbl_tmp_security_aclsRow"/> rows given a <see cref="tbl_tmp_security_aclsRow"/> object.
		///</summary>
		///<returns>The number of rows affected.</returns>		
		public int Delete(string whereSql)
		{
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			return cmd.ExecuteNonQuery();
		}

		///<summary>
		///Gets a <see cref="IDbCommand"/> command object that performs a delete
		///operation on one or more rows in the <c>tbl_tmp_security_acls</c> table.
		///</summary>
		///<param name="whereSql">A formatted '<c>WHERE</c>' clause given to the delete command (must start with the '<c>WHERE</c>' keyword).</param>
		///<returns>A <see cref="IDbCommand"/> object.</returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string cmdSql = "DELETE FROM [dbo].[tbl_tmp_security_acls]";
			
			if (whereSql != null && whereSql.Length > 0)
				cmdSql += " WHERE " + whereSql;
			
			return _db.CreateCommand(cmdSql);
		}

		///<summary>
		///Deletes all rows related to the current database.
		///</summary>
		///<returns>The number of rows affected.</returns>		
		public int DeleteAll()
		{			
			// An empty clause leaves out WHERE, so every row in the table is deleted.
			return Delete("");
		}
		#endregion
		
		#region Protected Methods

		///<summary>
		///Maps one row from an <see cref="IDbCommand"/>  to an array of <see cref="tbl_tmp_security_aclsRow"/> objects.
		///</summary>
		protected tbl_tmp_security_aclsRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		///<summary>
		///Maps one row from an <see cref="IDataReader"/> to an array of <see cref="tbl_tmp_security_aclsRow"/> objects.
		///</summary>
		protected tbl_tmp_security_aclsRow[] MapRecords(IDataReader reader)
		{
			// This'll map all the records from the reader and create an array of them...
			int totalRecs = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecs);
			
		}
		///<summary>
		///Takes the current row from the given <see cref="IDataReader"/> and creates a new <see cref="tbl_tmp_security_aclsRow"/> object.
		///</summary>
		///<remarks>
		///The <see cref="IDataReader"/> caller is responsible for opening and closing the data reader object.
		///</remarks>
		protected virtual tbl_tmp_security_aclsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// A negative startIndex would start recordCount above zero and shift the window; a
			// negative length would return nothing. Both are rejected here instead.
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
				
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// The ordinals are looked up once before the loop. GetOrdinal throws if the SELECT
			// lacks any of these columns, so a custom command must return all five.
			int spIdColumnIndex = reader.GetOrdinal(SpIdColumnName);
			int action_idColumnIndex = reader.GetOrdinal(Action_idColumnName);
			int sidColumnIndex = reader.GetOrdinal(SidColumnName);
			int denyColumnIndex = reader.GetOrdinal(DenyColumnName);
			int changeColumnIndex = reader.GetOrdinal(ChangeColumnName);

			// arraylist to hold the records...
			ArrayList recordList = new ArrayList();
			
			// keeps count of how many records read in...
			int recordCount = -startIndex;
			
			while (reader.Read()) {
				// Count the record...
				recordCount++;
				
				// recordCount will be less than zero if the startIndex is
				// not zero.  We only start filling in the array once recordCount is
				// greater than zero...
				if ((recordCount > 0) && (recordCount <= length)) {
					tbl_tmp_security_aclsRow tmp_security_aclsRow = new tbl_tmp_security_aclsRow();
					recordList.Add(tmp_security_aclsRow);

					tmp_security_aclsRow.SpId = Convert.ToInt32(reader.GetValue(spIdColumnIndex));
					tmp_security_aclsRow.Action_id = Convert.ToString(reader.GetValue(action_idColumnIndex));
					tmp_security_aclsRow.Sid = Convert.ToString(reader.GetValue(sidColumnIndex));
					tmp_security_aclsRow.Deny = Convert.ToBoolean(reader.GetValue(denyColumnIndex));
					// change is the only nullable column. A null leaves the row's default in
					// place, which later makes IsChangeNull drive the DBNull written by Insert and
					// Update.
					if (!reader.IsDBNull(changeColumnIndex))
						tmp_security_aclsRow.Change = Convert.ToInt32(reader.GetValue(changeColumnIndex));

					// once the last requested record is filled in we stop,
					// unless the total record count is wanted.
					if (recordCount == length && totalRecordCount != 0) {
						break;
					}
				}
			}
			// only set the totalRecordCount if we need to...
			totalRecordCount = (totalRecordCount == 0) ? (recordCount + startIndex) : -1;

			return (tbl_tmp_security_aclsRow[]) (recordList.ToArray(typeof(tbl_tmp_security_aclsRow)));
		}
		
		///<summary>
		///Maps all the rows in an <see cref="IDbCommand"/> to a <see cref="DataTable"/>.
		///</summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}
		
		///<summary>
		///Maps all the rows in an <see cref="IDataReader"/> to a <see cref="DataTable"/>.
		///</summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Unlike MapRecords(IDataReader), this passes 0, so the DataTable path always reads to
			// the end and computes a total even though it is then thrown away.
			int totalRecs = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecs);
		}
		
		///<summary>
		///Maps all the rows in an <see cref="IDataReader"/> to a <see cref="DataTable"/> starting at <c>startIndex</c> and returning <c>length</c> number of rows.
		///</summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
				
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;

			// keeps count of how many records read in...
			int recordCount = -startIndex;
			
			DataTable table = CreateDataTable();
			
			table.BeginLoadData();
			// The values buffer is sized from the reader, but CreateDataTable defines five
			// columns. A SELECT * that returns more or differently ordered columns makes
			// LoadDataRow fail or misplace values.
			object[] values = new object[fieldCount];
			while (reader.Read()) {
				// Count the record...
				recordCount++;
				
				// recordCount will be less than zero if the startIndex is
				// not zero.  We only start filling in the array once recordCount is
				// greater than zero...
				if ((recordCount > 0) && (recordCount <= length)) {
					// load the values into the data object array
					reader.GetValues(values);
					// load the data object array into the data table
					table.LoadDataRow(values, true);

					// once the last requested record is filled in we stop,
					// unless the total record count is wanted.
					if (recordCount == length && totalRecordCount != 0) {
						break;
					}
				}
			}
			table.EndLoadData();
			// only set the totalRecordCount if we need to...
			totalRecordCount = (totalRecordCount == 0) ? (recordCount + startIndex) : -1;
			
			return table;
		}

		///<summary>
		///Maps a <see cref="DataRow"/> to a new <see cref="tbl_tmp_security_aclsRow"/> object.
		///</summary>
		protected virtual tbl_tmp_security_aclsRow MapRow(DataRow row)
		{
			tbl_tmp_security_aclsRow mappedObject = new tbl_tmp_security_aclsRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
				
			// Column lookups use the DataTable names built by CreateDataTable (SpId, Action_id,
			// ...). Null columns keep the row object's defaults.
			dataColumn = dataTable.Columns[SpIdColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.SpId = (int) row[dataColumn];
			dataColumn = dataTable.Columns["Action_id"];
			if(!row.IsNull(dataColumn))
				mappedObject.Action_id = (string) row[dataColumn];
			dataColumn = dataTable.Columns["Sid"];
			if(!row.IsNull(dataColumn))
				mappedObject.Sid = (string) row[dataColumn];
			dataColumn = dataTable.Columns["Deny"];
			if(!row.IsNull(dataColumn))
				mappedObject.Deny = (bool) row[dataColumn];
			dataColumn = dataTable.Columns["Change"];
			if(!row.IsNull(dataColumn))
				mappedObject.Change = (int) row[dataColumn];
			
			return mappedObject;
		}
		
		///<summary>
		///Creates a strongly typed <see cref="DataTable"/> object for results from the <c>tbl_tmp_security_acls</c> table.
		///</summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "tbl_tmp_security_acls";
			DataColumn column;
			column = table.Columns.Add(SpIdColumnName, typeof(System.Int32));
			column.AllowDBNull = false;
			column = table.Columns.Add("Action_id", typeof(System.String));
			column.Caption = "action_id";
			// These lengths and nullability rules are enforced by the DataTable while rows are
			// added, so oversize or missing values fail before any SQL runs.
			column.MaxLength = 64;
			column.AllowDBNull = false;
			column = table.Columns.Add("Sid", typeof(System.String));
			column.Caption = "sid";
			column.MaxLength = 256;
			column.AllowDBNull = false;
			column = table.Columns.Add("Deny", typeof(System.Boolean));
			column.Caption = "deny";
			column.AllowDBNull = false;
			column = table.Columns.Add("Change", typeof(System.Int32));
			column.Caption = "change";
			
			return table;
		}
		
		///<summary>
		///Adds a new instance of the <see cref="IDbDataParameter"/> class to the specified <see cref="IDbCommand"/>.
		///</summary>
		///<param name="cmd">The <see cref="IDbCommand"/> to add the parameter to.</param>
		///<param name="paramName">The name of the parameter.</param>
		///<param name="value">The value of the parameter.</param>
		///<returns>A <see cref="IDbDataParameter"/> object.</returns>
		///<exception cref="ArgumentException">The paramName was not valid.</exception>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			// The case labels must match the names used in CreateSqlParameterName calls; any other
			// name throws ArgumentException rather than adding an untyped parameter.
			switch(paramName)
			{
				case SpIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case "Action_id":
					return _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
				case "Sid":
					return _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
				case "Deny":
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				case "Change":
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
					
			}
			throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		}
		#endregion
	}
}
