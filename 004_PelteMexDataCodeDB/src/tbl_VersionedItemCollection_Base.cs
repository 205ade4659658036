/*
 * Reads, writes and deletes rows of the tbl_VersionedItem table through the TfsVersionControl
 * object given to the constructor, which creates commands, parameter names and readers. Queries go
 * through CreateGetCommand, which appends caller-supplied WHERE and ORDER BY text. The reader is
 * then mapped into tbl_VersionedItemRow objects or loaded into a DataTable built by
 * CreateDataTable, and both paths use the same paging rule. Writes bind values through
 * AddParameter, which picks a DbType by column name, and send DBNull for fields whose null flag is
 * set. Update(DataTable) replays a table's added, modified and deleted rows through Insert, Update
 * and DeleteByPrimaryKey.
 */
using System;

namespace PelteMex.Data.CodeDB
{
	public abstract class tbl_VersionedItemCollection_Base
	{
		/// <summary>
		/// These names are used as SQL column names, reader ordinal lookups, DataTable column
		/// names, parameter names and AddParameter's switch labels, so a rename must still match
		/// the table schema.
		/// </summary>
		public const string ItemIdColumnName = "ItemId";
		public const string FamilyIdColumnName = "FamilyId";
		public const string ItemTypeColumnName = "ItemType";
		public const string BranchedFromItemIdColumnName = "BranchedFromItemId";
		public const string BranchedFromVersionColumnName = "BranchedFromVersion";
		public const string InitialVersionFromColumnName = "InitialVersionFrom";
		public const string TempCorrelationIdColumnName = "TempCorrelationId";

		private PelteMex.Data.CodeDB.TfsVersionControl _db;

		public tbl_VersionedItemCollection_Base(PelteMex.Data.CodeDB.TfsVersionControl db) 
		{
			_db = db;
		}

		protected PelteMex.Data.CodeDB.TfsVersionControl Database
		{
			get { return _db; }
		}

		public virtual tbl_VersionedItemRow[] GetAll(string ProjectName)
		{
			return this.MapRecords(CreateGetAllCommand(ProjectName));
		}

		public virtual System.Data.DataTable GetAllAsDataTable(string ProjectName)
		{
			return this.MapRecordsToDataTable(CreateGetAllCommand(ProjectName));
		}

		/// <summary>
		/// Selects items whose InitialVersionFrom is among the versionfrom values of tbl_version
		/// rows whose ChildItem or ParentPath contains the project name; the name is bound as a
		/// parameter, and a null name is sent as an empty string.
		/// </summary>
		protected virtual System.Data.IDbCommand CreateGetAllCommand(string ProjectName)
		{
			string projectParameterName = _db.CreateSqlParameterName("ProjectName");
			System.Data.IDbCommand command = CreateGetCommand(string.Format(@"InitialVersionFrom in (select distinct versionfrom from tbl_version where ChildItem Like '%' + {0} + '%' or ParentPath Like '%' + {0} + '%')", projectParameterName), null);
			_db.AddParameter(command, "ProjectName", System.Data.DbType.String, ProjectName ?? string.Empty);
			return command;
		}

		/// <summary>
		/// Requests a page of one row starting at index 0; a totalRecordCount of -1 lets the mapper
		/// stop after that row instead of reading on to count the rest. Returns null when nothing
		/// matches.
		/// </summary>
		public tbl_VersionedItemRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			tbl_VersionedItemRow[] rows = this.GetAsArray(whereSql, (string)null, 0, 1, ref totalRecordCount);

			if (rows.Length > 0)
			{
				return rows[0];
			}

			return null;
		}

