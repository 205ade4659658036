/*
 * Wraps one ADO.NET database connection and hands it to a set of per-table collection objects that
 * build and run SQL against it. A subclass supplies the connection and the parameter-name format;
 * TfsBuild does so for SQL Server and prefixes names with "@". The connection is opened in the
 * constructor, and each collection property creates its collection on first access, passing this
 * object in as the shared database handle. At most one transaction is open at a time; any command
 * made by CreateCommand while it is open is enlisted in it. Close and Dispose release the
 * connection.
 */
using System;
using System.Data;
using PelteMex.Data.BuildDB;

namespace PelteMex.Data.BuildDB {
   /// <summary>
   /// Base for the database handle; a derived class must be TfsBuild, because every collection
   /// property casts this instance to TfsBuild and any other subclass gets an InvalidCastException
   /// on first access.
   /// </summary>
   public abstract class TfsBuild_Base : System.IDisposable {
      /// <summary>
      /// Created and opened by InitConnection and shared by every command this object creates; it
      /// stays null only if the base was built with init false and InitConnection was never called.
      /// </summary>
      private System.Data.IDbConnection _connection;
      /// <summary>
      /// Non-null exactly while a transaction begun here is open; CheckTransactionState uses this
      /// to reject a second Begin or a Commit or Rollback with nothing open.
      /// </summary>
      private System.Data.IDbTransaction _transaction;
      /// <summary>
      /// Collection caches: each stays null until its property is first read, then the same
      /// instance is returned on every later read.
      /// </summary>
      private tbl_BuildCollection _builds;
      private BuildCoverageCollection _buildCoverage;
      private PlatformsFlavorsCollection _platformflavor;
      private RunCoverageCollection _runCoverage;
      private RunStateCollection _runState;
      private RunUpdateCollection _runUpdate;
      private tbl_BuildGroupCollection _buildGroup;
      private tbl_BuildInformationCollection _buildInformation;
      private tbl_BuildInformationFieldCollection _buildInformationField;
      private tbl_BuildInformationTypeCollection _buildInformationType;
      private tbl_BuildQualityCollection _buildQuality;
      private tbl_BuildAgentCollection _buildAgent;
      private tbl_BuildDefinitionCollection _buildDefinition;
      private tbl_BuildQueueCollection _buildQueue;
      private tbl_PendingChangesetCollection _pendingChangeset;
      private tbl_RetentionPolicyCollection _retentionPolicy;
      private tbl_ScheduleCollection _schedule;
      private tbl_ServerStatusCollection _serverStatus;
      private tbl_WorkspaceMappingCollection _workspaceMapping;
      private tbl_WorkspaceMappingCacheCollection _workspaceMappingCache;
      private tbl_WorkspaceTemplateCollection _workspaceTemplate;
      private TestResultCollection _testResult;
      private TestRunCollection _testRun;
      /// <summary>
      /// Called once from InitConnection; the returned connection is opened at once and kept for
      /// the object's lifetime.
      /// </summary>
      protected abstract System.Data.IDbConnection CreateConnection();
      /// <summary>
      /// Builds the placeholder used inside SQL text, so it must produce the same string as
      /// CreateCollectionParameterName or the parameter will not bind.
      /// </summary>
      protected internal abstract string CreateSqlParameterName(string paramName);
      protected abstract string CreateCollectionParameterName(string baseParamName);
      /// <summary>
      /// Opens the connection at construction time, so a subclass whose CreateConnection needs its
      /// own fields must use the bool overload instead.
      /// </summary>
      protected TfsBuild_Base() : 
              this(true) {
      }
      /// <summary>
      /// Passing false defers opening; the subclass must then call InitConnection itself before any
      /// command is created.
      /// </summary>
      protected TfsBuild_Base(bool init) {
         if (init) {
            this.InitConnection();
         }
      }
      protected void InitConnection() {
         this._connection = this.CreateConnection();
         this._connection.Open();
      }
      /// <summary>
      /// Single point through which the collections run readers, so a subclass can change how every
      /// query is executed.
      /// </summary>
      protected internal virtual System.Data.IDataReader ExecuteReader(System.Data.IDbCommand command) {
         return command.ExecuteReader();
      }
      internal System.Data.IDbDataParameter AddParameter(
                  System.Data.IDbCommand cmd,
                  string paramName,
                  System.Data.DbType dbType,
                  object value) {
         System.Data.IDbDataParameter parameter = cmd.CreateParameter();
         parameter.ParameterName = this.CreateCollectionParameterName(paramName);
         parameter.DbType = dbType;
         parameter.Value = ((value == null) 
                     ? System.DBNull.Value
                     : value);
         cmd.Parameters.Add(parameter);
         return parameter;
      }
      public System.Data.IDbConnection Connection {
         get {
            return this._connection;
         }
      }
      /// <summary>
      /// Lazily created collection bound to this connection; the same pattern repeats for every
      /// collection property below.
      /// </summary>
      public tbl_BuildCollection BuildCollection {
         get {
            if ((_builds == null)) {
               _builds = new tbl_BuildCollection(((TfsBuild)(this)));
            }
            return _builds;
         }
      }
      public BuildCoverageCollection BuildCoverageCollection {
         get {
            if ((_buildCoverage == null)) {
               _buildCoverage = new BuildCoverageCollection(((TfsBuild)(this)));
            }
            return _buildCoverage;
         }
      }
      public PlatformsFlavorsCollection PlatformsFlavorsCollection {
         get {
            if ((_platformflavor == null)) {
               _platformflavor = new PlatformsFlavorsCollection(((TfsBuild)(this)));
            }
            return _platformflavor;
         }
      }
      public RunCoverageCollection RunCoverageCollection {
         get {
            if ((_runCoverage == null)) {
               _runCoverage = new RunCoverageCollection(((TfsBuild)(this)));
            }
            return _runCoverage;
         }
      }
      public RunStateCollection RunStateCollection {
         get {
            if ((_runState == null)) {
               _runState = new RunStateCollection(((TfsBuild)(this)));
            }
            return _runState;
         }
      }
      public RunUpdateCollection RunUpdateCollection {
         get {
            if ((_runUpdate == null)) {
               _runUpdate = new RunUpdateCollection(((TfsBuild)(this)));
            }
            return _runUpdate;
         }
      }
      public tbl_BuildGroupCollection BuildGroupCollection {
         get {
            if ((_buildGroup == null)) {
               _buildGroup = new tbl_BuildGroupCollection(((TfsBuild)(this)));
            }
            return _buildGroup;
         }
      }
      public tbl_BuildInformationCollection BuildInformationCollection {
         get {
            if ((_buildInformation == null)) {
               _buildInformation = new tbl_BuildInformationCollection(((TfsBuild)(this)));
            }
            return _buildInformation;
         }
      }
      public tbl_BuildInformationFieldCollection BuildInformationFieldCollection {
         get {
            if ((_buildInformationField == null)) {
               _buildInformationField = new tbl_BuildInformationFieldCollection(((TfsBuild)(this)));
            }
            return _buildInformationField;
         }
      }
      public tbl_BuildInformationTypeCollection BuildInformationTypeCollection {
         get {
            if ((_buildInformationType == null)) {
               _buildInformationType = new tbl_BuildInformationTypeCollection(((TfsBuild)(this)));
            }
            return _buildInformationType;
         }
      }
      public tbl_BuildQualityCollection BuildQualityCollection {
         get {
            if ((_buildQuality == null)) {
               _buildQuality = new tbl_BuildQualityCollection(((TfsBuild)(this)));
            }
            return _buildQuality;
         }
      }
      public tbl_BuildAgentCollection tbl_BuildAgentCollection {
         get {
            if ((_buildAgent == null)) {
               _buildAgent = new tbl_BuildAgentCollection(((TfsBuild)(this)));
            }
            return _buildAgent;
         }
      }
      public tbl_BuildDefinitionCollection tbl_BuildDefinitionCollection {
         get {
            if ((_buildDefinition == null)) {
               _buildDefinition = new tbl_BuildDefinitionCollection(((TfsBuild)(this)));
            }
            return _buildDefinition;
         }
      }
      public tbl_BuildQueueCollection tbl_BuildQueueCollection {
         get {
            if ((_buildQueue == null)) {
               _buildQueue = new tbl_BuildQueueCollection(((TfsBuild)(this)));
            }
            return _buildQueue;
         }
      }
      public tbl_PendingChangesetCollection tbl_PendingChangesetCollection {
         get {
            if ((_pendingChangeset == null)) {
               _pendingChangeset = new tbl_PendingChangesetCollection(((TfsBuild)(this)));
            }
            return _pendingChangeset;
         }
      }
      public tbl_RetentionPolicyCollection tbl_RetentionPolicyCollection {
         get {
            if ((_retentionPolicy == null)) {
               _retentionPolicy = new tbl_RetentionPolicyCollection(((TfsBuild)(this)));
            }
            return _retentionPolicy;
         }
      }
      public tbl_ScheduleCollection tbl_ScheduleCollection {
         get {
            if ((_schedule == null)) {
               _schedule = new tbl_ScheduleCollection(((TfsBuild)(this)));
            }
            return _schedule;
         }
      }
      public tbl_ServerStatusCollection tbl_ServerStatusCollection {
         get {
            if ((_serverStatus == null)) {
               _serverStatus = new tbl_ServerStatusCollection(((TfsBuild)(this)));
            }
            return _serverStatus;
         }
      }
      public tbl_WorkspaceMappingCollection tbl_WorkspaceMappingCollection {
         get {
            if ((_workspaceMapping == null)) {
               _workspaceMapping = new tbl_WorkspaceMappingCollection(((TfsBuild)(this)));
            }
            return _workspaceMapping;
         }
      }
      public tbl_WorkspaceMappingCacheCollection tbl_WorkspaceMappingCacheCollection {
         get {
            if ((_workspaceMappingCache == null)) {
               _workspaceMappingCache = new tbl_WorkspaceMappingCacheCollection(((TfsBuild)(this)));
            }
            return _workspaceMappingCache;
         }
      }
      public tbl_WorkspaceTemplateCollection tbl_WorkspaceTemplateCollection {
         get {
            if ((_workspaceTemplate == null)) {
               _workspaceTemplate = new tbl_WorkspaceTemplateCollection(((TfsBuild)(this)));
            }
            return _workspaceTemplate;
         }
      }
      public TestResultCollection TestResultCollection {
         get {
            if ((_testResult == null)) {
               _testResult = new TestResultCollection(((TfsBuild)(this)));
            }
            return _testResult;
         }
      }
      public TestRunCollection TestRunCollection {
         get {
            if ((_testRun == null)) {
               _testRun = new TestRunCollection(((TfsBuild)(this)));
            }
            return _testRun;
         }
      }
      /// <summary>
      /// Fails with InvalidOperationException if a transaction is already open, then starts one on
      /// the shared connection and keeps it so later commands are enlisted.
      /// </summary>
      public System.Data.IDbTransaction BeginTransaction() {
         this.CheckTransactionState(false);
         _transaction = _connection.BeginTransaction();
         return _transaction;
      }
      /// <summary>
      /// Same as the parameterless overload but with the caller's isolation level.
      /// </summary>
      public System.Data.IDbTransaction BeginTransaction(IsolationLevel isolationLevel) {
         this.CheckTransactionState(false);
         _transaction = _connection.BeginTransaction(isolationLevel);
         return _transaction;
      }
      /// <summary>
      /// Clearing the field after Commit is what lets BeginTransaction succeed again.
      /// </summary>
      public void CommitTransaction() {
         this.CheckTransactionState(true);
         _transaction.Commit();
         _transaction = null;
      }
      /// <summary>
      /// Clearing the field after Rollback is what lets BeginTransaction succeed again.
      /// </summary>
      public void RollbackTransaction() {
         this.CheckTransactionState(true);
         _transaction.Rollback();
         _transaction = null;
      }
      /// <summary>
      /// With true, a transaction must be open; with false, none may be open; otherwise it throws
      /// InvalidOperationException.
      /// </summary>
      private void CheckTransactionState(bool mustBeOpen) {
         if (mustBeOpen) {
            if ((_transaction == null)) {
               throw new System.InvalidOperationException("Transaction is not open.");
            }
         }
         else {
            if ((_transaction != null)) {
               throw new System.InvalidOperationException("Transaction is already open.");
            }
         }
      }
      /// <summary>
      /// Plain SQL text command; use the bool overload with true for a stored procedure.
      /// </summary>
      internal System.Data.IDbCommand CreateCommand(string sqlText) {
         return this.CreateCommand(sqlText, false);
      }
      /// <summary>
      /// The transaction is read only here, so a command created before BeginTransaction stays
      /// outside the transaction, and one created inside it keeps a reference to it after Commit or
      /// Rollback.
      /// </summary>
      internal System.Data.IDbCommand CreateCommand(string sqlText, bool procedure) {
         System.Data.IDbCommand command = _connection.CreateCommand();
         command.CommandText = sqlText;
         // Must use the same transaction when a command is created.
         command.Transaction = _transaction;
         if (procedure) {
            command.CommandType = System.Data.CommandType.StoredProcedure;
         }
         return command;
      }
      /// <summary>
      /// Only closes; the connection object is still kept and is not disposed until Dispose is
      /// called.
      /// </summary>
      public virtual void Close() {
         if ((_connection != null)) {
            _connection.Close();
         }
      }
      /// <summary>
      /// Closes, then disposes the connection; both steps are skipped when no connection was ever
      /// created.
      /// </summary>
      public virtual void Dispose() {
         this.Close();
         if ((_connection != null)) {
            _connection.Dispose();
         }
      }
   }
   /// <summary>
   /// SQL Server version of the handle, built from a connection string.
   /// </summary>
   public class TfsBuild : TfsBuild_Base {
      private string _cn;
      public TfsBuild(string connection) : 
              base(false) {
         _cn = connection;
         this.InitConnection();
      }
      protected override System.Data.IDbConnection CreateConnection() {
         return new System.Data.SqlClient.SqlConnection(_cn);
      }
      /// <summary>
      /// Fills a new DataTable with the command's results; the command must be a SqlCommand, which
      /// holds for any command created from this object's SqlConnection.
      /// </summary>
      protected internal System.Data.DataTable CreateDataTable(System.Data.IDbCommand command) {
         System.Data.DataTable table = new System.Data.DataTable();
         new System.Data.SqlClient.SqlDataAdapter(((System.Data.SqlClient.SqlCommand)(command))).Fill(table);
         return table;
      }
      protected internal override string CreateSqlParameterName(string paramName) {
			return "@" + paramName;
      }
      protected override string CreateCollectionParameterName(string baseParamName) {
			return "@" + baseParamName;
      }
   }
}
