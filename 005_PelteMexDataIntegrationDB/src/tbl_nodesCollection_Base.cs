using System;
using System.Data;
using System.Collections;
namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Provides a strong-typed collection of <see cref="tbl_nodesRow"/> objects.
	/// </summary>
	[Serializable()]
	public abstract class tbl_nodesCollection_Base
	{
		private TfsIntegration _db;
		
		/// <summary>
		/// The column name of <see cref="Id" />.
		/// </summary>
		public const string IdColumnName = "id";

		/// <summary>
		/// The column name of <see cref="Name" />.
		/// </summary>
		public const string NameColumnName = "name";

		/// <summary>
		/// The column name of <see cref="Parent_id" />.
		/// </summary>
		public const string Parent_idColumnName = "parent_id";

		/// <summary>
		/// The column name of <see cref="Project_id" />.
		/// </summary>
		public const string Project_idColumnName = "project_id";

		/// <summary>
		/// The column name of <see cref="Structure_type" />.
		/// </summary>
		public const string Structure_typeColumnName = "structure_type";

		/// <summary>
		/// The column name of <see cref="Order_number" />.
		/// </summary>
		public const string Order_numberColumnName = "order_number";

		/// <summary>
		/// The column name of <see cref="Sequence_id" />.
		/// </summary>
		public const string Sequence_idColumnName = "sequence_id";

		/// <summary>
		/// The column name of <see cref="Last_update" />.
		/// </summary>
		public const string Last_updateColumnName = "last_update";

		/// <summary>
		/// The column name of <see cref="Level" />.
		/// </summary>
		public const string LevelColumnName = "level";

		/// <summary>
		/// The column name of <see cref="Path" />.
		/// </summary>
		public const string PathColumnName = "path";

		/// <summary>
		/// Initializes a new instance of the <see cref="tbl_nodesCollection_Base"/> class.
		/// </summary>
		public tbl_nodesCollection_Base(TfsIntegration db)
		{
			// Every command and reader goes through this instance, and no null check is made here.
			_db = db;
		}
		
		/// <summary>
		/// Gets the underlying <see cref="TfsIntegration"/> object.
		/// </summary>
		protected TfsIntegration Database { get { return _db; } }

		#region Basic Load/Update Members

		/// <summary>
		/// Gets all records in the table as a <see cref="tbl_nodesRow"/> array.
		/// </summary>
		public virtual tbl_nodesRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}


		/// <summary>
		/// Gets all records in the table as a <see cref="DataTable"/> instance.
		/// </summary>
		public virtual System.Data.DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		/// <summary>
		/// Creates the <see cref="IDbCommand"/> object which is used by GetAll() and
		/// GetAllAsDataTable().  This method can be overridden by derived classes
		/// in order to customize the command.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

		/// <summary>
		/// Gets a row from the tbl_nodes table using the specified <paramref name="whereSql"/>.  This expects
		/// only a single row to be returned from the database.
		/// </summary>
		/// <param name="whereSql">The WHERE clause.</param>
		/// <returns>A <see cref="tbl_nodesRow"/> instance that has the specified SQL condition.</returns>
		public tbl_nodesRow GetRow(string whereSql)
		{
			// A non-zero total stops the read after the first matching row. Without a WHERE that
			// picks a single row, the row returned is whichever comes first.
			int totalRecordCount = -1;
			tbl_nodesRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (rows.Length > 0)
			{
				return rows[0];			}
			
			return null;
		}

		/// <summary>
		/// Gets zero or more records from the database as a <see cref="tbl_nodesRow"/> array.
		/// </summary>
		/// <param name="whereSql">The WHERE clause.</param>
		/// <param name="orderBySql">The ORDER clause.</param>
		public tbl_nodesRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// Int32.MaxValue as the length means every row from the start is returned.
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Gets the specified subset of records in the table using the specified WHERE
		/// and ORDER-BY clauses and returns the selected rows as a <see cref="tbl_nodesRow"/> array.
		/// </summary>
		/// <param name="whereSql">The WHERE clause.</param>
		/// <param name="orderBySql">The ORDER-BY clause.</param>
		/// <param name="startIndex">The offset of the first record to return.</param>
		/// <param name="length">The maximum number of records to return.</param>
		/// <param name="totalRecordCount">Upon return, indicates how many records 
		/// were returned from the database.  If the return value is 0, then it
		/// indicates that as many records were returned as requested.</param>
		public virtual tbl_nodesRow[] GetAsArray(string whereSql, string orderBySql, 
			int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(
				CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>
		/// Gets zero or more records from the database as a <see cref="DataTable"/> instance.
		/// </summary>
		/// <param name="whereSql">The WHERE clause.</param>
		/// <param name="orderBySql">The ORDER clause.</param>
		public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}
	
		/// <summary>
		/// Gets the specified subset of records in the table using the specified WHERE
		/// and ORDER-BY clauses and returns the selected rows as a <see cref="DataTable"/> instance.
		/// </summary>
		/// <param name="whereSql">The WHERE clause.</param>
		/// <param name="orderBySql">The ORDER-BY clause.</param>
		/// <param name="startIndex">The offset of the first record to return.</param>
		/// <param name="length">The maximum number of records to return.</param>
		/// <param name="totalRecordCount">Upon return, indicates how many records 
		/// were returned from the database.  If the return value is 0, then it
		/// indicates that as many records were returned as requested.</param>
		public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, 
			int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Creates an <see cref="IDbCommand"/> object with the SQL used to get records
		/// which match the specified <paramref name="whereSql"/> and <paramref name="orderBySql"/>
		/// clause.
		/// </summary>
		/// <param name="whereSql">The WHERE clause.</param>
		/// <param name="orderBySql">The ORDER-BY clause.</param>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// SELECT * ties the column order to the table. MapRecordsToDataTable copies values by
			// position into the columns from CreateDataTable, so both must keep the same order.
			string sql = "SELECT * FROM [dbo].[tbl_nodes]";
			// A null or empty clause adds no WHERE or ORDER BY, so the query returns every row
			// unsorted. Non-empty text is appended as given.
			if (whereSql != null && whereSql.Length > 0) 
				sql += " WHERE " + whereSql;
			if (orderBySql != null && orderBySql.Length > 0)
				sql += " ORDER BY " + orderBySql;
				
			return _db.CreateCommand(sql);
		}
		
		/// <summary>
		/// Gets a row from the tbl_nodes table using the specified primary key value.
		/// </summary>
		/// <param name="id"></param>
		/// <returns>A <see cref="tbl_nodesRow"/> instance.</returns>
		public virtual tbl_nodesRow GetByPrimaryKey(Guid id)
		{
			// The key is passed as a parameter rather than placed in the SQL text.
			string whereSql = "[id]=" + _db.CreateSqlParameterName("Id");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			
			AddParameter(cmd, "Id", id);
			tbl_nodesRow[] rows = MapRecords(cmd);
			if (rows.Length > 0)
			{
				return rows[0];			}
			
			// DataRow not found!
			return null;
		}

		/// <summary>
		/// Gets row(s) from the tbl_nodes table using the specified value values.
		/// </summary>
		/// <param name="project_id"></param>
		/// <returns>A <see cref="tbl_nodesRow"/> array.</returns>
		public virtual tbl_nodesRow[] GetByProject_id(Guid project_id)
		{
			return MapRecords(CreateGetByProject_idCommand(project_id));
		}
		
		/// <summary>
		/// Gets row(s) from the tbl_nodes table using the specified value.
		/// </summary>
		/// <param name="project_id"></param>
		/// <returns><see cref="DataTable"/></returns>
		public virtual System.Data.DataTable GetByProject_idAsDataTable(Guid project_id)
		{
			return MapRecordsToDataTable(CreateGetByProject_idCommand(project_id));
		}
		
		/// <summary>
		/// Creates an <see cref="IDbCommand"/> object which is used by the
		/// GetByProject_id() methods.
		/// </summary>
		/// <param name="project_id"></param>
		protected virtual IDbCommand CreateGetByProject_idCommand(Guid project_id)
		{
			string whereSql = "";
			whereSql += "[project_id]=" + _db.CreateSqlParameterName("Project_id");
			
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "Project_id", project_id);
			return cmd;
		}

		
		/// <summary>
		/// Inserts a record into the tbl_nodes table.
		/// </summary>
		public virtual void Insert(tbl_nodesRow value)
		{
			IDbCommand cmd = _db.CreateCommand(
				"INSERT INTO [dbo].[tbl_nodes] (" +
					"[id], [name], [parent_id], [project_id], [structure_type], [order_number], [sequence_id], [last_update], [level], [path]"+
				") VALUES (" +
					_db.CreateSqlParameterName("Id") + ", " +
					_db.CreateSqlParameterName("Name") + ", " +
					_db.CreateSqlParameterName("Parent_id") + ", " +
					_db.CreateSqlParameterName("Project_id") + ", " +
					_db.CreateSqlParameterName("Structure_type") + ", " +
					_db.CreateSqlParameterName("Order_number") + ", " +
					_db.CreateSqlParameterName("Sequence_id") + ", " +
					_db.CreateSqlParameterName("Last_update") + ", " +
					_db.CreateSqlParameterName("Level") + ", " +
					_db.CreateSqlParameterName("Path") + 
				")");

			// Parameters are added in the same order as the column list above. The names must
			// match the cases in AddParameter, or it throws.
			AddParameter(cmd, "Id", value.Id);
			AddParameter(cmd, "Name", value.Name);
			// Nullable columns are sent as DBNull.Value when the row flags them as null, so an
			// unset value is stored as NULL rather than a default.
			AddParameter(cmd, "Parent_id", (value.IsParent_idNull ? DBNull.Value : (object)value.Parent_id));
			AddParameter(cmd, "Project_id", value.Project_id);
			AddParameter(cmd, "Structure_type", value.Structure_type);
			AddParameter(cmd, "Order_number", value.Order_number);
			AddParameter(cmd, "Sequence_id", (value.IsSequence_idNull ? DBNull.Value : (object)value.Sequence_id));
			AddParameter(cmd, "Last_update", (value.IsLast_updateNull ? DBNull.Value : (object)value.Last_update));
			AddParameter(cmd, "Level", value.Level);
			AddParameter(cmd, "Path", value.Path);

			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Updates a record in the tbl_nodes table.
		/// </summary>
		public virtual bool Update(tbl_nodesRow value)
		{
			IDbCommand cmd = _db.CreateCommand(
				"UPDATE [dbo].[tbl_nodes] SET " +
					"[name]=" + _db.CreateSqlParameterName("Name") + ", " +
					"[parent_id]=" + _db.CreateSqlParameterName("Parent_id") + ", " +
					"[project_id]=" + _db.CreateSqlParameterName("Project_id") + ", " +
					"[structure_type]=" + _db.CreateSqlParameterName("Structure_type") + ", " +
					"[order_number]=" + _db.CreateSqlParameterName("Order_number") + ", " +
					"[sequence_id]=" + _db.CreateSqlParameterName("Sequence_id") + ", " +
					"[last_update]=" + _db.CreateSqlParameterName("Last_update") + ", " +
					"[level]=" + _db.CreateSqlParameterName("Level") + ", " +
					"[path]=" + _db.CreateSqlParameterName("Path") + " " + 
				"WHERE " +
					"[id]=" + _db.CreateSqlParameterName("Id")
				);

			AddParameter(cmd, "Name", value.Name);
			AddParameter(cmd, "Parent_id", (value.IsParent_idNull ? DBNull.Value : (object)value.Parent_id));
			AddParameter(cmd, "Project_id", value.Project_id);
			AddParameter(cmd, "Structure_type", value.Structure_type);
			AddParameter(cmd, "Order_number", value.Order_number);
			AddParameter(cmd, "Sequence_id", (value.IsSequence_idNull ? DBNull.Value : (object)value.Sequence_id));
			AddParameter(cmd, "Last_update", (value.IsLast_updateNull ? DBNull.Value : (object)value.Last_update));
			AddParameter(cmd, "Level", value.Level);
			AddParameter(cmd, "Path", value.Path);
			// Id is added last to match the order of the placeholders in the SQL, in case the
			// provider binds parameters by position.
			AddParameter(cmd, "Id", value.Id);

			// Returns false when no row has this Id, so an update of a missing record does not
			// throw.
			return (cmd.ExecuteNonQuery() == 0 ? false : true);
		}

		/// <summary>
		/// Updates a collection of <see cref="tbl_nodesRow"/> objects in the database.
		/// </summary>
		/// <param name="table"></param>
		public void Update(System.Data.DataTable table)
		{
			// Call the overloaded version of this method.
			Update(table, true);
		}
		
		/// <summary>
		/// Persists all inserted, updated and deleted rows from the specified DataTable object
		/// to the database.
		/// </summary>
		/// <param name="table"></param>
		/// <param name="acceptChanges">Indicates whether or not to "accept changes" on
		/// each updated row in this DataTable.  If <b>false</b> then the row's RowState
		/// is not changed after updating it in the database.</param>
		public virtual void Update(System.Data.DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// The loop runs backwards because AcceptChanges on a deleted row removes it from
			// table.Rows. Counting down keeps the remaining indexes valid.
			for (int count = rows.Count-1; count >= 0; count--)
			{
				DataRow row = rows[count];
				switch(row.RowState)
				{
					case DataRowState.Deleted:
						// A row in the Deleted state exposes no current values, so the delete is
						// undone long enough to read its Id.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((Guid)row["Id"]);
						}
						finally
						{
							// This is in finally so the row goes back to Deleted even if the
							// database delete throws, leaving the table as the caller left it.
							row.Delete();
						}
						// When acceptChanges is true, accepting a deleted row removes it from the
						// table.
						if (acceptChanges)
							row.AcceptChanges();
						break;
				
					case DataRowState.Added:
						// MapRow reads the DataTable column names ("Id", "Name", ...), not the
						// database names, so the table must have the layout built by
						// CreateDataTable.
						Insert(MapRow(row));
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
		/// Deletes an existing record in the tbl_nodes table using the primary key.
		/// </summary>
		public bool Delete(tbl_nodesRow value)
		{
			return DeleteByPrimaryKey(value.Id);
		}

		/// <summary>
		/// Deletes an existing record in the tbl_nodes table using the primary key.
		/// </summary>
		/// <param name="id"></param>
		public virtual bool DeleteByPrimaryKey(Guid id)
		{
			string whereSql = "[id]=" + _db.CreateSqlParameterName("Id");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "Id", id);
		
			// True when at least one row matched the key, false when none did.
			return (0 < cmd.ExecuteNonQuery() ? true : false);
		}
		
		/// <summary>
		/// Deletes an existing record in the tbl_nodes table using the specified
		/// value for this column.
		/// </summary>
		/// <param name="project_id"></param>
		public int DeleteByProject_id(Guid project_id)
		{
			// Returns the number of rows removed for this project, which is 0 when the project has
			// none.
			return CreateDeleteByProject_idCommand(project_id).ExecuteNonQuery();
		}
			
		/// <summary>
		/// Creates an <see cref="IDbCommand"/> object which is used by the
		/// DeleteByProject_id() methods.
		/// </summary>
		/// <param name="project_id"></param>
		protected virtual IDbCommand CreateDeleteByProject_idCommand(Guid project_id)
		{
			string whereSql = "";
			whereSql += "[project_id]=" + _db.CreateSqlParameterName("Project_id");

			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "Project_id", project_id);
			return cmd;
		}
		
		/// <summary>
		/// Deletes zero or more records from the table using the specified WHERE clause.
		/// </summary>
		/// <param name="whereSql">The WHERE clause.</param>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// Creates an <see cref="IDbCommand"/> object which is used to delete records
		/// which match the specified <paramref name="whereSql"/> clause.
		/// </summary>
		/// <param name="whereSql">The WHERE clause.</param>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[tbl_nodes]";
			
			// A null or empty clause produces an unconditional DELETE of the whole table.
			if (whereSql != null && whereSql.Length > 0) 
				sql += " WHERE " + whereSql;
				
			return _db.CreateCommand(sql);
		}
		
		/// <summary>
		/// Deletes all rows in the tbl_nodes table.  Be careful!
		/// </summary>
		public int DeleteAll()
		{
			// An empty clause removes every row. The return value is the number of rows deleted.
			return Delete("");
		}
		#endregion

		#region Methods for mapping rows to records

		/// <summary>
		/// Converts the <see cref="IDataReader"/> instance into a 
        /// <see cref="tbl_nodesRow"/> array.
		/// </summary>
		protected tbl_nodesRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Converts the <see cref="IDataReader"/> instance into a 
        /// <see cref="tbl_nodesRow"/> array.
		/// </summary>
		protected tbl_nodesRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Converts the <see cref="IDataReader"/> instance into a 
        /// subset of <see cref="tbl_nodesRow"/> instances.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="startIndex">The index of the first record to read.</param>
		/// <param name="length">The maximum number of records to return.</param>
		/// <param name="totalRecordCount">Upon return, indicates how many records 
        /// were returned from the database.  If the return value is 0, then it
		/// indicates that as many records were returned as requested.</param>
		protected virtual tbl_nodesRow[] MapRecords(IDataReader reader,
			int startIndex, int length, ref int totalRecordCount)
		{
			// Negative offsets or lengths are rejected before the reader is touched, so a bad page
			// request fails without moving the reader.
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
		
			// Ordinals are resolved once, before the loop. GetOrdinal throws if the SELECT result
			// lacks any of these columns, so a renamed column fails here rather than partway
			// through the rows.
			int idColumnIndex = reader.GetOrdinal(IdColumnName);
			int nameColumnIndex = reader.GetOrdinal(NameColumnName);
			int parent_idColumnIndex = reader.GetOrdinal(Parent_idColumnName);
			int project_idColumnIndex = reader.GetOrdinal(Project_idColumnName);
			int structure_typeColumnIndex = reader.GetOrdinal(Structure_typeColumnName);
			int order_numberColumnIndex = reader.GetOrdinal(Order_numberColumnName);
			int sequence_idColumnIndex = reader.GetOrdinal(Sequence_idColumnName);
			int last_updateColumnIndex = reader.GetOrdinal(Last_updateColumnName);
			int levelColumnIndex = reader.GetOrdinal(LevelColumnName);
			int pathColumnIndex = reader.GetOrdinal(PathColumnName);
			
	
			ArrayList recordList = new ArrayList();

			// currentIndex counts rows relative to the page start, so the first row to keep
			// reaches 1. For example, with startIndex 10 and length 5, rows 11 to 15 of the result
			// get currentIndex 1 to 5 and are the only ones mapped.
			int currentIndex = -startIndex;
			while (reader.Read())
			{
				currentIndex++;
				if (currentIndex > 0 && currentIndex <= length)
				{
					tbl_nodesRow record = new tbl_nodesRow();
					recordList.Add(record);
					
					// Id, Project_id, Name, Structure_type, Order_number and Level are read
					// without a null check. A DBNull in any of them throws or converts instead of
					// leaving the field unset, unlike the four nullable columns below.
					record.Id = reader.GetGuid(idColumnIndex);
					record.Name = Convert.ToString(reader.GetValue(nameColumnIndex));
					if (!reader.IsDBNull(parent_idColumnIndex))
						record.Parent_id = reader.GetGuid(parent_idColumnIndex);
					record.Project_id = reader.GetGuid(project_idColumnIndex);
					record.Structure_type = Convert.ToString(reader.GetValue(structure_typeColumnIndex));
					record.Order_number = Convert.ToInt32(reader.GetValue(order_numberColumnIndex));
					if (!reader.IsDBNull(sequence_idColumnIndex))
						record.Sequence_id = Convert.ToInt32(reader.GetValue(sequence_idColumnIndex));
					if (!reader.IsDBNull(last_updateColumnIndex))
						record.Last_update = Convert.ToDateTime(reader.GetValue(last_updateColumnIndex));
					record.Level = Convert.ToInt32(reader.GetValue(levelColumnIndex));
					if (!reader.IsDBNull(pathColumnIndex))
						record.Path = Convert.ToString(reader.GetValue(pathColumnIndex));
					
					// The loop stops early only when the caller did not ask for a total. Passing
					// totalRecordCount as 0 makes it read to the end of the reader so every row is
					// counted, even though rows past the page are not mapped.
					if (currentIndex == length && totalRecordCount != 0)
						break;
				}    
			}
			// With a requested total, currentIndex + startIndex is the number of rows read. For
			// example, 23 rows with startIndex 10 gives 13 + 10 = 23. Any other input comes back
			// as -1, meaning no count was taken.
			totalRecordCount = (totalRecordCount == 0 ? (currentIndex + startIndex) : -1);   
	
			return (tbl_nodesRow[])(recordList.ToArray(typeof(tbl_nodesRow)));
		}

		/// <summary>
		/// Converts the <see cref="IDataReader"/> into a <see cref="DataTable"/> object.
		/// </summary>
		protected System.Data.DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Converts the <see cref="IDataReader"/> into a <see cref="DataTable"/> object.
		/// </summary>
		protected System.Data.DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passing 0 asks for a count, so the whole reader is consumed. The full length already
			// covers every row, so the page is not cut short.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Converts the <see cref="IDataReader"/> into a <see cref="DataTable"/> object.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="startIndex">The index of the first record to read.</param>
		/// <param name="length">The maximum number of records to return.</param>
		/// <param name="totalRecordCount">Upon return, indicates how many records 
        /// were returned from the database.  If the return value is 0, then it
		/// indicates that as many records were returned as requested.</param>
		protected virtual System.Data.DataTable MapRecordsToDataTable(IDataReader reader,
			int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;

			DataTable table = CreateDataTable();
			
			// Turn off constraint checking while adding new DataRows.
			table.BeginLoadData();

			// One buffer is reused for every row. LoadDataRow copies the values, so overwriting
			// the array on the next read does not change earlier rows.
			object[] columns = new object[fieldCount];
			while (reader.Read())
			{
				currentIndex++;
				if (currentIndex > 0 && currentIndex <= length)
				{
					// GetValues fills by position, so the reader's field order must match the
					// column order of CreateDataTable.
					reader.GetValues(columns);
					// With true, loaded rows are marked Unchanged, so passing this table straight
					// to Update writes nothing until rows are edited.
					table.LoadDataRow(columns, true);

					if (currentIndex == length && totalRecordCount != 0)
						break;
				}
			}
			
			// Turn constraint checking back on
			table.EndLoadData();
			
			// Same count rule as MapRecords: rows read up to the end, plus the skipped offset,
			// when 0 was passed in; otherwise -1.
			totalRecordCount = (totalRecordCount == 0 ? (currentIndex + startIndex) : -1);
			
			return table;
		}

		/// <summary>
		/// Converts the <see cref="DataRow"/> into a <see cref="tbl_nodesRow"/>
		/// instance.
		/// </summary>
		/// <param name="row"></param>
		protected virtual tbl_nodesRow MapRow(DataRow row)
		{
			tbl_nodesRow result = new tbl_nodesRow();
			DataTable table = row.Table;

		
			// Null cells leave the record's field at its default. A value of the wrong CLR type in
			// a column makes the cast throw.
			DataColumn IdColumn = table.Columns["Id"];
			if (!row.IsNull(IdColumn))
                result.Id = (Guid)row[IdColumn];
		
			DataColumn NameColumn = table.Columns["Name"];
			if (!row.IsNull(NameColumn))
                result.Name = (string)row[NameColumn];
		
			DataColumn Parent_idColumn = table.Columns["Parent_id"];
			if (!row.IsNull(Parent_idColumn))
                result.Parent_id = (Guid)row[Parent_idColumn];
		
			DataColumn Project_idColumn = table.Columns["Project_id"];
			if (!row.IsNull(Project_idColumn))
                result.Project_id = (Guid)row[Project_idColumn];
		
			DataColumn Structure_typeColumn = table.Columns["Structure_type"];
			if (!row.IsNull(Structure_typeColumn))
                result.Structure_type = (string)row[Structure_typeColumn];
		
			DataColumn Order_numberColumn = table.Columns["Order_number"];
			if (!row.IsNull(Order_numberColumn))
                result.Order_number = (int)row[Order_numberColumn];
		
			DataColumn Sequence_idColumn = table.Columns["Sequence_id"];
			if (!row.IsNull(Sequence_idColumn))
                result.Sequence_id = (int)row[Sequence_idColumn];
		
			DataColumn Last_updateColumn = table.Columns["Last_update"];
			if (!row.IsNull(Last_updateColumn))
                result.Last_update = (DateTime)row[Last_updateColumn];
		
			DataColumn LevelColumn = table.Columns["Level"];
			if (!row.IsNull(LevelColumn))
                result.Level = (int)row[LevelColumn];
		
			DataColumn PathColumn = table.Columns["Path"];
			if (!row.IsNull(PathColumn))
                result.Path = (string)row[PathColumn];

			return result;
		}

		/// <summary>
		/// Creates an empty <see cref="DataTable"/> instance with all of the columns
		/// added.
		/// </summary>
		protected virtual System.Data.DataTable CreateDataTable()
		{
			DataTable table = new System.Data.DataTable();
			
			table.TableName = "tbl_nodes";
			
			DataColumn IdColumn = table.Columns.Add(
			    "Id", typeof(Guid));
			// Caption holds the database column name, while ColumnName is the property-style name
			// that MapRow looks up.
			IdColumn.Caption = IdColumnName;

			
            // AllowDBNull false on Id, Name, Project_id, Structure_type, Order_number and Level
            // means a NULL in these columns fails when EndLoadData re-enables constraints.
            IdColumn.AllowDBNull = false;
			DataColumn NameColumn = table.Columns.Add(
			    "Name", typeof(string));
			NameColumn.Caption = NameColumnName;

            // MaxLength limits values set through this DataTable. Longer strings are rejected by
            // the DataTable itself, before any database write.
            NameColumn.MaxLength = 256;            
            
            NameColumn.AllowDBNull = false;
			DataColumn Parent_idColumn = table.Columns.Add(
			    "Parent_id", typeof(Guid));
			Parent_idColumn.Caption = Parent_idColumnName;

			
			DataColumn Project_idColumn = table.Columns.Add(
			    "Project_id", typeof(Guid));
			Project_idColumn.Caption = Project_idColumnName;

			
            Project_idColumn.AllowDBNull = false;
			DataColumn Structure_typeColumn = table.Columns.Add(
			    "Structure_type", typeof(string));
			Structure_typeColumn.Caption = Structure_typeColumnName;

            Structure_typeColumn.MaxLength = 64;
            
            Structure_typeColumn.AllowDBNull = false;
			DataColumn Order_numberColumn = table.Columns.Add(
			    "Order_number", typeof(int));
			Order_numberColumn.Caption = Order_numberColumnName;

			
            Order_numberColumn.AllowDBNull = false;
			DataColumn Sequence_idColumn = table.Columns.Add(
			    "Sequence_id", typeof(int));
			Sequence_idColumn.Caption = Sequence_idColumnName;

			
			DataColumn Last_updateColumn = table.Columns.Add(
			    "Last_update", typeof(DateTime));
			Last_updateColumn.Caption = Last_updateColumnName;

			
			DataColumn LevelColumn = table.Columns.Add(
			    "Level", typeof(int));
			LevelColumn.Caption = LevelColumnName;

			
            LevelColumn.AllowDBNull = false;
			DataColumn PathColumn = table.Columns.Add(
			    "Path", typeof(string));
			PathColumn.Caption = PathColumnName;

            PathColumn.MaxLength = 4000;
            
            			
			return table;
		}
		#endregion

		#region Hook Methods

		/// <summary>
		/// Adds a new parameter to the specified command.  This hook is provided
		/// so that derived classes can provide custom parameters.
		/// </summary>
		/// <param name="cmd">The command where the parameter is to be added.</param>
		/// <param name="paramName">The name of the stored procedure parameter.</param>
		/// <param name="value">The value of the column.</param>
		/// <returns>Returns a new <see cref="IDbDataParameter"/> instance.</returns>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter result;

            // Each known column name maps to a fixed DbType. Any other name throws, so a new
            // column needs a case here as well as in the SQL.
            switch (paramName)
			{
        		
					
		
				case "Id":
					result = _db.AddParameter(cmd, paramName, DbType.Guid, value);
					break;

        		
		
				case "Name":
					result = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;

        		
		
				case "Parent_id":
					result = _db.AddParameter(cmd, paramName, DbType.Guid, value);
					break;

        		
		
				case "Project_id":
					result = _db.AddParameter(cmd, paramName, DbType.Guid, value);
					break;

        		
		
				case "Structure_type":
					result = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;

        		
		
				case "Order_number":
					result = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

        		
		
				case "Sequence_id":
					result = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

        		
		
				case "Last_update":
					result = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;

        		
		
				case "Level":
					result = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

        		
		
				case "Path":
					result = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;

        		
		
		        default:
		            throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		    }

			return result;
		}
		#endregion

	}
}
