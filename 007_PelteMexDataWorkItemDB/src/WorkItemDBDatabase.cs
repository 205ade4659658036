/*
 * Data-access types for a work item database, built in two styles.
 * LocalRelatedEdgesCollection_Base builds SQL text for the LocalRelatedEdges table and runs it
 * through the database object it is given. It maps results into LocalRelatedEdgesRow objects or
 * into a DataTable with a schema it defines itself, and the paging and optional total-count
 * arguments pass down through the overloads to the two MapRecords workers. TreeProperties and
 * tbl_security_objects open their own SqlClient connection from a stored connection string, then
 * use SqlDataAdapter and SqlCommandBuilder to load rows and write back values copied column by
 * column from a caller's DataTable. The remaining classes are row property bags or thin subclasses
 * whose constructors pass straight to their base classes.
 */
using System;

namespace PelteMex.Data.WorkItemDB
{
	/// <summary>
	/// Thin subclass: the internal constructor means only code in the same assembly can create one,
	/// always handing over the database object that the base class keeps.
	/// </summary>
	public class WorkItemTypesCollection : WorkItemTypesCollection_Base
	{
		internal WorkItemTypesCollection(PelteMex.Data.WorkItemDB.TfsWorkItemTracking db) 
			: base(db)
		{
		}
	} // end of WorkItemTypesCollection
	
	/// <summary>
	/// The Serializable attribute is not inherited, so each derived row class that should serialize
	/// carries it itself.
	/// </summary>
	[Serializable]
	public class TreeNodesRow : TreeNodesRow_Base
	{
		public TreeNodesRow() : base()
		{
		}
	} // end of TreeNodesRow

	[Serializable]
	public class TreeIDPairsRow : TreeIDPairsRow_Base
	{
		public TreeIDPairsRow() : base()
		{
		}
	} // end of TreeIDPairsRow

	/// <summary>
	/// Plain property bag: every setter stores the value as given, with no range or null checks,
	/// and nothing here reads or writes a database.
	/// </summary>
	public abstract class PersonsRow_Base
	{
		private int _constID;
		private int _projectID;
		private int _rebuildReadGlobal;
		private int _masterRebuildReadLocal;
		private int _replicaRebuildReadLocal;
		private int _fRebuildRead;
		private System.Boolean _fRebuildWrite;
		private System.Boolean _fRebuildAdmin;
		/// <summary>
		/// The setter keeps the array reference itself, so later changes a caller makes to that
		/// array show through the getter.
		/// </summary>
		private Byte[] _optimisticLockToken;
		private System.DateTime _lastADSynchUTC;
		private System.Boolean _fUser;
		private System.Boolean _fGroup;
		private System.Boolean _fForeignPrincipal;
		private System.Boolean _fComputer;
		private System.Boolean _fEmailName;
		private System.Boolean _fSamName;
		
		public PersonsRow_Base()
		{
		}
		
		public int ConstID
		{
			get { return _constID; }
			set { _constID = value; }
		}
		public int ProjectID
		{
			get { return _projectID; }
			set { _projectID = value; }
		}
		public int RebuildReadGlobal
		{
			get { return _rebuildReadGlobal; }
			set { _rebuildReadGlobal = value; }
		}
		public int MasterRebuildReadLocal
		{
			get { return _masterRebuildReadLocal; }
			set { _masterRebuildReadLocal = value; }
		}
		public int ReplicaRebuildReadLocal
		{
			get { return _replicaRebuildReadLocal; }
			set { _replicaRebuildReadLocal = value; }
		}
		public int FRebuildRead
		{
			get { return _fRebuildRead; }
			set { _fRebuildRead = value; }
		}
		public System.Boolean FRebuildWrite
		{
			get { return _fRebuildWrite; }
			set { _fRebuildWrite = value; }
		}
		public System.Boolean FRebuildAdmin
		{
			get { return _fRebuildAdmin; }
			set { _fRebuildAdmin = value; }
		}
		public Byte[] OptimisticLockToken
		{
			get { return _optimisticLockToken; }
			set { _optimisticLockToken = value; }
		}
		public System.DateTime LastADSynchUTC
		{
			get { return _lastADSynchUTC; }
			set { _lastADSynchUTC = value; }
		}
		public System.Boolean FUser
		{
			get { return _fUser; }
			set { _fUser = value; }
		}
		public System.Boolean FGroup
		{
			get { return _fGroup; }
			set { _fGroup = value; }
		}
		public System.Boolean FForeignPrincipal
		{
			get { return _fForeignPrincipal; }
			set { _fForeignPrincipal = value; }
		}
		public System.Boolean FComputer
		{
			get { return _fComputer; }
			set { _fComputer = value; }
		}
		public System.Boolean FEmailName
		{
			get { return _fEmailName; }
			set { _fEmailName = value; }
		}
		public System.Boolean FSamName
		{
			get { return _fSamName; }
			set { _fSamName = value; }
		}

