#pragma warning disable 1591

namespace PelteMex.Data.IntegrationDB
{
	using System;
	using System.Data;
	using System.Collections;
	
	/// <summary>
	///		Collection of tbl_subscriptionRow.
	/// </summary>
	[Serializable]
	public abstract class tbl_subscriptionCollection_Base
	{
		/// <summary>
		/// Each constant is the exact database column name; MapRecords looks columns up by these
		/// through GetOrdinal, so a rename here must match the table.
		/// </summary>
		public const string IdColumnName = "id";
		public const string Event_typeColumnName = "event_type";
		public const string ExpressionColumnName = "expression";
		public const string SubscriberColumnName = "subscriber";
		public const string ScheduleColumnName = "schedule";
		public const string Delivery_typeColumnName = "delivery_type";
		public const string AddressColumnName = "address";
		public const string ClassificationColumnName = "classification";

		private TfsIntegration _db;

		public tbl_subscriptionCollection_Base(TfsIntegration db)
		{
			_db = db;
		}

		protected TfsIntegration Database
		{
			get { return _db; }
		}

		// Methods to get all records as an array...

		/// <summary>
		///		Returns all rows from the tbl_subscription 
		///		table that match the criteria of the query.
		/// </summary>
		public virtual tbl_subscriptionRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		///		Returns all rows from the tbl_subscription 
		///		table that match the criteria of the query.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

		// Methods to get one record at a time...

		/// <summary>
		///		Returns one tbl_subscriptionRow object that 
		///		matches the search criteria.
		/// </summary>
		public tbl_subscriptionRow GetRow(string whereSql)
		{
			// Passing -1 (not 0) means the total is not counted, so reading stops after the first
			// row.
			int totalRecordCount = -1;
			tbl_subscriptionRow[] records = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (records.Length > 0)
				return records[0];
			return null;
		}
		
		// Methods to get limited records as an array...

		/// <summary>
		///		Returns a partial list of rows from the tbl_subscription 
		///		table that match the criteria of the query.
		/// </summary>
		public tbl_subscriptionRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// Int32.MaxValue as length takes every row from startIndex onward.
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		///		Returns a partial list of rows from the tbl_subscription 
		///		table that match the criteria of the query.
		/// </summary>
		public virtual tbl_subscriptionRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		///		Returns a partial list of rows from the tbl_subscription 
		///		table that match the criteria of the query.
		/// </summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		///		Returns a partial list of rows from the tbl_subscription 
		///		table that match the criteria of the query.
		/// </summary>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// whereSql and orderBySql are appended verbatim, so callers must pass finished SQL
			// fragments; null or empty adds no clause.
			string sql = "SELECT * FROM [dbo].[tbl_subscription]";
			if (whereSql != null && whereSql.Length > 0) sql += " WHERE " + whereSql;
			if (orderBySql != null && orderBySql.Length > 0) sql += " ORDER BY " + orderBySql;
			return _db.CreateCommand(sql);
		}

		// Insert, Update, Delete
		/// <summary>
		///		Returns one tbl_subscriptionRow object using
		///		the tbl_subscriptionRow's primary key.
		/// </summary>
		public virtual tbl_subscriptionRow GetByPrimaryKey(int id)
		{
			// The key goes in as a parameter rather than being pasted into the SQL text.
			string whereSql = "" + "[id]=" + _db.CreateSqlParameterName("Id");

			IDbCommand cmd = CreateGetCommand(whereSql, null);

			AddParameter(cmd, "Id", id);

			tbl_subscriptionRow[] records = MapRecords(cmd);
			if (records.Length > 0)
				return records[0];
			
			return null;
		}

		/// <summary>
		///		Inserts a tbl_subscriptionRow object.
		/// </summary>
		public virtual void Insert(tbl_subscriptionRow value)
		{
			// The trailing SELECT @@IDENTITY returns the identity created by the insert, which is
			// read back into value.Id.
			string sql = "" 
				+ "INSERT INTO [dbo].[tbl_subscription] ([event_type], [expression], [subscriber], [schedule], [delivery_type], [address], [classification]) VALUES (" 
				+ _db.CreateSqlParameterName("Event_type") + ", " 
				+ _db.CreateSqlParameterName("Expression") + ", " 
				+ _db.CreateSqlParameterName("Subscriber") + ", " 
				+ _db.CreateSqlParameterName("Schedule") + ", " 
				+ _db.CreateSqlParameterName("Delivery_type") + ", " 
				+ _db.CreateSqlParameterName("Address") + ", " 
				+ _db.CreateSqlParameterName("Classification")
				+ ");SELECT @@IDENTITY";

			IDbCommand cmd = _db.CreateCommand(sql);	
			
			AddParameter(cmd, "Event_type", value.Event_type);
			AddParameter(cmd, "Expression", value.Expression);
			AddParameter(cmd, "Subscriber", value.Subscriber);
			AddParameter(cmd, "Schedule", value.Schedule);
			AddParameter(cmd, "Delivery_type", value.Delivery_type);
			AddParameter(cmd, "Address", value.Address);
			AddParameter(cmd, "Classification", value.Classification);

			// The row object is changed in place: after Insert, Id holds the database-assigned
			// key.
			value.Id = Convert.ToInt32(cmd.ExecuteScalar());
		}
		
