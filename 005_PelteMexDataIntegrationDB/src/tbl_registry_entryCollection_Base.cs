/*
 * Reads and writes tbl_registry_entry rows, keyed by an int id, through the TfsIntegration object
 * given to the constructor. Queries share one path: CreateGetCommand builds the SELECT,
 * AddParameter binds typed values, and the result is mapped to tbl_registry_entryRow objects or to
 * a DataTable built by CreateDataTable. Insert fetches the id that the database generates and
 * stores it on the row object. Update(DataTable) uses this to replay a DataTable's pending adds,
 * edits and deletes against the table and to copy the new ids back.
 */
namespace PelteMex.Data.IntegrationDB {

	using System;
	using System.Data;
	using System.Collections;

	[Serializable]
	public abstract class tbl_registry_entryCollection_Base
	{

		// constructor
		public tbl_registry_entryCollection_Base(TfsIntegration db)
		{
			this._db = db;
		}

		// property: Database
		protected TfsIntegration Database
		{
			get
			{
				return this._db;
			}
		}

		// method: GetAll()
		public virtual tbl_registry_entryRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		// method: GetAllAsDataTable()
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		// method: CreateGetAllCommand()
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

		// method: GetRow()
		public tbl_registry_entryRow GetRow(string whereSql)
		{
			// A value of -1 lets the mapper stop after the first kept row. Null is returned when
			// nothing matches.
			int totalRecords = -1;
			tbl_registry_entryRow[] results = 
				GetAsArray(whereSql, null, 0, 1, ref totalRecords);
			if (results.Length == 0) 
			{
				return null;
			} 
			else 
			{
				return results[0];
			}
		}

