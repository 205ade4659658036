using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// This class is responsible for creating the base row data collection class.
	/// </summary>
	public abstract class ProjectsCollection_Base
	{
		/// <summary>The column name of the project_id</summary>
		public const string Project_idColumnName = "project_id";
		/// <summary>The column name of the project_name</summary>
		public const string Project_nameColumnName = "project_name";
		/// <summary>The column name of the template_id</summary>
		public const string Template_idColumnName = "template_id";
		/// <summary>The column name of the state</summary>
		public const string StateColumnName = "state";
		/// <summary>The column name of the TransactionID</summary>
		public const string TransactionIDColumnName = "TransactionID";
		#region Private Members
		private TFSDB _db;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the ProjectsCollection_Base class.
		/// </summary>
		public ProjectsCollection_Base(TFSDB db)
		{
			_db = db;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Returns the database used.
		/// </summary>
		protected TFSDB Database { get { return _db; } }
		#endregion

		#region Methods

		#region GetAll
		/// <summary>
		/// Gets all of the records in the database as an array of ProjectsRow records.
		/// </summary>
		public virtual ProjectsRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// Gets all the records in the database as a DataTable.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// Creates a command that can be used to retrieve all the records in the database.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return _db.CreateCommand("dbo._Projects_GetAll", true);
		}
		#endregion

		#region GetRow
		/// <summary>
		/// Gets a row from the database as a ProjectsRow record.  If no
		/// rows are found in the database then null is returned.  If more than
		/// one row is found then only the first one is returned.
		/// </summary>
		/// <param name="whereSql">The SQL text that contains the conditions that
		/// should apply to the query that retrieves the data row.</param>
		public ProjectsRow GetRow(string whereSql)
		{
			// Starts at -1 so the mapper never counts the rows; the total is read back from the
			// @rows output parameter.
			int totalRecordCount = -1;

			// Asks for a page of one row, so only the first row matching whereSql is fetched,
			// whatever the match count.
			ProjectsRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);

			if (0 == rows.Length)
				return null;

			return rows[0];
		}
		#endregion

		#region GetAsArray
		/// <summary>
		/// Gets an array of ProjectsRow records from the database that meet
		/// the criteria passed to this method.
		/// </summary>
		/// <param name="whereSql">The SQL text that contains the conditions that
		/// should apply to the query that retrieves the data row.</param>
		/// <param name="orderBySql">The SQL text that contains the order by clause
		/// for the query that retrieves the data row.</param>
		public ProjectsRow[] GetAsArray(string whereSql, string orderBySql)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Gets a page of records from the database that meet
		/// the criteria passed to this method.  This method also returns
		/// the total number of records (if totalRecordCount is zero) that meet
		/// the criteria specified.  The data returned is similar to what
		/// the most databases return when writing the select statement
		/// with a where clause and the order by statement.
		/// </summary>
		/// <param name="whereSql">The SQL text that contains the conditions that
		/// should apply to the query that retrieves the data row.</param>
		/// <param name="orderBySql">The SQL text that contains the order by clause
		/// for the query that retrieves the data row.</param>
		/// <param name="startIndex">A zero based index of the first record to begin
		/// getting data from.</param>
		/// <param name="length">The maximum number of records to bring back from
		/// the database.</param>
		/// <param name="totalRecordCount">An output parameter that contains the total
		/// number of records that the query found in the database.</param>
		/// <remarks>If totalRecordCount is zero then the total number of records will
		/// be calculated by this method otherwise whatever value is in totalRecordCount
		/// will be used as the count of records found.</remarks>
		public virtual ProjectsRow[] GetAsArray(string whereSql, string orderBySql,
				int startIndex, int length, ref int totalRecordCount)
		{
			// The paging is done by the stored procedure, not here; it gets the page bounds and
			// fills @rows with the total it found.
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);

			using (IDataReader reader = _db.ExecuteReader(cmd))
			{
				// Maps every row the reader holds, because the procedure has already cut the
				// result down to the requested page.
				ProjectsRow[] rows = MapRecords(reader);
				// The reader is closed first because output parameters such as @rows are only
				// filled in once the reader is closed.
				reader.Close();
				SqlParameter rowsParm = (SqlParameter)cmd.Parameters["@rows"];
				// Whatever value totalRecordCount held on entry is always replaced by the count
				// the procedure returned.
				totalRecordCount = (int)rowsParm.Value;
				return rows;
			}
		}
		#endregion

		#region GetAsDataTable
		/// <summary>
		/// Gets the records from the database as a DataTable that meet the 
		/// criteria passed into this method.
		/// </summary>
		/// <param name="whereSql">The SQL text that contains the conditions that
		/// should apply to the query that retrieves the data row.</param>
		/// <param name="orderBySql">The SQL text that contains the order by clause
		/// for the query that retrieves the data row.</param>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Gets a page of records from the database that meet
		/// the criteria passed to this method.  This method also returns
		/// the total number of records (if totalRecordCount is zero) that meet
		/// the criteria specified.  The data returned is similar to what
		/// the most databases return when writing the select statement
		/// with a where clause and the order by statement.
		/// </summary>
		/// <param name="whereSql">The SQL text that contains the conditions that
		/// should apply to the query that retrieves the data row.</param>
		/// <param name="orderBySql">The SQL text that contains the order by clause
		/// for the query that retrieves the data row.</param>
		/// <param name="startIndex">A zero based index of the first record to begin
		/// getting data from.</param>
		/// <param name="length">The maximum number of records to bring back from
		/// the database.</param>
		/// <param name="totalRecordCount">An output parameter that contains the total
		/// number of records that the query found in the database.</param>
		/// <remarks>If totalRecordCount is zero then the total number of records will
		/// be calculated by this method otherwise whatever value is in totalRecordCount
		/// will be used as the count of records found.</remarks>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql,
				int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);

			using (IDataReader reader = _db.ExecuteReader(cmd))
			{
				// Maps every row the reader holds, because the procedure has already cut the
				// result down to the requested page.
				DataTable table = MapRecordsToDataTable(reader);
				// The reader is closed first because output parameters such as @rows are only
				// filled in once the reader is closed.
				reader.Close();
				SqlParameter rowsParm = (SqlParameter)cmd.Parameters["@rows"];
				totalRecordCount = (int)rowsParm.Value;
				return table;
			}
		}
		#endregion

		#region CreateGetCommand
		/// <summary>
		/// Creates a command object that can be used to retrieve a row
		/// from the database.  All of the methods in this class that retrieve
		/// data from the database pass their SQL portion of the statement
		/// through this method.
		/// </summary>
		/// <param name="whereSql">The SQL text that contains the conditions that
		/// should apply to the query that retrieves the data row.</param>
		/// <param name="orderBySql">The SQL text that contains the order by clause
		/// for the query that retrieves the data row.</param>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Projects_GetAdHoc", true);
			// whereSql is passed as text for the procedure to apply, so the caller has to supply a
			// valid SQL condition.
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			return cmd;
		}

		/// <summary>
		/// Creates a command object that can be used to retrieve a row
		/// from the database.  All of the methods in this class that retrieve
		/// data from the database pass their SQL portion of the statement
		/// through this method.
		/// </summary>
		/// <param name="whereSql">The SQL text that contains the conditions that
		/// should apply to the query that retrieves the data row.</param>
		/// <param name="orderBySql">The SQL text that contains the order by clause
		/// for the query that retrieves the data row.</param>
		/// <param name="startIndex">A zero based index of the first record to begin
		/// getting data from.</param>
		/// <param name="length">The maximum number of records to bring back from
		/// the database.</param>
		/// <remarks>If totalRecordCount is zero then the total number of records will
		/// be calculated by this method otherwise whatever value is in totalRecordCount
		/// will be used as the count of records found.</remarks>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql,
				int startIndex, int length)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Projects_GetPageAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			// Callers pass a zero-based index but the procedure takes one-based positions, so a
			// startIndex of 0 is sent as 1.
			_db.AddParameter(cmd, "startIndex", DbType.Int32, startIndex + 1);
			_db.AddParameter(cmd, "length", DbType.Int32, length);
			// Sent as -1 and marked InputOutput so the procedure can write the total row count
			// back into it.
			IDbDataParameter rowsParm = _db.AddParameter(cmd, "rows", DbType.Int32, -1);
			rowsParm.Direction = ParameterDirection.InputOutput;
			return cmd;
		}
		#endregion

		#region GetByPrimaryKey
		/// <summary>
		/// Gets a row from the database as a ProjectsRow record by the primary key specified.
		/// </summary>
		/// <param name="project_id">A Guid that represents the project_id column.</param>
		/// <param name="transactionID">A int that represents the transactionID column.</param>
		public virtual ProjectsRow GetByPrimaryKey(Guid project_id, int transactionID)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Projects_GetByPrimaryKey", true);
			AddParameter(cmd, "Project_id", project_id);
			// The TransactionID is sent with the key, so the lookup is tied to the row version as
			// well as the project id.
			AddParameter(cmd, TransactionIDColumnName, transactionID);

			ProjectsRow[] rows = MapRecords(cmd);
			if (0 == rows.Length)
				return null;

			return rows[0];
		}
		#endregion

		#region Insert
		/// <summary>
		/// Inserts a ProjectsRow record into the database
		/// and updates the record with the newly created record id.
		/// </summary>
		/// <param name="value">The ProjectsRow object to insert into the database.</param>
		public virtual void Insert(ProjectsRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Projects_Insert", true);
			// The caller supplies the project_id, so unlike the security insert nothing is read
			// back onto the row.
			AddParameter(cmd, "Project_id", value.Project_id);
			AddParameter(cmd, "Project_name", value.Project_name);
			AddParameter(cmd, "Template_id", value.IsTemplate_idNull ? DBNull.Value : (object)value.Template_id);
			AddParameter(cmd, "State", value.State);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// The count of affected rows is not checked here.
			cmd.ExecuteNonQuery();
		}
		#endregion

		#region Update
		/// <summary>
		/// Updates a record in the database based on the values of
		/// the ProjectsRow object passed to this method.
		/// </summary>
		/// <param name="value">The ProjectsRow object contains the values
		/// to update in the database.  It also identifies the record to update
		/// in the database based on it's record id.</param>
		public virtual bool Update(ProjectsRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Projects_Update", true);
			AddParameter(cmd, "Project_name", value.Project_name);
			AddParameter(cmd, "Template_id", value.IsTemplate_idNull ? DBNull.Value : (object)value.Template_id);
			AddParameter(cmd, "State", value.State);
			AddParameter(cmd, "Project_id", value.Project_id);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// Returns false when no row was changed, for example when the id or TransactionID no
			// longer matches.
			return (0 != cmd.ExecuteNonQuery());
		}
		#endregion

		#region Save
		/// <summary>
		/// Saves (insert or update) a record to the database based on whether
		/// the primary key already exists in the database.  If the primary key does
		/// not exist, the record is inserted otherwise it is updated.
		/// </summary>
		/// <param name="value">The ProjectsRow object contains the values
		/// to save to the database.</param>
		public virtual void Save(ProjectsRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Projects_Save", true);
			AddParameter(cmd, "Project_name", value.Project_name);
			AddParameter(cmd, "Template_id", value.IsTemplate_idNull ? DBNull.Value : (object)value.Template_id);
			AddParameter(cmd, "State", value.State);
			AddParameter(cmd, "Project_id", value.Project_id);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// Nothing is read back; the row already holds its own Guid key.
			cmd.ExecuteNonQuery();
		}
		#endregion

		#region Update (DataTable)

		/// <summary>
		/// Updates records in the database that have been either changed, added
		/// or deleted from the table.  Records are identified by the RowState
		/// property on the DataTable.  The AcceptChanges method is invoked
		/// for each row updated in the table..
		/// </summary>
		/// <param name="table">A DataTable containing rows to update, add or delete.</param>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Updates records in the database that have been either changed, added
		/// or deleted from the table.  Records are identified by the RowState
		/// property on the DataTable.  The AcceptChanges method is invoked
		/// for each row updated in the table..
		/// </summary>
		/// <param name="table">A DataTable containing rows to update, add or delete.</param>
		/// <param name="acceptChanges">Whether or not to invoke the AcceptChanges
		/// method on the DataRow objects within the DataTable after updating it.</param>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;

			// Walks the rows from last to first, so any row removed while the loop runs cannot
			// shift rows that are still waiting to be handled.
			for (int rowCnt = rows.Count - 1; 0 <= rowCnt; rowCnt--)
			{
				DataRow row = rows[rowCnt];

				switch (row.RowState)
				{
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A deleted row cannot be read, so it is restored first to get its key
						// values, then deleted again in finally.
						row.RejectChanges();
						try
						{
							// If this delete throws, the finally block still marks the row deleted
							// again, so the row state in the table stays as the caller left it.
							DeleteByPrimaryKey((Guid)row["Project_id"], (int)row[TransactionIDColumnName]);
						}
						finally
						{
							row.Delete();
						}
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
				}
			}
		}
		#endregion

		#region Delete
		/// <summary>
		/// Permanently removes a record from the database.
		/// </summary>
		/// <param name="value">An instance of the ProjectsRow class that
		/// identifies which record to delete from the database.</param>
		public bool Delete(ProjectsRow value)
		{
			return DeleteByPrimaryKey(value.Project_id, value.TransactionID);
		}

		/// <summary>
		/// Permanently removes a record from the database identified by the primary key
		/// passed to the method.
		/// </summary>
		/// <param name="project_id">A Guid that represents the project_id column.</param>
		/// <param name="transactionID">A int that represents the transactionID column.</param>
		public virtual bool DeleteByPrimaryKey(Guid project_id, int transactionID)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Projects_DeleteByPrimaryKey", true);
			AddParameter(cmd, "Project_id", project_id);
			AddParameter(cmd, TransactionIDColumnName, transactionID);
			
			// Returns true only when at least one row was removed.
			return (0 < cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// Permanently removes records from the database that match the sql passed in.
		/// </summary>
		/// <param name="whereSql">The SQL text that contains the conditions that
		/// should apply to the query.</param>
		public int Delete(string whereSql)
		{
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			return cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Creates a command object for deleteing the data specified in the where clause.
		/// </summary>
		/// <param name="whereSql">The SQL text that contains the conditions that
		/// should apply to the query.</param>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Projects_DeleteAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			return cmd;
		}
		#endregion

		#region DeleteAll
		/// <summary>
		/// Permanently removes all records from the Projects table.
		/// </summary>
		public int DeleteAll()
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Projects_DeleteAll", true);
			return cmd.ExecuteNonQuery();
		}
		#endregion

		#region Mapping Methods

		/// <summary>
		/// Executes the and map records.
		/// </summary>
		protected ProjectsRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Maps the data records to ProjectsRow objects.
		/// </summary>
		protected ProjectsRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			// Maps every row: startIndex 0, no length limit, and -1 so no total is counted.
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps the data records to ProjectsRow objects.
		/// </summary>
		protected virtual ProjectsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) 
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) 
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int project_idColumn = reader.GetOrdinal(Project_idColumnName);
			int project_nameColumn = reader.GetOrdinal(Project_nameColumnName);
			int template_idColumn = reader.GetOrdinal(Template_idColumnName);
			int stateColumn = reader.GetOrdinal(StateColumnName);
			int transactionIDColumn = reader.GetOrdinal(TransactionIDColumnName);

			ArrayList records = new ArrayList();
			ProjectsRow record = null;

			// currentIndex runs from -startIndex, so it reaches 1 on the first row that is kept.
			// For example, with startIndex 2 and length 3, rows 3 to 5 are mapped.
			int currentIndex = -startIndex;
			while (reader.Read())
			{
				currentIndex++;
				if ((0 < currentIndex) && (length >= currentIndex))
				{
					record = new ProjectsRow();
					records.Add(record);

					// GetGuid reads the value as a Guid directly and throws if the column is NULL
					// or of another type.
					record.Project_id = reader.GetGuid(project_idColumn);
					record.Project_name = Convert.ToString(reader.GetValue(project_nameColumn));
					// A NULL template_id is left unset on the row, so the row's null flag for that
					// field stays on.
					if (!reader.IsDBNull(template_idColumn)) record.Template_id = Convert.ToInt32(reader.GetValue(template_idColumn));
					record.State = Convert.ToString(reader.GetValue(stateColumn));
					record.TransactionID = Convert.ToInt32(reader.GetValue(transactionIDColumn));

					// Stops reading after the last row of the page unless the caller passed 0 and
					// asked for a total count.
					if (currentIndex == length && 0 != totalRecordCount)
					{
						// this is an optimization that keeps us from returning the total record
						// count if the caller doesn't have a totalRecordCount parameter to populate
						// otherwise we'll have to enumerate all records in the database and that's
						// just not necessary for the caller.
						break;
					}
				}
			}

			// With 0 on entry the result is the number of rows read, for example 5 rows read with
			// startIndex 2 gives 5; any other entry value becomes -1.
			totalRecordCount = (0 == totalRecordCount ? currentIndex + startIndex : -1);
			return (ProjectsRow[])records.ToArray(typeof(ProjectsRow));
		}
		#endregion

		#region MapRecordsToDataTable

		/// <summary>
		/// Executes the and map records to data table.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Maps the data records to a DataTable.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passing 0 asks for a total count, so the whole reader is read even though the count
			// is thrown away.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps the data records to a DataTable.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, 
				int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;

			int currentIndex = -startIndex;

			DataTable table = CreateDataTable();

			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				currentIndex++;
				if ((0 < currentIndex) && (length >= currentIndex))
				{
					// The values are copied into the table columns by position, so the reader's
					// column order has to match CreateDataTable.
					reader.GetValues(values);
					// true accepts each loaded row at once, so the rows start Unchanged and
					// Update(DataTable) skips them until they are edited.
					table.LoadDataRow(values, true);
					if (currentIndex == length && 0 != totalRecordCount)
					{
						// this is an optimization that keeps us from returning the total record
						// count if the caller doesn't have a totalRecordCount parameter to populate
						// otherwise we'll have to enumerate all records in the database and that's
						// just not necessary for the caller.
						break;
					}
				}
			}
			table.EndLoadData();

			totalRecordCount = (0 == totalRecordCount ? currentIndex + startIndex : -1);
			return table;
		}
		#endregion

		#region MapRow
		/// <summary>
		/// Takes a DataRow and maps it's values to an instance of a ProjectsRow 
		/// </summary>
		/// <param name="row">The datarow to convert to a ProjectsRow</param>
		protected virtual ProjectsRow MapRow(DataRow row)
		{
			ProjectsRow value = new ProjectsRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns["Project_id"];
			// A column that is null is left at the row default and not copied.
			if (!row.IsNull(dataColumn)) value.Project_id = (Guid)row[dataColumn];
			dataColumn = dataTable.Columns["Project_name"];
			if (!row.IsNull(dataColumn)) value.Project_name = (string)row[dataColumn];
			dataColumn = dataTable.Columns["Template_id"];
			if (!row.IsNull(dataColumn)) value.Template_id = (int)row[dataColumn];
			dataColumn = dataTable.Columns["State"];
			if (!row.IsNull(dataColumn)) value.State = (string)row[dataColumn];
			dataColumn = dataTable.Columns[TransactionIDColumnName];
			if (!row.IsNull(dataColumn)) value.TransactionID = (int)row[dataColumn];
			return value;
		}
		#endregion

		#region CreateDataTable
		/// <summary>
		/// Creates the data table.
		/// </summary>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification="The DataTable is returned to the user so therefore cannot be disposed.")]
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "Projects";

			DataColumn project_idColumn;
			project_idColumn = table.Columns.Add("Project_id", typeof(System.Guid));
			project_idColumn.Caption = Project_idColumnName;
			// Not auto-increment, because the Guid key comes from the caller and not from the
			// database.
			project_idColumn.AllowDBNull = false;

			DataColumn project_nameColumn;
			project_nameColumn = table.Columns.Add("Project_name", typeof(string));
			project_nameColumn.Caption = Project_nameColumnName;
			project_nameColumn.MaxLength = 256;
			project_nameColumn.AllowDBNull = false;

			DataColumn template_idColumn;
			template_idColumn = table.Columns.Add("Template_id", typeof(int));
			template_idColumn.Caption = Template_idColumnName;

			DataColumn stateColumn;
			stateColumn = table.Columns.Add("State", typeof(string));
			stateColumn.Caption = StateColumnName;
			// Values longer than 64 characters are refused when a row is set.
			stateColumn.MaxLength = 64;
			stateColumn.AllowDBNull = false;

			DataColumn versionColumn;
			versionColumn = table.Columns.Add(TransactionIDColumnName, typeof(int));
			versionColumn.AllowDBNull = false;

			return table;
		}
		#endregion

		#region AddParameter
		/// <summary>
		/// Adds a parameter to the command object using the specified name for the parameter.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			switch (paramName)
			{
				case "Project_id":
					param = _db.AddParameter(cmd, paramName, DbType.Guid, value);
					break;
				case "Project_name":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "Template_id":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "State":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case TransactionIDColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				default:
					// Only the column names above are accepted; any other name throws an
					// ArgumentException.
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}
		#endregion
		#endregion
	}
}
