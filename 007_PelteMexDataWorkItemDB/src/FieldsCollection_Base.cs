/*
 * Reads and writes rows of the [dbo].[Fields] table through a TfsWorkItemTracking object, which
 * builds commands, parameter names and parameters and runs readers. Every read goes through
 * CreateGetCommand, which appends caller-supplied WHERE and ORDER BY text to a SELECT *. The
 * result then passes through one of two mappers: MapRecords fills FieldsRow objects by column
 * name, while MapRecordsToDataTable copies values by position into the schema from
 * CreateDataTable. Writes build parameterized INSERT, UPDATE and DELETE statements whose parameter
 * names must all be known to AddParameter. Update(DataTable) links both sides, turning a table's
 * pending row states into single-row calls through MapRow.
 */
namespace PelteMex.Data.WorkItemDB
{
	using System;
	using System.Data;
	
	
	#region FieldsCollection_Base
	/// <summary>
	/// Subclasses can replace any virtual step, such as the SQL builders, the mappers or the
	/// parameter typing, while the public methods keep calling through them.
	/// </summary>
	public abstract class FieldsCollection_Base
	{
		/// <summary>
		/// Keeps the database object for every command this instance builds; the argument is not
		/// checked, so a null one fails only at the first query.
		/// </summary>
		public FieldsCollection_Base(TfsWorkItemTracking db)
		{
			_db = db;
		}
		
		
		/// <summary>
		/// Gives subclasses the same database object the built-in commands use, so overrides can
		/// build and run their own commands through it.
		/// </summary>
		protected TfsWorkItemTracking Database
		{
			get {return _db;}
		}

		/// <summary>
		/// Loads every row, unfiltered and unordered, into one array in memory.
		/// </summary>
		public virtual FieldsRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}
		
        /// <summary>
        /// Rows come back in the Unchanged state, because MapRecordsToDataTable loads them with
        /// acceptChanges set to true.
        /// </summary>
        public virtual System.Data.DataTable GetAllAsDataTable()
        {
            return MapRecordsToDataTable(CreateGetAllCommand());
        }		

		/// <summary>
		/// Both GetAll variants share this command, so overriding it changes what "all" returns for
		/// each of them.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}
		
