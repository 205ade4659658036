/*
 * Reads and writes rows of [dbo].[tbl_security_updatelock], a table keyed by an int level column
 * with a nullable lastupdate time, through the TfsIntegration object passed to the constructor.
 * CreateGetCommand and CreateDeleteCommand turn optional WHERE and ORDER BY text into commands.
 * MapRecords turns reader rows into tbl_security_updatelockRow objects, and MapRecordsToDataTable
 * fills a DataTable built by CreateDataTable. Values go in as named parameters typed by
 * AddParameter, and Update(DataTable) replays pending table changes as Insert, DeleteByPrimaryKey
 * and Update calls.
 */
using System;
using System.Collections;
using System.Data;
using System.Security.Cryptography;
using PelteMex.Data.IntegrationDB;

namespace PelteMex.Data.IntegrationDB
{
	#region tbl_security_updatelockCollection_Base

	[Serializable]
	public abstract class tbl_security_updatelockCollection_Base
	{
	#region Constructors

		public tbl_security_updatelockCollection_Base(TfsIntegration db)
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

		/// <summary>
		/// Loads the whole table into row objects.
		/// </summary>
		public virtual tbl_security_updatelockRow[] GetAll()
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

	#region GetRow()

	/// <summary>
	/// Requests a window of one row from index 0 with count -1, so reading stops after the first
	/// match. Returns null when nothing matches.
	/// </summary>
	public tbl_security_updatelockRow GetRow(string whereSql)
	{
	    int count = -1;
	    tbl_security_updatelockRow[] rows = GetAsArray(whereSql, null, 0, 1, ref count);
		return rows.Length > 0 ? rows[0] : null;
	}

	#endregion

	#region GetAsArray()

	public tbl_security_updatelockRow[] GetAsArray(
		string whereSql,
		string orderBySql)
	{
	    int count = -1;
	
		return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref count);
	}

