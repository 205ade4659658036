 #pragma warning disable 1591

using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.WorkItemDB
{
	
	///<summary>
	/// This is the Data Access Logic Base Class for the <c ref="xxTreeProvider">xxTree</c> class.  This class is
	/// responsible for exposing record level database functionality.
	///</summary>
	public abstract class xxTreeCollection_Base
	{
		#region Column Name Constants
		
		/// <summary>
		/// These are the database column names as the reader returns them. Several contain spaces,
		/// which is why the SQL brackets them and the DataTable uses names without spaces.
		/// </summary>
		public const string IDColumnName                              = "ID";
		public const string ParentIDColumnName                        = "ParentID";
		public const string NodeNameColumnName                        = "Node Name";
		public const string NodeTypeColumnName                        = "Node Type";
		public const string InDeletedTreeFlagColumnName               = "InDeletedTreeFlag";
		public const string InAdminOnlyTreeFlagColumnName             = "InAdminOnlyTreeFlag";
		public const string TeamProjectColumnName                     = "Team Project";
		public const string AreaLevel1ColumnName                      = "Area Level 1";
		public const string AreaLevel2ColumnName                      = "Area Level 2";
		public const string AreaLevel3ColumnName                      = "Area Level 3";
		public const string AreaLevel4ColumnName                      = "Area Level 4";
		public const string AreaLevel5ColumnName                      = "Area Level 5";
		public const string AreaLevel6ColumnName                      = "Area Level 6";
		public const string AreaLevel7ColumnName                      = "Area Level 7";
		public const string IterationLevel1ColumnName                 = "Iteration Level 1";
		public const string IterationLevel2ColumnName                 = "Iteration Level 2";
		public const string IterationLevel3ColumnName                 = "Iteration Level 3";
		public const string IterationLevel4ColumnName                 = "Iteration Level 4";
		public const string IterationLevel5ColumnName                 = "Iteration Level 5";
		public const string IterationLevel6ColumnName                 = "Iteration Level 6";
		public const string IterationLevel7ColumnName                 = "Iteration Level 7";
		public const string AreaPathColumnName                        = "AreaPath";
		public const string IterationPathColumnName                   = "Iteration Path";
		public const string ChangedDateColumnName                     = "Changed Date";
		

		#endregion
	    #region Private Members

        private TfsWorkItemTracking _db;

	    #endregion

		#region Constructors
		
		// Constructor
        public xxTreeCollection_Base(TfsWorkItemTracking db)
		{
			// The connection wrapper is held for the object's lifetime and used for all commands
			// and readers.
			_db = db;
		}

        #endregion

		#region Properties

        ///<summary>
        /// Specifies the <c ref="TfsWorkItemTracking"/> instance that this class will use.
        ///</summary>
		protected TfsWorkItemTracking Database
		{
			get { return _db; }
		}
		#endregion
		
		#region Get Methods
		
        ///<summary>
        /// Gets all records from the xxTree table.
        ///</summary>
        ///<returns>Array of <see cref="xxTreeRow"/> objects.</returns>
        public virtual xxTreeRow[] GetAll()
        {
            return MapRecords( CreateGetAllCommand() );
        }
        
        ///<summary>
        /// Gets all records from the xxTree table as a <c ref="System.Data.DataTable"/>.
        ///</summary>
        ///<returns><c ref="System.Data.DataTable"/>.</returns>
        public virtual System.Data.DataTable GetAllAsDataTable()
        {
            return MapRecordsToDataTable( CreateGetAllCommand() );
        }
        
        ///<summary>
        /// Creates an <c ref="System.Data.IDbCommand"/> object for the GetAll query.
        ///</summary>
        ///<returns><c ref="System.Data.IDbCommand"/> object.</returns>
        protected virtual System.Data.IDbCommand CreateGetAllCommand()
        {
            return CreateGetCommand( null, null );
        }

        ///<summary>
        /// Returns a single <c ref="xxTreeRow"/> instance.
        ///</summary>
        ///<param name="whereSql">String representing the SQL where criteria.</param>
        ///<returns>A <see cref="xxTreeRow"/> object.</returns>
        public xxTreeRow GetRow(string whereSql)
        {
            // -1 means no total is wanted, so reading stops after the first row.
            int totalRecordCount = -1;
            // Returns the first matching row in database order, because no order-by is given. It
            // returns null when nothing matches.
            xxTreeRow[] rows = GetAsArray( whereSql, (string)null, 0, 1, ref totalRecordCount );
            return rows.Length > 0 ? rows[0] : null;
        }

        ///<summary>
        /// Returns an array of <c ref="xxTreeRow"/> objects.
        ///</summary>
        ///<param name="whereSql">String representing the SQL where criteria.</param>
        ///<param name="orderBySql">String representing the SQL order by criteria.</param>
        ///<returns>An Array of <see cref="xxTreeRow"/> objects.</returns>
        public xxTreeRow[] GetAsArray(string whereSql, string orderBySql)
        {
            int count = -1;
            // int.MaxValue as length means no upper bound on the rows returned.
            return GetAsArray( whereSql, orderBySql, 0, int.MaxValue, ref count );
        }

        ///<summary>
        /// Returns an array of <c ref="xxTreeRow"/> objects.
        ///</summary>
        ///<param name="whereSql">String representing the SQL where criteria.</param>
        ///<param name="orderBySql">String representing the SQL order by criteria.</param>
        ///<param name="startIndex">startIndex to return results from.</param>
        ///<param name="length">Number of results to return.</param>
        ///<param name="totalRecordCount">Pass 0 to receive the total record count; otherwise set to -1.</param>
        ///<returns>An Array of <see cref="xxTreeRow"/> objects.</returns>
        public virtual xxTreeRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
        {
            // The reader is disposed here; the mapping methods themselves never close it.
            using ( IDataReader reader = _db.ExecuteReader( CreateGetCommand(whereSql, orderBySql) ) )
            {
                return MapRecords(reader, startIndex, length, ref totalRecordCount );
            }
        }

        ///<summary>
        /// Returns a <c ref="System.Data.DataTable"/>.
        ///</summary>
        ///<param name="whereSql">String representing the SQL where criteria.</param>
        ///<param name="orderBySql">String representing the SQL order by criteria.</param>
        ///<returns><c ref="System.Data.DataTable"/> object.</returns>
        public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql)
        {
            int count = -1;
            return GetAsDataTable( whereSql, orderBySql, 0, int.MaxValue, ref count );
        }

        ///<summary>
        /// Returns a <c ref="System.Data.DataTable"/>.
        ///</summary>
        ///<param name="whereSql">String representing the SQL where criteria.</param>
        ///<param name="orderBySql">String representing the SQL order by criteria.</param>
        ///<param name="startIndex">startIndex to return results from.</param>
        ///<param name="length">Number of results to return.</param>
        ///<param name="totalRecordCount">Pass 0 to receive the total record count; otherwise set to -1.</param>
        ///<returns><c ref="System.Data.DataTable"/> object.</returns>
        public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
        {
            using ( IDataReader reader = _db.ExecuteReader( CreateGetCommand(whereSql, orderBySql) ) )
            {
                return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount );
            }
        }

        ///<summary>
        /// Creates an <c ref="System.Data.IDbCommand"/> object for the Select query.
        ///</summary>
        ///<param name="whereSql">String representing the SQL where criteria.</param>
        ///<param name="orderBySql">String representing the SQL order by criteria.</param>
        ///<returns><c ref="System.Data.IDbCommand"/> object.</returns>
        protected virtual System.Data.IDbCommand CreateGetCommand(string whereSql, string orderBySql)
        {
            // The where and order-by text is appended verbatim, so callers should bind values as
            // parameters the way GetByPrimaryKey does rather than inlining them. A null or empty
            // string leaves that clause out.
            string sql = "SELECT * FROM [dbo].[xxTree]";

            if( null != whereSql && 0 < whereSql.Length )
                sql += " WHERE " + whereSql;
            if( null != orderBySql && 0 < orderBySql.Length )
                sql += " ORDER BY " + orderBySql;

            return _db.CreateCommand( sql );
        }
		
        ///<summary>
        /// Gets a <see cref="xxTreeRow"/> object from the database.
        ///</summary>
        /// <param name="ID">Corresponds to the database column [dbo].[xxTree].[ID]</param>
        ///<returns>A <see cref="xxTreeRow"/> object from the database.</returns>
        public virtual xxTreeRow GetByPrimaryKey(int ID)
        {
			// Bound as a parameter, so the key is never placed into the SQL text.
			string whereSql = "[ID]=" + _db.CreateSqlParameterName("ID");
			IDbCommand command = CreateGetCommand(whereSql, null);
			AddParameter(command, IDColumnName, ID);
            xxTreeRow[] rows = MapRecords(command);
            // ID is the key, so at most one row is expected; null means no match.
            return rows.Length > 0 ? rows[0] : null;
        }
		
        ///<summary>
        /// Returns an array of <c ref="xxTreeRow"/> objects.
        ///</summary>
        ///<param name="ProjectName"></param>
        ///<returns>An Array of <see cref="xxTreeRow"/> objects.</returns>
        public virtual xxTreeRow[] GetByProjectName(System.String ProjectName)
        {
            return MapRecords( CreateGetByProjectNameCommand(ProjectName) );
        }

        ///<summary>
        /// Returns a <c ref="System.Data.DataTable"/> of the matching records.
        ///</summary>
        ///<param name="ProjectName"></param>
        ///<returns><c ref="System.Data.DataTable"/> object.</returns>
        public virtual System.Data.DataTable GetByProjectNameAsDataTable(System.String ProjectName)
        {
            return MapRecordsToDataTable( CreateGetByProjectNameCommand(ProjectName) );
        }

        ///<summary>
        /// Creates an <c ref="System.Data.IDbCommand"/> object for the GetByProjectName query.
        ///</summary>
        ///<returns><c ref="System.Data.IDbCommand"/> object.</returns>
        protected virtual System.Data.IDbCommand CreateGetByProjectNameCommand(System.String ProjectName)
        {
			string whereSql = "";
			// The column name has a space and must stay bracketed. The parameter name has no space
			// because it must be a valid placeholder.
			whereSql += "[Team Project]=" + _db.CreateSqlParameterName("TeamProject");
			
			IDbCommand command = CreateGetCommand( whereSql, null );
			// The name "TeamProject" must match both the placeholder above and a case in
			// AddParameter.
			AddParameter(command, "TeamProject", ProjectName);
			return command;
        }
		
		#endregion
		
	    #region Insert Methods
        /// <summary>
        /// Inserts one row. ID is excluded from the column list because the database assigns it.
        /// </summary>
        public virtual void Insert(xxTreeRow value)
        {
            string sql = 
				"INSERT INTO [dbo].[xxTree] (" +
				"[ParentID], [Node Name], [Node Type], [InDeletedTreeFlag], [InAdminOnlyTreeFlag], [Team Project], [Area Level 1], [Area Level 2], [Area Level 3], [Area Level 4], [Area Level 5], [Area Level 6], [Area Level 7], [Iteration Level 1], [Iteration Level 2], [Iteration Level 3], [Iteration Level 4], [Iteration Level 5], [Iteration Level 6], [Iteration Level 7], [Area Path], [Changed Date]) VALUES (" 
					+ _db.CreateSqlParameterName("ParentID") + ", " 
					+ _db.CreateSqlParameterName("NodeName") + ", " 
					+ _db.CreateSqlParameterName("NodeType") + ", " 
					+ _db.CreateSqlParameterName("InDeletedTreeFlag") + ", " 
					+ _db.CreateSqlParameterName("InAdminOnlyTreeFlag") + ", " 
					+ _db.CreateSqlParameterName("TeamProject") + ", " 
					+ _db.CreateSqlParameterName("AreaLevel1") + ", " 
					+ _db.CreateSqlParameterName("AreaLevel2") + ", " 
					+ _db.CreateSqlParameterName("AreaLevel3") + ", " 
					+ _db.CreateSqlParameterName("AreaLevel4") + ", " 
					+ _db.CreateSqlParameterName("AreaLevel5") + ", " 
					+ _db.CreateSqlParameterName("AreaLevel6") + ", " 
					+ _db.CreateSqlParameterName("AreaLevel7") + ", " 
					+ _db.CreateSqlParameterName("IterationLevel1") + ", " 
					+ _db.CreateSqlParameterName("IterationLevel2") + ", " 
					+ _db.CreateSqlParameterName("IterationLevel3") + ", " 
					+ _db.CreateSqlParameterName("IterationLevel4") + ", " 
					+ _db.CreateSqlParameterName("IterationLevel5") + ", " 
					+ _db.CreateSqlParameterName("IterationLevel6") + ", " 
					+ _db.CreateSqlParameterName("IterationLevel7") + ", " 
					+ _db.CreateSqlParameterName("AreaPath") + ", " 
					+ _db.CreateSqlParameterName("ChangedDate") + ");" 
				+ "SELECT @@IDENTITY";

			// The parameter names below must match the placeholders in the statement and be known
			// to AddParameter, which throws on any other name.
			IDbCommand command = _db.CreateCommand(sql);
			AddParameter(command, ParentIDColumnName, value.ParentId);
			AddParameter(command, "NodeName", value.NodeName);
			AddParameter(command, "NodeType", value.NodeType);
			AddParameter(command, InDeletedTreeFlagColumnName, value.InDeletedTreeFlag);
			AddParameter(command, InAdminOnlyTreeFlagColumnName, value.InAdminOnlyTreeFlag);
			AddParameter(command, "TeamProject", value.TeamProject);
			AddParameter(command, "AreaLevel1", value.AreaLevel1);
			AddParameter(command, "AreaLevel2", value.AreaLevel2);
			AddParameter(command, "AreaLevel3", value.AreaLevel3);
			AddParameter(command, "AreaLevel4", value.AreaLevel4);
			AddParameter(command, "AreaLevel5", value.AreaLevel5);
			AddParameter(command, "AreaLevel6", value.AreaLevel6);
			AddParameter(command, "AreaLevel7", value.AreaLevel7);
			AddParameter(command, "IterationLevel1", value.IterationLevel1);
			AddParameter(command, "IterationLevel2", value.IterationLevel2);
			AddParameter(command, "IterationLevel3", value.IterationLevel3);
			AddParameter(command, "IterationLevel4", value.IterationLevel4);
			AddParameter(command, "IterationLevel5", value.IterationLevel5);
			AddParameter(command, "IterationLevel6", value.IterationLevel6);
			AddParameter(command, "IterationLevel7", value.IterationLevel7);
			AddParameter(command, AreaPathColumnName, value.AreaPath);
			AddParameter(command, "ChangedDate", value.ChangedDate);
			
            // The batch ends with SELECT @@IDENTITY, so the scalar is the new key. It is copied
            // back into value.ID, and any ID on the incoming row is never sent.
            value.ID = Convert.ToInt32(command.ExecuteScalar());

        }

		#endregion
		
	    #region Update Methods
        /// <summary>
        /// Writes every column of the row, keyed by ID, so the row must carry the full current
        /// state. Fields left at their defaults overwrite the stored values.
        /// </summary>
        public virtual bool  Update(xxTreeRow value)
        {
            string sql =
				"UPDATE [dbo].[xxTree] SET [ParentID]=" 
					+ _db.CreateSqlParameterName(ParentIDColumnName) + ", [Node Name]=" 
					+ _db.CreateSqlParameterName("NodeName") + ", [Node Type]=" 
					+ _db.CreateSqlParameterName("NodeType") + ", [InDeletedTreeFlag]=" 
					+ _db.CreateSqlParameterName(InDeletedTreeFlagColumnName) + ", [InAdminOnlyTreeFlag]=" 
					+ _db.CreateSqlParameterName(InAdminOnlyTreeFlagColumnName) + ", [Team Project]=" 
					+ _db.CreateSqlParameterName("TeamProject") + ", [Area Level 1]=" 
					+ _db.CreateSqlParameterName("AreaLevel1") + ", [Area Level 2]=" 
					+ _db.CreateSqlParameterName("AreaLevel2") + ", [Area Level 3]=" 
					+ _db.CreateSqlParameterName("AreaLevel3") + ", [Area Level 4]=" 
					+ _db.CreateSqlParameterName("AreaLevel4") + ", [Area Level 5]=" 
					+ _db.CreateSqlParameterName("AreaLevel5") + ", [Area Level 6]=" 
					+ _db.CreateSqlParameterName("AreaLevel6") + ", [Area Level 7]=" 
					+ _db.CreateSqlParameterName("AreaLevel7") + ", [Iteration Level 1]=" 
					+ _db.CreateSqlParameterName("IterationLevel1") + ", [Iteration Level 2]=" 
					+ _db.CreateSqlParameterName("IterationLevel2") + ", [Iteration Level 3]=" 
					+ _db.CreateSqlParameterName("IterationLevel3") + ", [Iteration Level 4]=" 
					+ _db.CreateSqlParameterName("IterationLevel4") + ", [Iteration Level 5]=" 
					+ _db.CreateSqlParameterName("IterationLevel5") + ", [Iteration Level 6]=" 
					+ _db.CreateSqlParameterName("IterationLevel6") + ", [Iteration Level 7]=" 
					+ _db.CreateSqlParameterName("IterationLevel7") + ", [Area Path]=" 
					+ _db.CreateSqlParameterName("AreaPath") + ", [Changed Date]=" 
					+ _db.CreateSqlParameterName("ChangedDate") + " WHERE [ID]=" 
					+ _db.CreateSqlParameterName("ID");

			IDbCommand command = _db.CreateCommand(sql);
			AddParameter(command, ParentIDColumnName, value.ParentId);
			AddParameter(command, "NodeName", value.NodeName);
			AddParameter(command, "NodeType", value.NodeType);
			AddParameter(command, InDeletedTreeFlagColumnName, value.InDeletedTreeFlag);
			AddParameter(command, InAdminOnlyTreeFlagColumnName, value.InAdminOnlyTreeFlag);
			AddParameter(command, "TeamProject", value.TeamProject);
			AddParameter(command, "AreaLevel1", value.AreaLevel1);
			AddParameter(command, "AreaLevel2", value.AreaLevel2);
			AddParameter(command, "AreaLevel3", value.AreaLevel3);
			AddParameter(command, "AreaLevel4", value.AreaLevel4);
			AddParameter(command, "AreaLevel5", value.AreaLevel5);
			AddParameter(command, "AreaLevel6", value.AreaLevel6);
			AddParameter(command, "AreaLevel7", value.AreaLevel7);
			AddParameter(command, "IterationLevel1", value.IterationLevel1);
			AddParameter(command, "IterationLevel2", value.IterationLevel2);
			AddParameter(command, "IterationLevel3", value.IterationLevel3);
			AddParameter(command, "IterationLevel4", value.IterationLevel4);
			AddParameter(command, "IterationLevel5", value.IterationLevel5);
			AddParameter(command, "IterationLevel6", value.IterationLevel6);
			AddParameter(command, "IterationLevel7", value.IterationLevel7);
			AddParameter(command, AreaPathColumnName, value.AreaPath);
			AddParameter(command, "ChangedDate", value.ChangedDate);
			AddParameter(command, IDColumnName, value.ID);
			
            // True when at least one row matched the ID. A missing ID gives false instead of an
            // exception.
            return 0 != command.ExecuteNonQuery();
        }

        /// <summary>
        /// Updates a collection of <see cref="xxTreeRow"/> objects in the database.
        /// </summary>
        /// <param name="table">A <see cref="System.Data.DataTable" /> instance that will be used to update the data source.
        /// <para>
        /// The following columns are read to determine what data row values should be used during updates made to the data source:<br />
        /// Changed Rows: AreaLevel1, AreaLevel2, AreaLevel3, AreaLevel4, AreaLevel5, AreaLevel6, AreaLevel7, AreaPath, ChangedDate, ID, InAdminOnlyTreeFlag, InDeletedTreeFlag, IterationLevel1, IterationLevel2, IterationLevel3, IterationLevel4, IterationLevel5, IterationLevel6, IterationLevel7, IterationPath, NodeName, NodeType, ParentID, TeamProject<br />
        /// New Rows: AreaLevel1, AreaLevel2, AreaLevel3, AreaLevel4, AreaLevel5, AreaLevel6, AreaLevel7, AreaPath, ChangedDate, ID, InAdminOnlyTreeFlag, InDeletedTreeFlag, IterationLevel1, IterationLevel2, IterationLevel3, IterationLevel4, IterationLevel5, IterationLevel6, IterationLevel7, IterationPath, NodeName, NodeType, ParentID, TeamProject<br />
        /// Deleted Rows: ID<br />
        /// </para>
        /// </param>
        public void Update(DataTable table)
        {
            Update(table, true);
        }
        
        /// <summary>
        /// Updates a collection of <see cref="xxTreeRow"/> objects in the database.
        /// </summary>
        /// <param name="table">A <see cref="System.Data.DataTable" /> instance that will be used to update the data source.
        /// <para>
        /// The following columns are read to determine what data row values should be used during updates made to the data source:<br />
        /// Changed Rows: AreaLevel1, AreaLevel2, AreaLevel3, AreaLevel4, AreaLevel5, AreaLevel6, AreaLevel7, AreaPath, ChangedDate, ID, InAdminOnlyTreeFlag, InDeletedTreeFlag, IterationLevel1, IterationLevel2, IterationLevel3, IterationLevel4, IterationLevel5, IterationLevel6, IterationLevel7, IterationPath, NodeName, NodeType, ParentID, TeamProject<br />
        /// New Rows: AreaLevel1, AreaLevel2, AreaLevel3, AreaLevel4, AreaLevel5, AreaLevel6, AreaLevel7, AreaPath, ChangedDate, ID, InAdminOnlyTreeFlag, InDeletedTreeFlag, IterationLevel1, IterationLevel2, IterationLevel3, IterationLevel4, IterationLevel5, IterationLevel6, IterationLevel7, IterationPath, NodeName, NodeType, ParentID, TeamProject<br />
        /// Deleted Rows: ID<br />
        /// </para>
        /// </param>
        /// <param name="acceptChanges">Controls whether or not <see cref="System.Data.DataTable.AcceptChanges"/> is called
        /// on the <see cref="System.Data.DataTable" /> after updating the database.</param>
        public virtual void Update(DataTable table, bool acceptChanges)
        {
			DataRowCollection rows = table.Rows;
			
            // Walk the rows backwards. AcceptChanges on a deleted row removes it from the
            // collection, and going backwards keeps the remaining indexes valid.
            for (int i = rows.Count - 1; i >= 0; i--)
            {
                DataRow row = rows[i];

                switch (row.RowState)
                {
                    case DataRowState.Added:
                        // Insert writes the new identity into the mapped object, and it is then
                        // copied back over the DataRow's locally generated ID.
                        xxTreeRow inserted = MapRow(row);
                        Insert( inserted );
                        DataColumn idColumn = table.Columns[IDColumnName];
                        bool wasReadOnly = idColumn.ReadOnly;
                        idColumn.ReadOnly = false;
                        try { row[idColumn] = inserted.ID; }
                        finally { idColumn.ReadOnly = wasReadOnly; }
                        if (acceptChanges)
                            row.AcceptChanges();
                        break;
                    case DataRowState.Deleted:
                        // The ID of a deleted row cannot be read from its current version.
                        // Restoring the row first makes the ID readable for the delete statement.
                        row.RejectChanges();
                        try { DeleteByPrimaryKey( (int)row[IDColumnName] ); }
                        finally { row.Delete(); }
						// Accepting a deleted row removes it from the table.
						if (acceptChanges)
                            row.AcceptChanges();
                        break;
                    case DataRowState.Modified:
                        Update( MapRow(row) );
                        if (acceptChanges)
                            row.AcceptChanges();
                        break;
                    default:
                        break;
                }
            }
        }
		#endregion		
		
	    #region Delete Methods
        ///<summary>
        /// Deletes a <c ref="xxTreeRow">xxTreeRow</c> instance from the database.
        ///</summary>
        ///<param name="value">A <see cref="xxTreeRow"/> instance to be deleted from the database.</param>
		///<returns><see langword="true"/> if a row was deleted, otherwise <see langword="false"/>.</returns>
		public bool Delete(xxTreeRow value)
		{
		    return DeleteByPrimaryKey(value.ID);
		}
		
        /// <summary>
        /// Deletes a row from the <c>xxTree</c> table.
        /// </summary>
        /// <returns><see langword="true"/> if a row was deleted, otherwise <see langword="false"/>.</returns>
        public virtual bool DeleteByPrimaryKey(int ID)
        {
			string whereSql = "[ID]=" + _db.CreateSqlParameterName("ID");
			// Same statement as CreateDeleteByIDCommand, but the result is reduced to a bool.
			IDbCommand command = CreateDeleteCommand(whereSql);
			AddParameter(command, IDColumnName, ID);
            // False when no row had this ID.
            return 0 < command.ExecuteNonQuery();
        }
		
        /// <summary>
        /// Deletes a row from the <c>xxTree</c> table.
        /// </summary>
        /// <param name="ID">Corresponds to the database column [dbo].[xxTree].[ID]</param>
        /// <returns>Returns the number of affected rows.</returns>
        public int DeleteByID(int ID)
        {
            // Returns the raw affected-row count, which is 0 when the ID does not exist.
            return CreateDeleteByIDCommand(ID).ExecuteNonQuery();
        }

        /// <summary>
        /// Creates an <see cref="IDbCommand"/> instance for the DeleteByID command on the <c>xxTree</c> table.
        /// </summary>
        /// <param name="ID">Corresponds to the database column [dbo].[xxTree].[ID]</param>
        /// <returns>Returns an <see cref="IDbCommand"/> instance.</returns>
        protected virtual IDbCommand CreateDeleteByIDCommand(int ID)
        {
			string whereSql = "";
			whereSql += "[ID]=" + _db.CreateSqlParameterName("ID");
			IDbCommand command = CreateDeleteCommand( whereSql );
			AddParameter(command, IDColumnName, ID);
			return command;
        }

		/// <summary>
		/// Deletes one or more records from the <c>xxTree</c> table.
		/// </summary>
		/// <returns>Returns the number of affected rows.</returns>
		public int Delete(string whereSql)
		{
			// A null or empty whereSql produces a DELETE with no WHERE clause, which removes every
			// row in the table.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		/// <summary>
		/// Creates an <see cref="IDbCommand"/> instance for the Delete command on the <c>xxTree</c> table.
		/// </summary>
		/// <returns>Returns an <see cref="IDbCommand"/> instance.</returns>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[xxTree]";
			// Only a non-empty filter adds a WHERE clause.
			if( null != whereSql && 0 < whereSql.Length )
				sql += " WHERE " + whereSql;

			return _db.CreateCommand(sql);
		}
		
        /// <summary>
        /// Deletes all rows from the <c>xxTree</c> table.
        /// </summary>
        /// <returns>Returns the number of affected rows.</returns>
        public int DeleteAll()
        {
            // The empty string leaves out the WHERE clause, so every row is deleted.
            return Delete("");
        }
		#endregion
		
        #region Utility Mappings
        protected xxTreeRow[] MapRecords(IDbCommand command)
        {
            using( IDataReader reader = _db.ExecuteReader(command) )
            {
                return MapRecords(reader);
            }
        }		

        ///<summary>
        /// Creates a new <see cref="xxTreeRow"/> array from the given <see cref="IDataReader"/>. Note: reader is not closed after using.
        ///</summary>
        ///<param name="reader"><see cref="IDataReader"/> to read from.</param>
        protected xxTreeRow[] MapRecords(IDataReader reader)
        {
            int totalCount = -1;
            return MapRecords(reader, 0, int.MaxValue, ref totalCount);
        }

        ///<summary>
        /// Creates a new <see cref="xxTreeRow"/> array from the <see cref="IDataReader"/>, starting at the startIndex, for up to length rows.  Note: reader is not closed after using.
        ///</summary>
        ///<param name="reader">The <see cref="IDataReader"/> to read from.</param>
        ///<param name="startIndex">The start index.</param>
        ///<param name="length">The length of records to return.</param>
        ///<param name="totalRecordCount">Pass 0 to receive the total record count; otherwise set to -1.</param>
        ///<returns>An array of <see cref="xxTreeRow"/> objects.</returns>
        protected virtual xxTreeRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
            // Negative bounds are rejected before any row is read, so the reader is left untouched
            // on bad input.
            if( 0 > startIndex )
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            if( 0 > length )
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            
            // Ordinals are looked up once, before the loop. GetOrdinal throws if the result set
            // lacks any of these columns, so a SELECT that returns fewer columns fails here.
            int idColumnIndex = reader.GetOrdinal(IDColumnName);
            int parentIdColumnIndex = reader.GetOrdinal(ParentIDColumnName);
            int nodeNameColumnIndex = reader.GetOrdinal(NodeNameColumnName);
            int nodeTypeColumnIndex = reader.GetOrdinal(NodeTypeColumnName);
            int inDeletedTreeFlagColumnIndex = reader.GetOrdinal(InDeletedTreeFlagColumnName);
            int inAdminOnlyTreeFlagColumnIndex = reader.GetOrdinal(InAdminOnlyTreeFlagColumnName);
            int teamProjectColumnIndex = reader.GetOrdinal(TeamProjectColumnName);
            int areaLevel1ColumnIndex = reader.GetOrdinal(AreaLevel1ColumnName);
            int areaLevel2ColumnIndex = reader.GetOrdinal(AreaLevel2ColumnName);
            int areaLevel3ColumnIndex = reader.GetOrdinal(AreaLevel3ColumnName);
            int areaLevel4ColumnIndex = reader.GetOrdinal(AreaLevel4ColumnName);
            int areaLevel5ColumnIndex = reader.GetOrdinal(AreaLevel5ColumnName);
            int areaLevel6ColumnIndex = reader.GetOrdinal(AreaLevel6ColumnName);
            int areaLevel7ColumnIndex = reader.GetOrdinal(AreaLevel7ColumnName);
            int iterationLevel1ColumnIndex = reader.GetOrdinal(IterationLevel1ColumnName);
            int iterationLevel2ColumnIndex = reader.GetOrdinal(IterationLevel2ColumnName);
            int iterationLevel3ColumnIndex = reader.GetOrdinal(IterationLevel3ColumnName);
            int iterationLevel4ColumnIndex = reader.GetOrdinal(IterationLevel4ColumnName);
            int iterationLevel5ColumnIndex = reader.GetOrdinal(IterationLevel5ColumnName);
            int iterationLevel6ColumnIndex = reader.GetOrdinal(IterationLevel6ColumnName);
            int iterationLevel7ColumnIndex = reader.GetOrdinal(IterationLevel7ColumnName);
            int areaPathColumnIndex = reader.GetOrdinal("Area Path");
            int iterationPathColumnIndex = reader.GetOrdinal(IterationPathColumnName);
            int changedDateColumnIndex = reader.GetOrdinal(ChangedDateColumnName); 
            ArrayList results = new ArrayList();

            // Paging counter. It starts at -startIndex, so after each Read the window 1..length
            // covers the wanted rows. For example, with startIndex 10 and length 5, the 11th to
            // 15th rows get counter values 1 to 5 and are mapped.
            int currentIndex = -startIndex;
            while( reader.Read() )
            {
                currentIndex ++;
                // Rows before the window and rows past length are read but not mapped. When a
                // total is requested, the reader keeps running past the window only so that every
                // row is counted.
                if( currentIndex < 1 || currentIndex > length )
                    continue; // currentIndex < 1 -> skip until we get to the startIndex
                
                xxTreeRow temp = new xxTreeRow();
                results.Add(temp);
                // Convert.ToInt32 and Convert.ToDateTime throw on DBNull, so ID, ParentID and
                // Changed Date must be non-null. Convert.ToString turns DBNull into an empty
                // string.
                temp.ID = Convert.ToInt32(reader.GetValue(idColumnIndex));
                temp.ParentId = Convert.ToInt32(reader.GetValue(parentIdColumnIndex));
                temp.NodeName = Convert.ToString(reader.GetValue(nodeNameColumnIndex));
                temp.NodeType = Convert.ToString(reader.GetValue(nodeTypeColumnIndex));
                // Convert.ToBoolean also throws on DBNull, so both flag columns must be non-null.
                temp.InDeletedTreeFlag = Convert.ToBoolean(reader.GetValue(inDeletedTreeFlagColumnIndex));
                temp.InAdminOnlyTreeFlag = Convert.ToBoolean(reader.GetValue(inAdminOnlyTreeFlagColumnIndex));
                temp.TeamProject = Convert.ToString(reader.GetValue(teamProjectColumnIndex));
                temp.AreaLevel1 = Convert.ToString(reader.GetValue(areaLevel1ColumnIndex));
                temp.AreaLevel2 = Convert.ToString(reader.GetValue(areaLevel2ColumnIndex));
                temp.AreaLevel3 = Convert.ToString(reader.GetValue(areaLevel3ColumnIndex));
                temp.AreaLevel4 = Convert.ToString(reader.GetValue(areaLevel4ColumnIndex));
                temp.AreaLevel5 = Convert.ToString(reader.GetValue(areaLevel5ColumnIndex));
                temp.AreaLevel6 = Convert.ToString(reader.GetValue(areaLevel6ColumnIndex));
                temp.AreaLevel7 = Convert.ToString(reader.GetValue(areaLevel7ColumnIndex));
                temp.IterationLevel1 = Convert.ToString(reader.GetValue(iterationLevel1ColumnIndex));
                temp.IterationLevel2 = Convert.ToString(reader.GetValue(iterationLevel2ColumnIndex));
                temp.IterationLevel3 = Convert.ToString(reader.GetValue(iterationLevel3ColumnIndex));
                temp.IterationLevel4 = Convert.ToString(reader.GetValue(iterationLevel4ColumnIndex));
                temp.IterationLevel5 = Convert.ToString(reader.GetValue(iterationLevel5ColumnIndex));
                temp.IterationLevel6 = Convert.ToString(reader.GetValue(iterationLevel6ColumnIndex));
                temp.IterationLevel7 = Convert.ToString(reader.GetValue(iterationLevel7ColumnIndex));
                temp.AreaPath = Convert.ToString(reader.GetValue(areaPathColumnIndex));
                temp.IterationPath = Convert.ToString(reader.GetValue(iterationPathColumnIndex));
                temp.ChangedDate = Convert.ToDateTime(reader.GetValue(changedDateColumnIndex));
                
                // Stop early only when the caller passed something other than 0 for
                // totalRecordCount. Passing 0 makes the loop read the whole result.
                if( currentIndex == length && 0 != totalRecordCount )
                    break;   // If we got enough results, and we don't care about the totalRecordCount, just break out.
            }
            // When 0 was passed, currentIndex + startIndex is the number of rows read. For
            // example, with 37 rows and startIndex 10, the counter ends at 27 and 27 + 10 = 37.
            // Any other input comes back as -1.
            totalRecordCount = 0 == totalRecordCount ? currentIndex + startIndex : -1 ;
            return (xxTreeRow[]) results.ToArray(typeof(xxTreeRow));
        }	
        
        protected System.Data.DataTable MapRecordsToDataTable(IDbCommand command)
        {
            using( IDataReader reader = _db.ExecuteReader(command) )
            {
                return MapRecordsToDataTable(reader);
            }
        }		

        ///<summary>
        /// Creates a new <see cref="System.Data.DataTable"/> from the given <see cref="IDataReader"/>. Note: reader is not closed after using.
        ///</summary>
        ///<param name="reader"><see cref="IDataReader"/> to read from.</param>
        protected System.Data.DataTable MapRecordsToDataTable(IDataReader reader)
        {
            // Passing 0 asks for the total. Because length is int.MaxValue, the whole reader is
            // consumed either way.
            int totalCount = 0;
            return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalCount);
        }

        ///<summary>
        /// Creates a new <see cref="System.Data.DataTable"/> from the given <see cref="IDataReader"/>, starting at startIndex, getting up to length rows.  Note: reader is not closed after using.
        ///</summary>
        ///<param name="reader"><see cref="IDataReader"/> to read from.</param>
        ///<param name="startIndex">The inclusive, zero-based starting index.</param>
        ///<param name="length">The number of rows to return.</param>
        ///<param name="totalRecordCount">Pass 0 to receive the total record count; otherwise set to -1.</param>
        ///<returns>The new <see cref="System.Data.DataTable"/>.</returns>
        protected virtual System.Data.DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
            if( 0 > startIndex )
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            if( 0 > length )
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			// One buffer is reused for every row, sized to the reader's column count. It has to
			// line up positionally with the columns from CreateDataTable.
			int fieldCount = reader.FieldCount;
            int currentIndex = -startIndex;
            DataTable table = CreateDataTable();
            // Suspends notifications, index maintenance and constraints during the bulk load.
            // EndLoadData re-checks them and can throw then, for example on duplicate IDs.
            table.BeginLoadData();
            object[] values = new object[fieldCount];
            
            while( reader.Read() )
            {
                currentIndex ++;
                if( currentIndex < 1 || currentIndex > length )
                    continue; // currentIndex < 1 -> skip until we get to the startIndex
                reader.GetValues(values);
                // Loading with acceptance marks the rows Unchanged, so Update(DataTable) ignores
                // them until they are edited.
                table.LoadDataRow(values, true);
                
                // As in MapRecords, break early only when no total was requested.
                if( currentIndex == length && 0 != totalRecordCount )
                    break;   // If we got enough results, and we don't care about the totalRecordCount, just break out.
            }
            table.EndLoadData();
            // Same total rule as in MapRecords: the count when 0 was passed, otherwise -1.
            totalRecordCount = 0 == totalRecordCount ? currentIndex + startIndex : -1 ;
			return table;
        }		

        /// <summary>
        /// Maps the values within the given row to a new <cref="xxTreeRow"/> object.
        /// </summary>
        /// <param name="row"><see cref="System.Data.DataRow"/> to map from.</param>
        /// <returns>A new <see cref="xxTreeRow"/> object.</returns>
        protected virtual xxTreeRow MapRow(DataRow row)
        {
            // Maps by the DataTable column names from CreateDataTable, not by the database column
            // names.
            xxTreeRow mappedObject = new xxTreeRow();
            DataTable dataTable = row.Table;
            DataColumn column;

            column = dataTable.Columns[IDColumnName];
            // A null column leaves the property at its default. A non-null value is cast directly,
            // so the column type must match exactly or the cast throws.
            if( !row.IsNull(column) )
                mappedObject.ID = (int)row[column];

            column = dataTable.Columns[ParentIDColumnName];
            if( !row.IsNull(column) )
                mappedObject.ParentId = (int)row[column];

            column = dataTable.Columns["NodeName"];
            if( !row.IsNull(column) )
                mappedObject.NodeName = (string)row[column];

            column = dataTable.Columns["NodeType"];
            if( !row.IsNull(column) )
                mappedObject.NodeType = (string)row[column];

            column = dataTable.Columns[InDeletedTreeFlagColumnName];
            if( !row.IsNull(column) )
                mappedObject.InDeletedTreeFlag = (bool)row[column];

            column = dataTable.Columns[InAdminOnlyTreeFlagColumnName];
            if( !row.IsNull(column) )
                mappedObject.InAdminOnlyTreeFlag = (bool)row[column];

            column = dataTable.Columns["TeamProject"];
            if( !row.IsNull(column) )
                mappedObject.TeamProject = (string)row[column];

            column = dataTable.Columns["AreaLevel1"];
            if( !row.IsNull(column) )
                mappedObject.AreaLevel1 = (string)row[column];

            column = dataTable.Columns["AreaLevel2"];
            if( !row.IsNull(column) )
                mappedObject.AreaLevel2 = (string)row[column];

            column = dataTable.Columns["AreaLevel3"];
            if( !row.IsNull(column) )
                mappedObject.AreaLevel3 = (string)row[column];

            column = dataTable.Columns["AreaLevel4"];
            if( !row.IsNull(column) )
                mappedObject.AreaLevel4 = (string)row[column];

            column = dataTable.Columns["AreaLevel5"];
            if( !row.IsNull(column) )
                mappedObject.AreaLevel5 = (string)row[column];

            column = dataTable.Columns["AreaLevel6"];
            if( !row.IsNull(column) )
                mappedObject.AreaLevel6 = (string)row[column];

            column = dataTable.Columns["AreaLevel7"];
            if( !row.IsNull(column) )
                mappedObject.AreaLevel7 = (string)row[column];

            column = dataTable.Columns["IterationLevel1"];
            if( !row.IsNull(column) )
                mappedObject.IterationLevel1 = (string)row[column];

            column = dataTable.Columns["IterationLevel2"];
            if( !row.IsNull(column) )
                mappedObject.IterationLevel2 = (string)row[column];

            column = dataTable.Columns["IterationLevel3"];
            if( !row.IsNull(column) )
                mappedObject.IterationLevel3 = (string)row[column];

            column = dataTable.Columns["IterationLevel4"];
            if( !row.IsNull(column) )
                mappedObject.IterationLevel4 = (string)row[column];

            column = dataTable.Columns["IterationLevel5"];
            if( !row.IsNull(column) )
                mappedObject.IterationLevel5 = (string)row[column];

            column = dataTable.Columns["IterationLevel6"];
            if( !row.IsNull(column) )
                mappedObject.IterationLevel6 = (string)row[column];

            column = dataTable.Columns["IterationLevel7"];
            if( !row.IsNull(column) )
                mappedObject.IterationLevel7 = (string)row[column];

            column = dataTable.Columns[AreaPathColumnName];
            if( !row.IsNull(column) )
                mappedObject.AreaPath = (string)row[column];

            column = dataTable.Columns["IterationPath"];
            if( !row.IsNull(column) )
                mappedObject.IterationPath = (string)row[column];

            column = dataTable.Columns["ChangedDate"];
            if( !row.IsNull(column) )
                mappedObject.ChangedDate = (DateTime)row[column];

            return mappedObject;
        }
				
        ///<summary>
        /// Creates a new <see cref="System.Data.DataTable"/> with a table name of xxTree.
        ///</summary>
        ///<returns>a new <see cref="System.Data.DataTable"/> with a table name of xxTree.</returns>
		protected virtual DataTable CreateDataTable()
		{
			// Create new DataTable instance
			DataTable table = new DataTable();
			
			// Set table name
			table.TableName = "xxTree";
	
			// Create Column Schema
			DataColumn column;
			// The ID column is read-only, unique and auto-incrementing. Rows added to the table
			// get local IDs that are never sent on insert.
			column = table.Columns.Add(IDColumnName, typeof(int));
			column.AllowDBNull = false;
			column.ReadOnly = true;
			column.Unique = true;
			column.AutoIncrement = true;
			column.AutoIncrementSeed = -1;
			column.AutoIncrementStep = -1;
			// ParentID must be set on every new row because this column rejects nulls.
			column = table.Columns.Add(ParentIDColumnName, typeof(int));
			column.AllowDBNull = false;
			column = table.Columns.Add("NodeName", typeof(System.String));
			// A 256-character limit is enforced on the DataTable only, when values are set.
			column.MaxLength = 256;
			column = table.Columns.Add("NodeType", typeof(System.String));
			column.MaxLength = 256;
			column = table.Columns.Add(InDeletedTreeFlagColumnName, typeof(System.Boolean));
			column = table.Columns.Add(InAdminOnlyTreeFlagColumnName, typeof(System.Boolean));
			column = table.Columns.Add("TeamProject", typeof(System.String));
			column.MaxLength = 256;
			column = table.Columns.Add("AreaLevel1", typeof(System.String));
			column.MaxLength = 256;
			column = table.Columns.Add("AreaLevel2", typeof(System.String));
			column.MaxLength = 256;
			column = table.Columns.Add("AreaLevel3", typeof(System.String));
			column.MaxLength = 256;
			column = table.Columns.Add("AreaLevel4", typeof(System.String));
			column.MaxLength = 256;
			column = table.Columns.Add("AreaLevel5", typeof(System.String));
			column.MaxLength = 256;
			column = table.Columns.Add("AreaLevel6", typeof(System.String));
			column.MaxLength = 256;
			column = table.Columns.Add("AreaLevel7", typeof(System.String));
			column.MaxLength = 256;
			column = table.Columns.Add("IterationLevel1", typeof(System.String));
			column.MaxLength = 256;
			column = table.Columns.Add("IterationLevel2", typeof(System.String));
			column.MaxLength = 256;
			column = table.Columns.Add("IterationLevel3", typeof(System.String));
			column.MaxLength = 256;
			column = table.Columns.Add("IterationLevel4", typeof(System.String));
			column.MaxLength = 256;
			column = table.Columns.Add("IterationLevel5", typeof(System.String));
			column.MaxLength = 256;
			column = table.Columns.Add("IterationLevel6", typeof(System.String));
			column.MaxLength = 256;
			column = table.Columns.Add("IterationLevel7", typeof(System.String));
			column.MaxLength = 256;
			column = table.Columns.Add(AreaPathColumnName, typeof(System.String));
			column.MaxLength = 256;
			column = table.Columns.Add("IterationPath", typeof(System.String));
			column.MaxLength = 256;
			column = table.Columns.Add("ChangedDate", typeof(System.DateTime));
            
            return table;
        }	
        
        ///<summary>
        /// Builds a SQL parameter for the given column and parameter name.
        ///</summary>
        ///<param name="cmd">The <see cref="IDbCommand"/> to add the <see cref="IDbDataParameter"/> to.</param>
        ///<param name="paramName">The name of the parameter to add to the command.</param>
        ///<param name="value">The value the parameter should have in the resulting <see cref="IDbDataParameter"/>.</param>
        ///<returns>A <see cref="IDbDataParameter"/> added to the command.</returns>
        protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
        {
		    // The DbType is chosen by parameter name, so every name used in a command must have a
		    // case here.
		    IDbDataParameter parameter;
		    switch (paramName)
			{
			    case IDColumnName:
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
			    }
			    
			    case ParentIDColumnName:
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
			    }
			    
			    case "NodeName":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case "NodeType":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case InDeletedTreeFlagColumnName:
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
			    }
			    
			    case InAdminOnlyTreeFlagColumnName:
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
			    }
			    
			    case "TeamProject":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case "AreaLevel1":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case "AreaLevel2":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case "AreaLevel3":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case "AreaLevel4":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case "AreaLevel5":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case "AreaLevel6":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case "AreaLevel7":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case "IterationLevel1":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case "IterationLevel2":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case "IterationLevel3":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case "IterationLevel4":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case "IterationLevel5":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case "IterationLevel6":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case "IterationLevel7":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case AreaPathColumnName:
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case "IterationPath":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.String, value);
					break;
			    }
			    
			    case "ChangedDate":
			    {
					parameter = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
			    }
			    
				default:
				    // An unrecognised name fails fast here, before the command is executed.
				    throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			
			return parameter;
        }
		#endregion 		
		
	}	// End xxTreeCollection_Base
}	// End namespace
#pragma warning restore 1591
