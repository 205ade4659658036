using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// This class is the base class for any <see cref="SubscriptionCollection"/> implementation.
	/// It is not intended to be used directly and will be marked as abstract.
	/// It provides the basic CRUD operations: GetAll, Get, Find, Insert, 
	/// Delete, and Update (which is Save).
	/// </summary>
	public abstract class SubscriptionCollection_Base
	{
		/// <summary>
		/// Database column names as the stored procedures return them. MapRecords resolves ordinals
		/// with these, and CreateDataTable uses them as captions.
		/// </summary>
		public const string IdColumnName = "id";
		public const string Event_typeColumnName = "event_type";
		public const string ExpressionColumnName = "expression";
		public const string SubscriberColumnName = "subscriber";
		public const string ScheduleColumnName = "schedule";
		public const string Delivery_typeColumnName = "delivery_type";
		public const string AddressColumnName = "address";
		public const string ClassificationColumnName = "classification";
		public const string TransactionIDColumnName = "TransactionID";

		private TFSDB _db;

		/// <summary>
		/// Keeps the TFSDB given here; every command in this class is created through it.
		/// </summary>
		public SubscriptionCollection_Base(TFSDB db)
		{
			_db = db;
		}

		/// <summary>
		/// Gets the <see cref="TFSDB"/> that will be used for all data operations
		/// executed by this instance.
		/// </summary>
		protected TFSDB Database
		{
			get
			{
				return _db;
			}
		}

		/// <summary>
		/// Returns all instances of <see cref="SubscriptionRow"/> that exist in the mapped table.
		/// </summary>
		public virtual SubscriptionRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// Returns all instances of <see cref="SubscriptionRow"/> as a <see cref="DataTable"/>.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}


		/// <summary>
		/// Creates a <see cref="IDbCommand"/> for a GetAll execution.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Subscription_GetAll", true);
			return cmd;
		}



		/// <summary>
		/// Gets an instance of <see cref="SubscriptionRow"/> from the first row returned 
		/// from a dynamic Where clause.  
		/// </summary>
		public SubscriptionRow GetRow(string whereSql)
		{
			int pageCount = -1;
			// Asks for one row starting at index 0. The total count is not used, so only the first
			// match comes back, or null when nothing matches.
			SubscriptionRow[] temp = GetAsArray(whereSql, null, 0, 1, ref pageCount);
			if (temp.Length > 0)
			{
				return temp[0];
			}
			else
			{
				return null;
			}
		}






		/// <summary>
		/// Gets all instances of <see cref="SubscriptionRow"/> using a dynamic, ad-hoc Where and
		/// OrderBy clauses.  Use this for complex sorts and filters.  For simple primary 
		/// key-based WHERE clauses, use the corresponding method provided for this.  For
		/// instance, the ProductsById method.  For simplified sorts, use the corresponding
		/// methods provided.
		/// </summary>
		/// <param name="whereSql">
		/// Dynamic SQL WHERE clause without the WHERE keyword.
		/// </param>
		/// <param name="orderBySql">
		/// Dynamic SQL ORDER BY clause without the ORDER BY keywords.
		/// </param>
		public SubscriptionRow[] GetAsArray(string whereSql, string orderBySql)
		{
			// The reader is disposed when mapping ends, so the returned rows no longer depend on
			// it.
			using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{	
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Gets all instances of <see cref="SubscriptionRow"/> using a dynamic, ad-hoc Where and
		/// OrderBy clause and returns only certain rows within the whole query.  Useful for
		/// building pageable lists.
		/// </summary>
		/// <param name="whereSql">
		/// Dynamic SQL WHERE clause without the WHERE keyword.
		/// </param>
		/// <param name="orderBySql">
		/// Dynamic SQL ORDER BY clause without the ORDER BY keywords.
		/// </param>
		/// <param name="startIndex">
		/// Zero-based inclusive beginning index of rows to return.
		/// </param>
		/// <param name="length">
		/// Number of rows to return beginning at startIndex.
		/// </param>
		/// <param name="totalRecordCount">
		/// Totol number of records that the query will return without paging.
		/// </param>
		public virtual SubscriptionRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The procedure does the paging on the server, so every row the reader returns is
			// mapped.
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using(IDataReader reader = _db.ExecuteReader(cmd))
			{
				SubscriptionRow[] rows = MapRecords(reader);
				// The @rows output value is only filled in once the reader is closed. Reading it
				// before Close would give a stale value.
				reader.Close(); // since it's an "out" param, we have to 
				//close it before accessing the out param
	
				SqlParameter outParam = (SqlParameter)cmd.Parameters["@rows"];
				// This is the procedure's count of all matching rows, not the length of this page.
				totalRecordCount = (int)outParam.Value;
				
				return rows;
			}
		}


		/// <summary>
		/// Gets all instances of <see cref="SubscriptionRow"/> using a dynamic, ad-hoc Where and
		/// OrderBy clauses.  Use this for complex sorts and filters.  For simple primary 
		/// key-based WHERE clauses, use the corresponding method provided for this.  For
		/// instance, the ProductsById method.  For simplified sorts, use the corresponding
		/// methods provided.
		/// </summary>
		/// <param name="whereSql">
		/// Dynamic SQL WHERE clause without the WHERE keyword.
		/// </param>
		/// <param name="orderBySql">
		/// Dynamic SQL ORDER BY clause without the ORDER BY keywords.
		/// </param>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader);
			}
		}


		/// <summary>
		/// Gets all instances of <see cref="SubscriptionRow"/> using a dynamic, ad-hoc Where and
		/// OrderBy clause and returns only certain rows within the whole query.  Useful for
		/// building pageable lists.
		/// </summary>
		/// <param name="whereSql">
		/// Dynamic SQL WHERE clause without the WHERE keyword.
		/// </param>
		/// <param name="orderBySql">
		/// Dynamic SQL ORDER BY clause without the ORDER BY keywords.
		/// </param>
		/// <param name="startIndex">
		/// Zero-based inclusive beginning index of rows to return.
		/// </param>
		/// <param name="length">
		/// Number of rows to return beginning at startIndex.
		/// </param>
		/// <param name="totalRecordCount">
		/// Totol number of records that the query will return without paging.
		/// </param>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// Same order as the array overload: map the page, close the reader, then read @rows.
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using(IDataReader reader = _db.ExecuteReader(cmd))
			{
				DataTable dt = MapRecordsToDataTable(reader);
				reader.Close(); // since it's an "out" param, we have to 
				//close it before accessing the out param
	
				SqlParameter outParam = (SqlParameter)cmd.Parameters["@rows"];
				totalRecordCount = (int)outParam.Value;
				
				return dt;
			}
		}

		/// <summary>
		/// Creates a SQL string for running adhoc commands.
		/// </summary>
		/// <param name="whereSql"></param>
		/// <param name="orderBySql"></param>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Subscription_GetAdHoc", true);
			// The where and orderby text is passed as ANSI strings, so characters outside the ANSI
			// range do not reach the procedure intact.
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			return cmd;
		}

		/// <summary>
		/// Creates a SQL string for running adhoc commands that result in paged data being returned.
		/// </summary>
		/// <param name="whereSql"></param>
		/// <param name="orderBySql"></param>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql, int startIndex, int length)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Subscription_GetPageAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			// The procedure takes a one-based start while callers pass a zero-based one. For
			// example, startIndex 0 is sent as 1.
			_db.AddParameter(cmd, "startIndex", DbType.Int32, startIndex + 1);
			_db.AddParameter(cmd, "length", DbType.Int32, length);
			// @rows goes in as -1 and is overwritten by the procedure. The callers read it back
			// once the reader is closed.
			IDbDataParameter parm = _db.AddParameter(cmd, "rows", DbType.Int32, -1);
			parm.Direction = ParameterDirection.InputOutput;

			return cmd;
		}


		#region GetByPrimaryKey

		/// <summary>
		/// Gets a row from the Subscription table by its primary key.
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="transactionID">TransactionID</param>
		/// <returns>A <see cref="SubscriptionRow"/> object.</returns>
		public virtual SubscriptionRow GetByPrimaryKey(int id, int transactionID)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Subscription_GetByPrimaryKey", true);
			// The key is made of both Id and TransactionID; both must match for a row to come
			// back.
			AddParameter(cmd, "Id", id);
			AddParameter(cmd, TransactionIDColumnName, transactionID);
			SubscriptionRow[] rows = MapRecords(cmd);

			if (rows.Length > 0)
				return rows[0];
			else
				return null;
		}

		#endregion

		#region Insert
	
		/// <summary>
		/// Inserts a <see cref="SubscriptionRow"/> object into the database.
		/// </summary>
		/// <param name="value">A <see cref="SubscriptionRow"/> object.</param>
		public virtual void Insert(SubscriptionRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Subscription_Insert", true);
			AddParameter(cmd, "Event_type", value.Event_type);
			AddParameter(cmd, "Expression", value.Expression);
			AddParameter(cmd, "Subscriber", value.Subscriber);
			AddParameter(cmd, "Schedule", value.Schedule);
			AddParameter(cmd, "Delivery_type", value.Delivery_type);
			AddParameter(cmd, "Address", value.Address);
			AddParameter(cmd, "Classification", value.Classification);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// The first column of the procedure's result becomes the row's Id. The passed object
			// is updated in place.
			value.Id = Convert.ToInt32(cmd.ExecuteScalar());
		}
		#endregion
		
		#region Update

		/// <summary>
		/// Updates an existing <see cref="SubscriptionRow"/> object.
		/// </summary>
		/// <param name="value">A <see cref="SubscriptionRow"/> object.</param>		
		/// <returns>True if the operation affected a row, false if not.</returns>
		public virtual bool Update(SubscriptionRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Subscription_Update", true);
			AddParameter(cmd, "Event_type", value.Event_type);
			AddParameter(cmd, "Expression", value.Expression);
			AddParameter(cmd, "Subscriber", value.Subscriber);
			AddParameter(cmd, "Schedule", value.Schedule);
			AddParameter(cmd, "Delivery_type", value.Delivery_type);
			AddParameter(cmd, "Address", value.Address);
			AddParameter(cmd, "Classification", value.Classification);
			AddParameter(cmd, "Id", value.Id);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// Returns false when no row matched Id and TransactionID.
			return (0 != cmd.ExecuteNonQuery());
		}
		#endregion

		#region Save (formerly Upsert)

		/// <summary>
		/// Saves a <see cref="SubscriptionRow"/> object.  Operates like an "upsert" command in SQL
		/// by first trying to update, and then inserting if the row doesn't exist.
		/// </summary>
		/// <param name="value">A <see cref="SubscriptionRow"/> object.</param>
		public virtual void Save(SubscriptionRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Subscription_Save", true);
			AddParameter(cmd, "Event_type", value.Event_type);
			AddParameter(cmd, "Expression", value.Expression);
			AddParameter(cmd, "Subscriber", value.Subscriber);
			AddParameter(cmd, "Schedule", value.Schedule);
			AddParameter(cmd, "Delivery_type", value.Delivery_type);
			AddParameter(cmd, "Address", value.Address);
			AddParameter(cmd, "Classification", value.Classification);
			AddParameter(cmd, "Id", value.Id);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			// As with Insert, Id is replaced by whatever the procedure returns, whether it updated
			// or inserted.
			value.Id = Convert.ToInt32(cmd.ExecuteScalar());
		}
		#endregion
		
		#region Update / UpdateTable
		/// <summary>
		/// Updates a database table that corresponds to <see cref="SubscriptionRow"/>
		/// in the application's data store based on changes made in the
		/// corresponding rows of a <see cref="DataTable"/>.  Suitable for use
		/// in an ADO.NET n-tiered/disconnected  datasets scenario.
		/// </summary>
		/// <param name="table">
		/// A <see cref="DataTable"/> that represents the desired final state of the data table.  Used
		/// to determine which rows need to be inserted, deleted, or updated.
		/// </param>
		/// <remarks>
		/// Unlike the logic in the Update method, this method may be used to insert, delete, and
		/// update all rows in a table in one pass.  Please pass a DataTable that is from the Subscription
		/// table, or is supported by the Subscription table (that is, has the Id strongly-typed column.), as well as having
		/// all of the expected columns.
		/// </remarks>
		public void Update(DataTable table)
		{
			Update(table, true);
		}
	
		/// <summary>
		/// Updates a database table that corresponds to <see cref="SubscriptionRow"/>
		/// in the application's data store based on changes made in the
		/// corresponding rows of a <see cref="DataTable"/>.  
		/// </summary>
		/// <param name="table">
		/// A <see cref="DataTable"/> that represents the desired final state of the data table.  Used
		/// to determine which rows need to be inserted, deleted, or updated.
		/// </param>
		/// <param name="acceptChanges">
		/// If true, AcceptChanges() is called for each <see cref="DataRow"/> in the
		/// <i>table</i> parameter. If false, it is up to the user.
		/// </param>
		/// <remarks>
		/// Unlike the logic in the Update method, this method may be used to insert, delete, and
		/// update all rows in a table in one pass.  Please pass a DataTable that is from the Subscription
		/// table, or is supported by the Subscription table (that is, has the Id strongly-typed column.), as well as having
		/// all of the expected columns.
		/// </remarks>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Walks backwards because accepting a deleted row removes it from Rows. Going
			// forwards, that would shift the rows not yet visited.
			for(int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];
				switch(row.RowState)
				{
					case DataRowState.Added:
						// note: we call MapRow for the non-inserts instead of using 
						// LoadDataRow() to get db-provided values back into the table.
						SubscriptionRow added = MapRow(row);
						Insert(added);
						DataColumn idColumn = table.Columns["Id"];
						bool idReadOnly = idColumn.ReadOnly;
						idColumn.ReadOnly = false;
						row[idColumn] = added.Id;
						idColumn.ReadOnly = idReadOnly;
						if(acceptChanges)
							row.AcceptChanges();
						break;
					// The values of a Deleted row cannot be read. RejectChanges restores it so its
					// Id and TransactionID can be fetched.
					case DataRowState.Deleted:
						row.RejectChanges();
						try 
						{
							DeleteByPrimaryKey((int)row["Id"], (int)row[TransactionIDColumnName]);
						}
						finally
						{
							// Marks the row deleted again even if the database call throws, so the
							// table still shows it as pending deletion.
							row.Delete();
						}
						if(acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Modified:
						Update(MapRow(row));
						if(acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}
		#endregion


		// DELETE Methods
		
		
			
		
		
		#region Delete(row)

		/// <summary>
		/// Delete complete record based on Table primary key.
		/// </summary>
		/// <param name="value">
		/// <see cref="SubscriptionRow"/> objects to delete from the database.
		/// </param>
		/// <remarks>
		/// This method deletes rows that match those in the db.
		/// </remarks>
		public bool Delete(SubscriptionRow value)
		{
			// Deletes by the object's Id and TransactionID only; the other fields are not
			// compared.
			return DeleteByPrimaryKey(value.Id, value.TransactionID);
		}
		#endregion

		/// <summary>
		/// Deletes a row from the Subscription table by its primary key.
		/// </summary>
		/// <param name="id">this value is mapped to the 'Id' column.</param>
		/// <param name="transactionID">this value is mapped to the 'TransactionID' column.</param>
		/// <returns>True if the operation affected a row, false if not.</returns>
		public virtual bool DeleteByPrimaryKey(int id, int transactionID)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Subscription_DeleteByPrimaryKey", true);
			AddParameter(cmd, "Id", id);
			AddParameter(cmd, TransactionIDColumnName, transactionID);
			// True only when at least one row was removed.
			return (0 < cmd.ExecuteNonQuery());
		}
        public int Delete(string whereSql)
        {
            // Returns the number of rows the procedure reports as deleted for this clause.
            return CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }

        protected virtual IDbCommand CreateDeleteCommand(string whereSql)
        {
            IDbCommand cmd = _db.CreateCommand("dbo._Subscription_DeleteAdHoc", true);
            _db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
            return cmd;
        }


		/// <summary>
		/// Deletes all rows in the corresponding data table.
		/// </summary>
		public int DeleteAll()
		{
            // Removes every row without any filter and returns the affected count.
            return _db.CreateCommand("dbo._Subscription_DeleteAll", true).ExecuteNonQuery();
		}
		
		#region Map Helpers
		
		/// <summary>
		/// Maps records of a <see cref="IDataReader"/> to <see cref="SubscriptionRow"/>
		/// objects.
		/// </summary>
		/// <param name="command">
		/// The <see cref="IDbCommand"/> that will execute the query.
		/// </param>
		/// <returns>One or more <see cref="SubscriptionRow"/> objects.</returns>
		protected SubscriptionRow[] MapRecords(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		protected SubscriptionRow[] MapRecords(IDataReader reader)
		{
			// -1 means no count is wanted, so the returned count is always -1 here.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// This function maps records contained in a <see cref="IDataReader"/>
		/// to <see cref="SubscriptionRow"/> objects.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="startIndex"></param>
		/// <param name="length"></param>
		/// <param name="totalRecordCount"></param>
		/// <returns></returns>
		protected virtual SubscriptionRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Negative bounds are rejected before the reader is touched.
			if(0 > startIndex) {
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}

			if(0 > length) {
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			// Ordinals are resolved once, outside the loop. GetOrdinal throws if the result set
			// lacks any expected column.
			int IdColumn = reader.GetOrdinal(IdColumnName);
			int Event_typeColumn = reader.GetOrdinal(Event_typeColumnName);
			int ExpressionColumn = reader.GetOrdinal(ExpressionColumnName);
			int SubscriberColumn = reader.GetOrdinal(SubscriberColumnName);
			int ScheduleColumn = reader.GetOrdinal(ScheduleColumnName);
			int Delivery_typeColumn = reader.GetOrdinal(Delivery_typeColumnName);
			int AddressColumn = reader.GetOrdinal(AddressColumnName);
			int ClassificationColumn = reader.GetOrdinal(ClassificationColumnName);
			int TransactionIDColumn = reader.GetOrdinal(TransactionIDColumnName);

			ArrayList recordList = new ArrayList();
			// index reaches 1 at the first row to keep. Rows are kept while index is from 1 to
			// length. For example, startIndex 2 and length 3 keep the 3rd, 4th and 5th rows read.
			int index = -startIndex;
			while(reader.Read()) 
			{
				index++;

				if(index > 0 && index <= length) 
				{
					SubscriptionRow mappedObject = new SubscriptionRow();
					recordList.Add(mappedObject);

					mappedObject.Id = Convert.ToInt32(reader.GetValue(IdColumn));
					mappedObject.Event_type = Convert.ToString(reader.GetValue(Event_typeColumn));
					// Expression, Address and Classification may be null and are then left unset.
					// The other columns are converted without a null check.
					if(!reader.IsDBNull(ExpressionColumn))
						mappedObject.Expression = Convert.ToString(reader.GetValue(ExpressionColumn));
					mappedObject.Subscriber = Convert.ToString(reader.GetValue(SubscriberColumn));
					mappedObject.Schedule = Convert.ToInt32(reader.GetValue(ScheduleColumn));
					mappedObject.Delivery_type = Convert.ToInt32(reader.GetValue(Delivery_typeColumn));
					if(!reader.IsDBNull(AddressColumn))
						mappedObject.Address = Convert.ToString(reader.GetValue(AddressColumn));
					if(!reader.IsDBNull(ClassificationColumn))
						mappedObject.Classification = Convert.ToString(reader.GetValue(ClassificationColumn));
					mappedObject.TransactionID = Convert.ToInt32(reader.GetValue(TransactionIDColumn));

					// Stops early once the page is full, unless the caller passed 0 and asked for
					// a full count.
					if(index == length && totalRecordCount != 0) 
					{
						break;
					}
				}
			}

			// When the caller passed 0, the loop read every row, so index + startIndex is the
			// total rows read. For example, 7 rows read with startIndex 2 give index 5 and a total
			// of 7. Any other input comes back as -1.
			totalRecordCount = (totalRecordCount == 0) ? index + startIndex : -1;

			return (SubscriptionRow[])recordList.ToArray(typeof(SubscriptionRow));
		}






		/// <summary>
		/// Maps records of a <see cref="IDataReader"/> to instances of
		/// <see cref="DataTable"/>.  Pipes the mapping process through <see cref="CreateDataTable"/>.
		/// </summary>
		/// <param name="command">
		/// The <see cref="IDbCommand"/> that will execute the query.
		/// </param>
		/// <returns>A <see cref="DataTable"/> object.</returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passing 0 asks for a full count, so every row is read.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// This function maps records contained in a <see cref="IDataReader"/>
		/// to rows in the <see cref="DataTable"/> provided by CreateDataTable().
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="startIndex"></param>
		/// <param name="length"></param>
		/// <param name="totalRecordCount"></param>
		/// <returns></returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(0 > startIndex) {
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}

			if(0 > length) {
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			// The values buffer is sized from the reader. LoadDataRow fills columns by position,
			// so the procedure's column order must match CreateDataTable.
			int fieldCount = reader.FieldCount;
			int index = -startIndex;

			DataTable dt = CreateDataTable();
			// Turns off notifications, index upkeep and constraint checks until EndLoadData. At
			// that point constraints such as the unique Id are checked, and a breach throws.
			dt.BeginLoadData();
			object[] values = new object[fieldCount];

			while(reader.Read()) 
			{
				index++;

				if(index > 0 && index <= length) 
				{
					reader.GetValues(values);
					// true marks each loaded row Unchanged, so Update(DataTable) later sees only
					// the edits made after loading.
					dt.LoadDataRow(values, true);
					if(index == length && totalRecordCount != 0) 
					{
						break;
					}
				}
			}

			dt.EndLoadData();

			totalRecordCount = (totalRecordCount == 0) ? index + startIndex : -1;

			return dt;
		}
		
		/// <summary>
		/// Maps a .NET <see cref="DataRow"/> to a new <see cref="SubscriptionRow"/>.
		/// </summary>
		/// <param name="row">The <see cref="DataRow"/> containing the data to map.</param>
		protected virtual SubscriptionRow MapRow(DataRow row)
		{
            // Columns are looked up by their DataTable names, such as "Id", not the database
            // names. Null cells leave the object's default. The casts need the exact column types.
            SubscriptionRow oMapped = new SubscriptionRow();

			DataTable dt = row.Table;
			DataColumn dc;
			
			dc = dt.Columns["Id"];
			if(!row.IsNull(dc))
				oMapped.Id = (int)row[dc];
			dc = dt.Columns["Event_type"];
			if(!row.IsNull(dc))
				oMapped.Event_type = (string)row[dc];
			dc = dt.Columns["Expression"];
			if(!row.IsNull(dc))
				oMapped.Expression = (string)row[dc];
			dc = dt.Columns["Subscriber"];
			if(!row.IsNull(dc))
				oMapped.Subscriber = (string)row[dc];
			dc = dt.Columns["Schedule"];
			if(!row.IsNull(dc))
				oMapped.Schedule = (int)row[dc];
			dc = dt.Columns["Delivery_type"];
			if(!row.IsNull(dc))
				oMapped.Delivery_type = (int)row[dc];
			dc = dt.Columns["Address"];
			if(!row.IsNull(dc))
				oMapped.Address = (string)row[dc];
			dc = dt.Columns["Classification"];
			if(!row.IsNull(dc))
				oMapped.Classification = (string)row[dc];
			dc = dt.Columns["TransactionID"];
			if(!row.IsNull(dc))
				oMapped.TransactionID = (int)row[dc];

            return oMapped;
		}
		#endregion

		#region CreateDataTable
		/// <summary>
		/// Creates and returns a <see cref="DataTable"/> object that can be
		/// loaded with data from the corresponding DataStore table.  This method
		/// is used in the process of mapping data to a disconnected local
		/// object, such as one that will be sent through ADO.NET remoting.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dt = new DataTable();

			dt.TableName = "Subscription";
			DataColumn dc;

			// Id is read-only and auto-incrementing in the local table. Loaded rows take their Id
			// from the database.
			dc = dt.Columns.Add("Id", typeof(int));
			dc.Caption = IdColumnName;
			dc.AllowDBNull = false;
			dc.ReadOnly     = true;
			dc.Unique = true;
			dc.AutoIncrement = true;
			dc.AutoIncrementSeed = -1;
			dc.AutoIncrementStep = -1;
			// MaxLength and AllowDBNull here are checked only by the DataTable, as values are set
			// or when EndLoadData runs.
			dc = dt.Columns.Add("Event_type", typeof(string));
			dc.Caption = Event_typeColumnName;
			dc.MaxLength = 100;
			dc.AllowDBNull = false;
			dc = dt.Columns.Add("Expression", typeof(string));
			dc.Caption = ExpressionColumnName;
			dc.MaxLength = 1073741823;
			dc = dt.Columns.Add("Subscriber", typeof(string));
			dc.Caption = SubscriberColumnName;
			dc.MaxLength = 100;
			dc.AllowDBNull = false;
			dc = dt.Columns.Add("Schedule", typeof(int));
			dc.Caption = ScheduleColumnName;
			dc.AllowDBNull = false;
			dc = dt.Columns.Add("Delivery_type", typeof(int));
			dc.Caption = Delivery_typeColumnName;
			dc.AllowDBNull = false;
			dc = dt.Columns.Add("Address", typeof(string));
			dc.Caption = AddressColumnName;
			dc.MaxLength = 255;
			dc = dt.Columns.Add("Classification", typeof(string));
			dc.Caption = ClassificationColumnName;
			dc.MaxLength = 100;
			// TransactionID has no caption set, unlike the other columns.
			dc = dt.Columns.Add("TransactionID", typeof(int));
			dc.AllowDBNull = false;

			return dt;
		}
		#endregion	

		/// <summary>
		/// Adds a new input parameter to an <see cref="IDbCommand"/>.  The parameter type is
		/// inferred by the incoming <i>paramName</i> value.
		/// </summary>
		/// <param name="cmd">
		/// The <see cref="IDbCommand"/> to use.
		/// </param>
		/// <param name="paramName">
		/// The name of the column to which this parameter will be written.
		/// </param>
		/// <param name="value">
		/// The value to associate with this parameter.
		/// </param>
		/// <returns>
		/// A <see cref="IDbDataParameter"/> object.
		/// </returns>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			
			// Each name maps to a fixed DbType. Matching is case-sensitive, and a name not listed
			// throws ArgumentException.
			switch(paramName) 
			{
				case "Id":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "Event_type":
					// Event_type, Subscriber and Classification are sent as StringFixedLength,
					// while Expression and Address are sent as String.
					param = _db.AddParameter(cmd, paramName, DbType.StringFixedLength, value);
					break;
				case "Expression":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "Subscriber":
					param = _db.AddParameter(cmd, paramName, DbType.StringFixedLength, value);
					break;
				case "Schedule":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "Delivery_type":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "Address":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "Classification":
					param = _db.AddParameter(cmd, paramName, DbType.StringFixedLength, value);
					break;
				case "TransactionID":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			
			return param;
		}
	}
}
