/*
 * Reads and writes rows of [dbo].[tbl_security_actions] through the TfsIntegration object given to
 * the constructor, which builds the commands, parameter names and readers. Every SELECT is built
 * by CreateGetCommand and every DELETE by CreateDeleteCommand, which append caller-supplied WHERE
 * and ORDER BY text as passed. Key lookups, inserts and updates instead bind values through
 * AddParameter, whose names must match the placeholders made by CreateSqlParameterName. MapRecords
 * turns results into row objects and MapRecordsToDataTable into a DataTable shaped by
 * CreateDataTable; both can page through a reader and report a total. Update(DataTable) writes a
 * table's pending changes back one row at a time and can accept them.
 */
using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	///  This is a collection class to deal with a list of tbl_security_actions rows.
	/// </summary>
	[ Serializable() ]
	public abstract class tbl_security_actionsCollection_Base
	{
		/// <summary>
		/// Database column names, used to look up reader ordinals and as DataTable captions; the
		/// DataTable columns themselves are named Class_id, Action_id, Order_no and Display_action.
		/// </summary>
		public const string Class_idColumnName = "class_id";
		public const string Action_idColumnName = "action_id";
		public const string Order_noColumnName = "order_no";
		public const string Display_actionColumnName = "display_action";

		private TfsIntegration _db;

		public tbl_security_actionsCollection_Base(TfsIntegration db)
		{
			_db = db;
		}

		protected TfsIntegration Database { get { return _db; } }
		
		public virtual tbl_security_actionsRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		protected virtual IDbCommand CreateGetAllCommand()
		{
			// Passing null for both clauses gives a SELECT with no WHERE or ORDER BY, so every row
			// comes back in whatever order the database returns.
			return CreateGetCommand(null, null);
		}

		public tbl_security_actionsRow GetRow(string whereSql)
		{
			// Length 1 with a non-zero count lets MapRecords stop after the first kept row instead
			// of reading the rest; the count comes back as -1 and is ignored, and null is returned
			// when nothing matches.
			int count = -1;
			tbl_security_actionsRow[] rows = GetAsArray(whereSql, null, 0, 1, ref count);
			if (0 < rows.Length)
				return rows[0];
			return null;
		}

		public tbl_security_actionsRow[] GetAsArray(string whereSql, string orderBySql)
		{
			// Starts at index 0 with no length limit; the non-zero count means no total is
			// computed.
			int count = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref count);
		}

		public virtual tbl_security_actionsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed as soon as mapping returns, so every wanted row must be
			// consumed inside MapRecords.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
		}

		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int count = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref count);
		}

		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
		}

		/// <summary>
		/// A null or empty argument omits its clause; for example ("[order_no]&gt;1", "[order_no]")
		/// gives SELECT * FROM [dbo].[tbl_security_actions] WHERE [order_no]&gt;1 ORDER BY
		/// [order_no], so both strings must be valid SQL for this table.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string commandText = "SELECT * FROM [dbo].[tbl_security_actions]";
			if (whereSql != null && 0 < whereSql.Length) commandText += " WHERE " + whereSql;
			if (orderBySql != null && 0 < orderBySql.Length) commandText += " ORDER BY " + orderBySql;
			
			return _db.CreateCommand(commandText);
		}

		public virtual tbl_security_actionsRow GetByPrimaryKey(String class_id, String action_id)
		{
			// The key is the pair class_id and action_id, bound as parameters whose names match
			// the placeholders in the text; the first mapped row is returned, or null when none
			// matches.
			String whereSql = "[class_id]=" + _db.CreateSqlParameterName("Class_id") + " AND [action_id]=" + _db.CreateSqlParameterName("Action_id");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "Class_id", class_id);
			AddParameter(cmd, "Action_id", action_id);
			tbl_security_actionsRow[] rows = MapRecords(cmd);

			if (0 < rows.Length) return rows[0];
			return null;
		}


		/// <summary>
		/// All four columns are written, so the caller supplies both key parts; the affected-row
		/// count from ExecuteNonQuery is discarded.
		/// </summary>
		public virtual void Insert(tbl_security_actionsRow value)
		{
			string commandText = "INSERT INTO [dbo].[tbl_security_actions] ([class_id], [action_id], [order_no], [display_action]) VALUES (" +
				_db.CreateSqlParameterName("Class_id") + ", " +
				_db.CreateSqlParameterName("Action_id") + ", " +
				_db.CreateSqlParameterName("Order_no") + ", " +
				_db.CreateSqlParameterName("Display_action") + ")";
			IDbCommand cmd = _db.CreateCommand(commandText);
			AddParameter(cmd, "Class_id", value.Class_id);
			AddParameter(cmd, "Action_id", value.Action_id);
			AddParameter(cmd, "Order_no", value.Order_no);
			AddParameter(cmd, "Display_action", value.Display_action);
			cmd.ExecuteNonQuery();
		}


		public virtual bool Update(tbl_security_actionsRow value)
		{
			// Only order_no and display_action are changed; the key columns only select the row,
			// so a key cannot be changed through this method.
			string commandText = "UPDATE [dbo].[tbl_security_actions] SET [order_no]=" + _db.CreateSqlParameterName("Order_no") + ", " +
				"[display_action]=" + _db.CreateSqlParameterName("Display_action") + 
				" WHERE [class_id]=" + _db.CreateSqlParameterName("Class_id") + " AND [action_id]=" + _db.CreateSqlParameterName("Action_id") ;
			// Parameters are added in the same order as their placeholders appear in the text,
			// which keeps them matched even for a provider that binds by position.
			IDbCommand cmd = _db.CreateCommand(commandText);
			AddParameter(cmd, "Order_no", value.Order_no);
			AddParameter(cmd, "Display_action", value.Display_action);
			AddParameter(cmd, "Class_id", value.Class_id);
			AddParameter(cmd, "Action_id", value.Action_id);
			int count = cmd.ExecuteNonQuery();
			// True when at least one row matched the key.
			return (0 != count);
		}


		public void Update(DataTable table)
		{
			Update(table, true);
		}

		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Walks from the last row to the first because accepting a Deleted row removes it from
			// Rows; going backwards leaves the indexes of the rows not yet visited unchanged.
			for (int i = rows.Count - 1; 0 <= i; --i)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// Reading fields of a Deleted row throws, so the deletion is undone to
						// read the key and redone in finally, leaving the row marked Deleted even
						// if the database delete throws.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((string) row["Class_id"], (string) row["Action_id"]);
						}
						finally
						{
							row.Delete();
						}
						// Accepting a Deleted row removes it from the table; with acceptChanges
						// false it stays Deleted, so a later call issues the same DELETE again.
						if (acceptChanges)
							row.AcceptChanges();						
						break;
					case DataRowState.Modified:
						// MapRow reads the current values, so a row whose key columns were edited
						// updates the database row with the new key, not the original one.
						Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();						
						break;
					default:
						// ignore unchanged and detached rows
						break;
				}	
			}
		}

		public bool Delete(tbl_security_actionsRow value)
		{
			return DeleteByPrimaryKey(value.Class_id, value.Action_id);
		}

		public virtual bool DeleteByPrimaryKey(String class_id, String action_id)
		{
			String whereSql = "[class_id]=" + _db.CreateSqlParameterName("Class_id") + " AND [action_id]=" + _db.CreateSqlParameterName("Action_id");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "Class_id", class_id);
			AddParameter(cmd, "Action_id", action_id);
			int count = cmd.ExecuteNonQuery();
			// True when any row was removed.
			return (0 < count);
		}

		public int Delete(string whereSql)
		{
			// A null or empty whereSql gives a DELETE without WHERE that empties the table; the
			// result is the number of rows removed.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string commandText = "DELETE FROM [dbo].[tbl_security_actions]";
			if (whereSql != null && 0 < whereSql.Length) commandText += " WHERE " + whereSql;

			return _db.CreateCommand(commandText);
		}

		public int DeleteAll()
		{
			return Delete(""); // this will cause CreateDeleteCommand to NOT include the WHERE clause
		}

		protected tbl_security_actionsRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecords(reader);
		}

		protected tbl_security_actionsRow[] MapRecords(IDataReader reader)
		{
			// A count of -1 tells the paging overload not to compute a total; with no length limit
			// every row is read anyway.
			int totalRecordCount = -1;
			
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		protected virtual tbl_security_actionsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			
			if(0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			System.Collections.ArrayList recordList = new System.Collections.ArrayList();

			// Ordinals are looked up once by database column name, so column order in the result
			// does not matter here; a missing column makes GetOrdinal throw.
			int class_idColumnIndex = reader.GetOrdinal(Class_idColumnName);
			int action_idColumnIndex = reader.GetOrdinal(Action_idColumnName);
			int order_noColumnIndex = reader.GetOrdinal(Order_noColumnName);
			int display_actionColumnIndex = reader.GetOrdinal(Display_actionColumnName);

			// Skip rows before first desired row
			int recordIndex = -startIndex;
			// recordIndex turns positive at the first wanted row: with startIndex 2 and length 3
			// over 10 rows, rows 3 to 5 are kept at recordIndex 1 to 3. A non-zero incoming count
			// stops the loop at recordIndex 3; a 0 count reads on to the end so the total can be
			// counted.
			while (reader.Read())
			{
				recordIndex++;
				if( 0 < recordIndex && recordIndex <= length)
				{
					tbl_security_actionsRow record = new tbl_security_actionsRow();
					recordList.Add(record);
                    
					// No DBNull checks are made here; the values are converted directly, matching
					// the columns declared non-null in CreateDataTable.
					record.Class_id = Convert.ToString(reader.GetValue(class_idColumnIndex));
					record.Action_id = Convert.ToString(reader.GetValue(action_idColumnIndex));
					record.Order_no = Convert.ToByte(reader.GetValue(order_noColumnIndex));
					record.Display_action = Convert.ToBoolean(reader.GetValue(display_actionColumnIndex));
					if(recordIndex == length && 0 != totalRecordCount)
						break;
				}
			}
		
			// With an incoming 0 the count becomes the number of rows read; in the example above
			// recordIndex ends at 8, and 8 + 2 = 10. Any other incoming value comes back as -1,
			// and length 0 keeps no rows but still reads them all.
			totalRecordCount = 0 == totalRecordCount ? recordIndex + startIndex : -1;
			return (tbl_security_actionsRow[]) recordList.ToArray(typeof (tbl_security_actionsRow));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecordsToDataTable(reader);
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Starting from 0 makes the paging overload count the rows, though that count is
			// discarded here.
			int totalRecordCount = 0;
			
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			
			if(0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			int fieldCount = reader.FieldCount;
			// Skip rows before first desired row
			int recordIndex = -startIndex;
			DataTable table = CreateDataTable();
			// BeginLoadData turns off notifications, index upkeep and constraints while rows load;
			// EndLoadData turns them back on and checks the loaded rows.
			table.BeginLoadData();
			// Values are copied into the table by position, so the column order of SELECT * must
			// match the column order of CreateDataTable.
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				recordIndex++;
				if( 0 < recordIndex && recordIndex <= length)
				{
					reader.GetValues(values);
					// Passing true accepts each row as it loads, so loaded rows are Unchanged and
					// Update(DataTable) skips them until they are edited; the values array is
					// reused because LoadDataRow copies from it.
					table.LoadDataRow(values, true);

					if (recordIndex == length && 0 != totalRecordCount)
						break;
				}
			}
			table.EndLoadData();
			// Same counting rule as in MapRecords.
			totalRecordCount = 0 == totalRecordCount ? recordIndex + startIndex : -1;
			return table;
		}

		protected virtual tbl_security_actionsRow MapRow(DataRow row)
		{
			tbl_security_actionsRow r = new tbl_security_actionsRow();
			DataTable table = row.Table;
            			
			// Columns are found by their DataTable names, so the row must come from a table shaped
			// like CreateDataTable; a null column leaves the property at its default, and the
			// casts need the exact types string, byte and bool.
			DataColumn class_idColumn = table.Columns["Class_id"];
			if (!row.IsNull(class_idColumn))
				r.Class_id = (string) row[class_idColumn];
			DataColumn action_idColumn = table.Columns["Action_id"];
			if (!row.IsNull(action_idColumn))
				r.Action_id = (string) row[action_idColumn];
			DataColumn order_noColumn = table.Columns["Order_no"];
			if (!row.IsNull(order_noColumn))
				r.Order_no = (byte) row[order_noColumn];
			DataColumn display_actionColumn = table.Columns["Display_action"];
			if (!row.IsNull(display_actionColumn))
				r.Display_action = (bool) row[display_actionColumn];
			return r;
		}

		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			dataTable.TableName = "tbl_security_actions";
			DataColumn column;
			// Column names match the names that MapRow and Update(DataTable) use, and captions
			// carry the database names; MaxLength 64 and AllowDBNull false reject longer or null
			// values in the table.
			column = dataTable.Columns.Add("Class_id", typeof(string));
			column.Caption = Class_idColumnName;
			column.MaxLength = 64;
			column.AllowDBNull = false;
			column = dataTable.Columns.Add("Action_id", typeof(string));
			column.Caption = Action_idColumnName;
			column.MaxLength = 64;
			column.AllowDBNull = false;
			column = dataTable.Columns.Add("Order_no", typeof(byte));
			column.Caption = Order_noColumnName;
			column.AllowDBNull = false;
			column = dataTable.Columns.Add("Display_action", typeof(bool));
			column.Caption = Display_actionColumnName;
			column.AllowDBNull = false;
			return dataTable;
		}

		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			// The name picks the DbType: AnsiString for the two keys, Byte for order_no and
			// Boolean for display_action. The same name is passed on, so it must match the one
			// given to CreateSqlParameterName, and any other name throws ArgumentException.
			switch (paramName)
			{
				case "Class_id":
					return _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
				case "Action_id":
					return _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
				case "Order_no":
					return _db.AddParameter(cmd, paramName, DbType.Byte, value);
				case "Display_action":
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
	}
}
