/*
 * Reads, inserts and deletes rows of the Templates table through a shared TfsIntegration object,
 * and returns them as TemplatesRow arrays or as a DataTable. Every read builds its SELECT in
 * CreateGetCommand, opens a reader through _db and hands it to MapRecords or
 * MapRecordsToDataTable, which apply the same skip-and-take paging. Insert and AddParameter pair
 * up by exact parameter name, and AddParameter picks each DbType. The DataTable path fills columns
 * by position, so CreateDataTable must list them in the table's column order.
 */
using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.IntegrationDB {
	/// <summary>
	/// SQL Information:
	/// SQL Name   : Templates
	/// SQL Version: Microsoft SQL Server 2000 - 8.00.2039 (Intel X86)	Jun 15 2005 15:51:05 	Copyright (c) 1988-2003 Microsoft Corporation	Enterprise Edition on Windows NT 5.0 (Build 2195: Service Pack 4)
	/// 
	/// Columns:
	/// Name                 SQL Type                                 CLR Type           Identity
	/// -------------------- ---------------------------------------- ------------------ --------
	/// TemplateId           int                                      System.Int32       false   
	/// TemplateName         nvarchar(256)                            System.String      false   
	/// TemplateData         image                                    System.Byte[]      false   
	/// State                char(64)                                 System.String      false   
	/// Rank                 int                                      System.Int32       false   
	/// Description          ntext                                    System.String      false   
	/// Metadata             ntext                                    System.String      false   
	/// deleted              bit                                      System.Boolean     false   
	/// </summary>
	[System.Serializable]
	public abstract class TemplatesCollection_Base {
		public const string TemplateIdColumnName = "TemplateId";
		public const string TemplateNameColumnName = "TemplateName";
		public const string TemplateDataColumnName = "TemplateData";
		public const string StateColumnName = "State";
		public const string RankColumnName = "Rank";
		public const string DescriptionColumnName = "Description";
		public const string MetadataColumnName = "Metadata";
		/// <summary>
		/// Readers are searched with this lower-case name, but Insert, AddParameter, MapRow and
		/// CreateDataTable use the string "Deleted". AddParameter's switch is case-sensitive, so
		/// only "Deleted" is accepted there.
		/// </summary>
		public const string DeletedColumnName = "deleted";
        /// <summary>
        /// Set once by the constructor and used for every command this class builds and runs.
        /// </summary>
        private TfsIntegration _db;

		public TemplatesCollection_Base(TfsIntegration db) {
			_db = db;
		}

		protected TfsIntegration Database {
			get {return _db;}
		}

		public virtual TemplatesRow[] GetAll() {
			return MapRecords(CreateGetAllCommand());
		}

		public virtual DataTable GetAllAsDataTable() {
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		protected virtual IDbCommand CreateGetAllCommand() {
			return CreateGetCommand(null, null);
		}

		/// <summary>
		/// Requests one row from index 0, and because the count argument is not 0, MapRecords stops
		/// reading after that row. With no ORDER BY, the server decides which row comes first when
		/// several match; null means nothing matched.
		/// </summary>
		public TemplatesRow GetRow(string whereSql) {
			int totalRowCount = -1; // will not be used
			TemplatesRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRowCount);
			if (rows.Length == 0) {
				return null;
			}
			return rows[0];
		}

		public TemplatesRow[] GetAsArray(string whereSql, string orderBySql) {
			int totalRowCount = -1; // will not be used
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRowCount);
		}

		/// <summary>
		/// The reader is disposed whether mapping returns or throws. A caller that sets
		/// totalRecordCount to 0 gets back the number of matching rows.
		/// </summary>
		public virtual TemplatesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		public DataTable GetAsDataTable(string whereSql, string orderBySql) {
			int totalRowCount = -1; // will not be used
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRowCount);
		}

		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Both fragments are appended verbatim, so they must be valid T-SQL for this table, and
		/// null or empty leaves the clause out. For example, ("Rank &gt; 2", "Rank") gives SELECT *
		/// FROM [dbo].[Templates] WHERE Rank &gt; 2 ORDER BY Rank.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
			string sql = "SELECT * FROM [dbo].[Templates]";
			if (whereSql != null && 0 < whereSql.Length) {
				sql += " WHERE " + whereSql;
			}
			if (orderBySql != null && 0 < orderBySql.Length) {
				sql += " ORDER BY " + orderBySql;
			}
			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// TemplateId is written like any other column because the table has no identity column.
		/// Each placeholder name must equal the name later given to AddParameter.
		/// </summary>
		public virtual void Insert(TemplatesRow value) {
			string sql = "INSERT INTO [dbo].[Templates] ([TemplateId], [TemplateName], [TemplateData], [State], [Rank], [Description], [Metadata], [deleted]) VALUES ("
				+ _db.CreateSqlParameterName(TemplateIdColumnName) + ", "
				+ _db.CreateSqlParameterName(TemplateNameColumnName) + ", "
				+ _db.CreateSqlParameterName(TemplateDataColumnName) + ", "
				+ _db.CreateSqlParameterName(StateColumnName) + ", "
				+ _db.CreateSqlParameterName(RankColumnName) + ", "
				+ _db.CreateSqlParameterName(DescriptionColumnName) + ", "
				+ _db.CreateSqlParameterName(MetadataColumnName) + ", "
				+ _db.CreateSqlParameterName("Deleted") + ")";
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, TemplateIdColumnName, value.TemplateId);
			AddParameter(cmd, TemplateNameColumnName, value.TemplateName);
			AddParameter(cmd, TemplateDataColumnName, value.TemplateData);
			AddParameter(cmd, StateColumnName, value.State);
			AddParameter(cmd, RankColumnName, value.Rank);
			AddParameter(cmd, DescriptionColumnName, value.Description);
			AddParameter(cmd, MetadataColumnName, value.Metadata);
			AddParameter(cmd, "Deleted", value.Deleted);
			cmd.ExecuteNonQuery();
		}

		public int Delete(string whereSql) {
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
			string sql = "DELETE FROM [dbo].[Templates]";
			if (whereSql != null && 0 < whereSql.Length) {
				sql += " WHERE " + whereSql;
			}
			return _db.CreateCommand(sql);
		}

		public int DeleteAll() {
			// An empty fragment adds no WHERE clause, so every row is deleted and the count is
			// returned.
			return Delete("");
		}

		protected TemplatesRow[] MapRecords(IDbCommand command) {
			using(IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// -1 asks for no total, and with length at int.MaxValue every row is mapped anyway.
		/// </summary>
		protected TemplatesRow[] MapRecords(IDataReader reader) {
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Both bounds are checked before the reader is touched, and a negative value throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		protected virtual TemplatesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (startIndex < 0) {
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0) {
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			// Ordinals are resolved once, and GetOrdinal throws if the result set lacks any of
			// these eight columns.
			int templateIdColumnIndex = reader.GetOrdinal(TemplateIdColumnName);
			int templateNameColumnIndex = reader.GetOrdinal(TemplateNameColumnName);
			int templateDataColumnIndex = reader.GetOrdinal(TemplateDataColumnName);
			int stateColumnIndex = reader.GetOrdinal(StateColumnName);
			int rankColumnIndex = reader.GetOrdinal(RankColumnName);
			int descriptionColumnIndex = reader.GetOrdinal(DescriptionColumnName);
			int metadataColumnIndex = reader.GetOrdinal(MetadataColumnName);
			int deletedColumnIndex = reader.GetOrdinal(DeletedColumnName);
			ArrayList results = new ArrayList();
			// count starts at -startIndex and rises by one per row read, so only rows with count
			// 1..length are mapped. With startIndex 10 and length 5 over 40 rows, rows 11 to 15
			// become records. If totalRecordCount came in as 0, the loop reads to the end and
			// reports 30 + 10 = 40; otherwise it breaks after row 15 and reports -1.
			int count = -startIndex;
			while (reader.Read()) {
				count++;
				if (count > 0 && count <= length) {
					TemplatesRow record = new TemplatesRow();
					results.Add(record);
					// Only TemplateData is checked for NULL. Convert.ToString turns a NULL text
					// column into an empty string, while a NULL in TemplateId, Rank or deleted
					// makes Convert throw InvalidCastException.
					record.TemplateId = Convert.ToInt32(reader.GetValue(templateIdColumnIndex));
					record.TemplateName = Convert.ToString(reader.GetValue(templateNameColumnIndex));
					if (!reader.IsDBNull(templateDataColumnIndex)) {
						record.TemplateData = (byte[]) reader.GetValue(templateDataColumnIndex);
					}
					record.State = Convert.ToString(reader.GetValue(stateColumnIndex));
					record.Rank = Convert.ToInt32(reader.GetValue(rankColumnIndex));
					record.Description = Convert.ToString(reader.GetValue(descriptionColumnIndex));
					record.Metadata = Convert.ToString(reader.GetValue(metadataColumnIndex));
					record.Deleted = Convert.ToBoolean(reader.GetValue(deletedColumnIndex));
					if (count == length && totalRecordCount != 0) {
						break;
					}
				}
			}
			// totalRecordCount works as an in/out flag: 0 on entry requests the total, and any
			// other value comes back as -1.
			totalRecordCount = totalRecordCount == 0 ? count + startIndex : -1;
			return (TemplatesRow[]) results.ToArray(typeof(TemplatesRow));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command) {
			using(IDataReader reader = _db.ExecuteReader(command)) {
				return MapRecordsToDataTable(reader);
			}
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader) {
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Uses the same paging and total rules as MapRecords, but copies each row's values by
		/// position into the table from CreateDataTable.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
			if (startIndex < 0) {
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0) {
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			int fieldCount = reader.FieldCount;
			int count = -startIndex;
			DataTable table = CreateDataTable();
			// BeginLoadData suspends notifications, index upkeep and constraint checks during the
			// load. EndLoadData restores them and throws if a loaded row breaks a constraint, such
			// as a NULL in a non-nullable column.
			table.BeginLoadData();
			object[] values = new object[fieldCount];
			while (reader.Read()) {
				count++;
				if (count > 0 && count <= length) {
					reader.GetValues(values);
					// true marks each loaded row Unchanged, so the table starts with no pending
					// changes.
					table.LoadDataRow(values, true);
					if (count == length && totalRecordCount != 0) {
						break;
					}
				}
			}
			table.EndLoadData();
			totalRecordCount = totalRecordCount == 0 ? count + startIndex : -1;
			return table;
		}

		/// <summary>
		/// NULL cells are skipped, which leaves those properties at their defaults. The direct
		/// casts assume the column types set up by CreateDataTable.
		/// </summary>
		protected virtual TemplatesRow MapRow(DataRow row) {
			TemplatesRow mappedObject = new TemplatesRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns[TemplateIdColumnName];
			if (!row.IsNull(dataColumn)) {
				mappedObject.TemplateId = (int) row[dataColumn];
			}

			dataColumn = dataTable.Columns[TemplateNameColumnName];
			if (!row.IsNull(dataColumn)) {
				mappedObject.TemplateName = (string) row[dataColumn];
			}

			dataColumn = dataTable.Columns[TemplateDataColumnName];
			if (!row.IsNull(dataColumn)) {
				mappedObject.TemplateData = (byte[]) row[dataColumn];
			}

			dataColumn = dataTable.Columns[StateColumnName];
			if (!row.IsNull(dataColumn)) {
				mappedObject.State = (string) row[dataColumn];
			}

			dataColumn = dataTable.Columns[RankColumnName];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Rank = (int) row[dataColumn];
			}

			dataColumn = dataTable.Columns[DescriptionColumnName];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Description = (string) row[dataColumn];
			}

			dataColumn = dataTable.Columns[MetadataColumnName];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Metadata = (string) row[dataColumn];
			}

			// The DataTable column is named "Deleted"; DeletedColumnName is only its caption.
			dataColumn = dataTable.Columns["Deleted"];
			if (!row.IsNull(dataColumn)) {
				mappedObject.Deleted = (bool) row[dataColumn];
			}

			return mappedObject;
		}

		protected virtual DataTable CreateDataTable() {
			DataTable table = new DataTable();
			table.TableName = "Templates";
			DataColumn column;

			column = table.Columns.Add(TemplateIdColumnName, typeof(int));
			column.AllowDBNull = false;

			column = table.Columns.Add(TemplateNameColumnName, typeof(string));
			column.MaxLength = 256;
			column.AllowDBNull = false;

			// Left nullable, in line with the NULL check on TemplateData in MapRecords.
			column = table.Columns.Add(TemplateDataColumnName, typeof(byte[]));

			column = table.Columns.Add(StateColumnName, typeof(string));
			column.MaxLength = 64;
			column.AllowDBNull = false;

			column = table.Columns.Add(RankColumnName, typeof(int));
			column.AllowDBNull = false;

			column = table.Columns.Add(DescriptionColumnName, typeof(string));
			// 1073741823 is 2^30 - 1, the most characters an ntext value can hold; Metadata uses
			// the same limit.
			column.MaxLength = 1073741823;
			column.AllowDBNull = false;

			column = table.Columns.Add(MetadataColumnName, typeof(string));
			column.MaxLength = 1073741823;
			column.AllowDBNull = false;

			column = table.Columns.Add("Deleted", typeof(bool));
			column.Caption = DeletedColumnName;
			column.AllowDBNull = false;

			return table;
		}

		/// <summary>
		/// Chooses the DbType by exact, case-sensitive parameter name and lets _db create and
		/// attach the parameter. Any other name throws ArgumentException.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
			switch(paramName) {
				case TemplateIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);

				case TemplateNameColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);

				case TemplateDataColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Binary, value);

				case StateColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);

				case RankColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);

				case DescriptionColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);

				case MetadataColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);

				case "Deleted":
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);

				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
	}
}
