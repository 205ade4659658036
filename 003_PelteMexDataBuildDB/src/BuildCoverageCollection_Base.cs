#region Using Directives

using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

#endregion



namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Base strong type for table "BuildCoverage".
	/// </summary>
	public abstract class BuildCoverageCollection_Base
	{
		#region Table Constants

		/// <summary>
		/// A constant that defines the column name of the DataTable, the
		/// ADO.NET DataAdapter and stored procedures.
		/// </summary>
		/// <remarks>
		/// This value refers to the ADO.NET column "AssemblySignature".
		/// </remarks>
		public const string AssemblySignatureColumnName = "AssemblySignature";
		/// <summary>
		/// A constant that defines the column name of the DataTable, the
		/// ADO.NET DataAdapter and stored procedures.
		/// </summary>
		/// <remarks>
		/// This value refers to the ADO.NET column "BuildId".
		/// </remarks>
		public const string BuildIdColumnName = "BuildId";
		/// <summary>
		/// A constant that defines the column name of the DataTable, the
		/// ADO.NET DataAdapter and stored procedures.
		/// </summary>
		/// <remarks>
		/// This value refers to the ADO.NET column "BuildUri".
		/// </remarks>
		public const string BuildUriColumnName = "BuildUri";
		/// <summary>
		/// A constant that defines the column name of the DataTable, the
		/// ADO.NET DataAdapter and stored procedures.
		/// </summary>
		/// <remarks>
		/// This value refers to the ADO.NET column "AssemblyName".
		/// </remarks>
		public const string AssemblyNameColumnName = "AssemblyName";
		/// <summary>
		/// A constant that defines the column name of the DataTable, the
		/// ADO.NET DataAdapter and stored procedures.
		/// </summary>
		/// <remarks>
		/// This value refers to the ADO.NET column "Created".
		/// </remarks>
		public const string CreatedColumnName = "Created";
		/// <summary>
		/// A constant that defines the column name of the DataTable, the
		/// ADO.NET DataAdapter and stored procedures.
		/// </summary>
		/// <remarks>
		/// This value refers to the ADO.NET column "LinesCovered".
		/// </remarks>
		public const string LinesCoveredColumnName = "LinesCovered";
		/// <summary>
		/// A constant that defines the column name of the DataTable, the
		/// ADO.NET DataAdapter and stored procedures.
		/// </summary>
		/// <remarks>
		/// This value refers to the ADO.NET column "LinesPartiallyCovered".
		/// </remarks>
		public const string LinesPartiallyCoveredColumnName = "LinesPartiallyCovered";
		/// <summary>
		/// A constant that defines the column name of the DataTable, the
		/// ADO.NET DataAdapter and stored procedures.
		/// </summary>
		/// <remarks>
		/// This value refers to the ADO.NET column "LinesNotCovered".
		/// </remarks>
		public const string LinesNotCoveredColumnName = "LinesNotCovered";
		/// <summary>
		/// A constant that defines the column name of the DataTable, the
		/// ADO.NET DataAdapter and stored procedures.
		/// </summary>
		/// <remarks>
		/// This value refers to the ADO.NET column "BlocksCovered".
		/// </remarks>
		public const string BlocksCoveredColumnName = "BlocksCovered";
		/// <summary>
		/// A constant that defines the column name of the DataTable, the
		/// ADO.NET DataAdapter and stored procedures.
		/// </summary>
		/// <remarks>
		/// This value refers to the ADO.NET column "BlocksNotCovered".
		/// </remarks>
		public const string BlocksNotCoveredColumnName = "BlocksNotCovered";
		/// <summary>
		/// A constant that defines the column name of the DataTable, the
		/// ADO.NET DataAdapter and stored procedures.
		/// </summary>
		/// <remarks>
		/// This value refers to the ADO.NET column "PlatformFlavorId".
		/// </remarks>
		public const string PlatformFlavorIdColumnName = "PlatformFlavorId";
		/// <summary>
		/// A constant that defines the column name of the DataTable, the
		/// ADO.NET DataAdapter and stored procedures.
		/// </summary>
		/// <remarks>
		/// This value refers to the ADO.NET column "WhUploadComplete".
		/// </remarks>
		public const string WhUploadCompleteColumnName = "WhUploadComplete";

		#endregion

		private TfsBuild _db;

		/// <summary>
		/// The given database object is kept for the life of the collection and used for every
		/// command; nothing here checks it for null, so a null one fails on first use.
		/// </summary>
		public BuildCoverageCollection_Base(TfsBuild db)
		{
			_db = db;
		}

		protected TfsBuild Database
		{
			get
			{
				return _db;
			}
		}

		/// <summary>
		/// Gets all rows from the BuildCoverage table.
		/// </summary>
		/// <returns>
		/// An array of BuildCoverageRow objects.
		/// </returns>
		public virtual BuildCoverageRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// Gets all rows from the BuildCoverage table.
		/// </summary>
		/// <returns>
		/// The contents of the table as a DataTable.
		/// </returns>
		/// <remarks>
		/// If the DataTable is going to be used to update the database then use the method
		/// CreateDataTable to build the return data table to get all required schema and
		/// extended property information required to update the database. Otherwise use
		/// this method to improve performance. 
		/// </remarks>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		protected virtual IDbCommand CreateGetAllCommand()
		{
			IDbCommand dbCommand;

			// Null where and order texts produce a plain select of the whole table in the
			// database's own order.
			dbCommand = CreateGetCommand(null,null);

			return dbCommand;
		}

		/// <summary>
		/// The page size of one means the reader stops after the first matching row, and because
		/// count starts at -1 the total is not computed; null is returned when nothing matches.
		/// </summary>
		public BuildCoverageRow GetRow(string whereSql)
		{
			int count = -1;

			BuildCoverageRow[] 
			rows = GetAsArray(whereSql,null,0,1,ref count);

			if (0 < rows.Length)
				return rows[0];
			else
				return null;
		}

		/// <summary>
		/// Gets all rows from the BuildCoverage table based on the
		/// conditions contained in the <paramref name="whereSql"/> and <paramref name="orderBySql"/>.
		/// </summary>
		/// <param name="whereSql">
		///  Any valid SQL syntax that can be used in the where clause of a SQL select statement
		///	against the table, not including the 'WHERE' keyword.
		/// </param>
		/// <param name="orderBySql">
		/// Any valid SQL syntax that can be used in the order by clause of a SQL select statement
		/// against the table, not including the 'ORDER BY' keywords.
		/// </param>
		/// <returns>
		/// An array of BuildCoverageRow objects.
		/// </returns>
		public BuildCoverageRow[] GetAsArray(string whereSql, string orderBySql)
		{
			// Passing -1 as the count tells the mapper not to compute a total, so it can stop
			// reading once the page is full.
			int count = -1;

			// A start of zero with Int32.MaxValue as length reads every row the query returns.
			return GetAsArray(whereSql,orderBySql,0,Int32.MaxValue,ref count);
		}

		/// <summary>
		/// Gets all rows from the BuildCoverage table based on the
		/// conditions contained in the <paramref name="whereSql"/> and <paramref name="orderBySql"/>.
		/// </summary>
		/// <param name="whereSql">
		///  Any valid SQL syntax that can be used in the where clause of a SQL select statement
		///	against the table, not including the 'WHERE' keyword.
		/// </param>
		/// <param name="orderBySql">
		/// Any valid SQL syntax that can be used in the order by clause of a SQL select statement
		/// against the table, not including the 'ORDER BY' keywords.
		/// </param>
		/// <param name="startIndex">
		/// The zero-based index of the record to start getting data.
		/// </param>
		/// <param name="length">
		/// A count of the possible number of records to return.
		/// </param>
		/// <param name="totalRecordCount">
		/// Returns a count of the total number of records possible based on the 
		/// specified <paramref name="whereSql"/>
		/// </param>
		/// <returns>
		/// An array of BuildCoverageRow objects.
		/// </returns>
		public virtual BuildCoverageRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed when mapping ends, even if mapping throws, so the command's
			// connection resources are released in both cases.
			using( IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql,orderBySql)) )
			{
				return MapRecords(reader,startIndex,length,ref totalRecordCount);
			}
		}

		/// <summary>
		/// Gets all rows from the BuildCoverage table based on the
		/// conditions contained in the <paramref name="whereSql"/> and <paramref name="orderBySql"/>.
		/// </summary>
		/// <param name="whereSql">
		///  Any valid SQL syntax that can be used in the where clause of a SQL select statement
		///	against the table, not including the 'WHERE' keyword.
		/// </param>
		/// <param name="orderBySql">
		/// Any valid SQL syntax that can be used in the order by clause of a SQL select statement
		/// against the table, not including the 'ORDER BY' keywords.
		/// </param>
		/// <returns>
		/// The contents of the table as a DataTable.
		/// </returns>
		/// <remarks>
		/// If the DataTable is going to be used to update the database then use the method
		/// CreateDataTable to build the return data table to get all required schema and
		/// extended property information required to update the database. Otherwise use
		/// this method to improve performance. 
		/// </remarks>
		public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int count = -1;

			return GetAsDataTable(whereSql,orderBySql,0,Int32.MaxValue,ref count);
		}

		/// <summary>
		/// Gets all rows from the BuildCoverage table based on the
		/// conditions contained in the <paramref name="whereSql"/> and <paramref name="orderBySql"/>.
		/// </summary>
		/// <param name="whereSql">
		///  Any valid SQL syntax that can be used in the where clause of a SQL select statement
		///	against the table, not including the 'WHERE' keyword.
		/// </param>
		/// <param name="orderBySql">
		/// Any valid SQL syntax that can be used in the order by clause of a SQL select statement
		/// against the table, not including the 'ORDER BY' keywords.
		/// </param>
		/// <param name="startIndex">
		/// The zero-based index of the record to start getting data.
		/// </param>
		/// <param name="length">
		/// A count of the possible number of records to return.
		/// </param>
		/// <param name="totalRecordCount">
		/// Returns a count of the total number of records possible based on the 
		/// specified <paramref name="whereSql"/>
		/// </param>
		/// <returns>
		/// The contents of the table as a DataTable.
		/// </returns>
		/// <remarks>
		/// If the DataTable is going to be used to update the database then use the method
		/// CreateDataTable to build the return data table to get all required schema and
		/// extended property information required to update the database. Otherwise use
		/// this method to improve performance. 
		/// </remarks>
		public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using( IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql,orderBySql)))
			{
				return MapRecordsToDataTable(reader,startIndex,length,ref totalRecordCount);
			}
		}

		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// The where and order-by texts are appended verbatim, so callers must pass SQL
			// fragments without the WHERE or ORDER BY keywords; a null or empty string leaves that
			// clause out entirely, and an empty where returns every row of the table.
			string sqlCmd = @"SELECT * FROM [dbo].[BuildCoverage]";
			if ( null != whereSql && 0 < whereSql.Length )
				sqlCmd += (" WHERE " + whereSql);
			if ( null != orderBySql && 0 < orderBySql.Length )
				sqlCmd += (" ORDER BY " + orderBySql);

			return _db.CreateCommand(sqlCmd);
		}

		public virtual BuildCoverageRow GetByPrimaryKey(System.Guid AssemblySignature, int buildId, int PlatFormFlavorId)
		{
			// The key is three columns, so all three parameters are bound; the parameter names
			// come from the column-name constants, and AddParameter picks the DbType by that same
			// name.
			string whereSql = "[BuildId]=" + _db.CreateSqlParameterName(BuildIdColumnName) 
				+ " AND [AssemblySignature]=" + _db.CreateSqlParameterName(AssemblySignatureColumnName) 
				+ " AND [PlatformFlavorId]=" + _db.CreateSqlParameterName(PlatformFlavorIdColumnName);
			
			// Parameters are added after the command is built because the where text only carries
			// placeholder names; each placeholder must have a matching parameter or the query
			// fails when executed.
			IDbCommand command = CreateGetCommand(whereSql,null);
			AddParameter(command,BuildIdColumnName,buildId);
			AddParameter(command,AssemblySignatureColumnName,AssemblySignature);
			AddParameter(command,PlatformFlavorIdColumnName,PlatFormFlavorId);

			// At most one row is expected for a full key match, but only the first is returned if
			// several come back; an empty result gives null rather than throwing.
			BuildCoverageRow[] rows = MapRecords(command);
			if ( 0 < rows.Length )
				return rows[0];
			else
				return null;
		}

		public virtual BuildCoverageRow[] GetByBuildID(int buildId)
		{
			return MapRecords(CreateGetByBuildIDCommand(buildId));
		}

		public virtual DataTable GetByBuildIDAsDataTable(int buildId)
		{
			return MapRecordsToDataTable(CreateGetByBuildIDCommand(buildId));
		}

		/// <summary>
		/// All rows for the build are returned, one per assembly and platform, in no set order.
		/// </summary>
		protected virtual IDbCommand CreateGetByBuildIDCommand(int buildId)
		{
			string whereSql = "";
			whereSql += "[BuildId]=" + _db.CreateSqlParameterName(BuildIdColumnName);

			IDbCommand command = CreateGetCommand(whereSql,null);
			AddParameter(command,BuildIdColumnName,buildId);
			return command;
		}

		public virtual void Insert(BuildCoverageRow value)
		{
			// The column list and the parameter list must stay in the same order, because values
			// are matched to columns by position in the VALUES clause.
			string sqlCmd = @"INSERT INTO [dbo].[BuildCoverage] ([AssemblySignature], [BuildId], [BuildUri], [AssemblyName], [Created], [LinesCovered], [LinesPartiallyCovered], [LinesNotCovered], [BlocksCovered], [BlocksNotCovered], [PlatformFlavorId], [WhUploadComplete] ) VALUES (" 
				+ _db.CreateSqlParameterName(AssemblySignatureColumnName)
				 + ", " + _db.CreateSqlParameterName(BuildIdColumnName)
				 + ", " + _db.CreateSqlParameterName(BuildUriColumnName)
				 + ", " + _db.CreateSqlParameterName(AssemblyNameColumnName)
				 + ", " + _db.CreateSqlParameterName(CreatedColumnName)
				 + ", " + _db.CreateSqlParameterName(LinesCoveredColumnName)
				 + ", " + _db.CreateSqlParameterName(LinesPartiallyCoveredColumnName)
				 + ", " + _db.CreateSqlParameterName(LinesNotCoveredColumnName)
				 + ", " + _db.CreateSqlParameterName(BlocksCoveredColumnName)
				 + ", " + _db.CreateSqlParameterName(BlocksNotCoveredColumnName)
				 + ", " + _db.CreateSqlParameterName(PlatformFlavorIdColumnName)
				 + ", " + _db.CreateSqlParameterName(WhUploadCompleteColumnName)
				 + ");SELECT " + _db.CreateSqlParameterName(AssemblySignatureColumnName);

			IDbCommand command = _db.CreateCommand(sqlCmd);

			AddParameter(command,AssemblySignatureColumnName,value.AssemblySignature);
			AddParameter(command,BuildIdColumnName,value.BuildId);
			AddParameter(command,BuildUriColumnName,value.BuildUri);
			AddParameter(command,AssemblyNameColumnName,value.AssemblyName);
			AddParameter(command,CreatedColumnName,value.Created);
			AddParameter(command,LinesCoveredColumnName,value.LinesCovered);
			AddParameter(command,LinesPartiallyCoveredColumnName,value.LinesPartiallyCovered);
			AddParameter(command,LinesNotCoveredColumnName,value.LinesNotCovered);
			AddParameter(command,BlocksCoveredColumnName,value.BlocksCovered);
			AddParameter(command,BlocksNotCoveredColumnName,value.BlocksNotCovered);
			AddParameter(command,PlatformFlavorIdColumnName,value.PlatformFlavorId);
			AddParameter(command,WhUploadCompleteColumnName,value.WhUploadComplete);

			// The trailing SELECT returns the AssemblySignature that was inserted, so the row keeps
			// the key it was written with.
			value.AssemblySignature = new Guid(Convert.ToString(command.ExecuteScalar()));
		}

		public virtual bool Update(BuildCoverageRow value)
		{
			// All three key columns appear only in the WHERE clause, so Update never changes a
			// row's key; changing a key needs a delete and an insert.
			string sqlCmd = @"UPDATE [dbo].[BuildCoverage] SET [BuildUri]=" 
				+ _db.CreateSqlParameterName(BuildUriColumnName)
				 + ", [AssemblyName]=" + _db.CreateSqlParameterName(AssemblyNameColumnName)
				 + ", [Created]=" + _db.CreateSqlParameterName(CreatedColumnName)
				 + ", [LinesCovered]=" + _db.CreateSqlParameterName(LinesCoveredColumnName)
				 + ", [LinesPartiallyCovered]=" + _db.CreateSqlParameterName(LinesPartiallyCoveredColumnName)
				 + ", [LinesNotCovered]=" + _db.CreateSqlParameterName(LinesNotCoveredColumnName)
				 + ", [BlocksCovered]=" + _db.CreateSqlParameterName(BlocksCoveredColumnName)
				 + ", [BlocksNotCovered]=" + _db.CreateSqlParameterName(BlocksNotCoveredColumnName)
				 + ", [WhUploadComplete]=" + _db.CreateSqlParameterName(WhUploadCompleteColumnName)
				 + " WHERE [AssemblySignature]=" + _db.CreateSqlParameterName(AssemblySignatureColumnName)
				 + " AND [BuildId]=" + _db.CreateSqlParameterName(BuildIdColumnName)
				 + " AND [PlatformFlavorId]=" + _db.CreateSqlParameterName(PlatformFlavorIdColumnName);

			IDbCommand command = _db.CreateCommand(sqlCmd);

			AddParameter(command,BuildUriColumnName,value.BuildUri);
			AddParameter(command,AssemblyNameColumnName,value.AssemblyName);
			AddParameter(command,CreatedColumnName,value.Created);
			AddParameter(command,LinesCoveredColumnName,value.LinesCovered);
			AddParameter(command,LinesPartiallyCoveredColumnName,value.LinesPartiallyCovered);
			AddParameter(command,LinesNotCoveredColumnName,value.LinesNotCovered);
			AddParameter(command,BlocksCoveredColumnName,value.BlocksCovered);
			AddParameter(command,BlocksNotCoveredColumnName,value.BlocksNotCovered);
			AddParameter(command,WhUploadCompleteColumnName,value.WhUploadComplete);
			AddParameter(command,AssemblySignatureColumnName,value.AssemblySignature);
			AddParameter(command,BuildIdColumnName,value.BuildId);
			AddParameter(command,PlatformFlavorIdColumnName,value.PlatformFlavorId);
			// True means at least one row matched the key and was changed; false means no row had
			// that key, and nothing is inserted in that case.
			return 0 != command.ExecuteNonQuery();
		}

		/// <summary>
		/// Update the BuildCoverage table based on the RowState of each DataRow.
		/// </summary>
		/// <param name="table">
		/// Table with modified rows to use to update the BuildCoverage table.
		/// </param>
		public void Update(DataTable table)
		{
			// Rows are accepted after each change is written, so a repeated call with the same
			// table does not write them again.
			Update(table,true);
		}

		/// <summary>
		/// Update the BuildCoverage table based on the RowState of each DataRow.
		/// </summary>
		/// <param name="table">
		/// Table with modified rows to use to update the BuildCoverage table.
		/// </param>
		/// <param name="acceptChanges">
		/// If true indicates that the BuildCoverage table accsepts changes after
		/// this method is called.
		/// </param>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;

			// The loop runs from the last row down because accepting a deleted row removes it from
			// the collection; walking forward would skip the row that slides into the removed
			// index.
			for( int i = rows.Count - 1; i >= 0; i-- )
			{
				DataRow row = rows[i];

				switch (row.RowState) 
				{
					case DataRowState.Added:
						Insert(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// The deleted row is temporarily restored so its key values can be read,
						// then it is deleted from the database by primary key.
						row.RejectChanges();
						try 
						{
							// Key values are read only after the rejection, since a deleted row's
							// current values cannot be read.
							DeleteByPrimaryKey((System.Guid)row[AssemblySignatureColumnName],(int)row[BuildIdColumnName],(int)row[PlatformFlavorIdColumnName]);
						} 
						finally 
						{
							// The row is marked deleted again in finally so its state is restored
							// even if the database delete throws.
							row.Delete();
						}
						if (acceptChanges)
							row.AcceptChanges();
						break;
					case DataRowState.Modified:
						// A modified row is written by its key, so a row whose key columns were
						// edited in the table updates the row with the new key, not the old one.
						Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();
						break;
				}
			}
		}

		public bool Delete(BuildCoverageRow value)
		{
			// Only the three key properties of the value are used; the other fields play no part
			// in finding the row.
			return DeleteByPrimaryKey(value.AssemblySignature,value.BuildId,value.PlatformFlavorId);
		}

		public virtual bool DeleteByPrimaryKey(System.Guid AssemblySignature, int buildId, int PlatformFlavorId)
		{
			string whereSql = "[AssemblySignature]=" + _db.CreateSqlParameterName(AssemblySignatureColumnName)
				+ " AND [BuildId]=" + _db.CreateSqlParameterName(BuildIdColumnName)
				+ " AND [PlatformFlavorId]=" + _db.CreateSqlParameterName(PlatformFlavorIdColumnName);

			IDbCommand command = CreateDeleteCommand(whereSql);
			AddParameter(command,AssemblySignatureColumnName,AssemblySignature);
			AddParameter(command,BuildIdColumnName,buildId);
			AddParameter(command,PlatformFlavorIdColumnName,PlatformFlavorId);
			// True only when at least one row was removed; a missing key returns false rather than
			// throwing.
			return 0 < command.ExecuteNonQuery();
		}

		public int DeleteByBuildID(int buildId)
		{
			// Returns the number of rows removed for that build across all assemblies and
			// platforms; zero when the build has none.
			return CreateDeleteByBuildIDCommand(buildId).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteByBuildIDCommand(int buildId)
		{
			string whereSql = "";
			whereSql += "[BuildId]=" + _db.CreateSqlParameterName(BuildIdColumnName);

			IDbCommand command = CreateDeleteCommand(whereSql);
			AddParameter(command,BuildIdColumnName,buildId);
			return command;
		}

		public int Delete(string whereSql)
		{
			// The where text is appended verbatim; a null or empty string removes every row in the
			// table.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sqlCmd = @"DELETE FROM [dbo].[BuildCoverage]";
			if ( null != whereSql && 0 < whereSql.Length )
				sqlCmd += (" WHERE " + whereSql);

			IDbCommand command = _db.CreateCommand(sqlCmd);
			return command;
		}

		public int DeleteAll()
		{
			// An empty where string makes CreateDeleteCommand omit the WHERE clause, so every row
			// is deleted.
			return Delete("");
		}

		protected BuildCoverageRow[] MapRecords(IDbCommand command)
		{
			using( IDataReader reader = _db.ExecuteReader(command) )
			{
				return MapRecords(reader);
			}
		}

		protected BuildCoverageRow[] MapRecords(IDataReader reader)
		{
			// Starting the count at -1 skips computing a total, so this overload only fills the
			// array.
			int totalRecordCount = -1;
			return MapRecords(reader,0,Int32.MaxValue,ref totalRecordCount);
		}

		/// <summary>
		/// Paging is done on the client by reading and skipping rows; the database still returns
		/// every row the query matches.
		/// </summary>
		protected virtual BuildCoverageRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if ( 0 > startIndex )
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");

			if ( 0 > length )
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// Ordinals are looked up once before the loop instead of by name on every row; a
			// missing column throws here before any row is read.
			int assemblySignatureColumn = reader.GetOrdinal(AssemblySignatureColumnName);
			int buildIdColumn = reader.GetOrdinal(BuildIdColumnName);
			int buildUriColumn = reader.GetOrdinal(BuildUriColumnName);
			int assemblyNameColumn = reader.GetOrdinal(AssemblyNameColumnName);
			int createdColumn = reader.GetOrdinal(CreatedColumnName);
			int linesCoveredColumn = reader.GetOrdinal(LinesCoveredColumnName);
			int linesPartiallyCoveredColumn = reader.GetOrdinal(LinesPartiallyCoveredColumnName);
			int linesNotCoveredColumn = reader.GetOrdinal(LinesNotCoveredColumnName);
			int blocksCoveredColumn = reader.GetOrdinal(BlocksCoveredColumnName);
			int blocksNotCoveredColumn = reader.GetOrdinal(BlocksNotCoveredColumnName);
			int platformFlavorIdColumn = reader.GetOrdinal(PlatformFlavorIdColumnName);
			int whUploadCompleteColumn = reader.GetOrdinal(WhUploadCompleteColumnName);

			ArrayList wrappers = new ArrayList();

			// Skip to the correct startIndex.
			int currentIndex = -startIndex;

			while ( reader.Read() )
			{
				currentIndex++;
			
				// Rows after the page are still read but not mapped, which is needed when the
				// total count is requested.
				if ( 0 < currentIndex && currentIndex <= length )
				{
					BuildCoverageRow record = new BuildCoverageRow();
					wrappers.Add(record);

					// A null column leaves the property at its default, so a null count reads as 0
					// and a null flag as false.
					if ( !reader.IsDBNull(assemblySignatureColumn) )
						record.AssemblySignature = reader.GetGuid(assemblySignatureColumn);
					if ( !reader.IsDBNull(buildIdColumn) )
						record.BuildId = Convert.ToInt32(reader.GetValue(buildIdColumn));
					if ( !reader.IsDBNull(buildUriColumn) )
						record.BuildUri = Convert.ToString(reader.GetValue(buildUriColumn));
					if ( !reader.IsDBNull(assemblyNameColumn) )
						record.AssemblyName = Convert.ToString(reader.GetValue(assemblyNameColumn));
					if ( !reader.IsDBNull(createdColumn) )
						record.Created = Convert.ToDateTime(reader.GetValue(createdColumn));
					if ( !reader.IsDBNull(linesCoveredColumn) )
						record.LinesCovered = Convert.ToInt32(reader.GetValue(linesCoveredColumn));
					if ( !reader.IsDBNull(linesPartiallyCoveredColumn) )
						record.LinesPartiallyCovered = Convert.ToInt32(reader.GetValue(linesPartiallyCoveredColumn));
					if ( !reader.IsDBNull(linesNotCoveredColumn) )
						record.LinesNotCovered = Convert.ToInt32(reader.GetValue(linesNotCoveredColumn));
					if ( !reader.IsDBNull(blocksCoveredColumn) )
						record.BlocksCovered = Convert.ToInt32(reader.GetValue(blocksCoveredColumn));
					if ( !reader.IsDBNull(blocksNotCoveredColumn) )
						record.BlocksNotCovered = Convert.ToInt32(reader.GetValue(blocksNotCoveredColumn));
					if ( !reader.IsDBNull(platformFlavorIdColumn) )
						record.PlatformFlavorId = Convert.ToInt32(reader.GetValue(platformFlavorIdColumn));
					if ( !reader.IsDBNull(whUploadCompleteColumn) )
						record.WhUploadComplete = Convert.ToBoolean(reader.GetValue(whUploadCompleteColumn));
					
					// Reading stops at the page end only when no total was asked for; with a zero
					// count passed in, the loop runs to the end to count every row.
					if ( currentIndex == length && 0 != totalRecordCount )
						break;
				}
			}

			// Passing 0 requests the total: with 23 matching rows and startIndex 10, the counter
			// ends at 13 and 13 + 10 gives 23. Any other input value yields -1.
			totalRecordCount = ( 0 == totalRecordCount ? currentIndex + startIndex : -1 );

			return (BuildCoverageRow[])wrappers.ToArray(typeof(BuildCoverageRow));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using( IDataReader reader = _db.ExecuteReader(command) )
			{
				return MapRecordsToDataTable(reader);
			}
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// The count starts at zero here, so the total is computed; with Int32.MaxValue as
			// length every row is loaded anyway.
			int recordCount = 0;

			return MapRecordsToDataTable(reader,0,Int32.MaxValue,ref recordCount);
		}

		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if ( 0 > startIndex )
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");

			if ( 0 > length )
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int fieldCount = reader.FieldCount;

			// Skip to the correct startIndex.
			int currentIndex = -startIndex;

			// The table comes from CreateDataTable so loaded values are checked against its column
			// types and constraints.
			DataTable resultTable = CreateDataTable();
			// Load mode suspends notifications and index upkeep while rows are added; EndLoadData
			// turns them back on and validates constraints.
			resultTable.BeginLoadData();
			Object[] values = new Object[fieldCount];

			while ( reader.Read() )
			{
				currentIndex++;
			
				if ( 0 < currentIndex && currentIndex <= length )
				{
					// Values are copied by ordinal, so the query's column order must match the
					// column order CreateDataTable defines; the SELECT star relies on the table's
					// own column order.
					reader.GetValues(values);
					// Rows are loaded as already accepted, so they are not treated as added when
					// the table is later passed to Update.
					resultTable.LoadDataRow(values,true);

					if ( currentIndex == length && 0 != totalRecordCount )
						break;
				}
			}

			resultTable.EndLoadData();
			totalRecordCount = ( 0 == totalRecordCount ? currentIndex + startIndex : -1 );
			return resultTable;
		}

		/// <summary>
		/// The casts assume the DataTable columns already hold the exact types; a column holding
		/// another type, such as a long instead of an int, throws InvalidCastException.
		/// </summary>
		protected virtual BuildCoverageRow MapRow(DataRow row)
		{
			BuildCoverageRow mappedObject = new BuildCoverageRow();

			DataTable dataTable = row.Table;
			DataColumn dataColumn;

			// A missing column makes the indexer return null, and a null DataColumn passed to
			// IsNull throws, so the table must contain every column named here.
			if ( !row.IsNull(dataColumn = dataTable.Columns[AssemblySignatureColumnName]) )
				mappedObject.AssemblySignature = (System.Guid)row[dataColumn];

			if ( !row.IsNull(dataColumn = dataTable.Columns[BuildIdColumnName]) )
				mappedObject.BuildId = (Int32)row[dataColumn];

			if ( !row.IsNull(dataColumn = dataTable.Columns[BuildUriColumnName]) )
				mappedObject.BuildUri = (System.String)row[dataColumn];

			if ( !row.IsNull(dataColumn = dataTable.Columns[AssemblyNameColumnName]) )
				mappedObject.AssemblyName = (System.String)row[dataColumn];

			if ( !row.IsNull(dataColumn = dataTable.Columns[CreatedColumnName]) )
				mappedObject.Created = (System.DateTime)row[dataColumn];

			if ( !row.IsNull(dataColumn = dataTable.Columns[LinesCoveredColumnName]) )
				mappedObject.LinesCovered = (Int32)row[dataColumn];

			if ( !row.IsNull(dataColumn = dataTable.Columns[LinesPartiallyCoveredColumnName]) )
				mappedObject.LinesPartiallyCovered = (Int32)row[dataColumn];

			if ( !row.IsNull(dataColumn = dataTable.Columns[LinesNotCoveredColumnName]) )
				mappedObject.LinesNotCovered = (Int32)row[dataColumn];

			if ( !row.IsNull(dataColumn = dataTable.Columns[BlocksCoveredColumnName]) )
				mappedObject.BlocksCovered = (Int32)row[dataColumn];

			if ( !row.IsNull(dataColumn = dataTable.Columns[BlocksNotCoveredColumnName]) )
				mappedObject.BlocksNotCovered = (Int32)row[dataColumn];

			if ( !row.IsNull(dataColumn = dataTable.Columns[PlatformFlavorIdColumnName]) )
				mappedObject.PlatformFlavorId = (Int32)row[dataColumn];

			if ( !row.IsNull(dataColumn = dataTable.Columns[WhUploadCompleteColumnName]) )
				mappedObject.WhUploadComplete = (Boolean)row[dataColumn];

			return mappedObject;
		}

		/// <summary>
		/// Use this table when the rows will be written back, since it carries the schema Update
		/// needs.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable resultTable = new DataTable();
			resultTable.TableName = "BuildCoverage";
			DataColumn dataColumn;

			dataColumn = resultTable.Columns.Add(AssemblySignatureColumnName, typeof(System.Guid));
			dataColumn.AllowDBNull = false;
			dataColumn = resultTable.Columns.Add(BuildIdColumnName, typeof(System.Int32));
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			dataColumn.Unique = false;
			dataColumn.AutoIncrement = true;
			dataColumn = resultTable.Columns.Add(BuildUriColumnName, typeof(System.String));
			dataColumn.AllowDBNull = false;
			dataColumn = resultTable.Columns.Add(AssemblyNameColumnName, typeof(System.String));
			dataColumn.AllowDBNull = false;
			dataColumn = resultTable.Columns.Add(CreatedColumnName, typeof(System.DateTime));
			dataColumn.AllowDBNull = false;
			dataColumn = resultTable.Columns.Add(LinesCoveredColumnName, typeof(System.Int32));
			dataColumn.AllowDBNull = false;
			dataColumn = resultTable.Columns.Add(LinesPartiallyCoveredColumnName, typeof(System.Int32));
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			dataColumn = resultTable.Columns.Add(LinesNotCoveredColumnName, typeof(System.Int32));
			dataColumn = resultTable.Columns.Add(BlocksCoveredColumnName, typeof(System.Int32));
			dataColumn.AllowDBNull = false;
			dataColumn = resultTable.Columns.Add(BlocksNotCoveredColumnName, typeof(System.Int32));
			dataColumn.AllowDBNull = false;
			dataColumn = resultTable.Columns.Add(PlatformFlavorIdColumnName, typeof(System.Int32));
			dataColumn.AllowDBNull = false;
			dataColumn = resultTable.Columns.Add(WhUploadCompleteColumnName, typeof(System.Boolean));
			dataColumn.AllowDBNull = false;

			return resultTable;
		}

		/// <summary>
		/// The DbType is chosen by column name, so each constant used as a parameter name must have
		/// a case here; any other name throws ArgumentException.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			switch (paramName)
			{
				case AssemblySignatureColumnName:
					param = _db.AddParameter(cmd,paramName,DbType.Guid,value);
					break;
				case BuildIdColumnName:
					param = _db.AddParameter(cmd,paramName,DbType.Int32,value);
					break;
				case BuildUriColumnName:
					param = _db.AddParameter(cmd,paramName,DbType.String,value);
					break;
				case AssemblyNameColumnName:
					param = _db.AddParameter(cmd,paramName,DbType.String,value);
					break;
				case CreatedColumnName:
					param = _db.AddParameter(cmd,paramName,DbType.DateTime,value);
					break;
				case LinesCoveredColumnName:
					param = _db.AddParameter(cmd,paramName,DbType.Int32,value);
					break;
				case LinesPartiallyCoveredColumnName:
					param = _db.AddParameter(cmd,paramName,DbType.Int32,value);
					break;
				case LinesNotCoveredColumnName:
					param = _db.AddParameter(cmd,paramName,DbType.Int32,value);
					break;
				case BlocksCoveredColumnName:
					param = _db.AddParameter(cmd,paramName,DbType.Int32,value);
					break;
				case BlocksNotCoveredColumnName:
					param = _db.AddParameter(cmd,paramName,DbType.Int32,value);
					break;
				case PlatformFlavorIdColumnName:
					param = _db.AddParameter(cmd,paramName,DbType.Int32,value);
					break;
				case WhUploadCompleteColumnName:
					param = _db.AddParameter(cmd,paramName,DbType.Boolean,value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return param;
		}
	}
}
