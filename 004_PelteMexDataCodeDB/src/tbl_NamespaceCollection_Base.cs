using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.CodeDB
{
	public abstract class tbl_NamespaceCollection_Base
	{
		#region Column Name Constants
		#region FullPathColumnName
		/// <summary>
		/// This constant stores the name of the FullPath column.
		/// </summary>
		public const string FullPathColumnName = "FullPath";
		#endregion	// End of FullPathColumnName
		#region ItemIdColumnName
		/// <summary>
		/// This constant stores the name of the ItemId column.
		/// </summary>
		public const string ItemIdColumnName = "ItemId";
		#endregion	// End of ItemIdColumnName
		#region VersionFromColumnName
		/// <summary>
		/// This constant stores the name of the VersionFrom column.
		/// </summary>
		public const string VersionFromColumnName = "VersionFrom";
		#endregion	// End of VersionFromColumnName
		#region VersionToColumnName
		/// <summary>
		/// This constant stores the name of the VersionTo column.
		/// </summary>
		public const string VersionToColumnName = "VersionTo";
		#endregion	// End of VersionToColumnName
		#region IsLatestColumnName
		/// <summary>
		/// This constant stores the name of the IsLatest column.
		/// </summary>
		public const string IsLatestColumnName = "IsLatest";
		#endregion	// End of IsLatestColumnName
		#endregion	// End of Column Name Constants
		
		#region Data Member
		private TfsVersionControl _db;
		#endregion	// End of Data Member
		
		#region Constructor
		/// <summary>
		/// tbl_NamespaceCollection constructor
		/// </summary>
		public tbl_NamespaceCollection_Base(TfsVersionControl db)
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
		/// <returns> array of tbl_NamespaceRow.</returns>
		public virtual tbl_NamespaceRow[] GetAll(string ProjectName)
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
			// The project's items are those under its root folder $\ProjectName\; a null name
			// matches nothing.
			IDbCommand command = CreateGetCommand("fullpath like '$\\' + " + _db.CreateSqlParameterName("ProjectName") + " + '\\%'", null);
			_db.AddParameter(command, "ProjectName", DbType.String, (object)ProjectName ?? DBNull.Value);
			return command;
		}
		/// <summary>
		/// This method return the first record that matches the specified condition.
		/// If the record is not found, this method return a null instance.
		/// </summary>
		/// <param name="whereSql"> The condition of the WHERE clause.</param>
		/// <returns> An instance of the tbl_NamespaceRow or a null reference if not found.</returns>
		public tbl_NamespaceRow GetRow(string whereSql)
		{
			int dummy = -1;
			// -1 turns off counting, so the mapper stops after the first row.
			tbl_NamespaceRow[] rows = GetAsArray(whereSql, null, 0, 1, ref dummy);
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
		/// <returns> An array of the tbl_NamespaceRow object.</returns>
		public tbl_NamespaceRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int dummy = -1;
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
		/// <returns> An array of the tbl_NamespaceRow object.</returns>
		public virtual tbl_NamespaceRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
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
			string commandCmdText = "SELECT * FROM [dbo].[tbl_Namespace]";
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
		/// <param name="fullPath"> Specifies the value of search key.</param>
		/// <param name="versionFrom"> Specifies the value of search key.</param>
		/// <returns> An instance of the tbl_NamespaceRow or a null reference if not found.</returns>
		public virtual tbl_NamespaceRow GetByPrimaryKey(string fullPath, int versionFrom)
		{
			// The composite key is FullPath together with VersionFrom.
			string whereSql = "[FullPath]=" + _db.CreateSqlParameterName(FullPathColumnName) + " AND [VersionFrom]=" + _db.CreateSqlParameterName(VersionFromColumnName);
			IDbCommand command = CreateGetCommand(whereSql, null);
			AddParameter(command, FullPathColumnName, fullPath);
			AddParameter(command, VersionFromColumnName, versionFrom);
			tbl_NamespaceRow[] rows = MapRecords(command);
			if (0 != rows.Length)
				return rows[0];
			return null;
		}
		#endregion	// End of Find By
		
		#region Insert
		/// <summary>
		/// This method insert a record to the table.
		/// </summary>
		/// <param name="value"> An instance of the tbl_NamespaceRow class that must contain the values to be inserted.</param>
		public virtual void Insert(tbl_NamespaceRow value)
		{
			string commandCmdText = "INSERT INTO [dbo].[tbl_Namespace] ([FullPath], [ItemId], [VersionFrom], [VersionTo], [IsLatest]) VALUES (" + _db.CreateSqlParameterName(FullPathColumnName) + ", " + _db.CreateSqlParameterName(ItemIdColumnName) + ", " + _db.CreateSqlParameterName(VersionFromColumnName) + ", " + _db.CreateSqlParameterName(VersionToColumnName) + ", " + _db.CreateSqlParameterName(IsLatestColumnName) + ")";
			IDbCommand command = _db.CreateCommand(commandCmdText);
			AddParameter(command, FullPathColumnName, value.FullPath);
			AddParameter(command, ItemIdColumnName, value.ItemId);
			AddParameter(command, VersionFromColumnName, value.VersionFrom);
			AddParameter(command, VersionToColumnName, value.VersionTo);
			AddParameter(command, IsLatestColumnName, value.IsLatest);
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// This method insert a record to the table, replacing the source project name in the full path with the destination project name.
		/// </summary>
		/// <param name="value"> An instance of the tbl_NamespaceRow class that must contain the values to be inserted.</param>
		/// <param name="SrcProjectName"> The project name to be replaced in the full path.</param>
		/// <param name="DestProjectName"> The project name to be written into the full path.</param>
		public virtual void Insert(tbl_NamespaceRow value, string SrcProjectName, string DestProjectName)
		{
			// The same row values are inserted with only the path changed, so the copy keeps the
			// same VersionFrom and ItemId as the source row.
			string commandCmdText = "INSERT INTO [dbo].[tbl_Namespace] ([FullPath], [ItemId], [VersionFrom], [VersionTo], [IsLatest]) VALUES (" + _db.CreateSqlParameterName(FullPathColumnName) + ", " + _db.CreateSqlParameterName(ItemIdColumnName) + ", " + _db.CreateSqlParameterName(VersionFromColumnName) + ", " + _db.CreateSqlParameterName(VersionToColumnName) + ", " + _db.CreateSqlParameterName(IsLatestColumnName) + ")";
			IDbCommand command = _db.CreateCommand(commandCmdText);
			// Replace changes every occurrence of the source name in the path, not only the
			// project segment; it throws if SrcProjectName is null or empty, and FullPath must not
			// be null.
			AddParameter(command, FullPathColumnName, value.FullPath.Replace(SrcProjectName,DestProjectName));
			AddParameter(command, ItemIdColumnName, value.ItemId);
			AddParameter(command, VersionFromColumnName, value.VersionFrom);
			AddParameter(command, VersionToColumnName, value.VersionTo);
			AddParameter(command, IsLatestColumnName, value.IsLatest);
			command.ExecuteNonQuery();
		}
		#endregion	// End of Insert
		
		#region Update
		/// <summary>
		/// This method update record in the table.
		/// </summary>
		/// <param name="value"> An instance of the tbl_NamespaceRow class that must contain the values to be updated with primary key.</param>
		public virtual bool Update(tbl_NamespaceRow value)
		{
			// FullPath and VersionFrom form the key and are only used to find the row; the other
			// three columns are overwritten.
			string commandCmdText = "UPDATE [dbo].[tbl_Namespace] SET [ItemId]=" + _db.CreateSqlParameterName(ItemIdColumnName) + ", [VersionTo]=" + _db.CreateSqlParameterName(VersionToColumnName) + ", [IsLatest]=" + _db.CreateSqlParameterName(IsLatestColumnName) + " WHERE [FullPath]=" + _db.CreateSqlParameterName(FullPathColumnName) + " AND [VersionFrom]=" + _db.CreateSqlParameterName(VersionFromColumnName);
			IDbCommand command = _db.CreateCommand(commandCmdText);
			AddParameter(command, ItemIdColumnName, value.ItemId);
			AddParameter(command, VersionToColumnName, value.VersionTo);
			AddParameter(command, IsLatestColumnName, value.IsLatest);
			AddParameter(command, FullPathColumnName, value.FullPath);
			AddParameter(command, VersionFromColumnName, value.VersionFrom);
			
			// False means no row had that key.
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
			// Going from the last row to the first keeps indexes valid when deleted rows are taken
			// out by AcceptChanges.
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
						// The deletion is undone so the key can be read, then redone in finally
						// even if the database delete fails.
						row.RejectChanges();
						try { DeleteByPrimaryKey((string)row[FullPathColumnName], (int)row[VersionFromColumnName]); }
						finally { row.Delete(); }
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
		/// <param name="value"> An instance of the tbl_NamespaceRow class that must contain the primary key fields.</param>
		public bool Delete(tbl_NamespaceRow value)
		{
			return DeleteByPrimaryKey(value.FullPath, value.VersionFrom);
		}
		/// <summary>
		/// This method delete record from the table.
		/// </summary>
		/// <param name="fullPath"> Specifies the value of search key.</param>
		/// <param name="versionFrom"> Specifies the value of search key.</param>
		/// <returns> This method return true if deleting record is succeed. </returns>
		public virtual bool DeleteByPrimaryKey(string fullPath, int versionFrom)
		{
			string whereSql = "[FullPath]=" + _db.CreateSqlParameterName(FullPathColumnName) + " AND [VersionFrom]=" + _db.CreateSqlParameterName(VersionFromColumnName);
			IDbCommand command = CreateDeleteCommand(whereSql);
			AddParameter(command, FullPathColumnName, fullPath);
			AddParameter(command, VersionFromColumnName, versionFrom);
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
			// Null or an empty condition deletes the whole table.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		/// <summary>
		/// This method creates an IDbCommand to delete records from the table that matches specified arguments.
		/// </summary>
		/// <param name="whereSql"> The condition of the WHERE clause.</param>
		/// <returns> An instance of the IDbCommand.</returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string commandCmdText = "DELETE FROM [dbo].[tbl_Namespace]";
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
		/// <returns> An array of the tbl_NamespaceRow.</returns>
		protected tbl_NamespaceRow[] MapRecords(IDbCommand command)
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
		/// <returns> An array of the tbl_NamespaceRow.</returns>
		protected tbl_NamespaceRow[] MapRecords(IDataReader reader)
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
		/// <returns> An array of the tbl_NamespaceRow.</returns>
		protected virtual tbl_NamespaceRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			int fullPathColumnOrdinal = reader.GetOrdinal(FullPathColumnName);
			int itemIdColumnOrdinal = reader.GetOrdinal(ItemIdColumnName);
			int versionFromColumnOrdinal = reader.GetOrdinal(VersionFromColumnName);
			int versionToColumnOrdinal = reader.GetOrdinal(VersionToColumnName);
			int isLatestColumnOrdinal = reader.GetOrdinal(IsLatestColumnName);
			ArrayList recordList = new ArrayList();
			// Rows before startIndex bring absoluteIndex up to 0 and are skipped; the row at
			// startIndex is the first one kept, at 1.
			int absoluteIndex = - startIndex;
			while (reader.Read())
			{
				if (++ absoluteIndex <= 0)
					continue;
				if (absoluteIndex > length)
					continue;
				tbl_NamespaceRow record;
				record = new tbl_NamespaceRow();
				recordList.Add(record);
				
				record.FullPath = Convert.ToString(reader.GetValue(fullPathColumnOrdinal));
				record.ItemId = Convert.ToInt32(reader.GetValue(itemIdColumnOrdinal));
				record.VersionFrom = Convert.ToInt32(reader.GetValue(versionFromColumnOrdinal));
				record.VersionTo = Convert.ToInt32(reader.GetValue(versionToColumnOrdinal));
				record.IsLatest = Convert.ToBoolean(reader.GetValue(isLatestColumnOrdinal));
				// Stops at a full page unless a total of 0 was passed in, in which case reading
				// goes on to count the rest.
				if (absoluteIndex == length && 0 != totalRecordCount)
					break;
			}
			
			// The total adds back the skipped rows: startIndex 20 with 7 rows read in total gives
			// -13 plus 20, so 7.
			totalRecordCount = (0 == totalRecordCount) ? (absoluteIndex + startIndex) : -1;
			return (tbl_NamespaceRow[])recordList.ToArray(typeof(tbl_NamespaceRow));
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
			// 0 asks for a total, so all rows are read, even though the count is thrown away.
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
				// Loaded rows are accepted, so only later edits are sent by Update.
				table.LoadDataRow(values, true);
				if (absoluteIndex == length && 0 != totalRecordCount)
					break;
			}
			table.EndLoadData();
			totalRecordCount = (0 == totalRecordCount) ? (absoluteIndex + startIndex) : -1;
			return table;
		}
		/// <summary>
		/// This method maps a DataRow to a tbl_NamespaceRow.
		/// </summary>
		/// <returns> An instance of the tbl_NamespaceRow.</returns>
		protected virtual tbl_NamespaceRow MapRow(DataRow row)
		{
			tbl_NamespaceRow mappedObject = new tbl_NamespaceRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			dataColumn = dataTable.Columns[FullPathColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.FullPath = (string)row[dataColumn];
			dataColumn = dataTable.Columns[ItemIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ItemId = (int)row[dataColumn];
			dataColumn = dataTable.Columns[VersionFromColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.VersionFrom = (int)row[dataColumn];
			dataColumn = dataTable.Columns[VersionToColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.VersionTo = (int)row[dataColumn];
			dataColumn = dataTable.Columns[IsLatestColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.IsLatest = (bool)row[dataColumn];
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
			dataTable.TableName = "tbl_Namespace";
			// Add columns to the DataTable.
			DataColumn dataColumn;
			dataColumn = dataTable.Columns.Add(FullPathColumnName, typeof(string));
			// The path is limited to 260 characters, matching the column, so longer paths fail
			// when loaded into the table.
			dataColumn.MaxLength = 260;
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(ItemIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(VersionFromColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(VersionToColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(IsLatestColumnName, typeof(bool));
			dataColumn.AllowDBNull = false;
			return dataTable;
		}
		#endregion	// End of Fill DataTable
		
		#region Utility
		/// <summary>
		/// This method adding parameter to the IDbCommand for the tbl_Namespace table.
		/// </summary>
		/// <param name="cmd"> The IDbCommand to be added parameter.</param>
		/// <param name="paramName"> The name of the parameter.</param>
		/// <param name="value"> A value of the parameter.</param>
		/// <returns> An instance of the IDbDataParameter that was created.</returns>
		/// <exception cref="System.ArgumentException">If paramName does not match name of parameter in the table.</exception>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			// Unknown names throw, so a new column needs a case here before it can be bound.
			switch (paramName)
			{
				case FullPathColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case ItemIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case VersionFromColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case VersionToColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case IsLatestColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
		#endregion	// End of Utility
	}	// End of tbl_NamespaceCollection_Base class
}	// End of namespace
