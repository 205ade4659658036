using System;
using System.Data;

namespace PelteMex.Data.BuildDB {
	/// <summary>
	/// Holds the values of a single row of the <c>tbl_BuildInformation</c> table.
	/// </summary>
	[Serializable]
	public abstract class tbl_BuildInformationRow_Base {
		private int _BuildId;

		private int _NodeId;

		private int _ParentId;

		private int _NodeType;

		private DateTime _LastModifiedDate;

		private string _LastModifiedBy;

		private int _TempId;

		private bool _Required;

		public tbl_BuildInformationRow_Base() {
		}

		public int BuildId {
			get { return _BuildId; }
			set { _BuildId = value; }
		}

		public int NodeId {
			get { return _NodeId; }
			set { _NodeId = value; }
		}

		public int ParentId {
			get { return _ParentId; }
			set { _ParentId = value; }
		}

		public int NodeType {
			get { return _NodeType; }
			set { _NodeType = value; }
		}

		public DateTime LastModifiedDate {
			get { return _LastModifiedDate; }
			set { _LastModifiedDate = value; }
		}

		public string LastModifiedBy {
			get { return _LastModifiedBy; }
			set { _LastModifiedBy = value; }
		}

		public int TempId {
			get { return _TempId; }
			set { _TempId = value; }
		}

		public bool Required {
			get { return _Required; }
			set { _Required = value; }
		}
		
	}

	/// <summary>
	/// Provides data access methods for the <c>tbl_BuildInformation</c> table.
	/// </summary>
	public abstract class tbl_BuildInformationCollection_Base {
		#region Column name constants
		/// <summary>
		/// The column name for the BuildId field.
		/// </summary>
		public const string BuildIdColumnName = "BuildId";

		/// <summary>
		/// The column name for the NodeId field.
		/// </summary>
		public const string NodeIdColumnName = "NodeId";

		/// <summary>
		/// The column name for the ParentId field.
		/// </summary>
		public const string ParentIdColumnName = "ParentId";

		/// <summary>
		/// The column name for the NodeType field.
		/// </summary>
		public const string NodeTypeColumnName = "NodeType";

		/// <summary>
		/// The column name for the LastModifiedDate field.
		/// </summary>
		public const string LastModifiedDateColumnName = "LastModifiedDate";

		/// <summary>
		/// The column name for the LastModifiedBy field.
		/// </summary>
		public const string LastModifiedByColumnName = "LastModifiedBy";

		/// <summary>
		/// The column name for the TempId field.
		/// </summary>
		public const string TempIdColumnName = "TempId";

		/// <summary>
		/// The column name for the Required field.
		/// </summary>
		public const string RequiredColumnName = "Required";
		#endregion

		#region Private members
		private TfsBuild _db;
		#endregion
		
		public tbl_BuildInformationCollection_Base(TfsBuild db) {
			_db = db;
		}
		
		protected TfsBuild Database {
			get { return _db; }
		}
		
		/// <summary>
		/// Gets all tbl_BuildInformationRow records.
		/// </summary>
		/// <returns>A typed array.</returns>
		public virtual tbl_BuildInformationRow[] GetAll() {
			return MapRecords(CreateGetAllCommand());
		}
		
