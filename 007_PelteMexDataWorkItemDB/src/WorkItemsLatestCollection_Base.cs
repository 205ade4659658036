/*
 * Reads and writes rows of the [dbo].[WorkItemsLatest] table, either as WorkItemsLatestRow objects
 * or as DataTables, and sends every command through the TfsWorkItemTracking helper given to the
 * constructor. Reads build a SELECT from optional WHERE and ORDER BY fragments, then map the
 * reader either field by field into row objects or by position into a table from CreateDataTable.
 * Insert, Update and the Delete methods build parameterized commands; AddParameter picks each
 * parameter's DbType from the same names used for the SQL placeholders, so the two must stay in
 * step. Update(DataTable) replays a table's row states through Insert, Update and
 * DeleteByPrimaryKey. The paging triple startIndex, length and totalRecordCount is shared by both
 * mapping paths, and GetResultByPrimaryKey opens its own SqlClient connection instead of using the
 * helper.
 */
using System;
using System.Data;


namespace PelteMex.Data.WorkItemDB
{
	/// <summary>
	///  This class represent the properties and methods to handle WorkItemsLatestCollection_Base entity.  
	/// The table name in the database is "dbo.WorkItemsLatest".
	/// </summary>
	public abstract class WorkItemsLatestCollection_Base
	{
		/// <summary>
		/// Every later call goes through the helper kept here; nothing else sets it, so a null
		/// helper only fails at the first query or command.
		/// </summary>
		public WorkItemsLatestCollection_Base(TfsWorkItemTracking db)
		{
			_db = db;
		}
		
		/// <summary>
		/// Builds the empty table that MapRecordsToDataTable fills. LoadDataRow fills columns by
		/// position, so the order of Columns.Add calls has to match the column order that SELECT *
		/// returns from the table. Subclasses may override it to change the shape, but MapRow still
		/// looks columns up by the names used here.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dt = new DataTable();
			// This name also labels the table when it is handed back to callers of the DataTable
			// methods.
			dt.TableName = "WorkItemsLatest";
			
			DataColumn dc;
			// Database columns whose names contain spaces are added under a name without spaces,
			// and the spaced database name goes into Caption. MapRow finds these columns by the
			// space-free name, so renaming one here breaks MapRow.
			dc = dt.Columns.Add("RevisedDate", typeof(System.DateTime));
			dc.Caption = RevisedDateColumnName;
			// A null in a non-nullable column is rejected when the table checks its constraints,
			// at the latest in EndLoadData during a load.
			dc.AllowDBNull = false;
			dc = dt.Columns.Add("NotAField", typeof(System.Int32));
			dc.Caption = NotAFieldColumnName;
			dc.AllowDBNull = false;
			dc = dt.Columns.Add("ChangedDate", typeof(System.DateTime));
			dc.Caption = ChangedDateColumnName;
			dc.AllowDBNull = false;
			// Columns whose database names have no spaces use the name constant directly as the
			// column name, so the table name and database name are the same.
			dc = dt.Columns.Add(PersonIdColumnName, typeof(System.Int32));
			dc.AllowDBNull = false;
			dc = dt.Columns.Add(AreaIDColumnName, typeof(System.Int32));
			dc.AllowDBNull = false;
			dc = dt.Columns.Add(RevColumnName, typeof(System.Int32));
			dc.AllowDBNull = false;
			// State has no AllowDBNull line, so it keeps the default and accepts nulls, matching
			// the IsDBNull check in MapRecords.
			dc = dt.Columns.Add(StateColumnName, typeof(System.String));
			// String columns are capped at 256 characters; the DataTable rejects longer values put
			// into the column.
			dc.MaxLength = 256;
			dc = dt.Columns.Add(ReasonColumnName, typeof(System.String));
			dc.MaxLength = 256;
			dc = dt.Columns.Add("AssignedTo", typeof(System.String));
			dc.Caption = AssignedToColumnName;
			dc.MaxLength = 256;
			dc = dt.Columns.Add("CreatedBy", typeof(System.String));
			dc.Caption = CreatedByColumnName;
			dc.MaxLength = 256;
			dc = dt.Columns.Add(IDColumnName, typeof(System.Int32));
			dc.AllowDBNull = false;
			// Binary column stored as a byte array; it is required, and MapRecords casts it
			// straight to byte[] without a null check.
			dc = dt.Columns.Add("ChangedOrder", typeof(System.Byte[]));
			dc.Caption = ChangedOrderColumnName;
			dc.AllowDBNull = false;
			dc = dt.Columns.Add("CreatedDate", typeof(System.DateTime));
			dc.Caption = CreatedDateColumnName;
			// IterationID and the Fld columns that follow keep the default AllowDBNull, so they
			// accept nulls; the row type signals these through its Is...Null flags.
			dc = dt.Columns.Add(IterationIDColumnName, typeof(System.Int32));
			dc = dt.Columns.Add(TitleColumnName, typeof(System.String));
			dc.MaxLength = 256;
			dc = dt.Columns.Add("ChangedBy", typeof(System.String));
			dc.Caption = ChangedByColumnName;
			dc.MaxLength = 256;
			dc = dt.Columns.Add("WorkItemType", typeof(System.String));
			dc.Caption = WorkItemTypeColumnName;
			dc.MaxLength = 256;
			dc = dt.Columns.Add(Fld10002ColumnName, typeof(System.DateTime));
			dc = dt.Columns.Add(Fld10003ColumnName, typeof(System.DateTime));
			dc = dt.Columns.Add(Fld10005ColumnName, typeof(System.DateTime));
			dc = dt.Columns.Add(Fld10008ColumnName, typeof(System.DateTime));
			dc = dt.Columns.Add(Fld10010ColumnName, typeof(System.Int32));
			dc = dt.Columns.Add(Fld10011ColumnName, typeof(System.String));
			dc.MaxLength = 256;
			dc = dt.Columns.Add(Fld10012ColumnName, typeof(System.String));
			dc.MaxLength = 256;
			dc = dt.Columns.Add(Fld10013ColumnName, typeof(System.String));
			dc.MaxLength = 256;
			dc = dt.Columns.Add(Fld10014ColumnName, typeof(System.String));
			dc.MaxLength = 256;
			dc = dt.Columns.Add(Fld10015ColumnName, typeof(System.String));
			dc.MaxLength = 256;
			dc = dt.Columns.Add(Fld10016ColumnName, typeof(System.String));
			dc.MaxLength = 256;
			dc = dt.Columns.Add(Fld10017ColumnName, typeof(System.String));
			dc.MaxLength = 256;
			dc = dt.Columns.Add(Fld10009ColumnName, typeof(System.String));
			dc.MaxLength = 256;
			dc = dt.Columns.Add(Fld10001ColumnName, typeof(System.String));
			dc.MaxLength = 256;
			dc = dt.Columns.Add(Fld10006ColumnName, typeof(System.String));
			dc.MaxLength = 256;
			dc = dt.Columns.Add(Fld10007ColumnName, typeof(System.String));
			dc.MaxLength = 256;
			dc = dt.Columns.Add(Fld10004ColumnName, typeof(System.String));
			dc.MaxLength = 256;
			dc = dt.Columns.Add(Fld10020ColumnName, typeof(System.Double));
			dc = dt.Columns.Add(Fld10021ColumnName, typeof(System.Double));
			dc = dt.Columns.Add(Fld10022ColumnName, typeof(System.Double));
			dc = dt.Columns.Add(Fld10023ColumnName, typeof(System.DateTime));
			dc = dt.Columns.Add(Fld10024ColumnName, typeof(System.DateTime));
			dc = dt.Columns.Add(Fld10025ColumnName, typeof(System.String));
			dc.MaxLength = 256;
			dc = dt.Columns.Add(Fld10018ColumnName, typeof(System.String));
			dc.MaxLength = 256;
			dc = dt.Columns.Add(Fld10019ColumnName, typeof(System.String));
			dc.MaxLength = 256;
			dc = dt.Columns.Add(Fld10027ColumnName, typeof(System.Int32));
			dc = dt.Columns.Add(Fld10026ColumnName, typeof(System.String));
			dc.MaxLength = 256;
			dc = dt.Columns.Add(Fld10028ColumnName, typeof(System.String));
			dc.MaxLength = 256;
			// Returned table has no rows and no primary key set.
			return dt;
		}
		
