using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections;
using System.ComponentModel;



namespace PelteMex.Data.WorkItemDB
{
    /// <summary>
    ///	The base collection class designed for easy management of 
    ///	<see cref="RulesRow"/> objects.
    /// </summary>	
    /// <remarks>
    ///	This collection class was generated through the PelteMex Data Access Layer
    /// Generator. Methods may be overriden in the derived class to
    ///	customize collection behaviors.  For best results, only modify the derived
    ///	classes. This file will be overriden if the generator is run again using
    ///	this database.
    /// </remarks>
    /// <seealso cref="RulesCollection"/>
    /// <seealso cref="RulesRow"/>
    public abstract class RulesCollection_Base
    {
		#region Public Constants
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string IDColumnName = "ID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FEditableColumnName = "fEditable";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FSemiEditableColumnName = "fSemiEditable";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string RootTreeIDColumnName = "RootTreeID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string SystemAreaIdColumnName = "System.AreaId";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string AreaIDstrColumnName = "AreaIDstr";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string ProjectIDColumnName = "ProjectID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FFlowDownTreeColumnName = "fFlowDownTree";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FFlowAroundTreeColumnName = "fFlowAroundTree";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string PersonIDColumnName = "PersonID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FInversePersonIDColumnName = "fInversePersonID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string Fld1IDColumnName = "Fld1ID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string Fld1IsConstIDColumnName = "Fld1IsConstID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string Fld1WasConstIDColumnName = "Fld1WasConstID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string Fld2IDColumnName = "Fld2ID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string Fld2IsConstIDColumnName = "Fld2IsConstID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string Fld2WasConstIDColumnName = "Fld2WasConstID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string Fld3IDColumnName = "Fld3ID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string Fld3IsConstIDColumnName = "Fld3IsConstID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string Fld3WasConstIDColumnName = "Fld3WasConstID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string Fld4IDColumnName = "Fld4ID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string Fld4IsConstIDColumnName = "Fld4IsConstID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string Fld4WasConstIDColumnName = "Fld4WasConstID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string ObjectTypeScopeIDColumnName = "ObjectTypeScopeID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FUnlessColumnName = "fUnless";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FReverseColumnName = "fReverse";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string IfFldIDColumnName = "IfFldID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string IfFldIDstrColumnName = "IfFldIDstr";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FIfNotColumnName = "fIfNot";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string IfConstIDColumnName = "IfConstID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string IfConstIDstrColumnName = "IfConstIDstr";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string If2FldIDColumnName = "If2FldID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string If2FldIDstrColumnName = "If2FldIDstr";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FIf2NotColumnName = "fIf2Not";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string If2ConstIDColumnName = "If2ConstID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string If2ConstIDstrColumnName = "If2ConstIDstr";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string ThenFldIDColumnName = "ThenFldID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string ThenFldIDstrColumnName = "ThenFldIDstr";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FThenNotColumnName = "fThenNot";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FThenImplicitEmptyColumnName = "fThenImplicitEmpty";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FThenImplicitUnchangedColumnName = "fThenImplicitUnchanged";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FThenLikeColumnName = "fThenLike";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FThenInteriorColumnName = "fThenInterior";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FThenLeafColumnName = "fThenLeaf";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FThenOneLevelColumnName = "fThenOneLevel";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FThenTwoPlusColumnName = "fThenTwoPlus";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string ThenConstIDColumnName = "ThenConstID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string ThenConstIDstrColumnName = "ThenConstIDstr";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FThenConstLargeTextColumnName = "fThenConstLargeText";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string ChangerIDColumnName = "ChangerID";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string ChangeDateColumnName = "ChangeDate";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FUsageChangedColumnName = "fUsageChanged";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FReadChangedColumnName = "fReadChanged";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FWriteChangedColumnName = "fWriteChanged";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FAdminChangedColumnName = "fAdminChanged";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FPersonScopeChangedColumnName = "fPersonScopeChanged";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string FAclColumnName = "fAcl";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string LastSyncUTCColumnName = "LastSyncUTC";
		/// <summary>
        /// The name of the column in the database that this object represents.
        /// </summary>
        public const string SeqIdColumnName = "SeqId";								
		#endregion
		
		private TfsWorkItemTracking _db;

		/// <summary>
		/// Initializes a new instance of the <see cref="RulesCollection_Base"/> class.
		/// </summary>
		/// <param name="db">The database instance this collection is based off of.</param>
		public RulesCollection_Base(TfsWorkItemTracking db)
		{
			// The database object is kept for the collection's lifetime and creates and runs every
			// command.
			_db = db;
		}

		/// <summary>
		/// Gets the database instance this collection is based off of.
		/// </summary>
		protected TfsWorkItemTracking Database { get { return _db; } }

		#region Get Methods

		/// <summary>
		/// Gets all data for this collection by creating and executing a 
		/// command object via <see cref="CreateGetAllCommand"/>.
		/// </summary>
		/// <returns>Data in an array of <see cref="RulesRow"/> objects.</returns>
		public virtual RulesRow[] GetAll() { return MapRecords(CreateGetAllCommand()); }
		
		/// <summary>
		/// Gets all data for this collection by creating and executing a 
		/// command object via <see cref="CreateGetAllCommand"/>.
		/// </summary>
		/// <returns>Data in a DataTable</returns>
		public virtual System.Data.DataTable GetAllAsDataTable() { return MapRecordsToDataTable(CreateGetAllCommand()); }
		
		/// <summary>
		/// Creates the command object used in <see cref="GetAll"/> method.  Override 
		/// to customize command behavior.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			// Null filter and sort give an unfiltered, unordered SELECT of the whole table.
			return CreateGetCommand(null, null);
		}

        /// <summary>
		/// Gets one row from the data source using a filter.  Composes a
		/// Where clause with the filter and passes to <see cref="GetAsArray(string, string, int, int, ref int)"/> 
		/// then returns the first row in the resulting array.
		/// </summary>
        /// <param name="whereSql">The filter used to retrieve a row.</param>
        /// <returns>A <see cref="RulesRow"/> object.  Null if data 
		/// source was empty.</returns>
		public RulesRow GetRow(string whereSql)
		{
			// Passing -1 with a length of 1 lets the mapper stop after the first matching row,
			// without reading the rest of the result.
			int totalRecordCount = -1;
			// whereSql is placed into the SELECT as it is. When several rows match and no order is
			// given, which row comes first is up to the database.
			RulesRow[] flds = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
			if (flds.Length > 0) return flds[0];
			else return null;
		}

		/// <summary>
		/// Gets data for this collection using a SQL filter and sorted by a SQL sort 
		/// expression by creating and executing a filtered sorted command object 
		/// via <see cref="CreateGetCommand"/>. 
		/// </summary>
		/// <param name="whereSql">The filter based on column names as you would define in a SQL Where clause.</param>
		/// <param name="orderBySql">The sort expression based on column names as you would define in a SQL Order By clause.</param>
		/// <returns>Filtered data in an array of <see cref="RulesRow"/> objects.</returns>
		public RulesRow[] GetAsArray(string whereSql, string orderBySql)
		{
			// A page from 0 with Int32.MaxValue rows means every row. The -1 means no total is
			// wanted.
			int totalRecordCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets data for this collection using a SQL filter and sorted by a SQL sort 
		/// expression by creating and executing a filtered sorted command object 
		/// via <see cref="CreateGetCommand"/>. 
		/// </summary>
		/// <param name="whereSql">The filter based on column names as you would define in a SQL Where clause.</param>
		/// <param name="orderBySql">The sort expression based on column names as you would define in a SQL Order By clause.</param>
		/// <param name="startIndex">A 0-based index to start result set from.</param>
		/// <param name="length">The number of records to return from the start index.</param>
		/// <param name="totalRecordCount">Outputs the total count if passed zero.</param>
		/// <returns>Filtered data in an array of <see cref="RulesRow"/> objects.</returns>
		public virtual RulesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed when mapping ends, including when mapping throws.
			using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}
		
