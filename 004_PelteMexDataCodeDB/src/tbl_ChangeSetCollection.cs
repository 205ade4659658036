using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.CodeDB
{
	/// <summary>
	/// Data-access base for the [tbl_ChangeSet] table. Every query, insert, update and delete goes
	/// through the TfsVersionControl given to the constructor, and column names are fixed by the
	/// constants below.
	/// </summary>
	public abstract class tbl_ChangeSetCollection_Base
	{
		public const string ChangeSetIdColumnName = "ChangeSetId";
		public const string OwnerIdColumnName = "OwnerId";
		public const string CreationDateColumnName = "CreationDate";
		public const string CommentColumnName = "Comment";
		public const string CheckInNoteIdColumnName = "CheckInNoteId";
		public const string CommitterIdColumnName = "CommitterId";


		private TfsVersionControl _db;


		public tbl_ChangeSetCollection_Base(TfsVersionControl db)
		{
			_db = db;
		}


		/// <summary>
		/// Get the database that this collection is associated with.
		/// </summary>
		protected TfsVersionControl Database
		{
			get { return _db; }
		}

	

        /// <summary>
        /// Retrieve all records and return them as an array of rows.
        /// </summary>
		public virtual tbl_ChangeSetRow[] GetAll(string ProjectName)
		{
			return MapRecords(CreateGetAllCommand(ProjectName));
		}

		public virtual DataTable GetAllAsDataTable(string ProjectName)
		{
			return MapRecordsToDataTable(CreateGetAllCommand(ProjectName));
		}


		protected virtual IDbCommand CreateGetAllCommand(string ProjectName)
		{
            string projectParamName = _db.CreateSqlParameterName("ProjectName");
            // Selects change sets named as VersionFrom by any tbl_version row whose ChildItem
            // starts with the project name or whose ParentPath contains it anywhere. A short name
            // therefore also matches longer names that contain it.
            IDbCommand cmd = CreateGetCommand(string.Format(@"ChangesetId in (select distinct Versionfrom from tbl_version where ChildItem Like {0} + '%' or ParentPath Like '%' + {0} + '%')",
                                 projectParamName), null);
            // A null project name becomes an empty string, so both LIKE patterns reduce to '%' and
            // every change set referenced in tbl_version is returned.
            _db.AddParameter(cmd, "ProjectName", DbType.String, ProjectName ?? string.Empty);
            return cmd;
        }


        /// <summary>
        /// Retrieve a single row by using a WHERE clause.
        /// </summary>
        public tbl_ChangeSetRow GetRow(string whereSql)
        {
            int totalRecordCount = -1;
            // Asks for at most one row starting at index 0. Because totalRecordCount is -1,
            // reading stops after the first row.
            tbl_ChangeSetRow[] res = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
            if (0 != res.Length)
                return res[0];
            return null;
        }


		/// <summary>
		/// Retrieve records using a WHERE clause.
		/// </summary>
		/// <param name="whereSql">
		/// WHERE clause.  DO NOT include the keyword WHERE in this string.
		/// </param>
		/// <param name="orderBySql">
		/// Order by clause.  DO NOT include the keywords ORDER BY in this string.
		/// </param>
		public tbl_ChangeSetRow[] GetAsArray(string whereSql, string orderBySql)
		{
            int totalRecordCount = -1;
            // An int.MaxValue length with a nonzero count reads every record, and the count comes
            // back as -1.
            return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}


		public virtual tbl_ChangeSetRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}


		/// <summary>
		/// Retrieve records using a WHERE clause.
		/// </summary>
		/// <param name="whereSql">
		/// WHERE clause.  DO NOT include the keyword WHERE in this string.
		/// </param>
		/// <param name="orderBySql">
		/// Order by clause.  DO NOT include the keywords ORDER BY in this string.
		/// </param>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
            int totalRecordCount = -1;
            return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}


		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}


		/// <summary>
		/// Create an IDbCommand that will be used to retrieve records.
		/// </summary>
		/// <param name="whereSql">
		/// WHERE clause.  DO NOT include the keyword WHERE in this string.
		/// </param>
		/// <param name="orderBySql">
		/// Order by clause.  DO NOT include the keywords ORDER BY in this string.
		/// </param>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string sql = @"SELECT * FROM [dbo].[tbl_ChangeSet]";

			// An empty or null clause leaves the SELECT unfiltered or unsorted. The text is
			// appended as is, so it must already be valid SQL.
			if (null != whereSql  &&  0 < whereSql.Length)
				sql += " WHERE " + whereSql;
			if (null != orderBySql  &&  0 < orderBySql.Length)
				sql += " ORDER BY " + orderBySql;

			return _db.CreateCommand(sql);
		}


        /// <summary>
        /// Retrieve a single record by its primary key and return
        /// a row or null if not found.
        /// </summary>
		public virtual tbl_ChangeSetRow GetByPrimaryKey(int changeSetId)
		{
			string sql = @"[ChangeSetId]=" + _db.CreateSqlParameterName(ChangeSetIdColumnName);
			
            IDbCommand cmd = CreateGetCommand(sql, null);
            AddParameter(cmd, ChangeSetIdColumnName, changeSetId);
			
            tbl_ChangeSetRow[] recs = MapRecords(cmd);
			if (0 != recs.Length)
				return recs[0];
			return null;
		}


		/// <summary>
		/// Insert a row in the [tbl_ChangeSet] table in the database.
		/// </summary>
		public virtual void Insert(tbl_ChangeSetRow value)
		{
			// if a record with this ChangeSetId exists we delete it first
			string cmdStrEmtpy = "IF Exists(select * from [dbo].[tbl_ChangeSet] where ChangeSetId =" + 
				value.ChangeSetId + ")Delete from [dbo].[tbl_ChangeSet] where ChangeSetId =" + 
				value.ChangeSetId;

			IDbCommand cmdEmtpy = _db.CreateCommand(cmdStrEmtpy);
			cmdEmtpy.ExecuteNonQuery();

			string cmdStr = @"INSERT INTO [dbo].[tbl_ChangeSet] ([ChangeSetId], [OwnerId], [CreationDate], [Comment], [CheckInNoteId], [CommitterId]) " + 
				"VALUES (" + _db.CreateSqlParameterName(ChangeSetIdColumnName) +  ", " + 
				_db.CreateSqlParameterName(OwnerIdColumnName) + ", " + 
				_db.CreateSqlParameterName(CreationDateColumnName) + ", " + 
				_db.CreateSqlParameterName(CommentColumnName) + ", " + 
				_db.CreateSqlParameterName(CheckInNoteIdColumnName) + ", " + 
				_db.CreateSqlParameterName(CommitterIdColumnName) + ")";

			IDbCommand cmd = _db.CreateCommand(cmdStr);
			AddParameter(cmd, ChangeSetIdColumnName, value.ChangeSetId);
			AddParameter(cmd, OwnerIdColumnName, value.OwnerId);
			AddParameter(cmd, CreationDateColumnName, value.CreationDate);
			AddParameter(cmd, CommentColumnName, value.Comment);
			// IsCheckInNoteIdNull sends DBNull, so the nullable column stays NULL and does not
			// receive a default 0.
			AddParameter(cmd, CheckInNoteIdColumnName, value.IsCheckInNoteIdNull ? DBNull.Value : (object) value.CheckInNoteId);
			AddParameter(cmd, CommitterIdColumnName, value.CommitterId);

			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Update a record in the database which matches the
		/// primary key of the given row.
		/// <returns>True if a matching record was found.</returns>
		/// </summary>
		public virtual bool Update(tbl_ChangeSetRow value)
		{
			string sql = @"UPDATE [dbo].[tbl_ChangeSet] SET [OwnerId]=" + _db.CreateSqlParameterName(OwnerIdColumnName) + ", [CreationDate]=" + _db.CreateSqlParameterName(CreationDateColumnName) + ", [Comment]=" + _db.CreateSqlParameterName(CommentColumnName) + ", [CheckInNoteId]=" + _db.CreateSqlParameterName(CheckInNoteIdColumnName) + ", [CommitterId]=" + _db.CreateSqlParameterName(CommitterIdColumnName) + " WHERE [ChangeSetId]=" + _db.CreateSqlParameterName(ChangeSetIdColumnName);

			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, OwnerIdColumnName, value.OwnerId);
			AddParameter(cmd, CreationDateColumnName, value.CreationDate);
			AddParameter(cmd, CommentColumnName, value.Comment);
			AddParameter(cmd, CheckInNoteIdColumnName, value.IsCheckInNoteIdNull ? DBNull.Value : (object) value.CheckInNoteId);
			AddParameter(cmd, CommitterIdColumnName, value.CommitterId);
			// The key parameter is added last to match the order of its placeholder in the SQL,
			// for providers that bind parameters by position.
			AddParameter(cmd, ChangeSetIdColumnName, value.ChangeSetId);

			return 0 != cmd.ExecuteNonQuery();
		}


		/// <summary>
		/// Update a DataTable using the record
		/// state information from its rows. Using this
		/// depends on a connected database so calling this
		/// method will Accept the changes on the table.
		/// This method does not automatically commit
		/// transactions.
		/// </summary>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Update a DataTable using the record
		/// state information from its rows. Using this
		/// depends on a connected database so calling this
		/// method will Accept the changes on the table if
		/// the <see cref="acceptChanges"/> is true.  If false,
		/// Accept Changes will not be called.
		/// This method does not automatically commit
		/// transactions.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Walks the rows from last to first, so deleting or accepting a row does not shift the
			// rows still to be visited.
			for (int i = rows.Count - 1 ; 0 <= i ; --i)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A Deleted row's current values cannot be read. RejectChanges restores
						// them so the key is available, and row.Delete in the finally block marks
						// the row deleted again even if the database delete throws.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((int) row[ChangeSetIdColumnName]);
						}
						finally
						{
							row.Delete();
						}
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}


		/// <summary>
		/// Delete the record matching the key of the given row
		/// from the database immediately.  The row will <i>not</i>
		/// be changed.
		/// </summary>
		/// <returns>True on success.</returns>
		public bool Delete(tbl_ChangeSetRow value)
		{
			return DeleteByPrimaryKey(value.ChangeSetId);
		}


		public virtual bool DeleteByPrimaryKey(int changeSetId)
		{
			string sql = @"[ChangeSetId]=" + _db.CreateSqlParameterName(ChangeSetIdColumnName);
			IDbCommand cmd = CreateDeleteCommand(sql);
			AddParameter(cmd, ChangeSetIdColumnName, changeSetId);
			return 0 < cmd.ExecuteNonQuery();
		}


		/// <summary>
		/// Delete records from the database based on the given
		/// WHERE clause.
		/// </summary>
		/// <param name="whereSql">
		/// WHERE clause -- do <i>not</i> include the keyword WHERE in this parameter.
		/// </param>
		/// <returns>The number of affected records.</returns>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}


		/// <summary>
		/// Create an IDbCommand to delete records.
		/// </summary>
		/// <param name="whereSql">
		/// WHERE clause -- do <i>not</i> include the keyword WHERE in this parameter.
		/// </param>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = @"DELETE FROM [dbo].[tbl_ChangeSet]";
			if (null != whereSql  &&  0 < whereSql.Length)
				sql += " WHERE " + whereSql;
			return _db.CreateCommand(sql);
		}


		/// <summary>
		/// Delete all records in the [tbl_ChangeSet] table.
		/// </summary>
		/// <returns>The number of records deleted.</returns>
		public int DeleteAll()
		{
			return Delete("");
		}


		/// <summary>
		/// Execute a query and map all records returned into
		/// an array of rows.
		/// </summary>
		protected tbl_ChangeSetRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}


		/// <summary>
		/// Read all records from the given IDataReader and
		/// produce an array of rows.
		/// </summary>
		protected tbl_ChangeSetRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Read all records from the given IDataReader, starting
		/// at the startIndex given, until length rows have been
		/// returned, and then also reads the totalRecordCount.
		/// </summary>
		protected virtual tbl_ChangeSetRow[] MapRecords(IDataReader reader,
			int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex,
					"StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length,
					"Length cannot be less than zero.");

			int ChangeSetIdColumn = reader.GetOrdinal(ChangeSetIdColumnName);
			int OwnerIdColumn = reader.GetOrdinal(OwnerIdColumnName);
			int CreationDateColumn = reader.GetOrdinal(CreationDateColumnName);
			int CommentColumn = reader.GetOrdinal(CommentColumnName);
			int CheckInNoteIdColumn = reader.GetOrdinal(CheckInNoteIdColumnName);
			int CommitterIdColumn = reader.GetOrdinal(CommitterIdColumnName);

			ArrayList recs = new ArrayList();

			// i counts rows relative to startIndex and becomes 1 at the first wanted row. For
			// example, startIndex 10 with length 5 keeps reads 11 to 15, where i runs from 1 to 5.
			int i = -startIndex;
			while (reader.Read())
			{
				++i;
				if (0 < i  &&  i <= length)
				{
					tbl_ChangeSetRow rec = new tbl_ChangeSetRow();
					recs.Add(rec);

					rec.ChangeSetId = Convert.ToInt32(reader.GetValue(ChangeSetIdColumn));
                    rec.OwnerId = Convert.ToInt32(reader.GetValue(OwnerIdColumn));
                    rec.CreationDate = Convert.ToDateTime(reader.GetValue(CreationDateColumn));
					if (!reader.IsDBNull(CommentColumn))
						rec.Comment = Convert.ToString(reader.GetValue(CommentColumn));
					if (!reader.IsDBNull(CheckInNoteIdColumn))
						rec.CheckInNoteId = Convert.ToInt32(reader.GetValue(CheckInNoteIdColumn));
                    rec.CommitterId = Convert.ToInt32(reader.GetValue(CommitterIdColumn));

					// Reading stops early unless the caller passed totalRecordCount = 0. A zero
					// means the caller wants a full count, so the reader is drained to the end.
					if (i == length && 0 != totalRecordCount)
						break;
				}
			}

            // With a requested count, i + startIndex equals the total rows read (for example 40
            // rows read from startIndex 10 gives i = 30, and 30 + 10 = 40). Otherwise the result
            // is -1.
            totalRecordCount = 0 == totalRecordCount ? i + startIndex : -1;
			return (tbl_ChangeSetRow[]) recs.ToArray(typeof(tbl_ChangeSetRow));
		}


		/// <summary>
		/// Execute a command and map the resulting
		/// record set into a DataTable.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}


		/// <summary>
		/// Convert an entire IDataReader into
		/// a DataTable.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passing 0 here asks the paged overload for a full count, unlike MapRecords(reader),
			// which passes -1. The count is then discarded.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Convert an IDataReader into a DataTable
		/// starting at the given index and continuing until the
		/// length has been filled.  Will also give you the total
		/// number of records -- from the startIndex given until
		/// the end of the IDataReader.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader,
			int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex,
					"StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length,
					"Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int i = -startIndex;
			DataTable tbl = CreateDataTable();
			tbl.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				++i;
				if (0 < i  &&  i <= length)
				{
					// GetValues fills values in reader column order. This only lines up with
					// CreateDataTable's columns because SELECT * returns them in that same order.
					reader.GetValues(values);
					// Loading with acceptChanges true marks each row Unchanged, so a later
					// Update(DataTable) only acts on rows edited after loading.
					tbl.LoadDataRow(values, true);
					if (i == length && 0 != totalRecordCount)
						break;
				}
			}
			tbl.EndLoadData();
			totalRecordCount = 0 == totalRecordCount ? i + startIndex : -1;

			return tbl;
		}


		/// <summary>
		/// Convert values in the given row to the
		/// strongly-typed version.
		/// </summary>
		/// <param name="row">
		/// Source row must be based on the schema of the [tbl_ChangeSet] table.
		/// </param>
		protected virtual tbl_ChangeSetRow MapRow(DataRow row)
		{
			tbl_ChangeSetRow rowData = new tbl_ChangeSetRow();
			DataTable tbl = row.Table;

			DataColumn c;
			c = tbl.Columns[ChangeSetIdColumnName];
			if (!row.IsNull(c))
				rowData.ChangeSetId = (int) row[c];
			c = tbl.Columns[OwnerIdColumnName];
			if (!row.IsNull(c))
				rowData.OwnerId = (int) row[c];
			c = tbl.Columns[CreationDateColumnName];
			if (!row.IsNull(c))
				rowData.CreationDate = (System.DateTime) row[c];
			c = tbl.Columns[CommentColumnName];
			if (!row.IsNull(c))
				rowData.Comment = (string) row[c];
			c = tbl.Columns[CheckInNoteIdColumnName];
			if (!row.IsNull(c))
				rowData.CheckInNoteId = (int) row[c];
			c = tbl.Columns[CommitterIdColumnName];
			if (!row.IsNull(c))
				rowData.CommitterId = (int) row[c];
			return rowData;
		}


		/// <summary>
		/// Creates the DataTable used to store rows
		/// for this table.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable tbl = new DataTable();
			tbl.TableName = "tbl_ChangeSet";
			DataColumn c;

			c = tbl.Columns.Add(ChangeSetIdColumnName, typeof(Int32));
			c.AllowDBNull = false;

			c = tbl.Columns.Add(OwnerIdColumnName, typeof(Int32));
			c.AllowDBNull = false;

			c = tbl.Columns.Add(CreationDateColumnName, typeof(System.DateTime));
			c.AllowDBNull = false;

			c = tbl.Columns.Add(CommentColumnName, typeof(string));
			// 1073741823 is 2^30 - 1.
			c.MaxLength = 1073741823;

			c = tbl.Columns.Add(CheckInNoteIdColumnName, typeof(Int32));

			c = tbl.Columns.Add(CommitterIdColumnName, typeof(Int32));
			c.AllowDBNull = false;

			return tbl;
		}


		/// <summary>
		/// Picks the DbType from the column name. Only the six column constants are accepted, and
		/// any other name throws ArgumentException.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			switch (paramName)
			{
				case ChangeSetIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case OwnerIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case CreationDateColumnName:
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case CommentColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case CheckInNoteIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case CommitterIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
	}


	/// <summary>
	/// The constructor is internal, so instances can only be created inside this assembly.
	/// </summary>
	public class tbl_ChangeSetCollection : tbl_ChangeSetCollection_Base
	{
		internal tbl_ChangeSetCollection(TfsVersionControl db) : base(db)
		{
		}
	}
}
