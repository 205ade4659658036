using System;
using System.Data;
using System.Data.SqlClient;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// Defines a data type that represents the Nodes table.
	/// </summary>
  public abstract class NodesCollection_Base
  {
    #region Column name(s).

    /// <summary>
    /// The name of the Id column.
    /// </summary>
    public const string IdColumnName = "id";

    /// <summary>
    /// The name of the Name column.
    /// </summary>
    public const string NameColumnName = "name";

    /// <summary>
    /// The name of the Parent_id column.
    /// </summary>
    public const string Parent_idColumnName = "parent_id";

    /// <summary>
    /// The name of the Project_context column.
    /// </summary>
    public const string Project_contextColumnName = "project_context";

    /// <summary>
    /// The name of the Structure_type column.
    /// </summary>
    public const string Structure_typeColumnName = "structure_type";

    /// <summary>
    /// The name of the Order_number column.
    /// </summary>
    public const string Order_numberColumnName = "order_number";

    /// <summary>
    /// The name of the Sequence_id column.
    /// </summary>
    public const string Sequence_idColumnName = "sequence_id";

    /// <summary>
    /// The name of the TransactionID column.
    /// </summary>
    public const string TransactionIDColumnName = "TransactionID";
    #endregion

    #region Construction.

    /// <summary>
    /// Create a new instance.
    /// </summary>
    /// <param name="db">
    /// The database to use to carry out data access.
    /// </param>
    public NodesCollection_Base(TFSDB db)
    {
      _db = db;
    }

    #endregion

    #region Properties.

    /// <summary>
    /// Get the database used to carry out data access.
    /// </summary>
    protected TFSDB Database
    {
      get
      {
        return _db;
      }
    }
    #endregion

		#region GetAll methods.

    /// <summary>
		/// Get all records.
		/// </summary>
		/// <returns>
		/// An array containing all records.
		/// </returns>
		public virtual NodesRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

    /// <summary>
    /// Get all records.
    /// </summary>
    /// <returns>
    /// A <see cref="System.Data.DataTable"/> containing all records.
    /// </returns>
    public virtual DataTable GetAllAsDataTable()
    {
      return MapRecordsToDataTable(CreateGetAllCommand());
    }

    /// <summary>
		/// Create a command to get all records.
		/// </summary>
		/// <returns>
		/// The command;
    /// </returns>
    protected virtual IDbCommand CreateGetAllCommand()
    {
      return _db.CreateCommand("dbo._Nodes_GetAll", true);
    }

    #endregion

    #region Get{AsArray,AsDataTable,AsDataReader} methods.


    /// <summary>
		/// Get a single row.
		/// </summary>
		/// <param name="whereSql">
		/// sql boolean expression suitable for appending in a where clause.
		/// </param>
		/// <returns>
		/// A row, or null if no row was found.
		/// </returns>
		public NodesRow GetRow
			(
			 string whereSql
			)
		{
			// GetAsArray never reads the caller's count, so the -1 here only fills the ref slot
			// and is then overwritten with the server's total.
			int dummy = -1;
			// A page of length 1 starting at index 0 returns only the first matching row, so when
			// several rows match the result depends on the procedure's default order.
			NodesRow[] rows = GetAsArray(whereSql, null, 0, 1, ref dummy);
			return rows.Length == 0 ? null : rows[0];
		}

    /// <summary>
    /// Get multiple rows ordered by the specified
    /// sql expression.
    /// </summary>
    /// <param name="whereSql">
    /// sql boolean expression suitable for appending in a where clause.
    /// Specify null to match all rows.
    /// </param>
    /// <param name="orderBySql">
    /// sql sort expression suitable for appending in an order by clause.
    /// Specify null to accept the dafault order.
    /// </param>
    /// <returns>
    /// An array populated from the query.
    /// </returns>
    public NodesRow[] GetAsArray(string whereSql, string orderBySql)
		{
      using (IDataReader reader = _db.ExecuteReader(
        CreateGetCommand(whereSql, orderBySql)))
      {
        return MapRecords(reader);
      }
    }

    /// <summary>
    /// Get multiple rows within the contraints of
    /// the specified parameters.
    /// </summary>
    /// <param name="whereSql">
    /// sql boolean expression suitable for appending in a where clause.
    /// Specify null to match all rows.
    /// </param>
    /// <param name="orderBySql">
    /// sql sort expression suitable for appending in an order by clause.
    /// Specify null to accept the dafault order.
    /// </param>
    /// <param name="startIndex">
    /// The zero-based index of the the first row to return,
    /// where the sorted index order is the order of the rows
    /// in the database table.
    /// </param>
    /// <param name="length">
    /// The number of rows to retrieve.
    /// </param>
    /// <param name="totalRecordCount">
    /// Populated with the total record count matching the specified
    /// where clause.
    /// </param>
    /// <returns>
    /// An array populated from the query.
    /// </returns>
    public virtual NodesRow[] GetAsArray(
      string whereSql,
      string orderBySql,
      int startIndex,
      int length,
      ref int totalRecordCount)
    {
      // The paging procedure skips and counts on the server, so the reader yields only the
      // requested page and is mapped from its first row.
      IDbCommand command = CreateGetCommand(
        whereSql,
        orderBySql,
        startIndex,
        length);

      using (IDataReader reader = _db.ExecuteReader(command))
      {
        NodesRow[] rows = MapRecords(reader);
        // The reader must be closed before reading @rows, because SqlClient fills output
        // parameters only after all results have been consumed.
        reader.Close();
        SqlParameter p = (SqlParameter)command.Parameters["@rows"];
        // This cast throws if the procedure leaves @rows as DBNull; the -1 sent in only ever
        // reaches the caller if the procedure returns it unchanged.
        totalRecordCount = (int)p.Value;
        return rows;
      }
    }

    /// <summary>
    /// Get multiple rows as a <see cref="System.Data.DataTable"/>.
    /// </summary>
    /// <param name="whereSql">
    /// sql boolean expression suitable for appending in a where clause.
    /// Specify null to match all rows.
    /// </param>
    /// <param name="orderBySql">
    /// sql sort expression suitable for appending in an order by clause.
    /// Specify null to accept the dafault order.
    /// </param>
    /// <returns>
    /// A <see cref="System.Data.DataTable"/> populated from the query.
    /// </returns>
    public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
      using (IDataReader reader = _db.ExecuteReader(
        CreateGetCommand(whereSql, orderBySql)))
      {
        return MapRecordsToDataTable(reader);
      }
    }

    /// <summary>
    /// Get multiple rows within the contraints of
    /// the specified parameters.
    /// </summary>
    /// <param name="whereSql">
    /// sql boolean expression suitable for appending in a where clause.
    /// Specify null to match all rows.
    /// </param>
    /// <param name="orderBySql">
    /// sql sort expression suitable for appending in an order by clause.
    /// Specify null to accept the dafault order.
    /// </param>
    /// <param name="startIndex">
    /// The zero-based index of the the first row to return,
    /// where the sorted index order is the order of the rows
    /// in the database table.
    /// </param>
    /// <param name="length">
    /// The number of rows to retrieve.
    /// </param>
    /// <param name="totalRecordCount">
    /// Populated with the total record count matching the specified
    /// where clause.
    /// </param>
    /// <returns>
    /// A <see cref="System.Data.DataTable"/> populated from the query.
    /// </returns>
    public virtual DataTable GetAsDataTable(
      string whereSql,
      string orderBySql,
      int startIndex,
      int length,
      ref int totalRecordCount)
    {
      IDbCommand command = CreateGetCommand(
        whereSql,
        orderBySql,
        startIndex,
        length);

      using (IDataReader reader = _db.ExecuteReader(command))
      {
        DataTable table = MapRecordsToDataTable(
          reader);
        // The reader must be closed before reading @rows, because output parameter values arrive
        // only once the result stream is finished.
        reader.Close();
        SqlParameter p = (SqlParameter)command.Parameters["@rows"];
        totalRecordCount = (int)p.Value;
        return table;
      }
    }

		/// <summary>
		/// Create a command for accessing multiple rows.
		/// </summary>
		/// <param name="whereSql">
		/// sql boolean expression suitable for appending in a where clause.
		/// Specify null to match all rows.
		/// </param>
		/// <param name="orderBySql">
		/// sql sort expression suitable for appending in an order by clause.
		/// Specify null to accept the dafault order.
		/// </param>
		/// <returns>
		/// The command.
		/// </returns>
    protected virtual IDbCommand CreateGetCommand(
      string whereSql, string orderBySql)
		{
			IDbCommand command = _db.CreateCommand("dbo._Nodes_GetAdHoc", true);
      // Both strings are passed into the procedure as text, so how whereSql and orderBySql become
      // part of the query is decided inside dbo._Nodes_GetAdHoc.
      _db.AddParameter(command, "where", DbType.AnsiString, whereSql);
      _db.AddParameter(command, "orderby", DbType.AnsiString, orderBySql);
      return command;
    }

    /// <summary>
    /// Create a command for accessing multiple rows.
    /// </summary>
    /// <param name="whereSql">
    /// sql boolean expression suitable for appending in a where clause.
    /// Specify null to match all rows.
    /// </param>
    /// <param name="orderBySql">
    /// sql sort expression suitable for appending in an order by clause.
    /// Specify null to accept the dafault order.
    /// </param>
    /// <param name="startIndex">
    /// The zero-based index of the the first row to return,
    /// where the sorted index order is the order of the rows
    /// in the database table.
    /// </param>
    /// <param name="length">
    /// The number of rows to retrieve.
    /// </param>
    /// <returns>
    /// A command populated with CommandText and Connection properties,
    /// and input parameters populated from the method arguments.
    /// </returns>
    protected virtual IDbCommand CreateGetCommand(
      string whereSql,
      string orderBySql,
      int startIndex,
      int length)
    {
      IDbCommand command = _db.CreateCommand(
        "dbo._Nodes_GetPageAdHoc", true);

      _db.AddParameter(command, "where", DbType.AnsiString, whereSql);
      _db.AddParameter(command, "orderby", DbType.AnsiString, orderBySql);
      // The caller's index is zero-based and the procedure's is one-based, so startIndex 0 is sent
      // as 1 and startIndex 20 as 21.
      _db.AddParameter(command, "startIndex", DbType.Int32, startIndex + 1);
      _db.AddParameter(command, "length", DbType.Int32, length);
      // @rows is sent as -1 and, being InputOutput, comes back holding the total number of
      // matching rows.
      IDbDataParameter rows = _db.AddParameter(command, "rows", DbType.Int32, -1);
      rows.Direction = ParameterDirection.InputOutput;
      return command;
    }

    #endregion

    #region Insert overloads.

		/// <summary>
		/// Get a single row using the primary key.
		/// This method returns an array that will always contain a single
		/// row because of primary key constraints.
		/// </summary>
    /// <param name="id">
    /// id.
    /// </param>
    /// <param name="transactionID">
    /// transactionID.
    /// </param>
    /// <returns>
    /// A row, or null if no row was found.
    /// </returns>
    public virtual NodesRow GetByPrimaryKey
      (
      Guid id, int transactionID
      )
		{
      IDbCommand command = _db.CreateCommand(
        "dbo._Nodes_GetByPrimaryKey", true);
			// Parameter names must match the cases in AddParameter exactly, or it throws
			// ArgumentException.
			AddParameter(command, "Id", id);
			AddParameter(command, TransactionIDColumnName, transactionID);
			NodesRow[] rows = MapRecords(command);
			return rows.Length == 0 ? null : rows[0];
		}

		/// <summary>
    /// Insert a record.
		/// </summary>
    /// <param name="value">
    /// The record to insert.
    /// </param>
    public virtual void Insert(NodesRow value)
    {
			IDbCommand command = _db.CreateCommand(
        "dbo._Nodes_Insert", true);
      AddParameter(command, "Id", value.Id);
			AddParameter(command, "Name", value.Name);
      // A null Parent_id is sent as DBNull rather than the property's default value, so the column
      // stays NULL in the database.
      if ( value.IsParent_idNull )
      {
        AddParameter(command, "Parent_id", DBNull.Value);
      }
      else
      {
        AddParameter(command, "Parent_id", value.Parent_id);
      }
			AddParameter(command, "Project_context", value.Project_context);
			AddParameter(command, "Structure_type", value.Structure_type);
			AddParameter(command, "Order_number", value.Order_number);
      if ( value.IsSequence_idNull )
      {
        AddParameter(command, "Sequence_id", DBNull.Value);
      }
      else
      {
        AddParameter(command, "Sequence_id", value.Sequence_id);
      }
      AddParameter(command, TransactionIDColumnName, value.TransactionID);
			command.ExecuteNonQuery();
    }
    #endregion

    #region Update methods.

    /// <summary>
		/// Update a single record.  The target record is specified
    /// by the primary key within the specified value.
		/// </summary>
    /// <param name="value">
    /// Specifies the value to use to perform the update.
    /// </param>
    /// <returns>
		/// A boolean indicating if the update succeeded.  The only situation the
		/// update will not succeed is the target record does not exist.
    /// </returns>
    public virtual bool Update(NodesRow value)
		{
			IDbCommand command = _db.CreateCommand(
        "dbo._Nodes_Update", true);
			AddParameter(command, "Name", value.Name);
      if ( value.IsParent_idNull )
      {
        AddParameter(command, "Parent_id", DBNull.Value);
      }
      else
      {
        AddParameter(command, "Parent_id", value.Parent_id);
      }
			AddParameter(command, "Project_context", value.Project_context);
			AddParameter(command, "Structure_type", value.Structure_type);
			AddParameter(command, "Order_number", value.Order_number);
      if ( value.IsSequence_idNull )
      {
        AddParameter(command, "Sequence_id", DBNull.Value);
      }
      else
      {
        AddParameter(command, "Sequence_id", value.Sequence_id);
      }
			AddParameter(command, "Id", value.Id);
			AddParameter(command, TransactionIDColumnName, value.TransactionID);
			// Zero affected rows is the only failure reported; any other count, including more
			// than one, counts as success.
			return 0 == command.ExecuteNonQuery() ? false : true;
		}

    /// <summary>
		/// Save a single record.  If the target record already exists it is updated.
		/// If not, it is inserted.
		/// </summary>
		/// <param name="value">
    /// Specifies the record to save.
		/// </param>
    public virtual void Save(NodesRow value)
    {
			IDbCommand command = _db.CreateCommand(
        "dbo._Nodes_Save", true);
			AddParameter(command, "Name", value.Name);
      if ( value.IsParent_idNull )
      {
        AddParameter(command, "Parent_id", DBNull.Value);
      }
      else
      {
        AddParameter(command, "Parent_id", value.Parent_id);
      }
			AddParameter(command, "Project_context", value.Project_context);
			AddParameter(command, "Structure_type", value.Structure_type);
			AddParameter(command, "Order_number", value.Order_number);
      if ( value.IsSequence_idNull )
      {
        AddParameter(command, "Sequence_id", DBNull.Value);
      }
      else
      {
        AddParameter(command, "Sequence_id", value.Sequence_id);
      }
			AddParameter(command, "Id", value.Id);
			AddParameter(command, TransactionIDColumnName, value.TransactionID);
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Save the changes in an entire <see cref="System.Data.DataTable"/>.
    /// Added rows are inserted, deleted rows are deleted, and modified rows
    /// are updated.  After each row is updated its <see cref="System.Data.DataRowState"/>
    /// is set to unchanged using the <see cref="System.Data.DataRow.AcceptChanges"/>
    /// method.
		/// </summary>
		/// <param name="table">
		/// The <see cref="System.Data.DataTable"/> that contains the
    /// changes.
		/// </param>
    public void Update(DataTable table)
    {
      Update(table, true);
    }

    /// <summary>
		/// Save the changes in an entire <see cref="System.Data.DataTable"/>.
    /// Added rows are inserted, deleted rows are deleted, and modified rows
    /// are updated.
		/// </summary>
		/// <param name="table">
		/// The <see cref="System.Data.DataTable"/> that contains the
    /// changes.
		/// </param>
		/// <param name="acceptChanges">
    /// Specity true to call <see cref="System.Data.DataRow.AcceptChanges"/>
    /// as each row is processed, false not to.
		/// </param>
    public virtual void Update ( DataTable table, bool acceptChanges)
    {
///
/// The DataRowCollection enumerator throws if rows are deleted during
/// enumeration.  So instead we walk the collection in reverse direction.
///
			DataRowCollection rows = table.Rows;
			// Walking from the last index down means a row removed by AcceptChanges does not shift
			// the rows still to be visited.
			for ( int index = rows.Count - 1; 0 <= index; -- index)
			{
				DataRow row = rows[index];
				switch ( row.RowState )
				{
					case DataRowState.Deleted:
						// Original values of a deleted row cannot be read, so the deletion is
						// undone long enough to read Id and TransactionID as current values.
						row.RejectChanges();
            try
            {
              DeleteByPrimaryKey((Guid)row["Id"], (int)row["TransactionID"]);
            }
            finally
            {
              // The delete is reapplied in finally so the row goes back to Deleted even when the
              // database call throws.
              row.Delete();
            }
            // For a deleted row AcceptChanges removes it from the table, which is why the loop
            // runs backwards.
            if ( acceptChanges )
              row.AcceptChanges();
						break;
					case DataRowState.Modified:
            // The Boolean result of Update is ignored, so a modified row that matches no database
            // record is still accepted.
            Update(MapRow(row));
            if ( acceptChanges )
              row.AcceptChanges();
						break;
					case DataRowState.Added:
            Insert(MapRow(row));
            if ( acceptChanges )
              row.AcceptChanges();
						break;
					default:
						break;
				}
			}
    }
    #endregion

    #region Delete methods.

		/// <summary>
		/// Delete a single row.
    /// </summary>
    /// <param name="value">
    /// The row to delete.
    /// </param>
    public bool Delete(NodesRow value)
		{
			return DeleteByPrimaryKey(value.Id,
        value.TransactionID);
		}

    /// <summary>
    /// Delete a single record.
		/// </summary>
    /// <param name="id">
    /// id.
    /// </param>
    /// <param name="transactionID">
    /// transactionID.
    /// </param>
    /// <returns>
    /// A boolean indicating if the delete succeeded.  If the target value did
    /// not exist the delete would fail and this method would return false.
    /// </returns>
    public virtual bool DeleteByPrimaryKey
      (
      Guid id, int transactionID
      )
		{
			IDbCommand command = _db.CreateCommand(
        "dbo._Nodes_DeleteByPrimaryKey", true);
			AddParameter(command, "Id", id);
			AddParameter(command, TransactionIDColumnName, transactionID);
			// The result is true whenever at least one row was affected.
			return 0 < command.ExecuteNonQuery();
		}

    /// <summary>
    /// Delete multiple records.
		/// </summary>
    /// <param name="whereSql">
    /// sql boolean expression suitable for appending in a where clause.
    /// Specify null to match all rows.
    /// </param>
    /// <returns>
		/// The number of records deleted.
    /// </returns>
    public int Delete(string whereSql)
		{
			// A null whereSql is passed through to the procedure, and the parameter comment says
			// that matches every row.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// Create a command for executing a delete statement against
		/// multiple rows.
		/// </summary>
		/// <param name="whereSql">
		/// sql boolean expression suitable for appending in a where clause.
    /// Specify null to match all rows.
		/// </param>
		/// <returns>
		/// The command.
		/// </returns>
    protected virtual IDbCommand CreateDeleteCommand(string whereSql)
    {
      IDbCommand command = _db.CreateCommand("dbo._Nodes_DeleteAdHoc", true);
      _db.AddParameter(command, "where", DbType.AnsiString, whereSql);
      return command;
    }

    /// <summary>
    /// Delete all records.
    /// </summary>
    /// <returns>
    /// The number of records deleted.
		/// </returns>
    public int DeleteAll()
    {
      return _db.CreateCommand(
        "dbo._Nodes_DeleteAll", true).ExecuteNonQuery();
    }
		#endregion

		#region MapRecords methods.

		/// <summary>
		/// Populate an array of Nodes_Record objects from the
    /// current position of the specified data reader.
		/// </summary>
    /// <param name="command">
    /// The command to get the data from..
    /// </param>
    /// <returns>
    /// An array corresponding to the data reader.
		/// </returns>
    protected NodesRow[] MapRecords(IDbCommand command)
    {
      using (IDataReader reader = _db.ExecuteReader(command))
      {
        return MapRecords(reader);
      }
    }

    /// <summary>
		/// Populate an array of NodesRow objects from the
    /// current position of the specified data reader.
		/// </summary>
    /// <param name="reader">
    /// The data reader to map.
    /// </param>
    /// <returns>
    /// An array corresponding to the data reader.
		/// </returns>
    protected NodesRow[] MapRecords(IDataReader reader)
    {
      // Any value other than zero makes the mapper stop after the requested length and report -1;
      // the total is not used here either way.
      int dummy = -1;
      return MapRecords(reader, 0, int.MaxValue, ref dummy);
    }

    /// <summary>
    /// Populate an array of NodesRow objects from the
    /// current position of the specified data reader.
    /// </summary>
    /// <param name="reader">
    /// The data reader to map.
    /// </param>
    /// <param name="startIndex">
    /// The zero-based index of the first record to process.
    /// </param>
    /// <param name="length">
    /// The number of records to process.  To specify all records in the
    /// table, specify int.MaxValue.
    /// </param>
    /// <param name="totalRecordCount">
    /// Outputs the number of total records in the data reader.
    /// </param>
    /// <returns>
    /// An array corresponding to the data reader.
    /// </returns>
    protected virtual NodesRow[] MapRecords(
		 IDataReader reader,
		 int startIndex,
     int length,
     ref int totalRecordCount)
		{
			if ( 0 > startIndex )
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if ( 0 > length )
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			int idColumn = reader.GetOrdinal(IdColumnName);
			int nameColumn = reader.GetOrdinal(NameColumnName);
			int parent_idColumn = reader.GetOrdinal(Parent_idColumnName);
			int project_contextColumn = reader.GetOrdinal(Project_contextColumnName);
			int structure_typeColumn = reader.GetOrdinal(Structure_typeColumnName);
			int order_numberColumn = reader.GetOrdinal(Order_numberColumnName);
			int sequence_idColumn = reader.GetOrdinal(Sequence_idColumnName);
			int transactionIDColumn = reader.GetOrdinal(TransactionIDColumnName);
			System.Collections.ArrayList array = new System.Collections.ArrayList();
			// count starts negative so the first startIndex rows raise it only to zero and are
			// skipped. With startIndex 10 and length 5, rows 11 to 15 give count 1 to 5.
			int count = -startIndex;
			while ( reader.Read() )
			{
				++ count;
				if ( 0 < count && length >= count )
				{
					NodesRow row = new NodesRow();
					array.Add(row);
					row.Id = reader.GetGuid(idColumn);
          row.Name = Convert.ToString(reader.GetValue(nameColumn));
          if ( false == reader.IsDBNull(parent_idColumn) )
          {
            row.Parent_id = reader.GetGuid(parent_idColumn);
          }
          row.Project_context = reader.GetGuid(project_contextColumn);
          row.Structure_type = Convert.ToString(reader.GetValue(structure_typeColumn));
          row.Order_number = Convert.ToInt32(reader.GetValue(order_numberColumn));
          if ( false == reader.IsDBNull(sequence_idColumn) )
          {
            row.Sequence_id = Convert.ToInt32(reader.GetValue(sequence_idColumn));
          }
          row.TransactionID = Convert.ToInt32(reader.GetValue(transactionIDColumn));
					// The early break happens only when the caller does not want a total, since
					// counting needs the whole reader read.
					if ( count == length && 0 != totalRecordCount )
						break;
				}
			}
			// A caller passing 0 gets the full count; for example, 42 rows read with startIndex 10
			// leave count 32, and 32 + 10 = 42. Any other value comes back as -1.
			totalRecordCount = 0 == totalRecordCount ? count + startIndex : -1;
			return (NodesRow[])array.ToArray(typeof(NodesRow));
		}

		/// <summary>
		/// Populate a <see cref="System.Data.DataTable"/> from the
		/// data in the specified <see cref="System.Data.IDbCommand"/>.
		/// </summary>
		/// <param name="command">
		/// The command to get the data from..
		/// </param>
		/// <returns>
		/// A <see cref="System.Data.DataTable"/> populated with data
		/// from the reader.
		/// </returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
      using (IDataReader reader = _db.ExecuteReader(command))
      {
        return MapRecordsToDataTable(reader);
      }
		}

    /// <summary>
    /// Populate a <see cref="System.Data.DataTable"/> from the
    /// data in the specified <see cref="System.Data.IDataReader"/>.
    /// </summary>
    /// <param name="reader">
    /// The <see cref="System.Data.IDataReader"/> to map.
    /// </param>
    /// <returns>
    /// A <see cref="System.Data.DataTable"/> populated with data
    /// from the reader.
		/// </returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Zero asks for the total count, so the whole reader is always read even though the
			// count is thrown away.
			int dummy = 0;
      return MapRecordsToDataTable(reader, 0, int.MaxValue, ref dummy);
		}

		/// <summary>
		/// Populate a <see cref="System.Data.DataTable"/> from the
		/// data in the specified <see cref="System.Data.IDataReader"/>.
		/// </summary>
		/// <param name="reader">
		/// The <see cref="System.Data.IDataReader"/> to map.
		/// </param>
		/// <param name="startIndex">
    /// The zero-based index of the first record to process.
    /// </param>
    /// <param name="length">
    /// The number of records to process.  To specify all records in the
    /// table, specify int.MaxValue.
    /// </param>
    /// <param name="totalRecordCount">
    /// Outputs the number of total records in the data reader.
    /// </param>
		/// <returns>
		/// A <see cref="System.Data.DataTable"/> populated with data
		/// from the reader.
		/// </returns>
    protected virtual DataTable MapRecordsToDataTable(
      IDataReader reader, int startIndex, int length, ref int totalRecordCount)
    {
			if ( 0 > startIndex )
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if ( 0 > length )
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
      int fieldCount = reader.FieldCount;
      int count = -startIndex;
			DataTable table = CreateDataTable();
      // BeginLoadData turns off notifications, index upkeep and constraint checks until
      // EndLoadData, where they are checked for all rows together.
      table.BeginLoadData();
      Object[] values = new Object[fieldCount];
			while ( reader.Read() )
			{
				++ count;
				if ( 0 < count && length >= count )
				{
          // GetValues fills the array by reader ordinal, so the reader's columns must be in the
          // same order and number as the columns CreateDataTable defines.
          reader.GetValues(values);
          // Passing true accepts each loaded row, so freshly read rows start Unchanged and
          // Update(DataTable) leaves them alone.
          table.LoadDataRow(values, true);
					if ( count == length && 0 != totalRecordCount )
						break;
				}
			}
      table.EndLoadData();
			totalRecordCount = 0 == totalRecordCount ? count + startIndex : -1;
      return table;
    }

		/// <summary>
		/// Convert a DataRow to a NodesRow.
		/// </summary>
		/// <param name="row">
		/// The DataRow to convert.
		/// </param>
		/// <returns>
		/// The converted DataRow.
		/// </returns>
    protected virtual NodesRow MapRow(DataRow row)
		{
			NodesRow mappedRow = new NodesRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
      // Columns are found by their DataTable names (Id, Parent_id, ...), not by the lower-case
      // database names kept in the captions.
      dataColumn = dataTable.Columns["Id"];
      if ( false == row.IsNull(dataColumn) )
      {
        // A null column leaves the NodesRow property at its default, so a null Id maps to
        // Guid.Empty.
        mappedRow.Id = (Guid)row[dataColumn];
      }
      dataColumn = dataTable.Columns["Name"];
      if ( false == row.IsNull(dataColumn) )
      {
        // These direct casts need a table whose column types match those in CreateDataTable;
        // another type throws InvalidCastException.
        mappedRow.Name = (string)row[dataColumn];
      }
      dataColumn = dataTable.Columns["Parent_id"];
      if ( false == row.IsNull(dataColumn) )
      {
        mappedRow.Parent_id = (Guid)row[dataColumn];
      }
      dataColumn = dataTable.Columns["Project_context"];
      if ( false == row.IsNull(dataColumn) )
      {
        mappedRow.Project_context = (Guid)row[dataColumn];
      }
      dataColumn = dataTable.Columns["Structure_type"];
      if ( false == row.IsNull(dataColumn) )
      {
        mappedRow.Structure_type = (string)row[dataColumn];
      }
      dataColumn = dataTable.Columns["Order_number"];
      if ( false == row.IsNull(dataColumn) )
      {
        mappedRow.Order_number = (int)row[dataColumn];
      }
      dataColumn = dataTable.Columns["Sequence_id"];
      if ( false == row.IsNull(dataColumn) )
      {
        mappedRow.Sequence_id = (int)row[dataColumn];
      }
      dataColumn = dataTable.Columns["TransactionID"];
      if ( false == row.IsNull(dataColumn) )
      {
        mappedRow.TransactionID = (int)row[dataColumn];
      }
			return mappedRow;
    }
    #endregion

    #region Construct/Initialize data table.

    /// <summary>
    /// Create a data table to use as a container for instances.
    /// </summary>
    /// <returns>
    /// A data table ready to use with this type.
    /// </returns>
    protected virtual DataTable CreateDataTable()
    {
      DataTable table = new DataTable();
      table.TableName = "Nodes";

      DataColumn column;

      column = table.Columns.Add("Id", typeof (Guid));
      // The caption stores the database column name, while the column name matches the DataRow
      // lookups done in MapRow.
      column.Caption = IdColumnName;
      column.AllowDBNull = false;

      column = table.Columns.Add("Name", typeof (string));
      column.Caption = NameColumnName;
      column.MaxLength = 256;
      column.AllowDBNull = false;

      column = table.Columns.Add("Parent_id", typeof (Guid));
      column.Caption = Parent_idColumnName;

      column = table.Columns.Add("Project_context", typeof (Guid));
      column.Caption = Project_contextColumnName;
      column.AllowDBNull = false;

      column = table.Columns.Add("Structure_type", typeof (string));
      column.Caption = Structure_typeColumnName;
      column.MaxLength = 64;
      column.AllowDBNull = false;

      column = table.Columns.Add("Order_number", typeof (int));
      column.Caption = Order_numberColumnName;
      column.AllowDBNull = false;

      column = table.Columns.Add("Sequence_id", typeof (int));
      column.Caption = Sequence_idColumnName;

      // Unlike the other columns, this one gets no caption, so its caption defaults to the column
      // name TransactionID.
      column = table.Columns.Add("TransactionID", typeof (int));
      column.AllowDBNull = false;

      return table;
    }
    #endregion

    #region AddParameter method.

    /// <summary>
    /// Add a typed named parameter to the specified <see cref="System.Data.IDbCommand"/>.
    /// </summary>
    /// <param name="cmd">
    /// The command to update.
    /// </param>
    /// <param name="paramName">
    /// The name of the parameter.
    /// </param>
    /// <param name="value">
    /// The value of the parameter.
    /// </param>
    /// <returns>
    /// The created parameter.
    /// </returns>
    protected virtual IDbDataParameter AddParameter(IDbCommand cmd,
        string paramName, Object value)
    {
      // Every name used with this method must have a case here; an unlisted name throws rather
      // than falling back to a guessed type.
      switch (paramName)
      {
        case "Id":
          return _db.AddParameter(cmd, paramName, DbType.Guid, value);
        case "Name":
          // DbType.String is sent as Unicode, whereas the where and orderby text is sent as
          // AnsiString.
          return _db.AddParameter(cmd, paramName, DbType.String, value);
        case "Parent_id":
          return _db.AddParameter(cmd, paramName, DbType.Guid, value);
        case "Project_context":
          return _db.AddParameter(cmd, paramName, DbType.Guid, value);
        case "Structure_type":
          return _db.AddParameter(cmd, paramName, DbType.String, value);
        case "Order_number":
          return _db.AddParameter(cmd, paramName, DbType.Int32, value);
        case "Sequence_id":
          return _db.AddParameter(cmd, paramName, DbType.Int32, value);
        case "TransactionID":
          return _db.AddParameter(cmd, paramName, DbType.Int32, value);
        default:
          throw new ArgumentException("Unknown parameter name (" + paramName + ").");
      }
    }
    #endregion

    #region Private (instance) state.

    /// <summary>
    /// The database used to carry out data access.
    /// </summary>
    private TFSDB _db;
    #endregion
	}
}
