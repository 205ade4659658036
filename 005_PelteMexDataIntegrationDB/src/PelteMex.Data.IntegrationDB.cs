namespace PelteMex.Data.IntegrationDB
{
	using System;
	using System.Data;

	#region tbl_tmp_get_nodesCollection_Base class
	///
	/// <summary>Base class to encapsulate values and behaviour specific to the tbl_tmp_get_nodes database table</summary>
	/// <remarks>Do not edit this class as any edits may be overwritten. Extend the tbl_tmp_get_nodesCollection class if you require extra functionality.</remarks>
	public abstract class tbl_tmp_get_nodesCollection_Base
	{
		public const string IdColumnName = "id";
		public const string PathColumnName = "path";
		public const string LevelColumnName = "level";
		public const string SpidColumnName = "spid";
		private TfsIntegration _db;

		public tbl_tmp_get_nodesCollection_Base(TfsIntegration db)
		{
			_db = db;
		}

		protected TfsIntegration Database
		{
			get { return _db; }
		}

		public virtual tbl_tmp_get_nodesRow[] GetAll()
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

		/// <summary>Retrieves the rows using an SQL WHERE clause</summary> 
		/// <param name="whereSql"> Example: "Unit_price &lt; 10.0 AND Number_in_stock &gt; 0"</param>
		/// <returns>Returns the first matching tbl_tmp_get_nodesRow, or null if there were no matching records.</returns>
		public tbl_tmp_get_nodesRow GetRow(string whereSql)
		{
			int totalAvailable = -1;
			tbl_tmp_get_nodesRow[] records = GetAsArray(whereSql, null, 0, 1, ref totalAvailable);
			if (records.Length > 0)
			{
				return records[0];
			}
			return null;
		}

		/// <summary>Retrieves the records using an SQL WHERE clause and an SQL ORDER BY clause.</summary> 
		/// <param name="whereSql"> Example: "Unit_price &lt; 10.0 AND Number_in_stock &gt; 0"</param>
		/// <param name="orderBySql">Example: "LastName DESC, FirstName"</param>
		/// <returns>Returns an array of tbl_tmp_get_nodesRow. If there were no matching records, 	/// an empty array is returned.</returns>
		public tbl_tmp_get_nodesRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalAvailable = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalAvailable);
		}

		/// <summary>Retrieves the records with paging support using an SQL WHERE clause and an SQL ORDER BY clause.</summary> 
		/// <param name="startIndex">Zero-based start index</param>
		/// <param name="whereSql">An SQL where clause used in the SELECT. Example: "Unit_price &lt; 10.0 AND Number_in_stock &gt; 0"</param>
		/// <param name="orderBySql">An SQL order by clause to use when retrieving the data. Example: "LastName DESC, FirstName"</param>
		/// <param name="length">The number of records to return starting at </param>
		/// <param name="totalRecordCount">An output parameter that returns the total number of records that could be returned by the query.</param>
		/// <returns>Returns an array of tbl_tmp_get_nodesRow containing the results of the query.</returns>
		public virtual tbl_tmp_get_nodesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>Retrieves the records from the database as a DataTable</summary> 
		/// <param name="whereSql"> Example: "Unit_price &lt; 10.0 AND Number_in_stock &gt; 0"</param>
		/// <param name="orderBySql">Example: "LastName DESC, FirstName"</param>
		/// <returns>Returns a DataTable. If there were no matching records, an empty 	/// table is returned (but it will still have the correct schema and table name).</returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalAvailable = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalAvailable);
		}

		/// <summary>Retrieves the records from the database with paging support as a DataTable</summary>
		/// <param name="startIndex">Zero-based start index</param>
		/// <param name="whereSql">An SQL where clause used in the SELECT. Example: "Unit_price &lt; 10.0 AND Number_in_stock &gt; 0"</param>
		/// <param name="orderBySql">An SQL order by clause to use when retrieving the data. Example: "LastName DESC, FirstName"</param>
		/// <param name="length">The number of records to return starting at </param>
		/// <param name="totalRecordCount">An output parameter that returns the total number of records that could be returned by the query.</param>
		/// <returns>Returns a DataTable containing the results of the query.</returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string sql = "SELECT * FROM [dbo].[tbl_tmp_get_nodes]";

			if (whereSql != null && whereSql.Length > 0)
				sql += " WHERE " + whereSql;

			if (orderBySql != null && orderBySql.Length > 0)
				sql += " ORDER BY " + orderBySql;

			return _db.CreateCommand(sql);
		}

		/// <summary>Inserts a new record into the underlying database</summary>
		/// <param name="value">An instance of the <see cref="tbl_tmp_get_nodesRow"/> class that must contain values for the primary key and any other fields that do not allow nulls.</param>
		public virtual void Insert(tbl_tmp_get_nodesRow value)
		{
			string cmdText =
				"INSERT INTO [dbo].[tbl_tmp_get_nodes] ([id], [path], [level], [spid]) VALUES (" + _db.CreateSqlParameterName("Id") + ", " +
				_db.CreateSqlParameterName("Path") + ", " +
				_db.CreateSqlParameterName("Level") + ", " +
				_db.CreateSqlParameterName("Spid") + ")";

			IDbCommand cmd = _db.CreateCommand(cmdText);
			AddParameter(cmd, "Id", value.Id);
			AddParameter(cmd, "Path", value.Path);
			AddParameter(cmd, "Level", value.Level);
			AddParameter(cmd, "Spid", value.IsSpidNull ? DBNull.Value : (object) value.Spid);

			cmd.ExecuteNonQuery();
		}

		/// <summary>Deletes the matching rows from the underlying database table.</summary>
		/// <param name="whereSql">An SQL WHERE clause that will be appended to the SQL DELETE statement. Example: "Unit_price &lt; 10.0 AND Number_in_stock &gt; 0"</param>
		/// <returns>Returns the number of rows that were deleted in the database.</returns>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[tbl_tmp_get_nodes]";

			if (whereSql != null && whereSql.Length > 0)
				sql += " WHERE " + whereSql;
				
			return _db.CreateCommand(sql);
		}

		/// <summary>Deletes all the rows from the underlying database table.</summary>
		public int DeleteAll()
		{
			return Delete("");
		}

		protected tbl_tmp_get_nodesRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		protected tbl_tmp_get_nodesRow[] MapRecords(IDataReader reader)
		{
			int totalAvailable = -1; // unused but required to call the overloaded method
			return MapRecords(reader, 0, Int32.MaxValue, ref totalAvailable);
		}

		protected virtual tbl_tmp_get_nodesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Sanity check for the arguments to prevent strange errors from being thrown
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			int idColumn = reader.GetOrdinal(IdColumnName);
			int pathColumn = reader.GetOrdinal(PathColumnName);
			int levelColumn = reader.GetOrdinal(LevelColumnName);
			int spidColumn = reader.GetOrdinal(SpidColumnName);
			var recordList = new System.Collections.ArrayList();
			
			// Ensure that the record we're going to return is within scope.
			// We're doing this in an odd way in order to ensure that we can determine the totalRecordCount
			// as quickly as possible but without being forced to always get a record count...
			int index = -startIndex;
			while (reader.Read())
			{
				index += 1;
				if (index > 0 && index <= length)
				{
					var record = new tbl_tmp_get_nodesRow();
					recordList.Add(record);
					
					record.Id = reader.GetGuid( idColumn );
					record.Path = Convert.ToString( reader.GetValue( pathColumn ) );
					record.Level = Convert.ToInt32( reader.GetValue( levelColumn ) );
					if (!reader.IsDBNull(spidColumn))
						record.Spid = Convert.ToInt16( reader.GetValue( spidColumn ) );
					
					// If we were asked to determine the total record count, continue this operation...
					if (index == length)
					{
						if (totalRecordCount != 0)
						{
							break; // Stop reading.
						}
						// Otherwise, just keep looping to determine total count.
					}
				}
			}
			totalRecordCount = (totalRecordCount == 0) ? index + startIndex : -1;

			return (tbl_tmp_get_nodesRow[]) recordList.ToArray(typeof(tbl_tmp_get_nodesRow));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Sanity check for the arguments to prevent strange errors from being thrown
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			int fieldCount = reader.FieldCount;
			
			// Ensure that the record we're going to return is within scope.
			// We're doing this in an odd way in order to ensure that we can determine the totalRecordCount
			// as quickly as possible but without being forced to always get a record count...
			int index = -startIndex;

			DataTable table = CreateDataTable();
			table.BeginLoadData();
			var values = new Object[fieldCount];
			while (reader.Read())
			{
				index += 1;
				if (index > 0 && index <= length)
				{
					reader.GetValues(values);
					table.LoadDataRow(values, true);

					// If we were asked to determine the total record count, continue this operation...
					if (index == length)
					{
						if (totalRecordCount != 0)
						{
							break; // Stop reading.
						}
						// Otherwise, just keep looping to determine total count.
					}
				}
			}
			table.EndLoadData();
			totalRecordCount = (totalRecordCount == 0) ? index + startIndex : -1;

			return table;
		}

		protected virtual tbl_tmp_get_nodesRow MapRow(DataRow row)
		{
			var mappedObject = new tbl_tmp_get_nodesRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns["Id"];
			if (!row.IsNull(dataColumn))
			{
				mappedObject.Id = (Guid) row[dataColumn];
			}

			dataColumn = dataTable.Columns["Path"];
			if (!row.IsNull(dataColumn))
			{
				mappedObject.Path = (string) row[dataColumn];
			}

			dataColumn = dataTable.Columns["Level"];
			if (!row.IsNull(dataColumn))
			{
				mappedObject.Level = (int) row[dataColumn];
			}

			dataColumn = dataTable.Columns["Spid"];
			if (!row.IsNull(dataColumn))
			{
				mappedObject.Spid = (short) row[dataColumn];
			}

			return mappedObject;
		}

		protected virtual DataTable CreateDataTable()
		{
			var table = new DataTable();
			table.TableName = "tbl_tmp_get_nodes";

			DataColumn column;

			column = table.Columns.Add("Id", typeof(Guid));
			column.Caption = "id";
			column.AllowDBNull = false;

			column = table.Columns.Add("Path", typeof(string));
			column.Caption = "path";
			column.MaxLength = 4000;
			column.AllowDBNull = false;

			column = table.Columns.Add("Level", typeof(int));
			column.Caption = "level";
			column.AllowDBNull = false;

			column = table.Columns.Add("Spid", typeof(short));
			column.Caption = "spid";

			return table;
		}

		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			switch (paramName)
			{
				case "Id":
				{
					param = _db.AddParameter(cmd, paramName, DbType.Guid, value);
					break;
				}
				case "Path":
				{
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				}
				case "Level":
				{
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				}
				case "Spid":
				{
					param = _db.AddParameter(cmd, paramName, DbType.Int16, value);
					break;
				}
				default:
				{
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
				}
			}
			return param;
		}		
	}
	#endregion

	#region tbl_tmp_get_nodesCollection class
	///
	/// <summary>This class is a wrapper for the tbl_tmp_get_nodes table. It enables you to select, insert and delete rows from the table.</summary>
	/// <remarks>If custom functionality is required, you can update this (and only this) class with any code that you find useful. The CodeSmith 'regenerate with changes' feature ensures that this class is not overwritten.</remarks>
	public class tbl_tmp_get_nodesCollection : tbl_tmp_get_nodesCollection_Base
	{
		internal tbl_tmp_get_nodesCollection(TfsIntegration db) : base(db) {}
	}
	#endregion

	#region tbl_sequence_idsRow_Base class
	///
	/// <summary>This is a custom class representing a row in the tbl_sequence_ids table.</summary>
	/// <remarks>Do not edit this class as any edits may be overwritten. Extend the corresponding tbl_sequence_idsRow class if you require extra properties.</remarks>
	[Serializable]
	public abstract class tbl_sequence_idsRow_Base
	{
		private	string	_name;
		private	int	_next_id;
		private	bool	_next_idNull = true;

		public tbl_sequence_idsRow_Base() { } 

		/// <summary>This property wraps the 'name' varchar(64) column in the tbl_sequence_ids table.</summary>
		public string Name
		{
			get	{ return _name; }
			set	{ _name = value; }
		}

		/// <summary>This property wraps the 'next_id' int column in the tbl_sequence_ids table.</summary>
		public int Next_id
		{
			get	
			{ 
				if (IsNext_idNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _next_id;
			}
			set	
			{ 
				_next_idNull = false;
				_next_id = value;
			}
		}

		/// <summary>Indicates that the value for <see cref="Next_id"/> in the database is DBNull.</summary>
		/// <returns>True, if the value in the database is DBNull, False if the database is storing a known value for <see cref="Next_id"/>.</returns>
		public bool IsNext_idNull
		{
			get	{ return _next_idNull; }
			set { _next_idNull = value; }
		}

		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(GetType().Name);
			sb.Append(':');
			sb.Append("  Name=");
			sb.Append((Name));
			sb.Append("  Next_id=");
			sb.Append((IsNext_idNull ? "<NULL>" : Next_id.ToString()));
			return sb.ToString();    
		}
	}
	#endregion

	#region tbl_sequence_idsRow class
	///
	/// <summary>Represents a row from the 'tbl_sequence_ids' table.</summary>
	/// <remarks>If custom functionality is required, you can update this (and only this) class with any code that you find useful. The CodeSmith 'regenerate with changes' feature ensures that this class is not overwritten.</remarks>
	[Serializable]
	public class tbl_sequence_idsRow : tbl_sequence_idsRow_Base
	{
		public tbl_sequence_idsRow() { } 
	}
	#endregion

	#region tbl_security_updatelockRow_Base class
	///
	/// <summary>This is a custom class representing a row in the tbl_security_updatelock table.</summary>
	/// <remarks>Do not edit this class as any edits may be overwritten. Extend the corresponding tbl_security_updatelockRow class if you require extra properties.</remarks>
	[Serializable]
	public abstract class tbl_security_updatelockRow_Base
	{
		private	int	_level;
		private	DateTime	_lastupdate;
		private	bool	_lastupdateNull = true;

		public tbl_security_updatelockRow_Base() { } 

		/// <summary>This property wraps the 'level' int column in the tbl_security_updatelock table.</summary>
		public int Level
		{
			get	{ return _level; }
			set	{ _level = value; }
		}

		/// <summary>This property wraps the 'lastupdate' datetime column in the tbl_security_updatelock table.</summary>
		public DateTime Lastupdate
		{
			get	
			{ 
				if (IsLastupdateNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _lastupdate;
			}
			set	
			{ 
				_lastupdateNull = false;
				_lastupdate = value;
			}
		}

		/// <summary>Indicates that the value for <see cref="Lastupdate"/> in the database is DBNull.</summary>
		/// <returns>True, if the value in the database is DBNull, False if the database is storing a known value for <see cref="Lastupdate"/>.</returns>
		public bool IsLastupdateNull
		{
			get	{ return _lastupdateNull; }
			set { _lastupdateNull = value; }
		}

		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(GetType().Name);
			sb.Append(':');
			sb.Append("  Level=");
			sb.Append((Level));
			sb.Append("  Lastupdate=");
			sb.Append((IsLastupdateNull ? "<NULL>" : Lastupdate.ToString()));
			return sb.ToString();    
		}
	}
	#endregion

	#region tbl_security_updatelockRow class
	///
	/// <summary>Represents a row from the 'tbl_security_updatelock' table.</summary>
	/// <remarks>If custom functionality is required, you can update this (and only this) class with any code that you find useful. The CodeSmith 'regenerate with changes' feature ensures that this class is not overwritten.</remarks>
	[Serializable]
	public class tbl_security_updatelockRow : tbl_security_updatelockRow_Base
	{
		public tbl_security_updatelockRow() { } 
	}
	#endregion

	#region tbl_security_permission_cacheCollection_Base class
	///
	/// <summary>Base class to encapsulate values and behaviour specific to the tbl_security_permission_cache database table</summary>
	/// <remarks>Do not edit this class as any edits may be overwritten. Extend the tbl_security_permission_cacheCollection class if you require extra functionality.</remarks>
	[Serializable]
	public abstract class tbl_security_permission_cacheCollection_Base
	{
		public const string Object_idColumnName = "object_id";
		public const string Oid_hashColumnName = "oid_hash";
		public const string Action_idColumnName = "action_id";
		public const string SidColumnName = "sid";
		public const string GrantedColumnName = "granted";
		private TfsIntegration _db;

		public tbl_security_permission_cacheCollection_Base(TfsIntegration db)
		{
			_db = db;
		}

		protected TfsIntegration Database
		{
			get { return _db; }
		}

		public virtual tbl_security_permission_cacheRow[] GetAll()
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

		/// <summary>Retrieves the rows using an SQL WHERE clause</summary> 
		/// <param name="whereSql"> Example: "Unit_price &lt; 10.0 AND Number_in_stock &gt; 0"</param>
		/// <returns>Returns the first matching tbl_security_permission_cacheRow, or null if there were no matching records.</returns>
		public tbl_security_permission_cacheRow GetRow(string whereSql)
		{
			int totalAvailable = -1;
			tbl_security_permission_cacheRow[] records = GetAsArray(whereSql, null, 0, 1, ref totalAvailable);
			if (records.Length > 0)
			{
				return records[0];
			}
			return null;
		}

		/// <summary>Retrieves the records using an SQL WHERE clause and an SQL ORDER BY clause.</summary> 
		/// <param name="whereSql"> Example: "Unit_price &lt; 10.0 AND Number_in_stock &gt; 0"</param>
		/// <param name="orderBySql">Example: "LastName DESC, FirstName"</param>
		/// <returns>Returns an array of tbl_security_permission_cacheRow. If there were no matching records, 	/// an empty array is returned.</returns>
		public tbl_security_permission_cacheRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalAvailable = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalAvailable);
		}

		/// <summary>Retrieves the records with paging support using an SQL WHERE clause and an SQL ORDER BY clause.</summary> 
		/// <param name="startIndex">Zero-based start index</param>
		/// <param name="whereSql">An SQL where clause used in the SELECT. Example: "Unit_price &lt; 10.0 AND Number_in_stock &gt; 0"</param>
		/// <param name="orderBySql">An SQL order by clause to use when retrieving the data. Example: "LastName DESC, FirstName"</param>
		/// <param name="length">The number of records to return starting at </param>
		/// <param name="totalRecordCount">An output parameter that returns the total number of records that could be returned by the query.</param>
		/// <returns>Returns an array of tbl_security_permission_cacheRow containing the results of the query.</returns>
		public virtual tbl_security_permission_cacheRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>Retrieves the records from the database as a DataTable</summary> 
		/// <param name="whereSql"> Example: "Unit_price &lt; 10.0 AND Number_in_stock &gt; 0"</param>
		/// <param name="orderBySql">Example: "LastName DESC, FirstName"</param>
		/// <returns>Returns a DataTable. If there were no matching records, an empty 	/// table is returned (but it will still have the correct schema and table name).</returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalAvailable = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalAvailable);
		}

		/// <summary>Retrieves the records from the database with paging support as a DataTable</summary>
		/// <param name="startIndex">Zero-based start index</param>
		/// <param name="whereSql">An SQL where clause used in the SELECT. Example: "Unit_price &lt; 10.0 AND Number_in_stock &gt; 0"</param>
		/// <param name="orderBySql">An SQL order by clause to use when retrieving the data. Example: "LastName DESC, FirstName"</param>
		/// <param name="length">The number of records to return starting at </param>
		/// <param name="totalRecordCount">An output parameter that returns the total number of records that could be returned by the query.</param>
		/// <returns>Returns a DataTable containing the results of the query.</returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string sql = "SELECT * FROM [dbo].[tbl_security_permission_cache]";

			if (whereSql != null && whereSql.Length > 0)
				sql += " WHERE " + whereSql;

			if (orderBySql != null && orderBySql.Length > 0)
				sql += " ORDER BY " + orderBySql;

			return _db.CreateCommand(sql);
		}

		/// <summary>Inserts a new record into the underlying database</summary>
		/// <param name="value">An instance of the <see cref="tbl_security_permission_cacheRow"/> class that must contain values for the primary key and any other fields that do not allow nulls.</param>
		public virtual void Insert(tbl_security_permission_cacheRow value)
		{
			string cmdText =
				"INSERT INTO [dbo].[tbl_security_permission_cache] ([object_id], [oid_hash], [action_id], [sid], [granted]) VALUES (" + _db.CreateSqlParameterName("Object_id") + ", " +
				_db.CreateSqlParameterName("Oid_hash") + ", " +
				_db.CreateSqlParameterName("Action_id") + ", " +
				_db.CreateSqlParameterName("Sid") + ", " +
				_db.CreateSqlParameterName("Granted") + ")";

			IDbCommand cmd = _db.CreateCommand(cmdText);
			AddParameter(cmd, "Object_id", value.Object_id);
			AddParameter(cmd, "Oid_hash", value.Oid_hash);
			AddParameter(cmd, "Action_id", value.Action_id);
			AddParameter(cmd, "Sid", value.Sid);
			AddParameter(cmd, "Granted", value.Granted);

			cmd.ExecuteNonQuery();
		}

		/// <summary>Deletes the matching rows from the underlying database table.</summary>
		/// <param name="whereSql">An SQL WHERE clause that will be appended to the SQL DELETE statement. Example: "Unit_price &lt; 10.0 AND Number_in_stock &gt; 0"</param>
		/// <returns>Returns the number of rows that were deleted in the database.</returns>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[tbl_security_permission_cache]";

			if (whereSql != null && whereSql.Length > 0)
				sql += " WHERE " + whereSql;
				
			return _db.CreateCommand(sql);
		}

		/// <summary>Deletes all the rows from the underlying database table.</summary>
		public int DeleteAll()
		{
			return Delete("");
		}

		protected tbl_security_permission_cacheRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		protected tbl_security_permission_cacheRow[] MapRecords(IDataReader reader)
		{
			int totalAvailable = -1; // unused but required to call the overloaded method
			return MapRecords(reader, 0, Int32.MaxValue, ref totalAvailable);
		}

		protected virtual tbl_security_permission_cacheRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Sanity check for the arguments to prevent strange errors from being thrown
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			int object_idColumn = reader.GetOrdinal(Object_idColumnName);
			int oid_hashColumn = reader.GetOrdinal(Oid_hashColumnName);
			int action_idColumn = reader.GetOrdinal(Action_idColumnName);
			int sidColumn = reader.GetOrdinal(SidColumnName);
			int grantedColumn = reader.GetOrdinal(GrantedColumnName);
			var recordList = new System.Collections.ArrayList();
			
			// Ensure that the record we're going to return is within scope.
			// We're doing this in an odd way in order to ensure that we can determine the totalRecordCount
			// as quickly as possible but without being forced to always get a record count...
			int index = -startIndex;
			while (reader.Read())
			{
				index += 1;
				if (index > 0 && index <= length)
				{
					var record = new tbl_security_permission_cacheRow();
					recordList.Add(record);
					
					record.Object_id = Convert.ToString( reader.GetValue( object_idColumn ) );
					record.Oid_hash = Convert.ToInt32( reader.GetValue( oid_hashColumn ) );
					record.Action_id = Convert.ToString( reader.GetValue( action_idColumn ) );
					record.Sid = Convert.ToString( reader.GetValue( sidColumn ) );
					record.Granted = Convert.ToBoolean( reader.GetValue( grantedColumn ) );
					
					// If we were asked to determine the total record count, continue this operation...
					if (index == length)
					{
						if (totalRecordCount != 0)
						{
							break; // Stop reading.
						}
						// Otherwise, just keep looping to determine total count.
					}
				}
			}
			totalRecordCount = (totalRecordCount == 0) ? index + startIndex : -1;

			return (tbl_security_permission_cacheRow[]) recordList.ToArray(typeof(tbl_security_permission_cacheRow));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Sanity check for the arguments to prevent strange errors from being thrown
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			int fieldCount = reader.FieldCount;
			
			// Ensure that the record we're going to return is within scope.
			// We're doing this in an odd way in order to ensure that we can determine the totalRecordCount
			// as quickly as possible but without being forced to always get a record count...
			int index = -startIndex;

			DataTable table = CreateDataTable();
			table.BeginLoadData();
			var values = new Object[fieldCount];
			while (reader.Read())
			{
				index += 1;
				if (index > 0 && index <= length)
				{
					reader.GetValues(values);
					table.LoadDataRow(values, true);

					// If we were asked to determine the total record count, continue this operation...
					if (index == length)
					{
						if (totalRecordCount != 0)
						{
							break; // Stop reading.
						}
						// Otherwise, just keep looping to determine total count.
					}
				}
			}
			table.EndLoadData();
			totalRecordCount = (totalRecordCount == 0) ? index + startIndex : -1;

			return table;
		}

		protected virtual tbl_security_permission_cacheRow MapRow(DataRow row)
		{
			var mappedObject = new tbl_security_permission_cacheRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns["Object_id"];
			if (!row.IsNull(dataColumn))
			{
				mappedObject.Object_id = (string) row[dataColumn];
			}

			dataColumn = dataTable.Columns["Oid_hash"];
			if (!row.IsNull(dataColumn))
			{
				mappedObject.Oid_hash = (int) row[dataColumn];
			}

			dataColumn = dataTable.Columns["Action_id"];
			if (!row.IsNull(dataColumn))
			{
				mappedObject.Action_id = (string) row[dataColumn];
			}

			dataColumn = dataTable.Columns["Sid"];
			if (!row.IsNull(dataColumn))
			{
				mappedObject.Sid = (string) row[dataColumn];
			}

			dataColumn = dataTable.Columns["Granted"];
			if (!row.IsNull(dataColumn))
			{
				mappedObject.Granted = (bool) row[dataColumn];
			}

			return mappedObject;
		}

		protected virtual DataTable CreateDataTable()
		{
			var table = new DataTable();
			table.TableName = "tbl_security_permission_cache";

			DataColumn column;

			column = table.Columns.Add("Object_id", typeof(string));
			column.Caption = "object_id";
			column.MaxLength = 1024;
			column.AllowDBNull = false;

			column = table.Columns.Add("Oid_hash", typeof(int));
			column.Caption = "oid_hash";
			column.AllowDBNull = false;

			column = table.Columns.Add("Action_id", typeof(string));
			column.Caption = "action_id";
			column.MaxLength = 64;
			column.AllowDBNull = false;

			column = table.Columns.Add("Sid", typeof(string));
			column.Caption = "sid";
			column.MaxLength = 256;
			column.AllowDBNull = false;

			column = table.Columns.Add("Granted", typeof(bool));
			column.Caption = "granted";
			column.AllowDBNull = false;

			return table;
		}

		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			switch (paramName)
			{
				case "Object_id":
				{
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				}
				case "Oid_hash":
				{
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				}
				case "Action_id":
				{
					param = _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
					break;
				}
				case "Sid":
				{
					param = _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
					break;
				}
				case "Granted":
				{
					param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				}
				default:
				{
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
				}
			}
			return param;
		}		
	}
	#endregion

	#region tbl_security_permission_cacheCollection class
	///
	/// <summary>This class is a wrapper for the tbl_security_permission_cache table. It enables you to select, insert and delete rows from the table.</summary>
	/// <remarks>If custom functionality is required, you can update this (and only this) class with any code that you find useful. The CodeSmith 'regenerate with changes' feature ensures that this class is not overwritten.</remarks>
	[Serializable]
	public class tbl_security_permission_cacheCollection : tbl_security_permission_cacheCollection_Base
	{
		internal tbl_security_permission_cacheCollection(TfsIntegration db) : base(db) {}
	}
	#endregion

}
