/*
 * Reads and writes rows of the tbl_LocalVersion table through the TfsVersionControl object given
 * to the constructor, which builds every command, parameter name and reader. CreateGetCommand
 * turns optional raw WHERE and ORDER BY text into a query. MapRecords turns the result into
 * tbl_LocalVersionRow arrays, and MapRecordsToDataTable turns it into DataTables; both use the
 * same paging loop. Writes key rows on the WorkspaceId and ItemId pair, and Update(DataTable)
 * sends changed DataRows through MapRow to Insert, Update or DeleteByPrimaryKey. AddParameter
 * binds values, typing each parameter by its name.
 */
using System;
using System.Data;

namespace PelteMex.Data.CodeDB
{
	public abstract class tbl_LocalVersionCollection_Base
	{
		public tbl_LocalVersionCollection_Base(TfsVersionControl db)
		{
			_db = db;
		}

		protected TfsVersionControl Database
		{
			get { return _db; }
		}

		/// <summary>
		/// Gets all records from the current SqlCollection instance's inner IDbConnection.
		/// </summary>
		public virtual tbl_LocalVersionRow[] GetAll(string ProjectName)
		{
			return MapRecords(CreateGetAllCommand(ProjectName));
		}
		/// <summary>
		/// Gets all records from the current SqlCollection instance's inner IDbConnection.
		/// </summary>
		public virtual DataTable GetAllAsDataTable(string ProjectName)
		{
			return MapRecordsToDataTable(CreateGetAllCommand(ProjectName));
		}
		/// <summary>
		/// Selects local versions whose VersionFrom appears in tbl_version for rows whose ChildItem
		/// starts with ProjectName or whose ParentPath contains it anywhere. Both LIKE patterns
		/// share one parameter name, so only one value is bound.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand(string ProjectName)
		{
			string projectParameter = _db.CreateSqlParameterName("ProjectName");
			IDbCommand cmd = CreateGetCommand("VersionFrom in (select distinct versionfrom from tbl_version where ChildItem Like " +
							projectParameter + " + '%' or ParentPath Like '%' + " + projectParameter + " + '%')", null);
			// This calls the database object directly because AddParameter has no ProjectName case
			// and would throw. A null project becomes an empty string, turning both patterns into
			// '%' so any non-null ChildItem or ParentPath matches.
			_db.AddParameter(cmd, "ProjectName", DbType.String, ProjectName ?? string.Empty);
			return cmd;
		}

		/// <summary>
		/// Asks for at most one row from index 0; since totalRecords is not 0, MapRecords stops
		/// after the first match. whereSql is pasted into the query as is, and null is returned
		/// when nothing matches.
		/// </summary>
		public tbl_LocalVersionRow GetRow(string whereSql)
		{
			int totalRecords = -1;
			tbl_LocalVersionRow[] recordValues = GetAsArray(whereSql, null,
			   0, 1, ref totalRecords);
			if (recordValues.Length > 0)
			{
				return recordValues[0];
			}
			return null;
		}

