/*
 * Reads and writes rows of the [dbo].[tbl_BuildAgent] table through a TfsBuild database object,
 * either as arrays of tbl_BuildAgentRow objects or as DataTables. Every read builds a SELECT *
 * command in CreateGetCommand, adds typed parameters through AddParameter, runs it with the
 * database's ExecuteReader and passes the reader to MapRecords or MapRecordsToDataTable, which can
 * skip and cap rows for paging. Writes build INSERT, UPDATE or DELETE text whose placeholders come
 * from CreateSqlParameterName on the same column-name constants that AddParameter receives, so the
 * two must stay in step. Key lookups and key deletes use GroupId, MachineName and Port together,
 * while Update matches on AgentId.
 */
using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Holds the column-name constants and the one database object used by every method; most
	/// members are virtual so a subclass can change how commands are built or how records are
	/// mapped.
	/// </summary>
	public abstract class tbl_BuildAgentCollection_Base
	{
		// column name fields
		public const string AgentIdColumnName = "AgentId";
		public const string GroupIdColumnName = "GroupId";
		public const string AgentNameColumnName = "AgentName";
		public const string MachineNameColumnName = "MachineName";
		public const string PortColumnName = "Port";
		public const string RequireSecureChannelColumnName = "RequireSecureChannel";
		public const string MaxProcessesColumnName = "MaxProcesses";
		public const string BuildDirectoryColumnName = "BuildDirectory";
		public const string StatusColumnName = "Status";
		public const string StatusMessageColumnName = "StatusMessage";
		public const string DescriptionColumnName = "Description";
		public const string QueueCountColumnName = "QueueCount";
		public const string InitializingStatusColumnName = "InitializingStatus";
		public const string InitializingStatusMessageColumnName = "InitializingStatusMessage";

		/// <summary>
		/// Set once by the constructor and never checked for null, so a null db fails at the first
		/// command that is built.
		/// </summary>
		private TfsBuild _db;

		public tbl_BuildAgentCollection_Base(TfsBuild db)
		{
			_db = db;
		}

		protected TfsBuild Database
		{
			get { return _db; }
		}

		#region GetAll methods

		/// <summary>
		/// Runs an unfiltered SELECT with no ORDER BY, so the rows come back in whatever order the
		/// database returns them.
		/// </summary>
		virtual public tbl_BuildAgentRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		virtual public System.Data.DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		virtual protected IDbCommand CreateGetAllCommand()
		{
			return (CreateGetCommand(null, null));
		}

		// GetRow methods

		public tbl_BuildAgentRow GetRow(string whereSql)
		{
			// Asks for one record from index 0; because the count passed in is not 0, MapRecords
			// stops reading after the first row, and null is returned when nothing matches.
			int totalRecordCount = -1;
			tbl_BuildAgentRow[] recordValues = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			return ((0 < recordValues.Length) ? recordValues[0] : null);
		}

		// GetAsArray methods

		public tbl_BuildAgentRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// A length of int.MaxValue means no cap, so every row from the first onward is
			// returned; the -1 count lets no total be computed.
			return (GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount));
		}

		/// <summary>
		/// startIndex skips that many rows and length caps how many are mapped. Passing
		/// totalRecordCount as 0 makes the reader run to the end and sets it to the full row count;
		/// any other value lets reading stop early and sets it to -1. The reader is disposed as
		/// soon as mapping ends.
		/// </summary>
		virtual public tbl_BuildAgentRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		// GetAsDataTable methods

		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Same skip, cap and count rules as the array form, but the result is a DataTable whose
		/// rows are loaded as unchanged.
		/// </summary>
		virtual public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// whereSql and orderBySql are appended verbatim, so they must be SQL fragments; null or
		/// empty leaves out that clause. E.g. "[Port]=9000" and "[AgentName]" give SELECT * FROM
		/// [dbo].[tbl_BuildAgent] WHERE [Port]=9000 ORDER BY [AgentName].
		/// </summary>
		virtual protected IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string sql="SELECT * FROM [dbo].[tbl_BuildAgent]";
			if(null != whereSql && 0 < whereSql.Length) sql += " WHERE " + whereSql;
			if(null != orderBySql && 0 < orderBySql.Length) sql += " ORDER BY " + orderBySql;

			return _db.CreateCommand(sql);
		}

		#endregion

		#region GetByPrimaryKey methods

		/// <summary>
		/// Returns the first row matching all three key parts, or null when none does. The
		/// parameters are added to the command that CreateGetCommand returns, which is the command
		/// whose text holds their placeholders.
		/// </summary>
		public virtual tbl_BuildAgentRow GetByPrimaryKey(int GroupId, string MachineName, int Port)
		{
			// The " AND[" pieces need a leading space to end the parameter name; the square
			// brackets separate the tokens after AND for the SQL parser.
			string sql = "[GroupId]=" + _db.CreateSqlParameterName(GroupIdColumnName) + 
				" AND[MachineName]=" + _db.CreateSqlParameterName(MachineNameColumnName) + 
				" AND[Port]=" + _db.CreateSqlParameterName(PortColumnName);
			IDbCommand cmd = CreateGetCommand(sql, null);
			AddParameter(cmd, GroupIdColumnName, GroupId);
			AddParameter(cmd, MachineNameColumnName, MachineName);
			AddParameter(cmd, PortColumnName, Port);
			tbl_BuildAgentRow[] recordValues = MapRecords(cmd);
			return ((0 < recordValues.Length) ? recordValues[0] : null);
		}

		#endregion

		#region GetByGroupId methods

		virtual public tbl_BuildAgentRow[] GetByGroupId(int GroupId)
		{
			return MapRecords(CreateGetByGroupIdCommand(GroupId));
		}

		virtual public System.Data.DataTable GetByGroupIdAsDataTable(int GroupId)
		{
			return MapRecordsToDataTable(CreateGetByGroupIdCommand(GroupId));
		}

		/// <summary>
		/// Returns the command without running it, so the array form and the DataTable form share
		/// the same SQL and parameter; rows come back in the database's order.
		/// </summary>
		virtual protected IDbCommand CreateGetByGroupIdCommand(int GroupId)
		{
			string whereClause = "";

			// GroupId
			whereClause += "[GroupId]=" + _db.CreateSqlParameterName(GroupIdColumnName);

			IDbCommand cmd = CreateGetCommand(whereClause, null);
			AddParameter(cmd, GroupIdColumnName, GroupId);
			return (cmd);
		}

		#endregion

		#region Insert methods

		virtual public void Insert(tbl_BuildAgentRow value)
		{
			string sql = "INSERT INTO [dbo].[tbl_BuildAgent] " + 
				"([GroupId], [AgentName], [MachineName], [Port], [RequireSecureChannel], [MaxProcesses], [BuildDirectory], " + 
					"[Status], [StatusMessage], [Description], [QueueCount], [InitializingStatus], [InitializingStatusMessage]) " + 
				"VALUES (" + 
				_db.CreateSqlParameterName(GroupIdColumnName) + ", " + 
				_db.CreateSqlParameterName(AgentNameColumnName) + ", " + 
				_db.CreateSqlParameterName(MachineNameColumnName) + ", " + 
				_db.CreateSqlParameterName(PortColumnName) + ", " + 
				_db.CreateSqlParameterName(RequireSecureChannelColumnName) + ", " + 
				_db.CreateSqlParameterName(MaxProcessesColumnName) + ", " + 
				_db.CreateSqlParameterName(BuildDirectoryColumnName) + ", " + 
				_db.CreateSqlParameterName(StatusColumnName) + ", " + 
				_db.CreateSqlParameterName(StatusMessageColumnName) + ", " + 
				_db.CreateSqlParameterName(DescriptionColumnName) + ", " + 
				_db.CreateSqlParameterName(QueueCountColumnName) + ", " + 
				_db.CreateSqlParameterName(InitializingStatusColumnName) + ", " + 
				_db.CreateSqlParameterName(InitializingStatusMessageColumnName) + 
				");SELECT @@IDENTITY";
			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, GroupIdColumnName, value.GroupId);
			AddParameter(cmd, AgentNameColumnName, value.AgentName);
			AddParameter(cmd, MachineNameColumnName, value.MachineName);
			AddParameter(cmd, PortColumnName, value.Port);
			AddParameter(cmd, RequireSecureChannelColumnName, value.RequireSecureChannel);
			AddParameter(cmd, MaxProcessesColumnName, value.MaxProcesses);
			AddParameter(cmd, BuildDirectoryColumnName, value.BuildDirectory);
			AddParameter(cmd, StatusColumnName, value.Status);
			AddParameter(cmd, StatusMessageColumnName, value.StatusMessage);
			AddParameter(cmd, DescriptionColumnName, value.Description);
			AddParameter(cmd, QueueCountColumnName, value.QueueCount);
			AddParameter(cmd, InitializingStatusColumnName, value.InitializingStatus);
			AddParameter(cmd, InitializingStatusMessageColumnName, value.InitializingStatusMessage);

			value.AgentId = Convert.ToInt32(cmd.ExecuteScalar());
		}

		#endregion

		#region Update methods

		/// <summary>
		/// Overwrites every other column, including the key parts GroupId, MachineName and Port, on
		/// the row whose AgentId equals value.AgentId. Returns true when at least one row changed
		/// and false when no row has that AgentId.
		/// </summary>
		virtual public bool Update(tbl_BuildAgentRow value)
		{
			string sql = "UPDATE [dbo].[tbl_BuildAgent] SET " + 
				"[GroupId]=" + _db.CreateSqlParameterName(GroupIdColumnName) + 
				",[AgentName]=" + _db.CreateSqlParameterName(AgentNameColumnName) + 
				", [MachineName]=" + _db.CreateSqlParameterName(MachineNameColumnName) + 
				",[Port]=" + _db.CreateSqlParameterName(PortColumnName) + 
				",[RequireSecureChannel]=" + _db.CreateSqlParameterName(RequireSecureChannelColumnName) + 
				", [MaxProcesses]=" + _db.CreateSqlParameterName(MaxProcessesColumnName) + 
				", [BuildDirectory]=" + _db.CreateSqlParameterName(BuildDirectoryColumnName) + 
				", [Status]=" + _db.CreateSqlParameterName(StatusColumnName) + 
				", [StatusMessage]=" + _db.CreateSqlParameterName(StatusMessageColumnName) + 
				", [Description]=" + _db.CreateSqlParameterName(DescriptionColumnName) + 
				", [QueueCount]=" + _db.CreateSqlParameterName(QueueCountColumnName) + 
				", [InitializingStatus]=" + _db.CreateSqlParameterName(InitializingStatusColumnName) + 
				", [InitializingStatusMessage]=" + _db.CreateSqlParameterName(InitializingStatusMessageColumnName) + 
				" WHERE [AgentId]=" + _db.CreateSqlParameterName(AgentIdColumnName);
			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, GroupIdColumnName, value.GroupId);
			AddParameter(cmd, AgentNameColumnName, value.AgentName);
			AddParameter(cmd, MachineNameColumnName, value.MachineName);
			AddParameter(cmd, PortColumnName, value.Port);
			AddParameter(cmd, RequireSecureChannelColumnName, value.RequireSecureChannel);
			AddParameter(cmd, MaxProcessesColumnName, value.MaxProcesses);
			AddParameter(cmd, BuildDirectoryColumnName, value.BuildDirectory);
			AddParameter(cmd, StatusColumnName, value.Status);
			AddParameter(cmd, StatusMessageColumnName, value.StatusMessage);
			AddParameter(cmd, DescriptionColumnName, value.Description);
			AddParameter(cmd, QueueCountColumnName, value.QueueCount);
			AddParameter(cmd, InitializingStatusColumnName, value.InitializingStatus);
			AddParameter(cmd, InitializingStatusMessageColumnName, value.InitializingStatusMessage);
			// AgentId fills only the WHERE placeholder, not a SET column.
			AddParameter(cmd, AgentIdColumnName, value.AgentId);

			return (0 != cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// Accepts changes on each row it writes, so afterwards those rows no longer count as
		/// pending edits.
		/// </summary>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Writes each pending row according to its RowState: Modified rows go to Update by
		/// AgentId, Added rows to Insert, and Deleted rows to DeleteByPrimaryKey; Unchanged and
		/// Detached rows are skipped. The identity that Insert assigns is set on the mapped object,
		/// not on the DataRow. With acceptChanges false the row states stay as they were, so a
		/// second call writes the same rows again.
		/// </summary>
		virtual public void Update(DataTable table, bool acceptChanges)
		{
			// must iterate backwards as rows may be deleted within loop
			DataRowCollection rows = table.Rows;
			for(int i = (rows.Count - 1); 0 <= i; i--)
			{
				DataRow row = rows[i];

				switch (row.RowState)
				{
					case DataRowState.Modified:
					Update(MapRow(row));
					if(acceptChanges) row.AcceptChanges();
					break;

					case DataRowState.Added:
					Insert(MapRow(row));
					if(acceptChanges) row.AcceptChanges();
					break;

					case DataRowState.Deleted:
					// The current values of a deleted row cannot be read, so RejectChanges first
					// restores its original values to get the key. The finally block marks the row
					// deleted again even if the database call throws, and AcceptChanges then
					// removes it from Rows.
					row.RejectChanges();
					try
					{
						// These casts need the key columns to hold int, string and int, as
						// CreateDataTable declares them.
						DeleteByPrimaryKey((int) row[GroupIdColumnName], (string) row[MachineNameColumnName], (int) row[PortColumnName]);
					}
					finally
					{
						row.Delete();
					}
					if(acceptChanges) row.AcceptChanges();
					break;
				}
			}
			return;
		}

		#endregion

		#region Delete methods

		/// <summary>
		/// Deletes by GroupId, MachineName and Port, not by AgentId.
		/// </summary>
		public bool Delete(tbl_BuildAgentRow value)
		{
			return (DeleteByPrimaryKey(value.GroupId, value.MachineName, value.Port));
		}

		/// <summary>
		/// Returns true when at least one row was removed and false when the key matched nothing.
		/// </summary>
		virtual public bool DeleteByPrimaryKey(int GroupId, string MachineName, int Port)
		{                     
			string sql = "[GroupId]=" + _db.CreateSqlParameterName(GroupIdColumnName) + 
				" AND[MachineName]=" + _db.CreateSqlParameterName(MachineNameColumnName) + 
				" AND[Port]=" + _db.CreateSqlParameterName(PortColumnName);
			IDbCommand cmd = CreateDeleteCommand(sql);
			AddParameter(cmd, GroupIdColumnName, GroupId);
			AddParameter(cmd, MachineNameColumnName, MachineName);
			AddParameter(cmd, PortColumnName, Port);
			return (0 < cmd.ExecuteNonQuery());
		}

		#endregion

		#region DeleteByGroupId methods

		/// <summary>
		/// Returns the number of rows deleted, which is 0 when the group has none.
		/// </summary>
		public int DeleteByGroupId(int GroupId)
		{
			return CreateDeleteByGroupIdCommand(GroupId).ExecuteNonQuery();
		}

		virtual protected IDbCommand CreateDeleteByGroupIdCommand(int GroupId)
		{
			string whereClause = "";

			// GroupId
			whereClause += "[GroupId]=" + _db.CreateSqlParameterName(GroupIdColumnName);

			IDbCommand cmd = CreateDeleteCommand(whereClause);
			AddParameter(cmd, GroupIdColumnName, GroupId);
			return (cmd);
		}

		#endregion

		#region Delete methods

		/// <summary>
		/// whereSql is inserted verbatim after WHERE; null or empty leaves out the WHERE clause and
		/// deletes every row in the table.
		/// </summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		virtual protected IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[tbl_BuildAgent]";
			if(null != whereSql && 0 < whereSql.Length) sql += " WHERE " + whereSql;

			return _db.CreateCommand(sql);
		}

		public int DeleteAll()
		{
			return Delete("");
		}

		#endregion

		#region Mapping methods

		/// <summary>
		/// Runs the command and disposes the reader once mapping finishes, so the returned array is
		/// fully filled before the reader closes.
		/// </summary>
		protected tbl_BuildAgentRow[] MapRecords(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Passes -1 so no total is computed; with an int.MaxValue length every row is mapped
		/// anyway.
		/// </summary>
		protected tbl_BuildAgentRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Worked example with 10 rows, startIndex 2 and length 3: currentIndex starts at -2, the
		/// first two rows take it to -1 and 0 and are skipped, and rows three to five take it to 1,
		/// 2 and 3 and are mapped. If totalRecordCount came in as 0, rows six to ten take it up to
		/// 8 and the count leaves as 8 + 2 = 10; otherwise the loop breaks at 3 and the count
		/// leaves as -1. A length of 0 maps no row.
		/// </summary>
		virtual protected tbl_BuildAgentRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Negative arguments throw before the reader is touched.
			if(0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if(0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// ordinal caching
			int ordAgentId = reader.GetOrdinal(AgentIdColumnName);
			int ordGroupId = reader.GetOrdinal(GroupIdColumnName);
			int ordAgentName = reader.GetOrdinal(AgentNameColumnName);
			int ordMachineName = reader.GetOrdinal(MachineNameColumnName);
			int ordPort = reader.GetOrdinal(PortColumnName);
			int ordRequireSecureChannel = reader.GetOrdinal(RequireSecureChannelColumnName);
			int ordMaxProcesses = reader.GetOrdinal(MaxProcessesColumnName);
			int ordBuildDirectory = reader.GetOrdinal(BuildDirectoryColumnName);
			int ordStatus = reader.GetOrdinal(StatusColumnName);
			int ordStatusMessage = reader.GetOrdinal(StatusMessageColumnName);
			int ordDescription = reader.GetOrdinal(DescriptionColumnName);
			int ordQueueCount = reader.GetOrdinal(QueueCountColumnName);
			int ordInitializingStatus = reader.GetOrdinal(InitializingStatusColumnName);
			int ordInitializingStatusMessage = reader.GetOrdinal(InitializingStatusMessageColumnName);

			// Collects the mapped rows untyped; ToArray at the end turns them into a typed array.
			ArrayList recordValues = new ArrayList();

			int currentIndex = - startIndex;
			while(reader.Read())
			{
				currentIndex++;
				if(0 < currentIndex)
				{
					if(length < currentIndex)
					{
						// continue just to get an accurate totalRecordCount
						continue;
					}

					tbl_BuildAgentRow recordValue = new tbl_BuildAgentRow();
					recordValues.Add(recordValue);

					// A database null leaves that property as the new row object holds it. Convert
					// accepts any convertible value, such as a long, and throws OverflowException
					// when the value is outside the int range.
					if(!reader.IsDBNull(ordAgentId)) recordValue.AgentId = Convert.ToInt32(reader.GetValue(ordAgentId));
					if(!reader.IsDBNull(ordGroupId)) recordValue.GroupId = Convert.ToInt32(reader.GetValue(ordGroupId));
					if(!reader.IsDBNull(ordAgentName)) recordValue.AgentName = Convert.ToString(reader.GetValue(ordAgentName));
					if(!reader.IsDBNull(ordMachineName)) recordValue.MachineName = Convert.ToString(reader.GetValue(ordMachineName));
					if(!reader.IsDBNull(ordPort)) recordValue.Port = Convert.ToInt32(reader.GetValue(ordPort));
					if(!reader.IsDBNull(ordRequireSecureChannel)) recordValue.RequireSecureChannel = Convert.ToBoolean(reader.GetValue(ordRequireSecureChannel));
					if(!reader.IsDBNull(ordMaxProcesses)) recordValue.MaxProcesses = Convert.ToInt32(reader.GetValue(ordMaxProcesses));
					if(!reader.IsDBNull(ordBuildDirectory)) recordValue.BuildDirectory = Convert.ToString(reader.GetValue(ordBuildDirectory));
					if(!reader.IsDBNull(ordStatus)) recordValue.Status = Convert.ToInt32(reader.GetValue(ordStatus));
					if(!reader.IsDBNull(ordStatusMessage)) recordValue.StatusMessage = Convert.ToString(reader.GetValue(ordStatusMessage));
					if(!reader.IsDBNull(ordDescription)) recordValue.Description = Convert.ToString(reader.GetValue(ordDescription));
					if(!reader.IsDBNull(ordQueueCount)) recordValue.QueueCount = Convert.ToInt32(reader.GetValue(ordQueueCount));
					if(!reader.IsDBNull(ordInitializingStatus)) recordValue.InitializingStatus = Convert.ToInt32(reader.GetValue(ordInitializingStatus));
					if(!reader.IsDBNull(ordInitializingStatusMessage)) recordValue.InitializingStatusMessage = Convert.ToString(reader.GetValue(ordInitializingStatusMessage));

					// Stops early only when the caller did not ask for a total; the reader is left
					// partly read, and the callers in this class dispose it in their using blocks.
					if ((currentIndex == length) && (0 != totalRecordCount)) break;
				}
			}

			// currentIndex + startIndex equals the number of rows read from the reader.
			totalRecordCount = (0 == totalRecordCount) ? currentIndex + startIndex : -1;

			return ((tbl_BuildAgentRow[]) recordValues.ToArray(typeof(tbl_BuildAgentRow)));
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
			// Passes 0, so the whole reader is read, and the total that results is discarded.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Follows the same skip, cap and count rules as MapRecords, but copies whole reader rows
		/// by position instead of by column name.
		/// </summary>
		virtual protected DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if(0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;
			int currentIndex = - startIndex;

			DataTable table = CreateDataTable();

			// BeginLoadData suspends notifications, index upkeep and constraint checks until
			// EndLoadData, which keeps bulk loading from validating every row as it is added.
			table.BeginLoadData();
			// Sized from the reader and reused for every row; LoadDataRow copies it into a new row
			// by position, so the reader's columns must come in the order CreateDataTable adds
			// them and must not outnumber them.
			object[] values = new object[fieldCount];
			while(reader.Read())
			{
				currentIndex++;
				if(0 < currentIndex)
				{
					if(length < currentIndex)
					{
						// continue just to get an accurate totalRecordCount
						continue;
					}

					reader.GetValues(values);
					// Passing true accepts each row, so loaded rows are Unchanged and a later
					// Update(DataTable) writes only edits made after loading.
					table.LoadDataRow(values, true);

					if ((currentIndex == length) && (0 != totalRecordCount)) break;
				}
			}
			table.EndLoadData();

			totalRecordCount = (0 == totalRecordCount) ? currentIndex + startIndex : -1;

			return table;
		}

		/// <summary>
		/// Unlike MapRecords, this casts directly, so each column must hold exactly the int, string
		/// or bool type that CreateDataTable declares, or an InvalidCastException is thrown. A null
		/// column leaves the property unset. Update(DataTable) uses it to read the current values
		/// of Added and Modified rows.
		/// </summary>
		virtual protected tbl_BuildAgentRow MapRow(DataRow row)
		{
			tbl_BuildAgentRow mappedObject = new tbl_BuildAgentRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			// AgentId
			dataColumn = dataTable.Columns[AgentIdColumnName];
			if(!row.IsNull(dataColumn))
			{
				mappedObject.AgentId = (int) row[dataColumn];
			}

			// GroupId
			dataColumn = dataTable.Columns[GroupIdColumnName];
			if(!row.IsNull(dataColumn))
			{
				mappedObject.GroupId = (int) row[dataColumn];
			}

			// AgentName
			dataColumn = dataTable.Columns[AgentNameColumnName];
			if(!row.IsNull(dataColumn))
			{
				mappedObject.AgentName = (string) row[dataColumn];
			}

			// MachineName
			dataColumn = dataTable.Columns[MachineNameColumnName];
			if(!row.IsNull(dataColumn))
			{
				mappedObject.MachineName = (string) row[dataColumn];
			}

			// Port
			dataColumn = dataTable.Columns[PortColumnName];
			if(!row.IsNull(dataColumn))
			{
				mappedObject.Port = (int) row[dataColumn];
			}

			// RequireSecureChannel
			dataColumn = dataTable.Columns[RequireSecureChannelColumnName];
			if(!row.IsNull(dataColumn))
			{
				mappedObject.RequireSecureChannel = (bool) row[dataColumn];
			}

			// MaxProcesses
			dataColumn = dataTable.Columns[MaxProcessesColumnName];
			if(!row.IsNull(dataColumn))
			{
				mappedObject.MaxProcesses = (int) row[dataColumn];
			}

			// BuildDirectory
			dataColumn = dataTable.Columns[BuildDirectoryColumnName];
			if(!row.IsNull(dataColumn))
			{
				mappedObject.BuildDirectory = (string) row[dataColumn];
			}

			// Status
			dataColumn = dataTable.Columns[StatusColumnName];
			if(!row.IsNull(dataColumn))
			{
				mappedObject.Status = (int) row[dataColumn];
			}

			// StatusMessage
			dataColumn = dataTable.Columns[StatusMessageColumnName];
			if(!row.IsNull(dataColumn))
			{
				mappedObject.StatusMessage = (string) row[dataColumn];
			}

			// Description
			dataColumn = dataTable.Columns[DescriptionColumnName];
			if(!row.IsNull(dataColumn))
			{
				mappedObject.Description = (string) row[dataColumn];
			}

			// QueueCount
			dataColumn = dataTable.Columns[QueueCountColumnName];
			if(!row.IsNull(dataColumn))
			{
				mappedObject.QueueCount = (int) row[dataColumn];
			}

			// InitializingStatus
			dataColumn = dataTable.Columns[InitializingStatusColumnName];
			if(!row.IsNull(dataColumn))
			{
				mappedObject.InitializingStatus = (int) row[dataColumn];
			}

			// InitializingStatusMessage
			dataColumn = dataTable.Columns[InitializingStatusMessageColumnName];
			if(!row.IsNull(dataColumn))
			{
				mappedObject.InitializingStatusMessage = (string) row[dataColumn];
			}

			return mappedObject;
		}

		/// <summary>
		/// MapRecordsToDataTable fills columns by position in the order they are added here. Every
		/// column disallows nulls, and no primary key is set, so LoadDataRow always appends a new
		/// row.
		/// </summary>
		virtual protected DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			DataColumn dataColumn;

			dataTable.TableName="tbl_BuildAgent";

			// AgentId
			dataColumn = dataTable.Columns.Add(AgentIdColumnName, typeof(int));
			dataColumn.AllowDBNull=false;

			// GroupId
			dataColumn = dataTable.Columns.Add(GroupIdColumnName, typeof(int));
			dataColumn.AllowDBNull=false;

			// AgentName
			dataColumn = dataTable.Columns.Add(AgentNameColumnName, typeof(string));
			dataColumn.AllowDBNull=false;

			// MachineName
			dataColumn = dataTable.Columns.Add(MachineNameColumnName, typeof(string));
			dataColumn.AllowDBNull=false;

			// Port
			dataColumn = dataTable.Columns.Add(PortColumnName, typeof(int));
			dataColumn.AllowDBNull=false;

			// RequireSecureChannel
			dataColumn = dataTable.Columns.Add(RequireSecureChannelColumnName, typeof(bool));
			dataColumn.AllowDBNull=false;

			// MaxProcesses
			dataColumn = dataTable.Columns.Add(MaxProcessesColumnName, typeof(int));
			dataColumn.AllowDBNull=false;

			// BuildDirectory
			dataColumn = dataTable.Columns.Add(BuildDirectoryColumnName, typeof(string));
			dataColumn.AllowDBNull=false;

			// Status
			dataColumn = dataTable.Columns.Add(StatusColumnName, typeof(int));
			dataColumn.AllowDBNull=false;

			// StatusMessage
			dataColumn = dataTable.Columns.Add(StatusMessageColumnName, typeof(string));
			dataColumn.AllowDBNull=false;

			// Description
			dataColumn = dataTable.Columns.Add(DescriptionColumnName, typeof(string));
			dataColumn.AllowDBNull=false;

			// QueueCount
			dataColumn = dataTable.Columns.Add(QueueCountColumnName, typeof(int));
			dataColumn.AllowDBNull=false;

			// InitializingStatus
			dataColumn = dataTable.Columns.Add(InitializingStatusColumnName, typeof(int));
			dataColumn.AllowDBNull=false;

			// InitializingStatusMessage
			dataColumn = dataTable.Columns.Add(InitializingStatusMessageColumnName, typeof(string));
			dataColumn.AllowDBNull=false;

			return dataTable;
		}

		/// <summary>
		/// Chooses the DbType from the column name: Int32 for the ids, Port, the counts and the
		/// statuses, String for the names, the directory and the messages, and Boolean for
		/// RequireSecureChannel. The column name is also used as the parameter name, matching the
		/// placeholder that CreateSqlParameterName built from the same constant. Any other name
		/// throws ArgumentException, so each new column needs a case here.
		/// </summary>
		virtual protected IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;

			switch(paramName)
			{
				case AgentIdColumnName :
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case GroupIdColumnName :
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case AgentNameColumnName :
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;

				case MachineNameColumnName :
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;

				case PortColumnName :
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case RequireSecureChannelColumnName :
					param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;

				case MaxProcessesColumnName :
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case BuildDirectoryColumnName :
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;

				case StatusColumnName :
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case StatusMessageColumnName :
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;

				case DescriptionColumnName :
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;

				case QueueCountColumnName :
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case InitializingStatusColumnName :
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;

				case InitializingStatusMessageColumnName :
					param = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;

				default :
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}

			return param;
		}

		#endregion
	}
}
