using System;
using System.Collections;
using System.Data;
using PelteMex.Data;

namespace PelteMex.Data.IntegrationDB
{
	// ------------------------------------------------------------------------
	// <summary>
	//	Represents a collection of all rows in a table or rows that meet a 
	//	certain condition.
	// </summary>	
	//	<remarks>
	//	Use this class to populate rows from a table into a collection of type 
	//	tbl_security_membership_cacheRow.
	//	<p>
	//		Table:&nbsp;dbo.tbl_security_membership_cache
	//		<br />
	//		Last Modified: 4/8/2010 2:24:07 PM
	//	</p>
	//	</remarks>
	[Serializable]
	public abstract class tbl_security_membership_cacheCollection_Base
	{
		public const string ContainerColumnName = "container";
		public const string MemberColumnName = "member";

		private TfsIntegration _db;

		/// <summary>
		/// Stores the database wrapper without a null check; every command in this class goes
		/// through it.
		/// </summary>
		public tbl_security_membership_cacheCollection_Base(TfsIntegration db) 
		{
			_db = db;
		}

		/// <summary>
		///	Gets TfsIntegration instance which this instance is associated with.
		/// </summary>
		protected TfsIntegration Database
		{
			get { return _db; }
		}
	#region GetAll Methods

		public virtual tbl_security_membership_cacheRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}
		
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

	#endregion

	#region Get[By] Methods

