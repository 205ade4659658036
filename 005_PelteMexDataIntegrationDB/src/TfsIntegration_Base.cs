/*
 * Keeps one open database connection and at most one pending transaction, and hands out per-table
 * collection objects that build and run their SQL through it. The constructor opens the connection
 * through the abstract CreateConnection. Each collection is created lazily on first access and
 * cached, and receives this instance cast to TfsIntegration, so that cast fails at runtime unless
 * the concrete class is TfsIntegration or derives from it. CreateCommand attaches whatever
 * transaction is pending at that moment, so BeginTransaction must come before creating the
 * commands meant to run inside it. Naming of parameters is left to the subclass, and Close and
 * Dispose release the connection.
 */
using System;
using System.Data;


namespace PelteMex.Data.IntegrationDB {
  public abstract partial class TfsIntegration_Base : IDisposable {

		// -----------------------------------------------------------------------
    // Constructors
    // -----------------------------------------------------------------------
    protected TfsIntegration_Base() : this(true) {}
		
    /// <summary>
    /// With init false the connection is neither created nor opened, so a subclass must call
    /// InitConnection before any command or transaction is used; until then CreateCommand and
    /// BeginTransaction dereference a null _connection and throw NullReferenceException.
    /// </summary>
    protected TfsIntegration_Base(bool init) {
      if (init) {
        // This calls the abstract CreateConnection from the base constructor, so the override runs
        // before the derived constructor body and cannot rely on fields that body sets.
        InitConnection();
      }
    }
    
    // -----------------------------------------------------------------------
    // Internal properties/members/methods
    // -----------------------------------------------------------------------
		// connection
		private IDbConnection _connection;
    // transaction
		private IDbTransaction _transaction;
    
    // -----------------------------------------------------------------------
    // Public properties
    // -----------------------------------------------------------------------
    public IDbConnection Connection {
      // Null until InitConnection has run, for example when the instance was built with init
      // false.
      get { return _connection; }
    }

    /// <summary>
    /// Creates the connection and opens it at once, so every command built later by CreateCommand
    /// runs on an already open connection; nothing else in this class opens it.
    /// </summary>
    protected void InitConnection() {
      _connection = CreateConnection();
      _connection.Open();
    }
    
    /// <summary>
    /// Every read in the collections goes through here (GetAsArray, GetAsDataTable and MapRecords
    /// call _db.ExecuteReader), so an override changes how all of them execute; the caller owns and
    /// disposes the returned reader.
    /// </summary>
    protected internal virtual IDataReader ExecuteReader(IDbCommand command) {
      return command.ExecuteReader();
    }
    
    // -----------------------------------------------------------------------
    // Create collections
    // -----------------------------------------------------------------------
    // tbl_client_event
		private tbl_client_eventCollection _tbl_client_event;
    public tbl_client_eventCollection tbl_client_eventCollection {
      // The assignment inside the conditional both caches and returns the new collection, so the
      // first read creates it and every later read returns that same instance; the properties
      // below follow the same pattern.
      get { return (_tbl_client_event == null) ? _tbl_client_event = new tbl_client_eventCollection((TfsIntegration)this) : _tbl_client_event; }
    }
		
    // tbl_database
		private tbl_databaseCollection _tbl_database;
    public tbl_databaseCollection tbl_databaseCollection {
      get { return (_tbl_database == null) ? _tbl_database = new tbl_databaseCollection((TfsIntegration)this) : _tbl_database; }
    }
		
    // tbl_event_type
		private tbl_event_typeCollection _tbl_event_type;
    public tbl_event_typeCollection tbl_event_typeCollection {
      get { return (_tbl_event_type == null) ? _tbl_event_type = new tbl_event_typeCollection((TfsIntegration)this) : _tbl_event_type; }
    }
		
    // tbl_gss_group_membership
		private tbl_gss_group_membershipCollection _tbl_gss_group_membership;
    public tbl_gss_group_membershipCollection tbl_gss_group_membershipCollection {
      get { return (_tbl_gss_group_membership == null) ? _tbl_gss_group_membership = new tbl_gss_group_membershipCollection((TfsIntegration)this) : _tbl_gss_group_membership; }
    }
		
