namespace PelteMex.Data.WorkItemDB
{
	using System;
	using System.Data;
	using System.Collections;

	/// <summary>
	/// Base implementation of a Collection class for the ConfigurationSettings table.
	/// Modify the ConfigurationSettingsCollection class instead.
	/// </summary>
	public abstract class ConfigurationSettingsCollection_Base
	{
		public const string IDColumnName = "ID";
		public const string NameColumnName = "Name";
		public const string ValueColumnName = "Value";

		private TfsWorkItemTracking _db;

		/// <summary>
		/// Initializes a new instance of the ConfigurationSettingsCollection_Base class.
		/// </summary>
		/// <param name="db"></param>
		public ConfigurationSettingsCollection_Base(TfsWorkItemTracking db)
		{
			_db = db;
		}

		protected TfsWorkItemTracking Database
		{
			get { return _db; }
		}

		/// <summary>
		/// Gets an array of ConfigurationSettings objects for all the records in the view.
		/// </summary>
		/// <returns></returns>
		virtual public ConfigurationSettingsRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// Gets a DataTable with all the records in the view.
		/// </summary>
		/// <returns></returns>
		virtual public DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// Creates a command to query all records in the view.
		/// </summary>
		/// <returns></returns>
		virtual protected IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

		/// <summary>
		/// Gets a ConfigurationSettings object for records matching the filter criteria.
		/// If more than one record matches, the first one is returned.
		/// </summary>
		/// <param name="whereSql"></param>
		/// <returns></returns>
		public ConfigurationSettingsRow GetRow(string whereSql)
		{
			// Passing -1 means no total is wanted, so reading stops once the single record has
			// been taken.
			int totalRecordCount = -1;
			ConfigurationSettingsRow[] rows = this.GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (rows.Length > 0)
				return rows[0];
			return null;
		}

