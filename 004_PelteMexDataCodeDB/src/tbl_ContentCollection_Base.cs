using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.CodeDB
{
	/// <summary>
	/// Base for data access to the tbl_Content table: reads, pages, inserts, updates and deletes
	/// rows of saved file content, keyed by FileId and OffsetFrom.
	/// </summary>
	public abstract class tbl_ContentCollection_Base
	{
		public const string CreationDateColumnName = "CreationDate";
		public const string ContentColumnName = "Content";
		public const string FileIdColumnName = "FileId";
		public const string OffsetFromColumnName = "OffsetFrom";
		public const string OffsetToColumnName = "OffsetTo";

		
		/// <summary>
		/// The Database that created this table.
		/// </summary>
		TfsVersionControl _db;
		

		public tbl_ContentCollection_Base(TfsVersionControl db)
		{
			_db = db;
		}
		
	
		protected TfsVersionControl Database { get { return _db; } }


		/// <summary>
		/// Returns content rows whose file belongs to a version whose ChildItem or ParentPath
		/// contains ProjectName anywhere in it.
		/// </summary>
		public virtual tbl_ContentRow[] GetAll(string ProjectName)
		{
			return MapRecords(CreateGetAllCommand(ProjectName));
		}


		public virtual DataTable GetAllAsDataTable(string ProjectName)
		{
			return MapRecordsToDataTable(CreateGetAllCommand(ProjectName));
		}


		/// <summary>
		/// Creates a command for selecting all records from the tbl_Content table.
		/// </summary>
		/// <returns>The command object.</returns>
		protected virtual IDbCommand CreateGetAllCommand(string ProjectName)
		{
			// The same parameter name appears in both LIKE tests, so one parameter value serves
			// both.
			string projectParameter = _db.CreateSqlParameterName("ProjectName");
			IDbCommand cmd = CreateGetCommand("fileid in (select distinct fileid from tbl_file where VersionFrom in (select distinct Versionfrom from tbl_version where ChildItem Like " + projectParameter + " or ParentPath Like " + projectParameter + "))", null);
			// The name is wrapped in % so it matches as a substring. Any % or _ inside ProjectName
			// also acts as a LIKE wildcard. This parameter goes through _db directly because the
			// local AddParameter only accepts column names.
			_db.AddParameter(cmd, "ProjectName", DbType.String, "%" + ProjectName + "%");
			return cmd;
		}


		/// <summary>
		/// Returns the first row matching whereSql, or null when nothing matches. Passing -1 as the
		/// count makes the reader stop after the first row.
		/// </summary>
		public tbl_ContentRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			tbl_ContentRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return (rows.Length == 0 ? null : rows[0]);
		}
		

		public tbl_ContentRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// Maps every matching row. Since the count is not zero, the total is not counted and
			// comes back as -1.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}


		public virtual tbl_ContentRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}


		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}
		

		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}


		/// <summary>
		/// Creates a command for selecting records from the tbl_Content table.
		/// </summary>
		/// <param name="whereSql">The filter expression (not including the WHERE keyword) for which records to select (can be null).</param>
		/// <param name="orderBySql">The sort expression (not including the ORDER BY keywords) for how to sort the selected records (can be null).</param>
		/// <returns>The command object.</returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// whereSql and orderBySql are placed into the SQL text as given, so callers must pass
			// valid SQL fragments. A null or empty fragment leaves out its clause.
			string sql = "SELECT * FROM [dbo].[tbl_Content]";
            
			if (null != whereSql && 0 < whereSql.Length)
				sql += " WHERE " + whereSql;
            
			if (null != orderBySql && 0 < orderBySql.Length)
				sql += " ORDER BY " + orderBySql;
            
			return _db.CreateCommand(sql);
		}


		/// <summary>
		/// Returns null when no row has this FileId and OffsetFrom pair.
		/// </summary>
		public virtual tbl_ContentRow GetByPrimaryKey(Int32 fileId, Int64 offsetFrom)
		{
			string whereSql = "[FileId]=" + _db.CreateSqlParameterName("FileId") + " AND [OffsetFrom]=" + _db.CreateSqlParameterName("OffsetFrom");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "FileId", fileId);
			AddParameter(cmd, "OffsetFrom", offsetFrom);

			tbl_ContentRow[] rows = MapRecords(cmd);
			return (rows.Length == 0 ? null : rows[0]);
		}


		/// <summary>
		/// Replaces the stored content of a file. Every existing row with the same FileId is
		/// deleted first, whatever its OffsetFrom, so only the inserted row for that file remains.
		/// </summary>
		public virtual void Insert(tbl_ContentRow value)
		{
			//Delete old content if it exsits.
			string sql = "IF Exists(select * from [dbo].[tbl_Content] where FileId =" + value.FileId + ")" + "Delete from [dbo].[tbl_Content] where FileId =" + value.FileId;
			IDbCommand cmdDelete = _db.CreateCommand(sql);
			// The delete runs as its own command before the insert. If the insert then fails, the
			// old content is already gone.
			cmdDelete.ExecuteNonQuery();


			sql = "INSERT INTO [dbo].[tbl_Content] ([CreationDate], [Content], [FileId], [OffsetFrom], [OffsetTo]) VALUES (" + _db.CreateSqlParameterName("CreationDate") + ", " + _db.CreateSqlParameterName("Content") + ", " + _db.CreateSqlParameterName("FileId") + ", " + _db.CreateSqlParameterName("OffsetFrom") + ", " + _db.CreateSqlParameterName("OffsetTo") + ")";
			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, "CreationDate", value.CreationDate);
			AddParameter(cmd, "Content", value.Content);
			AddParameter(cmd, "FileId", value.FileId);
			AddParameter(cmd, "OffsetFrom", value.OffsetFrom);
			AddParameter(cmd, "OffsetTo", value.OffsetTo);
			cmd.ExecuteNonQuery();
		}


        /// <summary>
        /// Only CreationDate, Content and OffsetTo change here, since FileId and OffsetFrom pick
        /// the row. Returns false when no row has that key.
        /// </summary>
        public virtual bool Update(tbl_ContentRow value)
		{
			string sql = "UPDATE [dbo].[tbl_Content] SET [CreationDate]=" + _db.CreateSqlParameterName("CreationDate") + ", [Content]=" + _db.CreateSqlParameterName("Content") + ", [OffsetTo]=" + _db.CreateSqlParameterName("OffsetTo") + " WHERE [FileId]=" + _db.CreateSqlParameterName("FileId") + " AND [OffsetFrom]=" + _db.CreateSqlParameterName("OffsetFrom") + "";
			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, "CreationDate", value.CreationDate);
			AddParameter(cmd, "Content", value.Content);
			AddParameter(cmd, "OffsetTo", value.OffsetTo);
			AddParameter(cmd, "FileId", value.FileId);
			AddParameter(cmd, "OffsetFrom", value.OffsetFrom);

			return (0 != cmd.ExecuteNonQuery());
		}
		

		public void Update(DataTable table)
		{
			Update(table, true);
		}
		

		/// <summary>
		/// Writes each changed row of the table to the database according to its RowState.
		/// Unchanged rows are skipped.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// The loop runs backwards because AcceptChanges on a deleted row removes it from Rows.
			// Counting down keeps the indexes of rows not yet visited valid.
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
						// The values of a deleted row cannot be read. Restoring the row first
						// makes its key readable for the delete.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((int)row[FileIdColumnName], (long)row[OffsetFromColumnName]);
						}
						finally
						{
							// The row is marked deleted again even if the database delete throws,
							// so the table keeps the caller's intent.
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
				}
			}
		}
		

        public bool Delete(tbl_ContentRow value)
		{
			// Deletes by the row's key only. The other fields of value are ignored.
			return DeleteByPrimaryKey(value.FileId, value.OffsetFrom);
		}


		public virtual bool DeleteByPrimaryKey(Int32 fileId, Int64 offsetFrom)
		{
			string whereSql = "[FileId]=" + _db.CreateSqlParameterName("FileId") + " AND [OffsetFrom]=" + _db.CreateSqlParameterName("OffsetFrom");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "FileId", fileId);
			AddParameter(cmd, "OffsetFrom", offsetFrom);
			return (0 < cmd.ExecuteNonQuery());
		}


		/// <summary>
		/// Returns the number of rows removed. A null or empty whereSql removes every row.
		/// </summary>
		public int Delete(string whereSql)
		{
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			return cmd.ExecuteNonQuery();
		}


		/// <summary>
		/// Creates a command for deleting records from the tbl_Content table.
		/// </summary>
		/// <param name="whereSql">The filter expression (not including the WHERE keyword) for which records to delete.</param>
		/// <returns>The command object.</returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[tbl_Content]";

			if (null != whereSql && 0 < whereSql.Length)
				sql += " WHERE " + whereSql;

			return _db.CreateCommand(sql);
		}


		/// <summary>
		/// Deletes all records in the tbl_Content table.
		/// </summary>
		public int DeleteAll()
		{
			// An empty filter produces a DELETE with no WHERE clause.
			return Delete("");
		}


		protected tbl_ContentRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}


		protected tbl_ContentRow[] MapRecords(IDataReader reader)
		{
			// Passing -1 means the total is not counted. Reading stops once the requested rows are
			// mapped, and the count comes back as -1.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Reads a subset of data from the reader and maps them to tbl_ContentRow objects.
		/// </summary>
		/// <param name="reader">The reader to read data from.</param>
		/// <param name="startIndex">Index of the first record to map. Must be 0 or greater.</param>
		/// <param name="length">Maximum number of records to map. Must be 0 or greater.</param>
		/// <param name="totalRecordCount">On input, zero asks for all records to be counted; any other value
		/// stops reading once the requested records are mapped.
		/// On return, holds the total number of records read when zero was passed in, otherwise -1.</param>
		/// <returns>Array of tbl_ContentRow.</returns>
		protected virtual tbl_ContentRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", (object)startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", (object)length, "Length cannot be less than zero.");

			int indexCreationDate = reader.GetOrdinal(CreationDateColumnName);
			int indexContent = reader.GetOrdinal(ContentColumnName);
			int indexFileId = reader.GetOrdinal(FileIdColumnName);
			int indexOffsetFrom = reader.GetOrdinal(OffsetFromColumnName);
			int indexOffsetTo = reader.GetOrdinal(OffsetToColumnName);

			ArrayList arrayList = new ArrayList();
			// recordIndex starts at -startIndex, so it first becomes positive at the first wanted
			// record. For example, with startIndex 10 and length 5, the 11th to 15th records
			// (recordIndex 1 to 5) are mapped.
			int recordIndex = -startIndex;
			while (reader.Read())
			{
				recordIndex++;
				if (0 < recordIndex && recordIndex <= length)
				{
					tbl_ContentRow record = new tbl_ContentRow();
					arrayList.Add(record);

					record.CreationDate = Convert.ToDateTime(reader.GetValue(indexCreationDate));
					// The cast needs Content to come back as a byte array. A DBNull value would
					// fail here.
					record.Content = (byte[])reader.GetValue(indexContent);
					record.FileId = Convert.ToInt32(reader.GetValue(indexFileId));
					record.OffsetFrom = Convert.ToInt64(reader.GetValue(indexOffsetFrom));
					record.OffsetTo = Convert.ToInt64(reader.GetValue(indexOffsetTo));

					// Reading stops early only when the caller did not ask for a total.
					if (recordIndex == length && 0 != totalRecordCount)
					{
						break;
					}
				}
			}

			// Determine out totalRecordCount value
			totalRecordCount = (0 == totalRecordCount ? recordIndex + startIndex : -1);

			return (tbl_ContentRow[]) arrayList.ToArray(typeof (tbl_ContentRow));
		}


		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}


		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Unlike MapRecords(reader), this passes zero, so the whole reader is read and counted
			// even though every row is already included.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Reads a subset of data from the reader and maps them to a DataTable.
		/// </summary>
		/// <param name="reader">The reader to read data from.</param>
		/// <param name="startIndex">Index of the first record to map. Must be 0 or greater.</param>
		/// <param name="length">Maximum number of records to map. Must be 0 or greater.</param>
		/// <param name="totalRecordCount">On input, zero asks for all records to be counted; any other value
		/// stops reading once the requested records are mapped.
		/// On return, holds the total number of records read when zero was passed in, otherwise -1.</param>
		/// <returns>DataTable</returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", (object)startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", (object)length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int recordIndex = -startIndex;
			// The columns are loaded by position. The reader's column order must match the column
			// order set in CreateDataTable.
			DataTable table = CreateDataTable();
			// Constraints and notifications are suspended while loading. EndLoadData checks them
			// again, including the AllowDBNull rules.
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				recordIndex++;
				if (0 < recordIndex && recordIndex <= length)
				{
					reader.GetValues(values);
					// Passing true loads the rows as Unchanged, so a later Update(table) writes
					// only rows edited after loading.
					table.LoadDataRow(values, true);
					if (recordIndex == length && 0 != totalRecordCount)
					{
						break;
					}
				}
			}
			table.EndLoadData();

			// Determine out totalRecordCount value
			totalRecordCount = (0 == totalRecordCount ? recordIndex + startIndex : -1);

			return table;
		}


		/// <summary>
		/// Builds a row object from a DataRow. A column holding DBNull leaves the object's default
		/// value. The direct casts need the column types set in CreateDataTable.
		/// </summary>
		protected virtual tbl_ContentRow MapRow(DataRow row)
		{
			tbl_ContentRow mappedObject = new tbl_ContentRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns[CreationDateColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.CreationDate = (DateTime)row[dataColumn];

			dataColumn = dataTable.Columns[ContentColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Content = (byte[])row[dataColumn];

			dataColumn = dataTable.Columns[FileIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.FileId = (int)row[dataColumn];

			dataColumn = dataTable.Columns[OffsetFromColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.OffsetFrom = (long)row[dataColumn];

			dataColumn = dataTable.Columns[OffsetToColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.OffsetTo = (long)row[dataColumn];

			return mappedObject;
		}


		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "tbl_Content";
			DataColumn dataColumn;

			dataColumn = table.Columns.Add(CreationDateColumnName, typeof(DateTime));
			dataColumn.AllowDBNull = false;

			dataColumn = table.Columns.Add(ContentColumnName, typeof(byte[]));
			dataColumn.AllowDBNull = false;

			dataColumn = table.Columns.Add(FileIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;

			dataColumn = table.Columns.Add(OffsetFromColumnName, typeof(long));
			dataColumn.AllowDBNull = false;

			dataColumn = table.Columns.Add(OffsetToColumnName, typeof(long));
			dataColumn.AllowDBNull = false;

			return table;
		}


		/// <summary>
		/// paramName must be one of the column name constants. It selects the DbType, and any other
		/// name throws ArgumentException.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			switch (paramName)
			{
				case CreationDateColumnName:
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);

				case ContentColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Binary, value);

				case FileIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);

				case OffsetFromColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int64, value);

				case OffsetToColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int64, value);
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
	}
}