		public tbl_LocalVersionRow[] GetAsArray(
		   string whereSql, string orderBySql)
		{
			int totalRecords = -1;
			return GetAsArray(whereSql, orderBySql,
			   0, Int32.MaxValue, ref totalRecords);
		}
		/// <summary>
		///	Gets a paged collection of database records as an array. The records returned will include the 
		///	record specified by the <paramref name="startIndex"/> parameter (0-based index), 
		///	plus the next following records not exceeding <paramref name="length"/>.
		/// </summary>
		public virtual tbl_LocalVersionRow[] GetAsArray(string whereSql, string orderBySql,
		   int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader =
			   _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		public DataTable GetAsDataTable(
		   string whereSql, string orderBySql)
		{
			int totalRecords = -1;
			return GetAsDataTable(whereSql, orderBySql,
			   0, Int32.MaxValue, ref totalRecords);
		}

		/// <summary>
		///	Gets a paged collection of database records as a DataTable. The records returned will include the 
		///	record specified by the <paramref name="startIndex"/> parameter (0-based index), 
		///	plus the next following records not exceeding <paramref name="length"/>.
		/// </summary>
		public virtual DataTable GetAsDataTable(string whereSql,
		   string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader =
			   _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Null or empty whereSql and orderBySql are left out; otherwise each is appended verbatim
		/// after its keyword, so callers pass T-SQL fragments without WHERE or ORDER BY. Example:
		/// whereSql "ItemId=5" gives SELECT * FROM [dbo].[tbl_LocalVersion] WHERE ItemId=5.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string sql = "SELECT * FROM [dbo].[tbl_LocalVersion]";
			if (null != whereSql && 0 < whereSql.Length)
			{
				sql += " WHERE " + whereSql;
			}
			if (null != orderBySql && 0 < orderBySql.Length)
			{
				sql += " ORDER BY " + orderBySql;
			}

			return _db.CreateCommand(sql);
		}

		public virtual tbl_LocalVersionRow GetByPrimaryKey(int workspaceId, int itemId)
		{
			// Parameter names are the column names, which is what AddParameter switches on to pick
			// each DbType.
			string whereSql = "[WorkspaceId]=" +
			   _db.CreateSqlParameterName(WorkspaceIdColumnName) + " AND [ItemId]=" +
			   _db.CreateSqlParameterName(ItemIdColumnName);

			IDbCommand cmd = CreateGetCommand(whereSql, null);

			AddParameter(cmd, WorkspaceIdColumnName, workspaceId);
			AddParameter(cmd, ItemIdColumnName, itemId);

			tbl_LocalVersionRow[] recordValues = MapRecords(cmd);
			if (recordValues.Length > 0)
			{
				return recordValues[0];
			}
			else
			{
				return null;
			}
		}

		public virtual void Insert(tbl_LocalVersionRow value)
		{
			// Any existing row with the same WorkspaceId and ItemId is removed first, so a second
			// insert replaces the first. Both ids are ints, so the concatenated text is only digits.
			string sqlIfDuplicate = "IF Exists(select * from [dbo].[tbl_LocalVersion] where WorkspaceId =" + value.WorkspaceId + " AND ItemId =" + value.ItemId + ")" +
				"Delete from [dbo].[tbl_LocalVersion] where WorkspaceId =" + value.WorkspaceId + " AND ItemId =" + value.ItemId;
			IDbCommand cmdIfDuplicate = _db.CreateCommand(sqlIfDuplicate);
			cmdIfDuplicate.ExecuteNonQuery();
			// LocalItem is written along with the other columns, as Update and the mappers use it.
			string sql = "INSERT INTO [dbo].[tbl_LocalVersion] ([WorkspaceId], [ItemId], [VersionFrom], [LocalParentPath], [LocalChildItem], [LocalItem]) VALUES (" +
				_db.CreateSqlParameterName(WorkspaceIdColumnName) + ", " +
				_db.CreateSqlParameterName(ItemIdColumnName) + ", " +
				_db.CreateSqlParameterName(VersionFromColumnName) + ", " +
				_db.CreateSqlParameterName("LocalParentPath") + ", " +
				_db.CreateSqlParameterName("LocalChildItem") + ", " +
				_db.CreateSqlParameterName(LocalItemColumnName) + ")";

			// Each placeholder in VALUES needs a parameter of the same name, and the literal names
			// LocalParentPath and LocalChildItem must match AddParameter's string cases exactly.
			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, WorkspaceIdColumnName, value.WorkspaceId);
			AddParameter(cmd, ItemIdColumnName, value.ItemId);
			AddParameter(cmd, VersionFromColumnName, value.VersionFrom);
			AddParameter(cmd, "LocalParentPath", value.LocalParentPath);
			AddParameter(cmd, "LocalChildItem", value.LocalChildItem);
			AddParameter(cmd, LocalItemColumnName, value.LocalItem);

			cmd.ExecuteNonQuery();
		}
		/// <summary>
		/// Same replace-by-key insert as above, but with the solution path rewritten in
		/// LocalParentPath.
		/// </summary>
		public virtual void Insert(tbl_LocalVersionRow value, string SrcSolutionPath, string DestSolutionPath)
		{
			string sqlIfDuplicate = "IF Exists(select * from [dbo].[tbl_LocalVersion] where WorkspaceId =" + value.WorkspaceId + " AND ItemId =" + value.ItemId + ")" +
				"Delete from [dbo].[tbl_LocalVersion] where WorkspaceId =" + value.WorkspaceId + " AND ItemId =" + value.ItemId;
			IDbCommand cmdIfDuplicate = _db.CreateCommand(sqlIfDuplicate);
			cmdIfDuplicate.ExecuteNonQuery();
			string sql = "INSERT INTO [dbo].[tbl_LocalVersion] ([WorkspaceId], [ItemId], [VersionFrom], [LocalParentPath], [LocalChildItem], [LocalItem]) VALUES (" +
				_db.CreateSqlParameterName(WorkspaceIdColumnName) + ", " +
				_db.CreateSqlParameterName(ItemIdColumnName) + ", " +
				_db.CreateSqlParameterName(VersionFromColumnName) + ", " +
				_db.CreateSqlParameterName("LocalParentPath") + ", " +
				_db.CreateSqlParameterName("LocalChildItem") + ", " +
				_db.CreateSqlParameterName(LocalItemColumnName) + ")";

			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, WorkspaceIdColumnName, value.WorkspaceId);
			AddParameter(cmd, ItemIdColumnName, value.ItemId);
			AddParameter(cmd, VersionFromColumnName, value.VersionFrom);
			// String.Replace swaps every occurrence of SrcSolutionPath, not only a leading one:
			// /work/sol/app with source /work/sol and destination /dest becomes /dest/app. A null
			// LocalParentPath or a null or empty SrcSolutionPath throws here, after the duplicate
			// delete above has already run.
			AddParameter(cmd, "LocalParentPath", value.LocalParentPath.Replace(SrcSolutionPath, DestSolutionPath));
			AddParameter(cmd, "LocalChildItem", value.LocalChildItem);
			AddParameter(cmd, LocalItemColumnName, value.LocalItem);
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Rewrites the four non-key columns of the row found by WorkspaceId and ItemId, so the key
		/// itself cannot change this way. Returns false when no row has that key, and nothing is
		/// inserted in that case.
		/// </summary>
		public virtual bool Update(tbl_LocalVersionRow value)
		{
			string sql = "UPDATE [dbo].[tbl_LocalVersion] SET [VersionFrom]=" +
				_db.CreateSqlParameterName(VersionFromColumnName) + ", [LocalParentPath]=" +
				_db.CreateSqlParameterName("LocalParentPath") + ", [LocalChildItem]=" +
				_db.CreateSqlParameterName("LocalChildItem") + ", [LocalItem]=" +
				_db.CreateSqlParameterName(LocalItemColumnName) + " WHERE [WorkspaceId]=" +
				_db.CreateSqlParameterName(WorkspaceIdColumnName) + " AND [ItemId]=" +
				_db.CreateSqlParameterName(ItemIdColumnName);

			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, VersionFromColumnName, value.VersionFrom);
			AddParameter(cmd, "LocalParentPath", value.LocalParentPath);
			AddParameter(cmd, "LocalChildItem", value.LocalChildItem);
			AddParameter(cmd, LocalItemColumnName, value.LocalItem);
			AddParameter(cmd, WorkspaceIdColumnName, value.WorkspaceId);
			AddParameter(cmd, ItemIdColumnName, value.ItemId);
			