		/// <summary>
		///		Updates the values of a tbl_subscriptionRow object.
		/// </summary>
		public virtual bool Update(tbl_subscriptionRow value)
		{
			string sql = "UPDATE [dbo].[tbl_subscription] SET " 
				+ "[event_type]=" + _db.CreateSqlParameterName("Event_type") + ", "
				+ "[expression]=" + _db.CreateSqlParameterName("Expression") + ", "
				+ "[subscriber]=" + _db.CreateSqlParameterName("Subscriber") + ", "
				+ "[schedule]=" + _db.CreateSqlParameterName("Schedule") + ", "
				+ "[delivery_type]=" + _db.CreateSqlParameterName("Delivery_type") + ", "
				+ "[address]=" + _db.CreateSqlParameterName("Address") + ", "
				+ "[classification]=" + _db.CreateSqlParameterName("Classification") + ""
				+ " WHERE " 
					+ "[id]=" + _db.CreateSqlParameterName("Id");
				

			IDbCommand cmd = _db.CreateCommand(sql);	
			
			AddParameter(cmd, "Event_type", value.Event_type);
			AddParameter(cmd, "Expression", value.Expression);
			AddParameter(cmd, "Subscriber", value.Subscriber);
			AddParameter(cmd, "Schedule", value.Schedule);
			AddParameter(cmd, "Delivery_type", value.Delivery_type);
			AddParameter(cmd, "Address", value.Address);
			AddParameter(cmd, "Classification", value.Classification);

			AddParameter(cmd, "Id", value.Id);

			int rowsAffected = cmd.ExecuteNonQuery();
			// False means no row had this Id, so nothing was written.
			return (rowsAffected != 0);
		}

		/// <summary>
		///		Updates a collection of tbl_subscriptionRow objects.
		/// </summary>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Rows are walked from last to first, so a row removed by AcceptChanges on a deleted row
		/// does not shift the rows still to be visited.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			for(int i = table.Rows.Count - 1; i >= 0; --i)
			{
				DataRow row = table.Rows[i];
				switch(row.RowState)
				{
				case DataRowState.Added:
					tbl_subscriptionRow added = MapRow(row);
					Insert(added);
					bool idReadOnly = table.Columns["Id"].ReadOnly;
					table.Columns["Id"].ReadOnly = false;
					row["Id"] = added.Id;
					table.Columns["Id"].ReadOnly = idReadOnly;
					if (acceptChanges)
						row.AcceptChanges();
					break;

				case DataRowState.Deleted:
					// A Deleted row's current values cannot be read, so it is restored first to
					// get its Id, then deleted again in finally whatever the outcome of the
					// database delete.
					row.RejectChanges();
					try
					{
						DeleteByPrimaryKey((int)row["Id"]);
					}
					finally
					{
						row.Delete();
					}
					// AcceptChanges on a deleted row removes it from the table.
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
		///		Deletes a tbl_subscriptionRow object.
		/// </summary>
		public bool Delete(tbl_subscriptionRow value)
		{
			return DeleteByPrimaryKey(value.Id);
		}
		
		public virtual bool DeleteByPrimaryKey(int id)
		{
			string whereSql = "" + "[id]=" + _db.CreateSqlParameterName("Id");

			IDbCommand cmd = CreateDeleteCommand(whereSql);

			AddParameter(cmd, "Id", id);

			int rowsAffected = cmd.ExecuteNonQuery();
			return (rowsAffected > 0);
		}

		/// <summary>
		///		Deletes one or more tbl_subscriptionRow objects that match 
		///		the search criteria.
		/// </summary>
		public int Delete(string whereSql)
		{
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			return cmd.ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[tbl_subscription]";
			if (whereSql != null && whereSql.Length > 0) sql += " WHERE " + whereSql;
			return _db.CreateCommand(sql);
		}

		/// <summary>
		///		Deletes all rows from the tbl_subscription table.
		/// </summary>
		public int DeleteAll()
		{
			// An empty filter adds no WHERE clause, so every row in the table is deleted.
			return Delete("");
		}

		#region MapRecords

		/// <summary>
		///		Creates an array of tbl_subscriptionRow objects from all the 
		///		records in the tbl_subscription table.
		/// </summary>
		protected tbl_subscriptionRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		///		Creates an array of tbl_subscriptionRow objects from all the 
		///		records in the tbl_subscription table.
		/// </summary>
		protected tbl_subscriptionRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		///		Creates an array of tbl_subscriptionRow objects from the current row in the 
		///		the specified IDataReader.
		/// </summary>
		protected virtual tbl_subscriptionRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0) throw new System.ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0) throw new System.ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int idColumnIndex = reader.GetOrdinal(IdColumnName);
			int event_typeColumnIndex = reader.GetOrdinal(Event_typeColumnName);
			int expressionColumnIndex = reader.GetOrdinal(ExpressionColumnName);
			int subscriberColumnIndex = reader.GetOrdinal(SubscriberColumnName);
			int scheduleColumnIndex = reader.GetOrdinal(ScheduleColumnName);
			int delivery_typeColumnIndex = reader.GetOrdinal(Delivery_typeColumnName);
			int addressColumnIndex = reader.GetOrdinal(AddressColumnName);
			int classificationColumnIndex = reader.GetOrdinal(ClassificationColumnName);
			ArrayList recordList = new ArrayList();
			// currentIndex starts at -startIndex so it reaches 1 on the first row to keep.
			int currentIndex = -startIndex;