		/// <summary>
		/// Asks for only the first record (startIndex 0, length 1), and because the count passed is
		/// -1, MapRecords stops after that record instead of reading the rest. Returns null when
		/// nothing matches. With several matches, which one comes first depends on the database,
		/// since no ORDER BY is given.
		/// </summary>
		public FieldsRow GetRow(string whereSql)
		{			
			int totalRecordCount = -1;
			FieldsRow[] array = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);			
			if(array.Length == 0)
				return null;
			return array[0];
		}

		/// <summary>
		/// Passes length int.MaxValue so every matching row is kept, and -1 as the count so no
		/// total is computed.
		/// </summary>
		public FieldsRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Skips startIndex matching records, then keeps up to length of them. Pass
		/// totalRecordCount as 0 to have it set to the number of rows the query returned, which
		/// makes the reader run to its end; any other value comes back as -1. The reader is
		/// disposed when mapping returns or throws.
		/// </summary>
		public virtual FieldsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))){
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
	    /// <summary>
	    /// Same as the array overload: every matching row, and no total computed.
	    /// </summary>
	    public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Follows the same windowing and counting rules as the array overload, but fills a
		/// DataTable built by CreateDataTable.
		/// </summary>
		public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))){
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>
		/// whereSql and orderBySql are inserted as raw SQL text, not as parameters, so they must be
		/// valid fragments for the server; null or empty leaves the clause off. Example: whereSql
		/// "[Type]=1" and orderBySql "[Name]" give SELECT * FROM [dbo].[Fields] WHERE [Type]=1
		/// ORDER BY [Name].
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string selectSql = "SELECT * FROM [dbo].[Fields]";
			
			if(whereSql != null && whereSql.Length > 0)
				selectSql += " WHERE " + whereSql;
			if(orderBySql != null && orderBySql.Length > 0)
				selectSql += " ORDER BY " + orderBySql;
				
			return _db.CreateCommand(selectSql);
		}
        
		public virtual FieldsRow GetByPrimaryKey(int fldID)
		{		
			// The key travels as a parameter. The name "FldID" here must match the one given to
			// AddParameter, which also assigns its Int32 type.
			string whereSql = "[FldID]=" + _db.CreateSqlParameterName("FldID");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "FldID", fldID);
			FieldsRow[] rows = MapRecords(cmd);
			// Returns null when no row has this key.
			if(rows.Length == 0)
				return null;
			return rows[0];
		}
		

		public virtual void Insert(FieldsRow value)
		{
			// FldID is left out because the database assigns it, and PhysicalCachestamp is left
			// out as well. The trailing SELECT @@IDENTITY makes the batch return the new identity
			// as its scalar result. Each parameter name here must match an AddParameter call
			// below, including the capitalized names such as FDeleted used for the f-prefixed
			// columns.
			string insertSql = "INSERT INTO [dbo].[Fields] ([FldIDstr], [ParentFldID], [NewParentFldID], [ParentFldIDstr], [Name], [NewName], [fDeleted], [ReferenceName], [IntheboxName], [ColName], [fEditable], [fSemiEditable], [Type], [NewType], [DataType], [DataSubType], [IsIgnored], [IsReadOnly], [ChangerID], [ChangeDate], [fUsedInPast], [ReportingType], [ReportingFormula], [fReportingEnabled], [LastWarehouseName], [WarehouseDimensionName], [Cachestamp]) VALUES (" + _db.CreateSqlParameterName("FldIDstr") + ", " + _db.CreateSqlParameterName("ParentFldID") + ", " + _db.CreateSqlParameterName("NewParentFldID") + ", " + _db.CreateSqlParameterName("ParentFldIDstr") + ", " + _db.CreateSqlParameterName("Name") + ", " + _db.CreateSqlParameterName("NewName") + ", " + _db.CreateSqlParameterName("FDeleted") + ", " + _db.CreateSqlParameterName("ReferenceName") + ", " + _db.CreateSqlParameterName("IntheboxName") + ", " + _db.CreateSqlParameterName("ColName") + ", " + _db.CreateSqlParameterName("FEditable") + ", " + _db.CreateSqlParameterName("FSemiEditable") + ", " + _db.CreateSqlParameterName("Type") + ", " + _db.CreateSqlParameterName("NewType") + ", " + _db.CreateSqlParameterName("DataType") + ", " + _db.CreateSqlParameterName("DataSubType") + ", " + _db.CreateSqlParameterName("IsIgnored") + ", " + _db.CreateSqlParameterName("IsReadOnly") + ", " + _db.CreateSqlParameterName("ChangerID") + ", " + _db.CreateSqlParameterName("ChangeDate") + ", " + _db.CreateSqlParameterName("FUsedInPast") + ", " + _db.CreateSqlParameterName("ReportingType") + ", " + _db.CreateSqlParameterName("ReportingFormula") + ", " + _db.CreateSqlParameterName("FReportingEnabled") + ", " + _db.CreateSqlParameterName("LastWarehouseName") + ", " + _db.CreateSqlParameterName("WarehouseDimensionName") + ", " + _db.CreateSqlParameterName("Cachestamp") + ");SELECT @@IDENTITY";

			IDbCommand cmd = _db.CreateCommand(insertSql);
			
			AddParameter(cmd, "FldIDstr", value.FldIDstr);
			AddParameter(cmd, "ParentFldID", value.ParentFldID);
			AddParameter(cmd, "NewParentFldID", value.NewParentFldID);
			AddParameter(cmd, "ParentFldIDstr", value.ParentFldIDstr);
			AddParameter(cmd, "Name", value.Name);
			AddParameter(cmd, "NewName", value.NewName);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, "ReferenceName", value.ReferenceName);
			AddParameter(cmd, "IntheboxName", value.IntheboxName);
			AddParameter(cmd, "ColName", value.ColName);
			AddParameter(cmd, "FEditable", value.FEditable);
			AddParameter(cmd, "FSemiEditable", value.FSemiEditable);
			AddParameter(cmd, "Type", value.Type);
			AddParameter(cmd, "NewType", value.NewType);
			AddParameter(cmd, "DataType", value.DataType);
			AddParameter(cmd, "DataSubType", value.DataSubType);
			// IsIgnored and IsReadOnly have separate null flags on FieldsRow; when a flag is set,
			// DBNull is sent so the column is stored as NULL instead of the property's value.
			AddParameter(cmd, "IsIgnored", value.IsIsIgnoredNull ? System.DBNull.Value : (object)value.IsIgnored);			
			AddParameter(cmd, "IsReadOnly", value.IsIsReadOnlyNull ? System.DBNull.Value : (object)value.IsReadOnly);			
			AddParameter(cmd, "ChangerID", value.ChangerID);
			AddParameter(cmd, "ChangeDate", value.ChangeDate);
			AddParameter(cmd, "FUsedInPast", value.FUsedInPast);
			AddParameter(cmd, "ReportingType", value.ReportingType);
			AddParameter(cmd, "ReportingFormula", value.ReportingFormula);
			AddParameter(cmd, "FReportingEnabled", value.FReportingEnabled);
			AddParameter(cmd, "LastWarehouseName", value.LastWarehouseName);
			AddParameter(cmd, "WarehouseDimensionName", value.WarehouseDimensionName);
			AddParameter(cmd, "Cachestamp", value.Cachestamp);
			
			// ExecuteScalar returns the identity from the SELECT. It is converted to int and
			// written back into the row, which is how Update(DataTable) learns the new key.
			value.FldID = Convert.ToInt32(cmd.ExecuteScalar());
		}

        
		public virtual bool Update(FieldsRow value)
		{
			// Overwrites every column of the row whose key equals value.FldID, except FldID itself
			// and PhysicalCachestamp.
			string updateSql = "UPDATE [dbo].[Fields] SET [FldIDstr]=" + _db.CreateSqlParameterName("FldIDstr") + ", [ParentFldID]=" + _db.CreateSqlParameterName("ParentFldID") + ", [NewParentFldID]=" + _db.CreateSqlParameterName("NewParentFldID") + ", [ParentFldIDstr]=" + _db.CreateSqlParameterName("ParentFldIDstr") + ", [Name]=" + _db.CreateSqlParameterName("Name") + ", [NewName]=" + _db.CreateSqlParameterName("NewName") + ", [fDeleted]=" + _db.CreateSqlParameterName("FDeleted") + ", [ReferenceName]=" + _db.CreateSqlParameterName("ReferenceName") + ", [IntheboxName]=" + _db.CreateSqlParameterName("IntheboxName") + ", [ColName]=" + _db.CreateSqlParameterName("ColName") + ", [fEditable]=" + _db.CreateSqlParameterName("FEditable") + ", [fSemiEditable]=" + _db.CreateSqlParameterName("FSemiEditable") + ", [Type]=" + _db.CreateSqlParameterName("Type") + ", [NewType]=" + _db.CreateSqlParameterName("NewType") + ", [DataType]=" + _db.CreateSqlParameterName("DataType") + ", [DataSubType]=" + _db.CreateSqlParameterName("DataSubType") + ", [IsIgnored]=" + _db.CreateSqlParameterName("IsIgnored") + ", [IsReadOnly]=" + _db.CreateSqlParameterName("IsReadOnly") + ", [ChangerID]=" + _db.CreateSqlParameterName("ChangerID") + ", [ChangeDate]=" + _db.CreateSqlParameterName("ChangeDate") + ", [fUsedInPast]=" + _db.CreateSqlParameterName("FUsedInPast") + ", [ReportingType]=" + _db.CreateSqlParameterName("ReportingType") + ", [ReportingFormula]=" + _db.CreateSqlParameterName("ReportingFormula") + ", [fReportingEnabled]=" + _db.CreateSqlParameterName("FReportingEnabled") + ", [LastWarehouseName]=" + _db.CreateSqlParameterName("LastWarehouseName") + ", [WarehouseDimensionName]=" + _db.CreateSqlParameterName("WarehouseDimensionName") + ", [Cachestamp]=" + _db.CreateSqlParameterName("Cachestamp") + " WHERE [FldID]=" + _db.CreateSqlParameterName("FldID") + "";

			IDbCommand cmd = _db.CreateCommand(updateSql);
			
			AddParameter(cmd, "FldIDstr", value.FldIDstr);
			AddParameter(cmd, "ParentFldID", value.ParentFldID);
			AddParameter(cmd, "NewParentFldID", value.NewParentFldID);
			AddParameter(cmd, "ParentFldIDstr", value.ParentFldIDstr);
			AddParameter(cmd, "Name", value.Name);
			AddParameter(cmd, "NewName", value.NewName);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, "ReferenceName", value.ReferenceName);
			AddParameter(cmd, "IntheboxName", value.IntheboxName);
			AddParameter(cmd, "ColName", value.ColName);
			AddParameter(cmd, "FEditable", value.FEditable);
			AddParameter(cmd, "FSemiEditable", value.FSemiEditable);
			AddParameter(cmd, "Type", value.Type);
			AddParameter(cmd, "NewType", value.NewType);
			AddParameter(cmd, "DataType", value.DataType);
			AddParameter(cmd, "DataSubType", value.DataSubType);
			AddParameter(cmd, "IsIgnored", value.IsIsIgnoredNull ? System.DBNull.Value : (object)value.IsIgnored);			
			AddParameter(cmd, "IsReadOnly", value.IsIsReadOnlyNull ? System.DBNull.Value : (object)value.IsReadOnly);			
			AddParameter(cmd, "ChangerID", value.ChangerID);
			AddParameter(cmd, "ChangeDate", value.ChangeDate);
			AddParameter(cmd, "FUsedInPast", value.FUsedInPast);
			AddParameter(cmd, "ReportingType", value.ReportingType);
			AddParameter(cmd, "ReportingFormula", value.ReportingFormula);
			AddParameter(cmd, "FReportingEnabled", value.FReportingEnabled);
			AddParameter(cmd, "LastWarehouseName", value.LastWarehouseName);
			AddParameter(cmd, "WarehouseDimensionName", value.WarehouseDimensionName);
			AddParameter(cmd, "Cachestamp", value.Cachestamp);
			AddParameter(cmd, "FldID", value.FldID);
			// Returns true when at least one row changed; false means no row had that FldID.
			return (0 != cmd.ExecuteNonQuery());
		}
		
		/// <summary>
		/// Writes the pending changes, then accepts them on each row it processed.
		/// </summary>
		public void Update(System.Data.DataTable table)
		{
			Update(table, true);
		}
		
		/// <summary>
		/// Sends only Added, Deleted and Modified rows and skips Unchanged and Detached ones. Each
		/// row is written with its own command, so an exception partway through leaves the earlier
		/// rows already written to the database.
		/// </summary>
		public virtual void Update(System.Data.DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			
			// Walks backwards because accepting a Deleted row removes it from Rows; walking
			// forwards would skip the row that slides into its index.
			for(int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];
				switch(row.RowState)
				{
					case System.Data.DataRowState.Added:
						// Insert writes the new identity into the mapped record, and it is then
						// copied into this DataRow.
						FieldsRow inserted = MapRow(row);
						Insert(inserted);
						// In tables from CreateDataTable the FldID column is read-only. The flag
						// is lifted just long enough to replace the temporary negative key with
						// the real one, and the finally block restores it even if the write
						// throws.
						DataColumn idColumn = table.Columns["FldID"];
						bool idReadOnly = idColumn.ReadOnly;
						idColumn.ReadOnly = false;
						try {
							row[idColumn] = inserted.FldID;
						} finally {
							idColumn.ReadOnly = idReadOnly;
						}
						if(acceptChanges)
							row.AcceptChanges();
						break;
					// The values of a row in the Deleted state cannot be read, so RejectChanges
					// first restores them to get FldID. The finally block marks the row deleted
					// again whether or not the database delete succeeds.
					case System.Data.DataRowState.Deleted:
						row.RejectChanges();
						try {
							DeleteByPrimaryKey((int)row["FldID"]);
						}finally{
							row.Delete();
						}
						if(acceptChanges)
							row.AcceptChanges();
						break;
					// The bool from Update is not used here; the row is accepted either way when
					// acceptChanges is true.
					case System.Data.DataRowState.Modified:
						Update(MapRow(row));
						if(acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}
		
		/// <summary>
		/// Uses only value.FldID; the other properties play no part.
		/// </summary>
		public bool Delete(FieldsRow value)
		{
			return DeleteByPrimaryKey(value.FldID);
		}

		
		/// <summary>
		/// Returns true when at least one row was deleted.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int fldID)
		{
			string whereSql = "[FldID]=" + _db.CreateSqlParameterName("FldID");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "FldID", fldID);
			return 0 < cmd.ExecuteNonQuery();
		}

		
        /// <summary>
        /// Returns the number of rows deleted. whereSql is raw SQL as in CreateDeleteCommand, and
        /// null or empty deletes every row.
        /// </summary>
        public int Delete(string whereSql)
        {
            return CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }
        
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string deleteSql = "DELETE FROM [dbo].[Fields]";
			
			// With no filter the statement has no WHERE clause and applies to the whole table.
			if(whereSql != null && whereSql.Length > 0)
				deleteSql += " WHERE " + whereSql;
				
			return _db.CreateCommand(deleteSql);
		}

		/// <summary>
		/// The empty filter leaves the WHERE clause off, so every row in the table is removed; the
		/// deleted count is returned.
		/// </summary>
		public int DeleteAll()
		{
			return Delete("");
		}

        
		/// <summary>
		/// Runs the command and maps every row; the using block disposes the reader even if mapping
		/// throws.
		/// </summary>
		protected FieldsRow[] MapRecords(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command)){
				return MapRecords(reader);
			}
		}
		
		/// <summary>
		/// A count of -1 means no total is wanted, and length int.MaxValue keeps every row.
		/// </summary>
		protected FieldsRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}
	
		/// <summary>
		/// Ordinals are looked up by name once, before the loop, so a result set missing any of
		/// these columns fails before any row is read. The loop uses the same windowing and
		/// counting as MapRecordsToDataTable.
		/// </summary>
		protected virtual FieldsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if(length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
						
			int colFldID = reader.GetOrdinal("FldID");
			int colFldIDstr = reader.GetOrdinal("FldIDstr");
			int colParentFldID = reader.GetOrdinal("ParentFldID");
			int colNewParentFldID = reader.GetOrdinal("NewParentFldID");
			int colParentFldIDstr = reader.GetOrdinal("ParentFldIDstr");
			int colName = reader.GetOrdinal("Name");
			int colNewName = reader.GetOrdinal("NewName");
			int colFDeleted = reader.GetOrdinal("fDeleted");
			int colReferenceName = reader.GetOrdinal("ReferenceName");
			int colIntheboxName = reader.GetOrdinal("IntheboxName");
			int colColName = reader.GetOrdinal("ColName");
			int colFEditable = reader.GetOrdinal("fEditable");
			int colFSemiEditable = reader.GetOrdinal("fSemiEditable");
			int colType = reader.GetOrdinal("Type");
			int colNewType = reader.GetOrdinal("NewType");
			int colDataType = reader.GetOrdinal("DataType");
			int colDataSubType = reader.GetOrdinal("DataSubType");
			int colIsIgnored = reader.GetOrdinal("IsIgnored");
			int colIsReadOnly = reader.GetOrdinal("IsReadOnly");
			int colChangerID = reader.GetOrdinal("ChangerID");
			int colChangeDate = reader.GetOrdinal("ChangeDate");
			int colFUsedInPast = reader.GetOrdinal("fUsedInPast");
			int colReportingType = reader.GetOrdinal("ReportingType");
			int colReportingFormula = reader.GetOrdinal("ReportingFormula");
			int colFReportingEnabled = reader.GetOrdinal("fReportingEnabled");
			int colLastWarehouseName = reader.GetOrdinal("LastWarehouseName");
			int colWarehouseDimensionName = reader.GetOrdinal("WarehouseDimensionName");
			int colPhysicalCachestamp = reader.GetOrdinal("PhysicalCachestamp");
			int colCachestamp = reader.GetOrdinal("Cachestamp");
			System.Collections.ArrayList results =  new System.Collections.ArrayList();
			
			// recordIndex starts at -startIndex and is raised once per row read, so a row is kept
			// only when the index lands in 1..length. Example: startIndex 2 and length 3 give -1,
			// 0, 1, 2, 3 for the first five rows, keeping the third, fourth and fifth.
			int recordIndex = -startIndex;
			while(reader.Read())
			{			
				recordIndex++;
				if(recordIndex > 0)
					if(recordIndex <= length)
					{
						FieldsRow record = new FieldsRow();
						// The record joins the list before its fields are filled. If a conversion
						// throws, the exception escapes and the partly built list is discarded.
						results.Add(record);
										
						record.FldID = Convert.ToInt32(reader.GetValue(colFldID));
						// Null checks appear only for the columns CreateDataTable leaves nullable:
						// FldIDstr, ParentFldIDstr, ColName, IsIgnored, IsReadOnly and Cachestamp.
						// The other columns are converted directly.
						if(!reader.IsDBNull(colFldIDstr))
							record.FldIDstr = Convert.ToString(reader.GetValue(colFldIDstr));
						record.ParentFldID = Convert.ToInt32(reader.GetValue(colParentFldID));
						record.NewParentFldID = Convert.ToInt32(reader.GetValue(colNewParentFldID));
						if(!reader.IsDBNull(colParentFldIDstr))
							record.ParentFldIDstr = Convert.ToString(reader.GetValue(colParentFldIDstr));
						record.Name = Convert.ToString(reader.GetValue(colName));
						record.NewName = Convert.ToString(reader.GetValue(colNewName));
						record.FDeleted = Convert.ToBoolean(reader.GetValue(colFDeleted));
						record.ReferenceName = Convert.ToString(reader.GetValue(colReferenceName));
						record.IntheboxName = Convert.ToString(reader.GetValue(colIntheboxName));
						if(!reader.IsDBNull(colColName))
							record.ColName = Convert.ToString(reader.GetValue(colColName));
						record.FEditable = Convert.ToBoolean(reader.GetValue(colFEditable));
						record.FSemiEditable = Convert.ToBoolean(reader.GetValue(colFSemiEditable));
						record.Type = Convert.ToInt32(reader.GetValue(colType));
						record.NewType = Convert.ToInt32(reader.GetValue(colNewType));
						record.DataType = Convert.ToInt32(reader.GetValue(colDataType));
						record.DataSubType = Convert.ToInt32(reader.GetValue(colDataSubType));
						if(!reader.IsDBNull(colIsIgnored))
							record.IsIgnored = Convert.ToBoolean(reader.GetValue(colIsIgnored));
						if(!reader.IsDBNull(colIsReadOnly))
							record.IsReadOnly = Convert.ToBoolean(reader.GetValue(colIsReadOnly));
						record.ChangerID = Convert.ToInt32(reader.GetValue(colChangerID));
						record.ChangeDate = Convert.ToDateTime(reader.GetValue(colChangeDate));
						record.FUsedInPast = Convert.ToBoolean(reader.GetValue(colFUsedInPast));
						record.ReportingType = Convert.ToInt32(reader.GetValue(colReportingType));
						record.ReportingFormula = Convert.ToInt32(reader.GetValue(colReportingFormula));
						record.FReportingEnabled = Convert.ToBoolean(reader.GetValue(colFReportingEnabled));
						record.LastWarehouseName = Convert.ToString(reader.GetValue(colLastWarehouseName));
						record.WarehouseDimensionName = Convert.ToString(reader.GetValue(colWarehouseDimensionName));
						// This value is cast, not converted, so the column must come back as a
						// byte array.
						record.PhysicalCachestamp = (byte[])reader.GetValue(colPhysicalCachestamp);
						if(!reader.IsDBNull(colCachestamp))
							record.Cachestamp = (byte[])reader.GetValue(colCachestamp);

						// Once the window is full the loop can stop. If a total was requested by
						// passing 0, reading goes on to the end so every row is counted.
						if(recordIndex == length)
							if(totalRecordCount != 0)
								break;
					}
			}
			
			// When a total was requested, recordIndex + startIndex equals the number of rows read.
			// Example: 10 rows with startIndex 2 end with recordIndex 8, giving 10; a single row
			// with startIndex 2 ends at -1, giving 1. Any other request yields -1.
			totalRecordCount = totalRecordCount == 0 ? recordIndex + startIndex : -1;
			
			// An empty result gives an empty array.
			return (FieldsRow[])results.ToArray(typeof(FieldsRow));
		}

		/// <summary>
		/// The using block disposes the reader even if loading the table throws.
		/// </summary>
		protected System.Data.DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command)){
				return MapRecordsToDataTable(reader);
			}
		}
		
		protected System.Data.DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passing 0 requests a total, which this overload then discards; with length
			// int.MaxValue the whole reader is read either way.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Values are copied by position, so the reader's columns must arrive in the same order and
		/// with the same types as the columns CreateDataTable adds. SELECT * delivers them in the
		/// table's own column order.
		/// </summary>
		protected virtual System.Data.DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if(length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
						
			int fieldCount = reader.FieldCount;
			int recordIndex = -startIndex;						
			DataTable table = CreateDataTable();
			// BeginLoadData suspends notifications, index upkeep and constraint checks until
			// EndLoadData, where constraints such as the unique FldID are enforced.
			table.BeginLoadData();
			// The same buffer is refilled for every row.
			object[] values = new object[fieldCount];
			while(reader.Read())
			{
				recordIndex++;
				if(recordIndex > 0)
					if(recordIndex <= length)
					{
						reader.GetValues(values);
						// Because acceptChanges is true, each row loads as Unchanged, so
						// Update(DataTable) later sends only rows edited after loading.
						table.LoadDataRow(values, true);
						if(recordIndex == length)
							if(totalRecordCount != 0)
								break;
					}
			}
			table.EndLoadData();
			// Follows the same total rule as MapRecords: the full row count when 0 was passed in,
			// otherwise -1.
			totalRecordCount = (totalRecordCount == 0 ? recordIndex + startIndex : -1);
			
			return table;
		}
		/// <summary>
		/// Builds a FieldsRow from a DataTable row using this class's DataTable column names
		/// (FDeleted, FEditable and so on), not the database spellings. A null cell leaves the
		/// property at its FieldsRow default. The casts are direct unboxing, so each cell must hold
		/// exactly an int, bool, string, DateTime or byte[], as the columns from CreateDataTable
		/// do.
		/// </summary>
		protected virtual FieldsRow MapRow(DataRow row)
		{
			FieldsRow mappedObject = new FieldsRow();
			DataTable dataTable = row.Table;
			DataColumn colFldID = dataTable.Columns["FldID"];
			if(!row.IsNull(colFldID))
				mappedObject.FldID = (int)row[colFldID];
			DataColumn colFldIDstr = dataTable.Columns["FldIDstr"];
			if(!row.IsNull(colFldIDstr))
				mappedObject.FldIDstr = (string)row[colFldIDstr];
			DataColumn colParentFldID = dataTable.Columns["ParentFldID"];
			if(!row.IsNull(colParentFldID))
				mappedObject.ParentFldID = (int)row[colParentFldID];
			DataColumn colNewParentFldID = dataTable.Columns["NewParentFldID"];
			if(!row.IsNull(colNewParentFldID))
				mappedObject.NewParentFldID = (int)row[colNewParentFldID];
			DataColumn colParentFldIDstr = dataTable.Columns["ParentFldIDstr"];
			if(!row.IsNull(colParentFldIDstr))
				mappedObject.ParentFldIDstr = (string)row[colParentFldIDstr];
			DataColumn colName = dataTable.Columns["Name"];
			if(!row.IsNull(colName))
				mappedObject.Name = (string)row[colName];
			DataColumn colNewName = dataTable.Columns["NewName"];
			if(!row.IsNull(colNewName))
				mappedObject.NewName = (string)row[colNewName];
			DataColumn colFDeleted = dataTable.Columns["FDeleted"];
			if(!row.IsNull(colFDeleted))
				mappedObject.FDeleted = (bool)row[colFDeleted];
			DataColumn colReferenceName = dataTable.Columns["ReferenceName"];
			if(!row.IsNull(colReferenceName))
				mappedObject.ReferenceName = (string)row[colReferenceName];
			DataColumn colIntheboxName = dataTable.Columns["IntheboxName"];
			if(!row.IsNull(colIntheboxName))
				mappedObject.IntheboxName = (string)row[colIntheboxName];
			DataColumn colColName = dataTable.Columns["ColName"];
			if(!row.IsNull(colColName))
				mappedObject.ColName = (string)row[colColName];
			DataColumn colFEditable = dataTable.Columns["FEditable"];
			if(!row.IsNull(colFEditable))
				mappedObject.FEditable = (bool)row[colFEditable];
			DataColumn colFSemiEditable = dataTable.Columns["FSemiEditable"];
			if(!row.IsNull(colFSemiEditable))
				mappedObject.FSemiEditable = (bool)row[colFSemiEditable];
			DataColumn colType = dataTable.Columns["Type"];
			if(!row.IsNull(colType))
				mappedObject.Type = (int)row[colType];
			DataColumn colNewType = dataTable.Columns["NewType"];
			if(!row.IsNull(colNewType))
				mappedObject.NewType = (int)row[colNewType];
			DataColumn colDataType = dataTable.Columns["DataType"];
			if(!row.IsNull(colDataType))
				mappedObject.DataType = (int)row[colDataType];
			DataColumn colDataSubType = dataTable.Columns["DataSubType"];
			if(!row.IsNull(colDataSubType))
				mappedObject.DataSubType = (int)row[colDataSubType];
			DataColumn colIsIgnored = dataTable.Columns["IsIgnored"];
			if(!row.IsNull(colIsIgnored))
				mappedObject.IsIgnored = (bool)row[colIsIgnored];
			DataColumn colIsReadOnly = dataTable.Columns["IsReadOnly"];
			if(!row.IsNull(colIsReadOnly))
				mappedObject.IsReadOnly = (bool)row[colIsReadOnly];
			DataColumn colChangerID = dataTable.Columns["ChangerID"];
			if(!row.IsNull(colChangerID))
				mappedObject.ChangerID = (int)row[colChangerID];
			DataColumn colChangeDate = dataTable.Columns["ChangeDate"];
			if(!row.IsNull(colChangeDate))
				mappedObject.ChangeDate = (System.DateTime)row[colChangeDate];
			DataColumn colFUsedInPast = dataTable.Columns["FUsedInPast"];
			if(!row.IsNull(colFUsedInPast))
				mappedObject.FUsedInPast = (bool)row[colFUsedInPast];
			DataColumn colReportingType = dataTable.Columns["ReportingType"];
			if(!row.IsNull(colReportingType))
				mappedObject.ReportingType = (int)row[colReportingType];
			DataColumn colReportingFormula = dataTable.Columns["ReportingFormula"];
			if(!row.IsNull(colReportingFormula))
				mappedObject.ReportingFormula = (int)row[colReportingFormula];
			DataColumn colFReportingEnabled = dataTable.Columns["FReportingEnabled"];
			if(!row.IsNull(colFReportingEnabled))
				mappedObject.FReportingEnabled = (bool)row[colFReportingEnabled];
			DataColumn colLastWarehouseName = dataTable.Columns["LastWarehouseName"];
			if(!row.IsNull(colLastWarehouseName))
				mappedObject.LastWarehouseName = (string)row[colLastWarehouseName];
			DataColumn colWarehouseDimensionName = dataTable.Columns["WarehouseDimensionName"];
			if(!row.IsNull(colWarehouseDimensionName))
				mappedObject.WarehouseDimensionName = (string)row[colWarehouseDimensionName];
			DataColumn colPhysicalCachestamp = dataTable.Columns["PhysicalCachestamp"];
			if(!row.IsNull(colPhysicalCachestamp))
				mappedObject.PhysicalCachestamp = (byte[])row[colPhysicalCachestamp];
			DataColumn colCachestamp = dataTable.Columns["Cachestamp"];
			if(!row.IsNull(colCachestamp))
				mappedObject.Cachestamp = (byte[])row[colCachestamp];
			return mappedObject;
		}

		/// <summary>
		/// Defines the schema for DataTable results. The order of the Columns.Add calls must match
		/// the SELECT * column order, because MapRecordsToDataTable loads values by position. The
		/// f-prefixed columns get capitalized names and keep the database spelling as their
		/// Caption.
		/// </summary>
		protected virtual System.Data.DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			DataColumn dataColumn;
			
			table.TableName = "Fields";

			// ReadOnly and AutoIncrement with seed and step of -1 give rows added to the table the
			// temporary keys -1, -2, -3 and so on; Update(DataTable) replaces them with the
			// identity returned by Insert.
			dataColumn = table.Columns.Add("FldID", typeof(int));
			dataColumn.ReadOnly = true;
			dataColumn.Unique = true;
			dataColumn.AllowDBNull = false;
			dataColumn.AutoIncrement = true;
			dataColumn.AutoIncrementSeed = -1;
			dataColumn.AutoIncrementStep = -1;
			
			// A MaxLength makes the table reject longer strings when they are set on its rows.
			dataColumn = table.Columns.Add("FldIDstr", typeof(string));
			dataColumn.MaxLength = 10;
			
			dataColumn = table.Columns.Add("ParentFldID", typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("NewParentFldID", typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("ParentFldIDstr", typeof(string));
			dataColumn.MaxLength = 10;
			
			dataColumn = table.Columns.Add("Name", typeof(string));
			dataColumn.MaxLength = 128;
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("NewName", typeof(string));
			dataColumn.MaxLength = 128;
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("FDeleted", typeof(bool));
			dataColumn.AllowDBNull = false;
			dataColumn.Caption = "fDeleted";
			
			dataColumn = table.Columns.Add("ReferenceName", typeof(string));
			dataColumn.MaxLength = 70;
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("IntheboxName", typeof(string));
			dataColumn.MaxLength = 128;
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("ColName", typeof(string));
			dataColumn.MaxLength = 128;
			
			dataColumn = table.Columns.Add("FEditable", typeof(bool));
			dataColumn.AllowDBNull = false;
			dataColumn.Caption = "fEditable";
			
			dataColumn = table.Columns.Add("FSemiEditable", typeof(bool));
			dataColumn.AllowDBNull = false;
			dataColumn.Caption = "fSemiEditable";
			
			dataColumn = table.Columns.Add("Type", typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("NewType", typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("DataType", typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("DataSubType", typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("IsIgnored", typeof(bool));
			
			dataColumn = table.Columns.Add("IsReadOnly", typeof(bool));
			
			dataColumn = table.Columns.Add("ChangerID", typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("ChangeDate", typeof(System.DateTime));
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("FUsedInPast", typeof(bool));
			dataColumn.AllowDBNull = false;
			dataColumn.Caption = "fUsedInPast";
			
			dataColumn = table.Columns.Add("ReportingType", typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("ReportingFormula", typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("FReportingEnabled", typeof(bool));
			dataColumn.AllowDBNull = false;
			dataColumn.Caption = "fReportingEnabled";
			
			dataColumn = table.Columns.Add("LastWarehouseName", typeof(string));
			dataColumn.MaxLength = 255;
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("WarehouseDimensionName", typeof(string));
			dataColumn.MaxLength = 255;
			dataColumn.AllowDBNull = false;
			
			// Read-only in the table, and neither Insert nor Update writes this column.
			dataColumn = table.Columns.Add("PhysicalCachestamp", typeof(byte[]));
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			
			dataColumn = table.Columns.Add("Cachestamp", typeof(byte[]));
			
			return table;
		}
		
        /// <summary>
        /// Maps each known parameter name to a DbType and lets the database object create and
        /// attach the parameter. FldIDstr and ParentFldIDstr use AnsiString, while other text uses
        /// String. An unlisted name throws ArgumentException, so every parameter used in the SQL
        /// builders needs a case here.
        /// </summary>
        protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
        {
            IDbDataParameter param;
            switch(paramName)
            {
                case "FldID":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
                    break;
                case "FldIDstr":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.AnsiString, value);
                    break;
                case "ParentFldID":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
                    break;
                case "NewParentFldID":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
                    break;
                case "ParentFldIDstr":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.AnsiString, value);
                    break;
                case "Name":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.String, value);
                    break;
                case "NewName":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.String, value);
                    break;
                case "FDeleted":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Boolean, value);
                    break;
                case "ReferenceName":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.String, value);
                    break;
                case "IntheboxName":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.String, value);
                    break;
                case "ColName":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.String, value);
                    break;
                case "FEditable":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Boolean, value);
                    break;
                case "FSemiEditable":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Boolean, value);
                    break;
                case "Type":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
                    break;
                case "NewType":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
                    break;
                case "DataType":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
                    break;
                case "DataSubType":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
                    break;
                case "IsIgnored":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Boolean, value);
                    break;
                case "IsReadOnly":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Boolean, value);
                    break;
                case "ChangerID":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
                    break;
                case "ChangeDate":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.DateTime, value);
                    break;
                case "FUsedInPast":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Boolean, value);
                    break;
                case "ReportingType":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
                    break;
                case "ReportingFormula":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
                    break;
                case "FReportingEnabled":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Boolean, value);
                    break;
                case "LastWarehouseName":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.String, value);
                    break;
                case "WarehouseDimensionName":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.String, value);
                    break;
                // None of the statements in this class bind PhysicalCachestamp, so this case is
                // reached only by callers outside them.
                case "PhysicalCachestamp":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Binary, value);
                    break;
                case "Cachestamp":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Binary, value);
                    break;
                default:
                    throw new ArgumentException("Unknown parameter name (" + paramName + ").");
            }
            return param;
        }
		
		/// <summary>
		/// These constants hold the database column spellings; for the f-prefixed columns they
		/// differ in case from the DataTable column names that MapRow uses.
		/// </summary>
		public const string FldIDColumnName = "FldID";		
		public const string FldIDstrColumnName = "FldIDstr";		
		public const string ParentFldIDColumnName = "ParentFldID";		
		public const string NewParentFldIDColumnName = "NewParentFldID";		
		public const string ParentFldIDstrColumnName = "ParentFldIDstr";		
		public const string NameColumnName = "Name";		
		public const string NewNameColumnName = "NewName";		
		public const string FDeletedColumnName = "fDeleted";		
		public const string ReferenceNameColumnName = "ReferenceName";		
		public const string IntheboxNameColumnName = "IntheboxName";		
		public const string ColNameColumnName = "ColName";		
		public const string FEditableColumnName = "fEditable";		
		public const string FSemiEditableColumnName = "fSemiEditable";		
		public const string TypeColumnName = "Type";		
		public const string NewTypeColumnName = "NewType";		
		public const string DataTypeColumnName = "DataType";		
		public const string DataSubTypeColumnName = "DataSubType";		
		public const string IsIgnoredColumnName = "IsIgnored";		
		public const string IsReadOnlyColumnName = "IsReadOnly";		
		public const string ChangerIDColumnName = "ChangerID";		
		public const string ChangeDateColumnName = "ChangeDate";		
		public const string FUsedInPastColumnName = "fUsedInPast";		
		public const string ReportingTypeColumnName = "ReportingType";		
		public const string ReportingFormulaColumnName = "ReportingFormula";		
		public const string FReportingEnabledColumnName = "fReportingEnabled";		
		public const string LastWarehouseNameColumnName = "LastWarehouseName";		
		public const string WarehouseDimensionNameColumnName = "WarehouseDimensionName";		
		public const string PhysicalCachestampColumnName = "PhysicalCachestamp";		
		public const string CachestampColumnName = "Cachestamp";
		/// <summary>
		/// Set once by the constructor and used by every command this class builds and runs.
		/// </summary>
		private TfsWorkItemTracking _db;
	}
	#endregion
}
