namespace PelteMex.Data.WorkItemDB
{
	using System;
	using System.Data;
	using System.Data.SqlClient;

	/// <summary>
	/// This class is the base class for the TfsWorkItemTracking hierarchy. It is an abstract class that provides access to the database 
	/// as a whole, specifically its connection and transaction management. In addition, it contains a collection for each
	/// concrete class type in the hierarchy (TfsWorkItemTracking), allowing simple data access 
	/// for each object model class.
	/// </summary>
	public abstract class TfsWorkItemTracking_Base : IDisposable
	{
		#region Member variables
		
		/// <summary>
		/// The underlying database connection.
		/// </summary>
		private IDbConnection _connection;

		/// <summary>
		/// The current transaction, or null if a transaction is not in progress.
		/// </summary>
		private IDbTransaction _transaction;

		/// <summary>
		/// The collection containing Actions objects.
		/// </summary>
		private ActionsCollection _actions;

		/// <summary>
		/// The collection containing ADObjectMemberships objects.
		/// </summary>
		private ADObjectMembershipsCollection _aDObjectMemberships;

		/// <summary>
		/// The collection containing ADObjects objects.
		/// </summary>
		private ADObjectsCollection _aDObjects;

		/// <summary>
		/// The collection containing Backends objects.
		/// </summary>
		private BackendsCollection _backends;

		/// <summary>
		/// The collection containing BuildUri objects.
		/// </summary>
		private BuildUriCollection _buildUri;

		/// <summary>
		/// The collection containing ConfigurationSettings objects.
		/// </summary>
		private ConfigurationSettingsCollection _configurationSettings;

		/// <summary>
		/// The collection containing Constants objects.
		/// </summary>
		private ConstantsCollection _constants;

		/// <summary>
		/// The collection containing Fields objects.
		/// </summary>
		private FieldsCollection _fields;

		/// <summary>
		/// The collection containing FieldsDataArchive objects.
		/// </summary>
		private FieldsDataArchiveCollection _fieldsDataArchive;

		/// <summary>
		/// The collection containing FieldUsages objects.
		/// </summary>
		private FieldUsagesCollection _fieldUsages;

		/// <summary>
		/// The collection containing LocalHighwaters objects.
		/// </summary>
		private LocalHighwatersCollection _localHighwaters;

		/// <summary>
		/// The collection containing LocalRelatedEdges objects.
		/// </summary>
		private LocalRelatedEdgesCollection _localRelatedEdges;

		/// <summary>
		/// The collection containing LocalRelatedPoints objects.
		/// </summary>
		private LocalRelatedPointsCollection _localRelatedPoints;

		/// <summary>
		/// The collection containing Persons objects.
		/// </summary>
		private PersonsCollection _persons;

		/// <summary>
		/// The collection containing Rules objects.
		/// </summary>
		private RulesCollection _rules;

		/// <summary>
		/// The collection containing RuleUsages objects.
		/// </summary>
		private RuleUsagesCollection _ruleUsages;

		/// <summary>
		/// The collection containing Sets objects.
		/// </summary>
		private SetsCollection _sets;

		/// <summary>
		/// The collection containing StoredQueries objects.
		/// </summary>
		private StoredQueriesCollection _storedQueries;

		/// <summary>
		/// The collection containing TreeIDPairs objects.
		/// </summary>
		private TreeIDPairsCollection _treeIDPairs;

		/// <summary>
		/// The collection containing TreeNodes objects.
		/// </summary>
		private TreeNodesCollection _treeNodes;

		/// <summary>
		/// The collection containing TreeProperties objects.
		/// </summary>
		private TreePropertiesCollection _treeProperties;

		/// <summary>
		/// The collection containing UpwardCache objects.
		/// </summary>
		private UpwardCacheCollection _upwardCache;

		/// <summary>
		/// The collection containing UserPermissions objects.
		/// </summary>
		private UserPermissionsCollection _userPermissions;

		/// <summary>
		/// The collection containing WorkItemDeletedFiles objects.
		/// </summary>
		private WorkItemDeletedFilesCollection _workItemDeletedFiles;