    // tbl_gss_groups
		private tbl_gss_groupsCollection _tbl_gss_groups;
    public tbl_gss_groupsCollection tbl_gss_groupsCollection {
      get { return (_tbl_gss_groups == null) ? _tbl_gss_groups = new tbl_gss_groupsCollection((TfsIntegration)this) : _tbl_gss_groups; }
    }
		
    // tbl_link
		private tbl_linkCollection _tbl_link;
    public tbl_linkCollection tbl_linkCollection {
      get { return (_tbl_link == null) ? _tbl_link = new tbl_linkCollection((TfsIntegration)this) : _tbl_link; }
    }
		
    // tbl_nodes
		private tbl_nodesCollection _tbl_nodes;
    public tbl_nodesCollection tbl_nodesCollection {
      get { return (_tbl_nodes == null) ? _tbl_nodes = new tbl_nodesCollection((TfsIntegration)this) : _tbl_nodes; }
    }
		
    // tbl_nodes_tombstone
		private tbl_nodes_tombstoneCollection _tbl_nodes_tombstone;
    public tbl_nodes_tombstoneCollection tbl_nodes_tombstoneCollection {
      get { return (_tbl_nodes_tombstone == null) ? _tbl_nodes_tombstone = new tbl_nodes_tombstoneCollection((TfsIntegration)this) : _tbl_nodes_tombstone; }
    }
		
    // tbl_notification
		private tbl_notificationCollection _tbl_notification;
    public tbl_notificationCollection tbl_notificationCollection {
      get { return (_tbl_notification == null) ? _tbl_notification = new tbl_notificationCollection((TfsIntegration)this) : _tbl_notification; }
    }
		
    // tbl_project_properties
		private tbl_project_propertiesCollection _tbl_project_properties;
    public tbl_project_propertiesCollection tbl_project_propertiesCollection {
      get { return (_tbl_project_properties == null) ? _tbl_project_properties = new tbl_project_propertiesCollection((TfsIntegration)this) : _tbl_project_properties; }
    }
		
    // tbl_projects
		private tbl_projectsCollection _tbl_projects;
    public tbl_projectsCollection tbl_projectsCollection {
      get { return (_tbl_projects == null) ? _tbl_projects = new tbl_projectsCollection((TfsIntegration)this) : _tbl_projects; }
    }
		
    // tbl_projects_tombstone
		private tbl_projects_tombstoneCollection _tbl_projects_tombstone;
    public tbl_projects_tombstoneCollection tbl_projects_tombstoneCollection {
      get { return (_tbl_projects_tombstone == null) ? _tbl_projects_tombstone = new tbl_projects_tombstoneCollection((TfsIntegration)this) : _tbl_projects_tombstone; }
    }
		
    // tbl_registration_extended_attributes
		private tbl_registration_extended_attributesCollection _tbl_registration_extended_attributes;
    public tbl_registration_extended_attributesCollection tbl_registration_extended_attributesCollection {
      get { return (_tbl_registration_extended_attributes == null) ? _tbl_registration_extended_attributes = new tbl_registration_extended_attributesCollection((TfsIntegration)this) : _tbl_registration_extended_attributes; }
    }
		
    // tbl_registry_entry
		private tbl_registry_entryCollection _tbl_registry_entry;
    public tbl_registry_entryCollection tbl_registry_entryCollection {
      get { return (_tbl_registry_entry == null) ? _tbl_registry_entry = new tbl_registry_entryCollection((TfsIntegration)this) : _tbl_registry_entry; }
    }
		
    // tbl_security_acls
		private tbl_security_aclsCollection _tbl_security_acls;
    public tbl_security_aclsCollection tbl_security_aclsCollection {
      get { return (_tbl_security_acls == null) ? _tbl_security_acls = new tbl_security_aclsCollection((TfsIntegration)this) : _tbl_security_acls; }
    }
		
