using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.CodeDB
{
	///<summary>
	/// This class is the "Base" class for the <see cref="tbl_RevertToCollection"/> class.
	/// </summary>
	/// <remarks>
	/// Any changes made here will be overwritten by your custom code generator.
	/// </remarks>
	public abstract class tbl_RevertToCollection_Base
	{

		#region Constructors..
		/// <summary>
		/// Keeps the database object that every command in this collection is created and run
		/// through.
		/// </summary>
		public tbl_RevertToCollection_Base(TfsVersionControl db)
		{
			_db = db;
		}
		#endregion

		#region Data Member..

		private TfsVersionControl _db;

		#endregion

		#region Constants for column names..
		public const string WorkspaceIdColumnName = "WorkspaceId";
		public const string ParentIdColumnName = "ParentId";
		public const string ItemIdColumnName = "ItemId";
		public const string VersionRevertToColumnName = "VersionRevertTo";
		#endregion

		#region Database..
		/// <summary>
		/// Property to retrieve the database object this object is using.
		/// </summary>
		protected TfsVersionControl Database
		{
			get { return _db; }
		}
		#endregion

		#region GetAll implementation..
		/// <summary>
		/// Reads every row of tbl_RevertTo without filter or ordering, so the row order is whatever
		/// the database returns.
		/// </summary>
		public virtual tbl_RevertToRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}
		#endregion

		#region GetAsArray implementation..
		/// <summary>
		/// returns the first match or null if no match is found
		/// </summary>
		public tbl_RevertToRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			tbl_RevertToRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return (rows.Length > 0 ? rows[0] : null);
		}

		/// <summary>
		/// Gets all of the records that match the specified where clause.
		/// </summary>
		public tbl_RevertToRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// A length of int.MaxValue takes every matching row, and the -1 count means no total
			// is computed.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets a specific range of records that match the specified filter.
		/// </summary>
		public virtual tbl_RevertToRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			tbl_RevertToRow[] recordValues;
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				recordValues = MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
			return recordValues;
		}
		#endregion

		#region GetAsDataTable implementation..
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			DataTable recordValues;
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				recordValues = MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
			return recordValues;
		}
		#endregion

		#region CreateGetCommand implementation..
		/// <summary>
		/// whereSql and orderBySql are appended to the statement as given, without the keyword.
		/// Null or empty leaves out the WHERE or ORDER BY clause.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string sql = "SELECT * FROM [dbo].[tbl_RevertTo]";
			if(whereSql != null && whereSql.Length > 0)
				sql += " WHERE " + whereSql;
			if(orderBySql != null && orderBySql.Length > 0)
				sql += " ORDER BY " + orderBySql;

			return _db.CreateCommand(sql);
		}
		#endregion

		#region GetByPrimaryKey..
		/// <summary>
		/// The three key columns together identify a row. Returns null when no row matches,
		/// otherwise the first row read.
		/// </summary>
		public virtual tbl_RevertToRow GetByPrimaryKey(int workspaceId, int parentId, int itemId)
		{
			string whereSql = "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) +
							  " AND [ParentId]=" + _db.CreateSqlParameterName(ParentIdColumnName) +
							  " AND [ItemId]=" + _db.CreateSqlParameterName(ItemIdColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, WorkspaceIdColumnName, workspaceId);
			AddParameter(cmd, ParentIdColumnName, parentId);
			AddParameter(cmd, ItemIdColumnName, itemId);
			tbl_RevertToRow[] rows = MapRecords(cmd);
			return (rows.Length > 0 ? rows[0] : null);
		}

		#endregion

		#region Insert..
		/// <summary>
		/// Writes all four columns, so every key column must be set on value. Unset int properties
		/// are stored as 0.
		/// </summary>
		public virtual void Insert(tbl_RevertToRow value)
		{
			string sql = "INSERT INTO [dbo].[tbl_RevertTo] ([WorkspaceId], [ParentId], [ItemId], [VersionRevertTo]) " +
						 "VALUES (" + _db.CreateSqlParameterName(WorkspaceIdColumnName) + ", " + _db.CreateSqlParameterName(ParentIdColumnName) + ", " + _db.CreateSqlParameterName(ItemIdColumnName) + ", " + _db.CreateSqlParameterName(VersionRevertToColumnName) + ")";
			
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, WorkspaceIdColumnName, value.WorkspaceId);
			AddParameter(cmd, ParentIdColumnName, value.ParentId);
			AddParameter(cmd, ItemIdColumnName, value.ItemId);
			AddParameter(cmd, VersionRevertToColumnName, value.VersionRevertTo);

			cmd.ExecuteNonQuery();
		}
		#endregion

		#region Update..
		/// <summary>
		/// Returns true if row found in database and updated; otherwise, false.
		/// </summary>
		/// <remarks>
		/// Row is uniquely identified by its primary key.
		/// </remarks>
		public virtual bool Update(tbl_RevertToRow value)
		{
			string sql = "UPDATE [dbo].[tbl_RevertTo]" +
				" SET [VersionRevertTo]=" + _db.CreateSqlParameterName(VersionRevertToColumnName) +
				" WHERE [WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) +
				" AND [ParentId]=" + _db.CreateSqlParameterName(ParentIdColumnName) +
				" AND [ItemId]=" + _db.CreateSqlParameterName(ItemIdColumnName);

			IDbCommand cmd = _db.CreateCommand(sql);
			// Parameters are added in the order their placeholders appear in the statement, which
			// matters for providers that bind by position.
			AddParameter(cmd, VersionRevertToColumnName, value.VersionRevertTo);
			AddParameter(cmd, WorkspaceIdColumnName, value.WorkspaceId);
			AddParameter(cmd, ParentIdColumnName, value.ParentId);
			AddParameter(cmd, ItemIdColumnName, value.ItemId);

			// Any affected row count other than zero is reported as found and updated.
			return (0 != cmd.ExecuteNonQuery());
		}

		/// <param name="table">
		/// The data is taken from this table.  Accepts all changes made to this
		/// table. If the table has errors, none of the changes are made and an
		/// exception is thrown.
		/// </param>
		/// <remarks>
		/// The changes made are in a transaction, thus if one fails, all are rolled back.
		/// </remarks>
		/// <exception cref="Exception">
		/// If the table has errors, none of the changes are made and this exception is thrown.
		/// </exception>
		/// <seealso cref="Update(DataTable, bool)"/>
		public void Update(DataTable table)
		{
			Update(table, true);
		}
		
		/// <param name="table">The data is taken from this table.</param>
		/// <param name="acceptChanges">
		/// If true, accept changes is called for each row when the changes were
		/// successfully persisted to the database. In the event of an error,
		/// changes are not accepted for any of the rows.
		/// </param>
		/// <remarks>
		/// The changes made are in a transaction, thus if one fails, all are rolled back.
		/// </remarks>
		/// <exception cref="Exception">
		/// If the table has errors, none of the changes are made and this exception is thrown.
		/// </exception>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Walks backwards because AcceptChanges on a deleted row removes it from the
			// collection. Walking forwards would then skip the next row.
			for(int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
						Insert(MapRow(row));
						if(acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// Since the row still exists in the db, we need to temporarily put it back..
						row.RejectChanges();
						try
						{
							// The Original version is used so that a key edited before the delete
							// still targets the row as it was loaded.
							DeleteByPrimaryKey((int)row[WorkspaceIdColumnName, DataRowVersion.Original]
								, (int)row[ParentIdColumnName, DataRowVersion.Original]
								, (int)row[ItemIdColumnName, DataRowVersion.Original]
								);
						}
						finally
						{
							row.Delete();
						}
						if(acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Modified:
						// The result is ignored, so a modified row with no match in the database
						// is still accepted.
						Update(MapRow(row));
						if(acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}
		#endregion

		#region Delete..
		/// <summary>
		/// Returns true if record exists.
		/// </summary>
		public bool Delete(tbl_RevertToRow value)
		{
			return DeleteByPrimaryKey(value.WorkspaceId, value.ParentId, value.ItemId);
		}

		public virtual bool DeleteByPrimaryKey(int workspaceId, int parentId, int itemId)
		{
			string sql = "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) +
						  " AND [ParentId]=" + _db.CreateSqlParameterName(ParentIdColumnName) +
						  " AND [ItemId]=" + _db.CreateSqlParameterName(ItemIdColumnName);

			IDbCommand cmd = CreateDeleteCommand(sql);
			AddParameter(cmd, WorkspaceIdColumnName, workspaceId);
			AddParameter(cmd, ParentIdColumnName, parentId);
			AddParameter(cmd, ItemIdColumnName, itemId);
			// True when at least one row was removed.
			return 0 < cmd.ExecuteNonQuery();
		}
		#endregion

		#region DeleteAll(string whereSql), .Delete(), & CreateDeleteCommand()
		/// <summary>
		/// Returns the number of rows deleted. Null or empty whereSql deletes every row in the
		/// table.
		/// </summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[tbl_RevertTo]";
			if(whereSql != null && whereSql.Length > 0)
				sql += " WHERE " + whereSql;

			return _db.CreateCommand(sql);
		}

		public int DeleteAll()
		{
			// The empty filter makes CreateDeleteCommand leave out the WHERE clause, so every row
			// is removed.
			return Delete("");
		}
		#endregion
		
		#region Map DataReader to an array..
		protected tbl_RevertToRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <param name="reader">The reader is closed after the Map methods is called.</param>
		protected tbl_RevertToRow[] MapRecords(IDataReader reader)
		{
			// A count of -1 means no total is needed, so nothing is computed.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <param name="reader">The reader is closed after the Map methods is called.</param>
		protected virtual tbl_RevertToRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Negative bounds are rejected before any row is read.
			if(startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if(length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			// Ordinals are looked up once by name, so the SELECT column order does not matter. A
			// missing column throws here.
			int workspaceIdColumnOrdinal = reader.GetOrdinal(WorkspaceIdColumnName);
			int parentIdColumnOrdinal = reader.GetOrdinal(ParentIdColumnName);
			int itemIdColumnOrdinal = reader.GetOrdinal(ItemIdColumnName);
			int versionRevertToColumnOrdinal = reader.GetOrdinal(VersionRevertToColumnName);
			
			ArrayList recordValues = new ArrayList();
			// currentIndex becomes 1 on the first row of the page. For example, with startIndex 10
			// and length 5 it starts at -10, and rows 11 to 15 of the result are taken, when it is
			// 1 to 5.
			int currentIndex = -startIndex;
			while(reader.Read())
			{
				currentIndex++;
				if(currentIndex > 0 && currentIndex <= length)
				{
					tbl_RevertToRow record = new tbl_RevertToRow();
					recordValues.Add(record);
					// Convert.ToInt32 turns a DBNull value into 0.
					record.WorkspaceId = Convert.ToInt32(reader.GetValue(workspaceIdColumnOrdinal));
					record.ParentId = Convert.ToInt32(reader.GetValue(parentIdColumnOrdinal));
					record.ItemId = Convert.ToInt32(reader.GetValue(itemIdColumnOrdinal));
					record.VersionRevertTo = Convert.ToInt32(reader.GetValue(versionRevertToColumnOrdinal));
					// Stops early once the page is full, unless a total was asked for. In that
					// case the loop reads to the end.
					if(currentIndex == length && totalRecordCount != 0)
						break;
				}
			}
			// After a full read currentIndex equals the row count minus startIndex. With 30 rows
			// and startIndex 10 it ends at 20, giving a total of 30.
			totalRecordCount = (totalRecordCount == 0 ? currentIndex + startIndex : -1);
			return (tbl_RevertToRow[])(recordValues.ToArray(typeof(tbl_RevertToRow)));
		}
		#endregion
		
		#region Map DataReader to a DataTable..
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <param name="reader">The reader is closed after the Map methods is called.</param>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passing 0 asks for a total, so the whole reader is always read even though the count
			// is discarded.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <param name="reader">The reader is closed after the Map methods is called.</param>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if(length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			// GetValues copies columns by position, so the SELECT column order must match the
			// columns in CreateDataTable.
			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;
			DataTable dataTable = CreateDataTable();
			// BeginLoadData suspends constraints and notifications while rows are added, and
			// EndLoadData applies them again at the end.
			dataTable.BeginLoadData();

			object[] values = new object[fieldCount];
			while(reader.Read())
			{
				currentIndex++;
				if(currentIndex > 0 && currentIndex <= length)
				{
					reader.GetValues(values);
					// Passing true accepts each loaded row, so it starts as Unchanged rather than
					// Added.
					dataTable.LoadDataRow(values, true);
					if(currentIndex == length && totalRecordCount != 0)
						break;
				}
			}
			dataTable.EndLoadData();
			totalRecordCount = (totalRecordCount == 0 ? currentIndex + startIndex : -1);
			return dataTable;
		}
		#endregion

		#region Map DataRow to a tbl_RevertToRow..
		/// <summary>
		/// Columns that are null keep the default 0. The casts require int values, so the table
		/// must use the types set up in CreateDataTable.
		/// </summary>
		protected virtual tbl_RevertToRow MapRow(DataRow row)
		{
			tbl_RevertToRow mappedObject = new tbl_RevertToRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			dataColumn = dataTable.Columns[WorkspaceIdColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.WorkspaceId = (int)row[dataColumn];
			dataColumn = dataTable.Columns[ParentIdColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.ParentId = (int)row[dataColumn];
			dataColumn = dataTable.Columns[ItemIdColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.ItemId = (int)row[dataColumn];
			dataColumn = dataTable.Columns[VersionRevertToColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.VersionRevertTo = (int)row[dataColumn];
			return mappedObject;
		}
		#endregion
		
		#region Create DataTable Structure..
		/// <summary>
		/// Builds an empty table whose columns mirror tbl_RevertTo, all int and non-nullable.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			dataTable.TableName = "tbl_RevertTo";
			DataColumn dataColumn;
			
			dataColumn = dataTable.Columns.Add(WorkspaceIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(ParentIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(ItemIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(VersionRevertToColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			return dataTable;
		}
		#endregion
		
		#region AddParameter..
		/// <summary>
		/// Chooses the DbType by column name. A name that is not one of the four column constants
		/// throws ArgumentException.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			switch(paramName)
			{
				case WorkspaceIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case ParentIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case ItemIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case VersionRevertToColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}
		#endregion
		
	} // end of tbl_RevertToCollection_Base class
	
} // end of namespace