		/// <summary>
		/// Gets data for this collection using a SQL filter and sorted by a SQL sort 
		/// expression by creating and executing a filtered sorted command object 
		/// via <see cref="CreateGetCommand"/>. 
		/// </summary>
		/// <param name="whereSql">The filter based on column names as you would define in a SQL Where clause.</param>
		/// <param name="orderBySql">The sort expression based on column names as you would define in a SQL Order By clause.</param>
		/// <returns>Filtered data in an DataTable</returns>
		public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRecordCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// Gets data for this collection using a SQL filter and sorted by a SQL sort 
		/// expression by creating and executing a filtered sorted command object 
		/// via <see cref="CreateGetCommand"/>. 
		/// </summary>
		/// <param name="whereSql">The filter based on column names as you would define in a SQL Where clause.</param>
		/// <param name="orderBySql">The sort expression based on column names as you would define in a SQL Order By clause.</param>
		/// <param name="startIndex">A 0-based index to start result set from.</param>
		/// <param name="length">The number of records to return from the start index.</param>
		/// <param name="totalRecordCount">Outputs the total count if passed zero.</param>
		/// <returns>Filtered data in an DataTable</returns>
		public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// Creates the command used by the Get methods.  Override to customize
		/// command behavior.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			// SELECT * returns the columns in table order. MapRecordsToDataTable copies values by
			// position into the table from CreateDataTable, so the column order there must match
			// this order.
			string sql = "SELECT * FROM [dbo].[Rules]";
			
			// Null and empty filters and sort expressions are both treated as absent. Any other
			// text is appended as it is after WHERE or ORDER BY.
			if (whereSql != null && whereSql.Length > 0) sql += (" WHERE " + whereSql);
			if (orderBySql != null && orderBySql.Length > 0) sql += (" ORDER BY " + orderBySql);
						
			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// Gets one row from the datasource based on its primary key.
		/// </summary>
		/// <param name="id">The row's unique identifier.</param>
		/// <returns>An instance of RulesRow class.</returns>
		public virtual RulesRow GetByPrimaryKey(int id)
		{			
			// The key is bound as a parameter, and only the placeholder name is placed in the SQL
			// text.
			string whereSql = "[ID]=" + _db.CreateSqlParameterName(IDColumnName);
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, IDColumnName, id);

