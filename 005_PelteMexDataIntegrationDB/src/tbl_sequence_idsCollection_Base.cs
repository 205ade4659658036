#pragma warning disable 1591

namespace PelteMex.Data.IntegrationDB
{
	using System;
	using System.Data;
	using System.Collections;
	
	/// <summary>
	///		Collection of tbl_sequence_idsRow.
	/// </summary>
	[Serializable]
	public abstract class tbl_sequence_idsCollection_Base
	{
		public const string NameColumnName = "name";
		public const string Next_idColumnName = "next_id";

		private TfsIntegration _db;

		public tbl_sequence_idsCollection_Base(TfsIntegration db)
		{
			_db = db;
		}

		protected TfsIntegration Database
		{
			get { return _db; }
		}

		// Methods to get all records as an array...

		/// <summary>
		///		Returns all rows from the tbl_sequence_ids 
		///		table that match the criteria of the query.
		/// </summary>
		public virtual tbl_sequence_idsRow[] GetAll()
		{
			// Reads every row of tbl_sequence_ids with no filter or ordering.
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		///		Returns all rows from the tbl_sequence_ids 
		///		table that match the criteria of the query.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

		// Methods to get one record at a time...

		/// <summary>
		///		Returns one tbl_sequence_idsRow object that 
		///		matches the search criteria.
		/// </summary>
		public tbl_sequence_idsRow GetRow(string whereSql)
		{
			// -1 means no total is counted, so only the first matching row is read.
			int totalRecordCount = -1;
			tbl_sequence_idsRow[] records = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (records.Length > 0)
				return records[0];
			return null;
		}
		
		// Methods to get limited records as an array...

		/// <summary>
		///		Returns a partial list of rows from the tbl_sequence_ids 
		///		table that match the criteria of the query.
		/// </summary>
		public tbl_sequence_idsRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		///		Returns a partial list of rows from the tbl_sequence_ids 
		///		table that match the criteria of the query.
		/// </summary>
		public virtual tbl_sequence_idsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		///		Returns a partial list of rows from the tbl_sequence_ids 
		///		table that match the criteria of the query.
		/// </summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		///		Returns a partial list of rows from the tbl_sequence_ids 
		///		table that match the criteria of the query.
		/// </summary>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// Filters are added as raw SQL text; null or empty adds no clause.
			string sql = "SELECT * FROM [dbo].[tbl_sequence_ids]";
			if (whereSql != null && whereSql.Length > 0) sql += " WHERE " + whereSql;
			if (orderBySql != null && orderBySql.Length > 0) sql += " ORDER BY " + orderBySql;
			return _db.CreateCommand(sql);
		}

		// Insert, Update, Delete
		/// <summary>
		///		Returns one tbl_sequence_idsRow object using
		///		the tbl_sequence_idsRow's primary key.
		/// </summary>
		public virtual tbl_sequence_idsRow GetByPrimaryKey(string name)
		{
			string whereSql = "" + "[name]=" + _db.CreateSqlParameterName("Name");

			IDbCommand cmd = CreateGetCommand(whereSql, null);

			AddParameter(cmd, "Name", name);

			tbl_sequence_idsRow[] records = MapRecords(cmd);
			if (records.Length > 0)
				return records[0];
			
			return null;
		}

