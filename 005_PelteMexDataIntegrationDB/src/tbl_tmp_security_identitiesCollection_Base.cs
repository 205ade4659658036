using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	///	Base class for the tbl_tmp_security_identitiesCollection.
	/// </summary>
	[Serializable()]
	public abstract class tbl_tmp_security_identitiesCollection_Base
	{
		/// <summary>
		/// The name of the underlying database column "dbo.tbl_tmp_security_identities.SpId".
		/// </summary>
		public const String SpIdColumnName = "SpId";
		/// <summary>
		/// The name of the underlying database column "dbo.tbl_tmp_security_identities.sid".
		/// </summary>
		public const String SidColumnName = "sid";
		/// <summary>
		/// The name of the underlying database column "dbo.tbl_tmp_security_identities.type".
		/// </summary>
		public const String TypeColumnName = "type";
		/// <summary>
		/// The name of the underlying database column "dbo.tbl_tmp_security_identities.display_name".
		/// </summary>
		public const String Display_nameColumnName = "display_name";
		/// <summary>
		/// The name of the underlying database column "dbo.tbl_tmp_security_identities.description".
		/// </summary>
		public const String DescriptionColumnName = "description";
		/// <summary>
		/// The name of the underlying database column "dbo.tbl_tmp_security_identities.domain".
		/// </summary>
		public const String DomainColumnName = "domain";
		/// <summary>
		/// The name of the underlying database column "dbo.tbl_tmp_security_identities.account_name".
		/// </summary>
		public const String Account_nameColumnName = "account_name";
		/// <summary>
		/// The name of the underlying database column "dbo.tbl_tmp_security_identities.distinguished_name".
		/// </summary>
		public const String Distinguished_nameColumnName = "distinguished_name";
		/// <summary>
		/// The name of the underlying database column "dbo.tbl_tmp_security_identities.mail_address".
		/// </summary>
		public const String Mail_addressColumnName = "mail_address";
		/// <summary>
		/// The name of the underlying database column "dbo.tbl_tmp_security_identities.special_type".
		/// </summary>
		public const String Special_typeColumnName = "special_type";

		// Fields
		private TfsIntegration _db;

		#region Constructors

		/// <summary>
		/// Create a new instance of the tbl_tmp_security_identitiesCollection_Base class.
		/// </summary>
		public tbl_tmp_security_identitiesCollection_Base(TfsIntegration db)
		{
			this._db = db;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the database.
		/// </summary>
		protected TfsIntegration Database
		{
			get { return _db; }
		}

		#endregion

		#region Get methods

		/// <summary>
		/// <para>Gets all tbl_tmp_security_identitiesRow records.</para>
		/// </summary>
		public virtual tbl_tmp_security_identitiesRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// <para>Gets all tbl_tmp_security_identitiesRow records.</para>
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// <para>Gets the IDbCommand to get all tbl_tmp_security_identitiesRow records.</para>
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

		/// <summary>
		/// Gets the first tbl_tmp_security_identitiesRow record according to the specified arguments.
		/// </summary>
		/// <param name="whereSql">A where sql query that represents the filter.  Specify null if you do not wish to filter by this argument.</param>
		public tbl_tmp_security_identitiesRow GetRow(string whereSql)
		{
			// The -1 sentinel means no total is counted, so the reader stops after the first
			// matching row.
			int totalRecordCount = -1;
			// A start index of 0 and a length of 1 fetch at most one row; an empty result gives
			// null rather than an exception.
			tbl_tmp_security_identitiesRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return ((rows.Length > 0) ? rows[0] : null);
		}

		/// <summary>
		/// Gets an array of tbl_tmp_security_identitiesRow records according to the specified arguments.
		/// </summary>
		/// <param name="whereSql">A where sql query that represents the filter.  Specify null if you do not wish to filter by this argument.</param>
		/// <param name="orderBySql">An order by sql query that represents the order by clause.  Specify null for no ordering.</param>
		public tbl_tmp_security_identitiesRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// Int32.MaxValue as the length reads every row, and the -1 sentinel leaves the total
			// count uncalculated.
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets a sub-set of tbl_tmp_security_identitiesRow records according to the specified arguments.
		/// </summary>
		/// <param name="whereSql">A where sql query that represents the filter.  Specify null if you do not wish to filter by this argument.</param>
		/// <param name="orderBySql">An order by sql query that represents the order by clause.  Specify null for no ordering.</param>
		/// <param name="startIndex">The required starting index of the record set.</param>
		/// <param name="length">The required number of records in the record set.</param>
		/// <param name="totalRecordCount">Pass zero to have this hold, upon return, the total record count of records affected by the query; otherwise it is set to -1.</param>
		public virtual tbl_tmp_security_identitiesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed as soon as mapping finishes, so the returned array never
			// holds an open connection resource.
			using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
		}

		/// <summary>
		/// Gets a DataTable of tbl_tmp_security_identitiesRow records according to the specified arguments.
		/// </summary>
		/// <param name="whereSql">A where sql query that represents the filter.  Specify null if you do not wish to filter by this argument.</param>
		/// <param name="orderBySql">An order by sql query that represents the order by clause.  Specify null for no ordering.</param>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets a sub-set of tbl_tmp_security_identitiesRow records as a DataTable according to the specified arguments.
		/// </summary>
		/// <param name="whereSql">A where sql query that represents the filter.  Specify null if you do not wish to filter by this argument.</param>
		/// <param name="orderBySql">An order by sql query that represents the order by clause.  Specify null for no ordering.</param>
		/// <param name="startIndex">The required starting index of the record set.</param>
		/// <param name="length">The required number of records in the record set.</param>
		/// <param name="totalRecordCount">Pass zero to have this hold, upon return, the total record count of records affected by the query; otherwise it is set to -1.</param>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
		}

		/// <summary>
		/// Gets the IDbCommand to get tbl_tmp_security_identitiesRow records according to the specified arguments.
		/// </summary>
		/// <param name="whereSql">A where sql query that represents the filter.  Specify null if you do not wish to filter by this argument.</param>
		/// <param name="orderBySql">An order by sql query that represents the order by clause.  Specify null for no ordering.</param>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// The whereSql and orderBySql text is appended verbatim, so callers must supply valid
			// SQL fragments; null or empty strings add no clause.
			String sql = "SELECT * FROM [dbo].[tbl_tmp_security_identities]";
			if ((whereSql != null) && (whereSql.Length > 0)) sql += " WHERE " + whereSql;
			if ((orderBySql != null) && (orderBySql.Length > 0)) sql += " ORDER BY " + orderBySql;
			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// Gets a tbl_tmp_security_identitiesRow object by primary key.
		/// </summary>
		public virtual tbl_tmp_security_identitiesRow GetByPrimaryKey(int spId, String sid)
		{
			// The key parameters are named "SpId" and "Sid", and these names must match the cases
			// in AddParameter or it throws ArgumentException.
			String whereSql = ("[SpId]=" + _db.CreateSqlParameterName(tbl_tmp_security_identitiesCollection_Base.SpIdColumnName)) + " AND " + "[sid]=" + _db.CreateSqlParameterName("Sid");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, tbl_tmp_security_identitiesCollection_Base.SpIdColumnName, spId);
			AddParameter(cmd, "Sid", sid);
			tbl_tmp_security_identitiesRow[] rows = MapRecords(cmd);
			// A missing key gives null; a composite key should never match more than one row, but
			// only the first is returned.
			return ((rows.Length > 0) ? rows[0] : null);
		}

		#endregion

		#region Update methods

		/// <summary>
		/// <para>Inserts a new record into the database.</para>
		/// </summary>
		public virtual void Insert(tbl_tmp_security_identitiesRow value)
		{
			// The column order here must match the order of the parameter placeholders that
			// follow.
			String sql = "INSERT INTO [dbo].[tbl_tmp_security_identities] ([SpId], [sid], [type], [display_name], [description], [domain], [account_name], [distinguished_name], [mail_address], [special_type]) VALUES (";
			sql += this._db.CreateSqlParameterName(tbl_tmp_security_identitiesCollection_Base.SpIdColumnName) + ", ";
			sql += this._db.CreateSqlParameterName("Sid") + ", ";
			sql += this._db.CreateSqlParameterName("Type") + ", ";
			sql += this._db.CreateSqlParameterName("Display_name") + ", ";
			sql += this._db.CreateSqlParameterName("Description") + ", ";
			sql += this._db.CreateSqlParameterName("Domain") + ", ";
			sql += this._db.CreateSqlParameterName("Account_name") + ", ";
			sql += this._db.CreateSqlParameterName("Distinguished_name") + ", ";
			sql += this._db.CreateSqlParameterName("Mail_address") + ", ";
			sql += this._db.CreateSqlParameterName("Special_type") + ")";
			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, tbl_tmp_security_identitiesCollection_Base.SpIdColumnName, value.SpId);
			AddParameter(cmd, "Sid", value.Sid);
			// A Type value flagged as null is sent as DBNull, because the byte field itself would
			// otherwise store 0.
			AddParameter(cmd, "Type", value.IsTypeNull ? DBNull.Value : (Object)value.Type);
			AddParameter(cmd, "Display_name", value.Display_name);
			AddParameter(cmd, "Description", value.Description);
			AddParameter(cmd, "Domain", value.Domain);
			AddParameter(cmd, "Account_name", value.Account_name);
			AddParameter(cmd, "Distinguished_name", value.Distinguished_name);
			AddParameter(cmd, "Mail_address", value.Mail_address);
			// Special_type follows the same null flag rule as Type.
			AddParameter(cmd, "Special_type", value.IsSpecial_typeNull ? DBNull.Value : (Object)value.Special_type);
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// <para>Updates a record in the database.</para>
		/// </summary>
		public virtual bool Update(tbl_tmp_security_identitiesRow value)
		{
			// SpId and sid are left out of the SET list because together they identify the row;
			// changing either key needs a delete and an insert.
			String sql = "UPDATE [dbo].[tbl_tmp_security_identities] SET [type]=";
			sql += this._db.CreateSqlParameterName("Type") + ", ";
			sql += "[display_name]=" + this._db.CreateSqlParameterName("Display_name") + ", ";
			sql += "[description]=" + this._db.CreateSqlParameterName("Description") + ", ";
			sql += "[domain]=" + this._db.CreateSqlParameterName("Domain") + ", ";
			sql += "[account_name]=" + this._db.CreateSqlParameterName("Account_name") + ", ";
			sql += "[distinguished_name]=" + this._db.CreateSqlParameterName("Distinguished_name") + ", ";
			sql += "[mail_address]=" + this._db.CreateSqlParameterName("Mail_address") + ", ";
			sql += "[special_type]=" + this._db.CreateSqlParameterName("Special_type");
			sql += " WHERE [SpId]=" + this._db.CreateSqlParameterName(tbl_tmp_security_identitiesCollection_Base.SpIdColumnName) + " AND " + "[sid]=" + this._db.CreateSqlParameterName("Sid");
			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, "Type", value.IsTypeNull ? DBNull.Value : (Object)value.Type);
			AddParameter(cmd, "Display_name", value.Display_name);
			AddParameter(cmd, "Description", value.Description);
			AddParameter(cmd, "Domain", value.Domain);
			AddParameter(cmd, "Account_name", value.Account_name);
			AddParameter(cmd, "Distinguished_name", value.Distinguished_name);
			AddParameter(cmd, "Mail_address", value.Mail_address);
			AddParameter(cmd, "Special_type", value.IsSpecial_typeNull ? DBNull.Value : (Object)value.Special_type);
			// The key parameters are added last to follow their position in the WHERE clause,
			// which matters for providers that bind by position.
			AddParameter(cmd, tbl_tmp_security_identitiesCollection_Base.SpIdColumnName, value.SpId);
			AddParameter(cmd, "Sid", value.Sid);
			// This returns false when no row with that key exists, so nothing was updated.
			return (0 != cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// <para>Updates the DataTable in the database.</para>
		/// </summary>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// <para>Updates the DataTable in the database.</para>
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// The loop runs backwards because accepting a deleted row removes it from the
			// collection, which would shift the later indexes.
			for (int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						{
							// A deleted row's current values cannot be read, so it is restored
							// first to read its key.
							row.RejectChanges();
							try
							{
								// The key is read from the "Sid" column name of CreateDataTable,
								// not from the "sid" database name.
								DeleteByPrimaryKey((int)row[tbl_tmp_security_identitiesCollection_Base.SpIdColumnName], (string)row["Sid"]);
							}
							finally
							{
								// The row is deleted again even when the database delete throws,
								// so the table keeps its pending deletion.
								row.Delete();
							}
							if (acceptChanges) row.AcceptChanges();
						}
						break;
					case DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
				}
			}
		}

		#endregion

		#region Delete methods

		/// <summary>
		/// <para>Deletes a row from the database table.</para>
		/// </summary>
		public bool Delete(tbl_tmp_security_identitiesRow value)
		{
			return DeleteByPrimaryKey(value.SpId, value.Sid);
		}

		/// <summary>
		/// <para>Deletes a row from the database table by primary key.</para>
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int spId, String sid)
		{
			// Deleting by the full composite key affects at most one row, so the result is true
			// only when that row existed.
			String whereSql = ("[SpId]=" + _db.CreateSqlParameterName(tbl_tmp_security_identitiesCollection_Base.SpIdColumnName)) + " AND " + "[sid]=" + _db.CreateSqlParameterName("Sid");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, tbl_tmp_security_identitiesCollection_Base.SpIdColumnName, spId);
			AddParameter(cmd, "Sid", sid);
			return (0 < cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// <para>Deletes rows from the table using the provided WHERE clause.</para>
		/// </summary>
		/// <param name="whereSql">The WHERE clause for the modification.</param>
		public int Delete(string whereSql)
		{
			// Passing a null or empty whereSql deletes every row in the table.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// <para>Gets the IDbCommand that can delete rows from the table using the
		/// provided WHERE clause.</para>
		/// </summary>
		/// <param name="whereSql">The WHERE clause for the modification.</param>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			String sql = "DELETE FROM [dbo].[tbl_tmp_security_identities]";
			if ((whereSql != null) && (whereSql.Length > 0)) sql += " WHERE " + whereSql;
			return _db.CreateCommand(sql);
		}
		
		/// <summary>
		/// <para>Deletes all rows from the table, effectively
		/// clearing it.</para>
		/// </summary>
		public int DeleteAll()
		{
			// The empty string makes CreateDeleteCommand leave out the WHERE clause, so every row
			// is removed.
			return Delete(string.Empty);
		}

		#endregion

		#region Map methods

		/// <summary>
		/// <para>Builds an array of tbl_tmp_security_identitiesRow objects from an IDbCommand.</para>
		/// </summary>
		protected tbl_tmp_security_identitiesRow[] MapRecords(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
				return MapRecords(reader);
		}
		
		/// <summary>
		/// <para>Builds an array of tbl_tmp_security_identitiesRow objects from an IDataReader.</para>
		/// </summary>
		protected tbl_tmp_security_identitiesRow[] MapRecords(IDataReader reader)
		{
			// The -1 sentinel turns off total counting, so reading stops early and nothing is
			// wasted on counting rows.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// <para>Builds an array of tbl_tmp_security_identitiesRow objects from an IDataReader.</para>
		/// </summary>
		protected virtual tbl_tmp_security_identitiesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Negative bounds are rejected here, before any column lookup or reading takes place.
			if (startIndex < 0) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			// Ordinals are looked up once by column name, so the query's column order does not
			// matter; a missing column makes GetOrdinal throw.
			int _SpIdColumnOrdinal = reader.GetOrdinal(tbl_tmp_security_identitiesCollection_Base.SpIdColumnName);
			int _SidColumnOrdinal = reader.GetOrdinal(tbl_tmp_security_identitiesCollection_Base.SidColumnName);
			int _TypeColumnOrdinal = reader.GetOrdinal(tbl_tmp_security_identitiesCollection_Base.TypeColumnName);
			int _Display_nameColumnOrdinal = reader.GetOrdinal(tbl_tmp_security_identitiesCollection_Base.Display_nameColumnName);
			int _DescriptionColumnOrdinal = reader.GetOrdinal(tbl_tmp_security_identitiesCollection_Base.DescriptionColumnName);
			int _DomainColumnOrdinal = reader.GetOrdinal(tbl_tmp_security_identitiesCollection_Base.DomainColumnName);
			int _Account_nameColumnOrdinal = reader.GetOrdinal(tbl_tmp_security_identitiesCollection_Base.Account_nameColumnName);
			int _Distinguished_nameColumnOrdinal = reader.GetOrdinal(tbl_tmp_security_identitiesCollection_Base.Distinguished_nameColumnName);
			int _Mail_addressColumnOrdinal = reader.GetOrdinal(tbl_tmp_security_identitiesCollection_Base.Mail_addressColumnName);
			int _Special_typeColumnOrdinal = reader.GetOrdinal(tbl_tmp_security_identitiesCollection_Base.Special_typeColumnName);
			ArrayList recordList = new ArrayList();
			// currentIndex starts at -startIndex, so the first kept row is number 1. For example,
			// with startIndex 10 and length 5, rows 11 to 15 of the result are kept.
			int currentIndex = -startIndex;
			while (reader.Read())
			{
				currentIndex++;
				// Rows before the window are read and skipped, because the reader offers no way to
				// seek ahead.
				if ((currentIndex > 0) && (currentIndex <= length))
				{
					tbl_tmp_security_identitiesRow record = new tbl_tmp_security_identitiesRow();
					recordList.Add(record);

					// SpId and sid are read without a DBNull check because they are the
					// non-nullable key columns.
					record.SpId = Convert.ToInt32(reader.GetValue(_SpIdColumnOrdinal));
					record.Sid = Convert.ToString(reader.GetValue(_SidColumnOrdinal));
					if (!reader.IsDBNull(_TypeColumnOrdinal))
						record.Type = Convert.ToByte(reader.GetValue(_TypeColumnOrdinal));
					if (!reader.IsDBNull(_Display_nameColumnOrdinal))
						record.Display_name = Convert.ToString(reader.GetValue(_Display_nameColumnOrdinal));
					if (!reader.IsDBNull(_DescriptionColumnOrdinal))
						record.Description = Convert.ToString(reader.GetValue(_DescriptionColumnOrdinal));
					if (!reader.IsDBNull(_DomainColumnOrdinal))
						record.Domain = Convert.ToString(reader.GetValue(_DomainColumnOrdinal));
					if (!reader.IsDBNull(_Account_nameColumnOrdinal))
						record.Account_name = Convert.ToString(reader.GetValue(_Account_nameColumnOrdinal));
					if (!reader.IsDBNull(_Distinguished_nameColumnOrdinal))
						record.Distinguished_name = Convert.ToString(reader.GetValue(_Distinguished_nameColumnOrdinal));
					if (!reader.IsDBNull(_Mail_addressColumnOrdinal))
						record.Mail_address = Convert.ToString(reader.GetValue(_Mail_addressColumnOrdinal));
					if (!reader.IsDBNull(_Special_typeColumnOrdinal))
						record.Special_type = Convert.ToByte(reader.GetValue(_Special_typeColumnOrdinal));

					// The loop stops early only when no total is wanted; otherwise it keeps
					// reading to count every row.
					if ((currentIndex == length) && (totalRecordCount != 0)) break; // exit when done
				}
			}
			// When counting, currentIndex + startIndex gives the number of rows read. For example,
			// startIndex 10 with 37 rows gives 27 + 10 = 37.
			totalRecordCount = (totalRecordCount == 0 ? (currentIndex + startIndex) : -1);
			return (tbl_tmp_security_identitiesRow[])(recordList.ToArray(typeof(tbl_tmp_security_identitiesRow)));
		}

		/// <summary>
		/// <para>Builds a DataTable from an IDbCommand.</para>
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
				return MapRecordsToDataTable(reader);
		}
		
		/// <summary>
		/// <para>Builds a DataTable from an IDataReader.</para>
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Unlike MapRecords(IDataReader), this asks for the total count, which has no effect
			// here because the whole result is read anyway.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// <para>Builds a DataTable from an IDataReader.</para>
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;
			DataTable table = CreateDataTable();
			// BeginLoadData turns off notifications and constraint checks during the bulk load;
			// EndLoadData turns them back on and may throw if constraints fail.
			table.BeginLoadData();
			// A single buffer is reused for every row; LoadDataRow copies the values into the
			// table, so reusing it is fine.
			Object[] values = new Object[fieldCount];
			while (reader.Read())
			{
				currentIndex++;
				if ((currentIndex > 0) && (currentIndex <= length))
				{
					// The values are loaded by position, so the SELECT * column order must match
					// the column order in CreateDataTable.
					reader.GetValues(values);
					// Passing true to LoadDataRow marks each loaded row Unchanged, so later Update
					// calls see only edits the caller makes.
					table.LoadDataRow(values, true);
					if ((currentIndex == length) && (totalRecordCount != 0)) break; // exit when done
				}
			}
			table.EndLoadData();
			totalRecordCount = (totalRecordCount == 0 ? (currentIndex + startIndex) : -1);
			return table;
		}

		/// <summary>
		/// <para>Builds a tbl_tmp_security_identitiesRow from the values in a DataRow.</para>
		/// </summary>
		protected virtual tbl_tmp_security_identitiesRow MapRow(DataRow row)
		{
			// The DataTable uses the property names (Sid, Type, ...), not the database names; a
			// table from another source must use the same names or the column lookups return null.
			tbl_tmp_security_identitiesRow mappedObject = new tbl_tmp_security_identitiesRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			dataColumn = dataTable.Columns[tbl_tmp_security_identitiesCollection_Base.SpIdColumnName];
			// Null cells are skipped, so a null Type or Special_type keeps its null flag set on
			// the new object.
			if (!row.IsNull(dataColumn)) mappedObject.SpId = (int)row[dataColumn];
			dataColumn = dataTable.Columns["Sid"];
			if (!row.IsNull(dataColumn)) mappedObject.Sid = (string)row[dataColumn];
			dataColumn = dataTable.Columns["Type"];
			if (!row.IsNull(dataColumn)) mappedObject.Type = (byte)row[dataColumn];
			dataColumn = dataTable.Columns["Display_name"];
			if (!row.IsNull(dataColumn)) mappedObject.Display_name = (string)row[dataColumn];
			dataColumn = dataTable.Columns["Description"];
			if (!row.IsNull(dataColumn)) mappedObject.Description = (string)row[dataColumn];
			dataColumn = dataTable.Columns["Domain"];
			if (!row.IsNull(dataColumn)) mappedObject.Domain = (string)row[dataColumn];
			dataColumn = dataTable.Columns["Account_name"];
			if (!row.IsNull(dataColumn)) mappedObject.Account_name = (string)row[dataColumn];
			dataColumn = dataTable.Columns["Distinguished_name"];
			if (!row.IsNull(dataColumn)) mappedObject.Distinguished_name = (string)row[dataColumn];
			dataColumn = dataTable.Columns["Mail_address"];
			if (!row.IsNull(dataColumn)) mappedObject.Mail_address = (string)row[dataColumn];
			dataColumn = dataTable.Columns["Special_type"];
			if (!row.IsNull(dataColumn)) mappedObject.Special_type = (byte)row[dataColumn];
			return mappedObject;
		}

		/// <summary>
		/// <para>Builds a data table.</para>
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			DataColumn dataColumn;
			dataTable.TableName = "tbl_tmp_security_identities";
			
			// SpId keeps its database name, which matches the property name, so it needs no
			// separate caption.
			dataColumn = dataTable.Columns.Add(tbl_tmp_security_identitiesCollection_Base.SpIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
	
			dataColumn = dataTable.Columns.Add("Sid", typeof(string));
			// The column is named after the property and the caption holds the database column
			// name. Every column below follows the same pattern.
			dataColumn.Caption = "sid";
			dataColumn.AllowDBNull = false;
			// The MaxLength values are enforced on values set in the table; values loaded while
			// BeginLoadData is active are not checked until EndLoadData.
			dataColumn.MaxLength = 256;
	
			dataColumn = dataTable.Columns.Add("Type", typeof(byte));
			dataColumn.Caption = "type";
	
			dataColumn = dataTable.Columns.Add("Display_name", typeof(string));
			dataColumn.Caption = "display_name";
			dataColumn.MaxLength = 256;
	
			dataColumn = dataTable.Columns.Add("Description", typeof(string));
			dataColumn.Caption = "description";
			dataColumn.MaxLength = 1024;
	
			dataColumn = dataTable.Columns.Add("Domain", typeof(string));
			dataColumn.Caption = "domain";
			dataColumn.MaxLength = 256;
	
			dataColumn = dataTable.Columns.Add("Account_name", typeof(string));
			dataColumn.Caption = "account_name";
			dataColumn.MaxLength = 256;
	
			dataColumn = dataTable.Columns.Add("Distinguished_name", typeof(string));
			dataColumn.Caption = "distinguished_name";
			dataColumn.MaxLength = 1024;
	
			dataColumn = dataTable.Columns.Add("Mail_address", typeof(string));
			dataColumn.Caption = "mail_address";
			dataColumn.MaxLength = 256;
	
			dataColumn = dataTable.Columns.Add("Special_type", typeof(byte));
			dataColumn.Caption = "special_type";
	
			return dataTable;
		}

		#endregion

		#region AddParameter helper method

		/// <summary>
		/// Adds the parameter to the specified IDbCommand with the given parameter name, and value.
		/// </summary>
		/// <param name="cmd">The IDbCommand to add the parameter to.</param>
		/// <param name="paramName">The column's name.</param>
		/// <param name="value">The parameter's value.</param>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			// Each parameter name maps to its DbType here; any name not listed throws, so new
			// columns must be added to this switch.
			switch (paramName)
			{
				case tbl_tmp_security_identitiesCollection_Base.SpIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case "Sid":
					// Only Sid is sent as AnsiString (non-Unicode); the text columns after it are
					// sent as Unicode String.
					return _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
				case "Type":
					return _db.AddParameter(cmd, paramName, DbType.Byte, value);
				case "Display_name":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "Description":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "Domain":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "Account_name":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "Distinguished_name":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "Mail_address":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "Special_type":
					return _db.AddParameter(cmd, paramName, DbType.Byte, value);
			}
			throw new ArgumentException("Unknown parameter name (" + paramName + ").");
		}

		#endregion
	}
}
