/*
 * Reads and writes rows of [dbo].[tbl_gss_group_membership] through the TfsIntegration object
 * given to the constructor, keyed on the pair parent_group_sid and member_sid. CreateGetCommand
 * builds queries from optional WHERE and ORDER BY text, _db.ExecuteReader runs them, and the
 * results become either tbl_gss_group_membershipRow objects through MapRecords or a DataTable
 * shaped by CreateDataTable through MapRecordsToDataTable. Values go in as named parameters
 * through AddParameter, which knows only the three column names. Update(DataTable) replays a
 * table's added, deleted and modified rows as Insert, DeleteByPrimaryKey and Update calls.
 */
using System;
using System.Collections;
using System.Data;
using System.Security.Cryptography;
using PelteMex.Data.IntegrationDB;

namespace PelteMex.Data.IntegrationDB
{
	#region tbl_gss_group_membershipCollection_Base

	[Serializable]
	public abstract class tbl_gss_group_membershipCollection_Base
	{
	#region Constructors

		/// <summary>
		/// Stores the database object that every command in this class is created and run through.
		/// </summary>
		public tbl_gss_group_membershipCollection_Base(TfsIntegration db)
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

	#region GetAll()

		public virtual tbl_gss_group_membershipRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// Null for both clauses yields the bare SELECT over the whole table.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

	#endregion

	#region GetRow()

	/// <summary>
	/// Asks for a window of one row from index 0 and passes count -1, so the reader stops after the
	/// first match instead of counting the rest. Returns null when nothing matches. When several
	/// rows match, the one returned depends on the database's row order.
	/// </summary>
	public tbl_gss_group_membershipRow GetRow(string whereSql)
	{
	    int count = -1;
	    tbl_gss_group_membershipRow[] rows = GetAsArray(whereSql, null, 0, 1, ref count);
		return rows.Length > 0 ? rows[0] : null;
	}

	#endregion

	#region GetAsArray()

	/// <summary>
	/// Returns every matching row; count -1 tells MapRecords that no total is wanted.
	/// </summary>
	public tbl_gss_group_membershipRow[] GetAsArray(
		string whereSql,
		string orderBySql)
	{
	    int count = -1;
	
		return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref count);
	}

	/// <summary>
	/// startIndex and length select a window of the results. Set totalRecordCount to 0 beforehand
	/// to get the full match count back; any other value comes back as -1. The reader is disposed
	/// once MapRecords has copied the rows.
	/// </summary>
	public virtual tbl_gss_group_membershipRow[] GetAsArray(
		string whereSql,
		string orderBySql,
		int startIndex,
		int length, 
		ref int totalRecordCount)
	{
		using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
		{
			return MapRecords(reader, startIndex, length, ref totalRecordCount);
		}
	}

	#endregion

	#region GetAsDataTable()