		/// <summary>
		/// Output starts with the runtime type name, so a PersonsRow prints as "PersonsRow:
		/// ConstID=5  ProjectID=..." with two spaces before each pair; OptimisticLockToken is not
		/// part of the text.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(this.GetType().Name);
			sb.Append(':');
			sb.Append("  ConstID="); sb.Append(this.ConstID);
			sb.Append("  ProjectID="); sb.Append(this.ProjectID);
			sb.Append("  RebuildReadGlobal="); sb.Append(this.RebuildReadGlobal);
			sb.Append("  MasterRebuildReadLocal="); sb.Append(this.MasterRebuildReadLocal);
			sb.Append("  ReplicaRebuildReadLocal="); sb.Append(this.ReplicaRebuildReadLocal);
			sb.Append("  FRebuildRead="); sb.Append(this.FRebuildRead);
			sb.Append("  FRebuildWrite="); sb.Append(this.FRebuildWrite);
			sb.Append("  FRebuildAdmin="); sb.Append(this.FRebuildAdmin);
			sb.Append("  LastADSynchUTC="); sb.Append(this.LastADSynchUTC);
			sb.Append("  FUser="); sb.Append(this.FUser);
			sb.Append("  FGroup="); sb.Append(this.FGroup);
			sb.Append("  FForeignPrincipal="); sb.Append(this.FForeignPrincipal);
			sb.Append("  FComputer="); sb.Append(this.FComputer);
			sb.Append("  FEmailName="); sb.Append(this.FEmailName);
			sb.Append("  FSamName="); sb.Append(this.FSamName);
			return sb.ToString();
		}

	}
	
	[Serializable]
	public class PersonsRow : PersonsRow_Base
	{
		public PersonsRow() : base()
		{
		}
	} // end of PersonsRow

	/// <summary>
	/// Table gateway for LocalRelatedEdges: all reads end in MapRecords or MapRecordsToDataTable,
	/// all writes build a command and bind values through AddParameter, and every command is
	/// created by the database object passed to the constructor.
	/// </summary>
	public abstract class LocalRelatedEdgesCollection_Base
	{
		/// <summary>
		/// These names are used in four places that must agree: the SQL text, the reader ordinals,
		/// the DataTable columns and the AddParameter switch, so renaming one changes all of them.
		/// </summary>
		public const string LoIDColumnName = "LoID";
		public const string FromLoColumnName = "FromLo";
		public const string FromHiColumnName = "FromHi";
		public const string HiIDColumnName = "HiID";
		public const string AddedDateColumnName = "AddedDate";
		public const string AdderIDColumnName = "AdderID";
		public const string EdgeIDColumnName = "EdgeID";
		public const string CommentColumnName = "Comment";
		public const string RemovedDateColumnName = "RemovedDate";
	
		private PelteMex.Data.WorkItemDB.TfsWorkItemTracking _db;
		
		public LocalRelatedEdgesCollection_Base(PelteMex.Data.WorkItemDB.TfsWorkItemTracking db)
		{
			_db = db;
		}
		
		protected PelteMex.Data.WorkItemDB.TfsWorkItemTracking Database
		{
			get { return _db; }
		}
		
		/// <summary>
		/// Reads every row with no filter and no order, returning an empty array when the table is
		/// empty.
		/// </summary>
		public virtual LocalRelatedEdgesRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}
		
		public virtual System.Data.DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		protected virtual System.Data.IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}
		
		/// <summary>
		/// Asks for start 0 and length 1 with the count switched off (-1), so the mapper stops
		/// after the first match instead of reading the rest; it returns null when nothing matches.
		/// </summary>
		public LocalRelatedEdgesRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			LocalRelatedEdgesRow[] recordArray = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return (recordArray.Length == 0) ? null : recordArray[0];
		}
		
		public LocalRelatedEdgesRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// totalRecordCount is an in/out switch: pass 0 to have it set to the number of rows the
		/// query returned, and any other value makes the mapper stop at the end of the page and set
		/// it to -1.
		/// </summary>
		public virtual LocalRelatedEdgesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (System.Data.IDataReader reader = this.Database.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
		public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (System.Data.IDataReader reader = this.Database.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>
		/// Both fragments are appended verbatim after WHERE and ORDER BY, and a null or empty
		/// fragment leaves its clause out entirely.
		/// </summary>
		protected virtual System.Data.IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string sql = @"SELECT * FROM [dbo].[LocalRelatedEdges]";
			if (null != whereSql && 0 < whereSql.Length) sql += " WHERE " + whereSql;
			if (null != orderBySql && 0 < orderBySql.Length) sql += " ORDER BY " + orderBySql;
			return this.Database.CreateCommand(sql);
		}
		
		/// <summary>
		/// The placeholder built by CreateSqlParameterName("EdgeID") and the parameter added under
		/// EdgeIDColumnName share the same name string, which is how the value reaches the WHERE
		/// clause; it returns null when no row has that key.
		/// </summary>
		public virtual LocalRelatedEdgesRow GetByPrimaryKey(int edgeID)
		{
			string whereSql = ("[EdgeID]=" + _db.CreateSqlParameterName("EdgeID"));
			System.Data.IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, EdgeIDColumnName, edgeID);
			LocalRelatedEdgesRow[] recordArray = MapRecords(cmd);
			return (recordArray.Length == 0) ? null : recordArray[0];
		}

		public virtual void Insert(LocalRelatedEdgesRow value)
		{
			string sql = (@"INSERT INTO [dbo].[LocalRelatedEdges] ([LoID], [FromLo], [FromHi], [HiID], [AddedDate], [AdderID], [Comment], [RemovedDate]) VALUES (" + this.Database.CreateSqlParameterName("LoID") + ", " + this.Database.CreateSqlParameterName("FromLo") + ", " + this.Database.CreateSqlParameterName("FromHi") + ", " + this.Database.CreateSqlParameterName("HiID") + ", " + this.Database.CreateSqlParameterName("AddedDate") + ", " + this.Database.CreateSqlParameterName("AdderID") + ", " + this.Database.CreateSqlParameterName("Comment") + ", " + this.Database.CreateSqlParameterName("RemovedDate") + ");SELECT @@IDENTITY");
			System.Data.IDbCommand cmd = this.Database.CreateCommand(sql);
			AddParameter(cmd, LoIDColumnName, value.LoID);
			AddParameter(cmd, FromLoColumnName, value.FromLo);
			AddParameter(cmd, FromHiColumnName, value.FromHi);
			AddParameter(cmd, HiIDColumnName, value.HiID);
			AddParameter(cmd, AddedDateColumnName, value.AddedDate);
			AddParameter(cmd, AdderIDColumnName, value.AdderID);
			AddParameter(cmd, CommentColumnName, value.Comment);
			AddParameter(cmd, RemovedDateColumnName, value.RemovedDate);
			value.EdgeID = Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		/// The WHERE clause is keyed on EdgeID, so the result is true when a stored row was changed
		/// and false when no row has that EdgeID.
		/// </summary>
		public virtual System.Boolean Update(LocalRelatedEdgesRow value)
		{
			string sql = (@"UPDATE [dbo].[LocalRelatedEdges] SET [LoID]=" + this.Database.CreateSqlParameterName("LoID") + ", [FromLo]=" + this.Database.CreateSqlParameterName("FromLo") + ", [FromHi]=" + this.Database.CreateSqlParameterName("FromHi") + ", [HiID]=" + this.Database.CreateSqlParameterName("HiID") + ", [AddedDate]=" + this.Database.CreateSqlParameterName("AddedDate") + ", [AdderID]=" + this.Database.CreateSqlParameterName("AdderID") + ", [Comment]=" + this.Database.CreateSqlParameterName("Comment") + ", [RemovedDate]=" + this.Database.CreateSqlParameterName("RemovedDate") + " WHERE [EdgeID]=" + this.Database.CreateSqlParameterName("EdgeID"));
			System.Data.IDbCommand cmd = this.Database.CreateCommand(sql);
			AddParameter(cmd, LoIDColumnName, value.LoID);
			AddParameter(cmd, FromLoColumnName, value.FromLo);
			AddParameter(cmd, FromHiColumnName, value.FromHi);
			AddParameter(cmd, HiIDColumnName, value.HiID);
			AddParameter(cmd, AddedDateColumnName, value.AddedDate);
			AddParameter(cmd, AdderIDColumnName, value.AdderID);
			AddParameter(cmd, CommentColumnName, value.Comment);
			AddParameter(cmd, RemovedDateColumnName, value.RemovedDate);
			AddParameter(cmd, EdgeIDColumnName, value.EdgeID);
			return (0 == cmd.ExecuteNonQuery()) ? false : true;
		}
		
		public void Update(System.Data.DataTable table)
		{
			Update(table, true);
		}
		
		/// <summary>
		/// The loop walks from the last row to the first because accepting a Deleted row removes it
		/// from the Rows collection, and going backwards keeps the indexes of rows not yet visited
		/// valid. Rows that are Unchanged or Detached fall through the switch and are left alone.
		/// </summary>
		public virtual void Update(System.Data.DataTable table, bool acceptChanges)
		{
			System.Data.DataRowCollection rows = table.Rows;
			for (int index = rows.Count - 1; 0 <= index; index--)
			{
				System.Data.DataRow row = rows[index];
				switch (row.RowState)
				{
					case System.Data.DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					
					// A deleted DataRow's current values cannot be read, so the original values
					// are restored just long enough to take the key. The finally block marks the
					// row deleted again even when the database delete throws.
					case System.Data.DataRowState.Deleted:
						row.RejectChanges(); // put the original values back
						try { DeleteByPrimaryKey((System.Int32) row[EdgeIDColumnName]); }
						finally { row.Delete(); } // and then delete it
						if (acceptChanges) row.AcceptChanges();
						break;
					
					case System.Data.DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
				}
			}
		}
		
		/// <summary>
		/// Only the EdgeID of the object is used; its other fields play no part in choosing the
		/// row.
		/// </summary>
		public System.Boolean Delete(LocalRelatedEdgesRow value)
		{
			return DeleteByPrimaryKey(value.EdgeID);
		}

		public virtual System.Boolean DeleteByPrimaryKey(int edgeID)
		{
			string whereSql = ("[EdgeID]=" + _db.CreateSqlParameterName("EdgeID"));
			System.Data.IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, EdgeIDColumnName, edgeID);
			return 0 < cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Returns the number of rows removed; an empty or null filter removes every row, which is
		/// how DeleteAll works.
		/// </summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		
		protected virtual System.Data.IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = @"DELETE FROM [dbo].[LocalRelatedEdges]";
			if (null != whereSql && 0 < whereSql.Length) sql += " WHERE " + whereSql;
			return this.Database.CreateCommand(sql);
		}
		
		public int DeleteAll()
		{
			return Delete("");
		}
		
		/// <summary>
		/// The reader is disposed when mapping ends, so the returned array is fully built and needs
		/// no open connection.
		/// </summary>
		protected LocalRelatedEdgesRow[] MapRecords(System.Data.IDbCommand command)
		{
			using (System.Data.IDataReader reader = this.Database.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}
		
		/// <summary>
		/// Passes -1 as the count, so no total is collected and the result covers every row read.
		/// </summary>
		protected LocalRelatedEdgesRow[] MapRecords(System.Data.IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Paging works by starting currentIndex at -startIndex. With startIndex 2 and length 3,
		/// rows one and two take it to -1 and 0 and are skipped, and rows three to five take it to
		/// 1, 2 and 3 and are mapped. When counting (totalRecordCount 0) over ten rows, the loop
		/// reads on to currentIndex 8, and 8 + 2 gives a total of 10.
		/// </summary>
		protected virtual LocalRelatedEdgesRow[] MapRecords(System.Data.IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// Ordinals are looked up once, before the loop; GetOrdinal throws if the result set
			// lacks any of these columns.
			int LoIDColumnIndex = reader.GetOrdinal(LoIDColumnName);
			int FromLoColumnIndex = reader.GetOrdinal(FromLoColumnName);
			int FromHiColumnIndex = reader.GetOrdinal(FromHiColumnName);
			int HiIDColumnIndex = reader.GetOrdinal(HiIDColumnName);
			int AddedDateColumnIndex = reader.GetOrdinal(AddedDateColumnName);
			int AdderIDColumnIndex = reader.GetOrdinal(AdderIDColumnName);
			int EdgeIDColumnIndex = reader.GetOrdinal(EdgeIDColumnName);
			int CommentColumnIndex = reader.GetOrdinal(CommentColumnName);
			int RemovedDateColumnIndex = reader.GetOrdinal(RemovedDateColumnName);

			System.Collections.ArrayList recordList = new System.Collections.ArrayList();
			int currentIndex = -startIndex;
			while (reader.Read())
			{
				currentIndex++;
				
				// skip leading records
				if (0 < currentIndex && currentIndex <= length)
				{
					// map row to record
					LocalRelatedEdgesRow record = new LocalRelatedEdgesRow();
					recordList.Add(record);

					record.LoID = Convert.ToInt32(reader.GetValue(LoIDColumnIndex));
					record.FromLo = Convert.ToBoolean(reader.GetValue(FromLoColumnIndex));
					record.FromHi = Convert.ToBoolean(reader.GetValue(FromHiColumnIndex));
					record.HiID = Convert.ToInt32(reader.GetValue(HiIDColumnIndex));
					record.AddedDate = Convert.ToDateTime(reader.GetValue(AddedDateColumnIndex));
					record.AdderID = Convert.ToInt32(reader.GetValue(AdderIDColumnIndex));
					record.EdgeID = Convert.ToInt32(reader.GetValue(EdgeIDColumnIndex));
					// Comment is the only column checked for DBNull, which matches
					// CreateDataTable, where it is the only column that allows nulls; a null
					// Comment leaves the record's default value.
					if (!reader.IsDBNull(CommentColumnIndex))
						record.Comment = Convert.ToString(reader.GetValue(CommentColumnIndex));
					record.RemovedDate = Convert.ToDateTime(reader.GetValue(RemovedDateColumnIndex));
					
					// stop early only when the total number of records is not counted
					if (currentIndex == length && 0 != totalRecordCount) break;
				}
			} // end of while-loop
			
			// did we enter the count?
			totalRecordCount = (0 == totalRecordCount) ? currentIndex + startIndex : -1;
			return (LocalRelatedEdgesRow[]) recordList.ToArray(typeof(LocalRelatedEdgesRow));
		}
		
		protected System.Data.DataTable MapRecordsToDataTable(System.Data.IDbCommand command)
		{
			using (System.Data.IDataReader reader = this.Database.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}
		
		/// <summary>
		/// Unlike the record path, the count starts at 0 here, so the worker reads every row and
		/// computes a total that this overload then drops.
		/// </summary>
		protected System.Data.DataTable MapRecordsToDataTable(System.Data.IDataReader reader)
		{
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Values are copied by position: GetValues fills the array in result-set order, and
		/// LoadDataRow places it by column order from CreateDataTable, so the SELECT * column order
		/// must match that schema. Passing true to LoadDataRow leaves each loaded row Unchanged, so
		/// a later Update(DataTable) writes only rows edited afterwards.
		/// </summary>
		protected virtual System.Data.DataTable MapRecordsToDataTable(System.Data.IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;
			
			System.Data.DataTable table = CreateDataTable();
			// BeginLoadData suspends notifications, index upkeep and constraint checks until
			// EndLoadData, which is where a duplicate EdgeID or an over-long Comment would raise
			// an exception.
			table.BeginLoadData();
			
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				currentIndex++;
				// skip leading records
				if (0 < currentIndex && currentIndex <= length)
				{
					reader.GetValues(values);
					table.LoadDataRow(values, true);
					
					// stop early only when the total number of records is not counted
					if (currentIndex == length && 0 != totalRecordCount) break;
				}
			}
			
			table.EndLoadData();
			
			// did we enter the count?
			totalRecordCount = (0 == totalRecordCount) ? currentIndex + startIndex : -1;
			return table;
		}
		
		/// <summary>
		/// Values are unboxed with direct casts rather than Convert, so each DataTable column must
		/// hold exactly the CLR type cast here; for example, an Int64 in LoID throws
		/// InvalidCastException. A null column leaves the field at its default value.
		/// </summary>
		protected virtual LocalRelatedEdgesRow MapRow(System.Data.DataRow row)
		{
			LocalRelatedEdgesRow mappedObject = new LocalRelatedEdgesRow();
			System.Data.DataTable dataTable = row.Table;
			System.Data.DataColumn LoIDColumn = dataTable.Columns[LoIDColumnName];
			if (row.IsNull(LoIDColumn) == false)
				mappedObject.LoID = (System.Int32) row[LoIDColumn];
			System.Data.DataColumn FromLoColumn = dataTable.Columns[FromLoColumnName];
			if (row.IsNull(FromLoColumn) == false)
				mappedObject.FromLo = (System.Boolean) row[FromLoColumn];
			System.Data.DataColumn FromHiColumn = dataTable.Columns[FromHiColumnName];
			if (row.IsNull(FromHiColumn) == false)
				mappedObject.FromHi = (System.Boolean) row[FromHiColumn];
			System.Data.DataColumn HiIDColumn = dataTable.Columns[HiIDColumnName];
			if (row.IsNull(HiIDColumn) == false)
				mappedObject.HiID = (System.Int32) row[HiIDColumn];
			System.Data.DataColumn AddedDateColumn = dataTable.Columns[AddedDateColumnName];
			if (row.IsNull(AddedDateColumn) == false)
				mappedObject.AddedDate = (System.DateTime) row[AddedDateColumn];
			System.Data.DataColumn AdderIDColumn = dataTable.Columns[AdderIDColumnName];
			if (row.IsNull(AdderIDColumn) == false)
				mappedObject.AdderID = (System.Int32) row[AdderIDColumn];
			System.Data.DataColumn EdgeIDColumn = dataTable.Columns[EdgeIDColumnName];
			if (row.IsNull(EdgeIDColumn) == false)
				mappedObject.EdgeID = (System.Int32) row[EdgeIDColumn];
			System.Data.DataColumn CommentColumn = dataTable.Columns[CommentColumnName];
			if (row.IsNull(CommentColumn) == false)
				mappedObject.Comment = (System.String) row[CommentColumn];
			System.Data.DataColumn RemovedDateColumn = dataTable.Columns[RemovedDateColumnName];
			if (row.IsNull(RemovedDateColumn) == false)
				mappedObject.RemovedDate = (System.DateTime) row[RemovedDateColumn];
			
			return mappedObject;
		}
		
		/// <summary>
		/// Matches the LocalRelatedEdges row layout: EdgeID is read-only, unique and
		/// auto-incrementing, so rows added locally get a local number, and Comment is the only
		/// nullable column, capped at 255 characters on assignment.
		/// </summary>
		protected virtual System.Data.DataTable CreateDataTable()
		{
			System.Data.DataTable dataTable = new System.Data.DataTable();
			dataTable.TableName = "LocalRelatedEdges";
			
			System.Data.DataColumn column;
			column = dataTable.Columns.Add(LoIDColumnName, typeof(System.Int32));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(FromLoColumnName, typeof(System.Boolean));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(FromHiColumnName, typeof(System.Boolean));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(HiIDColumnName, typeof(System.Int32));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(AddedDateColumnName, typeof(System.DateTime));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(AdderIDColumnName, typeof(System.Int32));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(EdgeIDColumnName, typeof(System.Int32));
			column.AllowDBNull = false;
			column.ReadOnly = true;
			column.Unique = true;
			column.AutoIncrement = true;
			column = dataTable.Columns.Add(CommentColumnName, typeof(System.String));
			column.MaxLength = 255;
			column = dataTable.Columns.Add(RemovedDateColumnName, typeof(System.DateTime));
			column.AllowDBNull = false;

			return dataTable;
		}
		
		/// <summary>
		/// The column name picks both the DbType and the parameter name, and the name must match
		/// the one given to CreateSqlParameterName in the SQL text; any name outside the nine
		/// constants throws ArgumentException.
		/// </summary>
		protected virtual System.Data.IDbDataParameter AddParameter(System.Data.IDbCommand cmd, string paramName, object value)
		{
			System.Data.IDbDataParameter dataParam;
			switch (paramName)
			{
				case LoIDColumnName : dataParam = this.Database.AddParameter(cmd, paramName, System.Data.DbType.Int32, value); break;
				case FromLoColumnName : dataParam = this.Database.AddParameter(cmd, paramName, System.Data.DbType.Boolean, value); break;
				case FromHiColumnName : dataParam = this.Database.AddParameter(cmd, paramName, System.Data.DbType.Boolean, value); break;
				case HiIDColumnName : dataParam = this.Database.AddParameter(cmd, paramName, System.Data.DbType.Int32, value); break;
				case AddedDateColumnName : dataParam = this.Database.AddParameter(cmd, paramName, System.Data.DbType.DateTime, value); break;
				case AdderIDColumnName : dataParam = this.Database.AddParameter(cmd, paramName, System.Data.DbType.Int32, value); break;
				case EdgeIDColumnName : dataParam = this.Database.AddParameter(cmd, paramName, System.Data.DbType.Int32, value); break;
				case CommentColumnName : dataParam = this.Database.AddParameter(cmd, paramName, System.Data.DbType.String, value); break;
				case RemovedDateColumnName : dataParam = this.Database.AddParameter(cmd, paramName, System.Data.DbType.DateTime, value); break;
				default: throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return dataParam;
		}
		
	} // end of LocalRelatedEdgesCollection_Base
	
	public class LocalRelatedEdgesCollection : LocalRelatedEdgesCollection_Base
	{
		internal LocalRelatedEdgesCollection(PelteMex.Data.WorkItemDB.TfsWorkItemTracking db) 
			: base(db)
		{
		}
	} // end of LocalRelatedEdgesCollection
	
	public class xxTreeCollection : xxTreeCollection_Base
	{
		internal xxTreeCollection(PelteMex.Data.WorkItemDB.TfsWorkItemTracking db) 
			: base(db)
		{
		}
	} // end of xxTreeCollection
	
	[Serializable]
	public class UserPermissionsRow : UserPermissionsRow_Base
	{
		public UserPermissionsRow() : base()
		{
		}
	} // end of UserPermissionsRow

	public class UpwardCacheCollection : UpwardCacheCollection_Base
	{
		internal UpwardCacheCollection(PelteMex.Data.WorkItemDB.TfsWorkItemTracking db) 
			: base(db)
		{
		}
	} // end of UpwardCacheCollection

	/// <summary>
	/// Unlike the collection classes, this class talks to SqlClient directly: each public method
	/// opens its own connection from the string given to the constructor and closes it before
	/// returning.
	/// </summary>
	public class TreeProperties
	{
		string _connString = "";
		private string DFLT_CONN_STR = @"Server={0};Database={1};Integrated Security = SSPI";
		
		public TreeProperties(string ConnectionString)
		{
			_connString = ConnectionString;
		}

		private string CreateSQLGetCommand(string whereSql, string orderBySql)
		{
			string sql = @"SELECT * FROM [dbo].[TreeProperties]";
			if (null != whereSql && 0 < whereSql.Length) sql += " WHERE " + whereSql;
			if (null != orderBySql && 0 < orderBySql.Length) sql += " ORDER BY " + orderBySql;
			return sql;
		}

		/// <summary>
		/// FillSchema with SchemaType.Source runs before Fill so the returned table carries the
		/// source's column types, keys and constraints as well as its data. The connection is
		/// closed in the finally block on both success and failure, and the table stays usable
		/// afterwards.
		/// </summary>
		public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql,string Server)
		{
			System.Data.DataTable dt = new System.Data.DataTable("TreeProperties");
			System.Data.SqlClient.SqlConnection AccConn = new System.Data.SqlClient.SqlConnection();
			try {
			AccConn.ConnectionString = _connString;
			
			AccConn.Open();	
			string SQLCommand = CreateSQLGetCommand(whereSql, orderBySql);
			
			System.Data.SqlClient.SqlDataAdapter oAdapter = new System.Data.SqlClient.SqlDataAdapter(SQLCommand,AccConn);

			oAdapter.FillSchema(dt,System.Data.SchemaType.Source);
			oAdapter.Fill(dt);
			return dt;
			} finally { AccConn.Close(); }

		}

		/// <summary>
		/// Handles one input row at a time. Each input row selects its area's rows by AreaId, the
		/// filled rows collect in the same DataSet table, and the input row is copied onto the
		/// DataSet row with the same PropID.
		/// </summary>
		public void Update(string Server, string FileLocation, System.Data.DataTable dtTreeProperties)
		{
			// One DataSet and its single TreeProperties table are reused for every input row, so
			// each Fill adds that area's rows to the ones already loaded. Because every adapter
			// Update accepts its changes, rows written in earlier passes are Unchanged, and a pass
			// writes only the row it modified.
			string SQLFilter = null;
			string SQLOrderBy = null;
			
			System.Data.SqlClient.SqlConnection AccConn = new System.Data.SqlClient.SqlConnection();
			AccConn.ConnectionString = _connString;
			AccConn.Open();

			System.Data.DataSet dsFinal = new System.Data.DataSet();
			
			string SQLCommand = null;
			System.Data.SqlClient.SqlDataAdapter oAdapter = null;
			System.Data.SqlClient.SqlCommandBuilder ocmdBldr = null;
			int Row = 0;
			
			try {
			for (Row=0; Row<dtTreeProperties.Rows.Count; Row=Row+1)
			{
				// AreaId goes in as a parameter taken from each input row.
				SQLFilter = "AreaId = @AreaId";
				// A new command, adapter and builder are made for each input row because the
				// AreaId parameter value changes from row to row.
				SQLCommand = CreateSQLGetCommand(SQLFilter, SQLOrderBy);
				System.Data.SqlClient.SqlCommand selectCmd = new System.Data.SqlClient.SqlCommand(SQLCommand, AccConn);
				selectCmd.Parameters.AddWithValue("@AreaId", dtTreeProperties.Rows[Row]["AreaId"]);
						
				oAdapter = new System.Data.SqlClient.SqlDataAdapter(selectCmd);
				ocmdBldr = new System.Data.SqlClient.SqlCommandBuilder(oAdapter);
				oAdapter.Fill(dsFinal,"TreeProperties");
				System.Data.DataTable dtTarget = dsFinal.Tables["TreeProperties"];
				// The key is set after the first Fill; from then on, later Fills refresh rows with
				// a matching PropID instead of adding second copies.
				dtTarget.PrimaryKey = new System.Data.DataColumn[] { dtTarget.Columns["PropID"] };
				System.Data.DataRow targetRow = StoredRow.Find(dtTarget, dtTreeProperties.Rows[Row]);
				// Every column of the input table is copied by name, so each input column must
				// exist in the loaded table or the indexer throws ArgumentException.
				for (int Col=0; Col<dtTreeProperties.Columns.Count; Col=Col+1)
				{
					string ColumnHdr = dtTreeProperties.Columns[Col].ColumnName;
					targetRow[ColumnHdr] = dtTreeProperties.Rows[Row][ColumnHdr];
				}
				// The command builder generates the UPDATE from the select's schema, which
				// requires the selected rows to include a key column; only Modified rows in the
				// table are sent.
				oAdapter.UpdateCommand = ocmdBldr.GetUpdateCommand();
				oAdapter.Update(dsFinal,"TreeProperties");
			}
			} finally { AccConn.Close(); }

		}
		/// <summary>
		/// Loads the whole table once. Then each input row is copied into a new row of the loaded
		/// table.
		/// </summary>
		public void Insert(string Server, string FileLocation, System.Data.DataTable dtTreeProperties)
		{
			// The whole TreeProperties table is loaded once, and each input row becomes one Added
			// row in it. Update then runs inside the loop, so each pass sends only the row just
			// added, and a failure partway leaves the earlier rows already inserted.
			string SQLFilter = null;
			string SQLOrderBy = null;
			
			System.Data.SqlClient.SqlConnection AccConn = new System.Data.SqlClient.SqlConnection();
			AccConn.ConnectionString = _connString;
			AccConn.Open();

			System.Data.DataSet dsFinal = new System.Data.DataSet();
			
			try {
			string SQLCommand = CreateSQLGetCommand(SQLFilter, SQLOrderBy);
			System.Data.SqlClient.SqlDataAdapter oAdapter = new System.Data.SqlClient.SqlDataAdapter(SQLCommand,AccConn);
			System.Data.SqlClient.SqlCommandBuilder ocmdBldr = new System.Data.SqlClient.SqlCommandBuilder(oAdapter);
			oAdapter.Fill(dsFinal,"TreeProperties");
			int Row = 0;
			
			for (Row=0; Row<dtTreeProperties.Rows.Count; Row=Row+1)
			{
				System.Data.DataRow NewRow = dsFinal.Tables["TreeProperties"].NewRow();
				for (int Col=0; Col<dtTreeProperties.Columns.Count; Col=Col+1)
				{
					string ColumnHdr = dtTreeProperties.Columns[Col].ColumnName;
					NewRow[ColumnHdr] = dtTreeProperties.Rows[Row][ColumnHdr];
				}
				dsFinal.Tables["TreeProperties"].Rows.Add(NewRow);
				oAdapter.InsertCommand = ocmdBldr.GetInsertCommand();
				oAdapter.Update(dsFinal,"TreeProperties");
			}
			} finally { AccConn.Close(); }
		}
	} // end of TreeProperties
		

	/// <summary>
	/// Same pattern as TreeProperties for tbl_security_objects, with a per-call connection built
	/// from the stored connection string and adapter-driven writes.
	/// </summary>
	public class tbl_security_objects
	{
		string _connString = "";
		private string DFLT_CONN_STR = @"Server={0};Database={1};Integrated Security = SSPI";
		
		public tbl_security_objects(string ConnectionString)
		{
			_connString = ConnectionString;
		}

		private string CreateSQLGetCommand(string whereSql, string orderBySql)
		{
			string sql = @"SELECT * FROM [dbo].[tbl_security_objects]";
			if (null != whereSql && 0 < whereSql.Length) sql += " WHERE " + whereSql;
			if (null != orderBySql && 0 < orderBySql.Length) sql += " ORDER BY " + orderBySql;
			return sql;
		}
		
		/// <summary>
		/// Returns the loaded rows together with their source schema; the connection is closed by
		/// the finally block whether or not the query succeeds.
		/// </summary>
		public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, string Server)
		{
			System.Data.DataTable dt = new System.Data.DataTable("tbl_security_objects");
			System.Data.SqlClient.SqlConnection AccConn = new System.Data.SqlClient.SqlConnection();
			try {
			AccConn.ConnectionString = _connString;
			AccConn.Open();	
			string SQLCommand = CreateSQLGetCommand(whereSql, orderBySql);
			
			System.Data.SqlClient.SqlDataAdapter oAdapter = new System.Data.SqlClient.SqlDataAdapter(SQLCommand,AccConn);

			oAdapter.FillSchema(dt,System.Data.SchemaType.Source);
			oAdapter.Fill(dt);
			return dt;
			} finally { AccConn.Close(); }

		}
		/// <summary>
		/// Loads every stored row, then copies each input row into a new row of the loaded table.
		/// All changes are written in one Update call.
		/// </summary>
		public void Insert(string Server, string FileLocation, System.Data.DataTable dttbl_security_objects)
		{
			// All input rows are added before the single Update, so nothing reaches the database
			// until every row has been copied; a missing column name in the input throws before
			// any insert.
			System.Data.SqlClient.SqlConnection AccConn = new System.Data.SqlClient.SqlConnection();
			try {
			AccConn.ConnectionString = _connString;
			AccConn.Open();

			System.Data.DataSet dsFinal = new System.Data.DataSet();
			
			string SQLCommand = CreateSQLGetCommand(null, null);
			System.Data.SqlClient.SqlDataAdapter oAdapter = new System.Data.SqlClient.SqlDataAdapter(SQLCommand,AccConn);
			System.Data.SqlClient.SqlCommandBuilder ocmdBldr = new System.Data.SqlClient.SqlCommandBuilder(oAdapter);
			oAdapter.Fill(dsFinal,"tbl_security_objects");
			
			for (int Row=0; Row<dttbl_security_objects.Rows.Count; Row=Row+1)
			{
				System.Data.DataRow NewRow = dsFinal.Tables["tbl_security_objects"].NewRow();
				for (int Col=0; Col<dttbl_security_objects.Columns.Count; Col=Col+1)
				{
					string ColumnHdr = dttbl_security_objects.Columns[Col].ColumnName;
					NewRow[ColumnHdr] = dttbl_security_objects.Rows[Row][ColumnHdr];
				}
				dsFinal.Tables["tbl_security_objects"].Rows.Add(NewRow);
			}
			oAdapter.InsertCommand = ocmdBldr.GetInsertCommand();
			oAdapter.Update(dsFinal,"tbl_security_objects");
			} finally { AccConn.Close(); }
		}

		/// <summary>
		/// Works like TreeProperties.Update, except that the rows are selected by object_id while
		/// the key set on the loaded table is oid, a different column. Rows from earlier passes
		/// stay in the shared table and are already accepted, so each adapter Update sends only the
		/// row changed in that pass.
		/// </summary>
		public void Update(string Server, string FileLocation, System.Data.DataTable dttbl_security_objects)
		{
			string SQLFilter = null;
			string SQLOrderBy = null;
			
			System.Data.SqlClient.SqlConnection AccConn = new System.Data.SqlClient.SqlConnection();
			AccConn.ConnectionString = _connString;
			AccConn.Open();

			System.Data.DataSet dsFinal = new System.Data.DataSet();
			
			string SQLCommand = null;
			System.Data.SqlClient.SqlDataAdapter oAdapter = null;
			System.Data.SqlClient.SqlCommandBuilder ocmdBldr = null;
			int Row = 0;
			
			try {
			for (Row=0; Row<dttbl_security_objects.Rows.Count; Row=Row+1)
			{
				// The filter matches object_id exactly, so each input row loads its stored row.
				SQLFilter = "object_id = @object_id";
				SQLCommand = CreateSQLGetCommand(SQLFilter, SQLOrderBy);
				System.Data.SqlClient.SqlCommand selectCmd = new System.Data.SqlClient.SqlCommand(SQLCommand, AccConn);
				// The value is passed in as a string.
				selectCmd.Parameters.AddWithValue("@object_id", dttbl_security_objects.Rows[Row]["object_id"].ToString());
						
				oAdapter = new System.Data.SqlClient.SqlDataAdapter(selectCmd);
				ocmdBldr = new System.Data.SqlClient.SqlCommandBuilder(oAdapter);
				oAdapter.Fill(dsFinal,"tbl_security_objects");
				System.Data.DataTable dtTarget = dsFinal.Tables["tbl_security_objects"];
				// The key is set on every pass; from the second Fill on, it lets re-selected rows
				// merge by oid instead of being appended.
				dtTarget.PrimaryKey = new System.Data.DataColumn[] { dtTarget.Columns["oid"] };
				System.Data.DataRow targetRow = StoredRow.Find(dtTarget, dttbl_security_objects.Rows[Row]);
				for (int Col=0; Col<dttbl_security_objects.Columns.Count; Col=Col+1)
				{
					string ColumnHdr = dttbl_security_objects.Columns[Col].ColumnName;
					targetRow[ColumnHdr] = dttbl_security_objects.Rows[Row][ColumnHdr];
				}
				// GetUpdateCommand builds its UPDATE from the select command's schema, so the
				// selected rows must include a key or unique column for it to succeed.
				oAdapter.UpdateCommand = ocmdBldr.GetUpdateCommand();
				oAdapter.Update(dsFinal,"tbl_security_objects");
			}
			} finally { AccConn.Close(); }

		}

	} // end of tbl_security_objects

	/// <summary>
	/// Thin subclass with an internal constructor, so only code inside this assembly can create one
	/// around a database object.
	/// </summary>
	public class ADObjectsCollection : ADObjectsCollection_Base
	{
		internal ADObjectsCollection(PelteMex.Data.WorkItemDB.TfsWorkItemTracking db) 
			: base(db)
		{
		}
	} // end of ADObjectsCollection
	
	public class ADObjectMembershipsCollection : ADObjectMembershipsCollection_Base
	{
		internal ADObjectMembershipsCollection(PelteMex.Data.WorkItemDB.TfsWorkItemTracking db) 
			: base(db)
		{
		}
	} // end of ADObjectMembershipsCollection
	
	/// <summary>
	/// Thin subclass; the constructor passes the database object straight to its base class.
	/// </summary>
	public class ActionsCollection : ActionsCollection_Base
	{
		internal ActionsCollection(PelteMex.Data.WorkItemDB.TfsWorkItemTracking db) 
			: base(db)
		{
		}
	} // end of ActionsCollection

}