		/// <summary>
		/// The collection containing WorkItemFiles objects.
		/// </summary>
		private WorkItemFilesCollection _workItemFiles;

		/// <summary>
		/// The collection containing WorkItemLongTexts objects.
		/// </summary>
		private WorkItemLongTextsCollection _workItemLongTexts;

		/// <summary>
		/// The collection containing WorkItemsAre objects.
		/// </summary>
		private WorkItemsAreCollection _workItemsAre;

		/// <summary>
		/// The collection containing WorkItemsLatest objects.
		/// </summary>
		private WorkItemsLatestCollection _workItemsLatest;

		/// <summary>
		/// The collection containing WorkItemsWere objects.
		/// </summary>
		private WorkItemsWereCollection _workItemsWere;

		/// <summary>
		/// The collection containing WorkItemTypes objects.
		/// </summary>
		private WorkItemTypesCollection _workItemTypes;

		/// <summary>
		/// The collection containing WorkItemTypeUsages objects.
		/// </summary>
		private WorkItemTypeUsagesCollection _workItemTypeUsages;

		/// <summary>
		/// The collection containing xxTree objects.
		/// </summary>
		private xxTreeCollection _xxTree;
		#endregion

		#region Construction/Destruction

		/// <summary>
		///  Creates a connection.
		/// </summary>
		/// <returns>
		/// A connection.
		/// </returns>
		protected abstract IDbConnection CreateConnection();

		/// <summary>
		///  Formats the parameter name as expected by the engine.  This is intended for use
		///  in custom SQL.
		/// </summary>
		/// <param name="paramName">
		/// The name of the parameter, unformatted.
		/// </param>
		/// <returns>
		/// The formatted parameter name.
		/// </returns>
		protected internal abstract string CreateSqlParameterName(string paramName);
		
		/// <summary>
		///  Creates the collection parameter name for the given base parameter name.
		/// </summary>
		/// <param name="baseParamName">
		/// This should be the name of one of the constants.
		/// </param>
		/// <returns>
		/// The parameter name to use in adding parameters to the collection.
		/// </returns>
		protected abstract string CreateCollectionParameterName(string baseParamName);

		/// <summary>
		/// Creates the object, initializing the connection.
		/// </summary>
		protected TfsWorkItemTracking_Base() : this(true)
		{
		}

		/// <summary>
		/// Creates the object, optionally initializing the connection.
		/// </summary>
		/// <param name="init">True to init the connection.</param>
		protected TfsWorkItemTracking_Base(bool init)
		{
			// Passing false lets a subclass set up its own state before the connection is created,
			// since CreateConnection is abstract.
			if (init)
			{
				InitConnection();
			}
		}

		/// <summary>
		/// Initializes the connection, creating it if necessary and opening it.
		/// </summary>
		protected void InitConnection()
		{
			// A new connection replaces the field each time without closing the previous one, so
			// callers should Close or Dispose before calling this again.
			_connection = CreateConnection();
			_connection.Open();
		}
		#endregion

		#region DB methods
		/// <summary>
		///  Executes a command and yields the result.  By default, this just calls
		///  ExecuteReader(), but subclasses can override to alter the behavior of the engine.
		/// </summary>
		/// <param name="command">
		/// The command to execute.
		/// </param>
		/// <returns>
		/// A data reader containing the results.
		/// </returns>
		protected internal virtual IDataReader ExecuteReader(IDbCommand command)
		{
			// Subclasses can override this single point to change how every reader is obtained.
			return command.ExecuteReader();
		}

		/// <summary>
		/// This method will create a new parameter with the specified parameters.
		/// </summary>
		/// <param name="cmd">The command to which the parameter should be added.</param>
		/// <param name="paramName">The unformatted parameter name.</param>
		/// <param name="dbType">The type of the parameter.</param>
		/// <param name="value">The value of the parameter (can be null if val is null, but not DBNull).</param>
		/// <returns>The newly add parameter.</returns>
		internal IDbDataParameter AddParameter(IDbCommand cmd, string paramName, DbType dbType, object value)
		{
			IDbDataParameter param = cmd.CreateParameter();									// Create param
			// The name passes through the engine-specific formatter, so callers give the bare name
			// without a prefix.
			param.ParameterName = this.CreateCollectionParameterName(paramName);			// Set parameter name
			param.DbType = dbType;															// Set DbType	
			// A null value is sent as DBNull; DBNull itself should not be passed in.
			param.Value = (value == null) ? System.DBNull.Value : value;					// Set value
			cmd.Parameters.Add(param);														// Add it to the params collection

			return param;																	// Return the parameter
		}
		#endregion

