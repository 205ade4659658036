/*
 * Owns one open database connection and at most one pending transaction, and hands out commands
 * already bound to both. A subclass supplies the provider through CreateConnection and the two
 * parameter-name hooks. The connection is opened either by the constructor or by a later
 * InitConnection call, and it must be open before any command, transaction or AttachmentCollection
 * is used. Transactions go Begin, then Commit or Rollback, and each of those two clears the stored
 * transaction so a new one can start. Dispose closes the connection and then disposes it.
 */
using System;
using System.Data;

namespace PelteMex.Data.WorkItemDB
{
public abstract class TfsWorkItemTrackingAttachment_Base : IDisposable
{        
    private IDbConnection _connection;
    private IDbTransaction _transaction;
    private AttachmentCollection _attachments;

    protected abstract IDbConnection CreateConnection();
    
    // This is the text that should be prepended to every parameter name param.
    // This is likely to be '@' for sql server and ':' for oracle
    protected internal abstract string CreateSqlParameterName( string paramName );
    protected abstract string CreateCollectionParameterName( string baseParamName );


    /// <summary>
    /// Initializes a new instance of the TfsWorkItemTrackingAttachment_Base class.
    /// </summary>
    protected TfsWorkItemTrackingAttachment_Base() : this(true)
    {
    }

    /// <summary>
    /// With init false, the subclass must call InitConnection itself once the state its
    /// CreateConnection needs has been set.
    /// </summary>
    protected TfsWorkItemTrackingAttachment_Base(bool init)
    {
        if( init )
        {
            InitConnection();
        }
    }

    protected void InitConnection()
    {
        _connection = CreateConnection();

        _connection.Open();
    }

    protected internal virtual IDataReader ExecuteReader( IDbCommand command )
    {
        return command.ExecuteReader();
    }

    internal IDbDataParameter AddParameter( IDbCommand cmd, string paramName, DbType dbType, object value )
    {
        IDbDataParameter param = cmd.CreateParameter();

        // This uses the collection-name hook rather than CreateSqlParameterName, so it must yield
        // the same name the SQL text was built with; in the SQL Server subclass both hooks add
        // '@'.
        param.ParameterName = CreateCollectionParameterName( paramName );
        param.DbType = dbType;
        // A null value is sent as DBNull.Value, so the provider writes SQL NULL.
        param.Value = (value == null ? DBNull.Value : value);

        cmd.Parameters.Add( param );

        return param;
    }

    public IDbConnection Connection
    {
        get { return _connection; }
    }

    public AttachmentCollection AttachmentCollection
    {
        get
        {
            // Created on first access and reused afterwards; the cast requires this instance to be
            // a TfsWorkItemTrackingAttachment and throws otherwise.
            if( _attachments == null)
            {
                _attachments = new AttachmentCollection((TfsWorkItemTrackingAttachment) this);
            }
            return _attachments;
        }
    }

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
    /// Enforces the single-transaction rule: Begin needs none to be open, while Commit and Rollback
    /// need one, and breaking the rule throws InvalidOperationException.
    /// </summary>
    private void CheckTransactionState(bool mustBeOpen)
    {
        if( mustBeOpen )
        {
            if( _transaction == null )
            {
                throw new System.InvalidOperationException("Transaction is not open.");
            }
        }
        else
        {
            if( _transaction != null )
            {
                throw new System.InvalidOperationException("Transaction is already open.");
            }
        }
    }

    internal IDbCommand CreateCommand(string sqlText)
    {
        return CreateCommand(sqlText, false);
    }
    
    internal IDbCommand CreateCommand( 
        string sqlText,
        bool procedure)
    {
        IDbCommand cmd = _connection.CreateCommand();
        cmd.CommandText = sqlText;
        // Enlists each new command in the current transaction, or in none when it is null; a
        // command created before BeginTransaction keeps the value it was given.
        cmd.Transaction = _transaction;
        if( procedure )
        {
            cmd.CommandType = CommandType.StoredProcedure;
        }
        return cmd;
    }

    public virtual void Close()
    {
        if( _connection != null )
        {
            _connection.Close();
        }
    }

    public virtual void Dispose()
    {
        Close();
        
        if( _connection != null )
        {
            _connection.Dispose();
        }
    }
} // end of class
}
