/*
 * Reads and writes rows of the [dbo].[ADObjects] table through the TfsWorkItemTracking instance
 * given to the constructor, which creates commands, parameter names and parameters and executes
 * readers. Queries build a SELECT with CreateGetCommand, attach typed parameters through
 * AddParameter, and pass the reader either to MapRecords, which yields ADObjectsRow objects, or to
 * MapRecordsToDataTable, which fills a table shaped by CreateDataTable. Insert, Update and the
 * Delete methods each run a single statement, and Update(DataTable) replays a table's pending
 * changes row by row through them. Both mappers share one paging scheme driven by startIndex,
 * length and the totalRecordCount flag.
 */
using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.WorkItemDB
{
	/// <summary>
	/// This is am implementation of a DataAccessLayer class designed to produce 
	/// type safe record class and manipulate the collection ADObjects
	/// </summary>
	public abstract class ADObjectsCollection_Base
	{ 
		/// <summary>
		/// Column names as they come back in the result set; MapRecords resolves reader ordinals
		/// with them, and most of them double as parameter names for AddParameter.
		/// </summary>
		public const string DomainNameColumnName = "DomainName"; 
		public const string SamAccountNameColumnName = "SamAccountName"; 
		public const string MailNickNameColumnName = "MailNickName"; 
		public const string NameColumnName = "Name"; 
		public const string ObjectCategoryColumnName = "ObjectCategory"; 
		public const string ObjectSpecialTypeColumnName = "ObjectSpecialType"; 
		public const string LastSyncUTCColumnName = "LastSyncUTC"; 
		/// <summary>
		/// This lower-case spelling is used only for the reader ordinal and the DataTable caption;
		/// parameters and the DataTable column use "FDeleted", and passing this constant to
		/// AddParameter reaches its default branch and throws.
		/// </summary>
		public const string FDeletedColumnName = "fDeleted"; 
		public const string ObjectSIDColumnName = "ObjectSID"; 
		public const string DisplayNameColumnName = "DisplayName"; 
		public const string SeqIdColumnName = "SeqId"; 
		/// <summary>
		/// Same split as fDeleted: "FProcess" is the name used for parameters and for the DataTable
		/// column.
		/// </summary>
		public const string FProcessColumnName = "fProcess"; 
	
		/// <summary>
		/// Every command, parameter and reader in this class is created through this one instance.
		/// </summary>
		private TfsWorkItemTracking _db;
		public ADObjectsCollection_Base(TfsWorkItemTracking db)
		{
			_db = db;
		}

		protected TfsWorkItemTracking Database
		{
			get { return _db; }
		}

		public virtual ADObjectsRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// No WHERE or ORDER BY, so GetAll and GetAllAsDataTable return every row in whatever order
		/// the server produces.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

		/// <summary>
		/// Asks the pager for one row from index 0; because the count argument is -1, MapRecords
		/// stops after that row instead of reading the rest, and null comes back when nothing
		/// matches.
		/// </summary>
		public ADObjectsRow GetRow(string whereSql)
		{
			int tmp = -1;
			ADObjectsRow[] tmpReturn = GetAsArray(whereSql, null, 0, 1, ref tmp);
			if(0 == tmpReturn.Length)
				return null;
			return tmpReturn[0];
		}

		/// <summary>
		/// A length of int.MaxValue keeps every row, and -1 tells the pager no total is wanted.
		/// </summary>
		public ADObjectsRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int tmp = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref tmp);
		}

		/// <summary>
		/// The reader is disposed as soon as mapping returns, so the array holds rows already
		/// copied out of it.
		/// </summary>
		public virtual ADObjectsRow[] GetAsArray(string whereSql, string orderBySql, 
			int startIndex, int length, ref int totalRecordCount)
		{	
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}	
		}

		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int tmp = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref tmp);
		}

		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, 
			int startIndex, int length, ref int totalRecordCount)
		{	
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}	
		}

		/// <summary>
		/// Each clause is appended as raw text and only when it is non-null and non-empty, so null
		/// and "" both mean no clause. Callers that put placeholders into whereSql must add
		/// matching parameters to the returned command before it runs.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string sqlCommand = "SELECT * FROM [dbo].[ADObjects]";
			if(null != whereSql && 0 < whereSql.Length)
				sqlCommand += " WHERE " + whereSql;

			if(null != orderBySql && 0 < orderBySql.Length)
				sqlCommand += " ORDER BY " + orderBySql;

			return _db.CreateCommand(sqlCommand);
		}

		/// <summary>
		/// The placeholder from CreateSqlParameterName and the parameter added by AddParameter are
		/// tied together by both using ObjectSIDColumnName; the first matching row is returned, or
		/// null when none match.
		/// </summary>
		public virtual ADObjectsRow GetByPrimaryKey(string objectSID)
		{ 
			string sql = "[ObjectSID]=" + _db.CreateSqlParameterName(ObjectSIDColumnName);
			IDbCommand cmd = CreateGetCommand(sql, null);
			AddParameter(cmd, ObjectSIDColumnName, objectSID); 
			ADObjectsRow[] tmp = MapRecords(cmd);
			if(0 == tmp.Length)
				return null;
			
			return tmp[0];
		} 

		public virtual ADObjectsRow[] GetByDomainName(string domainName)
		{ 
			return MapRecords(CreateGetByDomainNameCommand(domainName));
		} 

		public virtual DataTable GetByDomainNameAsDataTable(string domainName)
		{ 
			return MapRecordsToDataTable(CreateGetByDomainNameCommand(domainName));
		} 

		/// <summary>
		/// Same placeholder pattern as GetByPrimaryKey, filtering on DomainName;
		/// CreateDeleteByDomainNameCommand repeats it for deletes.
		/// </summary>
		protected virtual IDbCommand CreateGetByDomainNameCommand(string domainName)
		{ 
			string sql = "";
			sql += "[DomainName]=" + _db.CreateSqlParameterName(DomainNameColumnName);;
			IDbCommand cmd = CreateGetCommand(sql, null);
			AddParameter(cmd, DomainNameColumnName, domainName);  
			return cmd;
		} 

		public virtual void Insert(ADObjectsRow value)
		{ 
			// All twelve columns get one placeholder each; every placeholder name must equal the
			// name later given to AddParameter, which is why fDeleted and fProcess appear here as
			// "FDeleted" and "FProcess".
			string sqlCommand = "INSERT INTO [dbo].[ADObjects] ([DomainName], [SamAccountName], [MailNickName], [Name], [ObjectCategory], [ObjectSpecialType], [LastSyncUTC], [fDeleted], [ObjectSID], [DisplayName], [SeqId], [fProcess]) VALUES (" + _db.CreateSqlParameterName(DomainNameColumnName) + ", " + _db.CreateSqlParameterName(SamAccountNameColumnName) + ", " + _db.CreateSqlParameterName(MailNickNameColumnName) + ", " + _db.CreateSqlParameterName(NameColumnName) + ", " + _db.CreateSqlParameterName(ObjectCategoryColumnName) + ", " + _db.CreateSqlParameterName(ObjectSpecialTypeColumnName) + ", " + _db.CreateSqlParameterName(LastSyncUTCColumnName) + ", " + _db.CreateSqlParameterName("FDeleted") + ", " + _db.CreateSqlParameterName(ObjectSIDColumnName) + ", " + _db.CreateSqlParameterName(DisplayNameColumnName) + ", " + _db.CreateSqlParameterName(SeqIdColumnName) + ", " + _db.CreateSqlParameterName("FProcess") + ")";

			IDbCommand cmd = _db.CreateCommand(sqlCommand); 
			AddParameter(cmd, DomainNameColumnName, value.DomainName);
			AddParameter(cmd, SamAccountNameColumnName, value.SamAccountName);
			AddParameter(cmd, MailNickNameColumnName, value.MailNickName);
			AddParameter(cmd, NameColumnName, value.Name);
			AddParameter(cmd, ObjectCategoryColumnName, value.ObjectCategory);
			AddParameter(cmd, ObjectSpecialTypeColumnName, value.ObjectSpecialType);
			AddParameter(cmd, LastSyncUTCColumnName, value.LastSyncUTC);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, ObjectSIDColumnName, value.ObjectSID);
			AddParameter(cmd, DisplayNameColumnName, value.DisplayName);
			// SeqId is the one field whose null state is carried by a flag on the row; when
			// IsSeqIdNull is set the column is written as DBNull instead of the SeqId value.
			AddParameter(cmd, SeqIdColumnName, value.IsSeqIdNull ? System.DBNull.Value : (object) value.SeqId);
			AddParameter(cmd, "FProcess", value.FProcess); 
			cmd.ExecuteNonQuery(); 
		}

		public virtual bool Update(ADObjectsRow value)
		{
			// Every column except ObjectSID is set; ObjectSID serves only as the WHERE key, so
			// this method cannot change a row's key.
			string sqlCommand = "UPDATE [dbo].[ADObjects] SET [DomainName]=" + _db.CreateSqlParameterName(DomainNameColumnName) + ", [SamAccountName]=" + _db.CreateSqlParameterName(SamAccountNameColumnName) + ", [MailNickName]=" + _db.CreateSqlParameterName(MailNickNameColumnName) + ", [Name]=" + _db.CreateSqlParameterName(NameColumnName) + ", [ObjectCategory]=" + _db.CreateSqlParameterName(ObjectCategoryColumnName) + ", [ObjectSpecialType]=" + _db.CreateSqlParameterName(ObjectSpecialTypeColumnName) + ", [LastSyncUTC]=" + _db.CreateSqlParameterName(LastSyncUTCColumnName) + ", [fDeleted]=" + _db.CreateSqlParameterName("FDeleted") + ", [DisplayName]=" + _db.CreateSqlParameterName(DisplayNameColumnName) + ", [SeqId]=" + _db.CreateSqlParameterName(SeqIdColumnName) + ", [fProcess]=" + _db.CreateSqlParameterName("FProcess") + " WHERE [ObjectSID]=" + _db.CreateSqlParameterName(ObjectSIDColumnName) + ""; 

				IDbCommand cmd = _db.CreateCommand(sqlCommand); 
				AddParameter(cmd, DomainNameColumnName, value.DomainName);
				AddParameter(cmd, SamAccountNameColumnName, value.SamAccountName);
				AddParameter(cmd, MailNickNameColumnName, value.MailNickName);
				AddParameter(cmd, NameColumnName, value.Name);
				AddParameter(cmd, ObjectCategoryColumnName, value.ObjectCategory);
				AddParameter(cmd, ObjectSpecialTypeColumnName, value.ObjectSpecialType);
				AddParameter(cmd, LastSyncUTCColumnName, value.LastSyncUTC);
				AddParameter(cmd, "FDeleted", value.FDeleted);
				AddParameter(cmd, DisplayNameColumnName, value.DisplayName);
				AddParameter(cmd, SeqIdColumnName, value.IsSeqIdNull ? System.DBNull.Value : (object) value.SeqId);
				AddParameter(cmd, "FProcess", value.FProcess);
				AddParameter(cmd, ObjectSIDColumnName, value.ObjectSID); 
				// True when at least one row matched the ObjectSID, false when none did.
				return 0 == cmd.ExecuteNonQuery() ? false : true;
		}

		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Rows are walked from last to first because accepting a deletion removes the row from the
		/// collection, and going backwards keeps the remaining indexes valid. Unchanged rows match
		/// no case and are skipped.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			for(int i = rows.Count - 1; 0 <= i; i--)
			{
				DataRow row = rows[i];
				switch(row.RowState)
				{
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// Reading values of a row in the Deleted state throws, so RejectChanges
						// restores the row first to make its ObjectSID readable.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((string)row[ObjectSIDColumnName]);
						}
						finally
						{
							// Runs in finally so the row goes back to the Deleted state even when
							// the database delete throws, leaving the table's pending change as it
							// was.
							row.Delete();
						}
						// With acceptChanges true the deleted row is removed from the table;
						// otherwise it stays Deleted and is processed again on the next call.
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
	
 		public bool Delete(ADObjectsRow value)
		{
			return DeleteByPrimaryKey(value.ObjectSID);
		}

		public virtual bool DeleteByPrimaryKey(string objectSID)
		{ 
			string sql = "[ObjectSID]=" + _db.CreateSqlParameterName(ObjectSIDColumnName);
			IDbCommand cmd = CreateDeleteCommand(sql); 
			AddParameter(cmd, ObjectSIDColumnName, objectSID); 
			// True when at least one row was removed.
			return 0 < cmd.ExecuteNonQuery() ? true : false;
		} 

		public int DeleteByDomainName(string domainName)
		{ 
			return CreateDeleteByDomainNameCommand(domainName).ExecuteNonQuery();
		} 

		protected virtual IDbCommand CreateDeleteByDomainNameCommand(string domainName)
		{ 
			string sql = "";
			sql += "[DomainName]=" + _db.CreateSqlParameterName(DomainNameColumnName);;
			IDbCommand cmd = CreateDeleteCommand(sql);
			AddParameter(cmd, DomainNameColumnName, domainName);  
			return cmd;
		} 

		/// <summary>
		/// Returns the number of rows removed; whereSql is raw SQL, and null or empty drops the
		/// WHERE, which is how DeleteAll clears the whole table.
		/// </summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sqlCommand = "DELETE FROM [dbo].[ADObjects]";
			if(null != whereSql && 0 < whereSql.Length)
				sqlCommand += " WHERE " + whereSql;
			return _db.CreateCommand(sqlCommand);
		}
		
		public int DeleteAll()
		{
			return Delete("");
		}

		protected ADObjectsRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// With length int.MaxValue every row is kept, and -1 means no total is returned.
		/// </summary>
		protected ADObjectsRow[] MapRecords(IDataReader reader)
		{ 
			int tmp = -1; 
			return MapRecords(reader, 0, int.MaxValue, ref tmp); 
		}

		/// <summary>
		/// Skips startIndex rows, keeps up to length rows, and reports a total only when
		/// totalRecordCount is 0 on entry; a negative startIndex or length throws before the reader
		/// is touched.
		/// </summary>
		protected virtual ADObjectsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");

			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			
			// Ordinals are resolved once before the loop, so a result set missing any of the
			// twelve columns fails before any row is mapped.
			int indexDomainName = reader.GetOrdinal(DomainNameColumnName);
			int indexSamAccountName = reader.GetOrdinal(SamAccountNameColumnName);
			int indexMailNickName = reader.GetOrdinal(MailNickNameColumnName);
			int indexName = reader.GetOrdinal(NameColumnName);
			int indexObjectCategory = reader.GetOrdinal(ObjectCategoryColumnName);
			int indexObjectSpecialType = reader.GetOrdinal(ObjectSpecialTypeColumnName);
			int indexLastSyncUTC = reader.GetOrdinal(LastSyncUTCColumnName);
			int indexFDeleted = reader.GetOrdinal(FDeletedColumnName);
			int indexObjectSID = reader.GetOrdinal(ObjectSIDColumnName);
			int indexDisplayName = reader.GetOrdinal(DisplayNameColumnName);
			int indexSeqId = reader.GetOrdinal(SeqIdColumnName);
			int indexFProcess = reader.GetOrdinal(FProcessColumnName);
			ArrayList tmpCol = new ArrayList();
			// recordIndex counts rows relative to startIndex: with startIndex 2 and length 3 it
			// starts at -2, reaches 1 on the third row read, and rows three to five are kept.
			int recordIndex = -startIndex;
			while(reader.Read())
			{
				recordIndex ++;
				if(0 < recordIndex && recordIndex <= length)
				{
					ADObjectsRow tmp = new ADObjectsRow();
					tmpCol.Add(tmp);
					
					// Columns that CreateDataTable marks non-null are converted with no IsDBNull
					// check; nullable ones are checked and left unset when null.
					tmp.DomainName = Convert.ToString(reader.GetValue(indexDomainName)); 
					if(!(reader.IsDBNull(indexSamAccountName)))
						tmp.SamAccountName = Convert.ToString(reader.GetValue(indexSamAccountName)); 
				
					if(!(reader.IsDBNull(indexMailNickName)))
						tmp.MailNickName = Convert.ToString(reader.GetValue(indexMailNickName)); 
				
					if(!(reader.IsDBNull(indexName)))
						tmp.Name = Convert.ToString(reader.GetValue(indexName)); 
				
					tmp.ObjectCategory = Convert.ToByte(reader.GetValue(indexObjectCategory)); 
					tmp.ObjectSpecialType = Convert.ToByte(reader.GetValue(indexObjectSpecialType)); 
					tmp.LastSyncUTC = Convert.ToDateTime(reader.GetValue(indexLastSyncUTC)); 
					tmp.FDeleted = Convert.ToBoolean(reader.GetValue(indexFDeleted)); 
					tmp.ObjectSID = Convert.ToString(reader.GetValue(indexObjectSID)); 
				
					if(!(reader.IsDBNull(indexDisplayName)))
						tmp.DisplayName = Convert.ToString(reader.GetValue(indexDisplayName)); 
				
					if(!(reader.IsDBNull(indexSeqId)))
						tmp.SeqId = Convert.ToInt32(reader.GetValue(indexSeqId)); 
				
					tmp.FProcess = Convert.ToBoolean(reader.GetValue(indexFProcess)); 
				
					// A non-zero totalRecordCount means no total is needed, so reading stops after
					// the last requested row; with 0 the loop runs to the end to count every row.
					if(recordIndex == length && 0 != totalRecordCount)
						break;
				}
			}
			// With 0 on entry, recordIndex + startIndex is the number of rows read: 12 rows with
			// startIndex 2 leave recordIndex at 10, giving 12. Any other entry value comes back as
			// -1.
			totalRecordCount = ((0 == totalRecordCount) ? (recordIndex + startIndex) : -1);	

			return (ADObjectsRow[])(tmpCol.ToArray(typeof(ADObjectsRow)));	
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
			// A count of 0 is requested, so this overload always reads to the end of the reader;
			// the count itself is discarded.
			int tmp = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref tmp);
		}

		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");

			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");


			// One values buffer sized to the reader's field count is reused for every row.
			int fieldCount = reader.FieldCount;
			int recordIndex = -startIndex;
			DataTable dataTable = CreateDataTable();
			// BeginLoadData suspends notifications, index maintenance and constraints during the
			// load; EndLoadData turns them back on and checks constraints at that point.
			dataTable.BeginLoadData();
			object[] values = new object[fieldCount];

			while(reader.Read())
			{
				recordIndex ++;
				if(0 < recordIndex && recordIndex <= length)
				{
					// Values are copied by position, so this relies on SELECT * returning columns
					// in the order CreateDataTable declares them; LoadDataRow with true leaves
					// each row Unchanged, so Update(DataTable) ignores it until it is edited.
					reader.GetValues(values);
					dataTable.LoadDataRow(values, true);
					if(recordIndex == length && 0 != totalRecordCount)
						break;
				}
			}

			dataTable.EndLoadData();
			totalRecordCount = ((0 == totalRecordCount) ? (recordIndex + startIndex) : -1);	

			return dataTable;	
		}

		/// <summary>
		/// Copies by column name from the row's current values, using "FDeleted" and "FProcess" as
		/// CreateDataTable names them; null cells leave the field unset, and the direct casts throw
		/// InvalidCastException for a cell of another type.
		/// </summary>
		protected virtual ADObjectsRow MapRow(DataRow row)
		{
			ADObjectsRow t = new ADObjectsRow();
			DataTable dataTable = row.Table;
			DataColumn column;
			column = dataTable.Columns[DomainNameColumnName];
			if(!row.IsNull(column))
				t.DomainName = (string)row[column]; 

			column = dataTable.Columns[SamAccountNameColumnName];
			if(!row.IsNull(column))
				t.SamAccountName = (string)row[column]; 

			column = dataTable.Columns[MailNickNameColumnName];
			if(!row.IsNull(column))
				t.MailNickName = (string)row[column]; 

			column = dataTable.Columns[NameColumnName];
			if(!row.IsNull(column))
				t.Name = (string)row[column]; 

			column = dataTable.Columns[ObjectCategoryColumnName];
			if(!row.IsNull(column))
				t.ObjectCategory = (byte)row[column]; 

			column = dataTable.Columns[ObjectSpecialTypeColumnName];
			if(!row.IsNull(column))
				t.ObjectSpecialType = (byte)row[column]; 

			column = dataTable.Columns[LastSyncUTCColumnName];
			if(!row.IsNull(column))
				t.LastSyncUTC = (DateTime)row[column]; 

			column = dataTable.Columns["FDeleted"];
			if(!row.IsNull(column))
				t.FDeleted = (bool)row[column]; 

			column = dataTable.Columns[ObjectSIDColumnName];
			if(!row.IsNull(column))
				t.ObjectSID = (string)row[column]; 

			column = dataTable.Columns[DisplayNameColumnName];
			if(!row.IsNull(column))
				t.DisplayName = (string)row[column]; 

			column = dataTable.Columns[SeqIdColumnName];
			if(!row.IsNull(column))
				t.SeqId = (int)row[column]; 

			column = dataTable.Columns["FProcess"];
			if(!row.IsNull(column))
				t.FProcess = (bool)row[column]; 

			return t;
		}

		/// <summary>
		/// Column order here must match the order SELECT * returns for MapRecordsToDataTable;
		/// MaxLength and AllowDBNull are enforced on rows added to this table.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			dataTable.TableName = "ADObjects";  

			DataColumn column;
			dataTable.Columns.Add(column = new DataColumn(DomainNameColumnName, typeof(string)));
			column.MaxLength = 128;
			column.AllowDBNull = false;
			column.ReadOnly = false;
			
			dataTable.Columns.Add(column = new DataColumn(SamAccountNameColumnName, typeof(string)));
			column.MaxLength = 256;
			column.AllowDBNull = true;
			column.ReadOnly = false;
			
			dataTable.Columns.Add(column = new DataColumn(MailNickNameColumnName, typeof(string)));
			column.MaxLength = 256;
			column.AllowDBNull = true;
			column.ReadOnly = false;
			
			dataTable.Columns.Add(column = new DataColumn(NameColumnName, typeof(string)));
			column.MaxLength = 256;
			column.AllowDBNull = true;
			column.ReadOnly = false;
			
			dataTable.Columns.Add(column = new DataColumn(ObjectCategoryColumnName, typeof(System.Byte)));
			column.AllowDBNull = false;
			column.ReadOnly = false;
			
			dataTable.Columns.Add(column = new DataColumn(ObjectSpecialTypeColumnName, typeof(System.Byte)));
			column.AllowDBNull = false;
			column.ReadOnly = false;
			
			dataTable.Columns.Add(column = new DataColumn(LastSyncUTCColumnName, typeof(System.DateTime)));
			column.AllowDBNull = false;
			column.ReadOnly = false;
			
			// Named "FDeleted" to match MapRow and the parameter name, with the database spelling
			// kept only as the Caption.
			dataTable.Columns.Add(column = new DataColumn("FDeleted", typeof(System.Boolean)));
			column.Caption = FDeletedColumnName;
			column.AllowDBNull = false;
			column.ReadOnly = false;
			
			dataTable.Columns.Add(column = new DataColumn(ObjectSIDColumnName, typeof(string)));
			column.MaxLength = 256;
			column.AllowDBNull = false;
			column.ReadOnly = false;
			
			dataTable.Columns.Add(column = new DataColumn(DisplayNameColumnName, typeof(string)));
			column.MaxLength = 256;
			column.AllowDBNull = true;
			column.ReadOnly = false;
			
			// SeqId is the only non-string column that allows null, matching the IsSeqIdNull
			// handling in Insert and Update.
			dataTable.Columns.Add(column = new DataColumn(SeqIdColumnName, typeof(int)));
			column.AllowDBNull = true;
			column.ReadOnly = false;
			
			dataTable.Columns.Add(column = new DataColumn("FProcess", typeof(System.Boolean)));
			column.Caption = FProcessColumnName;
			column.AllowDBNull = false;
			column.ReadOnly = false;
			
			return dataTable;
		}

		/// <summary>
		/// Maps each known parameter name to its DbType and passes it to the database object;
		/// string cases match exactly, so the lower-case fDeleted and fProcess constants, or any
		/// other name, reach the default branch and throw ArgumentException.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			switch(paramName)
			{ 
				case DomainNameColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case SamAccountNameColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case MailNickNameColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case NameColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case ObjectCategoryColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Byte, value);
				case ObjectSpecialTypeColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Byte, value);
				case LastSyncUTCColumnName:
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case "FDeleted":
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				case ObjectSIDColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case DisplayNameColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case SeqIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case "FProcess":
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				default: 
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}

		}
	}
}