		/// <summary>
		/// Gets an array of ConfigurationSettings objects for records matching the filter criteria.
		/// </summary>
		/// <param name="whereSql"></param>
		/// <param name="orderBySql"></param>
		/// <returns></returns>
		public ConfigurationSettingsRow[] GetAsArray(string whereSql, string orderBySql)
		{
			// Int32.MaxValue as length means no upper limit on the page.
			int totalRecordCount = -1;
			return this.GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets an array of ConfigurationSettings objects for records matching the filter criteria.
		/// </summary>
		/// <param name="whereSql"></param>
		/// <param name="orderBySql"></param>
		/// <param name="startIndex"></param>
		/// <param name="length"></param>
		/// <param name="totalRecordCount"></param>
		/// <returns></returns>
		virtual public ConfigurationSettingsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Gets a DataTable for records matching the filter criteria.
		/// </summary>
		/// <param name="whereSql"></param>
		/// <param name="orderBySql"></param>
		/// <returns></returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return this.GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets a DataTable for records matching the filter criteria.
		/// </summary>
		/// <param name="whereSql"></param>
		/// <param name="orderBySql"></param>
		/// <param name="startIndex"></param>
		/// <param name="length"></param>
		/// <param name="totalRecordCount"></param>
		/// <returns></returns>
		virtual public DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Creates a command for querying records.
		/// </summary>
		/// <param name="whereSql"></param>
		/// <param name="orderBySql"></param>
		/// <returns></returns>
		virtual protected IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
            string sql = "SELECT * FROM [dbo].[ConfigurationSettings]";

			// whereSql and orderBySql are appended to the statement text as given, not as
			// parameters; a null or empty string leaves that clause out.
			if (null != whereSql && 0 < whereSql.Length)
				sql += " WHERE " + whereSql;
			if (null != orderBySql && 0 < orderBySql.Length)
				sql += " ORDER BY " + orderBySql;
			
			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// Gets an instance of the ConfigurationSettingsRow class matching the primary key.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		virtual public ConfigurationSettingsRow GetByPrimaryKey(int id)
		{
			// The key is passed as a parameter, so only the parameter name goes into the SQL text.
			string whereSql = "[ID]=" + _db.CreateSqlParameterName(IDColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, IDColumnName, id);

			ConfigurationSettingsRow[] records = MapRecords(cmd);
			if (records.Length > 0)
				return records[0];
			return null;
		}


		/// <summary>
		/// Inserts a new record.
		/// </summary>
		/// <param name="value"></param>
		virtual public void Insert(ConfigurationSettingsRow value)
		{
			string sql = "INSERT INTO [dbo].[ConfigurationSettings] ([ID], [Name], [Value]) VALUES (" +
				_db.CreateSqlParameterName(IDColumnName) +
				", " + _db.CreateSqlParameterName(NameColumnName) +
				", " + _db.CreateSqlParameterName(ValueColumnName) + ")";

			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, IDColumnName, value.ID);
			AddParameter(cmd, NameColumnName, value.Name);
			AddParameter(cmd, ValueColumnName, value.Value);


			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Updates an existing record.
		/// </summary>
		/// <param name="value"></param>
		/// <returns>True if a record was updated; false if not.</returns>
		virtual public bool Update(ConfigurationSettingsRow value)
		{
			string sql = "UPDATE [dbo].[ConfigurationSettings] SET [Name]=" + _db.CreateSqlParameterName(NameColumnName) +
				", [Value]=" + _db.CreateSqlParameterName(ValueColumnName) + " WHERE [ID]=" + _db.CreateSqlParameterName(IDColumnName);

			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, NameColumnName, value.Name);
			AddParameter(cmd, ValueColumnName, value.Value);

			// The ID parameter is added last, after the SET values, matching its place in the
			// statement text.
			AddParameter(cmd, IDColumnName, value.ID);

			// Returns false when no row has the given ID; no insert is made in that case.
			return 0 != cmd.ExecuteNonQuery();
		}

		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Inserts, updates or deletes records in the database to match the supplied DataTable.
		/// </summary>
		/// <param name="table"></param>
		/// <param name="acceptChanges">if true, AcceptChanges is called on each modified row.</param>
		virtual public void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Rows are walked from last to first so that accepting a deleted row, which removes it
			// from the collection, does not shift the rows still to be visited.
			for (int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A deleted row's current values cannot be read, so the deletion is undone
						// to get its ID back, and the finally block marks it deleted again even if
						// the database delete throws.
						row.RejectChanges();
						try { DeleteByPrimaryKey((int)row[IDColumnName]); }
						finally { row.Delete(); }
						// If acceptChanges is false the row stays marked deleted, so a second call
						// would try to delete it again.
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
				}
			}
		}

		/// <summary>
		/// Deletes an existing record.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool Delete(ConfigurationSettingsRow value)
		{
			return DeleteByPrimaryKey(value.ID);
		}
		
		/// <summary>
		/// Deletes an existing record.
		/// </summary>
		/// <param name="id"></param>
		/// <returns>True if a record was deleted; false if not.</returns>
		virtual public bool DeleteByPrimaryKey(int id)
		{
			// The key goes in as a parameter; returns false when no record had that ID.
			string whereSql = "[ID]=" + _db.CreateSqlParameterName(IDColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, IDColumnName, id);
			return 0 < cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Deletes records matching the filter criteria.
		/// </summary>
		/// <param name="whereSql"></param>
		/// <returns>The number of records deleted.</returns>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// Creates a command for deleting records.
		/// </summary>
		/// <param name="whereSql"></param>
		/// <returns></returns>
		virtual protected IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[ConfigurationSettings]";
			if (whereSql != null && 0 < whereSql.Length)
				sql += " WHERE " + whereSql;

			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// Deletes all records.
		/// </summary>
		/// <returns>The number of records deleted.</returns>
		public int DeleteAll()
		{
			// An empty filter leaves out the WHERE clause, so every record in the table is
			// deleted.
			return Delete("");
		}

		/// <summary>
		/// Converts records from a DataReader an array of ConfigurationSettingsRow objects.
		/// </summary>
		/// <param name="command"></param>
		/// <returns></returns>
		protected ConfigurationSettingsRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Converts records from a DataReader an array of ConfigurationSettingsRow objects.
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		protected ConfigurationSettingsRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Converts records from a DataReader an array of ConfigurationSettingsRow objects.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="startIndex"></param>
		/// <param name="length"></param>
		/// <param name="totalRecordCount"></param>
		/// <returns></returns>
		virtual protected ConfigurationSettingsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Negative values are rejected before any record is read, so the reader is left
			// unread.
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", (object)startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", (object)length, "Length cannot be less than zero.");
			}

            // Ordinals are looked up once by name, so the query may return the columns in any
            // order, but a missing column throws here.
            int idColumnOrdinal = reader.GetOrdinal(IDColumnName);
            int nameColumnOrdinal = reader.GetOrdinal(NameColumnName);
            int valueColumnOrdinal = reader.GetOrdinal(ValueColumnName);

            ArrayList results = new ArrayList();

			// currentIndex starts at minus startIndex, so it first reaches 1 at the first record
			// to keep. Example: startIndex 2, length 3 skips records 1 and 2 and keeps records 3,
			// 4 and 5 as currentIndex 1, 2 and 3.
			int currentIndex = -startIndex;
			while (reader.Read())
			{
				++currentIndex;
				if (currentIndex > 0 && currentIndex <= length)
				{
					ConfigurationSettingsRow record = new ConfigurationSettingsRow();
					results.Add(record);
					
					// Convert.ToString turns a database null into an empty string rather than
					// null.
					record.ID = System.Convert.ToInt32(reader.GetValue(idColumnOrdinal));
					record.Name = System.Convert.ToString(reader.GetValue(nameColumnOrdinal));
					record.Value = System.Convert.ToString(reader.GetValue(valueColumnOrdinal));
					
					// Reading stops early only when the caller did not ask for a total; passing
					// totalRecordCount as 0 makes the loop read every remaining record so the
					// total can be counted.
					if ((currentIndex == length) && (totalRecordCount != 0))
					{
						// Stop reading more records.
						break;
					}
				}
			}
			// With a requested total (input 0), currentIndex plus startIndex is the number of
			// records read. Example: startIndex 2 and 7 records give currentIndex 5 and a total of
			// 7. Any other input value comes back as -1.
			totalRecordCount = ((totalRecordCount == 0) ? (currentIndex + startIndex) : (-1));
			return (ConfigurationSettingsRow[])results.ToArray(typeof(ConfigurationSettingsRow));
		}

		/// <summary>
		/// Converts records from a DataReader a DataTable.
		/// </summary>
		/// <param name="command"></param>
		/// <returns></returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Converts records from a DataReader a DataTable.
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Unlike the array overload, this passes 0, so the total is counted and the reader is
			// read to the end.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Converts records from a DataReader a DataTable.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="startIndex"></param>
		/// <param name="length"></param>
		/// <param name="totalRecordCount"></param>
		/// <returns></returns>
		virtual protected DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", (object)startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", (object)length, "Length cannot be less than zero.");
			}

			int fieldCount = reader.FieldCount;

			int currentIndex = -startIndex;

			DataTable table = CreateDataTable();
			table.BeginLoadData();
			// One buffer is reused for every record; LoadDataRow copies the values out, so
			// overwriting them on the next read is harmless.
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				++currentIndex;
				if (currentIndex > 0 && currentIndex <= length)
				{
					// Values are taken by position, so the query's column order must match the
					// table built by CreateDataTable.
					reader.GetValues(values);
					// Loading with acceptChanges true leaves the new rows unchanged, so passing
					// this table to Update alone writes nothing back.
					table.LoadDataRow(values, true);
					
					if ((currentIndex == length) && (totalRecordCount != 0))
					{
						// Stop reading more records.
						break;
					}
				}
			}
			table.EndLoadData();
			totalRecordCount = ((totalRecordCount == 0) ? (currentIndex + startIndex) : (-1));
			return table;
		}

		/// <summary>
		/// Converts a DataRow to an instance of the ConfigurationSettingsRow class.
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		virtual protected ConfigurationSettingsRow MapRow(DataRow row)
		{
			ConfigurationSettingsRow val = new ConfigurationSettingsRow();
			DataTable dataTable = row.Table;

            DataColumn dataColumn;

	        dataColumn = dataTable.Columns[IDColumnName];
	        // A null column leaves the property at its default: 0 for ID, null for the strings. A
	        // column missing from the table makes the lookup return null.
	        if (!row.IsNull(dataColumn))
		        val.ID = (int) row[dataColumn];
	        dataColumn = dataTable.Columns[NameColumnName];
	        if (!row.IsNull(dataColumn))
		        val.Name = (string) row[dataColumn];
	        dataColumn = dataTable.Columns[ValueColumnName];
	        if (!row.IsNull(dataColumn))
		        val.Value = (string) row[dataColumn];

			return val;
		}

		/// <summary>
		/// Creates an empty DataTable for a query.  Useful for updated DataTable and use it with the Update() method.
		/// </summary>
		/// <returns></returns>
		virtual protected DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "ConfigurationSettings";

			DataColumn column;

			column = table.Columns.Add(IDColumnName, typeof(int));
			// These limits match the table the Update method expects; loading a null or a string
			// over 255 characters throws.
			column.AllowDBNull = false;

			column = table.Columns.Add(NameColumnName, typeof(string));
			column.MaxLength = 255;
			column.AllowDBNull = false;
                      
			column = table.Columns.Add(ValueColumnName, typeof(string));
			column.MaxLength = 255;
			column.AllowDBNull = false;
                      


			return table;
		}

		/// <summary>
		/// Creates a new IDbDataParameter object.
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="paramName"></param>
		/// <param name="value"></param>
		/// <returns>The created IDbDataParameter object.</returns>
		virtual protected IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			// Each known column gets a fixed DbType, and any other name throws, so a new column
			// must be added to this switch as well.
			switch (paramName)
			{
				case IDColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case NameColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case ValueColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
			}
			throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		}
	}

	public class ConfigurationSettingsCollection : ConfigurationSettingsCollection_Base
	{
		/// <summary>
		/// Initializes a new instance of the ConfigurationSettingsCollection class.
		/// </summary>
		/// <param name="db"></param>
		internal ConfigurationSettingsCollection(TfsWorkItemTracking db) : base(db)
		{
		}
	}
}
