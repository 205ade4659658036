/*
 * Owns one database connection and at most one pending transaction, and hands out table-specific
 * collection objects that build and run their commands through it. A concrete subclass supplies
 * the connection and the parameter-naming rules, and the base constructor opens the connection
 * unless told not to. Each collection is created on first access and cached, and it receives this
 * object so that its commands share the same connection. CreateCommand attaches whatever
 * transaction is open at that moment, so BeginTransaction must come before creating the commands
 * meant to run inside it. CommitTransaction or RollbackTransaction then ends the transaction.
 */
using System;
using System.Data;

namespace PelteMex.Data.ManagementDB
{

	public abstract class TFSDB_Base : IDisposable
	{

		/// <summary>
		/// Set only by InitConnection; if the constructor was given init false, it stays null until
		/// the subclass calls InitConnection itself.
		/// </summary>
		private IDbConnection _connection;
		/// <summary>
		/// The single open transaction, or null. CreateCommand copies it into each new command, and
		/// Commit/Rollback reset it to null so that another transaction can begin.
		/// </summary>
		private IDbTransaction _transaction;
		
		
		/// <summary>
		/// Lazily created collection wrappers, one per table; each stays null until its property is
		/// first read.
		/// </summary>
		private DatabasesCollection _databases;
		private Event_TypeCollection _event_Type;
		private Extended_AttributesCollection _extended_Attributes;
		private LinksCollection _links;
		private Node_RelationshipCollection _node_Relationship;
		private NodesCollection _nodes;
		private Objects_SecurityCollection _objects_Security;
		private PermissionsCollection _permissions;
		private Project_PropertiesCollection _project_Properties;
		private ProjectsCollection _projects;
		private Projects_SecurityCollection _projects_Security;
		private Registry_EntryCollection _registry_Entry;
		private Server_StatusCollection _server_Status;
		private Service_InterfacesCollection _service_Interfaces;
		private SubscriptionCollection _subscription;
		private TemplatesCollection _templates;
		private TransactionsCollection _transactions;
		private WorkItemCollection _workItem;
		private WorkItemFilesUsedCollection _workItemFilesUsed;
		private WorkItemLayoutCollection _workItemLayout;
		private WorkItemLayoutPairsCollection _workItemLayoutPairs;
		private WorkItemLayoutPropertiesCollection _workItemLayoutProperties;
		private WorkItemTextDefinitionsCollection _workItemTextDefinitions;
		
		/// <summary>
		/// Called from InitConnection; the returned connection is opened immediately, and this
		/// object later closes and disposes it.
		/// </summary>
		protected abstract IDbConnection CreateConnection();

		protected TFSDB_Base()
			: this(true) 
		{
		}

		/// <summary>
		/// Passing false skips opening, so the subclass must call InitConnection before any command
		/// is created, because CreateCommand and BeginTransaction dereference the connection field.
		/// </summary>
		protected TFSDB_Base(bool init)
		{
			if (init) InitConnection();
		}

		protected void InitConnection()
		{
			_connection = CreateConnection();
			_connection.Open();
		}

		/// <summary>
		/// Virtual hook through which the collection classes run their readers, so a subclass can
		/// change how every query reader is produced.
		/// </summary>
		protected internal virtual IDataReader ExecuteReader(IDbCommand command)
		{
			return command.ExecuteReader();
		}

		protected internal abstract string CreateSqlParameterName(string paramName);

		protected abstract string CreateCollectionParameterName(string baseParamName);

		/// <summary>
		/// Builds a typed parameter whose name comes from CreateCollectionParameterName. A null
		/// value is replaced by DBNull.Value, so the provider sends a database NULL.
		/// </summary>
		internal IDbDataParameter AddParameter(IDbCommand cmd, string paramName, DbType dbType, object value)
		{
			IDbDataParameter param = cmd.CreateParameter();
			param.ParameterName = CreateCollectionParameterName(paramName);
			param.DbType = dbType;
			param.Value = (null == value) ? DBNull.Value : value;
			cmd.Parameters.Add(param);
			return param;
		}

		public IDbConnection Connection 
		{
			get { return _connection; }
		}