		/// <summary>
		///		Inserts a tbl_sequence_idsRow object.
		/// </summary>
		public virtual void Insert(tbl_sequence_idsRow value)
		{
			// Unlike tbl_subscription, the key is the caller-supplied name, so nothing is read
			// back after the insert.
			string sql = "" 
				+ "INSERT INTO [dbo].[tbl_sequence_ids] ([name], [next_id]) VALUES (" 
				+ _db.CreateSqlParameterName("Name") + ", " 
				+ _db.CreateSqlParameterName("Next_id") 
				+ ")";

			IDbCommand cmd = _db.CreateCommand(sql);	
			
			AddParameter(cmd, "Name", value.Name);
			// A null Next_id is written as DBNull, so the column may stay empty in the database.
			AddParameter(cmd, "Next_id", value.IsNext_idNull ? System.DBNull.Value : (object)value.Next_id);

			cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		///		Updates the values of a tbl_sequence_idsRow object.
		/// </summary>
		public virtual bool Update(tbl_sequence_idsRow value)
		{
			// Only next_id is updated; the name is the key and is used only in the WHERE clause.
			string sql = "UPDATE [dbo].[tbl_sequence_ids] SET " 
				+ "[next_id]=" + _db.CreateSqlParameterName("Next_id") + ""
				+ " WHERE " 
					+ "[name]=" + _db.CreateSqlParameterName("Name");
				

			IDbCommand cmd = _db.CreateCommand(sql);	
			
			AddParameter(cmd, "Next_id", value.IsNext_idNull ? System.DBNull.Value : (object)value.Next_id);

			AddParameter(cmd, "Name", value.Name);

			int rowsAffected = cmd.ExecuteNonQuery();
			// False means no sequence with this name exists.
			return (rowsAffected != 0);
		}

		/// <summary>
		///		Updates a collection of tbl_sequence_idsRow objects.
		/// </summary>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		public virtual void Update(DataTable table, bool acceptChanges)
		{
			// Goes backwards so a row removed by AcceptChanges does not shift the rows still to be
			// visited.
			for(int i = table.Rows.Count - 1; i >= 0; --i)
			{
				DataRow row = table.Rows[i];
				switch(row.RowState)
				{
				case DataRowState.Added:
					Insert(MapRow(row));
					if (acceptChanges)
						row.AcceptChanges();
					break;

				case DataRowState.Deleted:
					// Restores the deleted row so its Name can be read, then deletes it again in
					// finally even if the database delete throws.
					row.RejectChanges();
					try
					{
						DeleteByPrimaryKey((string)row["Name"]);
					}
					finally
					{
						row.Delete();
					}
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
		///		Deletes a tbl_sequence_idsRow object.
		/// </summary>
		public bool Delete(tbl_sequence_idsRow value)
		{
			return DeleteByPrimaryKey(value.Name);
		}
		
		public virtual bool DeleteByPrimaryKey(string name)
		{
			string whereSql = "" + "[name]=" + _db.CreateSqlParameterName("Name");

			IDbCommand cmd = CreateDeleteCommand(whereSql);

			AddParameter(cmd, "Name", name);

			int rowsAffected = cmd.ExecuteNonQuery();
			return (rowsAffected > 0);
		}

		/// <summary>
		///		Deletes one or more tbl_sequence_idsRow objects that match 
		///		the search criteria.
		/// </summary>
		public int Delete(string whereSql)
		{
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			return cmd.ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[tbl_sequence_ids]";
			if (whereSql != null && whereSql.Length > 0) sql += " WHERE " + whereSql;
			return _db.CreateCommand(sql);
		}

		/// <summary>
		///		Deletes all rows from the tbl_sequence_ids table.
		/// </summary>
		public int DeleteAll()
		{
			// Empty filter: deletes every sequence.
			return Delete("");
		}

		#region MapRecords

		/// <summary>
		///		Creates an array of tbl_sequence_idsRow objects from all the 
		///		records in the tbl_sequence_ids table.
		/// </summary>
		protected tbl_sequence_idsRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		///		Creates an array of tbl_sequence_idsRow objects from all the 
		///		records in the tbl_sequence_ids table.
		/// </summary>
		protected tbl_sequence_idsRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		///		Creates an array of tbl_sequence_idsRow objects from the current row in the 
		///		the specified IDataReader.
		/// </summary>
		protected virtual tbl_sequence_idsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0) throw new System.ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0) throw new System.ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int nameColumnIndex = reader.GetOrdinal(NameColumnName);
			int next_idColumnIndex = reader.GetOrdinal(Next_idColumnName);
			ArrayList recordList = new ArrayList();
			int currentIndex = -startIndex;

			while(reader.Read())
			{
				++currentIndex;
				if (currentIndex > 0 && currentIndex <= length)
				{
					tbl_sequence_idsRow record = new tbl_sequence_idsRow();
					recordList.Add(record);

					record.Name = Convert.ToString(reader.GetValue(nameColumnIndex));
					if(!reader.IsDBNull(next_idColumnIndex))
						record.Next_id = Convert.ToInt32(reader.GetValue(next_idColumnIndex));
					if (currentIndex == length && totalRecordCount != 0)
					{
						// No need to read the rest of the records since the totalRecordCount is not requested
						break;
					}
				}
			}
			// Example: startIndex 0 and 7 rows read gives a total of 7.
			totalRecordCount = (totalRecordCount == 0) ? (currentIndex + startIndex) : -1;
			return (tbl_sequence_idsRow[])recordList.ToArray(typeof(tbl_sequence_idsRow));
		}

		#endregion

		#region MapRecordsToDataTable

		/// <summary>
		///		Creates a typed DataTable from all of the 
		///		records in the tbl_sequence_ids table.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		///		Creates a typed DataTable from all of the 
		///		records in the tbl_sequence_ids table.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		///		Creates a typed DataTable from the current row in the
		///		the specified IDataReader.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0) throw new System.ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0) throw new System.ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;
			DataTable newDataTable = CreateDataTable();
			newDataTable.BeginLoadData();
			object[] values = new object[fieldCount];
			while(reader.Read())
			{
				++currentIndex;
				if (currentIndex > 0 && currentIndex <= length)
				{
					reader.GetValues(values);
					newDataTable.LoadDataRow(values, true);
					if (currentIndex == length && totalRecordCount != 0)
					{
						// No need to read the rest of the records since the totalRecordCount is not requested
						break;
					}
				}
			}
			newDataTable.EndLoadData();
			totalRecordCount = (totalRecordCount == 0) ? (currentIndex + startIndex) : -1;
			return newDataTable;
		}

		protected virtual tbl_sequence_idsRow MapRow(DataRow row)
		{
			tbl_sequence_idsRow mappedObject = new tbl_sequence_idsRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			
			dataColumn = dataTable.Columns["Name"];
			if (!row.IsNull(dataColumn))
				mappedObject.Name = (string)row[dataColumn];

			dataColumn = dataTable.Columns["Next_id"];
			if (!row.IsNull(dataColumn))
				mappedObject.Next_id = (int)row[dataColumn];

			return mappedObject;
		}

		/// <summary>
		///		Creates a DataTable with column names and types 
		///		that match the tbl_sequence_ids table.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable newDataTable = new DataTable();
			newDataTable.TableName = "tbl_sequence_ids";

			DataColumn newDataColumn;

			// System.String
			newDataColumn = newDataTable.Columns.Add("Name", typeof(System.String));
			newDataColumn.Caption = NameColumnName;
			// Limits names to 32 characters when rows are added to this table.
			newDataColumn.MaxLength = 32;
			newDataColumn.AllowDBNull = false;

			// System.Int32
			newDataColumn = newDataTable.Columns.Add("Next_id", typeof(System.Int32));
			newDataColumn.Caption = Next_idColumnName;

			return newDataTable;
		}

		#endregion

		#region Parameter Helper Methods

		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter parameter;

			switch(paramName)
			{
			case "Name":
				parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
				break;
			case "Next_id":
				parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
				break;
			default:
				throw new System.ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return parameter;
		}

		#endregion
	}
}
