/*
 * Reads, inserts, updates and deletes tbl_client_event rows through a shared TfsIntegration
 * object, and returns them as tbl_client_eventRow arrays or as a DataTable. Reads build their
 * SELECT in CreateGetCommand and pass the open reader to MapRecords or MapRecordsToDataTable,
 * which share the same skip-and-take paging; key-based reads, updates and deletes add an id
 * parameter. The server assigns id, so Insert reads the new key back onto the row, and
 * Update(DataTable) copies it over the negative placeholder keys the DataTable hands out.
 * Parameter names given to CreateSqlParameterName and AddParameter must match exactly, since
 * AddParameter picks each DbType by name.
 */
using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.IntegrationDB {
	/// <summary>
	/// SQL Information:
	/// SQL Name   : tbl_client_event
	/// SQL Version: Microsoft SQL Server 2000 - 8.00.2039 (Intel X86)	Jun 15 2005 15:51:05 	Copyright (c) 1988-2003 Microsoft Corporation	Enterprise Edition on Windows NT 5.0 (Build 2195: Service Pack 4)
	/// 
	/// Columns:
	/// Name                 SQL Type                                 CLR Type         Identity
	/// -------------------- ---------------------------------------- ---------------- --------
	/// id                   int                                      System.Int32     true    
	/// event                ntext                                    System.String    false   
	/// status               char(10)                                 System.String    false   
	/// clientHostName       char(100)                                System.String    false   
	/// created_time         datetime                                 System.DateTime  false   
	/// </summary>
	[System.Serializable]
	public abstract class tbl_client_eventCollection_Base {

		#region Table meta data
		/// <summary>
		/// These database column names are used for reader ordinals and as captions. The
		/// DataTable's own columns carry capitalised names such as "Id".
		/// </summary>
		public const string IdColumnName = "id";
		public const string EventColumnName = "event";
		public const string StatusColumnName = "status";
		public const string ClientHostNameColumnName = "clientHostName";
		public const string Created_timeColumnName = "created_time";

		#endregion

		private TfsIntegration _db;

		public tbl_client_eventCollection_Base(TfsIntegration db) {
			_db = db;
		}

		protected TfsIntegration Database {
			get {return _db;}
		}

		public virtual tbl_client_eventRow[] GetAll() {
			return MapRecords(CreateGetAllCommand());
		}

		public virtual System.Data.DataTable GetAllAsDataTable() {
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		protected virtual IDbCommand CreateGetAllCommand() {
			return CreateGetCommand(null, null);
		}

		/// <summary>
		/// Maps at most one row and stops reading after it; returns null when nothing matches.
		/// </summary>
		public tbl_client_eventRow GetRow(string whereSql) {
			int totalRowCount = -1; // will not be used
			tbl_client_eventRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRowCount);
			if (rows.Length == 0) {
				return null;
			}
			return rows[0];
		}

		public tbl_client_eventRow[] GetAsArray(string whereSql, string orderBySql) {
			int totalRowCount = -1; // will not be used
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRowCount);
		}

		public virtual tbl_client_eventRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		public DataTable GetAsDataTable(string whereSql, string orderBySql) {
			int totalRowCount = -1; // will not be used
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRowCount);
		}

		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// whereSql and orderBySql are appended verbatim after WHERE and ORDER BY, and null or
		/// empty omits the clause.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
			string sql = "SELECT * FROM [dbo].[tbl_client_event]";
			if (whereSql != null && 0 < whereSql.Length) {
				sql += " WHERE " + whereSql;
			}
			if (orderBySql != null && 0 < orderBySql.Length) {
				sql += " ORDER BY " + orderBySql;
			}
			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// The key is sent as a parameter. All matches are mapped and the first is returned, or
		/// null when the id is absent.
		/// </summary>
		public virtual tbl_client_eventRow GetByPrimaryKey(int id) {
			string sql = "[id]=" + _db.CreateSqlParameterName("Id");
			IDbCommand cmd = CreateGetCommand(sql, null);
			AddParameter(cmd, "Id", id);
			tbl_client_eventRow[] records = MapRecords(cmd);
			if (records.Length == 0) {
				return null;
			}
			return records[0];
		}

		public virtual void Insert(tbl_client_eventRow value) {
			string sql = "INSERT INTO [dbo].[tbl_client_event] ([event], [status], [clientHostName], [created_time]) VALUES ("
				+ _db.CreateSqlParameterName("Event") + ", "
				+ _db.CreateSqlParameterName("Status") + ", "
				+ _db.CreateSqlParameterName("ClientHostName") + ", "
				+ _db.CreateSqlParameterName("Created_time") + ");SELECT @@IDENTITY";
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, "Event", value.Event);
			AddParameter(cmd, "Status", value.Status);
			AddParameter(cmd, "ClientHostName", value.ClientHostName);
			// A row that reports no creation time is written as DBNull; otherwise the DateTime is
			// boxed and sent.
			AddParameter(cmd, "Created_time", value.IsCreated_timeNull ? System.DBNull.Value : (object) value.Created_time);
			value.Id = Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		/// Overwrites every non-key column of the row whose id equals value.Id, and returns false
		/// when no row has that id.
		/// </summary>
		public virtual bool Update(tbl_client_eventRow value) {
			string sql = "UPDATE [dbo].[tbl_client_event] SET [event]=" + _db.CreateSqlParameterName("Event")
				+ ", [status]=" + _db.CreateSqlParameterName("Status")
				+ ", [clientHostName]=" + _db.CreateSqlParameterName("ClientHostName")
				+ ", [created_time]=" + _db.CreateSqlParameterName("Created_time")
				+ " WHERE [id]=" + _db.CreateSqlParameterName("Id");
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, "Event", value.Event);
			AddParameter(cmd, "Status", value.Status);
			AddParameter(cmd, "ClientHostName", value.ClientHostName);
			AddParameter(cmd, "Created_time", value.IsCreated_timeNull ? System.DBNull.Value : (object) value.Created_time);
			AddParameter(cmd, "Id", value.Id);
			return 0 != cmd.ExecuteNonQuery();
		}

		public void Update(DataTable table) {
			Update(table, true);
		}

		/// <summary>
		/// Updates a database from a DataTable of tbl_client_event records.
		/// </summary>
		/// <remarks>
		/// Updates a database table from a strong typed DataTable. Updates, Inserts, and Deletes
		/// records in database based on the state of the rows in the DataTable.
		/// </remarks>
		/// <param name="table">The datatable containing the changes to be applied</param>
		/// <param name="acceptChanges">Should AcceptChanges be called on each DataRow, once it has been processed.</param>
		public virtual void Update(DataTable table, bool acceptChanges) {
			DataRowCollection rows = table.Rows;
			// Going backwards also keeps indexes valid when AcceptChanges removes a deleted row,
			// since only rows already visited shift down.
			for (int i = rows.Count - 1; 0 <= i; --i) {
				// Iterate in reverse order to give children a chance to update before
				// their parents.
				DataRow row = rows[i];
				switch (row.RowState) {
					case DataRowState.Added:
						// The row's Id is still a negative placeholder from the AutoIncrement
						// column. Insert ignores it and fills added.Id with the server key.
						tbl_client_eventRow added = MapRow(row);
						Insert(added);
						// Id is read-only in tables built by CreateDataTable, so the flag is
						// lifted just long enough to copy the real key in, then restored to its
						// earlier value.
						bool idReadOnly = table.Columns["Id"].ReadOnly;
						table.Columns["Id"].ReadOnly = false;
						row["Id"] = added.Id;
						table.Columns["Id"].ReadOnly = idReadOnly;
						// Without this step the row stays Added, and a later Update(table) would
						// insert it a second time.
						if (acceptChanges) {
							row.AcceptChanges();
						}
						break;
					// Reading row["Id"] on a Deleted row throws DeletedRowInaccessibleException.
					// The finally block re-deletes the row even if the database delete throws, so
					// the pending delete stays in the table.
					case DataRowState.Deleted:
						// Reject changes so we can use the original value for deleting.
						row.RejectChanges();
						try {
							DeleteByPrimaryKey((int) row["Id"]);
						} finally {
							// Mark row as deleted again.
							row.Delete();
						}
						// AcceptChanges on a Deleted row removes it from table.Rows.
						if (acceptChanges) {
							row.AcceptChanges();
						}
						break;
					// Modified rows are written back by id. Unchanged rows match no case and are
					// left alone.
					case DataRowState.Modified:
						// Do the update
						Update(MapRow(row));
						if (acceptChanges) {
							row.AcceptChanges();
						}
						break;
				}
			}
		}

		public bool Delete(tbl_client_eventRow value) {
			return DeleteByPrimaryKey(value.Id);
		}

		public virtual bool DeleteByPrimaryKey(int id) {
			string sql = "[id]=" + _db.CreateSqlParameterName("Id");
			IDbCommand cmd = CreateDeleteCommand(sql);
			AddParameter(cmd, "Id", id);
			return 0 < cmd.ExecuteNonQuery();
		}

		public int Delete(string whereSql) {
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
			string sql = "DELETE FROM [dbo].[tbl_client_event]";
			if (whereSql != null && 0 < whereSql.Length) {
				sql += " WHERE " + whereSql;
			}
			return _db.CreateCommand(sql);
		}

		public int DeleteAll() {
			// An empty fragment adds no WHERE clause, so every row is deleted and the count is
			// returned.
			return Delete("");
		}

		protected tbl_client_eventRow[] MapRecords(IDbCommand command) {
			using(IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecords(reader);
			}
		}

		protected tbl_client_eventRow[] MapRecords(IDataReader reader) {
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// A negative startIndex or length throws before any row is read. For example, GetRow
		/// passes 0 and 1 with a nonzero count, so the first row moves count to 1, is mapped, and
		/// the loop breaks; the total then comes back as -1.
		/// </summary>
		protected virtual tbl_client_eventRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (startIndex < 0) {
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0) {
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			// Ordinals are looked up by the lower-case database names, and a result set missing
			// any of them makes GetOrdinal throw.
			int idColumnIndex = reader.GetOrdinal(IdColumnName);
			int eventColumnIndex = reader.GetOrdinal(EventColumnName);
			int statusColumnIndex = reader.GetOrdinal(StatusColumnName);
			int clientHostNameColumnIndex = reader.GetOrdinal(ClientHostNameColumnName);
			int created_timeColumnIndex = reader.GetOrdinal(Created_timeColumnName);
			ArrayList results = new ArrayList();
			// count starts at -startIndex, so the first startIndex rows are read and skipped, and
			// rows with count 1..length are mapped.
			int count = -startIndex;
			while (reader.Read()) {
				count++;
				if (count > 0 && count <= length) {
					tbl_client_eventRow record = new tbl_client_eventRow();
					results.Add(record);
					// id is read without a NULL check because an identity column always has a
					// value. Every other column is checked, and a NULL leaves that property unset.
					record.Id = Convert.ToInt32(reader.GetValue(idColumnIndex));
					if (!reader.IsDBNull(eventColumnIndex)) {
						record.Event = Convert.ToString(reader.GetValue(eventColumnIndex));
					}
					if (!reader.IsDBNull(statusColumnIndex)) {
						// status and clientHostName are fixed-width char columns, so SQL Server
						// returns them padded with trailing spaces to 10 and 100 characters.
						record.Status = Convert.ToString(reader.GetValue(statusColumnIndex));
					}
					if (!reader.IsDBNull(clientHostNameColumnIndex)) {
						record.ClientHostName = Convert.ToString(reader.GetValue(clientHostNameColumnIndex));
					}
					if (!reader.IsDBNull(created_timeColumnIndex)) {
						record.Created_time = Convert.ToDateTime(reader.GetValue(created_timeColumnIndex));
					}
					if (count == length && totalRecordCount != 0) {
						break;
					}
				}
			}
			// After a full read, count + startIndex equals the number of rows read: 25 rows at
			// startIndex 5 end with count 20, which is reported as 25.
			totalRecordCount = totalRecordCount == 0 ? count + startIndex : -1;
			return (tbl_client_eventRow[]) results.ToArray(typeof(tbl_client_eventRow));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command) {
			using(IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecordsToDataTable(reader);
			}
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader) {
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Same paging as MapRecords, but each row's values are copied by position, so the SELECT *
		/// column order must match the columns built by CreateDataTable.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (startIndex < 0) {
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0) {
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			int fieldCount = reader.FieldCount;
			int count = -startIndex;
			DataTable table = CreateDataTable();
			// Rows load with notifications, index upkeep and constraints suspended. EndLoadData
			// re-checks them, so a duplicate id would throw there.
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read()) {
				count++;
				if (count > 0 && count <= length) {
					reader.GetValues(values);
					table.LoadDataRow(values, true);
					if (count == length && totalRecordCount != 0) {
						break;
					}
				}
			}
			table.EndLoadData();
			totalRecordCount = totalRecordCount == 0 ? count + startIndex : -1;
			return table;
		}

		/// <summary>
		/// Columns are found by their capitalised DataTable names. NULL cells are skipped, and the
		/// casts assume the types from CreateDataTable.
		/// </summary>
		protected virtual tbl_client_eventRow MapRow(DataRow row) {
			tbl_client_eventRow mappedObject = new tbl_client_eventRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns["Id"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Id = (int) row[dataColumn];
			}

			dataColumn = dataTable.Columns["Event"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Event = (string) row[dataColumn];
			}

			dataColumn = dataTable.Columns["Status"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Status = (string) row[dataColumn];
			}

			dataColumn = dataTable.Columns["ClientHostName"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.ClientHostName = (string) row[dataColumn];
			}

			dataColumn = dataTable.Columns["Created_time"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Created_time = (DateTime) row[dataColumn];
			}

			return mappedObject;
		}

		/// <summary>
		/// Columns follow the database order id, event, status, clientHostName, created_time
		/// because MapRecordsToDataTable fills them by position.
		/// </summary>
		protected virtual DataTable CreateDataTable() {
			DataTable table = new DataTable();
			table.TableName = "tbl_client_event";
			DataColumn column;

			// AutoIncrement with seed and step -1 numbers new rows -1, -2, -3 and so on.
			// Update(DataTable) replaces each with the server key after inserting, lifting
			// ReadOnly to do so.
			column = table.Columns.Add("Id", typeof(int));
			column.Caption = IdColumnName;
			column.AllowDBNull = false;
			column.ReadOnly = true;
			column.Unique = true;
			column.AutoIncrement = true;
			column.AutoIncrementSeed = -1;
			column.AutoIncrementStep = -1;

			column = table.Columns.Add("Event", typeof(string));
			column.Caption = EventColumnName;
			column.MaxLength = 1073741823;

			column = table.Columns.Add("Status", typeof(string));
			column.Caption = StatusColumnName;
			column.MaxLength = 10;

			column = table.Columns.Add("ClientHostName", typeof(string));
			column.Caption = ClientHostNameColumnName;
			column.MaxLength = 100;

			column = table.Columns.Add("Created_time", typeof(DateTime));
			column.Caption = Created_timeColumnName;

			return table;
		}

		/// <summary>
		/// status and clientHostName go out as fixed-length ANSI strings to match their char
		/// columns, and event as a Unicode string for ntext. Names match case-sensitively, and any
		/// other name throws ArgumentException.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
			switch(paramName) {
				case "Id":
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);

				case "Event":
					return _db.AddParameter(cmd, paramName, DbType.String, value);

				case "Status":
					return _db.AddParameter(cmd, paramName, DbType.AnsiStringFixedLength, value);

				case "ClientHostName":
					return _db.AddParameter(cmd, paramName, DbType.AnsiStringFixedLength, value);

				case "Created_time":
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);

				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
	}
}
