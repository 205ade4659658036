using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.CodeDB
{
	public abstract class tbl_VersionCollection_Base
	{
		#region Column Name Constants
		public const string VersionFromColumnName = "VersionFrom";
		public const string VersionToColumnName = "VersionTo";
		public const string ItemIdColumnName = "ItemId";
		public const string CommandColumnName = "Command";
		public const string ParentPathColumnName = "ParentPath";
		public const string ChildItemColumnName = "ChildItem";
		public const string EncodingColumnName = "Encoding";
		public const string DeletionIdColumnName = "DeletionId";
		public const string FileIdColumnName = "FileId";
		public const string FullPathColumnName = "FullPath";
		#endregion	// End of Column Name Constants
		
		#region Data Member
		private TfsVersionControl _db;
		#endregion	// End of Data Member
		
		#region Constructor
		/// <summary>
		/// tbl_VersionCollection constructor
		/// </summary>
		public tbl_VersionCollection_Base(TfsVersionControl db)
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
		/// This method return the first record that matches the specified condition.
		/// If the record is not found, this method return a null instance.
		/// </summary>
		/// <param name="whereSql"> The condition of the WHERE clause.</param>
		/// <returns> An instance of the tbl_VersionRow or a null reference if not found.</returns>
		public tbl_VersionRow GetRow(string whereSql)
		{
			int dummy = -1;
			tbl_VersionRow[] rows = GetAsArray(whereSql, null, 0, 1, ref dummy);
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
		/// <returns> An array of the tbl_VersionRow object.</returns>
		public tbl_VersionRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int dummy = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref dummy);
		}
		/// <summary>
		/// This method return records that matches specified arguments.
		/// </summary>
		/// <param name="whereSql"> The condition of the WHERE clause.</param>
		/// <param name="orderBySql"> The condition of the ORDER BY clause.</param>
		/// <param name="startIndex"> The start index of records to be returned.</param>
		/// <param name="length"> The maximum number of records to be returned.</param>
		/// <param name="totalRecordCount"> The total number of records if zero is passed in; otherwise -1.</param>
		/// <returns> An array of the tbl_VersionRow object.</returns>
		public virtual tbl_VersionRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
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
			string commandCmdText = "SELECT * FROM [dbo].[tbl_Version]";
			if ((null != whereSql) && (0 < whereSql.Length))
				commandCmdText += " WHERE " + whereSql;
			if ((null != orderBySql) && (0 < orderBySql.Length))
				commandCmdText += " ORDER BY " + orderBySql;
			return _db.CreateCommand(commandCmdText);
		}
		/// <summary>
		/// This method returns one row with the highest VersionFrom, ItemId and FileId of this table
		/// and the highest CheckInNoteId of tbl_ChangeSet; a column with no value yet holds 0.
		/// </summary>
		/// <returns> An instance of the DataTable.</returns>
		public DataTable GetLatestVersion()
		{
			string commandCmdText = "SELECT COALESCE(MAX([VersionFrom]), 0) AS [VersionFrom], COALESCE(MAX([ItemId]), 0) AS [ItemId], COALESCE(MAX([FileId]), 0) AS [FileId], (SELECT COALESCE(MAX([CheckInNoteId]), 0) FROM [dbo].[tbl_ChangeSet]) AS [CheckInNoteId] FROM [dbo].[tbl_Version]";
			return _db.CreateDataTable(_db.CreateCommand(commandCmdText));
		}
		#endregion	// End of Find By
		
		#region Insert
		/// <summary>
		/// This method insert a record to the table, replacing the source project name in the path columns with the destination project name.
		/// </summary>
		/// <param name="value"> An instance of the tbl_VersionRow class that must contain the values to be inserted.</param>
		/// <param name="SrcProjectName"> The project name to be replaced in ParentPath and FullPath.</param>
		/// <param name="DestProjectName"> The project name to be written into ParentPath and FullPath.</param>
		public virtual void Insert(tbl_VersionRow value, string SrcProjectName, string DestProjectName)
		{
			string commandCmdText = "INSERT INTO [dbo].[tbl_Version] ([VersionFrom], [VersionTo], [ItemId], [Command], [ParentPath], [ChildItem], [Encoding], [DeletionId], [FileId], [FullPath]) VALUES (" + _db.CreateSqlParameterName(VersionFromColumnName) + ", " + _db.CreateSqlParameterName(VersionToColumnName) + ", " + _db.CreateSqlParameterName(ItemIdColumnName) + ", " + _db.CreateSqlParameterName(CommandColumnName) + ", " + _db.CreateSqlParameterName(ParentPathColumnName) + ", " + _db.CreateSqlParameterName(ChildItemColumnName) + ", " + _db.CreateSqlParameterName(EncodingColumnName) + ", " + _db.CreateSqlParameterName(DeletionIdColumnName) + ", " + _db.CreateSqlParameterName(FileIdColumnName) + ", " + _db.CreateSqlParameterName(FullPathColumnName) + ")";
			IDbCommand command = _db.CreateCommand(commandCmdText);
			AddParameter(command, VersionFromColumnName, value.VersionFrom);
			AddParameter(command, VersionToColumnName, value.VersionTo);
			AddParameter(command, ItemIdColumnName, value.ItemId);
			AddParameter(command, CommandColumnName, value.Command);
			AddParameter(command, ParentPathColumnName, value.ParentPath.Replace(SrcProjectName, DestProjectName));
			AddParameter(command, ChildItemColumnName, value.ChildItem);
			AddParameter(command, EncodingColumnName, value.Encoding);
			AddParameter(command, DeletionIdColumnName, value.DeletionId);
			AddParameter(command, FileIdColumnName, value.IsFileIdNull ? DBNull.Value : (object) value.FileId);
			AddParameter(command, FullPathColumnName, value.FullPath.Replace(SrcProjectName, DestProjectName));
			command.ExecuteNonQuery();
		}
		#endregion	// End of Insert
		
		#region Delete
		/// <summary>
		/// This method delete records from the table that matches specified arguments.
		/// This method delete all records of the table if argument is "" or null.
		/// </summary>
		/// <param name="whereSql"> The condition of the WHERE clause.</param>
		/// <returns> The number of records deleted.</returns>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		/// <summary>
		/// This method creates an IDbCommand to delete records from the table that matches specified arguments.
		/// </summary>
		/// <param name="whereSql"> The condition of the WHERE clause.</param>
		/// <returns> An instance of the IDbCommand.</returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string commandCmdText = "DELETE FROM [dbo].[tbl_Version]";
			if ((null != whereSql) && (0 < whereSql.Length))
				commandCmdText += " WHERE " + whereSql;
			return _db.CreateCommand(commandCmdText);
		}
		#endregion	// End of Delete
		
		#region Fill DataTable
		/// <summary>
		/// This method extract records from the specified IDataReader and return those as array.
		/// The parameter startIndex specifies a start index for records to be extracted.
		/// The parameter length limits the maximum number of records to be extracted.
		/// </summary>
		/// <param name="reader"> An instance of the IDataReader.</param>
		/// <param name="startIndex"> The start index of records to be extracted.</param>
		/// <param name="length"> The maximum number of records to be extracted.</param>
		/// <param name="totalRecordCount"> The total number of records.</param>
		/// <returns> An array of the tbl_VersionRow.</returns>
		protected virtual tbl_VersionRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			int versionFromColumnOrdinal = reader.GetOrdinal(VersionFromColumnName);
			int versionToColumnOrdinal = reader.GetOrdinal(VersionToColumnName);
			int itemIdColumnOrdinal = reader.GetOrdinal(ItemIdColumnName);
			int commandColumnOrdinal = reader.GetOrdinal(CommandColumnName);
			int parentPathColumnOrdinal = reader.GetOrdinal(ParentPathColumnName);
			int childItemColumnOrdinal = reader.GetOrdinal(ChildItemColumnName);
			int encodingColumnOrdinal = reader.GetOrdinal(EncodingColumnName);
			int deletionIdColumnOrdinal = reader.GetOrdinal(DeletionIdColumnName);
			int fileIdColumnOrdinal = reader.GetOrdinal(FileIdColumnName);
			int fullPathColumnOrdinal = reader.GetOrdinal(FullPathColumnName);
			ArrayList recordList = new ArrayList();
			int absoluteIndex = - startIndex;
			while (reader.Read())
			{
				if (++ absoluteIndex <= 0)
					continue;
				if (absoluteIndex > length)
					continue;
				tbl_VersionRow record;
				record = new tbl_VersionRow();
				recordList.Add(record);
				
				record.VersionFrom = Convert.ToInt32(reader.GetValue(versionFromColumnOrdinal));
				record.VersionTo = Convert.ToInt32(reader.GetValue(versionToColumnOrdinal));
				record.ItemId = Convert.ToInt32(reader.GetValue(itemIdColumnOrdinal));
				record.Command = Convert.ToInt16(reader.GetValue(commandColumnOrdinal));
				record.ParentPath = Convert.ToString(reader.GetValue(parentPathColumnOrdinal));
				record.ChildItem = Convert.ToString(reader.GetValue(childItemColumnOrdinal));
				record.Encoding = Convert.ToInt32(reader.GetValue(encodingColumnOrdinal));
				record.DeletionId = Convert.ToInt32(reader.GetValue(deletionIdColumnOrdinal));
				// FileId stays null (IsFileIdNull) for a folder, which has no file.
				if (!reader.IsDBNull(fileIdColumnOrdinal))
					record.FileId = Convert.ToInt32(reader.GetValue(fileIdColumnOrdinal));
				record.FullPath = Convert.ToString(reader.GetValue(fullPathColumnOrdinal));
				if (absoluteIndex == length && 0 != totalRecordCount)
					break;
			}
			
			totalRecordCount = (0 == totalRecordCount) ? (absoluteIndex + startIndex) : -1;
			return (tbl_VersionRow[])recordList.ToArray(typeof(tbl_VersionRow));
		}
		#endregion	// End of Fill DataTable
		
		#region Utility
		/// <summary>
		/// This method adding parameter to the IDbCommand for the tbl_Version table.
		/// </summary>
		/// <param name="cmd"> The IDbCommand to be added parameter.</param>
		/// <param name="paramName"> The name of the parameter.</param>
		/// <param name="value"> A value of the parameter.</param>
		/// <returns> An instance of the IDbDataParameter that was created.</returns>
		/// <exception cref="System.ArgumentException">If paramName does not match name of parameter in the table.</exception>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			switch (paramName)
			{
				case VersionFromColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case VersionToColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case ItemIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case CommandColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int16, value);
				case ParentPathColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case ChildItemColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case EncodingColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case DeletionIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case FileIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case FullPathColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
		#endregion	// End of Utility
	}	// End of tbl_VersionCollection_Base class
}	// End of namespace