		#region Class Property Declarations
		/// <summary>
		///  Gets the connection.  This can be used to manually discard or recreate the
		///  database connection.  Recreation should occur by calling InitConnection and
		///  discarding should be done by calling Close.
		/// </summary>
		/// <returns>
		/// The connection.
		/// </returns>
		public IDbConnection Connection
		{
			get
			{
				// Null when the object was built with init false and InitConnection has not yet
				// run.
				return this._connection;
			}
		}

		/// <summary>
		/// Returns a collection of Actions objects.
		/// </summary>
		public ActionsCollection ActionsCollection
		{
			get 
			{
				// Each collection is created on first access and then reused for the life of this
				// object.
				if (this._actions == null)
				{
					// The cast requires the runtime object to be TfsWorkItemTracking or a
					// subclass; any other subclass throws InvalidCastException here.
					this._actions = new ActionsCollection((TfsWorkItemTracking) this);
				}

				return this._actions;
			}
		}

		/// <summary>
		/// Returns a collection of ADObjectMemberships objects.
		/// </summary>
		public ADObjectMembershipsCollection ADObjectMembershipsCollection
		{
			get 
			{
				if (this._aDObjectMemberships == null)
				{
					this._aDObjectMemberships = new ADObjectMembershipsCollection((TfsWorkItemTracking) this);
				}

				return this._aDObjectMemberships;
			}
		}

		/// <summary>
		/// Returns a collection of ADObjects objects.
		/// </summary>
		public ADObjectsCollection ADObjectsCollection
		{
			get 
			{
				if (this._aDObjects == null)
				{
					this._aDObjects = new ADObjectsCollection((TfsWorkItemTracking) this);
				}

				return this._aDObjects;
			}
		}

		/// <summary>
		/// Returns a collection of Backends objects.
		/// </summary>
		public BackendsCollection BackendsCollection
		{
			get 
			{
				if (this._backends == null)
				{
					this._backends = new BackendsCollection((TfsWorkItemTracking) this);
				}

				return this._backends;
			}
		}

		/// <summary>
		/// Returns a collection of BuildUri objects.
		/// </summary>
		public BuildUriCollection BuildUriCollection
		{
			get 
			{
				if (this._buildUri == null)
				{
					this._buildUri = new BuildUriCollection((TfsWorkItemTracking) this);
				}

				return this._buildUri;
			}
		}

		/// <summary>
		/// Returns a collection of ConfigurationSettings objects.
		/// </summary>
		public ConfigurationSettingsCollection ConfigurationSettingsCollection
		{
			get 
			{
				if (this._configurationSettings == null)
				{
					this._configurationSettings = new ConfigurationSettingsCollection((TfsWorkItemTracking) this);
				}

				return this._configurationSettings;
			}
		}

		/// <summary>
		/// Returns a collection of Constants objects.
		/// </summary>
		public ConstantsCollection ConstantsCollection
		{
			get 
			{
				if (this._constants == null)
				{
					this._constants = new ConstantsCollection((TfsWorkItemTracking) this);
				}

				return this._constants;
			}
		}

		/// <summary>
		/// Returns a collection of Fields objects.
		/// </summary>
		public FieldsCollection FieldsCollection
		{
			get 
			{
				if (this._fields == null)
				{
					this._fields = new FieldsCollection((TfsWorkItemTracking) this);
				}

				return this._fields;
			}
		}

		/// <summary>
		/// Returns a collection of FieldsDataArchive objects.
		/// </summary>
		public FieldsDataArchiveCollection FieldsDataArchiveCollection
		{
			get 
			{
				if (this._fieldsDataArchive == null)
				{
					this._fieldsDataArchive = new FieldsDataArchiveCollection((TfsWorkItemTracking) this);
				}

				return this._fieldsDataArchive;
			}
		}

