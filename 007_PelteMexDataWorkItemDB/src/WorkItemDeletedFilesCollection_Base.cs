/*
 * Reads, inserts and deletes rows of [dbo].[WorkItemDeletedFiles], a table with the columns
 * FilePath and OriginalName, through the TfsWorkItemTracking object passed in. Reads build a
 * SELECT from optional WHERE and ORDER BY text and map the reader either into
 * WorkItemDeletedFilesRow objects or into a DataTable from CreateDataTable, with skip-and-take
 * paging. There is no key-based lookup, update or delete; deletes take a WHERE clause instead.
 * AddParameter types every bound value and accepts only the two column names.
 */
using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.WorkItemDB {
	public abstract class WorkItemDeletedFilesCollection_Base
	{
		public const string FilePathColumnName = "FilePath";
		public const string OriginalNameColumnName = "OriginalName";
		
		/// <summary>
		/// Only the constructor sets this field, and every command built here uses it.
		/// </summary>
		private TfsWorkItemTracking _db;
		
		public WorkItemDeletedFilesCollection_Base(TfsWorkItemTracking db)
		{
			_db = db;
		}
		
		protected TfsWorkItemTracking Database
		{
			get { return _db; }
		}

		public virtual WorkItemDeletedFilesRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}
	
		/// <summary>
		/// A length of 1 with totalRecordCount -1 stops the read at the first row; the method
		/// returns null when nothing matches.
		/// </summary>
		public WorkItemDeletedFilesRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			WorkItemDeletedFilesRow[] results = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (results.Length > 0)
				return results[0];
			else
				return null;
		}


		
		public WorkItemDeletedFilesRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Skips startIndex rows and returns at most length rows. A totalRecordCount of 0 on entry
		/// is replaced by the number of rows read; any other value is replaced by -1.
		/// </summary>
		public virtual WorkItemDeletedFilesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}


		/// <summary>
		/// whereSql and orderBySql are appended as SQL text; a null or empty value leaves out its
		/// clause.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string sql = "SELECT * FROM [dbo].[WorkItemDeletedFiles]";
			if (whereSql != null && 0 < whereSql.Length)
				sql += " WHERE " + whereSql;
			if (orderBySql != null && 0 < orderBySql.Length)
				sql += " ORDER BY " + orderBySql;

			return _db.CreateCommand(sql);
		}
		
		/// <summary>
		/// Both values are bound as parameters, and nothing is read back afterwards.
		/// </summary>
		public virtual void Insert(WorkItemDeletedFilesRow value)
		{
			string sql = "INSERT INTO [dbo].[WorkItemDeletedFiles] ([FilePath], [OriginalName]) VALUES (" + _db.CreateSqlParameterName("FilePath") + ", " + _db.CreateSqlParameterName("OriginalName") + ")";
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, FilePathColumnName, value.FilePath);
			AddParameter(cmd, OriginalNameColumnName, value.OriginalName);

			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Returns the number of rows removed; a null or empty whereSql removes them all.
		/// </summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[WorkItemDeletedFiles]";
			if (whereSql != null && 0 < whereSql.Length)
				sql += " WHERE " + whereSql;

			return _db.CreateCommand(sql);
		}
		
		public int DeleteAll()
		{
			return Delete(null);
		}
		
		protected WorkItemDeletedFilesRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		protected WorkItemDeletedFilesRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// count starts at -startIndex. For example, startIndex 1 with length 2 skips the first row
		/// (count 0) and keeps the next two (count 1 and 2). Unless totalRecordCount is 0, the loop
		/// stops when count reaches length; with 0 it reads on to count every row.
		/// </summary>
		protected virtual WorkItemDeletedFilesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int FilePathColumnIndex = reader.GetOrdinal(FilePathColumnName);
			int OriginalNameColumnIndex = reader.GetOrdinal(OriginalNameColumnName);

			ArrayList results = new ArrayList();

			int count = -startIndex;
			while (reader.Read())
			{
				++count;
				if (count > 0 && count <= length)
				{
					WorkItemDeletedFilesRow newObject = new WorkItemDeletedFilesRow();
					results.Add(newObject);
					
					newObject.FilePath = Convert.ToString(reader.GetValue(FilePathColumnIndex));
					newObject.OriginalName = Convert.ToString(reader.GetValue(OriginalNameColumnIndex));

					if (count == length && totalRecordCount != 0)
						break;
				}
			}
			
			// An entry value of 0 reports count + startIndex, the number of rows read: 5 rows with
			// startIndex 1 end at count 4, which reports 5.
			totalRecordCount = (totalRecordCount == 0 ? count + startIndex : -1);

			return (WorkItemDeletedFilesRow[])results.ToArray(typeof(WorkItemDeletedFilesRow));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Passing 0 makes the loop read every row and fill in the total, which this overload then
		/// drops.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			int fieldCount = reader.FieldCount;
			int count = -startIndex;

			DataTable results = CreateDataTable();
			results.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				++count;
				if (count > 0 && count <= length)
				{
					// The same values array is reused for every row. LoadDataRow copies its values
					// by position, so the reader must return FilePath before OriginalName.
					reader.GetValues(values);
					results.LoadDataRow(values, true);
					
					if (count == length && totalRecordCount != 0)
						break;
				}
			}
			results.EndLoadData();
			
			totalRecordCount = (totalRecordCount == 0 ? count + startIndex : -1);

			return results;
		}


		/// <summary>
		/// DBNull leaves a property unset; any other value is cast to string.
		/// </summary>
		protected virtual WorkItemDeletedFilesRow MapRow(DataRow row)
		{
			WorkItemDeletedFilesRow mappedObject = new WorkItemDeletedFilesRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			
			// FilePath
			dataColumn = dataTable.Columns[FilePathColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.FilePath = (string)row[dataColumn];

			// OriginalName
			dataColumn = dataTable.Columns[OriginalNameColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.OriginalName = (string)row[dataColumn];

			return mappedObject;
		}


		protected virtual DataTable CreateDataTable()
		{
			DataTable results = new DataTable();
			DataColumn dataColumn;

			results.TableName = "WorkItemDeletedFiles";

			// FilePath
			dataColumn = results.Columns.Add(FilePathColumnName, typeof(string));
			// In the DataTable, both columns are limited to 255 characters and reject DBNull.
			dataColumn.MaxLength = 255;
			dataColumn.AllowDBNull = false;

			// OriginalName
			dataColumn = results.Columns.Add(OriginalNameColumnName, typeof(string));
			dataColumn.MaxLength = 255;
			dataColumn.AllowDBNull = false;

			return results;
		}


		/// <summary>
		/// Both column names map to DbType.String; any other name throws ArgumentException.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			switch (paramName)
			{
				case FilePathColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case OriginalNameColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}	
	}
}