		/// <summary>
		/// Gets all tbl_BuildInformationRow records as a <see cref="DataTable"/>.
		/// </summary>
		/// <returns>A <see cref="DataTable"/>.</returns>
		public virtual DataTable GetAllAsDataTable() {
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		
		/// <returns>Returns a database command object prepared to run the <see cref="GetAll"/> query.</returns>
		protected virtual IDbCommand CreateGetAllCommand() {
			return CreateGetCommand(null, null);
		}


		/// <summary>
		/// Gets a single record from the database using the specified criteria.
		/// </summary>
		/// <param name="whereSql">A whereSql object that specifies the criteria for the query.</param>
		/// <returns>The requested row.</returns>
		public tbl_BuildInformationRow GetRow(string whereSql) {
			int totalRecordCount = -1;
			tbl_BuildInformationRow[] records = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (records.Length > 0)
				return records[0];
			return null;
		}

		/// <summary>
		/// Get the Latest Node Id Created From DB
		/// </summary>
		/// <returns>Return an integer</returns>
		public int GetLatestNodeID()
		{
			// This query returns the highest NodeId currently stored; the alias keeps the result
			// column named NodeId for the lookup below.
			string commandText = "SELECT Max(NodeId) AS NodeId FROM [dbo].[tbl_BuildInformation]"; 
			
			IDbCommand command = _db.CreateCommand(commandText); 
			
			using (IDataReader reader = _db.ExecuteReader(command)) 
			{
				reader.Read();
				// The value is converted through its string form before it is parsed as an int.
				return reader.IsDBNull(reader.GetOrdinal(NodeIdColumnName)) ? 0 : Convert.ToInt32(reader[NodeIdColumnName].ToString());
			}

		}
		/// <summary>
		/// Gets all tbl_BuildInformationRow records that match the specified criteria.
		/// </summary>
		/// <returns>A typed array.</returns>
		public tbl_BuildInformationRow[] GetAsArray(string whereSql, string orderBySql) {
			int totalRecordCount = -1; // indicates we don't want to pay attention to the totalRecordCount variable
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Gets all tbl_BuildInformationRow records that match the specified criteria and returns only the specified number of rows starting with the specified row number.
		/// </summary>
		/// <param name="startIndex">The first row to return.</param>
		/// <param name="length">The maximum number of rows to return.</param>
		/// <param name="totalRecordCount">The total number of records that match the critieria, regardless of the startIndex and length values specified.</param>
		/// <returns>A typed array.</returns>
		public virtual tbl_BuildInformationRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
		}

		/// <summary>
		/// Gets all tbl_BuildInformationRow records as a <see cref="DataTable"/> that match the specified criteria.
		/// </summary>
		/// <returns>A <see cref="DataTable"/>.</returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql) {
			int totalRecordCount = -1; // indicates we don't want to pay attention to the totalRecordCount variable
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets all tbl_BuildInformationRow records as a <see cref="DataTable"/> that match the specified criteria and returns only the specified number of rows starting with the specified row number.
		/// </summary>
		/// <param name="startIndex">The first row to return.</param>
		/// <param name="length">The maximum number of rows to return.</param>
		/// <param name="totalRecordCount">The total number of records that match the critieria, regardless of the startIndex and length values specified.</param>
		/// <returns>A <see cref="DataTable"/>.</returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
		}

	
		/// <returns>Returns a database command object prepared to run a SELECT query on the table.</returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
			string commandText = @"SELECT * FROM [dbo].[tbl_BuildInformation]";
			if (whereSql != null && whereSql.Length > 0)
				commandText += " WHERE " + whereSql;

			if (orderBySql != null && orderBySql.Length > 0)
				commandText += " ORDER BY " + orderBySql;

			return _db.CreateCommand(commandText);
		}

		/// <summary>
		/// Gets an instance of tbl_BuildInformationRow based on its primary key.
		/// </summary>
		/// <returns>An instance of tbl_BuildInformationRow populated with data from the database.</returns>
		public virtual tbl_BuildInformationRow GetByPrimaryKey(int NodeId)
		{
			// NodeId is bound as a parameter, not concatenated into the SQL text.
			string whereSql = "[NodeId]=" + _db.CreateSqlParameterName(NodeIdColumnName);
			IDbCommand command = CreateGetCommand(whereSql, null);
			AddParameter(command, NodeIdColumnName, NodeId);
			
			tbl_BuildInformationRow[] records = MapRecords(command);
			// Only the first match is returned; null is returned when none match.
			if (records.Length > 0) return records[0];
			return null;
		}

		/// <summary>
		/// Gets the rows with the specified Node Id.
		/// </summary>
		/// <returns>A typed array.</returns>
		public virtual tbl_BuildInformationRow[] GetByNodeID( int NodeId )
		{
		    return MapRecords(CreateGetByNodeIDCommand(NodeId));
		}
		