			while(reader.Read())
			{
				++currentIndex;
				if (currentIndex > 0 && currentIndex <= length)
				{
					tbl_subscriptionRow record = new tbl_subscriptionRow();
					recordList.Add(record);

					record.Id = Convert.ToInt32(reader.GetValue(idColumnIndex));
					record.Event_type = Convert.ToString(reader.GetValue(event_typeColumnIndex));
					// Only nullable columns are checked for DBNull; a null in any other column
					// would make Convert fail.
					if(!reader.IsDBNull(expressionColumnIndex))
						record.Expression = Convert.ToString(reader.GetValue(expressionColumnIndex));
					record.Subscriber = Convert.ToString(reader.GetValue(subscriberColumnIndex));
					record.Schedule = Convert.ToInt32(reader.GetValue(scheduleColumnIndex));
					record.Delivery_type = Convert.ToInt32(reader.GetValue(delivery_typeColumnIndex));
					if(!reader.IsDBNull(addressColumnIndex))
						record.Address = Convert.ToString(reader.GetValue(addressColumnIndex));
					if(!reader.IsDBNull(classificationColumnIndex))
						record.Classification = Convert.ToString(reader.GetValue(classificationColumnIndex));
					if (currentIndex == length && totalRecordCount != 0)
					{
						// No need to read the rest of the records since the totalRecordCount is not requested
						break;
					}
				}
			}
			// With counting on, every row was read, so currentIndex + startIndex is the total.
			// Example: startIndex 10 and 42 rows read leaves currentIndex 32, giving 42.
			totalRecordCount = (totalRecordCount == 0) ? (currentIndex + startIndex) : -1;
			return (tbl_subscriptionRow[])recordList.ToArray(typeof(tbl_subscriptionRow));
		}

		#endregion

		#region MapRecordsToDataTable

		/// <summary>
		///		Creates a typed DataTable from all of the 
		///		records in the tbl_subscription table.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		///		Creates a typed DataTable from all of the 
		///		records in the tbl_subscription table.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Starts at 0, so this overload reads every row and counts them.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		///		Creates a typed DataTable from the current row in the
		///		the specified IDataReader.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0) throw new System.ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0) throw new System.ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;
			DataTable newDataTable = CreateDataTable();
			// BeginLoadData suspends constraints and notifications during the bulk load;
			// EndLoadData turns them back on.
			newDataTable.BeginLoadData();
			object[] values = new object[fieldCount];
			while(reader.Read())
			{
				++currentIndex;
				if (currentIndex > 0 && currentIndex <= length)
				{
					reader.GetValues(values);
					// Passing true accepts each loaded row, so it starts Unchanged and
					// Update(DataTable) only acts on later edits.
					newDataTable.LoadDataRow(values, true);
					if (currentIndex == length && totalRecordCount != 0)
					{
						// No need to read the rest of the records since the totalRecordCount is not requested
						break;
					}
				}
			}
			newDataTable.EndLoadData();
			totalRecordCount = (totalRecordCount == 0) ? (currentIndex + startIndex) : -1;
			return newDataTable;
		}

		/// <summary>
		/// Reads columns by their DataTable names (such as "Id"), not by the database column names.
		/// A null column leaves the property at its default.
		/// </summary>
		protected virtual tbl_subscriptionRow MapRow(DataRow row)
		{
			tbl_subscriptionRow mappedObject = new tbl_subscriptionRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			
			dataColumn = dataTable.Columns["Id"];
			if (!row.IsNull(dataColumn))
				mappedObject.Id = (int)row[dataColumn];

			dataColumn = dataTable.Columns["Event_type"];
			if (!row.IsNull(dataColumn))
				mappedObject.Event_type = (string)row[dataColumn];

			dataColumn = dataTable.Columns["Expression"];
			if (!row.IsNull(dataColumn))
				mappedObject.Expression = (string)row[dataColumn];

			dataColumn = dataTable.Columns["Subscriber"];
			if (!row.IsNull(dataColumn))
				mappedObject.Subscriber = (string)row[dataColumn];

			dataColumn = dataTable.Columns["Schedule"];
			if (!row.IsNull(dataColumn))
				mappedObject.Schedule = (int)row[dataColumn];

			dataColumn = dataTable.Columns["Delivery_type"];
			if (!row.IsNull(dataColumn))
				mappedObject.Delivery_type = (int)row[dataColumn];

			dataColumn = dataTable.Columns["Address"];
			if (!row.IsNull(dataColumn))
				mappedObject.Address = (string)row[dataColumn];

			dataColumn = dataTable.Columns["Classification"];
			if (!row.IsNull(dataColumn))
				mappedObject.Classification = (string)row[dataColumn];

			return mappedObject;
		}

		/// <summary>
		///		Creates a DataTable with column names and types 
		///		that match the tbl_subscription table.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable newDataTable = new DataTable();
			newDataTable.TableName = "tbl_subscription";

			DataColumn newDataColumn;

			// System.Int32
			newDataColumn = newDataTable.Columns.Add("Id", typeof(System.Int32));
			newDataColumn.Caption = IdColumnName;
			newDataColumn.AllowDBNull = false;
			newDataColumn.ReadOnly = true;
			newDataColumn.Unique = true;
			// AutoIncrement only numbers new rows locally; Insert ignores Id and the database
			// assigns the real key.
			newDataColumn.AutoIncrement = true;
			newDataColumn.AutoIncrementSeed = -1;
			newDataColumn.AutoIncrementStep = -1;

			// System.String
			newDataColumn = newDataTable.Columns.Add("Event_type", typeof(System.String));
			newDataColumn.Caption = Event_typeColumnName;
			newDataColumn.MaxLength = 100;
			newDataColumn.AllowDBNull = false;

			// System.String
			newDataColumn = newDataTable.Columns.Add("Expression", typeof(System.String));
			newDataColumn.Caption = ExpressionColumnName;
			newDataColumn.MaxLength = 1073741823;

			// System.String
			newDataColumn = newDataTable.Columns.Add("Subscriber", typeof(System.String));
			newDataColumn.Caption = SubscriberColumnName;
			newDataColumn.MaxLength = 100;
			newDataColumn.AllowDBNull = false;

			// System.Int32
			newDataColumn = newDataTable.Columns.Add("Schedule", typeof(System.Int32));
			newDataColumn.Caption = ScheduleColumnName;
			newDataColumn.AllowDBNull = false;

			// System.Int32
			newDataColumn = newDataTable.Columns.Add("Delivery_type", typeof(System.Int32));
			newDataColumn.Caption = Delivery_typeColumnName;
			newDataColumn.AllowDBNull = false;

			// System.String
			newDataColumn = newDataTable.Columns.Add("Address", typeof(System.String));
			newDataColumn.Caption = AddressColumnName;
			newDataColumn.MaxLength = 1024;

			// System.String
			newDataColumn = newDataTable.Columns.Add("Classification", typeof(System.String));
			newDataColumn.Caption = ClassificationColumnName;
			newDataColumn.MaxLength = 100;

			return newDataTable;
		}

		#endregion

		#region Parameter Helper Methods

		/// <summary>
		/// Picks the DbType from a fixed list of parameter names; any other name throws
		/// ArgumentException.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter parameter;

			switch(paramName)
			{
			case "Id":
				parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
				break;
			case "Event_type":
				parameter = _db.AddParameter(cmd, paramName, DbType.StringFixedLength, value);
				break;
			case "Expression":
				parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
				break;
			case "Subscriber":
				parameter = _db.AddParameter(cmd, paramName, DbType.StringFixedLength, value);
				break;
			case "Schedule":
				parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
				break;
			case "Delivery_type":
				parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
				break;
			case "Address":
				parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
				break;
			case "Classification":
				parameter = _db.AddParameter(cmd, paramName, DbType.StringFixedLength, value);
				break;
			default:
				throw new System.ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return parameter;
		}

		#endregion
	}
}
