using System;
using System.Collections;
using System.Data;
using System.Data.SqlTypes;
using System.Text;

namespace PelteMex.Data.CodeDB
{
  /// <summary>
  /// The base class for <see cref="tbl_PendingChangeCollection"/> that
  /// carries the majority of it's public methods and the
  /// table definition.
  /// </summary>
  public abstract class tbl_PendingChangeCollection_Base
  {

    public const string PendingChangeIdColumnName = "PendingChangeId";

    public const string WorkspaceIdColumnName = "WorkspaceId";

    public const string TargetParentPathColumnName = "TargetParentPath";

    public const string TargetChildItemColumnName = "TargetChildItem";

    public const string TargetServerItemColumnName = "TargetServerItem";

    public const string ItemIdColumnName = "ItemId";

    public const string VersionFromColumnName = "VersionFrom";

    public const string PendingCommandColumnName = "PendingCommand";

    public const string CreationDateColumnName = "CreationDate";

    public const string ItemTypeColumnName = "ItemType";

    public const string EncodingColumnName = "Encoding";

    public const string LockStatusColumnName = "LockStatus";

    public const string FileIdColumnName = "FileId";

    public const string BranchFromIdColumnName = "BranchFromId";

    public const string BranchFromVersionColumnName = "BranchFromVersion";

    public const string TempFileIdColumnName = "TempFileId";

    public const string CommittedServerItemColumnName = "CommittedServerItem";

    public const string IsPushedColumnName = "IsPushed";

    private TfsVersionControl _db;

    public tbl_PendingChangeCollection_Base(TfsVersionControl db)
    {
      _db = db;
    }

    protected TfsVersionControl Database
    {
      get { return _db; }
    }

    /// <summary>
    /// Retrieves all records of <see cref="tbl_PendingChangeRow"/>.
    /// </summary>
    /// <returns>
    /// <see cref="tbl_PendingChangeRow"/>[]
    /// </returns>
    public virtual tbl_PendingChangeRow[] GetAll()
    {
      return MapRecords(CreateGetAllCommand());
    }


    /// <summary>
    /// Retrieves all records of <see cref="tbl_PendingChangeRow"/> as a <see cref="System.Data.DataTable"/>.
    /// </summary>
    /// <returns>
    /// <see cref="System.Data.DataTable"/>
    /// </returns>
    public virtual System.Data.DataTable GetAllAsDataTable()
    {
      return MapRecordsToDataTable(CreateGetAllCommand());
    }


    /// <summary>
    /// Creates the <see cref="System.Data.IDbCommand"/> for retrieving all records.
    /// </summary>
    /// <returns>
    /// <see cref="System.Data.IDbCommand"/>
    /// </returns>
    protected virtual IDbCommand CreateGetAllCommand()
    {
      return CreateGetCommand(null, null);
    }


    /// <summary>
    /// Retrieves one instance of <see cref="tbl_PendingChangeRow"/> where
    /// <paramref name="whereSql"/> is the unprefixed filter criteria,
    /// e.g. <c>Name = @Name</c>.
    /// </summary>
    /// <param name="whereSql">
    /// The SQL WHERE clause to retrieve a list by. Do not include the <b>WHERE</b> keyword.
    /// </param>
    /// <returns>
    /// <see cref="tbl_PendingChangeRow"/>
    /// </returns>
    public tbl_PendingChangeRow GetRow(string whereSql)
    {
      // The lookup reads at most one row (length 1), and -1 means no total count is asked for.
      int totalRecordCount = -1;
      tbl_PendingChangeRow[] arr
        = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);

      // Returns null when nothing matches, instead of throwing.
      if (arr.Length == 0)
      {
        return null;
      }

      return arr[0];
    }


    /// <summary>
    /// Retrieves an array of <see cref="tbl_PendingChangeRow"/> and
    /// assigns it the sort order you specify. The default sort order is to
    /// return all records in the order they appear in the database. The
    /// search criteria is specified by <paramref name="whereSql"/>, and assigns
    /// the specified <paramref name="orderBySql"/> criteria.
    /// </summary>
    /// <param name="whereSql">
    /// The SQL WHERE clause to retrieve a list by. Do not include the <b>WHERE</b> keyword.
    /// </param>
    /// <param name="orderBySql">
    /// The SQL ORDER BY clause specifying the order that records will be returned.
    /// Do not include the <b>ORDER BY</b> keyword.
    /// </param>
    /// <returns>
    /// <see cref="tbl_PendingChangeRow"/>[]
    /// </returns>
    public tbl_PendingChangeRow[] GetAsArray(string whereSql, string orderBySql)
    {
      int totalRecordCount = -1;
      // Using int.MaxValue for length means no upper limit on rows, so the whole result is
      // returned.
      return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
    }