    // tbl_security_actions
		private tbl_security_actionsCollection _tbl_security_actions;
    public tbl_security_actionsCollection tbl_security_actionsCollection {
      get { return (_tbl_security_actions == null) ? _tbl_security_actions = new tbl_security_actionsCollection((TfsIntegration)this) : _tbl_security_actions; }
    }
		
    // tbl_security_identity_cache
		private tbl_security_identity_cacheCollection _tbl_security_identity_cache;
    public tbl_security_identity_cacheCollection tbl_security_identity_cacheCollection {
      get { return (_tbl_security_identity_cache == null) ? _tbl_security_identity_cache = new tbl_security_identity_cacheCollection((TfsIntegration)this) : _tbl_security_identity_cache; }
    }
		
    // tbl_security_ismember_cache
		private tbl_security_ismember_cacheCollection _tbl_security_ismember_cache;
    public tbl_security_ismember_cacheCollection tbl_security_ismember_cacheCollection {
      get { return (_tbl_security_ismember_cache == null) ? _tbl_security_ismember_cache = new tbl_security_ismember_cacheCollection((TfsIntegration)this) : _tbl_security_ismember_cache; }
    }
		
    // tbl_security_membership_cache
		private tbl_security_membership_cacheCollection _tbl_security_membership_cache;
    public tbl_security_membership_cacheCollection tbl_security_membership_cacheCollection {
      get { return (_tbl_security_membership_cache == null) ? _tbl_security_membership_cache = new tbl_security_membership_cacheCollection((TfsIntegration)this) : _tbl_security_membership_cache; }
    }
		
    // tbl_security_objects
		private tbl_security_objectsCollection _tbl_security_objects;
    public tbl_security_objectsCollection tbl_security_objectsCollection {
      get { return (_tbl_security_objects == null) ? _tbl_security_objects = new tbl_security_objectsCollection((TfsIntegration)this) : _tbl_security_objects; }
    }
		
    // tbl_security_permission_cache
		private tbl_security_permission_cacheCollection _tbl_security_permission_cache;
    public tbl_security_permission_cacheCollection tbl_security_permission_cacheCollection {
      get { return (_tbl_security_permission_cache == null) ? _tbl_security_permission_cache = new tbl_security_permission_cacheCollection((TfsIntegration)this) : _tbl_security_permission_cache; }
    }
		
    // tbl_security_projects
		private tbl_security_projectsCollection _tbl_security_projects;
    public tbl_security_projectsCollection tbl_security_projectsCollection {
      get { return (_tbl_security_projects == null) ? _tbl_security_projects = new tbl_security_projectsCollection((TfsIntegration)this) : _tbl_security_projects; }
    }
		
    // tbl_security_updatelock
		private tbl_security_updatelockCollection _tbl_security_updatelock;
    public tbl_security_updatelockCollection tbl_security_updatelockCollection {
      get { return (_tbl_security_updatelock == null) ? _tbl_security_updatelock = new tbl_security_updatelockCollection((TfsIntegration)this) : _tbl_security_updatelock; }
    }
		
    // tbl_sequence_ids
		private tbl_sequence_idsCollection _tbl_sequence_ids;
    public tbl_sequence_idsCollection tbl_sequence_idsCollection {
      get { return (_tbl_sequence_ids == null) ? _tbl_sequence_ids = new tbl_sequence_idsCollection((TfsIntegration)this) : _tbl_sequence_ids; }
    }
		
    // tbl_server_status
		private tbl_server_statusCollection _tbl_server_status;
    public tbl_server_statusCollection tbl_server_statusCollection {
      get { return (_tbl_server_status == null) ? _tbl_server_status = new tbl_server_statusCollection((TfsIntegration)this) : _tbl_server_status; }
    }
		
    // tbl_service_interface
		private tbl_service_interfaceCollection _tbl_service_interface;
    public tbl_service_interfaceCollection tbl_service_interfaceCollection {
      get { return (_tbl_service_interface == null) ? _tbl_service_interface = new tbl_service_interfaceCollection((TfsIntegration)this) : _tbl_service_interface; }
    }
		
