namespace PelteMex.Data.CodeDB
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Data.SqlClient;
	
	/// <summary>
	/// Represents a collection of <see cref="tbl_WorkspaceMappingRow"/> objects.
	/// </summary>
	public abstract class tbl_WorkspaceMappingCollection_Base
	{
		/// <summary>
		/// Gets the name of the WorkspaceId column as it exists in the database.
		/// </summary>
		public const string WorkspaceIdColumnName = "WorkspaceId";
		/// <summary>
		/// Gets the name of the ParentStart column as it exists in the database.
		/// </summary>
		public const string ParentStartColumnName = "ParentStart";
		/// <summary>
		/// Gets the name of the ChildStart column as it exists in the database.
		/// </summary>
		public const string ChildStartColumnName = "ChildStart";
		/// <summary>
		/// Gets the name of the ParentEnd column as it exists in the database.
		/// </summary>
		public const string ParentEndColumnName = "ParentEnd";
		/// <summary>
		/// Gets the name of the ChildEnd column as it exists in the database.
		/// </summary>
		public const string ChildEndColumnName = "ChildEnd";
		/// <summary>
		/// Gets the name of the SourceServerItem column as it exists in the database.
		/// </summary>
		public const string SourceServerItemColumnName = "SourceServerItem";
		/// <summary>
		/// Gets the name of the LocalItem column as it exists in the database.
		/// </summary>
		public const string LocalItemColumnName = "LocalItem";
		/// <summary>
		/// Gets the name of the Type column as it exists in the database.
		/// </summary>
		public const string TypeColumnName = "Type";
		/// <summary>
		/// Gets the name of the Depth column as it exists in the database.
		/// </summary>
		public const string DepthColumnName = "Depth";

		private TfsVersionControl _db;

		/// <summary>
		/// Creates a new <see cref="tbl_WorkspaceMappingCollection_Base"/> instance.
		/// </summary>
		public tbl_WorkspaceMappingCollection_Base(TfsVersionControl db)
		{
			_db = db;
		}

		/// <summary>
		/// Returns the <see cref="TfsVersionControl"/> instance this collection was created with.
		/// </summary>
		protected TfsVersionControl Database
		{
			get { return _db; }
		}

		/// <summary>
		/// Returns all rows from the tbl_WorkspaceMapping table that match the specified constraints.
		/// </summary>
		/// <returns>An array of <see cref="tbl_WorkspaceMappingRow"/> objects.</returns>
		public virtual tbl_WorkspaceMappingRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// Returns all rows from the tbl_WorkspaceMapping table that match the specified constraints.
		/// </summary>
		/// <returns>A <see cref="DataTable"/> instance that contains the requested data.</returns>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// Gets an <see cref="IDbCommand"/> instance which will execute a query for all rows in the tbl_WorkspaceMapping table.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

		/// <summary>
		/// Returns the first row from the tbl_WorkspaceMapping table that matches the specified constraints.
		/// </summary>
		/// <param name="whereSql">An SQL WHERE clause (without the WHERE) to select records with.</param>
		/// <returns>A tbl_WorkspaceMappingRow object.</returns>
		public tbl_WorkspaceMappingRow GetRow(string whereSql)
		{
			// Passing -1 rather than 0 tells MapRecords that no total count is wanted. It can then
			// stop reading after the first row instead of walking the whole result.
			int totalRecordCount = -1;
			tbl_WorkspaceMappingRow[] recordValues = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return ((0 < recordValues.Length) ? recordValues[0] : null);
		}

		/// <summary>
		/// Returns all rows from the tbl_WorkspaceMapping table that match the specified constraints.
		/// </summary>
		/// <param name="whereSql">An SQL WHERE clause (without the WHERE) to select records with.</param>
		/// <param name="orderBySql">An SQL ORDER BY clause (without the ORDER BY) to sort records with.</param>
		/// <returns>An array of tbl_WorkspaceMappingRow objects.</returns>
		public tbl_WorkspaceMappingRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// int.MaxValue as the length means "no upper limit": every matching row is returned.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Returns all rows from the tbl_WorkspaceMapping table that match the specified constraints.
		/// </summary>
		/// <param name="whereSql">An SQL WHERE clause (without the WHERE) to select records with. This string must be sanitized before calling this method, as it may be pulled from user input.</param>
		/// <param name="orderBySql">An SQL ORDER BY clause (without the ORDER BY) to sort records with. This string must be sanitized before calling this method, as it may be pulled from user input.</param>
		/// <param name="startIndex">The index of the first record to return. This parameter is intended to be used for demand paging, and makes no guarantee of transactional integrity.</param>
		/// <param name="length">The number of records to return. This parameter is intended to be used for demand paging, and makes no guarantee of transactional integrity.</param>
		/// <param name="totalRecordCount">Outputs the total number of records that match the query (when limited to <paramref name="whereSql"/>), disregarding the values of <paramref name="startIndex"/> and <paramref name="length"/>. If an exact record count could not be determined, this value will be less than zero - in that case the caller will need to page through records until an empty record set is returned.</param>
		/// <returns>An array of tbl_WorkspaceMappingRow objects.</returns>
		public virtual tbl_WorkspaceMappingRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed when mapping ends, so the returned rows must not depend on
			// it.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
		}

		/// <summary>
		/// Returns all rows from the tbl_WorkspaceMapping table that match the specified constraints.
		/// </summary>
		/// <param name="whereSql">An SQL WHERE clause (without the WHERE) to select records with.</param>
		/// <param name="orderBySql">An SQL ORDER BY clause (without the ORDER BY) to sort records with.</param>
		/// <returns>A <see cref="DataTable"/> instance that contains the requested data.</returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Returns all rows from the tbl_WorkspaceMapping table that match the specified constraints.
		/// </summary>
		/// <param name="whereSql">An SQL WHERE clause (without the WHERE) to select records with. This string must be sanitized before calling this method, as it may be pulled from user input.</param>
		/// <param name="orderBySql">An SQL ORDER BY clause (without the ORDER BY) to sort records with. This string must be sanitized before calling this method, as it may be pulled from user input.</param>
		/// <param name="startIndex">The index of the first record to return. This parameter is intended to be used for demand paging, and makes no guarantee of transactional integrity.</param>
		/// <param name="length">The number of records to return. This parameter is intended to be used for demand paging, and makes no guarantee of transactional integrity.</param>
		/// <param name="totalRecordCount">Outputs the total number of records that match the query (when limited to <paramref name="whereSql"/>), disregarding the values of <paramref name="startIndex"/> and <paramref name="length"/>. If an exact record count could not be determined, this value will be less than zero - in that case the caller will need to page through records until an empty record set is returned.</param>
		/// <returns>A <see cref="DataTable"/> instance that contains the requested data.</returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
		}

		/// <summary>
		/// Gets an <see cref="IDbCommand"/> instance which will execute a query for all rows in the tbl_WorkspaceMapping table.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// create SQL query with WHERE clause and ORDER BY clause injected
			string sql = "SELECT * FROM [dbo].[tbl_WorkspaceMapping]";
			// A null or empty clause adds no WHERE, so the query reads the whole table.
			if (whereSql != null && whereSql.Length > 0)
				sql += " WHERE " + whereSql;
			// A null or empty clause adds no ORDER BY. Row order is then whatever the server
			// returns, and paging by startIndex is not stable between calls.
			if (orderBySql != null && orderBySql.Length > 0)
				sql += " ORDER BY " + orderBySql;
			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// Looks up one row by the four-column key WorkspaceId, ParentStart, ChildStart and Type.
		/// All four values go in as parameters, so none of them is pasted into the SQL text.
		/// Returns null when no row matches.
		/// </summary>
		public virtual tbl_WorkspaceMappingRow GetByPrimaryKey(int workspaceId, string parentStart, string childStart, string type)
		{
			// Each placeholder name comes from the column-name constant. AddParameter below uses
			// the same constant, so the placeholder in the text and the parameter added to the
			// command always match.
			string whereSql = "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) + " AND [ParentStart]=" + _db.CreateSqlParameterName(ParentStartColumnName) + " AND [ChildStart]=" + _db.CreateSqlParameterName(ChildStartColumnName) + " AND [Type]=" + _db.CreateSqlParameterName(TypeColumnName);
			IDbCommand command = CreateGetCommand(whereSql, null);
			AddParameter(command, WorkspaceIdColumnName, workspaceId);
			AddParameter(command, ParentStartColumnName, parentStart);
			AddParameter(command, ChildStartColumnName, childStart);
			AddParameter(command, TypeColumnName, type);
			tbl_WorkspaceMappingRow[] recordValues = MapRecords(command);
			return ((0 < recordValues.Length) ? recordValues[0] : null);
		}

		/// <summary>
		/// Inserts a <see cref="tbl_WorkspaceMappingRow"/> object into the database based on the contents of <paramref name="value"/>.
		/// </summary>
		/// <param name="value">A <see cref="tbl_WorkspaceMappingRow"/> containing the data to be inserted.<br /><br />Any fields in <paramref name="value"/> that are marked as NULL will be inserted into the database as the database's NULL value.</param>
		public virtual void Insert(tbl_WorkspaceMappingRow value)
		{
			// All nine columns are written, ChildEnd and LocalItem included. Those two are the
			// columns CreateDataTable marks as nullable.
			string sql = "INSERT INTO [dbo].[tbl_WorkspaceMapping] ([WorkspaceId], [ParentStart], [ChildStart], [ParentEnd], [ChildEnd], [SourceServerItem], [LocalItem], [Type], [Depth]) VALUES (" + _db.CreateSqlParameterName(WorkspaceIdColumnName) + ", " + _db.CreateSqlParameterName(ParentStartColumnName) + ", " + _db.CreateSqlParameterName(ChildStartColumnName) + ", " + _db.CreateSqlParameterName(ParentEndColumnName) + ", " + _db.CreateSqlParameterName(ChildEndColumnName) + ", " + _db.CreateSqlParameterName(SourceServerItemColumnName) + ", " + _db.CreateSqlParameterName(LocalItemColumnName) + ", " + _db.CreateSqlParameterName(TypeColumnName) + ", " + _db.CreateSqlParameterName(DepthColumnName) + ")";
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, WorkspaceIdColumnName, value.WorkspaceId);
			AddParameter(cmd, ParentStartColumnName, value.ParentStart);
			AddParameter(cmd, ChildStartColumnName, value.ChildStart);
			AddParameter(cmd, ParentEndColumnName, value.ParentEnd);
			AddParameter(cmd, ChildEndColumnName, value.ChildEnd);
			AddParameter(cmd, SourceServerItemColumnName, value.SourceServerItem);
			AddParameter(cmd, LocalItemColumnName, value.LocalItem);
			AddParameter(cmd, TypeColumnName, value.Type);
			AddParameter(cmd, DepthColumnName, value.Depth);
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Inserts a <see cref="tbl_WorkspaceMappingRow"/> object into the database based on the contents of <paramref name="value"/>.
		/// </summary>
		/// <param name="value">A <see cref="tbl_WorkspaceMappingRow"/> containing the data to be inserted.<br /><br />Any fields in <paramref name="value"/> that are marked as NULL will be inserted into the database as the database's NULL value.</param>
		public virtual void Insert(tbl_WorkspaceMappingRow value,string SrcProjectName,string DestProjectName)
		{
			// The key of the new row keeps the source WorkspaceId, ChildStart and Type. It differs
			// from the source row only if the renamed ParentStart differs.
			string sql = "INSERT INTO [dbo].[tbl_WorkspaceMapping] ([WorkspaceId], [ParentStart], [ChildStart], [ParentEnd], [ChildEnd], [SourceServerItem], [LocalItem], [Type], [Depth]) VALUES (" + _db.CreateSqlParameterName(WorkspaceIdColumnName) + ", " + _db.CreateSqlParameterName(ParentStartColumnName) + ", " + _db.CreateSqlParameterName(ChildStartColumnName) + ", " + _db.CreateSqlParameterName(ParentEndColumnName) + ", " + _db.CreateSqlParameterName(ChildEndColumnName) + ", " + _db.CreateSqlParameterName(SourceServerItemColumnName) + ", " + _db.CreateSqlParameterName(LocalItemColumnName) + ", " + _db.CreateSqlParameterName(TypeColumnName) + ", " + _db.CreateSqlParameterName(DepthColumnName) + ")";
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, WorkspaceIdColumnName, value.WorkspaceId);
			// String.Replace is ordinal and case-sensitive, and it changes every occurrence,
			// including one inside a longer name. For example, "$/Alpha/src" with Src "Alpha" and
			// Dest "Beta" becomes "$/Beta/src", and "$/Alpha2" becomes "$/Beta2". A null path here
			// throws before anything is written.
			AddParameter(cmd, ParentStartColumnName, value.ParentStart.Replace(SrcProjectName, DestProjectName));
			AddParameter(cmd, ChildStartColumnName, value.ChildStart);
			AddParameter(cmd, ParentEndColumnName, value.ParentEnd.Replace(SrcProjectName, DestProjectName)); 
			AddParameter(cmd, ChildEndColumnName, value.ChildEnd);
			AddParameter(cmd, SourceServerItemColumnName, value.SourceServerItem.Replace(SrcProjectName, DestProjectName));
			AddParameter(cmd, LocalItemColumnName, value.LocalItem);
			AddParameter(cmd, TypeColumnName, value.Type);
			AddParameter(cmd, DepthColumnName, value.Depth);
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Updates a database record with the contents of a <see cref="tbl_WorkspaceMappingRow"/> object.<br /><br />The record that is updated is controlled by the value of the primary key in <paramref name="value"/>. The values of each field are used to update the record.
		/// </summary>
		/// <param name="value">A <see cref="tbl_WorkspaceMappingRow"/> containing the new row values to replace the existing row data.</param>
		/// <returns>True on success, false if the operation could not be completed because the record does not exist.</returns>
		public virtual bool Update(tbl_WorkspaceMappingRow value)
		{
			// Only the five non-key columns are set. The four key columns appear only in the WHERE
			// clause, so this method cannot change a row's key. If a key value was edited, no row
			// matches and the method returns false.
			string sql = "UPDATE [dbo].[tbl_WorkspaceMapping] SET [ParentEnd]=" + _db.CreateSqlParameterName(ParentEndColumnName) + ", [ChildEnd]=" + _db.CreateSqlParameterName(ChildEndColumnName) + ", [SourceServerItem]=" + _db.CreateSqlParameterName(SourceServerItemColumnName) + ", [LocalItem]=" + _db.CreateSqlParameterName(LocalItemColumnName) + ", [Depth]=" + _db.CreateSqlParameterName(DepthColumnName) + " WHERE [WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) + " AND [ParentStart]=" + _db.CreateSqlParameterName(ParentStartColumnName) + " AND [ChildStart]=" + _db.CreateSqlParameterName(ChildStartColumnName) + " AND [Type]=" + _db.CreateSqlParameterName(TypeColumnName)
			;
			IDbCommand cmd = _db.CreateCommand(sql);
			AddParameter(cmd, ParentEndColumnName, value.ParentEnd);
			AddParameter(cmd, ChildEndColumnName, value.ChildEnd);
			AddParameter(cmd, SourceServerItemColumnName, value.SourceServerItem);
			AddParameter(cmd, LocalItemColumnName, value.LocalItem);
			AddParameter(cmd, DepthColumnName, value.Depth);
			// The key parameters are added after the SET parameters, matching their order in the
			// SQL text. Keep that order if the provider binds parameters by position.
			AddParameter(cmd, WorkspaceIdColumnName, value.WorkspaceId);
			AddParameter(cmd, ParentStartColumnName, value.ParentStart);
			AddParameter(cmd, ChildStartColumnName, value.ChildStart);
			AddParameter(cmd, TypeColumnName, value.Type);
			// Zero affected rows means no record had that key, and the method returns false. The
			// DataTable overload of Update ignores this result.
			return (0 != cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// Synchronizes a database table with the data in a <see cref="DataTable"/> object.
		/// </summary>
		/// <param name="table">The <see cref="DataTable"/> containing data to synchronize the database table with.</param>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Synchronizes a database table with the data in a <see cref="DataTable"/> object.
		/// </summary>
		/// <param name="table">The <see cref="DataTable"/> containing data to synchronize the database table with.</param>
		/// <param name="acceptChanges">True to call <see cref="DataRow.AcceptChanges"/> on every row in <paramref name="table"/> when the synchronization is complete, false otherwise.</param>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			// The table is walked from the last row to the first. AcceptChanges on a deleted row
			// removes it from Rows, and going backwards keeps the indices of rows still to be
			// visited valid.
			DataRowCollection rows = table.Rows;
			// iterate through the rows in reverse order since we will be deleting from the table and want it to be the last step
			// in the record update process
			for (int i = rows.Count - 1; 0 <= i; --i)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					// Unchanged and Detached rows match no case and are skipped.
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// RejectChanges brings the row back to its original values before the key
						// is read. Delete in the finally block marks it deleted again even if the
						// database delete throws, so the table's state matches the change it still
						// holds.
						row.RejectChanges();
						try
						{
							// The key is read from the Original version, so the record deleted is
							// the one that was loaded, even if its key fields were edited before
							// the row was deleted. The casts assume none of the key columns holds
							// DBNull.
							DeleteByPrimaryKey((int)row[WorkspaceIdColumnName, DataRowVersion.Original], (string)row[ParentStartColumnName, DataRowVersion.Original], (string)row[ChildStartColumnName, DataRowVersion.Original], (string)row[TypeColumnName, DataRowVersion.Original]);
						}
						finally
						{
							row.Delete();
						}
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Modified:
						// A Modified row whose key was edited updates nothing, because Update
						// matches on the new key values. See the comment on Update above.
						Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}

		/// <summary>
		/// Deletes a database record with the primary key specified in a <see cref="tbl_WorkspaceMappingRow"/> object.
		/// </summary>
		/// <param name="value">A <see cref="tbl_WorkspaceMappingRow"/> object with the desired primary key.</param>
		/// <returns>True on success, false if the operation could not be completed because the record does not exist.</returns>
		public bool Delete(tbl_WorkspaceMappingRow value)
		{
			return DeleteByPrimaryKey(value.WorkspaceId, value.ParentStart, value.ChildStart, value.Type);
		}

		/// <summary>
		/// Deletes a database record based on its primary key.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int workspaceId, string parentStart, string childStart, string type)
		{
			string whereSql = "[WorkspaceId]=" + _db.CreateSqlParameterName(WorkspaceIdColumnName) + " AND [ParentStart]=" + _db.CreateSqlParameterName(ParentStartColumnName) + " AND [ChildStart]=" + _db.CreateSqlParameterName(ChildStartColumnName) + " AND [Type]=" + _db.CreateSqlParameterName(TypeColumnName);
			IDbCommand command = CreateDeleteCommand(whereSql);
			AddParameter(command, WorkspaceIdColumnName, workspaceId);
			AddParameter(command, ParentStartColumnName, parentStart);
			AddParameter(command, ChildStartColumnName, childStart);
			AddParameter(command, TypeColumnName, type);
			// True when at least one row was removed. The key should match at most one row.
			return (0 < command.ExecuteNonQuery());
		}

		/// <summary>
		/// Deletes one or more records from the tbl_WorkspaceMapping table that match the specified criteria.
		/// </summary>
		/// <param name="whereSql">An SQL WHERE clause (without the WHERE) to select records to be deleted with.</param>
		/// <returns>The number of deleted records.</returns>
		public int Delete(string whereSql)
		{
			// An empty or null clause deletes every row in the table. DeleteAll relies on this.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// Gets an <see cref="IDbCommand"/> instance which will delete rows from the tbl_WorkspaceMapping table.
		/// </summary>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			// create SQL query with WHERE clause injected
			string sql = "DELETE FROM [dbo].[tbl_WorkspaceMapping]";
			if (whereSql != null && whereSql.Length > 0)
				sql += " WHERE " + whereSql;
			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// Deletes all rows from the tbl_WorkspaceMapping table.
		/// </summary>
		/// <returns>The number of deleted records.</returns>
		public int DeleteAll()
		{
			// The empty string reaches CreateDeleteCommand, which adds no WHERE, so every row is
			// deleted. The return value is the number of rows removed.
			return Delete("");
		}

		#region MapRecords

		/// <summary>
		/// Converts the results of a <see cref="IDataReader"/> to an array of <see cref="tbl_WorkspaceMappingRow"/> objects.
		/// </summary>
		protected tbl_WorkspaceMappingRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecords(reader);
		}

		/// <summary>
		/// Converts the results of a <see cref="IDataReader"/> to an array of <see cref="tbl_WorkspaceMappingRow"/> objects.
		/// </summary>
		protected tbl_WorkspaceMappingRow[] MapRecords(IDataReader reader)
		{
			// -1 means no total count is wanted. With length set to int.MaxValue, every row is
			// still read.
			int dummy = -1;
			return MapRecords(reader, 0, int.MaxValue, ref dummy);
		}

		/// <summary>
		/// Converts a range of the results of a <see cref="IDataReader"/> to an array of <see cref="tbl_WorkspaceMappingRow"/> objects.
		/// </summary>
		protected virtual tbl_WorkspaceMappingRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Both arguments are checked before anything is read, so a bad range throws with the
			// reader left unread.
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// recordIndex starts at -startIndex, so it reaches 1 at the first row to keep. For
			// example, with startIndex 10 and length 5, result rows 11 to 15 get recordIndex 1 to
			// 5 and are kept, and rows 1 to 10 are read and skipped.
			int recordIndex = -startIndex;
			int workspaceIdColumnOrdinal = reader.GetOrdinal(WorkspaceIdColumnName);
			int parentStartColumnOrdinal = reader.GetOrdinal(ParentStartColumnName);
			int childStartColumnOrdinal = reader.GetOrdinal(ChildStartColumnName);
			int parentEndColumnOrdinal = reader.GetOrdinal(ParentEndColumnName);
			int childEndColumnOrdinal = reader.GetOrdinal(ChildEndColumnName);
			int sourceServerItemColumnOrdinal = reader.GetOrdinal(SourceServerItemColumnName);
			int localItemColumnOrdinal = reader.GetOrdinal(LocalItemColumnName);
			int typeColumnOrdinal = reader.GetOrdinal(TypeColumnName);
			int depthColumnOrdinal = reader.GetOrdinal(DepthColumnName);

			ArrayList results = new ArrayList();
			while (reader.Read())
			{
				recordIndex++;
				// Skipped rows are still read through the reader. Paging therefore costs a read of
				// every row before the page, and of every row after it when a total count is
				// wanted.
				if (recordIndex > 0 && recordIndex <= length)
				{
					tbl_WorkspaceMappingRow recordValues = new tbl_WorkspaceMappingRow();
					results.Add(recordValues);
					// The values are converted on read, so a column type of a different width
					// still maps into the row object. Depth must fit in a byte, or Convert.ToByte
					// throws.
					recordValues.WorkspaceId = Convert.ToInt32(reader.GetValue(workspaceIdColumnOrdinal));
					recordValues.ParentStart = Convert.ToString(reader.GetValue(parentStartColumnOrdinal));
					recordValues.ChildStart = Convert.ToString(reader.GetValue(childStartColumnOrdinal));
					recordValues.ParentEnd = Convert.ToString(reader.GetValue(parentEndColumnOrdinal));
					// ChildEnd and LocalItem are the nullable columns. On DBNull they are left
					// unset, while a non-null column holding DBNull would become an empty string
					// through Convert.ToString.
					if (!reader.IsDBNull(childEndColumnOrdinal))
						recordValues.ChildEnd = Convert.ToString(reader.GetValue(childEndColumnOrdinal));
					recordValues.SourceServerItem = Convert.ToString(reader.GetValue(sourceServerItemColumnOrdinal));
					if (!reader.IsDBNull(localItemColumnOrdinal))
						recordValues.LocalItem = Convert.ToString(reader.GetValue(localItemColumnOrdinal));
					recordValues.Type = Convert.ToString(reader.GetValue(typeColumnOrdinal));
					recordValues.Depth = Convert.ToByte(reader.GetValue(depthColumnOrdinal));
					// When the caller passed 0 for totalRecordCount, the loop keeps going past the
					// page to count every row. Any other value stops reading once the page is
					// full.
					if (recordIndex == length && totalRecordCount != 0)
						break;
				}
			}
			// On the counting path, recordIndex + startIndex is the total number of rows. For
			// example, with 23 rows and startIndex 10, recordIndex ends at 13, and 13 + 10 = 23.
			// Any other input value gives -1, even when the loop reached the end of the rows.
			totalRecordCount = (totalRecordCount == 0) ? (recordIndex + startIndex) : -1;
			return (tbl_WorkspaceMappingRow[])results.ToArray(typeof(tbl_WorkspaceMappingRow));
		}
		#endregion

		#region MapRecordsToDataTable
		/// <summary>
		/// Converts the results of a <see cref="IDataReader"/> to a <see cref="DataTable"/> instance.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecordsToDataTable(reader);
		}

		/// <summary>
		/// Converts the results of a <see cref="IDataReader"/> to a <see cref="DataTable"/> instance.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Unlike MapRecords(reader), this passes 0, so the total count is computed. The count
			// is then thrown away.
			int dummy = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref dummy);
		}

		/// <summary>
		/// Converts a range of the results of a <see cref="IDataReader"/> to a <see cref="DataTable"/> instance.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			// index uses the same offset scheme as recordIndex in MapRecords. The worked example
			// there applies here too.
			int index = -startIndex;
			DataTable resultTable = CreateDataTable();
			// BeginLoadData turns off notifications, index maintenance and constraints during the
			// load. EndLoadData below turns them back on and checks constraints, which can throw
			// if a loaded row breaks the schema from CreateDataTable.
			resultTable.BeginLoadData();
			// One buffer is reused for every row. LoadDataRow copies the values into the table, so
			// the buffer can be overwritten on the next read.
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				index++;
				if (index > 0 && index <= length)
				{
					reader.GetValues(values);
					// The values are placed by position, so the reader's column order must match
					// the column order in CreateDataTable. SELECT * relies on the table's column
					// order for this.
					resultTable.LoadDataRow(values, true);
					if (index == length && totalRecordCount != 0)
						break;
				}
			}
			resultTable.EndLoadData();
			// The count rule is the same as in MapRecords: a real total only when 0 was passed in,
			// otherwise -1.
			totalRecordCount = (totalRecordCount == 0) ? (index + startIndex) : -1;
			return resultTable;
		}
		#endregion

		#region MapRow

		/// <summary>
		/// Converts a <see cref="DataRow"/> object to a <see cref="tbl_WorkspaceMappingRow"/> object.
		/// </summary>
		protected virtual tbl_WorkspaceMappingRow MapRow(DataRow row)
		{
			// Columns holding DBNull leave the field at its default in the new row object. The
			// direct casts require the DataTable column types from CreateDataTable: int for
			// WorkspaceId, byte for Depth, string for the rest.
			tbl_WorkspaceMappingRow mappedObject = new tbl_WorkspaceMappingRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			// WorkspaceId
			dataColumn = dataTable.Columns[WorkspaceIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.WorkspaceId = (int)row[dataColumn];
			// ParentStart
			dataColumn = dataTable.Columns[ParentStartColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ParentStart = (string)row[dataColumn];
			// ChildStart
			dataColumn = dataTable.Columns[ChildStartColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ChildStart = (string)row[dataColumn];
			// ParentEnd
			dataColumn = dataTable.Columns[ParentEndColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ParentEnd = (string)row[dataColumn];
			// ChildEnd
			dataColumn = dataTable.Columns[ChildEndColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ChildEnd = (string)row[dataColumn];
			// SourceServerItem
			dataColumn = dataTable.Columns[SourceServerItemColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.SourceServerItem = (string)row[dataColumn];
			// LocalItem
			dataColumn = dataTable.Columns[LocalItemColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.LocalItem = (string)row[dataColumn];
			// Type
			dataColumn = dataTable.Columns[TypeColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Type = (string)row[dataColumn];
			// Depth
			dataColumn = dataTable.Columns[DepthColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Depth = (byte)row[dataColumn];
			return mappedObject;
		}

		#endregion

		/// <summary>
		/// Creates a new <see cref="DataTable"/> instance with a schema that reflects the underlying table loaded by this class.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			// This schema also decides how MapRecordsToDataTable places values. Column order,
			// types and nullability must stay in step with the database table.
			DataTable resultTable = new DataTable();
			resultTable.TableName = "tbl_WorkspaceMapping";
			DataColumn dataColumn;
			DataColumnCollection columns = resultTable.Columns;
			// WorkspaceId
			dataColumn = columns.Add(WorkspaceIdColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			// ParentStart
			dataColumn = columns.Add(ParentStartColumnName, typeof(string));
			// The path columns are limited to 260 characters. A longer value set on a DataRow is
			// rejected by the column.
			dataColumn.MaxLength = 260;
			dataColumn.AllowDBNull = false;
			// ChildStart
			dataColumn = columns.Add(ChildStartColumnName, typeof(string));
			dataColumn.MaxLength = 260;
			dataColumn.AllowDBNull = false;
			// ParentEnd
			dataColumn = columns.Add(ParentEndColumnName, typeof(string));
			dataColumn.MaxLength = 260;
			dataColumn.AllowDBNull = false;
			// ChildEnd
			dataColumn = columns.Add(ChildEndColumnName, typeof(string));
			// ChildEnd and LocalItem leave AllowDBNull at its default of true, as the nullable
			// columns. MapRecords skips DBNull for these two.
			dataColumn.MaxLength = 260;
			// SourceServerItem
			dataColumn = columns.Add(SourceServerItemColumnName, typeof(string));
			dataColumn.MaxLength = 260;
			dataColumn.AllowDBNull = false;
			// LocalItem
			dataColumn = columns.Add(LocalItemColumnName, typeof(string));
			dataColumn.MaxLength = 260;
			// Type
			dataColumn = columns.Add(TypeColumnName, typeof(string));
			// Type holds a single character and is sent as AnsiStringFixedLength in AddParameter.
			dataColumn.MaxLength = 1;
			dataColumn.AllowDBNull = false;
			// Depth
			dataColumn = columns.Add(DepthColumnName, typeof(byte));
			dataColumn.AllowDBNull = false;
			return resultTable;
		}

		/// <summary>
		/// Sets a parameter's name, type, and value.
		/// </summary>
		/// <param name="cmd">The parameter to set.</param>
		/// <param name="paramName">The value to set the parameter's <see cref="IDbDataParameter.ParameterName"/> property to. This value must not include the parameter placeholder character that the underlying database driver requires.</param>
		/// <param name="value">The value to set the parameter's <see cref="IDbDataParameter.Value"/> property to. This value may be <see langword="null" /> or <see cref="DBNull.Value"/>, in which case the parameter will be set as NULL.</param>
		/// <returns>The <paramref name="cmd"/> parameter.</returns>
		/// <exception cref="ArgumentException">Thrown when the supplied <paramref name="paramName"/> value does not match the name of a known column on this table.</exception>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			// paramName must be one of the column-name constants, without a provider prefix. Any
			// other name throws ArgumentException before the command runs.
			IDbDataParameter param;
			switch (paramName)
			{
				case WorkspaceIdColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case ParentStartColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case ChildStartColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case ParentEndColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case ChildEndColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case SourceServerItemColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case LocalItemColumnName:
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
				case TypeColumnName:
					// Type is the only column sent as a fixed-length non-Unicode string. The other
					// text columns go as DbType.String.
					param = _db.AddParameter(cmd, paramName, DbType.AnsiStringFixedLength, value);
					break;
				case DepthColumnName:
					// Depth is sent as a byte, which matches the byte column in CreateDataTable
					// and the Convert.ToByte in MapRecords.
					param = _db.AddParameter(cmd, paramName, DbType.Byte, value);
					break;
				default:
					throw new System.ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}
	}
}