		#region Load by methods
	
		/// <summary>
		/// Reads every row, unpaged and unordered, into row objects.
		/// </summary>
		public virtual WorkItemsLatestRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}
					
		/// <summary>
		/// Same full read as GetAll, but the rows land in a table shaped by CreateDataTable.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		/// <summary>
		/// Passing two nulls makes CreateGetCommand emit a bare SELECT * with no WHERE or ORDER BY.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}
	
		/// <summary>
		/// Returns the first row that matches whereSql, or null when none does. With startIndex 0
		/// and length 1 the mapper keeps only the first row read, and since the count is -1 it
		/// stops reading right after it.
		/// </summary>
		public WorkItemsLatestRow GetRow(string whereSql)
		{
			// Any value other than zero tells the mapper not to count the remaining rows, so it
			// can stop early.
			int totalRecordCount = -1;
			WorkItemsLatestRow[] recordList = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return recordList.Length > 0 ? recordList[0] : null;
		}
		
		/// <summary>
		/// Unpaged form: startIndex 0 and a length of Int32.MaxValue keep every row the query
		/// returns.
		/// </summary>
		public WorkItemsLatestRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Paged read. Rows are numbered from zero in result order; those from startIndex up to
		/// startIndex + length - 1 are returned. Passing totalRecordCount as 0 asks for the full
		/// row count back in it; any other input comes back as -1.
		/// </summary>
		public virtual WorkItemsLatestRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The using block disposes the reader once mapping ends, including when mapping
			// throws.
			using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>
		/// Unpaged form of GetAsDataTable; the count is set to -1, so it is not computed.
		/// </summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Same paging rules as the array form of GetAsArray, but rows are loaded by position into
		/// the CreateDataTable shape.
		/// </summary>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>
		/// Both fragments are appended verbatim as SQL text, so callers write them against database
		/// column names, in brackets where names have spaces, such as [Changed Date] DESC. Null or
		/// empty fragments drop their clause.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string sql = @"SELECT
						*
					FROM [dbo].[WorkItemsLatest]";
			// A null or empty string leaves the WHERE clause out, and the query then returns every
			// row.
			if(whereSql != null && whereSql.Length > 0)
				sql = sql + @" WHERE " + whereSql + "";
			if(orderBySql != null && orderBySql.Length > 0)
				sql = sql + @" ORDER BY " + orderBySql;
			return _db.CreateCommand(sql);
		}
		
		/// <summary>
		/// Looks up one row by its ID through a parameter instead of pasting the value into the SQL
		/// text. Returns null when no row has that ID.
		/// </summary>
		public virtual WorkItemsLatestRow GetByPrimaryKey(int id)
		{
			// The placeholder name ID must match the parameter name AddParameter adds below;
			// IDColumnName is also the text ID.
			string whereSql = @"[ID]=" + _db.CreateSqlParameterName("ID");
			IDbCommand cmdWhere = CreateGetCommand(whereSql, null);
			// The parameter is added after the command is built, because CreateGetCommand only
			// creates the command from the SQL text.
			AddParameter(cmdWhere, IDColumnName, id);
			WorkItemsLatestRow[] recordList = MapRecords(cmdWhere);
			// The array has zero or one elements for a unique ID; any extra rows are ignored.
			return recordList.Length > 0 ? recordList[0] : null;
		}
		#endregion
		
		#region Insert methods
		
		/// <summary>
		/// Writes every field of value, including ID, as a new row. Each placeholder name in VALUES
		/// must match a name passed to AddParameter below, or AddParameter throws for an unknown
		/// name.
		/// </summary>
		public virtual void Insert(WorkItemsLatestRow value)
		{
			string sql = @"INSERT INTO [dbo].[WorkItemsLatest] (
						[Revised Date], 
						[Not A Field], 
						[Changed Date], 
						[PersonId], 
						[AreaID], 
						[Rev], 
						[State], 
						[Reason], 
						[Assigned To], 
						[Created By], 
						[ID], 
						[Changed Order], 
						[Created Date], 
						[IterationID], 
						[Title], 
						[Changed By], 
						[Work Item Type], 
						[Fld10002], 
						[Fld10003], 
						[Fld10005], 
						[Fld10008], 
						[Fld10010], 
						[Fld10011], 
						[Fld10012], 
						[Fld10013], 
						[Fld10014], 
						[Fld10015], 
						[Fld10016], 
						[Fld10017], 
						[Fld10009], 
						[Fld10001], 
						[Fld10006], 
						[Fld10007], 
						[Fld10004], 
						[Fld10020], 
						[Fld10021], 
						[Fld10022], 
						[Fld10023], 
						[Fld10024], 
						[Fld10025], 
						[Fld10018], 
						[Fld10019], 
						[Fld10027], 
						[Fld10026], 
						[Fld10028]
					) VALUES (" +_db.CreateSqlParameterName("RevisedDate") + @", 
						" + _db.CreateSqlParameterName("NotAField") + @", 
						" + _db.CreateSqlParameterName("ChangedDate") + @", 
						" + _db.CreateSqlParameterName(PersonIdColumnName) + @", 
						" + _db.CreateSqlParameterName(AreaIDColumnName) + @", 
						" + _db.CreateSqlParameterName(RevColumnName) + @", 
						" + _db.CreateSqlParameterName(StateColumnName) + @", 
						" + _db.CreateSqlParameterName(ReasonColumnName) + @", 
						" + _db.CreateSqlParameterName("AssignedTo") + @", 
						" + _db.CreateSqlParameterName("CreatedBy") + @", 
						" + _db.CreateSqlParameterName(IDColumnName) + @", 
						" + _db.CreateSqlParameterName("ChangedOrder") + @", 
						" + _db.CreateSqlParameterName("CreatedDate") + @", 
						" + _db.CreateSqlParameterName(IterationIDColumnName) + @", 
						" + _db.CreateSqlParameterName(TitleColumnName) + @", 
						" + _db.CreateSqlParameterName("ChangedBy") + @", 
						" + _db.CreateSqlParameterName("WorkItemType") + @", 
						" + _db.CreateSqlParameterName(Fld10002ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10003ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10005ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10008ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10010ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10011ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10012ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10013ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10014ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10015ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10016ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10017ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10009ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10001ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10006ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10007ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10004ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10020ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10021ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10022ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10023ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10024ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10025ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10018ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10019ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10027ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10026ColumnName) + @", 
						" + _db.CreateSqlParameterName(Fld10028ColumnName) + @"
					)";
			// The column list and VALUES list are matched by position, so adding or moving a
			// column means editing both in the same place.
			IDbCommand cmdInsert = _db.CreateCommand(sql);
			// Columns with spaces in their names use a space-free parameter name, the same one
			// CreateDataTable uses as the column name.
			AddParameter(cmdInsert, "RevisedDate", value.RevisedDate);
			AddParameter(cmdInsert, "NotAField", value.NotAField);
			AddParameter(cmdInsert, "ChangedDate", value.ChangedDate);
			AddParameter(cmdInsert, PersonIdColumnName, value.PersonId);
			AddParameter(cmdInsert, AreaIDColumnName, value.AreaID);
			AddParameter(cmdInsert, RevColumnName, value.Rev);
			AddParameter(cmdInsert, StateColumnName, value.State);
			AddParameter(cmdInsert, ReasonColumnName, value.Reason);
			AddParameter(cmdInsert, "AssignedTo", value.AssignedTo);
			AddParameter(cmdInsert, "CreatedBy", value.CreatedBy);
			AddParameter(cmdInsert, IDColumnName, value.ID);
			AddParameter(cmdInsert, "ChangedOrder", value.ChangedOrder);
			// Nullable value-type fields go through the row's Is...Null flag so a missing value is
			// sent as DBNull rather than the property's default value.
			AddParameter(cmdInsert, "CreatedDate", value.IsCreatedDateNull ? DBNull.Value : (object)value.CreatedDate);
			AddParameter(cmdInsert, IterationIDColumnName, value.IsIterationIDNull ? DBNull.Value : (object)value.IterationID);
			AddParameter(cmdInsert, TitleColumnName, value.Title);
			AddParameter(cmdInsert, "ChangedBy", value.ChangedBy);
			AddParameter(cmdInsert, "WorkItemType", value.WorkItemType);
			AddParameter(cmdInsert, Fld10002ColumnName, value.IsFld10002Null ? DBNull.Value : (object)value.Fld10002);
			AddParameter(cmdInsert, Fld10003ColumnName, value.IsFld10003Null ? DBNull.Value : (object)value.Fld10003);
			AddParameter(cmdInsert, Fld10005ColumnName, value.IsFld10005Null ? DBNull.Value : (object)value.Fld10005);
			AddParameter(cmdInsert, Fld10008ColumnName, value.IsFld10008Null ? DBNull.Value : (object)value.Fld10008);
			AddParameter(cmdInsert, Fld10010ColumnName, value.IsFld10010Null ? DBNull.Value : (object)value.Fld10010);
			// String fields have no null flag; the property value is handed straight to the
			// helper.
			AddParameter(cmdInsert, Fld10011ColumnName, value.Fld10011);
			AddParameter(cmdInsert, Fld10012ColumnName, value.Fld10012);
			AddParameter(cmdInsert, Fld10013ColumnName, value.Fld10013);
			AddParameter(cmdInsert, Fld10014ColumnName, value.Fld10014);
			AddParameter(cmdInsert, Fld10015ColumnName, value.Fld10015);
			AddParameter(cmdInsert, Fld10016ColumnName, value.Fld10016);
			AddParameter(cmdInsert, Fld10017ColumnName, value.Fld10017);
			AddParameter(cmdInsert, Fld10009ColumnName, value.Fld10009);
			AddParameter(cmdInsert, Fld10001ColumnName, value.Fld10001);
			AddParameter(cmdInsert, Fld10006ColumnName, value.Fld10006);
			AddParameter(cmdInsert, Fld10007ColumnName, value.Fld10007);
			AddParameter(cmdInsert, Fld10004ColumnName, value.Fld10004);
			AddParameter(cmdInsert, Fld10020ColumnName, value.IsFld10020Null ? DBNull.Value : (object)value.Fld10020);
			AddParameter(cmdInsert, Fld10021ColumnName, value.IsFld10021Null ? DBNull.Value : (object)value.Fld10021);
			AddParameter(cmdInsert, Fld10022ColumnName, value.IsFld10022Null ? DBNull.Value : (object)value.Fld10022);
			AddParameter(cmdInsert, Fld10023ColumnName, value.IsFld10023Null ? DBNull.Value : (object)value.Fld10023);
			AddParameter(cmdInsert, Fld10024ColumnName, value.IsFld10024Null ? DBNull.Value : (object)value.Fld10024);
			AddParameter(cmdInsert, Fld10025ColumnName, value.Fld10025);
			AddParameter(cmdInsert, Fld10018ColumnName, value.Fld10018);
			AddParameter(cmdInsert, Fld10019ColumnName, value.Fld10019);
			AddParameter(cmdInsert, Fld10027ColumnName, value.IsFld10027Null ? DBNull.Value : (object)value.Fld10027);
			AddParameter(cmdInsert, Fld10026ColumnName, value.Fld10026);
			AddParameter(cmdInsert, Fld10028ColumnName, value.Fld10028);
			// The number of affected rows is not checked, so a rejected insert shows up only as an
			// exception from the database.
			cmdInsert.ExecuteNonQuery();
		}
		#endregion

		#region Update methods
				
		/// <summary>
		/// Overwrites every column of the row whose ID equals value.ID and returns true if at least
		/// one row changed. ID only appears in the WHERE clause, so this method cannot change a
		/// row's key.
		/// </summary>
		public virtual bool Update(WorkItemsLatestRow value)
		{
			string sql = @"UPDATE [dbo].[WorkItemsLatest] SET 
						[Revised Date]=" +_db.CreateSqlParameterName("RevisedDate") + @", 
						[Not A Field]=" + _db.CreateSqlParameterName("NotAField") + @", 
						[Changed Date]=" + _db.CreateSqlParameterName("ChangedDate") + @", 
						[PersonId]=" + _db.CreateSqlParameterName(PersonIdColumnName) + @", 
						[AreaID]=" + _db.CreateSqlParameterName(AreaIDColumnName) + @", 
						[Rev]=" + _db.CreateSqlParameterName(RevColumnName) + @", 
						[State]=" + _db.CreateSqlParameterName(StateColumnName) + @", 
						[Reason]=" + _db.CreateSqlParameterName(ReasonColumnName) + @", 
						[Assigned To]=" + _db.CreateSqlParameterName("AssignedTo") + @", 
						[Created By]=" + _db.CreateSqlParameterName("CreatedBy") + @", 
						[Changed Order]=" + _db.CreateSqlParameterName("ChangedOrder") + @", 
						[Created Date]=" + _db.CreateSqlParameterName("CreatedDate") + @", 
						[IterationID]=" + _db.CreateSqlParameterName(IterationIDColumnName) + @", 
						[Title]=" + _db.CreateSqlParameterName(TitleColumnName) + @", 
						[Changed By]=" + _db.CreateSqlParameterName("ChangedBy") + @", 
						[Work Item Type]=" + _db.CreateSqlParameterName("WorkItemType") + @", 
						[Fld10002]=" + _db.CreateSqlParameterName(Fld10002ColumnName) + @", 
						[Fld10003]=" + _db.CreateSqlParameterName(Fld10003ColumnName) + @", 
						[Fld10005]=" + _db.CreateSqlParameterName(Fld10005ColumnName) + @", 
						[Fld10008]=" + _db.CreateSqlParameterName(Fld10008ColumnName) + @", 
						[Fld10010]=" + _db.CreateSqlParameterName(Fld10010ColumnName) + @", 
						[Fld10011]=" + _db.CreateSqlParameterName(Fld10011ColumnName) + @", 
						[Fld10012]=" + _db.CreateSqlParameterName(Fld10012ColumnName) + @", 
						[Fld10013]=" + _db.CreateSqlParameterName(Fld10013ColumnName) + @", 
						[Fld10014]=" + _db.CreateSqlParameterName(Fld10014ColumnName) + @", 
						[Fld10015]=" + _db.CreateSqlParameterName(Fld10015ColumnName) + @", 
						[Fld10016]=" + _db.CreateSqlParameterName(Fld10016ColumnName) + @", 
						[Fld10017]=" + _db.CreateSqlParameterName(Fld10017ColumnName) + @", 
						[Fld10009]=" + _db.CreateSqlParameterName(Fld10009ColumnName) + @", 
						[Fld10001]=" + _db.CreateSqlParameterName(Fld10001ColumnName) + @", 
						[Fld10006]=" + _db.CreateSqlParameterName(Fld10006ColumnName) + @", 
						[Fld10007]=" + _db.CreateSqlParameterName(Fld10007ColumnName) + @", 
						[Fld10004]=" + _db.CreateSqlParameterName(Fld10004ColumnName) + @", 
						[Fld10020]=" + _db.CreateSqlParameterName(Fld10020ColumnName) + @", 
						[Fld10021]=" + _db.CreateSqlParameterName(Fld10021ColumnName) + @", 
						[Fld10022]=" + _db.CreateSqlParameterName(Fld10022ColumnName) + @", 
						[Fld10023]=" + _db.CreateSqlParameterName(Fld10023ColumnName) + @", 
						[Fld10024]=" + _db.CreateSqlParameterName(Fld10024ColumnName) + @", 
						[Fld10025]=" + _db.CreateSqlParameterName(Fld10025ColumnName) + @", 
						[Fld10018]=" + _db.CreateSqlParameterName(Fld10018ColumnName) + @", 
						[Fld10019]=" + _db.CreateSqlParameterName(Fld10019ColumnName) + @", 
						[Fld10027]=" + _db.CreateSqlParameterName(Fld10027ColumnName) + @", 
						[Fld10026]=" + _db.CreateSqlParameterName(Fld10026ColumnName) + @", 
						[Fld10028]=" + _db.CreateSqlParameterName(Fld10028ColumnName) + @"
						WHERE [ID]=" + _db.CreateSqlParameterName("ID");
			
			// Parameters are added in the SET order, with ID last, but they are matched to
			// placeholders by name.
			IDbCommand cmdUpdate = _db.CreateCommand(sql);
			AddParameter(cmdUpdate, "RevisedDate", value.RevisedDate);
			AddParameter(cmdUpdate, "NotAField", value.NotAField);
			AddParameter(cmdUpdate, "ChangedDate", value.ChangedDate);
			AddParameter(cmdUpdate, PersonIdColumnName, value.PersonId);
			AddParameter(cmdUpdate, AreaIDColumnName, value.AreaID);
			AddParameter(cmdUpdate, RevColumnName, value.Rev);
			AddParameter(cmdUpdate, StateColumnName, value.State);
			AddParameter(cmdUpdate, ReasonColumnName, value.Reason);
			AddParameter(cmdUpdate, "AssignedTo", value.AssignedTo);
			AddParameter(cmdUpdate, "CreatedBy", value.CreatedBy);
			AddParameter(cmdUpdate, "ChangedOrder", value.ChangedOrder);
			AddParameter(cmdUpdate, "CreatedDate", value.IsCreatedDateNull ? DBNull.Value : (object)value.CreatedDate);
			AddParameter(cmdUpdate, IterationIDColumnName, value.IsIterationIDNull ? DBNull.Value : (object)value.IterationID);
			AddParameter(cmdUpdate, TitleColumnName, value.Title);
			AddParameter(cmdUpdate, "ChangedBy", value.ChangedBy);
			AddParameter(cmdUpdate, "WorkItemType", value.WorkItemType);
			AddParameter(cmdUpdate, Fld10002ColumnName, value.IsFld10002Null ? DBNull.Value : (object)value.Fld10002);
			AddParameter(cmdUpdate, Fld10003ColumnName, value.IsFld10003Null ? DBNull.Value : (object)value.Fld10003);
			AddParameter(cmdUpdate, Fld10005ColumnName, value.IsFld10005Null ? DBNull.Value : (object)value.Fld10005);
			AddParameter(cmdUpdate, Fld10008ColumnName, value.IsFld10008Null ? DBNull.Value : (object)value.Fld10008);
			AddParameter(cmdUpdate, Fld10010ColumnName, value.IsFld10010Null ? DBNull.Value : (object)value.Fld10010);
			AddParameter(cmdUpdate, Fld10011ColumnName, value.Fld10011);
			AddParameter(cmdUpdate, Fld10012ColumnName, value.Fld10012);
			AddParameter(cmdUpdate, Fld10013ColumnName, value.Fld10013);
			AddParameter(cmdUpdate, Fld10014ColumnName, value.Fld10014);
			AddParameter(cmdUpdate, Fld10015ColumnName, value.Fld10015);
			AddParameter(cmdUpdate, Fld10016ColumnName, value.Fld10016);
			AddParameter(cmdUpdate, Fld10017ColumnName, value.Fld10017);
			AddParameter(cmdUpdate, Fld10009ColumnName, value.Fld10009);
			AddParameter(cmdUpdate, Fld10001ColumnName, value.Fld10001);
			AddParameter(cmdUpdate, Fld10006ColumnName, value.Fld10006);
			AddParameter(cmdUpdate, Fld10007ColumnName, value.Fld10007);
			AddParameter(cmdUpdate, Fld10004ColumnName, value.Fld10004);
			AddParameter(cmdUpdate, Fld10020ColumnName, value.IsFld10020Null ? DBNull.Value : (object)value.Fld10020);
			AddParameter(cmdUpdate, Fld10021ColumnName, value.IsFld10021Null ? DBNull.Value : (object)value.Fld10021);
			AddParameter(cmdUpdate, Fld10022ColumnName, value.IsFld10022Null ? DBNull.Value : (object)value.Fld10022);
			AddParameter(cmdUpdate, Fld10023ColumnName, value.IsFld10023Null ? DBNull.Value : (object)value.Fld10023);
			AddParameter(cmdUpdate, Fld10024ColumnName, value.IsFld10024Null ? DBNull.Value : (object)value.Fld10024);
			AddParameter(cmdUpdate, Fld10025ColumnName, value.Fld10025);
			AddParameter(cmdUpdate, Fld10018ColumnName, value.Fld10018);
			AddParameter(cmdUpdate, Fld10019ColumnName, value.Fld10019);
			AddParameter(cmdUpdate, Fld10027ColumnName, value.IsFld10027Null ? DBNull.Value : (object)value.Fld10027);
			AddParameter(cmdUpdate, Fld10026ColumnName, value.Fld10026);
			AddParameter(cmdUpdate, Fld10028ColumnName, value.Fld10028);
			// Supplies the WHERE [ID] value; without it the command would have a placeholder with
			// no value.
			AddParameter(cmdUpdate, IDColumnName, value.ID);
			// Returns false when no row has this ID; nothing is inserted in that case.
			return cmdUpdate.ExecuteNonQuery() != 0;
		}

		///<summary>
		/// Update all changes to the storage, table must have primary key.
		///</summary>
		public void Update(DataTable table)
		{
			// Accepts the table's changes after each row is written.
			Update(table, true);
		}
		
		///<summary>
		/// Update changes to the database, based on the state of the table rows.  If acceptChanges is true the table changes are accepted if all updates are successful. If false the caller must accept the changes
		///</summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			// Expects a table with the CreateDataTable shape, since MapRow and the ID lookup below
			// read columns by those names.
			DataRowCollection rowCollection = table.Rows;
			
			// Walks from the last row to the first because accepting a deleted row removes it from
			// Rows; going backward keeps the indexes of the rows still to visit valid. Each row is
			// its own command, so if one throws, the loop stops and rows already handled keep
			// their changes.
			for (int i = rowCollection.Count - 1; i >= 0; i--)
			{
				
				DataRow dataRow = rowCollection[i];
				switch(dataRow.RowState)
				{
				// A new row becomes an INSERT of all its current values.
				case DataRowState.Added:
					Insert(MapRow(dataRow));
					if(acceptChanges) dataRow.AcceptChanges();
					break;
				case DataRowState.Deleted:
					// Values of a row marked deleted cannot be read, so RejectChanges restores
					// them long enough to read the ID. For a row edited before it was deleted,
					// this also brings back its original values.
					dataRow.RejectChanges();
					try
					{
						// The ID column is required and typed Int32, so the value unboxes directly
						// to int.
						DeleteByPrimaryKey((int)dataRow[IDColumnName]);
					}
					finally
					{
						// Runs even when the delete throws, so the row is always marked deleted
						// again and is not left in its restored state.
						dataRow.Delete();
					}
					// AcceptChanges on a deleted row removes it from the table, which is why the
					// loop runs backward.
					if(acceptChanges) dataRow.AcceptChanges();
					break;
				// An edited row becomes a full-column UPDATE keyed on its ID. Unchanged and
				// detached rows match no case and are skipped.
				case DataRowState.Modified:
					Update(MapRow(dataRow));
					if(acceptChanges) dataRow.AcceptChanges();
					break;
				}
			}
		}
		
		
		#endregion
		
		#region Delete methods
		
		/// <summary>
		/// Uses only value.ID; the other fields of value play no part.
		/// </summary>
		public bool Delete(WorkItemsLatestRow value)
		{
			return DeleteByPrimaryKey(value.ID);
		}

		/// <summary>
		/// Removes the row with this ID and returns true when at least one row was deleted.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int id)
		{
			string whereSql = @"[ID]=" + _db.CreateSqlParameterName("ID");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, IDColumnName, id);			
			// Returns false when no row had that ID, rather than throwing.
			return cmd.ExecuteNonQuery() > 0;
		}
		
		/// <summary>
		/// Deletes every row matching the raw SQL fragment and returns how many were removed. A
		/// null or empty fragment deletes every row in the table.
		/// </summary>
		public int Delete(string whereSql)
		{
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			return cmd.ExecuteNonQuery();
		}
			
		/// <summary>
		/// Like CreateGetCommand, the fragment is appended verbatim after WHERE.
		/// </summary>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = @"DELETE FROM [dbo].[WorkItemsLatest]";
			// Leaving out the WHERE clause here is what makes DeleteAll remove every row.
			if(whereSql != null && whereSql.Length > 0)
				sql = sql + @" WHERE " + whereSql + "";
			return _db.CreateCommand(sql);
		}	

		/// <summary>
		/// Returns the number of rows removed.
		/// </summary>
		public int DeleteAll()
		{
			// The cast is needed because both Delete(WorkItemsLatestRow) and Delete(string) accept
			// null; it selects the string overload and so drops the WHERE clause.
			return Delete((string)null);
		}
		#endregion
		
		#region Mapping functions

		/// <summary>
		/// Runs the command and maps every row, disposing the reader when mapping ends.
		/// </summary>
		protected WorkItemsLatestRow[] MapRecords(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}			
		}
		
		protected WorkItemsLatestRow[] MapRecords(IDataReader reader)
		{
			// Passing -1 skips the full count; with length Int32.MaxValue every row is mapped
			// anyway.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Maps the slice of rows from startIndex to startIndex + length - 1, counting from zero. A
		/// length of 0 returns an empty array. A totalRecordCount of 0 makes the loop read to the
		/// end and return the number of rows read; any other input returns -1.
		/// </summary>
		protected virtual WorkItemsLatestRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// A negative start would shift the window below the first row, so it is rejected up
			// front.
			if(startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if(length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			// Ordinals are looked up once, by database column name, before the loop, so a column
			// missing from the result fails here before any row is read.
			int indexRevisedDate = reader.GetOrdinal(RevisedDateColumnName);
			int indexNotAField = reader.GetOrdinal(NotAFieldColumnName);
			int indexChangedDate = reader.GetOrdinal(ChangedDateColumnName);
			int indexPersonId = reader.GetOrdinal(PersonIdColumnName);
			int indexAreaID = reader.GetOrdinal(AreaIDColumnName);
			int indexRev = reader.GetOrdinal(RevColumnName);
			int indexState = reader.GetOrdinal(StateColumnName);
			int indexReason = reader.GetOrdinal(ReasonColumnName);
			int indexAssignedTo = reader.GetOrdinal(AssignedToColumnName);
			int indexCreatedBy = reader.GetOrdinal(CreatedByColumnName);
			int indexID = reader.GetOrdinal(IDColumnName);
			int indexChangedOrder = reader.GetOrdinal(ChangedOrderColumnName);
			int indexCreatedDate = reader.GetOrdinal(CreatedDateColumnName);
			int indexIterationID = reader.GetOrdinal(IterationIDColumnName);
			int indexTitle = reader.GetOrdinal(TitleColumnName);
			int indexChangedBy = reader.GetOrdinal(ChangedByColumnName);
			int indexWorkItemType = reader.GetOrdinal(WorkItemTypeColumnName);
			int indexFld10002 = reader.GetOrdinal(Fld10002ColumnName);
			int indexFld10003 = reader.GetOrdinal(Fld10003ColumnName);
			int indexFld10005 = reader.GetOrdinal(Fld10005ColumnName);
			int indexFld10008 = reader.GetOrdinal(Fld10008ColumnName);
			int indexFld10010 = reader.GetOrdinal(Fld10010ColumnName);
			int indexFld10011 = reader.GetOrdinal(Fld10011ColumnName);
			int indexFld10012 = reader.GetOrdinal(Fld10012ColumnName);
			int indexFld10013 = reader.GetOrdinal(Fld10013ColumnName);
			int indexFld10014 = reader.GetOrdinal(Fld10014ColumnName);
			int indexFld10015 = reader.GetOrdinal(Fld10015ColumnName);
			int indexFld10016 = reader.GetOrdinal(Fld10016ColumnName);
			int indexFld10017 = reader.GetOrdinal(Fld10017ColumnName);
			int indexFld10009 = reader.GetOrdinal(Fld10009ColumnName);
			int indexFld10001 = reader.GetOrdinal(Fld10001ColumnName);
			int indexFld10006 = reader.GetOrdinal(Fld10006ColumnName);
			int indexFld10007 = reader.GetOrdinal(Fld10007ColumnName);
			int indexFld10004 = reader.GetOrdinal(Fld10004ColumnName);
			int indexFld10020 = reader.GetOrdinal(Fld10020ColumnName);
			int indexFld10021 = reader.GetOrdinal(Fld10021ColumnName);
			int indexFld10022 = reader.GetOrdinal(Fld10022ColumnName);
			int indexFld10023 = reader.GetOrdinal(Fld10023ColumnName);
			int indexFld10024 = reader.GetOrdinal(Fld10024ColumnName);
			int indexFld10025 = reader.GetOrdinal(Fld10025ColumnName);
			int indexFld10018 = reader.GetOrdinal(Fld10018ColumnName);
			int indexFld10019 = reader.GetOrdinal(Fld10019ColumnName);
			int indexFld10027 = reader.GetOrdinal(Fld10027ColumnName);
			int indexFld10026 = reader.GetOrdinal(Fld10026ColumnName);
			int indexFld10028 = reader.GetOrdinal(Fld10028ColumnName);
			// ArrayList collects the rows untyped; the typed array is made only at the end.
			System.Collections.ArrayList recordList = new System.Collections.ArrayList();
			
			// Starts at minus startIndex so the counter reaches 1 on the first row to keep. With
			// startIndex 10 the first ten rows bring it to 0, and the eleventh row, index 10, gets
			// 1.
			int currentIndex = 0 - startIndex;
			
			while(reader.Read())
			{
				currentIndex++;
				// Keeps rows whose counter is from 1 through length. With startIndex 10 and length
				// 5, rows at indexes 10 to 14 are mapped and the others are only read past.
				if(currentIndex >= 1 && currentIndex <= length) 
				{
					// The record is added to the list before its fields are set, so it is already
					// in the list if a conversion below throws.
					WorkItemsLatestRow record = new WorkItemsLatestRow();
					recordList.Add(record);
					
					// Required columns are converted without a null check; the columns with
					// IsDBNull checks below leave the record's property untouched when the
					// database holds null.
					record.RevisedDate = Convert.ToDateTime(reader.GetValue(indexRevisedDate));
					record.NotAField = Convert.ToInt32(reader.GetValue(indexNotAField));
					record.ChangedDate = Convert.ToDateTime(reader.GetValue(indexChangedDate));
					record.PersonId = Convert.ToInt32(reader.GetValue(indexPersonId));
					record.AreaID = Convert.ToInt32(reader.GetValue(indexAreaID));
					record.Rev = Convert.ToInt32(reader.GetValue(indexRev));
					if(!reader.IsDBNull(indexState))
						record.State = Convert.ToString(reader.GetValue(indexState));
					if(!reader.IsDBNull(indexReason))
						record.Reason = Convert.ToString(reader.GetValue(indexReason));
					if(!reader.IsDBNull(indexAssignedTo))
						record.AssignedTo = Convert.ToString(reader.GetValue(indexAssignedTo));
					if(!reader.IsDBNull(indexCreatedBy))
						record.CreatedBy = Convert.ToString(reader.GetValue(indexCreatedBy));
					record.ID = Convert.ToInt32(reader.GetValue(indexID));
					// The binary column is cast, not converted, so the reader must return it as
					// byte[].
					record.ChangedOrder = (byte[])reader.GetValue(indexChangedOrder);
					if(!reader.IsDBNull(indexCreatedDate))
						record.CreatedDate = Convert.ToDateTime(reader.GetValue(indexCreatedDate));
					if(!reader.IsDBNull(indexIterationID))
						record.IterationID = Convert.ToInt32(reader.GetValue(indexIterationID));
					if(!reader.IsDBNull(indexTitle))
						record.Title = Convert.ToString(reader.GetValue(indexTitle));
					if(!reader.IsDBNull(indexChangedBy))
						record.ChangedBy = Convert.ToString(reader.GetValue(indexChangedBy));
					if(!reader.IsDBNull(indexWorkItemType))
						record.WorkItemType = Convert.ToString(reader.GetValue(indexWorkItemType));
					if(!reader.IsDBNull(indexFld10002))
						record.Fld10002 = Convert.ToDateTime(reader.GetValue(indexFld10002));
					if(!reader.IsDBNull(indexFld10003))
						record.Fld10003 = Convert.ToDateTime(reader.GetValue(indexFld10003));
					if(!reader.IsDBNull(indexFld10005))
						record.Fld10005 = Convert.ToDateTime(reader.GetValue(indexFld10005));
					if(!reader.IsDBNull(indexFld10008))
						record.Fld10008 = Convert.ToDateTime(reader.GetValue(indexFld10008));
					if(!reader.IsDBNull(indexFld10010))
						record.Fld10010 = Convert.ToInt32(reader.GetValue(indexFld10010));
					if(!reader.IsDBNull(indexFld10011))
						record.Fld10011 = Convert.ToString(reader.GetValue(indexFld10011));
					if(!reader.IsDBNull(indexFld10012))
						record.Fld10012 = Convert.ToString(reader.GetValue(indexFld10012));
					if(!reader.IsDBNull(indexFld10013))
						record.Fld10013 = Convert.ToString(reader.GetValue(indexFld10013));
					if(!reader.IsDBNull(indexFld10014))
						record.Fld10014 = Convert.ToString(reader.GetValue(indexFld10014));
					if(!reader.IsDBNull(indexFld10015))
						record.Fld10015 = Convert.ToString(reader.GetValue(indexFld10015));
					if(!reader.IsDBNull(indexFld10016))
						record.Fld10016 = Convert.ToString(reader.GetValue(indexFld10016));
					if(!reader.IsDBNull(indexFld10017))
						record.Fld10017 = Convert.ToString(reader.GetValue(indexFld10017));
					if(!reader.IsDBNull(indexFld10009))
						record.Fld10009 = Convert.ToString(reader.GetValue(indexFld10009));
					if(!reader.IsDBNull(indexFld10001))
						record.Fld10001 = Convert.ToString(reader.GetValue(indexFld10001));
					if(!reader.IsDBNull(indexFld10006))
						record.Fld10006 = Convert.ToString(reader.GetValue(indexFld10006));
					if(!reader.IsDBNull(indexFld10007))
						record.Fld10007 = Convert.ToString(reader.GetValue(indexFld10007));
					if(!reader.IsDBNull(indexFld10004))
						record.Fld10004 = Convert.ToString(reader.GetValue(indexFld10004));
					if(!reader.IsDBNull(indexFld10020))
						record.Fld10020 = Convert.ToDouble(reader.GetValue(indexFld10020));
					if(!reader.IsDBNull(indexFld10021))
						record.Fld10021 = Convert.ToDouble(reader.GetValue(indexFld10021));
					if(!reader.IsDBNull(indexFld10022))
						record.Fld10022 = Convert.ToDouble(reader.GetValue(indexFld10022));
					if(!reader.IsDBNull(indexFld10023))
						record.Fld10023 = Convert.ToDateTime(reader.GetValue(indexFld10023));
					if(!reader.IsDBNull(indexFld10024))
						record.Fld10024 = Convert.ToDateTime(reader.GetValue(indexFld10024));
					if(!reader.IsDBNull(indexFld10025))
						record.Fld10025 = Convert.ToString(reader.GetValue(indexFld10025));
					if(!reader.IsDBNull(indexFld10018))
						record.Fld10018 = Convert.ToString(reader.GetValue(indexFld10018));
					if(!reader.IsDBNull(indexFld10019))
						record.Fld10019 = Convert.ToString(reader.GetValue(indexFld10019));
					if(!reader.IsDBNull(indexFld10027))
						record.Fld10027 = Convert.ToInt32(reader.GetValue(indexFld10027));
					if(!reader.IsDBNull(indexFld10026))
						record.Fld10026 = Convert.ToString(reader.GetValue(indexFld10026));
					if(!reader.IsDBNull(indexFld10028))
						record.Fld10028 = Convert.ToString(reader.GetValue(indexFld10028));
					// Stops at the last wanted row unless a full count was asked for. With
					// startIndex 10, length 5 and count -1, reading ends after the fifteenth row.
					if(currentIndex == length && totalRecordCount != 0) break;
				}
			}
			
			// Turns the counter back into rows read. For 37 rows, startIndex 10 and count 0, the
			// loop reads all 37, the counter ends at 27, and 27 + 10 gives 37. Any other input
			// becomes -1.
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : - 1;
			
			// ToArray with the element type yields a WorkItemsLatestRow[] rather than an object[],
			// and an empty array when nothing matched.
			return (WorkItemsLatestRow[])(recordList.ToArray(typeof(WorkItemsLatestRow)));
		}

		/// <summary>
		/// Table counterpart of MapRecords(IDbCommand); disposes the reader when loading ends.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}			
		}
		
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Unlike the array path this passes 0, so the loop reads every row and counts them,
			// though the count is then discarded.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Same paging and counting rules as the array version of MapRecords, but each kept row is
		/// copied by position into a table from CreateDataTable instead of being read field by
		/// field.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if(length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			
			// The values buffer is sized from the reader, so the table must have at least this
			// many columns for LoadDataRow to take it.
			int fieldCount = reader.FieldCount;
			int currentIndex = 0 - startIndex;
			
			DataTable dataTable = CreateDataTable();
			// BeginLoadData turns off notifications, index upkeep and constraint checks while rows
			// are loaded; EndLoadData turns them back on.
			dataTable.BeginLoadData();
			// One buffer serves every row; LoadDataRow copies its contents into the new row, so
			// overwriting it on the next read does not change rows already loaded.
			object[] values = new object[fieldCount];
			
			while(reader.Read())
			{
				currentIndex++;
				if(currentIndex >= 1 && currentIndex <= length) 
				{
					reader.GetValues(values);
					// Values are placed by column position, not by name. Passing true accepts each
					// row at once, so loaded rows start Unchanged and Update(DataTable) only acts
					// on later edits.
					dataTable.LoadDataRow(values, true);
					
					if(currentIndex == length && totalRecordCount != 0) break;
				}
			}
			
			// Re-enables the checks held back during loading, so a null in a required column
			// surfaces here as a constraint error.
			dataTable.EndLoadData();
			// Same count rule as the array version: rows read when the caller passed 0, otherwise
			// -1.
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : - 1;
			return dataTable;
		}

		/// <summary>
		/// Copies a DataRow of the CreateDataTable shape into a new row object, looking up each
		/// column by its table column name. Null cells leave the matching property at its default,
		/// so the Is...Null flags keep whatever a fresh row reports.
		/// </summary>
		protected virtual WorkItemsLatestRow MapRow(DataRow row)
		{
			WorkItemsLatestRow mappedObject = new WorkItemsLatestRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			
			// This looks up the space-free name CreateDataTable gives the column, not the database
			// name that the Caption holds.
			dataColumn = dataTable.Columns["RevisedDate"];
			if(!row.IsNull(dataColumn))
				mappedObject.RevisedDate = (System.DateTime)row[dataColumn];
			dataColumn = dataTable.Columns["NotAField"];
			if(!row.IsNull(dataColumn))
				mappedObject.NotAField = (System.Int32)row[dataColumn];
			dataColumn = dataTable.Columns["ChangedDate"];
			if(!row.IsNull(dataColumn))
				mappedObject.ChangedDate = (System.DateTime)row[dataColumn];
			dataColumn = dataTable.Columns[PersonIdColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.PersonId = (System.Int32)row[dataColumn];
			dataColumn = dataTable.Columns[AreaIDColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.AreaID = (System.Int32)row[dataColumn];
			dataColumn = dataTable.Columns[RevColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Rev = (System.Int32)row[dataColumn];
			dataColumn = dataTable.Columns[StateColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.State = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[ReasonColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Reason = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns["AssignedTo"];
			if(!row.IsNull(dataColumn))
				mappedObject.AssignedTo = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns["CreatedBy"];
			if(!row.IsNull(dataColumn))
				mappedObject.CreatedBy = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[IDColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.ID = (System.Int32)row[dataColumn];
			dataColumn = dataTable.Columns["ChangedOrder"];
			if(!row.IsNull(dataColumn))
				mappedObject.ChangedOrder = (System.Byte[])row[dataColumn];
			dataColumn = dataTable.Columns["CreatedDate"];
			if(!row.IsNull(dataColumn))
				mappedObject.CreatedDate = (System.DateTime)row[dataColumn];
			dataColumn = dataTable.Columns[IterationIDColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.IterationID = (System.Int32)row[dataColumn];
			dataColumn = dataTable.Columns[TitleColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Title = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns["ChangedBy"];
			if(!row.IsNull(dataColumn))
				mappedObject.ChangedBy = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns["WorkItemType"];
			if(!row.IsNull(dataColumn))
				mappedObject.WorkItemType = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10002ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10002 = (System.DateTime)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10003ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10003 = (System.DateTime)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10005ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10005 = (System.DateTime)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10008ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10008 = (System.DateTime)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10010ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10010 = (System.Int32)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10011ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10011 = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10012ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10012 = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10013ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10013 = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10014ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10014 = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10015ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10015 = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10016ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10016 = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10017ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10017 = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10009ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10009 = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10001ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10001 = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10006ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10006 = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10007ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10007 = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10004ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10004 = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10020ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10020 = (System.Double)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10021ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10021 = (System.Double)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10022ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10022 = (System.Double)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10023ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10023 = (System.DateTime)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10024ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10024 = (System.DateTime)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10025ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10025 = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10018ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10018 = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10019ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10019 = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10027ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10027 = (System.Int32)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10026ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10026 = (System.String)row[dataColumn];
			dataColumn = dataTable.Columns[Fld10028ColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Fld10028 = (System.String)row[dataColumn];
			return mappedObject;
		}
		#endregion
			
		#region Parameter functions
		/// <summary>
		/// Adds one parameter to cmd with the DbType of the column it stands for, and returns the
		/// parameter the helper created. The name is both the lookup key here and the parameter
		/// name, so it must equal the placeholder name passed to CreateSqlParameterName.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			// Case labels mix string literals, for columns whose table name has no spaces, with
			// name constants; C# accepts the constants because they are const fields.
			switch(paramName)
			{
				case "RevisedDate":
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case "NotAField":
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case "ChangedDate":
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case PersonIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case AreaIDColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case RevColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case StateColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case ReasonColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "AssignedTo":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "CreatedBy":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case IDColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case "ChangedOrder":
					// The binary column is sent as DbType.Binary and its value is passed as given.
					return _db.AddParameter(cmd, paramName, DbType.Binary, value);
				case "CreatedDate":
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case IterationIDColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case TitleColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "ChangedBy":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "WorkItemType":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case Fld10002ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case Fld10003ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case Fld10005ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case Fld10008ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case Fld10010ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case Fld10011ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case Fld10012ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case Fld10013ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case Fld10014ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case Fld10015ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case Fld10016ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case Fld10017ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case Fld10009ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case Fld10001ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case Fld10006ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case Fld10007ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case Fld10004ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case Fld10020ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Double, value);
				case Fld10021ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Double, value);
				case Fld10022ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Double, value);
				case Fld10023ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case Fld10024ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case Fld10025ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case Fld10018ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case Fld10019ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case Fld10027ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case Fld10026ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case Fld10028ColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				// Any name not listed, including the spaced database names such as Revised Date,
				// ends up here and throws.
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
		#endregion
		
		#region Direct SQL access
        // This Block is used to create String[values] instead of IDbCommand and not use anymore the TfsWorkItemTracking.cs
        protected string CreateSQLGetCommand(string whereSql, string orderBySql)
        {
            // Same SELECT text as CreateGetCommand, but returned as a string instead of a command.
            string sql = @"SELECT
						*
					FROM [dbo].[WorkItemsLatest]";
            // Null or empty fragments leave out their clause, as in CreateGetCommand.
            if (whereSql != null && whereSql.Length > 0)
                sql = sql + @" WHERE " + whereSql + "";
            if (orderBySql != null && orderBySql.Length > 0)
                sql = sql + @" ORDER BY " + orderBySql;
            return sql;
        }
        /// <summary>
        /// Fetches the row with this ID straight from the server named in Server, with a connection
        /// of its own instead of the helper. The returned table takes its columns from the result
        /// set, so it has the database column names rather than the CreateDataTable shape.
        /// </summary>
        public DataTable GetResultByPrimaryKey(int id, string Server)
        {
            
            DataTable dt = new DataTable("WorkItemsLatest");
            using (System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection())
            {
                // Fills the server and the fixed database name TfsWorkItemTracking into the
                // connection string template; the template uses Windows integrated authentication.
                myConnection.ConnectionString = String.Format(DFLT_CONN_STR, Server, "TfsWorkItemTracking");
                myConnection.Open();
                
                // The int ID is formatted straight into the SQL text rather than passed as a
                // parameter.
                string whereSql = @"[ID]=" + id;
                string query = CreateSQLGetCommand(whereSql, null );
                // Fill runs the query on the connection opened above and adds the result columns
                // and rows to dt.
                System.Data.SqlClient.SqlDataAdapter myCommand = new System.Data.SqlClient.SqlDataAdapter(query, myConnection);
                myCommand.Fill(dt);
            }
            // The using block has already closed and disposed the connection; the filled table
            // does not depend on it.
            return dt;
        }
		#endregion
		
		#region DB Helper properties
		/// <summary>
		/// Lets subclasses reach the same helper that every command in this class goes through.
		/// </summary>
		protected TfsWorkItemTracking Database
		{ 
			get
			{
				return _db;
			}
		}
		#endregion
		
		#region Column Names

        /// <summary>
        /// Constants hold the database column names, spaces included. MapRecords passes them to
        /// GetOrdinal, and those without spaces also serve as DataTable column names and parameter
        /// names.
        /// </summary>
        public const String RevisedDateColumnName = "Revised Date";
        public const String NotAFieldColumnName = "Not A Field";
        public const String ChangedDateColumnName = "Changed Date";
        public const String PersonIdColumnName = "PersonId";
        public const String AreaIDColumnName = "AreaID";
        public const String RevColumnName = "Rev";
        public const String StateColumnName = "State";
        public const String ReasonColumnName = "Reason";
        public const String AssignedToColumnName = "Assigned To";
        public const String CreatedByColumnName = "Created By";
        /// <summary>
        /// ID is the key used by GetByPrimaryKey, Update and both delete-by-key paths.
        /// </summary>
        public const String IDColumnName = "ID";
        public const String ChangedOrderColumnName = "Changed Order";
        public const String CreatedDateColumnName = "Created Date";
        public const String IterationIDColumnName = "IterationID";
        public const String TitleColumnName = "Title";
        public const String ChangedByColumnName = "Changed By";
        public const String WorkItemTypeColumnName = "Work Item Type";
        /// <summary>
        /// The Fld names are used as they stand in the database, the DataTable and the parameter
        /// names alike.
        /// </summary>
        public const String Fld10002ColumnName = "Fld10002";
        public const String Fld10003ColumnName = "Fld10003";
        public const String Fld10005ColumnName = "Fld10005";
        public const String Fld10008ColumnName = "Fld10008";
        public const String Fld10010ColumnName = "Fld10010";
        public const String Fld10011ColumnName = "Fld10011";
        public const String Fld10012ColumnName = "Fld10012";
        public const String Fld10013ColumnName = "Fld10013";
        public const String Fld10014ColumnName = "Fld10014";
        public const String Fld10015ColumnName = "Fld10015";
        public const String Fld10016ColumnName = "Fld10016";
        public const String Fld10017ColumnName = "Fld10017";
        public const String Fld10009ColumnName = "Fld10009";
        public const String Fld10001ColumnName = "Fld10001";
        public const String Fld10006ColumnName = "Fld10006";
        public const String Fld10007ColumnName = "Fld10007";
        public const String Fld10004ColumnName = "Fld10004";
        public const String Fld10020ColumnName = "Fld10020";
        public const String Fld10021ColumnName = "Fld10021";
        public const String Fld10022ColumnName = "Fld10022";
        public const String Fld10023ColumnName = "Fld10023";
        public const String Fld10024ColumnName = "Fld10024";
        public const String Fld10025ColumnName = "Fld10025";
        public const String Fld10018ColumnName = "Fld10018";
        public const String Fld10019ColumnName = "Fld10019";
        public const String Fld10027ColumnName = "Fld10027";
        public const String Fld10026ColumnName = "Fld10026";
        public const String Fld10028ColumnName = "Fld10028";
		#endregion
		
		/// <summary>
		/// Set once by the constructor and never reassigned.
		/// </summary>
		private TfsWorkItemTracking _db = null;
        /// <summary>
        /// Format template for GetResultByPrimaryKey: {0} takes the server name and {1} the
        /// database name.
        /// </summary>
        private string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security = SSPI";
	}
}