		/// <summary>
		/// Gets the rows with the specified Node Id.
		/// </summary>
		/// <returns>A <see cref="DataTable"/>.</returns>
		public virtual DataTable GetByNodeIDAsDataTable( int NodeId )
		{
		    return this.MapRecordsToDataTable(CreateGetByNodeIDCommand(NodeId));
		}

		/// <returns>Returns a database command object prepared to run the <see cref="GetByNodeID"/> query.</returns>
		protected virtual IDbCommand CreateGetByNodeIDCommand( int NodeId )
		{
			string whereSql = "";
			// This builds the same NodeId filter that GetByPrimaryKey uses.
			whereSql += "[NodeId]=" + _db.CreateSqlParameterName(NodeIdColumnName);
			
			IDbCommand command = CreateGetCommand(whereSql, null);
			AddParameter(command, NodeIdColumnName, NodeId);
			
			return command;
		}

		/// <summary>
		/// Inserts a single row into the database using the values in the specified instance of tbl_BuildInformationRow.
		/// </summary>
		/// <param name="value">The row to insert.</param>
		public virtual void Insert(tbl_BuildInformationRow value) {
			string commandText = 
				"INSERT INTO [dbo].[tbl_BuildInformation] ([BuildId], [NodeId], [ParentId], [NodeType], [LastModifiedDate], [LastModifiedBy], [TempId], [Required] ) VALUES (" +
					_db.CreateSqlParameterName(BuildIdColumnName) + ", " +
					_db.CreateSqlParameterName(NodeIdColumnName) + ", " +
					_db.CreateSqlParameterName(ParentIdColumnName) + ", " +
					_db.CreateSqlParameterName(NodeTypeColumnName) + ", " +
					_db.CreateSqlParameterName(LastModifiedDateColumnName) + ", " +
					_db.CreateSqlParameterName(LastModifiedByColumnName) + ", " +
					_db.CreateSqlParameterName(TempIdColumnName) + ", " +
					_db.CreateSqlParameterName(RequiredColumnName) +
				")";

			IDbCommand command = _db.CreateCommand(commandText);
			
			AddParameter(command, BuildIdColumnName, value.BuildId);
			AddParameter(command, NodeIdColumnName, value.NodeId);
			AddParameter(command, ParentIdColumnName, value.ParentId);
			AddParameter(command, NodeTypeColumnName, value.NodeType);
			AddParameter(command, LastModifiedDateColumnName, value.LastModifiedDate);
			AddParameter(command, LastModifiedByColumnName, value.LastModifiedBy);
			AddParameter(command, TempIdColumnName, value.TempId);
			AddParameter(command, RequiredColumnName, value.Required);
			

			// Identity insert is switched on so the INSERT can write the caller's own key values
			// into the identity column. The order matters: ON must run before the insert, and OFF
			// after it.
			IDbCommand GetNodeCommand =_db.CreateCommand("SET IDENTITY_INSERT [tbl_BuildInformation] ON");
			GetNodeCommand.ExecuteNonQuery();

			command.ExecuteNonQuery();


			// Identity insert is switched off again once the row is written.
			GetNodeCommand = _db.CreateCommand("SET IDENTITY_INSERT [tbl_BuildInformation] OFF");

			GetNodeCommand.ExecuteNonQuery();

			
		}