			return (0 != cmd.ExecuteNonQuery());
		}

		public void Update(DataTable table)
		{
			this.Update(table, true);
		}

		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;

			// Walks from the last row to the first because AcceptChanges on a deleted row removes
			// it from Rows; going forward would skip the row that slides into its index.
			for (int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];
				// Rows in any other state, such as Unchanged, are skipped.
				switch (row.RowState)
				{
					case DataRowState.Added:
						// Insert first removes any database row with the same WorkspaceId and
						// ItemId, so an added DataRow replaces it.
						Insert(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A deleted row's current values cannot be read, so RejectChanges restores
						// them long enough to get the two key columns.
						row.RejectChanges();
						try
						{
							this.DeleteByPrimaryKey((Int32)row[WorkspaceIdColumnName], (Int32)row[ItemIdColumnName]);
						}
						finally
						{
							// Runs even when the database delete throws, so the DataRow goes back
							// to Deleted instead of staying unchanged.
							row.Delete();
						}
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Modified:
						// MapRow takes current values, so if the key columns were edited, the new
						// key is the one used to find the database row.
						Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}

		public bool Delete(tbl_LocalVersionRow value)
		{
			return DeleteByPrimaryKey(value.WorkspaceId, value.ItemId);
		}

		/// <summary>
		/// Deletes records from the SqlCollection's inner IDbConnection matching the supplied parameter values.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int workspaceId, int itemId)
		{
			string whereSql = "[WorkspaceId]=" +
			   _db.CreateSqlParameterName(WorkspaceIdColumnName) + " AND [ItemId]=" +
			   _db.CreateSqlParameterName(ItemIdColumnName);

			IDbCommand cmd = CreateDeleteCommand(whereSql);

			AddParameter(cmd, WorkspaceIdColumnName, workspaceId);
			AddParameter(cmd, ItemIdColumnName, itemId);

			return (0 < cmd.ExecuteNonQuery());
		}

		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// Null or empty whereSql means no WHERE clause, so the command removes every row;
		/// DeleteAll relies on this by passing an empty string.
		/// </summary>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[tbl_LocalVersion]";
			if (null != whereSql && 0 < whereSql.Length)
			{
				sql += " WHERE " + whereSql;
			}

			return _db.CreateCommand(sql);
		}

