using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// An object representation of the 'tbl_security_acls' table.<br />
	/// </summary>
	[Serializable]
	public abstract class tbl_security_aclsCollection_Base
	{
		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		public tbl_security_aclsCollection_Base(TfsIntegration db)
		{
			// The collection keeps this reference and issues every command through it, so all
			// reads and writes share its connection.
			_db = db;
		}
		
		/// <summary>
		/// Retrieves the Database object that was used to construct this collection.
		/// </summary>
		protected TfsIntegration Database
		{
			get { return _db; }
		}
		
		/// <summary>
		/// Gets an array of all the records in the database.
		/// </summary>
		/// <returns>
		/// An array of all the records in the database.
		/// </returns>
		public virtual tbl_security_aclsRow[] GetAll()
		{
			// The reader is opened and disposed inside MapRecords, so the caller never holds an
			// open reader.
			return MapRecords(CreateGetAllCommand());
		}
		
		/// <summary>
		/// Gets a DataTable of all the records in the database.
		/// </summary>
		/// <returns>
		/// A DataTable of all the records in the database.
		/// </returns>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		/// <summary>
		/// Creates an IDbCommand that when executed will retrieve all the records in the database.
		/// </summary>
		/// <returns>
		/// An IDbCommand that when executed will retrieve all the records in the database.
		/// </returns>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			// Null for both clauses produces a plain SELECT of every row with no WHERE or ORDER
			// BY.
			return CreateGetCommand(null, null);
		}
		
		/// <summary>
		/// Gets the row from the database matching the specified WHERE clause
		/// <param name="whereSql">Specifies the condition for the row returned</param>
		/// </summary>
		public tbl_security_aclsRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			
			// Any value other than zero lets the mapper stop after the first row; with no ORDER
			// BY, which row counts as first is up to the server.
			tbl_security_aclsRow[] records = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			
			if (records.Length > 0)
			{
				return records[0];
			}
			
			// Null, not an exception, signals that nothing matched.
			return null;
		}

		//===============================
		// GetAsArray
		//===============================
		/// <summary>
		/// Gets an array of records from the database.
		/// </summary>
		/// <param name="whereSql">WHERE clause.</param>
		/// <param name="orderBySql">ORDER BY clause.</param>
		/// <returns>
		/// An array of tbl_security_aclsRow objects.
		/// </returns>
		public tbl_security_aclsRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// Length int.MaxValue with start 0 returns every matching row, and -1 means no total
			// is computed.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Gets an array of records from the database.
		/// </summary>
		/// <param name="whereSql">WHERE clause that defines which records will be returned, not including WHERE. Null or empty string to return all records.</param>
		/// <param name="startIndex">Tells which record to start at when returning results.</param>
		/// <param name="length">Tells how many records to return. Use this option to return specific portions of the result set.</param>
		/// <param name="orderBySql">ORDER BY clause.</param>
		/// <returns>
		/// An array of tbl_security_aclsRow objects.
		/// </returns>
		public virtual tbl_security_aclsRow[] GetAsArray(string whereSql, string orderBySql,
				int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed when mapping returns or throws.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		//===============================
		// GetAsDataTable
		//===============================
		/// <summary>
		/// Gets a DataTable of records from the database.
		/// </summary>
		/// <param name="whereSql">WHERE clause that defines which records will be returned, not including WHERE. Null or empty string to return all records.</param>
		/// <param name="orderBySql">ORDER BY clause.</param>
		/// <returns>
		/// An DataTable of records.
		/// </returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Gets a DataTable of records from the database.
		/// </summary>
		/// <param name="whereSql">WHERE clause that defines which records will be returned, not including WHERE. Null or empty string to return all records.</param>
		/// <param name="orderBySql">ORDER BY clause.</param>
		/// <param name="startIndex">Tells which record to start at when returning results.</param>
		/// <param name="length">Tells how many records to return. Use this option to return specific portions of the result set.</param>
		/// <returns>
		/// An DataTable of records.
		/// </returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>
		/// Generates an IDbCommand that will retrieve data from the database using the specified WHERE clause.
		/// </summary>
		/// <param name="whereSql">WHERE clause that defines which records will be returned, not including WHERE. Null or empty string to return all records.</param>
		/// <param name="orderBySql">ORDER BY clause.</param>
		/// <returns>
		/// An IDbCommand that will retrieve data from the database using the specified WHERE clause.
		/// </returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// SELECT * works with MapRecords because it reads by column name; the DataTable path
			// copies by position and depends on the table's column order.
			string sql = "SELECT * FROM [dbo].[tbl_security_acls]";

			if (whereSql != null && whereSql.Length > 0)
			{
				// whereSql is pasted into the statement as text, so only the typed helpers bind
				// their values as parameters.
				sql += " WHERE " + whereSql;
			}

			if (orderBySql != null && orderBySql.Length > 0)
			{
				sql += " ORDER BY " + orderBySql;
			}

			return _db.CreateCommand(sql);
		}

		//===============================
		// GetByPrimaryKey
		//===============================
		/// <summary>
		/// Retrieves a row from the database based on its primary key.
		/// </summary>
		/// <param name="aceid">Primary key of the tbl_security_acls record.</param>
		/// <returns>
		/// Returns a tbl_security_aclsRow.
		/// </returns>
		public virtual tbl_security_aclsRow GetByPrimaryKey(int aceid)
		{
			// The placeholder must match the name passed to AddParameter, or the statement runs
			// unbound.
			string whereSql = "[aceid]=" + _db.CreateSqlParameterName("Aceid");
			
			IDbCommand command = CreateGetCommand(whereSql, null);
			AddParameter(command, "Aceid", aceid);
			
			// This reads every match into the array, but only the first is returned; aceid is
			// expected to be unique.
			tbl_security_aclsRow[] records = MapRecords(command);

			if (records.Length > 0)
			{
				return records[0];
			}
			
			return null;
		}


		//===============================
		// Insert
		//===============================
		/// <summary>
		/// Inserts the record into the database.
		/// </summary>
		/// <param name="value">The tbl_security_aclsRow record to insert into the database.</param>
		public virtual void Insert(tbl_security_aclsRow value)
		{
			// The trailing SELECT @@IDENTITY returns the new identity in the same batch. It
			// reports the last identity made in the session, so a trigger inserting into another
			// identity table would change what comes back.
			string sql = "INSERT INTO [dbo].[tbl_security_acls] ([oid], [action_id], [sid], [deny], [sequence_id], [deleted]) VALUES (" + _db.CreateSqlParameterName("Oid") + ", " + _db.CreateSqlParameterName("Action_id") + ", " + _db.CreateSqlParameterName("Sid") + ", " + _db.CreateSqlParameterName("Deny") + ", " + _db.CreateSqlParameterName("Sequence_id") + ", " + _db.CreateSqlParameterName("Deleted") + ");SELECT @@IDENTITY";
			IDbCommand command = _db.CreateCommand(sql);
			
			// aceid is left out of the insert because the server generates it.
			AddParameter(command, "Oid", value.Oid);
			AddParameter(command, "Action_id", value.Action_id);
			AddParameter(command, "Sid", value.Sid);
			AddParameter(command, "Deny", value.Deny);
			AddParameter(command, "Sequence_id", value.Sequence_id);
			AddParameter(command, "Deleted", value.Deleted);
			
			// The generated key is written back into value, so the caller's object can be used
			// right away for Update or Delete.
			value.Aceid = Convert.ToInt32(command.ExecuteScalar());
		}

		//===============================
		// Update
		//===============================
		/// <summary>
		/// Updates a record in the database.
		/// </summary>
		/// <param name="value">The tbl_security_aclsRow record to update in the database.</param>
		/// <returns>
		/// Returns True if the record was updated in the database.  Returns False if the record was not updated (because it does not exist or the data has not changed).
		/// </returns>
		public virtual bool Update(tbl_security_aclsRow value)
		{
			// The row is matched by aceid alone, so value.Aceid must already hold the database
			// key.
			string sql = "UPDATE [dbo].[tbl_security_acls] SET [oid]=" + _db.CreateSqlParameterName("Oid") + ", [action_id]=" + _db.CreateSqlParameterName("Action_id") + ", [sid]=" + _db.CreateSqlParameterName("Sid") + ", [deny]=" + _db.CreateSqlParameterName("Deny") + ", [sequence_id]=" + _db.CreateSqlParameterName("Sequence_id") + ", [deleted]=" + _db.CreateSqlParameterName("Deleted") + " WHERE [aceid]=" + _db.CreateSqlParameterName("Aceid");
			IDbCommand command = _db.CreateCommand(sql);
			
			AddParameter(command, "Oid", value.Oid);
			AddParameter(command, "Action_id", value.Action_id);
			AddParameter(command, "Sid", value.Sid);
			AddParameter(command, "Deny", value.Deny);
			AddParameter(command, "Sequence_id", value.Sequence_id);
			AddParameter(command, "Deleted", value.Deleted);
			AddParameter(command, "Aceid", value.Aceid);
			
			// Reports whether any row was affected; zero means no row with this aceid exists.
			return 0 != command.ExecuteNonQuery();
		}

		//===============================
		// Update
		//===============================
		/// <summary>
		/// Updates many records in the database table from a disconnected recordset.
		/// This method will call AcceptChanges on the supplied DataTable.
		/// </summary>
		/// <param name="table">A disconnected recordset (DataTable) containing the records to update.</param>
		public void Update(DataTable table)
		{
			// Calls AcceptChanges by default, which marks each row as written once it is stored.
			Update(table, true);
		}
		
		/// <summary>
		/// Updates many records in the database table from a disconnected recordset.
		/// </summary>
		/// <param name="table">A disconnected recordset (DataTable) containing the records to update.</param>
		/// <param name="acceptChanges">Tells whether to call AcceptChanges on the DataTable when done updating the data source.</param>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			
			// Walks backward so that deleted rows leaving the collection do not shift the rows
			// still to be visited.
			for(int i = rows.Count - 1; i >= 0; --i)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
						tbl_security_aclsRow added = MapRow(row);
						Insert(added);
						DataColumn aceidColumn = table.Columns["Aceid"];
						bool aceidReadOnly = aceidColumn.ReadOnly;
						aceidColumn.ReadOnly = false;
						try
						{
							row[aceidColumn] = added.Aceid;
						}
						finally
						{
							aceidColumn.ReadOnly = aceidReadOnly;
						}
						if (acceptChanges)
						{
							row.AcceptChanges();
						}
						break;
					case DataRowState.Deleted:
						// A deleted row's current values cannot be read, so it is restored briefly
						// to get its Aceid.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((int) row["Aceid"]);
						}
						finally
						{
							// In finally so that the row is marked deleted again even if the
							// database delete throws.
							row.Delete();
						} 
						if (acceptChanges)
						{
							row.AcceptChanges();						
						}
						break;
					case DataRowState.Modified:
						// The bool result is ignored, so an update that matches no row is not
						// reported.
						Update(MapRow(row));
						if (acceptChanges)
						{
							row.AcceptChanges();
						}
						break;
					default:
						// ignore unchanged rows.
						break;
				}
			}
		}

		//===============================
		// Delete
		//===============================
		/// <summary>
		/// Deletes a record from the database.
		/// </summary>
		/// <param name="value">The tbl_security_aclsRow record to delete from the database.</param>
		/// <returns>
		/// Returns True if the record was deleted from the database.  Returns False if the record was not found in the database.
		/// </returns>
		public bool Delete(tbl_security_aclsRow value)
		{
			// Only the key of value is used; its other fields are not compared.
			return DeleteByPrimaryKey(value.Aceid);
		}

		//===============================
		// DeleteByPrimaryKey
		//===============================
		/// <summary>
		/// Deletes a row from the database based on its primary key.
		/// <param name="aceid">Primary key of the tbl_security_acls record.</param>
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int aceid)
		{
			string whereSql = "[aceid]=" + _db.CreateSqlParameterName("Aceid");
			
			IDbCommand command = CreateDeleteCommand(whereSql);
			AddParameter(command, "Aceid", aceid);
	
			// True when at least one row was removed.
			return 0 < command.ExecuteNonQuery();
		}

		//===============================
		// Delete
		//===============================
		/// <summary>
		/// Deletes a row from the database.
		/// </summary>
		/// <param name="whereSql">WHERE clause for the DELETE operation, not including the WHERE keyword.</param>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		
		/// <summary>
		/// Creates an IDbCommand that when executed will delete rows from the database.
		/// </summary>
		/// <param name="whereSql">WHERE clause for the DELETE operation, not including the WHERE keyword.
		/// Supply null or empty string to delete all rows from the table.</param>
		/// <returns>
		/// An IDbCommand that when executed will delete rows from the database.
		/// </returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[tbl_security_acls]";

			// Null or empty whereSql leaves out the WHERE, so the statement removes every row in
			// the table.
			if (whereSql != null && whereSql.Length > 0)
			{
				sql += " WHERE " + whereSql;
			}

			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// Deletes all rows from the database.
		/// </summary>
		public int DeleteAll()
		{
			// An empty clause here is deliberate, so that every row goes.
			return Delete("");
		}

		//===============================
		// MapRecords
		//===============================
		/// <summary>
		/// Maps the data returned by the IDbCommand onto an array of tbl_security_aclsRow objects.
		/// </summary>
		/// <param name="command">An IDbCommand which retrieves the records.</param>
		/// <returns>
		/// An array of tbl_security_aclsRow objects.
		/// </returns>
		protected tbl_security_aclsRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}
		
		/// <summary>
		/// Maps the data from the IDataReader onto an array of tbl_security_aclsRow objects.
		/// </summary>
		/// <param name="reader">An IDataReader which contains the records.</param>
		/// <returns>
		/// An array of tbl_security_aclsRow objects.
		/// </returns>
		protected tbl_security_aclsRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps the data from the IDataReader onto an array of tbl_security_aclsRow objects.
		/// if (totalRecordCount == 0), then totalRecordCount = (startIndex + count of records read).
		/// otherwise                   totalRecordCount = -1
		/// </summary>
		/// <param name="reader">An IDataReader which contains the records.</param>
		/// <param name="startIndex">Tells which record to start at when returning results.</param>
		/// <param name="length">Tells how many records to return. Use this option to return specific portions of the result set.</param>
		/// <param name="totalRecordCount">tells how many records matched this query. Cannot be null.</param>
		/// <returns>
		/// An array of tbl_security_aclsRow objects.
		/// </returns>
		protected virtual tbl_security_aclsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Both bounds are checked before any row is read, so a bad argument never consumes the
			// reader.
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
		
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
		
			// Ordinals are looked up once outside the loop; a missing column throws here before
			// any row is read.
			int aceidColumnIndex = reader.GetOrdinal("aceid");
			int oidColumnIndex = reader.GetOrdinal("oid");
			int action_idColumnIndex = reader.GetOrdinal("action_id");
			int sidColumnIndex = reader.GetOrdinal("sid");
			int denyColumnIndex = reader.GetOrdinal("deny");
			int sequence_idColumnIndex = reader.GetOrdinal("sequence_id");
			int deletedColumnIndex = reader.GetOrdinal("deleted");
			ArrayList recordList = new ArrayList();

			// Starts at minus startIndex so that the first wanted row becomes 1. With startIndex 2
			// and length 3, rows 3 to 5 are kept.
			int currentIndex = 0 - startIndex;
			while (reader.Read())
			{
				currentIndex++;
				
				if (currentIndex > 0 && currentIndex <= length)
				{
					tbl_security_aclsRow record = new tbl_security_aclsRow();
					recordList.Add(record);
				
					// Convert.ToInt32 and Convert.ToBoolean throw on DBNull, and Convert.ToString
					// turns DBNull into an empty string.
					record.Aceid = Convert.ToInt32(reader.GetValue(aceidColumnIndex));
					record.Oid = Convert.ToInt32(reader.GetValue(oidColumnIndex));
					record.Action_id = Convert.ToString(reader.GetValue(action_idColumnIndex));
					record.Sid = Convert.ToString(reader.GetValue(sidColumnIndex));
					record.Deny = Convert.ToBoolean(reader.GetValue(denyColumnIndex));
					record.Sequence_id = Convert.ToInt32(reader.GetValue(sequence_idColumnIndex));
					record.Deleted = Convert.ToBoolean(reader.GetValue(deletedColumnIndex));
				

					//stop returning records if we are past the specified length:
					if (currentIndex == length && totalRecordCount != 0)
					{
						break;
					}
				}
			}
			
			// A caller passing 0 gets the full row count back, since currentIndex + startIndex
			// equals the number of rows read; any other input gives -1.
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;
			return (tbl_security_aclsRow[]) recordList.ToArray(typeof(tbl_security_aclsRow));
		}

		//===============================
		// MapRecordsToDataTable
		//===============================
		/// <summary>
		/// Maps the data returned by the IDbCommand onto a DataTable.
		/// </summary>
		/// <param name="command">An IDbCommand which retrieves the records.</param>
		/// <returns>
		/// An DataTable.
		/// </returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}
		
		/// <summary>
		/// Maps the data from the IDataReader onto a DataTable.
		/// </summary>
		/// <param name="reader">An IDataReader which contains the records.</param>
		/// <returns>
		/// An DataTable.
		/// </returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Seeded with 0, which asks for the total, so this overload always reads to the end.
			int ignore = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref ignore);
		}

		/// <summary>
		/// Maps the data from the IDataReader onto a DataTable.
		/// if (totalRecordCount == 0), then totalRecordCount = (startIndex + count of records read).
		/// otherwise                   totalRecordCount = -1
		/// </summary>
		/// <param name="reader">An IDataReader which contains the records.</param>
		/// <param name="startIndex">Tells which record to start at when returning results.</param>
		/// <param name="length">Tells how many records to return. Use this option to return specific portions of the result set.</param>
		/// <param name="totalRecordCount">tells how many records matched this query. Cannot be null.</param>
		/// <returns>
		/// A DataTable that contains the results.
		/// </returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
		
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
		
			// Values are copied by position, so the reader's column order must match
			// CreateDataTable.
			int columnCount = reader.FieldCount;

			int currentIndex = 0 - startIndex;
			DataTable table = CreateDataTable();
			// Constraint checks are off until EndLoadData, where any broken constraint surfaces.
			table.BeginLoadData();
			object[] values = new object[columnCount];
			
			while (reader.Read())
			{
				currentIndex++;
				
				if (currentIndex > 0 && currentIndex <= length)
				{
					reader.GetValues(values);
					// Passing true accepts the row at once, so loaded rows start out Unchanged.
					table.LoadDataRow(values, true);
	
					//stop returning records if we are past the specified length:
					if (currentIndex == length && totalRecordCount != 0)
					{
						break;
					}
				}
			}
			
			table.EndLoadData();
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;
			return table;
		}

		//===============================
		// MapRow
		//===============================
		/// <summary>
		/// Maps the data from the DataRow onto a tbl_security_aclsRow.
		/// </summary>
		/// <param name="row">A DataRow which contains the record data.</param>
		/// <returns>
		/// A tbl_security_aclsRow object.
		/// </returns>
		protected virtual tbl_security_aclsRow MapRow(DataRow row)
		{
			tbl_security_aclsRow dbtbl_security_acls = new tbl_security_aclsRow();
			DataTable table = row.Table;
			
			// Columns are looked up by the DataTable's own names, not the database captions.
			DataColumn aceidColumn = table.Columns["Aceid"];
			// A null column leaves the property at its default instead of throwing.
			if (row.IsNull(aceidColumn) == false)
			{
				dbtbl_security_acls.Aceid = (int) row[aceidColumn];
			}
			DataColumn oidColumn = table.Columns["Oid"];
			if (row.IsNull(oidColumn) == false)
			{
				dbtbl_security_acls.Oid = (int) row[oidColumn];
			}
			DataColumn action_idColumn = table.Columns["Action_id"];
			if (row.IsNull(action_idColumn) == false)
			{
				dbtbl_security_acls.Action_id = (string) row[action_idColumn];
			}
			DataColumn sidColumn = table.Columns["Sid"];
			if (row.IsNull(sidColumn) == false)
			{
				dbtbl_security_acls.Sid = (string) row[sidColumn];
			}
			DataColumn denyColumn = table.Columns["Deny"];
			if (row.IsNull(denyColumn) == false)
			{
				dbtbl_security_acls.Deny = (bool) row[denyColumn];
			}
			DataColumn sequence_idColumn = table.Columns["Sequence_id"];
			if (row.IsNull(sequence_idColumn) == false)
			{
				dbtbl_security_acls.Sequence_id = (int) row[sequence_idColumn];
			}
			DataColumn deletedColumn = table.Columns["Deleted"];
			if (row.IsNull(deletedColumn) == false)
			{
				dbtbl_security_acls.Deleted = (bool) row[deletedColumn];
			}

			return dbtbl_security_acls;
		}

		//===============================
		// CreateDataTable
		//===============================
		/// <summary>
		/// Creates a DataTable for receiving the db records.
		/// </summary>
		/// <returns>
		/// A DataTable.
		/// </returns>
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "tbl_security_acls";
			DataColumn column;
			
			// Aceid is read-only and auto-incrementing only inside the DataTable; real keys come
			// from the database insert.
			column = table.Columns.Add("Aceid", typeof(int));
			column.Caption = "aceid";
			column.AllowDBNull = false;
			column.ReadOnly = true;
			column.Unique = true;
			column.AutoIncrement = true;
			column.AutoIncrementSeed = -1;
			column.AutoIncrementStep = -1;
			
			column = table.Columns.Add("Oid", typeof(int));
			column.Caption = "oid";
			column.AllowDBNull = false;
			
			column = table.Columns.Add("Action_id", typeof(string));
			column.Caption = "action_id";
			// MaxLength of 64 and 256 below are enforced only on the DataTable, not on Insert or
			// Update.
			column.MaxLength = 64;
			column.AllowDBNull = false;
			
			column = table.Columns.Add("Sid", typeof(string));
			column.Caption = "sid";
			column.MaxLength = 256;
			column.AllowDBNull = false;
			
			column = table.Columns.Add("Deny", typeof(bool));
			column.Caption = "deny";
			column.AllowDBNull = false;
			
			column = table.Columns.Add("Sequence_id", typeof(int));
			column.Caption = "sequence_id";
			column.AllowDBNull = false;
			
			column = table.Columns.Add("Deleted", typeof(bool));
			column.Caption = "deleted";
			column.AllowDBNull = false;
			

			return table;
		}
		
		//===============================
		// AddParameter
		//===============================
		/// <summary>
		/// Adds a parameter to an IDbCommand.
		/// </summary>
		/// <param name="cmd">The IDbCommand to add the parameter to.</param>
		/// <param name="paramName">The name of the parameter in the case of a SQL Server-type database. 
		/// In the case of an OleDb-type database, all parameters are anonymous, and are therefore order-specific.</param>
		/// <param name="value">The value for the parameter.</param>
		/// <returns>
		/// Returns an IDbDataParameter. 
		/// Return value can usually be ignored, but can be used to retrieve the value of an OUTPUT parameter when a stored procedure is called.
		/// </returns>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			switch (paramName)
			{
				case "Aceid":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "Oid":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "Action_id":
					// AnsiString sends non-Unicode text for action_id and sid.
					param = _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
					break;
				case "Sid":
					param = _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
					break;
				case "Deny":
					param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case "Sequence_id":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "Deleted":
					param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				default:
					// An unknown name throws, so a misspelt placeholder fails before the statement
					// runs.
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}

			return param;
		}

		/// <summary>Name of the 'aceid' column as referenced by the database.</summary>
		public const string AceidColumnName = "aceid";
		/// <summary>Name of the 'oid' column as referenced by the database.</summary>
		public const string OidColumnName = "oid";
		/// <summary>Name of the 'action_id' column as referenced by the database.</summary>
		public const string Action_idColumnName = "action_id";
		/// <summary>Name of the 'sid' column as referenced by the database.</summary>
		public const string SidColumnName = "sid";
		/// <summary>Name of the 'deny' column as referenced by the database.</summary>
		public const string DenyColumnName = "deny";
		/// <summary>Name of the 'sequence_id' column as referenced by the database.</summary>
		public const string Sequence_idColumnName = "sequence_id";
		/// <summary>Name of the 'deleted' column as referenced by the database.</summary>
		public const string DeletedColumnName = "deleted";

		private TfsIntegration _db;
	}
}
