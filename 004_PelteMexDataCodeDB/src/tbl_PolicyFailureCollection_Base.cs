/*
 * Reads, inserts and deletes rows of the tbl_PolicyFailure table through the TfsVersionControl
 * object given to the constructor, which creates the commands, readers and parameters. Every read
 * builds its SELECT in CreateGetCommand and then goes through MapRecords for row objects or
 * MapRecordsToDataTable for a DataTable, and both apply the same paging and count rules. Writes
 * put placeholder names from CreateSqlParameterName into the SQL and bind values through
 * AddParameter, which picks the DbType from the column name. The three column-name constants tie
 * the SQL text, reader ordinals, DataTable columns and parameter names together.
 */
using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.CodeDB
{
	///<summary>
	/// This class is the "Base" class for the <see cref="tbl_PolicyFailureCollection"/> class.
	/// </summary>
	/// <remarks>
	/// Any changes made here will be overwritten by your custom code generator.
	/// </remarks>
	public abstract class tbl_PolicyFailureCollection_Base
	{

		#region Constructors..
		/// <summary>
		/// Nothing checks db here; a null value only surfaces as a NullReferenceException at the
		/// first query or write.
		/// </summary>
		public tbl_PolicyFailureCollection_Base(TfsVersionControl db)
		{
			_db = db;
		}
		#endregion

		#region Data Member..

		private TfsVersionControl _db;

		#endregion

		#region Constants for column names..
		/// <summary>
		/// Each constant is used as SQL column, reader ordinal key, DataTable column and parameter
		/// name, and AddParameter switches on it, so renaming one changes all four uses.
		/// </summary>
		public const string ChangeSetIdColumnName = "ChangeSetId";
		public const string PolicyNameColumnName = "PolicyName";
		public const string MessageColumnName = "Message";
		#endregion

		#region Database..
		/// <summary>
		/// Property to retrieve the database object this object is using.
		/// </summary>
		protected TfsVersionControl Database
		{
			get { return _db; }
		}
		#endregion

		#region GetAll implementation..
		public virtual tbl_PolicyFailureRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		protected virtual IDbCommand CreateGetAllCommand()
		{
			// Null filter and order make CreateGetCommand skip WHERE and ORDER BY, so the whole
			// table is read.
			return CreateGetCommand(null, null);
		}
		#endregion

		#region GetAsArray implementation..
		/// <summary>
		/// returns the first match or null if no match is found
		/// </summary>
		public tbl_PolicyFailureRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			// A length of 1 with a count of -1 lets the mapper stop after the first row. With no
			// ORDER BY, which row comes first is up to the database.
			tbl_PolicyFailureRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return (rows.Length > 0 ? rows[0] : null);
		}

		/// <summary>
		/// Gets all of the records that match the specified where clause.
		/// </summary>
		public tbl_PolicyFailureRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets a specific range of records that match the specified filter.
		/// </summary>
		public virtual tbl_PolicyFailureRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			tbl_PolicyFailureRow[] recordValues;
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				recordValues = MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
			return recordValues;
		}
		#endregion

		#region GetAsDataTable implementation..
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			DataTable recordValues;
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				recordValues = MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
			return recordValues;
		}
		#endregion

		#region CreateGetCommand implementation..
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string sql = "SELECT * FROM [dbo].[tbl_PolicyFailure]";
			// Null and empty strings are handled alike. Non-empty text is appended as it stands,
			// so callers must pass valid SQL fragments.
			if(whereSql != null && whereSql.Length > 0)
				sql += " WHERE " + whereSql;
			if(orderBySql != null && orderBySql.Length > 0)
				sql += " ORDER BY " + orderBySql;

			return _db.CreateCommand(sql);
		}
		#endregion

		#region Insert..
		public virtual void Insert(tbl_PolicyFailureRow value)
		{
			// Each placeholder is built from the same constant later given to AddParameter, which
			// is how each value reaches its column.
			string sql = "INSERT INTO [dbo].[tbl_PolicyFailure] ([ChangeSetId], [PolicyName], [Message]) " +
						 "VALUES (" + _db.CreateSqlParameterName(ChangeSetIdColumnName) + ", " + _db.CreateSqlParameterName(PolicyNameColumnName) + ", " + _db.CreateSqlParameterName(MessageColumnName) + ")";
			
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, ChangeSetIdColumnName, value.ChangeSetId);
			AddParameter(cmd, PolicyNameColumnName, value.PolicyName);
			AddParameter(cmd, MessageColumnName, value.Message);

			cmd.ExecuteNonQuery();
		}
		#endregion

		#region DeleteAll(string whereSql), .Delete(), & CreateDeleteCommand()
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[tbl_PolicyFailure]";
			if(whereSql != null && whereSql.Length > 0)
				sql += " WHERE " + whereSql;

			return _db.CreateCommand(sql);
		}

		public int DeleteAll()
		{
			// An empty string makes CreateDeleteCommand omit WHERE, so every row is deleted. The
			// result is the affected-row count from ExecuteNonQuery.
			return Delete("");
		}
		#endregion
		
		#region Map DataReader to an array..
		protected tbl_PolicyFailureRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <param name="reader">The reader is closed after the Map methods is called.</param>
		protected tbl_PolicyFailureRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <param name="reader">The reader is closed after the Map methods is called.</param>
		protected virtual tbl_PolicyFailureRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if(length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			// Ordinals are looked up once by name, so column order in the result does not matter
			// here. GetOrdinal throws if a column is missing.
			int changeSetIdColumnOrdinal = reader.GetOrdinal(ChangeSetIdColumnName);
			int policyNameColumnOrdinal = reader.GetOrdinal(PolicyNameColumnName);
			int messageColumnOrdinal = reader.GetOrdinal(MessageColumnName);
			
			ArrayList recordValues = new ArrayList();
			// currentIndex is the 1-based position within the requested page. For startIndex 2 and
			// length 3 over 10 rows, it starts at -2, rows 1 and 2 bring it to 0 and are skipped,
			// and rows 3 to 5 give 1 to 3 and are kept.
			int currentIndex = -startIndex;
			while(reader.Read())
			{
				currentIndex++;
				if(currentIndex > 0 && currentIndex <= length)
				{
					tbl_PolicyFailureRow record = new tbl_PolicyFailureRow();
					recordValues.Add(record);
					// Convert.ToInt32 throws on DBNull, while Convert.ToString turns DBNull into
					// an empty string.
					record.ChangeSetId = Convert.ToInt32(reader.GetValue(changeSetIdColumnOrdinal));
					record.PolicyName = Convert.ToString(reader.GetValue(policyNameColumnOrdinal));
					record.Message = Convert.ToString(reader.GetValue(messageColumnOrdinal));
					// A caller that passes a count other than 0 gets an early stop once the page
					// is full. Passing 0 keeps the loop reading to the end so the total can be
					// counted.
					if(currentIndex == length && totalRecordCount != 0)
						break;
				}
			}
			// In the example above, with the count passed as 0, the loop reads all 10 rows, so
			// currentIndex ends at 8 and the total is 8 + 2 = 10. Any other input leaves -1,
			// meaning not counted.
			totalRecordCount = (totalRecordCount == 0 ? currentIndex + startIndex : -1);
			return (tbl_PolicyFailureRow[])(recordValues.ToArray(typeof(tbl_PolicyFailureRow)));
		}
		#endregion
		
		#region Map DataReader to a DataTable..
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <param name="reader">The reader is closed after the Map methods is called.</param>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// This overload starts at 0 where MapRecords(IDataReader) starts at -1. With an
			// unbounded length every row is read either way, so only the discarded count differs.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <param name="reader">The reader is closed after the Map methods is called.</param>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if(length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;
			DataTable dataTable = CreateDataTable();
			// BeginLoadData and EndLoadData bracket the loop so notifications and constraint
			// checks are deferred until all rows are loaded.
			dataTable.BeginLoadData();

			object[] values = new object[fieldCount];
			while(reader.Read())
			{
				currentIndex++;
				if(currentIndex > 0 && currentIndex <= length)
				{
					reader.GetValues(values);
					// GetValues and LoadDataRow work by position, so the SELECT * column order
					// must match the order CreateDataTable adds columns. Passing true marks loaded
					// rows as Unchanged.
					dataTable.LoadDataRow(values, true);
					if(currentIndex == length && totalRecordCount != 0)
						break;
				}
			}
			dataTable.EndLoadData();
			totalRecordCount = (totalRecordCount == 0 ? currentIndex + startIndex : -1);
			return dataTable;
		}
		#endregion

		#region Map DataRow to a tbl_PolicyFailureRow..
		protected virtual tbl_PolicyFailureRow MapRow(DataRow row)
		{
			tbl_PolicyFailureRow mappedObject = new tbl_PolicyFailureRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			dataColumn = dataTable.Columns[ChangeSetIdColumnName];
			// Null columns are skipped, leaving the row's default values. The casts assume int and
			// string column types as CreateDataTable defines them.
			if(!row.IsNull(dataColumn))
				mappedObject.ChangeSetId = (int)row[dataColumn];
			dataColumn = dataTable.Columns[PolicyNameColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.PolicyName = (string)row[dataColumn];
			dataColumn = dataTable.Columns[MessageColumnName];
			if(!row.IsNull(dataColumn))
				mappedObject.Message = (string)row[dataColumn];
			return mappedObject;
		}
		#endregion
		
		#region Create DataTable Structure..
		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			dataTable.TableName = "tbl_PolicyFailure";
			DataColumn dataColumn;
			
			dataColumn = dataTable.Columns.Add(ChangeSetIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(PolicyNameColumnName, typeof(string));
			// The MaxLength and AllowDBNull settings on these columns become constraints of any
			// table built here.
			dataColumn.MaxLength = 256;
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(MessageColumnName, typeof(string));
			dataColumn.MaxLength = 2048;
			dataColumn.AllowDBNull = false;
			return dataTable;
		}
		#endregion
		
		#region AddParameter..
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			// The switch picks the DbType for each known column. An unknown name throws before
			// _db.AddParameter is called, so the command gets no parameter for it.
			switch(paramName)
			{
				case ChangeSetIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case PolicyNameColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case MessageColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}
		#endregion
		
	} // end of tbl_PolicyFailureCollection_Base class
	
} // end of namespace
