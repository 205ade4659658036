using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Implements a dynamic, typed collection for <see cref="tbl_Build"/> table.
	/// </summary>
	public abstract class tbl_BuildCollection_Base
	{
		#region Constants

		/// <summary>
		/// Represents the name of the database column <c>BuildId</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string BuildIdColumnName = "BuildId";

		/// <summary>
		/// Represents the name of the database column <c>DefinitionId</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string DefinitionIdColumnName = "DefinitionId";

		/// <summary>
		/// Represents the name of the database column <c>BuildNumber</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string BuildNumberColumnName = "BuildNumber";

		/// <summary>
		/// Represents the name of the database column <c>StartTime</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string StartTimeColumnName = "StartTime";

		/// <summary>
		/// Represents the name of the database column <c>FinishTime</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string FinishTimeColumnName = "FinishTime";

		/// <summary>
		/// Represents the name of the database column <c>AgentId</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string AgentIdColumnName = "AgentId";

		/// <summary>
		/// Represents the name of the database column <c>ConfigurationFolderUri</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string ConfigurationFolderUriColumnName = "ConfigurationFolderUri";

		/// <summary>
		/// Represents the name of the database column <c>SourveGetVersion</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string SourveGetVersionColumnName = "SourveGetVersion";

		/// <summary>
		/// Represents the name of the database column <c>DropLocation</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string DropLocationColumnName = "DropLocation";

		/// <summary>
		/// Represents the name of the database column <c>LogLocation</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string LogLocationColumnName = "LogLocation";

		/// <summary>
		/// Represents the name of the database column <c>QualityId</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string QualityIdColumnName = "QualityId";

		/// <summary>
		/// Represents the name of the database column <c>BuildStatus</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string BuildStatusColumnName = "BuildStatus";

		/// <summary>
		/// Represents the name of the database column <c>CompilationStatus</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string CompilationStatusColumnName = "CompilationStatus";

		/// <summary>
		/// Represents the name of the database column <c>TestStatus</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string TestStatusColumnName = "TestStatus";

		/// <summary>
		/// Represents the name of the database column <c>RequestedFor</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string RequestedForColumnName = "RequestedFor";

		/// <summary>
		/// Represents the name of the database column <c>RequesetedBy</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string RequesetedByColumnName = "RequestedBy";

		/// <summary>
		/// Represents the name of the database column <c>LastChangedOn</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string LastChangedOnColumnName = "LastChangedOn";

		/// <summary>
		/// Represents the name of the database column <c>LastChangedBy</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string LastChangedByColumnName = "LastChangedBy";

		/// <summary>
		/// Represents the name of the database column <c>LabelName</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string LabelNameColumnName = "LabelName";

		/// <summary>
		/// Represents the name of the database column <c>CommandLine</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string CommandLineColumnName = "CommandLine";

		/// <summary>
		/// Represents the name of the database column <c>KeepForever</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string KeepForeverColumnName = "KeepForever";

		/// <summary>
		/// Represents the name of the database column <c>BuildUri</c>.
		/// </summary>
		/// <remarks>
		/// This field is constant.
		/// </remarks>
		public const string BuildUriColumnName = "BuildUri";

		#endregion

		private TfsBuild _db = null;

		/// <summary>
		/// Creates a new instance of the <see cref="tbl_BuildCollection_Base"/> class.
		/// </summary>
		/// <param name="db">An instance of the <see cref="TfsBuild"/> class.</param>
		public tbl_BuildCollection_Base(TfsBuild db)
		{
			_db = db;
		}

		#region Properties

		/// <summary>
		/// Gets the database instance the collection belongs to.
		/// </summary>
		protected TfsBuild Database
		{
			get { return _db; }
		}
		#endregion

		#region BLL_GetAll methods declaration
		/// <summary>
		/// Loads all records from the database and returns them as a typed array.
		/// </summary>
		/// <returns>An array of <see cref="tbl_BuildRow"/> objects.</returns>
		public virtual tbl_BuildRow[] GetAll()
		{
			// Every row of the table is mapped into memory in one pass. There is no paging.
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// Loads all records from the database and returns them as a data table.
		/// </summary>
		/// <returns>An instance of the <see cref="DataTable"/> class.</returns>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// Creates a command to to used by the <c>GetAll</c> methods.
		/// </summary>
		/// <returns>An instance of the <see cref="IDbCommand"/> type.</returns>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			// No filter and no sort are applied, so this reads the entire table.
			return this.CreateGetCommand(null, null);
		}

		#endregion

		#region BLL_querying methods declaration

		/// <summary>
		/// Loads the first row of the result set of an SQL query and returns it as a typed object.
		/// </summary>
		/// <param name="whereSql">The body of the <c>where</c> clause.</param>
		/// <returns>An instance of the <see cref="tbl_BuildRow"/> type.</returns>
		public tbl_BuildRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			// Asking for one row, with a count of -1, makes MapRecords stop after the first match
			// instead of reading the rest of the result set.
			tbl_BuildRow[] elements = this.GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);

			// If nothing matches, the method returns null instead of throwing.
			if (0 < elements.Length)
				return elements[0];
			else
				return null;
		}

		/// <summary>
		/// Loads the result set of an SQL query and returns it as a typed array.
		/// </summary>
		/// <param name="whereSql">The body of the <c>where</c> clause.</param>
		/// <param name="orderBySql">The body of the <c>order by</c> clause.</param>
		/// <returns>An array of <see cref="tbl_BuildRow"/> objects.</returns>
		public tbl_BuildRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// A length of int.MaxValue means no upper limit on rows. A count of -1 means the total
			// count is not requested, so the value that comes back is -1.
			return this.GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Loads the specified result range of an SQL query and returns it as a typed array.
		/// </summary>
		/// <param name="whereSql">The body of the <c>where</c> clause.</param>
		/// <param name="orderBySql">The body of the <c>order by</c> clause.</param>
		/// <param name="startIndex">The zero-based index of the first record to retrieve.</param>
		/// <param name="length">The number of records to retrieve.</param>
		/// <param name="totalRecordCount">A parameter that is zero to request the total count of records of the query (regardless of paging); receives that count, otherwise -1.</param>
		/// <returns>An array of <see cref="tbl_BuildRow"/> objects.</returns>
		public virtual tbl_BuildRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed when mapping finishes or throws, so the open result set does
			// not outlive the call.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Loads the result set of an SQL query and returns it as a typed array.
		/// </summary>
		/// <param name="whereSql">The body of the <c>where</c> clause.</param>
		/// <param name="orderBySql">The body of the <c>order by</c> clause.</param>
		/// <returns>An instance of the <see cref="DataTable"/> class.</returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// This works the same way as the array overload: all rows are returned, no count is
			// requested, and -1 comes back.
			return this.GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Loads the specified result range of an SQL query and returns it as a typed array.
		/// </summary>
		/// <param name="whereSql">The body of the <c>where</c> clause.</param>
		/// <param name="orderBySql">The body of the <c>order by</c> clause.</param>
		/// <param name="startIndex">The zero-based index of the first record to retrieve.</param>
		/// <param name="length">The number of records to retrieve.</param>
		/// <param name="totalRecordCount">A parameter that is zero to request the total count of records of the query (regardless of paging); receives that count, otherwise -1.</param>
		/// <returns>An instance of the <see cref="DataTable"/> class.</returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Creates a command to to used by the <c>GetAsArray</c> and <c>GetAsDataTable</c> methods.
		/// </summary>
		/// <param name="whereSql">The body of the <c>where</c> clause.</param>
		/// <param name="orderBySql">The body of the <c>order by</c> clause.</param>
		/// <returns>An instance of the <see cref="IDbCommand"/> type.</returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// The whole table is selected. Mapping code looks columns up by name, or by position
			// in the DataTable path, so no explicit column list is used here.
			string sql = "SELECT * FROM [dbo].[tbl_Build]";

			// A null or empty filter leaves out the WHERE clause entirely, so every row is
			// returned. The text is added to the SQL exactly as given, so it must be valid SQL for
			// tbl_Build.
			if (whereSql != null && 0 < whereSql.Length)
				sql += " WHERE " + whereSql;

			// A null or empty sort leaves out ORDER BY. Without it, the row order, and therefore
			// which rows fall into a page, is whatever order the server returns.
			if (orderBySql != null && 0 < orderBySql.Length)
				sql += " ORDER BY " + orderBySql;

			return _db.CreateCommand(sql);
		}

		#endregion

		#region BLL_GetByPrimaryKey methods

		/// <summary>
		/// Retrieves a row from the <see cref="DataTable"/> using its primary key.
		/// </summary>
		/// <returns>An instance of the <see cref="tbl_BuildRow"/> type if the row is found; otherwise <see langword="null"/>.</returns>
		public virtual tbl_BuildRow GetByPrimaryKey(int buildId)
		{
			// The key is bound as a parameter rather than inserted into the SQL text. The
			// placeholder name must match the name given to AddParameter below.
			string whereSql = "[BuildId]=" + _db.CreateSqlParameterName("BuildId");
			IDbCommand cmd = this.CreateGetCommand(whereSql, null);
			this.AddParameter(cmd, "BuildId", buildId);
			// BuildId is the primary key, so at most one row can come back. Anything after the
			// first row is ignored.
			tbl_BuildRow[] rows = this.MapRecords(cmd);
			if (0 < rows.Length)
				return rows[0];
			else
				return null;
		}

		#endregion

		#region BLL_GetByBuildID methods

		/// <summary>
		/// Reads records from the <see cref="tbl_Build"/> table as records using the <c>_index454655369</c> index.
		/// </summary>
		/// <returns>An array of <see cref="tbl_BuildRow"/> objects.</returns>
		/// <remarks>
		/// This method executes a <c>select statement</c> using the _index454655369 index.
		/// </remarks>
		/// <seealso cref="PelteMex.Data.BuildDB.tbl_BuildRow"/>
		/// <seealso cref="PelteMex.Data.BuildDB.tbl_BuildCollection"/>
		public virtual tbl_BuildRow[] GetByBuildID(int buildId)
		{
			return MapRecords(this.CreateGetByBuildIDCommand(buildId));
		}

		/// <summary>
		/// Reads records from the <see cref="tbl_Build"/> table as an instance of the <see cref="System.Data.DataTable"/> type  using the <c>_index454655369</c> index.
		/// </summary>
		/// <returns>An instance of the <see cref="System.Data.DataTable"/> type.</returns>
		/// <remarks>
		/// This method executes a <c>select statement</c> using the _index454655369 index.
		/// </remarks>
		/// <seealso cref="PelteMex.Data.BuildDB.tbl_BuildRow"/>
		/// <seealso cref="PelteMex.Data.BuildDB.tbl_BuildCollection"/>
		public virtual DataTable GetByBuildIDAsDataTable(int buildId)
		{
			return MapRecordsToDataTable(this.CreateGetByBuildIDCommand(buildId));
		}

		/// <summary>
		/// Creates a command that selects rows based on the _index454655369 index.
		/// </summary>
		/// <returns>A valid <see cref="IDbCommand"/> object.</returns>
		protected virtual IDbCommand CreateGetByBuildIDCommand(int buildId)
		{
			string whereSql = "";
			whereSql += "[BuildId]=" + _db.CreateSqlParameterName("BuildId");

			IDbCommand cmd = CreateGetCommand(whereSql, null);
			this.AddParameter(cmd, "BuildId", buildId);

			return cmd;
		}

		#endregion

		#region BLL_Insert method declaration
		/// <summary>
		/// Inserts a new row in the database.
		/// </summary>
		/// <param name="value">An object having the data to insert.</param>
		public virtual void Insert(tbl_BuildRow value)
		{
			string sql = "INSERT INTO [dbo].[tbl_Build] ([BuildId], [DefinitionId], [BuildNumber], [StartTime], [FinishTime], [AgentId], [ConfigurationFolderUri], [SourceGetVersion], [DropLocation], [LogLocation], [QualityId], [BuildStatus], [CompilationStatus], [TestStatus], [RequestedFor], [RequestedBy], [LastChangedOn], [LastChangedBy], [LabelName], [CommandLine], [KeepForever], [BuildUri] ) VALUES ("
				 + _db.CreateSqlParameterName("BuildId") + ", "
				 + _db.CreateSqlParameterName("DefinitionId") + ", "
				 + _db.CreateSqlParameterName("BuildNumber") + ", "
				 + _db.CreateSqlParameterName("StartTime") + ", "
				 + _db.CreateSqlParameterName("FinishTime") + ", "
				 + _db.CreateSqlParameterName("AgentId") + ", "
				 + _db.CreateSqlParameterName("ConfigurationFolderUri") + ", "
				 + _db.CreateSqlParameterName("SourceGetVersion") + ", "
				 + _db.CreateSqlParameterName("DropLocation") + ", "
				 + _db.CreateSqlParameterName("LogLocation") + ", "
				 + _db.CreateSqlParameterName("QualityId") + ", "
				 + _db.CreateSqlParameterName("BuildStatus") + ", "
				 + _db.CreateSqlParameterName("CompilationStatus") + ", "
				 + _db.CreateSqlParameterName("TestStatus") + ", "
				 + _db.CreateSqlParameterName("RequestedFor") + ", "
				 + _db.CreateSqlParameterName("RequestedBy") + ", "
				 + _db.CreateSqlParameterName("LastChangedOn") + ", "
				 + _db.CreateSqlParameterName("LastChangedBy") + ", "
				 + _db.CreateSqlParameterName("LabelName") + ", "
				 + _db.CreateSqlParameterName("CommandLine") + ", "
				 + _db.CreateSqlParameterName("KeepForever") + ", "
				 + _db.CreateSqlParameterName("BuildUri") + ")";

			IDbCommand cmd = _db.CreateCommand(sql);

			// Every column, BuildId included, is sent as a parameter. The caller supplies the key,
			// and no value is generated by the server for this insert.
			AddParameter(cmd, "BuildId", value.BuildId);
			AddParameter(cmd, "DefinitionId", value.DefinitionId);
			AddParameter(cmd, "BuildNumber", value.BuildNumber);
			AddParameter(cmd, "StartTime", value.StartTime);
			AddParameter(cmd, "FinishTime", value.FinishTime);
			AddParameter(cmd, "AgentId", value.AgentId);
			AddParameter(cmd, "ConfigurationFolderUri", value.ConfigurationFolderUri);
			AddParameter(cmd, "SourceGetVersion", value.SourceGetVersion);
			AddParameter(cmd, "DropLocation", value.DropLocation);
			AddParameter(cmd, "LogLocation", value.LogLocation);
			AddParameter(cmd, "QualityId", value.QualityId);
			AddParameter(cmd, "BuildStatus", value.BuildStatus);
			AddParameter(cmd, "CompilationStatus", value.CompilationStatus);
			AddParameter(cmd, "TestStatus", value.TestStatus);
			AddParameter(cmd, "RequestedFor", value.RequestedFor);
			AddParameter(cmd, "RequestedBy", value.RequestedBy);
			AddParameter(cmd, "LastChangedOn", value.LastChangedOn);
			AddParameter(cmd, "LastChangedBy", value.LastChangedBy);
			AddParameter(cmd, "LabelName", value.LabelName);
			AddParameter(cmd, "CommandLine", value.CommandLine);
			AddParameter(cmd, "KeepForever", value.KeepForever);
			AddParameter(cmd, "BuildUri", value.BuildUri);

			// We need to alter the command for an insert with identity value.
			IDbCommand identityModifier = _db.CreateCommand("SET IDENTITY_INSERT [tbl_Build] ON");
			identityModifier.ExecuteNonQuery();

			cmd.ExecuteNonQuery();

			// Restore the command to be identity safe
			identityModifier = _db.CreateCommand("SET IDENTITY_INSERT [tbl_Build] OFF");
			identityModifier.ExecuteNonQuery();
		}
		#endregion

		#region BLL_Update method declaration
		/// <summary>
		/// Updates an existing row in the database.
		/// </summary>
		/// <param name="value">An object having the new values.</param>
		public virtual bool Update(tbl_BuildRow value)
		{
			// BuildId is not in the SET list. It is used only in the WHERE clause to find the row,
			// so the key of an existing row is never changed by this method.
			string sql = "UPDATE [dbo].[tbl_Build] SET"
                + " [DefinitionId]=" + _db.CreateSqlParameterName("DefinitionId") + ","
                + " [BuildNumber]=" + _db.CreateSqlParameterName("BuildNumber") + ","
                + " [StartTime]=" + _db.CreateSqlParameterName("StartTime") + ","
                + " [FinishTime]=" + _db.CreateSqlParameterName("FinishTime") + ","
                + " [AgentId]=" + _db.CreateSqlParameterName("AgentId") + ","
                + " [ConfigurationFolderUri]=" + _db.CreateSqlParameterName("ConfigurationFolderUri") + ","
                + " [SourceGetVersion]=" + _db.CreateSqlParameterName("SourceGetVersion") + ","
                + " [DropLocation]=" + _db.CreateSqlParameterName("DropLocation") + ","
                + " [LogLocation]=" + _db.CreateSqlParameterName("LogLocation") + ","
                + " [QualityId]=" + _db.CreateSqlParameterName("QualityId") + ","
                + " [BuildStatus]=" + _db.CreateSqlParameterName("BuildStatus") + ","
                + " [CompilationStatus]=" + _db.CreateSqlParameterName("CompilationStatus") + ","
                + " [TestStatus]=" + _db.CreateSqlParameterName("TestStatus") + ","
                + " [RequestedFor]=" + _db.CreateSqlParameterName("RequestedFor") + ","
                + " [RequestedBy]=" + _db.CreateSqlParameterName("RequestedBy") + ","
                + " [LastChangedOn]=" + _db.CreateSqlParameterName("LastChangedOn") + ","
                + " [LastChangedBy]=" + _db.CreateSqlParameterName("LastChangedBy") + ","
                + " [LabelName]=" + _db.CreateSqlParameterName("LabelName") + ","
                + " [CommandLine]=" + _db.CreateSqlParameterName("CommandLine") + ","
                + " [KeepForever]=" + _db.CreateSqlParameterName("KeepForever") + ","
                + " [BuildUri]=" + _db.CreateSqlParameterName("BuildUri")
                + " WHERE [BuildId]=" + _db.CreateSqlParameterName("BuildId");

            IDbCommand cmd = _db.CreateCommand(sql);
            AddParameter(cmd, "DefinitionId", value.DefinitionId);
            AddParameter(cmd, "BuildNumber", value.BuildNumber);
            AddParameter(cmd, "StartTime", value.StartTime);
            AddParameter(cmd, "FinishTime", value.FinishTime);
            AddParameter(cmd, "AgentId", value.AgentId);
            AddParameter(cmd, "ConfigurationFolderUri", value.ConfigurationFolderUri);
            AddParameter(cmd, "SourceGetVersion", value.SourceGetVersion);
            AddParameter(cmd, "DropLocation", value.DropLocation);
            AddParameter(cmd, "LogLocation", value.LogLocation);
            AddParameter(cmd, "QualityId", value.QualityId);
            AddParameter(cmd, "BuildStatus", value.BuildStatus);
            AddParameter(cmd, "CompilationStatus", value.CompilationStatus);
            AddParameter(cmd, "TestStatus", value.TestStatus);
            AddParameter(cmd, "RequestedFor", value.RequestedFor);
            AddParameter(cmd, "RequestedBy", value.RequestedBy);
            AddParameter(cmd, "LastChangedOn", value.LastChangedOn);
            AddParameter(cmd, "LastChangedBy", value.LastChangedBy);
            AddParameter(cmd, "LabelName", value.LabelName);
            AddParameter(cmd, "CommandLine", value.CommandLine);
            AddParameter(cmd, "KeepForever", value.KeepForever);
            AddParameter(cmd, "BuildUri", value.BuildUri);
            // The key parameter is added last, matching where it appears in the SQL text.
            AddParameter(cmd, "BuildId", value.BuildId);

            // The method returns true when at least one row matched the BuildId, and false when no
            // row had that key.
            return (0 != cmd.ExecuteNonQuery());
		}
		#endregion

		#region BLL_Update(DataTable) method declaration
		/// <summary>
		/// Updates an existing row in the database.
		/// </summary>
		/// <param name="table">An instance of the <see cref="System.Data.DataTable"/> type.</param>
		/// <remarks>
		/// This method will itearate over all new, modified and deleted rows and send insert, update and delete
		/// commands appropriately based on the row state.
		/// </remarks>
		public void Update(DataTable table)
		{
			// The default is true, so each row that is sent successfully is accepted and is not
			// sent again by a later call.
			this.Update(table, true);
		}

		/// <summary>
		/// Updates an existing row in the database.
		/// </summary>
		/// <param name="table">An instance of the <see cref="System.Data.DataTable"/> type.</param>
		/// <param name="acceptChanges">A boolean value indicating if the <c>AcceptChanges</c> method of the row
		/// should be called on each successfull action.
		/// </param>
		/// <remarks>
		/// This method will itearate over all new, modified and deleted rows and send insert, update and delete
		/// commands appropriately based on the row state.
		/// </remarks>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;

			// The loop runs backwards because accepting a deleted row removes it from Rows.
			// Walking down from the end keeps the indexes of rows not yet visited valid.
			for (int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];

				switch (row.RowState)
				{
					case DataRowState.Added:
						// Insert sends the row's BuildId explicitly, so a row added here keeps the
						// key it has in the table.
						Insert(MapRow(row));

						if (acceptChanges)
							row.AcceptChanges();

						break;

					case DataRowState.Deleted:
						// A row in the Deleted state throws when its current values are read.
						// Rejecting the change first restores the row so that its BuildId can be
						// read.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((int) row[BuildIdColumnName]);
						}
						finally
						{
							// This runs in finally so that the row goes back to the Deleted state
							// even when the database delete throws. The pending deletion is then
							// not lost.
							row.Delete();
						}

						// Accepting a deleted row detaches it from the table, which is why the
						// loop above goes backwards.
						if (acceptChanges)
							row.AcceptChanges();

						break;

					case DataRowState.Modified:
						// The row is mapped in full and written back by BuildId. All columns are
						// overwritten, including those the caller did not change.
						Update(MapRow(row));

						if (acceptChanges)
							row.AcceptChanges();

						break;
				}
			}
		}

		#endregion

		#region BLL_Delete methods declaration
		/// <summary>
		/// Deletes a row from the database using its primary key.
		/// </summary>
		/// <returns>An instance of the <see cref="tbl_BuildRow"/> type.</returns>
		public bool Delete(tbl_BuildRow value)
		{
			// Only BuildId is used. The other values in the object have no effect on which row is
			// deleted.
			return this.DeleteByPrimaryKey(value.BuildId);
		}

		/// <summary>
		/// Deletes a row from the database using its primary key.
		/// </summary>
		/// <returns><c>true</c> if the deleted succeeded, <c>false</c> if it did not succeed if the row wasn't found.</returns>
		public virtual bool DeleteByPrimaryKey(int buildId)
		{
			string whereSql = "[BuildId]=" + _db.CreateSqlParameterName("BuildId");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			this.AddParameter(cmd, "BuildId", buildId);

			// The method returns false when no row with that key existed. This is not treated as
			// an error.
			return 0 < cmd.ExecuteNonQuery();
		}
		#endregion 

		#region BLL_DeleteByIndex methods declaration
		/// <summary>
		/// Deletes a record from the <c>tbl_Build</c> table as records using the <c>_index454655369</c> index.
		/// </summary>
		/// <returns>The method returns the number of rows affected by the DELETE statement.</returns>
		/// <remarks>
		/// This method executes a <c>delete statement</c> using the _index454655369 index. The number of rows deleted is returned.
		/// </remarks>
		public int DeleteByBuildID(int buildId)
		{
			// The method returns the raw count of rows affected. BuildId is the key, so this count
			// is 0 or 1.
			return CreateDeleteByBuildIDCommand(buildId).ExecuteNonQuery();
		}

		/// <summary>
		/// Creates a command that deletes a row from the database based on the _index454655369 index.
		/// </summary>
		/// <returns>A valid <see cref="IDbCommand"/> object.</returns>
		protected virtual IDbCommand CreateDeleteByBuildIDCommand(int buildId)
		{
			string whereSql = "";
			whereSql += "[BuildId]=" + _db.CreateSqlParameterName("BuildId");

			IDbCommand cmd = CreateDeleteCommand(whereSql);
			this.AddParameter(cmd, "BuildId", buildId);

			return cmd;
		}

		#endregion 
		#region BLL_Delete(string) method declaration
		/// <summary>
		/// Deletes rows from the database using an SQL query body.
		/// </summary>
		/// <param name="whereSql">The body of the <c>where</c> clause.</param>
		/// <returns>The number of delete rows.</returns>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// Creates a command that deletes rows from the database using an SQL query body.
		/// </summary>
		/// <param name="whereSql">The body of the <c>where</c> clause.</param>
		/// <returns>An instance of the <see cref="IDbCommand"/> class.</returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[tbl_Build]";

			// A null or empty filter removes the WHERE clause, so the statement deletes every row
			// in tbl_Build.
			if (whereSql != null && 0 < whereSql.Length)
				sql += " WHERE " + whereSql;
			
			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// Deletes all rows from the <c>tbl_Build</c> table.
		/// </summary>
		/// <returns>The number of delete rows.</returns>
		public int DeleteAll()
		{
			// An empty string is passed on purpose: it makes CreateDeleteCommand build a DELETE
			// with no WHERE clause.
			return Delete("");
		}
		#endregion

		#region BLL_MapRecords methods declaration

		/// <summary>
		/// Reads all records from an <see cref="IDataReader"/> into an instance of the <see cref="tbl_BuildRow"/> class.
		/// </summary>
		/// <param name="command">An instance of the <see cref="IDbCommand"/> class used to retrieve the records.</param>
		/// <returns>An array of <see cref="tbl_BuildRow"/> objects.</returns>
		protected tbl_BuildRow[] MapRecords(IDbCommand command)
		{
			// The reader is disposed after mapping, so the command's result set is always closed
			// before the array is returned.
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Reads all records from an <see cref="IDataReader"/> into an instance of the <see cref="tbl_BuildRow"/> class.
		/// </summary>
		/// <param name="reader">An instance of the <see cref="IDataReader"/> class.</param>
		/// <returns>An array of <see cref="tbl_BuildRow"/> objects.</returns>
		protected tbl_BuildRow[] MapRecords(IDataReader reader)
		{
			int tempVar = -1;
			// -1 means the total count is not requested. With length int.MaxValue every row is
			// still mapped.
			return MapRecords(reader, 0, int.MaxValue, ref tempVar);
		}

		/// <summary>
		/// Reads the specified result range of records from an <see cref="IDataReader"/> into an instance of the <see cref="tbl_BuildRow"/> class.
		/// </summary>
		/// <param name="reader">An instance of the <see cref="IDataReader"/> class.</param>
		/// <param name="startIndex">The zero-based index of the first record to retrieve.</param>
		/// <param name="length">The number of records to retrieve.</param>
		/// <param name="totalRecordCount">A parameter that is zero to request the total count of records of the query (regardless of paging); receives that count, otherwise -1.</param>
		/// <returns>An array of <see cref="tbl_BuildRow"/> objects.</returns>
		protected virtual tbl_BuildRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Negative bounds are rejected before the reader is touched. Zero is allowed, and a
			// length of 0 returns an empty array after reading through the result.
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");

			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// Column ordinals are looked up once, before any row is read, so a renamed or missing
			// column fails here with an exception instead of partway through the loop.
			int indexBuildId = reader.GetOrdinal("BuildId");
			int indexDefinitionId = reader.GetOrdinal("DefinitionId");
			int indexBuildNumber = reader.GetOrdinal("BuildNumber");
			int indexStartTime = reader.GetOrdinal("StartTime");
			int indexFinishTime = reader.GetOrdinal("FinishTime");
			int indexAgentId = reader.GetOrdinal("AgentId");
			int indexConfigurationFolderUri = reader.GetOrdinal("ConfigurationFolderUri");
			int indexSourveGetVersion = reader.GetOrdinal("SourceGetVersion");
			int indexDropLocation = reader.GetOrdinal("DropLocation");
			int indexLogLocation = reader.GetOrdinal("LogLocation");
			int indexQualityId = reader.GetOrdinal("QualityId");
			int indexBuildStatus = reader.GetOrdinal("BuildStatus");
			int indexCompilationStatus = reader.GetOrdinal("CompilationStatus");
			int indexTestStatus = reader.GetOrdinal("TestStatus");
			int indexRequestedFor = reader.GetOrdinal("RequestedFor");
			int indexRequesetedBy = reader.GetOrdinal("RequestedBy");
			int indexLastChangedOn = reader.GetOrdinal("LastChangedOn");
			int indexLastChangedBy = reader.GetOrdinal("LastChangedBy");
			int indexLabelName = reader.GetOrdinal("LabelName");
			int indexCommandLine = reader.GetOrdinal("CommandLine");
			int indexKeepForever = reader.GetOrdinal("KeepForever");
			int indexBuildUri = reader.GetOrdinal("BuildUri");
			ArrayList al = new ArrayList();
			// Paging counter: it starts at minus the number of rows to skip, so the first wanted
			// row brings it to 1. For example, startIndex 20 and length 10 give i = -20; the 21st
			// row read makes i = 1 and the 30th makes i = 10, and only rows with i from 1 to 10
			// are kept.
			int i = -startIndex;

			while (reader.Read())
			{
				i++;
				// Rows before startIndex and rows past length are still read from the reader but
				// are not mapped. This is how the total count keeps growing after the page is
				// full.
				if (0 < i && i <= length)
				{
					tbl_BuildRow newObject = new tbl_BuildRow();

					al.Add(newObject);
					// A DBNull column leaves the property at whatever value a new tbl_BuildRow
					// starts with. Nulls are never converted.
					if (!reader.IsDBNull(indexBuildId))
						newObject.BuildId = Convert.ToInt32(reader.GetValue(indexBuildId));
					if (!reader.IsDBNull(indexDefinitionId))
						newObject.DefinitionId = Convert.ToInt32(reader.GetValue(indexDefinitionId));
					if (!reader.IsDBNull(indexBuildNumber))
						newObject.BuildNumber = Convert.ToString(reader.GetValue(indexBuildNumber));
					if (!reader.IsDBNull(indexStartTime))
						newObject.StartTime = Convert.ToDateTime(reader.GetValue(indexStartTime));
					if (!reader.IsDBNull(indexFinishTime))
						newObject.FinishTime = Convert.ToDateTime(reader.GetValue(indexFinishTime));
					if (!reader.IsDBNull(indexAgentId))
						newObject.AgentId = Convert.ToInt32(reader.GetValue(indexAgentId));
					if (!reader.IsDBNull(indexConfigurationFolderUri))
						newObject.ConfigurationFolderUri = Convert.ToString(reader.GetValue(indexConfigurationFolderUri));
					if (!reader.IsDBNull(indexSourveGetVersion))
						newObject.SourceGetVersion = Convert.ToString(reader.GetValue(indexSourveGetVersion));
					if (!reader.IsDBNull(indexDropLocation))
						newObject.DropLocation = Convert.ToString(reader.GetValue(indexDropLocation));
					if (!reader.IsDBNull(indexLogLocation))
						newObject.LogLocation = Convert.ToString(reader.GetValue(indexLogLocation));
					if (!reader.IsDBNull(indexQualityId))
						newObject.QualityId = Convert.ToInt32(reader.GetValue(indexQualityId));
					if (!reader.IsDBNull(indexBuildStatus))
						newObject.BuildStatus = Convert.ToInt32(reader.GetValue(indexBuildStatus));
					if (!reader.IsDBNull(indexCompilationStatus))
						newObject.CompilationStatus = Convert.ToInt32(reader.GetValue(indexCompilationStatus));
					if (!reader.IsDBNull(indexTestStatus))
						newObject.TestStatus = Convert.ToInt32(reader.GetValue(indexTestStatus));
					if (!reader.IsDBNull(indexRequestedFor))
						newObject.RequestedFor = Convert.ToString(reader.GetValue(indexRequestedFor));
					if (!reader.IsDBNull(indexRequesetedBy))
						newObject.RequestedBy = Convert.ToString(reader.GetValue(indexRequesetedBy));
					if (!reader.IsDBNull(indexLastChangedOn))
						newObject.LastChangedOn = Convert.ToDateTime(reader.GetValue(indexLastChangedOn));
					if (!reader.IsDBNull(indexLastChangedBy))
						newObject.LastChangedBy = Convert.ToString(reader.GetValue(indexLastChangedBy));
					if (!reader.IsDBNull(indexLabelName))
						newObject.LabelName = Convert.ToString(reader.GetValue(indexLabelName));
					if (!reader.IsDBNull(indexCommandLine))
						newObject.CommandLine = Convert.ToString(reader.GetValue(indexCommandLine));
					if (!reader.IsDBNull(indexKeepForever))
						newObject.KeepForever = Convert.ToBoolean(reader.GetValue(indexKeepForever));
					if (!reader.IsDBNull(indexBuildUri))
						newObject.BuildUri = Convert.ToString(reader.GetValue(indexBuildUri));

					// Stop reading once the page is full, unless the caller asked for the total
					// count (totalRecordCount == 0). In that case the loop goes on to the end of
					// the result set so that i counts every row.
					if (i == length && totalRecordCount != 0)
						break;
				}
			}

			// Once all rows have been read, i + startIndex is the number of rows read. With
			// startIndex 20 and 45 rows in total, i ends at 25 and the count is 45. If the count
			// was not requested, -1 is returned instead, because the loop may have stopped early.
			totalRecordCount = (totalRecordCount == 0) ? i + startIndex : -1;
			// The ArrayList is typed as tbl_BuildRow[] here. An empty result gives an empty array,
			// never null.
			return (tbl_BuildRow[]) al.ToArray(typeof (tbl_BuildRow));
		}

		/// <summary>
		/// Reads all records from an <see cref="IDataReader"/> into an instance of the
		/// <see cref="DataTable"/> class.
		/// </summary>
		/// <param name="command">An instance of the <see cref="IDbCommand"/> class used to retrieve the records.</param>
		/// <returns>An instance of the <see cref="DataTable"/> class.</returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Reads all records from an <see cref="IDataReader"/> into an instance of the
		/// <see cref="DataTable"/> class.
		/// </summary>
		/// <param name="reader">An instance of the <see cref="IDataReader"/> class.</param>
		/// <returns>An instance of the <see cref="DataTable"/> class.</returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passing 0 asks for the total count. With length int.MaxValue every row is read
			// anyway, so this only changes what ends up in tempVar.
			int tempVar = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref tempVar);
		}

		/// <summary>
		/// Reads the specified result range of records from an <see cref="IDataReader"/> into an instance of the <see cref="tbl_BuildRow"/> class.
		/// </summary>
		/// <param name="reader">An instance of the <see cref="IDataReader"/> class.</param>
		/// <param name="startIndex">The zero-based index of the first record to retrieve.</param>
		/// <param name="length">The number of records to retrieve.</param>
		/// <param name="totalRecordCount">A parameter that is zero to request the total count of records of the query (regardless of paging); receives that count, otherwise -1.</param>
		/// <returns>An array of <see cref="DataRow"/> objects.</returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");

			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			int fieldCount = reader.FieldCount;
            int i = -startIndex;
			// The table schema comes from CreateDataTable, not from the reader. An override that
			// changes the columns must keep them in the same order as the reader's fields.
			DataTable table = this.CreateDataTable();
			// BeginLoadData turns off notifications, index upkeep and constraint checks while rows
			// are loaded. EndLoadData turns them back on, and any constraint violation in the
			// loaded data is raised at that point.
			table.BeginLoadData();
			// One buffer is reused for every row. LoadDataRow copies the values into the row, so
			// overwriting the buffer on the next read is fine.
			object[] values = new object[fieldCount];

			while (reader.Read())
			{
				i++;
				if (0 < i && i <= length)
				{
					// GetValues fills the array by position, and LoadDataRow maps it by position
					// too. The columns built in CreateDataTable must therefore be in the same
					// order as the columns returned by SELECT * on tbl_Build.
					reader.GetValues(values);
					// Passing true accepts each row as it is loaded, so rows start in the
					// Unchanged state. Only later edits are picked up by Update(DataTable).
					table.LoadDataRow(values, true);

					// Same early stop as in MapRecords: leave once the page is full, unless the
					// caller passed 0 to get the total count.
					if (i == length && totalRecordCount != 0)
						break;
				}
			}

			table.EndLoadData();

			// Same count rule as MapRecords: i + startIndex is the number of rows read, and -1
			// means no count was requested.
			totalRecordCount = (totalRecordCount == 0) ? i + startIndex : -1;
			return table;
		}

		#endregion

		#region BLL_MapRow method declaration

		/// <summary>
		/// Reads values from the supplied <see cref="DataRow"/> into an
		/// instance of the <see cref="tbl_BuildRow"/> class.
		/// </summary>
		/// <param name="row">
		/// The <see cref="DataRow"/> object to read the values from.
		/// </param>
		/// <returns>An instance of the <see cref="tbl_BuildRow"/> class.</returns>
		protected virtual tbl_BuildRow MapRow(DataRow row)
		{
			tbl_BuildRow mappedObject = new tbl_BuildRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			// Columns are looked up by name, so this method works for any table that has these
			// column names, not only for one built by CreateDataTable.
			dataColumn = dataTable.Columns["BuildId"];
			if (!row.IsNull(dataColumn))
				mappedObject.BuildId = (int) row[dataColumn];
			dataColumn = dataTable.Columns["DefinitionId"];
			if (!row.IsNull(dataColumn))
				mappedObject.DefinitionId = (int) row[dataColumn];
			dataColumn = dataTable.Columns["BuildNumber"];
			if (!row.IsNull(dataColumn))
				mappedObject.BuildNumber = (string) row[dataColumn];
			dataColumn = dataTable.Columns["StartTime"];
			if (!row.IsNull(dataColumn))
				mappedObject.StartTime = (DateTime) row[dataColumn];
			dataColumn = dataTable.Columns["FinishTime"];
			if (!row.IsNull(dataColumn))
				mappedObject.FinishTime = (DateTime) row[dataColumn];
			dataColumn = dataTable.Columns["AgentId"];
			if (!row.IsNull(dataColumn))
				mappedObject.AgentId = (int) row[dataColumn];
			dataColumn = dataTable.Columns["ConfigurationFolderUri"];
			if (!row.IsNull(dataColumn))
				mappedObject.ConfigurationFolderUri = (string) row[dataColumn];
			dataColumn = dataTable.Columns["SourceGetVersion"];
			if (!row.IsNull(dataColumn))
				mappedObject.SourceGetVersion = (string) row[dataColumn];
			dataColumn = dataTable.Columns["DropLocation"];
			if (!row.IsNull(dataColumn))
				mappedObject.DropLocation = (string) row[dataColumn];
			dataColumn = dataTable.Columns["LogLocation"];
			if (!row.IsNull(dataColumn))
				mappedObject.LogLocation = (string) row[dataColumn];
			dataColumn = dataTable.Columns["QualityId"];
			if (!row.IsNull(dataColumn))
				mappedObject.QualityId = (int) row[dataColumn];
			dataColumn = dataTable.Columns["BuildStatus"];
			if (!row.IsNull(dataColumn))
				mappedObject.BuildStatus = (int) row[dataColumn];
			dataColumn = dataTable.Columns["CompilationStatus"];
			if (!row.IsNull(dataColumn))
				mappedObject.CompilationStatus = (int) row[dataColumn];
			dataColumn = dataTable.Columns["TestStatus"];
			if (!row.IsNull(dataColumn))
				mappedObject.TestStatus = (int) row[dataColumn];
			dataColumn = dataTable.Columns["RequestedFor"];
			if (!row.IsNull(dataColumn))
				mappedObject.RequestedFor = (string) row[dataColumn];
			dataColumn = dataTable.Columns["RequestedBy"];
			if (!row.IsNull(dataColumn))
				mappedObject.RequestedBy = (string) row[dataColumn];
			dataColumn = dataTable.Columns["LastChangedOn"];
			if (!row.IsNull(dataColumn))
				mappedObject.LastChangedOn = (DateTime) row[dataColumn];
			dataColumn = dataTable.Columns["LastChangedBy"];
			if (!row.IsNull(dataColumn))
				mappedObject.LastChangedBy = (string) row[dataColumn];
			dataColumn = dataTable.Columns["LabelName"];
			if (!row.IsNull(dataColumn))
				mappedObject.LabelName = (string) row[dataColumn];
			dataColumn = dataTable.Columns["CommandLine"];
			if (!row.IsNull(dataColumn))
				mappedObject.CommandLine = (string) row[dataColumn];
			dataColumn = dataTable.Columns["KeepForever"];
			if (!row.IsNull(dataColumn))
				mappedObject.KeepForever = (bool) row[dataColumn];
			dataColumn = dataTable.Columns["BuildUri"];
			if (!row.IsNull(dataColumn))
				mappedObject.BuildUri = (string) row[dataColumn];

			return mappedObject;
		}

		/// <summary>
		/// Creates a new instance of the <see cref="DataTable"/> of type representing the
		/// <c>tbl_Build</c> table.
		/// </summary>
		/// <returns>n instance of the <see cref="DataTable"/> class.</returns>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();

			dataTable.TableName = @"tbl_Build";

			DataColumn column;

			// Column order here must follow the table's column order, because
			// MapRecordsToDataTable loads rows by position.
			column = dataTable.Columns.Add(BuildIdColumnName, typeof (int));
			column.AllowDBNull = false;
			column.ReadOnly = true;
			column.Unique = true;
			// AutoIncrement gives rows added on the client a local BuildId value. Insert sends
			// that value explicitly with IDENTITY_INSERT on.
			column.AutoIncrement = true;

			column = dataTable.Columns.Add(DefinitionIdColumnName, typeof (int));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(BuildNumberColumnName, typeof (string));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(StartTimeColumnName, typeof (DateTime));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(FinishTimeColumnName, typeof (DateTime));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(AgentIdColumnName, typeof (int));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(ConfigurationFolderUriColumnName, typeof (string));
			column.AllowDBNull = false;
			column.ReadOnly = true;
			// This column is added by its literal name "SourceGetVersion", which is the name that
			// the SQL statements and MapRow use.
			column = dataTable.Columns.Add("SourceGetVersion", typeof (string));
			column = dataTable.Columns.Add(DropLocationColumnName, typeof (string));
			column.MaxLength = 255;
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(LogLocationColumnName, typeof (string));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(QualityIdColumnName, typeof (int));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(BuildStatusColumnName, typeof (int));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(CompilationStatusColumnName, typeof (int));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(TestStatusColumnName, typeof (int));
			column.AllowDBNull = false;
			column.ReadOnly = true;
			column = dataTable.Columns.Add(RequestedForColumnName, typeof (string));
			column = dataTable.Columns.Add(RequesetedByColumnName, typeof (string));
			column.MaxLength = 255;
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(LastChangedOnColumnName, typeof (DateTime));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(LastChangedByColumnName, typeof (string));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(LabelNameColumnName, typeof (string));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(CommandLineColumnName, typeof (string));
			column.AllowDBNull = false;
			column = dataTable.Columns.Add(KeepForeverColumnName, typeof (bool));
			column.AllowDBNull = false;
			column.ReadOnly = true;
			column = dataTable.Columns.Add(BuildUriColumnName, typeof (string));
			return dataTable;
		}

		#endregion

		#region BLL_AddParameter method declaration

		/// <summary>
		/// Adds a new parameter to the supplied <see cref="IDbCommand"/> object.
		/// </summary>
		/// <param name="cmd">An instance of the <see cref="IDbCommand"/> class.</param>
		/// <param name="paramName">The name of the parameter to map. Can be <see langword="null"/>.</param>
		/// <param name="value">The value to be assigned to the parameter.</param>
		/// <returns>
		/// Returns the newly added parameter object.
		/// </returns>
		/// <exception cref="ArgumentException">When an unknown <paramref name="paramName"/> is provided.</exception>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;

			// Each known column name maps to its fixed DbType. This method is the single place
			// where parameter types are decided for every statement in this class.
			switch (paramName)
			{
				case "BuildId":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "DefinitionId":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "BuildNumber":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "StartTime":
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case "FinishTime":
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case "AgentId":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "ConfigurationFolderUri":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "SourceGetVersion":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "DropLocation":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "LogLocation":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "QualityId":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "BuildStatus":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "CompilationStatus":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "TestStatus":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "RequestedFor":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "RequestedBy":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "LastChangedOn":
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case "LastChangedBy":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "LabelName":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "CommandLine":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "KeepForever":
					param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case "BuildUri":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				default:
					// A name not in the list throws. Any new column must be added here before it
					// can be used as a parameter.
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}

			return param;

		}

		#endregion
	}
}
