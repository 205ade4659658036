/*
 * Reads, inserts, updates and deletes rows of the SQL table [dbo].[tbl_BuildDefinition] through a
 * TfsBuild object that builds commands, parameter names and parameters and runs readers. Every
 * read goes through CreateGetCommand, which wraps optional raw WHERE and ORDER BY text, and then
 * through one of two forward-only mappers: MapRecords turns rows into tbl_BuildDefinitionRow
 * objects and MapRecordsToDataTable copies them into a DataTable shaped by CreateDataTable. Writes
 * build parameterised SQL whose placeholders come from CreateSqlParameterName and whose values are
 * bound by AddParameter, which picks the DbType from the column name. Rows are addressed by the
 * pair GroupId and DefinitionName, while DefinitionId is an identity column written explicitly on
 * one insert path and generated on the other. Update(DataTable) replays the Added, Deleted and
 * Modified rows of a table as single-row inserts, deletes and updates.
 */
namespace PelteMex.Data.BuildDB
{
	using System.Data.SqlClient;
	using System.Data;
	using System.Collections;
	using System;
	
	
	
	

	
	



	public abstract class tbl_BuildDefinitionCollection_Base
	{
		// constants
		public const string DefinitionIdColumnName = "DefinitionId";
		/// <summary>
		/// Each column-name constant is used in four ways: as the bracketed column in SQL text, as
		/// the seed for the placeholder name from CreateSqlParameterName, as a DataTable column
		/// name, and as a case label in AddParameter, so renaming one must keep all four in step.
		/// </summary>
		public const string GroupIdColumnName = "GroupId";
		public const string DefinitionNameColumnName = "DefinitionName";
		public const string DefaultBuildAgentColumnName = "DefaultBuildAgent";
		public const string DropLocationColumnName = "DropLocation";
		public const string ConfigurationFolderUriColumnName = "ConfigurationFolderUri";
		public const string MaxTimeoutColumnName = "MaxTimeout";
		public const string ContinuousIntegrationTypeColumnName = "ContinuousIntegrationType";
		public const string ContinuousIntegrationQuietPeriodColumnName = "ContinuousIntegrationQuietPeriod";
		public const string LastBuildUriColumnName = "LastBuildUri";
		public const string LastGoodBuildUriColumnName = "LastGoodBuildUri";
		public const string LastGoodBuildLabelColumnName = "LastGoodBuildLabel";
		public const string EnabledColumnName = "Enabled";
		public const string DescriptionColumnName = "Description";
		public const string LastSystemQueueIdColumnName = "LastSystemQueueId";
		public const string LastSystemBuildStartTimeColumnName = "LastSystemBuildStartTime";


		/// <summary>
		/// Set once in the constructor; every command built here is created, given parameters and
		/// run through this object.
		/// </summary>
		private TfsBuild _db;

		public tbl_BuildDefinitionCollection_Base(TfsBuild db)
		{
			_db = db;
		}

		/// <summary>
		/// Gives derived classes access to the same TfsBuild instance the base methods use.
		/// </summary>
		protected TfsBuild Database
		{
			get
			{
				return _db;
			}
		}


		#region GetAll

		
 		/// <summary>
 		/// Runs the unfiltered, unordered SELECT and maps every row into an array; an empty table
 		/// gives an empty array, not null.
 		/// </summary>
 		public virtual tbl_BuildDefinitionRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		
 		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

	 	/// <summary>
	 	/// Passing null for both clauses makes CreateGetCommand emit a bare SELECT with no WHERE or
	 	/// ORDER BY.
	 	/// </summary>
	 	protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

		#endregion

		
		#region Get By
		
