using System;
using System.Data;

namespace PelteMex.Data.CodeDB
{
	/// <summary>
	///		Provides the base class for a strongly typed collection of tbl_CounterRow objects.
	/// </summary>
	public abstract class tbl_CounterCollection_Base
	{
		#region Constructor

		public tbl_CounterCollection_Base(TfsVersionControl db)
		{
			_db = db;
		}

		#endregion

		#region Properties

		/// <summary>Returns the database implementation for this SqlCollection instance.</summary>
		protected TfsVersionControl Database
		{
			get { return _db; }
		}

		#endregion

		#region Methods

		#region GetAll
		/// <summary>
		/// Gets all records from the current SqlCollection instance's inner IDbConnection.
		/// </summary>
		public virtual tbl_CounterRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}
		/// <summary>
		/// Gets all records from the current SqlCollection instance's inner IDbConnection.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		protected virtual IDbCommand CreateGetAllCommand()
		{
			// No filter and no ordering, so rows come back in whatever order the server returns
			// them.
			return CreateGetCommand(null, null);
		}
		#endregion

		#region GetRow methods

		public tbl_CounterRow GetRow(string whereSql)
		{
			int totalRecords = -1;
			tbl_CounterRow[] recordValues = GetAsArray(whereSql, null,
			   0, 1, ref totalRecords);
			if (recordValues.Length > 0)
			{
				return recordValues[0];
			}
			return null;
		}

		#endregion

		#region GetAsArray methods (2)

		public tbl_CounterRow[] GetAsArray(
		   string whereSql, string orderBySql)
		{
			int totalRecords = -1;
			return GetAsArray(whereSql, orderBySql,
			   0, Int32.MaxValue, ref totalRecords);
		}

		/// <summary>
		///	Gets a paged collection of database records as an array. The records returned will include the 
		///	record specified by the <paramref name="startIndex"/> parameter (0-based index), 
		///	plus the next following records not exceeding <paramref name="length"/>.
		/// </summary>
		public virtual tbl_CounterRow[] GetAsArray(string whereSql, string orderBySql,
		   int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader =
			   _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		#endregion

		#region GetAsDataTable methods (2)

		public DataTable GetAsDataTable(
		   string whereSql, string orderBySql)
		{
			int totalRecords = -1;
			return GetAsDataTable(whereSql, orderBySql,
			   0, Int32.MaxValue, ref totalRecords);
		}

		/// <summary>
		///	Gets a paged collection of database records as a DataTable. The records returned will include the 
		///	record specified by the <paramref name="startIndex"/> parameter (0-based index), 
		///	plus the next following records not exceeding <paramref name="length"/>.
		/// </summary>
		public virtual DataTable GetAsDataTable(string whereSql,
		   string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader =
			   _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		#endregion

		/// <summary>
		/// whereSql and orderBySql are spliced into the statement as given; only values passed
		/// through AddParameter are sent as parameters.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string sql = "SELECT * FROM [dbo].[tbl_Counter]";
			if (null != whereSql && 0 < whereSql.Length)
			{
				sql += " WHERE " + whereSql;
			}
			if (null != orderBySql && 0 < orderBySql.Length)
			{
				sql += " ORDER BY " + orderBySql;
			}

			return _db.CreateCommand(sql);
		}

		#region Insert

		/// <summary>
		/// Plain insert with no duplicate check, so any uniqueness on CounterName is left to the
		/// database.
		/// </summary>
		public virtual void Insert(tbl_CounterRow value)
		{

			string sql = "INSERT INTO [dbo].[tbl_Counter] ([CounterValue], [CounterName]) VALUES (" +
				_db.CreateSqlParameterName(CounterValueColumnName) + ", " +
				_db.CreateSqlParameterName(CounterNameColumnName) + ")";
			
			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, CounterValueColumnName, value.CounterValue);
			AddParameter(cmd, CounterNameColumnName, value.CounterName);

			cmd.ExecuteNonQuery();
		}

		#endregion

