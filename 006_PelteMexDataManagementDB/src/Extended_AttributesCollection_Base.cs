/*
 * Reads, inserts and deletes Extended_Attributes records through stored procedures created by a
 * shared TFSDB. Each query builds a command, runs it through the database object's reader, and
 * passes that reader to MapRecords (row objects) or MapRecordsToDataTable (a DataTable). The paged
 * overloads of both mappers share one skip, take and count scheme. Paged queries let the server do
 * the paging and return the total match count in an in/out parameter, which is read after the
 * reader closes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace PelteMex.Data.ManagementDB
{
	

	public abstract class Extended_AttributesCollection_Base
	{
		/// <summary>
		/// These are the database column names. MapRecords uses them with GetOrdinal and they
		/// become DataTable captions, but the DataTable load matches columns by position.
		/// </summary>
		public const string Fk_registration_entry_idColumnName = "fk_registration_entry_id";
		public const string NameColumnName = "name";
		public const string ValueColumnName = "value";
		public const string TransactionIDColumnName = "TransactionID";
	

		/// <summary>
		/// The caller supplies this connection helper, and every command in this class is created
		/// through it.
		/// </summary>
		private TFSDB _db;
		
		public Extended_AttributesCollection_Base(TFSDB db) {
			_db = db;
		}
		
		protected TFSDB Database {
			get {return _db;}
		}
		
		public virtual Extended_AttributesRow[] GetAll() {
			return MapRecords(CreateGetAllCommand());
		}
		
		public virtual DataTable GetAllAsDataTable() {
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		protected virtual IDbCommand CreateGetAllCommand() {
			return _db.CreateCommand("dbo._Extended_Attributes_GetAll", true);
		}
		
		/// <summary>
		/// Requests a one-row page at index zero with a null order clause and returns that row, or
		/// null when nothing matches.
		/// </summary>
		public Extended_AttributesRow GetRow(string whereSql) {
			int totalRecords = -1;
			Extended_AttributesRow[] records = GetAsArray(whereSql, null, 0, 1, ref totalRecords);
			return (records.Length == 0) ? null : records[0];
		}
		
		public Extended_AttributesRow[] GetAsArray(string whereSql, string orderBySql) {
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecords(reader);
			}
		}
		
		/// <summary>
		/// The stored procedure does the paging, so MapRecords keeps every row of the returned
		/// page. The caller's totalRecordCount is overwritten with the server's count.
		/// </summary>
		public virtual Extended_AttributesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using (IDataReader reader = _db.ExecuteReader(cmd)) {
				Extended_AttributesRow[] records = MapRecords(reader);
				// SqlClient fills output parameters only after the reader is closed, so reading
				// @rows before this would give back the -1 that was sent.
				reader.Close();
				SqlParameter countParam = (SqlParameter)cmd.Parameters["@rows"];
				totalRecordCount = (int)countParam.Value;
				return records;
			}
		}
		
		public DataTable GetAsDataTable(string whereSql, string orderBySql) {
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecordsToDataTable(reader);
			}
		}
		
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using (IDataReader reader = _db.ExecuteReader(cmd)) {
				DataTable dataTable = MapRecordsToDataTable(reader);
				reader.Close();
				SqlParameter countParam = (SqlParameter)cmd.Parameters["@rows"];
				totalRecordCount = (int)countParam.Value;
				return dataTable;
			}
		}
		
		/// <summary>
		/// Unpaged ad hoc query: the where and order-by fragments go to the procedure as ANSI
		/// string parameters.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
			IDbCommand cmd = _db.CreateCommand("dbo._Extended_Attributes_GetAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			return cmd;
		}
		
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql, int startIndex, int length) {
			IDbCommand cmd = _db.CreateCommand("dbo._Extended_Attributes_GetPageAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			// Callers pass a zero-based start and the procedure receives it one-based. startIndex
			// 0 asks for row 1, and startIndex 20 for row 21.
			_db.AddParameter(cmd, "startIndex", DbType.Int32, startIndex + 1);
			_db.AddParameter(cmd, "length", DbType.Int32, length);
			IDbDataParameter param;
			// This in/out parameter is seeded with -1. After execution it carries the total number
			// of matching rows, which the paged Get methods read back.
			param = _db.AddParameter(cmd, "rows", DbType.Int32, -1);
			param.Direction = ParameterDirection.InputOutput;
			return cmd;
		}
		

	
		/// <summary>
		/// Each parameter goes through the name switch in AddParameter, so a name that matches no
		/// case throws ArgumentException before anything executes.
		/// </summary>
		public virtual void Insert(Extended_AttributesRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Extended_Attributes_Insert", true);
			AddParameter(cmd, "Fk_registration_entry_id", value.Fk_registration_entry_id);
			AddParameter(cmd, "Name", value.Name);
			AddParameter(cmd, "Value", value.Value);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			cmd.ExecuteNonQuery();
		}
		

		public int Delete(string whereSql) {
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			return cmd.ExecuteNonQuery();
		}
		
		protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
			IDbCommand cmd = _db.CreateCommand("dbo._Extended_Attributes_DeleteAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			return cmd;
		}
			
		public int DeleteAll() {
			IDbCommand cmd = _db.CreateCommand("dbo._Extended_Attributes_DeleteAll", true);
			return cmd.ExecuteNonQuery();
		}
		
		protected Extended_AttributesRow[] MapRecords(IDbCommand command) {
			using (IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecords(reader);
			}
		}
		
		/// <summary>
		/// The -1 flag means no total is computed, so every row is mapped and the count comes back
		/// as -1.
		/// </summary>
		protected Extended_AttributesRow[] MapRecords(IDataReader reader) {
			int totalRecords = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecords);
		}
		
		/// <summary>
		/// Skips startIndex rows and keeps up to length. On entry, totalRecordCount is a flag: zero
		/// means read past the page to count every row, and any other value means stop at the page
		/// end and return -1. Example with 10 rows, startIndex 2, length 3: absoluteIndex runs -1,
		/// 0, then 1..3 for rows 3 to 5, which are kept. Counting continues to 8, and 8 + 2 gives
		/// 10.
		/// </summary>
		protected virtual Extended_AttributesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			// Ordinals are looked up once by name, so the reader's column order does not matter
			// here. A missing column throws before any row is read.
			int indexOfFk_registration_entry_id = reader.GetOrdinal(Fk_registration_entry_idColumnName);
			int indexOfName = reader.GetOrdinal(NameColumnName);
			int indexOfValue = reader.GetOrdinal(ValueColumnName);
			int indexOfTransactionID = reader.GetOrdinal(TransactionIDColumnName);
			ArrayList results = new ArrayList();
			int absoluteIndex = -startIndex;
			while (reader.Read()) {
				++absoluteIndex;
				if (0 < absoluteIndex && absoluteIndex <= length) {
					Extended_AttributesRow record = new Extended_AttributesRow();
					results.Add(record);
					
					record.Fk_registration_entry_id = Convert.ToInt32(reader.GetValue(indexOfFk_registration_entry_id));
					record.Name = Convert.ToString(reader.GetValue(indexOfName));
					record.Value = Convert.ToString(reader.GetValue(indexOfValue));
					record.TransactionID = Convert.ToInt32(reader.GetValue(indexOfTransactionID));
					
					if (absoluteIndex == length && 0 != totalRecordCount) break;
				}
			}
			totalRecordCount = (0 == totalRecordCount) ? absoluteIndex + startIndex : -1;
			return (Extended_AttributesRow[])results.ToArray(typeof(Extended_AttributesRow));
		}
		
		protected DataTable MapRecordsToDataTable(IDbCommand command) {
			using (IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecordsToDataTable(reader);
			}
		}
		
		/// <summary>
		/// The 0 flag makes the mapper read and count every row, but the count is dropped.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader) {
			int totalRecords = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecords);
		}
		
		/// <summary>
		/// Uses the same skip, take and count rules as MapRecords, but copies values by position,
		/// so the reader's columns must come in CreateDataTable's order. BeginLoadData suspends
		/// constraint checks until EndLoadData, and LoadDataRow with true marks each row unchanged.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			int fieldCount = reader.FieldCount;
			int absoluteIndex = -startIndex;
			DataTable table = CreateDataTable();
			table.BeginLoadData();
			Object[] values = new Object[fieldCount];
			while (reader.Read()) {
				++absoluteIndex;
				if (0 < absoluteIndex && absoluteIndex <= length) {
					reader.GetValues(values);
					table.LoadDataRow(values, true);
					if (absoluteIndex == length && 0 != totalRecordCount) break;
				}
			}
			table.EndLoadData();
			totalRecordCount = (0 == totalRecordCount) ? absoluteIndex + startIndex : -1;
			return table;
		}
		
		/// <summary>
		/// Reads columns by their DataTable names. A null cell leaves the property at its default,
		/// and a cell of another type fails the cast.
		/// </summary>
		protected virtual Extended_AttributesRow MapRow(DataRow row) {
			Extended_AttributesRow mappedObject = new Extended_AttributesRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns["Fk_registration_entry_id"];
			if (!row.IsNull(dataColumn)) mappedObject.Fk_registration_entry_id = (int) row[dataColumn];

			dataColumn = dataTable.Columns["Name"];
			if (!row.IsNull(dataColumn)) mappedObject.Name = (string) row[dataColumn];

			dataColumn = dataTable.Columns["Value"];
			if (!row.IsNull(dataColumn)) mappedObject.Value = (string) row[dataColumn];

			dataColumn = dataTable.Columns[TransactionIDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.TransactionID = (int) row[dataColumn];


			return mappedObject;
		}
		
		/// <summary>
		/// Column names here are the ones MapRow expects, captions carry the database names, and
		/// none of the four columns accepts nulls. Name is capped at 64 characters and Value at
		/// 1028.
		/// </summary>
		protected virtual DataTable CreateDataTable() {
			DataTable table = new DataTable();
			table.TableName = "Extended_Attributes";
			
			DataColumn fk_registration_entry_id = table.Columns.Add("Fk_registration_entry_id", typeof(int));
			fk_registration_entry_id.Caption = Fk_registration_entry_idColumnName;
			fk_registration_entry_id.AllowDBNull = false;
			DataColumn name = table.Columns.Add("Name", typeof(string));
			name.Caption = NameColumnName;
			name.MaxLength = 64;
			name.AllowDBNull = false;
			DataColumn value = table.Columns.Add("Value", typeof(string));
			value.Caption = ValueColumnName;
			value.MaxLength = 1028;
			value.AllowDBNull = false;
			DataColumn transactionID = table.Columns.Add(TransactionIDColumnName, typeof(int));
			transactionID.AllowDBNull = false;

			return table;
		}
		
		/// <summary>
		/// Maps each property name to its DbType. Name and Value are sent as Unicode DbType.String,
		/// unlike the ANSI where and order-by fragments.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
			IDbDataParameter param;
			switch (paramName) {
	
				case "Fk_registration_entry_id":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "Name":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "Value":
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case TransactionIDColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}
	}
}
