/*
 * Reads rows of tbl_Repository into tbl_RepositoryRow objects or DataTables and inserts or deletes
 * them. Queries are built by CreateGetCommand, run on the TfsVersionControl given at construction,
 * and paged by MapRecords or MapRecordsToDataTable with the same counter and total rules as the
 * merge-history base. Insert and the delete methods use parameterized or appended SQL, and
 * AddParameter chooses each DbType by column name. CreateDataTable leaves only DownloadKey
 * nullable, and MapRecords null-checks only that column.
 */
namespace PelteMex.Data.CodeDB
{
	using System;
	using System.Data;
	using System.Collections;
	
	
	/// <summary>
	/// Abstract base that holds the queries and mappings for the table. Its virtual builders and
	/// mappers can be replaced by a derived class.
	/// </summary>
	public abstract class tbl_RepositoryCollection_Base
	{
		/// <summary>
		/// AddParameter switches on these exact strings, which also name the reader and DataTable
		/// columns.
		/// </summary>
		public const string RootItemIdColumnName = "RootItemId";
		public const string RepositoryNameColumnName = "RepositoryName";
		public const string CreationDateColumnName = "CreationDate";
		public const string LastSecurityUpdateColumnName = "LastSecurityUpdate";
		public const string DownloadKeyColumnName = "DownloadKey";
		
		// runtime
		private TfsVersionControl _db;
		
		/// <summary>
		/// Every command is created and run through db.
		/// </summary>
		public tbl_RepositoryCollection_Base(TfsVersionControl db)
		{
			_db = db;
		}
		
		protected TfsVersionControl Database
		{
			get { return _db;  }
		}
		
		/// <summary>
		/// CreateGetAllCommand applies no filter, so this returns every repository row.
		/// </summary>
		public virtual tbl_RepositoryRow[] GetAll()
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
		/// Reads at most one matching row and returns null when there is none.
		/// </summary>
		public tbl_RepositoryRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			tbl_RepositoryRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			
			if (0 < rows.Length)
				return rows[0];
			
			return null;
		}
		
