/*
 * Reads and writes rows of the [dbo].[tbl_WorkingFolder] table through one TfsVersionControl
 * object that the instance holds for its lifetime. Reads build their SQL in CreateGetCommand, bind
 * values through AddParameter and hand the reader to the MapRecords or MapRecordsToDataTable
 * family, which produce row objects or a DataTable. Writes go through Insert, Update and
 * DeleteByPrimaryKey, keyed on WorkspaceId plus ServerItem. Update(DataTable) replays a table's
 * pending changes onto those calls. Each placeholder made by CreateSqlParameterName must be bound
 * under the same name, and AddParameter accepts only the six column names.
 */
using System;
using System.Data;

namespace PelteMex.Data.CodeDB
{
	public abstract class tbl_WorkingFolderCollection_Base
	{
		#region Column Name Constants

		public const string WorkspaceIdColumnName = "WorkspaceId";
		public const string ServerItemColumnName = "ServerItem";
		public const string LocalItemColumnName = "LocalItem";
		public const string MappingTypeColumnName = "MappingType";
		public const string CreationDateColumnName = "CreationDate";
		public const string DepthColumnName = "Depth";
		
		#endregion Column Name Constants
		
		/// <summary>
		/// Used by every command this class builds; the class never opens, closes or disposes it.
		/// </summary>
		private TfsVersionControl _db;
		
		
		public tbl_WorkingFolderCollection_Base(TfsVersionControl db)
		{
			this._db = db;
		}
				
		protected TfsVersionControl Database
		{
		    get { return this._db; }
		}

		public virtual tbl_WorkingFolderRow[] GetAll(string ProjectName)
		{
			return MapRecords(CreateGetAllCommand(ProjectName));
		}
		
		public virtual DataTable GetAllAsDataTable(string ProjectName)
		{
			return MapRecordsToDataTable(CreateGetAllCommand(ProjectName));
		}
		
		/// <summary>
		/// The value is wrapped in % on both sides, so ProjectName can match anywhere in
		/// ServerItem. For example, "Alpha" matches "$/Alpha/src" and also "$/MyAlphaTools". Any %
		/// or _ inside ProjectName keeps its LIKE meaning.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand(string ProjectName)
		{
			IDbCommand cmd = this.CreateGetCommand("Serveritem like " + _db.CreateSqlParameterName("ServerItem"), null);
			this.AddParameter(cmd, "ServerItem", "%" + ProjectName + "%");
			return cmd;
		}
		
		/// <summary>
		/// Requests a window of length 1 starting at index 0, so mapping stops after the first row.
		/// It returns null when nothing matches. With no ORDER BY, the row returned when several
		/// match is whichever the reader yields first.
		/// </summary>
		public tbl_WorkingFolderRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			tbl_WorkingFolderRow[] results = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return (results.Length == 0) ? null : results[0];
		}

