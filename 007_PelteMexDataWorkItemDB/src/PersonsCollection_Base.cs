/*
 * Reads and writes rows of the [dbo].[Persons] table through a TfsWorkItemTracking instance, and
 * returns them either as PersonsRow arrays or as a DataTable. Queries build a SELECT with
 * CreateGetCommand and bind values through AddParameter. They then pass the command to MapRecords
 * or MapRecordsToDataTable, which page through the reader by startIndex and length. Insert, Update
 * and the Delete methods each build their own command text from CreateSqlParameterName
 * placeholders and run it at once. Update(DataTable) walks a changed table and replays each row's
 * state as an insert, delete or update, with every call sharing the _db given to the constructor.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;
using System.Collections;
using TfsWorkItemTracking=PelteMex.Data.WorkItemDB.TfsWorkItemTracking;


namespace PelteMex.Data.WorkItemDB
{
	
	/// <summary>
	/// The base implementation for <see cref="PersonsCollection"/>.
	/// </summary>
	public abstract class PersonsCollection_Base
	{
		//==================================================================================
		public const string ConstIDColumnName = "ConstID";
		/// <summary>
		/// Column names of [dbo].[Persons]. The f-prefixed constants keep the lowercase database
		/// spelling and are used with reader.GetOrdinal. AddParameter, MapRow and CreateDataTable
		/// refer to the same columns by capitalised literals such as "FRebuildRead".
		/// </summary>
		public const string ProjectIDColumnName = "ProjectID";
		public const string RebuildReadGlobalColumnName = "RebuildReadGlobal";
		public const string MasterRebuildReadLocalColumnName = "MasterRebuildReadLocal";
		public const string ReplicaRebuildReadLocalColumnName = "ReplicaRebuildReadLocal";
		public const string FRebuildReadColumnName = "fRebuildRead";
		public const string FRebuildWriteColumnName = "fRebuildWrite";
		public const string FRebuildAdminColumnName = "fRebuildAdmin";
		/// <summary>
		/// MapRecords and MapRow read OptimisticLockToken, but Insert and Update leave it out of
		/// their column lists, and CreateDataTable makes its column read-only.
		/// </summary>
		public const string OptimisticLockTokenColumnName = "OptimisticLockToken";
		public const string LastADSynchUTCColumnName = "LastADSynchUTC";
		public const string FUserColumnName = "fUser";
		public const string FGroupColumnName = "fGroup";
		public const string FForeignPrincipalColumnName = "fForeignPrincipal";
		public const string FComputerColumnName = "fComputer";
		public const string FEmailNameColumnName = "fEmailName";
		public const string FSamNameColumnName = "fSamName";
        /// <summary>
        /// Used to create commands, parameter names and parameters, and to run readers; set once by
        /// the constructor and never replaced.
        /// </summary>
        private TfsWorkItemTracking _db;
		//==================================================================================
		
        public PersonsCollection_Base(TfsWorkItemTracking db)
        {
            // Stored as given with no null check, so a null db only fails at the first query or
            // write.
            this._db = db;
        }
		//==================================================================================
	
		//==================================================================================
		protected TfsWorkItemTracking Database
		{
			// Gives subclasses the same database instance the base methods use.
			get {return _db;}
		}

		//==================================================================================
		
		//==================================================================================
		public virtual PersonsRow[] GetAll()
		{
			// Reads every row with no filter or ordering and maps it to PersonsRow objects.
			return MapRecords(CreateGetAllCommand());			
		}

		//==================================================================================

		//==================================================================================
		public virtual DataTable GetAllAsDataTable()
		{
			// Same unfiltered query as GetAll, loaded into a table shaped by CreateDataTable.
			return MapRecordsToDataTable(CreateGetAllCommand());			
		}

		//==================================================================================

		//==================================================================================
		protected virtual IDbCommand CreateGetAllCommand()
		{				
			// A null filter and null ordering leave the SELECT without WHERE and ORDER BY clauses.
			return CreateGetCommand(null, null);
		}
		//==================================================================================
		
		//==================================================================================
		public PersonsRow GetRow(string whereSql)
		{
			// Any non-zero count (-1 here) tells MapRecords the total is not wanted, so with
			// length 1 it stops reading after the first row.
			int totalRecordCount = -1;
			PersonsRow[] records = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (0 < records.Length)
			{
				return records[0];
			}
			// No row matched whereSql.
			return null;
		}
		//==================================================================================
		
		//==================================================================================
		public PersonsRow[] GetAsArray(string whereSql, string orderBySql)
		{
			// startIndex 0 with length int.MaxValue keeps every matching row, and -1 turns off
			// counting.
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}
		//==================================================================================
		
		//==================================================================================
		public virtual PersonsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed when mapping ends, even on an exception. Set totalRecordCount
			// to 0 before the call to get the full number of matching rows back; any other value
			// comes back as -1.
			using (IDataReader rdr = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(rdr, startIndex, length, ref totalRecordCount);
			}
		}
		//==================================================================================
		
		//==================================================================================
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			// Returns every matching row as a DataTable without counting them.
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}
		//==================================================================================
		
		//==================================================================================
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// Paging and totalRecordCount behave as in GetAsArray, but rows are loaded
			// positionally into a new DataTable.
			using (IDataReader rdr = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(rdr, startIndex, length, ref totalRecordCount);
			}
		}
		//==================================================================================
		
		//==================================================================================
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			
			// SELECT * means MapRecordsToDataTable relies on the table's column order matching
			// CreateDataTable.
			string commandText = "SELECT * FROM [dbo].[Persons]";
			// whereSql and orderBySql are appended verbatim as SQL text, and their values are
			// bound afterwards with AddParameter. A null or empty string drops the clause.
			if(whereSql != null && 0 < whereSql.Length)
			{
				commandText += " WHERE " + whereSql;
			}
			if(orderBySql != null && 0 < orderBySql.Length)
			{
				commandText += " ORDER BY " + orderBySql;
			}
			// The command comes back without parameters; the caller adds any that the where text
			// refers to.
			IDbCommand cmd = _db.CreateCommand(commandText);

			return cmd;
		}
		//==================================================================================
		
		//==================================================================================
		public virtual PersonsRow GetByPrimaryKey(int constID, int projectID)
		{
			// Builds "[ConstID]=<p1> AND [ProjectID]=<p2>", each placeholder taken from
			// CreateSqlParameterName for the column name. The AddParameter calls below must use
			// those same names to bind.
			string whereSql = 
				"" +
				"[ConstID]=" + _db.CreateSqlParameterName(PersonsCollection_Base.ConstIDColumnName) + 
				" AND [ProjectID]=" + _db.CreateSqlParameterName(PersonsCollection_Base.ProjectIDColumnName) + 
			"";
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, PersonsCollection_Base.ConstIDColumnName, constID);
			AddParameter(cmd, PersonsCollection_Base.ProjectIDColumnName, projectID);
			// Runs the query at once and returns the first mapped row, or null when the key
			// matches nothing.
			PersonsRow[] recordArr = MapRecords(cmd);
			if (0 < recordArr.Length)
			{
				return recordArr[0];
			}
			return null;
		}
		//==================================================================================
		
		//==================================================================================
		public virtual PersonsRow[] GetByConstID(int constID)
		{
			// Returns every row with this ConstID, or an empty array when there are none.
			return MapRecords(CreateGetByConstIDCommand(constID));			
		}

		//==================================================================================

		//==================================================================================
		public virtual DataTable GetByConstIDAsDataTable(int constID)
		{
			return MapRecordsToDataTable(CreateGetByConstIDCommand(constID));			
		}

		//==================================================================================

		//==================================================================================
		protected virtual IDbCommand CreateGetByConstIDCommand(int constID)
		{
			
			string whereSql = "";
			// The placeholder and the AddParameter call use the same name so the value binds to
			// this condition.
			whereSql += "[ConstID]=" + _db.CreateSqlParameterName(PersonsCollection_Base.ConstIDColumnName);

			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, PersonsCollection_Base.ConstIDColumnName, constID);
			return cmd;
		}
		//==================================================================================
		
		//==================================================================================
		public virtual PersonsRow[] GetByProjectID(int projectID)
		{
			// Returns every row with this ProjectID, or an empty array when there are none.
			return MapRecords(CreateGetByProjectIDCommand(projectID));			
		}

		//==================================================================================

		//==================================================================================
		public virtual DataTable GetByProjectIDAsDataTable(int projectID)
		{
			return MapRecordsToDataTable(CreateGetByProjectIDCommand(projectID));			
		}

		//==================================================================================

		//==================================================================================
		protected virtual IDbCommand CreateGetByProjectIDCommand(int projectID)
		{
			
			string whereSql = "";
			// The placeholder name must match the one given to AddParameter below.
			whereSql += "[ProjectID]=" + _db.CreateSqlParameterName(PersonsCollection_Base.ProjectIDColumnName);

			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, PersonsCollection_Base.ProjectIDColumnName, projectID);
			return cmd;
		}
		//==================================================================================
		
		//==================================================================================
		public virtual void Insert(PelteMex.Data.WorkItemDB.PersonsRow value)
		{					
			// Writes fifteen columns and omits OptimisticLockToken. Flag placeholders use
			// capitalised names such as "FRebuildRead", because those are the names AddParameter's
			// switch recognises.
			string commandText = "INSERT INTO [dbo].[Persons] ([ConstID], [ProjectID], [RebuildReadGlobal], [MasterRebuildReadLocal], [ReplicaRebuildReadLocal], [fRebuildRead], [fRebuildWrite], [fRebuildAdmin], [LastADSynchUTC], [fUser], [fGroup], [fForeignPrincipal], [fComputer], [fEmailName], [fSamName]) VALUES (" + _db.CreateSqlParameterName(ConstIDColumnName) + ", " + _db.CreateSqlParameterName(ProjectIDColumnName) + ", " + _db.CreateSqlParameterName(RebuildReadGlobalColumnName) + ", " + _db.CreateSqlParameterName(MasterRebuildReadLocalColumnName) + ", " + _db.CreateSqlParameterName(ReplicaRebuildReadLocalColumnName) + ", " + _db.CreateSqlParameterName("FRebuildRead") + ", " + _db.CreateSqlParameterName("FRebuildWrite") + ", " + _db.CreateSqlParameterName("FRebuildAdmin") + ", " + _db.CreateSqlParameterName(LastADSynchUTCColumnName) + ", " + _db.CreateSqlParameterName("FUser") + ", " + _db.CreateSqlParameterName("FGroup") + ", " + _db.CreateSqlParameterName("FForeignPrincipal") + ", " + _db.CreateSqlParameterName("FComputer") + ", " + _db.CreateSqlParameterName("FEmailName") + ", " + _db.CreateSqlParameterName("FSamName") + ")";
            IDbCommand cmd = _db.CreateCommand(commandText);
			// Parameters are added in the same order as their placeholders appear in the VALUES
			// list.
			AddParameter(cmd, ConstIDColumnName, value.ConstID);
			AddParameter(cmd, ProjectIDColumnName, value.ProjectID);
			AddParameter(cmd, RebuildReadGlobalColumnName, value.RebuildReadGlobal);
			AddParameter(cmd, MasterRebuildReadLocalColumnName, value.MasterRebuildReadLocal);
			AddParameter(cmd, ReplicaRebuildReadLocalColumnName, value.ReplicaRebuildReadLocal);
			AddParameter(cmd, "FRebuildRead", value.FRebuildRead);
			AddParameter(cmd, "FRebuildWrite", value.FRebuildWrite);
			AddParameter(cmd, "FRebuildAdmin", value.FRebuildAdmin);
			AddParameter(cmd, LastADSynchUTCColumnName, value.LastADSynchUTC);
			AddParameter(cmd, "FUser", value.FUser);
			AddParameter(cmd, "FGroup", value.FGroup);
			AddParameter(cmd, "FForeignPrincipal", value.FForeignPrincipal);
			AddParameter(cmd, "FComputer", value.FComputer);
			AddParameter(cmd, "FEmailName", value.FEmailName);
			AddParameter(cmd, "FSamName", value.FSamName);
			// Nothing is returned; any failure surfaces as an exception from ExecuteNonQuery.
			cmd.ExecuteNonQuery();
		}
		//==================================================================================
		
		//==================================================================================
		public virtual bool Update(PelteMex.Data.WorkItemDB.PersonsRow value)
		{					
			// Overwrites every non-key column except OptimisticLockToken for the row matching
			// ConstID and ProjectID. The key columns stay unchanged and the lock token is not
			// compared.
			string commandText = "UPDATE [dbo].[Persons] SET [RebuildReadGlobal]=" + _db.CreateSqlParameterName(RebuildReadGlobalColumnName) + ", [MasterRebuildReadLocal]=" + _db.CreateSqlParameterName(MasterRebuildReadLocalColumnName) + ", [ReplicaRebuildReadLocal]=" + _db.CreateSqlParameterName(ReplicaRebuildReadLocalColumnName) + ", [fRebuildRead]=" + _db.CreateSqlParameterName("FRebuildRead") + ", [fRebuildWrite]=" + _db.CreateSqlParameterName("FRebuildWrite") + ", [fRebuildAdmin]=" + _db.CreateSqlParameterName("FRebuildAdmin") + ", [LastADSynchUTC]=" + _db.CreateSqlParameterName(LastADSynchUTCColumnName) + ", [fUser]=" + _db.CreateSqlParameterName("FUser") + ", [fGroup]=" + _db.CreateSqlParameterName("FGroup") + ", [fForeignPrincipal]=" + _db.CreateSqlParameterName("FForeignPrincipal") + ", [fComputer]=" + _db.CreateSqlParameterName("FComputer") + ", [fEmailName]=" + _db.CreateSqlParameterName("FEmailName") + ", [fSamName]=" + _db.CreateSqlParameterName("FSamName") + " WHERE [ConstID]=" + _db.CreateSqlParameterName(ConstIDColumnName) + " AND [ProjectID]=" + _db.CreateSqlParameterName(ProjectIDColumnName);
            IDbCommand cmd = _db.CreateCommand(commandText);
			AddParameter(cmd, RebuildReadGlobalColumnName, value.RebuildReadGlobal);
			AddParameter(cmd, MasterRebuildReadLocalColumnName, value.MasterRebuildReadLocal);
			AddParameter(cmd, ReplicaRebuildReadLocalColumnName, value.ReplicaRebuildReadLocal);
			AddParameter(cmd, "FRebuildRead", value.FRebuildRead);
			AddParameter(cmd, "FRebuildWrite", value.FRebuildWrite);
			AddParameter(cmd, "FRebuildAdmin", value.FRebuildAdmin);
			AddParameter(cmd, LastADSynchUTCColumnName, value.LastADSynchUTC);
			AddParameter(cmd, "FUser", value.FUser);
			AddParameter(cmd, "FGroup", value.FGroup);
			AddParameter(cmd, "FForeignPrincipal", value.FForeignPrincipal);
			AddParameter(cmd, "FComputer", value.FComputer);
			AddParameter(cmd, "FEmailName", value.FEmailName);
			AddParameter(cmd, "FSamName", value.FSamName);
			// The key parameters come last, matching their position in the WHERE clause after the
			// SET list.
			AddParameter(cmd, ConstIDColumnName, value.ConstID);
			AddParameter(cmd, ProjectIDColumnName, value.ProjectID);
			// True when at least one row was updated; false when no row has this ConstID and
			// ProjectID.
			return 0 != cmd.ExecuteNonQuery();
		}
		//==================================================================================
		
		//==================================================================================
		public void Update(DataTable table)
		{					
			// Calls AcceptChanges on each written row, so the table is left with no pending
			// changes.
			Update(table, true);
		}
		//==================================================================================
		
		//==================================================================================
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			// Only Added, Deleted and Modified rows reach the database; each is handled on its own
			// and not inside a shared transaction.
			DataRowCollection rows = table.Rows;
			// The loop runs backwards because AcceptChanges on a deleted row removes it from Rows,
			// which would shift the indexes of later rows in a forward loop.
			for(int i = rows.Count - 1; 0 <= i; i--)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					// MapRow copies the non-null cells into a new PersonsRow before the insert.
					case DataRowState.Added:
						// New
						Insert(MapRow(row));
						if(acceptChanges)
						{
							row.AcceptChanges();
						}
						break;
					case DataRowState.Deleted:
						// Deleted
						row.RejectChanges();
						try
						{							
							// The casts assume integer key columns, as CreateDataTable defines
							// them.
							DeleteByPrimaryKey((int)row[ConstIDColumnName], (int)row[ProjectIDColumnName]);
							
						}
						finally
						{
							// Runs even if the database delete throws, so the row is marked
							// Deleted again while the exception still propagates. With
							// acceptChanges false it stays pending for a later call.
							row.Delete();
						}
						if(acceptChanges)
						{
							// Removes the deleted row from the table for good.
							row.AcceptChanges();
						}
						break;
					case DataRowState.Modified:
						// Modified
						Update(MapRow(row));
						if(acceptChanges)
						{
							row.AcceptChanges();
						}
						break;
					// Unchanged rows need no database call.
					default:
						// Unmodified
						break;
				}
			}
		}

		//==================================================================================
		
		//==================================================================================
		public bool Delete(PelteMex.Data.WorkItemDB.PersonsRow value)
		{
			// Only the two key fields of value are used; the other fields are ignored.
			return DeleteByPrimaryKey(value.ConstID, value.ProjectID);
		}
		//==================================================================================
		
		//==================================================================================
		public virtual bool DeleteByPrimaryKey(int constID, int projectID)
		{
			// Same composite-key condition as GetByPrimaryKey, this time applied to a DELETE.
			string whereSql = 
				"" +
				"[ConstID]=" + _db.CreateSqlParameterName(PersonsCollection_Base.ConstIDColumnName) + 
				" AND [ProjectID]=" + _db.CreateSqlParameterName(PersonsCollection_Base.ProjectIDColumnName) + 
			"";
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, PersonsCollection_Base.ConstIDColumnName, constID);
			AddParameter(cmd, PersonsCollection_Base.ProjectIDColumnName, projectID);
			// True when at least one row was removed.
			return 0 < cmd.ExecuteNonQuery();
		}
		//==================================================================================
		
		//==================================================================================
		public int DeleteByConstID(int constID)
		{
			// Returns the number of rows removed, 0 when none have this ConstID.
			return CreateDeleteByConstIDCommand(constID).ExecuteNonQuery();
		}
		//==================================================================================
		
		//==================================================================================
		protected virtual IDbCommand CreateDeleteByConstIDCommand(int constID)
		{
			
			string whereSql = "";
			// The placeholder and parameter share the ConstID column name so the value binds.
			whereSql += "[ConstID]=" + _db.CreateSqlParameterName(PersonsCollection_Base.ConstIDColumnName);

			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, PersonsCollection_Base.ConstIDColumnName, constID);
			return cmd;
		}
		//==================================================================================
		
		//==================================================================================
		public int DeleteByProjectID(int projectID)
		{
			// Returns the number of rows removed, 0 when none have this ProjectID.
			return CreateDeleteByProjectIDCommand(projectID).ExecuteNonQuery();
		}
		//==================================================================================
		
		//==================================================================================
		protected virtual IDbCommand CreateDeleteByProjectIDCommand(int projectID)
		{
			
			string whereSql = "";
			whereSql += "[ProjectID]=" + _db.CreateSqlParameterName(PersonsCollection_Base.ProjectIDColumnName);

			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, PersonsCollection_Base.ProjectIDColumnName, projectID);
			return cmd;
		}
		//==================================================================================
		
		//==================================================================================
		public int Delete(string whereSql)
		{
			// whereSql is inserted verbatim. A null or empty string removes every row in the
			// table.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		//==================================================================================
		
		//==================================================================================
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			
			string commandText = "DELETE FROM [dbo].[Persons]";
			// With no condition the DELETE has no WHERE clause and affects the whole table.
			if(whereSql != null && 0 < whereSql.Length)
			{
				commandText += " WHERE " + whereSql;
			}
			IDbCommand cmd = _db.CreateCommand(commandText);

			return cmd;
		}
		//==================================================================================
		
		//==================================================================================
		public int DeleteAll()
		{
			// An empty filter makes CreateDeleteCommand omit WHERE, so every row is deleted; the
			// affected count is returned.
			return Delete("");
		}
		//==================================================================================
		
		//==================================================================================
		protected PersonsRow[] MapRecords(IDbCommand cmd)
		{
			// The reader is closed once all rows are mapped, even if mapping throws.
			using(IDataReader rdr = _db.ExecuteReader(cmd))
			{
				return MapRecords(rdr);
			}
		}
		//==================================================================================
		
		//==================================================================================
		protected PersonsRow[] MapRecords(IDataReader reader)
		{
			// Full read: start 0, unlimited length, no count wanted.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue,  ref totalRecordCount);
		}
		//==================================================================================
		
		//==================================================================================
		protected virtual PersonsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Both bounds are checked before the reader is touched, so bad arguments throw without
			// consuming rows.
			if(0 > startIndex)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			
			if(0 > length)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			// Each ordinal is looked up by name once, so the field order in the result set doesn't
			// matter here, unlike in MapRecordsToDataTable.
			int indexOfConstID = reader.GetOrdinal(ConstIDColumnName);
			int indexOfProjectID = reader.GetOrdinal(ProjectIDColumnName);
			int indexOfRebuildReadGlobal = reader.GetOrdinal(RebuildReadGlobalColumnName);
			int indexOfMasterRebuildReadLocal = reader.GetOrdinal(MasterRebuildReadLocalColumnName);
			int indexOfReplicaRebuildReadLocal = reader.GetOrdinal(ReplicaRebuildReadLocalColumnName);
			int indexOfFRebuildRead = reader.GetOrdinal(FRebuildReadColumnName);
			int indexOfFRebuildWrite = reader.GetOrdinal(FRebuildWriteColumnName);
			int indexOfFRebuildAdmin = reader.GetOrdinal(FRebuildAdminColumnName);
			int indexOfOptimisticLockToken = reader.GetOrdinal(OptimisticLockTokenColumnName);
			int indexOfLastADSynchUTC = reader.GetOrdinal(LastADSynchUTCColumnName);
			int indexOfFUser = reader.GetOrdinal(FUserColumnName);
			int indexOfFGroup = reader.GetOrdinal(FGroupColumnName);
			int indexOfFForeignPrincipal = reader.GetOrdinal(FForeignPrincipalColumnName);
			int indexOfFComputer = reader.GetOrdinal(FComputerColumnName);
			int indexOfFEmailName = reader.GetOrdinal(FEmailNameColumnName);
			int indexOfFSamName = reader.GetOrdinal(FSamNameColumnName);
			ArrayList recordList = new ArrayList();
			
			// Skip to the start index.
			int i = -startIndex;
			// i starts at -startIndex and rises by one per row, so a row is kept while i is in
			// 1..length. Example: startIndex 2, length 3 keeps the third, fourth and fifth rows
			// read (i = 1, 2, 3).
			while (reader.Read())
			{
				i++;
				if(0 < i && i <= length)
				{
					PersonsRow record = new PersonsRow();
					recordList.Add(record);
			
					// The Convert calls throw on DBNull, so a NULL in any mapped column stops
					// mapping with an exception.
					record.ConstID = Convert.ToInt32(reader.GetValue(indexOfConstID));			
					record.ProjectID = Convert.ToInt32(reader.GetValue(indexOfProjectID));			
					record.RebuildReadGlobal = Convert.ToInt32(reader.GetValue(indexOfRebuildReadGlobal));			
					record.MasterRebuildReadLocal = Convert.ToInt32(reader.GetValue(indexOfMasterRebuildReadLocal));			
					record.ReplicaRebuildReadLocal = Convert.ToInt32(reader.GetValue(indexOfReplicaRebuildReadLocal));			
					record.FRebuildRead = Convert.ToInt32(reader.GetValue(indexOfFRebuildRead));			
					record.FRebuildWrite = Convert.ToBoolean(reader.GetValue(indexOfFRebuildWrite));			
					record.FRebuildAdmin = Convert.ToBoolean(reader.GetValue(indexOfFRebuildAdmin));			
					// Direct cast; the column must hold binary data.
					record.OptimisticLockToken = (byte[])(reader.GetValue(indexOfOptimisticLockToken));			
					record.LastADSynchUTC = Convert.ToDateTime(reader.GetValue(indexOfLastADSynchUTC));			
					record.FUser = Convert.ToBoolean(reader.GetValue(indexOfFUser));			
					record.FGroup = Convert.ToBoolean(reader.GetValue(indexOfFGroup));			
					record.FForeignPrincipal = Convert.ToBoolean(reader.GetValue(indexOfFForeignPrincipal));			
					record.FComputer = Convert.ToBoolean(reader.GetValue(indexOfFComputer));			
					record.FEmailName = Convert.ToBoolean(reader.GetValue(indexOfFEmailName));			
					record.FSamName = Convert.ToBoolean(reader.GetValue(indexOfFSamName));			
					
					// The early exit is taken only when no total was asked for (totalRecordCount
					// non-zero). With 0 the loop keeps reading to count every row.
					if(i == length && 0 != totalRecordCount) // totalRecordCount not wanted and the max number of records has been retrieved, so exit
					{
						break;
					}
				}
			}

			// When a count was asked for, i + startIndex is the number of rows read. Example:
			// startIndex 2 over 10 rows ends with i = 8, giving 10; otherwise the out value is -1.
			totalRecordCount = (0 == totalRecordCount ? i + startIndex : -1);
			
			// An empty result gives an empty array, never null.
			return (PersonsRow[])recordList.ToArray(typeof(PersonsRow));
		}
		//==================================================================================
		
		//==================================================================================
		protected DataTable MapRecordsToDataTable(IDbCommand cmd)
		{
			// The reader is disposed once the table is filled.
			using(IDataReader rdr = _db.ExecuteReader(cmd))
			{
				return MapRecordsToDataTable(rdr);
			}
		}
		//==================================================================================
		
		//==================================================================================
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Unlike MapRecords(IDataReader) this passes 0, so the rows are counted even though
			// the count is then discarded.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue,  ref totalRecordCount);
		}
		//==================================================================================
		
		//==================================================================================
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			
			if(0 > startIndex)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			
			if(0 > length)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			// The value buffer is sized from the reader, not from the table built by
			// CreateDataTable.
			int fieldCount = reader.FieldCount;
			
			// Skip to the start index.
			int i = -startIndex;
			
			DataTable table = this.CreateDataTable();
			
			// For performance.
			table.BeginLoadData();
			// LoadDataRow assigns these values to columns by position, so the order and count of
			// the SELECT * fields must match CreateDataTable.
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				i++;
				if(0 < i && i <= length)
				{
					reader.GetValues(values);
					// Passing true loads rows as Unchanged, so a later Update(DataTable) writes
					// only rows edited afterwards.
					table.LoadDataRow(values, true);
					
					if(i == length && 0 != totalRecordCount) // totalRecordCount not wanted and the max number of records has been retrieved, so exit
					{
						break;
					}
				}
			}
			// Ends the load that BeginLoadData started and turns constraint checking back on, so a
			// violation in the loaded rows surfaces here.
			table.EndLoadData();
			
			// Same rule as MapRecords: with a requested count, the rows read plus nothing skipped
			// gives the total, otherwise -1.
			totalRecordCount = (0 == totalRecordCount ? i + startIndex : -1);
			
			return table;
		}
		//==================================================================================
		
		//==================================================================================
		protected virtual PersonsRow MapRow(DataRow row)
		{
			// Columns are found by the names CreateDataTable gives them. A null cell is skipped
			// and leaves that field as a new PersonsRow has it.
			PersonsRow mappedObject = new PersonsRow();
			DataTable dataTable = row.Table;
			DataColumn column;
			
			column = dataTable.Columns[ConstIDColumnName];
			if(!row.IsNull(column))
			{
				mappedObject.ConstID = (int)row[column];
			}
			
			column = dataTable.Columns[ProjectIDColumnName];
			if(!row.IsNull(column))
			{
				mappedObject.ProjectID = (int)row[column];
			}
			
			column = dataTable.Columns[RebuildReadGlobalColumnName];
			if(!row.IsNull(column))
			{
				mappedObject.RebuildReadGlobal = (int)row[column];
			}
			
			column = dataTable.Columns[MasterRebuildReadLocalColumnName];
			if(!row.IsNull(column))
			{
				mappedObject.MasterRebuildReadLocal = (int)row[column];
			}
			
			column = dataTable.Columns[ReplicaRebuildReadLocalColumnName];
			if(!row.IsNull(column))
			{
				mappedObject.ReplicaRebuildReadLocal = (int)row[column];
			}
			
			// Flag columns are looked up by their capitalised DataTable names, not by the
			// lowercase ColumnName constants.
			column = dataTable.Columns["FRebuildRead"];
			if(!row.IsNull(column))
			{
				mappedObject.FRebuildRead = (int)row[column];
			}
			
			column = dataTable.Columns["FRebuildWrite"];
			if(!row.IsNull(column))
			{
				mappedObject.FRebuildWrite = (bool)row[column];
			}
			
			column = dataTable.Columns["FRebuildAdmin"];
			if(!row.IsNull(column))
			{
				mappedObject.FRebuildAdmin = (bool)row[column];
			}
			
			column = dataTable.Columns[OptimisticLockTokenColumnName];
			if(!row.IsNull(column))
			{
				// The token is copied into the object, though Insert and Update never send it
				// back.
				mappedObject.OptimisticLockToken = (byte[])row[column];
			}
			
			column = dataTable.Columns[LastADSynchUTCColumnName];
			if(!row.IsNull(column))
			{
				mappedObject.LastADSynchUTC = (DateTime)row[column];
			}
			
			column = dataTable.Columns["FUser"];
			if(!row.IsNull(column))
			{
				mappedObject.FUser = (bool)row[column];
			}
			
			column = dataTable.Columns["FGroup"];
			if(!row.IsNull(column))
			{
				mappedObject.FGroup = (bool)row[column];
			}
			
			column = dataTable.Columns["FForeignPrincipal"];
			if(!row.IsNull(column))
			{
				mappedObject.FForeignPrincipal = (bool)row[column];
			}
			
			column = dataTable.Columns["FComputer"];
			if(!row.IsNull(column))
			{
				mappedObject.FComputer = (bool)row[column];
			}
			
			column = dataTable.Columns["FEmailName"];
			if(!row.IsNull(column))
			{
				mappedObject.FEmailName = (bool)row[column];
			}
			
			column = dataTable.Columns["FSamName"];
			if(!row.IsNull(column))
			{
				mappedObject.FSamName = (bool)row[column];
			}
			
			return mappedObject;
		}
		//==================================================================================
		
		//==================================================================================
		protected virtual DataTable CreateDataTable()
		{
			// The column order must match the order in which SELECT * returns [dbo].[Persons]
			// fields, because MapRecordsToDataTable loads rows by position.
			DataTable dataTable = new DataTable();
			dataTable.TableName = "Persons";
			DataColumn column;
			
			column = dataTable.Columns.Add(ConstIDColumnName, typeof(int));
			column.AllowDBNull = false;
			
			column = dataTable.Columns.Add(ProjectIDColumnName, typeof(int));
			column.AllowDBNull = false;
			
			column = dataTable.Columns.Add(RebuildReadGlobalColumnName, typeof(int));
			column.AllowDBNull = false;
			
			column = dataTable.Columns.Add(MasterRebuildReadLocalColumnName, typeof(int));
			column.AllowDBNull = false;
			
			column = dataTable.Columns.Add(ReplicaRebuildReadLocalColumnName, typeof(int));
			column.AllowDBNull = false;
			
			// Flag columns get capitalised names and keep the database spelling as Caption; MapRow
			// and AddParameter depend on the capitalised names.
			column = dataTable.Columns.Add("FRebuildRead", typeof(int));
			column.Caption = "fRebuildRead";
			column.AllowDBNull = false;
			
			column = dataTable.Columns.Add("FRebuildWrite", typeof(bool));
			column.Caption = "fRebuildWrite";
			column.AllowDBNull = false;
			
			column = dataTable.Columns.Add("FRebuildAdmin", typeof(bool));
			column.Caption = "fRebuildAdmin";
			column.AllowDBNull = false;
			
			column = dataTable.Columns.Add(OptimisticLockTokenColumnName, typeof(byte[]));
			column.AllowDBNull = false;
			// Read-only, so the token cannot be edited through the table once a row is in it.
			column.ReadOnly = true;
			
			column = dataTable.Columns.Add(LastADSynchUTCColumnName, typeof(DateTime));
			column.AllowDBNull = false;
			
			column = dataTable.Columns.Add("FUser", typeof(bool));
			column.Caption = "fUser";
			column.AllowDBNull = false;
			
			column = dataTable.Columns.Add("FGroup", typeof(bool));
			column.Caption = "fGroup";
			column.AllowDBNull = false;
			
			column = dataTable.Columns.Add("FForeignPrincipal", typeof(bool));
			column.Caption = "fForeignPrincipal";
			column.AllowDBNull = false;
			
			column = dataTable.Columns.Add("FComputer", typeof(bool));
			column.Caption = "fComputer";
			column.AllowDBNull = false;
			
			column = dataTable.Columns.Add("FEmailName", typeof(bool));
			column.Caption = "fEmailName";
			column.AllowDBNull = false;
			
			column = dataTable.Columns.Add("FSamName", typeof(bool));
			column.Caption = "fSamName";
			column.AllowDBNull = false;
			
			return dataTable;
		}
		//==================================================================================
		
		//==================================================================================
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			// Maps each known parameter name to its DbType before delegating to _db.AddParameter.
			// The match is case-sensitive, so flag parameters must be named "FRebuildRead" and so
			// on, not with the lowercase ColumnName constants.
			switch(paramName)
 			{
				case PersonsCollection_Base.ConstIDColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case PersonsCollection_Base.ProjectIDColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case PersonsCollection_Base.RebuildReadGlobalColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case PersonsCollection_Base.MasterRebuildReadLocalColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case PersonsCollection_Base.ReplicaRebuildReadLocalColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case "FRebuildRead":
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case "FRebuildWrite":
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				case "FRebuildAdmin":
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				case PersonsCollection_Base.OptimisticLockTokenColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Binary, value);
				case PersonsCollection_Base.LastADSynchUTCColumnName:
					// LastADSynchUTC is bound as DbType.DateTime, matching the DateTime column in
					// CreateDataTable.
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case "FUser":
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				case "FGroup":
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				case "FForeignPrincipal":
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				case "FComputer":
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				case "FEmailName":
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				case "FSamName":
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				default:
					// Any other name throws, including the lowercase flag constants such as
					// FRebuildReadColumnName.
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
		//==================================================================================
	}
}
