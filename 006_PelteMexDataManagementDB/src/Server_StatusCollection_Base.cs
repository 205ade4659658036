/*
 * Reads and writes Server_Status records through stored procedures on the TFSDB given to the
 * constructor, keyed by the pair of data type and TransactionID. Queries build a command (get-all,
 * ad hoc where/order-by, or paged) and run it with _db.ExecuteReader. The reader goes to
 * MapRecords for Server_StatusRow arrays, or to MapRecordsToDataTable for a DataTable shaped by
 * CreateDataTable. Writes pass values through AddParameter, which picks the DbType by parameter
 * name. Update(DataTable) turns each changed DataRow back into a row object with MapRow, then
 * calls Insert, Update or DeleteByPrimaryKey according to its RowState.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient; 

namespace PelteMex.Data.ManagementDB
{
  public abstract class Server_StatusCollection_Base
  {
		/// <summary>
		/// Column names as the database returns them; CreateDataTable uses them only as captions.
		/// The DataTable columns and command parameters use the capitalised forms such as
		/// "Data_type".
		/// </summary>
		public const string Data_typeColumnName = "data_type";
		public const string Last_updatedColumnName = "last_updated";
		public const string TransactionIDColumnName = "TransactionID";

		/// <summary>
		/// Every command this collection builds comes from this instance; it is set only in the
		/// constructor.
		/// </summary>
		TFSDB _db;

		public Server_StatusCollection_Base(TFSDB db)
    {
			_db = db;
		}

		protected TFSDB Database
		{
			get
			{
				return _db;
			}
		}

    public virtual Server_StatusRow[] GetAll()
    {
      return MapRecords( CreateGetAllCommand() );
    }

    public virtual DataTable GetAllAsDataTable()
    {
      return MapRecordsToDataTable( CreateGetAllCommand() );
    }

    protected virtual IDbCommand CreateGetAllCommand()
    {
      return _db.CreateCommand( "dbo._Server_Status_GetAll", true );
    }

    /// <summary>
    /// Goes through the paged query with startIndex 0 and length 1, so the procedure is asked for
    /// the first row only. The reported total is discarded, and null comes back when nothing
    /// matches.
    /// </summary>
    public Server_StatusRow GetRow(string whereSql)
    {
			int totalRecordCount = -1;
      Server_StatusRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);

      if (0 < rows.Length)
        return rows[ 0 ];
      else
        return null;
    }

    /// <summary>
    /// Unpaged ad hoc query: whereSql and orderBySql go to the procedure as text parameters, and
    /// every returned row is mapped.
    /// </summary>
    public Server_StatusRow[] GetAsArray(string whereSql, string orderBySql)
    {
      using (IDataReader reader = _db.ExecuteReader(
									    this.CreateGetCommand(whereSql, orderBySql) ) )
      {
        return MapRecords( reader );
      }
    }

    public virtual Server_StatusRow[] GetAsArray( string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount )
    {
      IDbCommand cmd = CreateGetCommand( whereSql, orderBySql , startIndex, length );
			using ( IDataReader reader = _db.ExecuteReader( cmd ) )
      {
        Server_StatusRow[] array = MapRecords( reader );
				// The reader is closed before the output parameter is read, because SqlClient
				// fills output values only once the reader is closed. The cast below means the
				// command must be a SqlClient one.
				reader.Close();
				// The lookup by "@rows" relies on the name _db.AddParameter gives the parameter
				// added as "rows".
				SqlParameter sqlParameter = (SqlParameter)cmd.Parameters["@rows"];
				totalRecordCount = (int)sqlParameter.Value;
        return array;
      }
    }

    public DataTable GetAsDataTable(string whereSql, string orderBySql)
    {
      using (IDataReader reader = _db.ExecuteReader(
									          this.CreateGetCommand(whereSql, orderBySql
									          ) ) )
      {
        return MapRecordsToDataTable( reader );
      }
    }

    public virtual DataTable GetAsDataTable(
      string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount )
    {
      IDbCommand cmd = CreateGetCommand( whereSql, orderBySql , startIndex, length );
			using ( IDataReader reader = _db.ExecuteReader( cmd ) )
      {
        DataTable table = MapRecordsToDataTable( reader );
				// As in GetAsArray, the reader is closed first so the @rows output value is
				// available.
				reader.Close();
				SqlParameter sqlParameter = (SqlParameter)cmd.Parameters["@rows"];
				totalRecordCount = (int)sqlParameter.Value;
        return table;
      }
    }
    protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
    {
      IDbCommand cmd = _db.CreateCommand( "dbo._Server_Status_GetAdHoc", true );
      _db.AddParameter( cmd, "where",   DbType.AnsiString, whereSql    );
      _db.AddParameter( cmd, "orderby", DbType.AnsiString, orderBySql  );
      return cmd;
    }

    protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql, int startIndex, int length )
    {
      IDbCommand cmd = _db.CreateCommand( "dbo._Server_Status_GetPageAdHoc", true );
      _db.AddParameter( cmd, "where",      DbType.AnsiString, whereSql    );
      _db.AddParameter( cmd, "orderby",    DbType.AnsiString, orderBySql  );
      // Callers pass a zero-based startIndex and the procedure receives it one-based: startIndex 0
      // becomes 1, and startIndex 20 becomes 21.
      _db.AddParameter( cmd, "startIndex", DbType.Int32,      startIndex + 1      );
      _db.AddParameter( cmd, "length",     DbType.Int32,      length      );
      // Sent as -1 and marked InputOutput so the procedure can return the total count of matching
      // rows, which the paged Get methods read back.
      IDbDataParameter totalRows = _db.AddParameter( cmd, "rows", DbType.Int32, -1     );
      totalRows.Direction = ParameterDirection.InputOutput;
      return cmd;
    }

    /// <summary>
    /// Looks up by the pair of data type and transaction id, and returns the first mapped row or
    /// null when none comes back.
    /// </summary>
    public virtual Server_StatusRow GetByPrimaryKey(string data_type, int transactionID)
    {
      IDbCommand cmd = _db.CreateCommand("dbo._Server_Status_GetByPrimaryKey", true);
      AddParameter(cmd, "Data_type", data_type);
      AddParameter(cmd, TransactionIDColumnName, transactionID);

      Server_StatusRow[] rows = this.MapRecords(cmd);
      if (0 < rows.Length)
        return rows[ 0 ];
      else
        return null;
    }

    public virtual void Insert(Server_StatusRow value)
    {
      IDbCommand cmd = _db.CreateCommand("dbo._Server_Status_Insert", true);
      AddParameter(cmd, "Data_type", value.Data_type);
      AddParameter(cmd, "Last_updated", value.Last_updated);
      AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
      cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// Returns true for any nonzero count from ExecuteNonQuery, so a -1 result also counts as
    /// success. DeleteByPrimaryKey, by contrast, needs a positive count.
    /// </summary>
    public virtual bool Update(Server_StatusRow value)
    {
      IDbCommand cmd = _db.CreateCommand("dbo._Server_Status_Update", true);
      AddParameter(cmd, "Last_updated", value.Last_updated);
      AddParameter(cmd, "Data_type", value.Data_type);
      AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
      return ( 0 != cmd.ExecuteNonQuery() );
    }

    public virtual void Save(Server_StatusRow value)
    {
      IDbCommand cmd = _db.CreateCommand("dbo._Server_Status_Save", true);
      AddParameter(cmd, "Last_updated", value.Last_updated);
      AddParameter(cmd, "Data_type", value.Data_type);
      AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
      cmd.ExecuteNonQuery();
    }

    public void Update(DataTable table)
    {
      Update(table, true);
    }

    /// <summary>
    /// Sends each pending change in the table to the database. The loop runs backwards because
    /// AcceptChanges on a deleted row removes it from Rows, which would shift the rows still ahead
    /// of a forward loop. Unchanged and detached rows are skipped. With acceptChanges false the row
    /// states stay as they were, so a later call sends the same changes again.
    /// </summary>
    public virtual void Update(DataTable table, bool acceptChanges)
    {
      DataRowCollection rows = table.Rows;
      for( int i = rows.Count - 1; 0 <= i; i-- )
      {
        DataRow row = rows[i];
        switch ( row.RowState )
        {
          case DataRowState.Added:
            Insert( MapRow(row) );
            if ( acceptChanges )
              row.AcceptChanges();
            break;

          case DataRowState.Deleted:
            // A Deleted row's values can't be read through the default row version, so
            // RejectChanges brings back the original values to read the key. The finally block
            // marks the row deleted again even when the database call throws.
            row.RejectChanges();
						try { DeleteByPrimaryKey((string)row["Data_type" ], (int)row[TransactionIDColumnName ]); }
						finally { row.Delete(); }
            if ( acceptChanges )
              row.AcceptChanges();
            break;

          case DataRowState.Modified:
            // The bool from Update is not checked, so acceptChanges still applies when no database
            // row matched.
            Update( MapRow(row) );
            if ( acceptChanges )
              row.AcceptChanges();
            break;

          default: break;
        }
      }
    }

    public bool Delete(Server_StatusRow value)
    {
  		return this.DeleteByPrimaryKey(value.Data_type, value.TransactionID);
    }

    public virtual bool DeleteByPrimaryKey(string data_type, int transactionID)
    {
      IDbCommand cmd = _db.CreateCommand("dbo._Server_Status_DeleteByPrimaryKey", true);
      AddParameter(cmd, "Data_type", data_type);
      AddParameter(cmd, TransactionIDColumnName, transactionID);
      // True only for a positive affected-row count.
      return ( 0 < cmd.ExecuteNonQuery() );
    }

    /// <summary>
    /// Deletes every row matching the where clause text and returns the count ExecuteNonQuery
    /// reports.
    /// </summary>
    public int Delete(string whereSql)
    {
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
    }

    protected virtual IDbCommand CreateDeleteCommand(string whereSql)
    {
      IDbCommand cmd = _db.CreateCommand("dbo._Server_Status_DeleteAdHoc", true);
      _db.AddParameter( cmd, "where", DbType.AnsiString, whereSql );

			return cmd;
    }

    public int DeleteAll()
    {
			return _db.CreateCommand("dbo._Server_Status_DeleteAll", true).ExecuteNonQuery();
    }

    protected Server_StatusRow[] MapRecords(IDbCommand command)
    {
      using (IDataReader reader = _db.ExecuteReader(command))
      {
        return MapRecords(reader);
      }
    }

		/// <summary>
		/// Passing -1 asks for no total, so the scan may stop after the last wanted row. With
		/// length int.MaxValue, every row is mapped.
		/// </summary>
		protected Server_StatusRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

    /// <summary>
    /// Pages on the client: absoluteIndex starts at -startIndex and rises by one for each row read,
    /// and a row is kept while absoluteIndex is between 1 and length. For startIndex 2 and length
    /// 3, the third to fifth rows read get 1 to 3 and are kept. A totalRecordCount of 0 on entry
    /// asks for a count, so reading goes on to the end and the count becomes absoluteIndex +
    /// startIndex, the number of rows read. Any other value stops at the last kept row and comes
    /// back as -1.
    /// </summary>
    protected virtual Server_StatusRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
    {
      if (0 > startIndex)
        throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");

      if (0 > length)
        throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

      // Each ordinal is resolved once so the loop reads by position; a missing column fails here
      // before any row is read.
      int data_typeColumnIndex = reader.GetOrdinal("data_type");
      int last_updatedColumnIndex = reader.GetOrdinal("last_updated");
      int transactionIDColIndex = reader.GetOrdinal(TransactionIDColumnName);

      ArrayList tempList = new ArrayList();
      int absoluteIndex = -startIndex;
      while(reader.Read())
      {
        absoluteIndex++;
        if ((0 < absoluteIndex) && (length >= absoluteIndex))
        {
          Server_StatusRow record = new Server_StatusRow();
          tempList.Add(record);
          // Convert.ToString turns a DBNull data_type into an empty string.
          record.Data_type = Convert.ToString(reader.GetValue( data_typeColumnIndex ));
          record.Last_updated = Convert.ToDateTime(reader.GetValue( last_updatedColumnIndex ));
          record.TransactionID = Convert.ToInt32(reader.GetValue( transactionIDColIndex ));
          if ((absoluteIndex == length) && (0 != totalRecordCount))
            break;
        }
      }

			totalRecordCount = (0 == totalRecordCount) ? absoluteIndex + startIndex : -1;
      Server_StatusRow[] resultRecords = (Server_StatusRow[])tempList.ToArray(typeof(Server_StatusRow));
      return resultRecords;
    }

    protected DataTable MapRecordsToDataTable(IDbCommand command)
    {
      using (IDataReader reader = _db.ExecuteReader(command))
      {
        return MapRecordsToDataTable(reader);
      }
    }

    protected DataTable MapRecordsToDataTable(IDataReader reader)
    {
      // Unlike MapRecords(reader), this passes 0, so the whole reader is read to count rows, and
      // the count is then discarded.
      int totalRecordCount = 0;
      return this.MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
    }

    protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
    {
		  if (0 > startIndex)
			  throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");

		  if (0 > length)
			  throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

		  int fieldCount = reader.FieldCount;
		  // Same paging and counting rules as MapRecords.
		  int absoluteIndex = - startIndex;
		  DataTable resultTable = CreateDataTable();
		  resultTable.BeginLoadData();
		  object[] values = new object[fieldCount];
		  while(reader.Read())
		  {
			  absoluteIndex++;
			  if ((0 < absoluteIndex) && (length >= absoluteIndex))
			  {
				  // GetValues fills the array in reader column order, so the result set must line
				  // up with the three columns CreateDataTable adds. CreateDataTable sets no
				  // primary key and fAcceptChanges is true, so each LoadDataRow call appends an
				  // Unchanged row. Update(table) therefore sends nothing until such rows are
				  // edited.
				  reader.GetValues(values);
				  resultTable.LoadDataRow(values, true);
				  if ((absoluteIndex == length) && (0 != totalRecordCount))
					  break;
			  }
		  }

		  resultTable.EndLoadData();
		  totalRecordCount = (0 == totalRecordCount) ? absoluteIndex + startIndex : -1;
		  return resultTable;
    }

    /// <summary>
    /// Reads by the capitalised column names CreateDataTable uses. A null cell leaves the property
    /// at its default: null, DateTime.MinValue or 0.
    /// </summary>
    protected virtual Server_StatusRow MapRow(DataRow row)
    {
      Server_StatusRow mappedObject = new Server_StatusRow();
      DataTable dataTable = row.Table;
			DataColumn dataColumn;

      dataColumn = dataTable.Columns["Data_type"];
      if (!row.IsNull(dataColumn))
        mappedObject.Data_type = (string)row[dataColumn];

      dataColumn = dataTable.Columns["Last_updated"];
      if (!row.IsNull(dataColumn))
        mappedObject.Last_updated = (DateTime)row[dataColumn];

      dataColumn = dataTable.Columns[TransactionIDColumnName];
      if (!row.IsNull(dataColumn))
        mappedObject.TransactionID = (int)row[dataColumn];

      return mappedObject;
    }

    /// <summary>
    /// The column names match what MapRow and Update(DataTable) read. The column order matches the
    /// positional load in MapRecordsToDataTable.
    /// </summary>
    protected virtual DataTable CreateDataTable()
    {
			DataTable resultTable = new DataTable();
      resultTable.TableName = "Server_Status";

      DataColumn dataColumn;

      dataColumn = resultTable.Columns.Add("Data_type", typeof(string));
      dataColumn.Caption = Data_typeColumnName;
      dataColumn.MaxLength = 256;
      dataColumn.AllowDBNull = false;

      dataColumn = resultTable.Columns.Add("Last_updated", typeof(DateTime));
      dataColumn.Caption = Last_updatedColumnName;
      dataColumn.AllowDBNull = false;

      dataColumn = resultTable.Columns.Add("TransactionID", typeof(int));
      dataColumn.AllowDBNull = false;

      return resultTable;
    }

    /// <summary>
    /// Chooses the DbType from the parameter name. The match is case-sensitive, so only
    /// "Data_type", "Last_updated" and "TransactionID" are accepted, and passing the lowercase
    /// Data_typeColumnName constant would throw.
    /// </summary>
    protected virtual IDbDataParameter AddParameter(IDbCommand cmd, String paramName, object value)
    {
			IDbDataParameter param;

			switch (paramName)
			{
				case "Data_type": // DbType.String
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "Last_updated": // DbType.DateTime
					param = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case "TransactionID": // DbType.Int32
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}

      return param;
    }
  }
}