		#region Delete methods

		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[tbl_Counter]";
			if (null != whereSql && 0 < whereSql.Length)
			{
				sql += " WHERE " + whereSql;
			}

			return _db.CreateCommand(sql);
		}

		/// <summary>
		///	Deletes all records in the database. Returns the number of deleted records.
		/// </summary>
		public int DeleteAll()
		{
			// An empty where clause leaves out WHERE, so every counter row is deleted.
			return Delete("");
		}


		#endregion

		#region Mapping methods

		protected tbl_CounterRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		protected tbl_CounterRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Same paging as the local-version mapper. For example, startIndex 2 and length 3 keep the
		/// 3rd to 5th rows, and totalRecordCount 0 in gives the full count out.
		/// </summary>
		protected virtual tbl_CounterRow[] MapRecords(
		   IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int indexCounterValue = reader.GetOrdinal(CounterValueColumnName);
			int indexCounterName = reader.GetOrdinal(CounterNameColumnName);

			System.Collections.ArrayList recordList = new System.Collections.ArrayList();

			// Skip over records until startIndex reached
			int currentIndex = -startIndex;
			while (reader.Read())
			{
				currentIndex++;

				if (currentIndex > 0 && currentIndex <= length)
				{
					// Add record since current index is in requested range
					tbl_CounterRow record = new tbl_CounterRow();
					recordList.Add(record);

					record.CounterValue = System.Convert.ToInt32(reader.GetValue(indexCounterValue));
					record.CounterName = System.Convert.ToString(reader.GetValue(indexCounterName));

					if (currentIndex == length && totalRecordCount != 0)
					{
						// Stop reading when max records read and the totalRecordCount variable is not zero
						break;
					}
				}
			}

			totalRecordCount = (totalRecordCount == 0) ? (currentIndex + startIndex) : -1;

			return (tbl_CounterRow[])(recordList.ToArray(typeof(tbl_CounterRow)));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Starts at 0, so this overload always reads the reader to its end.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		protected virtual DataTable MapRecordsToDataTable(
		   IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;

			DataTable table = CreateDataTable();
			table.BeginLoadData();

			Object[] values = new Object[fieldCount];
			while (reader.Read())
			{
				currentIndex++;

				if (currentIndex > 0 && currentIndex <= length)
				{
					// Values go into the table by position, so the column order of tbl_Counter
					// must match CreateDataTable.
					reader.GetValues(values);
					table.LoadDataRow(values, true);

					if (currentIndex == length && totalRecordCount != 0)
					{
						// Stop reading when max records read and the totalRecordCount variable is not zero
						break;
					}
				}
			}

			table.EndLoadData();

			totalRecordCount = (totalRecordCount == 0) ? (currentIndex + startIndex) : -1;
			return table;
		}

		protected virtual tbl_CounterRow MapRow(DataRow row)
		{
			tbl_CounterRow record = new tbl_CounterRow();
			DataTable table = row.Table;

			DataColumn dataColumn = table.Columns[CounterValueColumnName];
			if (false == row.IsNull(dataColumn))
			{
				record.CounterValue = (Int32)row[dataColumn];
			}
			dataColumn = table.Columns[CounterNameColumnName];
			if (false == row.IsNull(dataColumn))
			{
				record.CounterName = (String)row[dataColumn];
			}

			return record;
		}

		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "tbl_Counter";

			DataColumn column;

			column = table.Columns.Add(CounterValueColumnName, typeof(Int32));
			column.AllowDBNull = false;

			column = table.Columns.Add(CounterNameColumnName, typeof(String));
			// 64 characters is the limit checked on loaded rows; Insert itself applies no length
			// check.
			column.MaxLength = 64;
			column.AllowDBNull = false;

			return table;
		}

		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter parameter;
			switch (paramName)
			{
				case CounterValueColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case CounterNameColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}

			return parameter;
		}
		#endregion

		#endregion

		public const string CounterValueColumnName = "CounterValue";
		public const string CounterNameColumnName = "CounterName";

		private TfsVersionControl _db = null;
	}
}