    // tbl_subscription
		private tbl_subscriptionCollection _tbl_subscription;
    public tbl_subscriptionCollection tbl_subscriptionCollection {
      get { return (_tbl_subscription == null) ? _tbl_subscription = new tbl_subscriptionCollection((TfsIntegration)this) : _tbl_subscription; }
    }
		
    // tbl_tmp_security_acls
		private tbl_tmp_security_aclsCollection _tbl_tmp_security_acls;
    public tbl_tmp_security_aclsCollection tbl_tmp_security_aclsCollection {
      get { return (_tbl_tmp_security_acls == null) ? _tbl_tmp_security_acls = new tbl_tmp_security_aclsCollection((TfsIntegration)this) : _tbl_tmp_security_acls; }
    }
		
    // tbl_tmp_security_deleted_identities
		private tbl_tmp_security_deleted_identitiesCollection _tbl_tmp_security_deleted_identities;
    public tbl_tmp_security_deleted_identitiesCollection tbl_tmp_security_deleted_identitiesCollection {
      get { return (_tbl_tmp_security_deleted_identities == null) ? _tbl_tmp_security_deleted_identities = new tbl_tmp_security_deleted_identitiesCollection((TfsIntegration)this) : _tbl_tmp_security_deleted_identities; }
    }
		
    // tbl_tmp_security_identities
		private tbl_tmp_security_identitiesCollection _tbl_tmp_security_identities;
    public tbl_tmp_security_identitiesCollection tbl_tmp_security_identitiesCollection {
      get { return (_tbl_tmp_security_identities == null) ? _tbl_tmp_security_identities = new tbl_tmp_security_identitiesCollection((TfsIntegration)this) : _tbl_tmp_security_identities; }
    }
		
    // Templates
		private TemplatesCollection _templates;
    public TemplatesCollection TemplatesCollection {
      get { return (_templates == null) ? _templates = new TemplatesCollection((TfsIntegration)this) : _templates; }
    }
		
    
    // -----------------------------------------------------------------------
    // Parameters
    // -----------------------------------------------------------------------
    internal IDbDataParameter AddParameter(IDbCommand cmd, string paramName, DbType dbType, object value) {
      // The parameter is created by the command itself, so its concrete type matches the provider
      // behind the connection.
      IDbDataParameter param = cmd.CreateParameter();
      // The SQL text the collections build embeds CreateSqlParameterName(name), while the
      // parameter object is named with CreateCollectionParameterName(name); a subclass must make
      // both map one base name, such as "Sid", to names the provider binds together.
      param.ParameterName = CreateCollectionParameterName(paramName);
      param.DbType = dbType;
      // ADO.NET sends SQL NULL only for DBNull.Value, so a null value is converted here; callers
      // may pass null or DBNull.Value with the same effect.
      param.Value = (value == null) ? DBNull.Value : value;
      // Parameters are added in call order; with a provider that binds by position this order must
      // match the placeholders, which is why the collection's Update adds Used first (SET clause)
      // and then SpId and Sid (WHERE clause).
      cmd.Parameters.Add(param);
      return param;
    }  
    

    protected abstract IDbConnection CreateConnection();

    /// <summary>
    /// Protected internal so collection classes can build placeholder text for their SQL strings.
    /// </summary>
    protected internal abstract string CreateSqlParameterName(string paramName);

    protected abstract string CreateCollectionParameterName(string baseParamName);

    // -----------------------------------------------------------------------
    // Transactions
    // -----------------------------------------------------------------------
    /// <summary>
		/// Starts a new transaction.
		/// </summary>
		/// <returns>Newly started transaction object.</returns>
		public IDbTransaction BeginTransaction() {
			// Throws InvalidOperationException if a transaction is already pending, so
			// transactions do not nest on one instance.
			CheckTransactionState(false);
			// Stored in the field so that CreateCommand attaches it to every command created from
			// now until commit or rollback.
			_transaction = _connection.BeginTransaction();
			// Committing or rolling back through this returned object rather than
			// CommitTransaction or RollbackTransaction leaves _transaction set, so a later
			// BeginTransaction would throw "Transaction is already open."
			return _transaction;
		}