		/// <summary>
		/// Returns a collection of FieldUsages objects.
		/// </summary>
		public FieldUsagesCollection FieldUsagesCollection
		{
			get 
			{
				if (this._fieldUsages == null)
				{
					this._fieldUsages = new FieldUsagesCollection((TfsWorkItemTracking) this);
				}

				return this._fieldUsages;
			}
		}

		/// <summary>
		/// Returns a collection of LocalHighwaters objects.
		/// </summary>
		public LocalHighwatersCollection LocalHighwatersCollection
		{
			get 
			{
				if (this._localHighwaters == null)
				{
					this._localHighwaters = new LocalHighwatersCollection((TfsWorkItemTracking) this);
				}

				return this._localHighwaters;
			}
		}

		/// <summary>
		/// Returns a collection of LocalRelatedEdges objects.
		/// </summary>
		public LocalRelatedEdgesCollection LocalRelatedEdgesCollection
		{
			get 
			{
				if (this._localRelatedEdges == null)
				{
					this._localRelatedEdges = new LocalRelatedEdgesCollection((TfsWorkItemTracking) this);
				}

				return this._localRelatedEdges;
			}
		}

		/// <summary>
		/// Returns a collection of LocalRelatedPoints objects.
		/// </summary>
		public LocalRelatedPointsCollection LocalRelatedPointsCollection
		{
			get 
			{
				if (this._localRelatedPoints == null)
				{
					this._localRelatedPoints = new LocalRelatedPointsCollection((TfsWorkItemTracking) this);
				}

				return this._localRelatedPoints;
			}
		}

		/// <summary>
		/// Returns a collection of Persons objects.
		/// </summary>
		public PersonsCollection PersonsCollection
		{
			get 
			{
				if (this._persons == null)
				{
					this._persons = new PersonsCollection((TfsWorkItemTracking) this);
				}

				return this._persons;
			}
		}

		/// <summary>
		/// Returns a collection of Rules objects.
		/// </summary>
		public RulesCollection RulesCollection
		{
			get 
			{
				if (this._rules == null)
				{
					this._rules = new RulesCollection((TfsWorkItemTracking) this);
				}

				return this._rules;
			}
		}

		/// <summary>
		/// Returns a collection of RuleUsages objects.
		/// </summary>
		public RuleUsagesCollection RuleUsagesCollection
		{
			get 
			{
				if (this._ruleUsages == null)
				{
					this._ruleUsages = new RuleUsagesCollection((TfsWorkItemTracking) this);
				}

				return this._ruleUsages;
			}
		}

		/// <summary>
		/// Returns a collection of Sets objects.
		/// </summary>
		public SetsCollection SetsCollection
		{
			get 
			{
				if (this._sets == null)
				{
					this._sets = new SetsCollection((TfsWorkItemTracking) this);
				}

				return this._sets;
			}
		}

		/// <summary>
		/// Returns a collection of StoredQueries objects.
		/// </summary>
		public StoredQueriesCollection StoredQueriesCollection
		{
			get 
			{
				if (this._storedQueries == null)
				{
					this._storedQueries = new StoredQueriesCollection((TfsWorkItemTracking) this);
				}

				return this._storedQueries;
			}
		}

		/// <summary>
		/// Returns a collection of TreeIDPairs objects.
		/// </summary>
		public TreeIDPairsCollection TreeIDPairsCollection
		{
			get 
			{
				if (this._treeIDPairs == null)
				{
					this._treeIDPairs = new TreeIDPairsCollection((TfsWorkItemTracking) this);
				}

				return this._treeIDPairs;
			}
		}

		/// <summary>
		/// Returns a collection of TreeNodes objects.
		/// </summary>
		public TreeNodesCollection TreeNodesCollection
		{
			get 
			{
				if (this._treeNodes == null)
				{
					this._treeNodes = new TreeNodesCollection((TfsWorkItemTracking) this);
				}

				return this._treeNodes;
			}
		}