	public DataTable GetAsDataTable(
		string whereSql,
		string orderBySql)
	{
	    int count = -1;
	
		return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref count);
	}

	/// <summary>
	/// Same paging and count rules as GetAsArray, but the result is a DataTable built by
	/// CreateDataTable.
	/// </summary>
	public virtual DataTable GetAsDataTable(
		string whereSql,
		string orderBySql,
		int startIndex,
		int length, 
		ref int totalRecordCount)
	{
		using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
		{
			return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
		}
	}

	#endregion

	#region CreateGetCommand()

	/// <summary>
	/// Null or empty clauses are left out; the others are appended as given. For example, whereSql
	/// "x=1" with orderBySql null gives SELECT * FROM [dbo].[tbl_gss_group_membership] WHERE x=1.
	/// </summary>
	protected virtual IDbCommand CreateGetCommand(
		string whereSql,
		string orderBySql)
	{
	    string commandText = "SELECT * FROM [dbo].[tbl_gss_group_membership]";
	
		if(whereSql != null && whereSql.Length > 0) commandText += " WHERE " + whereSql;
		if(orderBySql != null && orderBySql.Length > 0) commandText += " ORDER BY " + orderBySql;
	
		return _db.CreateCommand(commandText);
	}

	#endregion

	#region GetByPrimaryKey()

	/// <summary>
	/// Both key columns are matched through named parameters. Returns the first matching row, or
	/// null.
	/// </summary>
	public virtual tbl_gss_group_membershipRow GetByPrimaryKey(string parent_group_sid, string member_sid)
	{
		string whereSql = "[parent_group_sid]=" + _db.CreateSqlParameterName("Parent_group_sid") + " AND " + 
						  "[member_sid]=" + _db.CreateSqlParameterName("Member_sid");
	
		IDbCommand command = CreateGetCommand(whereSql, null);
	
		// These names must match the ones given to CreateSqlParameterName above and the cases in
		// AddParameter, which throws on any other name.
		AddParameter(command, "Parent_group_sid", parent_group_sid);
		AddParameter(command, "Member_sid", member_sid);

		tbl_gss_group_membershipRow[] rows = MapRecords(command);
		return rows.Length > 0 ? rows[0] : null;
	}

	#endregion

	#region Insert()

	/// <summary>
	/// Writes all three columns. A row whose IsLast_updateNull is set stores DBNull instead of a
	/// date.
	/// </summary>
	public virtual void Insert(tbl_gss_group_membershipRow value)
	{
		string commandText = "INSERT INTO [dbo].[tbl_gss_group_membership] ([parent_group_sid], [member_sid], [last_update]) VALUES (" + _db.CreateSqlParameterName("Parent_group_sid") + ", " + _db.CreateSqlParameterName("Member_sid") + ", " + _db.CreateSqlParameterName("Last_update") + ")";
	
		IDbCommand command = _db.CreateCommand(commandText);
	
		AddParameter(command, "Parent_group_sid", value.Parent_group_sid);
		AddParameter(command, "Member_sid", value.Member_sid);
		AddParameter(command, "Last_update", value.IsLast_updateNull ? DBNull.Value : (object) value.Last_update);
		command.ExecuteNonQuery();
	}

	#endregion

	#region Update()
	/// <summary>
	/// Only last_update changes; the two sid columns select the row. Returns false when the
	/// statement reports no affected rows.
	/// </summary>
	public virtual bool Update(tbl_gss_group_membershipRow value)
	{
		string commandText = "UPDATE [dbo].[tbl_gss_group_membership] SET [last_update]=" + _db.CreateSqlParameterName("Last_update") + " WHERE [parent_group_sid]=" + _db.CreateSqlParameterName("Parent_group_sid") + " AND [member_sid]=" + _db.CreateSqlParameterName("Member_sid");

		IDbCommand command = _db.CreateCommand(commandText);

		AddParameter(command, "Last_update", value.IsLast_updateNull ? DBNull.Value : (object) value.Last_update);
		AddParameter(command, "Parent_group_sid", value.Parent_group_sid);
		AddParameter(command, "Member_sid", value.Member_sid);
		return (command.ExecuteNonQuery() != 0);
	}

	/// <summary>
	/// Applies pending changes and marks each handled row as accepted.
	/// </summary>
	public void Update(DataTable table)
	{
		Update(table, true);
	}

	/// <summary>
	/// Walks the rows from last to first because AcceptChanges on a deleted row removes it from
	/// table.Rows, and a forward loop would then skip the next row. Rows in other states, such as
	/// Unchanged, fall through the switch untouched. If a database call throws, the loop stops:
	/// rows already handled stay accepted and the rest stay pending.
	/// </summary>
	public virtual void Update(DataTable table, bool acceptChanges)
	{
		DataRowCollection rows = table.Rows;
		for (int i = rows.Count - 1; i >= 0; i--)
		{
			DataRow row = rows[i];
			switch (row.RowState)
			{
				case DataRowState.Added:
				{
				    // MapRow reads the values by column name, so the table needs the
				    // Parent_group_sid, Member_sid and Last_update columns that CreateDataTable
				    // makes.
				    Insert(MapRow(row));

				    if (acceptChanges) row.AcceptChanges();
					break;
				}
				case DataRowState.Deleted:
				{
					// A deleted row's current values cannot be read, so the deletion is undone
					// first to read the key columns. It is redone in finally, so the row stays
					// marked deleted even when the database delete throws.
					row.RejectChanges();
				    try
				    {
						DeleteByPrimaryKey((string) row["Parent_group_sid"], (string) row["Member_sid"]);
				    }
				    finally
				    {
				        row.Delete();
				    }

				    if (acceptChanges) row.AcceptChanges();
					break;
				}
				case DataRowState.Modified:
				{
				    Update(MapRow(row));

				    if (acceptChanges) row.AcceptChanges();
					break;
				}
			}
		}
	}

	#endregion

	#region Delete()

	/// <summary>
	/// Only the two key properties of value are used.
	/// </summary>
	public bool Delete(tbl_gss_group_membershipRow value)
	{
		return DeleteByPrimaryKey(value.Parent_group_sid, value.Member_sid);
	}

	/// <summary>
	/// Returns true when at least one row was removed.
	/// </summary>
	public virtual bool DeleteByPrimaryKey(string parent_group_sid, string member_sid)
	{
		string whereSql = "[parent_group_sid]=" + _db.CreateSqlParameterName("Parent_group_sid") + " AND " + 
						  "[member_sid]=" + _db.CreateSqlParameterName("Member_sid");
	
		IDbCommand command = CreateDeleteCommand(whereSql);
	
		AddParameter(command, "Parent_group_sid", parent_group_sid);
		AddParameter(command, "Member_sid", member_sid);
	
		return (command.ExecuteNonQuery() > 0);
	}

	/// <summary>
	/// Deletes the rows matching whereSql and returns the count the command reports. A null or
	/// empty whereSql removes every row in the table.
	/// </summary>
	public int Delete(string whereSql)
	{
		IDbCommand command = CreateDeleteCommand(whereSql);
		return command.ExecuteNonQuery();
	}

	protected virtual IDbCommand CreateDeleteCommand(string whereSql)
	{
	    string commandText = "DELETE FROM [dbo].[tbl_gss_group_membership]";
	
		if(whereSql != null && whereSql.Length > 0) commandText += " WHERE " + whereSql;
	
		return _db.CreateCommand(commandText);
	}

	/// <summary>
	/// Empty text makes CreateDeleteCommand emit DELETE with no WHERE clause.
	/// </summary>
	public int DeleteAll()
	{
		return Delete("");
	}
	#endregion

	#region MapRecords()

	/// <summary>
	/// The reader is closed when this returns, after all rows have been copied into objects.
	/// </summary>
	protected tbl_gss_group_membershipRow[] MapRecords(IDbCommand command)
	{
		using (IDataReader reader = _db.ExecuteReader(command))
		{
			return MapRecords(reader);
		}
	}

	/// <summary>
	/// count -1 means no total is wanted. With length int.MaxValue, reading still runs to the end.
	/// </summary>
	protected tbl_gss_group_membershipRow[] MapRecords(IDataReader reader)
	{
	    int count = -1;
	
		return MapRecords(reader, 0, int.MaxValue, ref count);
	}

	/// <summary>
	/// Column positions are looked up by name once, so the query must return parent_group_sid,
	/// member_sid and last_update. currentIndex starts at -startIndex and rises by one per row, and
	/// a row is kept while currentIndex lies in 1..length. Example: startIndex 2 and length 3 over
	/// ten rows keep rows three to five. With totalRecordCount 0 the loop reads on to the end,
	/// currentIndex reaches 8, and the total becomes 8 + 2 = 10. Any other input value stops the
	/// loop after row five and comes back as -1.
	/// </summary>
	protected virtual tbl_gss_group_membershipRow[] MapRecords(
		IDataReader reader,
		int startIndex,
		int length, 
		ref int totalRecordCount)
	{
		if(0 > startIndex)		throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
		if(0 > length)			throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
	
		int parent_group_sidColumnIndex = reader.GetOrdinal(Parent_group_sidColumnName);
		int member_sidColumnIndex = reader.GetOrdinal(Member_sidColumnName);
		int last_updateColumnIndex = reader.GetOrdinal(Last_updateColumnName);

		ArrayList recordList = new ArrayList();
		int currentIndex = -startIndex;
		
		while (reader.Read())
		{
			currentIndex++;
	
			if(0 < currentIndex && currentIndex <= length)
			{
				tbl_gss_group_membershipRow record = new tbl_gss_group_membershipRow();
		
				recordList.Add(record);
		
				record.Parent_group_sid = Convert.ToString(reader.GetValue(parent_group_sidColumnIndex));
				record.Member_sid = Convert.ToString(reader.GetValue(member_sidColumnIndex));
				// A NULL last_update leaves Last_update unassigned on the new record.
				if(!reader.IsDBNull(last_updateColumnIndex)) record.Last_update = Convert.ToDateTime(reader.GetValue(last_updateColumnIndex));
		
				// Stops early only when no total is wanted; otherwise the remaining rows are read
				// just to be counted.
				if(currentIndex == length && totalRecordCount != 0) break;
			}
		}
	
		totalRecordCount = (totalRecordCount == 0 ? currentIndex + startIndex : -1);
		// No matches give an empty array, not null.
		return (tbl_gss_group_membershipRow[]) recordList.ToArray(typeof(tbl_gss_group_membershipRow));
	}

	#endregion

	#region MapRecordsToDataTable()

	protected DataTable MapRecordsToDataTable(IDbCommand command)
	{
		using (IDataReader reader = _db.ExecuteReader(command))
		{
			return MapRecordsToDataTable(reader);
		}
	}

	/// <summary>
	/// Passes count 0, so the reader is always read to the end; the total is computed but not
	/// returned.
	/// </summary>
	protected DataTable MapRecordsToDataTable(IDataReader reader)
	{
	    int count = 0;
	
		return MapRecordsToDataTable(reader, 0, int.MaxValue, ref count);
	}

	/// <summary>
	/// Uses the same paging window and count rules as MapRecords, but copies values by position
	/// with GetValues. The reader's columns must therefore line up with parent_group_sid,
	/// member_sid and last_update as built by CreateDataTable. BeginLoadData suspends
	/// notifications, index upkeep and constraint checks until EndLoadData.
	/// </summary>
	protected virtual DataTable MapRecordsToDataTable(
		IDataReader reader,
		int startIndex,
		int length, 
		ref int totalRecordCount)
	{
		if(0 > startIndex)		throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
		if(0 > length)			throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
	
		int fieldCount = reader.FieldCount;
		int currentIndex = -startIndex;
		DataTable table = CreateDataTable();
		table.BeginLoadData();
		object[] values = new object[fieldCount];
		while (reader.Read())
		{
			currentIndex++;
			if(0 < currentIndex && currentIndex <= length)
			{
				reader.GetValues(values);
				// Loading with acceptChanges true leaves each row Unchanged, so a later
				// Update(DataTable) sends only the edits made after loading.
				table.LoadDataRow(values, true);
	
				if(currentIndex == length && totalRecordCount != 0) break;
			}
		}
		table.EndLoadData();
	
		totalRecordCount = (totalRecordCount == 0 ? currentIndex + startIndex : -1);
		return table;
	}

	/// <summary>
	/// Copies the row's current values by column name. A null cell leaves the matching property
	/// unset, and a cast throws if a cell holds another type.
	/// </summary>
	protected virtual tbl_gss_group_membershipRow MapRow(DataRow row)
	{
		tbl_gss_group_membershipRow mappedObject = new tbl_gss_group_membershipRow();
		DataTable dataTable = row.Table;
		DataColumn dataColumn;

		dataColumn = dataTable.Columns["Parent_group_sid"];
		if(!row.IsNull(dataColumn)) mappedObject.Parent_group_sid = (string) row[dataColumn];
		dataColumn = dataTable.Columns["Member_sid"];
		if(!row.IsNull(dataColumn)) mappedObject.Member_sid = (string) row[dataColumn];
		dataColumn = dataTable.Columns["Last_update"];
		if(!row.IsNull(dataColumn)) mappedObject.Last_update = (DateTime) row[dataColumn];

		return mappedObject;
	}

	#endregion

	#region CreateDataTable()

	/// <summary>
	/// Column names use property casing, while each Caption holds the database column name from the
	/// constants below. Both sid columns are limited to 128 characters and reject nulls;
	/// Last_update accepts nulls.
	/// </summary>
	protected virtual DataTable CreateDataTable()
	{
	    DataTable table = new DataTable();
	
		table.TableName = "tbl_gss_group_membership";

		DataColumn column;
	
		column = table.Columns.Add("Parent_group_sid", typeof(string));
		column.Caption = Parent_group_sidColumnName;
		column.MaxLength = 128;
		column.AllowDBNull = false;
	
		column = table.Columns.Add("Member_sid", typeof(string));
		column.Caption = Member_sidColumnName;
		column.MaxLength = 128;
		column.AllowDBNull = false;
	
		column = table.Columns.Add("Last_update", typeof(DateTime));
		column.Caption = Last_updateColumnName;
	
	    return table;
	}

	#endregion

	#region AddParameter()

	/// <summary>
	/// Maps each known parameter name to its DbType before handing it to the database object. Any
	/// new column needs a case here, or the call throws ArgumentException.
	/// </summary>
	protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
	{
		switch (paramName)
		{
			case "Parent_group_sid":	return _db.AddParameter(cmd, paramName, DbType.String, value);
			case "Member_sid":	return _db.AddParameter(cmd, paramName, DbType.String, value);
			case "Last_update":	return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
			default:
				throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		}
	}

	#endregion

	#region Public Constants

	/// <summary>
	/// Database column names, used by MapRecords to find reader ordinals and by CreateDataTable as
	/// captions.
	/// </summary>
	public const string Parent_group_sidColumnName = "parent_group_sid";
	public const string Member_sidColumnName = "member_sid";
	public const string Last_updateColumnName = "last_update";

	#endregion

	#region Private Members

	/// <summary>
	/// Assigned once by the constructor and used for every command this class builds.
	/// </summary>
	private TfsIntegration _db;

	#endregion
} // tbl_gss_group_membershipCollection_Base


#endregion



} // end namespace
