using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.IntegrationDB
{
	///<summary>
	///The base collection class that represents records in the database table <c>tbl_node_ancestors</c>.
	///</summary>
	public abstract class tbl_node_ancestorsCollection_Base
	{
		#region Constants
		///<summary>
		///The name of the <c>id</c> column.
		///</summary>
		public const string IdColumnName = "id";
		///<summary>
		///The name of the <c>ancestor</c> column.
		///</summary>
		public const string AncestorColumnName = "ancestor";
		///<summary>
		///The name of the <c>level</c> column.
		///</summary>
		public const string LevelColumnName = "level";
		#endregion
		
		#region Private members
		private TfsIntegration _db;
		#endregion
		
		#region Constructors
		///<summary>
		///Intializes a new instance of the <see cref="tbl_node_ancestorsCollection_Base"/> class.
		///</summary>
		public tbl_node_ancestorsCollection_Base(TfsIntegration db)
		{
			_db = db;
		}
		#endregion
		
		#region Properties
		protected TfsIntegration Database
		{
			get { return _db; }
		}
		#endregion
	
		#region Public Methods
		///<summary>
		///Gets all the <c>tbl_node_ancestorsRow</c> rows.
		///</summary>
		public virtual tbl_node_ancestorsRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		///<summary>
		///Gets all the <c>tbl_node_ancestorsRow</c> rows as a <see cref="DataTable"/>
		///</summary>
		///<returns>A <see cref="DataTable"/> with the query results.</returns>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		///<summary>
		///Gets all the <c>tbl_node_ancestorsRow</c> rows in the database as <see cref="IDbCommand"/>
		///</summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}
		
		///<summary>
		///Gets a <see cref="tbl_node_ancestorsRow"/> by the given set of parameters.
		///</summary>
		public tbl_node_ancestorsRow GetRow(string whereSql)
		{
			// Only the first row is mapped, and with -1 the reader stops right after it.
			int totalRecs = -1;
			tbl_node_ancestorsRow[] results = GetAsArray(whereSql, null, 0, 1, ref totalRecs);
			if (results.Length > 0)
				return results[0];
			return null;
		}

		///<summary>
		///Gets a <see cref="tbl_node_ancestorsRow"/> array of rows by the parameters given.
		///</summary>
		///<returns>A <see cref="tbl_node_ancestorsRow"/> array of the results.</returns>
		public tbl_node_ancestorsRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecords = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecords);
		}
		
		///<summary>
		///Gets a <see cref="tbl_node_ancestorsRow"/> array of rows by the parameters given.
		///</summary>
		///<returns>A <see cref="tbl_node_ancestorsRow"/> array of the results.</returns>
		public virtual tbl_node_ancestorsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		///<summary>
		///Gets a <see cref="tbl_node_ancestorsRow"/> <see cref="DataTable"/> of rows by the parameters given.
		///</summary>
		///<returns>A <see cref="DataTable"/> of the results.</returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecords = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecords);
		}
		
		///<summary>
		///Gets a <see cref="tbl_node_ancestorsRow"/> <see cref="DataTable"/> of rows by the parameters given.
		///</summary>
		///<returns>A <see cref="DataTable"/> of the results.</returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		///<summary>
		///Gets a database <see cref="IDbCommand"/> with the given parameters.
		///</summary>
		///<returns>A <see cref="IDbCommand"/> object.</returns>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string cmdSql = @"SELECT * FROM [dbo].[tbl_node_ancestors]";
			
			if (whereSql != null && whereSql.Length > 0)
				cmdSql += " WHERE " + whereSql;
			
			if (orderBySql != null && orderBySql.Length > 0)
				cmdSql += " ORDER BY " + orderBySql;
			
			return _db.CreateCommand(cmdSql);
		}

		///<summary>
		///Gets the <see cref="tbl_node_ancestorsRow"/> rows with the given <c>ancestor</c> value.
		///</summary>
		public virtual tbl_node_ancestorsRow[] GetByAncestor(Guid ancestor)
		{
			return MapRecords(CreateGetByAncestorCommand(ancestor));
		}

		///<summary>
		///Gets the rows with the given <c>ancestor</c> value as a <see cref="DataTable"/>.
		///</summary>
		public virtual DataTable GetByAncestorAsDataTable(Guid ancestor)
		{
			return MapRecordsToDataTable(CreateGetByAncestorCommand(ancestor));
		}

		///<summary>
		///Creates an <see cref="IDbCommand"/> that selects the rows with the given <c>ancestor</c> value.
		///</summary>
		protected virtual IDbCommand CreateGetByAncestorCommand(Guid ancestor)
		{
			// The value is bound as a Guid parameter, not spliced into the SQL text.
			string whereSql = "";
			whereSql += "[ancestor]=" + _db.CreateSqlParameterName("Ancestor");
			
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "Ancestor", ancestor);
			return cmd;
		}

		///<summary>
		///Gets the <see cref="tbl_node_ancestorsRow"/> rows with the given <c>id</c> value.
		///</summary>
		public virtual tbl_node_ancestorsRow[] GetById(Guid id)
		{
			return MapRecords(CreateGetByIdCommand(id));
		}

		///<summary>
		///Gets the rows with the given <c>id</c> value as a <see cref="DataTable"/>.
		///</summary>
		public virtual DataTable GetByIdAsDataTable(Guid id)
		{
			return MapRecordsToDataTable(CreateGetByIdCommand(id));
		}

		///<summary>
		///Creates an <see cref="IDbCommand"/> that selects the rows with the given <c>id</c> value.
		///</summary>
		protected virtual IDbCommand CreateGetByIdCommand(Guid id)
		{
			string whereSql = "";
			whereSql += "[id]=" + _db.CreateSqlParameterName("Id");
			
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "Id", id);
			return cmd;
		}

		///<summary>
		///Inserts a <see cref="tbl_node_ancestorsRow"/> object using a <see cref="IDbCommand"/> object.
		///</summary>
		///<param name="value">A <see cref="tbl_node_ancestorsRow"/> object.</param>
		public virtual void Insert(tbl_node_ancestorsRow value)
		{
			string cmdSql = 
				 @"INSERT INTO [dbo].[tbl_node_ancestors] ([id], [ancestor], [level]) VALUES (" 
				+ _db.CreateSqlParameterName("Id") + ", " 
				+ _db.CreateSqlParameterName("Ancestor") + ", " 
				+ _db.CreateSqlParameterName("Level") + ")";

			IDbCommand cmd = _db.CreateCommand(cmdSql);
			AddParameter(cmd, "Id", value.Id);
			AddParameter(cmd, "Ancestor", value.Ancestor);
			AddParameter(cmd, "Level", value.Level);
			
			cmd.ExecuteNonQuery();
		}

		///<summary>
		///Deletes the rows with the given <c>ancestor</c> value.
		///</summary>
		///<returns>The number of rows affected.</returns>
		public int DeleteByAncestor(Guid ancestor)
		{
			return CreateDeleteByAncestorCommand(ancestor).ExecuteNonQuery();
		}

		///<summary>
		///Creates an <see cref="IDbCommand"/> that deletes the rows with the given <c>ancestor</c> value.
		///</summary>
		protected virtual IDbCommand CreateDeleteByAncestorCommand(Guid ancestor)
		{
			string whereSql = "";
			whereSql += "[ancestor]=" + _db.CreateSqlParameterName("Ancestor");
			
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "Ancestor", ancestor);
			return cmd;
		}

		///<summary>
		///Deletes the rows with the given <c>id</c> value.
		///</summary>
		///<returns>The number of rows affected.</returns>
		public int DeleteById(Guid id)
		{
			return CreateDeleteByIdCommand(id).ExecuteNonQuery();
		}

		///<summary>
		///Creates an <see cref="IDbCommand"/> that deletes the rows with the given <c>id</c> value.
		///</summary>
		protected virtual IDbCommand CreateDeleteByIdCommand(Guid id)
		{
			string whereSql = "";
			whereSql += "[id]=" + _db.CreateSqlParameterName("Id");
			
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "Id", id);
			return cmd;
		}

		///<summary>
		///Deletes a set of <see cref="tbl_node_ancestorsRow"/> rows matching the given clause.
		///</summary>
		///<returns>The number of rows affected.</returns>
		public int Delete(string whereSql)
		{
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			return cmd.ExecuteNonQuery();
		}

		///<summary>
		///Gets a <see cref="IDbCommand"/> command object that performs a delete
		///operation on one or more rows in the <c>tbl_node_ancestors</c> table.
		///</summary>
		///<returns>A <see cref="IDbCommand"/> object.</returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string cmdSql = "DELETE FROM [dbo].[tbl_node_ancestors]";
			
			if (whereSql != null && whereSql.Length > 0)
				cmdSql += " WHERE " + whereSql;
			
			return _db.CreateCommand(cmdSql);
		}

		///<summary>
		///Deletes all rows related to the current database.
		///</summary>
		///<returns>The number of rows affected.</returns>
		public int DeleteAll()
		{
			// An empty clause deletes every row of tbl_node_ancestors.
			return Delete("");
		}
		#endregion
		
		#region Protected Methods

		///<summary>
		///Maps the rows from an <see cref="IDbCommand"/> to an array of <see cref="tbl_node_ancestorsRow"/> objects.
		///</summary>
		protected tbl_node_ancestorsRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		///<summary>
		///Maps the rows from an <see cref="IDataReader"/> to an array of <see cref="tbl_node_ancestorsRow"/> objects.
		///</summary>
		protected tbl_node_ancestorsRow[] MapRecords(IDataReader reader)
		{
			int totalRecs = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecs);
		}

		///<summary>
		///Maps the rows from the given <see cref="IDataReader"/> to new <see cref="tbl_node_ancestorsRow"/> objects.
		///</summary>
		///<remarks>
		///The <see cref="IDataReader"/> caller is responsible for opening and closing the data reader object.
		///</remarks>
		protected virtual tbl_node_ancestorsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
				
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// id and ancestor are read with GetGuid, so the columns must be uniqueidentifier.
			// level is converted, so any numeric type is accepted.
			int idColumnIndex = reader.GetOrdinal(IdColumnName);
			int ancestorColumnIndex = reader.GetOrdinal(AncestorColumnName);
			int levelColumnIndex = reader.GetOrdinal(LevelColumnName);

			// arraylist to hold the records...
			ArrayList recordList = new ArrayList();
			
			// keeps count of how many records read in...
			int recordCount = -startIndex;
			
			while (reader.Read()) {
				// Count the record...
				recordCount++;
				
				// only fill in records once recordCount is greater than zero...
				if ((recordCount > 0) && (recordCount <= length)) {
					tbl_node_ancestorsRow node_ancestorsRow = new tbl_node_ancestorsRow();
					recordList.Add(node_ancestorsRow);

					node_ancestorsRow.Id = reader.GetGuid(idColumnIndex);
					node_ancestorsRow.Ancestor = reader.GetGuid(ancestorColumnIndex);
					node_ancestorsRow.Level = Convert.ToInt32(reader.GetValue(levelColumnIndex));

					// once the last requested record is filled in we stop,
					// unless the total record count is wanted.
					if (recordCount == length && totalRecordCount != 0) {
						break;
					}
				}
			}
			// only set the totalRecordCount if we need to...
			totalRecordCount = (totalRecordCount == 0) ? (recordCount + startIndex) : -1;

			return (tbl_node_ancestorsRow[]) (recordList.ToArray(typeof(tbl_node_ancestorsRow)));
		}
		
		///<summary>
		///Maps all the rows in an <see cref="IDbCommand"/> to a <see cref="DataTable"/>.
		///</summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}
		
		///<summary>
		///Maps all the rows in an <see cref="IDataReader"/> to a <see cref="DataTable"/>.
		///</summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			int totalRecs = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecs);
		}
		
		///<summary>
		///Maps all the rows in an <see cref="IDataReader"/> to a <see cref="DataTable"/> starting at <c>startIndex</c> and returning <c>length</c> number of rows.
		///</summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
				
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;

			// keeps count of how many records read in...
			int recordCount = -startIndex;
			
			DataTable table = CreateDataTable();
			
			// BeginLoadData suspends constraints and index upkeep during the bulk load;
			// EndLoadData applies them once at the end and throws there if any row breaks them.
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read()) {
				// Count the record...
				recordCount++;
				
				if ((recordCount > 0) && (recordCount <= length)) {
					// load the values into the data object array
					reader.GetValues(values);
					// load the data object array into the data table
					table.LoadDataRow(values, true);

					// With totalRecordCount at 0 the loop continues past the page only to count
					// the remaining rows.
					if (recordCount == length && totalRecordCount != 0) {
						break;
					}
				}
			}
			table.EndLoadData();
			// only set the totalRecordCount if we need to...
			totalRecordCount = (totalRecordCount == 0) ? (recordCount + startIndex) : -1;
			
			return table;
		}

		///<summary>
		///Maps a <see cref="DataRow"/> to a new <see cref="tbl_node_ancestorsRow"/> object.
		///</summary>
		protected virtual tbl_node_ancestorsRow MapRow(DataRow row)
		{
			tbl_node_ancestorsRow mappedObject = new tbl_node_ancestorsRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
				
			// The DataTable columns are named Id, Ancestor and Level, while the database column
			// names are only kept as captions, so mapping uses the capitalised names.
			dataColumn = dataTable.Columns["Id"];
			if(!row.IsNull(dataColumn))
				mappedObject.Id = (Guid) row[dataColumn];
			dataColumn = dataTable.Columns["Ancestor"];
			if(!row.IsNull(dataColumn))
				mappedObject.Ancestor = (Guid) row[dataColumn];
			dataColumn = dataTable.Columns["Level"];
			if(!row.IsNull(dataColumn))
				mappedObject.Level = (int) row[dataColumn];
			
			return mappedObject;
		}
		
		///<summary>
		///Creates a strongly typed <see cref="DataTable"/> object for results from the <c>tbl_node_ancestors</c> table.
		///</summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "tbl_node_ancestors";
			DataColumn column;
			column = table.Columns.Add("Id", typeof(System.Guid));
			column.Caption = IdColumnName;
			column.AllowDBNull = false;
			column = table.Columns.Add("Ancestor", typeof(System.Guid));
			column.Caption = AncestorColumnName;
			column.AllowDBNull = false;
			column = table.Columns.Add("Level", typeof(System.Int32));
			column.Caption = LevelColumnName;
			column.AllowDBNull = false;
			
			return table;
		}
		
		///<summary>
		///Adds a new instance of the <see cref="IDbDataParameter"/> class to the specified <see cref="IDbCommand"/>.
		///</summary>
		///<param name="cmd">The <see cref="IDbCommand"/> to add the parameter to.</param>
		///<param name="paramName">The name of the parameter.</param>
		///<param name="value">The value of the parameter.</param>
		///<returns>A <see cref="IDbDataParameter"/> object.</returns>
		///<exception cref="ArgumentException">The paramName was not valid.</exception>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			switch(paramName)
			{
				case "Id":
					return _db.AddParameter(cmd, paramName, DbType.Guid, value);
				case "Ancestor":
					return _db.AddParameter(cmd, paramName, DbType.Guid, value);
				case "Level":
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
			}
			throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		}
		#endregion
	}
}
