/*
 * Reads, writes and deletes rows of the [dbo].[tbl_Workspace] table through the TfsVersionControl
 * object given to the constructor, which creates every command, reader and parameter. Queries are
 * built by CreateGetCommand or CreateDeleteCommand from optional WHERE and ORDER BY text. Each
 * query runs through a data reader, which MapRecords turns into tbl_WorkspaceRow objects or
 * MapRecordsToDataTable turns into a DataTable shaped by CreateDataTable. Both mappers page the
 * same way: they skip startIndex rows, keep up to length rows, and count the rest only when the
 * caller passes a total count of zero. Insert, Update and the delete methods bind values through
 * AddParameter, and Update(DataTable) sends each changed DataRow to them through MapRow.
 */
using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.CodeDB
{
	/// <summary>
	/// Base class for tbl_WorkspaceCollection.
	/// </summary>
	public abstract class tbl_WorkspaceCollection_Base
	{
		#region Constants
		/// <summary>
		/// Each name is used three ways: as the SQL column, as the parameter name given to
		/// CreateSqlParameterName and AddParameter, and as the DataTable column name, so changing
		/// one changes all three uses.
		/// </summary>
		public const string WorkspaceIdColumnName = "WorkspaceId";
		public const string OwnerIdColumnName = "OwnerId";
		public const string WorkspaceNameColumnName = "WorkspaceName";
		public const string TypeColumnName = "Type";
		public const string CommentColumnName = "Comment";
		public const string CreationDateColumnName = "CreationDate";
		public const string ComputerColumnName = "Computer";
		public const string PolicyOverrideCommentColumnName = "PolicyOverrideComment";
		public const string LastAccessDateColumnName = "LastAccessDate";
		public const string CheckInNoteIdColumnName = "CheckInNoteId";
		public const string HasRenamesColumnName = "HasRenames";
		#endregion

		#region Constructor
		public tbl_WorkspaceCollection_Base( TfsVersionControl db )
		{
			_db = db;
		}
		#endregion
		
		#region Fields
		/// <summary>
		/// The database object through which every command, reader and parameter in this class is
		/// created; subclasses reach it through Database.
		/// </summary>
		private TfsVersionControl _db;
		#endregion

		#region Properties
		protected TfsVersionControl Database
		{
			get { return _db; }
		}
		#endregion

		#region Functions
		#region GetAll
		public virtual tbl_WorkspaceRow[] GetAll()
		{
			return MapRecords( CreateGetAllCommand() );
		}

		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable( CreateGetAllCommand() );
		}

		/// <summary>
		/// Passing null for both clauses makes CreateGetCommand emit a bare SELECT * over the whole
		/// table, with no filter and no ordering.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand( null , null );
		}
		#endregion

		#region Get By whereSql
		/// <summary>
		/// Asks for a page of one row at index zero with a count of -1, so the mapper stops after
		/// the first matching row instead of reading the rest; returns null when nothing matches.
		/// </summary>
		public tbl_WorkspaceRow GetRow( string whereSql )
		{
			int totalRowCount = -1;
			tbl_WorkspaceRow[] rows = GetAsArray( whereSql , null , 0 , 1 , ref totalRowCount );
			if ( rows.Length > 0 )
			{
				return rows[0];
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Reads every matching row: a length of int.MaxValue never ends the page early, and the -1
		/// count means no total is computed.
		/// </summary>
		public tbl_WorkspaceRow[] GetAsArray( string whereSql , string orderBySql )
		{
			int dummy = -1;
			return GetAsArray( whereSql , orderBySql , 0 , int.MaxValue , ref dummy );
		}
		
		/// <summary>
		/// The reader is disposed when mapping returns. Pass totalRecordCount as 0 to get the full
		/// number of matching rows back in it; any other value comes back as -1. Paging is done
		/// while reading, so skipped rows are still read through the reader.
		/// </summary>
		public virtual tbl_WorkspaceRow[] GetAsArray( string whereSql , string orderBySql , int startIndex , int length , ref int totalRecordCount )
		{
			using ( IDataReader reader = _db.ExecuteReader( CreateGetCommand( whereSql , orderBySql ) ) )
			{
				return MapRecords( reader , startIndex , length , ref totalRecordCount );
			}
		}

		public DataTable GetAsDataTable( string whereSql , string orderBySql )
		{
			int dummy = -1;
			return GetAsDataTable( whereSql , orderBySql , 0 , int.MaxValue , ref dummy );
		}
	
		/// <summary>
		/// Same paging contract as GetAsArray, but rows are loaded into the DataTable from
		/// CreateDataTable, filled by position in the order the reader returns its columns.
		/// </summary>
		public virtual DataTable GetAsDataTable( string whereSql , string orderBySql , int startIndex , int length , ref int totalRecordCount )
		{
			using ( IDataReader reader = _db.ExecuteReader( CreateGetCommand( whereSql , orderBySql ) ) )
			{
				return MapRecordsToDataTable( reader , startIndex , length , ref totalRecordCount );
			}
		}

		/// <summary>
		/// whereSql and orderBySql are appended as given, after the WHERE or ORDER BY keyword; null
		/// or empty text adds no clause. Any parameter placeholders they contain must be bound on
		/// the returned command by the caller, as GetByPrimaryKey does.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand( string whereSql , string orderBySql )
		{
			string sql = "SELECT * FROM [dbo].[tbl_Workspace]";

			if ( whereSql != null && whereSql.Length > 0 )
				sql += (" WHERE " + whereSql);

			if ( orderBySql != null && orderBySql.Length > 0 )
				sql += (" ORDER BY " + orderBySql);


			return _db.CreateCommand( sql );
		}
		#endregion


		#region GetByPrimaryKey
		/// <summary>
		/// The WHERE text names a parameter rather than the literal id, and the value is bound to
		/// the command afterwards; returns null when no row has that id, otherwise the first row
		/// read.
		/// </summary>
		public virtual tbl_WorkspaceRow GetByPrimaryKey( int workspaceId )
		{
			string whereSql = "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName);

			IDbCommand cmd = CreateGetCommand( whereSql , null );
			AddParameter( cmd , WorkspaceIdColumnName , workspaceId );
			
			tbl_WorkspaceRow[] resultTable = MapRecords( cmd );
			if ( resultTable.Length < 1 )
			{
				return null;
			}
			return resultTable[0];
		}
		#endregion

		#region Insert
		/// <summary>
		/// Before inserting, looks up a row with the same WorkspaceName; when one exists, its id is
		/// returned and nothing is written, so two calls with one name give one row.
		/// value.WorkspaceId is set only when a new row is inserted.
		/// </summary>
		public virtual int Insert( tbl_WorkspaceRow value )
		{
            int workspaceId = 0;
		    string selectSql = "select workspaceid from tbl_workspace where workspacename = " + _db.CreateSqlParameterName(WorkspaceNameColumnName);
            IDbCommand getWorkspaceIdCommand = _db.CreateCommand(selectSql);
            // A null name is bound as an empty string for this lookup, while the INSERT below
            // binds the name as given.
            AddParameter( getWorkspaceIdCommand , WorkspaceNameColumnName , value.WorkspaceName ?? string.Empty );

            // ExecuteScalar yields null when no row matches, and Convert.ToInt32(null) is 0, so
            // zero here means no workspace with this name was found.
            workspaceId = System.Convert.ToInt32(getWorkspaceIdCommand.ExecuteScalar());

            if (workspaceId == 0)
            {


                // WorkspaceId is left out of the column list; the trailing SELECT SCOPE_IDENTITY()
                // returns the identity value generated by this INSERT in the same batch, which is
                // why the command is run with ExecuteScalar.
                string sql = 
                    "INSERT INTO [dbo].[tbl_Workspace] ("
                    + "[OwnerId], "
                    + "[WorkspaceName], "
                    + "[Type], "
                    + "[Comment], "
                    + "[CreationDate], "
                    + "[Computer], "
                    + "[PolicyOverrideComment], "
                    + "[LastAccessDate], "
                    + "[CheckInNoteId], "
                    + "[HasRenames]"
                    + ") VALUES (" 
                    + _db.CreateSqlParameterName(OwnerIdColumnName) + ", "
                    + _db.CreateSqlParameterName(WorkspaceNameColumnName) + ", "
                    + _db.CreateSqlParameterName(TypeColumnName) + ", "
                    + _db.CreateSqlParameterName(CommentColumnName) + ", "
                    + _db.CreateSqlParameterName(CreationDateColumnName) + ", "
                    + _db.CreateSqlParameterName(ComputerColumnName) + ", "
                    + _db.CreateSqlParameterName(PolicyOverrideCommentColumnName) + ", "
                    + _db.CreateSqlParameterName(LastAccessDateColumnName) + ", "
                    + _db.CreateSqlParameterName(CheckInNoteIdColumnName) + ", "
                    + _db.CreateSqlParameterName(HasRenamesColumnName) +
                    "); SELECT SCOPE_IDENTITY();";

                IDbCommand cmd = _db.CreateCommand( sql );
                AddParameter( cmd , OwnerIdColumnName , value.OwnerId );
                AddParameter( cmd , WorkspaceNameColumnName , value.WorkspaceName );
                AddParameter( cmd , TypeColumnName , value.Type );
                AddParameter( cmd , CommentColumnName , value.Comment );
                AddParameter( cmd , CreationDateColumnName , value.CreationDate );
                AddParameter( cmd , ComputerColumnName , value.Computer );
                AddParameter( cmd , PolicyOverrideCommentColumnName , value.PolicyOverrideComment );
                AddParameter( cmd , LastAccessDateColumnName , value.LastAccessDate );
                // A row flagged IsCheckInNoteIdNull stores SQL NULL instead of whatever
                // CheckInNoteId holds.
                AddParameter( cmd , CheckInNoteIdColumnName , value.IsCheckInNoteIdNull ? System.DBNull.Value : (object) value.CheckInNoteId );
                AddParameter( cmd , HasRenamesColumnName , value.HasRenames );

                // SCOPE_IDENTITY returns a decimal, so it is converted to int before being written
                // back to the row object and returned.
                value.WorkspaceId = System.Convert.ToInt32( cmd.ExecuteScalar() );

                return value.WorkspaceId;
            }
            else
            {
                return workspaceId;
            }
		}
		#endregion

		#region Update
		/// <summary>
		/// Overwrites every non-key column of the row whose WorkspaceId equals value.WorkspaceId;
		/// returns false when no row has that id and true when at least one row changed.
		/// </summary>
		public virtual bool Update( tbl_WorkspaceRow value )
		{
			string sql = 
				"UPDATE [dbo].[tbl_Workspace] SET "
				+ "[OwnerId]=" + _db.CreateSqlParameterName(OwnerIdColumnName) + ", "
				+ "[WorkspaceName]=" + _db.CreateSqlParameterName(WorkspaceNameColumnName) + ", "
				+ "[Type]=" + _db.CreateSqlParameterName(TypeColumnName) + ", "
				+ "[Comment]=" + _db.CreateSqlParameterName(CommentColumnName) + ", "
				+ "[CreationDate]=" + _db.CreateSqlParameterName(CreationDateColumnName) + ", "
				+ "[Computer]=" + _db.CreateSqlParameterName(ComputerColumnName) + ", "
				+ "[PolicyOverrideComment]=" + _db.CreateSqlParameterName(PolicyOverrideCommentColumnName) + ", "
				+ "[LastAccessDate]=" + _db.CreateSqlParameterName(LastAccessDateColumnName) + ", "
				+ "[CheckInNoteId]=" + _db.CreateSqlParameterName(CheckInNoteIdColumnName) + ", "
				+ "[HasRenames]=" + _db.CreateSqlParameterName(HasRenamesColumnName)
				+ " WHERE [WorkspaceId]=" +  _db.CreateSqlParameterName(WorkspaceIdColumnName);

			IDbCommand cmd = _db.CreateCommand( sql );
			AddParameter( cmd , OwnerIdColumnName , value.OwnerId );
			AddParameter( cmd , WorkspaceNameColumnName , value.WorkspaceName );
			AddParameter( cmd , TypeColumnName , value.Type );
			AddParameter( cmd , CommentColumnName , value.Comment );
			AddParameter( cmd , CreationDateColumnName , value.CreationDate );
			AddParameter( cmd , ComputerColumnName , value.Computer );
			AddParameter( cmd , PolicyOverrideCommentColumnName , value.PolicyOverrideComment );
			AddParameter( cmd , LastAccessDateColumnName , value.LastAccessDate );
			AddParameter( cmd , CheckInNoteIdColumnName , value.IsCheckInNoteIdNull ? System.DBNull.Value : (object) value.CheckInNoteId );
			AddParameter( cmd , HasRenamesColumnName , value.HasRenames );
			AddParameter( cmd , WorkspaceIdColumnName , value.WorkspaceId );

			return ( cmd.ExecuteNonQuery() == 0 ) ? false : true;
		}


		/// <summary>
		/// Writes the table's changes and then accepts them, so each handled row ends up Unchanged
		/// or removed from the table.
		/// </summary>
		public void Update( DataTable table )
		{
			Update( table , true );
		}
		
		/// <summary>
		/// Rows are walked from last to first because AcceptChanges on a Deleted row removes it
		/// from table.Rows; going backwards keeps the indexes of rows not yet visited valid.
		/// Unchanged and Detached rows match no case and are left alone.
		/// </summary>
		public virtual void Update( DataTable table , bool acceptChanges )
		{
			DataRowCollection rows = table.Rows;
			for ( int i = rows.Count - 1; i >= 0; i-- )
			{
				DataRow row = rows[i];
				switch ( row.RowState )
				{
					case DataRowState.Added:
						// Insert may return the id of an existing workspace with the same name, in
						// which case the row takes that id and no new row is written.
						int newWorkspaceId = Insert( MapRow( row ) );
						DataColumn idColumn = table.Columns[WorkspaceIdColumnName];
						// WorkspaceId is read-only in tables from CreateDataTable, so the flag is
						// lifted just long enough to replace the negative placeholder id, then
						// restored in finally even if the assignment throws.
						bool idWasReadOnly = idColumn.ReadOnly;
						idColumn.ReadOnly = false;
						try
						{
							row[idColumn] = newWorkspaceId;
						}
						finally
						{
							idColumn.ReadOnly = idWasReadOnly;
						}
						if ( acceptChanges )
						{
							row.AcceptChanges();
						}
						break;
					case DataRowState.Deleted:
						// A Deleted row's current values cannot be read, so RejectChanges restores
						// it to read its original WorkspaceId; the finally marks it deleted again
						// whether or not the database delete succeeds.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey( (int) row[WorkspaceIdColumnName] );
						}
						finally
						{
							row.Delete();
						}
						if ( acceptChanges )
						{
							row.AcceptChanges();
						}
						break;
					case DataRowState.Modified:
						// MapRow reads the row's current values, so the database receives the
						// edited values, matched on the WorkspaceId the row now holds.
						Update( MapRow( row ) );
						if ( acceptChanges )
						{
							row.AcceptChanges();
						}
						break;
				}
			}
		}
		#endregion

		#region Delete

		/// <summary>
		/// Only value.WorkspaceId is used; every other field of the row is ignored.
		/// </summary>
		public bool Delete( tbl_WorkspaceRow value )
		{
			return DeleteByPrimaryKey( value.WorkspaceId );
		}

		/// <summary>
		/// Returns true when at least one row was removed, false when no row had that id.
		/// </summary>
		public virtual bool DeleteByPrimaryKey( int workspaceId )
		{
			string whereSql = "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName);
			IDbCommand cmd = CreateDeleteCommand( whereSql );
			AddParameter( cmd , WorkspaceIdColumnName , workspaceId );
			return ( cmd.ExecuteNonQuery() > 0 );
		}


		/// <summary>
		/// whereSql is inserted as given; null or empty text removes every row. Returns the number
		/// of rows deleted.
		/// </summary>
		public int Delete( string whereSql )
		{
			return CreateDeleteCommand( whereSql ).ExecuteNonQuery();
		}
		
		protected virtual IDbCommand CreateDeleteCommand( string whereSql )
		{
			string sql = "DELETE FROM [dbo].[tbl_Workspace]";

			if ( whereSql != null && whereSql.Length > 0 )
				sql += (" WHERE " + whereSql);


			return _db.CreateCommand( sql );
		}

		/// <summary>
		/// An empty filter makes CreateDeleteCommand emit DELETE with no WHERE, clearing the table;
		/// returns the number of rows removed.
		/// </summary>
		public int DeleteAll()
		{
			return Delete( "" );
		}
		#endregion

		#region RowMapping

		/// <summary>
		/// The reader is disposed once mapping returns, so all rows are read into the array before
		/// it closes.
		/// </summary>
		protected tbl_WorkspaceRow[] MapRecords( IDbCommand command )
		{
			using ( IDataReader reader = _db.ExecuteReader( command ) )
			{
				return MapRecords( reader );
			}
		}

		/// <summary>
		/// Passes a count of -1, so no total is computed and the value is discarded.
		/// </summary>
		protected tbl_WorkspaceRow[] MapRecords( IDataReader reader )
		{
			int totalRecordCount = -1;
			return MapRecords( reader , 0 , int.MaxValue , ref totalRecordCount );
		}

		/// <summary>
		/// Paging counts rows as they are read: recordIndex starts at -startIndex, and a row is
		/// kept when its index lies in 1..length. With startIndex 10, length 5 and 23 rows, rows 11
		/// to 15 are kept. If totalRecordCount was 0 on entry, reading continues and the count
		/// becomes 13 + 10 = 23; otherwise it stops at the fifth kept row and the count becomes -1.
		/// </summary>
		protected virtual tbl_WorkspaceRow[] MapRecords( IDataReader reader , int startIndex , int length , ref int totalRecordCount )
		{
			if ( startIndex < 0 )
			{
				throw new ArgumentOutOfRangeException( "startIndex" , startIndex , "StartIndex cannot be less than zero." );
			}

			if ( length < 0 )
			{
				throw new ArgumentOutOfRangeException( "length" , length , "Length cannot be less than zero." );
			}

			// Ordinals are looked up once by name before the loop, so column order in the result
			// does not matter here, but a missing column fails before any row is read.
			int WorkspaceIdColumnIndex = reader.GetOrdinal(WorkspaceIdColumnName);
			int OwnerIdColumnIndex = reader.GetOrdinal(OwnerIdColumnName);
			int WorkspaceNameColumnIndex = reader.GetOrdinal(WorkspaceNameColumnName);
			int TypeColumnIndex = reader.GetOrdinal(TypeColumnName);
			int CommentColumnIndex = reader.GetOrdinal(CommentColumnName);
			int CreationDateColumnIndex = reader.GetOrdinal(CreationDateColumnName);
			int ComputerColumnIndex = reader.GetOrdinal(ComputerColumnName);
			int PolicyOverrideCommentColumnIndex = reader.GetOrdinal(PolicyOverrideCommentColumnName);
			int LastAccessDateColumnIndex = reader.GetOrdinal(LastAccessDateColumnName);
			int CheckInNoteIdColumnIndex = reader.GetOrdinal(CheckInNoteIdColumnName);
			int HasRenamesColumnIndex = reader.GetOrdinal(HasRenamesColumnName);
			
			ArrayList recordList = new ArrayList();

			// Skip to the begining of the 'page' of data that is to be returned.
			int recordIndex = -startIndex;
			while ( reader.Read() )
			{
				recordIndex ++;

				if ( recordIndex > 0 && recordIndex <= length )
				{
					tbl_WorkspaceRow record = new tbl_WorkspaceRow();
					recordList.Add( record );
					
					// WorkspaceId, OwnerId, Type, both dates and HasRenames are converted without
					// a NULL check; Convert throws on DBNull for these int, byte, DateTime and
					// bool conversions.
					record.WorkspaceId = Convert.ToInt32( reader.GetValue( WorkspaceIdColumnIndex ) );
					record.OwnerId = Convert.ToInt32( reader.GetValue( OwnerIdColumnIndex ) );
					record.WorkspaceName = Convert.ToString( reader.GetValue( WorkspaceNameColumnIndex ) );
					record.Type = Convert.ToByte( reader.GetValue( TypeColumnIndex ) );
					// A NULL in a nullable column leaves the property at whatever the new row
					// object starts with.
					if ( !reader.IsDBNull( CommentColumnIndex ) )
						record.Comment = Convert.ToString( reader.GetValue( CommentColumnIndex ) );
					record.CreationDate = Convert.ToDateTime( reader.GetValue( CreationDateColumnIndex ) );
					if ( !reader.IsDBNull( ComputerColumnIndex ) )
						record.Computer = Convert.ToString( reader.GetValue( ComputerColumnIndex ) );
					if ( !reader.IsDBNull( PolicyOverrideCommentColumnIndex ) )
						record.PolicyOverrideComment = Convert.ToString( reader.GetValue( PolicyOverrideCommentColumnIndex ) );
					record.LastAccessDate = Convert.ToDateTime( reader.GetValue( LastAccessDateColumnIndex ) );
					if ( !reader.IsDBNull( CheckInNoteIdColumnIndex ) )
						record.CheckInNoteId = Convert.ToInt32( reader.GetValue( CheckInNoteIdColumnIndex ) );
					record.HasRenames = Convert.ToBoolean( reader.GetValue( HasRenamesColumnIndex ) );

					if ( recordIndex == length && totalRecordCount != 0 )
					{
						// If the caller doesn't want the total record count, we can exit
						// out of the loop now that we have all the data for this 'page'.
						break;
					}
				}
			}

			// If the caller requested the total record count, set it now. 
			// If the caller didn't ask, totalRecordCount will be set to -1.
			totalRecordCount = totalRecordCount == 0 ? recordIndex + startIndex : -1;
			
			// ArrayList holds plain objects, so ToArray with the element type builds a typed
			// array; an empty result gives an empty array, never null.
			return (tbl_WorkspaceRow[]) recordList.ToArray( typeof(tbl_WorkspaceRow) );
		}

		protected DataTable MapRecordsToDataTable( IDbCommand command )
		{
			using ( IDataReader reader = _db.ExecuteReader( command ) )
			{
				return MapRecordsToDataTable( reader );
			}
		}

		/// <summary>
		/// Starts the count at 0, so a total is computed; with a length of int.MaxValue every row
		/// is read either way.
		/// </summary>
		protected DataTable MapRecordsToDataTable( IDataReader reader )
		{
			int totalRowCount = 0;
			return MapRecordsToDataTable( reader , 0 , int.MaxValue , ref totalRowCount );
		}

		/// <summary>
		/// Rows are loaded by position, not by name: values[i] fills the i-th column added in
		/// CreateDataTable, so the SELECT * column order must match the order in which those
		/// columns are added.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable( IDataReader reader , int startIndex , int length , ref int totalRecordCount )
		{
			if ( startIndex < 0 )
			{
				throw new ArgumentOutOfRangeException( "startIndex" , startIndex , "StartIndex cannot be less than zero." );
			}

			if ( length < 0 )
			{
				throw new ArgumentOutOfRangeException( "length" , length , "Length cannot be less than zero." );
			}

			int fieldCount = reader.FieldCount;
			int recordIndex = -startIndex;

			DataTable recordsTable = CreateDataTable();

			// BeginLoadData suspends notifications, index maintenance and constraint checks while
			// rows load; EndLoadData turns them back on, and constraint violations are raised
			// there.
			recordsTable.BeginLoadData();

			// One buffer, sized by the reader's field count, is reused for every row; LoadDataRow
			// copies its contents into the new DataRow.
			object[] values = new object[ fieldCount ];
			while ( reader.Read() )
			{
				recordIndex ++;

				if ( recordIndex > 0 && recordIndex <= length )
				{
					// Set the values of each column in the row (Caution: The order of the columns is very important).
					reader.GetValues( values );

					// Passing true accepts each loaded row, so it starts Unchanged and
					// Update(DataTable) ignores it until it is edited.
					recordsTable.LoadDataRow( values , true );

					if ( recordIndex == length && totalRecordCount != 0 )
					{
						// No need to keep fetching records once we have reached the end
						// of the page of data we were asked for.
						// But first - if the caller wanted to know the total number records in the
						// result, we must keep fetching all the remaining records now.
						break;
					}
				}
			}
			recordsTable.EndLoadData();

			// If the caller requested the total record count, set it now. 
			// If the caller didn't ask, totalRecordCount will be set to -1.
			totalRecordCount = totalRecordCount == 0 ? recordIndex + startIndex : -1;
			
			return recordsTable;
		}

		/// <summary>
		/// Creates a new tbl_WorkspaceRow row object from the values of a DataRow.
		/// </summary>
		/// <param name="row">The DataRow object that contains the raw data for the new row object.</param>
		/// <returns>A tbl_WorkspaceRow row object.</returns>
		protected virtual tbl_WorkspaceRow MapRow( DataRow row )
		{
			// DBNull columns leave the property at the new object's default; each unboxing cast
			// needs the column to hold exactly that type, so Type must be a byte, not an int.
			tbl_WorkspaceRow mappedObject = new tbl_WorkspaceRow();
			DataTable dataTable = row.Table;
			DataColumn dc;

			// Every column is looked up by name; a table lacking one of them makes the lookup
			// return null and the IsNull call fail.
			dc = dataTable.Columns[WorkspaceIdColumnName]; 
			if ( !row.IsNull( dc ) )
				mappedObject.WorkspaceId = (int) row[dc];

			dc = dataTable.Columns[OwnerIdColumnName]; 
			if ( !row.IsNull( dc ) )
				mappedObject.OwnerId = (int) row[dc];

			dc = dataTable.Columns[WorkspaceNameColumnName]; 
			if ( !row.IsNull( dc ) )
				mappedObject.WorkspaceName = (string) row[dc];

			dc = dataTable.Columns[TypeColumnName]; 
			if ( !row.IsNull( dc ) )
				mappedObject.Type = (byte) row[dc];

			dc = dataTable.Columns[CommentColumnName]; 
			if ( !row.IsNull( dc ) )
				mappedObject.Comment = (string) row[dc];

			dc = dataTable.Columns[CreationDateColumnName]; 
			if ( !row.IsNull( dc ) )
				mappedObject.CreationDate = (DateTime) row[dc];

			dc = dataTable.Columns[ComputerColumnName]; 
			if ( !row.IsNull( dc ) )
				mappedObject.Computer = (string) row[dc];

			dc = dataTable.Columns[PolicyOverrideCommentColumnName]; 
			if ( !row.IsNull( dc ) )
				mappedObject.PolicyOverrideComment = (string) row[dc];

			dc = dataTable.Columns[LastAccessDateColumnName]; 
			if ( !row.IsNull( dc ) )
				mappedObject.LastAccessDate = (DateTime) row[dc];

			dc = dataTable.Columns[CheckInNoteIdColumnName]; 
			if ( !row.IsNull( dc ) )
				mappedObject.CheckInNoteId = (int) row[dc];

			dc = dataTable.Columns[HasRenamesColumnName]; 
			if ( !row.IsNull( dc ) )
				mappedObject.HasRenames = (bool) row[dc];

			return mappedObject;
		}

		/// <summary>
		/// Creates a DataTable object that is used by the MapRecordsToDataTable functions.
		/// </summary>
		/// <returns>An empty DataTable object with column names matching the database table's column names.</returns>
		protected virtual DataTable CreateDataTable()
		{
			// The order in which columns are added here is the order LoadDataRow fills them in, so
			// it must stay in step with the column order of the database table.
			DataTable recordsTable = new DataTable();
			recordsTable.TableName = "tbl_Workspace";

			DataColumn dc;
			
			// The id counts down from -1 (-1, -2, ...), so rows added in memory get negative
			// placeholder ids until Update(DataTable) replaces them with the id returned by
			// Insert.
			dc = recordsTable.Columns.Add(WorkspaceIdColumnName, typeof(int) );
			dc.AllowDBNull = false;
			dc.ReadOnly = true;
			dc.Unique = true;
			dc.AutoIncrement = true;
			dc.AutoIncrementSeed = -1;
			dc.AutoIncrementStep = -1;

			dc = recordsTable.Columns.Add(OwnerIdColumnName, typeof(int) );
			dc.AllowDBNull = false;

			dc = recordsTable.Columns.Add(WorkspaceNameColumnName, typeof(string) );
			dc.MaxLength = 64;
			dc.AllowDBNull = false;

			dc = recordsTable.Columns.Add(TypeColumnName, typeof(byte) );
			dc.AllowDBNull = false;

			// Comment, Computer, PolicyOverrideComment and CheckInNoteId keep AllowDBNull at its
			// default of true, matching the IsDBNull checks in MapRecords.
			dc = recordsTable.Columns.Add(CommentColumnName, typeof(string) );
			dc.MaxLength = 2048;

			dc = recordsTable.Columns.Add(CreationDateColumnName, typeof(DateTime) );
			dc.AllowDBNull = false;

			dc = recordsTable.Columns.Add(ComputerColumnName, typeof(string) );
			dc.MaxLength = 31;

			dc = recordsTable.Columns.Add(PolicyOverrideCommentColumnName, typeof(string) );
			dc.MaxLength = 2048;

			dc = recordsTable.Columns.Add(LastAccessDateColumnName, typeof(DateTime) );
			dc.AllowDBNull = false;

			dc = recordsTable.Columns.Add(CheckInNoteIdColumnName, typeof(int) );

			dc = recordsTable.Columns.Add(HasRenamesColumnName, typeof(bool) );
			dc.AllowDBNull = false;
			
			return recordsTable;
		}

		/// <summary>
		/// Maps each column name to its DbType, so every command binds the same type for a column;
		/// names are compared case-sensitively, and any name outside the eleven constants throws
		/// ArgumentException.
		/// </summary>
		protected virtual IDbDataParameter AddParameter( IDbCommand cmd , string paramName , object value )
		{
			IDbDataParameter param;
            string param1 = paramName;
            if (param1 == WorkspaceIdColumnName)
            {
                param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
            }
            else if (param1 == OwnerIdColumnName)
            {
                param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
            }
            else if (param1 == WorkspaceNameColumnName)
            {
                param = _db.AddParameter(cmd, paramName, DbType.String, value);
            }
            else if (param1 == TypeColumnName)
            {
                param = _db.AddParameter(cmd, paramName, DbType.Byte, value);
            }
            else if (param1 == CommentColumnName)
            {
                param = _db.AddParameter(cmd, paramName, DbType.String, value);
            }
            else if (param1 == CreationDateColumnName)
            {
                param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
            }
            else if (param1 == ComputerColumnName)
            {
                param = _db.AddParameter(cmd, paramName, DbType.String, value);
            }
            else if (param1 == PolicyOverrideCommentColumnName)
            {
                param = _db.AddParameter(cmd, paramName, DbType.String, value);
            }
            else if (param1 == LastAccessDateColumnName)
            {
                param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
            }
            else if (param1 == CheckInNoteIdColumnName)
            {
                param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
            }
            else if (param1 == HasRenamesColumnName)
            {
                param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
            }
            else
            {
                throw new ArgumentException("Unknown parameter name (" + paramName + ").");
            }
			return param;
		}
		#endregion
		#endregion
	}
}
