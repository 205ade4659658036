using System;
using System.Data;

namespace PelteMex.Data.CodeDB {

	/// <summary>
	/// Provides a basic database connection.
	/// </summary>
	public abstract class TfsVersionControl_Base : IDisposable {

		#region Fields

		/// <summary>
		/// Null until InitConnection runs; when the constructor is passed false, every member that
		/// touches the connection fails until the subclass calls InitConnection.
		/// </summary>
		private IDbConnection _connection;
		/// <summary>
		/// Holds at most one open transaction at a time; it is non-null exactly between a Begin
		/// call and the matching Commit or Rollback, and every command created in that window is
		/// enlisted in it.
		/// </summary>
		private IDbTransaction _transaction;

		// tables in schema TfsVersionControl
		private tbl_AnnotationCollection _tbl_Annotation;
		/// <summary>
		/// Each collection field stays null until its property is first read, then is created once
		/// and reused for the life of this object.
		/// </summary>
		private tbl_ChangeSetCollection _tbl_ChangeSet;
		private tbl_ConflictCollection _tbl_Conflict;
		private tbl_ContentCollection _tbl_Content;
		private tbl_CounterCollection _tbl_Counter;
		private tbl_ExtensionCollection _tbl_Extension;
		private tbl_FileCollection _tbl_File;
		private tbl_FileTypeCollection _tbl_FileType;
		private tbl_IdentityCollection _tbl_Identity;
		private tbl_LabelCollection _tbl_Label;
		private tbl_LabelEntryCollection _tbl_LabelEntry;
		private tbl_LocalVersionCollection _tbl_LocalVersion;
		private tbl_LockCollection _tbl_Lock;
		private tbl_MergeHistoryCollection _tbl_MergeHistory;
		private tbl_NamespaceCollection _tbl_Namespace;
		private tbl_PendingChangeCollection _tbl_PendingChange;
		private tbl_PendingDeltaCollection _tbl_PendingDelta;
		private tbl_PendingMergeCollection _tbl_PendingMerge;
		private tbl_PermissionCollection _tbl_Permission;
		private tbl_PermissionNoInheritCollection _tbl_PermissionNoInherit;
		private tbl_PolicyFailureCollection _tbl_PolicyFailure;
		private tbl_PolicyOverrideCollection _tbl_PolicyOverride;
		private tbl_ReleaseNoteCollection _tbl_ReleaseNote;
		private tbl_ReleaseNoteDefinitionCollection _tbl_ReleaseNoteDefinition;
		private tbl_ReleaseNoteDetailsCollection _tbl_ReleaseNoteDetails;
		private tbl_RepositoryCollection _tbl_Repository;
		private tbl_RevertToCollection _tbl_RevertTo;
		private tbl_SeparatorIndexCollection _tbl_SeparatorIndex;
		private tbl_tmpBranchCollection _tbl_tmpBranch;
		private tbl_tmpLobParameterCollection _tbl_tmpLobParameter;
		private tbl_tmpMergeCollection _tbl_tmpMerge;
		private tbl_tmpPendingMergeCollection _tbl_tmpPendingMerge;
		private tbl_VersionCollection _tbl_Version;
		private tbl_VersionedItemCollection _tbl_VersionedItem;
		private tbl_WorkingFolderCollection _tbl_WorkingFolder;
		private tbl_WorkspaceCollection _tbl_Workspace;
		private tbl_WorkspaceLinkCollection _tbl_WorkspaceLink;
		private tbl_WorkspaceMappingCollection _tbl_WorkspaceMapping;
		#endregion //Fields

		/// <summary>
		/// Creates a new database connection.
		/// </summary>
		protected abstract IDbConnection CreateConnection ();

		/// <summary>
		/// Creates the name of the parameter that should be used in a SQL statement from the logical name. For example, for SQL Server this adds @ to the parameter.
		/// </summary>
		/// <param name="paramName">The logical parameter name.</param>
		/// <returns>The appropriate parameter name to be used in a SQL statement for the logical name.</returns>
		protected internal abstract string CreateSqlParameterName (string paramName);

