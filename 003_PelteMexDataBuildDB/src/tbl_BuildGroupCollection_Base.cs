using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Implements the access to the tbl_BuildGroup table.
	/// </summary>	
	public abstract class tbl_BuildGroupCollection_Base
	{
		/// <summary>
		/// This is a list of the fields in the tbl_BuildGroup table.
		/// <para>[GroupId], [TeamProject], [GroupPath], [GroupName], [Description]</para>
		/// </summary>
		public const string GroupIdColumnName = "GroupId";
		public const string TeamProjectColumnName = "TeamProject";
		public const string GroupPathColumnName = "GroupPath";
		public const string GroupNameColumnName = "GroupName";
		public const string DescriptionColumnName = "Description";
		
		#region Constructor(s)
		private TfsBuild _db;
		public tbl_BuildGroupCollection_Base(TfsBuild db)
		{
			_db = db;
		}
		protected TfsBuild Database
		{
			get { return _db; }
		}
		#endregion

		#region GetAll
		/// <summary>
		/// Gets all records as an array.
		/// </summary>
		/// <returns>An array of records.</returns>
		public virtual tbl_BuildGroupRow[] GetAll()
        {
			return MapRecords(CreateGetAllCommand());
		}
		/// <summary>
		/// Gets all records as a DataTable.
		/// </summary>
		/// <returns>A DataTable of records.</returns>
		public virtual System.Data.DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		/// <summary>
		/// Gets the IDbCommand used by the GetAll methods.
		/// </summary>
		/// <returns>An IDbCommand with the CommandText set.</returns>
		protected virtual System.Data.IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}
		#endregion

		#region Get
		/// <summary>
		/// Gets the row indicated by the specified WHERE clause.
		/// </summary>
		public tbl_BuildGroupRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			// The value -1 means no total is wanted, so reading stops after the first matching
			// record.
			tbl_BuildGroupRow[] recordset = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return recordset.Length > 0 ? recordset[0] : null;
		}
		/// <summary>
		/// Gets an array of records using the specified SQL WHERE clause.
		/// </summary>
		/// <param name="whereSql">The Sql WHERE clause to be used to select the records.</param>
		/// <param name="orderBySql">The Sql ORDER BY clause to be used to sort the records.</param>
		public tbl_BuildGroupRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}
		/// <summary>
		/// Gets an array of records using the specified WHERE clause, ORDER BY clause, and start row.
		/// </summary>
		/// <param name="whereSql">The Sql WHERE clause to be used to select the records.</param>
		/// <param name="orderBySql">The Sql ORDER BY clause to be used to sort the records.</param>
		/// <param name="startIndex">The zero-based row index at which to start building the recordset.</param>
		/// <param name="length">The maximum number of records to be within the recordset.</param>
		/// <param name="totalRecordCount">An out parameter to hold the total record count.</param>
		public virtual tbl_BuildGroupRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
        {
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
            {
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}
		/// <summary>
		/// Gets the records selected by the specified WHERE and ORDER BY clauses as a DataTable.
		/// </summary>
		/// <returns>A DataTable of records.</returns>
		public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}
		/// <summary>
		/// Gets a recordset as a DataTable using the specified WHERE clause, ORDER BY clause, start row, and maximum records.
		/// </summary>
		/// <param name="whereSql">The Sql WHERE clause to be used to select the records.</param>
		/// <param name="orderBySql">The Sql ORDER BY clause to be used to sort the records.</param>
		/// <param name="startIndex">The zero-based row index at which to start building the recordset.</param>
		/// <param name="length">The maximum number of records to be within the recordset.</param>
		/// <param name="totalRecordCount">An out parameter to hold the total record count.</param>
		public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}
		/// <summary>
		/// Gets the IDbCommand used by the Get methods.
		/// </summary>
		/// <returns>An IDbCommand with the CommandText set.</returns>
		protected virtual System.Data.IDbCommand CreateGetCommand(string whereSql, string orderBySql)
        {
			string sql = "SELECT * FROM [dbo].[tbl_BuildGroup]";
			// A null or empty clause leaves out the WHERE keyword. The clause text is inserted as
			// given, so callers must supply valid SQL.
			if (whereSql != null && whereSql.Length > 0)
            {
				sql = sql + " WHERE " + whereSql;
			}
			if (orderBySql != null && orderBySql.Length > 0)
            {
				sql = sql + " ORDER BY " + orderBySql;
			}
			return _db.CreateCommand(sql);
		}
		/// <summary>
		/// Gets a record of data using the primary key.
		/// </summary>
		public virtual tbl_BuildGroupRow GetByPrimaryKey(string TeamProject, string GroupPath, string GroupName)
        {
			// The parameter names are concatenated with spaces around AND so that each parameter
			// name stays a separate token.
			string filterExpression = "[TeamProject]=" + _db.CreateSqlParameterName(TeamProjectColumnName) + " AND [GroupPath]=" + _db.CreateSqlParameterName(GroupPathColumnName) + " AND [GroupName]=" + _db.CreateSqlParameterName(GroupNameColumnName);
			IDbCommand command = CreateGetCommand(filterExpression, null);
			AddParameter(command, TeamProjectColumnName, TeamProject);
			AddParameter(command, GroupPathColumnName, GroupPath);
			AddParameter(command, GroupNameColumnName, GroupName);
			tbl_BuildGroupRow[] records = MapRecords(command);
			return records.Length > 0 ? records[0] : null;
		}
		/// <summary>
		/// Gets records from the database using the GroupID as a filter.
		/// </summary>
		public virtual tbl_BuildGroupRow[] GetByGroupID(int GroupID)
        {
			return MapRecords(CreateGetByGroupIDCommand(GroupID));
		}
		/// <summary>
		/// Gets records from the database using the GroupID as a filter.
		/// </summary>
		public virtual System.Data.DataTable GetByGroupIDAsDataTable(int GroupID)
        {
			return MapRecordsToDataTable(CreateGetByGroupIDCommand(GroupID));
		}
		/// <summary>
		/// Gets the IDbCommand used to select data in the table using the GroupID as a filter.
		/// </summary>
		protected virtual System.Data.IDbCommand CreateGetByGroupIDCommand(int GroupID)
		{
			string whereSql = "";
			whereSql = whereSql + "[GroupID]=" + _db.CreateSqlParameterName(GroupIdColumnName);
			IDbCommand command = CreateGetCommand(whereSql, null);
			AddParameter(command, GroupIdColumnName, GroupID);
			return command;
		}
		#endregion

		#region Insert
		/// <summary>
		/// Inserts a record into the database.
		/// </summary>
		public virtual void Insert(tbl_BuildGroupRow value)
        {
			string sql = "INSERT INTO [dbo].[tbl_BuildGroup] ([TeamProject], [GroupPath], [GroupName], [Description] ) VALUES (" 
                + _db.CreateSqlParameterName(TeamProjectColumnName) + ", " 
                + _db.CreateSqlParameterName(GroupPathColumnName) + ", " 
                + _db.CreateSqlParameterName(GroupNameColumnName) + ", " 
                + _db.CreateSqlParameterName(DescriptionColumnName) + ");"
                + "SELECT @@IDENTITY";
			IDbCommand command = _db.CreateCommand(sql);
			AddParameter(command, TeamProjectColumnName, value.TeamProject);
			AddParameter(command, GroupPathColumnName, value.GroupPath);
			AddParameter(command, GroupNameColumnName, value.GroupName);
			AddParameter(command, DescriptionColumnName, value.Description);
			// SELECT @@IDENTITY returns the last identity made on the connection, which is stored
			// as the new GroupId.
			value.GroupId = Convert.ToInt32(command.ExecuteScalar());
		}
		#endregion

		#region Update
		/// <summary>
		/// Updates a record in the database.
		/// </summary>
		public virtual bool Update(tbl_BuildGroupRow value)
        {
			string sql = "UPDATE [dbo].[tbl_BuildGroup] SET [TeamProject]=" + _db.CreateSqlParameterName(TeamProjectColumnName) + ",[GroupPath]=" + _db.CreateSqlParameterName(GroupPathColumnName) + ",[GroupName]=" + _db.CreateSqlParameterName(GroupNameColumnName) + ",[Description]=" + _db.CreateSqlParameterName(DescriptionColumnName) + " WHERE [GroupId]=" + _db.CreateSqlParameterName(GroupIdColumnName);
			IDbCommand command = _db.CreateCommand(sql);
			AddParameter(command, TeamProjectColumnName, value.TeamProject);
			AddParameter(command, GroupPathColumnName, value.GroupPath);
			AddParameter(command, GroupNameColumnName, value.GroupName);
			AddParameter(command, DescriptionColumnName, value.Description);
			AddParameter(command, GroupIdColumnName, value.GroupId);
			// This returns true when at least one row matched the GroupId.
			return 0 != command.ExecuteNonQuery();
		}
		/// <summary>
		/// Updates records in the database using a DataTable.
		/// </summary>
		public void Update(System.Data.DataTable table)
		{
			Update(table, true);
		}
		/// <summary>
		/// Updates records in the database using a Data.DataTable.
		/// </summary>
		/// <param name="table">A DataTable of records.</param>
		/// <param name="acceptChanges">A boolean indicating whether or not to AcceptChanges to any modified records.</param>
		public virtual void Update(System.Data.DataTable table, bool acceptChanges)
		{
			System.Data.DataRowCollection rows = table.Rows;
			// The loop walks backwards so the row collection can be changed during the loop. A
			// Deleted row that is accepted is removed from Rows.
			for (int index = rows.Count - 1; index >= 0; index--)
            {
				System.Data.DataRow row = rows[index];
				switch (row.RowState)
                {
					case DataRowState.Added:
						// Insert writes the new identity into the mapped object only. The DataRow
						// keeps its own GroupId.
						Insert(MapRow(row));
						if (acceptChanges)
						{
							row.AcceptChanges();
						}
						break;
					case DataRowState.Deleted:
						// we must reject the change first
						row.RejectChanges();
						try { DeleteByPrimaryKey((string)row[TeamProjectColumnName], (string)row[GroupPathColumnName], (string)row[GroupNameColumnName]); }
						finally { row.Delete(); }
						if (acceptChanges)
						{
							row.AcceptChanges();
						}
						break;
					case DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges)
						{
							row.AcceptChanges();
						}
						break;
                }
			}
		}
		#endregion

		#region Delete
		public bool Delete(tbl_BuildGroupRow value) { return DeleteByPrimaryKey(value.TeamProject, value.GroupPath, value.GroupName); }
		/// <summary>
		/// Deletes a single row in the database using the primary key.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(string Teamproject, string GroupPath, string GroupName)
		{
			// The row is matched on the three key columns, not on GroupId.
			string whereSql = "[Teamproject]=" + _db.CreateSqlParameterName(TeamProjectColumnName) + " AND [GroupPath]=" + _db.CreateSqlParameterName(GroupPathColumnName) + " AND [GroupName]=" + _db.CreateSqlParameterName(GroupNameColumnName);
			IDbCommand command = CreateDeleteCommand(whereSql);
			AddParameter(command, TeamProjectColumnName, Teamproject);
			AddParameter(command, GroupPathColumnName, GroupPath);
			AddParameter(command, GroupNameColumnName, GroupName);
			return 0 < command.ExecuteNonQuery();
		}
		/// <summary>
		/// Deletes records from the database using the GroupID as a filter.
		/// </summary>
		public int DeleteByGroupID(int GroupID)
		{
			return CreateDeleteByGroupIDCommand(GroupID).ExecuteNonQuery();
		}
		/// <summary>
		/// Gets the IDbCommand used to delete records in the table using the GroupID as a filter.
		/// </summary>
		protected virtual System.Data.IDbCommand CreateDeleteByGroupIDCommand(int GroupID)
		{
			string whereSql = "";
			whereSql = whereSql + "[GroupID]=" + _db.CreateSqlParameterName(GroupIdColumnName);
			IDbCommand command = CreateDeleteCommand(whereSql);
			AddParameter(command, GroupIdColumnName, GroupID);
			return command;
		}
		/// <summary>
		/// Deletes records from the database using a sql where clause.
		/// </summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		/// <summary>
		/// Gets the IDbCommand used by the Delete methods.
		/// </summary>
		protected virtual System.Data.IDbCommand CreateDeleteCommand(string whereSql)
        {
			string sql = "DELETE FROM [dbo].[tbl_BuildGroup]";
			if (whereSql != null && whereSql.Length > 0)
            {
				sql = sql + " WHERE " + whereSql;
			}
			return _db.CreateCommand(sql);
		}
		/// <summary>
		/// Deletes all rows.
		/// </summary>
		public int DeleteAll()
		{
			// An empty clause leaves out WHERE, so every row in the table is deleted.
			return Delete("");
		}
		#endregion

		#region Map functions
		/// <summary>
		/// Maps IDataRecords to an array tbl_BuildGroupRow.
		/// </summary>
		protected tbl_BuildGroupRow[] MapRecords(System.Data.IDbCommand command)
        {
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Maps IDataRecords to an array tbl_BuildGroupRow.
		/// </summary>
		protected tbl_BuildGroupRow[] MapRecords(System.Data.IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps IDataRecords to an array tbl_BuildGroupRow.
		/// </summary>
		/// <param name="reader">The <see cref="IDataReader"/> from which to map records.</param>
        /// <param name="startIndex">The zero-based record to start at.</param>
        /// <param name="length">The number of records to map (starting at startIndex)</param>
        /// <param name="totalRecordCount">The out parameter to hold the total amount of records.</param>
        protected virtual tbl_BuildGroupRow[] MapRecords(System.Data.IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
			if(startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if(length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			// Looking up the ordinals by name means the column order in the result set does not
			// matter.
			int groupIdColumnIndex = reader.GetOrdinal(GroupIdColumnName);
			int projectColumnIndex = reader.GetOrdinal(TeamProjectColumnName);
			int groupPathColumnIndex = reader.GetOrdinal(GroupPathColumnName);
			int groupNameColumnIndex = reader.GetOrdinal(GroupNameColumnName);
			int descriptionColumnIndex = reader.GetOrdinal(DescriptionColumnName);
			ArrayList recordList = new ArrayList();
			// Starting at minus startIndex, the counter reaches 1 on the first wanted record. With
			// startIndex 2 and length 3, records 3 to 5 of the result are mapped (counter values 1
			// to 3).
			int currentIndex = 0 - startIndex;
			while (reader.Read())
            {
				currentIndex++;
				if(currentIndex > 0 && currentIndex <= length)
				{
					tbl_BuildGroupRow newRow = new tbl_BuildGroupRow();
					recordList.Add(newRow);
					// DBNull columns are skipped and keep the default value of tbl_BuildGroupRow.
					if(!reader.IsDBNull(groupIdColumnIndex))
                    {
						newRow.GroupId = Convert.ToInt32(reader.GetValue(groupIdColumnIndex));
					}
					if(!reader.IsDBNull(projectColumnIndex))
                    {
						newRow.TeamProject = Convert.ToString(reader.GetValue(projectColumnIndex));
					}
					if(!reader.IsDBNull(groupPathColumnIndex))
                    {
						newRow.GroupPath = Convert.ToString(reader.GetValue(groupPathColumnIndex));
					}
					if(!reader.IsDBNull(groupNameColumnIndex))
                    {
						newRow.GroupName = Convert.ToString(reader.GetValue(groupNameColumnIndex));
					}
					if(!reader.IsDBNull(descriptionColumnIndex))
                    {
						newRow.Description = Convert.ToString(reader.GetValue(descriptionColumnIndex));
					}
					// A caller passes 0 in totalRecordCount to ask for a full count. In that case
					// the loop keeps reading past the page so that every row is counted; any other
					// value stops reading at the last wanted record.
					if(currentIndex == length && totalRecordCount != 0)
						break;
				}
			}
			// After a full read the counter equals rowsRead minus startIndex, so adding startIndex
			// back gives the number of rows matched. For example, 10 rows read with startIndex 2
			// gives 8 + 2 = 10. Without a full count the result is -1.
			totalRecordCount = totalRecordCount == 0 ? currentIndex + startIndex : -1;
			return (tbl_BuildGroupRow[]) recordList.ToArray(typeof(tbl_BuildGroupRow));
		}

		/// <summary>
		/// Maps IDataRecords to a DataTable.
		/// </summary>
		protected System.Data.DataTable MapRecordsToDataTable(System.Data.IDbCommand command)
        {
			using (System.Data.IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Maps IDataRecords to a DataTable.
		/// </summary>
		protected System.Data.DataTable MapRecordsToDataTable(System.Data.IDataReader reader)
		{
			// Unlike MapRecords, this starts at 0, so the whole reader is always counted.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps IDataRecords to a DataTable.
		/// </summary>
		/// <param name="reader">The <see cref="IDataReader"/> from which to map records.</param>
        /// <param name="startIndex">The zero-based record to start at.</param>
        /// <param name="length">The number of records to map (starting at startIndex)</param>
        /// <param name="totalRecordCount">The out parameter to hold the total amount of records.</param>
		protected virtual System.Data.DataTable MapRecordsToDataTable(System.Data.IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
			if(startIndex < 0)
            {
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if(length < 0)
            {
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			int fieldCount = reader.FieldCount;
			int currentIndex = 0 - startIndex;
			System.Data.DataTable table = CreateDataTable();
			table.BeginLoadData();
			// One buffer is reused for every row. LoadDataRow copies the values into the table.
			object[] values = new object[fieldCount];
			while (reader.Read())
            {
				currentIndex++;
				if(currentIndex > 0 && currentIndex <= length)
				{
                    // Values are placed by reader position, so the SELECT column order must match
                    // the column order in CreateDataTable.
                    reader.GetValues(values);
                    table.LoadDataRow(values, true);
					// This uses the same early stop as MapRecords: reading only continues past the
					// page when the caller passed 0 to ask for a total.
					if(currentIndex == length && totalRecordCount != 0)
						break;
				}
			}
			table.EndLoadData();
			// As in MapRecords, this holds the total number of rows read when a count was
			// requested, and -1 otherwise.
			totalRecordCount = totalRecordCount == 0 ? currentIndex + startIndex : -1;
			return table;
		}
		/// <summary>
		/// Maps a DataRow to an tbl_BuildGroupRow.
		/// </summary>
		protected virtual tbl_BuildGroupRow MapRow(DataRow row)
        {
			tbl_BuildGroupRow mappedObject = new tbl_BuildGroupRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			dataColumn = dataTable.Columns[GroupIdColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.GroupId = (int) row[dataColumn];
			dataColumn = dataTable.Columns[TeamProjectColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.TeamProject = (string) row[dataColumn];
			dataColumn = dataTable.Columns[GroupPathColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.GroupPath = (string) row[dataColumn];
			dataColumn = dataTable.Columns[GroupNameColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.GroupName = (string) row[dataColumn];
			dataColumn = dataTable.Columns[DescriptionColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Description = (string) row[dataColumn];
			return mappedObject;
		}

		/// <summary>
		/// Creates a new DataTable with the schema for the tbl_BuildGroup table.
		/// </summary>
		protected virtual System.Data.DataTable CreateDataTable()
		{
			System.Data.DataTable table = new System.Data.DataTable();
			table.TableName = "tbl_BuildGroup";
			DataColumn column;
			// Because it is ReadOnly and AutoIncrement, GroupId values are created in the table
			// itself rather than by callers.
			column = table.Columns.Add(GroupIdColumnName, typeof(Int32));
				column.AllowDBNull = false;
				column.ReadOnly = true;
				column.Unique = true;
				column.AutoIncrement = true;
			column = table.Columns.Add(TeamProjectColumnName, typeof(string));
				column.AllowDBNull = false;
			column = table.Columns.Add(GroupPathColumnName, typeof(string));
				column.AllowDBNull = false;
			column = table.Columns.Add(GroupNameColumnName, typeof(string));
				column.AllowDBNull = false;
			column = table.Columns.Add(DescriptionColumnName, typeof(string));
				column.AllowDBNull = false;
			return table;
		}
		#endregion

		#region Parameter helpers
		/// <summary>
		/// Adds a IDataParameter to an IDbCommand.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
        {
            IDbDataParameter param;
            // The DbType is chosen from the column name. Names that are not in the table throw an
            // exception instead of guessing a type.
            switch(paramName)
            {
                case GroupIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case TeamProjectColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                case GroupPathColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                case GroupNameColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                case DescriptionColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                default:
                    throw new ArgumentException("Unknown parameter name (" + paramName + ").");
            }
			return param;
		}
		#endregion
	}

    
}
