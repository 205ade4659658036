/*
 * Reads and writes the WorkItemFilesUsed table entirely through stored procedures named after it,
 * and takes its commands, transaction and parameter naming from the shared database object. Reads
 * map reader rows either into typed row objects (MapRecords) or into a DataTable built by
 * CreateDataTable (MapRecordsToDataTable). Paged reads let the server do the paging and return the
 * total through an input/output parameter. Writes take a single row object, or Update(DataTable)
 * replays a DataTable's pending inserts, updates and deletes. The five values AddedDate, FldID,
 * ID, FilePath and TransactionID identify rows for lookup and delete, while ExtID is read back
 * from the database on insert and save.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace PelteMex.Data.ManagementDB
{
	public abstract class WorkItemFilesUsedCollection_Base
	{
		/// <summary>
		/// These names serve as result-set column names, as DataTable column names, as parameter
		/// base names, and as the keys AddParameter switches on, so each must match the stored
		/// procedures.
		/// </summary>
		public const string RemovedDateColumnName = "RemovedDate";
		public const string AddedDateColumnName = "AddedDate";
		public const string FldIDColumnName = "FldID";
		public const string IDColumnName = "ID";
		public const string FilePathColumnName = "FilePath";
		public const string OriginalNameColumnName = "OriginalName";
		public const string ExtIDColumnName = "ExtID";
		public const string CommentColumnName = "Comment";
		public const string CreationDateColumnName = "CreationDate";
		public const string LastWriteDateColumnName = "LastWriteDate";
		public const string LengthColumnName = "Length";
		public const string TransactionIDColumnName = "TransactionID";

			/// <summary>
			/// Shared database object; every command here comes from it and so joins its current
			/// transaction.
			/// </summary>
			private TFSDB _db;

		public WorkItemFilesUsedCollection_Base(TFSDB db) 
		{
			_db = db;
		}

		protected TFSDB Database
		{
			get { return _db; }
		}

		public virtual WorkItemFilesUsedRow[] GetAll() 
		{
			return MapRecords(CreateGetAllCommand());
		}

		public virtual DataTable GetAllAsDataTable() 
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		protected virtual IDbCommand CreateGetAllCommand()
		{
			return _db.CreateCommand("dbo._WorkItemFilesUsed_GetAll", true);
		}

		/// <summary>
		/// Requests a server-side page of length 1 starting at index 0 (sent as 1), so whereSql
		/// should select the wanted row. Returns null when nothing matches.
		/// </summary>
		public WorkItemFilesUsedRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			WorkItemFilesUsedRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (rows.Length == 0)
			{
				return null;
			}
			else
			{
				return rows[0];
			}
		}

		/// <summary>
		/// Runs the unpaged ad hoc query; the using block disposes the reader even if a conversion
		/// throws during mapping.
		/// </summary>
		public WorkItemFilesUsedRow[] GetAsArray(string whereSql, string orderBySql)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader);
			}
		}

		public virtual WorkItemFilesUsedRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using (IDataReader reader = _db.ExecuteReader(cmd))
			{
				WorkItemFilesUsedRow[] rows = MapRecords(reader);
				reader.Close();
				SqlParameter param = (SqlParameter)cmd.Parameters["@rows"];
				totalRecordCount = (int)param.Value;
				return rows;
			}
		}

		public DataTable GetAsDataTable(String whereSql, String orderBySql)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Same paging flow as GetAsArray, but fills a DataTable instead of row objects.
		/// </summary>
		public virtual DataTable GetAsDataTable(String whereSql, String orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using (IDataReader reader = _db.ExecuteReader(cmd))
			{
				DataTable table = MapRecordsToDataTable(reader);
				reader.Close();
				SqlParameter param = (SqlParameter)cmd.Parameters["@rows"];
				totalRecordCount = (int)param.Value;
				return table;
			}
		}

		/// <summary>
		/// whereSql and orderBySql go to the procedure as AnsiString values; a null value is sent
		/// as database NULL by the shared AddParameter.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemFilesUsed_GetAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			return cmd;
		}

		/// <summary>
		/// startIndex is zero-based here but is sent one-based: startIndex 20 with length 10 sends
		/// 21 and 10. The rows parameter is sent as -1 and is read back after the query as the
		/// record count.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql, int startIndex, int length)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemFilesUsed_GetPageAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			_db.AddParameter(cmd, "startIndex", DbType.Int32, startIndex + 1);
			_db.AddParameter(cmd, "length", DbType.Int32,length);

			// Add output parameter to get record count.
			IDbDataParameter rows = _db.AddParameter(cmd, "rows", DbType.Int32, -1);
			rows.Direction = ParameterDirection.InputOutput;

			return cmd;
		}

		/// <summary>
		/// All five key values are sent; returns the first mapped row, or null when none matches.
		/// </summary>
		public virtual WorkItemFilesUsedRow GetByPrimaryKey(System.DateTime addedDate, int fldID, int id, string filePath, int transactionID)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemFilesUsed_GetByPrimaryKey", true);
			AddParameter(cmd, AddedDateColumnName, addedDate);
			AddParameter(cmd, FldIDColumnName, fldID);
			AddParameter(cmd, IDColumnName, id);
			AddParameter(cmd, FilePathColumnName, filePath);
			AddParameter(cmd, TransactionIDColumnName, transactionID);

			WorkItemFilesUsedRow[] recs = MapRecords(cmd);
			if (recs.Length > 0)
			{
				return recs[0];
			}
			return null;
		}

		/// <summary>
		/// ExtID is not sent. The procedure's scalar result is converted to int and written into
		/// value.ExtID, so the caller's object carries the database value after the call.
		/// </summary>
		public virtual void Insert(WorkItemFilesUsedRow value) 
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemFilesUsed_Insert", true);
			AddParameter(cmd, RemovedDateColumnName, value.RemovedDate);
			AddParameter(cmd, AddedDateColumnName, value.AddedDate);
			AddParameter(cmd, FldIDColumnName, value.FldID);
			AddParameter(cmd, IDColumnName, value.ID);
			AddParameter(cmd, FilePathColumnName, value.FilePath);
			AddParameter(cmd, OriginalNameColumnName, value.OriginalName);
			AddParameter(cmd, CommentColumnName, value.Comment);
			AddParameter(cmd, CreationDateColumnName, value.CreationDate);
			AddParameter(cmd, LastWriteDateColumnName, value.LastWriteDate);
			AddParameter(cmd, LengthColumnName, value.Length);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);

			value.ExtID = Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		/// Sends the non-key columns and then the five key columns. The result is true for any
		/// affected-row count other than zero, so a count of -1 (as when row counts are switched
		/// off) also yields true.
		/// </summary>
		public virtual bool Update(WorkItemFilesUsedRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemFilesUsed_Update", true);
			AddParameter(cmd, RemovedDateColumnName, value.RemovedDate);
			AddParameter(cmd, OriginalNameColumnName, value.OriginalName);
			AddParameter(cmd, CommentColumnName, value.Comment);
			AddParameter(cmd, CreationDateColumnName, value.CreationDate);
			AddParameter(cmd, LastWriteDateColumnName, value.LastWriteDate);
			AddParameter(cmd, LengthColumnName, value.Length);
			AddParameter(cmd, AddedDateColumnName, value.AddedDate);
			AddParameter(cmd, FldIDColumnName, value.FldID);
			AddParameter(cmd, IDColumnName, value.ID);
			AddParameter(cmd, FilePathColumnName, value.FilePath);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);

			return 0 != cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Sends the same parameters as Update, but reads a scalar result back into value.ExtID as
		/// Insert does.
		/// </summary>
		public virtual void Save(WorkItemFilesUsedRow value) 
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemFilesUsed_Save", true);
			AddParameter(cmd, RemovedDateColumnName, value.RemovedDate);
			AddParameter(cmd, OriginalNameColumnName, value.OriginalName);
			AddParameter(cmd, CommentColumnName, value.Comment);
			AddParameter(cmd, CreationDateColumnName, value.CreationDate);
			AddParameter(cmd, LastWriteDateColumnName, value.LastWriteDate);
			AddParameter(cmd, LengthColumnName, value.Length);
			AddParameter(cmd, AddedDateColumnName, value.AddedDate);
			AddParameter(cmd, FldIDColumnName, value.FldID);
			AddParameter(cmd, IDColumnName, value.ID);
			AddParameter(cmd, FilePathColumnName, value.FilePath);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);

			value.ExtID = Convert.ToInt32(cmd.ExecuteScalar());
		}

		public void Update(System.Data.DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Walks rows from last to first because AcceptChanges on a deleted row removes it from the
		/// collection, which would shift the indices of rows not yet visited. Rows in any other
		/// state, such as Unchanged, are skipped.
		/// </summary>
		public virtual void Update(System.Data.DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			for (int count = rows.Count - 1; count >= 0; count--)
			{
				DataRow row = rows[count];
				switch (row.RowState)
				{
					case System.Data.DataRowState.Added:
						Insert(MapRow(row));
						// With acceptChanges false, the row keeps its Added state, so a later call
						// would insert it again.
						if (acceptChanges) row.AcceptChanges();
						break;
					case System.Data.DataRowState.Deleted:
						// A deleted row's current values cannot be read, so the deletion is undone
						// to read the key columns. The finally block deletes the row again even if
						// the database call throws.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((System.DateTime)row[AddedDateColumnName], (int)row[FldIDColumnName], (int)row[IDColumnName], (string)row[FilePathColumnName], (int)row[TransactionIDColumnName]);
						}
						finally
						{
							row.Delete();
						}
						if (acceptChanges) row.AcceptChanges();
						break;
					case System.Data.DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
				}
			}
		}

		/// <summary>
		/// Deletes by the row's five key values; ExtID and the other columns play no part.
		/// </summary>
		public bool Delete(WorkItemFilesUsedRow value)
		{
			return DeleteByPrimaryKey(value.AddedDate, value.FldID, value.ID, value.FilePath, value.TransactionID);
		}

		/// <summary>
		/// True only when the procedure reports at least one affected row; a count of zero or -1
		/// gives false.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(System.DateTime addedDate, int fldID, int id, string filePath, int transactionID)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemFilesUsed_DeleteByPrimaryKey", true);
			AddParameter(cmd, AddedDateColumnName, addedDate);
			AddParameter(cmd, FldIDColumnName, fldID);
			AddParameter(cmd, IDColumnName, id);
			AddParameter(cmd, FilePathColumnName, filePath);
			AddParameter(cmd, TransactionIDColumnName, transactionID);

			return (0 < cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// Returns the procedure's affected-row count; whereSql is passed to it as is.
		/// </summary>
		public int Delete(String whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemFilesUsed_DeleteAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			return cmd;
		}

		/// <summary>
		/// Removes every row through the DeleteAll procedure and returns the affected-row count.
		/// </summary>
		public int DeleteAll()
		{
			IDbCommand cmd = _db.CreateCommand("dbo._WorkItemFilesUsed_DeleteAll", true);
			return cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Disposes the reader after mapping, so the connection is free for the next command.
		/// </summary>
		protected WorkItemFilesUsedRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}
	
		/// <summary>
		/// Maps every row: startIndex 0 and length Int32.MaxValue, with totalRecordCount -1 so that
		/// no full count is taken.
		/// </summary>
		protected WorkItemFilesUsedRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
		
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// count starts at -startIndex and each row read adds one, so only rows where count runs
		/// from 1 to length are kept. Passing totalRecordCount 0 asks for a full count: the loop
		/// reads to the end and the total becomes count + startIndex. Any other value stops at the
		/// last kept row and sets the total to -1. Example: startIndex 2, length 3 and 10 rows with
		/// total 0 ends with count 8, keeps rows 3 to 5, and sets total to 10.
		/// </summary>
		protected virtual WorkItemFilesUsedRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			// Ordinals are looked up once by name before the loop; GetOrdinal throws if the result
			// set lacks any of these columns.
			int RemovedDateIndex = reader.GetOrdinal(RemovedDateColumnName);
			int AddedDateIndex = reader.GetOrdinal(AddedDateColumnName);
			int FldIDIndex = reader.GetOrdinal(FldIDColumnName);
			int IDIndex = reader.GetOrdinal(IDColumnName);
			int FilePathIndex = reader.GetOrdinal(FilePathColumnName);
			int OriginalNameIndex = reader.GetOrdinal(OriginalNameColumnName);
			int ExtIDIndex = reader.GetOrdinal(ExtIDColumnName);
			int CommentIndex = reader.GetOrdinal(CommentColumnName);
			int CreationDateIndex = reader.GetOrdinal(CreationDateColumnName);
			int LastWriteDateIndex = reader.GetOrdinal(LastWriteDateColumnName);
			int LengthIndex = reader.GetOrdinal(LengthColumnName);
			int TransactionIDIndex = reader.GetOrdinal(TransactionIDColumnName);

			ArrayList results = new ArrayList();
			int count = -startIndex;
			while (reader.Read())
			{
				count++;
				if (count > 0 && count <= length)
				{
					
					WorkItemFilesUsedRow rec = new WorkItemFilesUsedRow();
					results.Add(rec);
					
					
					rec.RemovedDate = System.Convert.ToDateTime(reader.GetValue(RemovedDateIndex));
					
					rec.AddedDate = System.Convert.ToDateTime(reader.GetValue(AddedDateIndex));
					
					rec.FldID = System.Convert.ToInt32(reader.GetValue(FldIDIndex));
					
					rec.ID = System.Convert.ToInt32(reader.GetValue(IDIndex));
					
					rec.FilePath = System.Convert.ToString(reader.GetValue(FilePathIndex));
					
					rec.OriginalName = System.Convert.ToString(reader.GetValue(OriginalNameIndex));
					
					rec.ExtID = System.Convert.ToInt32(reader.GetValue(ExtIDIndex));
					
					// Comment is the only column read with a null check; when it is null, the
					// field keeps its default.
					if(!reader.IsDBNull(CommentIndex))
					{
					rec.Comment = System.Convert.ToString(reader.GetValue(CommentIndex));
					
					}
					rec.CreationDate = System.Convert.ToDateTime(reader.GetValue(CreationDateIndex));
					
					rec.LastWriteDate = System.Convert.ToDateTime(reader.GetValue(LastWriteDateIndex));
					
					rec.Length = System.Convert.ToInt32(reader.GetValue(LengthIndex));
					
					rec.TransactionID = System.Convert.ToInt32(reader.GetValue(TransactionIDIndex));
					
					// Stops reading after the last wanted row, unless a full count was requested.
					if(count == length && totalRecordCount != 0) break;
				}
			}

			totalRecordCount = (totalRecordCount == 0) ? count + startIndex : -1;
			return (WorkItemFilesUsedRow[])results.ToArray(typeof(WorkItemFilesUsedRow));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Starts totalRecordCount at 0, so the reader is always read to its end and the count is
		/// taken.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			int totalRecordCount = 0;
				
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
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
			// Values are copied by position, so the reader's column order must match the column
			// order CreateDataTable defines.
			int fieldCount = reader.FieldCount;

			int count = -startIndex;

			DataTable table = CreateDataTable();
			// BeginLoadData suspends notifications, index maintenance and constraints until
			// EndLoadData, which checks the constraints again and can throw at that point.
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				count++;
				if (count > 0 && count <= length)
				{
					reader.GetValues(values);
					// Passing true accepts each row at once, so loaded rows are Unchanged and
					// Update(DataTable) skips them until they are edited.
					table.LoadDataRow(values, true);
					
					if(count == length && totalRecordCount != 0) break;
				}
			}
			table.EndLoadData();

			totalRecordCount = (totalRecordCount == 0) ? count + startIndex : -1;
			return table;
		}

		/// <summary>
		/// Copies each non-null column into a new row object; null columns leave the field at its
		/// default. The direct casts need the column types CreateDataTable sets, and a column of
		/// any other type throws InvalidCastException.
		/// </summary>
		protected virtual WorkItemFilesUsedRow MapRow(DataRow row)
		{
			WorkItemFilesUsedRow rec = new WorkItemFilesUsedRow();
			DataTable table = row.Table;
			DataColumn column;
			
			column = table.Columns[RemovedDateColumnName];
			if (!row.IsNull(column)) rec.RemovedDate = (System.DateTime)row[column];
			
			column = table.Columns[AddedDateColumnName];
			if (!row.IsNull(column)) rec.AddedDate = (System.DateTime)row[column];
			
			column = table.Columns[FldIDColumnName];
			if (!row.IsNull(column)) rec.FldID = (int)row[column];
			
			column = table.Columns[IDColumnName];
			if (!row.IsNull(column)) rec.ID = (int)row[column];
			
			column = table.Columns[FilePathColumnName];
			if (!row.IsNull(column)) rec.FilePath = (string)row[column];
			
			column = table.Columns[OriginalNameColumnName];
			if (!row.IsNull(column)) rec.OriginalName = (string)row[column];
			
			column = table.Columns[ExtIDColumnName];
			if (!row.IsNull(column)) rec.ExtID = (int)row[column];
			
			column = table.Columns[CommentColumnName];
			if (!row.IsNull(column)) rec.Comment = (string)row[column];
			
			column = table.Columns[CreationDateColumnName];
			if (!row.IsNull(column)) rec.CreationDate = (System.DateTime)row[column];
			
			column = table.Columns[LastWriteDateColumnName];
			if (!row.IsNull(column)) rec.LastWriteDate = (System.DateTime)row[column];
			
			column = table.Columns[LengthColumnName];
			if (!row.IsNull(column)) rec.Length = (int)row[column];
			
			column = table.Columns[TransactionIDColumnName];
			if (!row.IsNull(column)) rec.TransactionID = (int)row[column];
			
			return rec;
		}

		/// <summary>
		/// Builds the empty table that every DataTable read fills. Comment is the only column
		/// allowing null, the string columns are capped at 255 characters, and ExtID is read-only,
		/// unique and auto-incrementing, so new rows get a locally generated value.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "WorkItemFilesUsed";
			
			DataColumn column;
			
			column = table.Columns.Add(RemovedDateColumnName, typeof(System.DateTime));
			column.AllowDBNull = false;
			column = table.Columns.Add(AddedDateColumnName, typeof(System.DateTime));
			column.AllowDBNull = false;
			column = table.Columns.Add(FldIDColumnName, typeof(int));
			column.AllowDBNull = false;
			column = table.Columns.Add(IDColumnName, typeof(int));
			column.AllowDBNull = false;
			column = table.Columns.Add(FilePathColumnName, typeof(string));
			column.MaxLength = 255;
			column.AllowDBNull = false;
			column = table.Columns.Add(OriginalNameColumnName, typeof(string));
			column.MaxLength = 255;
			column.AllowDBNull = false;
			column = table.Columns.Add(ExtIDColumnName, typeof(int));
			column.AllowDBNull = false;
			column.ReadOnly = true;
			column.Unique = true;
			column.AutoIncrement = true;
			column = table.Columns.Add(CommentColumnName, typeof(string));
			column.MaxLength = 255;
			column = table.Columns.Add(CreationDateColumnName, typeof(System.DateTime));
			column.AllowDBNull = false;
			column = table.Columns.Add(LastWriteDateColumnName, typeof(System.DateTime));
			column.AllowDBNull = false;
			column = table.Columns.Add(LengthColumnName, typeof(int));
			column.AllowDBNull = false;
			column = table.Columns.Add(TransactionIDColumnName, typeof(int));
			column.AllowDBNull = false;
			

			return table;
		}

		/// <summary>
		/// Maps each known column name to its DbType (dates as DateTime, numbers as Int32, text as
		/// Unicode String) and delegates to the shared AddParameter. Any other name throws
		/// ArgumentException.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			switch(paramName)
			{
				case RemovedDateColumnName:
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case AddedDateColumnName:
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case FldIDColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case IDColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case FilePathColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case OriginalNameColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case ExtIDColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case CommentColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case CreationDateColumnName:
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case LastWriteDateColumnName:
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
				case LengthColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case TransactionIDColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}

		}

	}
}