		/// <summary>
		/// Fetches every matching row: start 0, length int.MaxValue, and no total count.
		/// </summary>
		public tbl_VersionedItemRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return this.GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// The reader is disposed when mapping ends, even on an exception; MapRecords explains how
		/// startIndex, length and totalRecordCount interact.
		/// </summary>
		public virtual tbl_VersionedItemRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (System.Data.IDataReader reader = this._db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return this.GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (System.Data.IDataReader reader = this._db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// whereSql and orderBySql are appended as given after WHERE and ORDER BY, so they must not
		/// include those keywords; a null or empty string omits its clause, and both null select
		/// the whole table.
		/// </summary>
		protected virtual System.Data.IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string SQL_COMMAND = "SELECT * FROM [dbo].[tbl_VersionedItem]";

			if (whereSql != null && whereSql.Length > 0) { SQL_COMMAND = SQL_COMMAND + " WHERE " + whereSql; }
			if (orderBySql != null && orderBySql.Length > 0) { SQL_COMMAND = SQL_COMMAND + " ORDER BY " + orderBySql; }

			return this._db.CreateCommand(SQL_COMMAND);
		}

		/// <summary>
		/// Binds the key as the ItemId parameter and returns the first mapped row, or null when no
		/// row has that key.
		/// </summary>
		public virtual tbl_VersionedItemRow GetByPrimaryKey(int itemId)
		{
			string SQL_COMMAND = "[ItemId]=" + _db.CreateSqlParameterName(ItemIdColumnName);
			System.Data.IDbCommand command = this.CreateGetCommand(SQL_COMMAND, null);
			this.AddParameter(command, ItemIdColumnName, itemId);

			tbl_VersionedItemRow[] rows = this.MapRecords(command);

			if (rows.Length > 0)
			{
				return rows[0];
			}
			return null;
		}

		/// <summary>
		/// An existing key is replaced rather than rejected: any row with the same ItemId is
		/// deleted first, and then the new row is inserted with its own ItemId.
		/// </summary>
		public virtual void Insert(tbl_VersionedItemRow value)
		{
			string CHECK_COMMAND = "IF Exists(select * from [dbo].[tbl_VersionedItem] where ItemId =" + value.ItemId +  ")Delete from [dbo].[tbl_VersionedItem] where ItemId =" + value.ItemId;
			System.Data.IDbCommand _cmd = this._db.CreateCommand(CHECK_COMMAND);
			_cmd.ExecuteNonQuery();


			string SQL_COMMAND = "INSERT INTO [dbo].[tbl_VersionedItem] ([ItemId], [FamilyId], [ItemType], [BranchedFromItemId], [BranchedFromVersion], [InitialVersionFrom], [TempCorrelationId]) VALUES (" + this._db.CreateSqlParameterName(ItemIdColumnName) + ", " + this._db.CreateSqlParameterName(FamilyIdColumnName) + ", " + this._db.CreateSqlParameterName(ItemTypeColumnName) + ", " + this._db.CreateSqlParameterName(BranchedFromItemIdColumnName) + ", " + this._db.CreateSqlParameterName(BranchedFromVersionColumnName) + ", " + this._db.CreateSqlParameterName(InitialVersionFromColumnName) + ", " + this._db.CreateSqlParameterName(TempCorrelationIdColumnName) + ")";
			System.Data.IDbCommand cmd = this._db.CreateCommand(SQL_COMMAND);
			this.AddParameter(cmd, ItemIdColumnName, value.ItemId);
			this.AddParameter(cmd, FamilyIdColumnName, value.IsFamilyIdNull ? System.DBNull.Value : (object)value.FamilyId);
			this.AddParameter(cmd, ItemTypeColumnName, value.ItemType);
			this.AddParameter(cmd, BranchedFromItemIdColumnName, value.IsBranchedFromItemIdNull ? System.DBNull.Value : (object)value.BranchedFromItemId);
			this.AddParameter(cmd, BranchedFromVersionColumnName, value.IsBranchedFromVersionNull ? System.DBNull.Value : (object)value.BranchedFromVersion);
			this.AddParameter(cmd, InitialVersionFromColumnName, value.IsInitialVersionFromNull ? System.DBNull.Value : (object)value.InitialVersionFrom);
			this.AddParameter(cmd, TempCorrelationIdColumnName, value.IsTempCorrelationIdNull ? System.DBNull.Value : (object)value.TempCorrelationId);
			// SQL Server accepts an explicit value for an identity column only while
			// IDENTITY_INSERT is on for that table, so it is switched on before the insert and off
			// after it.
			System.Data.IDbCommand _insertOnCmd = this._db.CreateCommand("SET IDENTITY_INSERT [tbl_VersionedItem] ON");
			_insertOnCmd.ExecuteNonQuery();

			cmd.ExecuteNonQuery();

			System.Data.IDbCommand _insertOffCmd = this._db.CreateCommand("SET IDENTITY_INSERT [tbl_VersionedItem] OFF");
			_insertOffCmd.ExecuteNonQuery();




		}

		/// <summary>
		/// Writes every non-key column of the row whose ItemId equals value.ItemId; returns true
		/// when at least one row changed and false when no row has that key.
		/// </summary>
		public virtual bool Update(tbl_VersionedItemRow value)
		{
			string SQL_COMMAND = "UPDATE [dbo].[tbl_VersionedItem] SET [FamilyId]=" + this._db.CreateSqlParameterName(FamilyIdColumnName) + ", [ItemType]=" + this._db.CreateSqlParameterName(ItemTypeColumnName) + ", [BranchedFromItemId]=" + this._db.CreateSqlParameterName(BranchedFromItemIdColumnName) + ", [BranchedFromVersion]=" + this._db.CreateSqlParameterName(BranchedFromVersionColumnName) + ", [InitialVersionFrom]=" + this._db.CreateSqlParameterName(InitialVersionFromColumnName) + ", [TempCorrelationId]=" + this._db.CreateSqlParameterName(TempCorrelationIdColumnName) + " WHERE [ItemId]=" + this._db.CreateSqlParameterName(ItemIdColumnName);
			System.Data.IDbCommand cmd = this._db.CreateCommand(SQL_COMMAND);
			this.AddParameter(cmd, FamilyIdColumnName, value.IsFamilyIdNull ? System.DBNull.Value : (object)value.FamilyId);
			this.AddParameter(cmd, ItemTypeColumnName, value.ItemType);
			this.AddParameter(cmd, BranchedFromItemIdColumnName, value.IsBranchedFromItemIdNull ? System.DBNull.Value : (object)value.BranchedFromItemId);
			this.AddParameter(cmd, BranchedFromVersionColumnName, value.IsBranchedFromVersionNull ? System.DBNull.Value : (object)value.BranchedFromVersion);
			this.AddParameter(cmd, InitialVersionFromColumnName, value.IsInitialVersionFromNull ? System.DBNull.Value : (object)value.InitialVersionFrom);
			this.AddParameter(cmd, TempCorrelationIdColumnName, value.IsTempCorrelationIdNull ? System.DBNull.Value : (object)value.TempCorrelationId);
			this.AddParameter(cmd, ItemIdColumnName, value.ItemId);

			return (0 != cmd.ExecuteNonQuery());
		}

		public void Update(System.Data.DataTable table)
		{
			this.Update(table, true);
		}

		/// <summary>
		/// Rows are walked from last to first because AcceptChanges on a deleted row removes it
		/// from the collection, which would shift the indices of unvisited rows in a forward loop.
		/// Unchanged rows fall to the default case and are skipped. With acceptChanges false, rows
		/// keep their state, so a later call sends them again.
		/// </summary>
		public virtual void Update(System.Data.DataTable table, bool acceptChanges)
		{
			System.Data.DataRowCollection rows = table.Rows;

			for (int i = rows.Count - 1; i >= 0; i--)
			{
				System.Data.DataRow row = rows[i];

				switch (row.RowState)
				{
					case System.Data.DataRowState.Added:
						{
							this.Insert(this.MapRow(row));
							if (acceptChanges) { row.AcceptChanges(); }
						}
						break;
					case System.Data.DataRowState.Deleted:
						{
							// A deleted row's current values cannot be read, so RejectChanges
							// restores them to get ItemId; the finally block marks the row deleted
							// again even when the database delete throws.
							row.RejectChanges();
							try
							{
								this.DeleteByPrimaryKey((int)row[ItemIdColumnName]);
							}
							finally
							{
								row.Delete();
							}
							if (acceptChanges) { row.AcceptChanges(); }
						}
						break;
					case System.Data.DataRowState.Modified:
						{
							this.Update(this.MapRow(row));
							if (acceptChanges) { row.AcceptChanges(); }
						}
						break;
					default:
						break;
				}
			}
		}

		public bool Delete(tbl_VersionedItemRow value)
		{
			return this.DeleteByPrimaryKey(value.ItemId);
		}

		/// <summary>
		/// Returns true when the DELETE removed at least one row.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int itemId)
		{
			string SQL_COMMAND = "[ItemId]=" + _db.CreateSqlParameterName(ItemIdColumnName);
			System.Data.IDbCommand command = this.CreateDeleteCommand(SQL_COMMAND);
			this.AddParameter(command, ItemIdColumnName, itemId);
			return 0 < command.ExecuteNonQuery();
		}

		/// <summary>
		/// Returns the number of rows removed; whereSql follows the same rules as in
		/// CreateGetCommand.
		/// </summary>
		public int Delete(string whereSql)
		{
			return this.CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual System.Data.IDbCommand CreateDeleteCommand(string whereSql)
		{
			string SQL_COMMAND = "DELETE FROM [dbo].[tbl_VersionedItem]";
			if (whereSql != null && whereSql.Length > 0) { SQL_COMMAND = SQL_COMMAND + " WHERE " + whereSql; }
			return this._db.CreateCommand(SQL_COMMAND);
		}

		/// <summary>
		/// The empty condition drops the WHERE clause, so this removes every row of the table and
		/// returns their count.
		/// </summary>
		public int DeleteAll()
		{
			return Delete("");
		}

		/// <summary>
		/// Maps all rows the command returns and disposes the reader afterwards.
		/// </summary>
		protected tbl_VersionedItemRow[] MapRecords(System.Data.IDbCommand command)
		{
			using (System.Data.IDataReader reader = this._db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		protected tbl_VersionedItemRow[] MapRecords(System.Data.IDataReader reader)
		{
			int _unused = -1;
			return this.MapRecords(reader, 0, int.MaxValue, ref _unused);
		}

		/// <summary>
		/// rowIndex starts at -startIndex and rises by one per read, so rows reaching rowIndex 1
		/// through length are mapped. If totalRecordCount is 0 on entry, the loop reads to the end
		/// and returns the total row count; any other value stops after the last wanted row and
		/// returns -1. Example: 10 rows, startIndex 2, length 3, count 0: rows 3 to 5 are mapped,
		/// rowIndex ends at 8, and the count becomes 8 + 2 = 10.
		/// </summary>
		protected virtual tbl_VersionedItemRow[] MapRecords(System.Data.IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0) { throw new System.ArgumentOutOfRangeException("startIndex", (object)startIndex, "StartIndex cannot be less than zero."); }
			if (length < 0) { throw new System.ArgumentOutOfRangeException("length", (object)length, "Length cannot be less than zero."); }

			// Column positions are looked up once, before reading; a result set that lacks any of
			// these columns fails here.
			int itemIdColumnIndex = reader.GetOrdinal(ItemIdColumnName);
			int familyIdColumnIndex = reader.GetOrdinal(FamilyIdColumnName);
			int itemTypeColumnIndex = reader.GetOrdinal(ItemTypeColumnName);
			int branchedFromItemIdColumnIndex = reader.GetOrdinal(BranchedFromItemIdColumnName);
			int branchedFromVersionColumnIndex = reader.GetOrdinal(BranchedFromVersionColumnName);
			int initialVersionFromColumnIndex = reader.GetOrdinal(InitialVersionFromColumnName);
			int tempCorrelationIdColumnIndex = reader.GetOrdinal(TempCorrelationIdColumnName);

			System.Collections.ArrayList resultRows = new System.Collections.ArrayList();
			int rowIndex = -startIndex;

			while (reader.Read())
			{
				rowIndex++;
				if (rowIndex >= 1)
				{
					if (rowIndex <= length)
					{
						tbl_VersionedItemRow resultRow = new tbl_VersionedItemRow();
						resultRows.Add(resultRow);
						// ItemId and ItemType are read without a DBNull check, matching the two
						// non-null columns in CreateDataTable. Convert lets any numeric column
						// type fill the int and byte fields. The other fields are assigned only
						// when their column holds a value.
						resultRow.ItemId = Convert.ToInt32(reader.GetValue(itemIdColumnIndex));
                        if (!reader.IsDBNull(familyIdColumnIndex))
                            resultRow.FamilyId = Convert.ToInt32(reader.GetValue(familyIdColumnIndex));
                        
                        resultRow.ItemType = Convert.ToByte(reader.GetValue(itemTypeColumnIndex));
						if (!reader.IsDBNull(branchedFromItemIdColumnIndex))
							resultRow.BranchedFromItemId = Convert.ToInt32(reader.GetValue(branchedFromItemIdColumnIndex));
						if (!reader.IsDBNull(branchedFromVersionColumnIndex))
							resultRow.BranchedFromVersion = Convert.ToInt32(reader.GetValue(branchedFromVersionColumnIndex));
						if (!reader.IsDBNull(initialVersionFromColumnIndex))
							resultRow.InitialVersionFrom = Convert.ToInt32(reader.GetValue(initialVersionFromColumnIndex));
						if (!reader.IsDBNull(tempCorrelationIdColumnIndex))
							resultRow.TempCorrelationId = Convert.ToInt32(reader.GetValue(tempCorrelationIdColumnIndex));
						if (rowIndex == length && totalRecordCount != 0)
						{
							break;
						}
					}
				}
			}

			totalRecordCount = (totalRecordCount == 0 ? rowIndex + startIndex : -1);
			return (tbl_VersionedItemRow[])resultRows.ToArray(typeof(tbl_VersionedItemRow));
		}

		protected System.Data.DataTable MapRecordsToDataTable(System.Data.IDbCommand command)
		{
			using (System.Data.IDataReader reader = this._db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		protected System.Data.DataTable MapRecordsToDataTable(System.Data.IDataReader reader)
		{
			// Passing 0 makes the paged overload count every row, although the count is then
			// discarded.
			int _unused = 0;
			return this.MapRecordsToDataTable(reader, 0, int.MaxValue, ref _unused);
		}

		/// <summary>
		/// Follows the same paging and counting rule as MapRecords. Values are copied by position,
		/// so the reader's column order must match the column order that CreateDataTable defines.
		/// </summary>
		protected virtual System.Data.DataTable MapRecordsToDataTable(System.Data.IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0) { throw new System.ArgumentOutOfRangeException("startIndex", (object)startIndex, "StartIndex cannot be less than zero."); }
			if (length < 0) { throw new System.ArgumentOutOfRangeException("length", (object)length, "Length cannot be less than zero."); }

			int fieldCount = reader.FieldCount;
			int rowIndex = -startIndex;
			System.Data.DataTable resultTable = this.CreateDataTable();
			// BeginLoadData suspends notifications, index upkeep and constraint checks until
			// EndLoadData, which then enforces them, including ItemId's uniqueness.
			resultTable.BeginLoadData();

			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				rowIndex++;

				if (rowIndex >= 1)
				{
					if (rowIndex <= length)
					{
						reader.GetValues(values);
						// Passing true accepts each loaded row, leaving it Unchanged, so
						// Update(DataTable) writes it back only after it is edited.
						resultTable.LoadDataRow(values, true);
						if (rowIndex == length && totalRecordCount != 0)
						{
							break;
						}
					}
				}
			}

			resultTable.EndLoadData();
			totalRecordCount = (totalRecordCount == 0 ? rowIndex + startIndex : -1);
			return resultTable;
		}

		/// <summary>
		/// Copies a DataRow into a new row object using direct casts, so the cells must hold int
		/// and byte values as CreateDataTable defines them or the cast throws; a null cell leaves
		/// its field unassigned.
		/// </summary>
		protected virtual tbl_VersionedItemRow MapRow(System.Data.DataRow row)
		{
			tbl_VersionedItemRow mappedObject = new tbl_VersionedItemRow();
			System.Data.DataTable dataTable = row.Table;
			System.Data.DataColumn dataColumn;

			dataColumn = dataTable.Columns[ItemIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ItemId = (int)row[dataColumn];
			dataColumn = dataTable.Columns[FamilyIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.FamilyId = (int)row[dataColumn];
			dataColumn = dataTable.Columns[ItemTypeColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ItemType = (byte)row[dataColumn];
			dataColumn = dataTable.Columns[BranchedFromItemIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.BranchedFromItemId = (int)row[dataColumn];
			dataColumn = dataTable.Columns[BranchedFromVersionColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.BranchedFromVersion = (int)row[dataColumn];
			dataColumn = dataTable.Columns[InitialVersionFromColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.InitialVersionFrom = (int)row[dataColumn];
			dataColumn = dataTable.Columns[TempCorrelationIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.TempCorrelationId = (int)row[dataColumn];		
			return mappedObject;
		}

		/// <summary>
		/// Builds an empty table with the column names and types the mappers expect; ItemId is
		/// non-null, read-only, unique and auto-incrementing, and ItemType is non-null.
		/// </summary>
		protected virtual System.Data.DataTable CreateDataTable()
		{
			System.Data.DataTable resultTable = new System.Data.DataTable();
			resultTable.TableName = "tbl_VersionedItem";
			System.Data.DataColumn dataColumn;

			dataColumn = resultTable.Columns.Add(ItemIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			dataColumn.Unique = true;
			dataColumn.AutoIncrement = true;
			dataColumn = resultTable.Columns.Add(FamilyIdColumnName, typeof(int));
			dataColumn = resultTable.Columns.Add(ItemTypeColumnName, typeof(byte));
			dataColumn.AllowDBNull = false;
			dataColumn = resultTable.Columns.Add(BranchedFromItemIdColumnName, typeof(int));
			dataColumn = resultTable.Columns.Add(BranchedFromVersionColumnName, typeof(int));
			dataColumn = resultTable.Columns.Add(InitialVersionFromColumnName, typeof(int));
			dataColumn = resultTable.Columns.Add(TempCorrelationIdColumnName, typeof(int));

			return resultTable;
		}

		/// <summary>
		/// Chooses the DbType by column name: Byte for ItemType and Int32 for the rest. Any other
		/// name throws ArgumentException, so each new column needs its own case here.
		/// </summary>
		protected virtual System.Data.IDbDataParameter AddParameter(System.Data.IDbCommand cmd, string paramName, object value)
		{
			System.Data.IDbDataParameter param;

			switch (paramName)
			{
				case ItemIdColumnName:
					param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
					break;
				case FamilyIdColumnName:
					param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
					break;
				case ItemTypeColumnName:
					param = _db.AddParameter(cmd, paramName, System.Data.DbType.Byte, value);
					break;
				case BranchedFromItemIdColumnName:
					param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
					break;
				case BranchedFromVersionColumnName:
					param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
					break;
				case InitialVersionFromColumnName:
					param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
					break;
				case TempCorrelationIdColumnName:
					param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
					break;
				default:
					throw new System.ArgumentException("Unknown parameter name (" + paramName + ").");
			}

			return param;
		}

	}
}