		/// <summary>
		/// Asks for startIndex 0 and length 1 with a count of -1, so MapRecords stops right after
		/// the first row; whereSql is raw SQL text, and with several matches the first one returned
		/// by the server is taken.
		/// </summary>
		public tbl_BuildDefinitionRow GetRow(String whereSql)
		{
			int totalRecordCount = -1; // we don't need this count
			// Null goes to orderBySql, so which row comes first when several match depends on the
			// server's unspecified order.
			tbl_BuildDefinitionRow[] recs = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (recs.Length > 0)
				return recs[0];
			else
				return null;
		}

		
		/// <summary>
		/// Passes int.MaxValue as the length so every matching row is mapped; the -1 count tells
		/// the mapper not to count.
		/// </summary>
		public tbl_BuildDefinitionRow[] GetAsArray(String whereSql, String orderBySql)
		{
			int totalRecordCount = -1; // we don't need this count
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		
		/// <summary>
		/// The reader is disposed by the using block after mapping, so the returned array holds
		/// copies of the values already read; startIndex and length page the result as MapRecords
		/// describes.
		/// </summary>
		public virtual tbl_BuildDefinitionRow[] GetAsArray(String whereSql, String orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}



		
		/// <summary>
		/// Same as the array overload but fills a DataTable; int.MaxValue as length keeps all
		/// matching rows.
		/// </summary>
		public DataTable GetAsDataTable(String whereSql, String orderBySql)
		{
			int totalRecordCount = -1; // we don't need this count
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}
		
		
		/// <summary>
		/// The reader is disposed after loading; the DataTable is filled by position, so the SELECT
		/// * column order has to match CreateDataTable.
		/// </summary>
		public virtual DataTable GetAsDataTable(String whereSql, String orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		

		/// <summary>
		/// Null or empty clauses are dropped; for example whereSql "[Enabled]=1" with orderBySql
		/// "[DefinitionName]" yields "SELECT * FROM [dbo].[tbl_BuildDefinition] WHERE [Enabled]=1
		/// ORDER BY [DefinitionName]". Both strings are pasted in as SQL text, so callers must pass
		/// valid SQL fragments and bind any values they reference.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(String whereSql, String orderBySql)
		{
			string sqlCommand = "SELECT * FROM [dbo].[tbl_BuildDefinition]";
			if (whereSql != null && whereSql.Length > 0)
				sqlCommand += " WHERE " + whereSql;
			if (orderBySql != null && orderBySql.Length > 0)
				sqlCommand += " ORDER BY " + orderBySql;
			return _db.CreateCommand(sqlCommand);
		}

		#endregion

		#region GetByPrimaryKey
	
		public virtual tbl_BuildDefinitionRow GetByPrimaryKey(int GroupId, string DefinitionName)
		{
			// GroupId and DefinitionName together form the key; spaces around AND keep it apart
			// from the parameter name.
			String whereSql = "[GroupId]=" + _db.CreateSqlParameterName(GroupIdColumnName) + " AND [DefinitionName]=" + _db.CreateSqlParameterName(DefinitionNameColumnName);
			// The WHERE text only names the placeholders; the values are bound in the next two
			// calls, before the command runs inside MapRecords.
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, GroupIdColumnName, GroupId);
			AddParameter(cmd, DefinitionNameColumnName, DefinitionName);
			tbl_BuildDefinitionRow[] recs = MapRecords(cmd);
			// The key pair is expected to match at most one row, so only the first mapped record
			// is returned and null means no match.
			if (recs.Length > 0)
				return recs[0];
			else
				return null;
		}

		#endregion

		#region GetByGroupId

		
		/// <summary>
		/// Returns every definition with the given GroupId, possibly an empty array.
		/// </summary>
		public virtual tbl_BuildDefinitionRow[] GetByGroupId(int GroupId)
		{
			return MapRecords(CreateGetByGroupIdCommand(GroupId));
		}
		
		
		
		public virtual DataTable GetByGroupIdAsDataTable(int GroupId)
		{
			return MapRecordsToDataTable(CreateGetByGroupIdCommand(GroupId));
		}
		
		
		/// <summary>
		/// Builds the WHERE text from one placeholder and binds GroupId to it, returning an
		/// unexecuted command that both GroupId lookups share.
		/// </summary>
		protected virtual IDbCommand CreateGetByGroupIdCommand(int GroupId)
		{
			string whereSql = "";

			whereSql += "[GroupId]=" + _db.CreateSqlParameterName(GroupIdColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, GroupIdColumnName, GroupId);
			return cmd;
		}
		#endregion

		#region Insert

		/// <summary>
		/// Writes all sixteen columns including an explicit DefinitionId, so the caller must supply
		/// an id not already in use; this overload is also the one Update(DataTable) calls for
		/// added rows.
		/// </summary>
		public virtual void Insert(tbl_BuildDefinitionRow value)
		{
			string sqlInsert =
			"INSERT INTO [dbo].[tbl_BuildDefinition] ([DefinitionId], [GroupId], [DefinitionName], [DefaultBuildAgent], [DropLocation], [ConfigurationFolderUri], [MaxTimeout], [ContinuousIntegrationType], [ContinuousIntegrationQuietPeriod], [LastBuildUri], [LastGoodBuildUri], [LastGoodBuildLabel], [Enabled], [Description] ,[LastSystemQueueId], [LastSystemBuildStartTime]) VALUES (" +
			_db.CreateSqlParameterName(DefinitionIdColumnName) + ", " + _db.CreateSqlParameterName(GroupIdColumnName) + ", " + _db.CreateSqlParameterName(DefinitionNameColumnName) + ", " 
			+ _db.CreateSqlParameterName(DefaultBuildAgentColumnName) + ", " + _db.CreateSqlParameterName(DropLocationColumnName) + ", " + _db.CreateSqlParameterName(ConfigurationFolderUriColumnName) + ", " + _db.CreateSqlParameterName(MaxTimeoutColumnName) + ", " 
			+ _db.CreateSqlParameterName(ContinuousIntegrationTypeColumnName) + ", " + _db.CreateSqlParameterName(ContinuousIntegrationQuietPeriodColumnName) + ", " + _db.CreateSqlParameterName(LastBuildUriColumnName) + ", " 
			+ _db.CreateSqlParameterName(LastGoodBuildUriColumnName) + ", " + _db.CreateSqlParameterName(LastGoodBuildLabelColumnName) + ", " + _db.CreateSqlParameterName(EnabledColumnName) + ", " + _db.CreateSqlParameterName(DescriptionColumnName) + ", "
			+ _db.CreateSqlParameterName(LastSystemQueueIdColumnName) + ",  " + _db.CreateSqlParameterName(LastSystemBuildStartTimeColumnName) + ")";

			// The VALUES list order matches the column list; the placeholders are named after the
			// same constants passed to AddParameter below.
			IDbCommand cmd = _db.CreateCommand(sqlInsert);

			AddParameter(cmd, DefinitionIdColumnName, value.DefinitionId);
			AddParameter(cmd, GroupIdColumnName, value.GroupId);
			AddParameter(cmd, DefinitionNameColumnName, value.DefinitionName);
			AddParameter(cmd, DefaultBuildAgentColumnName, value.DefaultBuildAgent);
			AddParameter(cmd, DropLocationColumnName, value.DropLocation);
			AddParameter(cmd, ConfigurationFolderUriColumnName, value.ConfigurationFolderUri);
			AddParameter(cmd, MaxTimeoutColumnName, value.MaxTimeout);
			AddParameter(cmd, ContinuousIntegrationTypeColumnName, value.ContinuousIntegrationType);
			AddParameter(cmd, ContinuousIntegrationQuietPeriodColumnName, value.ContinuousIntegrationQuietPeriod);
			AddParameter(cmd, LastBuildUriColumnName, value.LastBuildUri);
			AddParameter(cmd, LastGoodBuildUriColumnName, value.LastGoodBuildUri);
			AddParameter(cmd, LastGoodBuildLabelColumnName, value.LastGoodBuildLabel);
			AddParameter(cmd, EnabledColumnName, value.Enabled);
			AddParameter(cmd, DescriptionColumnName, value.Description);
			AddParameter(cmd, LastSystemQueueIdColumnName, value.LastSystemQueueId);
			// LastSystemBuildStartTime is bound as null here rather than taken from value.
			AddParameter(cmd, LastSystemBuildStartTimeColumnName, null);

			// An identity column refuses explicit values unless IDENTITY_INSERT is ON for the
			// table; SQL Server applies this setting per session, so it only takes effect for the
			// insert if all three commands run in the same session.
			IDbCommand cmdIdentity = _db.CreateCommand("SET IDENTITY_INSERT [tbl_BuildDefinition] ON");
			cmdIdentity.ExecuteNonQuery();
			cmd.ExecuteNonQuery();
			// Turning the setting back OFF restores normal identity generation for later inserts
			// in that session.
			cmdIdentity = _db.CreateCommand("SET IDENTITY_INSERT [tbl_BuildDefinition] OFF");
			cmdIdentity.ExecuteNonQuery();
		}

		/// <summary>
		/// With GenerateDefId true, DefinitionId is left out of the column list so the server
		/// assigns it, and the new id is written back into value.
		/// </summary>
		public virtual void Insert(tbl_BuildDefinitionRow value, bool GenerateDefId)
		{
			if(GenerateDefId)
			{
				// The statement is a two-part batch: the INSERT followed by SELECT @@IDENTITY,
				// whose single value becomes the scalar result of the command.
				string sqlInsert =
				"INSERT INTO [dbo].[tbl_BuildDefinition] ([GroupId], [DefinitionName], [DefaultBuildAgent], [DropLocation], [ConfigurationFolderUri], [MaxTimeout], [ContinuousIntegrationType], [ContinuousIntegrationQuietPeriod], [LastBuildUri], [LastGoodBuildUri], [LastGoodBuildLabel], [Enabled], [Description] ,[LastSystemQueueId], [LastSystemBuildStartTime]) VALUES (" + 
				_db.CreateSqlParameterName(GroupIdColumnName) + ", " + _db.CreateSqlParameterName(DefinitionNameColumnName) + ", " + _db.CreateSqlParameterName(DefaultBuildAgentColumnName) + ", " + 
				_db.CreateSqlParameterName(DropLocationColumnName) + ", " + _db.CreateSqlParameterName(ConfigurationFolderUriColumnName) + ", " + _db.CreateSqlParameterName(MaxTimeoutColumnName) + ", " + 
				_db.CreateSqlParameterName(ContinuousIntegrationTypeColumnName) + ", " + _db.CreateSqlParameterName(ContinuousIntegrationQuietPeriodColumnName) + ", " + _db.CreateSqlParameterName(LastBuildUriColumnName) + ", " + 
				_db.CreateSqlParameterName(LastGoodBuildUriColumnName) + ", " + _db.CreateSqlParameterName(LastGoodBuildLabelColumnName) + ", " + _db.CreateSqlParameterName(EnabledColumnName) + ", " + 
				_db.CreateSqlParameterName(DescriptionColumnName) + ", " + _db.CreateSqlParameterName(LastSystemQueueIdColumnName) + ",  " + _db.CreateSqlParameterName(LastSystemBuildStartTimeColumnName) + ");" +
				"SELECT @@IDENTITY";

				IDbCommand cmd = _db.CreateCommand(sqlInsert);

				AddParameter(cmd, GroupIdColumnName, value.GroupId);
				AddParameter(cmd, DefinitionNameColumnName, value.DefinitionName);
				AddParameter(cmd, DefaultBuildAgentColumnName, value.DefaultBuildAgent);
				AddParameter(cmd, DropLocationColumnName, value.DropLocation);
				AddParameter(cmd, ConfigurationFolderUriColumnName, value.ConfigurationFolderUri);
				AddParameter(cmd, MaxTimeoutColumnName, value.MaxTimeout);
				AddParameter(cmd, ContinuousIntegrationTypeColumnName, value.ContinuousIntegrationType);
				AddParameter(cmd, ContinuousIntegrationQuietPeriodColumnName, value.ContinuousIntegrationQuietPeriod);
				AddParameter(cmd, LastBuildUriColumnName, value.LastBuildUri);
				AddParameter(cmd, LastGoodBuildUriColumnName, value.LastGoodBuildUri);
				AddParameter(cmd, LastGoodBuildLabelColumnName, value.LastGoodBuildLabel);
				AddParameter(cmd, EnabledColumnName, value.Enabled);
				AddParameter(cmd, DescriptionColumnName, value.Description);
			    AddParameter(cmd, LastSystemQueueIdColumnName, value.LastSystemQueueId);
			    // As in the other insert, the start time is bound as null instead of read from
			    // value.
			    AddParameter(cmd, LastSystemBuildStartTimeColumnName, null);

				// ExecuteScalar returns the first column of the first row, here the identity
				// produced by the insert; for example a returned decimal 42 is converted to 42 and
				// stored on value.DefinitionId.
				value.DefinitionId = Convert.ToInt32(cmd.ExecuteScalar());
			}
		}
		#endregion

		#region Update

		/// <summary>
		/// GroupId and DefinitionName appear only in the WHERE clause, so they select the row and
		/// are never changed; every other column except the DefinitionId identity is overwritten. Returns
		/// false when no row has that key.
		/// </summary>
		public virtual bool Update(tbl_BuildDefinitionRow value)
		{

			string sqlUpdate =
			"UPDATE [dbo].[tbl_BuildDefinition] SET [DefaultBuildAgent]=" + _db.CreateSqlParameterName(DefaultBuildAgentColumnName) + ", [DropLocation]=" + _db.CreateSqlParameterName(DropLocationColumnName) + ", [ConfigurationFolderUri]=" + _db.CreateSqlParameterName(ConfigurationFolderUriColumnName) 
			+ ", [MaxTimeout]=" + _db.CreateSqlParameterName(MaxTimeoutColumnName) + ", [ContinuousIntegrationType]=" + _db.CreateSqlParameterName(ContinuousIntegrationTypeColumnName) + ", [ContinuousIntegrationQuietPeriod]=" + _db.CreateSqlParameterName(ContinuousIntegrationQuietPeriodColumnName) 
			+ ", [LastBuildUri]=" + _db.CreateSqlParameterName(LastBuildUriColumnName) + ", [LastGoodBuildUri]=" + _db.CreateSqlParameterName(LastGoodBuildUriColumnName) 
			+ ", [LastGoodBuildLabel]=" + _db.CreateSqlParameterName(LastGoodBuildLabelColumnName) + ", [Enabled]=" + _db.CreateSqlParameterName(EnabledColumnName) + ", [Description]=" + _db.CreateSqlParameterName(DescriptionColumnName) + ", [LastSystemQueueId]=" 
			+ _db.CreateSqlParameterName(LastSystemQueueIdColumnName) + ", [LastSystemBuildStartTime]=" + _db.CreateSqlParameterName(LastSystemBuildStartTimeColumnName) + " WHERE [GroupId]=" + _db.CreateSqlParameterName(GroupIdColumnName) + " AND [DefinitionName]=" + _db.CreateSqlParameterName(DefinitionNameColumnName);

			// Every placeholder named in the SQL text gets a parameter below, including the two
			// WHERE key columns bound last.
			IDbCommand cmd = _db.CreateCommand(sqlUpdate);

			AddParameter(cmd, DefinitionIdColumnName, value.DefinitionId);
			AddParameter(cmd, DefaultBuildAgentColumnName, value.DefaultBuildAgent);
			AddParameter(cmd, DropLocationColumnName, value.DropLocation);
			AddParameter(cmd, ConfigurationFolderUriColumnName, value.ConfigurationFolderUri);
			AddParameter(cmd, MaxTimeoutColumnName, value.MaxTimeout);
			AddParameter(cmd, ContinuousIntegrationTypeColumnName, value.ContinuousIntegrationType);
			AddParameter(cmd, ContinuousIntegrationQuietPeriodColumnName, value.ContinuousIntegrationQuietPeriod);
			AddParameter(cmd, LastBuildUriColumnName, value.LastBuildUri);
			AddParameter(cmd, LastGoodBuildUriColumnName, value.LastGoodBuildUri);
			AddParameter(cmd, LastGoodBuildLabelColumnName, value.LastGoodBuildLabel);
			AddParameter(cmd, EnabledColumnName, value.Enabled);
			AddParameter(cmd, DescriptionColumnName, value.Description);
			AddParameter(cmd, LastSystemQueueIdColumnName, value.LastSystemQueueId);
			AddParameter(cmd, LastSystemBuildStartTimeColumnName, value.LastSystemBuildStartTime);
			AddParameter(cmd, GroupIdColumnName, value.GroupId);
			AddParameter(cmd, DefinitionNameColumnName, value.DefinitionName);

			// ExecuteNonQuery reports the number of rows affected; zero turns into false.
			return (cmd.ExecuteNonQuery() == 0 ? false : true);
		}

		/// <summary>
		/// Defaults acceptChanges to true, so each row that is written is also marked unchanged in
		/// the table.
		/// </summary>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		
		/// <summary>
		/// Walks rows from last to first because AcceptChanges on a deleted row removes it from the
		/// collection, which would shift the index of every later row in a forward loop. Rows in
		/// other states, such as Unchanged, are skipped.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			for (int i = rows.Count - 1; i >= 0; --i)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
						// Uses the explicit-id Insert, so an added row must already carry a
						// DefinitionId value.
						Insert(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// A row in the Deleted state has no current values to read, so it is first
						// restored to read GroupId and DefinitionName for the key.
						row.RejectChanges();
						try
						{
							// The casts expect GroupId as int and DefinitionName as string, which
							// matches the types CreateDataTable declares.
							DeleteByPrimaryKey((int)row[GroupIdColumnName], (string)row[DefinitionNameColumnName]);
						}
						finally
						{
							// Runs in finally so the row is marked deleted again even if the
							// database delete throws, leaving the table in the state the caller
							// set.
							row.Delete();
						}
						// On a deleted row AcceptChanges detaches it from the table, which is why
						// the loop runs backwards.
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Modified:
						// The key columns come from the row's current values, so editing GroupId
						// or DefinitionName in the table targets a different database row rather
						// than renaming one.
						Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}

		#endregion

		#region Delete

		/// <summary>
		/// Only GroupId and DefinitionName of value are used; other fields are ignored.
		/// </summary>
		public bool Delete(tbl_BuildDefinitionRow value)
		{
			return DeleteByPrimaryKey(value.GroupId, value.DefinitionName);
		}
		
		
		/// <summary>
		/// Returns true when at least one row was removed and false when no row matched the key.
		/// </summary>
		public virtual bool DeleteByPrimaryKey(int GroupId, string DefinitionName)
		{
			String whereSql = "[GroupId]=" + _db.CreateSqlParameterName(GroupIdColumnName) + " AND [DefinitionName]=" + _db.CreateSqlParameterName(DefinitionNameColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, GroupIdColumnName, GroupId);
			AddParameter(cmd, DefinitionNameColumnName, DefinitionName);
			return cmd.ExecuteNonQuery() > 0;
		}
		
		/// <summary>
		/// Returns the number of rows removed, which is zero when the group has no definitions.
		/// </summary>
		public int DeleteByGroupId(int GroupId)
		{
			IDbCommand cmd = CreateDeleteByGroupIdCommand(GroupId);
			return cmd.ExecuteNonQuery();
		}

		
		/// <summary>
		/// Mirrors CreateGetByGroupIdCommand but wraps the same WHERE text in a DELETE.
		/// </summary>
		protected virtual IDbCommand CreateDeleteByGroupIdCommand(int GroupId)
		{
			string whereSql = "";

			whereSql += "[GroupId]=" + _db.CreateSqlParameterName(GroupIdColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, GroupIdColumnName, GroupId);
			return cmd;
		}


		/// <summary>
		///	Deletes one or more records from tbl_BuildDefinition using a SQL WHERE clause
		/// </summary>
		public int Delete(String whereSql)
		{
			// The count returned is the rows affected; whereSql is raw SQL text appended after
			// WHERE.
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			return cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// A null or empty whereSql leaves out the WHERE clause, so the resulting DELETE covers the
		/// whole table.
		/// </summary>
		protected virtual IDbCommand CreateDeleteCommand(String whereSql)
		{
			string sqlDelete = "DELETE FROM [dbo].[tbl_BuildDefinition]";
			if (whereSql != null && whereSql.Length > 0)
				sqlDelete += " WHERE " + whereSql;

			return _db.CreateCommand(sqlDelete);
		}

		/// <summary>
		///	Deletes all the records from tbl_BuildDefinition --use with caution!
		/// </summary>
		public int DeleteAll()
		{
			return Delete("");
		}

		#endregion

		#region MapRecords

		/// <summary>
		/// Runs the command and maps all of its rows; the reader is disposed when mapping ends.
		/// </summary>
		protected tbl_BuildDefinitionRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}
		
		
		/// <summary>
		/// The -1 count together with length int.MaxValue maps every row without counting.
		/// </summary>
		protected tbl_BuildDefinitionRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1; // we don't need this count
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}
		
		
		/// <summary>
		/// Pages forward-only: startIndex rows are skipped, up to length rows are mapped, and
		/// totalRecordCount is an in-out flag where 0 on entry asks for the full row count and any
		/// other value means no count. Negative startIndex or length throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		protected virtual tbl_BuildDefinitionRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			// Ordinals are looked up once before the loop; a missing column fails here before any
			// row is read.
			int DefinitionIdColumnOrdinal = reader.GetOrdinal(DefinitionIdColumnName);
			int GroupIdColumnOrdinal = reader.GetOrdinal(GroupIdColumnName);
			int DefinitionNameColumnOrdinal = reader.GetOrdinal(DefinitionNameColumnName);
			int DefaultBuildAgentColumnOrdinal = reader.GetOrdinal(DefaultBuildAgentColumnName);
			int DropLocationColumnOrdinal = reader.GetOrdinal(DropLocationColumnName);
			int ConfigurationFolderUriColumnOrdinal = reader.GetOrdinal(ConfigurationFolderUriColumnName);
			int MaxTimeoutColumnOrdinal = reader.GetOrdinal(MaxTimeoutColumnName);
			int ContinuousIntegrationTypeColumnOrdinal = reader.GetOrdinal(ContinuousIntegrationTypeColumnName);
			int ContinuousIntegrationQuietPeriodColumnOrdinal = reader.GetOrdinal(ContinuousIntegrationQuietPeriodColumnName);
			int LastBuildUriColumnOrdinal = reader.GetOrdinal(LastBuildUriColumnName);
			int LastGoodBuildUriColumnOrdinal = reader.GetOrdinal(LastGoodBuildUriColumnName);
			int LastGoodBuildLabelColumnOrdinal = reader.GetOrdinal(LastGoodBuildLabelColumnName);
			int EnabledColumnOrdinal = reader.GetOrdinal(EnabledColumnName);
			int DescriptionColumnOrdinal = reader.GetOrdinal(DescriptionColumnName);
			int LastSystemQueueIdColumnOrdinal = reader.GetOrdinal(LastSystemQueueIdColumnName);
			int LastSystemBuildStartTimeColumnOrdinal = reader.GetOrdinal(LastSystemBuildStartTimeColumnName);

