using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.CodeDB
{
	/// <summary>
	/// Base class for tbl_WorkspaceLinkCollection.
	/// </summary>
	public abstract class tbl_WorkspaceLinkCollection_Base
	{
		#region Constants
		/// <summary>
		/// Column names are shared by the SQL text, the parameter names, the reader lookups and the
		/// DataTable columns, so renaming one changes all four.
		/// </summary>
		public const string WorkspaceIdColumnName = "WorkspaceId";
		public const string LinkTypeColumnName = "LinkType";
		public const string UrlColumnName = "Url";
		#endregion

		#region Constructor
		/// <summary>
		/// The connection wrapper passed in is used for every command this collection builds; the
		/// constructor does not check it for null.
		/// </summary>
		public tbl_WorkspaceLinkCollection_Base( TfsVersionControl db )
		{
			_db = db;
		}
		#endregion

		#region Fields
		TfsVersionControl _db;
		#endregion

		#region Properties
		protected TfsVersionControl Database
		{
			get { return _db; }
		}
		#endregion

		#region Functions
		#region GetAll
		public virtual tbl_WorkspaceLinkRow[] GetAll()
		{
			return MapRecords( CreateGetAllCommand() );
		}

		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable( CreateGetAllCommand() );
		}

		/// <summary>
		/// With no filter and no order, the SELECT returns the whole table in whatever order the
		/// database gives.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand( null , null );
		}
		#endregion

		#region Get By whereSql
		/// <summary>
		/// Asks for a page of one row from index 0, and passes -1 so the reader stops after that
		/// row instead of counting the rest. Returns null when nothing matches.
		/// </summary>
		public tbl_WorkspaceLinkRow GetRow( string whereSql )
		{
			int totalRowCount = -1;
			tbl_WorkspaceLinkRow[] rows = GetAsArray( whereSql , null , 0 , 1 , ref totalRowCount );
			if ( rows.Length > 0 )
			{
				return rows[0];
			}
			else
			{
				return null;
			}
		}

		public tbl_WorkspaceLinkRow[] GetAsArray( string whereSql , string orderBySql )
		{
			int dummy = -1;
			return GetAsArray( whereSql , orderBySql , 0 , int.MaxValue , ref dummy );
		}

		/// <summary>
		/// totalRecordCount is both input and output. Pass 0 to have every remaining row read and
		/// the total written back. Any other value stops reading at the end of the page and comes
		/// back as -1.
		/// </summary>
		public virtual tbl_WorkspaceLinkRow[] GetAsArray( string whereSql , string orderBySql , int startIndex , int length , ref int totalRecordCount )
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
	
		public virtual DataTable GetAsDataTable( string whereSql , string orderBySql , int startIndex , int length , ref int totalRecordCount )
		{
			using ( IDataReader reader = _db.ExecuteReader( CreateGetCommand( whereSql , orderBySql ) ) )
			{
				return MapRecordsToDataTable( reader , startIndex , length , ref totalRecordCount );
			}
		}

		/// <summary>
		/// whereSql and orderBySql are added to the statement word for word after WHERE and ORDER
		/// BY. Null or empty text leaves that clause out.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand( string whereSql , string orderBySql )
		{
			string sql = "SELECT * FROM [dbo].[tbl_WorkspaceLink]";

			if ( whereSql != null && whereSql.Length > 0 )
				sql += (" WHERE " + whereSql);

			if ( orderBySql != null && orderBySql.Length > 0 )
				sql += (" ORDER BY " + orderBySql);


			return _db.CreateCommand( sql );
		}
		#endregion

		#region Insert
		/// <summary>
		/// All three columns are written as given. No key is read back from the database.
		/// </summary>
		public virtual void Insert( tbl_WorkspaceLinkRow value )
		{
			string sql = 
				"INSERT INTO [dbo].[tbl_WorkspaceLink] ("
					+ "[WorkspaceId], "
					+ "[LinkType], "
					+ "[Url]"
					+ ") VALUES (" 
				+ _db.CreateSqlParameterName(WorkspaceIdColumnName) + ", "
				+ _db.CreateSqlParameterName(LinkTypeColumnName) + ", "
				+ _db.CreateSqlParameterName(UrlColumnName) +
				")";

			IDbCommand cmd = _db.CreateCommand( sql );
			AddParameter( cmd , WorkspaceIdColumnName , value.WorkspaceId );
			AddParameter( cmd , LinkTypeColumnName , value.LinkType );
			AddParameter( cmd , UrlColumnName , value.Url );

			cmd.ExecuteNonQuery();

		}
		#endregion

		#region Delete

		/// <summary>
		/// An empty or null filter drops the WHERE clause, so every row in the table is deleted.
		/// </summary>
		public int Delete( string whereSql )
		{
			return CreateDeleteCommand( whereSql ).ExecuteNonQuery();
		}
		
		protected virtual IDbCommand CreateDeleteCommand( string whereSql )
		{
			string sql = "DELETE FROM [dbo].[tbl_WorkspaceLink]";

			if ( whereSql != null && whereSql.Length > 0 )
				sql += (" WHERE " + whereSql);


			return _db.CreateCommand( sql );
		}

		/// <summary>
		/// Relies on Delete leaving out WHERE for an empty string, so every link row is removed.
		/// </summary>
		public int DeleteAll()
		{
			return Delete( "" );
		}
		#endregion

		#region RowMapping

		protected tbl_WorkspaceLinkRow[] MapRecords( IDbCommand command )
		{
			using ( IDataReader reader = _db.ExecuteReader( command ) )
			{
				return MapRecords( reader );
			}
		}

		protected tbl_WorkspaceLinkRow[] MapRecords( IDataReader reader )
		{
			int totalRecordCount = -1;
			// Passes -1, so the total is not counted and stays -1.
			return MapRecords( reader , 0 , int.MaxValue , ref totalRecordCount );
		}

		/// <summary>
		/// Paging rule: with startIndex s and length n, the rows kept are the reader's rows s+1
		/// through s+n. For example, s=20 and n=10 keep rows 21 to 30. A page past the end returns
		/// an empty array. A negative startIndex or length throws before any row is read.
		/// </summary>
		protected virtual tbl_WorkspaceLinkRow[] MapRecords( IDataReader reader , int startIndex , int length , ref int totalRecordCount )
		{
			if ( startIndex < 0 )
			{
				throw new ArgumentOutOfRangeException( "startIndex" , startIndex , "StartIndex cannot be less than zero." );
			}

			if ( length < 0 )
			{
				throw new ArgumentOutOfRangeException( "length" , length , "Length cannot be less than zero." );
			}

			// Looks up ordinals by name once before the loop, so the column order of SELECT * does
			// not matter here. A missing column throws at this point.
			int WorkspaceIdColumnIndex = reader.GetOrdinal(WorkspaceIdColumnName);
			int LinkTypeColumnIndex = reader.GetOrdinal(LinkTypeColumnName);
			int UrlColumnIndex = reader.GetOrdinal(UrlColumnName);
			
			ArrayList recordList = new ArrayList();

			// Skip to the begining of the 'page' of data that is to be returned.
			int recordIndex = -startIndex;
			while ( reader.Read() )
			{
				recordIndex ++;

				if ( recordIndex > 0 && recordIndex <= length )
				{
					tbl_WorkspaceLinkRow record = new tbl_WorkspaceLinkRow();
					recordList.Add( record );
					
					// Every field is converted without a null check, so all three columns are
					// expected to be non-null.
					record.WorkspaceId = Convert.ToInt32( reader.GetValue( WorkspaceIdColumnIndex ) );
					record.LinkType = Convert.ToInt32( reader.GetValue( LinkTypeColumnIndex ) );
					record.Url = Convert.ToString( reader.GetValue( UrlColumnIndex ) );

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
			
			return (tbl_WorkspaceLinkRow[]) recordList.ToArray( typeof(tbl_WorkspaceLinkRow) );
		}

		protected DataTable MapRecordsToDataTable( IDbCommand command )
		{
			using ( IDataReader reader = _db.ExecuteReader( command ) )
			{
				return MapRecordsToDataTable( reader );
			}
		}

		protected DataTable MapRecordsToDataTable( IDataReader reader )
		{
			// Passes 0, so the DataTable path always reads to the end and computes a total that is
			// then discarded.
			int totalRowCount = 0;
			return MapRecordsToDataTable( reader , 0 , int.MaxValue , ref totalRowCount );
		}

		/// <summary>
		/// Same paging and totalRecordCount rules as MapRecords. Unlike MapRecords, the values are
		/// copied by position, not by name.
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

			// LoadDataRow matches values to columns by index. The order of the columns added in
			// CreateDataTable must therefore match the column order that SELECT * returns from the
			// table.
			DataTable recordsTable = CreateDataTable();

			// Turns off notifications and constraint checks while the rows are loaded. EndLoadData
			// applies the checks again once all rows are in.
			recordsTable.BeginLoadData();

			object[] values = new object[ fieldCount ];
			while ( reader.Read() )
			{
				recordIndex ++;

				if ( recordIndex > 0 && recordIndex <= length )
				{
					// Set the values of each column in the row (Caution: The order of the columns is very important).
					reader.GetValues( values );

					// Passing true accepts each loaded row, so the row state is Unchanged rather
					// than Added.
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
		/// Creates a new tbl_WorkspaceLinkRow row object from the values of a DataRow.
		/// </summary>
		/// <param name="row">The DataRow object that contains the raw data for the new row object.</param>
		/// <returns>A tbl_WorkspaceLinkRow row object.</returns>
		protected virtual tbl_WorkspaceLinkRow MapRow( DataRow row )
		{
			// A column holding DBNull leaves the field at its default value instead of throwing on
			// the cast.
			tbl_WorkspaceLinkRow mappedObject = new tbl_WorkspaceLinkRow();
			DataTable dataTable = row.Table;
			DataColumn dc;

			dc = dataTable.Columns[WorkspaceIdColumnName]; 
			if ( !row.IsNull( dc ) )
				mappedObject.WorkspaceId = (int) row[dc];

			dc = dataTable.Columns[LinkTypeColumnName]; 
			if ( !row.IsNull( dc ) )
				mappedObject.LinkType = (int) row[dc];

			dc = dataTable.Columns[UrlColumnName]; 
			if ( !row.IsNull( dc ) )
				mappedObject.Url = (string) row[dc];

			return mappedObject;
		}

		/// <summary>
		/// Creates a DataTable object that is used by the MapRecordsToDataTable functions.
		/// </summary>
		/// <returns>An empty DataTable object with column names matching the database table's column names.</returns>
		protected virtual DataTable CreateDataTable()
		{
			DataTable recordsTable = new DataTable();
			recordsTable.TableName = "tbl_WorkspaceLink";

			DataColumn dc;
			
			dc = recordsTable.Columns.Add(WorkspaceIdColumnName, typeof(int) );
			dc.AllowDBNull = false;

			dc = recordsTable.Columns.Add(LinkTypeColumnName, typeof(int) );
			dc.AllowDBNull = false;

			dc = recordsTable.Columns.Add(UrlColumnName, typeof(string) );
			dc.MaxLength = 2048;
			dc.AllowDBNull = false;
			
			return recordsTable;
		}

		/// <summary>
		/// paramName must be one of the column constants. Any other name throws ArgumentException.
		/// The Url column is sent as a non-Unicode string.
		/// </summary>
		protected virtual IDbDataParameter AddParameter( IDbCommand cmd , string paramName , object value )
		{
			IDbDataParameter param;
			switch ( paramName )
			{
				case WorkspaceIdColumnName:
					param = _db.AddParameter( cmd , paramName , DbType.Int32 , value );
					break;
				case LinkTypeColumnName:
					param = _db.AddParameter( cmd , paramName , DbType.Int32 , value );
					break;
				case UrlColumnName:
					param = _db.AddParameter( cmd , paramName , DbType.AnsiString , value );
					break;
				default:
					throw new ArgumentException( "Unknown parameter name (" + paramName + ")." );
			}
			return param;
		}
		#endregion
		#endregion
	}
}