		/// <summary>
		/// Gets a row from the tbl_security_membership_cache table that meets the condition specified in
		/// the <c>whereSql</c> parameters.
		/// </summary>
		public tbl_security_membership_cacheRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			// Asks for one row; with no ORDER BY, which matching row comes back is up to the
			// database.
			tbl_security_membership_cacheRow[] _result = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return _result.Length == 0 ? null : _result[0];
		}


		/// <summary>
		/// Gets an array of tbl_security_membership_cacheRow objects that meet the condition specified in
		/// the <c>whereSql</c> and sorted by the orderBySql parameters.
		/// </summary>
		public tbl_security_membership_cacheRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Gets an array of tbl_security_membership_cacheRow objects that meet the condition specified in
		/// the <c>whereSql</c> parameter.
		/// </summary>
		public virtual tbl_security_membership_cacheRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using(IDataReader rdr = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(rdr, startIndex, length, ref totalRecordCount);
			}
		}
		

		/// <summary>
		/// Gets a DataTable with rows from the tbl_security_membership_cache table that meet the condition specified in
		/// the <c>whereSql</c> and sorted by the orderBySql parameters.
		/// </summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Gets a DataTable with rows from the tbl_security_membership_cache table that meet the condition specified in
		/// the <c>whereSql</c> parameter.
		/// </summary>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
				using(IDataReader rdr = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				{
					return MapRecordsToDataTable(rdr, startIndex, length, ref totalRecordCount);
				}
		}
		
		/// <summary>
		/// Creates an IDbCommand instance with CommandText set to a SELECT statement for rows in the tbl_security_membership_cache 
		/// </summary>
		/// <remarks>
		/// This command used by other methods in this class to retrieve items from the [dbo].[tbl_security_membership_cache] table and
		///	it could be used to create a method to retrieve different columns from the [dbo].[tbl_security_membership_cache] table. 
		/// </remarks>
		/// <param name="whereSql">Filter of records to return</param>
		/// <param name="orderBySql">Sortorder of records to return</param>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// whereSql and orderBySql are joined into the SQL text as they are, so callers must
			// build them from trusted fragments and pass values as parameters.
			string sql = "SELECT * FROM [dbo].[tbl_security_membership_cache]";
			if (whereSql != null && whereSql.Length > 0)
				sql += " WHERE " + whereSql;
			if (orderBySql != null && orderBySql.Length > 0) 
				sql += " ORDER BY " + orderBySql;
			return _db.CreateCommand(sql);
		}

		public virtual tbl_security_membership_cacheRow GetByPrimaryKey(string container, string member)
		{
			// Both parts of the composite key are needed to find a single row. A null argument
			// matches no row, because = NULL is never true in SQL.
			string whereSql = "[container]=" + _db.CreateSqlParameterName("Container") + " AND [member]=" + _db.CreateSqlParameterName("Member");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "Container", container);
			AddParameter(cmd, "Member", member);
						
			tbl_security_membership_cacheRow[] results = MapRecords(cmd);

			return results.Length == 0 ? null : results[0];
		}

		#region GetBy Container Methods
		
		public virtual tbl_security_membership_cacheRow[] GetByContainer(string container)
		{
			return MapRecords(CreateGetByContainerCommand(container));
		}
		
		public virtual DataTable GetByContainerAsDataTable(string container)
		{
			return MapRecordsToDataTable(CreateGetByContainerCommand(container));
		}
		
		protected virtual IDbCommand CreateGetByContainerCommand(string container)
		{	
			// Returns every cache row for this container, which can be zero rows or many.
			string whereSql = "";
			whereSql += "[container]=" + _db.CreateSqlParameterName("Container");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "Container", container);
			return cmd;
		}
		#endregion
		
		#region GetBy Member Methods
		
		public virtual tbl_security_membership_cacheRow[] GetByMember(string member)
		{
			return MapRecords(CreateGetByMemberCommand(member));
		}
		
		public virtual DataTable GetByMemberAsDataTable(string member)
		{
			return MapRecordsToDataTable(CreateGetByMemberCommand(member));
		}
		
		protected virtual IDbCommand CreateGetByMemberCommand(string member)
		{	
			// Returns every cache row for this member, which can be zero rows or many.
			string whereSql = "";
			whereSql += "[member]=" + _db.CreateSqlParameterName("Member");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "Member", member);
			return cmd;
		}
		#endregion
		
	#endregion

	#region Insert Methods
		/// <summary>
		/// Inserts a new row in the [dbo].[tbl_security_membership_cache] table.
		/// </summary>
		public virtual void Insert(tbl_security_membership_cacheRow value) 
		{
			// No Update method exists for this table because both of its columns are key columns;
			// a change is made as a delete followed by an insert.
			string sql = "INSERT INTO [dbo].[tbl_security_membership_cache] ([container], [member]) VALUES (" +
			 _db.CreateSqlParameterName("Container") + ", " +
			 _db.CreateSqlParameterName("Member") + ")";
			 
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, "Container", value.Container);						
			AddParameter(cmd, "Member", value.Member);						
			cmd.ExecuteNonQuery();
		}
	#endregion
	#region Delete Methods

		/// <summary>
		/// Deletes a row from the [dbo].[tbl_security_membership_cache] table.
		/// </summary>
		public bool Delete(tbl_security_membership_cacheRow value) 
		{
			return DeleteByPrimaryKey(value.Container, value.Member);
		}

		/// <summary>
		/// Deletes a row from the [dbo].[tbl_security_membership_cache] table by primary key.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(string container, string member)
		{
			string whereSql = "[container]=" + _db.CreateSqlParameterName("Container") + " AND [member]=" + _db.CreateSqlParameterName("Member");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "Container", container);						
			AddParameter(cmd, "Member", member);						

			// Returns true when the key pair existed and was removed.
			return 0 < cmd.ExecuteNonQuery();
		}
        
	
		public int DeleteByContainer(string container)
		{
			// Returns the number of rows removed, which can be zero.
			return CreateDeleteByContainerCommand(container).ExecuteNonQuery();
		}
			
		protected virtual IDbCommand CreateDeleteByContainerCommand(string container)
		{	
			string whereSql = "";
			whereSql += "[container]=" + _db.CreateSqlParameterName("Container");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "Container", container);
			return cmd;
		}
	
		public int DeleteByMember(string member)
		{
			return CreateDeleteByMemberCommand(member).ExecuteNonQuery();
		}
			
		protected virtual IDbCommand CreateDeleteByMemberCommand(string member)
		{	
			string whereSql = "";
			whereSql += "[member]=" + _db.CreateSqlParameterName("Member");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "Member", member);
			return cmd;
		}

        /// <summary>
        /// Deletes rows from the [dbo].[tbl_security_membership_cache] table that match the condition specified by 
		/// the <c>whereSql</c> parameter. If <c>whereSql</c> is empty or null all rows are deleted.
        /// </summary>
        public int Delete(string whereSql)
        {
            return CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }

		
		/// <summary>
		/// Creates an IDbCommand instance with CommandText set to a DELETE statement for rows in the tbl_security_membership_cache 
		/// </summary>		
		/// <remarks>
		/// This command used by the Delete methods in this class to delete items from the [dbo].[tbl_security_membership_cache] table.
		/// </remarks>
		/// <param name="whereSql">Filter of records to delete</param>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[tbl_security_membership_cache]";
	        // A null or empty whereSql leaves out the WHERE clause, so every cache row is deleted.
	        if (whereSql != null && whereSql.Length > 0) sql += " WHERE " + whereSql;

			return _db.CreateCommand(sql);
		}
		
		/// <summary>
		/// Deletes all rows in the [dbo].[tbl_security_membership_cache] table.
		/// </summary>
		public int DeleteAll()
		{
			return Delete("");
		}
		

	#endregion

	#region Data Mapping Methods

		/// <summary>
		/// Maps the rows returned by a command to tbl_security_membership_cacheRow objects.
		/// </summary>
		/// <remarks>
		/// The values of the row are in the following order:
		/// <code>container</code>
		/// <code>member</code>
		/// </remarks>
		/// <param name="command">The command whose result rows are mapped.</param>
		protected tbl_security_membership_cacheRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}
	
		/// <summary>
		/// Maps data reader rows to tbl_security_membership_cacheRow objects.
		/// </summary>
		/// <param name="reader">The data reader whose rows are mapped.</param>
		protected tbl_security_membership_cacheRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Maps a range of data reader rows to tbl_security_membership_cacheRow objects.
		/// </summary>
		/// <param name="reader">The data reader whose rows are mapped.</param>
		/// <param name="startIndex">The zero-based record number to start with.</param>
		/// <param name="length">The number of records to map.</param>
		/// <param name="totalRecordCount">Total number of records in the reader.
		/// </param>
		protected virtual tbl_security_membership_cacheRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			int colContainer = reader.GetOrdinal(ContainerColumnName);
			int colMember = reader.GetOrdinal(MemberColumnName);
			ArrayList results = new ArrayList();
			int count = -startIndex;
			while(reader.Read())
			{
				count++;
				if (count > 0 && count <= length)
				{
					tbl_security_membership_cacheRow record = new tbl_security_membership_cacheRow();
					results.Add(record);
					record.Container = Convert.ToString(reader.GetValue(colContainer));
					record.Member = Convert.ToString(reader.GetValue(colMember));
					// The loop stops early only when no total was asked for; a totalRecordCount of
					// 0 makes it read every row so they can be counted.
					if (count == length && totalRecordCount != 0)
						break;
				}
			}
			// The total is only filled in when 0 was passed in; for example, 7 rows with
			// startIndex 2 give count 5, and 5 + 2 = 7.
			totalRecordCount = (totalRecordCount == 0) ? (count + startIndex) : -1;
			return (tbl_security_membership_cacheRow[])results.ToArray(typeof(tbl_security_membership_cacheRow));
		}
		
		
		/// <summary>
		/// Maps all rows returned by a command to a DataTable.
		/// </summary>
		/// <param name="command">The command whose result rows are mapped.</param>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}
		
		/// <summary>
		/// Maps all data reader rows to a DataTable.
		/// </summary>
		/// <param name="reader">The data reader whose rows are mapped.</param>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}
		
		
		/// <summary>
		/// Maps a range of rows from a data reader to DataTable.
		/// </summary>
		/// <param name="reader">The data reader whose rows are mapped.</param>
		/// <param name="startIndex">The zero-based record number to start with.</param>
		/// <param name="length">The number of records to map.</param>
		/// <param name="totalRecordCount">Total number of records in the reader.
		/// </param>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			int fieldCount = reader.FieldCount;
			int count = -startIndex;
			
			DataTable table = CreateDataTable();
			table.BeginLoadData();

			object[] values = new Object[fieldCount];
			while(reader.Read())
			{
				count++;
				if (count > 0 && count <= length)
				{
					// The values are matched to table columns by position, so the Container and
					// Member column order in CreateDataTable must match the SELECT.
					reader.GetValues(values);
					table.LoadDataRow(values, true);
					if (count == length && totalRecordCount != 0)
						break;
				}
			}
			
			table.EndLoadData();
			totalRecordCount = (totalRecordCount == 0) ? (count + startIndex) : -1;
			return table;
		}

		/// <summary>
		/// Maps a DataRow to tbl_security_membership_cache class.
		/// </summary>
		/// <param name="row">The DataRow to map.</param>
		protected virtual tbl_security_membership_cacheRow MapRow(DataRow row)
		{
			tbl_security_membership_cacheRow mappedObject = new tbl_security_membership_cacheRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			if (!row.IsNull(dataColumn = dataTable.Columns["Container"]))
			    mappedObject.Container = (string)row[dataColumn];
			if (!row.IsNull(dataColumn = dataTable.Columns["Member"]))
			    mappedObject.Member = (string)row[dataColumn];
			return mappedObject;
		}

		/// <summary>
		/// Creates a DataTable.
		/// </summary>
		/// <returns>new DataTable</returns>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			dataTable.TableName = "tbl_security_membership_cache";
			DataColumn dataColumn;

			dataColumn = dataTable.Columns.Add("Container", typeof(string));
			dataColumn.Caption = ContainerColumnName;
			// The 256-character limit is checked when a value is set on a DataRow, not when the
			// row is mapped to an object.
			dataColumn.MaxLength = 256;
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add("Member", typeof(string));
			dataColumn.Caption = MemberColumnName;
			dataColumn.MaxLength = 256;
			dataColumn.AllowDBNull = false;
			return dataTable;
		}
	#endregion
		
		#region Parameter Mapping Methods
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
		    switch (paramName)
		    {
		        // AnsiString sends non-Unicode text; characters outside the code page may not
		        // survive the round trip.
		        case "Container" : return _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
		        case "Member" : return _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
		        default: throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		    }
		}
		#endregion
	}
}
