/*
 * Provides typed read, insert and delete access to the TreeIDPairs table, whose rows pair an
 * AboveID with a BelowID. It works through a shared TfsWorkItemTracking object that builds
 * commands, names parameters and runs readers. Every query goes through CreateGetCommand or
 * CreateDeleteCommand, which append caller-supplied WHERE and ORDER BY text, and key-based calls
 * fill named Int32 parameters through AddParameter. Readers become either TreeIDPairsRow arrays
 * via MapRecords or DataTables via MapRecordsToDataTable, and both use one paging scheme driven by
 * startIndex, length and totalRecordCount.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;

namespace PelteMex.Data.WorkItemDB
{
	public abstract class TreeIDPairsCollection_Base
	{
		/// <summary>
		/// Column names used both in SQL text and as parameter names; AddParameter accepts only
		/// these two.
		/// </summary>
		public const string AboveIDColumnName = "AboveID";
		public const string BelowIDColumnName = "BelowID";

		private TfsWorkItemTracking _db;

		public TreeIDPairsCollection_Base(TfsWorkItemTracking db)
		{
			_db = db;
		}
		
		protected TfsWorkItemTracking Database
		{
			get
			{ 
				return _db; 
			}
		}
		
		/// <summary>
		/// Gets all records from the TreeIDPairs table.
		/// </summary>
		public virtual TreeIDPairsRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}
		
		/// <summary>
		/// Gets all records from the TreeIDPairs table represented as a DataTable object.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

		/// <summary>
		/// Gets a single record from the TreeIDPairs table that matches the specified where clause in the search condition.
		/// </summary>
		public TreeIDPairsRow GetRow(string whereSql)
		{
			// Passing -1 lets the mapper stop after the first row instead of reading the rest to
			// count them.
			int totalRecordCount = -1;
			TreeIDPairsRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (rows.Length > 0)
				return(rows[0]);
			return(null);
		}

		/// <summary>
		/// Gets a list of records from the record store as a TreeIDPairsRow[] array.
		/// </summary>
		public TreeIDPairsRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Gets a list of records from the TreeIDPairs table as a TreeIDPairsRow[] array.
		/// </summary>
		public virtual TreeIDPairsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed as soon as mapping returns, so all reading has to happen
			// inside this block.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return(MapRecords(reader, startIndex, length, ref totalRecordCount));
			}
		}

		/// <summary>
		/// Gets a list of records from the record store as a DataTable object.
		/// </summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets a list of records from the TreeIDPairs table as a DataTable object.
		/// </summary>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return(MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount));
			}
		}

		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string commandText = "SELECT * FROM [dbo].[TreeIDPairs]";
				
			if ((whereSql != null) && (whereSql.Length > 0))
				commandText += " WHERE " + whereSql;
				
			if ((orderBySql != null) && (orderBySql.Length > 0))
				commandText += " ORDER BY " + orderBySql;
								
			return(_db.CreateCommand(commandText));
		}

		public virtual TreeIDPairsRow GetByPrimaryKey(int aboveID, int belowID)
		{
			// The parameter names produced here must equal the names later given to AddParameter,
			// because they are the placeholders those parameters fill.
			string whereSql =
				"[AboveID]=" + _db.CreateSqlParameterName(AboveIDColumnName)
				 + " AND " + "[BelowID]=" + _db.CreateSqlParameterName(BelowIDColumnName);
				
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, AboveIDColumnName, aboveID);
			AddParameter(cmd, BelowIDColumnName, belowID);
			// Only the first returned row is used; null means no row matched both key values.
			TreeIDPairsRow[] rows = MapRecords(cmd);
			if (rows.Length > 0)
				return(rows[0]);
			return(null);
		}


		
		/// <summary>
		/// Inserts a record into the TreeIDPairs table.
		/// </summary>
		public virtual void Insert(TreeIDPairsRow value)
		{
			string commandText =
				  "INSERT INTO [dbo].[TreeIDPairs] ([AboveID], [BelowID]) VALUES ("
				+ _db.CreateSqlParameterName(AboveIDColumnName) + 
				", " + _db.CreateSqlParameterName(BelowIDColumnName) + ")"
;
			IDbCommand cmd = _db.CreateCommand(commandText);
			AddParameter(cmd, AboveIDColumnName, value.AboveID);
			AddParameter(cmd, BelowIDColumnName, value.BelowID);
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Deletes a single row in the TreeIDPairs table.
		/// </summary>
		public bool Delete(TreeIDPairsRow value)
		{
			return(DeleteByPrimaryKey(value.AboveID, value.BelowID));
		}
		
		/// <summary>
		/// Deletes a single row in the TreeIDPairs table.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int aboveID, int belowID)
		{
			string whereSql =
				"[AboveID]=" + _db.CreateSqlParameterName(AboveIDColumnName)
				 + " AND " + "[BelowID]=" + _db.CreateSqlParameterName(BelowIDColumnName);				
				 
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, AboveIDColumnName, aboveID);
			AddParameter(cmd, BelowIDColumnName, belowID);
			// True when the delete affected at least one row.
			return(0 < cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// Deletes one or more records in the TreeIDPairs table.
		/// </summary>
		public int Delete(string whereSql)
		{
			return(CreateDeleteCommand(whereSql).ExecuteNonQuery());
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string commandText = "DELETE FROM [dbo].[TreeIDPairs]";
			// A null or empty whereSql leaves out WHERE, so the command deletes every row;
			// DeleteAll relies on this.
			if ((whereSql != null) && (whereSql.Length > 0))
				commandText += " WHERE " + whereSql;
			return(_db.CreateCommand(commandText));
		}

		/// <summary>
		/// Deletes all rows from the TreeIDPairs table.
		/// </summary>
		public int DeleteAll()
		{
			return(Delete(""));
		}
		
		protected TreeIDPairsRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return(MapRecords(reader));
			}
		}
			
		protected TreeIDPairsRow[] MapRecords(IDataReader reader)
		{
			// -1 means no count is wanted, so reading stops once the last requested row is mapped.
			int totalRecordCount = -1;
			return(MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount));
		}
		
		protected virtual TreeIDPairsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
				
			int aboveIDColumnIndex = reader.GetOrdinal(AboveIDColumnName);
			int belowIDColumnIndex = reader.GetOrdinal(BelowIDColumnName);
			
			ArrayList recordList = new ArrayList();
			// currentIndex counts rows relative to startIndex: the first startIndex rows leave it
			// at zero or below and are skipped, then rows numbered 1 to length are kept. For
			// startIndex 2 and length 3, the third to fifth rows are mapped.
			int currentIndex = -startIndex;
			while (reader.Read())
			{
				currentIndex++;
				if (currentIndex > 0 && currentIndex <= length)
				{
					TreeIDPairsRow record = new TreeIDPairsRow();
					recordList.Add(record);
					
					// Convert.ToInt32 accepts whatever numeric type the provider returns; a DBNull
					// value makes it throw.
					record.AboveID = Convert.ToInt32(reader.GetValue(aboveIDColumnIndex));
					record.BelowID = Convert.ToInt32(reader.GetValue(belowIDColumnIndex));
						
					// When totalRecordCount is 0 the loop keeps reading past the page so that
					// every row gets counted.
					if (currentIndex == length && totalRecordCount != 0)
						break;
				}
			}
			
			// On a counting call, currentIndex + startIndex equals the rows read: with 10 rows,
			// startIndex 2 and length 3, currentIndex ends at 8 and the total is 10. Otherwise the
			// value is set to -1.
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;
			return (TreeIDPairsRow[])recordList.ToArray(typeof(TreeIDPairsRow));
		}


		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return(MapRecordsToDataTable(reader));
			}
		}
		
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Starting at 0 asks for a count, so this overload reads the reader to its end.
			int totalRecordCount = 0;
			return(MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount));
		}

		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;
			DataTable table = CreateDataTable();
			// BeginLoadData suspends notifications, index maintenance and constraints while rows
			// load; EndLoadData restores them.
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				currentIndex++;
				if (currentIndex > 0 && currentIndex <= length)
				{
					// Values are copied by position, so the reader's columns must arrive in the
					// same order as the columns CreateDataTable defines.
					reader.GetValues(values);
					// Passing true accepts changes, so loaded rows end up in the Unchanged state.
					table.LoadDataRow(values, true);
					
					if (currentIndex == length && totalRecordCount != 0)
						break;
				}
			}
			table.EndLoadData();
			
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;
			return(table);
		}
		
		/// <summary>
		/// A null column leaves the matching property at its default instead of failing the cast;
		/// the unboxing cast requires the stored value to be exactly Int32.
		/// </summary>
		protected virtual TreeIDPairsRow MapRow(DataRow row)
		{
			TreeIDPairsRow mappedObject = new TreeIDPairsRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			
			dataColumn = dataTable.Columns[AboveIDColumnName];
			if (row.IsNull(dataColumn) == false)
				mappedObject.AboveID = (int)row[dataColumn];
			dataColumn = dataTable.Columns[BelowIDColumnName];
			if (row.IsNull(dataColumn) == false)
				mappedObject.BelowID = (int)row[dataColumn];
			return(mappedObject);
		}
		
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "TreeIDPairs";
			DataColumn dataColumn;
			
			// Both columns are non-null Int32, matching the type AddParameter uses for the two key
			// columns.
			dataColumn = table.Columns.Add(AboveIDColumnName, typeof(Int32));
			dataColumn.AllowDBNull = false;
			dataColumn = table.Columns.Add(BelowIDColumnName, typeof(Int32));
			dataColumn.AllowDBNull = false;
			return(table);
		}
		
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
				
			// Both known names map to DbType.Int32; any other name throws ArgumentException, so a
			// column added to the SQL must also be handled here.
			switch (paramName)
			{
				case AboveIDColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case BelowIDColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return(param);
		}
	}
}
