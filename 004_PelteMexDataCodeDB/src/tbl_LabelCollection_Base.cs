/*
 * Reads and writes rows of the [dbo].[tbl_Label] table through a TfsVersionControl object that
 * creates commands, parameter names and typed parameters and runs readers. Queries go through
 * CreateGetCommand, which appends optional WHERE and ORDER BY text, then through MapRecords, which
 * fills tbl_LabelRow objects, or MapRecordsToDataTable, which fills a table shaped by
 * CreateDataTable. Both take a start index and a length for paging and can report a total row
 * count. Insert, Update and Delete bind values through AddParameter, which picks a DbType from the
 * column-name constants. Update(DataTable) turns each row's change state into one of those calls.
 */
using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.CodeDB
{
	
    /// <summary>
    /// Concrete collection; its constructor is internal, so only code in the same assembly can
    /// create one around a database object.
    /// </summary>
    public class tbl_LabelCollection : tbl_LabelCollection_Base {
        internal tbl_LabelCollection(TfsVersionControl db) : base(db) {
        }
    }

	 public abstract class tbl_LabelCollection_Base
	{
        /// <summary>
        /// These names are used as column names for GetOrdinal and the DataTable, and also as SQL
        /// parameter names, so AddParameter's switch depends on them.
        /// </summary>
        public const string LabelIdColumnName = "LabelId";
        public const string LabelNameColumnName = "LabelName";
        public const string ItemIdColumnName = "ItemId";
        public const string OwnerIdColumnName = "OwnerId";
        public const string CommentColumnName = "Comment";
        public const string LastModifiedColumnName = "LastModified";
		
        private TfsVersionControl _db;

        public tbl_LabelCollection_Base(TfsVersionControl db) {        
            _db = db;
        }
        protected TfsVersionControl Database {
            get {
				return _db;
			}
        }

        #region GetAll

        
        /// <summary>
        /// Returns every label that has an entry in tbl_labelentry whose VersionFrom belongs to a
        /// tbl_version row matching the project name.
        /// </summary>
        public virtual tbl_LabelRow[] GetAll(string ProjectName) {
            return MapRecords(CreateGetAllCommand(ProjectName));
        }

        public virtual DataTable GetAllAsDataTable(string ProjectName) {
            return MapRecordsToDataTable(CreateGetAllCommand(ProjectName));
        }

        protected virtual IDbCommand CreateGetAllCommand(string ProjectName) {
            IDbCommand cmd = CreateGetCommand("labelid in (select labelid from tbl_labelentry where VersionFrom in (select distinct Versionfrom from tbl_version where ChildItem Like " + _db.CreateSqlParameterName("ChildItemPattern") + " or ParentPath Like " + _db.CreateSqlParameterName("ParentPathPattern") + "))", null);
            // For ProjectName "Alpha", ChildItem must start with "Alpha" ("Alpha%"), while
            // ParentPath may contain it anywhere ("%Alpha%").
            _db.AddParameter(cmd, "ChildItemPattern", DbType.String, ProjectName + "%");
            _db.AddParameter(cmd, "ParentPathPattern", DbType.String, "%" + ProjectName + "%");
            return cmd;
        }
        #endregion

        #region GetAsArray/GetAsDataTable

        /// <summary>
        /// Reads at most one row: length is 1 and count is not 0, so MapRecords stops after the
        /// first match; returns null when nothing matches.
        /// </summary>
        public tbl_LabelRow GetRow(string whereSql) {
			int count = -1;
			tbl_LabelRow[] recs = GetAsArray(whereSql, null, 0, 1, ref count);
			if (recs.Length > 0) return recs[0];
			return null;
        }

        public tbl_LabelRow[] GetAsArray(string whereSql, string orderBySql) {
			int count = -1;
            return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref count);
        }
        
        /// <summary>
        /// whereSql and orderBySql are pasted into the SQL text as given, so they must be valid SQL
        /// fragments; pass totalRecordCount as 0 to get the full match count back, anything else to
        /// get -1.
        /// </summary>
        public virtual tbl_LabelRow[] GetAsArray(string whereSql, 
			string orderBySql, int startIndex, int length, 
			ref int totalRecordCount) {
            using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
                return MapRecords(reader, startIndex, length, ref totalRecordCount);
            }
        }

        public DataTable GetAsDataTable(string whereSql, string orderBySql) {
			int count = -1;
            return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref count);
        }

        public virtual DataTable GetAsDataTable(string whereSql, 
			string orderBySql, int startIndex, int length, ref int totalRecordCount) {
            using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
                return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
            }
        }

        /// <summary>
        /// Null or empty arguments leave out their clause, so (null, null) selects the whole table.
        /// </summary>
        protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
            var sqlBuilder = new System.Text.StringBuilder("SELECT * FROM [dbo].[tbl_Label]");
            if (null != whereSql && whereSql.Length > 0) sqlBuilder.Append(" WHERE ").Append(whereSql);
            if (null != orderBySql && orderBySql.Length > 0) sqlBuilder.Append(" ORDER BY ").Append(orderBySql);
            return _db.CreateCommand(sqlBuilder.ToString());
        }
        #endregion

        #region GetByPrimaryKey
        
        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public virtual tbl_LabelRow GetByPrimaryKey(int labelId) {
			    string whereSql = "[LabelId]=" + _db.CreateSqlParameterName(LabelIdColumnName);
				IDbCommand cmd = CreateGetCommand(whereSql, null);
				AddParameter(cmd, LabelIdColumnName, labelId);
				tbl_LabelRow[] recs = MapRecords(cmd);
				if (recs.Length > 0) return recs[0];
				return null;
        }
        #endregion

        #region Insert
        
        /// <summary>
        /// Writes LabelId explicitly instead of letting the database generate it.
        /// </summary>
        public virtual void Insert(tbl_LabelRow value) {
            string sqlStr = "INSERT INTO [dbo].[tbl_Label] (" 
				+ "[LabelId], "
				+ "[LabelName], "
				+ "[ItemId], "
				+ "[OwnerId], "
				+ "[Comment], "
				+ "[LastModified]"
				+ ") VALUES (" 
				+ _db.CreateSqlParameterName(LabelIdColumnName) + ", "
				+ _db.CreateSqlParameterName(LabelNameColumnName) + ", "
				+ _db.CreateSqlParameterName(ItemIdColumnName) + ", "
				+ _db.CreateSqlParameterName(OwnerIdColumnName) + ", "
				+ _db.CreateSqlParameterName(CommentColumnName) + ", "
				+ _db.CreateSqlParameterName(LastModifiedColumnName)
				+ ")";
        IDbCommand cmd = _db.CreateCommand(sqlStr);
				AddParameter(cmd, LabelIdColumnName, value.LabelId);
				AddParameter(cmd, LabelNameColumnName, value.LabelName);
				AddParameter(cmd, ItemIdColumnName, value.ItemId);
				AddParameter(cmd, OwnerIdColumnName, value.OwnerId);
				AddParameter(cmd, CommentColumnName, value.Comment);
				AddParameter(cmd, LastModifiedColumnName, value.LastModified);
             // In SQL Server this session setting allows an explicit value in an identity column;
             // it is turned on just before the insert and off right after it.
             IDbCommand cmd1 = _db.CreateCommand("SET IDENTITY_INSERT [tbl_Label] ON");
             cmd1.ExecuteNonQuery();
            cmd.ExecuteNonQuery();
             cmd1 = _db.CreateCommand("SET IDENTITY_INSERT [tbl_Label] OFF");
             cmd1.ExecuteNonQuery();
        }
        #endregion

        #region Update

        
        /// <summary>
        /// Matches the row by LabelId and overwrites every other column; returns false when no row
        /// has that id.
        /// </summary>
        public virtual bool Update(tbl_LabelRow value) {
            string sqlStr = "UPDATE [dbo].[tbl_Label] SET "
				+ "[LabelName]=" + _db.CreateSqlParameterName(LabelNameColumnName) + ", "
				+ "[ItemId]=" + _db.CreateSqlParameterName(ItemIdColumnName) + ", "
				+ "[OwnerId]=" + _db.CreateSqlParameterName(OwnerIdColumnName) + ", "
				+ "[Comment]=" + _db.CreateSqlParameterName(CommentColumnName) + ", "
				+ "[LastModified]=" + _db.CreateSqlParameterName(LastModifiedColumnName) 
					+ " WHERE [LabelId]=" + _db.CreateSqlParameterName(LabelIdColumnName);
            IDbCommand cmd = _db.CreateCommand(sqlStr);
			AddParameter(cmd, LabelNameColumnName, value.LabelName);
			AddParameter(cmd, ItemIdColumnName, value.ItemId);
			AddParameter(cmd, OwnerIdColumnName, value.OwnerId);
			AddParameter(cmd, CommentColumnName, value.Comment);
			AddParameter(cmd, LastModifiedColumnName, value.LastModified);
			// LabelId is bound last so the parameters stay in the same order as their placeholders
			// in the SQL text, which ends with the WHERE clause.
			AddParameter(cmd, LabelIdColumnName, value.LabelId);
                      return (0 != cmd.ExecuteNonQuery());
        }
        
        public void Update(DataTable table) { Update(table, true); }
        
        /// <summary>
        /// Sends each added, deleted or modified row to the database; unchanged and detached rows
        /// are skipped. With acceptChanges false the rows keep their state, so a second call sends
        /// them again.
        /// </summary>
        public virtual void Update(DataTable table, bool acceptChanges) {
            DataRowCollection rows = table.Rows;
            // Walks backwards because AcceptChanges on a deleted row removes it from the
            // collection, which would shift any later index.
            for (int i = rows.Count-1; i >= 0; --i)
            {
                DataRow row = rows[i];
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        Insert(MapRow(row));
                        if (acceptChanges) row.AcceptChanges();
                        break;
                    case DataRowState.Deleted:
                        // A deleted row's current values can't be read, so the deletion is undone
                        // first to get LabelId back.
                        row.RejectChanges();
                        try {
                            DeleteByPrimaryKey((int)row[LabelIdColumnName]);
                        }
                        finally {
                            // Runs even when the database delete throws, so the row is marked
                            // deleted again either way.
                            row.Delete();
                        }
                        if (acceptChanges) row.AcceptChanges();
                        break;
                    case DataRowState.Modified:
                        Update(MapRow(row));
                        if (acceptChanges) row.AcceptChanges();
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region Delete

        public bool Delete(tbl_LabelRow value) 
        {
            return DeleteByPrimaryKey(value.LabelId);
        }
        
        /// <summary>
        /// Returns true when at least one row was removed.
        /// </summary>
        public virtual bool DeleteByPrimaryKey(int labelId) {
			string whereSql = "[LabelId]=" 
				+ _db.CreateSqlParameterName(LabelIdColumnName);
            IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, LabelIdColumnName, labelId);
			return (0 < cmd.ExecuteNonQuery());
        }

        /// <returns>The number of records deleted.</returns>
        public int Delete(string whereSql) {
			// whereSql is used as raw SQL; empty or null deletes all rows.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }

        protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
            var sqlBuilder = new System.Text.StringBuilder("DELETE FROM [dbo].[tbl_Label]");
            if (null != whereSql && whereSql.Length > 0) sqlBuilder.Append(" WHERE ").Append(whereSql);
            return _db.CreateCommand(sqlBuilder.ToString());
        }
        #endregion

        #region DeleteAll

        /// <summary>
        /// An empty condition leaves out the WHERE clause, so this clears the table and returns the
        /// number of rows removed.
        /// </summary>
        public int DeleteAll() {
			return Delete("");
        }
        #endregion

        #region MapRecords
        /// <summary>
        /// The reader is closed when mapping ends, even if mapping throws.
        /// </summary>
        protected tbl_LabelRow[] MapRecords(IDbCommand command) {
            using (IDataReader reader = _db.ExecuteReader(command)) {
                return MapRecords(reader);
            }
        }
        
        protected tbl_LabelRow[] MapRecords(IDataReader reader) {
			int tempCount = -1;
            return MapRecords(reader, 0, int.MaxValue, ref tempCount);
        }
        
        /// <summary>
        /// Keeps rows startIndex+1 to startIndex+length of the result, counting from 1. A
        /// totalRecordCount of 0 on entry means "count all rows" and makes the loop read to the
        /// end; any other value lets it stop once the page is full and sets the count to -1.
        /// </summary>
        protected virtual tbl_LabelRow[] MapRecords(IDataReader reader, int startIndex, 
			int length, ref int totalRecordCount) {
			if (startIndex < 0) {
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0) {
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			// Column positions are looked up once before the loop instead of for every row.
			int indexLabelId = reader.GetOrdinal(LabelIdColumnName);
            int indexLabelName = reader.GetOrdinal(LabelNameColumnName);
            int indexItemId = reader.GetOrdinal(ItemIdColumnName);
            int indexOwnerId = reader.GetOrdinal(OwnerIdColumnName);
            int indexComment = reader.GetOrdinal(CommentColumnName);
            int indexLastModified = reader.GetOrdinal(LastModifiedColumnName);

			ArrayList recordList = new ArrayList();
			// Example: startIndex 10, length 5 starts the counter at -10; rows 11 to 15 bring it
			// to 1 to 5 and are kept, rows 1 to 10 are skipped.
			int tempCount = 0 - startIndex;
            while (reader.Read()) {
				tempCount = unchecked(tempCount + 1);
                if (tempCount > 0 && tempCount <= length) {
					tbl_LabelRow record = new tbl_LabelRow();
					recordList.Add(record);

					record.LabelId = Convert.ToInt32(reader.GetValue(indexLabelId));
					record.LabelName = Convert.ToString(reader.GetValue(indexLabelName));
					record.ItemId = Convert.ToInt32(reader.GetValue(indexItemId));
					record.OwnerId = Convert.ToInt32(reader.GetValue(indexOwnerId));
					record.Comment = Convert.ToString(reader.GetValue(indexComment));
					record.LastModified = Convert.ToDateTime(reader.GetValue(indexLastModified));
					// Stops early only when the caller did not ask for a total.
					if (tempCount == length && totalRecordCount != 0) break;
                }
            }
			// With a total requested, the counter after the last row plus startIndex gives the
			// number of rows read, e.g. 30 rows with startIndex 10 leaves the counter at 20, and
			// 20 + 10 = 30.
			totalRecordCount = (totalRecordCount == 0) ? tempCount + startIndex : -1;
			return (tbl_LabelRow[])recordList.ToArray(typeof(tbl_LabelRow));
        }
        #endregion
        #region MapRecordsToDataTable

		protected DataTable MapRecordsToDataTable(IDbCommand command) {
            using (IDataReader reader = _db.ExecuteReader(command)) {
                return MapRecordsToDataTable(reader);
            }
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader) {
			int intTemp = 0;
            return MapRecordsToDataTable(reader, 0, int.MaxValue, ref intTemp);
        }
        
        /// <summary>
        /// Uses the same paging and counting rules as MapRecords, but copies each row's values by
        /// position into a table built by CreateDataTable.
        /// </summary>
        protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (startIndex < 0) {
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0) {
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			int fieldCount = reader.FieldCount;
			int tempCount = 0 - startIndex;
			// Values are placed by position, so the reader's columns must come in the same order
			// as the columns CreateDataTable adds, as SELECT * gives when the table matches.
			DataTable dataTable = CreateDataTable();
			// Suspends notifications and constraint checks while rows load; EndLoadData turns them
			// back on and checks the loaded rows.
			dataTable.BeginLoadData();
			object[] values = new object[fieldCount];
            while (reader.Read()) {
				tempCount = unchecked(tempCount + 1);
				if (tempCount > 0 && tempCount <= length) {
					reader.GetValues(values);
					// With true, the loaded row is marked Unchanged, so Update(DataTable) sends
					// nothing for it unless it is edited afterwards.
					dataTable.LoadDataRow(values, true);
					if (tempCount == length && totalRecordCount != 0) break;
				}
			}
			dataTable.EndLoadData();
			totalRecordCount = (totalRecordCount == 0) ? tempCount + startIndex : -1;
			return dataTable;
        }
        #endregion
        #region MapRow

		/// <summary>
		/// A null column leaves the property at its default value; other values are cast directly,
		/// so the table's column types must match these casts.
		/// </summary>
		protected virtual tbl_LabelRow MapRow(DataRow row) {
			tbl_LabelRow mappedObject = new tbl_LabelRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			// LabelId
			dataColumn = dataTable.Columns[LabelIdColumnName];
			if (false == row.IsNull(dataColumn)) mappedObject.LabelId = (int)row[dataColumn];
			// LabelName
			dataColumn = dataTable.Columns[LabelNameColumnName];
			if (false == row.IsNull(dataColumn)) mappedObject.LabelName = (string)row[dataColumn];
			// ItemId
			dataColumn = dataTable.Columns[ItemIdColumnName];
			if (false == row.IsNull(dataColumn)) mappedObject.ItemId = (int)row[dataColumn];
			// OwnerId
			dataColumn = dataTable.Columns[OwnerIdColumnName];
			if (false == row.IsNull(dataColumn)) mappedObject.OwnerId = (int)row[dataColumn];
			// Comment
			dataColumn = dataTable.Columns[CommentColumnName];
			if (false == row.IsNull(dataColumn)) mappedObject.Comment = (string)row[dataColumn];
			// LastModified
			dataColumn = dataTable.Columns[LastModifiedColumnName];
			if (false == row.IsNull(dataColumn)) mappedObject.LastModified = (DateTime)row[dataColumn];

			return mappedObject;
		}
		#endregion
		#region CreateDataTable
        
		/// <summary>
		/// Builds an empty table with the six columns in the order the reader and
		/// MapRecordsToDataTable expect.
		/// </summary>
		protected virtual DataTable CreateDataTable() {
			DataTable dataTable = new System.Data.DataTable();
			dataTable.TableName = "tbl_Label";

			DataColumn dataColumn;

			// LabelId
            dataColumn = dataTable.Columns.Add(LabelIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			// LabelId is read-only, unique and auto-incremented in the table; new rows get
			// generated ids, which Insert then writes explicitly.
			dataColumn.ReadOnly = true;
			dataColumn.Unique = true;
			dataColumn.AutoIncrement = true;

			// LabelName
            dataColumn = dataTable.Columns.Add(LabelNameColumnName, typeof(System.String));
			dataColumn.MaxLength = 64;
			dataColumn.AllowDBNull = false;

			// ItemId
            dataColumn = dataTable.Columns.Add(ItemIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;

			// OwnerId
            dataColumn = dataTable.Columns.Add(OwnerIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;

			// Comment
            dataColumn = dataTable.Columns.Add(CommentColumnName, typeof(System.String));
			dataColumn.MaxLength = 2048;
			dataColumn.AllowDBNull = false;

			// LastModified
            dataColumn = dataTable.Columns.Add(LastModifiedColumnName, typeof(System.DateTime));
			dataColumn.AllowDBNull = false;

			return dataTable;
		}
		#endregion
		#region AddParameter
        
		/// <summary>Adds a new parameter to the specified <see cref="IDbCommand"/>.</summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
			IDbDataParameter param;
            // Picks the DbType from the column name; any name other than the six constants throws,
            // so each command parameter must use one of them.
            switch (paramName) {
                case LabelIdColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
                case LabelNameColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
                case ItemIdColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
                case OwnerIdColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
                case CommentColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
                case LastModifiedColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
            }
			return param;
		}
		#endregion
	}
}
