using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Base data-access class for the tbl_notification table, keyed by the identity column id.
	/// </summary>
	[Serializable]
	public abstract class tbl_notificationCollection_Base
	{
		#region Constructors

		public tbl_notificationCollection_Base(TfsIntegration db)
		{
			_db = db;
		}

		#endregion


		#region Private Fields

		private TfsIntegration _db;

		#endregion


		#region Public Properties

		/// <summary>
		/// The Database object the the Active Record functionality will operate on.
		/// Provides access to the underlying database connection.
		/// </summary>
		protected TfsIntegration Database
		{
			get { return _db; }
		}

		#endregion


		#region Public Methods

		#region GetAll methods

		/// <summary>
		/// Loads all records of type tbl_notificationRow from the database (no filtering is applied).
		/// </summary>
		/// <returns>An array of type tbl_notificationRow[] containing the tbl_notificationRow objects loaded from the database.</returns>
		public virtual tbl_notificationRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}


		/// <summary>
		/// Loads all records of type tbl_notificationRow from the database (no filtering is applied).
		/// </summary>
		/// <returns>An DataTable containing the tbl_notificationRow records loaded from the database.</returns>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}


		/// <summary>
		/// Creates a command object with default sql for the GetAll method.
		/// </summary>
		/// <returns>An IDbCommand object with default sql for the GetAll method.</returns>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

		#endregion


		#region GetRow methods
		
		/// <summary>
		/// Loads a single record of type tbl_notificationRow from the database using a given SQL statement.
		/// </summary>
		/// <param name="whereSql">SQL vale with which to query the database with.</param>
		/// <returns>A single tbl_notificationRow object.</returns>
		public tbl_notificationRow GetRow(string whereSql)
		{
			int tempTotalRecordCount = -1;
			tbl_notificationRow[] recordset = GetAsArray(whereSql, null, 0, 1, ref tempTotalRecordCount);
			return (0 == recordset.Length) ? null : recordset[0];
		}

		#endregion


		#region GetAsArray methods

		/// <summary>
		/// Loads a collection of tbl_notificationRow objects from the database using the given SQL statement.
		/// </summary>
		/// <param name="whereSql">SQL where clause used when fetching items.</param>
		/// <param name="orderBySql">SQL order by clause used ordering items.</param>
		/// <returns>Array of tbl_notificationRow objects.</returns>
		public tbl_notificationRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int tempTotalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref tempTotalRecordCount);
		}


		/// <summary>
		/// Loads a range of tbl_notificationRow objects from the database using the given SQL statement and an ammount to skip.
		/// </summary>
		/// <param name="whereSql">SQL where clause used when fetching items.</param>
		/// <param name="orderBySql">SQL order by clause used ordering items.</param>
		/// <param name="startIndex">The index of the first item to be loaded.</param>
		/// <param name="length">The total amount of items to load.</param>
		/// <param name="totalRecordCount">If passed in as zero, receives the total amount of records matching the given SQL; otherwise receives -1.</param>
		/// <returns>Array of tbl_notificationRow objects.</returns>
		public virtual tbl_notificationRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		#endregion


		#region GetAsDataTable methods

		/// <summary>
		/// Loads a collection of tbl_notification objects from the database using the given SQL statement.
		/// </summary>
		/// <param name="whereSql">SQL where clause used when fetching items.</param>
		/// <param name="orderBySql">SQL order by clause used ordering items.</param>
		/// <returns>A DataTable containing the tbl_notification records.</returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int tempTotalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref tempTotalRecordCount);
		}


		/// <summary>
		/// Loads a range of tbl_notification objects from the database using the given SQL statement and an ammount to skip.
		/// </summary>
		/// <param name="whereSql">SQL where clause used when fetching items.</param>
		/// <param name="orderBySql">SQL order by clause used ordering items.</param>
		/// <param name="startIndex">The index of the first item to be loaded.</param>
		/// <param name="length">The total amount of items to load.</param>
		/// <param name="totalRecordCount">If passed in as zero, receives the total amount of records matching the given SQL; otherwise receives -1.</param>
		/// <returns>A DataTable containing the tbl_notification records.</returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		#endregion


		#region CreateGetCommand
		
		/// <summary>
		/// Defines the default SQL for the Get methods.
		/// </summary>
		/// <param name="whereSql">SQL 'where' clause used for filtering the records.</param>
		/// <param name="orderBySql">SQL 'order by' clause used for sorting the records.</param>
		/// <returns>An IDbCommand object with default sql for the Get methods.</returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			String commandText = "SELECT * FROM [dbo].[tbl_notification]";

			if(!String.IsNullOrEmpty(whereSql))
				commandText += " WHERE " + whereSql;
			if(!String.IsNullOrEmpty(orderBySql))
				commandText += " ORDER BY " + orderBySql;

			return _db.CreateCommand(commandText);
		}

		#endregion



		#region GetByPrimaryKey methods
		
		/// <summary>
		/// Loads a single record of type tbl_notification from the database using given SQL based on a System.Int32 value.
		/// </summary>
		/// <param name="id">id as a System.Int32 value.</param>
		/// <returns>A single record of type tbl_notification.</returns>
		public virtual tbl_notificationRow GetByPrimaryKey(int id)
		{
			string commandText = "[id]" + "=" + _db.CreateSqlParameterName("Id");
			IDbCommand cmd = CreateGetCommand(commandText, null);
			
			AddParameter(cmd, "Id", id);	
			
			tbl_notificationRow[] rows = MapRecords(cmd);
			return (0 == rows.Length) ? null : rows[0];
		}

		#endregion


		#region GetByBis_event methods

		/// <summary>
		/// Loads a collection of tbl_notification objects from the database using a System.Int32 value.
		/// </summary>
		/// <param name="bis_event">bis_event as a System.Int32 value.</param>
		/// <returns>An array of tbl_notificationRow objects.</returns>
		public virtual tbl_notificationRow[] GetByBis_event(int bis_event)
		{
			return MapRecords(CreateGetByBis_eventCommand(bis_event));
		}


		/// <summary>
		/// Loads a collection of tbl_notification objects from the database using a System.Int32 value.
		/// </summary>
		/// <param name="bis_event">bis_event as a System.Int32 value.</param>
		/// <returns>An DataTable containing the tbl_notification records.</returns>
		public virtual DataTable GetByBis_eventAsDataTable(int bis_event)
		{
			return MapRecordsToDataTable(CreateGetByBis_eventCommand(bis_event));
		}


		/// <summary>
		/// Creates a command object for the GetByBis_event method.
		/// </summary>
		/// <param name="bis_event">bis_event value.</param>
		/// <returns>An IDbCommand object with default sql for the GetByBis_event method.</returns>
		protected virtual IDbCommand CreateGetByBis_eventCommand(int bis_event)
		{
			string commandText = "";

			// The event value is bound as a parameter. Every row with that bis_event is returned,
			// with no ordering.
			commandText += "[bis_event]" + "=" + _db.CreateSqlParameterName("Bis_event");	
							
			IDbCommand cmd = CreateGetCommand(commandText, null);
			
			AddParameter(cmd, "Bis_event", bis_event);			
	
			return cmd;			
		}

		#endregion


		#region Insert methods

		/// <summary>
		/// Inserts a tbl_notificationRow object to the database.
		/// </summary>
		/// <remarks>After inserting, the tbl_notificationRow object will be updated with the Id value that was inserted.</remarks>
		/// <param name="value">tbl_notificationRow object to be inserted.</param>
		public virtual void Insert(tbl_notificationRow value)
		{
			// The trailing SELECT @@IDENTITY returns the id generated by the insert in the same
			// batch. @@IDENTITY also reflects identities created by triggers on this connection.
			string commandText = "INSERT INTO [dbo].[tbl_notification] ([bis_event], [subscription], [status], [phase], [retry_count]) VALUES (" + _db.CreateSqlParameterName("Bis_event") + ", " + _db.CreateSqlParameterName("Subscription") + ", " + _db.CreateSqlParameterName("Status") + ", " + _db.CreateSqlParameterName("Phase") + ", " + _db.CreateSqlParameterName("Retry_count") + ");" + "SELECT @@IDENTITY";
			
			IDbCommand cmd = _db.CreateCommand(commandText);
			
			AddParameter(cmd, "Bis_event", value.Bis_event);
			AddParameter(cmd, "Subscription", value.Subscription);
			AddParameter(cmd, "Status", value.Status);
			AddParameter(cmd, "Phase", value.Phase);
			AddParameter(cmd, "Retry_count", value.Retry_count);
			
			// Writes the generated id back into the passed row so it can be updated or deleted by
			// key afterwards.
			value.Id = Convert.ToInt32(cmd.ExecuteScalar());
		}

		#endregion

		#region Update methods

		/// <summary>
		/// Updates the given tbl_notificationRow object in the database.
		/// </summary>
		/// <param name="value">The tbl_notificationRow object to be updated.</param>
		public virtual bool Update(tbl_notificationRow value)
		{
			string commandText =
"UPDATE [dbo].[tbl_notification] SET [bis_event]=" + _db.CreateSqlParameterName("Bis_event") + ", [subscription]=" + _db.CreateSqlParameterName("Subscription") + ", [status]=" + _db.CreateSqlParameterName("Status") + ", [phase]=" + _db.CreateSqlParameterName("Phase") + ", [retry_count]=" + _db.CreateSqlParameterName("Retry_count") + " WHERE [id]=" + _db.CreateSqlParameterName("Id");
			
			IDbCommand cmd = _db.CreateCommand(commandText);		


			AddParameter(cmd, "Bis_event", value.Bis_event);
			AddParameter(cmd, "Subscription", value.Subscription);
			AddParameter(cmd, "Status", value.Status);
			AddParameter(cmd, "Phase", value.Phase);
			AddParameter(cmd, "Retry_count", value.Retry_count);
			AddParameter(cmd, "Id", value.Id);
			
			return (0 != cmd.ExecuteNonQuery());
		}

		
		/// <summary>
		/// Updates the the database using a DataTable object.
		/// </summary>
		/// <param name="table">The DataTable object that represents the table that should be persisted.</param>
		public void Update(DataTable table)
		{
			Update(table, true);
		}


		/// <summary>
		/// Updates the the database using a DataTable object.
		/// </summary>
		/// <param name="table">The DataTable object that represents the table that should be persisted.</param>
		/// <param name="acceptChanges">Determines whether or not the call to DataTable.AcceptChanges() should be made.</param>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Iterates from the end because accepting a deleted row removes it from the
			// collection.
			for(int i = rows.Count - 1;  i >= 0; i--)
			{
				DataRow row = rows[i];
				switch(row.RowState)
				{
					case DataRowState.Added:
						tbl_notificationRow added = MapRow(row);
						Insert(added);
						bool idReadOnly = table.Columns["Id"].ReadOnly;
						table.Columns["Id"].ReadOnly = false;
						row["Id"] = added.Id;
						table.Columns["Id"].ReadOnly = idReadOnly;
						if(acceptChanges)
							row.AcceptChanges();
						break;

					case DataRowState.Deleted:
						// Restores the deleted row's values so its Id can be read for the delete.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((System.Int32)row["Id"]);
						}
						finally	
						{
							row.Delete();
						}
						if(acceptChanges)
							row.AcceptChanges();
						break;

					case DataRowState.Modified:
						Update(MapRow(row));
						if(acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}

		#endregion

		#region Delete methods

		/// <summary>
		/// Deletes the database record that the given tbl_notificationRow object represents.
		/// </summary>
		/// <param name="value">tbl_notificationRow object to be deleted.</param>
		/// <returns>A boolean value.</returns>
		public bool Delete(tbl_notificationRow value)
		{
			return DeleteByPrimaryKey(value.Id);
		}

		/// <summary>
		/// Deletes a tbl_notification record from the database by Id. This method is generated where the column is a primary key or unique.
		/// </summary>
		/// <param name="id">A unique System.Int32 value identifying the tbl_notification.</param>
		public virtual bool DeleteByPrimaryKey(int id)
		{			
			string commandText = "[id]" + "=" + _db.CreateSqlParameterName("Id");
			IDbCommand cmd = CreateDeleteCommand(commandText);
			
			AddParameter(cmd, "Id", id);
		
			// True only when a row with this id was removed.
			return ( 0 < cmd.ExecuteNonQuery());
		}
		#region DeleteByBis_event methods

		/// <summary>
		/// Deletes a record from the database using a System.Int32 value.
		/// </summary>
		/// <param name="bis_event">bis_event as a System.Int32 value.</param>
		/// <returns>The number of records that were affected.</returns>
		public int DeleteByBis_event(int bis_event)
		{
			return CreateDeleteByBis_eventCommand(bis_event).ExecuteNonQuery();
		}


		/// <summary>
		/// Creates a command object with the SQL and paramters required for the DeleteByBis_event method.
		/// </summary>
		/// <param name="bis_event">bis_event as a System.Int32 value.</param>
		/// <returns>An IDbCommand object appropriate for the DeleteByBis_event method.</returns>
		protected virtual IDbCommand CreateDeleteByBis_eventCommand(int bis_event)
		{
			string commandText = "";
			
			// Deletes every row sharing the bis_event value and returns how many were removed.
			commandText += "[bis_event]" + "=" + _db.CreateSqlParameterName("Bis_event");
	
			IDbCommand cmd = CreateDeleteCommand(commandText);	
			
			AddParameter(cmd, "Bis_event", bis_event);			
			
			return cmd;
		}

		#endregion

		/// <summary>
		/// Deletes multiple records of type tbl_notificationRow from the database using a given SQL statement.
		/// </summary>
		/// <param name="whereSql">SQL vale with which the delete action should be filtered by.</param>
		/// <returns>The number of records that were affected.</returns>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// Defines the default SQL for the Delete method.
		/// </summary>
		/// <param name="whereSql">SQL 'where' clause used for filtering deletes.</param>
		/// <returns>An IDbCommand object with default sql for the Delete method.</returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			String commandText = "DELETE FROM [dbo].[tbl_notification]";
			// An empty whereSql deletes the whole table.
			if(!String.IsNullOrEmpty(whereSql))
				commandText += " WHERE " + whereSql;
			return _db.CreateCommand(commandText);
		}

		
		/// <summary>
		/// Deletes ALL of the records of type tbl_notificationRow from the database.
		/// </summary>
		/// <returns>The number of records that were affected.</returns>
		public int DeleteAll()
		{
			return Delete("");
		}

		#endregion
		#endregion

		#region Protected Methods

		/// <summary>
		/// Executes the given IDbCommand, maps its result to an array of tbl_notificationRow objects.
		/// </summary>
		/// <param name="command">IDbCommand to be executed.</param>
		/// <returns>Aan array of tbl_notificationRow objects.</returns>
		protected tbl_notificationRow[] MapRecords(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}


		/// <summary>
		/// Maps all records in the reader to an array of tbl_notificationRow objects.
		/// </summary>
		/// <param name="reader">Reader containing records to be mapped.</param>
		/// <returns>Aan array of tbl_notificationRow objects.</returns>
		protected tbl_notificationRow[] MapRecords(IDataReader reader)
		{
			int tempTotalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref tempTotalRecordCount);
		}


		/// <summary>
		/// Maps a range of records in the reader to an array of tbl_notificationRow objects.
		/// </summary>
		/// <param name="reader">Reader containing records to be mapped.</param>
		/// <param name="startIndex">Zero-based index of the first record to be mapped.</param>
		/// <param name="length">The maximum amount of records to map.</param>
		/// <param name="totalRecordCount">If passed in as zero, this value is set to the real amount of records in the reader, otherwise the value -1 is returned and reading stops after the last mapped record.</param>
		/// <returns>Aan array of tbl_notificationRow objects.</returns>
		protected virtual tbl_notificationRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
				
			int IdColumnIndex = reader.GetOrdinal(IdColumnName);
			int Bis_eventColumnIndex = reader.GetOrdinal(Bis_eventColumnName);
			int SubscriptionColumnIndex = reader.GetOrdinal(SubscriptionColumnName);
			int StatusColumnIndex = reader.GetOrdinal(StatusColumnName);
			int PhaseColumnIndex = reader.GetOrdinal(PhaseColumnName);
			int Retry_countColumnIndex = reader.GetOrdinal(Retry_countColumnName);

			ArrayList recordList = new ArrayList();
			// Same paging rule as above: the first startIndex rows are skipped, and the next
			// length rows are mapped.
			int currentIndex = (-1)*startIndex;
			while(reader.Read())
			{
				currentIndex++;
				if (currentIndex > 0 && currentIndex <= length)
				{
					tbl_notificationRow record = new tbl_notificationRow();
					recordList.Add(record);
					
					// Converted with Convert.ToInt32 and no DBNull check. A null here throws, and
					// only status is allowed to be null.
					record.Id = Convert.ToInt32(reader.GetValue(IdColumnIndex));
					record.Bis_event = Convert.ToInt32(reader.GetValue(Bis_eventColumnIndex));
					record.Subscription = Convert.ToInt32(reader.GetValue(SubscriptionColumnIndex));

					// A null status leaves the property at its default instead of throwing.
					if(!reader.IsDBNull(StatusColumnIndex))
						record.Status = Convert.ToString(reader.GetValue(StatusColumnIndex));
					record.Phase = Convert.ToInt32(reader.GetValue(PhaseColumnIndex));
					record.Retry_count = Convert.ToInt32(reader.GetValue(Retry_countColumnIndex));

					if (currentIndex == length && totalRecordCount != 0)
						break;
				}
			}

			// Set to the rows read plus startIndex only when zero was passed in; otherwise the
			// result is -1.
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;

			return (tbl_notificationRow[])recordList.ToArray(typeof(tbl_notificationRow));
		}


		/// <summary>
		/// Executes the given IDbCommand, maps its result to an DataTable object.
		/// </summary>
		/// <param name="command">IDbCommand to be executed.</param>
		/// <returns>A DataTable object.</returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}


		/// <summary>
		/// Maps all records in the reader to a DataTable object.
		/// </summary>
		/// <param name="reader">Reader containing records to be mapped.</param>
		/// <returns>A DataTable object.</returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			int tempTotalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref tempTotalRecordCount);
		}


		/// <summary>
		/// Maps a range of records in the reader to a DataTable object.
		/// </summary>
		/// <param name="reader">Reader containing records to be mapped.</param>
		/// <param name="startIndex">Zero-based index of the first record to be mapped.</param>
		/// <param name="length">The maximum amount of records to map.</param>
		/// <param name="totalRecordCount">If passed in as zero, this value is set to the real amount of records in the reader, otherwise the value -1 is returned and reading stops after the last mapped record.</param>
		/// <returns>A DataTable object.</returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if(length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
				
			int fieldCount = reader.FieldCount;
			int currentIndex = (-1)*startIndex;
			DataTable table = CreateDataTable();

			table.BeginLoadData();

			object[] values = new object[fieldCount];
			while(reader.Read())
			{
				currentIndex++;
				if (currentIndex > 0 && currentIndex <= length)
				{
					// The reader columns must arrive in the same order as the columns built in
					// CreateDataTable.
					reader.GetValues(values);
					table.LoadDataRow(values, true);

					if (currentIndex == length && totalRecordCount != 0)
						break;
				}
			}

			table.EndLoadData();
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;

			return table;
		}


		/// <summary>
		/// Maps a given DataRow to an tbl_notificationRow object.
		/// </summary>
		/// <remarks>
		/// This functionality is provided so that the Data Layer can natively marshal the 
		/// ADO.NET DataRow back to the corresponding tbl_notificationRow object.
		/// </remarks>
		/// <param name="row">DataRow object to be mapped.</param>
		/// <returns>tbl_notificationRow object.</returns>
		protected virtual tbl_notificationRow MapRow(DataRow row)
		{
			tbl_notificationRow mappedObject = new tbl_notificationRow();
			DataTable dataTable = row.Table;

			DataColumn dataColumn;

			dataColumn = dataTable.Columns["Id"];
			if (!row.IsNull(dataColumn))
				mappedObject.Id = (int)row[dataColumn];

			dataColumn = dataTable.Columns["Bis_event"];
			if (!row.IsNull(dataColumn))
				mappedObject.Bis_event = (int)row[dataColumn];

			dataColumn = dataTable.Columns["Subscription"];
			if (!row.IsNull(dataColumn))
				mappedObject.Subscription = (int)row[dataColumn];

			dataColumn = dataTable.Columns["Status"];
			if (!row.IsNull(dataColumn))
				mappedObject.Status = (String)row[dataColumn];

			dataColumn = dataTable.Columns["Phase"];
			if (!row.IsNull(dataColumn))
				mappedObject.Phase = (int)row[dataColumn];

			dataColumn = dataTable.Columns["Retry_count"];
			if (!row.IsNull(dataColumn))
				mappedObject.Retry_count = (int)row[dataColumn];

			return mappedObject;
		}


		/// <summary>
		/// Creates an ADO.NET DataTable for the tbl_notificationRow objects.
		/// </summary>
		/// <returns>An ADO.NET DataTable.</returns>
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "tbl_notification";
			DataColumn dataColumn;

			// Id is an auto-increment, read-only, unique column, so rows added to the table get a
			// local placeholder id until the database assigns one.
			dataColumn = table.Columns.Add("Id", typeof(Int32));
			dataColumn.Caption = IdColumnName;
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			dataColumn.Unique = true;
			dataColumn.AutoIncrement = true;
			dataColumn.AutoIncrementSeed = -1;
			dataColumn.AutoIncrementStep = -1;
			
			dataColumn = table.Columns.Add("Bis_event", typeof(Int32));
			dataColumn.Caption = Bis_eventColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("Subscription", typeof(Int32));
			dataColumn.Caption = SubscriptionColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("Status", typeof(String));
			dataColumn.Caption = StatusColumnName;
			// Status is the only nullable column in the table; all others are marked AllowDBNull
			// false.
			dataColumn.MaxLength = 15;
			
			dataColumn = table.Columns.Add("Phase", typeof(Int32));
			dataColumn.Caption = PhaseColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("Retry_count", typeof(Int32));
			dataColumn.Caption = Retry_countColumnName;
			dataColumn.AllowDBNull = false;
			
			return table;
		}


		/// <summary>
		/// Adds a parameter to a command object.
		/// </summary>
		/// <param name="cmd">IDbCommand object to which a parameter should be added.</param>
		/// <param name="paramName">Name of the parameter that should be added.</param>
		/// <param name="value">Value of the parameter.</param>
		/// <returns>An instanceof type IDbDataParameter that respresents the new parameter.</returns>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			switch (paramName)
			{
				case "Id" : return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case "Bis_event" : return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case "Subscription" : return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				// Status is sent as a fixed-length ANSI string, unlike the Unicode strings used
				// for tbl_projects.
				case "Status" : return _db.AddParameter(cmd, paramName, DbType.AnsiStringFixedLength, value);
				case "Phase" : return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case "Retry_count" : return _db.AddParameter(cmd, paramName, DbType.Int32, value);	
				default : throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}	
		#endregion
		
		#region Public Constants

		/// <summary>
		/// Represents the Id column name, set the the actual column name of the tbl_notification that this object encapsulates.
		/// </summary>		
		public const string IdColumnName = "id";

		/// <summary>
		/// Represents the Bis_event column name, set the the actual column name of the tbl_notification that this object encapsulates.
		/// </summary>		
		public const string Bis_eventColumnName = "bis_event";

		/// <summary>
		/// Represents the Subscription column name, set the the actual column name of the tbl_notification that this object encapsulates.
		/// </summary>		
		public const string SubscriptionColumnName = "subscription";

		/// <summary>
		/// Represents the Status column name, set the the actual column name of the tbl_notification that this object encapsulates.
		/// </summary>		
		public const string StatusColumnName = "status";

		/// <summary>
		/// Represents the Phase column name, set the the actual column name of the tbl_notification that this object encapsulates.
		/// </summary>		
		public const string PhaseColumnName = "phase";

		/// <summary>
		/// Represents the Retry_count column name, set the the actual column name of the tbl_notification that this object encapsulates.
		/// </summary>		
		public const string Retry_countColumnName = "retry_count";
	
		#endregion
		
	}
}