    /// <summary>
    /// Retrieves a filtered and sorted array of <see cref="tbl_PendingChangeRow"/>.
    /// The search criteria is specified by <paramref name="whereSql"/>,,
    /// and assigns the specified <paramref name="orderBySql"/> criteria.
    /// The <paramref name="startIndex"/> and <paramref name="length"/> tells which
    /// ranges of reocrds to return, these parameters are often used with paging logic.
    /// </summary>
    /// <param name="whereSql">
    /// The SQL WHERE clause to retrieve a list by. Do not include the <b>WHERE</b> keyword.
    /// </param>
    /// <param name="orderBySql">
    /// The SQL ORDER BY clause specifying the order that records will be returned.
    /// Do not include the <b>ORDER BY</b> keyword.
    /// </param>
    /// <param name="startIndex">
    /// Specifies the starting position, often used in paging logic. Default value: <c>0</c>.
    /// </param>
    /// <param name="length">
    /// Specifies the number of records to get. Default value: <c>int.MaxValue</c>.
    /// </param>
    /// <param name="totalRecordCount">
    /// Returns the total number of available records, often used with paging logic.
    /// </param>
    /// <returns>
    /// <see cref="tbl_PendingChangeRow"/>[]
    /// </returns>
    public virtual tbl_PendingChangeRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
    {
      // The reader is disposed when the method returns, so all rows are read into the array before
      // the using block ends.
      using (System.Data.IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
      {
        return MapRecords(reader, startIndex, length, ref totalRecordCount);
      }
    }


    /// <summary>
    /// Retrieves a filtered and sorted <see cref="System.Data.DataTable"/> of <see cref="tbl_PendingChangeRow"/>.
    /// The search criteria is specified by <paramref name="whereSql"/>,,
    /// and assigns the specified <paramref name="orderBySql"/> criteria.
    /// </summary>
    /// <param name="whereSql">
    /// The SQL WHERE clause to retrieve a list by. Do not include the <b>WHERE</b> keyword.
    /// </param>
    /// <param name="orderBySql">
    /// The SQL ORDER BY clause specifying the order that records will be returned.
    /// Do not include the <b>ORDER BY</b> keyword.
    /// </param>
    /// <returns>
    /// <see cref="System.Data.DataTable"/>
    /// </returns>
    public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql)
    {
      int totalRecordCount = -1;
      return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
    }