		/// <summary>
		/// Reads every match, and a count of -1 skips computing a total.
		/// </summary>
		public tbl_RepositoryRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, 0x7fffffff, ref totalRecordCount);
		}
		
		/// <summary>
		/// The using block closes the reader after mapping, and paging skips rows on the client
		/// side.
		/// </summary>
		public virtual tbl_RepositoryRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader rdr = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(rdr, startIndex, length, ref totalRecordCount);
			}
		}
		
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, 0x7fffffff, ref totalRecordCount);
		}
		
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader rdr = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(rdr, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>
		/// A null or empty whereSql or orderBySql is left out. Otherwise each is appended verbatim
		/// after WHERE or ORDER BY.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string commandText = "SELECT * FROM [dbo].[tbl_Repository]";
			if (null != whereSql && 0 < whereSql.Length)
				commandText += " WHERE " + whereSql;
			if (null != orderBySql && 0 < orderBySql.Length)
				commandText += " ORDER BY " + orderBySql;
			
			return _db.CreateCommand(commandText);
		}
		
		/// <summary>
		/// Writes all five columns and adds the parameters in the order their placeholders appear.
		/// </summary>
		public virtual void Insert(tbl_RepositoryRow value)
		{
			string cmdText = 
				"INSERT INTO [dbo].[tbl_Repository] ([RootItemId], [RepositoryName], [CreationDate], [LastSecurityUpdate], [DownloadKey]) VALUES (" +
				_db.CreateSqlParameterName(RootItemIdColumnName) + ", " +
				_db.CreateSqlParameterName(RepositoryNameColumnName) + ", " +
				_db.CreateSqlParameterName(CreationDateColumnName) + ", " +
				_db.CreateSqlParameterName(LastSecurityUpdateColumnName) + ", " +
				_db.CreateSqlParameterName(DownloadKeyColumnName) + ")";
			IDbCommand cmd = _db.CreateCommand(cmdText);
			AddParameter(cmd, RootItemIdColumnName, value.RootItemId);
			AddParameter(cmd, RepositoryNameColumnName, value.RepositoryName);
			AddParameter(cmd, CreationDateColumnName, value.CreationDate);
			AddParameter(cmd, LastSecurityUpdateColumnName, value.LastSecurityUpdate);
			AddParameter(cmd, DownloadKeyColumnName, value.DownloadKey);
		
			cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Returns the number of rows affected.
		/// </summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string commandText = "DELETE FROM [dbo].[tbl_Repository]";
			if (null != whereSql && 0 < whereSql.Length)
				commandText += " WHERE " + whereSql;
			
			return _db.CreateCommand(commandText);
		}
		
		/// <summary>
		/// An empty filter produces a DELETE with no WHERE clause, which removes every repository
		/// row.
		/// </summary>
		public int DeleteAll()
		{
			return Delete("");
		}
		
		protected tbl_RepositoryRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}
		
		protected tbl_RepositoryRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, 0x7fffffff, ref totalRecordCount);
		}
		
		/// <summary>
		/// Skips startIndex records and maps up to length. With 0 passed as the count, the loop
		/// reads to the end and returns the total. Any other value comes back as -1 and lets the
		/// loop stop at a full page.
		/// </summary>
		protected virtual tbl_RepositoryRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			// A missing column makes GetOrdinal fail before any record is read.
			int _rootItemIdColumnIndex = reader.GetOrdinal(RootItemIdColumnName);
			int _repositoryNameColumnIndex = reader.GetOrdinal(RepositoryNameColumnName);
			int _creationDateColumnIndex = reader.GetOrdinal(CreationDateColumnName);
			int _lastSecurityUpdateColumnIndex = reader.GetOrdinal(LastSecurityUpdateColumnName);
			int _downloadKeyColumnIndex = reader.GetOrdinal(DownloadKeyColumnName);
			
			ArrayList recordList = new ArrayList();
			int currentRecordCountForPaging = -startIndex;
			while (reader.Read())
			{
				currentRecordCountForPaging++;
				if (0 < currentRecordCountForPaging)
				{
					if (currentRecordCountForPaging <= length)
					{
						tbl_RepositoryRow record = new tbl_RepositoryRow();
						recordList.Add(record);
						
						record.RootItemId = Convert.ToInt32(reader.GetValue(_rootItemIdColumnIndex));
						// Convert turns each value into the field's type, and these four columns
						// are read without a DBNull check.
						record.RepositoryName = Convert.ToString(reader.GetValue(_repositoryNameColumnIndex));
						record.CreationDate = Convert.ToDateTime(reader.GetValue(_creationDateColumnIndex));
						record.LastSecurityUpdate = Convert.ToDateTime(reader.GetValue(_lastSecurityUpdateColumnIndex));
						// When DownloadKey is DBNull the record keeps its default. Otherwise the
						// value is cast directly, so the provider must return a byte array.
						if (!reader.IsDBNull(_downloadKeyColumnIndex))
							record.DownloadKey = (byte[]) reader.GetValue(_downloadKeyColumnIndex);
						
						if (currentRecordCountForPaging == length && 0 != totalRecordCount)
						{
							// we don't need to go on, just stop the loop
							break;
						}
					}
				}
			}
			
			// Example: startIndex 0, length 2, 7 records, count 0. Two records are mapped, the
			// counter reaches 7, and the total is 7 + 0 = 7.
			totalRecordCount = (0 == totalRecordCount) ? currentRecordCountForPaging + startIndex : -1;
			
			return (tbl_RepositoryRow[]) recordList.ToArray(typeof(tbl_RepositoryRow));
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
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, 0x7fffffff, ref totalRecordCount);
		}
		
		/// <summary>
		/// Loads raw values by position into a table from CreateDataTable, with the same paging and
		/// count rules.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			int fieldCount = reader.FieldCount;
			
			int currentRecordCountForPaging = -startIndex;
			
			DataTable dataTable = CreateDataTable();
			dataTable.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				currentRecordCountForPaging++;
				if (0 < currentRecordCountForPaging)
				{
					if (currentRecordCountForPaging <= length)
					{
						reader.GetValues(values);
						// With true each loaded row is Unchanged, and the values buffer is reused
						// for every record.
						dataTable.LoadDataRow(values, true);
						
						if (currentRecordCountForPaging == length && 0 != totalRecordCount)
						{
							// we don't need to go on, just stop the loop
							break;
						}
					}
				}
			}
			
			dataTable.EndLoadData();
			
			totalRecordCount = (0 == totalRecordCount) ? currentRecordCountForPaging + startIndex : -1;
			
			return dataTable;
		}
		
		/// <summary>
		/// Null columns are skipped and keep the object's defaults. The casts depend on the types
		/// CreateDataTable assigns.
		/// </summary>
		protected virtual tbl_RepositoryRow MapRow(DataRow row)
		{
			tbl_RepositoryRow mappedObject = new tbl_RepositoryRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			
			dataColumn = dataTable.Columns[RootItemIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.RootItemId = (int) row[dataColumn];
			dataColumn = dataTable.Columns[RepositoryNameColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.RepositoryName = (string) row[dataColumn];
			dataColumn = dataTable.Columns[CreationDateColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.CreationDate = (DateTime) row[dataColumn];
			dataColumn = dataTable.Columns[LastSecurityUpdateColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.LastSecurityUpdate = (DateTime) row[dataColumn];
			dataColumn = dataTable.Columns[DownloadKeyColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.DownloadKey = (byte[]) row[dataColumn];
			return mappedObject;
		}
		
		/// <summary>
		/// RepositoryName is limited to 128 characters, and DownloadKey is the only column left
		/// nullable.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			dataTable.TableName = "tbl_Repository";
			
			DataColumn c;
			c = dataTable.Columns.Add(RootItemIdColumnName, typeof(int));
	            		c.AllowDBNull = false;
			c = dataTable.Columns.Add(RepositoryNameColumnName, typeof(string));
			c.MaxLength = 128;
	           	 	c.AllowDBNull = false;
			c = dataTable.Columns.Add(CreationDateColumnName, typeof(DateTime));
	          	  	c.AllowDBNull = false;
			c = dataTable.Columns.Add(LastSecurityUpdateColumnName, typeof(DateTime));
	              		c.AllowDBNull = false;
			c = dataTable.Columns.Add(DownloadKeyColumnName, typeof(byte[]));
	           	 	return dataTable;
		}
		
		/// <summary>
		/// Chooses Int32, String, DateTime or Binary by column name and throws ArgumentException
		/// for any other name.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			switch (paramName)
			{
				case RootItemIdColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case RepositoryNameColumnName: return _db.AddParameter(cmd, paramName, DbType.String, value);
				case CreationDateColumnName: return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case LastSecurityUpdateColumnName: return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case DownloadKeyColumnName: return _db.AddParameter(cmd, paramName, DbType.Binary, value);
				default: throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
	}
}