		/// <summary>
		/// Creates the name of the parameter that is attached to the command in a parameter collection. This must be a name of a type that IDataParameter.ParameterName supports (often a string or a byte array).
		/// </summary>
		/// <param name="baseParamName">The logical parameter name.</param>
		/// <returns>The appropriate parameter name for the parameter collection.</returns>
		protected abstract string CreateCollectionParameterName (string baseParamName);

		/// <summary>
		/// Constructor to connect to the database and initialize the connection instance.
		/// </summary>
		protected TfsVersionControl_Base()
			: this(true) {
		} //protected TfsVersionControl_Base

		/// <summary>
		/// Constructor allowing connection initialization control.
		/// </summary>
		/// <param name="init">Specify if the connection should be initialized. If false, call Init to initialize.</param>
		protected TfsVersionControl_Base (bool init) {

			// Lets a subclass finish its own setup (for example, storing a connection string)
			// before CreateConnection is called, since the base constructor runs before the
			// subclass constructor body.
			if (init)
				InitConnection();

		} //protected TfsVersionControl_Base

		/// <summary>
		/// Initializes the connection.
		/// </summary>
		protected void InitConnection () {
			// The connection is opened right away, so it is held open until Close or Dispose;
			// calling this twice replaces the field without closing the earlier connection.
			_connection = CreateConnection();
			_connection.Open();
		} //InitConnection

		/// <summary>
		/// Executes a command and returns the resulting data reader.
		/// </summary>
		/// <param name="command">A command to execute.</param>
		/// <returns>The resulting data reader.</returns>
		protected internal virtual IDataReader ExecuteReader (IDbCommand command) {
			// Virtual so that a subclass can wrap or log execution; the caller owns the returned
			// reader and must dispose it.
			return command.ExecuteReader();
		} //ExecuteReader

		/// <summary>
		/// Adds a parameter to a command.
		/// </summary>
		/// <param name="cmd">The command to add the parameter to.</param>
		/// <param name="paramName">The logical name of the parameter.</param>
		/// <param name="dbType">The DB type of the parameter.</param>
		/// <param name="value">The value of the parameter.</param>
		/// <returns>A newly created parameter.</returns>
		internal IDbDataParameter AddParameter (IDbCommand cmd, string paramName, DbType dbType, object value) {
			IDbDataParameter param = cmd.CreateParameter();
			// The collection name can differ from the name used in SQL text, which is why the two
			// are produced by separate abstract methods.
			param.ParameterName = CreateCollectionParameterName(paramName);
			param.DbType = dbType; // Required by Sql Server or else the output is ignored
			// A C# null is stored as DBNull.Value, because providers treat a parameter whose Value
			// is null as not supplied rather than as SQL NULL.
			param.Value = value == null ? DBNull.Value : value;
			// The parameter is also returned so that callers can read output or return values
			// after the command executes.
			cmd.Parameters.Add(param);
			return param;
		} //public IDbDataParameter AddParameter

		#region Public Members

		/// <summary>
		/// Gets the database connection.
		/// </summary>
		public IDbConnection Connection {
			get { return _connection; }
		} //Connection

		/// <summary>
		/// Every collection getter casts this to TfsVersionControl, so only that derived type can
		/// read these properties; any other subclass throws InvalidCastException on first access.
		/// The lazy creation is not synchronized, so concurrent first reads can create two
		/// instances.
		/// </summary>
		public tbl_AnnotationCollection tbl_AnnotationCollection {
			get {
				if (_tbl_Annotation == null)
					_tbl_Annotation = new tbl_AnnotationCollection((TfsVersionControl) this);
				return _tbl_Annotation;
			}
		} //tbl_Annotation

