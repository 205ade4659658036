/*
 * Maps the Project_Properties table, keyed by project id, name and TransactionID, to
 * Project_PropertiesRow objects and DataTables through stored procedures run via the TFSDB held in
 * _db. Reads build a command, execute it into a reader and map it through MapRecords or
 * MapRecordsToDataTable, which share one skip-and-take loop. Paged reads then take the total count
 * from an InputOutput rows parameter once the reader is closed. Update(DataTable) pushes a table's
 * pending row changes back by calling Insert, DeleteByPrimaryKey or Update for each changed row,
 * then optionally accepts them. All writes pass their values through AddParameter, which fixes the
 * DbType for each column name.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Collections;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// Value lies outside the three-part key, so besides insert and delete this class can update a
	/// row in place, save it, and apply a DataTable's changes.
	/// </summary>
	public abstract class Project_PropertiesCollection_Base
	{
		/// <summary>
		/// Database column names used by MapRecords; the DataTable uses PascalCase names and keeps
		/// these only as captions.
		/// </summary>
		public const string Project_idColumnName = "project_id";
		public const string NameColumnName = "name";
		public const string ValueColumnName = "value";
		public const string TransactionIDColumnName = "TransactionID";

		private TFSDB _db;

		public Project_PropertiesCollection_Base(TFSDB db)
		{
			_db = db;
		}

		protected TFSDB Database
		{
			get { return _db; }
		}

		public virtual Project_PropertiesRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		protected virtual IDbCommand CreateGetAllCommand()
		{
			return _db.CreateCommand("dbo._Project_Properties_GetAll", true);
		}

		/// <summary>
		/// Requests a one-row page from index 0 and returns its row, or null when the filter
		/// matches nothing.
		/// </summary>
		public Project_PropertiesRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			Project_PropertiesRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return 0 == rows.Length ? null : rows[0];
		}

		public Project_PropertiesRow[] GetAsArray(string whereSql, string orderBySql)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// The procedure pages on the server, so everything the reader returns is mapped. The total
		/// match count is read from the rows parameter after Close, because output values are only
		/// available once the result set is closed.
		/// </summary>
		public virtual Project_PropertiesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand command = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				Project_PropertiesRow[] rows = MapRecords(reader);
				reader.Close();
				SqlParameter rowsParameter = (SqlParameter)command.Parameters["@rows"];
				totalRecordCount = (int)rowsParameter.Value;
				return rows;
			}
		}

		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand command = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				DataTable table = MapRecordsToDataTable(reader);
				reader.Close();
				SqlParameter rowsParameter = (SqlParameter)command.Parameters["@rows"];
				totalRecordCount = (int)rowsParameter.Value;
				return table;
			}
		}

		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			IDbCommand command = _db.CreateCommand("dbo._Project_Properties_GetAdHoc", true);
			_db.AddParameter(command, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(command, "orderby", DbType.AnsiString, orderBySql);
			return command;
		}

		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql, int startIndex, int length)
		{
			IDbCommand command = _db.CreateCommand("dbo._Project_Properties_GetPageAdHoc", true);
			_db.AddParameter(command, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(command, "orderby", DbType.AnsiString, orderBySql);
			// The zero-based startIndex becomes one-based for the procedure, so 0 is sent as 1.
			_db.AddParameter(command, "startIndex", DbType.Int32, startIndex + 1);
			_db.AddParameter(command, "length", DbType.Int32, length);
			// Starts at -1 and is InputOutput so the procedure can hand back the total number of
			// matches.
			IDbDataParameter rowsParameter = _db.AddParameter(command, "rows", DbType.Int32, -1);
			rowsParameter.Direction = ParameterDirection.InputOutput;
			return command;
		}

		/// <summary>
		/// Key lookup on project id, name and TransactionID; returns null when nothing matches.
		/// </summary>
		public virtual Project_PropertiesRow GetByPrimaryKey(Guid project_id, string name, int transactionID)
		{
			IDbCommand command = _db.CreateCommand("dbo._Project_Properties_GetByPrimaryKey", true);
			AddParameter(command, "Project_id", project_id);
			AddParameter(command, "Name", name);
			AddParameter(command, TransactionIDColumnName, transactionID);
			Project_PropertiesRow[] rows = MapRecords(command);
			return 0 == rows.Length ? null : rows[0];
		}

		public virtual void Insert(Project_PropertiesRow value)
		{
			IDbCommand command = _db.CreateCommand("dbo._Project_Properties_Insert", true);
			AddParameter(command, "Project_id", value.Project_id);
			AddParameter(command, "Name", value.Name);
			AddParameter(command, "Value", value.Value);
			AddParameter(command, TransactionIDColumnName, value.TransactionID);
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Sets Value on the row matching the three key values; returns true when a row was
		/// affected and false when the key matched nothing.
		/// </summary>
		public virtual bool Update(Project_PropertiesRow value)
		{
			IDbCommand command = _db.CreateCommand("dbo._Project_Properties_Update", true);
			AddParameter(command, "Value", value.Value);
			AddParameter(command, "Project_id", value.Project_id);
			AddParameter(command, "Name", value.Name);
			AddParameter(command, TransactionIDColumnName, value.TransactionID);
			return 0 != command.ExecuteNonQuery();
		}

		/// <summary>
		/// Sends the same four values as Update, but to the Save procedure, and ignores the
		/// affected-row count.
		/// </summary>
		public virtual void Save(Project_PropertiesRow value)
		{
			IDbCommand command = _db.CreateCommand("dbo._Project_Properties_Save", true);
			AddParameter(command, "Value", value.Value);
			AddParameter(command, "Project_id", value.Project_id);
			AddParameter(command, "Name", value.Name);
			AddParameter(command, TransactionIDColumnName, value.TransactionID);
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Applies the table's pending changes and then accepts each sent row.
		/// </summary>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Sends each Added, Deleted or Modified row to the database and, when acceptChanges is
		/// true, accepts it so the table matches what was written. Rows in any other state fall
		/// through the switch untouched. If a call throws, the loop stops and rows not yet reached
		/// keep their states.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Walks backwards because accepting a Deleted row removes it from Rows; going downward
			// keeps the indexes of rows still to visit valid. Example: with 3 rows, removing the
			// one at index 2 leaves indexes 0 and 1 in place.
			for (int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;

					case DataRowState.Deleted:
						// A Deleted row's values can't be read, so RejectChanges restores them
						// long enough to read the key.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((Guid)row["Project_id"], (string)row["Name"], (int)row[TransactionIDColumnName]);
						}
						finally
						{
							// Runs even if the delete throws, so the row goes back to Deleted
							// instead of staying restored.
							row.Delete();
						}
						if (acceptChanges)
							row.AcceptChanges();
						break;

					case DataRowState.Modified:
						// MapRow reads the row's current values, and Update locates the database
						// row by the key among them.
						Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}

		public bool Delete(Project_PropertiesRow value)
		{
			return DeleteByPrimaryKey(value.Project_id, value.Name, value.TransactionID);
		}

		public virtual bool DeleteByPrimaryKey(Guid project_id, string name, int transactionID)
		{
			IDbCommand command = _db.CreateCommand("dbo._Project_Properties_DeleteByPrimaryKey", true);
			AddParameter(command, "Project_id", project_id);
			AddParameter(command, "Name", name);
			AddParameter(command, TransactionIDColumnName, transactionID);
			// Any positive affected-row count means the key matched.
			return 0 < command.ExecuteNonQuery();
		}

		/// <summary>
		/// Deletes every row the where fragment matches and returns how many were removed.
		/// </summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			IDbCommand command = _db.CreateCommand("dbo._Project_Properties_DeleteAdHoc", true);
			_db.AddParameter(command, "where", DbType.AnsiString, whereSql);
			return command;
		}

		public int DeleteAll()
		{
			return _db.CreateCommand("dbo._Project_Properties_DeleteAll", true).ExecuteNonQuery();
		}

		protected Project_PropertiesRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		protected Project_PropertiesRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// totalRecordCount of 0 on entry means read to the end and write back the number of rows
		/// read; any other value allows stopping after the last kept row and writes back -1.
		/// </summary>
		protected virtual Project_PropertiesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int project_idColumnIndex = reader.GetOrdinal(Project_idColumnName);
			int nameColumnIndex = reader.GetOrdinal(NameColumnName);
			int valueColumnIndex = reader.GetOrdinal(ValueColumnName);
			int transactionIDColumnIndex = reader.GetOrdinal(TransactionIDColumnName);

			ArrayList recordList = new ArrayList();
			// Example: startIndex 1, length 2 over 4 rows keeps the 2nd and 3rd rows; when
			// counting, ri ends at 3 and the total written back is 3 + 1 = 4.
			int ri = -startIndex;
			while (reader.Read())
			{
				ri++;
				if (ri > 0 && ri <= length)
				{
					Project_PropertiesRow record = new Project_PropertiesRow();
					recordList.Add(record);

					// GetGuid reads the id as a typed value and throws on NULL; Convert.ToString
					// turns a NULL name into an empty string.
					record.Project_id = reader.GetGuid(project_idColumnIndex);
					record.Name = Convert.ToString(reader.GetValue(nameColumnIndex));
					// Value is the only column the schema lets be null, so a NULL leaves it unset
					// on the new row instead of turning into an empty string.
					if (!reader.IsDBNull(valueColumnIndex))
						record.Value = Convert.ToString(reader.GetValue(valueColumnIndex));
					record.TransactionID = Convert.ToInt32(reader.GetValue(transactionIDColumnIndex));

					// Stopping early is allowed only when no total is requested, since counting
					// needs every row read.
					if (ri == length && 0 != totalRecordCount)
						break;
				}
			}

			totalRecordCount = 0 == totalRecordCount ? ri + startIndex : -1;
			return (Project_PropertiesRow[])recordList.ToArray(typeof(Project_PropertiesRow));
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
			// 0 makes the mapper read every row and count them; the count is not used.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Copies rows by position into the table from CreateDataTable, so the reader's column
		/// order must match that schema's order.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int columnCount = reader.FieldCount;
			int ri = -startIndex;

			DataTable dataTable = CreateDataTable();
			// Constraint checks are suspended until EndLoadData, which throws ConstraintException
			// if, for example, a non-nullable column got a null.
			dataTable.BeginLoadData();
			object[] values = new object[columnCount];

			while (reader.Read())
			{
				ri++;
				if (ri > 0 && ri <= length)
				{
					reader.GetValues(values);
					// Rows load as Unchanged, so passing an unedited loaded table to
					// Update(DataTable) sends nothing.
					dataTable.LoadDataRow(values, true);

					if (ri == length && 0 != totalRecordCount)
						break;
				}
			}
			dataTable.EndLoadData();

			totalRecordCount = 0 == totalRecordCount ? ri + startIndex : -1;
			return dataTable;
		}

		/// <summary>
		/// Used by Update(DataTable) for Added and Modified rows. It reads cells by PascalCase
		/// column name, and a null cell leaves that member as the new object set it.
		/// </summary>
		protected virtual Project_PropertiesRow MapRow(DataRow row)
		{
			Project_PropertiesRow mappedObject = new Project_PropertiesRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns["Project_id"];
			if (!row.IsNull(dataColumn))
				mappedObject.Project_id = (Guid)row[dataColumn];
			dataColumn = dataTable.Columns["Name"];
			if (!row.IsNull(dataColumn))
				mappedObject.Name = (string)row[dataColumn];
			dataColumn = dataTable.Columns["Value"];
			if (!row.IsNull(dataColumn))
				mappedObject.Value = (string)row[dataColumn];
			dataColumn = dataTable.Columns[TransactionIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.TransactionID = (int)row[dataColumn];
			return mappedObject;
		}

		/// <summary>
		/// Column order here must match the reader's order for MapRecordsToDataTable; Value is the
		/// one column left nullable.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			dataTable.TableName = "Project_Properties";
			DataColumn dataColumn;
			dataColumn = dataTable.Columns.Add("Project_id", typeof(Guid));
			dataColumn.Caption = Project_idColumnName;
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add("Name", typeof(string));
			dataColumn.Caption = NameColumnName;
			dataColumn.MaxLength = 256;
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add("Value", typeof(string));
			dataColumn.Caption = ValueColumnName;
			dataColumn.MaxLength = 1073741823;
			dataColumn = dataTable.Columns.Add(TransactionIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			return dataTable;
		}

		/// <summary>
		/// Guid for Project_id, String for Name and Value, Int32 for TransactionID; any other name,
		/// including the lowercase database names, throws ArgumentException.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter parameter;
			switch (paramName)
			{
				case "Project_id":
					parameter = _db.AddParameter(cmd, paramName, DbType.Guid, value);
					break;

				case "Name":
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;

				case "Value":
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;

				case TransactionIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return parameter;
		}
	}
}
