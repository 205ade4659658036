/*
 * Reads and writes rows of tbl_registration_extended_attributes through the TfsIntegration object
 * given to the constructor. Each query path builds a SELECT with CreateGetCommand, binds typed
 * values through AddParameter and runs the command through the database object's ExecuteReader.
 * The reader then becomes either row objects (MapRecords) or a DataTable shaped by CreateDataTable
 * (MapRecordsToDataTable), and both mappers share one paging scheme driven by startIndex, length
 * and totalRecordCount. Writes are limited to Insert and the Delete methods, and rows are targeted
 * by fk_registration_entry_id or by caller-supplied WHERE text.
 */
namespace PelteMex.Data.IntegrationDB {

	using System;
	using System.Data;
	using System.Collections;

	[Serializable]
	public abstract class tbl_registration_extended_attributesCollection_Base
	{

		// constructor
		public tbl_registration_extended_attributesCollection_Base(TfsIntegration db)
		{
			// The database object is kept for the collection's lifetime, and every command is
			// created and run through it.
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
		public virtual tbl_registration_extended_attributesRow[] GetAll()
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
			// A null filter and a null order mean no WHERE or ORDER BY clause, so every row of the
			// table is selected.
			return CreateGetCommand(null, null);
		}

		// method: GetRow()
		public tbl_registration_extended_attributesRow GetRow(string whereSql)
		{
			// A value of -1 tells the mapper not to count the rest of the result, so it stops
			// after the first row it keeps. Any further matches are ignored, and null comes back
			// when none match.
			int totalRecords = -1;
			tbl_registration_extended_attributesRow[] results = 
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
		public tbl_registration_extended_attributesRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecords = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecords);
		}

		// method: GetAsArray()
		public virtual tbl_registration_extended_attributesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The using block closes the reader once mapping finishes, even if mapping throws.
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
			// whereSql and orderBySql are appended as raw SQL text, and a null or empty string
			// omits its clause. For example, whereSql "[name]=x" with orderBySql "[value]" gives
			// "SELECT * FROM [dbo].[tbl_registration_extended_attributes] WHERE [name]=x ORDER BY
			// [value]".
			string s = "SELECT * FROM [dbo].[tbl_registration_extended_attributes]";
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

		// method: GetByFk_registration_entry_id
		public virtual tbl_registration_extended_attributesRow[] GetByFk_registration_entry_id(int fk_registration_entry_id)
		{
			return MapRecords(CreateGetByFk_registration_entry_idCommand(fk_registration_entry_id));
		}

		// method: GetByFk_registration_entry_idAsDataTable
		public virtual DataTable GetByFk_registration_entry_idAsDataTable(int fk_registration_entry_id)
		{
			return MapRecordsToDataTable(CreateGetByFk_registration_entry_idCommand(fk_registration_entry_id));
		}

		// method: CreateGetByFk_registration_entry_idCommand
		protected virtual IDbCommand CreateGetByFk_registration_entry_idCommand(int fk_registration_entry_id)
		{
			string whereSql = "";
			// The placeholder name produced here must match the name passed to AddParameter below,
			// or the value will not bind to the WHERE clause.
			whereSql += "[fk_registration_entry_id]=" + _db.CreateSqlParameterName("Fk_registration_entry_id");
			IDbCommand dbCommand = CreateGetCommand(whereSql, null);
			AddParameter(dbCommand, "Fk_registration_entry_id", fk_registration_entry_id);
			return dbCommand;
		}

		// method: Insert
		public virtual void Insert(tbl_registration_extended_attributesRow value)
		{
			// All three columns are written. Nothing is read back, so the row object is left
			// unchanged.
			string sql = "INSERT INTO [dbo].[tbl_registration_extended_attributes] ([fk_registration_entry_id], [name], [value]) VALUES (" + _db.CreateSqlParameterName("Fk_registration_entry_id") + ", " + _db.CreateSqlParameterName("Name") + ", " + _db.CreateSqlParameterName("Value") + ")";
			IDbCommand dbCommand = _db.CreateCommand(sql);
			AddParameter(dbCommand, "Fk_registration_entry_id", value.Fk_registration_entry_id);
			AddParameter(dbCommand, "Name", value.Name);
			AddParameter(dbCommand, "Value", value.Value);
			dbCommand.ExecuteNonQuery();
		}

		// method: DeleteByFk_registration_entry_id
		public int DeleteByFk_registration_entry_id(int fk_registration_entry_id)
		{
			// Returns the number of rows removed, which is 0 when no row has that
			// fk_registration_entry_id.
			return CreateDeleteByFk_registration_entry_idCommand(fk_registration_entry_id).ExecuteNonQuery();
		}

		// method: CreateDeleteByFk_registration_entry_idCommand
		protected virtual IDbCommand CreateDeleteByFk_registration_entry_idCommand(int fk_registration_entry_id)
		{
			string whereSql = "";
			whereSql += "[fk_registration_entry_id]=" + _db.CreateSqlParameterName("Fk_registration_entry_id");
			IDbCommand dbCommand = CreateDeleteCommand(whereSql);
			AddParameter(dbCommand, "Fk_registration_entry_id", fk_registration_entry_id);
			return dbCommand;
		}

