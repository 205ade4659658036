namespace PelteMex.Data.CodeDB
{
	using System;
	using System.Data;

	public abstract class tbl_SeparatorIndexCollection_Base
	{
		public const string PathIndexColumnName = "PathIndex";

		private TfsVersionControl _db;
		public tbl_SeparatorIndexCollection_Base(TfsVersionControl db)
		{
			_db = db;
		}

		protected TfsVersionControl Database
		{
			get { return _db; }
		}

		public virtual tbl_SeparatorIndexRow[] GetAll()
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
		/// Gets a single tbl_SeparatorIndexRow object that matches the specified 'where' clause.
		/// </summary>
		/// <param name="whereSql">Sql 'where' clause used to filter tbl_SeparatorIndex objects.</param>
		/// <returns>
		/// A single tbl_SeparatorIndexRow object that matches the specified 'where' clause.
		/// </returns>
		public tbl_SeparatorIndexRow GetRow(string whereSql)
		{
			int count = -1;
			tbl_SeparatorIndexRow[] records = GetAsArray(whereSql, null, 0, 1, ref count);
			if(records.Length > 0)
				return records[0];
			else
				return null;
		}

		/// <summary>
		/// Gets an array of tbl_SeparatorIndexRow objects that match the specified 'where' clause and sort order.
		/// </summary>
		/// <param name="whereSql">Sql 'where' clause used to filter tbl_SeparatorIndex objects.</param>
		/// <param name="orderBySql">Sql 'orderBy' clause used to sort tbl_SeparatorIndex objects.</param>
		/// <returns>
		/// An array of tbl_SeparatorIndexRow objects that match the specified 'where' clause and sort order.
		/// </returns>
		public tbl_SeparatorIndexRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets an array of tbl_SeparatorIndexRow objects that match the specified 'where' clause and sort order.
		/// </summary>
		/// <param name="whereSql">Sql 'where' clause used to filter tbl_SeparatorIndex objects.</param>
		/// <param name="orderBySql">Sql 'orderBy' clause used to sort tbl_SeparatorIndex objects.</param>
		/// <param name="startIndex">Row index to start reading data from database.</param>
		/// <param name="length">Maximum number of records to read from database.</param>
		/// <param name="totalRecordCount">Set to total number of records that can be read from the database with the specified 'where' clause.</param>
		/// <returns>
		/// An array of tbl_SeparatorIndexRow objects that match the specified 'where' clause and sort order.
		/// </returns>
		public virtual tbl_SeparatorIndexRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Gets a data table containing tbl_SeparatorIndex records that match the specified 'where' clause and sort order.
		/// </summary>
		/// <param name="whereSql">Sql 'where' clause used to filter tbl_SeparatorIndex objects.</param>
		/// <param name="orderBySql">Sql 'orderBy' clause used to sort tbl_SeparatorIndex objects.</param>
		/// <returns>
		/// A data table containing tbl_SeparatorIndex records that match the specified 'where' clause.
		/// </returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets a data table containing tbl_SeparatorIndex records that match the specified 'where' clause and sort order.
		/// </summary>
		/// <param name="whereSql">Sql 'where' clause used to filter tbl_SeparatorIndex objects.</param>
		/// <param name="orderBySql">Sql 'orderBy' clause used to sort tbl_SeparatorIndex objects.</param>
		/// <param name="startIndex">Row index to start reading data from database.</param>
		/// <param name="length">Maximum number of records to read from database.</param>
		/// <param name="totalRecordCount">Set to total number of records that can be read from the database with the specified 'where' clause.</param>
		/// <returns>
		/// A data table containing tbl_SeparatorIndex records that match the specified 'where' clause.
		/// </returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string commandText = "SELECT * FROM [dbo].[tbl_SeparatorIndex]";
			// whereSql and orderBySql are pasted into the command text as they are. A null or
			// empty string leaves out the whole clause.
			if((whereSql != null) && (whereSql.Length > 0)) commandText += " WHERE " + whereSql;
			if((orderBySql != null) && (orderBySql.Length > 0)) commandText += " ORDER BY " + orderBySql;
			return _db.CreateCommand(commandText);
		}

		public virtual tbl_SeparatorIndexRow GetByPrimaryKey(int pathIndex)
		{
			string whereSql = "[PathIndex]=" + _db.CreateSqlParameterName(PathIndexColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, PathIndexColumnName, pathIndex);
			tbl_SeparatorIndexRow[] records = MapRecords(cmd);
			if(records.Length > 0)
				return records[0];
			else
				return null;
		}

		public virtual void Insert(tbl_SeparatorIndexRow value)
		{
			string commandText = "INSERT INTO [dbo].[tbl_SeparatorIndex] ([PathIndex]) VALUES (" + _db.CreateSqlParameterName(PathIndexColumnName) + ")";
			IDbCommand cmd = _db.CreateCommand(commandText);
			AddParameter(cmd, PathIndexColumnName, value.PathIndex);
			cmd.ExecuteNonQuery();
		}

		public bool Delete(tbl_SeparatorIndexRow value)
		{
			return DeleteByPrimaryKey(value.PathIndex);
		}

		public virtual bool DeleteByPrimaryKey(int pathIndex)
		{
			string whereSql = "[PathIndex]=" + _db.CreateSqlParameterName(PathIndexColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, PathIndexColumnName, pathIndex);
			return (cmd.ExecuteNonQuery() > 0);
		}

		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string commandText = "DELETE FROM [dbo].[tbl_SeparatorIndex]";
			// When the filter is null or empty, the statement has no WHERE clause and deletes
			// every row in the table. DeleteAll relies on this.
			if((whereSql != null) && (whereSql.Length > 0)) commandText += " WHERE " + whereSql;
			return _db.CreateCommand(commandText);
		}

		public int DeleteAll()
		{
			// An empty filter makes CreateDeleteCommand issue an unfiltered DELETE. The return
			// value is the number of rows affected.
			return Delete("");
		}

		protected tbl_SeparatorIndexRow[] MapRecords(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		protected tbl_SeparatorIndexRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		protected virtual tbl_SeparatorIndexRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(startIndex < 0) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if(length < 0) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// GetOrdinal throws if the result set has no PathIndex column. Any custom where clause
			// must still select from this table.
			int pathIndexColumnIndex = reader.GetOrdinal(PathIndexColumnName);
			System.Collections.ArrayList recordList = new System.Collections.ArrayList();

			// recordIndex starts at minus startIndex, so the first startIndex rows are read and
			// skipped before any is kept. For example, with startIndex 3 the fourth row read
			// brings recordIndex to 1, and that row becomes the first one collected.
			int recordIndex = 0 - startIndex;
			while(reader.Read())
			{
				recordIndex += 1;
				if(recordIndex > 0 && recordIndex <= length)
				{
					tbl_SeparatorIndexRow record = new tbl_SeparatorIndexRow();

					recordList.Add(record);

					record.PathIndex = Convert.ToInt32(reader.GetValue(pathIndexColumnIndex));

					// Once length rows have been collected the loop stops early unless the caller
					// passed totalRecordCount as 0. Passing 0 makes it read on to the end so the
					// full match count can be reported. For example, with startIndex 0 and length
					// 1 it stops after the first row when the count is -1.
					if(recordIndex == length && totalRecordCount != 0)
					{
						break;
					}
				}
			}

			// On entry totalRecordCount chooses the mode and on exit it carries the result. An
			// input of 0 comes back as the number of rows read, which is recordIndex plus
			// startIndex. Any other input comes back as -1. For example, startIndex 10 with 25
			// matching rows gives recordIndex 15, so the count returned is 25.
			totalRecordCount = (totalRecordCount == 0 ? recordIndex + startIndex : -1);
			return (tbl_SeparatorIndexRow[]) recordList.ToArray(typeof(tbl_SeparatorIndexRow));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passing 0 asks for a full count, so the reader always runs to the end. The resulting
			// count is then discarded.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(startIndex < 0) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if(length < 0) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int recordIndex = 0 - startIndex;
			DataTable dataTable = CreateDataTable();
			dataTable.BeginLoadData();
			Object[] values = new Object[fieldCount];
			while(reader.Read())
			{
				recordIndex += 1;
				if(recordIndex > 0 && recordIndex <= length)
				{
					// GetValues fills the array by column position. The reader's columns must come
					// in the same order as the columns made by CreateDataTable.
					reader.GetValues(values);
					dataTable.LoadDataRow(values, true);
					if(recordIndex == length && totalRecordCount != 0)
					{
						break;
					}
				}
			}
			dataTable.EndLoadData();

			totalRecordCount = (totalRecordCount == 0 ? recordIndex + startIndex : -1);
			return dataTable;
		}

		protected virtual tbl_SeparatorIndexRow MapRow(DataRow row)
		{
			tbl_SeparatorIndexRow mappedObject = new tbl_SeparatorIndexRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns[PathIndexColumnName];
			// A DBNull in the row leaves PathIndex at 0 instead of throwing.
			if(!row.IsNull(dataColumn)) mappedObject.PathIndex = (int) row[dataColumn];

			return mappedObject;
		}

		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			dataTable.TableName = "tbl_SeparatorIndex";
			DataColumn dataColumn;

			dataColumn = dataTable.Columns.Add("PathIndex", typeof(System.Int32));
			dataColumn.AllowDBNull = false;

			return dataTable;
		}

		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			switch(paramName)
			{
				// Only the known column names can be bound. Any other name throws, so a new column
				// needs its own case here.
				case PathIndexColumnName:  param = _db.AddParameter(cmd, paramName, DbType.Int32, value); break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}
	}

	#region tbl_RepositoryRow_Base

	[Serializable()]
	public abstract class tbl_RepositoryRow_Base
	{
		private int _rootItemId = default(int);
		private string _repositoryName = default(string);
		private System.DateTime _creationDate = default(System.DateTime);
		private System.DateTime _lastSecurityUpdate = default(System.DateTime);
		private byte[] _downloadKey = default(byte[]);

		public tbl_RepositoryRow_Base()
		{
		}

		public int RootItemId
		{
			get { return _rootItemId; }
			set { _rootItemId = value; }
		}

		public string RepositoryName
		{
			get { return _repositoryName; }
			set { _repositoryName = value; }
		}

		public System.DateTime CreationDate
		{
			get { return _creationDate; }
			set { _creationDate = value; }
		}

		public System.DateTime LastSecurityUpdate
		{
			get { return _lastSecurityUpdate; }
			set { _lastSecurityUpdate = value; }
		}

		public byte[] DownloadKey
		{
			get { return _downloadKey; }
			set { _downloadKey = value; }
		}
    
		public override string ToString()
		{
			System.Text.StringBuilder dest = new System.Text.StringBuilder(this.GetType().Name);
			dest.Append(':');
			dest.Append("  RootItemId=" ); dest.Append(this.RootItemId );
			dest.Append("  RepositoryName=" ); dest.Append(this.RepositoryName );
			dest.Append("  CreationDate=" ); dest.Append(this.CreationDate );
			dest.Append("  LastSecurityUpdate=" ); dest.Append(this.LastSecurityUpdate );
			return dest.ToString();
		}
	}

	#endregion

	#region tbl_RepositoryRow

	[Serializable()]
	public class tbl_RepositoryRow : tbl_RepositoryRow_Base
	{
		public tbl_RepositoryRow()
		{
		}
	}

	#endregion

	#region tbl_ReleaseNoteDetailsRow_Base

	[Serializable()]
	public abstract class tbl_ReleaseNoteDetailsRow_Base
	{
		private int _releaseNoteId = default(int);
		private string _fieldName = default(string);
		private string _baseValue = default(string);

		public tbl_ReleaseNoteDetailsRow_Base()
		{
		}

		public int ReleaseNoteId
		{
			get { return _releaseNoteId; }
			set { _releaseNoteId = value; }
		}

		public string FieldName
		{
			get { return _fieldName; }
			set { _fieldName = value; }
		}

		public string BaseValue
		{
			get { return _baseValue; }
			set { _baseValue = value; }
		}
    
		public override string ToString()
		{
			System.Text.StringBuilder dest = new System.Text.StringBuilder(this.GetType().Name);
			dest.Append(':');
			dest.Append("  ReleaseNoteId=" ); dest.Append(this.ReleaseNoteId );
			dest.Append("  FieldName=" ); dest.Append(this.FieldName );
			dest.Append("  BaseValue=" ); dest.Append(this.BaseValue );
			return dest.ToString();
		}
	}

	#endregion

	#region tbl_ReleaseNoteDetailsRow

	[Serializable()]
	public class tbl_ReleaseNoteDetailsRow : tbl_ReleaseNoteDetailsRow_Base
	{
		public tbl_ReleaseNoteDetailsRow()
		{
		}
	}

	#endregion

	#region tbl_ReleaseNoteCollection_Base

	public abstract class tbl_ReleaseNoteCollection_Base
	{
		public const string ReleaseNoteIdColumnName = "ReleaseNoteId";
		public const string DateCreatedColumnName = "DateCreated";

		private TfsVersionControl _db;
		public tbl_ReleaseNoteCollection_Base(TfsVersionControl db)
		{
			_db = db;
		}

		protected TfsVersionControl Database
		{
			get { return _db; }
		}

		public virtual tbl_ReleaseNoteRow[] GetAll(string ProjectName)
		{
			return MapRecords(CreateGetAllCommand(ProjectName));
		}

		public virtual DataTable GetAllAsDataTable(string ProjectName)
		{
			return MapRecordsToDataTable(CreateGetAllCommand(ProjectName));
		}

		protected virtual IDbCommand CreateGetAllCommand(string ProjectName)
		{
			string projectParamName = _db.CreateSqlParameterName("ProjectName");
			// Both LIKE tests reuse one parameter. ChildItem must start with the project name,
			// while ParentPath only has to contain it. With a null project name the parameter
			// becomes an empty string, so every row matches.
			IDbCommand cmd = CreateGetCommand(string.Format("ReleaseNoteId in (select distinct checkinnoteid from tbl_changeset where ChangesetId in (select distinct Versionfrom from tbl_version where ChildItem Like {0} + '%' or ParentPath Like '%' + {0} + '%'))", projectParamName), null);
			_db.AddParameter(cmd, "ProjectName", DbType.String, ProjectName ?? "");
			return cmd;
		}

		/// <summary>
		/// Gets a single tbl_ReleaseNoteRow object that matches the specified 'where' clause.
		/// </summary>
		/// <param name="whereSql">Sql 'where' clause used to filter tbl_ReleaseNote objects.</param>
		/// <returns>
		/// A single tbl_ReleaseNoteRow object that matches the specified 'where' clause.
		/// </returns>
		public tbl_ReleaseNoteRow GetRow(string whereSql)
		{
			int count = -1;
			tbl_ReleaseNoteRow[] records = GetAsArray(whereSql, null, 0, 1, ref count);
			if(records.Length > 0)
				return records[0];
			else
				return null;
		}

		/// <summary>
		/// Gets an array of tbl_ReleaseNoteRow objects that match the specified 'where' clause and sort order.
		/// </summary>
		/// <param name="whereSql">Sql 'where' clause used to filter tbl_ReleaseNote objects.</param>
		/// <param name="orderBySql">Sql 'orderBy' clause used to sort tbl_ReleaseNote objects.</param>
		/// <returns>
		/// An array of tbl_ReleaseNoteRow objects that match the specified 'where' clause and sort order.
		/// </returns>
		public tbl_ReleaseNoteRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets an array of tbl_ReleaseNoteRow objects that match the specified 'where' clause and sort order.
		/// </summary>
		/// <param name="whereSql">Sql 'where' clause used to filter tbl_ReleaseNote objects.</param>
		/// <param name="orderBySql">Sql 'orderBy' clause used to sort tbl_ReleaseNote objects.</param>
		/// <param name="startIndex">Row index to start reading data from database.</param>
		/// <param name="length">Maximum number of records to read from database.</param>
		/// <param name="totalRecordCount">Set to total number of records that can be read from the database with the specified 'where' clause.</param>
		/// <returns>
		/// An array of tbl_ReleaseNoteRow objects that match the specified 'where' clause and sort order.
		/// </returns>
		public virtual tbl_ReleaseNoteRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Gets a data table containing tbl_ReleaseNote records that match the specified 'where' clause and sort order.
		/// </summary>
		/// <param name="whereSql">Sql 'where' clause used to filter tbl_ReleaseNote objects.</param>
		/// <param name="orderBySql">Sql 'orderBy' clause used to sort tbl_ReleaseNote objects.</param>
		/// <returns>
		/// A data table containing tbl_ReleaseNote records that match the specified 'where' clause.
		/// </returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets a data table containing tbl_ReleaseNote records that match the specified 'where' clause and sort order.
		/// </summary>
		/// <param name="whereSql">Sql 'where' clause used to filter tbl_ReleaseNote objects.</param>
		/// <param name="orderBySql">Sql 'orderBy' clause used to sort tbl_ReleaseNote objects.</param>
		/// <param name="startIndex">Row index to start reading data from database.</param>
		/// <param name="length">Maximum number of records to read from database.</param>
		/// <param name="totalRecordCount">Set to total number of records that can be read from the database with the specified 'where' clause.</param>
		/// <returns>
		/// A data table containing tbl_ReleaseNote records that match the specified 'where' clause.
		/// </returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string commandText = "SELECT * FROM [dbo].[tbl_ReleaseNote]";
			if((whereSql != null) && (whereSql.Length > 0)) commandText += " WHERE " + whereSql;
			if((orderBySql != null) && (orderBySql.Length > 0)) commandText += " ORDER BY " + orderBySql;
			return _db.CreateCommand(commandText);
		}

		public virtual tbl_ReleaseNoteRow GetByPrimaryKey(int releaseNoteId)
		{
			string whereSql = "[ReleaseNoteId]=" + _db.CreateSqlParameterName(ReleaseNoteIdColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, ReleaseNoteIdColumnName, releaseNoteId);
			tbl_ReleaseNoteRow[] records = MapRecords(cmd);
			if(records.Length > 0)
				return records[0];
			else
				return null;
		}

		public virtual void Insert(tbl_ReleaseNoteRow value)
		{
			string commandText = "INSERT INTO [dbo].[tbl_ReleaseNote] ([ReleaseNoteId], [DateCreated]) VALUES (" + _db.CreateSqlParameterName(ReleaseNoteIdColumnName) + ", " + _db.CreateSqlParameterName(DateCreatedColumnName) + ")";
			IDbCommand cmd = _db.CreateCommand(commandText);
			AddParameter(cmd, ReleaseNoteIdColumnName, value.ReleaseNoteId);
			AddParameter(cmd, DateCreatedColumnName, value.DateCreated);
			// The insert supplies an explicit value for the ReleaseNoteId column, and
			// CreateDataTable marks that column as an auto-increment identity. IDENTITY_INSERT
			// must be ON for the insert to succeed. Both SET commands and the insert must run on
			// the same connection session, and if the insert throws, the OFF command is never
			// executed.
			IDbCommand turnOn = _db.CreateCommand("SET IDENTITY_INSERT [tbl_ReleaseNote] ON") ;
			turnOn.ExecuteNonQuery();
			cmd.ExecuteNonQuery();
			IDbCommand turnOff = _db.CreateCommand("SET IDENTITY_INSERT [tbl_ReleaseNote] OFF") ;
			turnOff.ExecuteNonQuery();
		}

		public virtual bool Update(tbl_ReleaseNoteRow value)
		{
			string commandText = "UPDATE [dbo].[tbl_ReleaseNote] SET [DateCreated]=" + _db.CreateSqlParameterName(DateCreatedColumnName) + " WHERE [ReleaseNoteId]=" + _db.CreateSqlParameterName(ReleaseNoteIdColumnName);
			IDbCommand cmd = _db.CreateCommand(commandText);
			AddParameter(cmd, DateCreatedColumnName, value.DateCreated);
			AddParameter(cmd, ReleaseNoteIdColumnName, value.ReleaseNoteId);
			// The result is false when no row has this ReleaseNoteId. The update only changes
			// DateCreated.
			return (0 != cmd.ExecuteNonQuery());
		}
		//<Summary> 
		//Updates the data in the database associated with this class
		//given a DataTable representation of tbl_ReleaseNote.
		// Equivalent to public virtual void Update(DataTable table, bool acceptChanges) with acceptChanges equal to true.
		//</summary>
		//<param name="table">the datatable to use to update the database</param>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		//<Summary>
		//Updates the model in the database associated with this class
		//given a DataTable representation of tbl_ReleaseNote.
		//</summary>
		//<param name="table">the datatable to use to update the database</param>
		//<param name="acceptChanges">If true call DataTable.AcceptChanges() after each DataRow is updated.</param>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// The loop walks the rows backwards because a row can leave the collection while it
			// runs. Accepting changes on a deleted row removes it from table.Rows, and going from
			// the end keeps the lower indexes valid.
			for(int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];
				switch(row.RowState)
				{
					case DataRowState.Added:
						// Insert ignores DateCreated from the row and stamps the current UTC time
						// instead. Any date set in an Added row is therefore lost.
						Insert(MapRow(row));
						if(acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A row in the Deleted state cannot be read, so rejecting its changes
						// first restores the values that hold its key. The finally block marks the
						// row deleted again even if the database delete throws, so its state in
						// the table is restored.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((int) row[ReleaseNoteIdColumnName]);
						}
						finally
						{ 
							row.Delete();
						}
						if(acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Modified:
						Update(MapRow(row));
						if(acceptChanges) row.AcceptChanges();
						break;
					default:
						break;
				}
			}
		}

		public bool Delete(tbl_ReleaseNoteRow value)
		{
			return DeleteByPrimaryKey(value.ReleaseNoteId);
		}

		public virtual bool DeleteByPrimaryKey(int releaseNoteId)
		{
			string whereSql = "[ReleaseNoteId]=" + _db.CreateSqlParameterName(ReleaseNoteIdColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, ReleaseNoteIdColumnName, releaseNoteId);
			return (cmd.ExecuteNonQuery() > 0);
		}
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string commandText = "DELETE FROM [dbo].[tbl_ReleaseNote]";
			if((whereSql != null) && (whereSql.Length > 0)) commandText += " WHERE " + whereSql;
			return _db.CreateCommand(commandText);
		}

		public int DeleteAll()
		{
			return Delete("");
		}

		protected tbl_ReleaseNoteRow[] MapRecords(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		protected tbl_ReleaseNoteRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		protected virtual tbl_ReleaseNoteRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(startIndex < 0) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if(length < 0) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// GetOrdinal throws if either column is missing from the result set.
			int releaseNoteIdColumnIndex = reader.GetOrdinal(ReleaseNoteIdColumnName);
			int dateCreatedColumnIndex = reader.GetOrdinal(DateCreatedColumnName);
			System.Collections.ArrayList recordList = new System.Collections.ArrayList();

			int recordIndex = 0 - startIndex;
			while(reader.Read())
			{
				recordIndex += 1;
				if(recordIndex > 0 && recordIndex <= length)
				{
					tbl_ReleaseNoteRow record = new tbl_ReleaseNoteRow();

					recordList.Add(record);

					record.ReleaseNoteId = Convert.ToInt32(reader.GetValue(releaseNoteIdColumnIndex));
					// A null DateCreated value from the database cannot be converted here and will
					// throw.
					record.DateCreated = Convert.ToDateTime(reader.GetValue(dateCreatedColumnIndex));

					// The early break only happens when the caller did not ask for a total. A
					// totalRecordCount of 0 makes the reader drain every remaining row so the
					// count can be computed.
					if(recordIndex == length && totalRecordCount != 0)
					{
						break;
					}
				}
			}

			// An input of 0 returns the total rows read, which is the skipped rows plus the
			// visited ones. Any other input returns -1, so callers must pass 0 to get a count.
			totalRecordCount = (totalRecordCount == 0 ? recordIndex + startIndex : -1);
			return (tbl_ReleaseNoteRow[]) recordList.ToArray(typeof(tbl_ReleaseNoteRow));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passing 0 asks for a full count, so the reader always runs to the end. The resulting
			// count is then discarded.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(startIndex < 0) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if(length < 0) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int recordIndex = 0 - startIndex;
			DataTable dataTable = CreateDataTable();
			dataTable.BeginLoadData();
			Object[] values = new Object[fieldCount];
			while(reader.Read())
			{
				recordIndex += 1;
				if(recordIndex > 0 && recordIndex <= length)
				{
					// GetValues fills the array by column position, and LoadDataRow with true
					// stores each row as Unchanged. The column order of SELECT * must match
					// CreateDataTable.
					reader.GetValues(values);
					dataTable.LoadDataRow(values, true);
					if(recordIndex == length && totalRecordCount != 0)
					{
						break;
					}
				}
			}
			dataTable.EndLoadData();

			totalRecordCount = (totalRecordCount == 0 ? recordIndex + startIndex : -1);
			return dataTable;
		}

		protected virtual tbl_ReleaseNoteRow MapRow(DataRow row)
		{
			tbl_ReleaseNoteRow mappedObject = new tbl_ReleaseNoteRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns[ReleaseNoteIdColumnName];
			// Null values leave the default field values in place, which are 0 for the id and
			// DateTime.MinValue for the date.
			if(!row.IsNull(dataColumn)) mappedObject.ReleaseNoteId = (int) row[dataColumn];
			dataColumn = dataTable.Columns[DateCreatedColumnName];
			if(!row.IsNull(dataColumn)) mappedObject.DateCreated = (System.DateTime) row[dataColumn];

			return mappedObject;
		}

		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			dataTable.TableName = "tbl_ReleaseNote";
			DataColumn dataColumn;

			dataColumn = dataTable.Columns.Add("ReleaseNoteId", typeof(System.Int32));
			dataColumn.AllowDBNull = false;
			// These settings describe the database identity column. Loading it through LoadDataRow
			// still works despite ReadOnly, because the rows are loaded rather than edited.
			dataColumn.ReadOnly = true;
			dataColumn.Unique = true;
			dataColumn.AutoIncrement = true;
			dataColumn = dataTable.Columns.Add("DateCreated", typeof(System.DateTime));
			dataColumn.AllowDBNull = false;

			return dataTable;
		}

		/// <summary>
		/// Only the known column names can be bound. Any other name throws, so a new column needs
		/// its own case here.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			switch(paramName)
			{
				case ReleaseNoteIdColumnName:  param = _db.AddParameter(cmd, paramName, DbType.Int32, value); break;
				case DateCreatedColumnName:  param = _db.AddParameter(cmd, paramName, DbType.DateTime, value); break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}
	}

	#endregion

	#region tbl_ReleaseNoteCollection

	public class tbl_ReleaseNoteCollection : tbl_ReleaseNoteCollection_Base
	{
		internal tbl_ReleaseNoteCollection(TfsVersionControl db) : base(db)
		{
		}
	}

	#endregion
}
