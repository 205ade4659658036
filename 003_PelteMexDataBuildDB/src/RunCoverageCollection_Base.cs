using System;
using System.Data;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Base class for RunCoverageCollection.
	/// </summary>
	public abstract class RunCoverageCollection_Base
	{
		#region Column Names

		/// <summary>The name of the AssemblySignature column.</summary>
		public const string AssemblySignatureColumnName = "AssemblySignature";
		/// <summary>The name of the RunId column.</summary>
		public const string RunIdColumnName = "RunId";
		/// <summary>The name of the AssemblyName column.</summary>
		public const string AssemblyNameColumnName = "AssemblyName";
		/// <summary>The name of the LinesCovered column.</summary>
		public const string LinesCoveredColumnName = "LinesCovered";
		/// <summary>The name of the LinesPartiallyCovered column.</summary>
		public const string LinesPartiallyCoveredColumnName = "LinesPartiallyCovered";
		/// <summary>The name of the LinesNotCovered column.</summary>
		public const string LinesNotCoveredColumnName = "LinesNotCovered";
		/// <summary>The name of the BlocksCovered column.</summary>
		public const string BlocksCoveredColumnName = "BlocksCovered";
		/// <summary>The name of the BlocksNotCovered column.</summary>
		public const string BlocksNotCoveredColumnName = "BlocksNotCovered";
		/// <summary>The name of the WhUploadComplete column.</summary>
		public const string WhUploadCompleteColumnName = "WhUploadComplete";

		#endregion

		#region Fields

		private TfsBuild _db;

		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="RunCoverageCollection_Base"/> class.
		/// </summary>
		/// <remarks>
		/// You must have sufficient read and execute privileges to read and use these 
		/// generated methods against the database.
		/// </remarks>
		/// <param name="db">The database from which to query and save RunCoverage values.</param>
		public RunCoverageCollection_Base(TfsBuild db)
		{
			// Stored as given. Every query and command here goes through this database object.
			_db = db;
		}
		#endregion

		#region Properites

		/// <summary>
		/// Gets the parent TfsBuild database.
		/// </summary>
		/// <value>The parent database.</value>
		protected TfsBuild Database
		{
			get { return _db; }
		}

		#endregion


		#region Get Methods

		#region GetAll Method


		/// <summary>
		/// Gets all of the <see cref="RunCoverageRow"/> objects that this 
		/// RunCoverageCollection represents.
		/// </summary>
		/// <remarks>
		/// If you are accessing the raw SQL results you should use
		/// the <see cref="GetAllAsDataTable"/> method.
		/// </remarks>
		/// <returns>An array of <see cref="RunCoverageRow"/> objects.</returns>
		public virtual RunCoverageRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// Gets all of the <see cref="RunCoverageRow"/> objects that this 
		/// RunCoverageCollection represents as a <see cref="System.Data.DataTable"/>.
		/// </summary>
		/// <remarks>
		/// Normally you will bind a <see cref="System.Data.DataRow"/> object returned by the
		/// <see cref="GetAll()"/> method. To access raw SQL results you will 
		/// want to use this method.
		/// </remarks>
		/// <returns>The <see cref="System.Data.DataTable"/> result of the SQL query for this method.</returns>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		/// <summary>
		/// Creates the go all command that will be called by the GetAll methods.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			// No WHERE and no ORDER BY, so rows come back in whatever order the database returns
			// them.
			return CreateGetCommand(null, null);
		}
		#endregion		


		#region GetRow Method

		/// <summary>
		/// Gets a single row from the DataSource based on the WHERE clause.
		/// </summary>
		/// <remarks>
		/// We will only populate the first row returned by the WHERE clause.
		/// Examples:
		/// <code>
		///		RunCoverageRow row = collection.GetRow( "[Column1] = 1001 AND [Column2] = 1" );
		///		// or you can do this
		///		RunCoverageRow row = collection.GetRow( "Column1=" + collection.CreateSqlParameterName( "Column1" ), new Parameter( "Column1", 1001 ) );
		/// </code>
		/// </remarks>
		/// <param name="whereSql">SQL WHERE clause to use when retrieving row.</param>
		/// <returns>The <see cref="RunCoverageRow"/> of the first row returned by the WHERE
		/// clause. If the WHERE clause returns no records we will return a null value.</returns>
		public RunCoverageRow GetRow(string whereSql) 
		{
			int totalRecordCount = -1;
			// Asks for one record with no total count, so reading stops after the first match.
			RunCoverageRow[] results = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);

			// Returns null, not an empty row, when nothing matches.
			return results.Length == 0 ? null : results[0];
		}

		#endregion


		#region GetAsArray Method

		/// <summary>
		/// Gets all rows from the DataSource based on the WHERE clause.
		/// </summary>
		/// <param name="whereSql">SQL WHERE clause to use when retrieving row.</param>
		/// <param name="orderBySql">SQL ORDER BY sql to use when sorting the results.</param>
		/// <returns>Array of <see cref="RunCoverageRow"/> populated from the DataSource.</returns>
		public RunCoverageRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// -1 means no total is counted, and with int.MaxValue as the length every matching row
			// is returned.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets all rows from the DataSource based on the WHERE clause.
		/// </summary>
		/// <param name="whereSql">SQL WHERE clause to use when retrieving row.</param>
		/// <param name="orderBySql">SQL ORDER BY sql to use when sorting the results.</param>
		/// <param name="startIndex">The index to start getting records from.</param>
		/// <param name="length">The maximum number of records that you wish to get.</param>
		/// <param name="totalRecordCount">Set to 0 to receive the total record count; otherwise it is set to -1.</param>
		/// <returns>Array of <see cref="RunCoverageRow"/> populated from the DataSource.</returns>
		public virtual RunCoverageRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql);

			// The reader is disposed when mapping ends, including when mapping throws.
			using (System.Data.IDataReader dr = _db.ExecuteReader(cmd))
			{
				return MapRecords(dr, startIndex, length, ref totalRecordCount);
			}
		}
		#endregion
		
		
		#region GetAsDataTable Method

		/// <summary>
		/// Gets all rows from the DataSource based on the WHERE clause.
		/// </summary>
		/// <param name="whereSql">SQL WHERE clause to use when retrieving row.</param>
		/// <param name="orderBySql">SQL ORDER BY sql to use when sorting the results.</param>
		/// <returns>
		/// The <see cref="System.Data.DataTable"/> result of the SQL query for this method.
		/// </returns>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// -1 means no total is counted; the length of int.MaxValue returns every matching row.
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}


		/// <summary>
		/// Gets all rows from the DataSource based on the WHERE clause.
		/// </summary>
		/// <param name="whereSql">SQL WHERE clause to use when retrieving row.</param>
		/// <param name="orderBySql">SQL ORDER BY sql to use when sorting the results.</param>
		/// <param name="startIndex">The index to start getting records from.</param>
		/// <param name="length">The maximum number of records that you wish to get.</param>
		/// <param name="totalRecordCount">Set to 0 to receive the total record count; otherwise it is set to -1.</param>
		/// <returns>
		/// The <see cref="System.Data.DataTable"/> result of the SQL query for this method.
		/// </returns>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql);
			using (System.Data.IDataReader dr = _db.ExecuteReader(cmd))
			{
				return MapRecordsToDataTable(dr, startIndex, length, ref totalRecordCount);
			}
		}
		#endregion
		
		
		#region CreateGetCommand Method

		/// <summary>
		/// Creates the SQL command that will be called by the Get methods.
		/// </summary>
		/// <param name="whereSql">WHERE clause to use with the command.</param>
		/// <param name="orderBySql">ORDER BY sql to use with the command.</param>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// we use the star here so that we are isolated from database schema changes
			string sqlCmd = "SELECT * FROM [dbo].[RunCoverage]";
			
			// optional SQL expressions
			if (whereSql != null && 0 < whereSql.Length) { sqlCmd += " WHERE " + whereSql; }
			if (orderBySql != null && 0 < orderBySql.Length) { sqlCmd += " ORDER BY " + orderBySql; }
			
			return _db.CreateCommand( sqlCmd );
		}

		#endregion


		#region GetByPrimaryKey Methods

		/// <summary>
		/// Gets the <see cref="RunCoverageRow"/> for the specified primary key column(s)
		/// </summary>
		/// <remarks>
		/// Queries the rows matching the primary key column(s) and returns
		/// the first <see cref="RunCoverageRow"/> found.
		/// <para>
		/// Primary Key Columns:
		///		AssemblySignature, RunId
		/// </para>
		/// 		
		/// </remarks>
		/// <returns>Returns the <see cref="RunCoverageRow"/> for the specified primary key column(s), or null if none exists.</returns>
		public virtual RunCoverageRow GetByPrimaryKey(Guid AssemblySignature, Guid RunId)
		{
			// Each placeholder name is the column constant, which is the name AddParameter gives
			// the bound parameter, so the two must keep matching.
			string whereSql = "[AssemblySignature]=" + _db.CreateSqlParameterName(AssemblySignatureColumnName);
			whereSql += " AND [RunId]=" + _db.CreateSqlParameterName(RunIdColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, AssemblySignatureColumnName, AssemblySignature);
			AddParameter(cmd, RunIdColumnName, RunId);

			// Only the first match is returned. Any further rows with the same key are read but
			// not used.
			RunCoverageRow[] results = MapRecords(cmd);

			if (results.Length == 0) 
			{
				return null;
			}

			return results[0];
		}
		#endregion

		#region GetByAssemblySignature

		/// <summary>
		/// Gets an array of RunCoverageRows for the specified AssemblySignature key.
		/// </summary>
		/// <returns>An array of <see cref="RunCoverageRow"/> objects for the given key(s).</returns>
		public virtual RunCoverageRow[] GetByAssemblySignature(Guid AssemblySignature)
		{
			return MapRecords(CreateGetByAssemblySignatureCommand(AssemblySignature));
		}
	
		/// <summary>
		/// Gets a DataTable for the specified AssemblySignature key.
		/// </summary>
		/// <returns>A <see cref="System.Data.DataTable"/> object for the given key(s).</returns>
		public virtual DataTable GetByAssemblySignatureAsDataTable(Guid AssemblySignature)
		{
			return MapRecordsToDataTable(CreateGetByAssemblySignatureCommand(AssemblySignature));
		}
	
		/// <summary>
		/// Creates a <see cref="System.Data.IDbCommand"/> for the specified AssemblySignature key.
		/// </summary>
		/// <returns>A <see cref="System.Data.IDbCommand"/> object in the appropriate format for the current DataSource.</returns>
		protected virtual IDbCommand CreateGetByAssemblySignatureCommand(Guid AssemblySignature)
		{
			string sqlCommand = "";
			sqlCommand += "[AssemblySignature]=" + _db.CreateSqlParameterName(AssemblySignatureColumnName);
			IDbCommand cmd = CreateGetCommand(sqlCommand, null);
			AddParameter(cmd, AssemblySignatureColumnName, AssemblySignature);
		
			return cmd;
		}
	
		#endregion


		#endregion Get Methods


		#region Insert Methods

		/// <summary>
		/// Inserts a <see cref="RunCoverageRow"/> object into the database.
		/// </summary>
		/// <param name="value">A non-null <see cref="RunCoverageRow"/> object.</param>
		public virtual void Insert(RunCoverageRow value)
		{	
			string sqlCmd = "INSERT INTO [dbo].[RunCoverage] ([AssemblySignature], [RunId], [AssemblyName], [LinesCovered], [LinesPartiallyCovered], [LinesNotCovered], [BlocksCovered], [BlocksNotCovered], [WhUploadComplete] ) VALUES (" + _db.CreateSqlParameterName( AssemblySignatureColumnName ) + ", " 
				+ _db.CreateSqlParameterName( RunIdColumnName ) + ", " 
				+ _db.CreateSqlParameterName( AssemblyNameColumnName ) + ", " 
				+ _db.CreateSqlParameterName( LinesCoveredColumnName ) + ", " 
				+ _db.CreateSqlParameterName( LinesPartiallyCoveredColumnName ) + ", " 
				+ _db.CreateSqlParameterName( LinesNotCoveredColumnName ) + ", " 
				+ _db.CreateSqlParameterName( BlocksCoveredColumnName ) + ", " 
				+ _db.CreateSqlParameterName( BlocksNotCoveredColumnName ) + ", " 
				+ _db.CreateSqlParameterName( WhUploadCompleteColumnName ) + ")";
			
			IDbCommand cmd = _db.CreateCommand(sqlCmd);
			// Added in the same order as the column list and placeholders above. A null value
			// throws here, because nothing checks it first.
			AddParameter(cmd, AssemblySignatureColumnName, value.AssemblySignature);
			AddParameter(cmd, RunIdColumnName, value.RunId);
			AddParameter(cmd, AssemblyNameColumnName, value.AssemblyName);
			AddParameter(cmd, LinesCoveredColumnName, value.LinesCovered);
			AddParameter(cmd, LinesPartiallyCoveredColumnName, value.LinesPartiallyCovered);
			AddParameter(cmd, LinesNotCoveredColumnName, value.LinesNotCovered);
			AddParameter(cmd, BlocksCoveredColumnName, value.BlocksCovered);
			AddParameter(cmd, BlocksNotCoveredColumnName, value.BlocksNotCovered);
			AddParameter(cmd, WhUploadCompleteColumnName, value.WhUploadComplete);
			
			cmd.ExecuteNonQuery();
		}
		#endregion
		
		
		#region Update Methods

		/// <summary>
		/// Updates an existing <see cref="RunCoverageRow"/> object in the database.
		/// </summary>
		/// <param name="value">A non-null <see cref="RunCoverageRow"/> object.</param>
		/// <returns>True if the row was updated, false otherwise.</returns>
		public virtual bool Update(RunCoverageRow value)
		{
			string sqlCmd = "UPDATE [dbo].[RunCoverage] SET [AssemblyName]=" + _db.CreateSqlParameterName( AssemblyNameColumnName ) + ", [LinesCovered]=" + _db.CreateSqlParameterName( LinesCoveredColumnName ) + ", [LinesPartiallyCovered]=" + _db.CreateSqlParameterName( LinesPartiallyCoveredColumnName ) + ", [LinesNotCovered]=" + _db.CreateSqlParameterName( LinesNotCoveredColumnName ) + ", [BlocksCovered]=" + _db.CreateSqlParameterName( BlocksCoveredColumnName ) + ", [BlocksNotCovered]=" + _db.CreateSqlParameterName( BlocksNotCoveredColumnName ) + ", [WhUploadComplete]=" + _db.CreateSqlParameterName( WhUploadCompleteColumnName ) + " WHERE [AssemblySignature]=" + _db.CreateSqlParameterName( AssemblySignatureColumnName ) + " AND [RunId]=" + _db.CreateSqlParameterName( RunIdColumnName );

			IDbCommand cmd = _db.CreateCommand(sqlCmd);
			// Parameters are added in the same order as their placeholders appear in the SQL text,
			// with SET columns first and key columns last, so the two orders stay aligned.
			AddParameter(cmd, AssemblyNameColumnName, value.AssemblyName);
			AddParameter(cmd, LinesCoveredColumnName, value.LinesCovered);
			AddParameter(cmd, LinesPartiallyCoveredColumnName, value.LinesPartiallyCovered);
			AddParameter(cmd, LinesNotCoveredColumnName, value.LinesNotCovered);
			AddParameter(cmd, BlocksCoveredColumnName, value.BlocksCovered);
			AddParameter(cmd, BlocksNotCoveredColumnName, value.BlocksNotCovered);
			AddParameter(cmd, WhUploadCompleteColumnName, value.WhUploadComplete);
			AddParameter(cmd, AssemblySignatureColumnName, value.AssemblySignature);
			AddParameter(cmd, RunIdColumnName, value.RunId);
		
			// The key columns are not in the SET list, so a row's key can't be changed here. False
			// means no row has this key.
			return 0 != cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Saves a DataTable to the database. 
		/// </summary>
		/// <remarks>
		/// We will call Insert, Update, and Delete based on the value
		/// of the <see cref="DataRow.RowState"/> property for each <see cref="DataRow"/>
		/// in the table.
		/// </remarks>
		/// <param name="table">The <see cref="DataTable" /> to save.</param>
		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Saves a DataTable to the database. 
		/// </summary>
		/// <remarks>
		/// We will call Insert, Update, and Delete based on the value
		/// of the <see cref="DataRow.RowState"/> property for each <see cref="DataRow"/>
		/// in the table.
		/// </remarks>
		/// <param name="table">The <see cref="DataTable" /> to save.</param>
		/// <param name="acceptChanges">If set to true calls DataRow.AcceptChanges() on each saved row.</param>
		public virtual void Update(DataTable table, bool acceptChanges)
		{	
			DataRowCollection rows = table.Rows;
			
			// iterate over the collection backwards so that we can call delete on rows!
			for (int i = rows.Count - 1; 0 <= i; i--)
			{
				DataRow row = rows[i];
				
				// Only Added, Deleted and Modified rows are saved. Unchanged and Detached rows are
				// passed over.
				switch (row.RowState)
				{
					case DataRowState.Added:
						// If Insert throws, AcceptChanges is skipped and the row stays Added, so
						// it is saved again on the next call.
						Insert(MapRow(row));
						if (acceptChanges)
						{
							row.AcceptChanges();
						}
						break;
			
					case DataRowState.Deleted:
						// we need to set the row back to current so we can get the PrimaryKey value(s).
						row.RejectChanges();

						try
						{
							// The key columns are read from the restored original values.
							DeleteByPrimaryKey((Guid)row[AssemblySignatureColumnName],(Guid)row[RunIdColumnName]);
						}
						finally
						{
							// Runs even if the database delete throws, so the row is marked
							// Deleted again and is not left looking unchanged.
							row.Delete();
						}

						// we now have to reset the row state after the delete!
						if (acceptChanges)
						{
							row.AcceptChanges();
						}
						break;
			
					case DataRowState.Modified:
						Update(MapRow(row));
						if (acceptChanges) 
						{
							row.AcceptChanges();
						}
						break;
				}
			}
		}
		#endregion


		#region Delete Methods

		/// <summary>
		/// Deletes the specified <see cref="RunCoverageRow"/> object.
		/// </summary>
		/// <param name="value">A non-null <see cref="RunCoverageRow"/> object.</param>
		public bool Delete(RunCoverageRow value)
		{
			return DeleteByPrimaryKey(value.AssemblySignature, value.RunId);
		}

		/// <summary>
		/// Deletes a row from the database by the primary key.
		/// </summary>
		/// <returns>True if we deleted the row, false otherwise.</returns>
		public virtual bool DeleteByPrimaryKey(Guid AssemblySignature, Guid RunId)
		{
			string sqlCmd = "[AssemblySignature]=" + _db.CreateSqlParameterName(AssemblySignatureColumnName) + " AND [RunId]=" + _db.CreateSqlParameterName(RunIdColumnName);
			IDbCommand cmd = CreateDeleteCommand(sqlCmd);
			AddParameter(cmd, AssemblySignatureColumnName, AssemblySignature);
			AddParameter(cmd, RunIdColumnName, RunId);

			// False when no row has this key.
			return 0 < cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Deletes RunCoverage objects from the database by the given key(s).
		/// </summary>
		/// <returns>The number of rows deleted.</returns>
		public int DeleteByAssemblySignature(Guid AssemblySignature)
		{
			// Returns how many rows had this AssemblySignature, which may be zero.
			return CreateDeleteByAssemblySignatureCommand(AssemblySignature).ExecuteNonQuery();
		}

		/// <summary>
		/// Creates a SqlCommand for the delete by key(s) method.
		/// </summary>
		/// <returns>An IDbCommand in the proper format for the current DataSource.</returns>
		protected virtual IDbCommand CreateDeleteByAssemblySignatureCommand(Guid AssemblySignature)
		{
			string sqlCommand = "";
			sqlCommand += "[AssemblySignature]=" + _db.CreateSqlParameterName(AssemblySignatureColumnName);
			IDbCommand cmd = CreateDeleteCommand(sqlCommand);
			AddParameter(cmd, AssemblySignatureColumnName, AssemblySignature);

			return cmd;
		}


		/// <summary>
		/// Deletes zero or more rows from the underlying DataSource.
		/// </summary>
		/// <returns>The number of rows deleted.</returns>
		public int Delete(string whereSql)
		{
			// With a null or empty whereSql every row in the table is deleted.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// Creates a <see cref="IDbCommand"/> to delete zero or more rows from the underlying DataSource.
		/// </summary>
		/// <returns>An <see cref="IDbCommand"/> to delete rows in the underlying database.</returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sqlCmd = "DELETE FROM [dbo].[RunCoverage]";

			// optional SQL expressions
			if (whereSql != null && 0 < whereSql.Length) { sqlCmd += " WHERE " + whereSql; }

			return _db.CreateCommand(sqlCmd);
		}


		/// <summary>
		/// Deletes all records in the table.
		/// </summary>
		/// <returns>Returns the count of the rows deleted.</returns>
		public int DeleteAll()
		{
			// An empty clause adds no WHERE, so every row is deleted.
			return Delete("");
		}

		#endregion


		#region Protected Data Mapping
		/// <summary>
		/// Maps the records in the <see cref="IDataReader"/> to an array of <see cref="RunCoverageRow"/>.
		/// </summary>
		protected RunCoverageRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Maps the records in the <see cref="IDataReader"/> to an array of <see cref="RunCoverageRow"/>.
		/// </summary>
		protected RunCoverageRow[] MapRecords(IDataReader reader)
		{
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps the records in the <see cref="IDataReader"/> to an array of <see cref="RunCoverageRow"/>.
		/// </summary>
		/// <remarks>
		/// We will only return the page of results requested.
		/// </remarks>
		protected virtual RunCoverageRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Negative paging arguments are refused before the reader is touched.
			if (0 > startIndex) 
			{
                throw new System.ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}

			if (0 > length) 
			{
				throw new System.ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			// figure out how many records to skip
			int recordsToSkip = startIndex;
			
			// create the cached rows array.
			System.Collections.ArrayList rows = new System.Collections.ArrayList();

			// cached the column indexes
			int AssemblySignatureColumnIndex = reader.GetOrdinal(AssemblySignatureColumnName);
			int RunIdColumnIndex = reader.GetOrdinal(RunIdColumnName);
			int AssemblyNameColumnIndex = reader.GetOrdinal(AssemblyNameColumnName);
			int LinesCoveredColumnIndex = reader.GetOrdinal(LinesCoveredColumnName);
			int LinesPartiallyCoveredColumnIndex = reader.GetOrdinal(LinesPartiallyCoveredColumnName);
			int LinesNotCoveredColumnIndex = reader.GetOrdinal(LinesNotCoveredColumnName);
			int BlocksCoveredColumnIndex = reader.GetOrdinal(BlocksCoveredColumnName);
			int BlocksNotCoveredColumnIndex = reader.GetOrdinal(BlocksNotCoveredColumnName);
			int WhUploadCompleteColumnIndex = reader.GetOrdinal(WhUploadCompleteColumnName);

			// total count will include all records that were 
			// skipped because they were before the recordsToSkip.
			int totalCount = -recordsToSkip;
			
			while (reader.Read())
			{
				totalCount++;
			
				// if the totalCount is less than zero then we have not hit 
				// the startIndex yet and we should not add anything to the array.
				// We will keep reading until we get to the page that +they have 
				// requested..
				if (0 < totalCount && totalCount <= length)
				{
					RunCoverageRow row = new RunCoverageRow();
					rows.Add(row);

					// A NULL column leaves the row property at its default value.
					if (!reader.IsDBNull(AssemblySignatureColumnIndex))
						row.AssemblySignature = reader.GetGuid(AssemblySignatureColumnIndex);
					if (!reader.IsDBNull(RunIdColumnIndex))
						row.RunId = reader.GetGuid(RunIdColumnIndex);
					if (!reader.IsDBNull(AssemblyNameColumnIndex))
						row.AssemblyName = Convert.ToString(reader.GetValue(AssemblyNameColumnIndex));
					if (!reader.IsDBNull(LinesCoveredColumnIndex))
						row.LinesCovered = Convert.ToInt32(reader.GetValue(LinesCoveredColumnIndex));
					if (!reader.IsDBNull(LinesPartiallyCoveredColumnIndex))
						row.LinesPartiallyCovered = Convert.ToInt32(reader.GetValue(LinesPartiallyCoveredColumnIndex));
					if (!reader.IsDBNull(LinesNotCoveredColumnIndex))
						row.LinesNotCovered = Convert.ToInt32(reader.GetValue(LinesNotCoveredColumnIndex));
					if (!reader.IsDBNull(BlocksCoveredColumnIndex))
						row.BlocksCovered = Convert.ToInt32(reader.GetValue(BlocksCoveredColumnIndex));
					if (!reader.IsDBNull(BlocksNotCoveredColumnIndex))
						row.BlocksNotCovered = Convert.ToInt32(reader.GetValue(BlocksNotCoveredColumnIndex));
					if (!reader.IsDBNull(WhUploadCompleteColumnIndex))
						row.WhUploadComplete = Convert.ToBoolean(reader.GetValue(WhUploadCompleteColumnIndex));
				
					// The early exit needs both a full page and a caller who did not ask for a
					// count. When totalRecordCount is 0 the loop reads to the end of the reader
					// just to count. With length 0 nothing is mapped and this line is never
					// reached, so every row is read.
					if (totalCount == length && 0 != totalRecordCount)
					{
						// we do not want to loop any more because we have 
						// read all the records they asked for and they did
						// not ask for a count of the total records.
						break;
					}
				}
			}

			// Adding startIndex back gives the number of rows the query returned. For example, 23
			// rows with startIndex 10 end at totalCount 13, giving 23. With only 4 rows and
			// startIndex 10, totalCount ends at -6, giving 4. Any value other than 0 on entry
			// comes back as -1.
			totalRecordCount = (totalRecordCount == 0 ) ? totalCount + startIndex : -1;
			
			return (RunCoverageRow[])rows.ToArray(typeof(RunCoverageRow));
		}
		#endregion
		
		#region Protected DataTable Functions
		
		/// <summary>
		/// Maps the records in the <see cref="IDataReader"/> to a <see cref="System.Data.DataTable"/>.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}	

		/// <summary>
		/// Maps the records in the <see cref="IDataReader"/> to a <see cref="System.Data.DataTable"/>.
		/// </summary>
		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passes 0 so the total is counted. With int.MaxValue as the length the whole reader
			// is read either way.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Maps the records in the <see cref="IDataReader"/> to a <see cref="System.Data.DataTable"/>.
		/// </summary>
		/// <remarks>
		/// We will only return the page of results requested.
		/// </remarks>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) 
			{
				throw new System.ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}

			if (0 > length) 
			{
				throw new System.ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}
			
			int fieldCount = reader.FieldCount;
			int totalCount = -startIndex;

			DataTable table = CreateDataTable();
			// Constraint checks and index upkeep are held off while loading and resume at
			// EndLoadData. Any constraint a loaded row breaks shows up there and not at
			// LoadDataRow.
			table.BeginLoadData();

			object[] values = new object[fieldCount];

			while (reader.Read())
			{
				totalCount++;
				
				// if the totalCount is less than zero then we have not hit 
				// the startIndex yet and we should not add anything to the array.
				// We will keep reading until we get to the page that +they have 
				// requested..
				if (0 < totalCount && totalCount <= length)
				{
					// LoadDataRow matches values by position, so the reader's column order (from
					// SELECT *) must be the same as the column order built in CreateDataTable.
					reader.GetValues(values);
					// Passing true accepts the row at once, so loaded rows are Unchanged and
					// Update(DataTable) skips them unless they are edited afterwards.
					table.LoadDataRow(values, true);
					if (totalCount == length && 0 != totalRecordCount)
					{
						// we do not want to loop any more because we have 
						// read all the records they asked for and they did
						// not ask for a count of the total records.
						break;
					}
				}
			}
			
			table.EndLoadData();

			totalRecordCount = (totalRecordCount == 0 ) ? totalCount + startIndex : -1;

			return table;
		}
		#endregion
		
		#region Protected Mapping Functions

		/// <summary>
		/// Maps the contents of the <see cref="DataRow"/> to a new <see cref="RunCoverageRow"/>.
		/// </summary>
		protected virtual RunCoverageRow MapRow(DataRow row)
		{
			RunCoverageRow mappedObject = new RunCoverageRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
						
			// AssemblySignature
			dataColumn = dataTable.Columns[AssemblySignatureColumnName];
			// Direct casts need the DataTable column to hold exactly this type. A table missing
			// the column gives a null DataColumn here.
			if (!row.IsNull( dataColumn ))
				mappedObject.AssemblySignature = (System.Guid)row[dataColumn];
			// RunId
			dataColumn = dataTable.Columns[RunIdColumnName];
			if (!row.IsNull( dataColumn ))
				mappedObject.RunId = (System.Guid)row[dataColumn];
			// AssemblyName
			dataColumn = dataTable.Columns[AssemblyNameColumnName];
			if (!row.IsNull( dataColumn ))
				mappedObject.AssemblyName = (string)row[dataColumn];
			// LinesCovered
			dataColumn = dataTable.Columns[LinesCoveredColumnName];
			if (!row.IsNull( dataColumn ))
				mappedObject.LinesCovered = (int)row[dataColumn];
			// LinesPartiallyCovered
			dataColumn = dataTable.Columns[LinesPartiallyCoveredColumnName];
			if (!row.IsNull( dataColumn ))
				mappedObject.LinesPartiallyCovered = (int)row[dataColumn];
			// LinesNotCovered
			dataColumn = dataTable.Columns[LinesNotCoveredColumnName];
			if (!row.IsNull( dataColumn ))
				mappedObject.LinesNotCovered = (int)row[dataColumn];
			// BlocksCovered
			dataColumn = dataTable.Columns[BlocksCoveredColumnName];
			if (!row.IsNull( dataColumn ))
				mappedObject.BlocksCovered = (int)row[dataColumn];
			// BlocksNotCovered
			dataColumn = dataTable.Columns[BlocksNotCoveredColumnName];
			if (!row.IsNull( dataColumn ))
				mappedObject.BlocksNotCovered = (int)row[dataColumn];
			// WhUploadComplete
			dataColumn = dataTable.Columns[WhUploadCompleteColumnName];
			if (!row.IsNull( dataColumn ))
				mappedObject.WhUploadComplete = (bool)row[dataColumn];

			return mappedObject;
		}		

		/// <summary>
		/// Creates a data table to use when storing the records.
		/// </summary>
		/// <returns>A new data table with the correct schema.</returns>
		protected virtual DataTable CreateDataTable()
		{
			// Columns are added in the order the result set is expected to have, because data
			// loads by position.
			DataTable table = new DataTable();
			table.TableName = "RunCoverage";

			DataColumn column;
			
			// AssemblySignature
			column = table.Columns.Add( AssemblySignatureColumnName, typeof(System.Guid));
			column.AllowDBNull = false;
			column.ReadOnly = true;
			column.Unique = false;
			column.AutoIncrement = false;
			// RunId
			column = table.Columns.Add( RunIdColumnName, typeof(System.Guid));
			column.AllowDBNull = false;
			// AssemblyName
			column = table.Columns.Add( AssemblyNameColumnName, typeof(string));
			column.AllowDBNull = false;
			// LinesCovered
			column = table.Columns.Add( LinesCoveredColumnName, typeof(int));
			column.AllowDBNull = false;
			// LinesPartiallyCovered
			column = table.Columns.Add( LinesPartiallyCoveredColumnName, typeof(int));
			column.AllowDBNull = false;
			// LinesNotCovered
			column = table.Columns.Add( LinesNotCoveredColumnName, typeof(int));
			column.AllowDBNull = false;
			// BlocksCovered
			column = table.Columns.Add( BlocksCoveredColumnName, typeof(int));
			column.AllowDBNull = false;
            column.ReadOnly = false;
			// BlocksNotCovered
			column = table.Columns.Add( BlocksNotCoveredColumnName, typeof(int));
			// WhUploadComplete
			column = table.Columns.Add( WhUploadCompleteColumnName, typeof(bool));
			column.MaxLength = -1;
			column.AllowDBNull = false;

			return table;
		}
		#endregion


		#region Protected AddParameter Function

		/// <summary>
		/// Adds a new <see cref="System.Data.IDbDataParameter"/> to the <see cref="System.Data.IDbCommand"/>
		/// with the database type of the named column.
		/// </summary>
		/// <param name="cmd">Command to add the parameter to.</param>
		/// <param name="paramName">Name of the parameter to add.</param>
		/// <param name="value">Value of the parameter to add.</param>
		/// <returns>The new <see cref="IDbDataParameter"/>.</returns>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter parameter;
			
			// Only the column constants are accepted. Each one maps to its DbType, and any other
			// name throws ArgumentException.
			switch (paramName)
			{
				case AssemblySignatureColumnName:
					{
						parameter = _db.AddParameter(cmd, paramName, DbType.Guid, value);
						break;
					}
				case RunIdColumnName:
					{
						parameter = _db.AddParameter(cmd, paramName, DbType.Guid, value);
						break;
					}
				case AssemblyNameColumnName:
					{
						parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
						break;
					}
				case LinesCoveredColumnName:
					{
						parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
						break;
					}
				case LinesPartiallyCoveredColumnName:
					{
						parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
						break;
					}
				case LinesNotCoveredColumnName:
					{
						parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
						break;
					}
				case BlocksCoveredColumnName:
					{
						parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
						break;
					}
				case BlocksNotCoveredColumnName:
					{
						parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
						break;
					}
				case WhUploadCompleteColumnName:
					{
						parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
						break;
					}
				default:
					{
						// Reached for any name that is not one of the column constants, including
						// a different letter case.
						throw new ArgumentException("Unknown parameter name (" + paramName + ").");
					}
			}

			return parameter;
		}
		#endregion
	}

    public class RunCoverageCollection : RunCoverageCollection_Base
    {
        /// <summary>
        /// Internal, so instances can only be created inside this assembly.
        /// </summary>
        internal RunCoverageCollection(TfsBuild db) : base(db) { }
    }
} // end namespace
