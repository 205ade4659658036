using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.WorkItemDB {
	#region BackendsCollection_Base Class
	/// <summary>This is the base class for 
	///		PelteMex.Data.WorkItemDB.BackendsCollection and
	///		PelteMex.Data.WorkItemDB.BackendsCollection_Base.
	/// </summary>
	public abstract class BackendsCollection_Base
	{
		#region Column Name Constant(s)
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;Depot&quot; column.
		/// </summary>
		public const string DepotColumnName = "Depot";
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;DepotGUID&quot; column.
		/// </summary>
		public const string DepotGUIDColumnName = "DepotGUID";
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;Num&quot; column.
		/// </summary>
		public const string NumColumnName = "Num";
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;Salt&quot; column.
		/// </summary>
		public const string SaltColumnName = "Salt";
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;Server&quot; column.
		/// </summary>
		public const string ServerColumnName = "Server";
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;DB&quot; column.
		/// </summary>
		public const string DBColumnName = "DB";
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;LookedUp&quot; column.
		/// </summary>
		public const string LookedUpColumnName = "LookedUp";
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;FailedConnect&quot; column.
		/// </summary>
		public const string FailedConnectColumnName = "FailedConnect";
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;SkipMinutes&quot; column.
		/// </summary>
		public const string SkipMinutesColumnName = "SkipMinutes";
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;PushRequestHighwater&quot; column.
		/// </summary>
		public const string PushRequestHighwaterColumnName = "PushRequestHighwater";
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;PushRescindHighwater&quot; column.
		/// </summary>
		public const string PushRescindHighwaterColumnName = "PushRescindHighwater";
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;PushChangeHighwater&quot; column.
		/// </summary>
		public const string PushChangeHighwaterColumnName = "PushChangeHighwater";
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;AddedRelatedEdgeHighwater&quot; column.
		/// </summary>
		public const string AddedRelatedEdgeHighwaterColumnName = "AddedRelatedEdgeHighwater";
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;RemovedRelatedHighwater&quot; column.
		/// </summary>
		public const string RemovedRelatedHighwaterColumnName = "RemovedRelatedHighwater";
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;PushParentChangeHighwater&quot; column.
		/// </summary>
		public const string PushParentChangeHighwaterColumnName = "PushParentChangeHighwater";
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;fRaidFlag&quot; column.
		/// </summary>
		public const string FRaidFlagColumnName = "fRaidFlag";
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;DeletedDate&quot; column.
		/// </summary>
		public const string DeletedDateColumnName = "DeletedDate";
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;UniqueGUID&quot; column.
		/// </summary>
		public const string UniqueGUIDColumnName = "UniqueGUID";
		/// <summary>
		/// This <see cref="System.String" /> constant represents the &quot;NextConnect&quot; column.
		/// </summary>
		public const string NextConnectColumnName = "NextConnect";
		#endregion
	    #region Private Instance Variables
	    private TfsWorkItemTracking _db;
	    #endregion

	    #region Constructors
		/// <summary>
		/// This will initialize a new <see cref="BackendsCollection_Base"/> instance with the specified
		/// <see cref="TfsWorkItemTracking"/>.
		/// </summary>
		/// <param name="db">
		/// An instance of <see cref="TfsWorkItemTracking"/> that will be used to communicate
		/// back to the database.
		/// </param>
		public BackendsCollection_Base(TfsWorkItemTracking db)
		{
			// The database object is stored as given, with no null check. Every query and command
			// below goes through it.
			_db = db;
		}
		#endregion
		#region Properties
		/// <summary>
		/// Represents the database that is being accessed by the business rules.
		/// </summary>
	    protected TfsWorkItemTracking Database
		{
			get {return _db;}
		}
		#endregion
		#region CRUD Method(s)

		#region Selecting Method(s)

		/// <summary>
		/// This method will get 
		///		all records.
		/// </summary>
		/// <returns>
		///  An array of the <see cref="BackendsRow"/> class.
		/// </returns>
		/// <exception cref="System.Data.SqlClient.SqlException">
		/// A SqlException that represents the error that occurred.
		/// </exception>	
		public virtual BackendsRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());		
		}

		/// <summary>
		/// This method will get 
		///		all records.
		/// </summary>
		/// <returns>
		/// A <see cref="System.Data.DataTable"/> that represents the table all records.
		/// </returns>
		/// <exception cref="System.Data.SqlClient.SqlException">
		/// A SqlException that represents the error that occurred.
		/// </exception>	
		public virtual System.Data.DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());		
		}

		/// <summary>
		/// This method will create a SqlCommand instance that when
		/// executed will select 
		///		all records.
		/// </summary>
		/// <returns>
		/// An instance of the <see cref="System.Data.SqlClient.SqlCommand"/> class.
		///  that will perform the query when executed.
		/// </returns>
		protected virtual System.Data.IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}
		
		/// <summary>
		/// This method will get record(s) and set them in a single instance
		///		of the <see cref="BackendsRow"/> class using the
		///		specified arguments.
		/// </summary>
		/// <param name="whereSql">
		/// This <see cref="System.String"/> instance represents the where clause to use when
		/// selecting record(s). The where clause should be specified without the WHERE keyword.
		/// Pass in null to select all record(s).
		/// </param>
		/// <returns>
		/// An instance of the <see cref="BackendsRow"/> class that contains the 
		/// select record(s).
		/// </returns>
		/// <exception cref="System.Data.SqlClient.SqlException">
		/// A SqlException that represents the error that occurred.
		/// </exception>
		public BackendsRow GetRow(string whereSql)
		{
			int totalRecordCount = -1;
			// Length 1 together with a count of -1 lets the mapper stop after the first matching
			// row. Any remaining rows are not read.
			BackendsRow[] records = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if(0 == records.Length)
			{
				return null;
			}
			else
			{
				return records[0];
			}
		}

		/// <summary>
		/// Gets the record(s) and returns them as an array object.
		/// </summary>
		/// <param name="whereSql">
		/// This <see cref="System.String"/> instance represents the where clause to use when
		/// selecting record(s). The where clause should be specified without the WHERE keyword.
		/// Pass in an empty string or null to select all record(s).
		/// </param>
		/// <param name="orderBySql">
		/// This <see cref="System.String"/> instance represents the order by clause to use when
		/// selecting record(s). The order by clause should be specified without the ORDER BY keywords.
		/// Pass in an empty string or null to omit the order by clause.
		/// </param>
		/// <returns>
		/// An array of records that match the specifiec <paramref name="whereSql"/> parameter.
		/// </returns>
		/// <exception cref="System.Data.SqlClient.SqlException">
		/// A SqlException that represents the error that occurred.
		/// </exception>	
		public BackendsRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			// startIndex 0 and length int.MaxValue return every row. The -1 count tells the mapper
			// not to compute a total.
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets the record(s) and returns them as an array object.
		/// </summary>
		/// <param name="whereSql">
		/// This <see cref="System.String"/> instance represents the where clause to use when
		/// selecting record(s). The where clause should be specified without the WHERE keyword.
		/// Pass in an empty string or null to select all record(s).
		/// </param>
		/// <param name="orderBySql">
		/// This <see cref="System.String"/> instance represents the order by clause to use when
		/// selecting record(s). The order by clause should be specified without the ORDER BY keywords.
		/// Pass in an empty string or null to omit the order by clause.
		/// </param>
		/// <param name="startIndex">
		/// This <see cref="System.Int32"/> instance represents the inclusive, zero based starting index
		/// of the subset of data to be returned. Passing in a negative number or zero will
		/// not affect the beginning of the data returned.
		/// </param>
		/// <param name="length">
		/// This <see cref="System.Int32"/> instance represents the number of records that will be returned.
		/// Passing in zero will return no records. A negative number will be treated like zero.
		/// If the value if larger than the max, the max will be used and no error will be generated.
		/// </param>
		/// <param name="totalRecordCount">
		/// This <see cref="System.Int32"/> instance represents the total record count of the records if
		/// the data were not subsetted using the <paramref name="startIndex"/> and <paramref name="length"/> parameters.
		/// If this value is zero, this method will set the value to the total number of records the query
		/// would have returned if it was not subsetted. Else, the value is assumed to the previously
		/// retrieved total record count and will not be recalculated.
		/// </param>
		/// <returns>
		/// An array of records that match the specifiec <paramref name="whereSql"/> parameter.
		/// </returns>
		/// <exception cref="System.Data.SqlClient.SqlException">
		/// A SqlException that represents the error that occurred.
		/// </exception>
		public virtual BackendsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed here, because the mapper does not close the reader it is
			// given.
			using(System.Data.IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Gets the record(s) and returns them in a DataTable object.
		/// </summary>
		/// <param name="whereSql">
		/// This <see cref="System.String"/> instance represents the where clause to use when
		/// selecting record(s). The where clause should be specified without the WHERE keyword.
		/// Pass in an empty string or null to select all record(s).
		/// </param>
		/// <param name="orderBySql">
		/// This <see cref="System.String"/> instance represents the order by clause to use when
		/// selecting record(s). The order by clause should be specified without the ORDER BY keywords.
		/// Pass in an empty string or null to omit the order by clause.
		/// </param>
		/// <returns>
		/// A table of records that match the specifiec <paramref name="whereSql"/> parameter.
		/// </returns>
		/// <exception cref="System.Data.SqlClient.SqlException">
		/// A SqlException that represents the error that occurred.
		/// </exception>	
		public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			// Same full-range call as GetAsArray. The -1 means the out count is not computed.
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets the record(s) and returns them in a DataTable object.
		/// </summary>
		/// <param name="whereSql">
		/// This <see cref="System.String"/> instance represents the where clause to use when
		/// selecting record(s). The where clause should be specified without the WHERE keyword.
		/// Pass in an empty string or null to select all record(s).
		/// </param>
		/// <param name="orderBySql">
		/// This <see cref="System.String"/> instance represents the order by clause to use when
		/// selecting record(s). The order by clause should be specified without the ORDER BY keywords.
		/// Pass in an empty string or null to omit the order by clause.
		/// </param>
		/// <param name="startIndex">
		/// This <see cref="System.Int32"/> instance represents the inclusive, zero based starting index
		/// of the subset of data to be returned. Passing in a negative number or zero will
		/// not affect the beginning of the data returned.
		/// </param>
		/// <param name="length">
		/// This <see cref="System.Int32"/> instance represents the number of records that will be returned.
		/// Passing in zero will return no records. A negative number will be treated like zero.
		/// If the value if larger than the max, the max will be used and no error will be generated.
		/// </param>
		/// <param name="totalRecordCount">
		/// This <see cref="System.Int32"/> instance represents the total record count of the records if
		/// the data were not subsetted using the <paramref name="startIndex"/> and <paramref name="length"/> parameters.
		/// If this value is zero, this method will set the value to the total number of records the query
		/// would have returned if it was not subsetted. Else, the value is assumed to the previously
		/// retrieved total record count and will not be recalculated.
		/// </param>
		/// <returns>
		/// A table of records that match the specifiec <paramref name="whereSql"/> parameter.
		/// </returns>
		/// <exception cref="System.Data.SqlClient.SqlException">
		/// A SqlException that represents the error that occurred.
		/// </exception>
		public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed here, because MapRecordsToDataTable leaves the reader it is
			// given open.
			using(System.Data.IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Creates a command object with the specified where clause and order by clause.
		/// </summary>
		/// <param name="whereSql">
		/// This <see cref="System.String"/> instance represents the where clause to use when
		/// selecting record(s). The where clause should be specified without the WHERE keyword.
		/// Pass in an empty string or null to select all record(s).
		/// </param>
		/// <param name="orderBySql">
		/// This <see cref="System.String"/> instance represents the order by clause to use when
		/// selecting record(s). The order by clause should be specified without the ORDER BY keywords.
		/// Pass in an empty string or null to omit the order by clause.
		/// </param>
		/// <returns>
		/// An instance of the <see cref="System.Data.SqlClient.SqlCommand" /> class that is
		/// ready to execute the selection query.
		/// </returns>	
		protected virtual System.Data.IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string sql = "SELECT * FROM [dbo].[Backends]";
			// The where and order-by text are appended verbatim after the keywords. Values should
			// be supplied through parameters, as GetByPrimaryKey does, rather than written into
			// these strings.
			if((null != whereSql) && (0 < whereSql.Length))
			{
				sql += " WHERE " + whereSql;
			}
			if((null != orderBySql) && (0 < orderBySql.Length))
			{
				sql += " ORDER BY " + orderBySql;
			}
			return _db.CreateCommand(sql);
		}
		#endregion

		#region GetByPrimaryKey Functions

        /// <summary>
        /// Gets the record with the specified primary key.
        /// </summary>
        /// <param name="depot">This is the primary key.</param>
        /// <returns>The matching <see cref="BackendsRow"/>, or null if none was found.</returns>
		public virtual BackendsRow GetByPrimaryKey(string depot)
		{
			// The key is passed as a parameter, named through the database's parameter-name
			// helper, so the placeholder syntax matches the provider.
			string whereSql = "[Depot]=" + _db.CreateSqlParameterName("Depot");
			System.Data.IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "Depot", depot);
			BackendsRow[] rows = MapRecords(cmd);
			// An unknown Depot yields an empty array, reported as null. Only the first row is
			// returned if more than one matches.
			if (0 == rows.Length)
			{
				return null;
			}
			else
			{
				return rows[0];
			}
		}

		#endregion

		#region Insert Method(s)

		/// <summary>
		/// This method will insert a record using the supplied values.
		/// The write only or auto updated properties will be set as a
		/// side effect of executing this method. There is no need to
		/// re-select the record after this method completes. Instead,
		/// all you need to do is examine the public properties of the
		/// row to get access to this data.
		/// </summary>
		/// <param name="value">An instance of <see cref="BackendsRow"/> that contains the values to be used for this insert.</param>
		/// <exception cref="System.Data.SqlClient.SqlException">
		/// If an error occurred while executing this method.
		/// </exception>
		public virtual void Insert(BackendsRow value)
		{
			string sql;
			System.Data.IDbCommand cmd;

			// Num is left out of the column list because the database generates it. The trailing
			// SELECT @@IDENTITY returns the new value in the same batch, and ExecuteScalar picks
			// it up.
			sql = "INSERT INTO [dbo].[Backends] ([Depot], [DepotGUID], [Salt], [Server], [DB], [LookedUp], [FailedConnect], [SkipMinutes], [PushRequestHighwater], [PushRescindHighwater], [PushChangeHighwater], [AddedRelatedEdgeHighwater], [RemovedRelatedHighwater], [PushParentChangeHighwater], [fRaidFlag], [DeletedDate], [UniqueGUID], [NextConnect]) VALUES (" +	_db.CreateSqlParameterName("Depot") + ", " + _db.CreateSqlParameterName("DepotGUID") + ", " + _db.CreateSqlParameterName("Salt") + ", " + _db.CreateSqlParameterName("Server") + ", " + _db.CreateSqlParameterName("DB") + ", " + _db.CreateSqlParameterName("LookedUp") + ", " + _db.CreateSqlParameterName("FailedConnect") + ", " + _db.CreateSqlParameterName("SkipMinutes") + ", " + _db.CreateSqlParameterName("PushRequestHighwater") + ", " + _db.CreateSqlParameterName("PushRescindHighwater") + ", " + _db.CreateSqlParameterName("PushChangeHighwater") + ", " + _db.CreateSqlParameterName("AddedRelatedEdgeHighwater") + ", " + _db.CreateSqlParameterName("RemovedRelatedHighwater") + ", " + _db.CreateSqlParameterName("PushParentChangeHighwater") + ", " + _db.CreateSqlParameterName("FRaidFlag") + ", " + _db.CreateSqlParameterName("DeletedDate") + ", " + _db.CreateSqlParameterName("UniqueGUID") + ", " + _db.CreateSqlParameterName("NextConnect") + ");" + "SELECT @@IDENTITY";
			cmd = _db.CreateCommand(sql);

			AddParameter(cmd, "Depot",value.Depot);
			AddParameter(cmd, "DepotGUID",value.DepotGUID);
			AddParameter(cmd, "Salt",value.Salt);
			AddParameter(cmd, "Server",value.Server);
			AddParameter(cmd, "DB",value.DB);
			AddParameter(cmd, "LookedUp",value.LookedUp);
			AddParameter(cmd, "FailedConnect",value.FailedConnect);
			AddParameter(cmd, "SkipMinutes",value.SkipMinutes);
			AddParameter(cmd, "PushRequestHighwater",value.PushRequestHighwater);
			AddParameter(cmd, "PushRescindHighwater",value.PushRescindHighwater);
			AddParameter(cmd, "PushChangeHighwater",value.PushChangeHighwater);
			AddParameter(cmd, "AddedRelatedEdgeHighwater",value.AddedRelatedEdgeHighwater);
			AddParameter(cmd, "RemovedRelatedHighwater",value.RemovedRelatedHighwater);
			AddParameter(cmd, "PushParentChangeHighwater",value.PushParentChangeHighwater);
			AddParameter(cmd, "FRaidFlag",value.FRaidFlag);
			AddParameter(cmd, "DeletedDate",value.DeletedDate);
			AddParameter(cmd, "UniqueGUID",value.UniqueGUID);
			// NextConnect is the one nullable column. When the row flags it as null, DBNull is
			// sent so the column is stored as NULL, not as a default DateTime.
			AddParameter(cmd, "NextConnect",value.IsNextConnectNull ? DBNull.Value : (object) value.NextConnect);

			// The identity value is converted with Convert.ToInt32 rather than cast, because the
			// scalar may come back as a non-Int32 numeric type. The row object is updated in
			// place, so callers read Num from the same instance they passed in.
			value.Num = Convert.ToInt32(cmd.ExecuteScalar());			
		}

		#endregion

		#region Update Method(s)

		/// <summary>
		/// This method will update the specified record with the supplied values.
		/// The write only or auto updated properties will be set as a
		/// side effect of executing this method. There is no need to
		/// re-select the record after this method completes. Instead,
		/// all you need to do is examine the public properties of the
		/// row to get access to this data.
		/// </summary>
		/// <param name="value">An instance of <see cref="BackendsRow"/> that contains the values to be used for this update.</param>
		/// <returns>True if the operation is successful; otherwise, false.</returns>
		/// <exception cref="System.Data.SqlClient.SqlException">If an error occurred while updating the record.</exception>
		public virtual bool Update(BackendsRow value)
		{
			string sql;
			System.Data.IDbCommand cmd;

			// Depot appears only in the WHERE clause, so the primary key itself is never changed
			// by an update. Num is not written either, because it is database-generated.
			sql = "UPDATE [dbo].[Backends] SET [DepotGUID]=" + _db.CreateSqlParameterName("DepotGUID") + ", [Salt]=" + _db.CreateSqlParameterName("Salt") + ", [Server]=" + _db.CreateSqlParameterName("Server") + ", [DB]=" + _db.CreateSqlParameterName("DB") + ", [LookedUp]=" + _db.CreateSqlParameterName("LookedUp") + ", [FailedConnect]=" + _db.CreateSqlParameterName("FailedConnect") + ", [SkipMinutes]=" + _db.CreateSqlParameterName("SkipMinutes") + ", [PushRequestHighwater]=" + _db.CreateSqlParameterName("PushRequestHighwater") + ", [PushRescindHighwater]=" + _db.CreateSqlParameterName("PushRescindHighwater") + ", [PushChangeHighwater]=" + _db.CreateSqlParameterName("PushChangeHighwater") + ", [AddedRelatedEdgeHighwater]=" + _db.CreateSqlParameterName("AddedRelatedEdgeHighwater") + ", [RemovedRelatedHighwater]=" + _db.CreateSqlParameterName("RemovedRelatedHighwater") + ", [PushParentChangeHighwater]=" + _db.CreateSqlParameterName("PushParentChangeHighwater") + ", [fRaidFlag]=" + _db.CreateSqlParameterName("FRaidFlag") + ", [DeletedDate]=" + _db.CreateSqlParameterName("DeletedDate") + ", [UniqueGUID]=" + _db.CreateSqlParameterName("UniqueGUID") + ", [NextConnect]=" + _db.CreateSqlParameterName("NextConnect") + " WHERE [Depot]=" + _db.CreateSqlParameterName("Depot");
			cmd = _db.CreateCommand(sql);

			AddParameter(cmd, "DepotGUID",value.DepotGUID);
			AddParameter(cmd, "Salt",value.Salt);
			AddParameter(cmd, "Server",value.Server);
			AddParameter(cmd, "DB",value.DB);
			AddParameter(cmd, "LookedUp",value.LookedUp);
			AddParameter(cmd, "FailedConnect",value.FailedConnect);
			AddParameter(cmd, "SkipMinutes",value.SkipMinutes);
			AddParameter(cmd, "PushRequestHighwater",value.PushRequestHighwater);
			AddParameter(cmd, "PushRescindHighwater",value.PushRescindHighwater);
			AddParameter(cmd, "PushChangeHighwater",value.PushChangeHighwater);
			AddParameter(cmd, "AddedRelatedEdgeHighwater",value.AddedRelatedEdgeHighwater);
			AddParameter(cmd, "RemovedRelatedHighwater",value.RemovedRelatedHighwater);
			AddParameter(cmd, "PushParentChangeHighwater",value.PushParentChangeHighwater);
			AddParameter(cmd, "FRaidFlag",value.FRaidFlag);
			AddParameter(cmd, "DeletedDate",value.DeletedDate);
			AddParameter(cmd, "UniqueGUID",value.UniqueGUID);
			// Same null handling as Insert: IsNextConnectNull sends DBNull instead of the row's
			// DateTime value.
			AddParameter(cmd, "NextConnect",value.IsNextConnectNull ? DBNull.Value : (object) value.NextConnect);
			AddParameter(cmd, "Depot",value.Depot);

			int result = cmd.ExecuteNonQuery();
			// A false result means no row matched the Depot key. No exception is raised for a
			// missing row.
			return 0 != result;
		}

		/// <summary>
		/// This method will persist added changes, Save rows as Inserts
		/// and Save modified rows as Updates to the database.
		/// </summary>
		/// <param name="table">The table from which the inserted, new or updated rows wish to be persisted.</param>
		/// <exception cref="System.Data.SqlClient.SqlException">If an error occurred while deleting the record.</exception>
		public void Update(System.Data.DataTable table)
		{
			Update(table, true);
		}
		
		/// <summary>
		/// This method will persist deleted changes and the RowState,
		/// Save rows as Inserts and Update the rows as Updates
		/// to the database.
		/// </summary>
		/// <param name="acceptChanges">Whether to accept the table changes when its done. Pass false if you wish to call AcceptChanges at a later time.</param>
		/// <param name="table">The table from which the deleted or inserted or updated rows wish to be persisted.</param>
		/// <exception cref="System.Data.SqlClient.SqlException">If an error occurred while deleting the record.</exception>
		public virtual void Update(System.Data.DataTable table, bool acceptChanges)
		{
			System.Data.DataRowCollection rows = table.Rows;
			// Rows are walked from the last index down. AcceptChanges on a Deleted row removes it
			// from the Rows collection, and going backwards keeps the indices of the rows not yet
			// visited valid.
			for(int i = rows.Count - 1; 0 <= i; i--)
			{
				System.Data.DataRow row = rows[i];
				switch(row.RowState)
				{
					case System.Data.DataRowState.Added:
						// Insert writes the generated Num back onto the mapped BackendsRow, not
						// onto this DataRow. The table's Num cell keeps whatever value it had
						// before the insert.
						Insert(MapRow(row));
						if(acceptChanges) row.AcceptChanges();
						break;
					case System.Data.DataRowState.Deleted:
						// A Deleted row refuses reads of its current values. RejectChanges
						// restores the row so the Depot key can be read for the database delete.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((string)row[DepotColumnName]);
						}
						finally
						{
							// The row is marked Deleted again in finally, so its state is restored
							// even when the database delete throws. The exception still
							// propagates, and the AcceptChanges below is then skipped.
							row.Delete();
						}
						if(acceptChanges) row.AcceptChanges();
						break;
					case System.Data.DataRowState.Modified:
						Update(MapRow(row));
						if(acceptChanges) row.AcceptChanges();
						break;
					default:
						break;
				}
			}
		}

		#endregion

		#region Delete Method(s)

		/// <summary>
		/// This will delete a record using the specified row object.
		/// </summary>
		/// <param name="value">An instance of the <see cref="BackendsRow"/> class that needs to be deleted.</param>
		/// <returns>true if the operation is successful; otherwise, false.</returns>
		/// <exception cref="System.Data.SqlClient.SqlException">If an error occurred while deleting the record.</exception>
		public bool Delete(BackendsRow value)
		{
			return this.DeleteByPrimaryKey(value.Depot);
		}

		/// <summary>
		/// This will delete a record using the specified arguments.
		/// </summary>
		/// <exception cref="System.Data.SqlClient.SqlException">If an error occurred while deleting the record.</exception>
		/// <param name="depot">This is the primary key.</param>
		/// <returns>true if the operation is successful; otherwise, false.</returns>
		public virtual bool DeleteByPrimaryKey(string depot)
		{
			string whereSql = "[Depot]=" + _db.CreateSqlParameterName("Depot");
			System.Data.IDbCommand cmd = this.CreateDeleteCommand(whereSql);
			AddParameter(cmd, "Depot", depot);
			// Returns true when at least one row was removed. A Depot with no match returns false
			// rather than throwing.
			return 0 < cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// This deletes record(s) using the specified where clause.
		/// </summary>
		/// <param name="whereSql">The where clause to use without the WHERE keyword. If you pass in null, all records will be deleted.</param>
		/// <returns>The number of records deleted.</returns>
		/// <exception cref="System.Data.SqlClient.SqlException">If an error occurred while deleting the records.</exception>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// This creates a command object that when executed will
		/// delete record(s).
		/// </summary>
		/// <param name="whereSql">The where clause to use without the WHERE keyword. If you pass in null, all records will be deleted.</param>
		/// <returns>An instance of the <see cref="System.Data.SqlClient.SqlCommand"/> class.</returns>
		protected virtual System.Data.IDbCommand CreateDeleteCommand(string whereSql)
		{			
			string sql = "DELETE FROM [dbo].[Backends]";
			// Both null and an empty string leave the WHERE keyword out, so either value deletes
			// every row. The clause text is appended as-is; values belong in parameters, as
			// DeleteByPrimaryKey does.
			if((null != whereSql) && (0 < whereSql.Length))
			{
				sql += " WHERE " + whereSql;
			}
			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// This deletes all records specified in the <see cref="BackendsRow"/> class.
		/// </summary>
		/// <returns>The total number of deleted records.</returns>
		public int DeleteAll()
		{
			// An empty clause is dropped by CreateDeleteCommand, so this issues a DELETE with no
			// WHERE and removes every row in the table.
			return Delete("");
		}
		#endregion
		
		#region Mapping methods
		
		/// <summary>
		/// This will map the records returned from the database into
		/// an array of <see cref="BackendsRow"/> objects.
		/// </summary>
		/// <param name="command">An instance of the <see cref="System.Data.IDbCommand"/> class.</param>
		/// <returns>An array of the <see cref="BackendsRow"/> class that contains the data returned from the executed query.</returns>
		/// <exception cref="System.Data.SqlClient.SqlException">A SqlException that represents the error that occurred.</exception>
		protected BackendsRow[] MapRecords(System.Data.IDbCommand command)
		{
			// The reader created here is disposed when mapping finishes, even if mapping throws.
			using(System.Data.IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// This will map the records returned from the database into
		/// an array of <see cref="BackendsRow"/> objects.
		/// </summary>
		/// <param name="reader">An instance of the records returned from the database.</param>
		/// <returns>An array of the <see cref="BackendsRow"/> class that contains the data returned from the executed query.</returns>
		/// <exception cref="System.Data.SqlClient.SqlException">A SqlException that represents the error that occurred.</exception>
		protected BackendsRow[] MapRecords(System.Data.IDataReader reader)
		{
			// The total record count is not needed when the startIndex is zero and length is max.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// This will map the records returned from the database into
		/// an array of <see cref="BackendsRow"/> objects. The MapRecords(s)
		/// is not responsible for closing the passed in reader. It will close
		/// all other open readers that it creates internally.
		/// </summary>
		/// <param name="reader">An instance of the <see cref="System.Data.IDataReader"/> class that contains the data read back from the executed query.</param>
		/// <param name="startIndex">This <see cref="System.Int32"/> instance represents the inclusive, zero based starting index
		/// of the subset of data to be returned. Passing in a negative number or zero will
		/// not affect the beginning of the data returned.
		/// </param>
		/// <param name="length">
		/// This <see cref="System.Int32"/> instance represents the number of records that will be returned.
		/// Passing in zero will return no records. A negative number will be treated like zero.
		/// If the value if larger than the max, the max will be used and no error will be generated.
		/// </param>
		/// <param name="totalRecordCount">
		/// This <see cref="System.Int32"/> instance represents the total record count of the records if
		/// the data were not subsetted using the <paramref name="startIndex"/> and <paramref name="length"/> parameters.
		/// If this value is zero, this method will set the value to the total number of records the query
		/// would have returned if it was not subsetted. Else, the value is assumed to the previously
		/// retrieved total record count and will not be recalculated.
		/// </param>
		/// <returns>An array of the <see cref="BackendsRow"/> class that contains the data returned from the executed query.</returns>
		/// <exception cref="System.Data.SqlClient.SqlException">A SqlException that represents the error that occurred.</exception>
		protected virtual BackendsRow[] MapRecords(System.Data.IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			// Negative bounds are rejected with an exception here, not clamped, so callers must
			// pass startIndex and length of zero or more.
			if(0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if(0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			int depotColumnIndex = reader.GetOrdinal(DepotColumnName);
			int depotGUIDColumnIndex = reader.GetOrdinal(DepotGUIDColumnName);
			int numColumnIndex = reader.GetOrdinal(NumColumnName);
			int saltColumnIndex = reader.GetOrdinal(SaltColumnName);
			int serverColumnIndex = reader.GetOrdinal(ServerColumnName);
			int dBColumnIndex = reader.GetOrdinal(DBColumnName);
			int lookedUpColumnIndex = reader.GetOrdinal(LookedUpColumnName);
			int failedConnectColumnIndex = reader.GetOrdinal(FailedConnectColumnName);
			int skipMinutesColumnIndex = reader.GetOrdinal(SkipMinutesColumnName);
			int pushRequestHighwaterColumnIndex = reader.GetOrdinal(PushRequestHighwaterColumnName);
			int pushRescindHighwaterColumnIndex = reader.GetOrdinal(PushRescindHighwaterColumnName);
			int pushChangeHighwaterColumnIndex = reader.GetOrdinal(PushChangeHighwaterColumnName);
			int addedRelatedEdgeHighwaterColumnIndex = reader.GetOrdinal(AddedRelatedEdgeHighwaterColumnName);
			int removedRelatedHighwaterColumnIndex = reader.GetOrdinal(RemovedRelatedHighwaterColumnName);
			int pushParentChangeHighwaterColumnIndex = reader.GetOrdinal(PushParentChangeHighwaterColumnName);
			int fRaidFlagColumnIndex = reader.GetOrdinal(FRaidFlagColumnName);
			int deletedDateColumnIndex = reader.GetOrdinal(DeletedDateColumnName);
			int uniqueGUIDColumnIndex = reader.GetOrdinal(UniqueGUIDColumnName);
			int nextConnectColumnIndex = reader.GetOrdinal(NextConnectColumnName);

		    var arrayList = new System.Collections.ArrayList();
			// absoluteIndex starts at minus startIndex, so the first startIndex rows bring it up
			// to zero and are skipped. The rows after that count 1, 2, 3 and so on. For example,
			// with startIndex 10 and length 5, reader rows 11 to 15 get absoluteIndex 1 to 5 and
			// are mapped, which are zero-based positions 10 to 14.
			int absoluteIndex = -startIndex;
			while(reader.Read())
			{
				++absoluteIndex;
				// Only rows inside the requested window are turned into BackendsRow objects. Rows
				// before and after the window are still read, so the reader is walked through, but
				// they are not materialized.
				if(0 < absoluteIndex && absoluteIndex <= length)
				{
					BackendsRow row = new BackendsRow();
					arrayList.Add(row);

					row.Depot = Convert.ToString(reader.GetValue(depotColumnIndex));
					row.DepotGUID = Convert.ToString(reader.GetValue(depotGUIDColumnIndex));
					row.Num = Convert.ToInt32(reader.GetValue(numColumnIndex));
					row.Salt = Convert.ToString(reader.GetValue(saltColumnIndex));
					row.Server = Convert.ToString(reader.GetValue(serverColumnIndex));
					row.DB = Convert.ToString(reader.GetValue(dBColumnIndex));
					row.LookedUp = Convert.ToDateTime(reader.GetValue(lookedUpColumnIndex));
					row.FailedConnect = Convert.ToDateTime(reader.GetValue(failedConnectColumnIndex));
					row.SkipMinutes = Convert.ToInt32(reader.GetValue(skipMinutesColumnIndex));
					row.PushRequestHighwater = (byte[])(reader.GetValue(pushRequestHighwaterColumnIndex));
					row.PushRescindHighwater = (byte[])(reader.GetValue(pushRescindHighwaterColumnIndex));
					row.PushChangeHighwater = (byte[])(reader.GetValue(pushChangeHighwaterColumnIndex));
					row.AddedRelatedEdgeHighwater = Convert.ToInt32(reader.GetValue(addedRelatedEdgeHighwaterColumnIndex));
					row.RemovedRelatedHighwater = (byte[])(reader.GetValue(removedRelatedHighwaterColumnIndex));
					row.PushParentChangeHighwater = (byte[])(reader.GetValue(pushParentChangeHighwaterColumnIndex));
					row.FRaidFlag = Convert.ToBoolean(reader.GetValue(fRaidFlagColumnIndex));
					row.DeletedDate = Convert.ToDateTime(reader.GetValue(deletedDateColumnIndex));
					row.UniqueGUID = Convert.ToString(reader.GetValue(uniqueGUIDColumnIndex));
					// NextConnect is the only column checked for DBNull. Every other column goes
					// straight through Convert or a byte[] cast, so it must hold a value in every
					// returned row.
					if(false == reader.IsDBNull(nextConnectColumnIndex))
						row.NextConnect = Convert.ToDateTime(reader.GetValue(nextConnectColumnIndex));
					// The loop stops early once the window is full, but only when the caller does
					// not want a total count. A totalRecordCount of 0 means "count everything",
					// which forces the reader to run to the end. GetRow relies on the early stop:
					// it passes -1 and length 1, so only one row is read.
					if((absoluteIndex == length) && (0 != totalRecordCount))
						break;
				}
			}
			// When the count was requested, absoluteIndex ends at total minus startIndex, and
			// adding startIndex back gives the total. For example, 23 rows with startIndex 10
			// leave absoluteIndex at 13, and 13 + 10 = 23. In every other case the out value is
			// reset to -1, not left as the caller passed it.
			totalRecordCount = 0 == totalRecordCount ? absoluteIndex + startIndex : -1;
			return (BackendsRow[])arrayList.ToArray(typeof(BackendsRow));
		}

		/// <summary>
		/// This will map the records returned from the database into
		/// a <see cref="System.Data.DataTable"/>.
		/// </summary>
		/// <param name="command">An instance of the <see cref="System.Data.IDbCommand"/> class.</param>
		/// <returns>A <see cref="System.Data.DataTable"/> that contains the data returned from the executed query.</returns>
		/// <exception cref="System.Data.SqlClient.SqlException">A SqlException that represents the error that occurred.</exception>
		protected System.Data.DataTable MapRecordsToDataTable(System.Data.IDbCommand command)
		{
			using(System.Data.IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		/// <summary>
		/// This will map the records returned from the database into
		/// a <see cref="System.Data.DataTable"/>.
		/// </summary>
		/// <param name="reader">An instance of the <see cref="System.Data.IDataReader"/> class that contains the data returned from the executed query.</param>
		/// <returns>A <see cref="System.Data.DataTable"/> that contains the data returned from the executed query.</returns>
		/// <exception cref="System.Data.SqlClient.SqlException">A SqlException that represents the error that occurred.</exception>
		protected System.Data.DataTable MapRecordsToDataTable(System.Data.IDataReader reader)
		{
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// This will map the records returned from the database into
		/// a <see cref="System.Data.DataTable"/>. The MapRecords(s) is not responsible 
		/// for closing the passed in reader. It will close all other open readers that it 
		/// creates internally.
		/// </summary>
		/// <param name="reader">An instance of the <see cref="System.Data.IDataReader"/> class that contains the data returned from executing a query.</param>
		/// <param name="startIndex">This <see cref="System.Int32"/> instance represents the inclusive, zero based starting index
		/// of the subset of data to be returned. Passing in a negative number or zero will
		/// not affect the beginning of the data returned.
		/// </param>
		/// <param name="length">
		/// This <see cref="System.Int32"/> instance represents the number of records that will be returned.
		/// Passing in zero will return no records. A negative number will be treated like zero.
		/// If the value if larger than the max, the max will be used and no error will be generated.
		/// </param>
		/// <param name="totalRecordCount">
		/// This <see cref="System.Int32"/> instance represents the total record count of the records if
		/// the data were not subsetted using the <paramref name="startIndex"/> and <paramref name="length"/> parameters.
		/// If this value is zero, this method will set the value to the total number of records the query
		/// would have returned if it was not subsetted. Else, the value is assumed to the previously
		/// retrieved total record count and will not be recalculated.
		/// </param>
		/// <returns>A <see cref="System.Data.DataTable"/> that contains the subsetted data returned from the executed query.</returns>
		/// <exception cref="System.Data.SqlClient.SqlException">A SqlException that represents the error that occurred.</exception>
		protected virtual System.Data.DataTable MapRecordsToDataTable(System.Data.IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if(0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// This is an optimization because the number of fields never changes.
			int fieldCount = reader.FieldCount;
			// The same windowing arithmetic as the BackendsRow mapping: absoluteIndex from 1 to
			// length are the rows kept, and the total is rebuilt at the end as absoluteIndex +
			// startIndex.
			int absoluteIndex = -startIndex;
			System.Data.DataTable table = this.CreateDataTable(); 

				// This allows the GridControl to display the data much faster.
				table.BeginLoadData();
			object[] values = new object[fieldCount];

			while(reader.Read())
			{
				++absoluteIndex;
				if(0 < absoluteIndex && absoluteIndex <= length)
				{
						reader.GetValues(values);
						// LoadDataRow matches values to columns by position, not by name. The
						// column order built in CreateDataTable must therefore follow the column
						// order returned by SELECT * on the table. Reordering either one shifts
						// values into the wrong columns or fails the type checks.
						table.LoadDataRow(values, true);
						if((absoluteIndex == length) && (0 != totalRecordCount))
							break;
				}
			}
			table.EndLoadData();

			// The count is filled in only when the caller passed 0; otherwise it is set to -1. The
			// single-argument overload passes 0, so it always reads every row and computes the
			// count.
			totalRecordCount = 0 == totalRecordCount ? absoluteIndex + startIndex : -1;
			return table;
		}

		/// <summary>
		/// This will map the records returned from the database into
		/// a <see cref="BackendsRow"/> class.
		/// </summary>
		/// <param name="row">The row to use to create the <see cref="BackendsRow"/>.</param>
		/// <returns>An instance of the <see cref="BackendsRow"/> class using the data from the specified row.</returns>
		/// <exception cref="System.Data.SqlClient.SqlException">If an error occurs while accessing the data in the row.</exception>
		protected virtual BackendsRow MapRow(System.Data.DataRow row)
		{
			BackendsRow mappedObject = new BackendsRow();

			System.Data.DataTable dataTable = row.Table;
			System.Data.DataColumn dataColumn;
			
			dataColumn = dataTable.Columns[DepotColumnName];
			// Null cells are skipped, so the matching BackendsRow property keeps its default value
			// instead of receiving DBNull.
			if(false == row.IsNull(dataColumn))
				mappedObject.Depot = (string)row[dataColumn];

			dataColumn = dataTable.Columns[DepotGUIDColumnName];
			if(false == row.IsNull(dataColumn))
				mappedObject.DepotGUID = (string)row[dataColumn];

			dataColumn = dataTable.Columns[NumColumnName];
			if(false == row.IsNull(dataColumn))
				mappedObject.Num = (int)row[dataColumn];

			dataColumn = dataTable.Columns[SaltColumnName];
			if(false == row.IsNull(dataColumn))
				mappedObject.Salt = (string)row[dataColumn];

			dataColumn = dataTable.Columns[ServerColumnName];
			if(false == row.IsNull(dataColumn))
				mappedObject.Server = (string)row[dataColumn];

			dataColumn = dataTable.Columns[DBColumnName];
			if(false == row.IsNull(dataColumn))
				mappedObject.DB = (string)row[dataColumn];

			dataColumn = dataTable.Columns[LookedUpColumnName];
			if(false == row.IsNull(dataColumn))
				mappedObject.LookedUp = (DateTime)row[dataColumn];

			dataColumn = dataTable.Columns[FailedConnectColumnName];
			if(false == row.IsNull(dataColumn))
				mappedObject.FailedConnect = (DateTime)row[dataColumn];

			dataColumn = dataTable.Columns[SkipMinutesColumnName];
			if(false == row.IsNull(dataColumn))
				mappedObject.SkipMinutes = (int)row[dataColumn];

			dataColumn = dataTable.Columns[PushRequestHighwaterColumnName];
			if(false == row.IsNull(dataColumn))
				mappedObject.PushRequestHighwater = (byte[])row[dataColumn];

			dataColumn = dataTable.Columns[PushRescindHighwaterColumnName];
			if(false == row.IsNull(dataColumn))
				mappedObject.PushRescindHighwater = (byte[])row[dataColumn];

			dataColumn = dataTable.Columns[PushChangeHighwaterColumnName];
			if(false == row.IsNull(dataColumn))
				mappedObject.PushChangeHighwater = (byte[])row[dataColumn];

			dataColumn = dataTable.Columns[AddedRelatedEdgeHighwaterColumnName];
			if(false == row.IsNull(dataColumn))
				mappedObject.AddedRelatedEdgeHighwater = (int)row[dataColumn];

			dataColumn = dataTable.Columns[RemovedRelatedHighwaterColumnName];
			if(false == row.IsNull(dataColumn))
				mappedObject.RemovedRelatedHighwater = (byte[])row[dataColumn];

			dataColumn = dataTable.Columns[PushParentChangeHighwaterColumnName];
			if(false == row.IsNull(dataColumn))
				mappedObject.PushParentChangeHighwater = (byte[])row[dataColumn];

			// This column is named "FRaidFlag" in the DataTable, unlike the database column
			// "fRaidFlag". CreateDataTable and AddParameter use the same capitalized spelling, so
			// all three must change together.
			dataColumn = dataTable.Columns["FRaidFlag"];
			if(false == row.IsNull(dataColumn))
				mappedObject.FRaidFlag = (bool)row[dataColumn];

			dataColumn = dataTable.Columns[DeletedDateColumnName];
			if(false == row.IsNull(dataColumn))
				mappedObject.DeletedDate = (DateTime)row[dataColumn];

			dataColumn = dataTable.Columns[UniqueGUIDColumnName];
			if(false == row.IsNull(dataColumn))
				mappedObject.UniqueGUID = (string)row[dataColumn];

			dataColumn = dataTable.Columns[NextConnectColumnName];
			// When NextConnect is null in the DataRow, the property is never assigned. The row's
			// own null flag then decides whether Insert or Update sends DBNull.
			if(false == row.IsNull(dataColumn))
				mappedObject.NextConnect = (DateTime)row[dataColumn];

			return mappedObject;
		}

		/// <summary>
		/// This method creates an empty table with the columns of the Backends table.
		/// </summary>
		/// <returns>A <see cref="System.Data.DataTable"/> with the columns of the Backends table.</returns>
		protected virtual System.Data.DataTable CreateDataTable()
		{
			System.Data.DataTable dataTable = new System.Data.DataTable();
			System.Data.DataColumn dataColumn;
			dataTable.TableName = "Backends";

			// Add each column to the data table.
		
			// Depot
			dataColumn = dataTable.Columns.Add(DepotColumnName, typeof(System.String));
			// The MaxLength values here are enforced by the DataTable when values are set. Longer
			// strings are rejected locally, before any database call.
			dataColumn.MaxLength = 40;
			dataColumn.AllowDBNull = false;
		
			// DepotGUID
			dataColumn = dataTable.Columns.Add(DepotGUIDColumnName, typeof(System.String));
			dataColumn.MaxLength = 50;
			dataColumn.AllowDBNull = false;
		
			// Num
			dataColumn = dataTable.Columns.Add(NumColumnName, typeof(System.Int32));
			// Num is read-only and auto-incrementing in the table because the database assigns it.
			// Locally generated values are only placeholders until the row is saved.
			dataColumn.ReadOnly = true;
			dataColumn.AllowDBNull = false;
			dataColumn.Unique = true;
			dataColumn.AutoIncrement = true;
		
			// Salt
			dataColumn = dataTable.Columns.Add(SaltColumnName, typeof(System.String));
			dataColumn.MaxLength = 3000;
			dataColumn.AllowDBNull = false;
		
			// Server
			dataColumn = dataTable.Columns.Add(ServerColumnName, typeof(System.String));
			dataColumn.MaxLength = 128;
			dataColumn.AllowDBNull = false;
		
			// DB
			dataColumn = dataTable.Columns.Add(DBColumnName, typeof(System.String));
			dataColumn.MaxLength = 128;
			dataColumn.AllowDBNull = false;
		
			// LookedUp
			dataColumn = dataTable.Columns.Add(LookedUpColumnName, typeof(System.DateTime));
			dataColumn.AllowDBNull = false;
		
			// FailedConnect
			dataColumn = dataTable.Columns.Add(FailedConnectColumnName, typeof(System.DateTime));
			dataColumn.AllowDBNull = false;
		
			// SkipMinutes
			dataColumn = dataTable.Columns.Add(SkipMinutesColumnName, typeof(System.Int32));
			dataColumn.AllowDBNull = false;
		
			// PushRequestHighwater
			dataColumn = dataTable.Columns.Add(PushRequestHighwaterColumnName, typeof(byte[]));
			dataColumn.AllowDBNull = false;
		
			// PushRescindHighwater
			dataColumn = dataTable.Columns.Add(PushRescindHighwaterColumnName, typeof(byte[]));
			dataColumn.AllowDBNull = false;
		
			// PushChangeHighwater
			dataColumn = dataTable.Columns.Add(PushChangeHighwaterColumnName, typeof(byte[]));
			dataColumn.AllowDBNull = false;
		
			// AddedRelatedEdgeHighwater
			dataColumn = dataTable.Columns.Add(AddedRelatedEdgeHighwaterColumnName, typeof(System.Int32));
			dataColumn.AllowDBNull = false;
		
			// RemovedRelatedHighwater
			dataColumn = dataTable.Columns.Add(RemovedRelatedHighwaterColumnName, typeof(byte[]));
			dataColumn.AllowDBNull = false;
		
			// PushParentChangeHighwater
			dataColumn = dataTable.Columns.Add(PushParentChangeHighwaterColumnName, typeof(byte[]));
			dataColumn.AllowDBNull = false;
		
			// FRaidFlag
			dataColumn = dataTable.Columns.Add("FRaidFlag", typeof(System.Boolean));
			// The database spelling is kept only as the caption. The column name stays "FRaidFlag"
			// to match MapRow and the parameter name.
			dataColumn.Caption = FRaidFlagColumnName;
			dataColumn.AllowDBNull = false;
		
			// DeletedDate
			dataColumn = dataTable.Columns.Add(DeletedDateColumnName, typeof(System.DateTime));
			dataColumn.AllowDBNull = false;
		
			// UniqueGUID
			dataColumn = dataTable.Columns.Add(UniqueGUIDColumnName, typeof(System.String));
			dataColumn.MaxLength = 50;
			dataColumn.AllowDBNull = false;
		
			// NextConnect
			dataColumn = dataTable.Columns.Add(NextConnectColumnName, typeof(System.DateTime));
			
			return dataTable;  
		}

	    /// <summary>
	    /// This method adds a parameter to the command based on the column name
	    /// and the data that is being passed in.
	    /// </summary>
	    /// <param name="cmd">The command to add the paraneter to.</param>
	    /// <param name="paramName">The name of the parameter to add.</param>
	    /// <param name="value">The value for the specified parameter.</param>
	    /// <returns>A parameter that has been added to the parameter collection.</returns>
        protected virtual System.Data.IDbDataParameter AddParameter(System.Data.IDbCommand cmd, string paramName, object value)
        {
            System.Data.IDbDataParameter parameter;
			
			switch(paramName)
			{
				case DepotColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.String, value);
					break;
				case DepotGUIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.String, value);
					break;
				case NumColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
					break;
				case SaltColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.String, value);
					break;
				case ServerColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.String, value);
					break;
				case DBColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.String, value);
					break;
				case LookedUpColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.DateTime, value);
					break;
				case FailedConnectColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.DateTime, value);
					break;
				case SkipMinutesColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
					break;
				case PushRequestHighwaterColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.Binary, value);
					break;
				case PushRescindHighwaterColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.Binary, value);
					break;
				case PushChangeHighwaterColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.Binary, value);
					break;
				case AddedRelatedEdgeHighwaterColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32, value);
					break;
				case RemovedRelatedHighwaterColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.Binary, value);
					break;
				case PushParentChangeHighwaterColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.Binary, value);
					break;
				// The parameter name is the capitalized "FRaidFlag", not FRaidFlagColumnName.
				// Insert and Update pass this spelling, and the SQL text uses it as the
				// placeholder.
				case "FRaidFlag":
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.Boolean, value);
					break;
				case DeletedDateColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.DateTime, value);
					break;
				case UniqueGUIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.String, value);
					break;
				case NextConnectColumnName:
					parameter = _db.AddParameter(cmd, paramName, System.Data.DbType.DateTime, value);
					break;
				default:
					// Any name not listed here throws. A new column needs a case here as well as
					// in the Insert and Update statements.
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			return parameter;
		}
		#endregion

		#endregion
	}
	#endregion
}