		public tbl_ChangeSetCollection tbl_ChangeSetCollection {
			get {
				if (_tbl_ChangeSet == null)
					_tbl_ChangeSet = new tbl_ChangeSetCollection((TfsVersionControl) this);
				return _tbl_ChangeSet;
			}
		} //tbl_ChangeSet

		public tbl_ConflictCollection tbl_ConflictCollection {
			get {
				if (_tbl_Conflict == null)
					_tbl_Conflict = new tbl_ConflictCollection((TfsVersionControl) this);
				return _tbl_Conflict;
			}
		} //tbl_Conflict

		public tbl_ContentCollection tbl_ContentCollection {
			get {
				if (_tbl_Content == null)
					_tbl_Content = new tbl_ContentCollection((TfsVersionControl) this);
				return _tbl_Content;
			}
		} //tbl_Content

		public tbl_CounterCollection tbl_CounterCollection {
			get {
				if (_tbl_Counter == null)
					_tbl_Counter = new tbl_CounterCollection((TfsVersionControl) this);
				return _tbl_Counter;
			}
		} //tbl_Counter

		public tbl_ExtensionCollection tbl_ExtensionCollection {
			get {
				if (_tbl_Extension == null)
					_tbl_Extension = new tbl_ExtensionCollection((TfsVersionControl) this);
				return _tbl_Extension;
			}
		} //tbl_Extension

		public tbl_FileCollection tbl_FileCollection {
			get {
				if (_tbl_File == null)
					_tbl_File = new tbl_FileCollection((TfsVersionControl) this);
				return _tbl_File;
			}
		} //tbl_File

		public tbl_FileTypeCollection tbl_FileTypeCollection {
			get {
				if (_tbl_FileType == null)
					_tbl_FileType = new tbl_FileTypeCollection((TfsVersionControl) this);
				return _tbl_FileType;
			}
		} //tbl_FileType

		public tbl_IdentityCollection tbl_IdentityCollection {
			get {
				if (_tbl_Identity == null)
					_tbl_Identity = new tbl_IdentityCollection((TfsVersionControl) this);
				return _tbl_Identity;
			}
		} //tbl_Identity

		public tbl_LabelCollection tbl_LabelCollection {
			get {
				if (_tbl_Label == null)
					_tbl_Label = new tbl_LabelCollection((TfsVersionControl) this);
				return _tbl_Label;
			}
		} //tbl_Label

		public tbl_LabelEntryCollection tbl_LabelEntryCollection {
			get {
				if (_tbl_LabelEntry == null)
					_tbl_LabelEntry = new tbl_LabelEntryCollection((TfsVersionControl) this);
				return _tbl_LabelEntry;
			}
		} //tbl_LabelEntry

		public tbl_LocalVersionCollection tbl_LocalVersionCollection {
			get {
				if (_tbl_LocalVersion == null)
					_tbl_LocalVersion = new tbl_LocalVersionCollection((TfsVersionControl) this);
				return _tbl_LocalVersion;
			}
		} //tbl_LocalVersion

		public tbl_LockCollection tbl_LockCollection {
			get {
				if (_tbl_Lock == null)
					_tbl_Lock = new tbl_LockCollection((TfsVersionControl) this);
				return _tbl_Lock;
			}
		} //tbl_Lock

		public tbl_MergeHistoryCollection tbl_MergeHistoryCollection {
			get {
				if (_tbl_MergeHistory == null)
					_tbl_MergeHistory = new tbl_MergeHistoryCollection((TfsVersionControl) this);
				return _tbl_MergeHistory;
			}
		} //tbl_MergeHistory

		public tbl_NamespaceCollection tbl_NamespaceCollection {
			get {
				if (_tbl_Namespace == null)
					_tbl_Namespace = new tbl_NamespaceCollection((TfsVersionControl) this);
				return _tbl_Namespace;
			}
		} //tbl_Namespace

		public tbl_PendingChangeCollection tbl_PendingChangeCollection {
			get {
				if (_tbl_PendingChange == null)
					_tbl_PendingChange = new tbl_PendingChangeCollection((TfsVersionControl) this);
				return _tbl_PendingChange;
			}
		} //tbl_PendingChange

