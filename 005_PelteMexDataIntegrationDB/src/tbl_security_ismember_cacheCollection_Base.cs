using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Encapsulates access to the 'dbo.tbl_security_ismember_cache' table.
	/// </summary>
	[Serializable()]
	public abstract class tbl_security_ismember_cacheCollection_Base
	{
		public const string MemberColumnName = "member";
		public const string GroupColumnName = "group";
		
		private TfsIntegration _db;
		
		public tbl_security_ismember_cacheCollection_Base(TfsIntegration db)
		{
			_db = db;
		}
		protected TfsIntegration Database
		{
			get { return _db; }
		}
		
		/// <summary>
		/// Gets all rows from the tbl_security_ismember_cache table.
		/// </summary>
		public virtual tbl_security_ismember_cacheRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}
		
		/// <summary>
		/// Gets all rows from the tbl_security_ismember_cache table.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		/// <summary>
		/// Creates a command for selecting all rows from the tbl_security_ismember_cache table.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}
		
		/// <summary>
		/// Gets a row from the tbl_security_ismember_cache table using the supplied SQL expression.
		/// </summary>
		public tbl_security_ismember_cacheRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			// Asking for startIndex 0 and length 1 with a count of -1 stops after the first
			// matching row.
			tbl_security_ismember_cacheRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (rows.Length > 0)
			{
				return rows[0];
			}
			
			return null;
		}

		/// <summary>
		/// Gets a array of rows from the tbl_security_ismember_cache table using the supplied SQL expression.
		/// </summary>
		public tbl_security_ismember_cacheRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Gets a array of rows from the tbl_security_ismember_cache table using the supplied SQL expression.
		/// </summary>
		public virtual tbl_security_ismember_cacheRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader rdr = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(rdr, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>
		/// Gets a DataTable with rows from the tbl_security_ismember_cache table using the supplied SQL expression.
		/// </summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Gets a DataTable with rows from the tbl_security_ismember_cache table using the supplied SQL expression.
		/// </summary>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader rdr = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(rdr, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>
		/// Creates a command for selecting rows from the tbl_security_ismember_cache table using the supplied SQL expression.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string delimitedColumnList = "SELECT * FROM [dbo].[tbl_security_ismember_cache]";
			if ((whereSql != null) && (whereSql.Length > 0))
			{
				delimitedColumnList = delimitedColumnList + " WHERE " + whereSql;
			}
			if ((orderBySql != null) && (orderBySql.Length > 0))
			{
				delimitedColumnList = delimitedColumnList + " ORDER BY " + orderBySql;
			}
			return _db.CreateCommand(delimitedColumnList);
		}
		
		/// <summary>
		/// Gets a row from the tbl_security_ismember_cache table using the specified primary key value.
		/// </summary>
		public virtual tbl_security_ismember_cacheRow GetByPrimaryKey(string member, string group)
		{
			// Member and group together are the key, so both must match for a lookup.
			string whereSql = "[member]=" + _db.CreateSqlParameterName("Member")
				 + " AND [group]=" + _db.CreateSqlParameterName("Group");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "Member", member);
			AddParameter(cmd, "Group", group);
			tbl_security_ismember_cacheRow[] rows = MapRecords(cmd);
			if (rows.Length > 0)
			{
				return rows[0];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Gets rows from the tbl_security_ismember_cache table using the specified foreign key value.
		/// </summary>
		public virtual tbl_security_ismember_cacheRow[] GetByGroup(
				string group)
		{
			return MapRecords(CreateGetByGroupCommand(group));
		}
		
		/// <summary>
		/// Gets rows from the tbl_security_ismember_cache table using the specified foreign key value.
		/// </summary>
		public virtual DataTable GetByGroupAsDataTable(
				string group)
		{
			return MapRecordsToDataTable(CreateGetByGroupCommand(group));
		}

		/// <summary>
		/// Creates a command for selecting all rows from the tbl_security_ismember_cache table using the specified foreign key value.
		/// </summary>
		protected virtual IDbCommand CreateGetByGroupCommand(
				string group)
		{
			string whereSql = "";
			
			whereSql += "[group]=" + _db.CreateSqlParameterName("Group");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			
			AddParameter(cmd, "Group", group);
			return cmd;
		}
		
		/// <summary>
		/// Gets rows from the tbl_security_ismember_cache table using the specified foreign key value.
		/// </summary>
		public virtual tbl_security_ismember_cacheRow[] GetByMember(
				string member)
		{
			return MapRecords(CreateGetByMemberCommand(member));
		}
		
		/// <summary>
		/// Gets rows from the tbl_security_ismember_cache table using the specified foreign key value.
		/// </summary>
		public virtual DataTable GetByMemberAsDataTable(
				string member)
		{
			return MapRecordsToDataTable(CreateGetByMemberCommand(member));
		}

		/// <summary>
		/// Creates a command for selecting all rows from the tbl_security_ismember_cache table using the specified foreign key value.
		/// </summary>
		protected virtual IDbCommand CreateGetByMemberCommand(
				string member)
		{
			string whereSql = "";
			
			whereSql += "[member]=" + _db.CreateSqlParameterName("Member");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			
			AddParameter(cmd, "Member", member);
			return cmd;
		}
		/// <summary>
		/// Inserts a tbl_security_ismember_cacheRow instance.
		/// </summary>
		public virtual void Insert(tbl_security_ismember_cacheRow value)
		{
			string delimitedColumnList;
			// This table has no identity column, so nothing is read back after the insert; a
			// duplicate member and group pair fails as the database decides.
			delimitedColumnList = "INSERT INTO [dbo].[tbl_security_ismember_cache] ([member], [group]) VALUES (" + _db.CreateSqlParameterName("Member") + ", " + _db.CreateSqlParameterName("Group") + ")";

			IDbCommand cmd = _db.CreateCommand(delimitedColumnList);
			AddParameter(cmd, "Member", value.Member);
			AddParameter(cmd, "Group", value.Group);
			cmd.ExecuteNonQuery();
		}
		

		/// <summary>
		/// Deletes a tbl_security_ismember_cacheRow instance.
		/// </summary>
		public bool Delete(tbl_security_ismember_cacheRow value)
		{
			return DeleteByPrimaryKey(value.Member, value.Group);
		}

		/// <summary>
		/// Deletes a tbl_security_ismember_cacheRow instance.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(string member, string group)
		{
			string whereSql = "[member]=" + _db.CreateSqlParameterName("Member")
				 + " AND [group]=" + _db.CreateSqlParameterName("Group");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "Member", member);
			AddParameter(cmd, "Group", group);
			// True means at least one row with this member and group was removed.
			return (0 < cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// Deletes rows from the tbl_security_ismember_cache table using the specified foreign key value.
		/// </summary>
		public int DeleteByGroup(
				string group)
		{
			IDbCommand cmd = CreateDeleteByGroupCommand(group);
			return cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Creates a command for deleting all rows from the tbl_security_ismember_cache table using the specified foreign key value.
		/// </summary>
		protected virtual IDbCommand CreateDeleteByGroupCommand(
				string group)
		{
			string whereSql = "";
			
			whereSql += "[group]=" + _db.CreateSqlParameterName("Group");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			
			AddParameter(cmd, "Group", group);
			return cmd;
		}
		
		/// <summary>
		/// Deletes rows from the tbl_security_ismember_cache table using the specified foreign key value.
		/// </summary>
		public int DeleteByMember(
				string member)
		{
			IDbCommand cmd = CreateDeleteByMemberCommand(member);
			return cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Creates a command for deleting all rows from the tbl_security_ismember_cache table using the specified foreign key value.
		/// </summary>
		protected virtual IDbCommand CreateDeleteByMemberCommand(
				string member)
		{
			string whereSql = "";
			
			whereSql += "[member]=" + _db.CreateSqlParameterName("Member");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			
			AddParameter(cmd, "Member", member);
			return cmd;
		}

		/// <summary>
		/// Deletes one or more rows from the tbl_security_ismember_cache table using the supplied SQL expression.
		/// </summary>
		public int Delete(string whereSql)
		{
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			return cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Creates a command for deleting rows from the tbl_security_ismember_cache table using the supplied SQL expression.
		/// </summary>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string delimitedColumnList = "DELETE FROM [dbo].[tbl_security_ismember_cache]";
			if ((whereSql != null) && (whereSql.Length > 0))
			{
				delimitedColumnList = delimitedColumnList + " WHERE " + whereSql;
			}
			return _db.CreateCommand(delimitedColumnList);
		}

		/// <summary>
		/// Deletes all rows from the tbl_security_ismember_cache table.
		/// </summary>
		public int DeleteAll()
		{
			// An empty where-expression leaves out WHERE, so every cached membership is removed.
			return Delete("");
		}

		/// <summary>
		/// Executes the supplied command and maps its result to an array of tbl_security_ismember_cacheRow instances.
		/// </summary>
		protected tbl_security_ismember_cacheRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Maps the records of a data reader to an array of tbl_security_ismember_cacheRow instances.
		/// </summary>
		protected tbl_security_ismember_cacheRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps the records of a data reader to an array of tbl_security_ismember_cacheRow instances.
		/// </summary>
		protected virtual tbl_security_ismember_cacheRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			int memberColumnOrdinal = reader.GetOrdinal(MemberColumnName);
			int groupColumnOrdinal = reader.GetOrdinal(GroupColumnName);
			ArrayList results = new ArrayList();
			// count starts at -startIndex so the first startIndex rows are skipped; with
			// startIndex 3 the fourth row is the first kept.
			int count = -startIndex;
			while (reader.Read())
			{
				count++;
				if ((count > 0) && (count <= length))
				{
					tbl_security_ismember_cacheRow record = new tbl_security_ismember_cacheRow();
					results.Add(record);
					record.Member = Convert.ToString(reader.GetValue(memberColumnOrdinal));
					record.Group = Convert.ToString(reader.GetValue(groupColumnOrdinal));
					// The loop ends once the page is full unless totalRecordCount was passed as 0,
					// which asks for every row to be read and counted.
					if ((count == length) && (totalRecordCount != 0))
					{
						break;
					}
				}
			}
			// With a count requested this is the total number of rows read; otherwise -1 is
			// returned.
			totalRecordCount = (totalRecordCount == 0) ? count + startIndex : -1;
			return (tbl_security_ismember_cacheRow[]) results.ToArray(typeof (tbl_security_ismember_cacheRow));
		}

		/// <summary>
		/// Executes the supplied command and maps its result to a DataTable.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Maps the records of a data reader to a DataTable.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passing 0 means the whole result is read; the resulting count is not used.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps the records of a data reader to a DataTable.
		/// </summary>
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
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				count++;
				if ((count > 0) && (count <= length))
				{
					reader.GetValues(values);
					// Loaded rows are accepted at once, so the table starts with no pending
					// changes.
					table.LoadDataRow(values, true);
					if ((count == length) && (totalRecordCount != 0))
					{
						break;
					}
				}
			}
			table.EndLoadData();
			totalRecordCount = (totalRecordCount == 0) ? count + startIndex : -1;
			return table;
		}
		
		/// <summary>
		/// Maps a System.Data.DataRow to a tbl_security_ismember_cacheRow instance.
		/// </summary>
		protected virtual tbl_security_ismember_cacheRow MapRow(DataRow row)
		{
			tbl_security_ismember_cacheRow mappedObject = new tbl_security_ismember_cacheRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			dataColumn = dataTable.Columns["Member"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Member = (string) row[dataColumn];
			}
			dataColumn = dataTable.Columns["Group"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Group = (string) row[dataColumn];
			}
			return mappedObject;
		}
		
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "tbl_security_ismember_cache";
			DataColumn column;
			column = table.Columns.Add("Member", typeof (string));
			column.Caption = MemberColumnName;
			column.MaxLength = 256;
			column.AllowDBNull = false;
			column = table.Columns.Add("Group", typeof (string));
			column.Caption = GroupColumnName;
			column.MaxLength = 256;
			column.AllowDBNull = false;
			return table;
		}

		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			switch (paramName)
			{
				case "Member":
					// Member and group are sent as non-Unicode strings, to match the 256-character
					// columns set up in CreateDataTable.
					return _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
				case "Group":
					return _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
	}
}
