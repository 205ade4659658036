#pragma warning disable 1591

using System;
using System.Data;
using System.Data.SqlClient;

namespace PelteMex.Data.ManagementDB
{
	
	
	/// <summary>
	///		Serves as the base class for all <see cref="WorkItemTextDefintionsCollection"/> classes.
	/// </summary>
	public abstract class WorkItemTextDefintionsCollection_Base
	{
		#region Constants
	
		public const string AddedDateColumnName = "AddedDate";
		public const string FldIDColumnName = "FldID";
		public const string IDColumnName = "ID";
		public const string WordsColumnName = "Words";
		public const string ChangedOrderColumnName = "Changed Order";
		public const string RevColumnName = "Rev";
		public const string TransactionIDColumnName = "TransactionID";
		#endregion
	
		#region Member Variables
		
		private TFSDB _db;
		#endregion
	
		#region Constructors
		
		/// <summary>
		///		Initializes a new instance of the <see cref="WorkItemTextDefintionsCollection_Base"/> class.
		/// </summary>
		/// <param name="db">A <see cref="TFSDB"/> instances which contains the database to query.</param>
		public WorkItemTextDefintionsCollection_Base(TFSDB db)
		{
			_db = db;
		}
		#endregion
	
		#region Properties
	
		/// <summary>
		/// Gets a reference to the <see cref="TFSDB"/> which the collection will work with.
		/// </summary>
		/// <value>A <see cref="TFSDB"/> instance that represents a connection to a database.</value>
		protected TFSDB Database
		{
			get { return _db;}
		}
		
		#endregion
		
		#region Public Methods
	