		/// <summary>
		/// Returns a collection of TreeProperties objects.
		/// </summary>
		public TreePropertiesCollection TreePropertiesCollection
		{
			get 
			{
				if (this._treeProperties == null)
				{
					this._treeProperties = new TreePropertiesCollection((TfsWorkItemTracking) this);
				}

				return this._treeProperties;
			}
		}

		/// <summary>
		/// Returns a collection of UpwardCache objects.
		/// </summary>
		public UpwardCacheCollection UpwardCacheCollection
		{
			get 
			{
				if (this._upwardCache == null)
				{
					this._upwardCache = new UpwardCacheCollection((TfsWorkItemTracking) this);
				}

				return this._upwardCache;
			}
		}

		/// <summary>
		/// Returns a collection of UserPermissions objects.
		/// </summary>
		public UserPermissionsCollection UserPermissionsCollection
		{
			get 
			{
				if (this._userPermissions == null)
				{
					this._userPermissions = new UserPermissionsCollection((TfsWorkItemTracking) this);
				}

				return this._userPermissions;
			}
		}

		/// <summary>
		/// Returns a collection of WorkItemDeletedFiles objects.
		/// </summary>
		public WorkItemDeletedFilesCollection WorkItemDeletedFilesCollection
		{
			get 
			{
				if (this._workItemDeletedFiles == null)
				{
					this._workItemDeletedFiles = new WorkItemDeletedFilesCollection((TfsWorkItemTracking) this);
				}

				return this._workItemDeletedFiles;
			}
		}

		/// <summary>
		/// Returns a collection of WorkItemFiles objects.
		/// </summary>
		public WorkItemFilesCollection WorkItemFilesCollection
		{
			get 
			{
				if (this._workItemFiles == null)
				{
					this._workItemFiles = new WorkItemFilesCollection((TfsWorkItemTracking) this);
				}

				return this._workItemFiles;
			}
		}

		/// <summary>
		/// Returns a collection of WorkItemLongTexts objects.
		/// </summary>
		public WorkItemLongTextsCollection WorkItemLongTextsCollection
		{
			get 
			{
				if (this._workItemLongTexts == null)
				{
					this._workItemLongTexts = new WorkItemLongTextsCollection((TfsWorkItemTracking) this);
				}

				return this._workItemLongTexts;
			}
		}

		/// <summary>
		/// Returns a collection of WorkItemsAre objects.
		/// </summary>
		public WorkItemsAreCollection WorkItemsAreCollection
		{
			get 
			{
				if (this._workItemsAre == null)
				{
					this._workItemsAre = new WorkItemsAreCollection((TfsWorkItemTracking) this);
				}

				return this._workItemsAre;
			}
		}

		/// <summary>
		/// Returns a collection of WorkItemsLatest objects.
		/// </summary>
		public WorkItemsLatestCollection WorkItemsLatestCollection
		{
			get 
			{
				if (this._workItemsLatest == null)
				{
					this._workItemsLatest = new WorkItemsLatestCollection((TfsWorkItemTracking) this);
				}

				return this._workItemsLatest;
			}
		}

		/// <summary>
		/// Returns a collection of WorkItemsWere objects.
		/// </summary>
		public WorkItemsWereCollection WorkItemsWereCollection
		{
			get 
			{
				if (this._workItemsWere == null)
				{
					this._workItemsWere = new WorkItemsWereCollection((TfsWorkItemTracking) this);
				}

				return this._workItemsWere;
			}
		}

		/// <summary>
		/// Returns a collection of WorkItemTypes objects.
		/// </summary>
		public WorkItemTypesCollection WorkItemTypesCollection
		{
			get 
			{
				if (this._workItemTypes == null)
				{
					this._workItemTypes = new WorkItemTypesCollection((TfsWorkItemTracking) this);
				}

				return this._workItemTypes;
			}
		}

		/// <summary>
		/// Returns a collection of WorkItemTypeUsages objects.
		/// </summary>
		public WorkItemTypeUsagesCollection WorkItemTypeUsagesCollection
		{
			get 
			{
				if (this._workItemTypeUsages == null)
				{
					this._workItemTypeUsages = new WorkItemTypeUsagesCollection((TfsWorkItemTracking) this);
				}

				return this._workItemTypeUsages;
			}
		}