		/// <summary>
		///	Deletes all records in the database. Returns the number of deleted records.
		/// </summary>
		public int DeleteAll()
		{
			return Delete("");
		}

		protected tbl_LocalVersionRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		protected tbl_LocalVersionRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Keeps rows at 0-based positions startIndex to startIndex+length-1: currentIndex starts
		/// at -startIndex, rises by one per row, and a row is kept at values 1 to length. Example:
		/// startIndex 2, length 3 keeps the third to fifth rows. If totalRecordCount is 0 on entry,
		/// reading goes to the end and the total is reported (10 rows: currentIndex ends at 8, plus
		/// 2 gives 10); any other value stops at the last kept row and returns -1.
		/// </summary>
		protected virtual tbl_LocalVersionRow[] MapRecords(
		   IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// Ordinals are looked up once before reading, so a result set missing one of these
			// columns fails here rather than on a later row.
			int indexWorkspaceId = reader.GetOrdinal(WorkspaceIdColumnName);
			int indexItemId = reader.GetOrdinal(ItemIdColumnName);
			int indexVersionFrom = reader.GetOrdinal(VersionFromColumnName);
			int indexLocalParentPath = reader.GetOrdinal("LocalParentPath");
			int indexLocalChildItem = reader.GetOrdinal("LocalChildItem");
			int indexLocalItem = reader.GetOrdinal(LocalItemColumnName);

			System.Collections.ArrayList recordList = new System.Collections.ArrayList();

			// Skip over records until startIndex reached
			int currentIndex = -startIndex;
			while (reader.Read())
			{
				currentIndex++;

				// With length 0 no row ever qualifies and the break is never reached, so every row
				// is read and an empty array comes back.
				if (currentIndex > 0 && currentIndex <= length)
				{
					// Add record since current index is in requested range
					tbl_LocalVersionRow record = new tbl_LocalVersionRow();
					recordList.Add(record);

					// Convert.ToInt32 throws on a database NULL, while Convert.ToString turns NULL
					// into an empty string, so only the integer columns must be non-null.
					record.WorkspaceId = System.Convert.ToInt32(reader.GetValue(indexWorkspaceId));
					record.ItemId = System.Convert.ToInt32(reader.GetValue(indexItemId));
					record.VersionFrom = System.Convert.ToInt32(reader.GetValue(indexVersionFrom));
					record.LocalParentPath = System.Convert.ToString(reader.GetValue(indexLocalParentPath));
					record.LocalChildItem = System.Convert.ToString(reader.GetValue(indexLocalChildItem));
					record.LocalItem = System.Convert.ToString(reader.GetValue(indexLocalItem));

					if (currentIndex == length && totalRecordCount != 0)
					{
						// Stop reading when max records read and the totalRecordCount variable is not zero
						break;
					}
				}
			}

			totalRecordCount = (totalRecordCount == 0) ? (currentIndex + startIndex) : -1;

			return (tbl_LocalVersionRow[])(recordList.ToArray(typeof(tbl_LocalVersionRow)));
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
			// Unlike MapRecords(IDataReader), this passes 0, so the paged overload counts every
			// row; the count is then dropped.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}

		protected virtual DataTable MapRecordsToDataTable(
		   IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;

			// Values are loaded by position, so the columns from SELECT * must match the columns
			// CreateDataTable defines in both number and order.
			DataTable table = CreateDataTable();
			// BeginLoadData suspends notifications, index upkeep and constraint checks while the
			// rows load; EndLoadData turns them back on.
			table.BeginLoadData();

			Object[] values = new Object[fieldCount];
			while (reader.Read())
			{
				currentIndex++;

				if (currentIndex > 0 && currentIndex <= length)
				{
					reader.GetValues(values);
					// Passing true accepts each row at once, so loaded rows are Unchanged and
					// Update(DataTable) ignores them until edited.
					table.LoadDataRow(values, true);

					if (currentIndex == length && totalRecordCount != 0)
					{
						// Stop reading when max records read and the totalRecordCount variable is not zero
						break;
					}
				}
			}

			table.EndLoadData();

			totalRecordCount = (totalRecordCount == 0) ? (currentIndex + startIndex) : -1;
			return table;
		}

		/// <summary>
		/// Copies only non-null columns, so a null leaves the record's default value. The casts
		/// unbox, so the columns must hold exactly Int32 and String, as CreateDataTable sets them
		/// up.
		/// </summary>
		protected virtual tbl_LocalVersionRow MapRow(DataRow row)
		{
			tbl_LocalVersionRow record = new tbl_LocalVersionRow();
			DataTable table = row.Table;

			DataColumn dataColumn = table.Columns[WorkspaceIdColumnName];
			if (false == row.IsNull(dataColumn))
			{
				record.WorkspaceId = (Int32)row[dataColumn];
			}
			dataColumn = table.Columns[ItemIdColumnName];
			if (false == row.IsNull(dataColumn))
			{
				record.ItemId = (Int32)row[dataColumn];
			}
			dataColumn = table.Columns[VersionFromColumnName];
			if (false == row.IsNull(dataColumn))
			{
				record.VersionFrom = (Int32)row[dataColumn];
			}
			dataColumn = table.Columns["LocalParentPath"];
			if (false == row.IsNull(dataColumn))
			{
				record.LocalParentPath = (String)row[dataColumn];
			}
			dataColumn = table.Columns["LocalChildItem"];
			if (false == row.IsNull(dataColumn))
			{
				record.LocalChildItem = (String)row[dataColumn];
			}
			dataColumn = table.Columns[LocalItemColumnName];
			if (false == row.IsNull(dataColumn))
			{
				record.LocalItem = (String)row[dataColumn];
			}

			return record;
		}

		/// <summary>
		/// No primary key is set, so LoadDataRow always adds new rows rather than updating matching
		/// ones.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "tbl_LocalVersion";

			DataColumn column;

			column = table.Columns.Add(WorkspaceIdColumnName, typeof(Int32));
			column.AllowDBNull = false;

			column = table.Columns.Add(ItemIdColumnName, typeof(Int32));
			column.AllowDBNull = false;

			column = table.Columns.Add(VersionFromColumnName, typeof(Int32));
			column.AllowDBNull = false;

			column = table.Columns.Add("LocalParentPath", typeof(String));
			column.AllowDBNull = false;

			column = table.Columns.Add("LocalChildItem", typeof(String));
			column.AllowDBNull = false;

			column = table.Columns.Add(LocalItemColumnName, typeof(String));
			column.MaxLength = 260;
			column.AllowDBNull = false;

			return table;
		}

		/// <summary>
		/// Binds a value with the DbType chosen by paramName: the three id columns as Int32 and the
		/// three path columns as String. Any other name throws ArgumentException, so a new column
		/// needs a case here as well as in the SQL.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter parameter;
			switch (paramName)
			{
				case WorkspaceIdColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case ItemIdColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case VersionFromColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "LocalParentPath":
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case "LocalChildItem":
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case LocalItemColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}

			return parameter;
		}

		/// <summary>
		/// WorkspaceId, ItemId, VersionFrom and LocalItem each serve as SQL column, DataTable
		/// column and parameter name.
		/// </summary>
		public const string WorkspaceIdColumnName = "WorkspaceId";
		public const string ItemIdColumnName = "ItemId";
		public const string VersionFromColumnName = "VersionFrom";
		public const string LocalItemColumnName = "LocalItem";
		public const string DepthColumnName = "Depth";

		private TfsVersionControl _db = null;
	}
}