		public tbl_PendingDeltaCollection tbl_PendingDeltaCollection {
			get {
				if (_tbl_PendingDelta == null)
					_tbl_PendingDelta = new tbl_PendingDeltaCollection((TfsVersionControl) this);
				return _tbl_PendingDelta;
			}
		} //tbl_PendingDelta

		public tbl_PendingMergeCollection tbl_PendingMergeCollection {
			get {
				if (_tbl_PendingMerge == null)
					_tbl_PendingMerge = new tbl_PendingMergeCollection((TfsVersionControl) this);
				return _tbl_PendingMerge;
			}
		} //tbl_PendingMerge

		public tbl_PermissionCollection tbl_PermissionCollection {
			get {
				if (_tbl_Permission == null)
					_tbl_Permission = new tbl_PermissionCollection((TfsVersionControl) this);
				return _tbl_Permission;
			}
		} //tbl_Permission

		public tbl_PermissionNoInheritCollection tbl_PermissionNoInheritCollection {
			get {
				if (_tbl_PermissionNoInherit == null)
					_tbl_PermissionNoInherit = new tbl_PermissionNoInheritCollection((TfsVersionControl) this);
				return _tbl_PermissionNoInherit;
			}
		} //tbl_PermissionNoInherit

		public tbl_PolicyFailureCollection tbl_PolicyFailureCollection {
			get {
				if (_tbl_PolicyFailure == null)
					_tbl_PolicyFailure = new tbl_PolicyFailureCollection((TfsVersionControl) this);
				return _tbl_PolicyFailure;
			}
		} //tbl_PolicyFailure

		public tbl_PolicyOverrideCollection tbl_PolicyOverrideCollection {
			get {
				if (_tbl_PolicyOverride == null)
					_tbl_PolicyOverride = new tbl_PolicyOverrideCollection((TfsVersionControl) this);
				return _tbl_PolicyOverride;
			}
		} //tbl_PolicyOverride

		public tbl_ReleaseNoteCollection tbl_ReleaseNoteCollection {
			get {
				if (_tbl_ReleaseNote == null)
					_tbl_ReleaseNote = new tbl_ReleaseNoteCollection((TfsVersionControl) this);
				return _tbl_ReleaseNote;
			}
		} //tbl_ReleaseNote

		public tbl_ReleaseNoteDefinitionCollection tbl_ReleaseNoteDefinitionCollection {
			get {
				if (_tbl_ReleaseNoteDefinition == null)
					_tbl_ReleaseNoteDefinition = new tbl_ReleaseNoteDefinitionCollection((TfsVersionControl) this);
				return _tbl_ReleaseNoteDefinition;
			}
		} //tbl_ReleaseNoteDefinition

		public tbl_ReleaseNoteDetailsCollection tbl_ReleaseNoteDetailsCollection {
			get {
				if (_tbl_ReleaseNoteDetails == null)
					_tbl_ReleaseNoteDetails = new tbl_ReleaseNoteDetailsCollection((TfsVersionControl) this);
				return _tbl_ReleaseNoteDetails;
			}
		} //tbl_ReleaseNoteDetails

		public tbl_RepositoryCollection tbl_RepositoryCollection {
			get {
				if (_tbl_Repository == null)
					_tbl_Repository = new tbl_RepositoryCollection((TfsVersionControl) this);
				return _tbl_Repository;
			}
		} //tbl_Repository

		public tbl_RevertToCollection tbl_RevertToCollection {
			get {
				if (_tbl_RevertTo == null)
					_tbl_RevertTo = new tbl_RevertToCollection((TfsVersionControl) this);
				return _tbl_RevertTo;
			}
		} //tbl_RevertTo