		/// <summary>
		/// Updates the database with the values in the specified instance of tbl_BuildInformationRow.
		/// </summary>
		/// <param name="value">The row to update.</param>
		/// <returns>True if the operation was successful; otherwise, false.</returns>
		public virtual bool Update(tbl_BuildInformationRow value) {
			string commandText = 
				"UPDATE [dbo].[tbl_BuildInformation] SET [BuildId]=" + _db.CreateSqlParameterName(BuildIdColumnName) + ", [ParentId]=" + _db.CreateSqlParameterName(ParentIdColumnName) + ", [NodeType]=" + _db.CreateSqlParameterName(NodeTypeColumnName) + ", [LastModifiedDate]=" + _db.CreateSqlParameterName(LastModifiedDateColumnName) + ", [LastModifiedBy]=" + _db.CreateSqlParameterName(LastModifiedByColumnName) + ", [TempId]=" + _db.CreateSqlParameterName(TempIdColumnName) + ", [Required]=" + _db.CreateSqlParameterName(RequiredColumnName) +
				" WHERE " + "[NodeId]=" + _db.CreateSqlParameterName(NodeIdColumnName);
			IDbCommand command = _db.CreateCommand(commandText);
			
			AddParameter(command, BuildIdColumnName, value.BuildId);
			AddParameter(command, ParentIdColumnName, value.ParentId);
			AddParameter(command, NodeTypeColumnName, value.NodeType);
			AddParameter(command, LastModifiedDateColumnName, value.LastModifiedDate);
			AddParameter(command, LastModifiedByColumnName, value.LastModifiedBy);
			AddParameter(command, TempIdColumnName, value.TempId);
			AddParameter(command, RequiredColumnName, value.Required);
			AddParameter(command, NodeIdColumnName, value.NodeId);
			

			// Returns true when at least one row matched the given NodeId.
			return (0 != command.ExecuteNonQuery());
		}
	
		
		
		/// <summary>
		/// Updates and deletes rows in the table based on adds and changes in the specified
		/// DataTable.  This method assumes that the schema of the DataTable matches that of the tbl_BuildInformation
		/// table.
		/// </summary>
		/// <param name="table">A <see cref="DataTable"/> with the same schema as the tbl_BuildInformation table.</param>
		public void Update(DataTable table) {
			Update(table, true);
		}

