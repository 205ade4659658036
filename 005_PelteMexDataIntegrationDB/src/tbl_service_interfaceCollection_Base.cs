using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// An object representation of the 'tbl_service_interface' table.<br />
	/// </summary>
	[Serializable]
	public abstract class tbl_service_interfaceCollection_Base
	{
		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		public tbl_service_interfaceCollection_Base(TfsIntegration db)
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
		public virtual tbl_service_interfaceRow[] GetAll()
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
		public tbl_service_interfaceRow GetRow(string whereSql)
		{
			// Any value other than zero makes the mapper stop at the first row instead of reading
			// on to count the rest.
			int totalRecordCount = -1;
			
			// Asking for one row from index 0 means only the first match comes back; with no ORDER
			// BY, which row counts as first is up to the server.
			tbl_service_interfaceRow[] records = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			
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
		/// An array of tbl_service_interfaceRow objects.
		/// </returns>
		public tbl_service_interfaceRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// Length int.MaxValue with start 0 returns every matching row, and -1 for the count
			// means no total is computed.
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
		/// An array of tbl_service_interfaceRow objects.
		/// </returns>
		public virtual tbl_service_interfaceRow[] GetAsArray(string whereSql, string orderBySql,
				int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed when mapping returns or throws, so an exception here leaves
			// no reader open on the connection.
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
			// SELECT * is safe only because MapRecords looks columns up by name; the DataTable
			// path copies values by position and so depends on the table's column order matching
			// CreateDataTable.
			string sql = "SELECT * FROM [dbo].[tbl_service_interface]";

			if (whereSql != null && whereSql.Length > 0)
			{
				// whereSql is pasted into the statement as text, so the caller decides what it
				// holds; only the typed helpers bind their values as parameters.
				sql += " WHERE " + whereSql;
			}

			if (orderBySql != null && orderBySql.Length > 0)
			{
				sql += " ORDER BY " + orderBySql;
			}

			// The command is built but not run here, so callers can still add parameters that the
			// clause refers to.
			return _db.CreateCommand(sql);
		}

		//===============================
		// GetByFk_registry_entry_id
		//===============================
		/// <summary>
		/// Retrieves the rows from the database matching the fk_registry_entry_id column.
		/// </summary>
		/// <param name="fk_registry_entry_id">Registry entry id of the tbl_service_interface records.</param>
		/// <returns>
		/// Returns an array of tbl_service_interfaceRow objects.
		/// </returns>
		public virtual tbl_service_interfaceRow[] GetByFk_registry_entry_id(int fk_registry_entry_id)
		{
			return MapRecords(CreateGetByFk_registry_entry_idCommand(fk_registry_entry_id));
		}
		
		/// <summary>
		/// Retrieves the rows from the database matching the fk_registry_entry_id column as a DataTable.
		/// </summary>
		/// <param name="fk_registry_entry_id">Registry entry id of the tbl_service_interface records.</param>
		/// <returns>
		/// Returns a DataTable.
		/// </returns>
		public virtual DataTable GetByFk_registry_entry_idAsDataTable(int fk_registry_entry_id)
		{
			return MapRecordsToDataTable(CreateGetByFk_registry_entry_idCommand(fk_registry_entry_id));
		}
		
		/// <summary>
		/// Creates an IDbCommand that retrieves the rows matching the fk_registry_entry_id column.
		/// </summary>
		/// <param name="fk_registry_entry_id">Registry entry id of the tbl_service_interface records.</param>
		/// <returns>
		/// Returns an IDbCommand.
		/// </returns>
		protected virtual IDbCommand CreateGetByFk_registry_entry_idCommand(int fk_registry_entry_id)
		{
			string whereSql = "";
			whereSql += "[fk_registry_entry_id]=";
			// The placeholder name must match the one given to AddParameter below, or the
			// statement runs with an unbound parameter.
			whereSql += _db.CreateSqlParameterName("Fk_registry_entry_id");
			
			IDbCommand command = CreateGetCommand(whereSql, null);
			// Added after CreateGetCommand because the command has to exist before a parameter can
			// be bound to it.
			AddParameter(command, "Fk_registry_entry_id", fk_registry_entry_id);
				return command;
		}

		//===============================
		// Insert
		//===============================
		/// <summary>
		/// Inserts the record into the database.
		/// </summary>
		/// <param name="value">The tbl_service_interfaceRow record to insert into the database.</param>
		public virtual void Insert(tbl_service_interfaceRow value)
		{
			// Nothing is read back after the insert, because this table has no identity column to
			// return.
			string sql = "INSERT INTO [dbo].[tbl_service_interface] ([fk_registry_entry_id], [name], [url]) VALUES (" + _db.CreateSqlParameterName("Fk_registry_entry_id") + ", " + _db.CreateSqlParameterName("Name") + ", " + _db.CreateSqlParameterName("Url") + ")";
			IDbCommand command = _db.CreateCommand(sql);
			
			AddParameter(command, "Fk_registry_entry_id", value.Fk_registry_entry_id);
			AddParameter(command, "Name", value.Name);
			AddParameter(command, "Url", value.Url);
			
			// A duplicate or a value over a column limit surfaces as the provider's exception;
			// nothing here catches it.
			command.ExecuteNonQuery();
			
		}

		//===============================
		// DeleteByFk_registry_entry_id
		//===============================
		/// <summary>
		/// Deletes the rows from the database matching the fk_registry_entry_id column.
		/// <param name="fk_registry_entry_id">Registry entry id of the tbl_service_interface records.</param>
		/// </summary>
		public int DeleteByFk_registry_entry_id(int fk_registry_entry_id)
		{
			// Returns the number of rows removed, which is zero when no row carries this id.
			return CreateDeleteByFk_registry_entry_idCommand(fk_registry_entry_id).ExecuteNonQuery();
		}
		
		/// <summary>
		/// Creates an IDbCommand that deletes the rows matching the fk_registry_entry_id column.
		/// <param name="fk_registry_entry_id">Registry entry id of the tbl_service_interface records.</param>
		/// </summary>
		protected virtual IDbCommand CreateDeleteByFk_registry_entry_idCommand(int fk_registry_entry_id)
		{
			string whereSql = "";
			whereSql += "[fk_registry_entry_id]=";
			whereSql += _db.CreateSqlParameterName("Fk_registry_entry_id");
			
			IDbCommand command = CreateDeleteCommand(whereSql);
			AddParameter(command, "Fk_registry_entry_id", fk_registry_entry_id);
				return command;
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
			string sql = "DELETE FROM [dbo].[tbl_service_interface]";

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
		/// Maps the data returned by the IDbCommand onto an array of tbl_service_interfaceRow objects.
		/// </summary>
		/// <param name="command">An IDbCommand which retrieves the records.</param>
		/// <returns>
		/// An array of tbl_service_interfaceRow objects.
		/// </returns>
		protected tbl_service_interfaceRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}
		
		/// <summary>
		/// Maps the data from the IDataReader onto an array of tbl_service_interfaceRow objects.
		/// </summary>
		/// <param name="reader">An IDataReader which contains the records.</param>
		/// <returns>
		/// An array of tbl_service_interfaceRow objects.
		/// </returns>
		protected tbl_service_interfaceRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps the data from the IDataReader onto an array of tbl_service_interfaceRow objects.
		/// if (totalRecordCount == 0), then totalRecordCount = (startIndex + count of records read).
		/// otherwise                   totalRecordCount = -1
		/// </summary>
		/// <param name="reader">An IDataReader which contains the records.</param>
		/// <param name="startIndex">Tells which record to start at when returning results.</param>
		/// <param name="length">Tells how many records to return. Use this option to return specific portions of the result set.</param>
		/// <param name="totalRecordCount">tells how many records matched this query. Cannot be null.</param>
		/// <returns>
		/// An array of tbl_service_interfaceRow objects.
		/// </returns>
		protected virtual tbl_service_interfaceRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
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
			int fk_registry_entry_idColumnIndex = reader.GetOrdinal("fk_registry_entry_id");
			int nameColumnIndex = reader.GetOrdinal("name");
			int urlColumnIndex = reader.GetOrdinal("url");
			ArrayList recordList = new ArrayList();

			// Starts at minus startIndex so that the first wanted row becomes 1. With startIndex 2
			// and length 3, rows 3 to 5 get positions 1 to 3 and are kept.
			int currentIndex = 0 - startIndex;
			while (reader.Read())
			{
				currentIndex++;
				
				// Rows before the window are read and skipped; rows after it are still read when
				// the whole result is being counted.
				if (currentIndex > 0 && currentIndex <= length)
				{
					tbl_service_interfaceRow record = new tbl_service_interfaceRow();
					recordList.Add(record);
				
					// Convert.ToInt32 throws on DBNull, and Convert.ToString turns DBNull into an
					// empty string, so a null column fails for the id and reads as empty text for
					// name and url.
					record.Fk_registry_entry_id = Convert.ToInt32(reader.GetValue(fk_registry_entry_idColumnIndex));
					record.Name = Convert.ToString(reader.GetValue(nameColumnIndex));
					record.Url = Convert.ToString(reader.GetValue(urlColumnIndex));
				

					//stop returning records if we are past the specified length:
					if (currentIndex == length && totalRecordCount != 0)
					{
						break;
					}
				}
			}
			
			// A caller passing 0 gets the full row count back, since currentIndex + startIndex
			// equals the number of rows read. With startIndex 2 and 10 rows, currentIndex ends at
			// 8, so the result is 10. Any other input gives -1.
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;
			// An empty result comes back as an empty array, never null.
			return (tbl_service_interfaceRow[]) recordList.ToArray(typeof(tbl_service_interfaceRow));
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
			// Seeded with 0, which asks for the total, so this overload always reads to the end of
			// the reader.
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
		
			// Values are copied by position, so the reader's column order must match the columns
			// that CreateDataTable sets up.
			int columnCount = reader.FieldCount;

			int currentIndex = 0 - startIndex;
			DataTable table = CreateDataTable();
			// BeginLoadData turns off notifications and constraint checks until EndLoadData, where
			// any broken constraint surfaces.
			table.BeginLoadData();
			// A single buffer is reused for every row; this works because LoadDataRow copies the
			// values into the table.
			object[] values = new object[columnCount];
			
			while (reader.Read())
			{
				currentIndex++;
				
				if (currentIndex > 0 && currentIndex <= length)
				{
					reader.GetValues(values);
					// Passing true accepts the row at once, so loaded rows start out Unchanged
					// rather than Added.
					table.LoadDataRow(values, true);
	
					//stop returning records if we are past the specified length:
					if (currentIndex == length && totalRecordCount != 0)
					{
						break;
					}
				}
			}
			
			// Constraints come back on here, so a null or too-long value is reported only after
			// the whole load.
			table.EndLoadData();
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;
			return table;
		}

		//===============================
		// MapRow
		//===============================
		/// <summary>
		/// Maps the data from the DataRow onto a tbl_service_interfaceRow.
		/// </summary>
		/// <param name="row">A DataRow which contains the record data.</param>
		/// <returns>
		/// A tbl_service_interfaceRow object.
		/// </returns>
		protected virtual tbl_service_interfaceRow MapRow(DataRow row)
		{
			tbl_service_interfaceRow dbtbl_service_interface = new tbl_service_interfaceRow();
			DataTable table = row.Table;
			
			// Columns are looked up by the DataTable's own names, not the lower-case database
			// names in the captions.
			DataColumn fk_registry_entry_idColumn = table.Columns["Fk_registry_entry_id"];
			// A null column leaves the property at its default, 0 or null, instead of throwing.
			if (row.IsNull(fk_registry_entry_idColumn) == false)
			{
				dbtbl_service_interface.Fk_registry_entry_id = (int) row[fk_registry_entry_idColumn];
			}
			DataColumn nameColumn = table.Columns["Name"];
			if (row.IsNull(nameColumn) == false)
			{
				dbtbl_service_interface.Name = (string) row[nameColumn];
			}
			DataColumn urlColumn = table.Columns["Url"];
			if (row.IsNull(urlColumn) == false)
			{
				dbtbl_service_interface.Url = (string) row[urlColumn];
			}

			return dbtbl_service_interface;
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
			table.TableName = "tbl_service_interface";
			DataColumn column;
			
			// Column order and names here are the layout that MapRecordsToDataTable loads into by
			// position.
			column = table.Columns.Add("Fk_registry_entry_id", typeof(int));
			column.Caption = "fk_registry_entry_id";
			column.AllowDBNull = false;
			
			column = table.Columns.Add("Name", typeof(string));
			column.Caption = "name";
			// MaxLength of 30 is enforced only on the DataTable; it does not check values passed
			// to Insert.
			column.MaxLength = 30;
			column.AllowDBNull = false;
			
			column = table.Columns.Add("Url", typeof(string));
			column.Caption = "url";
			column.MaxLength = 1024;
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
			// Each known name maps to a fixed DbType, and an unknown name throws, so a misspelt
			// placeholder fails before the statement runs.
			switch (paramName)
			{
				case "Fk_registry_entry_id":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "Name":
					// DbType.String sends Unicode text, unlike the AnsiString types used for the
					// ACL table.
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "Url":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}

			return param;
		}

		/// <summary>Name of the 'fk_registry_entry_id' column as referenced by the database.</summary>
		public const string Fk_registry_entry_idColumnName = "fk_registry_entry_id";
		/// <summary>Name of the 'name' column as referenced by the database.</summary>
		public const string NameColumnName = "name";
		/// <summary>Name of the 'url' column as referenced by the database.</summary>
		public const string UrlColumnName = "url";

		private TfsIntegration _db;
	}
}
