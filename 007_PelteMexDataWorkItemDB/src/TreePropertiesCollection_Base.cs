/*
 * Reads, inserts, updates and deletes rows of [dbo].[TreeProperties] through the
 * TfsWorkItemTracking object given to the constructor, which builds commands, parameter names and
 * readers. Reads build a SELECT from optional WHERE and ORDER BY text, then map the reader either
 * to TreePropertiesRow objects or to a DataTable shaped by CreateDataTable, both with the same
 * skip-and-take paging. Writes bind typed values through AddParameter, whose switch accepts only
 * six parameter names. Update(DataTable) replays a table's pending Added, Modified and Deleted
 * rows onto the database through Insert, Update and DeleteByPrimaryKey.
 */
using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.WorkItemDB {
	public abstract class TreePropertiesCollection_Base
	{
		public const string PropIDColumnName = "PropID";
		public const string AreaIDColumnName = "AreaID";
		public const string NameColumnName = "Name";
		public const string ValueColumnName = "Value";
		public const string FDeletedColumnName = "fDeleted";
		public const string CachestampColumnName = "Cachestamp";
		
		/// <summary>
		/// Only the constructor sets this field, and every command built here uses it.
		/// </summary>
		private TfsWorkItemTracking _db;
		
		public TreePropertiesCollection_Base(TfsWorkItemTracking db)
		{
			_db = db;
		}
		
		protected TfsWorkItemTracking Database
		{
			get { return _db; }
		}

		/// <summary>
		/// Maps the whole table, with no filter and no ordering.
		/// </summary>
		public virtual TreePropertiesRow[] GetAll()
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
	
		/// <summary>
		/// Asks for at most one row: a length of 1 with totalRecordCount -1 makes the paging loop
		/// stop at the first match, and the method returns null when nothing matches. whereSql goes
		/// into the SQL text exactly as given.
		/// </summary>
		public TreePropertiesRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			TreePropertiesRow[] results = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (results.Length > 0)
				return results[0];
			else
				return null;
		}

		/// <summary>
		/// The key is bound as a parameter, named through the database object, rather than written
		/// into the SQL text; the method returns the first match or null.
		/// </summary>
		public virtual TreePropertiesRow GetByPrimaryKey(int propID)
		{
			string whereSql = "[PropID]=" + _db.CreateSqlParameterName("PropID");

			IDbCommand command = CreateGetCommand(whereSql, null);
			AddParameter(command, PropIDColumnName, propID);

			TreePropertiesRow[] results = MapRecords(command);
			if (results.Length > 0)
				return results[0];
			return null;
		}
		
		public TreePropertiesRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Skips startIndex rows and returns at most length rows. If totalRecordCount is 0 on
		/// entry, it is set to the full number of rows read; any other value comes back as -1.
		/// </summary>
		public virtual TreePropertiesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed when mapping ends, including when MapRecords throws.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}


		/// <summary>
		/// A null or empty whereSql or orderBySql adds no clause, so CreateGetCommand(null, null)
		/// selects the whole table.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string sql = "SELECT * FROM [dbo].[TreeProperties]";
			if (whereSql != null && 0 < whereSql.Length)
				sql += " WHERE " + whereSql;
			if (orderBySql != null && 0 < orderBySql.Length)
				sql += " ORDER BY " + orderBySql;

			return _db.CreateCommand(sql);
		}
		
		public virtual void Insert(TreePropertiesRow value)
		{
			// The trailing SELECT @@IDENTITY makes ExecuteScalar return the identity value that
			// this insert just generated.
			string sql = "INSERT INTO [dbo].[TreeProperties] ([AreaID], [Name], [Value], [fDeleted]) VALUES (" + _db.CreateSqlParameterName("AreaID") + ", " + _db.CreateSqlParameterName("Name") + ", " + _db.CreateSqlParameterName("Value") + ", " + _db.CreateSqlParameterName("FDeleted") + ");SELECT @@IDENTITY";
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, AreaIDColumnName, value.AreaID);
			AddParameter(cmd, NameColumnName, value.Name);
			AddParameter(cmd, ValueColumnName, value.Value);
			// The literal "FDeleted" matches the case in AddParameter's switch. FDeletedColumnName
			// is "fDeleted", and the switch compares strings case-sensitively, so passing that
			// constant would throw ArgumentException.
			AddParameter(cmd, "FDeleted", value.FDeleted);

			// Writes the newly generated key back into the caller's row object.
			value.PropID = Convert.ToInt32(cmd.ExecuteScalar());
		}
		
		public virtual bool Update(TreePropertiesRow value)
		{
			string sql = "UPDATE [dbo].[TreeProperties] SET [AreaID]=" + _db.CreateSqlParameterName("AreaID") + ", [Name]=" + _db.CreateSqlParameterName("Name") + ", [Value]=" + _db.CreateSqlParameterName("Value") + ", [fDeleted]=" + _db.CreateSqlParameterName("FDeleted") + " WHERE [PropID]=" + _db.CreateSqlParameterName("PropID");
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, AreaIDColumnName, value.AreaID);
			AddParameter(cmd, NameColumnName, value.Name);
			AddParameter(cmd, ValueColumnName, value.Value);
			AddParameter(cmd, "FDeleted", value.FDeleted);
			AddParameter(cmd, PropIDColumnName, value.PropID);

			// Returns false when no stored row has that PropID.
			int rowsAffected = cmd.ExecuteNonQuery();
			return (0 != rowsAffected);
		}

		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Rows in the Unchanged or Detached state are skipped. When acceptChanges is false, the
		/// processed rows keep their pending state, so another call would send them to the database
		/// again.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Walks backwards because AcceptChanges on a Deleted row removes it from table.Rows;
			// walking forwards would skip the row that moves into the freed index.
			for (int i=rows.Count-1; i>=0; --i)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
						TreePropertiesRow inserted = MapRow(row);
						Insert(inserted);
						// CreateDataTable makes PropID read-only, so the flag is lifted just long
						// enough to store the database key over the negative temporary one, and it
						// is restored even if the assignment throws.
						DataColumn idColumn = table.Columns[PropIDColumnName];
						bool idReadOnly = idColumn.ReadOnly;
						idColumn.ReadOnly = false;
						try
						{
							row[idColumn] = inserted.PropID;
						}
						finally
						{
							idColumn.ReadOnly = idReadOnly;
						}
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A Deleted row's current values cannot be read, so RejectChanges brings
						// them back in order to read PropID; the finally block marks the row
						// deleted again even when the database delete fails.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((int)row[PropIDColumnName]);
						}
						finally
						{
							row.Delete();
						}
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Modified:
						// MapRow reads the row's current values by column name, so every mapped
						// column must exist in the table.
						Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}

		public bool Delete(TreePropertiesRow value)
		{
			return DeleteByPrimaryKey(value.PropID);
		}

		public virtual bool DeleteByPrimaryKey(int propID)
		{
			string whereSql = "[PropID]=" + _db.CreateSqlParameterName("PropID");
			IDbCommand command = CreateDeleteCommand(whereSql);
			AddParameter(command, PropIDColumnName, propID);

			// Returns true when at least one row was removed.
			return (0 < command.ExecuteNonQuery());
		}

		/// <summary>
		/// A null or empty whereSql removes every row in the table.
		/// </summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[TreeProperties]";
			if (whereSql != null && 0 < whereSql.Length)
				sql += " WHERE " + whereSql;

			return _db.CreateCommand(sql);
		}
		
		public int DeleteAll()
		{
			// The cast selects Delete(string); a bare null would be ambiguous with
			// Delete(TreePropertiesRow).
			return Delete((string)null);
		}
		
		protected TreePropertiesRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		protected TreePropertiesRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Paging works like this: count starts at -startIndex, rises by one for each row read, and
		/// only rows with count from 1 to length are mapped. With startIndex 2 and length 3, rows
		/// one and two give count -1 and 0 and are skipped, while rows three to five are kept. When
		/// totalRecordCount is 0 on entry, the loop reads to the end instead of stopping; with 10
		/// rows it finishes at count 8, and 8 + 2 reports 10.
		/// </summary>
		protected virtual TreePropertiesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// Ordinals are looked up once, before the loop, rather than for every row.
			int PropIDColumnIndex = reader.GetOrdinal(PropIDColumnName);
			int AreaIDColumnIndex = reader.GetOrdinal(AreaIDColumnName);
			int NameColumnIndex = reader.GetOrdinal(NameColumnName);
			int ValueColumnIndex = reader.GetOrdinal(ValueColumnName);
			int FDeletedColumnIndex = reader.GetOrdinal(FDeletedColumnName);
			int CachestampColumnIndex = reader.GetOrdinal(CachestampColumnName);

			ArrayList results = new ArrayList();

			int count = -startIndex;
			while (reader.Read())
			{
				++count;
				if (count > 0 && count <= length)
				{
					TreePropertiesRow newObject = new TreePropertiesRow();
					results.Add(newObject);
					
					newObject.PropID = Convert.ToInt32(reader.GetValue(PropIDColumnIndex));
					newObject.AreaID = Convert.ToInt32(reader.GetValue(AreaIDColumnIndex));
					newObject.Name = Convert.ToString(reader.GetValue(NameColumnIndex));
					newObject.Value = Convert.ToString(reader.GetValue(ValueColumnIndex));
					newObject.FDeleted = Convert.ToBoolean(reader.GetValue(FDeletedColumnIndex));
					// Cachestamp is the only column checked for DBNull; every other column goes
					// through Convert.
					if (!reader.IsDBNull(CachestampColumnIndex))
						newObject.Cachestamp = (byte[])reader.GetValue(CachestampColumnIndex);

					if (count == length && totalRecordCount != 0)
						break;
				}
			}
			
			// Any entry value other than 0 comes back as -1.
			totalRecordCount = (totalRecordCount == 0 ? count + startIndex : -1);

			return (TreePropertiesRow[])results.ToArray(typeof(TreePropertiesRow));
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
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Uses the same startIndex, length and totalRecordCount rules as MapRecords.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			int fieldCount = reader.FieldCount;
			int count = -startIndex;

			DataTable results = CreateDataTable();
			// BeginLoadData suspends notifications, index upkeep and constraint checks until
			// EndLoadData, which then checks the constraints.
			results.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				++count;
				if (count > 0 && count <= length)
				{
					reader.GetValues(values);
					// Values are matched to columns by position, so the reader's columns must come
					// in the order that CreateDataTable adds them. Passing true marks loaded rows
					// as Unchanged, so Update(DataTable) ignores them until they are edited.
					results.LoadDataRow(values, true);
					
					if (count == length && totalRecordCount != 0)
						break;
				}
			}
			results.EndLoadData();
			
			totalRecordCount = (totalRecordCount == 0 ? count + startIndex : -1);

			return results;
		}


		/// <summary>
		/// A column holding DBNull leaves its property at the default. Other values are cast
		/// directly, so their types must match the columns defined in CreateDataTable.
		/// </summary>
		protected virtual TreePropertiesRow MapRow(DataRow row)
		{
			TreePropertiesRow mappedObject = new TreePropertiesRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			
			// PropID
			dataColumn = dataTable.Columns[PropIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.PropID = (int)row[dataColumn];

			// AreaID
			dataColumn = dataTable.Columns[AreaIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.AreaID = (int)row[dataColumn];

			// Name
			dataColumn = dataTable.Columns[NameColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Name = (string)row[dataColumn];

			// Value
			dataColumn = dataTable.Columns[ValueColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Value = (string)row[dataColumn];

			// FDeleted
			dataColumn = dataTable.Columns["FDeleted"];
			if (!row.IsNull(dataColumn))
				mappedObject.FDeleted = (bool)row[dataColumn];

			// Cachestamp
			dataColumn = dataTable.Columns[CachestampColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Cachestamp = (byte[])row[dataColumn];

			return mappedObject;
		}


		protected virtual DataTable CreateDataTable()
		{
			DataTable results = new DataTable();
			DataColumn dataColumn;

			results.TableName = "TreeProperties";

			// PropID
			dataColumn = results.Columns.Add(PropIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			dataColumn.Unique = true;
			dataColumn.AutoIncrement = true;
			dataColumn.AutoIncrementSeed = -1;
			dataColumn.AutoIncrementStep = -1;

			// AreaID
			dataColumn = results.Columns.Add(AreaIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;

			// Name
			dataColumn = results.Columns.Add(NameColumnName, typeof(string));
			dataColumn.MaxLength = 120;
			dataColumn.AllowDBNull = false;

			// Value
			dataColumn = results.Columns.Add(ValueColumnName, typeof(string));
			dataColumn.MaxLength = 1073741823;
			dataColumn.AllowDBNull = false;

			// FDeleted
			dataColumn = results.Columns.Add("FDeleted", typeof(bool));
			dataColumn.Caption = FDeletedColumnName;
			dataColumn.AllowDBNull = false;

			// Cachestamp
			dataColumn = results.Columns.Add(CachestampColumnName, typeof(byte[]));

			return results;
		}


		/// <summary>
		/// Picks the DbType from the parameter name. Each name passed in must match one of the
		/// cases exactly, or ArgumentException is thrown.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			switch (paramName)
			{
				case PropIDColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case AreaIDColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case NameColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case ValueColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "FDeleted":
					param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				case CachestampColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Binary, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}	
	}
}