		/// <summary>
		/// Returns a collection of xxTree objects.
		/// </summary>
		public xxTreeCollection xxTreeCollection
		{
			get 
			{
				if (this._xxTree == null)
				{
					this._xxTree = new xxTreeCollection((TfsWorkItemTracking) this);
				}

				return this._xxTree;
			}
		}
		#endregion

		#region Other Methods
		/// <summary>
		/// Begins a new transaction, which will be committed when the caller calls 
		/// CommitTransaction() or aborted upon calling Close() or on explicit call to 
		/// RollbackTransaction().
		/// </summary>
		/// <returns>A transaction object.</returns>
		public IDbTransaction BeginTransaction()
		{
			// Only one transaction may be open at a time; a second call throws before touching the
			// connection.
			CheckTransactionState(false);
			_transaction = _connection.BeginTransaction();
			return _transaction;
		}

		/// <summary>
		/// Begins a new transaction, which will be committed when the caller calls 
		/// CommitTransaction() or aborted upon calling Close() or on explicit call to 
		/// RollbackTransaction().
		/// </summary>
		/// <param name="isolationLevel">The IsolationLevel for this transaction.</param>
		/// <returns>A transaction object.</returns>
		public IDbTransaction BeginTransaction(IsolationLevel isolationLevel)
		{
			CheckTransactionState(false);
			_transaction = _connection.BeginTransaction(isolationLevel);
			return _transaction;
		}

		/// <summary>
		/// Commits the current transaction.
		/// </summary>
		public void CommitTransaction()
		{
			CheckTransactionState(true);
			_transaction.Commit();
			// The field is cleared only after Commit returns, so a failed commit leaves the
			// transaction recorded as open.
			_transaction = null;
		}

		/// <summary>
		/// Rolls back the current transaction.
		/// </summary>
		public void RollbackTransaction()
		{
			CheckTransactionState(true);
			_transaction.Rollback();
			// The field is cleared only after Rollback returns, so a failed rollback leaves the
			// transaction recorded as open.
			_transaction = null;
		}

		/// <summary>
		/// Passing true requires an open transaction, passing false requires none; the wrong state
		/// throws InvalidOperationException.
		/// </summary>
		private void CheckTransactionState(bool mustBeOpen)
		{
			// For example, committing with no transaction throws "Transaction is not open."
			if (mustBeOpen && _transaction == null)
			{
				throw new InvalidOperationException("Transaction is not open.");
			}
			else if (!mustBeOpen && _transaction != null)
			{
				throw new InvalidOperationException("Transaction is already open.");
			}
		}

		/// <summary>
		/// Creates a command with a null transaction on the underlying connection.
		/// </summary>
		/// <param name="sqlText">The SQL text for the command.</param>
		/// <returns>A command object.</returns>
		internal IDbCommand CreateCommand(string sqlText)
		{
			return CreateCommand(sqlText, false);
		}

		/// <summary>
		/// Creates a command with the specified type on the underlying connection.
		/// </summary>
		/// <param name="sqlText">The SQL text for the command.</param>
		/// <param name="procedure">True to specify stored procedure.</param>
		/// <returns>A command object.</returns>
		internal IDbCommand CreateCommand(string sqlText, bool procedure)
		{
			IDbCommand cmd = _connection.CreateCommand();
			cmd.CommandText = sqlText;
			// Every command joins the transaction that is open at creation time, or none if the
			// field is null; a transaction begun later does not reach it.
			cmd.Transaction = _transaction;
			if (procedure)
			{
				// Without this flag the command keeps the provider's default command type.
				cmd.CommandType = CommandType.StoredProcedure;
			}
			return cmd;
		}

		/// <summary>
		/// Closes the connection.
		/// </summary>
		public virtual void  Close()
		{
			// Does nothing when no connection was created; the connection object is kept so it can
			// be reopened.
			if (_connection != null)
			{
				_connection.Close();
			}
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Closes the connection, discarding it.
		/// </summary>
		public virtual void Dispose()
		{
			// Closing first ends the session before the connection object is released.
			this.Close();
			if (_connection != null)
			{
				_connection.Dispose();
			}
		}
		#endregion
	}
}