	/// <summary>
	/// startIndex and length pick a window of the results. Pass totalRecordCount 0 to receive the
	/// number of matching rows; any other value comes back as -1. The reader is disposed after
	/// mapping.
	/// </summary>
	public virtual tbl_security_updatelockRow[] GetAsArray(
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
	/// Null or empty clauses are dropped. For example, whereSql "[level]=3" and orderBySql
	/// "[lastupdate]" give SELECT * FROM [dbo].[tbl_security_updatelock] WHERE [level]=3 ORDER BY
	/// [lastupdate].
	/// </summary>
	protected virtual IDbCommand CreateGetCommand(
		string whereSql,
		string orderBySql)
	{
	    string commandText = "SELECT * FROM [dbo].[tbl_security_updatelock]";
	
		if(whereSql != null && whereSql.Length > 0) commandText += " WHERE " + whereSql;
		if(orderBySql != null && orderBySql.Length > 0) commandText += " ORDER BY " + orderBySql;
	
		return _db.CreateCommand(commandText);
	}

	#endregion

	#region GetByPrimaryKey()

	/// <summary>
	/// Matches on level alone and returns the first row found, or null.
	/// </summary>
	public virtual tbl_security_updatelockRow GetByPrimaryKey(int level)
	{
		string whereSql = "[level]=" + _db.CreateSqlParameterName("Level");
	
		IDbCommand command = CreateGetCommand(whereSql, null);
	
		AddParameter(command, "Level", level);

		tbl_security_updatelockRow[] rows = MapRecords(command);
		return rows.Length > 0 ? rows[0] : null;
	}

	#endregion

	#region Insert()

	/// <summary>
	/// A row with IsLastupdateNull set stores DBNull in lastupdate.
	/// </summary>
	public virtual void Insert(tbl_security_updatelockRow value)
	{
		string commandText = "INSERT INTO [dbo].[tbl_security_updatelock] ([level], [lastupdate]) VALUES (" + _db.CreateSqlParameterName("Level") + ", " + _db.CreateSqlParameterName("Lastupdate") + ")";
	
		IDbCommand command = _db.CreateCommand(commandText);
	
		AddParameter(command, "Level", value.Level);
		AddParameter(command, "Lastupdate", value.IsLastupdateNull ? DBNull.Value : (object) value.Lastupdate);
		command.ExecuteNonQuery();
	}

	#endregion

	#region Update()
	/// <summary>
	/// Only lastupdate changes; level picks the row. Returns false when the statement reports no
	/// affected rows.
	/// </summary>
	public virtual bool Update(tbl_security_updatelockRow value)
	{
		string commandText = "UPDATE [dbo].[tbl_security_updatelock] SET [lastupdate]=" + _db.CreateSqlParameterName("Lastupdate") + " WHERE [level]=" + _db.CreateSqlParameterName("Level");

		IDbCommand command = _db.CreateCommand(commandText);

		AddParameter(command, "Lastupdate", value.IsLastupdateNull ? DBNull.Value : (object) value.Lastupdate);
		AddParameter(command, "Level", value.Level);
		return (command.ExecuteNonQuery() != 0);
	}

	public void Update(DataTable table)
	{
		Update(table, true);
	}

	/// <summary>
	/// Loops backwards because AcceptChanges on a deleted row removes it from table.Rows, and a
	/// forward loop would then skip the next row. Rows in other states are ignored. If a database
	/// call throws, rows already handled stay accepted and the rest stay pending.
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
				    Insert(MapRow(row));

				    if (acceptChanges) row.AcceptChanges();
					break;
				}
				case DataRowState.Deleted:
				{
					// A deleted row exposes no current values, so the deletion is undone to read
					// Level. It is redone in finally, so the row stays marked deleted even when
					// the database call throws.
					row.RejectChanges();
				    try
				    {
						// The cast needs the Level cell to hold an int, which CreateDataTable's
						// column type gives.
						DeleteByPrimaryKey((int) row["Level"]);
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

	public bool Delete(tbl_security_updatelockRow value)
	{
		return DeleteByPrimaryKey(value.Level);
	}

	/// <summary>
	/// Returns true if at least one row was removed.
	/// </summary>
	public virtual bool DeleteByPrimaryKey(int level)
	{
		string whereSql = "[level]=" + _db.CreateSqlParameterName("Level");
	
		IDbCommand command = CreateDeleteCommand(whereSql);
	
		AddParameter(command, "Level", level);
	
		return (command.ExecuteNonQuery() > 0);
	}

	/// <summary>
	/// A null or empty whereSql deletes the whole table. Returns the affected row count the command
	/// reports.
	/// </summary>
	public int Delete(string whereSql)
	{
		IDbCommand command = CreateDeleteCommand(whereSql);
		return command.ExecuteNonQuery();
	}

	protected virtual IDbCommand CreateDeleteCommand(string whereSql)
	{
	    string commandText = "DELETE FROM [dbo].[tbl_security_updatelock]";
	
		if(whereSql != null && whereSql.Length > 0) commandText += " WHERE " + whereSql;
	
		return _db.CreateCommand(commandText);
	}

	/// <summary>
	/// Relies on the empty string dropping the WHERE clause.
	/// </summary>
	public int DeleteAll()
	{
		return Delete("");
	}
	#endregion

	#region MapRecords()

	protected tbl_security_updatelockRow[] MapRecords(IDbCommand command)
	{
		using (IDataReader reader = _db.ExecuteReader(command))
		{
			return MapRecords(reader);
		}
	}

	protected tbl_security_updatelockRow[] MapRecords(IDataReader reader)
	{
	    int count = -1;
	
		return MapRecords(reader, 0, int.MaxValue, ref count);
	}

	/// <summary>
	/// Column positions are found by name once, so the query must return level and lastupdate.
	/// currentIndex starts at -startIndex, and a row is kept while currentIndex lies in 1..length.
	/// Example: startIndex 0 and length 1 over three rows keep the first. With totalRecordCount -1
	/// the loop breaks there and the count comes back as -1. With 0 it reads all three rows and
	/// returns 3 + 0 = 3.
	/// </summary>
	protected virtual tbl_security_updatelockRow[] MapRecords(
		IDataReader reader,
		int startIndex,
		int length, 
		ref int totalRecordCount)
	{
		if(0 > startIndex)		throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
		if(0 > length)			throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
	
		int levelColumnIndex = reader.GetOrdinal(LevelColumnName);
		int lastupdateColumnIndex = reader.GetOrdinal(LastupdateColumnName);

		ArrayList recordList = new ArrayList();
		int currentIndex = -startIndex;
		
		while (reader.Read())
		{
			currentIndex++;
	
			if(0 < currentIndex && currentIndex <= length)
			{
				tbl_security_updatelockRow record = new tbl_security_updatelockRow();
		
				recordList.Add(record);
		
				record.Level = Convert.ToInt32(reader.GetValue(levelColumnIndex));
				// A NULL lastupdate leaves Lastupdate unassigned on the new record.
				if(!reader.IsDBNull(lastupdateColumnIndex)) record.Lastupdate = Convert.ToDateTime(reader.GetValue(lastupdateColumnIndex));
		
				if(currentIndex == length && totalRecordCount != 0) break;
			}
		}
	
		totalRecordCount = (totalRecordCount == 0 ? currentIndex + startIndex : -1);
		// An empty result gives an empty array rather than null.
		return (tbl_security_updatelockRow[]) recordList.ToArray(typeof(tbl_security_updatelockRow));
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
	/// Passes count 0, so the reader is read to the end; the total is computed but not returned.
	/// </summary>
	protected DataTable MapRecordsToDataTable(IDataReader reader)
	{
	    int count = 0;
	
		return MapRecordsToDataTable(reader, 0, int.MaxValue, ref count);
	}

	/// <summary>
	/// Copies values by position with GetValues, so the reader's columns must line up with Level
	/// and then Lastupdate, as built by CreateDataTable. BeginLoadData suspends notifications and
	/// constraint checks until EndLoadData.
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
				// Loading with acceptChanges true leaves rows Unchanged, so Update(DataTable)
				// later sends only the edits made after loading.
				table.LoadDataRow(values, true);
	
				if(currentIndex == length && totalRecordCount != 0) break;
			}
		}
		table.EndLoadData();
	
		totalRecordCount = (totalRecordCount == 0 ? currentIndex + startIndex : -1);
		return table;
	}