		// method: GetAsArray()
		public tbl_registry_entryRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecords = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecords);
		}

		// method: GetAsArray()
		public virtual tbl_registry_entryRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(
				CreateGetCommand(whereSql, orderBySql))) 
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		// method: GetAsDataTable()
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecords = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecords);
		}

		// method: GetAsDataTable()
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(
				CreateGetCommand(whereSql, orderBySql))) 
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		// method: CreateGetCommand
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) 
		{
			// Filter and ordering text go in verbatim, and a null or empty string leaves out that
			// clause.
			string s = "SELECT * FROM [dbo].[tbl_registry_entry]";
			if (!(whereSql == null || whereSql.Length == 0)) 
			{
				s += " WHERE " + whereSql;
			}
			if (!(orderBySql == null || orderBySql.Length == 0)) 
			{
				s += " ORDER BY " + orderBySql;
			}
			return _db.CreateCommand(s);
		}

		// method: GetByPrimaryKey
		public virtual tbl_registry_entryRow GetByPrimaryKey(int id)
		{
			// The placeholder and the parameter share the name "Id" so the value binds. All
			// matching rows are mapped, and the first is returned, or null when the id is absent.
			string whereSql = "[id]=" + _db.CreateSqlParameterName("Id");
			IDbCommand dbCommand = CreateGetCommand(whereSql, null);
			AddParameter(dbCommand, "Id", id);
			tbl_registry_entryRow[] results = MapRecords(dbCommand);
			if (results.Length == 0) 
			{
				return null;
			} 
			else 
			{ 
				return results[0];
			}
		}

		// method: Insert
		public virtual void Insert(tbl_registry_entryRow value)
		{
			// The batch inserts the type and then selects @@IDENTITY, which returns the last
			// identity value generated on the connection.
			string sql = "INSERT INTO [dbo].[tbl_registry_entry] ([type]) VALUES (" + _db.CreateSqlParameterName("Type") + ");SELECT @@IDENTITY";
			IDbCommand dbCommand = _db.CreateCommand(sql);
			AddParameter(dbCommand, "Type", value.Type);
			// @@IDENTITY comes back as a numeric value, so Convert.ToInt32 is used to store it as
			// the row's new Id.
			value.Id = Convert.ToInt32(dbCommand.ExecuteScalar());
		}

		// method: Update
		public virtual bool Update(tbl_registry_entryRow value)
		{
			string sql = "UPDATE [dbo].[tbl_registry_entry] SET [type]=" + _db.CreateSqlParameterName("Type") + " WHERE [id]=" + _db.CreateSqlParameterName("Id");
			IDbCommand dbCommand = _db.CreateCommand(sql);
			AddParameter(dbCommand, "Type", value.Type);
			AddParameter(dbCommand, "Id", value.Id);
			// Returns true when at least one row matched the id, and false when no row has it and
			// nothing changed.
			return !(0 == dbCommand.ExecuteNonQuery());
		}

		// method: Update
		public void Update(DataTable table) 
		{
			Update(table, true);
		}

		// method: Update
		public virtual void Update(DataTable table, bool acceptChanges) 
		{
			DataRowCollection rows = table.Rows;
			// Walks the rows backwards because AcceptChanges on a deleted row removes it from the
			// collection. Going from the end keeps the indexes still to visit valid.
			for (int index = rows.Count - 1; index >= 0; --index) 
			{
				DataRow row = rows[index];
				// Unchanged and Detached rows match no case and are skipped.
				switch(row.RowState) 
				{
					case DataRowState.Added:
						// After Insert the object holds the database id, which replaces the local
						// negative id from CreateDataTable's auto-increment.
						tbl_registry_entryRow addedRow = MapRow(row);
						Insert(addedRow);
						DataColumn idColumn = row.Table.Columns["Id"];
						bool idReadOnly = idColumn.ReadOnly;
						// The Id column is read-only, so the flag is lifted only for this write.
						// It is restored in finally even if the assignment fails.
						idColumn.ReadOnly = false;
						try 
						{
							row[idColumn] = addedRow.Id;
						}
						finally 
						{
							idColumn.ReadOnly = idReadOnly;
						}
						// With acceptChanges false, rows keep their Added, Modified or Deleted
						// state, so a second call would send them again.
						if (acceptChanges) 
						{
							row.AcceptChanges();
						}
						break;
					case DataRowState.Deleted:
						// A deleted row's current values cannot be read, so the row is first
						// restored in order to read its Id.
						row.RejectChanges();
						try 
						{
							DeleteByPrimaryKey((int)row["Id"]);
						}
						finally 
						{ 
							// This runs even if the database delete throws, so the row goes back
							// to Deleted and stays pending.
							row.Delete();
						}
						if (acceptChanges) 
						{
							row.AcceptChanges();
						}
						break;
					case DataRowState.Modified:
						// MapRow takes the row's current values, so the UPDATE sends the edited
						// Type for that row's Id.
						Update(MapRow(row));
						if (acceptChanges) 
						{
							row.AcceptChanges();
						}
						break;
				}
			}
		}

		// method: Delete()
		public bool Delete(tbl_registry_entryRow value) 
		{
			return DeleteByPrimaryKey(value.Id);
		}

		// method: DeleteByPrimaryKey
		public virtual bool DeleteByPrimaryKey(int id)
		{
			string whereSql = "[id]=" + _db.CreateSqlParameterName("Id");
			IDbCommand dbCommand = CreateDeleteCommand(whereSql);
			AddParameter(dbCommand, "Id", id);
			// Returns true when a row was removed, and false when no row had the id.
			return 0 < dbCommand.ExecuteNonQuery();
		}

		// method: Delete
		public int Delete(string whereSql)
		{
			// A null or empty whereSql deletes every row, which is how DeleteAll clears the table.
			// Returns the count of rows removed.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		// method: CreateDeleteCommand
		protected virtual IDbCommand CreateDeleteCommand(string whereSql) 
		{
			string s = "DELETE FROM [dbo].[tbl_registry_entry]";
			if (!(whereSql == null || whereSql.Length == 0)) 
			{
				s += " WHERE " + whereSql;
			}
			return _db.CreateCommand(s);
		}

		// method: DeleteAll
		public int DeleteAll()
		{
			return Delete("");
		}

		// method: MapRecords
		protected tbl_registry_entryRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command)) 
			{
				return MapRecords(reader);
			}
		}

		// method: MapRecords
		protected tbl_registry_entryRow[] MapRecords(IDataReader reader) 
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		// method: MapRecords
		protected virtual tbl_registry_entryRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			int idOrdinal = reader.GetOrdinal("id");
			int typeOrdinal = reader.GetOrdinal("type");
			ArrayList results = new ArrayList();
			// Paging counter: with startIndex 1 and length 2, reads one to three give count 0, 1
			// and 2, so the second and third rows are kept.
			int count = -startIndex;
			while (reader.Read()) 
			{
				++count;
				if (count > 0 && count <= length)
				{
					tbl_registry_entryRow resultRow = new tbl_registry_entryRow();
					results.Add(resultRow);
					resultRow.Id = Convert.ToInt32(reader.GetValue(idOrdinal));
					resultRow.Type = Convert.ToString(reader.GetValue(typeOrdinal));
					// Breaks once length rows are kept, unless totalRecordCount came in as 0,
					// which requests a full count.
					if (count == length && totalRecordCount != 0)
					{
						break;
					}
				}
			}
			// For a full count, count plus startIndex is the number of rows read. For example, 5
			// rows with startIndex 1 give 4 + 1 = 5; otherwise -1 is written back.
			totalRecordCount = (totalRecordCount == 0) ? count + startIndex : -1;
			return (tbl_registry_entryRow[])results.ToArray(typeof(tbl_registry_entryRow));
		}

		// method: MapRecordsToDataTable
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command)) 
			{
				return MapRecordsToDataTable(reader);
			}
		}

		// method: MapRecordsToDataTable
		protected DataTable MapRecordsToDataTable(IDataReader reader) 
		{
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		// method: MapRecordsToDataTable
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			int fieldCount = reader.FieldCount;
			int count = -startIndex;
			DataTable table = CreateDataTable();
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read()) 
			{
				++count;
				if (count > 0 && count <= length)
				{
					// Fills values by position, relying on SELECT * returning id and then type, in
					// the order of CreateDataTable's columns.
					reader.GetValues(values);
					// Loaded rows are accepted, so they start as Unchanged and Update(DataTable)
					// leaves them alone until they are edited.
					table.LoadDataRow(values, true);
					if (count == length && totalRecordCount != 0)
					{
						break;
					}
				}
			}
			table.EndLoadData();
			totalRecordCount = (totalRecordCount == 0) ? count + startIndex : -1;
			return table;
		}

		// method: MapRow
		protected virtual tbl_registry_entryRow MapRow(DataRow row) 
		{
			tbl_registry_entryRow mappedObject = new tbl_registry_entryRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			dataColumn = dataTable.Columns["Id"];
			if (!row.IsNull(dataColumn))
			{
				mappedObject.Id = (int)row[dataColumn];
			}
			dataColumn = dataTable.Columns["Type"];
			if (!row.IsNull(dataColumn))
			{
				mappedObject.Type = (string)row[dataColumn];
			}
			return mappedObject;
		}

		// method: CreateDataTable
		protected virtual DataTable CreateDataTable() 
		{
			DataTable outTable = new DataTable();
			DataColumn dataColumn;
			outTable.TableName = "tbl_registry_entry";
			dataColumn = outTable.Columns.Add("Id", typeof(int));
			dataColumn.Caption = IdColumnName;
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			dataColumn.Unique = true;
			dataColumn.AutoIncrement = true;
			// A seed and step of -1 number locally added rows -1, -2, -3 and so on.
			// Update(DataTable) overwrites these with the database id.
			dataColumn.AutoIncrementSeed = -1;
			dataColumn.AutoIncrementStep = -1;
			dataColumn = outTable.Columns.Add("Type", typeof(string));
			dataColumn.Caption = TypeColumnName;
			dataColumn.MaxLength = 20;
			dataColumn.AllowDBNull = false;
			return outTable;
		}

		// method: AddParameter
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) 
		{
			// Only "Id" and "Type" are known, and any other name throws ArgumentException, so any
			// new SQL placeholder needs a case here.
			switch (paramName)
			{
				case "Id":
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case "Type":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
			}
			throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		}

		// field: IdColumnName
		public const string IdColumnName = "id";

		// field: TypeColumnName
		public const string TypeColumnName = "type";

		// field: _db
		private TfsIntegration _db;
	}
}
