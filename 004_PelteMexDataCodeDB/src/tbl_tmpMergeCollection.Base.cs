/*
 * Reads and writes rows of the [dbo].[tbl_tmpMerge] table through a TfsVersionControl object,
 * turning each record into a tbl_tmpMergeRow object or a DataTable row. Every query is built as
 * SQL text, made into a command by the database object, given typed parameters through
 * AddParameter, and then run as a reader or a non-query. All reads go through the ranged
 * MapRecords and MapRecordsToDataTable methods, which share one skip-and-take scheme driven by
 * startIndex, length and the totalRecordCount flag. Writes treat SpId, SourceItemId and
 * TargetItemId together as the row key, and Update(DataTable) replays a table's pending row
 * changes as Insert, Update and DeleteByPrimaryKey calls.
 */
using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.CodeDB
{				
	/// <summary>
	/// Encapsulates access to the specified database table.
	/// </summary>
	public abstract class tbl_tmpMergeCollection_Base
	{	
		#region Constants
		/// <summary>
		/// Each constant serves as the parameter name given to CreateSqlParameterName and
		/// AddParameter, as the name looked up with GetOrdinal, as a DataTable column name and as a
		/// case label in AddParameter. The SQL statements spell the bracketed column names out
		/// literally. Renaming a constant therefore changes the lookups but not the SQL, and
		/// GetOrdinal would then fail against the real names that SELECT * returns.
		/// </summary>
		public const string SpIdColumnName = @"SpId";
		public const string SourceItemIdColumnName = @"SourceItemId";
		public const string SourceVersionBaseColumnName = @"SourceVersionBase";
		public const string SourceVersionFromColumnName = @"SourceVersionFrom";
		public const string SourceVersionToColumnName = @"SourceVersionTo";
		public const string SourceVersionToOriginalColumnName = @"SourceVersionToOriginal";
		public const string SourceVersionLastMergedColumnName = @"SourceVersionLastMerged";
		public const string SourceDeletionIdColumnName = @"SourceDeletionId";
		public const string SourceEncodingColumnName = @"SourceEncoding";
		public const string SourceVFServerItemColumnName = @"SourceVFServerItem";
		public const string SourceVTServerItemColumnName = @"SourceVTServerItem";
		public const string SourceDeltaCommandColumnName = @"SourceDeltaCommand";
		public const string TargetItemIdColumnName = @"TargetItemId";
		public const string TargetVersionToColumnName = @"TargetVersionTo";
		public const string TargetVersionLastMergedColumnName = @"TargetVersionLastMerged";
		public const string TargetDeletionIdColumnName = @"TargetDeletionId";
		public const string TargetEncodingColumnName = @"TargetEncoding";
		public const string TargetVFServerItemColumnName = @"TargetVFServerItem";
		public const string TargetVTParentColumnName = @"TargetVTParent";
		public const string TargetVTChildColumnName = @"TargetVTChild";
		public const string TargetDeltaCommandColumnName = @"TargetDeltaCommand";
		public const string TargetFileIdColumnName = @"TargetFileId";
		public const string TargetVersionToEndColumnName = @"TargetVersionToEnd";
		public const string PendingParentColumnName = @"PendingParent";
		public const string PendingChildColumnName = @"PendingChild";
		public const string PendingCommandColumnName = @"PendingCommand";
		public const string HaveLocalItemColumnName = @"HaveLocalItem";
		public const string LockStatusColumnName = @"LockStatus";
		public const string IsBaselessColumnName = @"IsBaseless";
		#endregion
		
		#region Member Variables
		/// <summary>
		/// Database object behind every command built here: it creates the commands, formats
		/// parameter placeholders, adds parameters and runs readers. It is set once in the
		/// constructor and never replaced.
		/// </summary>
		private TfsVersionControl _db;
		#endregion
		
		#region Constructors
		public tbl_tmpMergeCollection_Base(TfsVersionControl db)
		{
			// Stores the database object as given, with no check; every later query and write goes
			// through it.
			_db = db;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Returns a TfsVersionControl object containing the logical database.
		/// </summary>
		protected TfsVersionControl Database
		{
			// Lets subclasses build their own commands on the same database object this class
			// uses.
			get { return _db; }
		}
		#endregion
		
			
		#region Select
				
		#region SELECT Methods

		/// <summary>
		/// Gets all records as an array of tbl_tmpMergeRow objects.
		/// </summary>
		public virtual tbl_tmpMergeRow[] GetAll()
		{
			// The command comes from the overridable CreateGetAllCommand, so a subclass that
			// narrows that command also narrows GetAll. MapRecords runs it and closes the reader
			// before returning the array.
			return MapRecords(CreateGetAllCommand());
		}
		
		/// <summary>
		/// Gets all records as an in-memory DataTable
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			// Uses the same command as GetAll, but loads the rows by position into a table from
			// CreateDataTable instead of mapping them to objects.
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
				
		/// <summary>
		/// Creates a command that can retrieve all records that are stored in the database.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{		
			// A null filter and a null sort make CreateGetCommand emit a bare SELECT with neither
			// WHERE nor ORDER BY, so row order is whatever the server returns.
			return CreateGetCommand(null, null);
		}
		
				
		/// <summary>
		/// Gets the first row from the database that matches the sql condition.
		/// </summary>
		public tbl_tmpMergeRow GetRow(string whereSql)
		{
			// A nonzero count tells MapRecords to stop reading as soon as the requested range is
			// full, so only the first matching row is read. The value is set to -1 on return and
			// not used here.
			int totalRecordCount = -1;
			tbl_tmpMergeRow[] recordValues = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			// With no ORDER BY, the first row is whichever matching row the server returns first;
			// an empty result gives null.
			return recordValues.Length > 0 ? recordValues[0] : null;
		}
		
		/// <summary>
		/// Gets all rows from the database that match the sql condition with the specified order-by sql.
		/// </summary>
		public tbl_tmpMergeRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// Start 0 and length int.MaxValue take every matching row. The -1 count asks for no
			// total, and the loop simply reads to the end of the results.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Gets a range of rows from the database that match the sql condition with the specified order-by sql. The return
		/// result will be an array of tbl_tmpMergeRow objects that will contain at most 'length' elements starting
		/// from 'startIndex'.
		/// </summary>
		public virtual tbl_tmpMergeRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The using block closes the reader after mapping, also when mapping throws. This
			// overload adds no parameters, so whereSql and orderBySql must be complete SQL
			// fragments without placeholders.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				// totalRecordCount is passed through by reference. A caller passing 0 gets back
				// the number of matching rows; any other value comes back as -1 and lets reading
				// stop once the page is filled.
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>
		/// Gets all rows from the database that match the sql condition with the specified order-by sql.
		/// </summary>
		public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// Returns every matching row; with length int.MaxValue the -1 count changes nothing
			// but the returned total.
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Gets a range of rows from the database that match the sql condition with the specified order-by sql. The return
		/// result will be a DataTable in memory that will contain at most 'length' rows starting from 'startIndex'.
		/// </summary>
		public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// Same reader handling as the array overload. Values are loaded by position, so the
			// SELECT * column order must fit the column order of CreateDataTable.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);					
			}
		}
		
		/// <summary>
		/// Creates a command that can retrieve the filtered and sorted records from the database.
		/// If no filter is specified all records will be retrieved.
		/// If no sort is specified order will be undefined.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// SELECT * returns the columns in the table's own order. MapRecordsToDataTable depends
			// on that order, while MapRecords looks columns up by name and does not.
			string sqlCommand = "SELECT * FROM [dbo].[tbl_tmpMerge]";
			// Example: whereSql "[LockStatus] IS NULL" and orderBySql "[SourceItemId]" give SELECT
			// * FROM [dbo].[tbl_tmpMerge] WHERE [LockStatus] IS NULL ORDER BY [SourceItemId]. A
			// null or empty argument leaves its clause out entirely.
			if( whereSql != null && whereSql.Length > 0 )
				sqlCommand = sqlCommand + " WHERE " + whereSql;
			if( orderBySql != null && orderBySql.Length > 0 )
				sqlCommand = sqlCommand + " ORDER BY " + orderBySql;
			// The command is only created here; callers add any parameters that whereSql names
			// before they run it.
			return _db.CreateCommand(sqlCommand);
		}
		
		/// <summary>
		/// Gets an tbl_tmpMergeRow object from the database for a passed in value.
		/// If no records are found null is returned. If more than one records are found the first one is returned.
		///
		/// The columns for the specified unique constraint (which must be unique) is/are matched
		/// against the passed in values.
		/// </summary>
		public virtual tbl_tmpMergeRow GetByPrimaryKey(int spId, int sourceItemId, int targetItemId)
		{
			// The placeholders come from CreateSqlParameterName with the same constant names that
			// the AddParameter calls below use, so each placeholder is bound to the matching key
			// value.
			string whereSql = "[SpId]=" + _db.CreateSqlParameterName(SpIdColumnName) + " AND [SourceItemId]=" + _db.CreateSqlParameterName(SourceItemIdColumnName) + " AND [TargetItemId]=" + _db.CreateSqlParameterName(TargetItemIdColumnName);
			
			// Going through CreateGetCommand means a subclass override of it also changes primary
			// key lookups.
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SpIdColumnName, spId);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceItemIdColumnName, sourceItemId);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetItemIdColumnName, targetItemId);
			// All matching rows are mapped. If the three key columns are unique, at most one comes
			// back; otherwise the first one returned is used.
			tbl_tmpMergeRow[] rValues = MapRecords(cmd);
			return (rValues.Length > 0) ? rValues[0] : null;
		}
		
		#endregion
		
		#endregion

		#region INSERT Methods

		/// <summary>
		/// Inserts a record into the database.
		/// </summary>
		public virtual void Insert(tbl_tmpMergeRow value)
		{
			// Create the command and set its properties.
			string sqlCommand = "INSERT INTO [dbo].[tbl_tmpMerge] ([SpId], [SourceItemId], [SourceVersionBase], [SourceVersionFrom], [SourceVersionTo], [SourceVersionToOriginal], [SourceVersionLastMerged], [SourceDeletionId], [SourceEncoding], [SourceVFServerItem], [SourceVTServerItem], [SourceDeltaCommand], [TargetItemId], [TargetVersionTo], [TargetVersionLastMerged], [TargetDeletionId], [TargetEncoding], [TargetVFServerItem], [TargetVTParent], [TargetVTChild], [TargetDeltaCommand], [TargetFileId], [TargetVersionToEnd], [PendingParent], [PendingChild], [PendingCommand], [HaveLocalItem], [LockStatus], [IsBaseless]) VALUES (" + _db.CreateSqlParameterName(SpIdColumnName) + ", " + _db.CreateSqlParameterName(SourceItemIdColumnName) + ", " + _db.CreateSqlParameterName(SourceVersionBaseColumnName) + ", " + _db.CreateSqlParameterName(SourceVersionFromColumnName) + ", " + _db.CreateSqlParameterName(SourceVersionToColumnName) + ", " + _db.CreateSqlParameterName(SourceVersionToOriginalColumnName) + ", " + _db.CreateSqlParameterName(SourceVersionLastMergedColumnName) + ", " + _db.CreateSqlParameterName(SourceDeletionIdColumnName) + ", " + _db.CreateSqlParameterName(SourceEncodingColumnName) + ", " + _db.CreateSqlParameterName(SourceVFServerItemColumnName) + ", " + _db.CreateSqlParameterName(SourceVTServerItemColumnName) + ", " + _db.CreateSqlParameterName(SourceDeltaCommandColumnName) + ", " + _db.CreateSqlParameterName(TargetItemIdColumnName) + ", " + _db.CreateSqlParameterName(TargetVersionToColumnName) + ", " + _db.CreateSqlParameterName(TargetVersionLastMergedColumnName) + ", " + _db.CreateSqlParameterName(TargetDeletionIdColumnName) + ", " + _db.CreateSqlParameterName(TargetEncodingColumnName) + ", " + _db.CreateSqlParameterName(TargetVFServerItemColumnName) + ", " + _db.CreateSqlParameterName(TargetVTParentColumnName) + ", " + _db.CreateSqlParameterName(TargetVTChildColumnName) + ", " + _db.CreateSqlParameterName(TargetDeltaCommandColumnName) + ", " + _db.CreateSqlParameterName(TargetFileIdColumnName) + ", " + _db.CreateSqlParameterName(TargetVersionToEndColumnName) + ", " + _db.CreateSqlParameterName(PendingParentColumnName) + ", " + _db.CreateSqlParameterName(PendingChildColumnName) + ", " + _db.CreateSqlParameterName(PendingCommandColumnName) + ", " + _db.CreateSqlParameterName(HaveLocalItemColumnName) + ", " + _db.CreateSqlParameterName(LockStatusColumnName) + ", " + _db.CreateSqlParameterName(IsBaselessColumnName) + ")";

			// The statement lists all 29 columns, and each gets exactly one parameter below.
			// AddParameter throws ArgumentException for any name it does not know, before the
			// command runs.
			IDbCommand cmd = _db.CreateCommand(sqlCommand);

			// Add the parameters.
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SpIdColumnName, value.SpId);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceItemIdColumnName, value.SourceItemId);
			// A nullable int column is written as DBNull.Value when the row's IsXxxNull flag is
			// set, and the int property is then ignored. The cast to object gives both branches of
			// the conditional one type.
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceVersionBaseColumnName, value.IsSourceVersionBaseNull ? DBNull.Value : (object) value.SourceVersionBase);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceVersionFromColumnName, value.IsSourceVersionFromNull ? DBNull.Value : (object) value.SourceVersionFrom);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceVersionToColumnName, value.IsSourceVersionToNull ? DBNull.Value : (object) value.SourceVersionTo);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceVersionToOriginalColumnName, value.IsSourceVersionToOriginalNull ? DBNull.Value : (object) value.SourceVersionToOriginal);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceVersionLastMergedColumnName, value.IsSourceVersionLastMergedNull ? DBNull.Value : (object) value.SourceVersionLastMerged);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceDeletionIdColumnName, value.IsSourceDeletionIdNull ? DBNull.Value : (object) value.SourceDeletionId);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceEncodingColumnName, value.IsSourceEncodingNull ? DBNull.Value : (object) value.SourceEncoding);
			// The string columns, like the key columns and IsBaseless, have no null flag and are
			// passed exactly as the property holds them.
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceVFServerItemColumnName, value.SourceVFServerItem);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceVTServerItemColumnName, value.SourceVTServerItem);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceDeltaCommandColumnName, value.IsSourceDeltaCommandNull ? DBNull.Value : (object) value.SourceDeltaCommand);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetItemIdColumnName, value.TargetItemId);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetVersionToColumnName, value.IsTargetVersionToNull ? DBNull.Value : (object) value.TargetVersionTo);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetVersionLastMergedColumnName, value.IsTargetVersionLastMergedNull ? DBNull.Value : (object) value.TargetVersionLastMerged);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetDeletionIdColumnName, value.IsTargetDeletionIdNull ? DBNull.Value : (object) value.TargetDeletionId);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetEncodingColumnName, value.IsTargetEncodingNull ? DBNull.Value : (object) value.TargetEncoding);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetVFServerItemColumnName, value.TargetVFServerItem);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetVTParentColumnName, value.TargetVTParent);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetVTChildColumnName, value.TargetVTChild);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetDeltaCommandColumnName, value.IsTargetDeltaCommandNull ? DBNull.Value : (object) value.TargetDeltaCommand);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetFileIdColumnName, value.IsTargetFileIdNull ? DBNull.Value : (object) value.TargetFileId);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetVersionToEndColumnName, value.IsTargetVersionToEndNull ? DBNull.Value : (object) value.TargetVersionToEnd);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.PendingParentColumnName, value.PendingParent);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.PendingChildColumnName, value.PendingChild);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.PendingCommandColumnName, value.IsPendingCommandNull ? DBNull.Value : (object) value.PendingCommand);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.HaveLocalItemColumnName, value.HaveLocalItem);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.LockStatusColumnName, value.IsLockStatusNull ? DBNull.Value : (object) value.LockStatus);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.IsBaselessColumnName, value.IsBaseless);

			// Runs the insert. The affected row count is discarded, and nothing is caught here, so
			// a database error reaches the caller as the provider's exception.
			cmd.ExecuteNonQuery();
		}
		
		#endregion

		#region UPDATE Methods		

		/// <summary>
		/// Updates a record in the database.
		/// </summary>
		public virtual bool Update(tbl_tmpMergeRow value) 
		{
			// Create the command and add parameters.
			string sqlCommand = "UPDATE [dbo].[tbl_tmpMerge] SET [SourceVersionBase]=" + _db.CreateSqlParameterName(SourceVersionBaseColumnName) + ", [SourceVersionFrom]=" + _db.CreateSqlParameterName(SourceVersionFromColumnName) + ", [SourceVersionTo]=" + _db.CreateSqlParameterName(SourceVersionToColumnName) + ", [SourceVersionToOriginal]=" + _db.CreateSqlParameterName(SourceVersionToOriginalColumnName) + ", [SourceVersionLastMerged]=" + _db.CreateSqlParameterName(SourceVersionLastMergedColumnName) + ", [SourceDeletionId]=" + _db.CreateSqlParameterName(SourceDeletionIdColumnName) + ", [SourceEncoding]=" + _db.CreateSqlParameterName(SourceEncodingColumnName) + ", [SourceVFServerItem]=" + _db.CreateSqlParameterName(SourceVFServerItemColumnName) + ", [SourceVTServerItem]=" + _db.CreateSqlParameterName(SourceVTServerItemColumnName) + ", [SourceDeltaCommand]=" + _db.CreateSqlParameterName(SourceDeltaCommandColumnName) + ", [TargetVersionTo]=" + _db.CreateSqlParameterName(TargetVersionToColumnName) + ", [TargetVersionLastMerged]=" + _db.CreateSqlParameterName(TargetVersionLastMergedColumnName) + ", [TargetDeletionId]=" + _db.CreateSqlParameterName(TargetDeletionIdColumnName) + ", [TargetEncoding]=" + _db.CreateSqlParameterName(TargetEncodingColumnName) + ", [TargetVFServerItem]=" + _db.CreateSqlParameterName(TargetVFServerItemColumnName) + ", [TargetVTParent]=" + _db.CreateSqlParameterName(TargetVTParentColumnName) + ", [TargetVTChild]=" + _db.CreateSqlParameterName(TargetVTChildColumnName) + ", [TargetDeltaCommand]=" + _db.CreateSqlParameterName(TargetDeltaCommandColumnName) + ", [TargetFileId]=" + _db.CreateSqlParameterName(TargetFileIdColumnName) + ", [TargetVersionToEnd]=" + _db.CreateSqlParameterName(TargetVersionToEndColumnName) + ", [PendingParent]=" + _db.CreateSqlParameterName(PendingParentColumnName) + ", [PendingChild]=" + _db.CreateSqlParameterName(PendingChildColumnName) + ", [PendingCommand]=" + _db.CreateSqlParameterName(PendingCommandColumnName) + ", [HaveLocalItem]=" + _db.CreateSqlParameterName(HaveLocalItemColumnName) + ", [LockStatus]=" + _db.CreateSqlParameterName(LockStatusColumnName) + ", [IsBaseless]=" + _db.CreateSqlParameterName(IsBaselessColumnName) + " WHERE [SpId]=" + _db.CreateSqlParameterName(SpIdColumnName) + " AND [SourceItemId]=" + _db.CreateSqlParameterName(SourceItemIdColumnName) + " AND [TargetItemId]=" + _db.CreateSqlParameterName(TargetItemIdColumnName) + "";
			
			// Every non-key column is overwritten from value, so stale fields on the row object
			// are written back too. The three key columns appear only in the WHERE clause, so this
			// method cannot change them.
			IDbCommand cmd = _db.CreateCommand(sqlCommand);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceVersionBaseColumnName, value.IsSourceVersionBaseNull ? DBNull.Value : (object) value.SourceVersionBase);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceVersionFromColumnName, value.IsSourceVersionFromNull ? DBNull.Value : (object) value.SourceVersionFrom);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceVersionToColumnName, value.IsSourceVersionToNull ? DBNull.Value : (object) value.SourceVersionTo);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceVersionToOriginalColumnName, value.IsSourceVersionToOriginalNull ? DBNull.Value : (object) value.SourceVersionToOriginal);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceVersionLastMergedColumnName, value.IsSourceVersionLastMergedNull ? DBNull.Value : (object) value.SourceVersionLastMerged);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceDeletionIdColumnName, value.IsSourceDeletionIdNull ? DBNull.Value : (object) value.SourceDeletionId);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceEncodingColumnName, value.IsSourceEncodingNull ? DBNull.Value : (object) value.SourceEncoding);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceVFServerItemColumnName, value.SourceVFServerItem);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceVTServerItemColumnName, value.SourceVTServerItem);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceDeltaCommandColumnName, value.IsSourceDeltaCommandNull ? DBNull.Value : (object) value.SourceDeltaCommand);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetVersionToColumnName, value.IsTargetVersionToNull ? DBNull.Value : (object) value.TargetVersionTo);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetVersionLastMergedColumnName, value.IsTargetVersionLastMergedNull ? DBNull.Value : (object) value.TargetVersionLastMerged);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetDeletionIdColumnName, value.IsTargetDeletionIdNull ? DBNull.Value : (object) value.TargetDeletionId);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetEncodingColumnName, value.IsTargetEncodingNull ? DBNull.Value : (object) value.TargetEncoding);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetVFServerItemColumnName, value.TargetVFServerItem);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetVTParentColumnName, value.TargetVTParent);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetVTChildColumnName, value.TargetVTChild);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetDeltaCommandColumnName, value.IsTargetDeltaCommandNull ? DBNull.Value : (object) value.TargetDeltaCommand);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetFileIdColumnName, value.IsTargetFileIdNull ? DBNull.Value : (object) value.TargetFileId);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetVersionToEndColumnName, value.IsTargetVersionToEndNull ? DBNull.Value : (object) value.TargetVersionToEnd);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.PendingParentColumnName, value.PendingParent);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.PendingChildColumnName, value.PendingChild);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.PendingCommandColumnName, value.IsPendingCommandNull ? DBNull.Value : (object) value.PendingCommand);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.HaveLocalItemColumnName, value.HaveLocalItem);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.LockStatusColumnName, value.IsLockStatusNull ? DBNull.Value : (object) value.LockStatus);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.IsBaselessColumnName, value.IsBaseless);

			// The key parameters are added after the SET parameters, in the same order their
			// placeholders appear in the statement text.
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SpIdColumnName, value.SpId);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceItemIdColumnName, value.SourceItemId);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetItemIdColumnName, value.TargetItemId);

			// Any nonzero affected count gives true. Zero, meaning no row had this key, gives
			// false instead of an exception.
			return (0 == cmd.ExecuteNonQuery() ? false : true);
		}
		
		/// <summary>
		/// Updates a collection of records in the datatable. These can
		/// be new, updated, or deleted records.
		/// </summary>
		public void Update(DataTable table)
		{
			// Passes true so each row is accepted after its database write. If every write
			// succeeds, the table is left with no pending changes.
			Update(table, true);
		}
		
		/// <summary>
		/// Updates a collection of records in the datatable. These can
		/// be new, updated, or deleted records.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			// This method opens no transaction and handles one row at a time. If a write throws,
			// the rows with higher indexes are already written and accepted, and the rest keep
			// their pending state.
			DataRowCollection rowCollection = table.Rows;
			
			// The DataRowCollections are caching the Count property, so must iterate in reverse order to allow deletes.
			for (int i = rowCollection.Count - 1; i >= 0; i--)
			{
				DataRow row = rowCollection[i];
			
				// An Added row becomes an insert. AcceptChanges then marks it Unchanged, so a
				// later call does not insert it again.
				if (row.RowState == DataRowState.Added)
				{
					Insert(MapRow(row));
					if (acceptChanges)
						row.AcceptChanges();
				}
				
				else if (row.RowState == DataRowState.Deleted)
				{
					// The current values of a deleted row cannot be read. RejectChanges restores
					// the row's original values so the key columns can be read for the database
					// delete.
					row.RejectChanges();
					
					// The finally block deletes the row again even if the database delete throws,
					// so the caller's pending delete stays in the table.
					try
					{
						// Extract each of the primary keys from the sub-schema.
						DeleteByPrimaryKey((int) row[SpIdColumnName], (int) row[SourceItemIdColumnName], (int) row[TargetItemIdColumnName]);
					}
					finally
					{
						row.Delete();
					}
						
					// Accepting a deleted row removes it from Rows. That is why the loop counts
					// down: removing row i leaves every lower index in place.
					if (acceptChanges)
						row.AcceptChanges();
					
				}

				else if (row.RowState == DataRowState.Modified)
				{
					// A Modified row goes through Update(tbl_tmpMergeRow), and its false result
					// for an unmatched key is ignored, so the row is still accepted. Unchanged
					// rows match no branch and are skipped.
					Update(MapRow(row));
					if (acceptChanges)
						row.AcceptChanges();
				}
			}
		}
		
		#endregion
				
		#region DELETE Methods
	
		/// <summary>
		/// Deletes a record from the database by the value.
		/// </summary>
		public bool Delete(tbl_tmpMergeRow value)
		{
			// Only the three key properties of value are used; its other fields do not affect
			// which row is deleted.
			return DeleteByPrimaryKey(value.SpId, value.SourceItemId, value.TargetItemId);
		}
		
		/// <summary>
		/// Deletes a record from the database by primary key.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int spId, int sourceItemId, int targetItemId)
		{
			// Same key filter as GetByPrimaryKey and Update, with the placeholders bound by the
			// AddParameter calls below.
			string whereSql = "[SpId]=" + _db.CreateSqlParameterName(SpIdColumnName) + " AND [SourceItemId]=" + _db.CreateSqlParameterName(SourceItemIdColumnName) + " AND [TargetItemId]=" + _db.CreateSqlParameterName(TargetItemIdColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SpIdColumnName, spId);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.SourceItemIdColumnName, sourceItemId);
			AddParameter(cmd, tbl_tmpMergeCollection_Base.TargetItemIdColumnName, targetItemId);
			// True when the database reports at least one deleted row, false when no row had this
			// key.
			return 0 < cmd.ExecuteNonQuery();
		}
				
		/// <summary>
		/// Deletes a set of records from the database, depending on the where filter.
		/// If you specify an empty filter all records will be deleted from the database.
		/// </summary>
		public int Delete(string whereSql)
		{
			// whereSql goes into the statement as text and no parameters are added, so it cannot
			// use placeholders. The result is the provider's affected row count.
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			return cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Creates a command that allows a range of records to be deleted in the database.
		/// </summary>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sqlCommand = "DELETE FROM [dbo].[tbl_tmpMerge]";
			if( whereSql != null && whereSql.Length > 0 )
				sqlCommand = sqlCommand + " WHERE " + whereSql;
			return _db.CreateCommand(sqlCommand);
		}

		/// <summary>
		/// Deletes all records from the database.
		/// </summary>
		public int DeleteAll()
		{
			// An empty filter makes CreateDeleteCommand emit DELETE with no WHERE clause, which
			// removes every row of the table.
			return Delete("");
		}
		
		#endregion
	
		#region Mapping Functions
		
		/// <summary>
		/// Maps the data of a reader to an array of tbl_tmpMergeRow objects.
		/// </summary>
		protected tbl_tmpMergeRow[] MapRecords(IDbCommand command)
		{
			// The using block closes the reader once mapping finishes or throws; the returned
			// array is already fully built by then.
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}
		
		/// <summary>
		/// Maps the data of the current query of a reader to an array of tbl_tmpMergeRow objects.
		/// </summary>
		protected tbl_tmpMergeRow[] MapRecords(IDataReader reader)
		{
			// -1 asks for no total. With length int.MaxValue the loop reads to the end of the
			// results anyway.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Maps a range data of the current query of a reader to an array of tbl_tmpMergeRow objects.
		/// </summary>
		protected virtual tbl_tmpMergeRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Both checks run before the reader is touched, so bad arguments leave its position
			// unchanged.
			if( startIndex < 0 )
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if( length < 0 )
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			// Ordinals are looked up by name once, before the loop, and reused for every row.
			// Column order in the results does not matter here, but all 29 columns must be present
			// or the lookup fails before any row is read.
			int orginalSpId = reader.GetOrdinal(SpIdColumnName);
			int orginalSourceItemId = reader.GetOrdinal(SourceItemIdColumnName);
			int orginalSourceVersionBase = reader.GetOrdinal(SourceVersionBaseColumnName);
			int orginalSourceVersionFrom = reader.GetOrdinal(SourceVersionFromColumnName);
			int orginalSourceVersionTo = reader.GetOrdinal(SourceVersionToColumnName);
			int orginalSourceVersionToOriginal = reader.GetOrdinal(SourceVersionToOriginalColumnName);
			int orginalSourceVersionLastMerged = reader.GetOrdinal(SourceVersionLastMergedColumnName);
			int orginalSourceDeletionId = reader.GetOrdinal(SourceDeletionIdColumnName);
			int orginalSourceEncoding = reader.GetOrdinal(SourceEncodingColumnName);
			int orginalSourceVFServerItem = reader.GetOrdinal(SourceVFServerItemColumnName);
			int orginalSourceVTServerItem = reader.GetOrdinal(SourceVTServerItemColumnName);
			int orginalSourceDeltaCommand = reader.GetOrdinal(SourceDeltaCommandColumnName);
			int orginalTargetItemId = reader.GetOrdinal(TargetItemIdColumnName);
			int orginalTargetVersionTo = reader.GetOrdinal(TargetVersionToColumnName);
			int orginalTargetVersionLastMerged = reader.GetOrdinal(TargetVersionLastMergedColumnName);
			int orginalTargetDeletionId = reader.GetOrdinal(TargetDeletionIdColumnName);
			int orginalTargetEncoding = reader.GetOrdinal(TargetEncodingColumnName);
			int orginalTargetVFServerItem = reader.GetOrdinal(TargetVFServerItemColumnName);
			int orginalTargetVTParent = reader.GetOrdinal(TargetVTParentColumnName);
			int orginalTargetVTChild = reader.GetOrdinal(TargetVTChildColumnName);
			int orginalTargetDeltaCommand = reader.GetOrdinal(TargetDeltaCommandColumnName);
			int orginalTargetFileId = reader.GetOrdinal(TargetFileIdColumnName);
			int orginalTargetVersionToEnd = reader.GetOrdinal(TargetVersionToEndColumnName);
			int orginalPendingParent = reader.GetOrdinal(PendingParentColumnName);
			int orginalPendingChild = reader.GetOrdinal(PendingChildColumnName);
			int orginalPendingCommand = reader.GetOrdinal(PendingCommandColumnName);
			int orginalHaveLocalItem = reader.GetOrdinal(HaveLocalItemColumnName);
			int orginalLockStatus = reader.GetOrdinal(LockStatusColumnName);
			int orginalIsBaseless = reader.GetOrdinal(IsBaselessColumnName);

			// Mapped rows collect in an untyped ArrayList and are copied into a typed array at the
			// end.
			ArrayList rValues = new ArrayList();
			// count starts at -startIndex, so it reaches 1 on the first row inside the range; the
			// first startIndex rows leave it at zero or below and are skipped.
			int count = -startIndex;
			while(reader.Read())
			{
				count++;
				// Example: startIndex 2 and length 3 over 10 rows. count runs -1, 0 for the first
				// two rows (skipped), then 1, 2, 3 for rows three to five (mapped). A length of 0
				// maps nothing, and because the break sits inside this branch, the whole result is
				// read.
				if( count > 0 && count <= length )
				{
					tbl_tmpMergeRow newObject = new tbl_tmpMergeRow();
					rValues.Add(newObject);
					// The key columns, like IsBaseless below, are converted with no DBNull check,
					// so the data must hold a value there; Convert.ToInt32 throws
					// InvalidCastException on DBNull.
					newObject.SpId = Convert.ToInt32(reader.GetValue(orginalSpId));
					newObject.SourceItemId = Convert.ToInt32(reader.GetValue(orginalSourceItemId));
					// A nullable column is set only when the reader has a value. For a null, the
					// property stays as a newly created tbl_tmpMergeRow has it.
					if( !reader.IsDBNull(orginalSourceVersionBase) )
					{
						newObject.SourceVersionBase = Convert.ToInt32(reader.GetValue(orginalSourceVersionBase));
					}
					if( !reader.IsDBNull(orginalSourceVersionFrom) )
					{
						newObject.SourceVersionFrom = Convert.ToInt32(reader.GetValue(orginalSourceVersionFrom));
					}
					if( !reader.IsDBNull(orginalSourceVersionTo) )
					{
						newObject.SourceVersionTo = Convert.ToInt32(reader.GetValue(orginalSourceVersionTo));
					}
					if( !reader.IsDBNull(orginalSourceVersionToOriginal) )
					{
						newObject.SourceVersionToOriginal = Convert.ToInt32(reader.GetValue(orginalSourceVersionToOriginal));
					}
					if( !reader.IsDBNull(orginalSourceVersionLastMerged) )
					{
						newObject.SourceVersionLastMerged = Convert.ToInt32(reader.GetValue(orginalSourceVersionLastMerged));
					}
					if( !reader.IsDBNull(orginalSourceDeletionId) )
					{
						newObject.SourceDeletionId = Convert.ToInt32(reader.GetValue(orginalSourceDeletionId));
					}
					if( !reader.IsDBNull(orginalSourceEncoding) )
					{
						newObject.SourceEncoding = Convert.ToInt32(reader.GetValue(orginalSourceEncoding));
					}
					if( !reader.IsDBNull(orginalSourceVFServerItem) )
					{
						// Text columns go through Convert.ToString, which accepts whatever
						// non-null value the reader returns.
						newObject.SourceVFServerItem = Convert.ToString(reader.GetValue(orginalSourceVFServerItem));
					}
					if( !reader.IsDBNull(orginalSourceVTServerItem) )
					{
						newObject.SourceVTServerItem = Convert.ToString(reader.GetValue(orginalSourceVTServerItem));
					}
					if( !reader.IsDBNull(orginalSourceDeltaCommand) )
					{
						newObject.SourceDeltaCommand = Convert.ToInt32(reader.GetValue(orginalSourceDeltaCommand));
					}
					newObject.TargetItemId = Convert.ToInt32(reader.GetValue(orginalTargetItemId));
					if( !reader.IsDBNull(orginalTargetVersionTo) )
					{
						newObject.TargetVersionTo = Convert.ToInt32(reader.GetValue(orginalTargetVersionTo));
					}
					if( !reader.IsDBNull(orginalTargetVersionLastMerged) )
					{
						newObject.TargetVersionLastMerged = Convert.ToInt32(reader.GetValue(orginalTargetVersionLastMerged));
					}
					if( !reader.IsDBNull(orginalTargetDeletionId) )
					{
						newObject.TargetDeletionId = Convert.ToInt32(reader.GetValue(orginalTargetDeletionId));
					}
					if( !reader.IsDBNull(orginalTargetEncoding) )
					{
						newObject.TargetEncoding = Convert.ToInt32(reader.GetValue(orginalTargetEncoding));
					}
					if( !reader.IsDBNull(orginalTargetVFServerItem) )
					{
						newObject.TargetVFServerItem = Convert.ToString(reader.GetValue(orginalTargetVFServerItem));
					}
					if( !reader.IsDBNull(orginalTargetVTParent) )
					{
						newObject.TargetVTParent = Convert.ToString(reader.GetValue(orginalTargetVTParent));
					}
					if( !reader.IsDBNull(orginalTargetVTChild) )
					{
						newObject.TargetVTChild = Convert.ToString(reader.GetValue(orginalTargetVTChild));
					}
					if( !reader.IsDBNull(orginalTargetDeltaCommand) )
					{
						newObject.TargetDeltaCommand = Convert.ToInt32(reader.GetValue(orginalTargetDeltaCommand));
					}
					if( !reader.IsDBNull(orginalTargetFileId) )
					{
						newObject.TargetFileId = Convert.ToInt32(reader.GetValue(orginalTargetFileId));
					}
					if( !reader.IsDBNull(orginalTargetVersionToEnd) )
					{
						newObject.TargetVersionToEnd = Convert.ToInt32(reader.GetValue(orginalTargetVersionToEnd));
					}
					if( !reader.IsDBNull(orginalPendingParent) )
					{
						newObject.PendingParent = Convert.ToString(reader.GetValue(orginalPendingParent));
					}
					if( !reader.IsDBNull(orginalPendingChild) )
					{
						newObject.PendingChild = Convert.ToString(reader.GetValue(orginalPendingChild));
					}
					if( !reader.IsDBNull(orginalPendingCommand) )
					{
						newObject.PendingCommand = Convert.ToInt32(reader.GetValue(orginalPendingCommand));
					}
					if( !reader.IsDBNull(orginalHaveLocalItem) )
					{
						newObject.HaveLocalItem = Convert.ToString(reader.GetValue(orginalHaveLocalItem));
					}
					if( !reader.IsDBNull(orginalLockStatus) )
					{
						newObject.LockStatus = Convert.ToInt32(reader.GetValue(orginalLockStatus));
					}
					// IsBaseless is read without a null check, which matches its AllowDBNull=false
					// column in CreateDataTable.
					newObject.IsBaseless = Convert.ToBoolean(reader.GetValue(orginalIsBaseless));
					// Reading stops once the last wanted row is mapped, unless the caller passed 0
					// to ask for a total. In that case the loop keeps reading, skipping and
					// counting every remaining row.
					if( count == length && totalRecordCount != 0 )
					{						
						break;						
					}
				}
			}
			// When a total was requested, count + startIndex is the number of rows read:
			// startIndex 2 over 10 rows ends with count 8, and 8 + 2 gives 10. If the range starts
			// past the end, say startIndex 20 over 10 rows, count ends at -10 and the total is
			// still 10. Otherwise the result is -1, since reading may have stopped early.
			totalRecordCount = ((totalRecordCount == 0) ? count + startIndex : -1);  
			// An empty range gives an empty array, never null.
			return (tbl_tmpMergeRow[]) (rValues.ToArray(typeof(tbl_tmpMergeRow)));
		}
		
		/// <summary>
		/// Maps the data of a reader to a DataTable from a passed in query string.
		/// </summary>
		protected System.Data.DataTable MapRecordsToDataTable(IDbCommand command)
		{
			// Closes the reader after loading, also when loading throws.
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Maps the data of the current query of a reader to an DataTable.
		/// </summary>
		protected System.Data.DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passes 0, unlike the array path, so a total is computed, but this overload then
			// drops it.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps a range of the data of the current query of a reader to an DataTable.
		/// </summary>
		protected virtual System.Data.DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if( startIndex < 0 )
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if( length < 0 )
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			
			// One value buffer, sized to the reader's column count, is reused for every row.
			// LoadDataRow copies the values into the new row, so later reads do not change rows
			// already loaded.
			int columnCount = reader.FieldCount;
			int count = -startIndex;
			// The columns come from CreateDataTable, and reader values are matched to them by
			// position, not by name.
			DataTable newTable = CreateDataTable();
			// BeginLoadData suspends notifications, index maintenance and constraint checks while
			// rows are added; EndLoadData below restores them once the loop ends.
			newTable.BeginLoadData();
			object[] rowValues = new object[columnCount];
			
			while(reader.Read())
			{
				count++;
				if( count > 0 && count <= length )
				{
					// GetValues fills the buffer in the reader's column order.
					reader.GetValues(rowValues);
					// The true argument accepts each loaded row, so every row in the returned
					// table starts as Unchanged. Rows the caller edits later are then seen as
					// Modified by Update(DataTable), and only rows the caller adds are seen as
					// Added.
					newTable.LoadDataRow(rowValues, true);
					// Same early-stop rule as MapRecords: reading ends after the last wanted row
					// unless the caller passed 0 for a total.
					if( count == length && totalRecordCount != 0 )
					{
						break;
					}
				}
			}
			newTable.EndLoadData();
			
			// Same formula as in MapRecords: count + startIndex rows were read when a total was
			// requested, otherwise the result is -1.
			totalRecordCount = ((totalRecordCount == 0) ? count + startIndex : -1);  
			return newTable;
		}

		/// <summary>
		/// Maps the data of a datarow to a tbl_tmpMergeRow object.
		/// </summary>
		protected virtual tbl_tmpMergeRow MapRow(DataRow row)
		{
			// Builds a row object from a DataRow by column name. Update(DataTable) uses it to turn
			// Added and Modified rows into Insert and Update calls.
			tbl_tmpMergeRow mappedObject = new tbl_tmpMergeRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			// Each column is looked up by its constant name in the row's own table, so that table
			// needs columns with exactly these names, as a table from CreateDataTable has.
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.SpIdColumnName];
			if( !row.IsNull(dataColumn) )
			{
				// The direct casts need the stored value to be exactly int here, string for text
				// columns and bool for IsBaseless, as in CreateDataTable. A cell holding a long,
				// for example, fails the cast.
				mappedObject.SpId = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.SourceItemIdColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.SourceItemId = (int) row[dataColumn];
			}
			// A null cell is skipped, so the property keeps its value from a new tbl_tmpMergeRow.
			// Insert and Update then use the IsXxxNull flags to decide whether to send DBNull.
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.SourceVersionBaseColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.SourceVersionBase = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.SourceVersionFromColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.SourceVersionFrom = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.SourceVersionToColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.SourceVersionTo = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.SourceVersionToOriginalColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.SourceVersionToOriginal = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.SourceVersionLastMergedColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.SourceVersionLastMerged = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.SourceDeletionIdColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.SourceDeletionId = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.SourceEncodingColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.SourceEncoding = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.SourceVFServerItemColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.SourceVFServerItem = (string) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.SourceVTServerItemColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.SourceVTServerItem = (string) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.SourceDeltaCommandColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.SourceDeltaCommand = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.TargetItemIdColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.TargetItemId = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.TargetVersionToColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.TargetVersionTo = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.TargetVersionLastMergedColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.TargetVersionLastMerged = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.TargetDeletionIdColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.TargetDeletionId = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.TargetEncodingColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.TargetEncoding = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.TargetVFServerItemColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.TargetVFServerItem = (string) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.TargetVTParentColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.TargetVTParent = (string) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.TargetVTChildColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.TargetVTChild = (string) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.TargetDeltaCommandColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.TargetDeltaCommand = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.TargetFileIdColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.TargetFileId = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.TargetVersionToEndColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.TargetVersionToEnd = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.PendingParentColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.PendingParent = (string) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.PendingChildColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.PendingChild = (string) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.PendingCommandColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.PendingCommand = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.HaveLocalItemColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.HaveLocalItem = (string) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.LockStatusColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.LockStatus = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns[tbl_tmpMergeCollection_Base.IsBaselessColumnName];
			if( !row.IsNull(dataColumn) )
			{
				mappedObject.IsBaseless = (bool) row[dataColumn];
			}
			// Values come from the row's current version, which is why Update(DataTable) calls
			// this only for Added and Modified rows and reads a deleted row's keys itself.
			return mappedObject;
		}
		
		#endregion
				
		#region Utility Functions
		
		/// <summary>
		/// Creates a new DataTable that matches the schema for the tbl_tmpMerge table.
		/// </summary>
		protected virtual System.Data.DataTable CreateDataTable()
		{
			// Builds the in-memory schema: column names, .NET types, non-null flags and string
			// length limits. Columns are added in the order that MapRecordsToDataTable relies on
			// when it loads reader values by position.
			System.Data.DataTable newTable = new System.Data.DataTable();
			newTable.TableName = "tbl_tmpMerge";
			
			System.Data.DataColumn newColumn;
			
			// Only the three key columns and IsBaseless refuse null; every other column accepts
			// DBNull.
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.SpIdColumnName, typeof(int));
			newColumn.AllowDBNull = false;
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.SourceItemIdColumnName, typeof(int));
			newColumn.AllowDBNull = false;
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.SourceVersionBaseColumnName, typeof(int));
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.SourceVersionFromColumnName, typeof(int));
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.SourceVersionToColumnName, typeof(int));
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.SourceVersionToOriginalColumnName, typeof(int));
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.SourceVersionLastMergedColumnName, typeof(int));
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.SourceDeletionIdColumnName, typeof(int));
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.SourceEncodingColumnName, typeof(int));
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.SourceVFServerItemColumnName, typeof(string));
			// MaxLength limits the strings this column accepts: 260 characters here, and 260 or
			// 520 for the other text columns.
			newColumn.MaxLength = 260;
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.SourceVTServerItemColumnName, typeof(string));
			newColumn.MaxLength = 260;
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.SourceDeltaCommandColumnName, typeof(int));
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.TargetItemIdColumnName, typeof(int));
			newColumn.AllowDBNull = false;
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.TargetVersionToColumnName, typeof(int));
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.TargetVersionLastMergedColumnName, typeof(int));
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.TargetDeletionIdColumnName, typeof(int));
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.TargetEncodingColumnName, typeof(int));
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.TargetVFServerItemColumnName, typeof(string));
			newColumn.MaxLength = 260;
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.TargetVTParentColumnName, typeof(string));
			newColumn.MaxLength = 520;
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.TargetVTChildColumnName, typeof(string));
			newColumn.MaxLength = 520;
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.TargetDeltaCommandColumnName, typeof(int));
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.TargetFileIdColumnName, typeof(int));
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.TargetVersionToEndColumnName, typeof(int));
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.PendingParentColumnName, typeof(string));
			newColumn.MaxLength = 520;
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.PendingChildColumnName, typeof(string));
			newColumn.MaxLength = 520;
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.PendingCommandColumnName, typeof(int));
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.HaveLocalItemColumnName, typeof(string));
			newColumn.MaxLength = 260;
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.LockStatusColumnName, typeof(int));
			newColumn = newTable.Columns.Add(tbl_tmpMergeCollection_Base.IsBaselessColumnName, typeof(bool));
			newColumn.AllowDBNull = false;
			
			// Each call returns a new, empty table, so callers never share one.
			return newTable;
		}
		
		/// <summary>
		/// Adds a new parameter to an IDbCommand.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			// Picks the DbType from the parameter name: Int32 for numeric columns, String for text
			// columns and Boolean for IsBaseless. value is passed on unchanged, including the
			// DBNull.Value that Insert and Update send for null columns.
			switch(paramName)
			{
				// The case labels are the class constants, so a name matches only if it is exactly
				// equal, case included.
				case tbl_tmpMergeCollection_Base.SpIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.SourceItemIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.SourceVersionBaseColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.SourceVersionFromColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.SourceVersionToColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.SourceVersionToOriginalColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.SourceVersionLastMergedColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.SourceDeletionIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.SourceEncodingColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.SourceVFServerItemColumnName:
					// No size or length is given for string parameters here; only the name, DbType
					// and value are passed on.
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case tbl_tmpMergeCollection_Base.SourceVTServerItemColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case tbl_tmpMergeCollection_Base.SourceDeltaCommandColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.TargetItemIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.TargetVersionToColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.TargetVersionLastMergedColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.TargetDeletionIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.TargetEncodingColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.TargetVFServerItemColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case tbl_tmpMergeCollection_Base.TargetVTParentColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case tbl_tmpMergeCollection_Base.TargetVTChildColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case tbl_tmpMergeCollection_Base.TargetDeltaCommandColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.TargetFileIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.TargetVersionToEndColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.PendingParentColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case tbl_tmpMergeCollection_Base.PendingChildColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case tbl_tmpMergeCollection_Base.PendingCommandColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.HaveLocalItemColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case tbl_tmpMergeCollection_Base.LockStatusColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case tbl_tmpMergeCollection_Base.IsBaselessColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				// Any name other than the 29 column constants throws before the command runs, so a
				// misspelled name in a new call fails at once.
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			// Returns the created parameter, although no caller in this class uses it.
			return param;
		}
		
		#endregion	
	}
}
