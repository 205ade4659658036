using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.WorkItemDB
{
	#region UpwardCacheCollection_Base Class

	/// <summary>
	/// UpwardCacheCollection_Base provides basic services for working with a database table.
	/// </summary>
	public abstract class UpwardCacheCollection_Base
	{
		/// <summary>Stores the column name for the parentid column.</summary>
		public const string ParentIDColumnName = "ParentID";
		/// <summary>Stores the column name for the spid column.</summary>
		public const string SPIDColumnName = "SPID";

		#region Constructors

		private TfsWorkItemTracking _db;

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="db"></param>
		public UpwardCacheCollection_Base(TfsWorkItemTracking db)
		{
			_db = db;
		}

		#endregion
		
		#region Abstract Methods

		/// <summary>The database context.</summary>
		protected TfsWorkItemTracking Database { get { return _db; } }

		#endregion

		#region " GetAll Methods "

		/// <summary>Gets all UpwardCache records.</summary>
		/// <returns>Array of UpwardCacheRow records.</returns>
		public virtual UpwardCacheRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>Gets all UpwardCache records.</summary>
		/// <returns>DataTable</returns>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>Creates a command to select all UpwardCache records.</summary>
		/// <returns>IDbCommand</returns>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

		#endregion

		#region " GetRow Methods "

		/// <summary>Gets a single UpwardCacheRow record.</summary>
		/// <returns>UpwardCacheRow</returns>
		public UpwardCacheRow GetRow(string whereSql)
		{
			// Passing -1 rather than 0 lets the mapping loop stop after the first row instead of
			// reading the rest to count them.
			int totalRecordCount = -1;
			UpwardCacheRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return ((0 < rows.Length) ? rows[0] : null);
		}
    
		#endregion

		#region " GetAsArray Methods "

		/// <summary>Gets UpwardCache records as an Array of UpwardCacheRow typed records.</summary>
		/// <param name="startIndex">Zero-based record number to start with.</param>
		/// <param name="length">Number of records to retrieve. Use zero to retieve all records.</param>
		/// <returns>UpwardCacheRow[]</returns>
		public UpwardCacheRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>Gets UpwardCache records as an Array of UpwardCacheRow typed records.</summary>
		/// <param name="startIndex">Zero-based record number to start with.</param>
		/// <param name="length">Number of records to retrieve. Use zero to retieve all records.</param>
		/// <param name="totalRecordCount">
		/// (null or Zero-sized array=true,nonzero=false) Indicates that the result is the total record count (not the records). 
		/// If non-zero length array, always returns -1. Non-discriptive return value.      
		/// </param>
		/// <returns>UpwardCacheRow[]</returns>
		public virtual UpwardCacheRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed when this block exits, so all rows are mapped into the
			// returned array before it closes.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) 
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		#endregion

		#region " GetAsDataTable Methods "

		/// <summary>Gets UpwardCache records as a DataTable.</summary>
		/// <param name="startIndex">Zero-based record number to start with.</param>
		/// <param name="length">Number of records to retrieve. Use zero to retieve all records.</param>
		/// <returns>DataTable</returns>
		public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>Gets UpwardCache records as a DataTable.</summary>
		/// <param name="startIndex">Zero-based record number to start with.</param>
		/// <param name="length">Number of records to retrieve. Use zero to retieve all records.</param>
		/// <param name="totalRecordCount">
		/// (null or Zero-sized array=true,nonzero=false) Indicates that the result is the total record count (not the records). 
		/// If non-zero length array, always returns -1. Non-discriptive return value.      
		/// </param>
		/// <returns>DataTable</returns>
		public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) 
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		#endregion

		#region " CreateGetCommand Methods "

		/// <summary>Creates a command to select UpwardCache records.</summary>
		/// <returns>IDbCommand</returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// SELECT * returns columns in table order; MapRecordsToDataTable loads values by
			// position, so that order must match CreateDataTable.
			string sql = "SELECT * FROM [dbo].[UpwardCache]";
			// whereSql and orderBySql are inserted verbatim; values belong in parameters, as
			// GetByPrimaryKey does. Null or empty skips the clause.
			if(whereSql != null && 0 < whereSql.Length)
				sql += " WHERE " + whereSql;
			if(orderBySql != null && 0 < orderBySql.Length)
				sql += " ORDER BY " + orderBySql;
			return _db.CreateCommand(sql);
		}

		#endregion

		#region " GetByPrimaryKey Methods "

		/// <summary>Gets a UpwardCache record using the given primary key.</summary>
		/// <returns>UpwardCacheRow</returns>
		public virtual UpwardCacheRow GetByPrimaryKey(int parentID,int spid)
		{
			// Parameter names come from the column-name constants because AddParameter accepts
			// only those two names.
			string whereSql = "[ParentID]=" + _db.CreateSqlParameterName(ParentIDColumnName) + " AND [SPID]=" + _db.CreateSqlParameterName(SPIDColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, ParentIDColumnName, parentID);
			AddParameter(cmd, SPIDColumnName, spid);
			UpwardCacheRow[] rows = MapRecords(cmd);
			// Returns null when no row matches; only the first row is used if several do.
			return ((0 < rows.Length) ? rows[0] : null);
		}

		#endregion

		#region " Insert Methods "

		/// <summary>Inserts a UpwardCache record.</summary>
		/// <param name="value">UpwardCacheRow</param>
		public virtual void Insert(UpwardCacheRow value)
		{
			string sql = @"INSERT INTO [dbo].[UpwardCache] ([ParentID], [SPID]) VALUES (" + _db.CreateSqlParameterName(ParentIDColumnName)  + ", " + _db.CreateSqlParameterName(SPIDColumnName)  + ")";
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, ParentIDColumnName, value.ParentID);
			AddParameter(cmd, SPIDColumnName, value.SPID);
			// Runs on the command's existing connection; no transaction is opened here.
			cmd.ExecuteNonQuery();
			return;
		}

		#endregion

		#region " Delete Methods "

		/// <summary>Deletes a given UpwardCache record.</summary>
		/// <param name="value">UpwardCacheRow</param>
		public bool Delete(UpwardCacheRow value)
		{
			return DeleteByPrimaryKey(value.ParentID, value.SPID);
		}

		/// <summary>Deletes UpwardCache records using the given primary key.</summary>
		public virtual bool DeleteByPrimaryKey(int parentID,int spid)
		{
			string whereSql = "[ParentID]=" + _db.CreateSqlParameterName(ParentIDColumnName) + " AND [SPID]=" + _db.CreateSqlParameterName(SPIDColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, ParentIDColumnName, parentID);
			AddParameter(cmd, SPIDColumnName, spid);
			// True when at least one row was removed, false when nothing matched.
			return (0 < cmd.ExecuteNonQuery());
		}

		/// <summary>Deletes records from the table using a given filter.</summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>Deletes all records from the table.</summary>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[UpwardCache]";
			// A null or empty filter leaves out the WHERE clause, so every row is deleted.
			if(whereSql != null && 0 < whereSql.Length)
				sql += " WHERE " + whereSql;
			return _db.CreateCommand(sql);
		}

		/// <summary>Deletes all records from the table.</summary>
		public int DeleteAll()
		{
			// Empty filter means no WHERE clause, which deletes the whole table.
			return Delete("");
		}
		#endregion

		#region " MapRecords Methods "

		/// <summary>Maps array of records from a command object.</summary>
		/// <returns>UpwardCacheRow[]</returns>
		protected UpwardCacheRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command)) 
			{
				return MapRecords(reader);
			}
		}

		/// <summary>Maps array of records from a reader.</summary>
		/// <returns>UpwardCacheRow[]</returns>
		protected UpwardCacheRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>Maps an array of records from a data reader.</summary>
		/// <param name="startIndex">Zero-based record number to start with.</param>
		/// <param name="length">Number of records to retrieve. Use zero to retieve all records.</param>
		/// <param name="totalRecordCount">
		/// (null or Zero-sized array=true,nonzero=false) Indicates that the result is the total record count (not the records). 
		/// If non-zero length array, always returns -1. Non-discriptive return value.      
		/// </param>
		/// <returns>UpwardCacheRow[]</returns>
		protected virtual UpwardCacheRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if(0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// Ordinals are looked up before reading, so a missing column throws even when the
			// result is empty.
			int _ParentIDColumnIndex = reader.GetOrdinal(ParentIDColumnName);
			int _SPIDColumnIndex = reader.GetOrdinal(SPIDColumnName);

			ArrayList recordList = new ArrayList();
			// The counter starts at -startIndex so the first wanted row reaches 1. Example:
			// startIndex 10, length 5 keeps reader rows 11 to 15.
			int currentIndex = -startIndex;
			while(reader.Read()) 
			{
				++currentIndex;
				if(0 < currentIndex && currentIndex <= length) 
				{
					UpwardCacheRow record = new UpwardCacheRow();
					recordList.Add(record);

					record.ParentID = Convert.ToInt32(reader.GetValue(_ParentIDColumnIndex));
					record.SPID = Convert.ToInt32(reader.GetValue(_SPIDColumnIndex));
							// Stops early only when the caller did not ask for a count
							// (totalRecordCount not 0). Otherwise the reader is drained so every
							// row is counted.
							if( currentIndex == length && 0 != totalRecordCount )
						break;
				}
			}

			// With 0 passed in, this gives the full row count. Example: 40 rows and startIndex 10
			// leave currentIndex at 30, and 30 + 10 = 40. Any other input returns -1.
			totalRecordCount = (0 == totalRecordCount ? currentIndex + startIndex : -1);
			return (UpwardCacheRow[])recordList.ToArray(typeof(UpwardCacheRow));
		}

		#endregion

		#region " MapRecordsToDataTable Methods "

		/// <summary>Maps a DataTable of records from a command object.</summary>
		/// <returns>DataTable</returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command)) 
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>Maps a DataTable of records from a reader.</summary>
		/// <returns>DataTable</returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Zero asks for the total count, so the whole reader is read even though the count is
			// then discarded.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>Maps a DataTable of records from a data reader.</summary>
		/// <param name="startIndex">Zero-based record number to start with.</param>
		/// <param name="length">Number of records to retrieve. Use zero to retieve all records.</param>
		/// <param name="totalRecordCount">
		/// (null or Zero-sized array=true,nonzero=false) Indicates that the result is the total record count (not the records). 
		/// If non-zero length array, always returns -1. Non-discriptive return value.      
		/// </param>
		/// <returns>DataTable</returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if(0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int colCount = reader.FieldCount;
			int currentIndex = -startIndex;
			DataTable table = CreateDataTable();
			// Suspends notifications, index maintenance and constraint checks until EndLoadData,
			// which then validates the loaded rows at once.
			table.BeginLoadData();
			object[] values = new object[colCount];
			while(reader.Read()) 
			{
				++currentIndex;
				if(0 < currentIndex && currentIndex <= length) 
				{
					// Values are copied by position, so reader column order must match the columns
					// added in CreateDataTable.
					reader.GetValues(values);
					// With true, AcceptChanges is applied, so loaded rows count as unchanged
					// rather than added.
					table.LoadDataRow(values, true);
							if( currentIndex == length && 0 != totalRecordCount )
						break;
				}
			}
			table.EndLoadData();

			totalRecordCount = (0 == totalRecordCount ? currentIndex + startIndex : -1);
			return table;
		}
		#endregion

		#region " MapRow Methods "

		/// <summary>Maps a UpwardCacheRow record from a DataRow.</summary>
		/// <returns>UpwardCacheRow</returns>
		protected virtual UpwardCacheRow MapRow(DataRow row)
		{
			UpwardCacheRow record = new UpwardCacheRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns[ParentIDColumnName];
			// A null column leaves the property at its default of 0. The cast needs the column to
			// hold Int32 values.
			if(! row.IsNull(dataColumn))
				record.ParentID = (int)row[dataColumn];

			dataColumn = dataTable.Columns[SPIDColumnName];
			if(! row.IsNull(dataColumn))
				record.SPID = (int)row[dataColumn];

			return record;
		}

		/// <summary>Creates a sample DataTable for the UpwardCache table.</summary>
		/// <returns>DataTable</returns>
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "UpwardCache";

			DataColumn parentIDColumn = table.Columns.Add(ParentIDColumnName, typeof(System.Int32));
			// Both columns are non-nullable here, so loading a null into either fails when
			// EndLoadData checks constraints.
			parentIDColumn.AllowDBNull = false;

			DataColumn sPIDColumn = table.Columns.Add(SPIDColumnName, typeof(System.Int32));
			sPIDColumn.AllowDBNull = false;

			return table;
		}

		#endregion

		#region " Parameter Methods "

		/// <summary>Adds a new parameter to a command object.</summary>
		/// <returns>IDbDataParameter</returns>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter p;

			// Only the two key columns are recognised; any other name throws ArgumentException.
			switch(paramName)
			{
				case ParentIDColumnName:
					p = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case SPIDColumnName:
					p = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}

			return p;
		}

		#endregion

	}

	#endregion

}
