// Description             : Contains a strongly typed collection of RunUpdateRow objects.

using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Represents a collection of <see cref="RunUpdateRow" /> objects.
	/// </summary>
	public abstract class RunUpdateCollection_Base
	{

        /// <summary>
        /// These names are used for reader ordinals, DataTable columns and SQL parameter names, so
        /// they must match the database column names exactly.
        /// </summary>
        public const string SequenceColumnName = "Sequence";
        public const string BuildUriColumnName = "BuildUri";
        public const string RunIdColumnName = "RunId";
        public const string StateColumnName = "State";
        public const string PlatformFlavorIdColumnName = "PlatformFlavorId";


		private TfsBuild _db;
		
		// *****************************************************
		// constructors
		// *****************************************************
		public RunUpdateCollection_Base(TfsBuild db)
		{
			_db = db;
		}

		protected TfsBuild Database
		{
			get { return _db; }
		}

		// *****************************************************
		// public methods
		// *****************************************************
		
		/// <summary>
		/// Gets an array of <see cref="RunUpdateRow" /> objects.
		/// </summary>
		/// <returns></returns>
		public virtual RunUpdateRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}
		
		/// <summary>
		/// Gets a <see cref="DataTable" /> containing data from this collection.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		/// <summary>
		/// Creates an <see cref="IDbCommand" /> object that can be used to get all <see cref="RunUpdateRow" /> objects.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return this.CreateGetCommand(null, null);
		}
        
        #region Get command: GetRow
        
        public RunUpdateRow GetRow(string whereSql)
        {
            int totalRecordCount = -1;
            // Asks for one row starting at index 0. The count stays -1, so reading stops after the
            // first match.
            RunUpdateRow[] records = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
            if (records.Length > 0)
            {
                return records[0];
            }
            else
            {
                return null;
            }
        }
        
        #endregion
		
        #region Get command: GetAsArray
 	   
		/// <summary>
		/// Returns an array of <see cref="RunUpdateRow" /> objects.
		/// </summary>
		public RunUpdateRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// int.MaxValue as length means every row is mapped.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Returns an array of <see cref="RunUpdateRow" /> objects.
		/// </summary>
		/// <param name="whereSql">Where sql</param>
		/// <param name="orderBySql">Order by sql</param>
		/// <param name="startIndex">An index (inclusive) to start fetching rows from. The first record is 0.</param>
		/// <param name="length">The number of records to fetch.</param>
		/// <param name="totalRecordCount">Pass 0 to receive the total number of records the select statement returns from startIndex 0; otherwise it is set to -1.</param>
		/// <returns>An array of <see cref="RunUpdateRow" /> objects. </returns>
		public virtual RunUpdateRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

        #endregion

        #region Get command: GetAsDataTable

        /// <summary>
        /// Returns a <see cref="DataTable" /> that could be used for data-bindings.
        /// </summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// int.MaxValue as length loads every row into the table.
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}
        
        /// <summary>
        /// Returns a <see cref="DataTable" /> that could be used for data-bindings.
        /// </summary>
        /// <param name="whereSql">Where sql</param>
        /// <param name="orderBySql">Order by sql</param>
        /// <param name="startIndex">An index (inclusive) to start fetching rows from. The first record is 0.</param>
        /// <param name="length">The number of records to fetch.</param>
        /// <param name="totalRecordCount">Pass 0 to receive the total number of records the select statement returns from startIndex 0; otherwise it is set to -1.</param>
        /// <returns>A <see cref="DataTable" /> that could be used for data-bindings.</returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(this.CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Creates an <see cref="IDbCommand" /> object that can be used to get <see cref="RunUpdateRow" /> objects.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{			
			string query = "SELECT * FROM [dbo].[RunUpdate]";
			
			// whereSql and orderBySql are added to the text as given, so they must be valid SQL
			// for this table. Values should go in as parameters, as GetByPrimaryKey does.
			if (whereSql != null && whereSql.Length > 0) query += " WHERE " + whereSql;
			if (orderBySql != null && orderBySql.Length > 0) query += " ORDER BY " + orderBySql;

			return _db.CreateCommand(query);
		}
		
		#endregion

        #region Get command: GetByPrimaryKey

        /// <summary>
        /// Gets a <see cref="RunUpdateRow" /> object from this collection.
        /// </summary>
        /// <param name="Sequence">Sequence</param>
        public virtual RunUpdateRow GetByPrimaryKey(int Sequence)
        {
            // The parameter name in the text has to match the name passed to AddParameter, and
            // both come from SequenceColumnName.
            string whereSql = "[Sequence]=" + _db.CreateSqlParameterName(SequenceColumnName);

            IDbCommand cmd = CreateGetCommand(whereSql, null);
            AddParameter(cmd, SequenceColumnName, Sequence);

            // Sequence is the key, so at most the first match is returned. Null means no row
            // matched.
            RunUpdateRow[] records = MapRecords(cmd);
            if (records.Length > 0)
                return records[0];
            else
                return null;
        }

		#endregion

        #region Get command: GetBySequence
 	    
        /// <summary>
        /// Gets an array of <see cref="RunUpdateRow" /> objects.
        /// </summary>
        /// <param name="Sequence">Sequence</param>
        public virtual RunUpdateRow[] GetBySequence(int Sequence)
        {
            return MapRecords(CreateGetBySequenceCommand(Sequence));
        }

        /// <summary>
        /// Gets a <see cref="DataTable" /> containing all <see cref="RunUpdateRow" /> objects.
        /// </summary>
        /// <param name="Sequence">Sequence</param>
        public virtual DataTable GetBySequenceAsDataTable(int Sequence)
        {
            return MapRecordsToDataTable(CreateGetBySequenceCommand(Sequence));
        }

        /// <summary>
        /// Creates an <see cref="IDbCommand" /> object that can be used to get the <see cref="RunUpdateRow" /> objects.
        /// </summary>
        protected virtual IDbCommand CreateGetBySequenceCommand(int Sequence)
        {
            string whereSql = string.Empty;
            
            // The same filter as GetByPrimaryKey, but every match is returned as an array.
            whereSql += "[Sequence]=" + _db.CreateSqlParameterName(SequenceColumnName);            
            
            IDbCommand cmd = CreateGetCommand(whereSql, null);
            AddParameter(cmd, SequenceColumnName, Sequence);
            return cmd;
        }


		#endregion
		
		#region Insert command
        
		/// <summary>
		/// Inserts a <see cref="RunUpdateRow" /> object.
		/// </summary>
		/// <param name="value">The <see cref="RunUpdateRow" /> object to insert.</param>
		public virtual void Insert(RunUpdateRow value)
		{			
			string query = "INSERT INTO [dbo].[RunUpdate] ("
			    + "[Sequence], "
			    + "[BuildUri], "
			    + "[RunId], "
			    + "[State], "
			    + "[PlatformFlavorId]"
			    + " ) VALUES ("
				+ _db.CreateSqlParameterName(SequenceColumnName) + ", "
				+ _db.CreateSqlParameterName(BuildUriColumnName) + ", "
				+ _db.CreateSqlParameterName(RunIdColumnName) + ", "
				+ _db.CreateSqlParameterName(StateColumnName) + ", "
				+ _db.CreateSqlParameterName(PlatformFlavorIdColumnName)
				+ ")";
			
			// Parameters are added in the order the placeholders appear. This matters for
			// providers that bind by position.
			IDbCommand cmd = _db.CreateCommand(query);
			AddParameter(cmd, SequenceColumnName, value.Sequence);
			AddParameter(cmd, BuildUriColumnName, value.BuildUri);
			AddParameter(cmd, RunIdColumnName, value.RunId);
			AddParameter(cmd, StateColumnName, value.State);
			AddParameter(cmd, PlatformFlavorIdColumnName, value.PlatformFlavorId);
			cmd.ExecuteNonQuery();
		}
		
		#endregion

		#region Update command
		
		/// <summary>
		/// Updates a <see cref="RunUpdateRow" />.
		/// </summary>
		/// <param name="value">The <see cref="RunUpdateRow" /> object to update.</param>
		public virtual bool Update(RunUpdateRow value)
		{			
			string query = "UPDATE [dbo].[RunUpdate] SET "
				+ "[BuildUri]=" + _db.CreateSqlParameterName(BuildUriColumnName) + ", "
				+ "[RunId]=" + _db.CreateSqlParameterName(RunIdColumnName) + ", "
				+ "[State]=" + _db.CreateSqlParameterName(StateColumnName) + ", "
				+ "[PlatformFlavorId]=" + _db.CreateSqlParameterName(PlatformFlavorIdColumnName) 
				+ " WHERE [Sequence]=" + _db.CreateSqlParameterName(SequenceColumnName);

			IDbCommand cmd = _db.CreateCommand(query);
			AddParameter(cmd, BuildUriColumnName, value.BuildUri);
			AddParameter(cmd, RunIdColumnName, value.RunId);
			AddParameter(cmd, StateColumnName, value.State);
			AddParameter(cmd, PlatformFlavorIdColumnName, value.PlatformFlavorId);
			// Sequence is added last to match its place in the WHERE clause after the SET list.
			AddParameter(cmd, SequenceColumnName, value.Sequence);

			// True when at least one row was changed. False means no row had this Sequence.
			return (0 != cmd.ExecuteNonQuery());
		}
		
		#endregion

        #region Insert, Update, Delete collection
        /// <summary>
        /// Runs an "UPDATE", "INSERT", or "DELETE" statement for every <see cref="RunUpdateRow" /> object in the collection.
        /// </summary>
        /// <example>
        /// If RunUpdateRow[i].RowState == DataRowState.Deleted, then Delete() is called.
        /// If RunUpdateRow[i].RowState == DataRowState.Added, then Insert() is called.
        /// If RunUpdateRow[i].RowState == DataRowState.Modified, then Update() is called.
        /// Unchanged items are not processed when calling the Update method.
        /// </example>
        /// <param name="table">The table whose data you wish to persist</param>
        public void Update(DataTable table)
        {
            Update(table, true);
        }

		/// <summary>
		/// Runs an "UPDATE", "INSERT", or "DELETE" command for every <see cref="RunUpdateRow" /> object in the collection.
		/// </summary>
		/// <example>
		/// If RunUpdateRow[i].RowState == DataRowState.Deleted, then Delete() is called.
		/// If RunUpdateRow[i].RowState == DataRowState.Added, then Insert() is called.
		/// If RunUpdateRow[i].RowState == DataRowState.Modified, then Update() is called.
		/// Unchanged items are not processed when calling the Update method.
		/// </example>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Walks backwards because AcceptChanges on a deleted row removes it from table.Rows.
			// That shifts the indexes of the rows that come after it.
			for (int i=rows.Count-1; i >= 0; --i)
			{
				DataRow row = rows[i];
				// Unchanged and Detached rows fall through the switch, and nothing is run for
				// them.
				switch(row.RowState)
				{
					case DataRowState.Deleted:
						// A deleted row's current values cannot be read, so the delete is undone
						// briefly to get at its Sequence key.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((int) row[SequenceColumnName]);
						}
						finally
						{
							// Runs in finally so that the row is marked Deleted again even if the
							// database delete throws. The pending change is not lost.
							row.Delete();
						}
						// When acceptChanges is false, rows keep their row state, and a later call
						// sends the same statements again.
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
				}
			}
		}
		#endregion

		#region Delete command
		/// <summary>
		/// Deletes a <see cref="RunUpdateRow" /> object from this collection.
		/// </summary>
		public bool Delete(RunUpdateRow value)
		{
			return DeleteByPrimaryKey(value.Sequence);
		}
		
		/// <summary>
		/// Deletes a <see cref="RunUpdateRow" /> object from this collection.
		/// </summary>
		/// <param name="Sequence">Sequence</param>
		public virtual bool DeleteByPrimaryKey(int Sequence)
		{
			string whereSql = "[Sequence]=" + _db.CreateSqlParameterName(SequenceColumnName);
            
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, SequenceColumnName, Sequence);
            
			// True only if a row was removed.
			return (0 < cmd.ExecuteNonQuery());
		}

        /// <summary>
        /// Deletes <see cref="RunUpdateRow" /> objects from this collection.
        /// </summary>
        /// <param name="Sequence">Sequence</param>
        public int DeleteBySequence(int Sequence)
        {
            IDbCommand cmd = CreateDeleteBySequenceCommand(Sequence);
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Creates an <see cref="IDbCommand" /> object that can be used delete <see cref="RunUpdateRow" /> objects from this collection.
        /// </summary>
        protected virtual IDbCommand CreateDeleteBySequenceCommand(int Sequence)
        {
            string whereSql = string.Empty;
            
            whereSql += "[Sequence]=" + _db.CreateSqlParameterName(SequenceColumnName);            
            
            IDbCommand cmd = CreateDeleteCommand(whereSql);
            
            AddParameter(cmd, SequenceColumnName, Sequence);
            
            return cmd;
        }
        
		/// <summary>
		/// Deletes a <see cref="RunUpdateRow" /> object from this collection.
		/// </summary>
		/// <param name="whereSql">Where sql</param>
		public int Delete(string whereSql)
		{
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			return cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Creates an <see cref="IDbCommand" /> object that can be used delete <see cref="RunUpdateRow" /> objects from this collection.
		/// </summary>
		/// <param name="whereSql">Where sql</param>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string deleteSql = "DELETE FROM [dbo].[RunUpdate]";
			
			// An empty or null whereSql leaves out the WHERE clause, and then every row in the
			// table is deleted.
			if (whereSql != null && whereSql.Length > 0) deleteSql += " WHERE " + whereSql;

			return _db.CreateCommand(deleteSql);
		}

        /// <summary>
        /// Deletes all rows from the table.
        /// </summary>
        public int DeleteAll()
        {
            // The empty filter makes CreateDeleteCommand build a DELETE with no WHERE clause.
            return Delete(string.Empty);
        }
		#endregion
		
        #region mapping functions

		/// <summary>
		/// Maps the <see cref="IDataReader" /> to an array of <see cref="RunUpdateRow" />.
		/// </summary>
		protected RunUpdateRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}
		
		/// <summary>
		/// Maps the <see cref="IDataReader" /> to an array of <see cref="RunUpdateRow" />.
		/// </summary>
		protected RunUpdateRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps the <see cref="IDataReader" /> to an array of <see cref="RunUpdateRow" />.
		/// </summary>
		/// <param name="reader">The reader to map.</param>
		/// <param name="startIndex">An index (inclusive) to start fetching rows from. The first record is 0.</param>
		/// <param name="length">The number of records to fetch.</param>
		/// <param name="totalRecordCount">Pass 0 to receive the total number of records the select statement returns from startIndex 0; otherwise it is set to -1.</param>
		/// <returns>An array of <see cref="RunUpdateRow" /> objects. </returns>
		protected virtual RunUpdateRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Negative values are rejected before the reader is advanced. A length of 0 reads
			// through the rows but maps none.
			if (startIndex < 0) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// The ordinals are looked up once by name, so column order in the result set does not
			// matter here. A missing column makes GetOrdinal throw before any row is read.
			int SequenceColumnIndex = reader.GetOrdinal(SequenceColumnName);
			int BuildUriColumnIndex = reader.GetOrdinal(BuildUriColumnName);
			int RunIdColumnIndex = reader.GetOrdinal(RunIdColumnName);
			int StateColumnIndex = reader.GetOrdinal(StateColumnName);
			int PlatformFlavorIdColumnIndex = reader.GetOrdinal(PlatformFlavorIdColumnName);
			ArrayList recordList = new ArrayList();
			// currentIndex counts rows relative to startIndex, so only rows numbered 1 to length
			// are mapped. For example, startIndex 10 and length 5 skips reader rows 1 to 10 and
			// maps rows 11 to 15.
			int currentIndex = -startIndex;
            
			while(reader.Read())
			{
				currentIndex += 1;
				if (currentIndex > 0 && currentIndex <= length)
				{
	                RunUpdateRow record = new RunUpdateRow();
	                recordList.Add(record);

                    // A DBNull column leaves the record field at its default value, so a null and
                    // a default value cannot be told apart afterwards.
                    if (!reader.IsDBNull(SequenceColumnIndex))
                        record.Sequence = Convert.ToInt32(reader.GetValue(SequenceColumnIndex));
                    
                    if (!reader.IsDBNull(BuildUriColumnIndex))
                        record.BuildUri = Convert.ToString(reader.GetValue(BuildUriColumnIndex));
                    
                    if (!reader.IsDBNull(RunIdColumnIndex))
                        record.RunId = reader.GetGuid(RunIdColumnIndex);
                    
                    if (!reader.IsDBNull(StateColumnIndex))
                        record.State = Convert.ToInt32(reader.GetValue(StateColumnIndex));
                    
                    if (!reader.IsDBNull(PlatformFlavorIdColumnIndex))
                        record.PlatformFlavorId = Convert.ToInt32(reader.GetValue(PlatformFlavorIdColumnIndex));
                    
					// Stops at the last wanted row unless the caller asked for a total by passing
					// 0. In that case the loop reads to the end so that currentIndex reaches the
					// full row count.
					if (currentIndex == length && totalRecordCount != 0)
					{
						break;
					}
				}
			}
			// The total is currentIndex + startIndex, the number of rows read. For 40 rows with
			// startIndex 10 that is 30 + 10 = 40. Any caller that did not pass 0 gets -1.
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;
			return (RunUpdateRow[])recordList.ToArray(typeof(RunUpdateRow));
		}
		
		/// <summary>
		/// Maps the data in the <see cref="IDataReader" /> to a <see cref="DataTable" />.
		/// </summary>
		/// <param name="command">The <see cref="IDbCommand" /> to map.</param>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{			
				return MapRecordsToDataTable(reader);
			}
		}
		
		/// <summary>
		/// Maps the data in the <see cref="IDataReader" /> to a <see cref="DataTable" />.
		/// </summary>
		/// <param name="reader">The <see cref="IDataReader" /> to map.</param>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// The count is asked for with 0, but it is never returned. With length int.MaxValue
			// every row is read either way.
			int TotalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref TotalRecordCount);
		}

		/// <summary>
		/// Maps a <see cref="IDataReader" /> to a <see cref="DataTable" />.
		/// </summary>
		/// <param name="reader">The <see cref="IDataReader" /> to map.</param>
		/// <param name="startIndex">An index (inclusive) to start fetching rows from. The first record is 0.</param>
		/// <param name="length">The number of records to fetch.</param>
		/// <param name="totalRecordCount">Pass 0 to receive the total number of records the select statement returns from startIndex 0; otherwise it is set to -1.</param>
		/// <returns>A <see cref="DataTable" /> that could be used for data-bindings.</returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;
            
			DataTable table = CreateDataTable();
			// Turns off notifications, index upkeep and constraint checks during the load.
			// EndLoadData turns them back on and checks the constraints, so a null in a non-null
			// column throws there.
			table.BeginLoadData();
                        
            // One buffer is reused for every row. LoadDataRow copies the values into the row, so
            // overwriting the buffer does not change rows already loaded.
            object[] values = new object[fieldCount];
			while(reader.Read())
			{
                currentIndex += 1;
				
				if (currentIndex > 0 && currentIndex <= length)
				{
					// GetValues fills values by reader column position, and LoadDataRow maps them
					// to table columns by position. The SELECT column order must therefore match
					// the column order in CreateDataTable.
					reader.GetValues(values);
                    // Passing true accepts each loaded row, so the table starts with every row
                    // Unchanged. Update(DataTable) then sends only later edits.
                    table.LoadDataRow(values, true);
			
					// Same early stop as MapRecords. It applies only when no total count was asked
					// for.
					if (currentIndex == length && totalRecordCount != 0)
						break;
				}
			}
            
			table.EndLoadData();
			// Gives the total row count when 0 was passed in, and -1 otherwise.
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;			
			return table;
		}
		
		/// <summary>
		/// Maps a <see cref="DataRow" /> to a <see cref="RunUpdateRow" />.
		/// </summary>
		protected virtual RunUpdateRow MapRow(DataRow row)
		{
			RunUpdateRow mappedObject = new RunUpdateRow();
			DataTable dataTable = row.Table;

			// The direct casts below need the row's table to use the column types from
			// CreateDataTable. Otherwise an InvalidCastException is thrown.
			DataColumn SequenceColumn = dataTable.Columns[SequenceColumnName];
			if (!row.IsNull(SequenceColumn))
				mappedObject.Sequence = (int)row[SequenceColumn];

			DataColumn BuildUriColumn = dataTable.Columns[BuildUriColumnName];
			if (!row.IsNull(BuildUriColumn))
				mappedObject.BuildUri = (string)row[BuildUriColumn];

			DataColumn RunIdColumn = dataTable.Columns[RunIdColumnName];
			if (!row.IsNull(RunIdColumn))
				mappedObject.RunId = (Guid)row[RunIdColumn];

			DataColumn StateColumn = dataTable.Columns[StateColumnName];
			if (!row.IsNull(StateColumn))
				mappedObject.State = (int)row[StateColumn];

			DataColumn PlatformFlavorIdColumn = dataTable.Columns[PlatformFlavorIdColumnName];
			if (!row.IsNull(PlatformFlavorIdColumn))
				mappedObject.PlatformFlavorId = (int)row[PlatformFlavorIdColumn];
            
			return mappedObject;
		}
		#endregion
		
		#region Parameter Helper Functions

        /// <summary>
        /// Creates a new, empty <see cref="DataTable" />.
        /// </summary>
        protected virtual DataTable CreateDataTable()
        {
            DataTable table = new DataTable();
            table.TableName = "RunUpdate";
            DataColumn column;
            
            // Columns are added in result-set order because MapRecordsToDataTable loads rows by
            // position. Every column rejects null.
            column = table.Columns.Add(SequenceColumnName, typeof(int));
            column.AllowDBNull = false;
            
            column = table.Columns.Add(BuildUriColumnName, typeof(string));
            column.AllowDBNull = false;
            
            column = table.Columns.Add(RunIdColumnName, typeof(Guid));
            column.AllowDBNull = false;
            
            column = table.Columns.Add(StateColumnName, typeof(int));
            column.AllowDBNull = false;
            
            column = table.Columns.Add(PlatformFlavorIdColumnName, typeof(int));
            column.AllowDBNull = false;
            
            return table;
        }
		
		/// <summary>
		/// Add a parameter to a DbCommand.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
            IDbDataParameter p;
            
            // Each known column name is bound with its DbType. Any other name throws, so a new
            // column needs a case here.
            switch (paramName)
            {
                case SequenceColumnName:
                    p = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case BuildUriColumnName:
                    p = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                case RunIdColumnName:
                    p = _db.AddParameter(cmd, paramName, DbType.Guid, value);
                    break;
                case StateColumnName:
                    p = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case PlatformFlavorIdColumnName:
                    p = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;

                default:
                    throw new ArgumentException("Unknown parameter name (" + paramName + ").");
            }

            return p;
		}
		
		#endregion
	}
}
