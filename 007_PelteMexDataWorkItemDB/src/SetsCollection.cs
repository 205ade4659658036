/*
 * Reads and writes rows of the [dbo].[Sets] table through a TfsWorkItemTracking connection,
 * returning them either as SetsRow objects or as a DataTable. Every query is built by
 * CreateGetCommand or CreateDeleteCommand from optional WHERE and ORDER BY text. Values travel as
 * parameters whose names and DbTypes come from AddParameter. Reads go through the MapRecords
 * overloads, which page over an open reader and can report the total row count; MapRow turns a
 * DataTable row back into a SetsRow for Insert and Update. Update(DataTable) sends each changed
 * row to Insert, Update or DeleteByPrimaryKey, and SetsCollection is the concrete type.
 */
using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.WorkItemDB
{
	/// <summary>
	/// Table-level data access for Sets, with virtual members so a subclass can replace the SQL or
	/// the mapping.
	/// </summary>
	public abstract class SetsCollection_Base
	{
		public const string RuleSetIDColumnName = "RuleSetID";
		public const string ParentIDColumnName = "ParentID";
		public const string ConstIDColumnName = "ConstID";
		/// <summary>
		/// These three names are the database column names only; parameters and DataTable columns
		/// use "FDeletedInAD", "FDeletedHere" and "FDeleted" instead, and AddParameter throws if
		/// given these constants.
		/// </summary>
		public const string FDeletedInADColumnName = "fDeletedInAD";
		public const string FDeletedHereColumnName = "fDeletedHere";
		public const string FDeletedColumnName = "fDeleted";
		public const string ChangerIDColumnName = "ChangerID";
		public const string ChangeDateColumnName = "ChangeDate";
		public const string PhysicalCachestampColumnName = "PhysicalCachestamp";
		public const string CachestampColumnName = "Cachestamp";
		
		/// <summary>
		/// Connection wrapper used to build and run every command; set once by the constructor.
		/// </summary>
		private TfsWorkItemTracking _db;
		
		public SetsCollection_Base( TfsWorkItemTracking db )
		{
			_db = db;
		}
		
		protected TfsWorkItemTracking Database
		{
			get { return _db; }
		}
		
		/// <summary>
		/// Loads every row, unfiltered and unordered, through the CreateGetAllCommand override
		/// point.
		/// </summary>
		public virtual SetsRow[] GetAll()
		{
			return MapRecords( CreateGetAllCommand() );
		}
		
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable( CreateGetAllCommand() );
		}
		
		/// <summary>
		/// Shared by GetAll and GetAllAsDataTable; the default has no filter and no ordering.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand( null, null );
		}
		
		/// <summary>
		/// Returns the first row matching whereSql, or null. Passing -1 as the count lets the
		/// reader stop after one row instead of scanning to the end.
		/// </summary>
		public SetsRow GetRow( string whereSql )
		{
			int totalRecordCount = -1;
			SetsRow[] rows = GetAsArray( whereSql, null, 0, 1, ref totalRecordCount);
			return (0 < rows.Length) ? rows[0] : null;		
		}
		
		/// <summary>
		/// Unpaged form: starts at index 0 with no length limit and does not ask for a total count.
		/// </summary>
		public SetsRow[] GetAsArray( string whereSql, string orderBySql )
		{
			int totalRecordCount = -1;
			return GetAsArray( whereSql, orderBySql , 0 , int.MaxValue , ref totalRecordCount );
		}
		
		/// <summary>
		/// whereSql and orderBySql are raw SQL fragments appended as they stand. Set
		/// totalRecordCount to 0 to have it replaced with the full number of matching rows; any
		/// other value comes back as -1. The reader is disposed before returning.
		/// </summary>
		public virtual SetsRow[] GetAsArray( string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount )
		{
			using ( IDataReader reader = _db.ExecuteReader( CreateGetCommand( whereSql, orderBySql ) ) )
			{
				return MapRecords( reader, startIndex, length, ref totalRecordCount );
			}
		}
		
		public DataTable GetAsDataTable( string whereSql, string orderBySql )
		{
			int totalRecordCount = -1;
			return GetAsDataTable( whereSql, orderBySql, 0, int.MaxValue,ref totalRecordCount );
		}
		
		/// <summary>
		/// Same paging and count rules as GetAsArray, but the rows are loaded into the table built
		/// by CreateDataTable.
		/// </summary>
		public virtual DataTable GetAsDataTable( string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount )
		{
			using ( IDataReader reader = _db.ExecuteReader( CreateGetCommand( whereSql, orderBySql ) ) )
			{
				return MapRecordsToDataTable( reader, startIndex, length , ref totalRecordCount );
			}
		}
		
		/// <summary>
		/// A null or empty whereSql or orderBySql leaves out that clause, so passing "" for both
		/// yields SELECT * over the whole table.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand( string whereSql, string orderBySql )
		{
			string sql = "SELECT * FROM [dbo].[Sets]";
			if ( null != whereSql && 0 < whereSql.Length )
				sql += " WHERE " + whereSql;
			if ( null != orderBySql && 0 < orderBySql.Length )
				sql += " ORDER BY " + orderBySql;
			return _db.CreateCommand( sql );
		}
		
		/// <summary>
		/// Rows are keyed here by ParentID and ConstID together, and both values go in as
		/// parameters. Returns the first match or null.
		/// </summary>
		public virtual SetsRow GetByPrimaryKey( int parentID, int constID )
		{
			string whereSql = "[ParentID]=" + _db.CreateSqlParameterName( ParentIDColumnName ) + " AND [ConstID]=" + _db.CreateSqlParameterName( ConstIDColumnName );
			IDbCommand cmd = CreateGetCommand( whereSql, null );
			AddParameter( cmd, ParentIDColumnName , parentID );
			AddParameter( cmd, ConstIDColumnName , constID );
			SetsRow[] rows = MapRecords( cmd );
			return ( 0 < rows.Length ) ? rows[0] : null;
		}
		
		public virtual void Insert( SetsRow value )
		{
			string sql = "INSERT INTO [dbo].[Sets] ([ParentID], [ConstID], [fDeletedInAD], [fDeletedHere], [fDeleted], [ChangerID], [ChangeDate], [Cachestamp]) VALUES ("
				 + _db.CreateSqlParameterName( ParentIDColumnName ) + ", " + _db.CreateSqlParameterName( ConstIDColumnName ) + ", " + _db.CreateSqlParameterName( "FDeletedInAD" ) + ", " + _db.CreateSqlParameterName( "FDeletedHere" ) + ", " + _db.CreateSqlParameterName( "FDeleted" ) + ", " + _db.CreateSqlParameterName( ChangerIDColumnName ) + ", " + _db.CreateSqlParameterName( ChangeDateColumnName ) + ", " + _db.CreateSqlParameterName( CachestampColumnName ) + ");SELECT @@IDENTITY";
			IDbCommand cmd = _db.CreateCommand( sql );
			AddParameter( cmd, ParentIDColumnName , value.ParentID );
			AddParameter( cmd, ConstIDColumnName , value.ConstID );
			AddParameter( cmd, "FDeletedInAD" , value.FDeletedInAD );
			AddParameter( cmd, "FDeletedHere" , value.FDeletedHere );
			// A null FDeleted is sent as DBNull so the column is stored as NULL.
			AddParameter( cmd, "FDeleted" , value.IsFDeletedNull ? DBNull.Value : ((object) (value.FDeleted)) );
			AddParameter( cmd, ChangerIDColumnName , value.ChangerID );
			AddParameter( cmd, ChangeDateColumnName , value.ChangeDate );
			AddParameter( cmd, CachestampColumnName , value.Cachestamp );
			value.RuleSetID = Convert.ToInt32(cmd.ExecuteScalar());
		}
		
		/// <summary>
		/// Finds the row by ParentID and ConstID, so those two cannot be changed here, and
		/// overwrites the other writable columns. Returns true when at least one row was affected
		/// and false when no row has that key.
		/// </summary>
		public virtual bool Update( SetsRow value )
		{
			string sql = "UPDATE [dbo].[Sets] SET [fDeletedInAD]="
				 + _db.CreateSqlParameterName( "FDeletedInAD" ) + ", [fDeletedHere]=" + _db.CreateSqlParameterName( "FDeletedHere" ) + ", [fDeleted]=" + _db.CreateSqlParameterName( "FDeleted" ) + ", [ChangerID]=" + _db.CreateSqlParameterName( ChangerIDColumnName ) + ", [ChangeDate]=" + _db.CreateSqlParameterName( ChangeDateColumnName ) + ", [Cachestamp]=" + _db.CreateSqlParameterName( CachestampColumnName ) + " WHERE [ParentID]=" + _db.CreateSqlParameterName( ParentIDColumnName ) + " AND [ConstID]=" + _db.CreateSqlParameterName( ConstIDColumnName ) ;
			IDbCommand cmd = _db.CreateCommand( sql );
			AddParameter( cmd, "FDeletedInAD" , value.FDeletedInAD );
			AddParameter( cmd, "FDeletedHere" , value.FDeletedHere );
			AddParameter( cmd, "FDeleted" , value.IsFDeletedNull ? DBNull.Value : ((object) (value.FDeleted)) );
			AddParameter( cmd, ChangerIDColumnName , value.ChangerID );
			AddParameter( cmd, ChangeDateColumnName , value.ChangeDate );
			AddParameter( cmd, CachestampColumnName , value.Cachestamp );
			AddParameter( cmd, ParentIDColumnName , value.ParentID );
			AddParameter( cmd, ConstIDColumnName , value.ConstID );
			return ( 0 != cmd.ExecuteNonQuery() );
		}
		
		/// <summary>
		/// Applies the table's changes and then accepts them row by row.
		/// </summary>
		public void Update( DataTable table )
		{
			Update( table , true );
		}
		
		/// <summary>
		/// Rows are walked from last to first because AcceptChanges on a deleted row removes it
		/// from table.Rows, and walking forward would then skip the row after it. Unchanged and
		/// detached rows are ignored. If a command throws, rows handled earlier are already written
		/// and, with acceptChanges, already accepted.
		/// </summary>
		public virtual void Update( DataTable table , bool acceptChanges )
		{
			DataRowCollection rows = table.Rows;
			for ( int i = rows.Count-1; 0 <= i; i-- )
			{
				DataRow row = rows[i];
				switch ( row.RowState )
				{
					case DataRowState.Added:
						Insert( MapRow( row ) );
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// Temporarily undelete so values can be accessed.
						row.RejectChanges();
						try
						{
							// The key is read from the restored values; the finally block marks
							// the row deleted again even when the delete command throws.
							DeleteByPrimaryKey( (int) row[ParentIDColumnName], (int) row[ConstIDColumnName] );
						}
						finally
						{
							row.Delete();
						}
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Modified:
						Update( MapRow( row ) );
						if (acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}
		
		/// <summary>
		/// Deletes by the row's ParentID and ConstID only; its other fields are ignored.
		/// </summary>
		public bool Delete( SetsRow value )
		{
			return DeleteByPrimaryKey( value.ParentID , value.ConstID );
		}
		
		/// <summary>
		/// Returns true when at least one row was removed.
		/// </summary>
		public virtual bool DeleteByPrimaryKey( int parentID, int constID )
		{
			string whereSql = "[ParentID]=" + _db.CreateSqlParameterName( ParentIDColumnName ) + " AND [ConstID]=" + _db.CreateSqlParameterName( ConstIDColumnName );
			IDbCommand cmd = CreateDeleteCommand( whereSql );
			AddParameter( cmd, ParentIDColumnName , parentID );
			AddParameter( cmd, ConstIDColumnName , constID );
			return ( 0 < cmd.ExecuteNonQuery() );
		}
		
		/// <summary>
		/// whereSql is a raw SQL fragment; returns the number of rows removed.
		/// </summary>
		public int Delete( string whereSql )
		{
			return CreateDeleteCommand( whereSql ).ExecuteNonQuery();
		}
		
		protected virtual IDbCommand CreateDeleteCommand( string whereSql )
		{
			string sql = "DELETE FROM [dbo].[Sets]";
			if ( null != whereSql && 0 < whereSql.Length )
				sql += " WHERE " + whereSql;
			return _db.CreateCommand( sql );
		}
		
		/// <summary>
		/// The empty condition makes CreateDeleteCommand leave out WHERE, so every row in Sets is
		/// deleted; returns that count.
		/// </summary>
		public int DeleteAll()
		{
			return Delete( "" );
		}
		
		/// <summary>
		/// Runs the command, maps every row and disposes the reader afterwards.
		/// </summary>
		protected SetsRow[] MapRecords( IDbCommand command )
		{
			using ( IDataReader reader = _db.ExecuteReader( command ) )
			{
				return MapRecords( reader );
			}
		}
		
		protected SetsRow[] MapRecords( IDataReader reader )
		{
			int totalRecordCount = -1;
			// Map all records starting with index 0 and for the maximum length.
			return MapRecords( reader , 0 , int.MaxValue , ref totalRecordCount );
		}
		
		/// <summary>
		/// Paging works like this: recordIndex starts at -startIndex and rises by one per row read,
		/// so a row is kept while recordIndex lies in 1..length. For example, startIndex 2 and
		/// length 3 skip rows 0 and 1 (recordIndex -1 and 0), keep rows 2 to 4 (1, 2, 3), then
		/// stop. An input count of 0 disables that early stop, reads to the end and returns
		/// recordIndex+startIndex; with 7 rows that is 5+2=7. Any other input count comes back as
		/// -1.
		/// </summary>
		protected virtual SetsRow[] MapRecords( IDataReader reader, int startIndex, int length, ref int totalRecordCount )
		{
			if ( 0 > startIndex )
				throw new ArgumentOutOfRangeException( "startIndex", startIndex, "StartIndex cannot be less than zero." );
			if ( 0 > length )
				throw new ArgumentOutOfRangeException( "length", length, "Length cannot be less than zero." );
			// Ordinals are looked up once per call. GetOrdinal throws if the result lacks any of
			// these columns, so an overriding CreateGetCommand must still select all ten.
			int indexOfRuleSetID = reader.GetOrdinal( RuleSetIDColumnName );
			int indexOfParentID = reader.GetOrdinal( ParentIDColumnName );
			int indexOfConstID = reader.GetOrdinal( ConstIDColumnName );
			int indexOfFDeletedInAD = reader.GetOrdinal( FDeletedInADColumnName );
			int indexOfFDeletedHere = reader.GetOrdinal( FDeletedHereColumnName );
			int indexOfFDeleted = reader.GetOrdinal( FDeletedColumnName );
			int indexOfChangerID = reader.GetOrdinal( ChangerIDColumnName );
			int indexOfChangeDate = reader.GetOrdinal( ChangeDateColumnName );
			int indexOfPhysicalCachestamp = reader.GetOrdinal( PhysicalCachestampColumnName );
			int indexOfCachestamp = reader.GetOrdinal( CachestampColumnName );
			ArrayList results = new ArrayList();
			int recordIndex = -startIndex;
			while ( reader.Read() )
			{
				// Increment recordIndex to match actual index of record in database table.
				// This allows client to determine total record count if needed.
				recordIndex++;
				// If current record index is within range of desired indices then load the data.
				if ( 0 < recordIndex && recordIndex <= length )
				{
					SetsRow record = new SetsRow();
					results.Add( record );
					record.RuleSetID = Convert.ToInt32((reader.GetValue(indexOfRuleSetID)));
					record.ParentID = Convert.ToInt32((reader.GetValue(indexOfParentID)));
					record.ConstID = Convert.ToInt32((reader.GetValue(indexOfConstID)));
					record.FDeletedInAD = Convert.ToBoolean((reader.GetValue(indexOfFDeletedInAD)));
					record.FDeletedHere = Convert.ToBoolean((reader.GetValue(indexOfFDeletedHere)));
					// FDeleted and Cachestamp are the only columns checked for NULL; when one is
					// NULL, that field of the record is left unset.
					if ( ! reader.IsDBNull( indexOfFDeleted ) )
					{
						record.FDeleted = Convert.ToBoolean((reader.GetValue(indexOfFDeleted)));
					}
					record.ChangerID = Convert.ToInt32((reader.GetValue(indexOfChangerID)));
					record.ChangeDate = Convert.ToDateTime((reader.GetValue(indexOfChangeDate)));
					// PhysicalCachestamp is only ever read: Insert and Update do not send it.
					record.PhysicalCachestamp = ((byte[]) (reader.GetValue( indexOfPhysicalCachestamp )));
					if ( ! reader.IsDBNull( indexOfCachestamp ) )
					{
						record.Cachestamp = ((byte[]) (reader.GetValue( indexOfCachestamp )));
					}
					if ( recordIndex == length && 0 != totalRecordCount )	// Do not read further if client does not need total record count.
					{
						break;	// Number of records desired reached so stop processing.
					}
				}
			}
			// If total record count is needed and was fully read then indicate actual number of records.
			// Otherwise, indicate unknown total record count.
			totalRecordCount = ( 0 == totalRecordCount ) ? recordIndex+startIndex : -1;
			// Convert ArrayList to array of type SetsRow.
			return (SetsRow[]) results.ToArray( typeof( SetsRow ) );
		}
		
		protected DataTable MapRecordsToDataTable( IDbCommand command )
		{
			using ( IDataReader reader = _db.ExecuteReader( command ) )
			{
				return MapRecordsToDataTable( reader );
			}
		}
		
		/// <summary>
		/// Passes 0 as the count, so the whole result is read and the computed total is then
		/// discarded.
		/// </summary>
		protected DataTable MapRecordsToDataTable( IDataReader reader )
		{
			int totalRecordCount = 0;
			// Map all records starting with index 0 and for the maximum length.
			return MapRecordsToDataTable( reader, 0, int.MaxValue , ref totalRecordCount );
		}
		
		/// <summary>
		/// Same paging and total-count rules as MapRecords. Values are copied by position with
		/// GetValues, so the query's column order must match the column order of CreateDataTable.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable( IDataReader reader, int startIndex, int length, ref int totalRecordCount )
		{
			if ( 0 > startIndex )
				throw new ArgumentOutOfRangeException( "startIndex", startIndex, "StartIndex cannot be less than zero." );
			if ( 0 > length )
				throw new ArgumentOutOfRangeException( "length", length, "Length cannot be less than zero." );
			// *** First create the table and columns *** //
			int fieldCount = reader.FieldCount;
			int recordIndex = -startIndex;
			// Create table.
			DataTable results = CreateDataTable();
			// Do not constrain or notify as data is appended.
			results.BeginLoadData();
			// Read in data from database and append to DataTable.
			object[] row = new object[fieldCount];
			while ( reader.Read() )
			{
				// Increment recordIndex to match actual index of row in database table.
				// This allows client to determine total record count if needed.
				recordIndex++;
				// If current record index is within range of desired indices then load the data.
				if ( 0 < recordIndex && recordIndex <= length )
				{
					reader.GetValues( row );
					// Passing true marks each loaded row Unchanged, so a later Update(DataTable)
					// sends only the rows edited after loading.
					results.LoadDataRow( row , true );
					if ( recordIndex == length && 0 != totalRecordCount )	// Do not read further if client does not need total record count.
					{
						break;	// Number of records desired reached so stop processing.
					}
				}
			}
			// Constrain and notify now that data has been appended.
			results.EndLoadData();
			// If total record count is needed and was fully read then indicate actual number of records.
			// Otherwise, indicate unknown total record count.
			totalRecordCount = ( 0 == totalRecordCount ) ? recordIndex+startIndex : -1;
			return results;
		}
		
		/// <summary>
		/// Builds a SetsRow from a row laid out as in CreateDataTable; Update(DataTable) uses it
		/// for added and modified rows. A NULL column leaves the SetsRow field at its default, and
		/// each cast needs the stored value to have exactly the column's type.
		/// </summary>
		protected virtual SetsRow MapRow( DataRow row )
		{
			SetsRow mappedObject = new SetsRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			dataColumn = dataTable.Columns[RuleSetIDColumnName];
			if ( !row.IsNull( dataColumn ) )
				mappedObject.RuleSetID = (int) row[dataColumn];
			dataColumn = dataTable.Columns[ParentIDColumnName];
			if ( !row.IsNull( dataColumn ) )
				mappedObject.ParentID = (int) row[dataColumn];
			dataColumn = dataTable.Columns[ConstIDColumnName];
			if ( !row.IsNull( dataColumn ) )
				mappedObject.ConstID = (int) row[dataColumn];
			dataColumn = dataTable.Columns["FDeletedInAD"];
			if ( !row.IsNull( dataColumn ) )
				mappedObject.FDeletedInAD = (bool) row[dataColumn];
			dataColumn = dataTable.Columns["FDeletedHere"];
			if ( !row.IsNull( dataColumn ) )
				mappedObject.FDeletedHere = (bool) row[dataColumn];
			dataColumn = dataTable.Columns["FDeleted"];
			if ( !row.IsNull( dataColumn ) )
				mappedObject.FDeleted = (bool) row[dataColumn];
			dataColumn = dataTable.Columns[ChangerIDColumnName];
			if ( !row.IsNull( dataColumn ) )
				mappedObject.ChangerID = (int) row[dataColumn];
			dataColumn = dataTable.Columns[ChangeDateColumnName];
			if ( !row.IsNull( dataColumn ) )
				mappedObject.ChangeDate = (DateTime) row[dataColumn];
			dataColumn = dataTable.Columns[PhysicalCachestampColumnName];
			if ( !row.IsNull( dataColumn ) )
				mappedObject.PhysicalCachestamp = (byte[]) row[dataColumn];
			dataColumn = dataTable.Columns[CachestampColumnName];
			if ( !row.IsNull( dataColumn ) )
				mappedObject.Cachestamp = (byte[]) row[dataColumn];
			return mappedObject;
		}
		
		/// <summary>
		/// Builds the empty in-memory table. Column order must match what SELECT * returns, because
		/// MapRecordsToDataTable fills rows by position; the three flag columns use capitalised
		/// names and keep the database names as captions.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "Sets";
			DataColumn column;
			// Create Column: RuleSetID
			column = table.Columns.Add( RuleSetIDColumnName , typeof( int ) );
			column.AllowDBNull = false;
			column.ReadOnly = true;
			column.Unique = true;
			column.AutoIncrement = true;
			// Create Column: ParentID
			column = table.Columns.Add( ParentIDColumnName , typeof( int ) );
			column.AllowDBNull = false;
			// Create Column: ConstID
			column = table.Columns.Add( ConstIDColumnName , typeof( int ) );
			column.AllowDBNull = false;
			// Create Column: fDeletedInAD
			column = table.Columns.Add( "FDeletedInAD" , typeof( bool ) );
			column.Caption = FDeletedInADColumnName;
			column.AllowDBNull = false;
			// Create Column: fDeletedHere
			column = table.Columns.Add( "FDeletedHere" , typeof( bool ) );
			column.Caption = FDeletedHereColumnName;
			column.AllowDBNull = false;
			// Create Column: fDeleted
			column = table.Columns.Add( "FDeleted" , typeof( bool ) );
			column.Caption = FDeletedColumnName;
			// Create Column: ChangerID
			column = table.Columns.Add( ChangerIDColumnName , typeof( int ) );
			column.AllowDBNull = false;
			// Create Column: ChangeDate
			column = table.Columns.Add( ChangeDateColumnName , typeof( DateTime ) );
			column.AllowDBNull = false;
			// Create Column: PhysicalCachestamp
			column = table.Columns.Add( PhysicalCachestampColumnName , typeof( byte[] ) );
			column.AllowDBNull = false;
			column.ReadOnly = true;
			// Create Column: Cachestamp
			column = table.Columns.Add( CachestampColumnName , typeof( byte[] ) );
			return table;
		}
		
		/// <summary>
		/// Maps each known parameter name to its DbType and hands the parameter to the database
		/// wrapper. Names are matched case-sensitively, so the flag parameters must be passed as
		/// "FDeletedInAD", "FDeletedHere" and "FDeleted"; any other name throws ArgumentException.
		/// </summary>
		protected virtual IDbDataParameter AddParameter( IDbCommand cmd, string paramName, object value )
		{
			switch ( paramName )
			{
				case RuleSetIDColumnName:
					return _db.AddParameter( cmd , paramName , DbType.Int32 , value );
				case ParentIDColumnName:
					return _db.AddParameter( cmd , paramName , DbType.Int32 , value );
				case ConstIDColumnName:
					return _db.AddParameter( cmd , paramName , DbType.Int32 , value );
				case "FDeletedInAD":
					return _db.AddParameter( cmd , paramName , DbType.Boolean , value );
				case "FDeletedHere":
					return _db.AddParameter( cmd , paramName , DbType.Boolean , value );
				case "FDeleted":
					return _db.AddParameter( cmd , paramName , DbType.Boolean , value );
				case ChangerIDColumnName:
					return _db.AddParameter( cmd , paramName , DbType.Int32 , value );
				case ChangeDateColumnName:
					return _db.AddParameter( cmd , paramName , DbType.DateTime , value );
				case PhysicalCachestampColumnName:
					return _db.AddParameter( cmd , paramName , DbType.Binary , value );
				case CachestampColumnName:
					return _db.AddParameter( cmd , paramName , DbType.Binary , value );
				default:
					throw new ArgumentException( "Unknown parameter name (" + paramName + ")." );
			}
		}
	}
	/// <summary>
	/// Concrete collection; its internal constructor means only code in this assembly can create
	/// it.
	/// </summary>
	public class SetsCollection: SetsCollection_Base
	{
		internal SetsCollection( TfsWorkItemTracking db ) : base( db )
		{
		}
		
	}
}