    /// <summary>
    /// Fills a <see cref="System.Data.DataTable"/> with a filtered and sorted <see cref="System.Data.DataTable"/> of <see cref="tbl_PendingChangeRow"/>.
    /// The search criteria is specified by <paramref name="whereSql"/>,,
    /// and assigns the specified <paramref name="orderBySql"/> criteria.
    /// The <paramref name="startIndex"/> and <paramref name="length"/> tells which
    /// ranges of reocrds to return, these parameters are often used with paging logic.
    /// </summary>
    /// <param name="whereSql">
    /// The SQL WHERE clause to retrieve a list by. Do not include the <b>WHERE</b> keyword.
    /// </param>
    /// <param name="orderBySql">
    /// The SQL ORDER BY clause specifying the order that records will be returned.
    /// Do not include the <b>ORDER BY</b> keyword.
    /// </param>
    /// <param name="startIndex">
    /// Specifies the starting position, often used in paging logic. Default value: <c>0</c>.
    /// </param>
    /// <param name="length">
    /// Specifies the number of records to get. Default value: <c>int.MaxValue</c>.
    /// </param>
    /// <param name="totalRecordCount">
    /// Returns the total number of available records, often used with paging logic.
    /// </param>
    /// <returns>
    /// <see cref="System.Data.DataTable"/>
    /// </returns>
    public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
    {
      using (System.Data.IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
      {
        return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
      }
    }


    /// <summary>
    /// Creates a command for selecting <see cref="tbl_PendingChangeRow"/> records.
    /// </summary>
    /// <param name="whereSql">
    /// The SQL WHERE clause to retrieve a list by. Do not include the <b>WHERE</b> keyword.
    /// </param>
    /// <param name="orderBySql">
    /// The SQL ORDER BY clause specifying the order that records will be returned.
    /// Do not include the <b>ORDER BY</b> keyword.
    /// </param>
    /// <returns>
    /// <see cref="System.Data.IDbCommand"/>
    /// </returns>
    protected virtual System.Data.IDbCommand CreateGetCommand(string whereSql, string orderBySql)
    {
      string sql = "SELECT * FROM [dbo].[tbl_PendingChange]";


      // whereSql and orderBySql are appended as raw text. Only values bound through AddParameter
      // are passed as parameters.
      if ( whereSql != null && 0 < whereSql.Length )
      {
        sql += " WHERE " + whereSql;
      }

      if ( orderBySql != null && 0 < orderBySql.Length )
      {
        sql += " ORDER BY " + orderBySql;
      }

      return _db.CreateCommand(sql);
    }


    /// <summary>
    /// Retrieves one instance of <see cref="tbl_PendingChangeRow"/> based on
    /// its primary key.
    /// </summary>
    public virtual tbl_PendingChangeRow GetByPrimaryKey(int workspaceId, string targetParentPath, string targetChildItem)
    {
      // The row is identified by the composite key of WorkspaceId, TargetParentPath and
      // TargetChildItem, not by PendingChangeId.
      string whereSql = "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) + " AND [TargetParentPath]=" + _db.CreateSqlParameterName(TargetParentPathColumnName) + " AND [TargetChildItem]=" + _db.CreateSqlParameterName(TargetChildItemColumnName);
      System.Data.IDbCommand cmd = CreateGetCommand(whereSql, null);
      AddParameter(cmd, WorkspaceIdColumnName, workspaceId);
      AddParameter(cmd, TargetParentPathColumnName, targetParentPath);
      AddParameter(cmd, TargetChildItemColumnName, targetChildItem);
      // If more than one row matches, only the first one is returned.
      tbl_PendingChangeRow[] arr = MapRecords(cmd);
      if ( arr.Length == 0 )
        return null;
      return arr[0];
    }


    /// <summary>
    /// Inserts a record of <see cref="tbl_PendingChangeRow"/> into the
    /// database table.
    /// </summary>
    /// <param name="value">
    /// <see cref="tbl_PendingChangeRow"/>
    /// </param>
    public virtual void Insert(tbl_PendingChangeRow value)
    {
      // PendingChangeId is left out of the column list because the database assigns it. The column
      // is AutoIncrement and ReadOnly in CreateDataTable.
      string sql = "INSERT INTO [dbo].[tbl_PendingChange] ([WorkspaceId], [TargetParentPath], [TargetChildItem], [TargetServerItem], [ItemId], [VersionFrom], [PendingCommand], [CreationDate], [ItemType], [Encoding], [LockStatus], [FileId], [BranchFromId], [BranchFromVersion], [TempFileId], [CommittedServerItem], [IsPushed]) VALUES (" + _db.CreateSqlParameterName(WorkspaceIdColumnName) + ", " + _db.CreateSqlParameterName(TargetParentPathColumnName) + ", " + _db.CreateSqlParameterName(TargetChildItemColumnName) + ", " + _db.CreateSqlParameterName(TargetServerItemColumnName) + ", " + _db.CreateSqlParameterName(ItemIdColumnName) + ", " + _db.CreateSqlParameterName(VersionFromColumnName) + ", " + _db.CreateSqlParameterName(PendingCommandColumnName) + ", " + _db.CreateSqlParameterName(CreationDateColumnName) + ", " + _db.CreateSqlParameterName(ItemTypeColumnName) + ", " + _db.CreateSqlParameterName(EncodingColumnName) + ", " + _db.CreateSqlParameterName(LockStatusColumnName) + ", " + _db.CreateSqlParameterName(FileIdColumnName) + ", " + _db.CreateSqlParameterName(BranchFromIdColumnName) + ", " + _db.CreateSqlParameterName(BranchFromVersionColumnName) + ", " + _db.CreateSqlParameterName(TempFileIdColumnName) + ", " + _db.CreateSqlParameterName(CommittedServerItemColumnName) + ", " + _db.CreateSqlParameterName(IsPushedColumnName) + ");SELECT @@IDENTITY";


      System.Data.IDbCommand cmd = _db.CreateCommand(sql);

      AddParameter(cmd, WorkspaceIdColumnName, value.WorkspaceId);

      AddParameter(cmd, TargetParentPathColumnName, value.TargetParentPath);

      AddParameter(cmd, TargetChildItemColumnName, value.TargetChildItem);

      AddParameter(cmd, TargetServerItemColumnName, value.TargetServerItem);

      AddParameter(cmd, ItemIdColumnName, value.ItemId);

      AddParameter(cmd, VersionFromColumnName, value.VersionFrom);

      AddParameter(cmd, PendingCommandColumnName, value.PendingCommand);

      AddParameter(cmd, CreationDateColumnName, value.CreationDate);

      AddParameter(cmd, ItemTypeColumnName, value.ItemType);

      AddParameter(cmd, EncodingColumnName, value.Encoding);

      // Any field whose Is...Null flag is set is sent as DBNull.Value rather than as its default
      // value.
      AddParameter(cmd, LockStatusColumnName, (value.IsLockStatusNull) ? ((object)DBNull.Value) : ((object)(value.LockStatus)));
      AddParameter(cmd, FileIdColumnName, (value.IsFileIdNull) ? ((object)DBNull.Value) : ((object)(value.FileId)));
      AddParameter(cmd, BranchFromIdColumnName, (value.IsBranchFromIdNull) ? ((object)DBNull.Value) : ((object)(value.BranchFromId)));
      AddParameter(cmd, BranchFromVersionColumnName, (value.IsBranchFromVersionNull) ? ((object)DBNull.Value) : ((object)(value.BranchFromVersion)));
      AddParameter(cmd, TempFileIdColumnName, (value.IsTempFileIdNull) ? ((object)DBNull.Value) : ((object)(value.TempFileId)));

      AddParameter(cmd, CommittedServerItemColumnName, value.CommittedServerItem);

      AddParameter(cmd, IsPushedColumnName, value.IsPushed);

      // The statement ends with SELECT @@IDENTITY, so ExecuteScalar returns the generated
      // PendingChangeId, which is written back onto the value.
      value.PendingChangeId = Convert.ToInt32(cmd.ExecuteScalar());
    }


    /// <summary>
    /// Updates a record in the database based on the primary key
    /// of the <see cref="tbl_PendingChangeRow"/> object.
    /// </summary>
    /// <remarks>
    /// If the primary key is only one column, that primary key
    /// cannot be modified by this method.
    /// </remarks>
    /// <param name="value">
    /// <see cref="tbl_PendingChangeRow"/>
    /// </param>
    public virtual bool Update(tbl_PendingChangeRow value)
    {
      // Only non-key columns go in the SET list. The three key columns are used only in WHERE, so
      // this method cannot change a row's key.
      string sql = "UPDATE [dbo].[tbl_PendingChange] SET [TargetServerItem]=" + _db.CreateSqlParameterName(TargetServerItemColumnName) + ", [ItemId]=" + _db.CreateSqlParameterName(ItemIdColumnName) + ", [VersionFrom]=" + _db.CreateSqlParameterName(VersionFromColumnName) + ", [PendingCommand]=" + _db.CreateSqlParameterName(PendingCommandColumnName) + ", [CreationDate]=" + _db.CreateSqlParameterName(CreationDateColumnName) + ", [ItemType]=" + _db.CreateSqlParameterName(ItemTypeColumnName) + ", [Encoding]=" + _db.CreateSqlParameterName(EncodingColumnName) + ", [LockStatus]=" + _db.CreateSqlParameterName(LockStatusColumnName) + ", [FileId]=" + _db.CreateSqlParameterName(FileIdColumnName) + ", [BranchFromId]=" + _db.CreateSqlParameterName(BranchFromIdColumnName) + ", [BranchFromVersion]=" + _db.CreateSqlParameterName(BranchFromVersionColumnName) + ", [TempFileId]=" + _db.CreateSqlParameterName(TempFileIdColumnName) + ", [CommittedServerItem]=" + _db.CreateSqlParameterName(CommittedServerItemColumnName) + ", [IsPushed]=" + _db.CreateSqlParameterName(IsPushedColumnName) + " WHERE [WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) + " AND [TargetParentPath]=" + _db.CreateSqlParameterName(TargetParentPathColumnName) + " AND [TargetChildItem]=" + _db.CreateSqlParameterName(TargetChildItemColumnName) + "";


      System.Data.IDbCommand cmd = _db.CreateCommand(sql);

      AddParameter(cmd, TargetServerItemColumnName, value.TargetServerItem);

      AddParameter(cmd, ItemIdColumnName, value.ItemId);

      AddParameter(cmd, VersionFromColumnName, value.VersionFrom);

      AddParameter(cmd, PendingCommandColumnName, value.PendingCommand);

      AddParameter(cmd, CreationDateColumnName, value.CreationDate);

      AddParameter(cmd, ItemTypeColumnName, value.ItemType);

      AddParameter(cmd, EncodingColumnName, value.Encoding);

      AddParameter(cmd, LockStatusColumnName, (value.IsLockStatusNull) ? ((object)DBNull.Value) : ((object)(value.LockStatus)));
      AddParameter(cmd, FileIdColumnName, (value.IsFileIdNull) ? ((object)DBNull.Value) : ((object)(value.FileId)));
      AddParameter(cmd, BranchFromIdColumnName, (value.IsBranchFromIdNull) ? ((object)DBNull.Value) : ((object)(value.BranchFromId)));
      AddParameter(cmd, BranchFromVersionColumnName, (value.IsBranchFromVersionNull) ? ((object)DBNull.Value) : ((object)(value.BranchFromVersion)));
      AddParameter(cmd, TempFileIdColumnName, (value.IsTempFileIdNull) ? ((object)DBNull.Value) : ((object)(value.TempFileId)));

      AddParameter(cmd, CommittedServerItemColumnName, value.CommittedServerItem);

      AddParameter(cmd, IsPushedColumnName, value.IsPushed);

      // The key parameters are added after the SET parameters. That order follows the placeholders
      // in the SQL text, which matters for a provider that binds by position.
      AddParameter(cmd, WorkspaceIdColumnName, value.WorkspaceId);

      AddParameter(cmd, TargetParentPathColumnName, value.TargetParentPath);

      AddParameter(cmd, TargetChildItemColumnName, value.TargetChildItem);

      // Returns true if at least one row was changed; a key that matches nothing returns false.
      return ( 0 != cmd.ExecuteNonQuery() );
    }


    /// <summary>
    /// Updates a <see cref="System.Data.DataTable"/> of <see cref="tbl_PendingChangeRow"/> 
    /// in the database. The <c>DataTable</c> must have all the columns
    /// as expected for the <see cref="MapRow"/> method to work properly.
    /// </summary>
    /// <param name="table">
    /// <see cref="System.Data.DataTable"/> of <see cref="tbl_PendingChangeRow"/>
    /// </param>
    public void Update(System.Data.DataTable table)
    {
      Update(table, true);
    }


    public virtual void Update(System.Data.DataTable table, bool acceptChanges)
    {
      DataRowCollection rows = table.Rows;

      // iterate backward since accepted records get deleted
      // from the DataTable
      for ( int i = rows.Count - 1; i >= 0; i-- )
      {
        // Unchanged and Detached rows match no case and are left as they are.
        DataRow row = rows[i];

        switch ( row.RowState )
        {
          case System.Data.DataRowState.Added:
            tbl_PendingChangeRow added = MapRow(row);
            Insert(added);
            bool idReadOnly = table.Columns[PendingChangeIdColumnName].ReadOnly;
            table.Columns[PendingChangeIdColumnName].ReadOnly = false;
            row[PendingChangeIdColumnName] = added.PendingChangeId;
            table.Columns[PendingChangeIdColumnName].ReadOnly = idReadOnly;
            if ( acceptChanges )
              row.AcceptChanges();
            break;
          case System.Data.DataRowState.Deleted:
            // A Deleted row cannot be read, so its changes are rejected first to restore the key
            // values. The finally block then marks it deleted again even if the delete command
            // throws.
            row.RejectChanges();
            try
            {
              DeleteByPrimaryKey((int)row[WorkspaceIdColumnName], (string)row[TargetParentPathColumnName], (string)row[TargetChildItemColumnName]);
            }
            finally
            {
              row.Delete();
            }
            // Accepting a Deleted row removes it from the table for good.
            if ( acceptChanges )
              row.AcceptChanges();
            break;
          case System.Data.DataRowState.Modified:
            Update(MapRow(row));
            if ( acceptChanges )
              row.AcceptChanges();
            break;
        }
      }
    }


    /// <summary>
    /// Deletes a record from the database by a <see cref="tbl_PendingChangeRow"/> object,
    /// using the primary key only.
    /// </summary>
    /// <param name="value">
    /// <see cref="tbl_PendingChangeRow"/>
    /// </param>
    public bool Delete(tbl_PendingChangeRow value)
    {
      return DeleteByPrimaryKey(value.WorkspaceId, value.TargetParentPath, value.TargetChildItem);
    }


    /// <summary>
    /// Deletes a record from the database by primary key.
    /// </summary>
    public virtual bool DeleteByPrimaryKey(int workspaceId, string targetParentPath, string targetChildItem)
    {
      string whereSql = "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) + " AND [TargetParentPath]=" + _db.CreateSqlParameterName(TargetParentPathColumnName) + " AND [TargetChildItem]=" + _db.CreateSqlParameterName(TargetChildItemColumnName) + "";
      System.Data.IDbCommand cmd = CreateDeleteCommand(whereSql);
      AddParameter(cmd, WorkspaceIdColumnName, workspaceId);
      AddParameter(cmd, TargetParentPathColumnName, targetParentPath);
      AddParameter(cmd, TargetChildItemColumnName, targetChildItem);
      return ( 0 < cmd.ExecuteNonQuery() );
    }

    /// <summary>
    /// Deletes caller specified filter criteria, where the <paramref name="whereSql"/>
    /// parameter is the unprefixed filter criteria, e.g. <c>Name = @Name</c>.
    /// </summary>
    /// <param name="whereSql">
    /// The SQL WHERE clause to retrieve a list by. Do not include the <b>WHERE</b> keyword.
    /// </param>
    /// <returns>
    /// <see cref="System.Int32"/>
    /// </returns>
    public int Delete(string whereSql)
    {
      return CreateDeleteCommand(whereSql).ExecuteNonQuery();
    }


    /// <summary>
    /// Creates an <see cref="System.Data.IDbCommand"/> for deleting records
    /// based on search criteria specified by the <paramref name="whereSql"/>
    /// parameter.
    /// </summary>
    /// <param name="whereSql">
    /// The SQL WHERE clause to retrieve a list by. Do not include the <b>WHERE</b> keyword.
    /// </param>
    /// <returns>
    /// <see cref="System.Data.IDbCommand"/>
    /// </returns>
    protected virtual IDbCommand CreateDeleteCommand(string whereSql)
    {
      string sql = "DELETE FROM [dbo].[tbl_PendingChange]";


      // When whereSql is null or empty, no WHERE clause is added and every row in the table is
      // deleted.
      if ( whereSql != null && 0 < whereSql.Length )
      {
        sql += " WHERE " + whereSql;
      }

      return _db.CreateCommand(sql);
    }


    /// <summary>
    /// Deletes all records in the database.
    /// </summary>
    /// <returns>
    /// <see cref="System.Int32"/> the number of records deleted.
    /// </returns>
    public int DeleteAll()
    {
      // Passes an empty filter, so CreateDeleteCommand leaves out WHERE and removes every row.
      return Delete("");
    }



    /// <summary>
    /// Converts a <see cref="System.Data.IDataReader"/> to an array of <see cref="tbl_PendingChangeRow"/>.
    /// If there are no records, an empty array is returned.
    /// </summary>
    /// <param name="command">
    /// <see cref="System.Data.IDbCommand"/>
    /// </param>
    /// <returns>
    /// <see cref="tbl_PendingChangeRow"/>[]
    /// </returns>
    protected tbl_PendingChangeRow[] MapRecords(System.Data.IDbCommand command)
    {
      using (IDataReader reader = _db.ExecuteReader(command))
      {
        return MapRecords(reader);
      }
    }


    /// <summary>
    /// Converts a <see cref="System.Data.IDataReader"/> to an array of <see cref="tbl_PendingChangeRow"/>.
    /// </summary>
    /// <param name="reader">
    /// <see cref="System.Data.IDataReader"/>
    /// </param>
    /// <returns>
    /// <see cref="tbl_PendingChangeRow"/>[]
    /// </returns>
    protected tbl_PendingChangeRow[] MapRecords(System.Data.IDataReader reader)
    {
      int totalRecordCount = -1;
      return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
    }

    /// <summary>
    /// Converts a <see cref="System.Data.IDataReader"/> to an array of <see cref="tbl_PendingChangeRow"/>,
    /// knowing which <paramref name="startIndex"/> to start at, and the <paramref name="length"/> of records to return.
    /// This is often used in paging to return  a certain set of records.
    /// </summary>
    /// <param name="reader">
    /// <see cref="System.Data.IDataReader"/>
    /// </param>
    /// <param name="startIndex">
    /// Specifies the starting position, often used in paging logic. Default value: <c>0</c>.
    /// </param>
    /// <param name="length">
    /// Specifies the number of records to return. Default value: <c>int.MaxValue</c>.
    /// </param>
    /// <param name="totalRecordCount">
    /// Returns the total number of available records, often used with paging logic.
    /// </param>
    /// <returns>
    /// <see cref="tbl_PendingChangeRow"/>[]
    /// </returns>
    protected virtual tbl_PendingChangeRow[] MapRecords(System.Data.IDataReader reader, int startIndex, int length, ref int totalRecordCount)
    {
      // A negative startIndex or length is rejected before any row is read.
      if ( startIndex < 0 )
      {
        throw new System.ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
      }
      if ( length < 0 )
      {
        throw new System.ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
      }



      // Columns are looked up by name once, before the loop, so the position of a column in SELECT
      // * does not matter here.
      int PendingChangeIdIndex = reader.GetOrdinal("PendingChangeId");

      int WorkspaceIdIndex = reader.GetOrdinal("WorkspaceId");

      int TargetParentPathIndex = reader.GetOrdinal("TargetParentPath");

      int TargetChildItemIndex = reader.GetOrdinal("TargetChildItem");

      int TargetServerItemIndex = reader.GetOrdinal("TargetServerItem");

      int ItemIdIndex = reader.GetOrdinal("ItemId");

      int VersionFromIndex = reader.GetOrdinal("VersionFrom");

      int PendingCommandIndex = reader.GetOrdinal("PendingCommand");

      int CreationDateIndex = reader.GetOrdinal("CreationDate");

      int ItemTypeIndex = reader.GetOrdinal("ItemType");

      int EncodingIndex = reader.GetOrdinal("Encoding");

      int LockStatusIndex = reader.GetOrdinal("LockStatus");

      int FileIdIndex = reader.GetOrdinal("FileId");

      int BranchFromIdIndex = reader.GetOrdinal("BranchFromId");

      int BranchFromVersionIndex = reader.GetOrdinal("BranchFromVersion");

      int TempFileIdIndex = reader.GetOrdinal("TempFileId");

      int CommittedServerItemIndex = reader.GetOrdinal("CommittedServerItem");

      int IsPushedIndex = reader.GetOrdinal("IsPushed");

      System.Collections.ArrayList recordList = new System.Collections.ArrayList();

      // currentIndex counts rows relative to startIndex: with startIndex 10 and length 5, the
      // first ten rows bring it from -9 to 0 and are skipped, and rows that bring it to 1 through
      // 5 are kept.
      int currentIndex = -startIndex;
      while ( reader.Read() )
      {
        currentIndex++;
        if ( 0 < currentIndex && currentIndex <= length )
        {
          // The record is added to the list before its fields are filled in. If a conversion
          // throws, the list is abandoned along with the exception.
          tbl_PendingChangeRow record = new tbl_PendingChangeRow();
          recordList.Add(record);

          record.PendingChangeId = Convert.ToInt32(reader.GetValue(PendingChangeIdIndex));
          record.WorkspaceId = Convert.ToInt32(reader.GetValue(WorkspaceIdIndex));
          record.TargetParentPath = Convert.ToString(reader.GetValue(TargetParentPathIndex));
          record.TargetChildItem = Convert.ToString(reader.GetValue(TargetChildItemIndex));
          record.TargetServerItem = Convert.ToString(reader.GetValue(TargetServerItemIndex));
          record.ItemId = Convert.ToInt32(reader.GetValue(ItemIdIndex));
          record.VersionFrom = Convert.ToInt32(reader.GetValue(VersionFromIndex));
          record.PendingCommand = Convert.ToInt32(reader.GetValue(PendingCommandIndex));
          record.CreationDate = Convert.ToDateTime(reader.GetValue(CreationDateIndex));
          record.ItemType = Convert.ToByte(reader.GetValue(ItemTypeIndex));
          record.Encoding = Convert.ToInt32(reader.GetValue(EncodingIndex));
          // Nullable columns are set only when they are not DBNull. A null value leaves the
          // property at its default, and the record's Is...Null flag shows the null state.
          if ( !reader.IsDBNull(LockStatusIndex) )
            record.LockStatus = Convert.ToByte(reader.GetValue(LockStatusIndex));
          if ( !reader.IsDBNull(FileIdIndex) )
            record.FileId = Convert.ToInt32(reader.GetValue(FileIdIndex));
          if ( !reader.IsDBNull(BranchFromIdIndex) )
            record.BranchFromId = Convert.ToInt32(reader.GetValue(BranchFromIdIndex));
          if ( !reader.IsDBNull(BranchFromVersionIndex) )
            record.BranchFromVersion = Convert.ToInt32(reader.GetValue(BranchFromVersionIndex));
          if ( !reader.IsDBNull(TempFileIdIndex) )
            record.TempFileId = Convert.ToInt32(reader.GetValue(TempFileIdIndex));
          if ( !reader.IsDBNull(CommittedServerItemIndex) )
            record.CommittedServerItem = Convert.ToString(reader.GetValue(CommittedServerItemIndex));
          record.IsPushed = Convert.ToBoolean(reader.GetValue(IsPushedIndex));
          // Stops reading once the page is full, unless the caller passed totalRecordCount as 0,
          // which asks for the remaining rows to be counted as well.
          if ( currentIndex == length && totalRecordCount != 0 )
            break;
        }
      }

      // Only when the caller passed 0 is the total row count reported back; startIndex is added
      // back because currentIndex began at -startIndex. In every other case the result is -1.
      totalRecordCount = ( totalRecordCount == 0 ? currentIndex + startIndex : -1 );

      return (tbl_PendingChangeRow[])recordList.ToArray(typeof(tbl_PendingChangeRow));
    }


    /// <summary>
    /// Converts a <see cref="IDataReader"/> to a <see cref="DataTable"/>.
    /// </summary>
    protected System.Data.DataTable MapRecordsToDataTable(System.Data.IDbCommand command)
    {
      using (IDataReader reader = _db.ExecuteReader(command))
      {
        return MapRecordsToDataTable(reader);
      }
    }

    /// <summary>
    /// Converts a <see cref="IDataReader"/> to a <see cref="DataTable"/>.
    /// </summary>
    protected System.Data.DataTable MapRecordsToDataTable(System.Data.IDataReader reader)
    {
      // Starts at 0, unlike MapRecords, so a full read always walks every row and reports the
      // count, which is then thrown away.
      int totalRecordCount = 0;
      return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
    }

    /// <summary>
    /// Converts a <see cref="IDataReader"/> to a <see cref="DataTable"/>.
    /// </summary>
    protected virtual System.Data.DataTable MapRecordsToDataTable(System.Data.IDataReader reader, int startIndex, int length, ref int totalRecordCount)
    {
      if ( startIndex < 0 )
      {
        throw new System.ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
      }
      if ( length < 0 )
      {
        throw new System.ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
      }

      int fieldCount = reader.FieldCount;

      int currentIndex = -startIndex;
      System.Data.DataTable table = CreateDataTable();
      // BeginLoadData suspends notifications, index upkeep and constraint checks while rows are
      // loaded; EndLoadData turns them back on and checks constraints then.
      table.BeginLoadData();
      object[] values = new object[fieldCount];
      while ( reader.Read() )
      {
        currentIndex++;
        if ( 0 < currentIndex && currentIndex <= length )
        {
          // GetValues fills the array in reader column order, so the select's columns must line up
          // with the order CreateDataTable adds its columns.
          reader.GetValues(values);
          // Passing true to LoadDataRow accepts the row at once, so loaded rows start out
          // Unchanged and only later edits show up in Update(DataTable).
          table.LoadDataRow(values, true);
          // Uses the same early-stop rule as MapRecords: the reader is drained only when a total
          // count was asked for with 0.
          if ( currentIndex == length && totalRecordCount != 0)
            break;
        }
      }
      table.EndLoadData();

      // With startIndex 10 and 25 rows read, currentIndex ends at 15, so the reported total is 25.
      totalRecordCount = ( totalRecordCount == 0 ? currentIndex + startIndex : -1 );

      return table;
    }


    /// <summary>
    /// Maps a <see cref="System.Data.DataRow"/> to <see cref="tbl_PendingChangeRow"/>.
    /// </summary>
    protected virtual tbl_PendingChangeRow MapRow(DataRow row)
    {
      tbl_PendingChangeRow mappedObject = new tbl_PendingChangeRow();
      DataTable dataTable = row.Table;

      // A column missing from the table makes the indexer return null, and IsNull then throws, so
      // the DataTable must have every column named here.
      DataColumn PendingChangeIdColumn = dataTable.Columns[PendingChangeIdColumnName];
      // Null cells are skipped, so the property keeps its default value. The direct casts need the
      // cells to hold the exact CLR types that CreateDataTable sets.
      if ( !row.IsNull(PendingChangeIdColumn) )
        mappedObject.PendingChangeId = (int)row[PendingChangeIdColumn];

      DataColumn WorkspaceIdColumn = dataTable.Columns[WorkspaceIdColumnName];
      if ( !row.IsNull(WorkspaceIdColumn) )
        mappedObject.WorkspaceId = (int)row[WorkspaceIdColumn];

      DataColumn TargetParentPathColumn = dataTable.Columns[TargetParentPathColumnName];
      if ( !row.IsNull(TargetParentPathColumn) )
        mappedObject.TargetParentPath = (string)row[TargetParentPathColumn];

      DataColumn TargetChildItemColumn = dataTable.Columns[TargetChildItemColumnName];
      if ( !row.IsNull(TargetChildItemColumn) )
        mappedObject.TargetChildItem = (string)row[TargetChildItemColumn];

      DataColumn TargetServerItemColumn = dataTable.Columns[TargetServerItemColumnName];
      if ( !row.IsNull(TargetServerItemColumn) )
        mappedObject.TargetServerItem = (string)row[TargetServerItemColumn];

      DataColumn ItemIdColumn = dataTable.Columns[ItemIdColumnName];
      if ( !row.IsNull(ItemIdColumn) )
        mappedObject.ItemId = (int)row[ItemIdColumn];

      DataColumn VersionFromColumn = dataTable.Columns[VersionFromColumnName];
      if ( !row.IsNull(VersionFromColumn) )
        mappedObject.VersionFrom = (int)row[VersionFromColumn];

      DataColumn PendingCommandColumn = dataTable.Columns[PendingCommandColumnName];
      if ( !row.IsNull(PendingCommandColumn) )
        mappedObject.PendingCommand = (int)row[PendingCommandColumn];

      DataColumn CreationDateColumn = dataTable.Columns[CreationDateColumnName];
      if ( !row.IsNull(CreationDateColumn) )
        mappedObject.CreationDate = (DateTime)row[CreationDateColumn];

      DataColumn ItemTypeColumn = dataTable.Columns[ItemTypeColumnName];
      if ( !row.IsNull(ItemTypeColumn) )
        mappedObject.ItemType = (byte)row[ItemTypeColumn];

      DataColumn EncodingColumn = dataTable.Columns[EncodingColumnName];
      if ( !row.IsNull(EncodingColumn) )
        mappedObject.Encoding = (int)row[EncodingColumn];

      DataColumn LockStatusColumn = dataTable.Columns[LockStatusColumnName];
      if ( !row.IsNull(LockStatusColumn) )
        mappedObject.LockStatus = (byte)row[LockStatusColumn];

      DataColumn FileIdColumn = dataTable.Columns[FileIdColumnName];
      if ( !row.IsNull(FileIdColumn) )
        mappedObject.FileId = (int)row[FileIdColumn];

      DataColumn BranchFromIdColumn = dataTable.Columns[BranchFromIdColumnName];
      if ( !row.IsNull(BranchFromIdColumn) )
        mappedObject.BranchFromId = (int)row[BranchFromIdColumn];

      DataColumn BranchFromVersionColumn = dataTable.Columns[BranchFromVersionColumnName];
      if ( !row.IsNull(BranchFromVersionColumn) )
        mappedObject.BranchFromVersion = (int)row[BranchFromVersionColumn];

      DataColumn TempFileIdColumn = dataTable.Columns[TempFileIdColumnName];
      if ( !row.IsNull(TempFileIdColumn) )
        mappedObject.TempFileId = (int)row[TempFileIdColumn];

      DataColumn CommittedServerItemColumn = dataTable.Columns[CommittedServerItemColumnName];
      if ( !row.IsNull(CommittedServerItemColumn) )
        mappedObject.CommittedServerItem = (string)row[CommittedServerItemColumn];

      DataColumn IsPushedColumn = dataTable.Columns[IsPushedColumnName];
      if ( !row.IsNull(IsPushedColumn) )
        mappedObject.IsPushed = (bool)row[IsPushedColumn];

      return mappedObject;
    }


    /// <summary>
    /// Creates an unloaded <see cref="System.Data.DataTable"/> with correctly typed
    /// <see cref="System.Data.DataColumn"/> objects.
    /// </summary>
    /// <returns>
    /// <see cref="System.Data.DataTable"/>
    /// </returns>
    protected virtual System.Data.DataTable CreateDataTable(){
      // Columns are added in the table's column order, which MapRecordsToDataTable depends on when
      // it loads rows by position.
      System.Data.DataTable table = new System.Data.DataTable();
      table.TableName = "tbl_PendingChange";

      System.Data.DataColumn PendingChangeIdColumn = table.Columns.Add(PendingChangeIdColumnName, typeof(System.Int32));
      PendingChangeIdColumn.AllowDBNull = false;
      PendingChangeIdColumn.ReadOnly = true;
      PendingChangeIdColumn.Unique = true;
      PendingChangeIdColumn.AutoIncrement = true;
      PendingChangeIdColumn.AutoIncrementSeed = -1;
      PendingChangeIdColumn.AutoIncrementStep = -1;

      System.Data.DataColumn WorkspaceIdColumn = table.Columns.Add(WorkspaceIdColumnName, typeof(System.Int32));
      WorkspaceIdColumn.AllowDBNull = false;

      System.Data.DataColumn TargetParentPathColumn = table.Columns.Add(TargetParentPathColumnName, typeof(System.String));
      // These MaxLength values limit string length in the DataTable only; nothing in this class
      // enforces them on the database.
      TargetParentPathColumn.MaxLength = 260;
      TargetParentPathColumn.AllowDBNull = false;

      System.Data.DataColumn TargetChildItemColumn = table.Columns.Add(TargetChildItemColumnName, typeof(System.String));
      TargetChildItemColumn.MaxLength = 260;
      TargetChildItemColumn.AllowDBNull = false;

      System.Data.DataColumn TargetServerItemColumn = table.Columns.Add(TargetServerItemColumnName, typeof(System.String));
      TargetServerItemColumn.MaxLength = 520;
      TargetServerItemColumn.AllowDBNull = false;

      System.Data.DataColumn ItemIdColumn = table.Columns.Add(ItemIdColumnName, typeof(System.Int32));
      ItemIdColumn.AllowDBNull = false;

      System.Data.DataColumn VersionFromColumn = table.Columns.Add(VersionFromColumnName, typeof(System.Int32));
      VersionFromColumn.AllowDBNull = false;

      System.Data.DataColumn PendingCommandColumn = table.Columns.Add(PendingCommandColumnName, typeof(System.Int32));
      PendingCommandColumn.AllowDBNull = false;

      System.Data.DataColumn CreationDateColumn = table.Columns.Add(CreationDateColumnName, typeof(System.DateTime));
      CreationDateColumn.AllowDBNull = false;

      System.Data.DataColumn ItemTypeColumn = table.Columns.Add(ItemTypeColumnName, typeof(System.Byte));
      ItemTypeColumn.AllowDBNull = false;

      System.Data.DataColumn EncodingColumn = table.Columns.Add(EncodingColumnName, typeof(System.Int32));
      EncodingColumn.AllowDBNull = false;

      // The nullable columns keep the default AllowDBNull of true.
      System.Data.DataColumn LockStatusColumn = table.Columns.Add(LockStatusColumnName, typeof(System.Byte));

      System.Data.DataColumn FileIdColumn = table.Columns.Add(FileIdColumnName, typeof(System.Int32));

      System.Data.DataColumn BranchFromIdColumn = table.Columns.Add(BranchFromIdColumnName, typeof(System.Int32));

      System.Data.DataColumn BranchFromVersionColumn = table.Columns.Add(BranchFromVersionColumnName, typeof(System.Int32));

      System.Data.DataColumn TempFileIdColumn = table.Columns.Add(TempFileIdColumnName, typeof(System.Int32));

      System.Data.DataColumn CommittedServerItemColumn = table.Columns.Add(CommittedServerItemColumnName, typeof(System.String));
      CommittedServerItemColumn.MaxLength = 260;

      System.Data.DataColumn IsPushedColumn = table.Columns.Add(IsPushedColumnName, typeof(System.Boolean));
      IsPushedColumn.AllowDBNull = false;

      return table;
    }


    /// <summary>
    /// Maps each column name to the DbType it is sent as. Any name not listed throws
    /// ArgumentException, so a newly added column needs its own case here.
    /// </summary>
    protected virtual IDbDataParameter AddParameter(System.Data.IDbCommand cmd, string paramName, object value)
    {
      switch (paramName)
      {
        case PendingChangeIdColumnName:
          return _db.AddParameter(cmd, paramName, DbType.Int32, value);
        case WorkspaceIdColumnName:
          return _db.AddParameter(cmd, paramName, DbType.Int32, value);
        case TargetParentPathColumnName:
          return _db.AddParameter(cmd, paramName, DbType.String, value);
        case TargetChildItemColumnName:
          return _db.AddParameter(cmd, paramName, DbType.String, value);
        case TargetServerItemColumnName:
          return _db.AddParameter(cmd, paramName, DbType.String, value);
        case ItemIdColumnName:
          return _db.AddParameter(cmd, paramName, DbType.Int32, value);
        case VersionFromColumnName:
          return _db.AddParameter(cmd, paramName, DbType.Int32, value);
        case PendingCommandColumnName:
          return _db.AddParameter(cmd, paramName, DbType.Int32, value);
        case CreationDateColumnName:
          return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
        case ItemTypeColumnName:
          return _db.AddParameter(cmd, paramName, DbType.Byte, value);
        case EncodingColumnName:
          return _db.AddParameter(cmd, paramName, DbType.Int32, value);
        case LockStatusColumnName:
          return _db.AddParameter(cmd, paramName, DbType.Byte, value);
        case FileIdColumnName:
          return _db.AddParameter(cmd, paramName, DbType.Int32, value);
        case BranchFromIdColumnName:
          return _db.AddParameter(cmd, paramName, DbType.Int32, value);
        case BranchFromVersionColumnName:
          return _db.AddParameter(cmd, paramName, DbType.Int32, value);
        case TempFileIdColumnName:
          return _db.AddParameter(cmd, paramName, DbType.Int32, value);
        case CommittedServerItemColumnName:
          return _db.AddParameter(cmd, paramName, DbType.String, value);
        case IsPushedColumnName:
          return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
      }

      throw new System.ArgumentException("Unknown parameter name (" +  paramName + ").");
    }
  }

}