		public tbl_WorkingFolderRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Pass totalRecordCount as 0 to have the whole result read and counted. Any other value
		/// lets mapping stop at the end of the window and comes back as -1. The reader is disposed
		/// when mapping ends.
		/// </summary>
		public virtual tbl_WorkingFolderRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(this.CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount );
		}
    	
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount )
		{
			using (IDataReader reader = _db.ExecuteReader(this.CreateGetCommand(whereSql, orderBySql)))
			{
				return this.MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>
		/// A null or empty clause is left out, so two empty clauses select the whole table. Both
		/// clauses are pasted in as raw SQL text, and callers bind any named parameters on the
		/// returned command.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string sql = "SELECT * FROM [dbo].[tbl_WorkingFolder]";
			if (null != whereSql && 0 < whereSql.Length)
				sql += " WHERE " + whereSql;
			if (null != orderBySql && 0 < orderBySql.Length)
				sql += " ORDER BY " + orderBySql;
				
			return _db.CreateCommand(sql);
		}
		
		
		/// <summary>
		/// The placeholder names in whereSql must match the names bound below, or the command runs
		/// with unbound parameters.
		/// </summary>
		public virtual tbl_WorkingFolderRow GetByPrimaryKey(int workspaceId, string serverItem)
		{
			string whereSql = "[WorkspaceId]=" + _db.CreateSqlParameterName("WorkspaceId") + " AND [ServerItem]=" + _db.CreateSqlParameterName("ServerItem");
			IDbCommand cmd = this.CreateGetCommand(whereSql, null);
			this.AddParameter(cmd, "WorkspaceId", workspaceId);
			this.AddParameter(cmd, "ServerItem", serverItem);
			tbl_WorkingFolderRow[] results = this.MapRecords(cmd);
			return (results.Length == 0) ? null : results[0];
		}

		/// <summary>
		/// All six columns are written from the row object as they stand.
		/// </summary>
		public virtual void Insert(tbl_WorkingFolderRow value)
		{
			string sql = "INSERT INTO " +
				"[dbo].[tbl_WorkingFolder] ([WorkspaceId], [ServerItem], [LocalItem], [MappingType], [CreationDate], [Depth]) " +
				"VALUES (" +
				_db.CreateSqlParameterName("WorkspaceId") + ", " +
				_db.CreateSqlParameterName("ServerItem") + ", " +
				_db.CreateSqlParameterName("LocalItem") + ", " +
				_db.CreateSqlParameterName("MappingType") + ", " +
				_db.CreateSqlParameterName("CreationDate") + ", " +
				_db.CreateSqlParameterName("Depth") + ")";
				
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, "WorkspaceId", value.WorkspaceId);
			AddParameter(cmd, "ServerItem", value.ServerItem);
			AddParameter(cmd, "LocalItem", value.LocalItem);
			AddParameter(cmd, "MappingType", value.MappingType);
			AddParameter(cmd, "CreationDate", value.CreationDate);
			AddParameter(cmd, "Depth", value.Depth);
			cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Copies a mapping to another project. Every occurrence of SrcProjectName in ServerItem is
		/// replaced, not only a leading one. The mapping keeps its own CreationDate.
		/// </summary>
		public virtual void Insert(tbl_WorkingFolderRow value, string SrcProjectName, string DestProjectName)
		{
			string sql = "INSERT INTO " +
				"[dbo].[tbl_WorkingFolder] ([WorkspaceId], [ServerItem], [LocalItem], [MappingType], [CreationDate], [Depth]) " +
				"VALUES (" +
				_db.CreateSqlParameterName("WorkspaceId") + ", " +
				_db.CreateSqlParameterName("ServerItem") + ", " +
				_db.CreateSqlParameterName("LocalItem") + ", " +
				_db.CreateSqlParameterName("MappingType") + ", " +
				_db.CreateSqlParameterName("CreationDate") + ", " +
				_db.CreateSqlParameterName("Depth") + ")";
				
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, "WorkspaceId", value.WorkspaceId);
			// String.Replace is case-sensitive: with "Alpha" and "Beta", "$/Alpha/Alpha.sln"
			// becomes "$/Beta/Beta.sln" but "$/alpha" is unchanged. An empty SrcProjectName throws
			// ArgumentException, and a null one throws ArgumentNullException.
			AddParameter(cmd, "ServerItem", value.ServerItem.Replace(SrcProjectName, DestProjectName));
			AddParameter(cmd, "LocalItem", value.LocalItem);
			AddParameter(cmd, "MappingType", value.MappingType);
			AddParameter(cmd, "CreationDate", value.CreationDate);
			AddParameter(cmd, "Depth", value.Depth);
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// The key columns appear only in the WHERE clause, so a row whose WorkspaceId or
		/// ServerItem was changed updates the record with the new key, if any. It returns false
		/// when no record matched.
		/// </summary>
		public virtual bool Update(tbl_WorkingFolderRow value)
		{
			string sql = "UPDATE [dbo].[tbl_WorkingFolder] SET " + 
				"[LocalItem]=" + _db.CreateSqlParameterName("LocalItem") + ", " +
				"[MappingType]=" + _db.CreateSqlParameterName("MappingType") + ", " +
				"[CreationDate]=" + _db.CreateSqlParameterName("CreationDate") + ", " +
				"[Depth]=" + _db.CreateSqlParameterName("Depth") + " " +
				"WHERE [WorkspaceId]=" + _db.CreateSqlParameterName("WorkspaceId") + " AND [ServerItem]=" + _db.CreateSqlParameterName("ServerItem");
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, "LocalItem", value.LocalItem);
			AddParameter(cmd, "MappingType", value.MappingType);
			AddParameter(cmd, "CreationDate", value.CreationDate);
			AddParameter(cmd, "Depth", value.Depth);
			AddParameter(cmd, "WorkspaceId", value.WorkspaceId);
			AddParameter(cmd, "ServerItem", value.ServerItem);
			return 0 != cmd.ExecuteNonQuery();
		}
		
		
		public void Update(DataTable table)
		{
		    this.Update(table, true);
		}
		
		/// <summary>
		/// Walks backwards because AcceptChanges on a deleted row removes it from Rows, which would
		/// shift indices not yet visited. If a database call throws, the loop stops: rows at higher
		/// indices have already been written (and accepted when acceptChanges is true), while the
		/// rest keep their states. With acceptChanges false, every row keeps its state, so a second
		/// call replays the same writes.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			for (int i = rows.Count - 1; 0 <= i; i--)
			{
				DataRow dataRow = rows[i];
				
    			switch (dataRow.RowState)
    			{
    			    case DataRowState.Deleted:
        				// A Deleted row throws on reading current values, so RejectChanges
        				// restores them long enough to read the key.
        				dataRow.RejectChanges();
        				try
        				{
                            DeleteByPrimaryKey((int)dataRow["WorkspaceId"], (string)dataRow["ServerItem"]);
                        }
                        finally
                        {
            				// Runs in finally so the row is marked Deleted again even when the
            				// database delete throws.
            				dataRow.Delete();
            			}
            			if (acceptChanges)
            				dataRow.AcceptChanges();
        			    break;
            			
    			    case DataRowState.Modified:
            			// MapRow reads current values, so an edited key makes Update target the
            			// new key, not the original one.
            			this.Update(this.MapRow(dataRow));
            			if (acceptChanges)
            				dataRow.AcceptChanges();
    			        break;
            			
    			    case DataRowState.Added:
    			        this.Insert(this.MapRow(dataRow));
            			if (acceptChanges)
            				dataRow.AcceptChanges();
    			        break;
            			
                    default: // DataRowState.Unchanged or Detached
				        break;
    			}
			}
		}

		public bool Delete(tbl_WorkingFolderRow value)
		{
			return DeleteByPrimaryKey(value.WorkspaceId, value.ServerItem);
		}
		
		/// <summary>
		/// It returns true when at least one record was removed.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int workspaceId, string serverItem)
		{
			string whereSql = "[WorkspaceId]=" + _db.CreateSqlParameterName("WorkspaceId") + " AND [ServerItem]=" + _db.CreateSqlParameterName("ServerItem");
			IDbCommand cmd = this.CreateDeleteCommand(whereSql);
			this.AddParameter(cmd, "WorkspaceId", workspaceId);
			this.AddParameter(cmd, "ServerItem", serverItem);
			return 0 < cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// whereSql is raw SQL; an empty or null clause deletes every row. It returns the number of
		/// affected records.
		/// </summary>
		public int Delete(string whereSql)
		{
			return this.CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[tbl_WorkingFolder]";
			if (null != whereSql && 0 < whereSql.Length)
				sql += " WHERE " + whereSql;
				
			return this._db.CreateCommand(sql);
		}

		public int DeleteAll()
		{
			// The empty string makes CreateDeleteCommand omit the WHERE clause.
			return Delete("");
		}

		protected tbl_WorkingFolderRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		protected tbl_WorkingFolderRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// absoluteIndex starts at -startIndex and grows by one per row read, so rows are kept
		/// while it is between 1 and length. For example, startIndex 10 and length 5 keep the 11th
		/// through 15th rows. A length of 0 keeps nothing but still reads to the end.
		/// </summary>
		protected virtual tbl_WorkingFolderRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
				
			// Ordinals are looked up once by name, so column order in the result does not matter
			// here, unlike in MapRecordsToDataTable.
			int indexWorkspaceId = reader.GetOrdinal("WorkspaceId");
			int indexServerItem = reader.GetOrdinal("ServerItem");
			int indexLocalItem = reader.GetOrdinal("LocalItem");
			int indexMappingType = reader.GetOrdinal("MappingType");
			int indexCreationDate = reader.GetOrdinal("CreationDate");
			int indexDepth = reader.GetOrdinal("Depth");
			
			System.Collections.ArrayList results = new System.Collections.ArrayList();
			
			int absoluteIndex = -startIndex;
			while (reader.Read())
			{
				absoluteIndex++;
				if ((0 < absoluteIndex)	&& (absoluteIndex <= length))
				{
					tbl_WorkingFolderRow record = new tbl_WorkingFolderRow();
					results.Add(record);
					
                    record.WorkspaceId = Convert.ToInt32(reader.GetValue(indexWorkspaceId));
					record.ServerItem = Convert.ToString(reader.GetValue(indexServerItem));
					// LocalItem is the only column checked for DBNull; when it is null the
					// property keeps its default. A null in any other column makes its Convert
					// call yield a default or throw.
					if (!reader.IsDBNull(indexLocalItem))
						record.LocalItem = Convert.ToString(reader.GetValue(indexLocalItem));
					record.MappingType = Convert.ToBoolean(reader.GetValue(indexMappingType));
					record.CreationDate = Convert.ToDateTime(reader.GetValue(indexCreationDate));
					// Convert.ToByte throws OverflowException for values outside 0 to 255.
					record.Depth = Convert.ToByte(reader.GetValue(indexDepth));

					// The loop stops early only when the caller did not ask for a count
					// (totalRecordCount not 0).
					if (absoluteIndex == length && 0 != totalRecordCount)
						break;
				}
			}
			// With 23 rows, startIndex 10 and totalRecordCount 0, absoluteIndex ends at 13, and 13
			// + 10 gives back 23.
			totalRecordCount = (0 == totalRecordCount) ? absoluteIndex + startIndex : -1;
			return (tbl_WorkingFolderRow[]) results.ToArray(typeof(tbl_WorkingFolderRow));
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
			// Passing 0 makes the reader be counted to the end; the count is then discarded.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// GetValues fills the array by position, so the reader's columns must come in the same
		/// order as CreateDataTable's columns; SELECT * relies on the table's own column order.
		/// Loading with true marks every loaded row Unchanged, so Update(DataTable) skips it until
		/// it is edited.
		/// </summary>
		protected virtual System.Data.DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount )
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int absoluteIndex = -startIndex;
			System.Data.DataTable table = CreateDataTable();
			// BeginLoadData suspends constraint checks during the load; EndLoadData enforces them
			// again and can throw if loaded data breaks them.
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				absoluteIndex++;
				if ((0 < absoluteIndex) && (absoluteIndex <= length))
				{
					reader.GetValues(values);
					table.LoadDataRow(values, true);
					if (absoluteIndex == length && 0 != totalRecordCount)
						break;
				}
			}
			table.EndLoadData();
			totalRecordCount = (0 == totalRecordCount) ? absoluteIndex + startIndex : -1;
			return table;
		}
		
		/// <summary>
		/// Columns that are null stay at the row object's defaults. The casts unbox exactly, so
		/// column types must match CreateDataTable: a Depth held as int instead of byte throws
		/// InvalidCastException.
		/// </summary>
		protected virtual tbl_WorkingFolderRow MapRow(DataRow row)
		{
			tbl_WorkingFolderRow mappedObject = new tbl_WorkingFolderRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			
			dataColumn = dataTable.Columns["WorkspaceId"];
			if (!row.IsNull(dataColumn)) 
				mappedObject.WorkspaceId = (int)row[dataColumn];
			dataColumn = dataTable.Columns["ServerItem"];
			if (!row.IsNull(dataColumn)) 
				mappedObject.ServerItem = (string)row[dataColumn];
			dataColumn = dataTable.Columns["LocalItem"];
			if (!row.IsNull(dataColumn)) 
				mappedObject.LocalItem = (string)row[dataColumn];
			dataColumn = dataTable.Columns["MappingType"];
			if (!row.IsNull(dataColumn)) 
				mappedObject.MappingType = (bool)row[dataColumn];
			dataColumn = dataTable.Columns["CreationDate"];
			if (!row.IsNull(dataColumn)) 
				mappedObject.CreationDate = (DateTime)row[dataColumn];
			dataColumn = dataTable.Columns["Depth"];
			if (!row.IsNull(dataColumn)) 
				mappedObject.Depth = (byte)row[dataColumn];

			return mappedObject;
		}
		
		/// <summary>
		/// Only LocalItem allows DBNull, which matches the null check in MapRecords. MaxLength 260
		/// is enforced on both string columns when values are set.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable resultTable = new DataTable();
			resultTable.TableName = "tbl_WorkingFolder";
			DataColumn dataColumn;

			dataColumn = resultTable.Columns.Add("WorkspaceId", typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = resultTable.Columns.Add("ServerItem", typeof(string));
			dataColumn.MaxLength = 260;
			dataColumn.AllowDBNull = false;
			dataColumn = resultTable.Columns.Add("LocalItem", typeof(string));
			dataColumn.MaxLength = 260;
			dataColumn = resultTable.Columns.Add("MappingType", typeof(bool));
			dataColumn.AllowDBNull = false;
			dataColumn = resultTable.Columns.Add("CreationDate", typeof(DateTime));
			dataColumn.AllowDBNull = false;
			dataColumn = resultTable.Columns.Add("Depth", typeof(byte));
			dataColumn.AllowDBNull = false;

			return resultTable;
		}

		/// <summary>
		/// Maps each column name to its DbType. Any other name throws ArgumentException, so a new
		/// column needs its own case here before it can be bound.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			switch(paramName)
			{
				case "WorkspaceId":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "ServerItem":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "LocalItem":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "MappingType":
					param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case "CreationDate":
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case "Depth":
					param = _db.AddParameter(cmd, paramName, DbType.Byte, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}
	}
}