		/// <summary>
		/// Every collection property follows this pattern: create on first read, cache, and pass
		/// this object cast to TFSDB. The runtime instance must therefore be a TFSDB or derive from
		/// it, or the cast throws InvalidCastException.
		/// </summary>
		public DatabasesCollection DatabasesCollection
		{
			get
			{ 
				if (_databases == null)
				{
					_databases = new DatabasesCollection((TFSDB)this);
				}
				return _databases;
			}
		}

		public Event_TypeCollection Event_TypeCollection
		{
			get
			{ 
				if (_event_Type == null)
				{
					_event_Type = new Event_TypeCollection((TFSDB)this);
				}
				return _event_Type;
			}
		}

		public Extended_AttributesCollection Extended_AttributesCollection
		{
			get
			{ 
				if (_extended_Attributes == null)
				{
					_extended_Attributes = new Extended_AttributesCollection((TFSDB)this);
				}
				return _extended_Attributes;
			}
		}

		public LinksCollection LinksCollection
		{
			get
			{ 
				if (_links == null)
				{
					_links = new LinksCollection((TFSDB)this);
				}
				return _links;
			}
		}

		public Node_RelationshipCollection Node_RelationshipCollection
		{
			get
			{ 
				if (_node_Relationship == null)
				{
					_node_Relationship = new Node_RelationshipCollection((TFSDB)this);
				}
				return _node_Relationship;
			}
		}

		public NodesCollection NodesCollection
		{
			get
			{ 
				if (_nodes == null)
				{
					_nodes = new NodesCollection((TFSDB)this);
				}
				return _nodes;
			}
		}

		public Objects_SecurityCollection Objects_SecurityCollection
		{
			get
			{ 
				if (_objects_Security == null)
				{
					_objects_Security = new Objects_SecurityCollection((TFSDB)this);
				}
				return _objects_Security;
			}
		}

		public PermissionsCollection PermissionsCollection
		{
			get
			{ 
				if (_permissions == null)
				{
					_permissions = new PermissionsCollection((TFSDB)this);
				}
				return _permissions;
			}
		}

		public Project_PropertiesCollection Project_PropertiesCollection
		{
			get
			{ 
				if (_project_Properties == null)
				{
					_project_Properties = new Project_PropertiesCollection((TFSDB)this);
				}
				return _project_Properties;
			}
		}

		public ProjectsCollection ProjectsCollection
		{
			get
			{ 
				if (_projects == null)
				{
					_projects = new ProjectsCollection((TFSDB)this);
				}
				return _projects;
			}
		}

		public Projects_SecurityCollection Projects_SecurityCollection
		{
			get
			{ 
				if (_projects_Security == null)
				{
					_projects_Security = new Projects_SecurityCollection((TFSDB)this);
				}
				return _projects_Security;
			}
		}

		public Registry_EntryCollection Registry_EntryCollection
		{
			get
			{ 
				if (_registry_Entry == null)
				{
					_registry_Entry = new Registry_EntryCollection((TFSDB)this);
				}
				return _registry_Entry;
			}
		}

		public Server_StatusCollection Server_StatusCollection
		{
			get
			{ 
				if (_server_Status == null)
				{
					_server_Status = new Server_StatusCollection((TFSDB)this);
				}
				return _server_Status;
			}
		}

		public Service_InterfacesCollection Service_InterfacesCollection
		{
			get
			{ 
				if (_service_Interfaces == null)
				{
					_service_Interfaces = new Service_InterfacesCollection((TFSDB)this);
				}
				return _service_Interfaces;
			}
		}

		public SubscriptionCollection SubscriptionCollection
		{
			get
			{ 
				if (_subscription == null)
				{
					_subscription = new SubscriptionCollection((TFSDB)this);
				}
				return _subscription;
			}
		}

		public TemplatesCollection TemplatesCollection
		{
			get
			{ 
				if (_templates == null)
				{
					_templates = new TemplatesCollection((TFSDB)this);
				}
				return _templates;
			}
		}

		public TransactionsCollection TransactionsCollection
		{
			get
			{ 
				if (_transactions == null)
				{
					_transactions = new TransactionsCollection((TFSDB)this);
				}
				return _transactions;
			}
		}