		/// <summary>
		/// Updates and deletes rows in the table based on adds and changes in the specified
		/// DataTable.  This method assumes that the schema of the DataTable matches that of the tbl_BuildInformation
		/// table.
		/// </summary>
		/// <param name="table">A <see cref="DataTable"/> with the same schema as the tbl_BuildInformation table.</param>
		/// <param name="acceptChanges">Specifies whether the changes made to the DataTable should be accepted in the DataTable.</param>
		public virtual void Update(DataTable table, bool acceptChanges) {
			DataRowCollection rows = table.Rows;
			
			// Go backwards to help avoid cosistency errors.
			for (int i = rows.Count - 1; i >= 0; i--) {
				DataRow row = rows[i];
				
				switch (row.RowState) { 
					// An added row is inserted with the key values it holds, and that insert goes
					// through identity insert.
					case DataRowState.Added:
						Insert(MapRow(row));
						
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A deleted DataRow cannot be read, so its changes are rolled back first
						// to recover the NodeId key.
						row.RejectChanges(); // returns to current state to read original primary key
						try {
							DeleteByPrimaryKey((int)row[NodeIdColumnName]);
						} finally {
							// This runs in finally so the row returns to the Deleted state even if
							// the database delete throws.
							row.Delete();
						}
					
						// AcceptChanges on a deleted row removes it from the table, so the row
						// index must not be reused after this point.
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Modified:
						// The key comes from the row's current NodeId, and that column is not part
						// of SET, so a changed key targets a different row.
						Update(MapRow(row));
					
						if (acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}


		/// <summary>
		/// Deletes a single row in the database using the primary key values in the specified instance of tbl_BuildInformationRow.
		/// </summary>
		/// <param name="value">The row to delete.</param>
		/// <returns>True if the operation was successful; otherwise, false.</returns>
		public bool Delete(tbl_BuildInformationRow value) {
			return DeleteByPrimaryKey(value.NodeId);
		}


		/// <summary>
		/// Deletes a single row in the database based on primary key.
		/// </summary>
		/// <returns>True if the operation was successful; otherwise, false.</returns>
		public virtual bool DeleteByPrimaryKey(int NodeId)
		{
			string whereSql = "[NodeId]=" + _db.CreateSqlParameterName(NodeIdColumnName);
			IDbCommand command = CreateDeleteCommand(whereSql);
			AddParameter(command, NodeIdColumnName, NodeId);			

			// Returns false when no row has this NodeId.
			return (0 < command.ExecuteNonQuery());
		}

		/// <summary>
		/// Delete rows from the tbl_BuildInformation table by Node Id 
		/// </summary>
		/// <returns>Returns the number of rows affected.</returns>
		public int DeleteByNodeID( int NodeId )
		{
		    return CreateDeleteByNodeIDCommand(NodeId).ExecuteNonQuery();
		}
		
		/// <returns>Returns a database command object prepared to run the <see cref="DeleteByNodeID"/> query.</returns>
		protected virtual IDbCommand CreateDeleteByNodeIDCommand( int NodeId )
		{
			string whereSql = "";
			// This is the same NodeId filter that DeleteByPrimaryKey uses, but here the count of
			// affected rows is returned.
			whereSql += "[NodeId]=" + _db.CreateSqlParameterName(NodeIdColumnName);
		    
		    IDbCommand command = CreateDeleteCommand(whereSql);
			AddParameter(command, NodeIdColumnName, NodeId);
			
			return command;		
		}

		/// <summary>
		/// Deletes records that match the specified criteria.
		/// </summary>
		/// <returns>Returns the number of rows affected.</returns>
		public int Delete(string whereSql) {
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		
		/// <returns>Returns a database command object prepared to run the <see cref="Delete"/> query.</returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
			string commandText = @"DELETE FROM [dbo].[tbl_BuildInformation]";
			if (whereSql != null && whereSql.Length > 0)
				commandText += " WHERE " + whereSql;
			return _db.CreateCommand(commandText);
		}
		
		/// <summary>
		/// Deletes all rows in the tbl_BuildInformation table.
		/// </summary>
		/// <returns>Returns the number of rows affected.</returns>
		public int DeleteAll(){
			return Delete("");
		}
		

		#region Helper methods

		/// <summary>
		/// Maps all records from the <see cref="IDataReader"/> to an array of type <see cref="tbl_BuildInformationRow"/>.
		/// </summary>
		/// <returns>A typed array.</returns>
		protected tbl_BuildInformationRow[] MapRecords(IDbCommand command) {
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecords(reader);
		}

		/// <summary>
		/// Maps all records from the <see cref="IDataReader"/> to an array of type <see cref="tbl_BuildInformationRow"/>.
		/// </summary>
		/// <param name="reader">An open <see cref="IDataReader"/>.</param>
		/// <returns>A typed array</returns>
		protected tbl_BuildInformationRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps a specified number of rows from the current position of the <see cref="IDataReader"/> to an array of type <see cref="tbl_BuildInformationRow"/>, starting at the specified record number.
		/// </summary>
		/// <param name="reader">An open <see cref="IDataReader"/>.</param>
		/// <param name="startIndex">The first row to return.</param>
		/// <param name="length">The maximum number of rows to return.</param>
		/// <param name="totalRecordCount">The total number of records that match the critieria, regardless of the startIndex and length values specified.</param>
		/// <returns>A typed array</returns>
		protected virtual tbl_BuildInformationRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Sanity-check parameters
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			
			int BuildIdColumnIndex = reader.GetOrdinal(BuildIdColumnName);
			int NodeIdColumnIndex = reader.GetOrdinal(NodeIdColumnName);
			int ParentIdColumnIndex = reader.GetOrdinal(ParentIdColumnName);
			int NodeTypeColumnIndex = reader.GetOrdinal(NodeTypeColumnName);
			int LastModifiedDateColumnIndex = reader.GetOrdinal(LastModifiedDateColumnName);
			int LastModifiedByColumnIndex = reader.GetOrdinal(LastModifiedByColumnName);
			int TempIdColumnIndex = reader.GetOrdinal(TempIdColumnName);
			int RequiredColumnIndex = reader.GetOrdinal(RequiredColumnName);
			
			System.Collections.ArrayList retval = new System.Collections.ArrayList();
			// absoluteIndex counts rows relative to startIndex: a row is kept only while
			// absoluteIndex is in 1..length. With startIndex 10 and length 5, the 11th to 15th
			// rows read are returned.
			int absoluteIndex = -startIndex; // Set up so that the first increment gives 0.
			while (reader.Read()) {
				// Only start tracking which item number we're on when we've reached the start of the items the caller wanted.
				// This allows for lazy evaluation of rows.
				++absoluteIndex;
				if (absoluteIndex > 0 && absoluteIndex <= length) {
					tbl_BuildInformationRow record = new tbl_BuildInformationRow();
					retval.Add(record);
					
					// A DBNull value leaves the field at its type's default, such as 0, false,
					// null or DateTime.MinValue.
					if (!reader.IsDBNull(BuildIdColumnIndex))
						record.BuildId = Convert.ToInt32(reader.GetValue(BuildIdColumnIndex));
					if (!reader.IsDBNull(NodeIdColumnIndex))
						record.NodeId = Convert.ToInt32(reader.GetValue(NodeIdColumnIndex));
					if (!reader.IsDBNull(ParentIdColumnIndex))
						record.ParentId = Convert.ToInt32(reader.GetValue(ParentIdColumnIndex));
					if (!reader.IsDBNull(NodeTypeColumnIndex))
						record.NodeType = Convert.ToInt32(reader.GetValue(NodeTypeColumnIndex));
					if (!reader.IsDBNull(LastModifiedDateColumnIndex))
						record.LastModifiedDate = Convert.ToDateTime(reader.GetValue(LastModifiedDateColumnIndex));
					if (!reader.IsDBNull(LastModifiedByColumnIndex))
						record.LastModifiedBy = Convert.ToString(reader.GetValue(LastModifiedByColumnIndex));
					if (!reader.IsDBNull(TempIdColumnIndex))
						record.TempId = Convert.ToInt32(reader.GetValue(TempIdColumnIndex));
					if (!reader.IsDBNull(RequiredColumnIndex))
						record.Required = Convert.ToBoolean(reader.GetValue(RequiredColumnIndex));
						

					// If we only want one page, quit if we've reached it.
					if (absoluteIndex == length && totalRecordCount != 0)
						break;
				}
			} // while (reader.Read())

			// A totalRecordCount of 0 on entry becomes the number of rows read. For example, 20 +
			// 10 = 30 rows with startIndex 10. Any other entry value comes back as -1.
			totalRecordCount = (totalRecordCount == 0) ? absoluteIndex + startIndex : -1;
			
			return (tbl_BuildInformationRow[])retval.ToArray(typeof(tbl_BuildInformationRow));
		} // MapRecords


		/// <summary>
		/// Maps all records from the <see cref="IDataReader"/> to a <see cref="DataTable"/>.
		/// </summary>
		/// <returns>A <see cref="DataTable"/></returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command) {
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecordsToDataTable(reader);
		}

		/// <summary>
		/// Maps all records from the <see cref="IDataReader"/> to a <see cref="DataTable"/>.
		/// </summary>
		/// <param name="reader">An open <see cref="IDataReader"/>.</param>
		/// <returns>A <see cref="DataTable"/>.</returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps a specified number of rows from the current position of the <see cref="IDataReader"/> to a <see cref="DataTable"/>, starting at the specified record number.
		/// </summary>
		/// <param name="reader">An open <see cref="IDataReader"/>.</param>
		/// <param name="startIndex">The first row to return.</param>
		/// <param name="length">The maximum number of rows to return.</param>
		/// <param name="totalRecordCount">The total number of records that match the critieria, regardless of the startIndex and length values specified.</param>
		/// <returns>A <see cref="DataTable"/></returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Sanity-check parameters
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;

			int absoluteIndex = -startIndex; // Set up so that the first increment gives 0.
			DataTable dataTable = CreateDataTable();
			dataTable.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read()) {
				// Only start tracking which item number we're on when we've reached the start of the items the caller wanted.
				// This allows for lazy evaluation of rows.
				++absoluteIndex;
				if (absoluteIndex > 0 && absoluteIndex <= length) {
					reader.GetValues(values);
					// LoadDataRow fills columns by position, so the column order from
					// CreateDataTable must match the column order returned by SELECT *.
					dataTable.LoadDataRow(values, true);

					// If we only want one page, quit if we've reached it.
					if (absoluteIndex == length && totalRecordCount != 0)
						break;
				}
			}
			dataTable.EndLoadData();

