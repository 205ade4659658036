using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Base data-access class for the tbl_projects table. Queries return typed rows or DataTables
	/// and write back by project_id.
	/// </summary>
	[Serializable]
	public abstract class tbl_projectsCollection_Base
	{
		#region Constructors

		/// <summary>
		/// The TfsIntegration instance supplies every command, reader and parameter used by this
		/// class. It is not disposed here.
		/// </summary>
		public tbl_projectsCollection_Base(TfsIntegration db)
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
		/// Loads all records of type tbl_projectsRow from the database (no filtering is applied).
		/// </summary>
		/// <returns>An array of type tbl_projectsRow[] containing the tbl_projectsRow objects loaded from the database.</returns>
		public virtual tbl_projectsRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}


		/// <summary>
		/// Loads all records of type tbl_projectsRow from the database (no filtering is applied).
		/// </summary>
		/// <returns>An DataTable containing the tbl_projectsRow records loaded from the database.</returns>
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
		/// Loads a single record of type tbl_projectsRow from the database using a given SQL statement.
		/// </summary>
		/// <param name="whereSql">SQL vale with which to query the database with.</param>
		/// <returns>A single tbl_projectsRow object.</returns>
		public tbl_projectsRow GetRow(string whereSql)
		{
			// The count starts at -1 so the paging loop stops as soon as one row is mapped instead
			// of reading the rest of the result set.
			int tempTotalRecordCount = -1;
			// Asks for one row from index 0. With no orderBySql the row returned is whichever the
			// server yields first.
			tbl_projectsRow[] recordset = GetAsArray(whereSql, null, 0, 1, ref tempTotalRecordCount);
			// An empty result gives null rather than an exception.
			return (0 == recordset.Length) ? null : recordset[0];
		}

		#endregion


		#region GetAsArray methods

		/// <summary>
		/// Loads a collection of tbl_projectsRow objects from the database using the given SQL statement.
		/// </summary>
		/// <param name="whereSql">SQL where clause used when fetching items.</param>
		/// <param name="orderBySql">SQL order by clause used ordering items.</param>
		/// <returns>Array of tbl_projectsRow objects.</returns>
		public tbl_projectsRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int tempTotalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref tempTotalRecordCount);
		}


		/// <summary>
		/// Loads a range of tbl_projectsRow objects from the database using the given SQL statement and an ammount to skip.
		/// </summary>
		/// <param name="whereSql">SQL where clause used when fetching items.</param>
		/// <param name="orderBySql">SQL order by clause used ordering items.</param>
		/// <param name="startIndex">The index of the first item to be loaded.</param>
		/// <param name="length">The total amount of items to load.</param>
		/// <param name="totalRecordCount">If passed in as zero, receives the total amount of records matching the given SQL; otherwise receives -1.</param>
		/// <returns>Array of tbl_projectsRow objects.</returns>
		public virtual tbl_projectsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		#endregion


		#region GetAsDataTable methods

		/// <summary>
		/// Loads a collection of tbl_projects objects from the database using the given SQL statement.
		/// </summary>
		/// <param name="whereSql">SQL where clause used when fetching items.</param>
		/// <param name="orderBySql">SQL order by clause used ordering items.</param>
		/// <returns>A DataTable containing the tbl_projects records.</returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int tempTotalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref tempTotalRecordCount);
		}


		/// <summary>
		/// Loads a range of tbl_projects objects from the database using the given SQL statement and an ammount to skip.
		/// </summary>
		/// <param name="whereSql">SQL where clause used when fetching items.</param>
		/// <param name="orderBySql">SQL order by clause used ordering items.</param>
		/// <param name="startIndex">The index of the first item to be loaded.</param>
		/// <param name="length">The total amount of items to load.</param>
		/// <param name="totalRecordCount">If passed in as zero, receives the total amount of records matching the given SQL; otherwise receives -1.</param>
		/// <returns>A DataTable containing the tbl_projects records.</returns>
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
			String commandText = "SELECT * FROM [dbo].[tbl_projects]";

			// whereSql and orderBySql are appended verbatim as SQL text, so any values in them
			// must be escaped or parameterized by the caller. Null or empty leaves the clause out.
			if(!String.IsNullOrEmpty(whereSql))
				commandText += " WHERE " + whereSql;
			if(!String.IsNullOrEmpty(orderBySql))
				commandText += " ORDER BY " + orderBySql;

			return _db.CreateCommand(commandText);
		}

		#endregion



		#region GetByPrimaryKey methods
		
		/// <summary>
		/// Loads a single record of type tbl_projects from the database using given SQL based on a Guid value.
		/// </summary>
		/// <param name="project_id">project_id as a Guid value.</param>
		/// <returns>A single record of type tbl_projects.</returns>
		public virtual tbl_projectsRow GetByPrimaryKey(Guid project_id)
		{
			// The key goes in as a parameter rather than as literal text. CreateGetCommand then
			// adds this as the WHERE clause.
			string commandText = "[project_id]" + "=" + _db.CreateSqlParameterName("Project_id");
			IDbCommand cmd = CreateGetCommand(commandText, null);
			
			AddParameter(cmd, "Project_id", project_id);	
			
			// project_id is the key, so at most one row is expected. If there were several, only
			// the first would be returned.
			tbl_projectsRow[] rows = MapRecords(cmd);
			return (0 == rows.Length) ? null : rows[0];
		}

		#endregion


		#region Insert methods

		/// <summary>
		/// Inserts a tbl_projectsRow object to the database.
		/// </summary>
		/// <param name="value">tbl_projectsRow object to be inserted.</param>
		public virtual void Insert(tbl_projectsRow value)
		{
			string commandText = "INSERT INTO [dbo].[tbl_projects] ([project_id], [project_name], [state], [last_update]) VALUES (" + _db.CreateSqlParameterName("Project_id") + ", " + _db.CreateSqlParameterName("Project_name") + ", " + _db.CreateSqlParameterName("State") + ", " + _db.CreateSqlParameterName("Last_update") + ")";
			
			IDbCommand cmd = _db.CreateCommand(commandText);
			
			AddParameter(cmd, "Project_id", value.Project_id);
			AddParameter(cmd, "Project_name", value.Project_name);
			AddParameter(cmd, "State", value.State);
			// A null last_update must be sent as DBNull. Otherwise the row's unset default value
			// would be written.
			AddParameter(cmd, "Last_update", value.IsLast_updateNull ? System.DBNull.Value : (object)value.Last_update);
			
			cmd.ExecuteNonQuery();
		}

		#endregion

		#region Update methods

		/// <summary>
		/// Updates the given tbl_projectsRow object in the database.
		/// </summary>
		/// <param name="value">The tbl_projectsRow object to be updated.</param>
		public virtual bool Update(tbl_projectsRow value)
		{
			string commandText =
"UPDATE [dbo].[tbl_projects] SET [project_name]=" + _db.CreateSqlParameterName("Project_name") + ", [state]=" + _db.CreateSqlParameterName("State") + ", [last_update]=" + _db.CreateSqlParameterName("Last_update") + " WHERE [project_id]=" + _db.CreateSqlParameterName("Project_id");
			
			IDbCommand cmd = _db.CreateCommand(commandText);		


			AddParameter(cmd, "Project_name", value.Project_name);
			AddParameter(cmd, "State", value.State);
			AddParameter(cmd, "Last_update", value.IsLast_updateNull ? System.DBNull.Value : (object)value.Last_update);
			AddParameter(cmd, "Project_id", value.Project_id);
			
			// True when at least one row matched the key. False means no row had that project_id,
			// and nothing was inserted.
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
			// Walks backwards so that rows removed from the collection by AcceptChanges on a
			// deleted row do not shift the indexes still to be visited.
			for(int i = rows.Count - 1;  i >= 0; i--)
			{
				DataRow row = rows[i];
				switch(row.RowState)
				{
					case DataRowState.Added:
						// Rows are sent one command at a time with no transaction here. A failure
						// part way leaves the earlier rows already written and accepted.
						Insert(MapRow(row));
						if(acceptChanges)
							row.AcceptChanges();
						break;

					case DataRowState.Deleted:
						// A Deleted row's current values cannot be read. Rejecting the delete
						// restores them so the key can be taken.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((System.Guid)row["Project_id"]);
						}
						finally	
						{
							// Runs in finally so the row is marked deleted again even when the
							// database delete throws, keeping the table's pending state as the
							// caller left it.
							row.Delete();
						}
						// For a deleted row, AcceptChanges removes it from the table, which is why
						// the loop runs from the end.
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
		/// Deletes the database record that the given tbl_projectsRow object represents.
		/// </summary>
		/// <param name="value">tbl_projectsRow object to be deleted.</param>
		/// <returns>A boolean value.</returns>
		public bool Delete(tbl_projectsRow value)
		{
			return DeleteByPrimaryKey(value.Project_id);
		}

		/// <summary>
		/// Deletes a tbl_projects record from the database by Project_id. This method is generated where the column is a primary key or unique.
		/// </summary>
		/// <param name="project_id">A unique Guid value identifying the tbl_projects.</param>
		public virtual bool DeleteByPrimaryKey(Guid project_id)
		{			
			string commandText = "[project_id]" + "=" + _db.CreateSqlParameterName("Project_id");
			IDbCommand cmd = CreateDeleteCommand(commandText);
			
			AddParameter(cmd, "Project_id", project_id);
		
			// True only when a row with this key existed and was removed.
			return ( 0 < cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// Deletes multiple records of type tbl_projectsRow from the database using a given SQL statement.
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
			String commandText = "DELETE FROM [dbo].[tbl_projects]";
			// With an empty or null whereSql the statement has no WHERE clause and deletes every
			// row. DeleteAll relies on this.
			if(!String.IsNullOrEmpty(whereSql))
				commandText += " WHERE " + whereSql;
			return _db.CreateCommand(commandText);
		}

		
		/// <summary>
		/// Deletes ALL of the records of type tbl_projectsRow from the database.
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
		/// Executes the given IDbCommand, maps its result to an array of tbl_projectsRow objects.
		/// </summary>
		/// <param name="command">IDbCommand to be executed.</param>
		/// <returns>Aan array of tbl_projectsRow objects.</returns>
		protected tbl_projectsRow[] MapRecords(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}


		/// <summary>
		/// Maps all records in the reader to an array of tbl_projectsRow objects.
		/// </summary>
		/// <param name="reader">Reader containing records to be mapped.</param>
		/// <returns>Aan array of tbl_projectsRow objects.</returns>
		protected tbl_projectsRow[] MapRecords(IDataReader reader)
		{
			int tempTotalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref tempTotalRecordCount);
		}


		/// <summary>
		/// Maps a range of records in the reader to an array of tbl_projectsRow objects.
		/// </summary>
		/// <param name="reader">Reader containing records to be mapped.</param>
		/// <param name="startIndex">Zero-based index of the first record to be mapped.</param>
		/// <param name="length">The maximum amount of records to map.</param>
		/// <param name="totalRecordCount">If passed in as zero, this value is set to the real amount of records in the reader, otherwise the value -1 is returned and reading stops after the last mapped record.</param>
		/// <returns>Aan array of tbl_projectsRow objects.</returns>
		protected virtual tbl_projectsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
				
			// Ordinals are looked up once by column name, so a result set missing any of these
			// columns throws before any row is read.
			int Project_idColumnIndex = reader.GetOrdinal(Project_idColumnName);
			int Project_nameColumnIndex = reader.GetOrdinal(Project_nameColumnName);
			int StateColumnIndex = reader.GetOrdinal(StateColumnName);
			int Last_updateColumnIndex = reader.GetOrdinal(Last_updateColumnName);

			ArrayList recordList = new ArrayList();
			// currentIndex starts at minus startIndex, so the first startIndex rows are read and
			// skipped. With startIndex 2 and length 3, rows 3 to 5 give currentIndex 1 to 3 and
			// are mapped.
			int currentIndex = (-1)*startIndex;
			while(reader.Read())
			{
				currentIndex++;
				// Only rows whose running position falls in 1..length are mapped. Earlier rows are
				// skipped and later rows are only read when a total count was requested.
				if (currentIndex > 0 && currentIndex <= length)
				{
					tbl_projectsRow record = new tbl_projectsRow();
					recordList.Add(record);
					
					// GetGuid is called with no DBNull check, so a null project_id fails here.
					// Only last_update is treated as nullable.
					record.Project_id = reader.GetGuid(Project_idColumnIndex);
					record.Project_name = Convert.ToString(reader.GetValue(Project_nameColumnIndex));
					record.State = Convert.ToString(reader.GetValue(StateColumnIndex));

					// A null last_update leaves the row's Last_update unset, which is how
					// IsLast_updateNull is expected to report it on later inserts and updates.
					if(!reader.IsDBNull(Last_updateColumnIndex))
						record.Last_update = Convert.ToDateTime(reader.GetValue(Last_updateColumnIndex));

					// Stops reading after the last wanted row unless the caller passed zero,
					// because then every remaining row must be read to count it.
					if (currentIndex == length && totalRecordCount != 0)
						break;
				}
			}

			// On a full read, currentIndex + startIndex is the number of rows read. Example:
			// startIndex 2 with 7 rows gives currentIndex 5, so the total is 7. Any other input
			// value comes back as -1.
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;

			return (tbl_projectsRow[])recordList.ToArray(typeof(tbl_projectsRow));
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
			// The whole-table overload passes zero, so it always reads the reader to the end and
			// computes a count that is then discarded.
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

			// BeginLoadData suspends notifications and constraint checks until EndLoadData. That
			// call is where a violation of the column rules set in CreateDataTable surfaces.
			table.BeginLoadData();

			// One buffer is reused for every row. LoadDataRow copies the values into the table, so
			// reusing it does not alias rows.
			object[] values = new object[fieldCount];
			while(reader.Read())
			{
				currentIndex++;
				if (currentIndex > 0 && currentIndex <= length)
				{
					// GetValues fills by position, so the SELECT * column order must match the
					// column order in CreateDataTable.
					reader.GetValues(values);
					// Loading with acceptChanges true leaves every row Unchanged, so a later
					// Update(DataTable) only acts on edits made after loading.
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
		/// Maps a given DataRow to an tbl_projectsRow object.
		/// </summary>
		/// <remarks>
		/// This functionality is provided so that the Data Layer can natively marshal the 
		/// ADO.NET DataRow back to the corresponding tbl_projectsRow object.
		/// </remarks>
		/// <param name="row">DataRow object to be mapped.</param>
		/// <returns>tbl_projectsRow object.</returns>
		protected virtual tbl_projectsRow MapRow(DataRow row)
		{
			tbl_projectsRow mappedObject = new tbl_projectsRow();
			DataTable dataTable = row.Table;

			DataColumn dataColumn;

			dataColumn = dataTable.Columns["Project_id"];
			if (!row.IsNull(dataColumn))
				mappedObject.Project_id = (Guid)row[dataColumn];

			dataColumn = dataTable.Columns["Project_name"];
			if (!row.IsNull(dataColumn))
				mappedObject.Project_name = (String)row[dataColumn];

			dataColumn = dataTable.Columns["State"];
			if (!row.IsNull(dataColumn))
				mappedObject.State = (String)row[dataColumn];

			dataColumn = dataTable.Columns["Last_update"];
			if (!row.IsNull(dataColumn))
				mappedObject.Last_update = (DateTime)row[dataColumn];

			return mappedObject;
		}


		/// <summary>
		/// Creates an ADO.NET DataTable for the tbl_projectsRow objects.
		/// </summary>
		/// <returns>An ADO.NET DataTable.</returns>
		protected virtual DataTable CreateDataTable()
		{
			// Column names here are the property-style names that MapRow reads. The database names
			// are kept only in the Captions.
			DataTable table = new DataTable();
			table.TableName = "tbl_projects";
			DataColumn dataColumn;

			dataColumn = table.Columns.Add("Project_id", typeof(Guid));
			dataColumn.Caption = Project_idColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("Project_name", typeof(String));
			dataColumn.Caption = Project_nameColumnName;
			dataColumn.MaxLength = 256;
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("State", typeof(String));
			dataColumn.Caption = StateColumnName;
			dataColumn.MaxLength = 64;
			dataColumn.AllowDBNull = false;
			
			dataColumn = table.Columns.Add("Last_update", typeof(DateTime));
			dataColumn.Caption = Last_updateColumnName;
			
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
			// Each known name maps to a fixed DbType. Any other name throws, so new columns must
			// be added here as well.
			switch (paramName)
			{
				case "Project_id" : return _db.AddParameter(cmd, paramName, DbType.Guid, value);
				case "Project_name" : return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "State" : return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "Last_update" : return _db.AddParameter(cmd, paramName, DbType.DateTime, value);	
				default : throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}	
		#endregion
		
		#region Public Constants

		/// <summary>
		/// Represents the Project_id column name, set the the actual column name of the tbl_projects that this object encapsulates.
		/// </summary>		
		public const string Project_idColumnName = "project_id";

		/// <summary>
		/// Represents the Project_name column name, set the the actual column name of the tbl_projects that this object encapsulates.
		/// </summary>		
		public const string Project_nameColumnName = "project_name";

		/// <summary>
		/// Represents the State column name, set the the actual column name of the tbl_projects that this object encapsulates.
		/// </summary>		
		public const string StateColumnName = "state";

		/// <summary>
		/// Represents the Last_update column name, set the the actual column name of the tbl_projects that this object encapsulates.
		/// </summary>		
		public const string Last_updateColumnName = "last_update";
	
		#endregion
		
	}
}
