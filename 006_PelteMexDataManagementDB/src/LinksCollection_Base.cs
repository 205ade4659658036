/*
 * Maps the Links table to and from typed LinksRow objects and DataTables through stored procedures
 * run via the TFSDB object held in _db. Each read builds a command for one of four queries: all
 * rows, an ad hoc where/order-by filter, a server-side page, or a six-part key. It executes the
 * command into a reader and hands the reader to MapRecords or MapRecordsToDataTable, which share
 * the same skip-and-take loop. Paged reads map the page and then read the total match count back
 * from an InputOutput rows parameter once the reader is closed. Inserts and deletes pass their
 * values through AddParameter, whose switch fixes the DbType for each column name.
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
	/// Every column of the table is part of the six-value key used by GetByPrimaryKey and
	/// DeleteByPrimaryKey, so this class offers insert and delete but no update.
	/// </summary>
	public abstract class LinksCollection_Base
	{
		/// <summary>
		/// Database column names as the reader returns them; MapRecords looks columns up by these,
		/// while CreateDataTable and MapRow use PascalCase names and keep these only as captions.
		/// </summary>
		public const string Fk_source_registry_entry_idColumnName = "fk_source_registry_entry_id";
		public const string Source_artifact_type_nameColumnName = "source_artifact_type_name";
		public const string Link_nameColumnName = "link_name";
		public const string Sink_registry_entry_typeColumnName = "sink_registry_entry_type";
		public const string Sink_artifact_type_nameColumnName = "sink_artifact_type_name";
		public const string TransactionIDColumnName = "TransactionID";

		/// <summary>
		/// Set once by the constructor and used for every command; the class holds no other state,
		/// so separate calls don't depend on one another.
		/// </summary>
		private TFSDB _db;

		public LinksCollection_Base(TFSDB db)
		{
			_db = db;
		}

		protected TFSDB Database
		{
			get { return _db; }
		}

		public virtual LinksRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// Overridable, so a subclass can change the command that GetAll and GetAllAsDataTable both
		/// run.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return _db.CreateCommand("dbo._Links_GetAll", true);
		}

		/// <summary>
		/// Fetches a one-row page starting at index 0 with no ordering and returns null when the
		/// filter matches nothing; the total count written into totalRecordCount is dropped.
		/// </summary>
		public LinksRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			LinksRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return 0 == rows.Length ? null : rows[0];
		}

		/// <summary>
		/// Runs the unpaged ad hoc query and maps every row it returns; the using block disposes
		/// the reader even if mapping throws.
		/// </summary>
		public LinksRow[] GetAsArray(string whereSql, string orderBySql)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// The stored procedure does the paging, so the reader holds only the requested page and
		/// MapRecords(reader) maps all of it instead of skipping rows a second time.
		/// </summary>
		public virtual LinksRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand command = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				LinksRow[] rows = MapRecords(reader);
				// The reader must be closed before the rows parameter is read, since SqlClient
				// only fills in output values once the result set is closed.
				reader.Close();
				// The cast requires a SqlClient command; the value read is the total number of
				// matching rows reported by the procedure, not the page size.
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

		/// <summary>
		/// Same flow as the paged GetAsArray, but returns the page as a DataTable built by
		/// CreateDataTable.
		/// </summary>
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

		/// <summary>
		/// The where and order-by strings are SQL fragments sent to the procedure as AnsiString
		/// values.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			IDbCommand command = _db.CreateCommand("dbo._Links_GetAdHoc", true);
			_db.AddParameter(command, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(command, "orderby", DbType.AnsiString, orderBySql);
			return command;
		}

		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql, int startIndex, int length)
		{
			IDbCommand command = _db.CreateCommand("dbo._Links_GetPageAdHoc", true);
			_db.AddParameter(command, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(command, "orderby", DbType.AnsiString, orderBySql);
			// Callers pass a zero-based startIndex and the procedure receives it one-based:
			// startIndex 20 with length 10 is sent as 21 and 10.
			_db.AddParameter(command, "startIndex", DbType.Int32, startIndex + 1);
			_db.AddParameter(command, "length", DbType.Int32, length);
			// Sent as -1 and marked InputOutput so the procedure can return the total match count
			// in it, which the paged Get methods read after closing the reader.
			IDbDataParameter rowsParameter = _db.AddParameter(command, "rows", DbType.Int32, -1);
			rowsParameter.Direction = ParameterDirection.InputOutput;
			return command;
		}

		/// <summary>
		/// All six values together form the key; returns null when no row matches, otherwise the
		/// first mapped row.
		/// </summary>
		public virtual LinksRow GetByPrimaryKey(int fk_source_registry_entry_id, string source_artifact_type_name, string link_name, string sink_registry_entry_type, string sink_artifact_type_name, int transactionID)
		{
			IDbCommand command = _db.CreateCommand("dbo._Links_GetByPrimaryKey", true);
			// The names passed here must match the PascalCase cases in AddParameter; any other
			// name throws ArgumentException before the command runs.
			AddParameter(command, "Fk_source_registry_entry_id", fk_source_registry_entry_id);
			AddParameter(command, "Source_artifact_type_name", source_artifact_type_name);
			AddParameter(command, "Link_name", link_name);
			AddParameter(command, "Sink_registry_entry_type", sink_registry_entry_type);
			AddParameter(command, "Sink_artifact_type_name", sink_artifact_type_name);
			AddParameter(command, TransactionIDColumnName, transactionID);
			LinksRow[] rows = MapRecords(command);
			return 0 == rows.Length ? null : rows[0];
		}

		public virtual void Insert(LinksRow value)
		{
			IDbCommand command = _db.CreateCommand("dbo._Links_Insert", true);
			AddParameter(command, "Fk_source_registry_entry_id", value.Fk_source_registry_entry_id);
			AddParameter(command, "Source_artifact_type_name", value.Source_artifact_type_name);
			AddParameter(command, "Link_name", value.Link_name);
			AddParameter(command, "Sink_registry_entry_type", value.Sink_registry_entry_type);
			AddParameter(command, "Sink_artifact_type_name", value.Sink_artifact_type_name);
			AddParameter(command, TransactionIDColumnName, value.TransactionID);
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Deletes by the six key values taken from value.
		/// </summary>
		public bool Delete(LinksRow value)
		{
			return DeleteByPrimaryKey(value.Fk_source_registry_entry_id, value.Source_artifact_type_name, value.Link_name, value.Sink_registry_entry_type, value.Sink_artifact_type_name, value.TransactionID);
		}

		public virtual bool DeleteByPrimaryKey(int fk_source_registry_entry_id, string source_artifact_type_name, string link_name, string sink_registry_entry_type, string sink_artifact_type_name, int transactionID)
		{
			IDbCommand command = _db.CreateCommand("dbo._Links_DeleteByPrimaryKey", true);
			AddParameter(command, "Fk_source_registry_entry_id", fk_source_registry_entry_id);
			AddParameter(command, "Source_artifact_type_name", source_artifact_type_name);
			AddParameter(command, "Link_name", link_name);
			AddParameter(command, "Sink_registry_entry_type", sink_registry_entry_type);
			AddParameter(command, "Sink_artifact_type_name", sink_artifact_type_name);
			AddParameter(command, TransactionIDColumnName, transactionID);
			// ExecuteNonQuery returns the affected-row count, so any positive count means the key
			// matched and a row was removed.
			return 0 < command.ExecuteNonQuery();
		}

		/// <summary>
		/// Deletes every row the where fragment matches and returns the affected-row count.
		/// </summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			IDbCommand command = _db.CreateCommand("dbo._Links_DeleteAdHoc", true);
			_db.AddParameter(command, "where", DbType.AnsiString, whereSql);
			return command;
		}

		/// <summary>
		/// Returns the affected-row count reported by the DeleteAll procedure.
		/// </summary>
		public int DeleteAll()
		{
			return _db.CreateCommand("dbo._Links_DeleteAll", true).ExecuteNonQuery();
		}

		protected LinksRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Passing a nonzero count together with length int.MaxValue maps every row in the reader;
		/// the -1 written back is dropped.
		/// </summary>
		protected LinksRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Skips startIndex rows, keeps up to length rows and reports a total through
		/// totalRecordCount, which is both input and output. On entry, 0 means count every row, so
		/// the loop reads to the end and writes back the number of rows read. Any other value lets
		/// the loop stop after the last kept row and writes back -1.
		/// </summary>
		protected virtual LinksRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// Ordinals are resolved once by database column name before the loop; GetOrdinal
			// throws if the result set lacks one of the six columns.
			int fk_source_registry_entry_idColumnIndex = reader.GetOrdinal(Fk_source_registry_entry_idColumnName);
			int source_artifact_type_nameColumnIndex = reader.GetOrdinal(Source_artifact_type_nameColumnName);
			int link_nameColumnIndex = reader.GetOrdinal(Link_nameColumnName);
			int sink_registry_entry_typeColumnIndex = reader.GetOrdinal(Sink_registry_entry_typeColumnName);
			int sink_artifact_type_nameColumnIndex = reader.GetOrdinal(Sink_artifact_type_nameColumnName);
			int transactionIDColumnIndex = reader.GetOrdinal(TransactionIDColumnName);

			ArrayList recordList = new ArrayList();
			// ri counts rows relative to the first kept one. Example: startIndex 2, length 3 over
			// 10 rows starts ri at -2 and keeps the rows where ri is 1 to 3, which are the 3rd to
			// 5th rows. When a count is requested the loop ends at ri 8, giving a total of 8 + 2 =
			// 10.
			int ri = -startIndex;
			while (reader.Read())
			{
				ri++;
				if (ri > 0 && ri <= length)
				{
					LinksRow record = new LinksRow();
					recordList.Add(record);

					// Convert.ToInt32 throws on DBNull, while Convert.ToString turns DBNull into
					// an empty string, so a null text column comes back as "".
					record.Fk_source_registry_entry_id = Convert.ToInt32(reader.GetValue(fk_source_registry_entry_idColumnIndex));
					record.Source_artifact_type_name = Convert.ToString(reader.GetValue(source_artifact_type_nameColumnIndex));
					record.Link_name = Convert.ToString(reader.GetValue(link_nameColumnIndex));
					record.Sink_registry_entry_type = Convert.ToString(reader.GetValue(sink_registry_entry_typeColumnIndex));
					record.Sink_artifact_type_name = Convert.ToString(reader.GetValue(sink_artifact_type_nameColumnIndex));
					record.TransactionID = Convert.ToInt32(reader.GetValue(transactionIDColumnIndex));

					// An early stop is allowed only when no total is requested; otherwise the loop
					// has to keep reading to count the remaining rows.
					if (ri == length && 0 != totalRecordCount)
						break;
				}
			}

			// After an early stop, ri + startIndex would count only part of the rows, which is why
			// -1 is written back instead.
			totalRecordCount = 0 == totalRecordCount ? ri + startIndex : -1;
			return (LinksRow[])recordList.ToArray(typeof(LinksRow));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// Starts with 0, so the mapper reads to the end and counts every row; the count is then
		/// dropped.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Uses the same skip-and-take rules as MapRecords, but copies each row by position into
		/// the table from CreateDataTable, so the reader's column order must match that table's
		/// column order.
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
			// BeginLoadData suspends notifications, index upkeep and constraint checks during the
			// load. EndLoadData turns them back on and throws ConstraintException if a loaded row
			// breaks one, for example a null in a column with AllowDBNull false.
			dataTable.BeginLoadData();
			// One buffer serves every row, because LoadDataRow copies the values into the new row.
			object[] values = new object[columnCount];

			while (reader.Read())
			{
				ri++;
				if (ri > 0 && ri <= length)
				{
					reader.GetValues(values);
					// Passing true accepts the changes, so loaded rows have the state Unchanged
					// rather than Added.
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
		/// Reads cells by the DataTable's PascalCase column names, not the database names. A null
		/// cell leaves that member as the new LinksRow set it, and the casts need the column types
		/// from CreateDataTable.
		/// </summary>
		protected virtual LinksRow MapRow(DataRow row)
		{
			LinksRow mappedObject = new LinksRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns["Fk_source_registry_entry_id"];
			if (!row.IsNull(dataColumn))
				mappedObject.Fk_source_registry_entry_id = (int)row[dataColumn];
			dataColumn = dataTable.Columns["Source_artifact_type_name"];
			if (!row.IsNull(dataColumn))
				mappedObject.Source_artifact_type_name = (string)row[dataColumn];
			dataColumn = dataTable.Columns["Link_name"];
			if (!row.IsNull(dataColumn))
				mappedObject.Link_name = (string)row[dataColumn];
			dataColumn = dataTable.Columns["Sink_registry_entry_type"];
			if (!row.IsNull(dataColumn))
				mappedObject.Sink_registry_entry_type = (string)row[dataColumn];
			dataColumn = dataTable.Columns["Sink_artifact_type_name"];
			if (!row.IsNull(dataColumn))
				mappedObject.Sink_artifact_type_name = (string)row[dataColumn];
			dataColumn = dataTable.Columns[TransactionIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.TransactionID = (int)row[dataColumn];
			return mappedObject;
		}

		/// <summary>
		/// Builds the empty schema that MapRecordsToDataTable fills: PascalCase column names,
		/// captions holding the database names, length limits on the text columns, and no nulls
		/// allowed in any column.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			dataTable.TableName = "Links";
			DataColumn dataColumn;
			dataColumn = dataTable.Columns.Add("Fk_source_registry_entry_id", typeof(int));
			dataColumn.Caption = Fk_source_registry_entry_idColumnName;
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add("Source_artifact_type_name", typeof(string));
			dataColumn.Caption = Source_artifact_type_nameColumnName;
			dataColumn.MaxLength = 128;
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add("Link_name", typeof(string));
			dataColumn.Caption = Link_nameColumnName;
			dataColumn.MaxLength = 128;
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add("Sink_registry_entry_type", typeof(string));
			dataColumn.Caption = Sink_registry_entry_typeColumnName;
			dataColumn.MaxLength = 20;
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add("Sink_artifact_type_name", typeof(string));
			dataColumn.Caption = Sink_artifact_type_nameColumnName;
			dataColumn.MaxLength = 128;
			dataColumn.AllowDBNull = false;
			dataColumn = dataTable.Columns.Add(TransactionIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			return dataTable;
		}

		/// <summary>
		/// Picks the DbType from the column name: Int32 for the two integer key columns and String
		/// for the four text columns. Any other name, including the lowercase database names,
		/// throws ArgumentException; the created parameter is returned.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter parameter;
			switch (paramName)
			{
				case "Fk_source_registry_entry_id":
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case "Source_artifact_type_name":
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;

				case "Link_name":
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;

				case "Sink_registry_entry_type":
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;

				case "Sink_artifact_type_name":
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