		public tbl_SeparatorIndexCollection tbl_SeparatorIndexCollection {
			get {
				if (_tbl_SeparatorIndex == null)
					_tbl_SeparatorIndex = new tbl_SeparatorIndexCollection((TfsVersionControl) this);
				return _tbl_SeparatorIndex;
			}
		} //tbl_SeparatorIndex

		public tbl_tmpBranchCollection tbl_tmpBranchCollection {
			get {
				if (_tbl_tmpBranch == null)
					_tbl_tmpBranch = new tbl_tmpBranchCollection((TfsVersionControl) this);
				return _tbl_tmpBranch;
			}
		} //tbl_tmpBranch

		public tbl_tmpLobParameterCollection tbl_tmpLobParameterCollection {
			get {
				if (_tbl_tmpLobParameter == null)
					_tbl_tmpLobParameter = new tbl_tmpLobParameterCollection((TfsVersionControl) this);
				return _tbl_tmpLobParameter;
			}
		} //tbl_tmpLobParameter

		public tbl_tmpMergeCollection tbl_tmpMergeCollection {
			get {
				if (_tbl_tmpMerge == null)
					_tbl_tmpMerge = new tbl_tmpMergeCollection((TfsVersionControl) this);
				return _tbl_tmpMerge;
			}
		} //tbl_tmpMerge

		public tbl_tmpPendingMergeCollection tbl_tmpPendingMergeCollection {
			get {
				if (_tbl_tmpPendingMerge == null)
					_tbl_tmpPendingMerge = new tbl_tmpPendingMergeCollection((TfsVersionControl) this);
				return _tbl_tmpPendingMerge;
			}
		} //tbl_tmpPendingMerge

		public tbl_VersionCollection tbl_VersionCollection {
			get {
				if (_tbl_Version == null)
					_tbl_Version = new tbl_VersionCollection((TfsVersionControl) this);
				return _tbl_Version;
			}
		} //tbl_Version

		public tbl_VersionedItemCollection tbl_VersionedItemCollection {
			get {
				if (_tbl_VersionedItem == null)
					_tbl_VersionedItem = new tbl_VersionedItemCollection((TfsVersionControl) this);
				return _tbl_VersionedItem;
			}
		} //tbl_VersionedItem

		public tbl_WorkingFolderCollection tbl_WorkingFolderCollection {
			get {
				if (_tbl_WorkingFolder == null)
					_tbl_WorkingFolder = new tbl_WorkingFolderCollection((TfsVersionControl) this);
				return _tbl_WorkingFolder;
			}
		} //tbl_WorkingFolder

		public tbl_WorkspaceCollection tbl_WorkspaceCollection {
			get {
				if (_tbl_Workspace == null)
					_tbl_Workspace = new tbl_WorkspaceCollection((TfsVersionControl) this);
				return _tbl_Workspace;
			}
		} //tbl_Workspace

		public tbl_WorkspaceLinkCollection tbl_WorkspaceLinkCollection {
			get {
				if (_tbl_WorkspaceLink == null)
					_tbl_WorkspaceLink = new tbl_WorkspaceLinkCollection((TfsVersionControl) this);
				return _tbl_WorkspaceLink;
			}
		} //tbl_WorkspaceLink

		public tbl_WorkspaceMappingCollection tbl_WorkspaceMappingCollection {
			get {
				if (_tbl_WorkspaceMapping == null)
					_tbl_WorkspaceMapping = new tbl_WorkspaceMappingCollection((TfsVersionControl) this);
				return _tbl_WorkspaceMapping;
			}
		} //tbl_WorkspaceMapping

		/// <summary>
		/// Begins a database transaction.
		/// </summary>
		/// <returns>The transaction object.</returns>
		public IDbTransaction BeginTransaction () {
			// begin a new transaction
			CheckTransactionState(false);
			// A second Begin without a Commit or Rollback throws before a nested transaction is
			// attempted, so the field never loses track of an open transaction.
			_transaction = _connection.BeginTransaction();
			return _transaction;
		} //BeginTransaction

