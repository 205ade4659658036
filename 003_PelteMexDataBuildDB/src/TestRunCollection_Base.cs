/*
 * Provides table-gateway access to [dbo].[TestRun] by building SELECT, INSERT, UPDATE and DELETE
 * text from the column-name constants, binding typed parameters through AddParameter, and running
 * the commands on the TfsBuild instance passed to the constructor. Reads go from a command through
 * ExecuteReader into one of two mappers: MapRecords, which fills TestRunRow objects, or
 * MapRecordsToDataTable, which fills a DataTable shaped by CreateDataTable. Both mappers share the
 * same startIndex/length paging and optional total-count logic. Writes go the other way, from a
 * TestRunRow, or from changed DataTable rows converted by MapRow, into parameterized commands.
 * Most members are virtual, so a derived collection can replace any single step.
 */
namespace PelteMex.Data.BuildDB
{
	using System;
	using System.Data;

	/// <summary>
	/// This class is the base class for any <see cref="TestRunCollection"/> implementation.
	/// </summary>
	[CLSCompliant(false), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability","CA1506:AvoidExcessiveClassCoupling")]
	public abstract class TestRunCollection_Base
	{
		#region Constants
		/// <summary>the column name for the RunId field</summary>
		public const string RunIdColumnName = "RunId";
	
		/// <summary>the column name for the Name field</summary>
		public const string NameColumnName = "Name";
	
		/// <summary>the column name for the FileStorage field</summary>
		public const string FileStorageColumnName = "FileStorage";
	
		/// <summary>the column name for the TestsTotal field</summary>
		public const string TestsTotalColumnName = "TestsTotal";
	
		/// <summary>the column name for the TestsExecuted field</summary>
		public const string TestsExecutedColumnName = "TestsExecuted";
	
		/// <summary>the column name for the TestsPassed field</summary>
		public const string TestsPassedColumnName = "TestsPassed";
	
		/// <summary>the column name for the TestsCompleted field</summary>
		public const string TestsCompletedColumnName = "TestsCompleted";
	
		/// <summary>the column name for the TestsFailed field</summary>
		public const string TestsFailedColumnName = "TestsFailed";
	
		/// <summary>the column name for the TestsNotRun field</summary>
		public const string TestsNotRunColumnName = "TestsNotRun";
	
		/// <summary>the column name for the TestsInconclusive field</summary>
		public const string TestsInconclusiveColumnName = "TestsInconclusive";
	
		/// <summary>the column name for the TestsAborted field</summary>
		public const string TestsAbortedColumnName = "TestsAborted";
	
		/// <summary>the column name for the RunUser field</summary>
		public const string RunUserColumnName = "RunUser";
	
		/// <summary>the column name for the PublishUser field</summary>
		public const string PublishUserColumnName = "PublishUser";
	
		/// <summary>the column name for the DateCreated field</summary>
		public const string DateCreatedColumnName = "DateCreated";
	
		/// <summary>the column name for the DateQueued field</summary>
		public const string DateQueuedColumnName = "DateQueued";
	
		/// <summary>the column name for the DateStarted field</summary>
		public const string DateStartedColumnName = "DateStarted";
	
		/// <summary>the column name for the DateFinished field</summary>
		public const string DateFinishedColumnName = "DateFinished";
	
		/// <summary>the column name for the DatePublished field</summary>
		public const string DatePublishedColumnName = "DatePublished";
	
		/// <summary>the column name for the RunHasCoverage field</summary>
		public const string RunHasCoverageColumnName = "RunHasCoverage";
	
		/// <summary>the column name for the RunPassed field</summary>
		public const string RunPassedColumnName = "RunPassed";
	
		/// <summary>the column name for the WhUploadComplete field</summary>
		public const string WhUploadCompleteColumnName = "WhUploadComplete";
	
		/// <summary>the column name for the BuildId field</summary>
		public const string BuildIdColumnName = "BuildId";
	
		/// <summary>the column name for the BuildUri field</summary>
		public const string BuildUriColumnName = "BuildUri";
	
		/// <summary>the column name for the TeamProject field</summary>
		public const string TeamProjectColumnName = "TeamProject";
	
		/// <summary>the column name for the PlatformFlavorId field</summary>
		public const string PlatformFlavorIdColumnName = "PlatformFlavorId";
		#endregion

		/// <summary>
		/// Helper supplied at construction. Every command here is created and parameterized through
		/// it, and every reader is opened through it.
		/// </summary>
		private TfsBuild _db;

		/// <summary>
		/// 	<para> Initializes a new instance of the TestRunCollection_Base class.</para>
		/// </summary>
		public TestRunCollection_Base(TfsBuild db)
		{
			// Stored as given with no null check, so a null helper only shows up on the first
			// query or command.
			_db = db;
		}

		#region Public Properties
		/// <summary>
		/// Exposes the same helper to derived classes, so overrides can build their own commands
		/// against the same TfsBuild instance.
		/// </summary>
		protected TfsBuild Database
		{
			get { return _db; }
		}
		#endregion
	
		// methods to get TestRunRows


	
		/// <summary>
		/// Gets a array of <see cref="TestRunRow"/> objects.
		/// </summary>
		virtual public TestRunRow[] GetAll()
		{
			// Runs the unfiltered, unordered SELECT and maps every row. MapRecords(IDbCommand)
			// opens the reader and disposes it.
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// Gets a <see cref="DataTable"/> those values were queried from all of the table's columns and all of its rows.
		/// </summary>
		virtual public DataTable GetAllAsDataTable()
		{
			// Same query as GetAll, but rows are loaded into a DataTable built by CreateDataTable,
			// with each loaded row in the Unchanged state.
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
	
		/// <summary>
		/// Create a <see cref="IDbCommand"/> for retrieving all <see cref="TestRunRow"/> objects.
		/// </summary>
		/// <seealso cref="CreateGetCommand(string, string)"/>
		/// <seealso cref="GetAll()"/>
		virtual protected IDbCommand CreateGetAllCommand()
		{
			// Passing null for both clauses makes CreateGetCommand emit a plain SELECT * with no
			// WHERE or ORDER BY.
			return CreateGetCommand(null,null);
		}
	
		/// <summary>
		/// Gets the <see cref="TestRunRow"/>.
		/// </summary>
		public TestRunRow GetRow(string whereSql)
		{
			// -1 tells the mapper not to count the remaining rows, so it stops reading as soon as
			// the one requested row is mapped.
			int totalRecordCount = -1;
			// startIndex 0 and length 1 keep only the first row the reader returns; with no ORDER
			// BY, that row is whichever one the database yields first.
			TestRunRow[] testRunRows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			// An empty array means no row matched whereSql.
			if (0 < testRunRows.Length)
				return testRunRows[0];
	
			// No matching row gives null rather than an exception.
			return null;
		}
	
		/// <summary>
		/// Gets an array of <see cref="TestRunRow"/> objects.
		/// </summary>
		public TestRunRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// -1 means no total count is wanted. With length Int32.MaxValue the page covers every
			// row, so the caller gets all matches in reader order.
			return GetAsArray(whereSql, orderBySql, 0, System.Int32.MaxValue, ref totalRecordCount);
		}
	
		/// <summary>
		/// Gets an array of <see cref="TestRunRow"/> objects.
		/// </summary>
		virtual public TestRunRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed when mapping returns or throws. To page, pass
			// totalRecordCount = 0 to get the full match count back. Example: startIndex 20 and
			// length 10 over 57 matching rows return rows 21 to 30 and set totalRecordCount to 57.
			// Any nonzero input comes back as -1.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql,orderBySql)))
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
		}
	
		/// <summary>
		/// Gets a <see cref="DataTable"/>.
		/// </summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// Same defaults as the array overload: no count requested and no upper bound on rows.
			return GetAsDataTable(whereSql, orderBySql, 0, System.Int32.MaxValue, ref totalRecordCount);
		}
	
		/// <summary>
		/// Gets a populated <see cref="DataTable"/>.
		/// </summary>
		virtual public DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// Same paging and count contract as GetAsArray, but each row's values are copied by
			// position into a DataTable.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql,orderBySql)))
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
		}
	
