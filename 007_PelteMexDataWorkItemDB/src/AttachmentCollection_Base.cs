/*
 * Reads and writes rows of the [dbo].[Attachments] table through a TfsWorkItemTrackingAttachment
 * object that creates the commands, parameters and readers. Every query is built by
 * CreateGetCommand or CreateDeleteCommand from optional WHERE and ORDER BY text, then given typed
 * parameters by AddParameter before it runs. Results come back either as AttachmentRow arrays
 * through MapRecords or as a DataTable shaped by CreateDataTable through MapRecordsToDataTable,
 * and both use the same paging scheme of start index, length and an optional total count.
 * Update(DataTable) walks a changed table and replays its added, deleted and modified rows as
 * Insert, DeleteByPrimaryKey and Update calls.
 */
namespace PelteMex.Data.WorkItemDB {
	using System;
	using System.Data;
	using System.Collections;
	using System.Xml.Serialization;

	/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Class[@name="AttachmentCollection_Base"]/*' />
	public abstract class AttachmentCollection_Base {    
		/// <summary>The name of the column 'FileId'</summary>
		public const string FileIDColumnName = "FileID";
		/// <summary>The name of the column 'FileGuid'</summary>
		public const string FileGuidColumnName = "FileGuid";
		/// <summary>The name of the column 'FileContent'</summary>
		public const string FileContentColumnName = "FileContent";
		/// <summary>The name of the column 'IdentityName'</summary>
		public const string IdentityNameColumnName = "IdentityName";
		/// <summary>The name of the column 'CreationDate'</summary>
		public const string CreationDateColumnName = "CreationDate";
		/// <summary>The name of the column 'ProjectUri'</summary>
		public const string ProjectUriColumnName = "ProjectUri";

		/// <summary>
		/// Set by the constructor and used by every method that builds or runs a command.
		/// </summary>
		private TfsWorkItemTrackingAttachment _db;

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Constructor[@name="TfsWorkItemTrackingAttachment:db"]/*' />
		public AttachmentCollection_Base(TfsWorkItemTrackingAttachment db)  {
			_db = db;
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="TfsWorkItemTrackingAttachment:Database"]/*' />
		protected TfsWorkItemTrackingAttachment Database {
			get {
				return _db;
			}
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="TfsWorkItemTrackingAttachment:GetAll"]/*' />
		public virtual AttachmentRow[] GetAll() {
			return MapRecords(CreateGetAllCommand());
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="TfsWorkItemTrackingAttachment:GetAllAsDataTable"]/*' />
		public virtual DataTable GetAllAsDataTable() {
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="TfsWorkItemTrackingAttachment:CreateGetAllCommand"]/*' />
		protected virtual IDbCommand CreateGetAllCommand() {
			return CreateGetCommand(null, null);
		}

		/// <include file='doc/CollectionWithStringKey_Base.doc' path='CollectionWithStringKey_Base/Members/Method[@name="Attachments:GetRow"]/*' />
		public AttachmentRow GetRow(string whereSql) {
            // Asks for one record from index 0. Passing -1 as the count lets the mapper stop right
            // after that record instead of reading on to count the rest.
            int totalRecordCount = -1;
            AttachmentRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);

			// An empty result yields null rather than an exception.
			if(0 != rows.Length) {
				return rows[0];
			}
			return null;
		}

		/// <include file='doc/GetterCollection_Base.doc' path='GetterCollection_Base/Members/Method[@name="Attachments:GetAsArray"][@for="string,string"]'/>
		public AttachmentRow[] GetAsArray(string whereSql, string orderBySql) {
            // Int32.MaxValue as the length keeps every matching record, and -1 skips counting.
            int totalRecordCount = -1;            return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <include file='doc/GetterCollection_Base.doc' path='GetterCollection_Base/Members/Method[@name="Attachments:GetAsArray"][@for="int,int,int&"]'/>
		public virtual AttachmentRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed when mapping ends, even if mapping throws.
			using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <include file='doc/GetterCollection_Base.doc' path='GetterCollection_Base/Members/Method[@name="Attachments:GetTypedAsDataTable"][@for="string,string"]'/>
		public DataTable GetAsDataTable(string whereSql, string orderBySql) {
            int totalRecordCount = -1;            return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <include file='doc/GetterCollection_Base.doc' path='GetterCollection_Base/Members/Method[@name="Attachments:GetTypedAsDataTable"][@for="int,int,int&"]'/>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}
					
		/// <include file='doc/GetterCollection_Base.doc' path='GetterCollection_Base/Members/Method[@name="TfsWorkItemTrackingAttachment:CreateGetCommand"]'/>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
			// whereSql and orderBySql are appended as raw SQL text without their keywords. A null
			// or empty value leaves that clause out.
			string sqlCmd = "SELECT * FROM [dbo].[Attachments]";
			if(null != whereSql && 0 < whereSql.Length) {
				sqlCmd += " WHERE " + whereSql;
			}
			if(null != orderBySql && 0 < orderBySql.Length) {
				sqlCmd += " ORDER BY " + orderBySql;
			}
			return _db.CreateCommand(sqlCmd);
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="TfsWorkItemTrackingAttachment:GetByPrimaryKey"]/*' />
		public virtual AttachmentRow GetByPrimaryKey(int fileID) {
			// The key goes in as a named parameter rather than in the SQL text, and the database
			// object supplies the parameter's name.
			string whereSql = "[FileID]=" + _db.CreateSqlParameterName(FileIDColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, FileIDColumnName, fileID);

			// Returns the first mapped row, or null when the key matches nothing.
			AttachmentRow[] rows = MapRecords(cmd);
			if(0 != rows.Length) {
				return rows[0];
			}
			return null;
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="TfsWorkItemTrackingAttachment:GetByFileGuid"]/*' />
		public virtual AttachmentRow[] GetByFileGuid(string FileGuid) {
			return MapRecords(CreateGetByFileGuidCommand(FileGuid));
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="TfsWorkItemTrackingAttachment:GetByFileGuidAsDataTable"]/*' />
		public virtual DataTable GetByFileGuidAsDataTable(string FileGuid) {
			return MapRecordsToDataTable(CreateGetByFileGuidCommand(FileGuid));
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="TfsWorkItemTrackingAttachment:CreateGetByFileGuidCommand"]/*' />
		protected virtual IDbCommand CreateGetByFileGuidCommand(string FileGuid) {
			string whereSql = "";
			whereSql += "[FileGuid]=" + _db.CreateSqlParameterName(FileGuidColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, FileGuidColumnName, FileGuid);
			return cmd;
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="Attachments:Insert_CS"]/*' />
		public virtual void Insert(AttachmentRow value) {
			// Inserts every column except FileID, which the database generates. The trailing
			// SELECT @@IDENTITY returns the new identity value as the command's scalar.
			string sqlCmd = @"INSERT INTO [dbo].[Attachments] ([FileGuid], [FileContent], [IdentityName], [CreationDate], [ProjectUri]) VALUES (" + _db.CreateSqlParameterName(FileGuidColumnName) + ", " + _db.CreateSqlParameterName(FileContentColumnName) + ", " + _db.CreateSqlParameterName(IdentityNameColumnName) + ", " + _db.CreateSqlParameterName(CreationDateColumnName) + ", " + _db.CreateSqlParameterName(ProjectUriColumnName) + ");SELECT @@IDENTITY";
			IDbCommand cmd = _db.CreateCommand(sqlCmd);
			AddParameter(cmd, FileGuidColumnName, value.FileGuid);
			AddParameter(cmd, FileContentColumnName, value.FileContent);
			AddParameter(cmd, IdentityNameColumnName, value.IdentityName);
			AddParameter(cmd, CreationDateColumnName, value.CreationDate);
			AddParameter(cmd, ProjectUriColumnName, value.ProjectUri);
			// The returned identity is written back into the row, so the caller holds the stored
			// key.
			value.FileID = Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="Attachments:Update_CS"]/*' />
		public virtual bool Update(AttachmentRow value) {
			// Writes all five data columns of the row whose FileId equals value.FileID, and leaves
			// the key itself unchanged.
			string sqlCmd = @"UPDATE [dbo].[Attachments] SET [FileGuid]=" + _db.CreateSqlParameterName(FileGuidColumnName) + ", [FileContent]=" + _db.CreateSqlParameterName(FileContentColumnName) + ", [IdentityName]=" + _db.CreateSqlParameterName(IdentityNameColumnName) + ", [CreationDate]=" + _db.CreateSqlParameterName(CreationDateColumnName) + ", [ProjectUri]=" + _db.CreateSqlParameterName(ProjectUriColumnName) + " WHERE [FileId]=" + _db.CreateSqlParameterName("FileId") + "";
			IDbCommand cmd = _db.CreateCommand(sqlCmd);
			AddParameter(cmd, FileGuidColumnName, value.FileGuid);
			AddParameter(cmd, FileContentColumnName, value.FileContent);
			AddParameter(cmd, IdentityNameColumnName, value.IdentityName);
			AddParameter(cmd, CreationDateColumnName, value.CreationDate);
			AddParameter(cmd, ProjectUriColumnName, value.ProjectUri);
			AddParameter(cmd, "FileId", value.FileID);

			// True when at least one row was changed, and false when no row had that key.
			return (0 != cmd.ExecuteNonQuery());
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="Attachments:Update_CS"][@for="DataTable"]/*' />
		public void Update(DataTable table) {
			Update(table, true);
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="Attachments:Update_CS"][@for="DataTable,bool"]/*' />
		public virtual void Update(DataTable table, bool acceptChanges) {
			// Walks from the last row to the first because accepting a deleted row removes it from
			// the collection, which would shift rows not yet visited if the loop went forward.
			DataRowCollection rows = table.Rows;
			for(int count = rows.Count - 1; 0 <= count; count--) {
				DataRow row = rows[count];

				switch(row.RowState) {
					case DataRowState.Added:
						AttachmentRow inserted = MapRow(row);
						Insert(inserted);
						// In tables from CreateDataTable the FileID column is read-only. The flag
						// is lifted just long enough to store the generated key, and the finally
						// block restores it even if the write fails.
						DataColumn idColumn = table.Columns[FileIDColumnName];
						bool idReadOnly = idColumn.ReadOnly;
						idColumn.ReadOnly = false;
						try {
							row[idColumn] = inserted.FileID;
						} finally {
							idColumn.ReadOnly = idReadOnly;
						}
						if(acceptChanges) {
							row.AcceptChanges();
						}
						break;
					case DataRowState.Deleted:
						// A deleted row's current values can't be read, so RejectChanges brings
						// them back to read FileID. The finally block then marks the row deleted
						// again, whether or not the database delete succeeds.
						row.RejectChanges();
						try {
							DeleteByPrimaryKey((int)row[FileIDColumnName]);
						} finally {
							row.Delete();
						}
						// When acceptChanges is true, AcceptChanges on a deleted row removes it
						// from the table. When it is false, the row stays pending in the Deleted
						// state.
						if(acceptChanges) {
							row.AcceptChanges();
						}
						break;
					case DataRowState.Modified:
						// The result of Update is ignored, so a modified row that matches nothing
						// in the database is still accepted.
						Update(MapRow(row));
						if(acceptChanges) {
							row.AcceptChanges();
						}
						break;
					case DataRowState.Detached:
					// Rows with nothing to save are skipped.
					case DataRowState.Unchanged:
						continue;
				}
			}
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="Attachments:Delete"]/*' />
		public bool Delete(AttachmentRow value) {
			// Only the FileID of the given row is used.
			return DeleteByPrimaryKey(value.FileID);
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="TfsWorkItemTrackingAttachment:DeleteByPrimaryKey"]/*' />
		public virtual bool DeleteByPrimaryKey(int fileId) {
			string whereSql = "[FileId]=" + _db.CreateSqlParameterName("FileId");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "FileId", fileId);
			// True when at least one row was deleted.
			return (0 < cmd.ExecuteNonQuery());
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="TfsWorkItemTrackingAttachment:DeleteByFileGuid"]/*' />
		public int DeleteByFileGuid(int fileGuid) {
			// Returns the number of rows deleted.
			return CreateDeleteByFileGuidCommand(fileGuid).ExecuteNonQuery();
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="TfsWorkItemTrackingAttachment:CreateDeleteByFileGuidCommand"]/*' />
		protected virtual IDbCommand CreateDeleteByFileGuidCommand(int fileGuid) {
			string whereSql = "";
			whereSql += "[FileGuid]=" + _db.CreateSqlParameterName(FileGuidColumnName);

			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, FileGuidColumnName, fileGuid);
			return cmd;
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="Attachments:Delete_1"]/*' />
		public int Delete(string whereSql) {
			// A null or empty whereSql leaves out the WHERE clause and deletes every row in the
			// table.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="Attachments:CreateDeleteCommand"]/*' />
		protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
			string sqlCmd = "DELETE FROM [dbo].[Attachments]";
			if(null != whereSql && 0 < whereSql.Length) {
				sqlCmd += " WHERE " + whereSql;
			}
			return _db.CreateCommand(sqlCmd);
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="Attachments:DeleteAll"]/*' />
		public int DeleteAll()
		{
			// The empty string leaves out the WHERE clause, so every attachment row is deleted and
			// the count is returned.
			return Delete("");
		}

		/// <summary>Maps the records found in the IDataReader to an array of AttachmentRow.
		/// The IDataReader is forward-only and readonly.</summary>
		/// <param name="command">The IDbCommand which returns the records.</param>
		/// <returns>An array of AttachmentRow containing the records.</returns>
		protected AttachmentRow[] MapRecords(IDbCommand command) {
			using(IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecords(reader);
			}
		}

		/// <summary>Maps the records found in the IDataReader to an array of AttachmentRow.
		/// The IDataReader is forward-only and readonly.</summary>
		/// <param name="reader">The IDataReader containing the records.</param>
		/// <returns>An array of AttachmentRow containing the records.</returns>
		protected AttachmentRow[] MapRecords(IDataReader reader) {
            // Starting the count at -1 tells the paging mapper not to count records past the
            // window. With a length of Int32.MaxValue it reads to the end anyway.
            int totalRecordCount = -1;            return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>Maps the records found in the IDataReader to an array of AttachmentRow.
		/// The IDataReader is forward-only and readonly.</summary>
		/// <param name="reader">The IDataReader containing the records.</param>
		/// <param name="startIndex">The first record to return.</param>
		/// <param name="length">The maximum number of records to return.</param>
		/// <param name="totalRecordCount">The total number of records available.</param>
		/// <returns>An array of AttachmentRow containing the records.</returns>
		protected virtual AttachmentRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// A negative start or length is rejected before any record is read.
			if (0 > startIndex) {
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (0 > length) {
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			// Column ordinals are looked up once, so the loop reads by position. A missing column
			// throws here, before any row is built.
			int iFileId = reader.GetOrdinal("FileId");
			int iFileGuid = reader.GetOrdinal(FileGuidColumnName);
			int iFileContent = reader.GetOrdinal(FileContentColumnName);
			int iIdentityName = reader.GetOrdinal(IdentityNameColumnName);
			int iCreationDate = reader.GetOrdinal(CreationDateColumnName);
			int iProjectUri = reader.GetOrdinal(ProjectUriColumnName);
			ArrayList results = new ArrayList();
			
			// absoluteRecord is the position relative to startIndex. It starts at -startIndex and
			// goes up by one per record, so only records inside the window count as 1 to length.
			// With startIndex 2 and length 3, the first two reads give -1 and 0 and are skipped,
			// and the next three give 1, 2 and 3 and are kept.
			int absoluteRecord = ( - startIndex);
			
			while(reader.Read()) {
				absoluteRecord++;
				if (absoluteRecord > 0 && absoluteRecord <= length)
				{
				AttachmentRow row = new AttachmentRow();
				results.Add(row);
				row.FileID = Convert.ToInt32(reader.GetValue(iFileId));
				row.FileGuid = Convert.ToString(reader.GetValue(iFileGuid));
				// FileContent is cast rather than converted, so the column value must be a byte
				// array.
				row.FileContent = (Byte[])reader.GetValue(iFileContent);
				row.IdentityName = Convert.ToString(reader.GetValue(iIdentityName));
				row.CreationDate = Convert.ToDateTime(reader.GetValue(iCreationDate));
				row.ProjectUri = Convert.ToString(reader.GetValue(iProjectUri));
					// Reading stops at the last wanted record unless the caller passed 0, which
					// asks the mapper to keep reading so that every record is counted.
					if (absoluteRecord == length && 0 != totalRecordCount)	{
						break;
					}
				}
			}			
			// When counting was asked for, absoluteRecord + startIndex equals the number of
			// records read: 10 records with startIndex 2 end with absoluteRecord 8, giving 10.
			// Otherwise the count comes back as -1.
			totalRecordCount = (0 == totalRecordCount ? absoluteRecord + startIndex : -1);
			
			return (AttachmentRow[])results.ToArray(typeof(AttachmentRow));
		}

		/// <summary>Maps the records found in the IDataReader to a DataTable.
		/// The IDataReader is forward-only and readonly.</summary>
		/// <param name="command">The IDbCommand which returns the records.</param>
		/// <returns>A DataTable containing the records.</returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command) {
			using(IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>Maps the records found in the IDataReader to a DataTable.
		/// The IDataReader is forward-only and readonly.</summary>
		/// <param name="reader">The IDataReader containing the records.</param>
		/// <returns>A DataTable containing the records.</returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader) {
			// Passing 0 asks the mapper for a total count, which it computes but this overload
			// discards.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>Maps the records found in the IDataReader to a DataTable.</summary>
		/// <param name="reader">The IDataReader containing the records.</param>
		/// <param name="startIndex">The first record to return.</param>
		/// <param name="length">The maximum number of records to return.</param>
		/// <returns>A DataTable containing the records.</returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (0 > startIndex) {
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (0 > length) {
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			// The values array is sized to the reader's column count and reused for every record.
			int fieldCount = reader.FieldCount;
			int absoluteRecord = (-startIndex);

            DataTable dataTable = CreateDataTable();
			
			// BeginLoadData turns off notifications, index upkeep and constraint checks until
			// EndLoadData, which checks the loaded rows.
			dataTable.BeginLoadData();
			object[] values = new object[fieldCount];
			while(reader.Read()) {
				absoluteRecord++;
				if (absoluteRecord > 0 && absoluteRecord <= length)
				{
					reader.GetValues(values);
					// Values load by position, so the reader's columns must come in the order
					// CreateDataTable defines. Passing true accepts each row, so it starts out
					// Unchanged.
					dataTable.LoadDataRow(values, true);
					if (absoluteRecord == length && 0 != totalRecordCount) {
						break;
					}
				}
			}
			dataTable.EndLoadData();
			// Uses the same total-count rule as MapRecords.
			totalRecordCount = (0 == totalRecordCount ? absoluteRecord + startIndex : -1);

			return dataTable;
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="TfsWorkItemTrackingAttachment:MapRow"]/*' />
		protected virtual AttachmentRow MapRow(DataRow row) {
			// Columns that are null in the DataRow are skipped, so those properties keep whatever
			// value a new AttachmentRow has. Non-null values are cast directly and must already
			// have the column's type.
			AttachmentRow mappedObject = new AttachmentRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			dataColumn = dataTable.Columns["FileId"];
			if(!row.IsNull(dataColumn)) {
				mappedObject.FileID = (int)row[dataColumn];
			}
			dataColumn = dataTable.Columns[FileGuidColumnName];
			if(!row.IsNull(dataColumn)) {
				mappedObject.FileGuid = (string)row[dataColumn];
			}
			dataColumn = dataTable.Columns[FileContentColumnName];
			if(!row.IsNull(dataColumn)) {
				mappedObject.FileContent = (Byte[])row[dataColumn];
			}
			dataColumn = dataTable.Columns[IdentityNameColumnName];
			if(!row.IsNull(dataColumn)) {
				mappedObject.IdentityName = (string)row[dataColumn];
			}
			dataColumn = dataTable.Columns[CreationDateColumnName];
			if(!row.IsNull(dataColumn)) {
				mappedObject.CreationDate = (DateTime)row[dataColumn];
			}
			dataColumn = dataTable.Columns[ProjectUriColumnName];
			if(!row.IsNull(dataColumn)) {
				mappedObject.ProjectUri = (string)row[dataColumn];
			}
			return mappedObject;
		}

        /// <summary>
        /// Builds an empty table matching the Attachments columns. FileId is a read-only, unique,
        /// auto-increment key counting down from -1, so rows added locally get -1, -2 and so on
        /// until Update(DataTable) replaces those values with the keys returned by Insert.
        /// </summary>
        protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "Attachments";
			DataColumn _column;
			_column = table.Columns.Add("FileId", typeof(Int32));
			_column.AllowDBNull = false;
			_column.ReadOnly = true;
			_column.Unique = true;
			_column.AutoIncrement = true;
			_column.AutoIncrementSeed = -1;
			_column.AutoIncrementStep = -1;
			
			_column = table.Columns.Add(FileGuidColumnName, typeof(String));
			// The string columns are capped at 255 characters, and every column rejects DBNull.
			_column.MaxLength = 255;
			_column.AllowDBNull = false;
			
			_column = table.Columns.Add(FileContentColumnName, typeof(Byte[]));
			_column.AllowDBNull = false;
			
			_column = table.Columns.Add(IdentityNameColumnName, typeof(String));
			_column.MaxLength = 255;
			_column.AllowDBNull = false;
			
			_column = table.Columns.Add(CreationDateColumnName, typeof(DateTime));
			_column.AllowDBNull = false;
			
			_column = table.Columns.Add(ProjectUriColumnName, typeof(String));
			_column.MaxLength = 255;
			_column.AllowDBNull = false;
			return table;
		}

		/// <include file='doc/PrimaryKeyCollection_Base.doc' path='PrimaryKeyCollection_Base/Members/Method[@name="TfsWorkItemTrackingAttachment:AddParameter"]/*' />
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{	
			IDbDataParameter retVal;
					
			// Chooses the DbType from the parameter name, and both FileId spellings map to Int32.
			// A name without a case throws ArgumentException, so each new column needs a case
			// here.
			switch(paramName)
			{
				case "FileId":
				case FileIDColumnName:
					retVal = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case FileGuidColumnName:
					retVal = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case FileContentColumnName:
					retVal = _db.AddParameter(cmd, paramName, DbType.Binary, value);
					break;
				case IdentityNameColumnName:
					retVal = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case CreationDateColumnName:
					retVal = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case ProjectUriColumnName:
					retVal = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}

			return retVal;
		}
	}
}
