/*
 * Reads and writes the [dbo].[tbl_Permission] table through a TfsVersionControl object, which
 * creates the commands, the parameter placeholders and the readers. Every read builds its SELECT
 * in CreateGetCommand and runs it on a reader. The rows come back as tbl_PermissionRow objects
 * from MapRecords or as a DataTable from MapRecordsToDataTable, and both share the same
 * startIndex/length paging and optional total count. Writes key on ResourceType, ResourceName and
 * IdentityId together. Update(DataTable) replays a table's pending row states as Insert, Update
 * and DeleteByPrimaryKey calls.
 */
using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.CodeDB
{
	public abstract class tbl_PermissionCollection_Base
	{
		/// <summary>
		/// These names serve three roles at once: reader column names, DataTable column names and
		/// command parameter names. AddParameter switches on them, so renaming one means updating
		/// all three uses.
		/// </summary>
		public const string ResourceTypeColumnName = "ResourceType";
		public const string ResourceNameColumnName = "ResourceName";
		public const string IdentityIdColumnName = "IdentityId";
		public const string AllowPermissionColumnName = "AllowPermission";
		public const string DenyPermissionColumnName = "DenyPermission";
		/// <summary>
		/// Every command, reader and placeholder name in this class comes from this object, and no
		/// method checks it for null.
		/// </summary>
		private TfsVersionControl _db;

		public tbl_PermissionCollection_Base(TfsVersionControl db)
		{
			_db = db;
		}

		/// <summary>
		/// Lets derived collections reach the same database object the base class uses.
		/// </summary>
		protected TfsVersionControl Database
		{
			get
			{
				return _db;
			}
		}

		//---------------------------------------------------------------
		//--- GetAll & GetAllAsDataTable
		//---------------------------------------------------------------

		public virtual tbl_PermissionRow[] GetAll()
		{
			// Null WHERE and ORDER BY clauses give a full-table SELECT. All matching rows are read
			// with no paging and no count.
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

		//---------------------------------------------------------------
		//--- GetRow
		//---------------------------------------------------------------

		public tbl_PermissionRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			// A length of 1 with a count of -1 makes MapRecords stop after the first included row
			// instead of reading the rest. The result is null when nothing matches.
			tbl_PermissionRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return (0 < rows.Length) ? rows[0] : null;
		}

		//---------------------------------------------------------------
		//--- GetAsArray
		//---------------------------------------------------------------

		public tbl_PermissionRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// Takes rows from index 0 with length int.MaxValue, which in practice means all of
			// them. Passing -1 skips the total count.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// The reader is disposed when mapping ends, including when mapping throws.
		/// totalRecordCount works as both input and output; see MapRecords for how it is read and
		/// written.
		/// </summary>
		public virtual tbl_PermissionRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		//---------------------------------------------------------------
		//--- GetAsDataTable
		//---------------------------------------------------------------

		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// Same flow as GetAsArray, but the rows are loaded into a DataTable shaped by
			// CreateDataTable.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		//---------------------------------------------------------------
		//--- CreateGetCommand
		//---------------------------------------------------------------

		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// whereSql and orderBySql are appended as literal SQL text, without their keywords. A
			// null or empty string leaves that clause out.
			string sql = "SELECT * FROM [dbo].[tbl_Permission]";
			if (null != whereSql && 0 < whereSql.Length) sql += " WHERE " + whereSql;
			if (null != orderBySql && 0 < orderBySql.Length) sql += " ORDER BY " + orderBySql;
			return _db.CreateCommand(sql);
		}

		//---------------------------------------------------------------
		//--- GetByPrimaryKey
		//---------------------------------------------------------------

		public virtual tbl_PermissionRow GetByPrimaryKey(byte resourceType, string resourceName, int identityId)
		{
			// Each key column is compared with a named placeholder, and its value is then bound by
			// AddParameter under the same name.
			string whereSql = "[ResourceType]=" + _db.CreateSqlParameterName(ResourceTypeColumnName) + " AND [ResourceName]=" + _db.CreateSqlParameterName(ResourceNameColumnName) + " AND [IdentityId]=" + _db.CreateSqlParameterName(IdentityIdColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, ResourceTypeColumnName, resourceType);
			AddParameter(cmd, ResourceNameColumnName, resourceName);
			AddParameter(cmd, IdentityIdColumnName, identityId);
			tbl_PermissionRow[] rows = MapRecords(cmd);
			// Returns the first matching row, or null when none matches.
			return (0 < rows.Length) ?  rows[0] : null;
		}

		//---------------------------------------------------------------
		//--- Insert
		//---------------------------------------------------------------

		public virtual void Insert(tbl_PermissionRow value)
		{
			// All five columns are supplied as parameters. A duplicate key or a failed insert
			// surfaces as an exception from ExecuteNonQuery.
			string sql = "INSERT INTO [dbo].[tbl_Permission] (" +
				"[ResourceType], " +
				"[ResourceName], " +
				"[IdentityId], " +
				"[AllowPermission], " +
				"[DenyPermission]" +
				") VALUES (" +
				_db.CreateSqlParameterName(ResourceTypeColumnName) + ", " +
				_db.CreateSqlParameterName(ResourceNameColumnName) + ", " +
				_db.CreateSqlParameterName(IdentityIdColumnName) + ", " +
				_db.CreateSqlParameterName(AllowPermissionColumnName) + ", " +
				_db.CreateSqlParameterName(DenyPermissionColumnName) +
				")";

			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, ResourceTypeColumnName, value.ResourceType);
			AddParameter(cmd, ResourceNameColumnName, value.ResourceName);
			AddParameter(cmd, IdentityIdColumnName, value.IdentityId);
			AddParameter(cmd, AllowPermissionColumnName, value.AllowPermission);
			AddParameter(cmd, DenyPermissionColumnName, value.DenyPermission);
			cmd.ExecuteNonQuery();
		}

		//---------------------------------------------------------------
		//--- Update
		//---------------------------------------------------------------

		public virtual bool Update(tbl_PermissionRow value)
		{
			// Only the two permission columns are changed. The three key columns pick the row, and
			// their values come from the same object.
			string sql = "UPDATE [dbo].[tbl_Permission] SET [AllowPermission]=" + _db.CreateSqlParameterName(AllowPermissionColumnName) + ", [DenyPermission]=" + _db.CreateSqlParameterName(DenyPermissionColumnName) + " WHERE [ResourceType]=" + _db.CreateSqlParameterName(ResourceTypeColumnName) + " AND [ResourceName]=" + _db.CreateSqlParameterName(ResourceNameColumnName) + " AND [IdentityId]=" + _db.CreateSqlParameterName(IdentityIdColumnName);
			IDbCommand cmd = _db.CreateCommand(sql);
			// Parameters are added in the same order as their placeholders appear in the SQL text.
			AddParameter(cmd, AllowPermissionColumnName, value.AllowPermission);
			AddParameter(cmd, DenyPermissionColumnName, value.DenyPermission);
			AddParameter(cmd, ResourceTypeColumnName, value.ResourceType);
			AddParameter(cmd, ResourceNameColumnName, value.ResourceName);
			AddParameter(cmd, IdentityIdColumnName, value.IdentityId);
			// Returns false when no row has the given key, so nothing was updated.
			return (0 != cmd.ExecuteNonQuery());
		}

		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Walks the rows from last to first. AcceptChanges on a deleted row removes it from Rows,
		/// and going backwards keeps the indexes still to visit valid. Rows in Unchanged or
		/// Detached state match no case and are left alone. When acceptChanges is false, rows keep
		/// their states, so a second call would write them again.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			for (int i=rows.Count-1; 0<=i; i--)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// Values of a Deleted row cannot be read. RejectChanges brings back its
						// original values, so the key that was stored in the database is the one
						// used for the delete.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((byte)row[ResourceTypeColumnName], (string)row[ResourceNameColumnName], (int)row[IdentityIdColumnName]);
						}
						finally
						{
							// In a finally block, so the row is marked deleted again even if the
							// database delete throws.
							row.Delete();
						}
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Modified:
						// The row is written with its current values, and the WHERE clause matches
						// on the current key columns.
						Update(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
				}
			}
		}

		//---------------------------------------------------------------
		//--- Delete
		//---------------------------------------------------------------

		public bool Delete(tbl_PermissionRow value)
		{
			// Only the key columns of value are used.
			return DeleteByPrimaryKey(value.ResourceType, value.ResourceName, value.IdentityId);
		}

		public virtual bool DeleteByPrimaryKey(byte resourceType, string resourceName, int identityId)
		{
			string whereSql = "[ResourceType]=" + _db.CreateSqlParameterName(ResourceTypeColumnName) + " AND [ResourceName]=" + _db.CreateSqlParameterName(ResourceNameColumnName) + " AND [IdentityId]=" + _db.CreateSqlParameterName(IdentityIdColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, ResourceTypeColumnName, resourceType);
			AddParameter(cmd, ResourceNameColumnName, resourceName);
			AddParameter(cmd, IdentityIdColumnName, identityId);
			// True when at least one row was removed.
			return (0 < cmd.ExecuteNonQuery());
		}

		//---------------------------------------------------------------
		//--- DeleteAll or Delete(string)
		//---------------------------------------------------------------

		public int Delete(string whereSql)
		{
			// An empty or null whereSql produces no WHERE clause and deletes every row. The result
			// is the count reported by ExecuteNonQuery.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[tbl_Permission]";
			if (null != whereSql && 0 < whereSql.Length) sql += " WHERE " + whereSql;
			return _db.CreateCommand(sql);
		}

		public int DeleteAll()
		{
			// The empty string makes CreateDeleteCommand leave out the WHERE clause.
			return Delete("");
		}

		//---------------------------------------------------------------
		//--- MapRecords & MapRecordsToDataTable
		//---------------------------------------------------------------

		protected tbl_PermissionRow[] MapRecords(IDbCommand command)
		{
			// The reader is disposed once every row has been mapped.
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecords(reader);
		}

		protected tbl_PermissionRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		protected virtual tbl_PermissionRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Negative paging values are rejected before any row is read. A length of 0 yields an
			// empty array but still reads every row.
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// Column positions are looked up once by name before the loop, so a result set without
			// one of the columns fails before any row is read.
			int _ResourceTypeColumnIndex = reader.GetOrdinal(ResourceTypeColumnName);
			int _ResourceNameColumnIndex = reader.GetOrdinal(ResourceNameColumnName);
			int _IdentityIdColumnIndex = reader.GetOrdinal(IdentityIdColumnName);
			int _AllowPermissionColumnIndex = reader.GetOrdinal(AllowPermissionColumnName);
			int _DenyPermissionColumnIndex = reader.GetOrdinal(DenyPermissionColumnName);

			ArrayList recordList = new ArrayList();
			// Paging works through recordIndex, which starts at -startIndex and is incremented for
			// each row read. Rows with 1..length are kept. Example: startIndex 2, length 3 skips
			// rows 1-2 and keeps rows 3-5.
			int recordIndex = -startIndex;
			while (reader.Read())
			{
				recordIndex++;
				if (0 < recordIndex && recordIndex <= length)
				{
					tbl_PermissionRow record = new tbl_PermissionRow();
					recordList.Add(record);

					record.ResourceType = Convert.ToByte(reader.GetValue(_ResourceTypeColumnIndex));
					record.ResourceName = Convert.ToString(reader.GetValue(_ResourceNameColumnIndex));
					record.IdentityId = Convert.ToInt32(reader.GetValue(_IdentityIdColumnIndex));
					record.AllowPermission = Convert.ToInt32(reader.GetValue(_AllowPermissionColumnIndex));
					record.DenyPermission = Convert.ToInt32(reader.GetValue(_DenyPermissionColumnIndex));
					// The loop stops at the last wanted row only when no count was asked for. A
					// caller passing 0 gets the whole reader read, so the rows can be counted.
					if (recordIndex == length && 0 != totalRecordCount) break;
				}
			}
			// When the caller passed 0, the total rows read becomes recordIndex + startIndex.
			// Example: startIndex 2 and 10 rows leave recordIndex at 8, giving 10. Any other input
			// value comes back as -1.
			totalRecordCount = (0 == totalRecordCount) ? recordIndex+startIndex : -1;
			return (tbl_PermissionRow[])recordList.ToArray(typeof(tbl_PermissionRow));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecordsToDataTable(reader);
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passes 0, which asks for the count. Since length is int.MaxValue, every row is read
			// either way.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// One values array is reused for all rows. LoadDataRow copies it into the table, so
			// overwriting it on the next row is harmless.
			int fieldCount = reader.FieldCount;
 			int recordIndex = -startIndex;

			DataTable table = CreateDataTable();
			// BeginLoadData suspends constraint checks and notifications while rows are loaded.
			// EndLoadData applies them again and can throw if a loaded value breaks a column's
			// constraint.
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				recordIndex++;
				if (0 < recordIndex && recordIndex <= length)
				{
					reader.GetValues(values);
					// Values are placed by position. The reader's column order must therefore
					// match the column order in CreateDataTable, which holds for the five columns
					// SELECT * returns here. Passing true loads each row as Unchanged.
					table.LoadDataRow(values, true);
					// Same paging and count rules as MapRecords.
					if (recordIndex == length && 0 != totalRecordCount) break;
				}
			}
			table.EndLoadData();
			totalRecordCount = (0 == totalRecordCount) ? recordIndex+startIndex : -1;
			return table;
		}

		//---------------------------------------------------------------
		//--- MapRow
		//---------------------------------------------------------------

		protected virtual tbl_PermissionRow MapRow(DataRow row)
		{
			// Columns are looked up by name. A column holding DBNull is skipped and leaves the
			// default value, 0 or null. The direct casts need the exact CLR types; tables built by
			// CreateDataTable have them.
			tbl_PermissionRow mappedObject = new tbl_PermissionRow();
			DataTable dataTable = row.Table;

			DataColumn dataColumn;
			dataColumn = dataTable.Columns[ResourceTypeColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.ResourceType = (byte)row[dataColumn];
			dataColumn = dataTable.Columns[ResourceNameColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.ResourceName = (string)row[dataColumn];
			dataColumn = dataTable.Columns[IdentityIdColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.IdentityId = (int)row[dataColumn];
			dataColumn = dataTable.Columns[AllowPermissionColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.AllowPermission = (int)row[dataColumn];
			dataColumn = dataTable.Columns[DenyPermissionColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.DenyPermission = (int)row[dataColumn];
			return mappedObject;
		}

		//---------------------------------------------------------------
		//--- CreateDataTable
		//---------------------------------------------------------------

		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "tbl_Permission";

			DataColumn c;
			// No column allows DBNull, and ResourceName is limited to 260 characters. Both rules
			// are enforced when EndLoadData runs and when rows are added later.
			c = table.Columns.Add(ResourceTypeColumnName, typeof(byte)); c.AllowDBNull = false;
			c = table.Columns.Add(ResourceNameColumnName, typeof(string)); c.MaxLength = 260; c.AllowDBNull = false;
			c = table.Columns.Add(IdentityIdColumnName, typeof(int)); c.AllowDBNull = false;
			c = table.Columns.Add(AllowPermissionColumnName, typeof(int)); c.AllowDBNull = false;
			c = table.Columns.Add(DenyPermissionColumnName, typeof(int)); c.AllowDBNull = false;
			return table;
		}

		//---------------------------------------------------------------
		//--- AddParameter
		//---------------------------------------------------------------

		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			// Each column-name constant is mapped to its DbType, and creating the parameter is
			// left to the database object. Any other name throws ArgumentException.
			switch (paramName)
			{
				case ResourceTypeColumnName: return _db.AddParameter(cmd, paramName, DbType.Byte, value);
				case ResourceNameColumnName: return _db.AddParameter(cmd, paramName, DbType.String, value);
				case IdentityIdColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case AllowPermissionColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case DenyPermissionColumnName: return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				default: throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
	}
}