		// method: Delete
		public int Delete(string whereSql)
		{
			// A null or empty whereSql removes every row in the table.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		// method: CreateDeleteCommand
		protected virtual IDbCommand CreateDeleteCommand(string whereSql) 
		{
			string s = "DELETE FROM [dbo].[tbl_registration_extended_attributes]";
			if (!(whereSql == null || whereSql.Length == 0)) 
			{
				s += " WHERE " + whereSql;
			}
			return _db.CreateCommand(s);
		}

		// method: DeleteAll
		public int DeleteAll()
		{
			// Empty text makes CreateDeleteCommand leave off the WHERE clause, so the whole table
			// is cleared. The return value is the count of removed rows.
			return Delete("");
		}

		// method: MapRecords
		protected tbl_registration_extended_attributesRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command)) 
			{
				return MapRecords(reader);
			}
		}

		// method: MapRecords
		protected tbl_registration_extended_attributesRow[] MapRecords(IDataReader reader) 
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		// method: MapRecords
		protected virtual tbl_registration_extended_attributesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Negative bounds are rejected before any row is read.
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			// Ordinals are looked up once by database column name so each row is read by position.
			// A missing column makes GetOrdinal throw before the loop starts.
			int fk_registration_entry_idOrdinal = reader.GetOrdinal("fk_registration_entry_id");
			int nameOrdinal = reader.GetOrdinal("name");
			int valueOrdinal = reader.GetOrdinal("value");
			ArrayList results = new ArrayList();
			// count starts at minus startIndex so the first row kept is numbered 1. With
			// startIndex 2 and length 3, reads one and two give count -1 and 0 and are skipped,
			// while reads three to five give 1 to 3 and are kept.
			int count = -startIndex;
			while (reader.Read()) 
			{
				++count;
				// With length 0 no row is kept, but passing 0 in totalRecordCount still yields the
				// row count.
				if (count > 0 && count <= length)
				{
					tbl_registration_extended_attributesRow resultRow = new tbl_registration_extended_attributesRow();
					results.Add(resultRow);
					resultRow.Fk_registration_entry_id = Convert.ToInt32(reader.GetValue(fk_registration_entry_idOrdinal));
					resultRow.Name = Convert.ToString(reader.GetValue(nameOrdinal));
					resultRow.Value = Convert.ToString(reader.GetValue(valueOrdinal));
					// Stops early once the page is full, unless the caller passed 0 in
					// totalRecordCount. That value asks the loop to read every remaining row so
					// the total can be counted.
					if (count == length && totalRecordCount != 0)
					{
						break;
					}
				}
			}
			// When counting, count ends as the rows read minus startIndex, so adding startIndex
			// restores the total: ten rows with startIndex 2 end at count 8 and report 10.
			// Otherwise -1 is written back.
			totalRecordCount = (totalRecordCount == 0) ? count + startIndex : -1;
			return (tbl_registration_extended_attributesRow[])results.ToArray(typeof(tbl_registration_extended_attributesRow));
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
			// A value of 0 asks for the total, so every row is read. The counted value stays local
			// and is not returned.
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
			// BeginLoadData suspends notifications, index upkeep and constraint checks during the
			// load. EndLoadData below turns them back on and checks the loaded rows.
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read()) 
			{
				++count;
				if (count > 0 && count <= length)
				{
					// Values are copied by position, so the column order from SELECT * must match
					// the three columns that CreateDataTable defines.
					reader.GetValues(values);
					// Passing true accepts each row as it loads, so loaded rows are Unchanged
					// rather than Added.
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
		protected virtual tbl_registration_extended_attributesRow MapRow(DataRow row) 
		{
			// Columns are looked up by their DataTable names, not the lowercase database names. A
			// property is left at its default when its cell is DBNull.
			tbl_registration_extended_attributesRow mappedObject = new tbl_registration_extended_attributesRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			dataColumn = dataTable.Columns["Fk_registration_entry_id"];
			if (!row.IsNull(dataColumn))
			{
				mappedObject.Fk_registration_entry_id = (int)row[dataColumn];
			}
			dataColumn = dataTable.Columns["Name"];
			if (!row.IsNull(dataColumn))
			{
				mappedObject.Name = (string)row[dataColumn];
			}
			dataColumn = dataTable.Columns["Value"];
			if (!row.IsNull(dataColumn))
			{
				mappedObject.Value = (string)row[dataColumn];
			}
			return mappedObject;
		}

		// method: CreateDataTable
		protected virtual DataTable CreateDataTable() 
		{
			DataTable outTable = new DataTable();
			DataColumn dataColumn;
			outTable.TableName = "tbl_registration_extended_attributes";
			dataColumn = outTable.Columns.Add("Fk_registration_entry_id", typeof(int));
			// Captions hold the lowercase database column names, while ColumnName uses the
			// property-style spelling that MapRow reads.
			dataColumn.Caption = Fk_registration_entry_idColumnName;
			dataColumn.AllowDBNull = false;
			dataColumn = outTable.Columns.Add("Name", typeof(string));
			dataColumn.Caption = NameColumnName;
			dataColumn.MaxLength = 64;
			dataColumn.AllowDBNull = false;
			dataColumn = outTable.Columns.Add("Value", typeof(string));
			dataColumn.Caption = ValueColumnName;
			dataColumn.MaxLength = 1028;
			dataColumn.AllowDBNull = false;
			return outTable;
		}

		// method: AddParameter
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) 
		{
			// Maps each logical parameter name to its DbType; SQL placeholders must use the same
			// names. Any other name throws ArgumentException.
			switch (paramName)
			{
				case "Fk_registration_entry_id":
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case "Name":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "Value":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
			}
			throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		}

		// field: Fk_registration_entry_idColumnName
		public const string Fk_registration_entry_idColumnName = "fk_registration_entry_id";

		// field: NameColumnName
		public const string NameColumnName = "name";

		// field: ValueColumnName
		public const string ValueColumnName = "value";

		// field: _db
		private TfsIntegration _db;
	}
}
