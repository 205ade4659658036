using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Encapsulates access to the 'dbo.tbl_security_objects' table.
	/// </summary>
	[Serializable()]
	public abstract class tbl_security_objectsCollection_Base
	{
		public const string OidColumnName = "oid";
		public const string Object_idColumnName = "object_id";
		public const string Oid_hashColumnName = "oid_hash";
		public const string Class_idColumnName = "class_id";
		public const string PidColumnName = "pid";
		public const string InheritsColumnName = "inherits";
		
		private TfsIntegration _db;
		
		public tbl_security_objectsCollection_Base(TfsIntegration db)
		{
			_db = db;
		}
		protected TfsIntegration Database
		{
			get { return _db; }
		}
		
		/// <summary>
		/// Gets all rows from the tbl_security_objects table.
		/// </summary>
		public virtual tbl_security_objectsRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}
		
		/// <summary>
		/// Gets all rows from the tbl_security_objects table.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}
		
		/// <summary>
		/// Creates a command for selecting all rows from the tbl_security_objects table.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}
		
		/// <summary>
		/// Gets a row from the tbl_security_objects table using the supplied SQL expression.
		/// </summary>
		public tbl_security_objectsRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			tbl_security_objectsRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (rows.Length > 0)
			{
				return rows[0];
			}
			
			return null;
		}

		/// <summary>
		/// Gets a array of rows from the tbl_security_objects table using the supplied SQL expression.
		/// </summary>
		public tbl_security_objectsRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Gets a array of rows from the tbl_security_objects table using the supplied SQL expression.
		/// </summary>
		public virtual tbl_security_objectsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed when this block exits, so all mapping must finish inside it.
			using (IDataReader rdr = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(rdr, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>
		/// Gets a DataTable with rows from the tbl_security_objects table using the supplied SQL expression.
		/// </summary>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
		/// <summary>
		/// Gets a DataTable with rows from the tbl_security_objects table using the supplied SQL expression.
		/// </summary>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader rdr = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(rdr, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>
		/// Creates a command for selecting rows from the tbl_security_objects table using the supplied SQL expression.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// whereSql and orderBySql are joined into the statement as given; only the key lookups
			// and row writes pass their values as parameters.
			string delimitedColumnList = "SELECT * FROM [dbo].[tbl_security_objects]";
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
		/// Gets a row from the tbl_security_objects table using the specified primary key value.
		/// </summary>
		public virtual tbl_security_objectsRow GetByPrimaryKey(int oid)
		{
			string whereSql = "[oid]=" + _db.CreateSqlParameterName("Oid");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "Oid", oid);
			tbl_security_objectsRow[] rows = MapRecords(cmd);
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
		/// Inserts a tbl_security_objectsRow instance.
		/// </summary>
		public virtual void Insert(tbl_security_objectsRow value)
		{
			string delimitedColumnList;
			// SELECT @@IDENTITY returns the last identity made in the session, which the next line
			// copies into the row's Oid.
			delimitedColumnList = "INSERT INTO [dbo].[tbl_security_objects] ([object_id], [oid_hash], [class_id], [pid], [inherits]) VALUES (" + _db.CreateSqlParameterName("Object_id") + ", " + _db.CreateSqlParameterName("Oid_hash") + ", " + _db.CreateSqlParameterName("Class_id") + ", " + _db.CreateSqlParameterName("Pid") + ", " + _db.CreateSqlParameterName("Inherits") + ");SELECT @@IDENTITY";

			IDbCommand cmd = _db.CreateCommand(delimitedColumnList);
			AddParameter(cmd, "Object_id", value.Object_id);
			AddParameter(cmd, "Oid_hash", value.IsOid_hashNull ? DBNull.Value : (object)value.Oid_hash);
			AddParameter(cmd, "Class_id", value.Class_id);
			AddParameter(cmd, "Pid", value.Pid);
			AddParameter(cmd, "Inherits", value.IsInheritsNull ? DBNull.Value : (object)value.Inherits);
			value.Oid = Convert.ToInt32(cmd.ExecuteScalar());
		}
		
		/// <summary>
		/// Updates the supplied tbl_security_objectsRow instance.
		/// </summary>
		public virtual bool Update(tbl_security_objectsRow value)
		{
			string delimitedColumnList;
			delimitedColumnList = "UPDATE [dbo].[tbl_security_objects] SET [object_id]=" + _db.CreateSqlParameterName("Object_id") + ", [oid_hash]=" + _db.CreateSqlParameterName("Oid_hash") + ", [class_id]=" + _db.CreateSqlParameterName("Class_id") + ", [pid]=" + _db.CreateSqlParameterName("Pid") + ", [inherits]=" + _db.CreateSqlParameterName("Inherits") + " WHERE [oid]=" + _db.CreateSqlParameterName("Oid");

			IDbCommand cmd = _db.CreateCommand(delimitedColumnList);
			AddParameter(cmd, "Object_id", value.Object_id);
			AddParameter(cmd, "Oid_hash", value.IsOid_hashNull ? DBNull.Value : (object)value.Oid_hash);
			AddParameter(cmd, "Class_id", value.Class_id);
			AddParameter(cmd, "Pid", value.Pid);
			AddParameter(cmd, "Inherits", value.IsInheritsNull ? DBNull.Value : (object)value.Inherits);
			AddParameter(cmd, "Oid", value.Oid);
			// True means at least one row had the given oid; false means none matched and nothing
			// changed.
			return (0 != cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// Persists a all updates, inserts, and deletes performed to the supplied DataTable to the underlying database.
		/// </summary>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Persists all updates, inserts, and deletes performed to the supplied DataTable to the underlying database.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Rows are walked from the end so that a row that leaves the collection on accept does
			// not shift the indexes still to be visited.
			for (int i = (rows.Count - 1); i >= 0; i--)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
						tbl_security_objectsRow added = MapRow(row);
						Insert(added);
						bool idReadOnly = table.Columns["Oid"].ReadOnly;
						table.Columns["Oid"].ReadOnly = false;
						row["Oid"] = added.Oid;
						table.Columns["Oid"].ReadOnly = idReadOnly;
						if (acceptChanges)
						{
							row.AcceptChanges();
						}
						break;
					case DataRowState.Deleted:
						// A deleted row's values cannot be read, so the delete is undone just long
						// enough to read Oid and is then deleted again, even if the database call
						// throws.
						row.RejectChanges();
						try
						{
							// This relies on the table's Oid column holding an int, as
							// CreateDataTable sets it up.
							DeleteByPrimaryKey((int) row["Oid"]);
						}
						finally
						{
							row.Delete();
						}
						if (acceptChanges)
						{
							row.AcceptChanges();
						}
						break;
					case DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges)
						{
							row.AcceptChanges();
						}
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Deletes a tbl_security_objectsRow instance.
		/// </summary>
		public bool Delete(tbl_security_objectsRow value)
		{
			return DeleteByPrimaryKey(value.Oid);
		}

		/// <summary>
		/// Deletes a tbl_security_objectsRow instance.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int oid)
		{
			string whereSql = "[oid]=" + _db.CreateSqlParameterName("Oid");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "Oid", oid);
			return (0 < cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// Deletes one or more rows from the tbl_security_objects table using the supplied SQL expression.
		/// </summary>
		public int Delete(string whereSql)
		{
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			return cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Creates a command for deleting rows from the tbl_security_objects table using the supplied SQL expression.
		/// </summary>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string delimitedColumnList = "DELETE FROM [dbo].[tbl_security_objects]";
			if ((whereSql != null) && (whereSql.Length > 0))
			{
				delimitedColumnList = delimitedColumnList + " WHERE " + whereSql;
			}
			return _db.CreateCommand(delimitedColumnList);
		}

		/// <summary>
		/// Deletes all rows from the tbl_security_objects table.
		/// </summary>
		public int DeleteAll()
		{
			// An empty where-expression makes CreateDeleteCommand leave out WHERE, so every row is
			// removed.
			return Delete("");
		}

		/// <summary>
		/// Executes the supplied command and maps its result to an array of tbl_security_objectsRow instances.
		/// </summary>
		protected tbl_security_objectsRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Maps the records of a data reader to an array of tbl_security_objectsRow instances.
		/// </summary>
		protected tbl_security_objectsRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps the records of a data reader to an array of tbl_security_objectsRow instances.
		/// </summary>
		protected virtual tbl_security_objectsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			int oidColumnOrdinal = reader.GetOrdinal(OidColumnName);
			int object_idColumnOrdinal = reader.GetOrdinal(Object_idColumnName);
			int oid_hashColumnOrdinal = reader.GetOrdinal(Oid_hashColumnName);
			int class_idColumnOrdinal = reader.GetOrdinal(Class_idColumnName);
			int pidColumnOrdinal = reader.GetOrdinal(PidColumnName);
			int inheritsColumnOrdinal = reader.GetOrdinal(InheritsColumnName);
			ArrayList results = new ArrayList();
			// count starts at -startIndex so the first startIndex rows are read but skipped; with
			// startIndex 2 the third row brings count to 1 and is the first one kept.
			int count = -startIndex;
			while (reader.Read())
			{
				count++;
				if ((count > 0) && (count <= length))
				{
					tbl_security_objectsRow record = new tbl_security_objectsRow();
					results.Add(record);
					record.Oid = Convert.ToInt32(reader.GetValue(oidColumnOrdinal));
					record.Object_id = Convert.ToString(reader.GetValue(object_idColumnOrdinal));
					// The oid_hash and inherits columns may be null; the row's field is left unset
					// in that case and the row reports it as null.
					if (!reader.IsDBNull(oid_hashColumnOrdinal)) {
						record.Oid_hash = Convert.ToInt32(reader.GetValue(oid_hashColumnOrdinal));
					}
					record.Class_id = Convert.ToString(reader.GetValue(class_idColumnOrdinal));
					record.Pid = Convert.ToInt32(reader.GetValue(pidColumnOrdinal));
					if (!reader.IsDBNull(inheritsColumnOrdinal)) {
						record.Inherits = Convert.ToInt32(reader.GetValue(inheritsColumnOrdinal));
					}
					// Reading stops early once the page is full, unless the caller passed
					// totalRecordCount as 0 to ask for the full count, in which case every row is
					// read.
					if ((count == length) && (totalRecordCount != 0))
					{
						break;
					}
				}
			}
			// On a count request this gives the number of rows read; with startIndex 2 and 10
			// rows, count ends at 8 and the total is 10. Otherwise the value is set to -1.
			totalRecordCount = (totalRecordCount == 0) ? count + startIndex : -1;
			return (tbl_security_objectsRow[]) results.ToArray(typeof (tbl_security_objectsRow));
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
			// A value of 0 here asks for the full count, so the reader is never cut short; the
			// count itself is thrown away.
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
					// LoadDataRow with true marks each loaded row Unchanged, so only edits made
					// afterwards are written back by Update(DataTable).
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
		/// Maps a System.Data.DataRow to a tbl_security_objectsRow instance.
		/// </summary>
		protected virtual tbl_security_objectsRow MapRow(DataRow row)
		{
			tbl_security_objectsRow mappedObject = new tbl_security_objectsRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			dataColumn = dataTable.Columns["Oid"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Oid = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns["Object_id"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Object_id = (string) row[dataColumn];
			}
			dataColumn = dataTable.Columns["Oid_hash"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Oid_hash = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns["Class_id"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Class_id = (string) row[dataColumn];
			}
			dataColumn = dataTable.Columns["Pid"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Pid = (int) row[dataColumn];
			}
			dataColumn = dataTable.Columns["Inherits"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Inherits = (int) row[dataColumn];
			}
			return mappedObject;
		}
		
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "tbl_security_objects";
			DataColumn column;
			column = table.Columns.Add("Oid", typeof (int));
			column.Caption = OidColumnName;
			column.AllowDBNull = false;
			// Oid is read-only and auto-incremented in the table because its value comes from the
			// database identity on insert.
			column.ReadOnly = true;
			column.Unique = true;
			column.AutoIncrement = true;
			column.AutoIncrementSeed = -1;
			column.AutoIncrementStep = -1;
			column = table.Columns.Add("Object_id", typeof (string));
			column.Caption = Object_idColumnName;
			column.MaxLength = 1024;
			column.AllowDBNull = false;
			column = table.Columns.Add("Oid_hash", typeof (int));
			column.Caption = Oid_hashColumnName;
			column = table.Columns.Add("Class_id", typeof (string));
			column.Caption = Class_idColumnName;
			column.MaxLength = 64;
			column.AllowDBNull = false;
			column = table.Columns.Add("Pid", typeof (int));
			column.Caption = PidColumnName;
			column.AllowDBNull = false;
			column = table.Columns.Add("Inherits", typeof (int));
			column.Caption = InheritsColumnName;
			return table;
		}

		/// <summary>
		/// Each known column name fixes the database type of its parameter; any other name throws,
		/// so new columns need a case here.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			switch (paramName)
			{
				case "Oid":
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case "Object_id":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "Oid_hash":
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case "Class_id":
					// Class_id is passed as a non-Unicode string, unlike Object_id.
					return _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
				case "Pid":
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case "Inherits":
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
	}
}