			ArrayList recordList = new ArrayList();

			// Skip past the record at startIndex.  We do it this way because we only move forward
			// in the database  as opposed to move backwards and forwards.  Updated startIndex to be
			// 0 to account for this.
			int currentIndex = -startIndex;
			// Example with startIndex 2 and length 3 over 10 rows: currentIndex starts at -2, rows
			// one and two reach -1 and 0 and are skipped, rows three to five reach 1, 2 and 3 and
			// are mapped.
			while (reader.Read())
			{
				++currentIndex;
				// A length of 0 never satisfies this test, so nothing is mapped, though rows are
				// still read.
				if (currentIndex >= 1 && currentIndex <= length)
				{
					tbl_BuildDefinitionRow record = new tbl_BuildDefinitionRow();
					recordList.Add(record);

					// Columns holding DBNull are skipped, so those fields keep whatever the new
					// tbl_BuildDefinitionRow starts with; Convert accepts any compatible provider
					// type.
					if (! reader.IsDBNull(DefinitionIdColumnOrdinal))
						record.DefinitionId = Convert.ToInt32(reader.GetValue(DefinitionIdColumnOrdinal));
					if (! reader.IsDBNull(GroupIdColumnOrdinal))
						record.GroupId = Convert.ToInt32(reader.GetValue(GroupIdColumnOrdinal));
					if (! reader.IsDBNull(DefinitionNameColumnOrdinal))
						record.DefinitionName = Convert.ToString(reader.GetValue(DefinitionNameColumnOrdinal));
					if (! reader.IsDBNull(DefaultBuildAgentColumnOrdinal))
						record.DefaultBuildAgent = Convert.ToInt32(reader.GetValue(DefaultBuildAgentColumnOrdinal));
					if (! reader.IsDBNull(DropLocationColumnOrdinal))
						record.DropLocation = Convert.ToString(reader.GetValue(DropLocationColumnOrdinal));
					if (! reader.IsDBNull(ConfigurationFolderUriColumnOrdinal))
						record.ConfigurationFolderUri = Convert.ToString(reader.GetValue(ConfigurationFolderUriColumnOrdinal));
					if (! reader.IsDBNull(MaxTimeoutColumnOrdinal))
						record.MaxTimeout = Convert.ToInt32(reader.GetValue(MaxTimeoutColumnOrdinal));
					if (! reader.IsDBNull(ContinuousIntegrationTypeColumnOrdinal))
						record.ContinuousIntegrationType = Convert.ToInt32(reader.GetValue(ContinuousIntegrationTypeColumnOrdinal));
					if (! reader.IsDBNull(ContinuousIntegrationQuietPeriodColumnOrdinal))
						record.ContinuousIntegrationQuietPeriod = Convert.ToInt32(reader.GetValue(ContinuousIntegrationQuietPeriodColumnOrdinal));
					if (! reader.IsDBNull(LastBuildUriColumnOrdinal))
						record.LastBuildUri = Convert.ToString(reader.GetValue(LastBuildUriColumnOrdinal));
					if (! reader.IsDBNull(LastGoodBuildUriColumnOrdinal))
						record.LastGoodBuildUri = Convert.ToString(reader.GetValue(LastGoodBuildUriColumnOrdinal));
					if (! reader.IsDBNull(LastGoodBuildLabelColumnOrdinal))
						record.LastGoodBuildLabel = Convert.ToString(reader.GetValue(LastGoodBuildLabelColumnOrdinal));
					if (! reader.IsDBNull(EnabledColumnOrdinal))
						record.Enabled = Convert.ToBoolean(reader.GetValue(EnabledColumnOrdinal));
					if (! reader.IsDBNull(DescriptionColumnOrdinal))
						record.Description = Convert.ToString(reader.GetValue(DescriptionColumnOrdinal));
					if (! reader.IsDBNull(LastSystemQueueIdColumnOrdinal))
						record.LastSystemQueueId = Convert.ToInt32(reader.GetValue(LastSystemQueueIdColumnOrdinal));
					if (! reader.IsDBNull(LastSystemBuildStartTimeColumnOrdinal))
						record.LastSystemBuildStartTime = Convert.ToDateTime(reader.GetValue(LastSystemBuildStartTimeColumnOrdinal));

					// Once the last wanted row is mapped the loop ends early, unless the caller
					// passed 0 to ask for a count, in which case reading goes on to the end only
					// to count rows.
					if (currentIndex == length)
					{
						// Unless we want a record count we should get out here.
						if (totalRecordCount != 0)
						{
							break;
						}
					}
				}
			}