		/// <summary>
		/// Gets all <see cref="WorkItemTextDefintionsRow" />s.
		/// </summary>
		/// <returns>A <see cref="WorkItemTextDefintionsRow"/> array that contains all the rows in the data source.</returns>
		public virtual WorkItemTextDefintionsRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}
		
	
		/// <summary>
		/// Gets all <see cref="WorkItemTextDefintionsRow" />s.
		/// </summary>
		/// <returns>A <see cref="DataTable"/> that contains all the rows in the data source.</returns>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		/// <summary>
		///		Creates a <see cref="IDbCommand"/> that is ready to call the
		///		<c>dbo._WorkItemTextDefintions_GetAll</c> stored procedure which gets all <see cref="WorkItemTextDefintionsRow" />s.
		/// </summary>
		/// <returns>A <see cref="IDbCommand"/> that can be used to select all rows.</returns>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return _db.CreateCommand("dbo._WorkItemTextDefintions_GetAll", true);
		}
		
		/// <summary>
		/// Gets a <see cref="WorkItemTextDefintionsRow" /> using a
		/// <a href="IDbCommand.html">IDbCommand</a> object.
		/// </summary>
		/// <param name="whereSql">Dynamic SQL WHERE clause, exclude the word &quot;WHERE&quot;; like &quot;Name = 'Joey'&quot;.</param>
		/// <returns>A <see cref="WorkItemTextDefintionsRow"/> object.</returns>
		/// <remarks>If more than one row is returned, the first one is used.</remarks>
		public WorkItemTextDefintionsRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			// Only one row is fetched, and the total count comes from the procedure's "@rows"
			// output.
			WorkItemTextDefintionsRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			
			if ( 0 < rows.Length)
			{
				return rows[0];
			}
			
			// This returns null when no row matches the filter.
			return default(WorkItemTextDefintionsRow);
		}
		
		/// <summary>
		/// Gets a <see cref="WorkItemTextDefintionsRow" /> array using a
		/// <a href="IDbCommand.html">IDbCommand</a> object.
		/// </summary>
		/// <param name="whereSql">Dynamic SQL WHERE clause, exclude the word &quot;WHERE&quot;; like &quot;Name = 'Joey'&quot;.</param>
		/// <param name="orderBySql">Dynamic SQL ORDER BY clause, exclude the words &quot;ORDER BY&quot;; like &quot;Name DESC&quot;.</param>
		/// <returns>A <see cref="WorkItemTextDefintionsRow"/> object.</returns>
		public WorkItemTextDefintionsRow[] GetAsArray(string whereSql, string orderBySql)
		{		
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				return MapRecords(reader);
		}

		
		/// <summary>
		/// Gets an <see cref="WorkItemTextDefintionsRow" /> array using a
		/// <a href="IDbCommand.html">IDbCommand</a> object.
		/// </summary>
		/// <param name="whereSql">Dynamic SQL WHERE clause, exclude the word &quot;WHERE&quot;; like &quot;Name = 'Joey'&quot;.</param>
		/// <param name="orderBySql">Dynamic SQL ORDER BY clause, exclude the words &quot;ORDER BY&quot;; like &quot;Name DESC&quot;.</param>
		/// <param name="startIndex">Row number at which to start reading, the first row is 0 (not 1).</param>
		/// <param name="length">Number of rows to return.</param>
		/// <param name="totalRecordCount">Returns the total number of records which could have been returned.</param>
		/// <returns>An <see cref="WorkItemTextDefintionsRow"/> object array.</returns>
		public virtual WorkItemTextDefintionsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using (IDataReader reader = _db.ExecuteReader(cmd))
			{
			    WorkItemTextDefintionsRow[] retValue = MapRecords(reader);
			    // The reader is closed before "@rows" is read because SqlClient fills output
			    // parameters only after the result set is consumed and closed. Reading it earlier
			    // gives the -1 that was sent in.
			    reader.Close();
				SqlParameter param = (SqlParameter)cmd.Parameters["@rows"];
				// A DBNull in "@rows" makes this cast throw, so the procedure must always set the
				// output.
				totalRecordCount = (int)param.Value;
			    return retValue;
			}
		}
		
		/// <summary>
		/// Gets an <see cref="WorkItemTextDefintionsRow" /> as a <see cref="DataTable"/> using a
		/// <a href="IDbCommand.html">IDbCommand</a> object.
		/// </summary>
		/// <param name="whereSql">Dynamic SQL WHERE clause, exclude the word &quot;WHERE&quot;; like &quot;Name = 'Joey'&quot;.</param>
		/// <param name="orderBySql">Dynamic SQL ORDER BY clause, exclude the words &quot;ORDER BY&quot;; like &quot;Name DESC&quot;.</param>
		/// <returns>An <see cref="WorkItemTextDefintionsRow"/> object.</returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{		
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				return MapRecordsToDataTable(reader);
		}

		
		/// <summary>
		/// Gets an <see cref="WorkItemTextDefintionsRow" /> as a <see cref="DataTable"/> using a
		/// <a href="IDbCommand.html">IDbCommand</a> object.
		/// </summary>
		/// <param name="whereSql">Dynamic SQL WHERE clause, exclude the word &quot;WHERE&quot;; like &quot;Name = 'Joey'&quot;.</param>
		/// <param name="orderBySql">Dynamic SQL ORDER BY clause, exclude the words &quot;ORDER BY&quot;; like &quot;Name DESC&quot;.</param>
		/// <param name="startIndex">Row number at which to start reading, the first row is 0 (not 1).</param>
		/// <param name="length">Number of rows to return.</param>
		/// <param name="totalRecordCount">Returns the total number of records which could have been returned.</param>
		/// <returns>An <see cref="WorkItemTextDefintionsRow"/> object array.</returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using (IDataReader reader = _db.ExecuteReader(cmd))
			{
			    DataTable retValue = MapRecordsToDataTable(reader);
			    reader.Close();
				SqlParameter param = (SqlParameter)cmd.Parameters["@rows"];
				totalRecordCount = (int)param.Value;
			    return retValue;
			}
		}
		
		/// <summary>
		///		Creates a <see cref="IDbCommand"/> that is ready to call the
		///		<c>dbo._WorkItemTextDefintions_GetAdHoc</c> stored procedure which gets all <see cref="WorkItemTextDefintionsRow" />s.
		/// </summary>
		/// <param name="whereSql">Dynamic SQL WHERE clause, exclude the word &quot;WHERE&quot;; like &quot;Name = 'Joey'&quot;.</param>
		/// <param name="orderBySql">Dynamic SQL ORDER BY clause, exclude the words &quot;ORDER BY&quot;; like &quot;Name DESC&quot;.</param>
		/// <returns>A <see cref="IDbCommand"/> that can be used to select all rows.</returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemTextDefintions_GetAdHoc", true);			
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			return cmd;
		}
		
		/// <summary>
		///		Creates a <see cref="IDbCommand"/> that is ready to call the
		///		<c>dbo._WorkItemTextDefintions_GetPageAdHoc</c> stored procedure, which gets all <see cref="WorkItemTextDefintionsRow" />s.
		/// </summary>
		/// <param name="whereSql">Dynamic SQL WHERE clause, exclude the word &quot;WHERE&quot;; like &quot;Name = 'Joey'&quot;.</param>
		/// <param name="orderBySql">Dynamic SQL ORDER BY clause, exclude the words &quot;ORDER BY&quot;; like &quot;Name DESC&quot;.</param>
		/// <param name="startIndex">Row number at which to start reading, the first row is 0 (not 1).</param>
		/// <param name="length">Number of rows to return.</param>
		/// <returns>A <see cref="IDbCommand"/> that can be used to select all rows.</returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql, int startIndex, int length)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemTextDefintions_GetPageAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			// Callers give a zero-based startIndex, but the procedure takes a one-based one. A
			// startIndex of 0 is sent as 1.
			_db.AddParameter(cmd, "startIndex", DbType.Int32, startIndex + 1); // TSQL is one-based
			_db.AddParameter(cmd, "length", DbType.Int32, length);
			
			// Asks SQL to return back the total number of records if possible
			IDbDataParameter totalRowsParam = _db.AddParameter(cmd, "rows", DbType.Int32, -1);
			totalRowsParam.Direction = ParameterDirection.InputOutput;

			return cmd;
		}
		
		/// <summary>
		/// Gets a <see cref="WorkItemTextDefintionsRow"/> from the database using its primary key.
		/// </summary>
		/// <returns>On success, a <see cref="WorkItemTextDefintionsRow"/>.</returns>
		public virtual WorkItemTextDefintionsRow GetByPrimaryKey(DateTime addedDate, int fldID, int id, int transactionID)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemTextDefintions_GetByPrimaryKey", true);
			AddParameter(cmd, AddedDateColumnName, addedDate);
			AddParameter(cmd, FldIDColumnName, fldID);
			AddParameter(cmd, IDColumnName, id);
			AddParameter(cmd, TransactionIDColumnName, transactionID);
			
			// The array is mapped with no limit, and only its first element is used.
			WorkItemTextDefintionsRow[] retValue = MapRecords(cmd);		
			
			if (retValue.Length != 0)
			{
				return retValue[0];
			}
			// This returns null when no row has this key.
			return default(WorkItemTextDefintionsRow);
		}

		/// <summary>
		/// Inserts a <see cref="WorkItemTextDefintionsRow"/> into the database.
		/// </summary>
		/// <remarks>
		/// All columns are inserted with the values found in the respective properties on the
		/// <paramref name="value">WorkItemTextDefintions</paramref> parameter.
		/// </remarks>
		/// <param name="value">An instance of <see cref="WorkItemTextDefintionsRow"/> that contains the values to be inserted.</param>
		public virtual void Insert(WorkItemTextDefintionsRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemTextDefintions_Insert", true);			
			AddParameter(cmd, AddedDateColumnName, value.AddedDate);
			AddParameter(cmd, FldIDColumnName, value.FldID);
			AddParameter(cmd, IDColumnName, value.ID);
			AddParameter(cmd, WordsColumnName, value.Words);
			AddParameter(cmd, RevColumnName, value.Rev);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// "Changed Order" is not sent because it is read only. Insert reports no row count.
			cmd.ExecuteNonQuery();
		
		}
		
		/// <summary>
		/// Updates the database using values from the supplied <see cref="WorkItemTextDefintionsRow"/>.
		/// </summary>
		/// <remarks>
		/// All columns are updated, if you do not wish to modify a value you should pass in the existing value you wish to retain.
		/// </remarks>
		/// <param name="value"><see cref="WorkItemTextDefintionsRow"/> that has values to be updated.</param>
		/// <returns>True if operation is successful; otherwise false.</returns>
		public virtual bool Update(WorkItemTextDefintionsRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemTextDefintions_Update", true);
			AddParameter(cmd, WordsColumnName, value.Words);
			AddParameter(cmd, RevColumnName, value.Rev);
			AddParameter(cmd, AddedDateColumnName, value.AddedDate);
			AddParameter(cmd, FldIDColumnName, value.FldID);
			AddParameter(cmd, IDColumnName, value.ID);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// This returns false when the procedure affects no rows, for example when no row has
			// the key.
			return 0 != cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Saves all the column values to the database (performing an update).
		/// </summary>
		/// <remarks>
		/// Please use the properties to provide the new values.        
		/// </remarks>
		/// <param name="value"><see cref="WorkItemTextDefintionsRow"/> that has values to be updated.</param>
		public virtual void Save(WorkItemTextDefintionsRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemTextDefintions_Save", true);
			AddParameter(cmd, WordsColumnName, value.Words);
			AddParameter(cmd, RevColumnName, value.Rev);
			AddParameter(cmd, AddedDateColumnName, value.AddedDate);
			AddParameter(cmd, FldIDColumnName, value.FldID);
			AddParameter(cmd, IDColumnName, value.ID);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			cmd.ExecuteNonQuery();
		}
		
		
		/// <summary>
		/// Will insert, update or delete an existing row in the database based on the <see cref="DataRow.RowState"/> 
		/// of the <see cref="DataRow"/>.
		/// </summary>
		/// <param name="table"><see cref="DataTable"/> with rows to be inserted, updated or deleted from the database.</param>
		public void Update(DataTable table)
		{
			Update(table, true);
		}
		
		/// <summary>
		/// Will insert, update or delete an existing row in the database based on the <see cref="DataRow.RowState"/> 
		/// of the <see cref="DataRow"/> with control over the AcceptChanges.
		/// </summary>
		/// <param name="table"><see cref="DataTable"/> with rows to be inserted, updated or deleted from the database.</param>
		/// <param name="acceptChanges">true to call AcceptTables after the update is complete; otherwise false.</param>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			
			// The loop walks backwards so that removing a row does not shift the rows still to be
			// visited. Accepting a deleted row drops it from the table.
			for(int i = rows.Count - 1; 0 <= i; i--)
			{
				DataRow row = rows[i];
				
				switch(row.RowState)
				{
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
					
					case DataRowState.Deleted:
						// A Deleted row throws on normal column access, so it is restored first to
						// read its key values. The finally block re-deletes it even if the
						// database delete throws, so the table's state is kept.
						row.RejectChanges();
						try
						{
							// These direct casts throw if a key column holds DBNull or another
							// type.
							DeleteByPrimaryKey((System.DateTime) row[AddedDateColumnName], (System.Int32) row[FldIDColumnName], (System.Int32) row[IDColumnName], (System.Int32) row[TransactionIDColumnName]);
						}
						finally
						{
							row.Delete();
						}
						if (acceptChanges)
							row.AcceptChanges();
						break;
						
					case DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}
		
		/// <summary>
		/// Deletes an existing <see cref="WorkItemTextDefintionsRow"/> from the database using
		/// the primary key to locate the record to delete.
		/// </summary>
		/// <remarks>
		/// All row values are ignored except for the primary key values.
		/// </remarks>
		/// <param name="value"><see cref="WorkItemTextDefintionsRow"/> with values to delete.</param>
		/// <returns>True if operation is successful; otherwise false.</returns>
		public bool Delete(WorkItemTextDefintionsRow value)
		{
			return DeleteByPrimaryKey(value.AddedDate, value.FldID, value.ID, value.TransactionID);
		}
		
		/// <summary>
		/// Deletes a single row from the database.
		/// </summary>
		/// <param name="addedDate">A <see cref="System.DateTime"/> instance that is the primary key to delete.</param>
		/// <param name="fldID">A <see cref="System.Int32"/> instance that is the primary key to delete.</param>
		/// <param name="id">A <see cref="System.Int32"/> instance that is the primary key to delete.</param>
		/// <param name="transactionID">A <see cref="System.Int32"/> instance that is the primary key to delete.</param>
		/// <returns>True on success; otherwise false.</returns>
		public virtual bool DeleteByPrimaryKey(DateTime addedDate, int fldID, int id, int transactionID)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemTextDefintions_DeleteByPrimaryKey", true);		
			AddParameter(cmd, AddedDateColumnName, addedDate);
			AddParameter(cmd, FldIDColumnName, fldID);
			AddParameter(cmd, IDColumnName, id);
			AddParameter(cmd, TransactionIDColumnName, transactionID);

			// This returns false when no row matched the key.
			return 0 < cmd.ExecuteNonQuery();
		}
		/// <summary>
		/// Deletes all rows that match the filter
		/// </summary>
		/// <param name="whereSql">Dynamic SQL WHERE clause, exclude the word &quot;WHERE&quot;; like &quot;Name = 'Joey'&quot;.</param>
		public int Delete(string whereSql)
		{
			// A null or empty filter is passed straight to the procedure, and what it deletes then
			// depends on that procedure.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		
		/// <summary>
		///		Creates a <see cref="IDbCommand"/> that is ready to call the
		///		<c>dbo._WorkItemTextDefintions_DeleteAdHoc</c> stored procedure which deletes rows that match the filter.
		/// </summary>
		/// <param name="whereSql">Dynamic SQL WHERE clause, exclude the word &quot;WHERE&quot;; like &quot;Name = 'Joey'&quot;.</param>
		/// <returns>A <see cref="IDbCommand"/> that can be used to delete all rows.</returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemTextDefintions_DeleteAdHoc", true);			
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			return cmd;
		}
		
		/// <summary>
		/// Deletes all <see cref="WorkItemTextDefintionsRow" />s.
		/// </summary>
		/// <returns>The number of rows affected.</returns>
		public int DeleteAll()
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemTextDefintions_DeleteAll", true);
			// This returns the number of rows the procedure reports, which can be -1 if it uses
			// SET NOCOUNT ON.
			return cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Creates <see cref="WorkItemTextDefintionsRow"/> instances from the
		/// rows returned by a <see cref="IDbCommand"/>.
		/// </summary>
		/// <param name="command"><see cref="IDbCommand"/> to execute.</param>
		/// <returns>A <see cref="WorkItemTextDefintionsRow"/> array.</returns>
		protected WorkItemTextDefintionsRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}
			
		
		/// <summary>
		/// Creates a new <see cref="WorkItemTextDefintionsRow"/> instance from the
		/// current row of a <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="reader"><see cref="IDataReader"/> with an active row to map.</param>
		/// <returns>A valid <see cref="WorkItemTextDefintionsRow"/> instance.</returns>
		protected WorkItemTextDefintionsRow[] MapRecords(IDataReader reader)
		{
			// Passing -1 means no total is wanted, so the reader stops after length rows. Here
			// length is int.MaxValue, so every row is still read.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Creates a new <see cref="WorkItemTextDefintionsRow"/> instance from the
		/// current row of a <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="reader"><see cref="IDataReader"/> with an active row to map.</param>
		/// <param name="startIndex">Row number at which to start reading, the first row is 0.</param>
		/// <param name="length">Maximum number of rows to fetch, which is then mapped into a <see cref="WorkItemTextDefintionsRow"/> instance.</param>
		/// <param name="totalRecordCount">The number of rows that were in the database.</param>
		/// <returns>An instantiated and mapped <see cref="WorkItemTextDefintionsRow"/>.</returns>
		protected virtual WorkItemTextDefintionsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			int AddedDateColumnIndex = reader.GetOrdinal(AddedDateColumnName);
			int FldIDColumnIndex = reader.GetOrdinal(FldIDColumnName);
			int IDColumnIndex = reader.GetOrdinal(IDColumnName);
			int WordsColumnIndex = reader.GetOrdinal(WordsColumnName);
			int ChangedOrderColumnIndex = reader.GetOrdinal(ChangedOrderColumnName);
			int RevColumnIndex = reader.GetOrdinal(RevColumnName);
			int TransactionIDColumnIndex = reader.GetOrdinal(TransactionIDColumnName);
			
			System.Collections.ArrayList recordList = new System.Collections.ArrayList();
			// A startIndex past the end of the results simply yields an empty array.
			int count = -startIndex; // We assume that the startIndex won't be pass the end of the recordset.
			
			while(reader.Read())
			{
				// Rows are counted from -startIndex, so the first row read makes count 1 -
				// startIndex; a row is kept only once count reaches 1 and while it stays at or
				// below length. With startIndex 2 and length 3, rows 0 and 1 are skipped and rows
				// 2, 3 and 4 are mapped.
				if (++count > 0 && count <= length)
				{
					WorkItemTextDefintionsRow record = new WorkItemTextDefintionsRow();
					recordList.Add(record);

					record.AddedDate = Convert.ToDateTime(reader.GetValue(AddedDateColumnIndex));
					record.FldID = Convert.ToInt32(reader.GetValue(FldIDColumnIndex));
					record.ID = Convert.ToInt32(reader.GetValue(IDColumnIndex));
					record.Words = Convert.ToString(reader.GetValue(WordsColumnIndex));
					// The result column is named "Changed Order", with a space. A DBNull value
					// here makes the cast throw rather than leaving null.
					record.ChangedOrder = (Byte[]) reader.GetValue(ChangedOrderColumnIndex);
					record.Rev = Convert.ToInt32(reader.GetValue(RevColumnIndex));
					record.TransactionID = Convert.ToInt32(reader.GetValue(TransactionIDColumnIndex));
					
					// The early break happens only when the caller passed a nonzero
					// totalRecordCount. A caller passing 0 makes the loop read to the end, so
					// count ends as the number of rows read minus startIndex.
					if (count == length && 0 != totalRecordCount)
					{
						// user doesn't want a total row count so we abort.
						break;
					}
				}
			}

			// We had the potential of being -1 at this point if we had 
			// 0 records.
			totalRecordCount = 0 == totalRecordCount ? 
				count + startIndex : -1;

			return (WorkItemTextDefintionsRow[]) recordList.ToArray(typeof(WorkItemTextDefintionsRow));
		}
		
		/// <summary>
		/// Creates a new <see cref="DataTable"/> from the
		/// rows returned by a <see cref="IDbCommand"/>.
		/// </summary>
		/// <param name="command"><see cref="IDbCommand"/> to execute.</param>
		/// <returns>A <see cref="DataTable"/>.</returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}
			
		
		/// <summary>
		/// Creates a new <see cref="DataTable"/> instance from the
		/// current row of a <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="reader"><see cref="IDataReader"/> with an active row to map.</param>
		/// <returns>A valid <see cref="WorkItemTextDefintionsRow"/> instance.</returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Creates a new <see cref="DataTable"/> instance from the
		/// current row of a <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="reader"><see cref="IDataReader"/> with an active row to map.</param>
		/// <param name="startIndex">Row number at which to start reading, the first row is 0.</param>
		/// <param name="length">Maximum number of rows to fetch.</param>
		/// <param name="totalRecordCount">The number of rows that were in the database.</param>
		/// <returns>A <see cref="DataTable"/>.</returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			// The values array is sized from the reader, so its column order must match the table
			// from CreateDataTable for LoadDataRow to place the values right.
			int fieldCount = reader.FieldCount;
			int count = -startIndex; // We assume that the startIndex won't be pass the end of the recordset.
			
			
			
			DataTable table = CreateDataTable();
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			
			while(reader.Read())
			{
				if (++count > 0 && count <= length)
				{
					reader.GetValues(values);
					// Passing true marks each loaded row Unchanged, so a later Update(DataTable)
					// sends only edits made afterwards.
					table.LoadDataRow(values, true);
					
					// This has the same early exit as the array mapper. The single-argument
					// overload passes 0, so it always reads the reader to the end.
					if (count == length && 0 != totalRecordCount)
					{
						// user doesn't want a total row count so we abort.
						break;
					}
				}
			}
			
			table.EndLoadData();

			// We had the potential of being -1 at this point if we had 
			// 0 records.
			totalRecordCount = 0 == totalRecordCount ? 
				count + startIndex : -1;
			
			return table;
		}
		
		/// <summary>
		/// Creates a new <see cref="WorkItemTextDefintionsRow"/> instance from a
		/// <see cref="DataRow"/>.
		/// </summary>
		/// <param name="row">The <see cref="DataRow"/> to use to create a new instance.</param>
		/// <returns>A valid <see cref="WorkItemTextDefintionsRow"/> instance.</returns>
		protected virtual WorkItemTextDefintionsRow MapRow(DataRow row)
		{
			WorkItemTextDefintionsRow mappedObject = new WorkItemTextDefintionsRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			
			dataColumn = dataTable.Columns[AddedDateColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.AddedDate = (System.DateTime) row[dataColumn];
			dataColumn = dataTable.Columns[FldIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.FldID = (System.Int32) row[dataColumn];
			dataColumn = dataTable.Columns[IDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ID = (System.Int32) row[dataColumn];
			dataColumn = dataTable.Columns[WordsColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Words = (System.String) row[dataColumn];
			// The DataTable names this column "ChangedOrder" with no space, unlike
			// ChangedOrderColumnName, so that literal must be kept in step with CreateDataTable.
			dataColumn = dataTable.Columns["ChangedOrder"];
			if (!row.IsNull(dataColumn))
				mappedObject.ChangedOrder = (System.Byte[]) row[dataColumn];
			dataColumn = dataTable.Columns[RevColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Rev = (System.Int32) row[dataColumn];
			dataColumn = dataTable.Columns[TransactionIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.TransactionID = (System.Int32) row[dataColumn];
			return mappedObject;
		}
		
		/// <summary>
		/// Creates a new <see cref="DataTable"/> with no data in it.
		/// </summary>
		/// <returns>A <see cref="DataTable"/> with the correct schema for this table.</returns>
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "WorkItemTextDefintions";
			
			DataColumn dataColumn;
			
			dataColumn = table.Columns.Add(AddedDateColumnName, typeof(System.DateTime));
			dataColumn.AllowDBNull = false;
			dataColumn = table.Columns.Add(FldIDColumnName, typeof(System.Int32));
			dataColumn.AllowDBNull = false;
			dataColumn = table.Columns.Add(IDColumnName, typeof(System.Int32));
			dataColumn.AllowDBNull = false;
			dataColumn = table.Columns.Add(WordsColumnName, typeof(System.String));
			// This limit is 2^30 - 1 characters.
			dataColumn.MaxLength = 1073741823;
			dataColumn.AllowDBNull = false;
			// The column name has no space, and the spaced name is kept only as the caption. It is
			// read only because Insert and Update never send it.
			dataColumn = table.Columns.Add("ChangedOrder", typeof(System.Byte[]));
			dataColumn.Caption = ChangedOrderColumnName;
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			dataColumn = table.Columns.Add(RevColumnName, typeof(System.Int32));
			dataColumn.AllowDBNull = false;
			dataColumn = table.Columns.Add(TransactionIDColumnName, typeof(System.Int32));
			dataColumn.AllowDBNull = false;
			return table;
		}
		
		/// <summary>
		/// Given a parameter name, this will add the proper sized parameter to the command object.
		/// </summary>
		/// <remarks>
		/// Override this method to handle setting a parameter (ie; to handle Oracle ref cursors).
		/// </remarks>
		/// <param name="cmd"><see cref="IDbCommand"/> to add parameter to.</param>
		/// <param name="paramName">Name of parameter to add.</param>
		/// <param name="value">Value to set the parameter to.</param>
		/// <returns>The newly created <see cref="IDbDataParameter"/>.</returns>
		/// <exception cref="ArgumentException"><c>paramName</c> was not valid.</exception>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter parameter;
			
			// This switch works only because the column names are const. The "ChangedOrder"
			// literal differs from the reader's "Changed Order" name.
			switch(paramName)
			{
				case AddedDateColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				case FldIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case IDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case WordsColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "ChangedOrder":
					parameter = _db.AddParameter(cmd, paramName, DbType.Binary, value);
					break;
				case RevColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case TransactionIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				default:
					// Only the names handled above are allowed, so a new column needs a case here
					// or every command using it throws.
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			
			return parameter;
		}
		#endregion
	}
}
#pragma warning restore 1591