		/// <summary>
		/// Begins a database transaction with the specified isolation level.
		/// </summary>
		/// <param name="isolationLevel">Supported isolation levels are: Unspecified, Chaos, ReadCommitted, ReadUncommitted, RepeatableRead, Serializable, Snapshot.</param>
		/// <returns>The transaction object</returns>
		public IDbTransaction BeginTransaction (IsolationLevel isolationLevel) {
			// begin a new transaction
			CheckTransactionState(false);
			_transaction = _connection.BeginTransaction(isolationLevel);
			return _transaction;
		} //BeginTransaction

		/// <summary>
		/// Commits the database transaction.
		/// </summary>
		public void CommitTransaction () {
			// make sure transaction is open
			CheckTransactionState(true);
			// The field is cleared only after Commit returns; if Commit throws, the transaction
			// stays referenced and a Rollback can still be issued.
			_transaction.Commit();
			_transaction = null;
		} //CommitTransaction

		/// <summary>
		/// Rolls back a transaction from a pending state.
		/// </summary>
		public void RollbackTransaction () {
			// make sure transaction is open
			CheckTransactionState(true);
			// Clearing the field afterwards allows BeginTransaction to be called again on the same
			// connection.
			_transaction.Rollback();
			_transaction = null;
		} //RollbackTransaction

		/// <summary>
		/// Determines whether the specified transaction must be opened or closed and if this condition is met.
		/// </summary>
		/// <param name="mustBeOpen">whether the specified transaction must be opened or closed.</param>
		void CheckTransactionState (bool mustBeOpen) {
			// A true argument requires an open transaction, as for Commit or Rollback; false
			// requires none, as for Begin. A mismatch throws InvalidOperationException.
			if (mustBeOpen) {
				if (_transaction == null)
					throw new InvalidOperationException("Transaction is not open.");
			} else {
				if (_transaction != null)
					throw new InvalidOperationException("Transaction is already open.");
			}
		} //CheckTransactionState

		/// <summary>
		/// Creates a command associated with this connection and the current transaction with a null command type.
		/// </summary>
		/// <param name="sqlText">Text of the SQL statement.</param>
		/// <returns>A newly created command.</returns>
		internal IDbCommand CreateCommand (string sqlText) {
			return CreateCommand(sqlText, false);
		} //CreateCommand

		/// <summary>
		/// Creates a command associated with this connection and the current transaction.
		/// </summary>
		/// <param name="sqlText">>Text of the SQL statement.</param>
		/// <param name="procedure">Indicates whether this is a stored procedure. Use false to indicate null command type.</param>
		/// <returns>A newly created command.</returns>
		internal IDbCommand CreateCommand (string sqlText, bool procedure) {
			IDbCommand cmd = _connection.CreateCommand();
			cmd.CommandText = sqlText;
			// The current transaction is attached when the command is created, not when it
			// executes. A command built before BeginTransaction is therefore not enlisted, and one
			// kept after Commit still points at the finished transaction.
			cmd.Transaction = _transaction;
			// When false, CommandType is left at the provider default, which for ADO.NET commands
			// is Text.
			if (procedure)
				cmd.CommandType = CommandType.StoredProcedure;
			return cmd;
		} //CreateCommand

		#endregion //Public Members

		#region IDisposable Members

		/// <summary>
		/// Closes the database connection.
		/// </summary>
		public virtual void Close () {
			// Tolerates a connection that was never initialized, so Close and Dispose are safe to
			// call when the constructor was passed false.
			if (_connection != null)
				_connection.Close();
		} //Close

		/// <summary>
		/// Release all resources used by this object.
		/// </summary>
		public virtual void Dispose () {
			// Closing first and then disposing means the connection is released whether or not the
			// provider's Dispose also closes it. Any open transaction is not committed here.
			Close();
			if (_connection != null)
				_connection.Dispose();
		} //Dispose

		#endregion //IDisposable
	} //class TfsVersionControl_Base

} //namespace PelteMex.Data.CodeDB