			// The ID is unique, so at most one row comes back. An unknown ID returns null.
			RulesRow[] rows = MapRecords(cmd);
			if (rows.Length > 0) return rows[0];
			else return null;
		}		
		#endregion

		#region Insert Methods
		/// <summary>
		/// Inserts a new row in the database by creating and executing an Insert command.
		/// </summary>
		/// <param name="value">The row to be inserted.</param>
		public virtual void Insert(RulesRow value)
		{
			// The SQL holds two statements: the INSERT, then SELECT @@IDENTITY, whose single value
			// ExecuteScalar returns as the new row's ID. ID itself is not in the column list, so
			// the database assigns it. Each placeholder name must match a name bound below and a
			// case in AddParameter. The boolean columns use their PascalCase names (for example
			// "FEditable") rather than the column constants, and System.AreaId is bound as
			// "SystemAreaId" because the dot cannot appear in a parameter name.
			string sql = "INSERT INTO [dbo].[Rules] ([fEditable], [fSemiEditable], [RootTreeID], [System.AreaId], [AreaIDstr], [ProjectID], [fFlowDownTree], [fFlowAroundTree], [PersonID], [fInversePersonID], [Fld1ID], [Fld1IsConstID], [Fld1WasConstID], [Fld2ID], [Fld2IsConstID], [Fld2WasConstID], [Fld3ID], [Fld3IsConstID], [Fld3WasConstID], [Fld4ID], [Fld4IsConstID], [Fld4WasConstID], [ObjectTypeScopeID], [fUnless], [fReverse], [IfFldID], [IfFldIDstr], [fIfNot], [IfConstID], [IfConstIDstr], [If2FldID], [If2FldIDstr], [fIf2Not], [If2ConstID], [If2ConstIDstr], [ThenFldID], [ThenFldIDstr], [fThenNot], [fThenImplicitEmpty], [fThenImplicitUnchanged], [fThenLike], [fThenInterior], [fThenLeaf], [fThenOneLevel], [fThenTwoPlus], [ThenConstID], [ThenConstIDstr], [fThenConstLargeText], [ChangerID], [ChangeDate], [fUsageChanged], [fReadChanged], [fWriteChanged], [fAdminChanged], [fPersonScopeChanged], [fAcl], [LastSyncUTC], [SeqId]) VALUES (" + _db.CreateSqlParameterName("FEditable") + ", " + _db.CreateSqlParameterName("FSemiEditable") + ", " + _db.CreateSqlParameterName(RootTreeIDColumnName) + ", " + _db.CreateSqlParameterName("SystemAreaId") + ", " + _db.CreateSqlParameterName(AreaIDstrColumnName) + ", " + _db.CreateSqlParameterName(ProjectIDColumnName) + ", " + _db.CreateSqlParameterName("FFlowDownTree") + ", " + _db.CreateSqlParameterName("FFlowAroundTree") + ", " + _db.CreateSqlParameterName(PersonIDColumnName) + ", " + _db.CreateSqlParameterName("FInversePersonID") + ", " + _db.CreateSqlParameterName(Fld1IDColumnName) + ", " + _db.CreateSqlParameterName(Fld1IsConstIDColumnName) + ", " + _db.CreateSqlParameterName(Fld1WasConstIDColumnName) + ", " + _db.CreateSqlParameterName(Fld2IDColumnName) + ", " + _db.CreateSqlParameterName(Fld2IsConstIDColumnName) + ", " + _db.CreateSqlParameterName(Fld2WasConstIDColumnName) + ", " + _db.CreateSqlParameterName(Fld3IDColumnName) + ", " + _db.CreateSqlParameterName(Fld3IsConstIDColumnName) + ", " + _db.CreateSqlParameterName(Fld3WasConstIDColumnName) + ", " + _db.CreateSqlParameterName(Fld4IDColumnName) + ", " + _db.CreateSqlParameterName(Fld4IsConstIDColumnName) + ", " + _db.CreateSqlParameterName(Fld4WasConstIDColumnName) + ", " + _db.CreateSqlParameterName(ObjectTypeScopeIDColumnName) + ", " + _db.CreateSqlParameterName("FUnless") + ", " + _db.CreateSqlParameterName("FReverse") + ", " + _db.CreateSqlParameterName(IfFldIDColumnName) + ", " + _db.CreateSqlParameterName(IfFldIDstrColumnName) + ", " + _db.CreateSqlParameterName("FIfNot") + ", " + _db.CreateSqlParameterName(IfConstIDColumnName) + ", " + _db.CreateSqlParameterName(IfConstIDstrColumnName) + ", " + _db.CreateSqlParameterName(If2FldIDColumnName) + ", " + _db.CreateSqlParameterName(If2FldIDstrColumnName) + ", " + _db.CreateSqlParameterName("FIf2Not") + ", " + _db.CreateSqlParameterName(If2ConstIDColumnName) + ", " + _db.CreateSqlParameterName(If2ConstIDstrColumnName) + ", " + _db.CreateSqlParameterName(ThenFldIDColumnName) + ", " + _db.CreateSqlParameterName(ThenFldIDstrColumnName) + ", " + _db.CreateSqlParameterName("FThenNot") + ", " + _db.CreateSqlParameterName("FThenImplicitEmpty") + ", " + _db.CreateSqlParameterName("FThenImplicitUnchanged") + ", " + _db.CreateSqlParameterName("FThenLike") + ", " + _db.CreateSqlParameterName("FThenInterior") + ", " + _db.CreateSqlParameterName("FThenLeaf") + ", " + _db.CreateSqlParameterName("FThenOneLevel") + ", " + _db.CreateSqlParameterName("FThenTwoPlus") + ", " + _db.CreateSqlParameterName(ThenConstIDColumnName) + ", " + _db.CreateSqlParameterName(ThenConstIDstrColumnName) + ", " + _db.CreateSqlParameterName("FThenConstLargeText") + ", " + _db.CreateSqlParameterName(ChangerIDColumnName) + ", " + _db.CreateSqlParameterName(ChangeDateColumnName) + ", " + _db.CreateSqlParameterName("FUsageChanged") + ", " + _db.CreateSqlParameterName("FReadChanged") + ", " + _db.CreateSqlParameterName("FWriteChanged") + ", " + _db.CreateSqlParameterName("FAdminChanged") + ", " + _db.CreateSqlParameterName("FPersonScopeChanged") + ", " + _db.CreateSqlParameterName("FAcl") + ", " + _db.CreateSqlParameterName(LastSyncUTCColumnName) + ", " + _db.CreateSqlParameterName(SeqIdColumnName) + ");SELECT @@IDENTITY";
			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, "FEditable", value.FEditable);
			AddParameter(cmd, "FSemiEditable", value.FSemiEditable);
			AddParameter(cmd, RootTreeIDColumnName, value.RootTreeID);
			AddParameter(cmd, "SystemAreaId", value.SystemAreaId);
			AddParameter(cmd, AreaIDstrColumnName, value.AreaIDstr);
			AddParameter(cmd, ProjectIDColumnName, value.ProjectID);
			AddParameter(cmd, "FFlowDownTree", value.FFlowDownTree);
			AddParameter(cmd, "FFlowAroundTree", value.FFlowAroundTree);
			AddParameter(cmd, PersonIDColumnName, value.PersonID);
			AddParameter(cmd, "FInversePersonID", value.FInversePersonID);
			AddParameter(cmd, Fld1IDColumnName, value.Fld1ID);
			AddParameter(cmd, Fld1IsConstIDColumnName, value.Fld1IsConstID);
			AddParameter(cmd, Fld1WasConstIDColumnName, value.Fld1WasConstID);
			AddParameter(cmd, Fld2IDColumnName, value.Fld2ID);
			AddParameter(cmd, Fld2IsConstIDColumnName, value.Fld2IsConstID);
			AddParameter(cmd, Fld2WasConstIDColumnName, value.Fld2WasConstID);
			AddParameter(cmd, Fld3IDColumnName, value.Fld3ID);
			AddParameter(cmd, Fld3IsConstIDColumnName, value.Fld3IsConstID);
			AddParameter(cmd, Fld3WasConstIDColumnName, value.Fld3WasConstID);
			AddParameter(cmd, Fld4IDColumnName, value.Fld4ID);
			AddParameter(cmd, Fld4IsConstIDColumnName, value.Fld4IsConstID);
			AddParameter(cmd, Fld4WasConstIDColumnName, value.Fld4WasConstID);
			AddParameter(cmd, ObjectTypeScopeIDColumnName, value.ObjectTypeScopeID);
			AddParameter(cmd, "FUnless", value.FUnless);
			AddParameter(cmd, "FReverse", value.FReverse);
			AddParameter(cmd, IfFldIDColumnName, value.IfFldID);
			AddParameter(cmd, IfFldIDstrColumnName, value.IfFldIDstr);
			AddParameter(cmd, "FIfNot", value.FIfNot);
			AddParameter(cmd, IfConstIDColumnName, value.IfConstID);
			AddParameter(cmd, IfConstIDstrColumnName, value.IfConstIDstr);
			AddParameter(cmd, If2FldIDColumnName, value.If2FldID);
			AddParameter(cmd, If2FldIDstrColumnName, value.If2FldIDstr);
			AddParameter(cmd, "FIf2Not", value.FIf2Not);
			AddParameter(cmd, If2ConstIDColumnName, value.If2ConstID);
			AddParameter(cmd, If2ConstIDstrColumnName, value.If2ConstIDstr);
			AddParameter(cmd, ThenFldIDColumnName, value.ThenFldID);
			AddParameter(cmd, ThenFldIDstrColumnName, value.ThenFldIDstr);
			AddParameter(cmd, "FThenNot", value.FThenNot);
			AddParameter(cmd, "FThenImplicitEmpty", value.FThenImplicitEmpty);
			AddParameter(cmd, "FThenImplicitUnchanged", value.FThenImplicitUnchanged);
			AddParameter(cmd, "FThenLike", value.FThenLike);
			AddParameter(cmd, "FThenInterior", value.FThenInterior);
			AddParameter(cmd, "FThenLeaf", value.FThenLeaf);
			AddParameter(cmd, "FThenOneLevel", value.FThenOneLevel);
			AddParameter(cmd, "FThenTwoPlus", value.FThenTwoPlus);
			AddParameter(cmd, ThenConstIDColumnName, value.ThenConstID);
			AddParameter(cmd, ThenConstIDstrColumnName, value.ThenConstIDstr);
			AddParameter(cmd, "FThenConstLargeText", value.FThenConstLargeText);
			AddParameter(cmd, ChangerIDColumnName, value.ChangerID);
			AddParameter(cmd, ChangeDateColumnName, value.ChangeDate);
			AddParameter(cmd, "FUsageChanged", value.FUsageChanged);
			AddParameter(cmd, "FReadChanged", value.FReadChanged);
			AddParameter(cmd, "FWriteChanged", value.FWriteChanged);
			AddParameter(cmd, "FAdminChanged", value.FAdminChanged);
			AddParameter(cmd, "FPersonScopeChanged", value.FPersonScopeChanged);
			AddParameter(cmd, "FAcl", value.FAcl);
			// LastSyncUTC and SeqId are the only nullable non-string columns. When the row flags
			// them as null, DBNull is sent so the column is stored as NULL and not as the
			// property's default value.
			AddParameter(cmd, LastSyncUTCColumnName, value.IsLastSyncUTCNull ? DBNull.Value : (object) value.LastSyncUTC);
			AddParameter(cmd, SeqIdColumnName, value.IsSeqIdNull ? DBNull.Value : (object) value.SeqId);
			// The identity returned by the trailing SELECT is written back onto the passed object,
			// so after Insert the caller's RulesRow carries its database ID.
			value.ID = Convert.ToInt32(cmd.ExecuteScalar());
		}
		#endregion

		#region Update Methods
		/// <summary>
		/// Updates a modified row in the datasource with the information in the provided
		/// object by creating and executing an Update command.
		/// </summary>
		/// <param name="value">An instance of RulesRow whose values are written 
		///	to its row in the database.</param>
		/// <returns>Returns true if operation is successful.</returns>
		public virtual bool Update(RulesRow value)
		{
			// Every column except ID is rewritten, so unchanged properties are written back with
			// their current values. The row is matched on ID, which is bound last, after all the
			// SET parameters.
			string sql = "UPDATE [dbo].[Rules] SET [fEditable]=" + _db.CreateSqlParameterName("FEditable") + ", [fSemiEditable]=" + _db.CreateSqlParameterName("FSemiEditable") + ", [RootTreeID]=" + _db.CreateSqlParameterName(RootTreeIDColumnName) + ", [System.AreaId]=" + _db.CreateSqlParameterName("SystemAreaId") + ", [AreaIDstr]=" + _db.CreateSqlParameterName(AreaIDstrColumnName) + ", [ProjectID]=" + _db.CreateSqlParameterName(ProjectIDColumnName) + ", [fFlowDownTree]=" + _db.CreateSqlParameterName("FFlowDownTree") + ", [fFlowAroundTree]=" + _db.CreateSqlParameterName("FFlowAroundTree") + ", [PersonID]=" + _db.CreateSqlParameterName(PersonIDColumnName) + ", [fInversePersonID]=" + _db.CreateSqlParameterName("FInversePersonID") + ", [Fld1ID]=" + _db.CreateSqlParameterName(Fld1IDColumnName) + ", [Fld1IsConstID]=" + _db.CreateSqlParameterName(Fld1IsConstIDColumnName) + ", [Fld1WasConstID]=" + _db.CreateSqlParameterName(Fld1WasConstIDColumnName) + ", [Fld2ID]=" + _db.CreateSqlParameterName(Fld2IDColumnName) + ", [Fld2IsConstID]=" + _db.CreateSqlParameterName(Fld2IsConstIDColumnName) + ", [Fld2WasConstID]=" + _db.CreateSqlParameterName(Fld2WasConstIDColumnName) + ", [Fld3ID]=" + _db.CreateSqlParameterName(Fld3IDColumnName) + ", [Fld3IsConstID]=" + _db.CreateSqlParameterName(Fld3IsConstIDColumnName) + ", [Fld3WasConstID]=" + _db.CreateSqlParameterName(Fld3WasConstIDColumnName) + ", [Fld4ID]=" + _db.CreateSqlParameterName(Fld4IDColumnName) + ", [Fld4IsConstID]=" + _db.CreateSqlParameterName(Fld4IsConstIDColumnName) + ", [Fld4WasConstID]=" + _db.CreateSqlParameterName(Fld4WasConstIDColumnName) + ", [ObjectTypeScopeID]=" + _db.CreateSqlParameterName(ObjectTypeScopeIDColumnName) + ", [fUnless]=" + _db.CreateSqlParameterName("FUnless") + ", [fReverse]=" + _db.CreateSqlParameterName("FReverse") + ", [IfFldID]=" + _db.CreateSqlParameterName(IfFldIDColumnName) + ", [IfFldIDstr]=" + _db.CreateSqlParameterName(IfFldIDstrColumnName) + ", [fIfNot]=" + _db.CreateSqlParameterName("FIfNot") + ", [IfConstID]=" + _db.CreateSqlParameterName(IfConstIDColumnName) + ", [IfConstIDstr]=" + _db.CreateSqlParameterName(IfConstIDstrColumnName) + ", [If2FldID]=" + _db.CreateSqlParameterName(If2FldIDColumnName) + ", [If2FldIDstr]=" + _db.CreateSqlParameterName(If2FldIDstrColumnName) + ", [fIf2Not]=" + _db.CreateSqlParameterName("FIf2Not") + ", [If2ConstID]=" + _db.CreateSqlParameterName(If2ConstIDColumnName) + ", [If2ConstIDstr]=" + _db.CreateSqlParameterName(If2ConstIDstrColumnName) + ", [ThenFldID]=" + _db.CreateSqlParameterName(ThenFldIDColumnName) + ", [ThenFldIDstr]=" + _db.CreateSqlParameterName(ThenFldIDstrColumnName) + ", [fThenNot]=" + _db.CreateSqlParameterName("FThenNot") + ", [fThenImplicitEmpty]=" + _db.CreateSqlParameterName("FThenImplicitEmpty") + ", [fThenImplicitUnchanged]=" + _db.CreateSqlParameterName("FThenImplicitUnchanged") + ", [fThenLike]=" + _db.CreateSqlParameterName("FThenLike") + ", [fThenInterior]=" + _db.CreateSqlParameterName("FThenInterior") + ", [fThenLeaf]=" + _db.CreateSqlParameterName("FThenLeaf") + ", [fThenOneLevel]=" + _db.CreateSqlParameterName("FThenOneLevel") + ", [fThenTwoPlus]=" + _db.CreateSqlParameterName("FThenTwoPlus") + ", [ThenConstID]=" + _db.CreateSqlParameterName(ThenConstIDColumnName) + ", [ThenConstIDstr]=" + _db.CreateSqlParameterName(ThenConstIDstrColumnName) + ", [fThenConstLargeText]=" + _db.CreateSqlParameterName("FThenConstLargeText") + ", [ChangerID]=" + _db.CreateSqlParameterName(ChangerIDColumnName) + ", [ChangeDate]=" + _db.CreateSqlParameterName(ChangeDateColumnName) + ", [fUsageChanged]=" + _db.CreateSqlParameterName("FUsageChanged") + ", [fReadChanged]=" + _db.CreateSqlParameterName("FReadChanged") + ", [fWriteChanged]=" + _db.CreateSqlParameterName("FWriteChanged") + ", [fAdminChanged]=" + _db.CreateSqlParameterName("FAdminChanged") + ", [fPersonScopeChanged]=" + _db.CreateSqlParameterName("FPersonScopeChanged") + ", [fAcl]=" + _db.CreateSqlParameterName("FAcl") + ", [LastSyncUTC]=" + _db.CreateSqlParameterName(LastSyncUTCColumnName) + ", [SeqId]=" + _db.CreateSqlParameterName(SeqIdColumnName) + " WHERE [ID]=" + _db.CreateSqlParameterName(IDColumnName) + "";
			IDbCommand cmd = _db.CreateCommand(sql);

			AddParameter(cmd, "FEditable", value.FEditable);
			AddParameter(cmd, "FSemiEditable", value.FSemiEditable);
			AddParameter(cmd, RootTreeIDColumnName, value.RootTreeID);
			AddParameter(cmd, "SystemAreaId", value.SystemAreaId);
			AddParameter(cmd, AreaIDstrColumnName, value.AreaIDstr);
			AddParameter(cmd, ProjectIDColumnName, value.ProjectID);
			AddParameter(cmd, "FFlowDownTree", value.FFlowDownTree);
			AddParameter(cmd, "FFlowAroundTree", value.FFlowAroundTree);
			AddParameter(cmd, PersonIDColumnName, value.PersonID);
			AddParameter(cmd, "FInversePersonID", value.FInversePersonID);
			AddParameter(cmd, Fld1IDColumnName, value.Fld1ID);
			AddParameter(cmd, Fld1IsConstIDColumnName, value.Fld1IsConstID);
			AddParameter(cmd, Fld1WasConstIDColumnName, value.Fld1WasConstID);
			AddParameter(cmd, Fld2IDColumnName, value.Fld2ID);
			AddParameter(cmd, Fld2IsConstIDColumnName, value.Fld2IsConstID);
			AddParameter(cmd, Fld2WasConstIDColumnName, value.Fld2WasConstID);
			AddParameter(cmd, Fld3IDColumnName, value.Fld3ID);
			AddParameter(cmd, Fld3IsConstIDColumnName, value.Fld3IsConstID);
			AddParameter(cmd, Fld3WasConstIDColumnName, value.Fld3WasConstID);
			AddParameter(cmd, Fld4IDColumnName, value.Fld4ID);
			AddParameter(cmd, Fld4IsConstIDColumnName, value.Fld4IsConstID);
			AddParameter(cmd, Fld4WasConstIDColumnName, value.Fld4WasConstID);
			AddParameter(cmd, ObjectTypeScopeIDColumnName, value.ObjectTypeScopeID);
			AddParameter(cmd, "FUnless", value.FUnless);
			AddParameter(cmd, "FReverse", value.FReverse);
			AddParameter(cmd, IfFldIDColumnName, value.IfFldID);
			AddParameter(cmd, IfFldIDstrColumnName, value.IfFldIDstr);
			AddParameter(cmd, "FIfNot", value.FIfNot);
			AddParameter(cmd, IfConstIDColumnName, value.IfConstID);
			AddParameter(cmd, IfConstIDstrColumnName, value.IfConstIDstr);
			AddParameter(cmd, If2FldIDColumnName, value.If2FldID);
			AddParameter(cmd, If2FldIDstrColumnName, value.If2FldIDstr);
			AddParameter(cmd, "FIf2Not", value.FIf2Not);
			AddParameter(cmd, If2ConstIDColumnName, value.If2ConstID);
			AddParameter(cmd, If2ConstIDstrColumnName, value.If2ConstIDstr);
			AddParameter(cmd, ThenFldIDColumnName, value.ThenFldID);
			AddParameter(cmd, ThenFldIDstrColumnName, value.ThenFldIDstr);
			AddParameter(cmd, "FThenNot", value.FThenNot);
			AddParameter(cmd, "FThenImplicitEmpty", value.FThenImplicitEmpty);
			AddParameter(cmd, "FThenImplicitUnchanged", value.FThenImplicitUnchanged);
			AddParameter(cmd, "FThenLike", value.FThenLike);
			AddParameter(cmd, "FThenInterior", value.FThenInterior);
			AddParameter(cmd, "FThenLeaf", value.FThenLeaf);
			AddParameter(cmd, "FThenOneLevel", value.FThenOneLevel);
			AddParameter(cmd, "FThenTwoPlus", value.FThenTwoPlus);
			AddParameter(cmd, ThenConstIDColumnName, value.ThenConstID);
			AddParameter(cmd, ThenConstIDstrColumnName, value.ThenConstIDstr);
			AddParameter(cmd, "FThenConstLargeText", value.FThenConstLargeText);
			AddParameter(cmd, ChangerIDColumnName, value.ChangerID);
			AddParameter(cmd, ChangeDateColumnName, value.ChangeDate);
			AddParameter(cmd, "FUsageChanged", value.FUsageChanged);
			AddParameter(cmd, "FReadChanged", value.FReadChanged);
			AddParameter(cmd, "FWriteChanged", value.FWriteChanged);
			AddParameter(cmd, "FAdminChanged", value.FAdminChanged);
			AddParameter(cmd, "FPersonScopeChanged", value.FPersonScopeChanged);
			AddParameter(cmd, "FAcl", value.FAcl);
			AddParameter(cmd, LastSyncUTCColumnName, value.IsLastSyncUTCNull ? DBNull.Value : (object) value.LastSyncUTC);
			AddParameter(cmd, SeqIdColumnName, value.IsSeqIdNull ? DBNull.Value : (object) value.SeqId);
			AddParameter(cmd, IDColumnName, value.ID);
			// The result is true when at least one row matched the ID. It is false when no row had
			// that ID, and no exception is raised in that case.
			return (0 != cmd.ExecuteNonQuery());
		}

		/// <summary>
		/// Updates all changes made to the DataTable to the data source by inserting,
		/// deleting or updating each added, deleted or modified row.
		/// </summary>
		/// <param name="table">DataTable containing all changed rows </param>
        public void Update(System.Data.DataTable table)
        {
            this.Update(table, true);
        }

        /// <summary>
        /// Pushes each Added, Deleted or Modified row of the table to the database, and skips rows
        /// that are Unchanged or Detached. The table is expected to have the shape from
        /// CreateDataTable, because MapRow reads columns by those names and casts them to those
        /// exact types. When acceptChanges is false, row states are left as they were, so calling
        /// again repeats the same writes.
        /// </summary>
        public virtual void Update(System.Data.DataTable table, bool acceptChanges)
        {
            System.Data.DataRowCollection inserted = table.Rows;
            // The loop runs from the last row to the first. AcceptChanges on a Deleted row removes
            // it from table.Rows, and walking backwards keeps the indexes still to be visited
            // valid after such a removal.
            for (int i = inserted.Count - 1; 0 <= i; --i)
            {
                System.Data.DataRow curRow = inserted[i];
                switch (curRow.RowState)
                {
                    case System.Data.DataRowState.Added:
                        // The identity produced by Insert is set on the mapped RulesRow only.
                        // curRow keeps whatever ID value it already had.
                        Insert(MapRow(curRow));
                        if (acceptChanges)
                        {
                            curRow.AcceptChanges();
                        }
                        break;
                    case System.Data.DataRowState.Deleted:
                        // A Deleted row's current values cannot be read, so the deletion is undone
                        // first to make "ID" readable again.
                        curRow.RejectChanges();
                        try
                        {
                            // If the database delete throws, the finally block still marks the row
                            // Deleted again before the exception propagates, so the table is left
                            // as the caller had it.
                            DeleteByPrimaryKey((int)curRow["ID"]);
                        }
                        finally
                        {
                            curRow.Delete();
                        }
                        if (acceptChanges)
                        {
                            // Accepting a Deleted row removes it from the table for good.
                            curRow.AcceptChanges();
                        }
                        break;
                    case System.Data.DataRowState.Modified:
                        // Modified rows are written through Update(RulesRow), which matches on the
                        // row's ID value.
                        Update(MapRow(curRow));
                        if (acceptChanges)
                        {
                            curRow.AcceptChanges();
                        }
                        break;
                }
            }
		}
		#endregion

		#region Delete Methods
		/// <summary>
		/// Deletes a row from the database by creating and executing a Delete command
		/// via <see cref="CreateDeleteCommand"/> method using the provided row's primary key.
		/// </summary>
		/// <param name="value">The <see cref="RulesRow"/> object for the row to be deleted.</param>
		/// <returns>true on success, false otherwise.</returns>
		public bool Delete(RulesRow value) { return DeleteByPrimaryKey(value.ID); }

		/// <summary>
		/// Deletes a row from the database by creating and executing a Delete command
		/// via <see cref="CreateDeleteCommand"/> method using the provided row primary key.
		/// </summary>
		/// <param name="id">The row's unique identifier.</param>
		/// <returns>true on success, false otherwise.</returns>
		public virtual bool DeleteByPrimaryKey(int id)
		{
			// The placeholder name is the ID column constant, which is the name AddParameter
			// recognises for an Int32 binding.
			string whereSql = "[ID]=" + _db.CreateSqlParameterName(IDColumnName);
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, IDColumnName, id);
			// The result is true when at least one row was deleted, and false when the ID was not
			// found.
			return (0 < cmd.ExecuteNonQuery());
		}

		/// <summary>
		 ///	Deletes rows based on provided filter.  Executes command object 
		 ///	returned by <see cref="CreateDeleteCommand"/> method.
		/// </summary>
		/// <param name="whereSql">The filter for determining.</param>
		/// <returns>Number of rows deleted.</returns>
		public int Delete(string whereSql)
		{
			IDbCommand cmd = CreateDeleteCommand(whereSql);			
			return cmd.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Creates the command object used by the Delete methods.  
		/// Override to customize command object.
		/// </summary>
		/// <param name="whereSql">The filter to be used.</param>
		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string sql = "DELETE FROM [dbo].[Rules]";
			// With no filter the statement has no WHERE clause and removes all rows of
			// [dbo].[Rules].
			if (whereSql != null && whereSql.Length > 0) sql += " WHERE " + whereSql;
			return _db.CreateCommand(sql);			
		}

		/// <summary>
		/// Delete all rows from the database.
		/// 
		/// <remarks>This method does not call the <see cref="GetAsArray(string, string)"/> method, 
		/// but rather the <see cref="Delete(string)"/> method with an empty where clause.</remarks>
		/// </summary>
		public int DeleteAll() { return Delete(""); }
		#endregion

		#region MapRecords Methods

		/// <summary>
		/// Maps a data reader row to a RulesRow instance.
		/// </summary>
		/// <param name="command">The command to execute and map results from.</param>
		/// <returns>Returns an array of RulesRow objects with values from rowset.</returns>
		protected RulesRow[] MapRecords(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			} 
		}   

		/// <summary>
		///  Maps a data reader row to a RulesRow instance.
		/// </summary>
		/// <param name="reader">The <see cref="IDataReader"/> to read data from.</param>
		/// <returns>Returns an array of RulesRow objects with values from rowset.</returns>
		protected RulesRow[] MapRecords(IDataReader reader) 
		{ 
			int totalRecordCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}   

		/// <summary>
		///  Maps a data reader row to a RulesRow instance.
		/// </summary>
		/// <param name="reader">The <see cref="IDataReader"/> to read data from.</param>
        /// <param name="startIndex">A 0-based index to start mapping from.</param>
        /// <param name="length">The number of records to map.</param>
		/// <param name="totalRecordCount">If passed zero, returns the total record count.</param>
		/// <returns>Returns an array of RulesRow objects with values from rowset.</returns>
		protected virtual RulesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)  
		{ 
			// Both paging arguments must be non-negative. A length of zero maps no rows, but
			// totalRecordCount can still be counted.
			if (startIndex < 0) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

			// Ordinals are looked up once, before reading rows, and not on every row. A missing
			// column makes GetOrdinal throw here, before any row is mapped.
			int _ID = reader.GetOrdinal("ID");
			int _FEditable = reader.GetOrdinal("fEditable");
			int _FSemiEditable = reader.GetOrdinal("fSemiEditable");
			int _RootTreeID = reader.GetOrdinal("RootTreeID");
			int _SystemAreaId = reader.GetOrdinal("System.AreaId");
			int _AreaIDstr = reader.GetOrdinal("AreaIDstr");
			int _ProjectID = reader.GetOrdinal("ProjectID");
			int _FFlowDownTree = reader.GetOrdinal("fFlowDownTree");
			int _FFlowAroundTree = reader.GetOrdinal("fFlowAroundTree");
			int _PersonID = reader.GetOrdinal("PersonID");
			int _FInversePersonID = reader.GetOrdinal("fInversePersonID");
			int _Fld1ID = reader.GetOrdinal("Fld1ID");
			int _Fld1IsConstID = reader.GetOrdinal("Fld1IsConstID");
			int _Fld1WasConstID = reader.GetOrdinal("Fld1WasConstID");
			int _Fld2ID = reader.GetOrdinal("Fld2ID");
			int _Fld2IsConstID = reader.GetOrdinal("Fld2IsConstID");
			int _Fld2WasConstID = reader.GetOrdinal("Fld2WasConstID");
			int _Fld3ID = reader.GetOrdinal("Fld3ID");
			int _Fld3IsConstID = reader.GetOrdinal("Fld3IsConstID");
			int _Fld3WasConstID = reader.GetOrdinal("Fld3WasConstID");
			int _Fld4ID = reader.GetOrdinal("Fld4ID");
			int _Fld4IsConstID = reader.GetOrdinal("Fld4IsConstID");
			int _Fld4WasConstID = reader.GetOrdinal("Fld4WasConstID");
			int _ObjectTypeScopeID = reader.GetOrdinal("ObjectTypeScopeID");
			int _FUnless = reader.GetOrdinal("fUnless");
			int _FReverse = reader.GetOrdinal("fReverse");
			int _IfFldID = reader.GetOrdinal("IfFldID");
			int _IfFldIDstr = reader.GetOrdinal("IfFldIDstr");
			int _FIfNot = reader.GetOrdinal("fIfNot");
			int _IfConstID = reader.GetOrdinal("IfConstID");
			int _IfConstIDstr = reader.GetOrdinal("IfConstIDstr");
			int _If2FldID = reader.GetOrdinal("If2FldID");
			int _If2FldIDstr = reader.GetOrdinal("If2FldIDstr");
			int _FIf2Not = reader.GetOrdinal("fIf2Not");
			int _If2ConstID = reader.GetOrdinal("If2ConstID");
			int _If2ConstIDstr = reader.GetOrdinal("If2ConstIDstr");
			int _ThenFldID = reader.GetOrdinal("ThenFldID");
			int _ThenFldIDstr = reader.GetOrdinal("ThenFldIDstr");
			int _FThenNot = reader.GetOrdinal("fThenNot");
			int _FThenImplicitEmpty = reader.GetOrdinal("fThenImplicitEmpty");
			int _FThenImplicitUnchanged = reader.GetOrdinal("fThenImplicitUnchanged");
			int _FThenLike = reader.GetOrdinal("fThenLike");
			int _FThenInterior = reader.GetOrdinal("fThenInterior");
			int _FThenLeaf = reader.GetOrdinal("fThenLeaf");
			int _FThenOneLevel = reader.GetOrdinal("fThenOneLevel");
			int _FThenTwoPlus = reader.GetOrdinal("fThenTwoPlus");
			int _ThenConstID = reader.GetOrdinal("ThenConstID");
			int _ThenConstIDstr = reader.GetOrdinal("ThenConstIDstr");
			int _FThenConstLargeText = reader.GetOrdinal("fThenConstLargeText");
			int _ChangerID = reader.GetOrdinal("ChangerID");
			int _ChangeDate = reader.GetOrdinal("ChangeDate");
			int _FUsageChanged = reader.GetOrdinal("fUsageChanged");
			int _FReadChanged = reader.GetOrdinal("fReadChanged");
			int _FWriteChanged = reader.GetOrdinal("fWriteChanged");
			int _FAdminChanged = reader.GetOrdinal("fAdminChanged");
			int _FPersonScopeChanged = reader.GetOrdinal("fPersonScopeChanged");
			int _FAcl = reader.GetOrdinal("fAcl");
			int _LastSyncUTC = reader.GetOrdinal("LastSyncUTC");
			int _SeqId = reader.GetOrdinal("SeqId");
			
			ArrayList recordList = new ArrayList();
			// index counts rows relative to the page start, and only rows with index in 1..length
			// are mapped. For example, with startIndex 20 and length 10, index begins at -20, so
			// the 21st row read gets index 1 and the 30th gets index 10. That selects 0-based rows
			// 20 through 29.
			int index = - startIndex;
			while (reader.Read())
			{
				index++;
				if (index > 0 && index <= length)
				{
					RulesRow record = new RulesRow();
					recordList.Add(record);
				
					// Non-nullable columns are converted without a null check, so a DBNull in one
					// of them makes Convert throw. The *IDstr strings, LastSyncUTC and SeqId are
					// checked first, and a NULL leaves the property at its default value.
					record.ID = Convert.ToInt32(reader.GetValue(_ID));
					record.FEditable = Convert.ToBoolean(reader.GetValue(_FEditable));
					record.FSemiEditable = Convert.ToBoolean(reader.GetValue(_FSemiEditable));
					record.RootTreeID = Convert.ToInt32(reader.GetValue(_RootTreeID));
					record.SystemAreaId = Convert.ToInt32(reader.GetValue(_SystemAreaId));
					if (!reader.IsDBNull(_AreaIDstr))
						 record.AreaIDstr = Convert.ToString(reader.GetValue(_AreaIDstr));
					record.ProjectID = Convert.ToInt32(reader.GetValue(_ProjectID));
					record.FFlowDownTree = Convert.ToBoolean(reader.GetValue(_FFlowDownTree));
					record.FFlowAroundTree = Convert.ToBoolean(reader.GetValue(_FFlowAroundTree));
					record.PersonID = Convert.ToInt32(reader.GetValue(_PersonID));
					record.FInversePersonID = Convert.ToBoolean(reader.GetValue(_FInversePersonID));
					record.Fld1ID = Convert.ToInt32(reader.GetValue(_Fld1ID));
					record.Fld1IsConstID = Convert.ToInt32(reader.GetValue(_Fld1IsConstID));
					record.Fld1WasConstID = Convert.ToInt32(reader.GetValue(_Fld1WasConstID));
					record.Fld2ID = Convert.ToInt32(reader.GetValue(_Fld2ID));
					record.Fld2IsConstID = Convert.ToInt32(reader.GetValue(_Fld2IsConstID));
					record.Fld2WasConstID = Convert.ToInt32(reader.GetValue(_Fld2WasConstID));
					record.Fld3ID = Convert.ToInt32(reader.GetValue(_Fld3ID));
					record.Fld3IsConstID = Convert.ToInt32(reader.GetValue(_Fld3IsConstID));
					record.Fld3WasConstID = Convert.ToInt32(reader.GetValue(_Fld3WasConstID));
					record.Fld4ID = Convert.ToInt32(reader.GetValue(_Fld4ID));
					record.Fld4IsConstID = Convert.ToInt32(reader.GetValue(_Fld4IsConstID));
					record.Fld4WasConstID = Convert.ToInt32(reader.GetValue(_Fld4WasConstID));
					record.ObjectTypeScopeID = Convert.ToInt32(reader.GetValue(_ObjectTypeScopeID));
					record.FUnless = Convert.ToBoolean(reader.GetValue(_FUnless));
					record.FReverse = Convert.ToBoolean(reader.GetValue(_FReverse));
					record.IfFldID = Convert.ToInt32(reader.GetValue(_IfFldID));
					if (!reader.IsDBNull(_IfFldIDstr))
						 record.IfFldIDstr = Convert.ToString(reader.GetValue(_IfFldIDstr));
					record.FIfNot = Convert.ToBoolean(reader.GetValue(_FIfNot));
					record.IfConstID = Convert.ToInt32(reader.GetValue(_IfConstID));
					if (!reader.IsDBNull(_IfConstIDstr))
						 record.IfConstIDstr = Convert.ToString(reader.GetValue(_IfConstIDstr));
					record.If2FldID = Convert.ToInt32(reader.GetValue(_If2FldID));
					if (!reader.IsDBNull(_If2FldIDstr))
						 record.If2FldIDstr = Convert.ToString(reader.GetValue(_If2FldIDstr));
					record.FIf2Not = Convert.ToBoolean(reader.GetValue(_FIf2Not));
					record.If2ConstID = Convert.ToInt32(reader.GetValue(_If2ConstID));
					if (!reader.IsDBNull(_If2ConstIDstr))
						 record.If2ConstIDstr = Convert.ToString(reader.GetValue(_If2ConstIDstr));
					record.ThenFldID = Convert.ToInt32(reader.GetValue(_ThenFldID));
					if (!reader.IsDBNull(_ThenFldIDstr))
						 record.ThenFldIDstr = Convert.ToString(reader.GetValue(_ThenFldIDstr));
					record.FThenNot = Convert.ToBoolean(reader.GetValue(_FThenNot));
					record.FThenImplicitEmpty = Convert.ToBoolean(reader.GetValue(_FThenImplicitEmpty));
					record.FThenImplicitUnchanged = Convert.ToBoolean(reader.GetValue(_FThenImplicitUnchanged));
					record.FThenLike = Convert.ToBoolean(reader.GetValue(_FThenLike));
					record.FThenInterior = Convert.ToBoolean(reader.GetValue(_FThenInterior));
					record.FThenLeaf = Convert.ToBoolean(reader.GetValue(_FThenLeaf));
					record.FThenOneLevel = Convert.ToBoolean(reader.GetValue(_FThenOneLevel));
					record.FThenTwoPlus = Convert.ToBoolean(reader.GetValue(_FThenTwoPlus));
					record.ThenConstID = Convert.ToInt32(reader.GetValue(_ThenConstID));
					if (!reader.IsDBNull(_ThenConstIDstr))
						 record.ThenConstIDstr = Convert.ToString(reader.GetValue(_ThenConstIDstr));
					record.FThenConstLargeText = Convert.ToBoolean(reader.GetValue(_FThenConstLargeText));
					record.ChangerID = Convert.ToInt32(reader.GetValue(_ChangerID));
					record.ChangeDate = Convert.ToDateTime(reader.GetValue(_ChangeDate));
					record.FUsageChanged = Convert.ToBoolean(reader.GetValue(_FUsageChanged));
					record.FReadChanged = Convert.ToBoolean(reader.GetValue(_FReadChanged));
					record.FWriteChanged = Convert.ToBoolean(reader.GetValue(_FWriteChanged));
					record.FAdminChanged = Convert.ToBoolean(reader.GetValue(_FAdminChanged));
					record.FPersonScopeChanged = Convert.ToBoolean(reader.GetValue(_FPersonScopeChanged));
					record.FAcl = Convert.ToBoolean(reader.GetValue(_FAcl));
					if (!reader.IsDBNull(_LastSyncUTC))
						 record.LastSyncUTC = Convert.ToDateTime(reader.GetValue(_LastSyncUTC));
					if (!reader.IsDBNull(_SeqId))
						 record.SeqId = Convert.ToInt32(reader.GetValue(_SeqId));
					
					// Once the page is full, reading stops, unless the caller passed
					// totalRecordCount as 0. In that case the loop goes on to the end only to
					// count the rows, and maps nothing more.
					if (index == length && totalRecordCount != 0) break;
				}
			}
			// index + startIndex is the number of rows read. For example, 57 rows with startIndex
			// 20 end with index 37, and 37 + 20 = 57. That total is reported only when the caller
			// passed 0, and in every other case the out value is -1. When the loop stopped early
			// the count would be partial, but that only happens when the caller did not ask for a
			// count.
			totalRecordCount = (totalRecordCount == 0) ? index + startIndex : -1;
			return (RulesRow[])(recordList.ToArray(typeof(RulesRow)));
		} 
		#endregion                               

		#region MapRecordsToDataTable Methods

		/// <summary>
		/// Maps a data reader row to a DataTable.
		/// </summary>
		/// <param name="command">The command to execute and map results from.</param>
		/// <returns>Returns a DataTable.</returns>
		protected System.Data.DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			} 
		}
	
		/// <summary>
		/// Maps a data reader row to a DataTable.
		/// </summary>
		/// <param name="reader">The <see cref="IDataReader"/> to read data from.</param>
		/// <returns>Returns a DataTable.</returns>
		protected System.Data.DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// Passing 0 asks for the total count. Because the length is Int32.MaxValue, the whole
			// result is read either way.
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
		}
		
        /// <summary>
		/// Maps a data reader row to a DataTable.
		/// </summary>
		/// <param name="reader">The <see cref="IDataReader"/> to read data from.</param>
        /// <param name="startIndex">A 0-based index to start mapping from.</param>
        /// <param name="length">The number of records to map.</param>
		/// <param name="totalRecordCount">If passed zero, returns the total record count.</param>
		/// <returns>Returns a DataTable.</returns>
		protected virtual System.Data.DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (startIndex < 0) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (length < 0) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");

            // The values buffer is sized to the reader's field count and reused for every row.
            // LoadDataRow copies it, so reusing it does not alter rows already loaded.
            int fieldCount = reader.FieldCount;
			int index = - startIndex;

			System.Data.DataTable dataTable = CreateDataTable();
			// BeginLoadData suspends notifications, index upkeep and constraint checks while rows
			// load. EndLoadData enforces the constraints again, so a constraint violation is
			// raised there and not at an individual row.
			dataTable.BeginLoadData();

			object[] values = new object[fieldCount];
			while (reader.Read())
            {
                index++;
				if (index > 0 && index <= length)
                {
					reader.GetValues(values);
					// The values are matched to the columns by position. Passing true loads the
					// rows as Unchanged, so Update(DataTable) will not write them back unless they
					// are edited afterwards.
					dataTable.LoadDataRow(values, true);

					// This uses the same page-and-count rule as MapRecords: the loop stops at a
					// full page unless a total was requested with 0.
					if (index == length && totalRecordCount != 0) break;
				}
            }
			dataTable.EndLoadData();
			// The total is the number of rows read when 0 was passed in, and -1 otherwise. For
			// example, startIndex 5 with 12 rows gives index 7, and 7 + 5 = 12.
			totalRecordCount = (totalRecordCount == 0) ? index + startIndex : -1;
			return dataTable;
		} 
		#endregion 

		#region Map Row Methods		
		/// <summary>
		/// Creates a new instance of the <see cref="RulesRow"/> class and populates
		/// its data members from the passed in <see cref="System.Data.DataRow"/>.
		/// </summary>
		/// <param name="row">A DataRow with row data.</param>
		/// <returns>An instance of RulesRow.</returns>
		protected virtual RulesRow MapRow(System.Data.DataRow row)
		{
			// Columns are looked up by the DataTable names from CreateDataTable, not the database
			// names. For example, "FEditable" is used rather than "fEditable", and "SystemAreaId"
			// rather than "System.AreaId". A table with other column names yields a null
			// DataColumn, and IsNull then throws.
			RulesRow mappedObject = new RulesRow();
			System.Data.DataTable dataTable = row.Table;

			System.Data.DataColumn dataColumn;
			
			// NULL cells are skipped, so the matching property keeps its default value. The casts
			// need the exact stored type, so a column holding, say, a long instead of an int
			// throws InvalidCastException.
			dataColumn = dataTable.Columns[IDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns["FEditable"];
			if (!row.IsNull(dataColumn))
				mappedObject.FEditable = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns["FSemiEditable"];
			if (!row.IsNull(dataColumn))
				mappedObject.FSemiEditable = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns[RootTreeIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.RootTreeID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns["SystemAreaId"];
			if (!row.IsNull(dataColumn))
				mappedObject.SystemAreaId = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[AreaIDstrColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.AreaIDstr = (string)row[dataColumn];
			
			dataColumn = dataTable.Columns[ProjectIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ProjectID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns["FFlowDownTree"];
			if (!row.IsNull(dataColumn))
				mappedObject.FFlowDownTree = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns["FFlowAroundTree"];
			if (!row.IsNull(dataColumn))
				mappedObject.FFlowAroundTree = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns[PersonIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.PersonID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns["FInversePersonID"];
			if (!row.IsNull(dataColumn))
				mappedObject.FInversePersonID = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns[Fld1IDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Fld1ID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[Fld1IsConstIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Fld1IsConstID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[Fld1WasConstIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Fld1WasConstID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[Fld2IDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Fld2ID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[Fld2IsConstIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Fld2IsConstID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[Fld2WasConstIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Fld2WasConstID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[Fld3IDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Fld3ID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[Fld3IsConstIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Fld3IsConstID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[Fld3WasConstIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Fld3WasConstID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[Fld4IDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Fld4ID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[Fld4IsConstIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Fld4IsConstID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[Fld4WasConstIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Fld4WasConstID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[ObjectTypeScopeIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ObjectTypeScopeID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns["FUnless"];
			if (!row.IsNull(dataColumn))
				mappedObject.FUnless = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns["FReverse"];
			if (!row.IsNull(dataColumn))
				mappedObject.FReverse = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns[IfFldIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.IfFldID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[IfFldIDstrColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.IfFldIDstr = (string)row[dataColumn];
			
			dataColumn = dataTable.Columns["FIfNot"];
			if (!row.IsNull(dataColumn))
				mappedObject.FIfNot = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns[IfConstIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.IfConstID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[IfConstIDstrColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.IfConstIDstr = (string)row[dataColumn];
			
			dataColumn = dataTable.Columns[If2FldIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.If2FldID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[If2FldIDstrColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.If2FldIDstr = (string)row[dataColumn];
			
			dataColumn = dataTable.Columns["FIf2Not"];
			if (!row.IsNull(dataColumn))
				mappedObject.FIf2Not = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns[If2ConstIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.If2ConstID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[If2ConstIDstrColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.If2ConstIDstr = (string)row[dataColumn];
			
			dataColumn = dataTable.Columns[ThenFldIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ThenFldID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[ThenFldIDstrColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ThenFldIDstr = (string)row[dataColumn];
			
			dataColumn = dataTable.Columns["FThenNot"];
			if (!row.IsNull(dataColumn))
				mappedObject.FThenNot = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns["FThenImplicitEmpty"];
			if (!row.IsNull(dataColumn))
				mappedObject.FThenImplicitEmpty = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns["FThenImplicitUnchanged"];
			if (!row.IsNull(dataColumn))
				mappedObject.FThenImplicitUnchanged = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns["FThenLike"];
			if (!row.IsNull(dataColumn))
				mappedObject.FThenLike = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns["FThenInterior"];
			if (!row.IsNull(dataColumn))
				mappedObject.FThenInterior = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns["FThenLeaf"];
			if (!row.IsNull(dataColumn))
				mappedObject.FThenLeaf = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns["FThenOneLevel"];
			if (!row.IsNull(dataColumn))
				mappedObject.FThenOneLevel = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns["FThenTwoPlus"];
			if (!row.IsNull(dataColumn))
				mappedObject.FThenTwoPlus = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns[ThenConstIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ThenConstID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[ThenConstIDstrColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ThenConstIDstr = (string)row[dataColumn];
			
			dataColumn = dataTable.Columns["FThenConstLargeText"];
			if (!row.IsNull(dataColumn))
				mappedObject.FThenConstLargeText = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns[ChangerIDColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ChangerID = (int)row[dataColumn];
			
			dataColumn = dataTable.Columns[ChangeDateColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.ChangeDate = (DateTime)row[dataColumn];
			
			dataColumn = dataTable.Columns["FUsageChanged"];
			if (!row.IsNull(dataColumn))
				mappedObject.FUsageChanged = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns["FReadChanged"];
			if (!row.IsNull(dataColumn))
				mappedObject.FReadChanged = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns["FWriteChanged"];
			if (!row.IsNull(dataColumn))
				mappedObject.FWriteChanged = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns["FAdminChanged"];
			if (!row.IsNull(dataColumn))
				mappedObject.FAdminChanged = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns["FPersonScopeChanged"];
			if (!row.IsNull(dataColumn))
				mappedObject.FPersonScopeChanged = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns["FAcl"];
			if (!row.IsNull(dataColumn))
				mappedObject.FAcl = (bool)row[dataColumn];
			
			dataColumn = dataTable.Columns[LastSyncUTCColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.LastSyncUTC = (DateTime)row[dataColumn];
			
			dataColumn = dataTable.Columns[SeqIdColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.SeqId = (int)row[dataColumn];
			
			return mappedObject;
		}
		
		/// <summary>
		/// Helper function to create an instance of DataTable for this collection.
		/// </summary>
		protected virtual System.Data.DataTable CreateDataTable()
		{
			// This defines the in-memory shape used by the DataTable methods. Columns are added in
			// the same order as the database table so that positional loading works. Columns whose
			// names differ from the database keep the database name in Caption.
			System.Data.DataTable mappedDataTable = new System.Data.DataTable();
			mappedDataTable.TableName="Rules";
			System.Data.DataColumn dataColumn;
			
			// ID is marked ReadOnly, Unique and AutoIncrement, so new rows added locally receive a
			// generated ID. That value is separate from the identity the database assigns on
			// insert.
			dataColumn = mappedDataTable.Columns.Add(IDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			dataColumn.ReadOnly = true;
			dataColumn.Unique = true;
			dataColumn.AutoIncrement=true;
			
			dataColumn = mappedDataTable.Columns.Add("FEditable", typeof(bool));
			dataColumn.Caption = FEditableColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FSemiEditable", typeof(bool));
			dataColumn.Caption = FSemiEditableColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(RootTreeIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("SystemAreaId", typeof(int));
			dataColumn.Caption = SystemAreaIdColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(AreaIDstrColumnName, typeof(string));
			// MaxLength 10 makes the DataTable reject a longer string with an exception when the
			// value is set. The same limit applies to every *IDstr column below.
			dataColumn.MaxLength = 10;
			
			dataColumn = mappedDataTable.Columns.Add(ProjectIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FFlowDownTree", typeof(bool));
			dataColumn.Caption = FFlowDownTreeColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FFlowAroundTree", typeof(bool));
			dataColumn.Caption = FFlowAroundTreeColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(PersonIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FInversePersonID", typeof(bool));
			dataColumn.Caption = FInversePersonIDColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(Fld1IDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(Fld1IsConstIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(Fld1WasConstIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(Fld2IDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(Fld2IsConstIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(Fld2WasConstIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(Fld3IDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(Fld3IsConstIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(Fld3WasConstIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(Fld4IDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(Fld4IsConstIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(Fld4WasConstIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(ObjectTypeScopeIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FUnless", typeof(bool));
			dataColumn.Caption = FUnlessColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FReverse", typeof(bool));
			dataColumn.Caption = FReverseColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(IfFldIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(IfFldIDstrColumnName, typeof(string));
			dataColumn.MaxLength = 10;
			
			dataColumn = mappedDataTable.Columns.Add("FIfNot", typeof(bool));
			dataColumn.Caption = FIfNotColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(IfConstIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(IfConstIDstrColumnName, typeof(string));
			dataColumn.MaxLength = 10;
			
			dataColumn = mappedDataTable.Columns.Add(If2FldIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(If2FldIDstrColumnName, typeof(string));
			dataColumn.MaxLength = 10;
			
			dataColumn = mappedDataTable.Columns.Add("FIf2Not", typeof(bool));
			dataColumn.Caption = FIf2NotColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(If2ConstIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(If2ConstIDstrColumnName, typeof(string));
			dataColumn.MaxLength = 10;
			
			dataColumn = mappedDataTable.Columns.Add(ThenFldIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(ThenFldIDstrColumnName, typeof(string));
			dataColumn.MaxLength = 10;
			
			dataColumn = mappedDataTable.Columns.Add("FThenNot", typeof(bool));
			dataColumn.Caption = FThenNotColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FThenImplicitEmpty", typeof(bool));
			dataColumn.Caption = FThenImplicitEmptyColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FThenImplicitUnchanged", typeof(bool));
			dataColumn.Caption = FThenImplicitUnchangedColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FThenLike", typeof(bool));
			dataColumn.Caption = FThenLikeColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FThenInterior", typeof(bool));
			dataColumn.Caption = FThenInteriorColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FThenLeaf", typeof(bool));
			dataColumn.Caption = FThenLeafColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FThenOneLevel", typeof(bool));
			dataColumn.Caption = FThenOneLevelColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FThenTwoPlus", typeof(bool));
			dataColumn.Caption = FThenTwoPlusColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(ThenConstIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(ThenConstIDstrColumnName, typeof(string));
			dataColumn.MaxLength = 10;
			
			dataColumn = mappedDataTable.Columns.Add("FThenConstLargeText", typeof(bool));
			dataColumn.Caption = FThenConstLargeTextColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(ChangerIDColumnName, typeof(int));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add(ChangeDateColumnName, typeof(DateTime));
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FUsageChanged", typeof(bool));
			dataColumn.Caption = FUsageChangedColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FReadChanged", typeof(bool));
			dataColumn.Caption = FReadChangedColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FWriteChanged", typeof(bool));
			dataColumn.Caption = FWriteChangedColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FAdminChanged", typeof(bool));
			dataColumn.Caption = FAdminChangedColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FPersonScopeChanged", typeof(bool));
			dataColumn.Caption = FPersonScopeChangedColumnName;
			dataColumn.AllowDBNull = false;
			
			dataColumn = mappedDataTable.Columns.Add("FAcl", typeof(bool));
			dataColumn.Caption = FAclColumnName;
			dataColumn.AllowDBNull = false;
			
			// LastSyncUTC and SeqId allow null here, matching the null handling in Insert, Update
			// and MapRecords.
			dataColumn = mappedDataTable.Columns.Add(LastSyncUTCColumnName, typeof(DateTime));
			
			dataColumn = mappedDataTable.Columns.Add(SeqIdColumnName, typeof(int));
			
			return mappedDataTable;
		}

		#endregion
		
		#region Helper Methods

		/// <summary>
		/// Adds a new parameter to an IDbCommand.
		/// </summary>
		/// <param name="cmd">The command to append a new parameter.</param>
		/// <param name="paramName">The name of the parameter to add.</param>
		/// <param name="value">The value to be added as a parameter.</param>
		/// <returns>The IDataParameter object created and added to the command.</returns>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			// Each parameter name maps to one DbType. The case labels must match the names used in
			// the SQL placeholders exactly, including the PascalCase names used for the boolean
			// columns and "SystemAreaId".
			IDbDataParameter parameter;
			
			switch(paramName)
			{
				case IDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case "FEditable":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case "FSemiEditable":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case RootTreeIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case "SystemAreaId":
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case AreaIDstrColumnName:
					// AnsiString binds the *IDstr values as non-Unicode text.
					parameter = _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
					break;
				
				case ProjectIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case "FFlowDownTree":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case "FFlowAroundTree":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case PersonIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case "FInversePersonID":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case Fld1IDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case Fld1IsConstIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case Fld1WasConstIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case Fld2IDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case Fld2IsConstIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case Fld2WasConstIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case Fld3IDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case Fld3IsConstIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case Fld3WasConstIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case Fld4IDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case Fld4IsConstIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case Fld4WasConstIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case ObjectTypeScopeIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case "FUnless":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case "FReverse":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case IfFldIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case IfFldIDstrColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
					break;
				
				case "FIfNot":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case IfConstIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case IfConstIDstrColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
					break;
				
				case If2FldIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case If2FldIDstrColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
					break;
				
				case "FIf2Not":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case If2ConstIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case If2ConstIDstrColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
					break;
				
				case ThenFldIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case ThenFldIDstrColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
					break;
				
				case "FThenNot":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case "FThenImplicitEmpty":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case "FThenImplicitUnchanged":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case "FThenLike":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case "FThenInterior":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case "FThenLeaf":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case "FThenOneLevel":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case "FThenTwoPlus":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case ThenConstIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case ThenConstIDstrColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.AnsiString, value);
					break;
				
				case "FThenConstLargeText":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case ChangerIDColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				case ChangeDateColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				
				case "FUsageChanged":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case "FReadChanged":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case "FWriteChanged":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case "FAdminChanged":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case "FPersonScopeChanged":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case "FAcl":
					parameter = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
					break;
				
				case LastSyncUTCColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
					break;
				
				case SeqIdColumnName:
					parameter = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				
				default:
					// A name with no case here fails at once and is never bound untyped. Any new
					// column has to be added to this switch as well as to the SQL and the mappers.
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			
			return parameter;
		}
		#endregion	
	}
}