			// In the example above with a count requested, reading ends at currentIndex 8, and 8
			// plus startIndex 2 gives the total of 10; without a request the out value is -1.
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;

			// ArrayList is untyped, so ToArray needs the element type to produce a typed array.
			return (tbl_BuildDefinitionRow[]) recordList.ToArray(typeof(tbl_BuildDefinitionRow));
		}
		#endregion

		#region MapRecordsToDataTable

		/// <summary>
		/// Runs the command and loads every row into a new DataTable, disposing the reader
		/// afterwards.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}
		
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Starts the count at 0, which asks for counting; since length is int.MaxValue every
			// row is read anyway.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}
		
		
		/// <summary>
		/// Uses the same paging and count rules as MapRecords but copies each row's raw values by
		/// position into the table from CreateDataTable.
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
			// Skip past the record at startIndex.  We do it this way because we only move forward
			// in the database  as opposed to move backwards and forwards.  Updated startIndex to be
			// 0 to account for this.
			int currentIndex = -startIndex;

			DataTable table = CreateDataTable();
			// BeginLoadData switches off notifications, index upkeep and constraints while
			// loading; EndLoadData below restores them and checks the loaded rows.
			table.BeginLoadData();

			// One buffer is reused for every row, which works because LoadDataRow copies the
			// values into the table.
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				++currentIndex;
				if (currentIndex >= 1 && currentIndex <= length)
				{
					reader.GetValues(values);
					// Passing true accepts changes, so loaded rows start Unchanged and
					// Update(DataTable) only acts on rows edited afterwards.
					table.LoadDataRow(values, true);

					if (currentIndex == length)
					{
						// Unless we want a record count we should get out here.
						if (totalRecordCount != 0)
						{
							break;
						}
					}
				}
			}
			table.EndLoadData();

			// Same count rule as MapRecords: when 0 was passed in, currentIndex plus startIndex is
			// the number of rows read; otherwise the result is -1.
			totalRecordCount = (totalRecordCount == 0) ? currentIndex + startIndex : -1;

			return table;
		}
		#endregion

		#region MapRow

		
		/// <summary>
		/// Copies a DataRow's current values into a new record; the direct casts require the column
		/// types CreateDataTable declares, and null cells leave the record's fields at their
		/// starting values.
		/// </summary>
		protected virtual tbl_BuildDefinitionRow MapRow(DataRow row)
		{
			tbl_BuildDefinitionRow mappedObject = new tbl_BuildDefinitionRow();
			
			// Columns are found by name in the row's own table, so a table with differently
			// ordered columns still maps correctly, but a missing column fails at IsNull.
			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			dataColumn = dataTable.Columns[DefinitionIdColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.DefinitionId = (int)row[dataColumn];
		
			dataColumn = dataTable.Columns[GroupIdColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.GroupId = (int)row[dataColumn];
		
			dataColumn = dataTable.Columns[DefinitionNameColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.DefinitionName = (string)row[dataColumn];
		
			dataColumn = dataTable.Columns[DefaultBuildAgentColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.DefaultBuildAgent = (int)row[dataColumn];
		
			dataColumn = dataTable.Columns[DropLocationColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.DropLocation = (string)row[dataColumn];
		
			dataColumn = dataTable.Columns[ConfigurationFolderUriColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.ConfigurationFolderUri = (string)row[dataColumn];
		
			dataColumn = dataTable.Columns[MaxTimeoutColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.MaxTimeout = (int)row[dataColumn];
		
			dataColumn = dataTable.Columns[ContinuousIntegrationTypeColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.ContinuousIntegrationType = (int)row[dataColumn];
		
			dataColumn = dataTable.Columns[ContinuousIntegrationQuietPeriodColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.ContinuousIntegrationQuietPeriod = (int)row[dataColumn];
		
			dataColumn = dataTable.Columns[LastBuildUriColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.LastBuildUri = (string)row[dataColumn];
		
			dataColumn = dataTable.Columns[LastGoodBuildUriColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.LastGoodBuildUri = (string)row[dataColumn];
		
			dataColumn = dataTable.Columns[LastGoodBuildLabelColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.LastGoodBuildLabel = (string)row[dataColumn];
		
			dataColumn = dataTable.Columns[EnabledColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.Enabled = (bool)row[dataColumn];
		
			dataColumn = dataTable.Columns[DescriptionColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.Description = (string)row[dataColumn];
		
			dataColumn = dataTable.Columns[LastSystemQueueIdColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.LastSystemQueueId = (int)row[dataColumn];
		
			dataColumn = dataTable.Columns[LastSystemBuildStartTimeColumnName];
			if (! row.IsNull(dataColumn))
				mappedObject.LastSystemBuildStartTime = (DateTime)row[dataColumn];
		
			return mappedObject;
		}

		#endregion

		#region CreateDataTable

		/// <summary>
		/// Column names, types and order must match the database table, because loading is
		/// positional. Every column except LastSystemBuildStartTime is marked as not allowing nulls, so DBNull in any of those fails
		/// when the row is added outside BeginLoadData.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			// The table name matches the database table for callers that look tables up by name.
			DataTable table = new DataTable();
			table.TableName="tbl_BuildDefinition";
			
			// The declared order has to match the server's column order for SELECT *, because
			// MapRecordsToDataTable assigns values by position.
			DataColumn column = table.Columns.Add(DefinitionIdColumnName, typeof(int)); 
			column.AllowDBNull = false;
			
			column = table.Columns.Add(GroupIdColumnName, typeof(int)); 
			column.AllowDBNull = false;
			
			
			column = table.Columns.Add(DefinitionNameColumnName, typeof(string)); 
			column.AllowDBNull = false;
			
			
			column = table.Columns.Add(DefaultBuildAgentColumnName, typeof(int)); 
			column.AllowDBNull = false;
			
			
			column = table.Columns.Add(DropLocationColumnName, typeof(string)); 
			column.AllowDBNull = false;
			
			
			column = table.Columns.Add(ConfigurationFolderUriColumnName, typeof(string)); 
			column.AllowDBNull = false;
			
			
			column = table.Columns.Add(MaxTimeoutColumnName, typeof(int)); 
			column.AllowDBNull = false;
			
			
			column = table.Columns.Add(ContinuousIntegrationTypeColumnName, typeof(int)); 
			column.AllowDBNull = false;
			
			
			column = table.Columns.Add(ContinuousIntegrationQuietPeriodColumnName, typeof(int)); 
			column.AllowDBNull = false;
			
			
			column = table.Columns.Add(LastBuildUriColumnName, typeof(string)); 
			column.AllowDBNull = false;
			
			
			column = table.Columns.Add(LastGoodBuildUriColumnName, typeof(string)); 
			column.AllowDBNull = false;
			
			
			column = table.Columns.Add(LastGoodBuildLabelColumnName, typeof(string)); 
			column.AllowDBNull = false;
			
			
			column = table.Columns.Add(EnabledColumnName, typeof(bool)); 
			column.AllowDBNull = false;
			
			
			column = table.Columns.Add(DescriptionColumnName, typeof(string)); 
			column.AllowDBNull = false;
			
			
			column = table.Columns.Add(LastSystemQueueIdColumnName, typeof(int)); 
			column.AllowDBNull = false;
			
			
			// The last column is the only one that accepts DBNull.
			column = table.Columns.Add(LastSystemBuildStartTimeColumnName, typeof(DateTime)); 
			column.AllowDBNull = true;
			
			
			return table;
		}
		#endregion
		
		#region AddParameter
		/// <summary>
		/// Selects the DbType from the column name and delegates creation and attachment of the
		/// parameter to the TfsBuild object; any name not among the sixteen constants throws
		/// ArgumentException, so a new column needs a case here.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			switch (paramName)
			{
				case DefinitionIdColumnName:
					// The value is passed on unchanged as an object, so a null value, as used for
					// the start time on inserts, reaches the TfsBuild method as null.
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case GroupIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case DefinitionNameColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case DefaultBuildAgentColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case DropLocationColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case ConfigurationFolderUriColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case MaxTimeoutColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case ContinuousIntegrationTypeColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case ContinuousIntegrationQuietPeriodColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case LastBuildUriColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case LastGoodBuildUriColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case LastGoodBuildLabelColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case EnabledColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Boolean, value);
				case DescriptionColumnName:
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case LastSystemQueueIdColumnName:
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case LastSystemBuildStartTimeColumnName:
					// DbType.DateTime is used for the start time column, whose DataTable column is
					// also the only one declared as nullable.
					return _db.AddParameter(cmd, paramName, DbType.DateTime, value);

				default:
					throw(new ArgumentException("Unknown parameter name (" + paramName + ")."));
			}
		}
		#endregion
		
	}
}