		/// <summary>
		/// Creates a <see cref="IDbCommand"/>. The command text will be 'SELECT * FROM [dbo].[TestRun] WHERE ' + whereSql + ' ORDER BY ' + orderBySql.
		/// </summary>
		virtual protected IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// whereSql and orderBySql are inserted as raw SQL text. Parameters for any
			// placeholders they contain are added to the returned command afterwards, as
			// GetByPrimaryKey does.
			string commandText = "SELECT" + " * " + "FROM [dbo].[TestRun]";
			// A null or empty clause is dropped entirely. Example: "[TestsFailed] > 0" and
			// "[DateCreated] DESC" give SELECT * FROM [dbo].[TestRun] WHERE [TestsFailed] > 0
			// ORDER BY [DateCreated] DESC.
			if (null != whereSql && 0 < whereSql.Length)
				commandText += " WHERE " + whereSql;
			if (null != orderBySql && 0 < orderBySql.Length)
				commandText += " ORDER BY " + orderBySql;
				// The command carries no parameters yet. Callers that put placeholders into
				// whereSql must add matching parameters before executing it.
				return _db.CreateCommand(commandText);
		}

		/// <summary>
		/// Gets a <see cref="TestRunRow"/> object using the <see cref="TestRunRow"/>'s PrimaryKey.
		/// </summary>
		virtual public TestRunRow GetByPrimaryKey(System.Guid RunId)
		{
			// The placeholder is built from RunIdColumnName, the same name AddParameter binds
			// below, so the two must stay in step.
			string whereSql = "[RunId]=" + _db.CreateSqlParameterName(RunIdColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			// AddParameter maps RunIdColumnName to DbType.Guid.
			AddParameter(cmd, RunIdColumnName, RunId);
			// MapRecords(IDbCommand) executes the command, maps every row and disposes the reader.
			TestRunRow[] rows = MapRecords(cmd);
			// RunId is the primary key, so at most one row is expected. The first row is returned,
			// or null when none matches.
			if (0 < rows.Length)
				return rows[0];
			return null;
		}
	
		/// <summary>
		/// Retrieves an array of <see cref="TestRunRow"/> objects given a RunId
		/// </summary>
		virtual public TestRunRow[] GetByRunId(System.Guid RunId)
		{
			// Same WHERE clause as GetByPrimaryKey, but all matching rows are returned as an
			// array, which is empty when nothing matches.
			return MapRecords(CreateGetByRunIdCommand(RunId));
		}
	
		/// <summary>
		/// Retrieves a <see cref="DataTable"/> given a RunId
		/// </summary>
		virtual public DataTable GetByRunIdAsDataTable(System.Guid RunId)
		{
			// DataTable form of GetByRunId; an empty table means no match.
			return MapRecordsToDataTable(CreateGetByRunIdCommand(RunId));
		}
	
		/// <summary>
		/// Creates a <see cref="IDbCommand"/> object for retrieving <see cref="TestRunRow"/> objects using the RunId.
		/// </summary>
		/// <seealso cref="CreateGetCommand(string,string)"/>
		/// <seealso cref="GetByRunId(System.Guid)"/>
		virtual protected IDbCommand CreateGetByRunIdCommand(System.Guid RunId)
		{
			string whereSql = "";
			// Appends [RunId]=<placeholder> to an empty string, which yields the same command text
			// GetByPrimaryKey builds.
			whereSql = whereSql + "[RunId]=" + _db.CreateSqlParameterName(RunIdColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, RunIdColumnName, RunId);
			// Returned unexecuted, so both GetByRunId and GetByRunIdAsDataTable can choose how to
			// map its reader.
			return cmd;
		}
	
	
		// methods to insert TestRunRows
	
		/// <summary>
		/// Inserts a <see cref="TestRunRow"/>.
		/// </summary>
		virtual public void Insert(TestRunRow value)
		{
			// The column list and the VALUES list follow the same order and cover all 25 columns,
			// RunId included, so the caller must set the key on value before inserting.
			string commandText = "INSERT INTO [dbo].[TestRun] " + 
				"([RunId]" +
				", [Name]" +
				", [FileStorage]" +
				", [TestsTotal]" +
				", [TestsExecuted]" +
				", [TestsPassed]" +
				", [TestsCompleted]" +
				", [TestsFailed]" +
				", [TestsNotRun]" +
				", [TestsInconclusive]" +
				", [TestsAborted]" +
				", [RunUser]" +
				", [PublishUser]" +
				", [DateCreated]" +
				", [DateQueued]" +
				",[DateStarted]" +
				", [DateFinished]" +
				", [DatePublished]" +
				", [RunHasCoverage]" +
				", [RunPassed]" +
				", [WhUploadComplete]" +
				", [BuildId]" +
				", [BuildUri]" +
				", [TeamProject]" +
				", [PlatformFlavorId]" +
				" ) VALUES (" + 
				_db.CreateSqlParameterName(RunIdColumnName) + 
				", " + 
				_db.CreateSqlParameterName(NameColumnName) + 
				", " + 
				_db.CreateSqlParameterName(FileStorageColumnName) + 
				", " + 
				_db.CreateSqlParameterName(TestsTotalColumnName) + 
				", " + 
				_db.CreateSqlParameterName(TestsExecutedColumnName) + 
				", " + 
				_db.CreateSqlParameterName(TestsPassedColumnName) + 
				", " + 
				_db.CreateSqlParameterName(TestsCompletedColumnName) + 
				", " + 
				_db.CreateSqlParameterName(TestsFailedColumnName) + 
				", " + 
				_db.CreateSqlParameterName(TestsNotRunColumnName) + 
				", " + 
				_db.CreateSqlParameterName(TestsInconclusiveColumnName) + 
				", " + 
				_db.CreateSqlParameterName(TestsAbortedColumnName) + 
				", " + 
				_db.CreateSqlParameterName(RunUserColumnName) + 
				", " + 
				_db.CreateSqlParameterName(PublishUserColumnName) + 
				", " + 
				_db.CreateSqlParameterName(DateCreatedColumnName) + 
				", " + 
				_db.CreateSqlParameterName(DateQueuedColumnName) + 
				", " + 
				_db.CreateSqlParameterName(DateStartedColumnName) + 
				", " + 
				_db.CreateSqlParameterName(DateFinishedColumnName) + 
				", " + 
				_db.CreateSqlParameterName(DatePublishedColumnName) + 
				", " + 
				_db.CreateSqlParameterName(RunHasCoverageColumnName) + 
				", " + 
				_db.CreateSqlParameterName(RunPassedColumnName) + 
				", " + 
				_db.CreateSqlParameterName(WhUploadCompleteColumnName) + 
				", " + 
				_db.CreateSqlParameterName(BuildIdColumnName) + 
				", " + 
				_db.CreateSqlParameterName(BuildUriColumnName) + 
				", " + 
				_db.CreateSqlParameterName(TeamProjectColumnName) + 
				", " + 
				_db.CreateSqlParameterName(PlatformFlavorIdColumnName) + 
				")";
			// Parameters are added in the same order their placeholders appear in the text, one
			// for each of the 25 columns.
			IDbCommand cmd = _db.CreateCommand(commandText);
			AddParameter(cmd, RunIdColumnName, value.RunId);
			AddParameter(cmd, NameColumnName, value.Name);
			AddParameter(cmd, FileStorageColumnName, value.FileStorage);
			AddParameter(cmd, TestsTotalColumnName, value.TestsTotal);
			AddParameter(cmd, TestsExecutedColumnName, value.TestsExecuted);
			AddParameter(cmd, TestsPassedColumnName, value.TestsPassed);
			AddParameter(cmd, TestsCompletedColumnName, value.TestsCompleted);
			AddParameter(cmd, TestsFailedColumnName, value.TestsFailed);
			AddParameter(cmd, TestsNotRunColumnName, value.TestsNotRun);
			AddParameter(cmd, TestsInconclusiveColumnName, value.TestsInconclusive);
			AddParameter(cmd, TestsAbortedColumnName, value.TestsAborted);
			AddParameter(cmd, RunUserColumnName, value.RunUser);
			AddParameter(cmd, PublishUserColumnName, value.PublishUser);
			AddParameter(cmd, DateCreatedColumnName, value.DateCreated);
			AddParameter(cmd, DateQueuedColumnName, value.DateQueued);
			AddParameter(cmd, DateStartedColumnName, value.DateStarted);
			AddParameter(cmd, DateFinishedColumnName, value.DateFinished);
			AddParameter(cmd, DatePublishedColumnName, value.DatePublished);
			AddParameter(cmd, RunHasCoverageColumnName, value.RunHasCoverage);
			AddParameter(cmd, RunPassedColumnName, value.RunPassed);
			AddParameter(cmd, WhUploadCompleteColumnName, value.WhUploadComplete);
			AddParameter(cmd, BuildIdColumnName, value.BuildId);
			AddParameter(cmd, BuildUriColumnName, value.BuildUri);
			AddParameter(cmd, TeamProjectColumnName, value.TeamProject);
			AddParameter(cmd, PlatformFlavorIdColumnName, value.PlatformFlavorId);
			// Nothing is returned. A failure reported by the database surfaces as the provider's
			// exception, and value itself is left unchanged.
			cmd.ExecuteNonQuery();
		}
	
		// methods to update TestRunRows
	
		/// <summary>
		/// Updates a <see cref="TestRunRow"/>.
		/// </summary>
		virtual public bool Update(TestRunRow value)
		{
			// SETs every non-key column from value and matches the row by RunId. A field left at
			// its default on value overwrites the stored column with that default.
			string commandText = "UPDATE [dbo].[TestRun] SET [Name]=" + _db.CreateSqlParameterName(NameColumnName) +
				", [FileStorage]=" + _db.CreateSqlParameterName(FileStorageColumnName) +
				", [TestsTotal]=" + _db.CreateSqlParameterName(TestsTotalColumnName) +
				", [TestsExecuted]=" + _db.CreateSqlParameterName(TestsExecutedColumnName) +
				", [TestsPassed]=" + _db.CreateSqlParameterName(TestsPassedColumnName) +
				", [TestsCompleted]=" + _db.CreateSqlParameterName(TestsCompletedColumnName) +
				", [TestsFailed]=" + _db.CreateSqlParameterName(TestsFailedColumnName) +
				", [TestsNotRun]=" + _db.CreateSqlParameterName(TestsNotRunColumnName) +
				", [TestsInconclusive]=" + _db.CreateSqlParameterName(TestsInconclusiveColumnName) +
				", [TestsAborted]=" + _db.CreateSqlParameterName(TestsAbortedColumnName) +
				", [RunUser]=" + _db.CreateSqlParameterName(RunUserColumnName) +
				", [PublishUser]=" + _db.CreateSqlParameterName(PublishUserColumnName) +
				", [DateCreated]=" + _db.CreateSqlParameterName(DateCreatedColumnName) +
				", [DateQueued]=" + _db.CreateSqlParameterName(DateQueuedColumnName) +
				", [DateStarted]=" + _db.CreateSqlParameterName(DateStartedColumnName) +
				", [DateFinished]=" + _db.CreateSqlParameterName(DateFinishedColumnName) +
				", [DatePublished]=" + _db.CreateSqlParameterName(DatePublishedColumnName) +
				", [RunHasCoverage]=" + _db.CreateSqlParameterName(RunHasCoverageColumnName) +
				", [RunPassed]=" + _db.CreateSqlParameterName(RunPassedColumnName) +
				", [WhUploadComplete]=" + _db.CreateSqlParameterName(WhUploadCompleteColumnName) +
				", [BuildId]=" + _db.CreateSqlParameterName(BuildIdColumnName) +
				", [BuildUri]=" + _db.CreateSqlParameterName(BuildUriColumnName) +
				", [TeamProject]=" + _db.CreateSqlParameterName(TeamProjectColumnName) +
				", [PlatformFlavorId]=" + _db.CreateSqlParameterName(PlatformFlavorIdColumnName) +
				" WHERE [RunId]=" + _db.CreateSqlParameterName(RunIdColumnName) +
				"";
			IDbCommand cmd = _db.CreateCommand(commandText);
			// The 24 SET columns are bound first, in text order.
			AddParameter(cmd, NameColumnName, value.Name);
			AddParameter(cmd, FileStorageColumnName, value.FileStorage);
			AddParameter(cmd, TestsTotalColumnName, value.TestsTotal);
			AddParameter(cmd, TestsExecutedColumnName, value.TestsExecuted);
			AddParameter(cmd, TestsPassedColumnName, value.TestsPassed);
			AddParameter(cmd, TestsCompletedColumnName, value.TestsCompleted);
			AddParameter(cmd, TestsFailedColumnName, value.TestsFailed);
			AddParameter(cmd, TestsNotRunColumnName, value.TestsNotRun);
			AddParameter(cmd, TestsInconclusiveColumnName, value.TestsInconclusive);
			AddParameter(cmd, TestsAbortedColumnName, value.TestsAborted);
			AddParameter(cmd, RunUserColumnName, value.RunUser);
			AddParameter(cmd, PublishUserColumnName, value.PublishUser);
			AddParameter(cmd, DateCreatedColumnName, value.DateCreated);
			AddParameter(cmd, DateQueuedColumnName, value.DateQueued);
			AddParameter(cmd, DateStartedColumnName, value.DateStarted);
			AddParameter(cmd, DateFinishedColumnName, value.DateFinished);
			AddParameter(cmd, DatePublishedColumnName, value.DatePublished);
			AddParameter(cmd, RunHasCoverageColumnName, value.RunHasCoverage);
			AddParameter(cmd, RunPassedColumnName, value.RunPassed);
			AddParameter(cmd, WhUploadCompleteColumnName, value.WhUploadComplete);
			AddParameter(cmd, BuildIdColumnName, value.BuildId);
			AddParameter(cmd, BuildUriColumnName, value.BuildUri);
			AddParameter(cmd, TeamProjectColumnName, value.TeamProject);
			AddParameter(cmd, PlatformFlavorIdColumnName, value.PlatformFlavorId);
			// RunId is bound last because its placeholder sits at the end of the text, in the
			// WHERE clause.
			AddParameter(cmd, RunIdColumnName, value.RunId);
	
			// True when the affected-row count is nonzero. False means no row has this RunId, and
			// no insert is attempted in that case.
			return (0 != cmd.ExecuteNonQuery());
		}
	
		/// <summary>
		/// Updates a collection of <see cref="TestRunRow"/> objects.
		/// </summary>
		public void Update(DataTable table)
		{
			// Defaults to accepting changes, so each row written to the database is marked
			// Unchanged, or is removed if it was deleted.
			Update(table,true);
		}
	
		/// <summary>
		/// Updates the underlying data store with the <see cref="DataSet"/> passed in.
		///
		/// If <code>acceptChanges</code> is <code>True, then <see cref="DataSet.AcceptChanges">AcceptsChanges</see> will be invoked after every successful update.
		/// </summary>
		virtual public void Update(DataTable table, bool acceptChanges)
		{
			// The loop runs from the last index down because AcceptChanges on a deleted row
			// removes it from the collection. Going backwards keeps the indexes of the rows still
			// to visit stable.
			DataRowCollection rows = table.Rows;
			for (int i = (rows.Count-1); i >= 0; i--)
			{
				// Each row is written by its own command. If one throws, rows already handled stay
				// written and the rows at lower indexes are not visited.
				DataRow row = rows[i];
				// Only Added, Deleted and Modified rows touch the database; Unchanged and Detached
				// rows fall to the default case and are skipped.
				switch (row.RowState)
				{
					case DataRowState.Added:
						// MapRow reads the row's current values. With acceptChanges the row then
						// becomes Unchanged, so a second Update call will not insert it again.
						Insert(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A deleted row's current values cannot be read, so RejectChanges brings
						// the row back to read its original RunId.
						row.RejectChanges();
						try
						{
							// The cast expects the RunId cell to hold a Guid. A false result,
							// meaning no row matched, is not treated differently from a successful
							// delete.
							DeleteByPrimaryKey((System.Guid) row[RunIdColumnName]);
						}
						finally
						{
							// Placed in finally so the row is marked Deleted again even when the
							// database call throws, which leaves the pending deletion in the
							// DataTable.
							row.Delete();
						}
						// AcceptChanges on a Deleted row removes it from table.Rows, which is why
						// the loop runs backwards.
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Modified:
						// Calls the TestRunRow overload; its bool result is not used here.
						Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
					default:
						break;
				}
			}
		}

		#region Delete methods
		/// <summary>
		/// Deletes a <see cref="TestRunRow"/>.
		/// </summary>
		public bool Delete(TestRunRow value)
		{
			// Only value.RunId is used; the other fields play no part in the match.
			return DeleteByPrimaryKey(value.RunId);
		}
	
		/// <summary>
		/// Deletes a <see cref="TestRunRow"/> based on it's primary key.
		/// </summary>
		virtual public bool DeleteByPrimaryKey(System.Guid RunId)
		{
			// The placeholder is built from the same name that AddParameter binds below.
			string whereSql = "[RunId]=" + _db.CreateSqlParameterName(RunIdColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, RunIdColumnName, RunId);
	
			// True when at least one row was removed.
			return (0 < cmd.ExecuteNonQuery());
		}
	
		/// <summary>
		/// Deletes multiple <see cref="TestRunRow"/> objects given a RunId
		/// </summary>
		public int DeleteByRunId(System.Guid RunId)
		{
			IDbCommand cmd = CreateDeleteByRunIdCommand(RunId);
			// Returns the affected-row count. With RunId as the primary key this is 0 or 1, the
			// same outcome as DeleteByPrimaryKey with a count instead of a bool.
			return cmd.ExecuteNonQuery();
		}
	
		/// <summary>
		/// Creates a <see cref="IDbCommand"/> object for deleting multiple <see cref="TestRunRow"/> objects using a RunId.
		/// </summary>
		/// <seealso cref="CreateDeleteCommand(string)"/>
		/// <seealso cref="DeleteByRunId(System.Guid)"/>
		virtual protected IDbCommand CreateDeleteByRunIdCommand(System.Guid RunId)
		{
			string whereSql = "";
			// Builds the same [RunId]=<placeholder> clause as DeleteByPrimaryKey.
			whereSql = whereSql + "[RunId]=" + _db.CreateSqlParameterName(RunIdColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, RunIdColumnName, RunId);
			return cmd;
		}
	
		/// <summary>
		/// Deletes a set of <see cref="TestRunRow"/> objects given a where statement.
		/// </summary>
		public int Delete(string whereSql)
		{
			// whereSql is inserted as raw text. A null or empty value removes every row in the
			// table, which DeleteAll relies on.
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			// Returns the number of rows removed.
			return cmd.ExecuteNonQuery();
		}
	
		/// <summary>
		/// Creates a <see cref="IDbCommand"/> object for deleting a set of <see cref="TestRunRow"/> objects given a where statement.
		/// </summary>
		virtual protected IDbCommand CreateDeleteCommand(string whereSql)
		{
			string commandText = "DELETE FROM [dbo].[TestRun]";
			// Without a WHERE clause the statement deletes all rows.
			if (null != whereSql && 0 < whereSql.Length) commandText += " WHERE " + whereSql;
			return _db.CreateCommand(commandText);
		}
	
		/// <summary>
		/// Deletes all rows from the TestRun table.
		/// </summary>
		public int DeleteAll()
		{
			// The empty where clause makes CreateDeleteCommand drop the WHERE, so every row is
			// deleted and their count is returned.
			return Delete("");
		}
		#endregion

			
		#region protected methods
		/// <summary>
		/// Maps a <see cref="IDataReader"/> into an array of <see cref="TestRunRow"/> objects.
		/// </summary>
		protected TestRunRow[] MapRecords(IDbCommand command)
		{
			// The using block disposes the reader once mapping completes or throws.
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecords(reader);
		}
	
		/// <summary>
		/// Maps a <see cref="IDataReader"/> into an array of <see cref="TestRunRow"/> objects.
		/// </summary>
		protected TestRunRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			// -1 suppresses the total count. Together with length Int32.MaxValue, every row is
			// mapped.
			return MapRecords(reader, 0, System.Int32.MaxValue, ref totalRecordCount);
		}
	
		/// <summary>
		/// Maps a subset of a all records in a <see cref="IDataReader"/> object stream to an array of <see cref="TestRunRow"/> objects.
		/// </summary>
		virtual protected TestRunRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Sanity Check values
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			// A negative startIndex or length is rejected before any row is read. A length of 0 is
			// allowed and gives an empty array, though rows are still read to the end.
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
	
			// Ordinals are looked up once before the loop. A reader missing any of the 25 columns
			// fails here, before any row is read.
			int runIdColumnIndex = reader.GetOrdinal(RunIdColumnName);
			int nameColumnIndex = reader.GetOrdinal(NameColumnName);
			int fileStorageColumnIndex = reader.GetOrdinal(FileStorageColumnName);
			int testsTotalColumnIndex = reader.GetOrdinal(TestsTotalColumnName);
			int testsExecutedColumnIndex = reader.GetOrdinal(TestsExecutedColumnName);
			int testsPassedColumnIndex = reader.GetOrdinal(TestsPassedColumnName);
			int testsCompletedColumnIndex = reader.GetOrdinal(TestsCompletedColumnName);
			int testsFailedColumnIndex = reader.GetOrdinal(TestsFailedColumnName);
			int testsNotRunColumnIndex = reader.GetOrdinal(TestsNotRunColumnName);
			int testsInconclusiveColumnIndex = reader.GetOrdinal(TestsInconclusiveColumnName);
			int testsAbortedColumnIndex = reader.GetOrdinal(TestsAbortedColumnName);
			int runUserColumnIndex = reader.GetOrdinal(RunUserColumnName);
			int publishUserColumnIndex = reader.GetOrdinal(PublishUserColumnName);
			int dateCreatedColumnIndex = reader.GetOrdinal(DateCreatedColumnName);
			int dateQueuedColumnIndex = reader.GetOrdinal(DateQueuedColumnName);
			int dateStartedColumnIndex = reader.GetOrdinal(DateStartedColumnName);
			int dateFinishedColumnIndex = reader.GetOrdinal(DateFinishedColumnName);
			int datePublishedColumnIndex = reader.GetOrdinal(DatePublishedColumnName);
			int runHasCoverageColumnIndex = reader.GetOrdinal(RunHasCoverageColumnName);
			int runPassedColumnIndex = reader.GetOrdinal(RunPassedColumnName);
			int whUploadCompleteColumnIndex = reader.GetOrdinal(WhUploadCompleteColumnName);
			int buildIdColumnIndex = reader.GetOrdinal(BuildIdColumnName);
			int buildUriColumnIndex = reader.GetOrdinal(BuildUriColumnName);
			int teamProjectColumnIndex = reader.GetOrdinal(TeamProjectColumnName);
			int platformFlavorIdColumnIndex = reader.GetOrdinal(PlatformFlavorIdColumnName);
	
			// Collects the kept rows; they are converted to a typed array once reading ends.
			System.Collections.ArrayList records = new System.Collections.ArrayList();
			
			// counter is the 1-based position of the current row within the requested page. It
			// starts at -startIndex and rises by one for each row read. With startIndex 2, the
			// third row read has counter 1 and is the first one kept.
			int counter = 0 - startIndex;
			while (reader.Read())
			{
				counter++;
				// Rows before the page (counter <= 0) and after it (counter > length) are read but
				// not mapped.
				if (0 < counter && counter <= length)
				{
					// Each field whose database value is NULL keeps TestRunRow's default.
					TestRunRow record = new TestRunRow();
					records.Add(record);
					// Each column is copied only when not DBNull. RunId is read directly with
					// GetGuid; the other columns pass through Convert, which accepts provider
					// types that differ from the property type.
					if (!reader.IsDBNull(runIdColumnIndex))
						record.RunId = reader.GetGuid(runIdColumnIndex);
					if (!reader.IsDBNull(nameColumnIndex))
						record.Name = Convert.ToString(reader.GetValue(nameColumnIndex));
					if (!reader.IsDBNull(fileStorageColumnIndex))
						record.FileStorage = Convert.ToString(reader.GetValue(fileStorageColumnIndex));
					if (!reader.IsDBNull(testsTotalColumnIndex))
						record.TestsTotal = Convert.ToInt32(reader.GetValue(testsTotalColumnIndex));
					if (!reader.IsDBNull(testsExecutedColumnIndex))
						record.TestsExecuted = Convert.ToInt32(reader.GetValue(testsExecutedColumnIndex));
					if (!reader.IsDBNull(testsPassedColumnIndex))
						record.TestsPassed = Convert.ToInt32(reader.GetValue(testsPassedColumnIndex));
					if (!reader.IsDBNull(testsCompletedColumnIndex))
						record.TestsCompleted = Convert.ToInt32(reader.GetValue(testsCompletedColumnIndex));
					if (!reader.IsDBNull(testsFailedColumnIndex))
						record.TestsFailed = Convert.ToInt32(reader.GetValue(testsFailedColumnIndex));
					if (!reader.IsDBNull(testsNotRunColumnIndex))
						record.TestsNotRun = Convert.ToInt32(reader.GetValue(testsNotRunColumnIndex));
					if (!reader.IsDBNull(testsInconclusiveColumnIndex))
						record.TestsInconclusive = Convert.ToInt32(reader.GetValue(testsInconclusiveColumnIndex));
					if (!reader.IsDBNull(testsAbortedColumnIndex))
						record.TestsAborted = Convert.ToInt32(reader.GetValue(testsAbortedColumnIndex));
					if (!reader.IsDBNull(runUserColumnIndex))
						record.RunUser = Convert.ToString(reader.GetValue(runUserColumnIndex));
					if (!reader.IsDBNull(publishUserColumnIndex))
						record.PublishUser = Convert.ToString(reader.GetValue(publishUserColumnIndex));
					if (!reader.IsDBNull(dateCreatedColumnIndex))
						record.DateCreated = Convert.ToDateTime(reader.GetValue(dateCreatedColumnIndex));
					if (!reader.IsDBNull(dateQueuedColumnIndex))
						record.DateQueued = Convert.ToDateTime(reader.GetValue(dateQueuedColumnIndex));
					if (!reader.IsDBNull(dateStartedColumnIndex))
						record.DateStarted = Convert.ToDateTime(reader.GetValue(dateStartedColumnIndex));
					if (!reader.IsDBNull(dateFinishedColumnIndex))
						record.DateFinished = Convert.ToDateTime(reader.GetValue(dateFinishedColumnIndex));
					if (!reader.IsDBNull(datePublishedColumnIndex))
						record.DatePublished = Convert.ToDateTime(reader.GetValue(datePublishedColumnIndex));
					if (!reader.IsDBNull(runHasCoverageColumnIndex))
						record.RunHasCoverage = Convert.ToBoolean(reader.GetValue(runHasCoverageColumnIndex));
					if (!reader.IsDBNull(runPassedColumnIndex))
						record.RunPassed = Convert.ToBoolean(reader.GetValue(runPassedColumnIndex));
					if (!reader.IsDBNull(whUploadCompleteColumnIndex))
						record.WhUploadComplete = Convert.ToBoolean(reader.GetValue(whUploadCompleteColumnIndex));
					if (!reader.IsDBNull(buildIdColumnIndex))
						record.BuildId = Convert.ToInt32(reader.GetValue(buildIdColumnIndex));
					if (!reader.IsDBNull(buildUriColumnIndex))
						record.BuildUri = Convert.ToString(reader.GetValue(buildUriColumnIndex));
					if (!reader.IsDBNull(teamProjectColumnIndex))
						record.TeamProject = Convert.ToString(reader.GetValue(teamProjectColumnIndex));
					if (!reader.IsDBNull(platformFlavorIdColumnIndex))
						record.PlatformFlavorId = Convert.ToInt32(reader.GetValue(platformFlavorIdColumnIndex));
	
					// Once the page is full the loop stops early, unless totalRecordCount was 0,
					// which asks for every remaining row to be read so it can be counted.
					if (counter == length && 0 != totalRecordCount) break;
				}
			}
			// When a count was requested, counter + startIndex equals the number of rows read.
			// Example: startIndex 20 over 57 rows leaves counter at 37, giving 57. Otherwise -1 is
			// written back.
			totalRecordCount = (0 == totalRecordCount) ? counter + startIndex : -1;
			// ToArray with the element type gives a TestRunRow[], which is empty if no row fell in
			// the page.
			return (TestRunRow[]) records.ToArray(typeof(TestRunRow));
		}
	
		/// <summary>
		/// Maps a <see cref="IDataReader"/> into an <see cref="DataTable"/>.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			// The using block disposes the reader once the table is filled or an exception
			// escapes.
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecordsToDataTable(reader);
		}
	
		/// <summary>
		/// Maps a <see cref="IDataReader"/> into an <see cref="DataTable"/>.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			int totalRecordCount = 0;
			// 0 asks the ranged overload to count all rows; with length Int32.MaxValue it reads
			// every row anyway, and the count is discarded.
			return MapRecordsToDataTable(reader, 0, System.Int32.MaxValue, ref totalRecordCount);
		}
	
		/// <summary>
		/// Maps a subset of a all records in a <see cref="IDataReader"/> object stream to an <see cref="DataTable"/>.
		/// </summary>
		virtual protected DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Sanity Check values
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			// Same argument checks as MapRecords. A zero length still reads every row but loads
			// none of them.
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
	
			// The values buffer is sized to the reader's field count and reused for each row;
			// LoadDataRow copies its contents into a new row.
			int fieldCount = reader.FieldCount;
	
			int counter = 0 - startIndex;
			// Cells are filled by position, so the reader's column order must match
			// CreateDataTable's column order, which SELECT * over this table provides.
			DataTable table = CreateDataTable();
			// BeginLoadData suspends notifications, index maintenance and constraints until
			// EndLoadData, which makes the bulk load cheaper.
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				counter++;
				if (0 < counter && counter <= length)
				{
					reader.GetValues(values);
					// Passing true loads each row as Unchanged, so a later Update(DataTable)
					// writes only the rows changed after the load.
					table.LoadDataRow(values, true);
					
					// Same early exit as MapRecords: it applies once the page is full, unless a
					// total count was requested.
					if (counter == length && 0 != totalRecordCount) break;
				}
			}
			// EndLoadData turns constraint checks back on and must run even when the loop ends
			// early through the break.
			table.EndLoadData();
			// Same count rule as MapRecords: rows read when the caller passed 0, otherwise -1.
			totalRecordCount = (0 == totalRecordCount) ? counter + startIndex : -1;
			return table;
		}
		#endregion
	
		/// <summary>
		/// Maps a <see cref="DataRow"/> into an <see cref="TestRunRow"/> object.
		/// </summary>
		virtual protected TestRunRow MapRow(DataRow row)
		{
			// Converts one DataRow shaped by CreateDataTable back into a TestRunRow.
			// Update(DataTable) uses it for Added and Modified rows.
			TestRunRow mappedObject = new TestRunRow();
			// Columns are looked up by name on the row's own table, so extra columns are ignored
			// but each of the 25 names must exist.
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			
			dataColumn = dataTable.Columns[RunIdColumnName];
			// NULL cells are skipped and keep TestRunRow's default. Other cells are cast directly,
			// so each must already hold the exact CLR type (Guid, String, Int32, DateTime or
			// Boolean) its column declares.
			if (!row.IsNull(dataColumn))
				mappedObject.RunId = (System.Guid)row[dataColumn];
	
			dataColumn = dataTable.Columns[NameColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Name = (System.String)row[dataColumn];
	
			dataColumn = dataTable.Columns[FileStorageColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.FileStorage = (System.String)row[dataColumn];
	
			dataColumn = dataTable.Columns[TestsTotalColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.TestsTotal = (System.Int32)row[dataColumn];
	
			dataColumn = dataTable.Columns[TestsExecutedColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.TestsExecuted = (System.Int32)row[dataColumn];
	
			dataColumn = dataTable.Columns[TestsPassedColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.TestsPassed = (System.Int32)row[dataColumn];
	
			dataColumn = dataTable.Columns[TestsCompletedColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.TestsCompleted = (System.Int32)row[dataColumn];
	
			dataColumn = dataTable.Columns[TestsFailedColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.TestsFailed = (System.Int32)row[dataColumn];
	
			dataColumn = dataTable.Columns[TestsNotRunColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.TestsNotRun = (System.Int32)row[dataColumn];
	
			dataColumn = dataTable.Columns[TestsInconclusiveColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.TestsInconclusive = (System.Int32)row[dataColumn];
	
			dataColumn = dataTable.Columns[TestsAbortedColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.TestsAborted = (System.Int32)row[dataColumn];
	
			dataColumn = dataTable.Columns[RunUserColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.RunUser = (System.String)row[dataColumn];
	
			dataColumn = dataTable.Columns[PublishUserColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.PublishUser = (System.String)row[dataColumn];
	
			dataColumn = dataTable.Columns[DateCreatedColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.DateCreated = (System.DateTime)row[dataColumn];
	
			dataColumn = dataTable.Columns[DateQueuedColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.DateQueued = (System.DateTime)row[dataColumn];
	
			dataColumn = dataTable.Columns[DateStartedColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.DateStarted = (System.DateTime)row[dataColumn];
	
			dataColumn = dataTable.Columns[DateFinishedColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.DateFinished = (System.DateTime)row[dataColumn];
	
			dataColumn = dataTable.Columns[DatePublishedColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.DatePublished = (System.DateTime)row[dataColumn];
	
			dataColumn = dataTable.Columns[RunHasCoverageColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.RunHasCoverage = (System.Boolean)row[dataColumn];
	
			dataColumn = dataTable.Columns[RunPassedColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.RunPassed = (System.Boolean)row[dataColumn];
	
			dataColumn = dataTable.Columns[WhUploadCompleteColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.WhUploadComplete = (System.Boolean)row[dataColumn];
	
			dataColumn = dataTable.Columns[BuildIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.BuildId = (System.Int32)row[dataColumn];
	
			dataColumn = dataTable.Columns[BuildUriColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.BuildUri = (System.String)row[dataColumn];
	
			dataColumn = dataTable.Columns[TeamProjectColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.TeamProject = (System.String)row[dataColumn];
	
			dataColumn = dataTable.Columns[PlatformFlavorIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.PlatformFlavorId = (System.Int32)row[dataColumn];
	
			// Values come from the row's current version, so a row in the Deleted state cannot be
			// mapped here.
			return mappedObject;
		}
		
		#region DataTable Schema
		/// <summary>
		/// Creates a <see cref="DataTable"/> representing the Table.
		/// </summary>
		virtual protected DataTable CreateDataTable()
		{
	        // Builds an empty DataTable whose column names, order and types follow [dbo].[TestRun]
	        // as returned by SELECT *; MapRecordsToDataTable relies on that order.
	        DataTable dataTable = new DataTable();
	        dataTable.TableName = "TestRun";
	
			DataColumn dataColumn;
				
	        dataColumn = dataTable.Columns.Add(RunIdColumnName,typeof(System.Guid));
	        // AllowDBNull false means the DataTable rejects a NULL in this column, whether loaded
	        // from the database or set by a caller.
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(NameColumnName,typeof(System.String));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(FileStorageColumnName,typeof(System.String));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(TestsTotalColumnName,typeof(System.Int32));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(TestsExecutedColumnName,typeof(System.Int32));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(TestsPassedColumnName,typeof(System.Int32));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(TestsCompletedColumnName,typeof(System.Int32));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(TestsFailedColumnName,typeof(System.Int32));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(TestsNotRunColumnName,typeof(System.Int32));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(TestsInconclusiveColumnName,typeof(System.Int32));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(TestsAbortedColumnName,typeof(System.Int32));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(RunUserColumnName,typeof(System.String));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(PublishUserColumnName,typeof(System.String));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(DateCreatedColumnName,typeof(System.DateTime));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(DateQueuedColumnName,typeof(System.DateTime));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(DateStartedColumnName,typeof(System.DateTime));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(DateFinishedColumnName,typeof(System.DateTime));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(DatePublishedColumnName,typeof(System.DateTime));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(RunHasCoverageColumnName,typeof(System.Boolean));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(RunPassedColumnName,typeof(System.Boolean));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(WhUploadCompleteColumnName,typeof(System.Boolean));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(BuildIdColumnName,typeof(System.Int32));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(BuildUriColumnName,typeof(System.String));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(TeamProjectColumnName,typeof(System.String));
	        dataColumn.AllowDBNull = false;
	
	        dataColumn = dataTable.Columns.Add(PlatformFlavorIdColumnName,typeof(System.Int32));
	        // No PrimaryKey is set on the table, so LoadDataRow in MapRecordsToDataTable always
	        // appends new rows rather than matching existing ones by RunId.
	        return dataTable;
		}
		#endregion

		#region Factory methods
		/// <summary>
		/// Add a <see cref="IDbDataParameter"/> to the given <see cref="IDbCommand"/>.
		/// </summary>
		virtual protected IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			// Maps each column-name constant to its DbType and delegates to the helper. The switch
			// matches names exactly and case-sensitively, so any name outside the 25 constants
			// throws.
			switch (paramName)
			{
				case RunIdColumnName:
					// The only Guid column, and the key used by every WHERE clause in this class.
					return _db.AddParameter(cmd, paramName, DbType.Guid, value);

				case NameColumnName:
					// String columns: Name, FileStorage, RunUser, PublishUser, BuildUri and
					// TeamProject.
					return _db.AddParameter(cmd, paramName, DbType.String, value);

				case FileStorageColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);

				case TestsTotalColumnName:
					// Int32 columns: the seven test counters, BuildId and PlatformFlavorId.
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);

				case TestsExecutedColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);

				case TestsPassedColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);

				case TestsCompletedColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);

				case TestsFailedColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);

				case TestsNotRunColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);

				case TestsInconclusiveColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);

				case TestsAbortedColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);

				case RunUserColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);

				case PublishUserColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);

				case DateCreatedColumnName:
					// DateTime columns: the five Date fields.
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);

				case DateQueuedColumnName:
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);

				case DateStartedColumnName:
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);

				case DateFinishedColumnName:
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);

				case DatePublishedColumnName:
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);

				case RunHasCoverageColumnName:
					// Boolean columns: RunHasCoverage, RunPassed and WhUploadComplete.
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);

				case RunPassedColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);

				case WhUploadCompleteColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);

				case BuildIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);

				case BuildUriColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);

				case TeamProjectColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);

				case PlatformFlavorIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);

				default:
					// Reached only when paramName is not one of the column constants above, for
					// example a name with different letter case.
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
		#endregion
	}
}