		public WorkItemCollection WorkItemCollection
		{
			get
			{ 
				if (_workItem == null)
				{
					_workItem = new WorkItemCollection((TFSDB)this);
				}
				return _workItem;
			}
		}

		public WorkItemFilesUsedCollection WorkItemFilesUsedCollection
		{
			get
			{ 
				if (_workItemFilesUsed == null)
				{
					_workItemFilesUsed = new WorkItemFilesUsedCollection((TFSDB)this);
				}
				return _workItemFilesUsed;
			}
		}

		public WorkItemLayoutCollection WorkItemLayoutCollection
		{
			get
			{ 
				if (_workItemLayout == null)
				{
					_workItemLayout = new WorkItemLayoutCollection((TFSDB)this);
				}
				return _workItemLayout;
			}
		}

		public WorkItemLayoutPairsCollection WorkItemLayoutPairsCollection
		{
			get
			{ 
				if (_workItemLayoutPairs == null)
				{
					_workItemLayoutPairs = new WorkItemLayoutPairsCollection((TFSDB)this);
				}
				return _workItemLayoutPairs;
			}
		}

		public WorkItemLayoutPropertiesCollection WorkItemLayoutPropertiesCollection
		{
			get
			{ 
				if (_workItemLayoutProperties == null)
				{
					_workItemLayoutProperties = new WorkItemLayoutPropertiesCollection((TFSDB)this);
				}
				return _workItemLayoutProperties;
			}
		}

		public WorkItemTextDefinitionsCollection WorkItemTextDefinitionsCollection
		{
			get
			{ 
				if (_workItemTextDefinitions == null)
				{
					_workItemTextDefinitions = new WorkItemTextDefinitionsCollection((TFSDB)this);
				}
				return _workItemTextDefinitions;
			}
		}

		/// <summary>
		/// Only one transaction may be open at a time; a second call before commit or rollback
		/// throws InvalidOperationException.
		/// </summary>
		public IDbTransaction BeginTransaction()
		{
			CheckTransactionState(false);
			_transaction = _connection.BeginTransaction();
			return _transaction;
		}
		
		public IDbTransaction BeginTransaction(IsolationLevel isolationLevel)
		{
			CheckTransactionState(false);
			_transaction = _connection.BeginTransaction(isolationLevel);
			return _transaction;
		}
		

		/// <summary>
		/// The field is cleared only after Commit returns, so if Commit throws, the transaction
		/// stays recorded and RollbackTransaction can still be called.
		/// </summary>
		public void CommitTransaction()
		{
			CheckTransactionState(true);
			_transaction.Commit();
			_transaction = null;
		}

		public void RollbackTransaction()
		{
			CheckTransactionState(true);
			_transaction.Rollback();
			_transaction = null;
		}

		/// <summary>
		/// mustBeOpen true requires an open transaction (commit/rollback path), and false requires
		/// none (begin path); each mismatch throws InvalidOperationException.
		/// </summary>
		private void CheckTransactionState(bool mustBeOpen)
		{
			if (mustBeOpen)
			{
				if (_transaction == null)
				{
					throw new InvalidOperationException("Transaction is not open.");
				}
			}
			else
			{
				if (_transaction != null)
				{
					throw new InvalidOperationException("Transaction is already open.");
				}
			}
		}

		internal IDbCommand CreateCommand(string sqlText)
		{
			return CreateCommand(sqlText, false);
		}

		/// <summary>
		/// Attaches the current transaction, which is null when none is open. procedure true makes
		/// sqlText the name of a stored procedure rather than SQL text.
		/// </summary>
		internal IDbCommand CreateCommand(string sqlText, bool procedure)
		{
			IDbCommand cmd = _connection.CreateCommand();
			cmd.CommandText = sqlText;
			cmd.Transaction = _transaction;
			if (procedure) cmd.CommandType = CommandType.StoredProcedure;
			return cmd;
		}

		/// <summary>
		/// Closes but keeps the connection object; Dispose calls this first and then disposes the
		/// connection.
		/// </summary>
		public virtual void Close()
		{
			if (_connection != null)
			{
				_connection.Close();
			}
		}

		public virtual void Dispose()
		{
			Close();
			if (_connection != null)
			{
				_connection.Dispose();
			}
		}

	}
}