		/// <summary>
		/// Starts a new transaction.
		/// </summary>
		/// <param name="isolationLevel">The isolation level of the transaction.</param>
		/// <returns>Newly started transaction object.</returns>
		public IDbTransaction BeginTransaction(IsolationLevel isolationLevel) {
			// Same rule as the parameterless overload; only the isolation level passed to the
			// provider differs.
			CheckTransactionState(false);
			_transaction = _connection.BeginTransaction(isolationLevel);
			return _transaction;
		}

		/// <summary>
		/// Commits the database transaction.
		/// </summary>
		public void CommitTransaction() {
			// Throws InvalidOperationException when no transaction is pending, for example on a
			// second commit.
			CheckTransactionState(true);
			_transaction.Commit();
			// Cleared only after Commit returns; if Commit throws, the field stays set and
			// RollbackTransaction can still be called. Once cleared, new commands are created
			// without a transaction and BeginTransaction may be called again.
			_transaction = null;
		}

		/// <summary>
		/// Rolls back a transaction from a pending state.
		/// </summary>
		public void RollbackTransaction() {
			CheckTransactionState(true);
			_transaction.Rollback();
			// Cleared after the rollback so the next BeginTransaction passes its state check.
			_transaction = null;
		}

		/// <summary>
		/// Checks the state of the current transaction.
		/// </summary>
		/// <param name="mustBeOpen">State of the transaction.</param>
		/// <exception cref="InvalidOperationException">The transaction is not in the correct state.</exception>
		private void CheckTransactionState(bool mustBeOpen) {
			// mustBeOpen true requires a pending transaction (commit, rollback); false requires
			// none (begin).
			if (mustBeOpen) {
				if (_transaction == null) {
					throw new InvalidOperationException("Transaction is not open.");
				}
			}
			else {
				if (_transaction != null) {
					throw new InvalidOperationException("Transaction is already open.");
				}
			}
		}

		// -----------------------------------------------------------------------
    // Commands
    // -----------------------------------------------------------------------
    /// <summary>
		/// Creates a new command for the current connection.
		/// </summary>
		/// <param name="sqlText">Command text.</param>
		/// <returns>Newly created command object.</returns>
		internal IDbCommand CreateCommand(string sqlText) {
			return CreateCommand(sqlText, false);
		}

		/// <summary>
		/// Creates a new command for the current connection.
		/// </summary>
		/// <param name="sqlText">Command text.</param>
		/// <param name="procedure">True if the command is referring to a stored procedure, false otherwise.</param>
		/// <returns>Newly created command object.</returns>
		internal IDbCommand CreateCommand(string sqlText, bool procedure) {
			// The command is bound to the connection held by this instance, so _connection must
			// already exist.
			IDbCommand result = _connection.CreateCommand();
			result.CommandText = sqlText;
			// Assigned even when null, so a command built while no transaction is pending runs
			// outside any transaction, and a command built before BeginTransaction keeps no
			// transaction even if it runs afterwards.
			result.Transaction = _transaction;
			if (procedure) {
				// Without the flag the provider's default command type is left in place and
				// sqlText is sent as it is.
				result.CommandType = CommandType.StoredProcedure;
			}
			return result;
		}

    /// <summary>
		/// Closes the connection for this database instance.
		/// </summary>
		public virtual void Close() {
			// The null check covers an instance built with init false whose connection was never
			// created.
			if (_connection != null) {
				_connection.Close();
			}
		}
		
		/// <summary>
		/// Closes and disposed this database instance.
		/// </summary>
		public virtual void Dispose() {
			// A pending transaction is neither committed nor rolled back here, and _transaction
			// keeps its reference.
			Close();
			if (_connection != null) {
				// Disposed after Close, so Dispose can follow an explicit Close without trouble in
				// the shown code.
				_connection.Dispose();
			}
		}

  }
}