			// Only an entry value of 0 yields the row total.
			totalRecordCount = (totalRecordCount == 0) ? absoluteIndex + startIndex : -1;

			return dataTable;
		} // MapRecordsToDataTable
			

		/// <summary>
		/// Maps the current record in the <see cref="DataRow"/> to an instance of type <see cref="tbl_BuildInformationRow"/>.
		/// </summary>
		/// <param name="row">The <see cref="DataRow"/> to map.</param>
		/// <returns>A typed instance.</returns>
		protected virtual tbl_BuildInformationRow MapRow(DataRow row) {
			tbl_BuildInformationRow mappedObject = new tbl_BuildInformationRow();
			DataTable dataTable = row.Table;
			
			DataColumn dataColumn = dataTable.Columns[BuildIdColumnName];
			// The direct casts require column types that match CreateDataTable; rows filled from
			// another schema throw InvalidCastException.
			if (!row.IsNull(dataColumn))
				mappedObject.BuildId = (int)row[dataColumn];
				
			dataColumn = dataTable.Columns[NodeIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.NodeId = (int)row[dataColumn];
				
			dataColumn = dataTable.Columns[ParentIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ParentId = (int)row[dataColumn];
				
			dataColumn = dataTable.Columns[NodeTypeColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.NodeType = (int)row[dataColumn];
				
			dataColumn = dataTable.Columns[LastModifiedDateColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.LastModifiedDate = (DateTime)row[dataColumn];
				
			dataColumn = dataTable.Columns[LastModifiedByColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.LastModifiedBy = (string)row[dataColumn];
				
			dataColumn = dataTable.Columns[TempIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.TempId = (int)row[dataColumn];
				
			dataColumn = dataTable.Columns[RequiredColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Required = (bool)row[dataColumn];
			
			return mappedObject;
		}

		/// <summary>
		/// Creates a new <see cref="DataTable"/> that matches the schema for the <c>tbl_BuildInformation</c> table.
		/// </summary>
		/// <returns>A strongly-typed <see cref="DataTable"/>.</returns>
		protected virtual DataTable CreateDataTable() {
			DataTable dataTable = new DataTable();
			dataTable.TableName = "tbl_BuildInformation";
			
			DataColumn dataColumn;
			
			// BuildId and TempId are marked read-only, and BuildId is also unique and
			// auto-incrementing, so table edits cannot set those values directly.
			dataColumn = dataTable.Columns.Add(BuildIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			dataColumn.Unique = true;
			dataColumn.AutoIncrement = true;
			dataColumn = dataTable.Columns.Add(NodeIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(ParentIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(NodeTypeColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(LastModifiedDateColumnName, typeof(DateTime));
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(LastModifiedByColumnName, typeof(string));
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(TempIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			// Required is the only column that allows DBNull.
			dataColumn = dataTable.Columns.Add(RequiredColumnName, typeof(bool));

			return dataTable;
		}

		/// <summary>
		/// Adds a new parameter to the command.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
			// Each known column is mapped to its DbType. Any other name throws, so new columns
			// must be added to this switch.
			switch (paramName) {
				case BuildIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case NodeIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case ParentIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case NodeTypeColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case LastModifiedDateColumnName:
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case LastModifiedByColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case TempIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case RequiredColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}

		#endregion // Helper methods
	} // class tbl_BuildInformationCollection_Base

	/// <summary>
	/// Strongly-typed collection of <see cref="tbl_BuildInformationRow"/> objects.
	/// </summary>
	public class tbl_BuildInformationCollection : tbl_BuildInformationCollection_Base {
	
		/// <summary>
		/// The internal constructor limits creation to this assembly; instances share the TfsBuild
		/// passed in.
		/// </summary>
		internal tbl_BuildInformationCollection(TfsBuild db) : base(db) {}
		
		/*
		 * Place business methods into this class so that they won't be overwritten by the code generator.
		 */
	}
}
