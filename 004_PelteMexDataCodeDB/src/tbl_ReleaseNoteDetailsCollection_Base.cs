using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.CodeDB
{
	public abstract class tbl_ReleaseNoteDetailsCollection_Base
	{
		#region Column Name Constants
		#region ReleaseNoteIdColumnName
		/// <summary>
		/// This constant stores the name of the ReleaseNoteId column.
		/// </summary>
		public const string ReleaseNoteIdColumnName = "ReleaseNoteId";
		#endregion	// End of ReleaseNoteIdColumnName
		#region FieldNameColumnName
		/// <summary>
		/// This constant stores the name of the FieldName column.
		/// </summary>
		public const string FieldNameColumnName = "FieldName";
		#endregion	// End of FieldNameColumnName
		#region BaseValueColumnName
		/// <summary>
		/// This constant stores the name of the BaseValue column.
		/// </summary>
		public const string BaseValueColumnName = "BaseValue";
		#endregion	// End of BaseValueColumnName
		#endregion	// End of Column Name Constants
		
		#region Data Member
		private TfsVersionControl _db;
		#endregion	// End of Data Member
		
		#region Constructor
		/// <summary>
		/// tbl_ReleaseNoteDetailsCollection constructor
		/// </summary>
		public tbl_ReleaseNoteDetailsCollection_Base(TfsVersionControl db)
		{
			_db = db;
		}
		#endregion	// End of Constructor
		
		#region Properties
		protected TfsVersionControl Database
		{
			get
			{
				return _db;
			}
		}
		#endregion	// End of Properties
		
		#region Find By
		/// <summary>
		/// This method return the records of this table for the specified project as an array.
		/// </summary>
		/// <returns> array of tbl_ReleaseNoteDetailsRow.</returns>
		public virtual tbl_ReleaseNoteDetailsRow[] GetAll(string ProjectName)
		{
			return MapRecords(CreateGetAllCommand(ProjectName));
		}
		/// <summary>
		/// This method return the records of this table for the specified project as an instance of the DataTable class.
		/// </summary>
		/// <returns> An instance of the DataTable.</returns>
		public virtual DataTable GetAllAsDataTable(string ProjectName)
		{
			return MapRecordsToDataTable(CreateGetAllCommand(ProjectName));
		}
		/// <summary>
		/// This method creates an IDbCommand to return the records of this table for the specified project.
		/// </summary>
		/// <returns> An instance of the IDbCommand.</returns>
		protected virtual IDbCommand CreateGetAllCommand(string ProjectName)
		{
			string projectParameterName = _db.CreateSqlParameterName("ProjectName");
			// The project name is bound as a parameter, but the match is a LIKE prefix on
			// ChildItem or a substring anywhere in ParentPath, so a name that is a prefix of
			// another project's name also matches that project.
			IDbCommand command = CreateGetCommand("ReleaseNoteId in(select checkinnoteid from tbl_changeset where ChangesetId in (select distinct Versionfrom from tbl_version where ChildItem Like " + projectParameterName + " + '%' or ParentPath Like '%' + " + projectParameterName + " + '%'))", null);
			// A null project name is sent as an empty string, which turns both LIKE patterns into
			// '%' and so matches every versioned item.
			_db.AddParameter(command, "ProjectName", DbType.String, ProjectName ?? string.Empty);
			return command;
		}
		/// <summary>
		/// This method return the first record that matches the specified condition.
		/// If the record is not found, this method return a null instance.
		/// </summary>
		/// <param name="whereSql"> The condition of the WHERE clause.</param>
		/// <returns> An instance of the tbl_ReleaseNoteDetailsRow or a null reference if not found.</returns>
		public tbl_ReleaseNoteDetailsRow GetRow(string whereSql)
		{
			// Passing -1 tells the mapper not to count the remaining rows, so it can stop right
			// after the first match.
			int dummy = -1;
			// Asking for a page of one row starting at zero gives an array of at most one element.
			tbl_ReleaseNoteDetailsRow[] rows = GetAsArray(whereSql, null, 0, 1, ref dummy);
			if (0 != rows.Length)
				return rows[0];
			return null;
		}
		/// <summary>
		/// This method return all records that matches specified arguments.
		/// This method return all records of the table if argument is "" or null.
		/// </summary>
		/// <param name="whereSql"> The condition of the WHERE clause.</param>
		/// <param name="orderBySql"> The condition of the ORDER BY clause.</param>
		/// <returns> An array of the tbl_ReleaseNoteDetailsRow object.</returns>
		public tbl_ReleaseNoteDetailsRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int dummy = -1;
			// int.MaxValue as the length means no upper limit, so every matching row is read.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref dummy);
		}
		/// <summary>
		/// This method return records that matches specified arguments.
		/// The parameter startIndex specifies a start index for records to be returned.
		/// The parameter length limits the maximum number of records to be returned.
		/// This method return an empty array if there is no data to be returned. 
		/// </summary>
		/// <param name="whereSql"> The condition of the WHERE clause.</param>
		/// <param name="orderBySql"> The condition of the ORDER BY clause.</param>
		/// <param name="startIndex"> The start index of records to be returned.</param>
		/// <param name="length"> The maximum number of records to be returned.</param>
		/// <param name="totalRecordCount"> The total number of records if zero is passed in; otherwise -1.</param>
		/// <returns> An array of the tbl_ReleaseNoteDetailsRow object.</returns>
		public virtual tbl_ReleaseNoteDetailsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				// The reader is disposed when the using block ends, so every row is copied out
				// before this returns.
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}
		/// <summary>
		/// This method return records that matches specified arguments.
		/// </summary>
		/// <param name="whereSql"> The condition of the WHERE clause.</param>
		/// <param name="orderBySql"> The condition of the ORDER BY clause.</param>
		/// <returns> An instance of the DataTable.</returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int dummy = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref dummy);
		}
		/// <summary>
		/// This method return records that matches specified arguments.
		/// </summary>
		/// <param name="whereSql"> The condition of the WHERE clause.</param>
		/// <param name="orderBySql"> The condition of the ORDER BY clause.</param>
		/// <param name="startIndex"> The start index of records to be returned.</param>
		/// <param name="length"> The maximum number of records to be returned.</param>
		/// <param name="totalRecordCount"> The total number of records if zero is passed in; otherwise -1.</param>
		/// <returns> An instance of the DataTable.</returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}
		/// <summary>
		/// This method creates an IDbCommand to return records that matches specified arguments.
		/// </summary>
		/// <param name="whereSql"> The condition of the WHERE clause.</param>
		/// <param name="orderBySql"> The condition of the ORDER BY clause.</param>
		/// <returns> An instance of the IDbCommand.</returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string commandCmdText = "SELECT * FROM [dbo].[tbl_ReleaseNoteDetails]";
			// The where text is appended as raw SQL with no parameters; null or empty leaves the
			// statement unfiltered.
			if ((null != whereSql) && (0 < whereSql.Length))
				commandCmdText += " WHERE " + whereSql;
			if ((null != orderBySql) && (0 < orderBySql.Length))
				commandCmdText += " ORDER BY " + orderBySql;
			return _db.CreateCommand(commandCmdText);
		}
		/// <summary>
		/// This method find a record by specified primary key.
		/// If the record is not found, this method return a null instance.
		/// </summary>
		/// <param name="releaseNoteId"> Specifies the value of search key.</param>
		/// <param name="fieldName"> Specifies the value of search key.</param>
		/// <returns> An instance of the tbl_ReleaseNoteDetailsRow or a null reference if not found.</returns>
		public virtual tbl_ReleaseNoteDetailsRow GetByPrimaryKey(int releaseNoteId, string fieldName)
		{
			// The composite key is ReleaseNoteId together with FieldName, and both are bound as
			// parameters.
			string whereSql = "[ReleaseNoteId]=" + _db.CreateSqlParameterName(ReleaseNoteIdColumnName) + " AND [FieldName]=" + _db.CreateSqlParameterName(FieldNameColumnName);
			IDbCommand command = CreateGetCommand(whereSql, null);
			AddParameter(command, ReleaseNoteIdColumnName, releaseNoteId);
			AddParameter(command, FieldNameColumnName, fieldName);
			tbl_ReleaseNoteDetailsRow[] rows = MapRecords(command);
			if (0 != rows.Length)
				return rows[0];
			return null;
		}
		#endregion	// End of Find By
		
		#region Insert
		/// <summary>
		/// This method insert a record to the table.
		/// </summary>
		/// <param name="value"> An instance of the tbl_ReleaseNoteDetailsRow class that must contain the values to be inserted.</param>
		public virtual void Insert(tbl_ReleaseNoteDetailsRow value)
		{
			string commandCmdText = "INSERT INTO [dbo].[tbl_ReleaseNoteDetails] ([ReleaseNoteId], [FieldName], [BaseValue]) VALUES (" + _db.CreateSqlParameterName(ReleaseNoteIdColumnName) + ", " + _db.CreateSqlParameterName(FieldNameColumnName) + ", " + _db.CreateSqlParameterName(BaseValueColumnName) + ")";
			IDbCommand command = _db.CreateCommand(commandCmdText);
			AddParameter(command, ReleaseNoteIdColumnName, value.ReleaseNoteId);
			AddParameter(command, FieldNameColumnName, value.FieldName);
			AddParameter(command, BaseValueColumnName, value.BaseValue);
			command.ExecuteNonQuery();
		}
		#endregion	// End of Insert
		
		#region Update
		/// <summary>
		/// This method update record in the table.
		/// </summary>
		/// <param name="value"> An instance of the tbl_ReleaseNoteDetailsRow class that must contain the values to be updated with primary key.</param>
		public virtual bool Update(tbl_ReleaseNoteDetailsRow value)
		{
			// Only BaseValue is written; the key columns are used only to pick the row, so a
			// change to a key updates nothing.
			string commandCmdText = "UPDATE [dbo].[tbl_ReleaseNoteDetails] SET [BaseValue]=" + _db.CreateSqlParameterName(BaseValueColumnName) + " WHERE [ReleaseNoteId]=" + _db.CreateSqlParameterName(ReleaseNoteIdColumnName) + " AND [FieldName]=" + _db.CreateSqlParameterName(FieldNameColumnName);
			IDbCommand command = _db.CreateCommand(commandCmdText);
			AddParameter(command, BaseValueColumnName, value.BaseValue);
			AddParameter(command, ReleaseNoteIdColumnName, value.ReleaseNoteId);
			AddParameter(command, FieldNameColumnName, value.FieldName);
			
			// Returns false when no row has the given key, and no insert is made in that case.
			return (0 != command.ExecuteNonQuery());
		}
		/// <summary>
		/// This method update records in the DataTable to the table.
		/// </summary>
		/// <param name="table"> The DataTable that must contain records to be updated.</param>
		public void Update(DataTable table)
		{
			Update(table, true);
		}
		/// <summary>
		/// This method update records in the DataTable to the table.
		/// And this method may or may not accept changes of the DataTable.
		/// </summary>
		/// <param name="table"> The DataTable that must contain records to be updated.</param>
		/// <param name="acceptChanges"> A boolean value that indicates whether changes must be accepted.</param>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// The loop walks backwards, so rows removed from the collection by AcceptChanges on a
			// deleted row do not shift the rows still to be visited.
			for (int index = rows.Count - 1; 0 <= index; index--)
			{
				DataRow row = rows[index];
				switch (row.RowState)
				{
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// The current values of a deleted row cannot be read, so the deletion is
						// undone first to get the key values back.
						row.RejectChanges();
						try { DeleteByPrimaryKey((int)row[ReleaseNoteIdColumnName], (string)row[FieldNameColumnName]); }
						finally { row.Delete(); }
						// Accepting a deleted row takes it out of the table for good.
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
		#endregion	// End of Update
		
		#region Delete
		/// <summary>
		/// This method delete record from the table.
		/// </summary>
		/// <param name="value"> An instance of the tbl_ReleaseNoteDetailsRow class that must contain the primary key fields.</param>
		public bool Delete(tbl_ReleaseNoteDetailsRow value)
		{
			return DeleteByPrimaryKey(value.ReleaseNoteId, value.FieldName);
		}
		/// <summary>
		/// This method delete record from the table.
		/// </summary>
		/// <param name="releaseNoteId"> Specifies the value of search key.</param>
		/// <param name="fieldName"> Specifies the value of search key.</param>
		/// <returns> This method return true if deleting record is succeed. </returns>
		public virtual bool DeleteByPrimaryKey(int releaseNoteId, string fieldName)
		{
			string whereSql = "[ReleaseNoteId]=" + _db.CreateSqlParameterName(ReleaseNoteIdColumnName) + " AND [FieldName]=" + _db.CreateSqlParameterName(FieldNameColumnName);
			IDbCommand command = CreateDeleteCommand(whereSql);
			AddParameter(command, ReleaseNoteIdColumnName, releaseNoteId);
			AddParameter(command, FieldNameColumnName, fieldName);
			return 0 < command.ExecuteNonQuery();
		}
		/// <summary>
		/// This method delete records from the table that matches specified arguments.
		/// This method delete all records of the table if argument is "" or null.
		/// </summary>
		/// <param name="whereSql"> The condition of the WHERE clause.</param>
		/// <returns> The number of records deleted.</returns>
		public int Delete(string whereSql)
		{
			// An empty or null condition deletes every row of the table.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		/// <summary>
		/// This method creates an IDbCommand to delete records from the table that matches specified arguments.
		/// </summary>
		/// <param name="whereSql"> The condition of the WHERE clause.</param>
		/// <returns> An instance of the IDbCommand.</returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string commandCmdText = "DELETE FROM [dbo].[tbl_ReleaseNoteDetails]";
			if ((null != whereSql) && (0 < whereSql.Length))
				commandCmdText += " WHERE " + whereSql;
			return _db.CreateCommand(commandCmdText);
		}
		/// <summary>
		/// This method delete all records from the table.
		/// </summary>
		/// <returns> The number of records deleted.</returns>
		public int DeleteAll()
		{
			return Delete("");
		}
		#endregion	// End of Delete
		
		#region Fill DataTable
		/// <summary>
		/// This method executes specified command and return records as array.
		/// </summary>
		/// <returns> An array of the tbl_ReleaseNoteDetailsRow.</returns>
		protected tbl_ReleaseNoteDetailsRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}
		/// <summary>
		/// This method extract all records from the specified IDataReader and return those as array.
		/// </summary>
		/// <param name="reader"> An instance of the IDataReader.</param>
		/// <returns> An array of the tbl_ReleaseNoteDetailsRow.</returns>
		protected tbl_ReleaseNoteDetailsRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}
		/// <summary>
		/// This method extract records from the specified IDataReader and return those as array.
		/// The parameter startIndex specifies a start index for records to be extracted.
		/// The parameter length limits the maximum number of records to be extracted.
		/// </summary>
		/// <param name="reader"> An instance of the IDataReader.</param>
		/// <param name="startIndex"> The start index of records to be extracted.</param>
		/// <param name="length"> The maximum number of records to be extracted.</param>
		/// <param name="totalRecordCount"> The total number of records.</param>
		/// <returns> An array of the tbl_ReleaseNoteDetailsRow.</returns>
		protected virtual tbl_ReleaseNoteDetailsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			int releaseNoteIdColumnOrdinal = reader.GetOrdinal(ReleaseNoteIdColumnName);
			int fieldNameColumnOrdinal = reader.GetOrdinal(FieldNameColumnName);
			int baseValueColumnOrdinal = reader.GetOrdinal(BaseValueColumnName);
			ArrayList recordList = new ArrayList();
			// absoluteIndex starts at minus startIndex, so it becomes 1 on the first row to keep;
			// with startIndex 10 the first ten rows bring it to 0 and are skipped.
			int absoluteIndex = - startIndex;
			while (reader.Read())
			{
				// Skipped leading rows are still read from the reader, so a large startIndex costs
				// a full scan up to that point.
				if (++ absoluteIndex <= 0)
					continue;
				// Once the page is full, later rows are only counted, which happens when the
				// caller asked for a total.
				if (absoluteIndex > length)
					continue;
				tbl_ReleaseNoteDetailsRow record;
				record = new tbl_ReleaseNoteDetailsRow();
				recordList.Add(record);
				
				record.ReleaseNoteId = Convert.ToInt32(reader.GetValue(releaseNoteIdColumnOrdinal));
				record.FieldName = Convert.ToString(reader.GetValue(fieldNameColumnOrdinal));
				record.BaseValue = Convert.ToString(reader.GetValue(baseValueColumnOrdinal));
				// The early exit is taken only when no total is wanted; a total of 0 passed in
				// makes the loop read to the end.
				if (absoluteIndex == length && 0 != totalRecordCount)
					break;
			}
			
			// With a total asked for, the count adds back the skipped rows: startIndex 10, length
			// 5 and 23 rows read give 13 plus 10, so 23.
			totalRecordCount = (0 == totalRecordCount) ? (absoluteIndex + startIndex) : -1;
			return (tbl_ReleaseNoteDetailsRow[])recordList.ToArray(typeof(tbl_ReleaseNoteDetailsRow));
		}
		/// <summary>
		/// This method executes specified command and return records as DataTable.
		/// </summary>
		/// <returns> An instance of the DataTable.</returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}
		/// <summary>
		/// This method extract all records from the specified IDataReader and return those as DataTable.
		/// </summary>
		/// <param name="reader"> An instance of the IDataReader.</param>
		/// <returns> An instance of the DataTable.</returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Unlike the array path, this passes 0, so the whole result is read and a total is
			// computed even though nothing uses it.
			int dummy = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref dummy);
		}
		/// <summary>
		/// This method extract records from the specified IDataReader and return those as DataTable.
		/// The parameter startIndex specifies a start index for records to be extracted.
		/// The parameter length limits the maximum number of records to be extracted.
		/// </summary>
		/// <param name="reader"> An instance of the IDataReader.</param>
		/// <param name="startIndex"> The start index of records to be extracted.</param>
		/// <param name="length"> The maximum number of records to be extracted.</param>
		/// <param name="totalRecordCount"> The total number of records.</param>
		/// <returns> An instance of the DataTable.</returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			int fieldCount = reader.FieldCount;
			int absoluteIndex = - startIndex;
			DataTable table = CreateDataTable();
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				++ absoluteIndex;
				if (absoluteIndex <= 0)
					continue;
				if (absoluteIndex > length)
					continue;
				
				reader.GetValues(values);
				// Passing true accepts the loaded row, so it shows as Unchanged and Update will
				// not write it back unless it is edited.
				table.LoadDataRow(values, true);
				if (absoluteIndex == length && 0 != totalRecordCount)
					break;
			}
			table.EndLoadData();
			totalRecordCount = (0 == totalRecordCount) ? (absoluteIndex + startIndex) : -1;
			return table;
		}
		/// <summary>
		/// This method maps a DataRow to a tbl_ReleaseNoteDetailsRow.
		/// </summary>
		/// <returns> An instance of the tbl_ReleaseNoteDetailsRow.</returns>
		protected virtual tbl_ReleaseNoteDetailsRow MapRow(DataRow row)
		{
			tbl_ReleaseNoteDetailsRow mappedObject = new tbl_ReleaseNoteDetailsRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			dataColumn = dataTable.Columns[ReleaseNoteIdColumnName];
			// A null column leaves the field at its default, 0 for the id and null for the
			// strings.
			if (!row.IsNull(dataColumn))
				mappedObject.ReleaseNoteId = (int)row[dataColumn];
			dataColumn = dataTable.Columns[FieldNameColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.FieldName = (string)row[dataColumn];
			dataColumn = dataTable.Columns[BaseValueColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.BaseValue = (string)row[dataColumn];
			return mappedObject;
		}
		/// <summary>
		/// This method creates empty DataTable.
		/// </summary>
		/// <returns> An instance of the DataTable.</returns>
		protected virtual DataTable CreateDataTable()
		{
			// Create new DataTable instance.
			DataTable dataTable = new DataTable();
			// Set a DataTable name.
			dataTable.TableName = "tbl_ReleaseNoteDetails";
			// Add columns to the DataTable.
			DataColumn dataColumn;
			dataColumn = dataTable.Columns.Add(ReleaseNoteIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(FieldNameColumnName, typeof(string));
			// The lengths mirror the database columns, so the DataTable rejects values that the
			// table would not store.
			dataColumn.MaxLength = 64;
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(BaseValueColumnName, typeof(string));
			dataColumn.MaxLength = 1073741823;
			dataColumn.AllowDBNull = false;
			return dataTable;
		}
		#endregion	// End of Fill DataTable
		
		#region Utility
		/// <summary>
		/// This method adding parameter to the IDbCommand for the tbl_ReleaseNoteDetails table.
		/// </summary>
		/// <param name="cmd"> The IDbCommand to be added parameter.</param>
		/// <param name="paramName"> The name of the parameter.</param>
		/// <param name="value"> A value of the parameter.</param>
		/// <returns> An instance of the IDbDataParameter that was created.</returns>
		/// <exception cref="System.ArgumentException">If paramName does not match name of parameter in the table.</exception>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			// Each known column name picks its database type; any other name throws, so a column
			// added to the table needs a case here.
			switch (paramName)
			{
				case ReleaseNoteIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case FieldNameColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case BaseValueColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
		#endregion	// End of Utility
	}	// End of tbl_ReleaseNoteDetailsCollection_Base class
}	// End of namespace
