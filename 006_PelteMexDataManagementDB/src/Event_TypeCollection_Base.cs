using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// The base class of <see cref="Event_TypeCollection"/> that is
	/// used to get, insert, update, save, and delete 
	/// <see cref="Event_TypeRow"/> instances from and to the database.
	/// </summary>
	public abstract class Event_TypeCollection_Base
	{
		private TFSDB _db;
		/// <summary>
		/// Initiates a new instance of this class for the specified database.
		/// </summary>
		/// <param name="db">The wrapper of the database for
		/// which this instance will be created.</param>
		public Event_TypeCollection_Base( TFSDB db )
		{
			_db = db;
		}

		/// <summary>
		/// Gets the database.
		/// </summary>
		/// <value>The database.</value>
		protected TFSDB Database { get { return _db; } }


		#region GetAll and GetAllAsDataTable

		/// <summary>
		/// Gets the all records of the database as an 
		/// array of <see cref="Event_TypeRow"/>.
		/// </summary>
		/// <returns>All records of the <see cref="Event_TypeCollection"/> instance as an 
		/// array of <see cref="Event_TypeRow"/>.</returns>
		public virtual Event_TypeRow[] GetAll()
		{
			return MapRecords( CreateGetAllCommand() );
		}

		/// <summary>
		/// Gets all records of the database as an instance of <see cref="DataTable"/>.
		/// </summary>
		/// <returns>An instance of <see cref="DataTable"/> that contains all records
		/// of the <see cref="Event_TypeCollection"/> instance.</returns>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable( CreateGetAllCommand() );
		}
		/// <summary>
		/// Creates a command that can be used to get all records 
		/// of the <see cref="Event_TypeCollection"/> instance.
		/// </summary>
		/// <returns>An instance of <see cref="IDbCommand"/> that can
		///  be used to get all records of the
		/// <see cref="Event_TypeCollection"/> instance.</returns>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return _db.CreateCommand("dbo._Event_Type_GetAll", true);
		}

		#endregion
		#region GetRow, GetAsArray, and GetAsDataTable

		/// <summary>
		/// Gets specified records of the 
		/// <see cref="Event_TypeCollection"/> as a 
		/// array of <see cref="Event_TypeRow"/>.
		/// </summary>
		/// <remarks>
		/// The 'where' clause must be passed without the 
		/// special character '?' instead should be used parameters that
		/// directly start with '@'. Parameters can also be passed as embedded
		/// in the sql string.
		/// </remarks>
		/// <param name="whereSql">The 'where' clause of the sql.</param>
		/// <returns>A row with the specified primary key information.</returns>
		public Event_TypeRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			// The paged query asks for one row starting at index 0, so only the first match is
			// fetched. The returned total is ignored here.
			Event_TypeRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			// If nothing matches, null is returned rather than an exception being thrown.
			return rows.Length == 0 ? null : rows[0];
		}
		/// <summary>
		/// Gets specified records of the 
		/// <see cref="Event_TypeCollection"/> as a 
		/// array of <see cref="Event_TypeRow"/>.
		/// </summary>
		/// <remarks>
		/// The 'where' clause must be passed without the 
		/// special character '?' instead should be used parameters that
		/// directly start with '@'. Parameters can also be passed as embedded
		/// in the sql string.
		/// </remarks>
		/// <param name="whereSql">The 'where' clause of the sql</param>
		/// <param name="orderBySql">The 'order by' clause of the sql</param>
		/// <returns>An array of <see cref="Event_TypeRow"/> that satisfies the specified 
		/// restrictions.</returns>
		public Event_TypeRow[] GetAsArray(string whereSql, string orderBySql)
		{
			using( IDataReader reader = _db.ExecuteReader(
				CreateGetCommand(whereSql, orderBySql) ) )
			
				return MapRecords( reader );
		}
		/// <summary>
		/// Gets specified records of the 
		/// <see cref="Event_TypeCollection"/> as a 
		/// array of <see cref="Event_TypeRow"/>.
		/// </summary>
		/// <remarks>
		/// The 'where' clause must be passed without the 
		/// special character '?' instead should be used parameters that
		/// directly start with '@'. Parameters can also be passed as embedded
		/// in the sql string.
		/// </remarks>
		/// <param name="whereSql">The 'where' clause of the sql</param>
		/// <param name="orderBySql">The 'order by' clause of the sql</param>
		/// <param name="startIndex">
		/// The index of the record from which
		/// on the records should be retrieved
		/// </param>
		/// <param name="length">
		/// The number of records that should be retrieved.
		/// </param>
		/// <param name="totalRecordCount">
		/// The total number of record that satisfies the
		/// 'where' clause.
		/// </param>
		/// <returns>An array of <see cref="Event_TypeRow"/> that satisfies the specified 
		/// restrictions.</returns>
		public virtual Event_TypeRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length,
			ref int totalRecordCount)
		{
			IDbCommand command = CreateGetCommand(whereSql, orderBySql, startIndex, length);

			using( IDataReader reader = _db.ExecuteReader(command) )
			{
				Event_TypeRow[] rows = MapRecords( reader );
				// The reader must be closed first, because SqlClient fills output parameters such
				// as @rows only after the result set has been fully consumed and the reader
				// closed. Reading the value earlier would give the unchanged input value.
				reader.Close();
				SqlParameter rowsParameter = (SqlParameter)command.Parameters["@rows"];
				// The procedure writes the total count of matching records back into @rows. This
				// total is independent of the page size, so a caller can work out the number of
				// pages.
				totalRecordCount = (int)rowsParameter.Value;
				return rows ;
			}
		}
		/// <summary>
		/// Gets specified records of the 
		/// <see cref="Event_TypeCollection"/> 
		/// as an instance of <see cref="DataTable"/>.
		/// </summary>
		/// <remarks>
		/// The 'where' clause must be passed without the 
		/// special character '?' instead should be used parameters that
		/// directly start with '@'. Parameters can also be passed as embedded
		/// in the sql string.
		/// </remarks>
		/// <param name="whereSql">The 'where' clause of the sql</param>
		/// <param name="orderBySql">The 'order by' clause of the sql</param>
		/// <returns>An instance of <see cref="DataTable"/> that satisfies the specified 
		/// restrictions.</returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			using( IDataReader reader = _db.ExecuteReader(
				CreateGetCommand(whereSql, orderBySql) ) )
			
				return MapRecordsToDataTable( reader );
		}
		/// <summary>
		/// Gets specified records of the 
		/// <see cref="Event_TypeCollection"/> 
		/// as an instance of <see cref="DataTable"/>.
		/// </summary>
		/// <remarks>
		/// The 'where' clause must be passed without the 
		/// special character '?' instead should be used parameters that
		/// directly start with '@'. Parameters can also be passed as embedded
		/// in the sql string.
		/// </remarks>
		/// <param name="whereSql">The 'where' clause of the sql</param>
		/// <param name="orderBySql">The 'order by' clause of the sql</param>
		/// <param name="startIndex">
		/// The index of the record from which
		/// on the records should be retrieved
		/// </param>
		/// <param name="length">
		/// The number of records that should be retrieved.
		/// </param>
		/// <param name="totalRecordCount">
		/// The total number of record that satisfies the
		/// 'where' clause.
		/// </param>
		/// <returns>An instance of <see cref="DataTable"/> that satisfies the specified 
		/// restrictions.</returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql,
			int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand command = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			
			using( IDataReader reader = _db.ExecuteReader(command) )
			{
				DataTable table = MapRecordsToDataTable( reader );
				// The reader is closed before @rows is read, because SqlClient sets output
				// parameter values only after the reader is closed.
				reader.Close();
				SqlParameter rowsParameter = (SqlParameter)command.Parameters["@rows"];
				totalRecordCount = (int)rowsParameter.Value;
				return table ;
			}
		}

		/// <summary>
		/// Creates an instance of <see cref="IDbCommand"/> that can be used to get
		/// records from the database by using the specified 
		/// restrictions.
		/// </summary>
		/// <param name="whereSql">The 'where' clause that should be used in the sql.</param>
		/// <param name="orderBySql">The 'order by' clause that should be used in the sql.</param>
		/// <returns>An instance of <see cref="IDbCommand"/> that can be used to
		/// get records of the <see cref="Event_TypeCollection"/>.</returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Event_Type_GetAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql );
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql );
			return cmd;
		}
		/// <summary>
		/// Creates an instance of <see cref="IDbCommand"/> that can be used to get
		/// records from the database by using the specified
		/// restrictions.
		/// </summary>
		/// <remarks>
		/// The 'where' clause must be passed without the 
		/// special character '?' instead should be used parameters that
		/// directly start with '@'. Parameters can also be passed as embedded
		/// in the sql string.
		/// </remarks>
		/// <param name="whereSql">The 'where' clause that should be used in the sql.</param>
		/// <param name="orderBySql">The 'order by' clause that should be used in the sql.</param>
		/// <param name="startIndex">
		/// The index of the record from which
		/// on the records should be retrieved
		/// </param>
		/// <param name="length">
		/// The number of records that should be retrieved.
		/// </param>
		/// <returns>An instance of <see cref="IDbCommand"/> that can be used to
		/// get records of the <see cref="Event_TypeCollection"/>.</returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql,
				int startIndex, int length)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Event_Type_GetPageAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql );
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql );
			// The procedure takes a 1-based start position while callers pass a 0-based index. For
			// example, startIndex 0 becomes 1 and startIndex 20 becomes 21.
			_db.AddParameter(cmd, "startIndex", DbType.Int32, startIndex + 1);
			_db.AddParameter(cmd, "length", DbType.Int32, length);
			// @rows goes in as -1 and comes back holding the total matching count, so it must be
			// InputOutput rather than Input. The paged Get methods cast its value to int after
			// execution.
			IDbDataParameter rowsParam = _db.AddParameter(cmd, "rows", DbType.Int32, -1);
			rowsParam.Direction = ParameterDirection.InputOutput;

			return cmd;
		}

		#endregion
		#region GetByPrimaryKey, GetByFk_registry_entry_idAsArray, GetByFk_registry_entry_idAsDataTable

		/// <summary>
		/// Gets the <see cref="Event_TypeRow"/> object from the database
		/// that corresponds to the specified primary key information.
		/// </summary>
		/// <param name="fk_registry_entry_id">
		/// The 'fk_registry_entry_id' of the row that should be returned.
		/// </param>
		/// <param name="name">
		/// The 'name' of the row that should be returned.
		/// </param>
		/// <returns>A row with the specified primary key information.</returns>
		public virtual Event_TypeRow GetByPrimaryKey(int fk_registry_entry_id, String name, int transactionID)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Event_Type_GetByPrimaryKey", true);

			// The lookup key is the pair of registry entry id and name, plus the transaction id.
			// All three must match for a row to be returned.
			AddParameter(cmd, "Fk_registry_entry_id", fk_registry_entry_id);
			AddParameter(cmd, "Name", name);
			AddParameter(cmd, TransactionIDColumnName, transactionID);

			Event_TypeRow[] rows = MapRecords(cmd);
			// When no row matches, null is returned.
			return (rows.Length == 0) ? null : rows[0];
		}

		#endregion
		#region Insert

		/// <summary>
		/// Inserts the specified instance of <see cref="Event_TypeRow"/> into the database.
		/// </summary>
		/// <param name="value">
		/// The instance of <see cref="Event_TypeRow"/>
		/// that should be inserted.
		/// </param>
		public virtual void Insert(Event_TypeRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Event_Type_Insert", true);

			AddParameter(cmd, "Fk_registry_entry_id", value.Fk_registry_entry_id);
			AddParameter(cmd, "Name", value.Name);
			AddParameter(cmd, "Event_type_schema", value.Event_type_schema);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
            
			// No result is checked. Errors such as a duplicate key surface only as an exception
			// from the procedure.
			cmd.ExecuteNonQuery();
		}

		#endregion
		#region Update ADO.NET 1.0 method

		/// <summary>
		/// Updates the database using the modified rows of the specified table.
		/// </summary>
		/// <param name="table">
		/// The instance of <see cref="DataTable"/>
		/// that contains the
		/// modified rows that should be used to update the database.
		/// </param>
		public void Update(DataTable table)
		{
			Update(table, true);
		}
		/// <summary>
		/// Updates the database using the modified rows of the specified table.
		/// </summary>
		/// <param name="table">
		/// The instance of <see cref="DataTable"/>
		/// that contains the
		/// modified rows that should be used to update the database.
		/// </param>
		/// <param name="acceptChanges">
		/// Whether or not to accept the changes after updating
		/// the database.
		/// </param>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// The loop runs backwards because accepting a deleted row removes it from the Rows
			// collection. Walking from the end keeps the indices of the rows not yet visited
			// valid.
			for (int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
						// Rows are written one at a time without a surrounding transaction here.
						// If a later row fails, earlier rows are already written, and their
						// changes have been accepted when acceptChanges is true.
						Insert( MapRow( row ) );
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A row in the Deleted state cannot be read through its current version.
						// Rejecting the change first restores the values so the key columns can be
						// read for the delete call.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((int)row["Fk_registry_entry_id"], (string)row["Name"], (int)row[TransactionIDColumnName]);
						}
						finally
						{
							// The row is marked deleted again in finally so it stays deleted in
							// the table even when the database delete throws. In that case the
							// exception propagates and acceptChanges is never reached.
							row.Delete();
						}
						
						// Accepting a deleted row removes it from the table entirely.
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Modified:
						Update( MapRow( row ) );
						if (acceptChanges)
							row.AcceptChanges();
						break;
					// Unchanged rows, including all rows loaded by MapRecordsToDataTable, are
					// skipped, so only edits made after loading reach the database.
					case DataRowState.Detached:
					case DataRowState.Unchanged:
						break;
				}
			}
		}

		#endregion
		#region Save and Update

		/// <summary>
		/// Saves the specified row into the database. This method decides whether
		/// to insert or update the row into the database. If the row exists in 
		/// the database corresponding to the specified primary key information, the row 
		/// is updated, if not the row is inserted into the database.
		/// This decision making process is done by executing the '_Event_Type_Save' procedure.
		/// </summary>
		/// <param name="value">
		/// The <see cref="Event_TypeRow"/> that should be inserted/updated.
		/// </param>
		public virtual void Save(Event_TypeRow value)
		{
			// The _Event_Type_Save procedure decides between insert and update, so the caller does
			// not need to know whether the row already exists.
			IDbCommand cmd = _db.CreateCommand("dbo._Event_Type_Save", true);

			AddParameter(cmd, "Event_type_schema", value.Event_type_schema);
			AddParameter(cmd, "Fk_registry_entry_id", value.Fk_registry_entry_id);
			AddParameter(cmd, "Name", value.Name);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			cmd.ExecuteNonQuery();
		}
		/// <summary>
		/// Updates the database with the specified row.
		/// </summary>
		/// <param name="value">
		/// The <see cref="Event_TypeRow"/> instance that contains the information that
		/// should be updated.
		/// </param>
		/// <returns>
		/// Whether or not the row was succesfully updated.
		/// </returns>
		public virtual bool Update(Event_TypeRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Event_Type_Update", true);

			AddParameter(cmd, "Event_type_schema", value.Event_type_schema);
			AddParameter(cmd, "Fk_registry_entry_id", value.Fk_registry_entry_id);
			AddParameter(cmd, "Name", value.Name);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// The method returns true when at least one row was affected. It returns false when no
			// row matches the key, which also happens if the procedure suppresses row counts.
			return (0 != cmd.ExecuteNonQuery());
		}

		#endregion
		#region Delete and DeleteBy*

		/// <summary>
		/// Deletes the specified row from the database.
		/// </summary>
		/// <param name="value">The row that should be deleted.</param>
		/// <returns>Whether or not the row was successfully deleted from the database.</returns>
		public bool Delete(Event_TypeRow value)
		{
			return DeleteByPrimaryKey(
					 value.Fk_registry_entry_id, value.Name, value.TransactionID
				   );
		}
		/// <summary>
		/// Deletes the row with the specified primary key information.
		/// </summary>
		/// <param name="fk_registry_entry_id">
		/// The 'fk_registry_entry_id' of the row that should be deleted.
		/// </param>
		/// <param name="name">
		/// The 'name' of the row that should be deleted.
		/// </param>
		/// <returns>Whether or not the row was successfully deleted from the database.</returns>
		public virtual bool DeleteByPrimaryKey(int fk_registry_entry_id, String name, int transactionID)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Event_Type_DeleteByPrimaryKey", true);

			AddParameter(cmd, "Fk_registry_entry_id", fk_registry_entry_id);
			AddParameter(cmd, "Name", name);
			AddParameter(cmd, TransactionIDColumnName, transactionID);

			// The method returns false when no row matched the key, rather than throwing an
			// exception.
			return 0 < cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Deletes the records from the database that satisfies
		/// the specified restrictions.
		/// </summary>
		/// <param name="whereSql">
		/// The 'where' clause of the sql that should be used in the deletion.
		/// </param>
		/// <returns>The number of records that were successfully deleted.</returns>
		public int Delete(string whereSql)
		{
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			// The number of rows affected is returned as reported by the procedure.
			return cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Creates an instance of <see cref="IDbCommand"/> that
		/// can be used to delete records from the database.
		/// </summary>
		/// <param name="whereSql">
		/// The 'where' clause that should be used in the deletion.
		/// </param>
		/// <returns>
		/// An instance of <see cref="IDbCommand"/> that
		/// can be used to delete records from the database.
		/// </returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Event_Type_DeleteAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql );
			return cmd;
		}
		
		/// <summary>
		/// Deletes all records from the database.
		/// </summary>
		/// <returns>
		/// Number of records that were successfully deleted.
		/// </returns>
		public int DeleteAll()
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Event_Type_DeleteAll", true);
			// Every record is deleted without any filter.
			return cmd.ExecuteNonQuery();	

		}
		#endregion
		#region MapMethods

		/// <summary>
		/// Gets an array of <see cref="Event_TypeRow"/> from the
		/// database by using the specified command.
		/// </summary>
		/// <param name="command">The command whose results are used to create
		/// <see cref="Event_TypeRow"/> instances.</param>
		/// <returns>
		/// An array of <see cref="Event_TypeRow"/> that contains the results.
		/// </returns>
		protected Event_TypeRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecords(reader);
		}

		/// <summary>
		/// Gets an array of <see cref="Event_TypeRow"/> from the
		/// specified <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="reader">
		/// An instance of <see cref="IDataReader"/> that should be
		/// used as the source of <see cref="Event_TypeRow"/> instances.
		/// </param>
		/// <returns>
		/// An array of <see cref="Event_TypeRow"/> that contains the results.
		/// </returns>
		protected Event_TypeRow[] MapRecords(IDataReader reader)
		{
			// Passing -1 means no total is requested, so the result count is set to -1 and
			// discarded.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets an array of <see cref="Event_TypeRow"/> from the
		/// specified <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="reader">
		/// An instance of <see cref="IDataReader"/> that should be
		/// used as the source of <see cref="Event_TypeRow"/> instances.
		/// </param>
		/// <param name="startIndex">
		/// The index of the record that should be used as the first record
		/// to read from the <see cref="IDataReader"/> instance.
		/// </param>
		/// <param name="length">
		/// The number of records that should be read from the 
		/// <see cref="IDataReader"/> instance.
		/// </param>
		/// <param name="totalRecordCount">
		/// The total number of records that satisfies the restrictions of the 
		/// sql.
		/// </param>
		/// <returns>
		/// An array of <see cref="Event_TypeRow"/> that contains the results.
		/// </returns>
		protected virtual Event_TypeRow[] MapRecords(IDataReader reader,
			int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex,
					"StartIndex cannot be less than zero.");

			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length,
					"Length cannot be less than zero.");

			// GetOrdinal throws if the result set lacks any of these columns. Every procedure
			// whose result is mapped here must therefore return all four.
			int fk_registry_entry_idColumnIndex = reader.GetOrdinal(Fk_registry_entry_idColumnName);
			int nameColumnIndex = reader.GetOrdinal(NameColumnName);
			int event_type_schemaColumnIndex = reader.GetOrdinal(Event_type_schemaColumnName);
			int transactionIDColumnIndex = reader.GetOrdinal(TransactionIDColumnName);
            
			ArrayList rows = new ArrayList();
			// i counts reader rows relative to startIndex, so the first row to keep has i == 1.
			// For example, with startIndex 2 and length 3, the reads give i = -1 and 0, which are
			// skipped, then 1 to 3, which are kept.
			int i = -startIndex;
			while (reader.Read())
			{
				i++;
                
				// Rows before startIndex are read and dropped, so skipping happens on the client
				// side, not in the query.
				if (i <= 0) 
					continue;
				// Once the page is full, further rows are still read but not kept. This continues
				// only while totalRecordCount is 0, so that every row is counted.
				if (i > length)
					continue;

				Event_TypeRow row = new Event_TypeRow();
				rows.Add(row);
                
				// Convert is used rather than a typed getter, so the database column may hold any
				// numeric type convertible to int.
				row.Fk_registry_entry_id = Convert.ToInt32(reader.GetValue(fk_registry_entry_idColumnIndex));
				row.Name = Convert.ToString(reader.GetValue(nameColumnIndex));
				// A null schema leaves the property at its default value. The other three columns
				// are converted without a null check, so a null in any of them fails.
				if (!reader.IsDBNull(event_type_schemaColumnIndex))
					row.Event_type_schema = Convert.ToString(reader.GetValue(event_type_schemaColumnIndex));
				row.TransactionID = Convert.ToInt32(reader.GetValue(transactionIDColumnIndex));

				// When the caller does not want a count (totalRecordCount is not 0), reading stops
				// at the last row of the page. With length int.MaxValue this break is never
				// reached.
				if (i == length && totalRecordCount != 0)
					break;
			}

			// A count is produced only when the caller passed 0. For example, startIndex 2 with 7
			// rows read leaves i at 5, giving a count of 7. Any other input value comes back as
			// -1.
			totalRecordCount = (totalRecordCount == 0) ? i + startIndex : -1;
			return (Event_TypeRow[])rows.ToArray( typeof(Event_TypeRow) );
		}

		/// <summary>
		/// Gets an instance of <see cref="DataTable"/> from the
		/// database by using the specified command.
		/// </summary>
		/// <param name="command">The command whose results are used to fill
		/// the <see cref="DataTable"/>.</param>
		/// <returns>
		/// An instance of <see cref="DataTable"/> that contains the results.
		/// </returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecordsToDataTable(reader);
		}

		/// <summary>
		/// Gets an instance of <see cref="DataTable"/> from the
		/// specified <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="reader">
		/// An instance of <see cref="IDataReader"/> that should be
		/// used as the source of rows.
		/// </param>
		/// <returns>
		/// An instance of <see cref="DataTable"/> that contains the results.
		/// </returns>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passing 0 requests a full count, so every row is read. The count is then discarded
			// by this overload.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets an instance of <see cref="DataTable"/> from the
		/// specified <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="reader">
		/// An instance of <see cref="IDataReader"/> that should be
		/// used as the source of rows.
		/// </param>
		/// <param name="startIndex">
		/// The index of the record that should be used as the first record
		/// to read from the <see cref="IDataReader"/> instance.
		/// </param>
		/// <param name="length">
		/// The number of records that should be read from the 
		/// <see cref="IDataReader"/> instance.
		/// </param>
		/// <param name="totalRecordCount">
		/// The total number of records that satisfies the restrictions of the sql.
		/// </param>
		/// <returns>
		/// An instance of <see cref="DataTable"/> that contains the results.
		/// </returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader,
			int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex,
					"StartIndex cannot be less than zero.");

			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length,
					"Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int i = - startIndex;

			DataTable table = CreateDataTable();
			// Loading is bracketed by BeginLoadData and EndLoadData, which suspends notifications,
			// index maintenance and constraints for the bulk load. Constraint violations such as a
			// null key surface at EndLoadData.
			table.BeginLoadData();

			// The values array is reused for every row. This works because LoadDataRow copies the
			// values into the new row.
			object[] values = new object[ fieldCount ];
			while (reader.Read())
			{
				i++;

				if (i <= 0) 
					continue;
				if (i > length)
					continue;

				// Values are taken by position, so the result set column order must match the
				// column order defined in CreateDataTable.
				reader.GetValues(values);
				// Passing true accepts each loaded row, so rows arrive Unchanged and
				// Update(DataTable) ignores them until they are edited.
				table.LoadDataRow(values, true);
				
				if (i == length && totalRecordCount != 0) 
					break;
			}

			table.EndLoadData();
			
			totalRecordCount = (totalRecordCount == 0) ? i + startIndex : -1;
			return table;
		}
		
		/// <summary>
		/// Maps the specified <paramref name="row"/> into
		/// an instance of <see cref="Event_TypeRow"/>.
		/// </summary>
		/// <param name="row">The row that should be mapped.</param>
		/// <returns>An instance of <see cref="Event_TypeRow"/> that was mapped.</returns>
		protected virtual Event_TypeRow MapRow(DataRow row)
		{
			// Columns are looked up by the DataColumn names defined in CreateDataTable. A null
			// cell leaves the matching property at its default value.
			Event_TypeRow mappedObject = new Event_TypeRow();
			DataTable dataTable = row.Table;

			DataColumn Fk_registry_entry_idColumn =
				dataTable.Columns["Fk_registry_entry_id"];
			if (!row.IsNull(Fk_registry_entry_idColumn))
				mappedObject.Fk_registry_entry_id = (int)row[Fk_registry_entry_idColumn];
			DataColumn NameColumn =
				dataTable.Columns["Name"];
			if (!row.IsNull(NameColumn))
				mappedObject.Name = (string)row[NameColumn];
			DataColumn Event_type_schemaColumn =
				dataTable.Columns["Event_type_schema"];
			if (!row.IsNull(Event_type_schemaColumn))
				mappedObject.Event_type_schema = (string)row[Event_type_schemaColumn];
			DataColumn TransactionIDColumn =
				dataTable.Columns[TransactionIDColumnName];
			if (!row.IsNull(TransactionIDColumn))
				mappedObject.TransactionID = (int)row[TransactionIDColumn];

			return mappedObject;
		}

		#endregion
		#region Consturct*

		/// <summary>
		/// Creates an instance of <see cref="DataTable"/> with the same schema
		/// as the table in the database.
		/// </summary>
		/// <returns>A new instance of <see cref="DataTable"/>.</returns>
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "Event_Type";

			DataColumn Fk_registry_entry_idColumn = table.Columns.Add("Fk_registry_entry_id",
				typeof(int));
			// The DataColumn names use the property spelling, while the captions keep the database
			// column names from the constants at the end of this class.
			Fk_registry_entry_idColumn.Caption = Fk_registry_entry_idColumnName;
			Fk_registry_entry_idColumn.AllowDBNull = false;
			DataColumn NameColumn = table.Columns.Add("Name",
				typeof(string));
			NameColumn.Caption = NameColumnName;
			// The 128-character limit on Name is enforced by the DataTable when a longer value is
			// assigned.
			NameColumn.MaxLength = 128;
			NameColumn.AllowDBNull = false;
			DataColumn Event_type_schemaColumn = table.Columns.Add("Event_type_schema",
				typeof(string));
			Event_type_schemaColumn.Caption = Event_type_schemaColumnName;
			// This limit is the largest length a DataColumn string is given here, which
			// effectively places no practical bound on the schema text.
			Event_type_schemaColumn.MaxLength = 1073741823;
			DataColumn TransactionIDColumn = table.Columns.Add(TransactionIDColumnName,
				typeof(int));
			// TransactionID has no caption set, unlike the other columns, so its caption falls
			// back to the column name, which is already the constant.
			TransactionIDColumn.AllowDBNull = false;

			return table;			
		}

		#endregion
		#region AddParameter

		/// <summary>
		/// Adds the parameter with the specified parameter name.
		/// </summary>
		/// <param name="cmd">Command into which the parameter should be added.</param>
		/// <param name="paramName">Name of the parameter</param>
		/// <param name="value">Value of the parameter.</param>
		/// <returns>An instance of IDbDataParameter that is created by the method.</returns>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd,
			string paramName, object value)
		{
			// Names are matched exactly and case-sensitively against the property-cased names, not
			// the lower-case column constants. TransactionIDColumnName is the only exception,
			// since its constant is used for both. Any other name throws, so a new column needs a
			// case here.
			switch (paramName)
			{
				case "Fk_registry_entry_id":
					return _db.AddParameter(cmd, paramName, DbType.Int32, value );
				case "Name":
					// Name and Event_type_schema are sent as DbType.String (Unicode). The where
					// and order by text is sent as AnsiString instead.
					return _db.AddParameter(cmd, paramName, DbType.String, value );
				case "Event_type_schema":
					return _db.AddParameter(cmd, paramName, DbType.String, value );
				case TransactionIDColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value );
				default:
					throw new ArgumentException("Unknown parameter name (" + 
						paramName + ").");
			}
		}
		#endregion
	
		public const string Fk_registry_entry_idColumnName = "fk_registry_entry_id";
		public const string NameColumnName = "name";
		public const string Event_type_schemaColumnName = "event_type_schema";
		public const string TransactionIDColumnName = "TransactionID";

	}
}
