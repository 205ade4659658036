/*
 * Reads, inserts and deletes WorkItemLayoutPairs records through stored procedures created by a
 * shared TFSDB. Each record is identified by the AboveID, BelowID and TransactionID triple. Query
 * readers go to MapRecords for row objects or to MapRecordsToDataTable for a DataTable. Paged
 * variants let the server page the results and return the total match count in an in/out
 * parameter. Key-based lookup and delete pass all three key values through the typed AddParameter
 * switch.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace PelteMex.Data.ManagementDB
{
	

	public abstract class WorkItemLayoutPairsCollection_Base
	{
		/// <summary>
		/// These names serve as database columns, DataTable columns and parameter names, so
		/// GetOrdinal, MapRow and AddParameter all key on the same strings.
		/// </summary>
		public const string AboveIDColumnName = "AboveID";
		public const string BelowIDColumnName = "BelowID";
		public const string TransactionIDColumnName = "TransactionID";
	

		private TFSDB _db;
		
		public WorkItemLayoutPairsCollection_Base(TFSDB db) {
			_db = db;
		}
		
		protected TFSDB Database {
			get {return _db;}
		}
		
		public virtual WorkItemLayoutPairsRow[] GetAll() {
			return MapRecords(CreateGetAllCommand());
		}
		
		public virtual DataTable GetAllAsDataTable() {
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		protected virtual IDbCommand CreateGetAllCommand() {
			return _db.CreateCommand("dbo._WorkItemLayoutPairs_GetAll", true);
		}
		
		/// <summary>
		/// Requests a one-row page starting at index zero and returns that row, or null when the
		/// where clause matches nothing.
		/// </summary>
		public WorkItemLayoutPairsRow GetRow(string whereSql) {
			int totalRecords = -1;
			WorkItemLayoutPairsRow[] records = GetAsArray(whereSql, null, 0, 1, ref totalRecords);
			return (records.Length == 0) ? null : records[0];
		}
		
		public WorkItemLayoutPairsRow[] GetAsArray(string whereSql, string orderBySql) {
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecords(reader);
			}
		}
		
		/// <summary>
		/// The server returns only the requested page, so MapRecords maps all of it. The caller's
		/// totalRecordCount is ignored on entry and replaced by the server's total.
		/// </summary>
		public virtual WorkItemLayoutPairsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using (IDataReader reader = _db.ExecuteReader(cmd)) {
				WorkItemLayoutPairsRow[] records = MapRecords(reader);
				// Output parameters are filled only once the reader is closed, so this close must
				// come before @rows is read, or the seeded -1 is returned.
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
		
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemLayoutPairs_GetAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			return cmd;
		}
		
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql, int startIndex, int length) {
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemLayoutPairs_GetPageAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			// Converts the caller's zero-based start to the procedure's one-based numbering:
			// startIndex 0 asks for row 1, and startIndex 20 for row 21.
			_db.AddParameter(cmd, "startIndex", DbType.Int32, startIndex + 1);
			_db.AddParameter(cmd, "length", DbType.Int32, length);
			IDbDataParameter param;
			// Seeded with -1 and marked InputOutput, so the procedure can write back the total
			// count of matching rows.
			param = _db.AddParameter(cmd, "rows", DbType.Int32, -1);
			param.Direction = ParameterDirection.InputOutput;
			return cmd;
		}
		
		/// <summary>
		/// Sends all three key parts and maps the result. A key that matches nothing gives null,
		/// and if several rows come back only the first is returned.
		/// </summary>
		public virtual WorkItemLayoutPairsRow GetByPrimaryKey(int aboveID, int belowID, int transactionID) {
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemLayoutPairs_GetByPrimaryKey", true);
			AddParameter(cmd, AboveIDColumnName, aboveID);
			AddParameter(cmd, BelowIDColumnName, belowID);
			AddParameter(cmd, TransactionIDColumnName, transactionID);
			WorkItemLayoutPairsRow[] records = MapRecords(cmd);
			return (records.Length == 0) ? null : records[0];
		}
		

	
		public virtual void Insert(WorkItemLayoutPairsRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemLayoutPairs_Insert", true);
			AddParameter(cmd, AboveIDColumnName, value.AboveID);
			AddParameter(cmd, BelowIDColumnName, value.BelowID);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Only AboveID, BelowID and TransactionID are taken from the row.
		/// </summary>
		public bool Delete(WorkItemLayoutPairsRow value)
		{
			return DeleteByPrimaryKey(value.AboveID
				, value.BelowID
				, value.TransactionID
				);
		}

		/// <summary>
		/// Returns true when at least one row is reported as affected and false for zero, so a
		/// missing key returns false rather than throwing.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int aboveID, int belowID, int transactionID) {
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemLayoutPairs_DeleteByPrimaryKey", true);
			AddParameter(cmd, AboveIDColumnName, aboveID);
			AddParameter(cmd, BelowIDColumnName, belowID);
			AddParameter(cmd, TransactionIDColumnName, transactionID);
			return 0 < cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Returns ExecuteNonQuery's affected-row count for the ad hoc where clause.
		/// </summary>
		public int Delete(string whereSql) {
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			return cmd.ExecuteNonQuery();
		}
		
		protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemLayoutPairs_DeleteAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			return cmd;
		}
			
		public int DeleteAll() {
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemLayoutPairs_DeleteAll", true);
			return cmd.ExecuteNonQuery();
		}
		
		protected WorkItemLayoutPairsRow[] MapRecords(IDbCommand command) {
			using (IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecords(reader);
			}
		}
		
		/// <summary>
		/// The -1 flag tells the mapper not to count, so every row is mapped and the count comes
		/// back as -1.
		/// </summary>
		protected WorkItemLayoutPairsRow[] MapRecords(IDataReader reader) {
			int totalRecords = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecords);
		}
		
		/// <summary>
		/// Skips startIndex rows, then keeps up to length. A totalRecordCount of zero on entry asks
		/// for a full count: reading goes on past the page, and the result is absoluteIndex +
		/// startIndex. Any other value stops reading at the page end and yields -1. Example with 5
		/// rows, startIndex 0, length 2 and flag -1: rows 1 and 2 are kept, the loop breaks at
		/// absoluteIndex 2, and the count becomes -1.
		/// </summary>
		protected virtual WorkItemLayoutPairsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			// Ordinals come from names once, so column order in the result set is irrelevant here.
			// An absent column makes GetOrdinal throw before reading.
			int indexOfAboveID = reader.GetOrdinal(AboveIDColumnName);
			int indexOfBelowID = reader.GetOrdinal(BelowIDColumnName);
			int indexOfTransactionID = reader.GetOrdinal(TransactionIDColumnName);
			ArrayList results = new ArrayList();
			int absoluteIndex = -startIndex;
			while (reader.Read()) {
				++absoluteIndex;
				if (0 < absoluteIndex && absoluteIndex <= length) {
					WorkItemLayoutPairsRow record = new WorkItemLayoutPairsRow();
					results.Add(record);
					
					record.AboveID = Convert.ToInt32(reader.GetValue(indexOfAboveID));
					record.BelowID = Convert.ToInt32(reader.GetValue(indexOfBelowID));
					record.TransactionID = Convert.ToInt32(reader.GetValue(indexOfTransactionID));
					
					if (absoluteIndex == length && 0 != totalRecordCount) break;
				}
			}
			totalRecordCount = (0 == totalRecordCount) ? absoluteIndex + startIndex : -1;
			return (WorkItemLayoutPairsRow[])results.ToArray(typeof(WorkItemLayoutPairsRow));
		}
		
		protected DataTable MapRecordsToDataTable(IDbCommand command) {
			using (IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecordsToDataTable(reader);
			}
		}
		
		/// <summary>
		/// The 0 flag makes every row be read and counted, though the count is discarded.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader) {
			int totalRecords = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecords);
		}
		
		/// <summary>
		/// Follows MapRecords' paging and count rules, but copies values by position, so the
		/// reader's columns must match CreateDataTable's order. BeginLoadData defers constraint
		/// checks to EndLoadData.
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
		/// A null cell leaves the property at its default value, and a non-int cell fails the cast.
		/// </summary>
		protected virtual WorkItemLayoutPairsRow MapRow(DataRow row) {
			WorkItemLayoutPairsRow mappedObject = new WorkItemLayoutPairsRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns[AboveIDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.AboveID = (int) row[dataColumn];

			dataColumn = dataTable.Columns[BelowIDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.BelowID = (int) row[dataColumn];

			dataColumn = dataTable.Columns[TransactionIDColumnName];
			if (!row.IsNull(dataColumn)) mappedObject.TransactionID = (int) row[dataColumn];


			return mappedObject;
		}
		
		/// <summary>
		/// All three columns are non-null ints, added in the order AboveID, BelowID, TransactionID
		/// that the positional load relies on.
		/// </summary>
		protected virtual DataTable CreateDataTable() {
			DataTable table = new DataTable();
			table.TableName = "WorkItemLayoutPairs";
			
			DataColumn aboveID = table.Columns.Add(AboveIDColumnName, typeof(int));
			aboveID.AllowDBNull = false;
			DataColumn belowID = table.Columns.Add(BelowIDColumnName, typeof(int));
			belowID.AllowDBNull = false;
			DataColumn transactionID = table.Columns.Add(TransactionIDColumnName, typeof(int));
			transactionID.AllowDBNull = false;

			return table;
		}
		
		/// <summary>
		/// Every key column is sent as DbType.Int32, and any other name throws ArgumentException.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
			IDbDataParameter param;
			switch (paramName) {
	
				case AboveIDColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case BelowIDColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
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