	/// <summary>
	/// A null cell leaves the property unset; a cast throws if a cell holds another type.
	/// </summary>
	protected virtual tbl_security_updatelockRow MapRow(DataRow row)
	{
		tbl_security_updatelockRow mappedObject = new tbl_security_updatelockRow();
		DataTable dataTable = row.Table;
		DataColumn dataColumn;

		dataColumn = dataTable.Columns["Level"];
		if(!row.IsNull(dataColumn)) mappedObject.Level = (int) row[dataColumn];
		dataColumn = dataTable.Columns["Lastupdate"];
		if(!row.IsNull(dataColumn)) mappedObject.Lastupdate = (DateTime) row[dataColumn];

		return mappedObject;
	}

	#endregion

	#region CreateDataTable()

	/// <summary>
	/// Column names follow property casing, and captions carry the database names. Level rejects
	/// nulls, while Lastupdate accepts them.
	/// </summary>
	protected virtual DataTable CreateDataTable()
	{
	    DataTable table = new DataTable();
	
		table.TableName = "tbl_security_updatelock";

		DataColumn column;
	
		column = table.Columns.Add("Level", typeof(int));
		column.Caption = LevelColumnName;
		column.AllowDBNull = false;
	
		column = table.Columns.Add("Lastupdate", typeof(DateTime));
		column.Caption = LastupdateColumnName;
	
	    return table;
	}

	#endregion

	#region AddParameter()

	/// <summary>
	/// Only Level and Lastupdate are known; any other name throws ArgumentException, so a new
	/// parameter needs a case here.
	/// </summary>
	protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
	{
		switch (paramName)
		{
			case "Level":	return _db.AddParameter(cmd, paramName, DbType.Int32, value);
			case "Lastupdate":	return _db.AddParameter(cmd, paramName, DbType.DateTime, value);
			default:
				throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		}
	}

	#endregion

	#region Public Constants

	/// <summary>
	/// Database column names, used to find reader ordinals and as DataTable captions.
	/// </summary>
	public const string LevelColumnName = "level";
	public const string LastupdateColumnName = "lastupdate";

	#endregion

	#region Private Members

	/// <summary>
	/// Assigned once in the constructor; every command goes through it.
	/// </summary>
	private TfsIntegration _db;

	#endregion
} // tbl_security_updatelockCollection_Base


#endregion



} // end namespace
