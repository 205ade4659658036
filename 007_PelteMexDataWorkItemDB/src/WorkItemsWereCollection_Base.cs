/*
 * Reads and writes rows of the WorkItemsWere table through a TfsWorkItemTracking object that
 * creates commands, formats parameter names, binds parameters and runs readers. Reads start in the
 * overridable CreateGetCommand. The reader then goes either to MapRecords, which builds
 * WorkItemsWereRow objects by column name, or to MapRecordsToDataTable, which copies values by
 * position into the table that CreateDataTable lays out. Writes build SQL text with provider
 * parameter names and bind values through AddParameter, which holds each column's DbType.
 * Update(DataTable) replays a table's added, changed and deleted rows via MapRow, and one
 * GetAsDataTable overload opens its own SqlConnection instead.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace PelteMex.Data.WorkItemDB
{
    /// <summary>
    /// This class is the base class for any <see cref="WorkItemsWereCollection"/> implementation.
    /// It implements methods that use the provider independent abstract methods to execute
    /// the database queries so can be used with any database backend.
    /// Do not make changes to this class. Make all changes to derived class <see cref="WorkItemsWereCollection"/>.
    /// </summary>
    public abstract class WorkItemsWereCollection_Base
    {
        #region Column Name Constants
        /// <summary>
        /// Column names as the database result set spells them, some with spaces, which is why the
        /// SQL text brackets every name. MapRecords passes them to GetOrdinal and CreateDataTable
        /// uses the spaced ones as captions. MapRow uses them as DataTable column names only where
        /// both spellings agree, such as PersonId or Fld10002.
        /// </summary>
        public const string RevisedDateColumnName = @"Revised Date";
        public const string NotAFieldColumnName = @"Not A Field";
        public const string ChangedDateColumnName = @"Changed Date";
        public const string PersonIdColumnName = @"PersonId";
        public const string AreaIDColumnName = @"AreaID";
        public const string RevColumnName = @"Rev";
        public const string StateColumnName = @"State";
        public const string ReasonColumnName = @"Reason";
        public const string AssignedToColumnName = @"Assigned To";
        public const string CreatedByColumnName = @"Created By";
        public const string IDColumnName = @"ID";
        public const string ChangedOrderColumnName = @"Changed Order";
        public const string CreatedDateColumnName = @"Created Date";
        public const string IterationIDColumnName = @"IterationID";
        public const string TitleColumnName = @"Title";
        public const string ChangedByColumnName = @"Changed By";
        public const string WorkItemTypeColumnName = @"Work Item Type";
        public const string Fld10002ColumnName = @"Fld10002";
        public const string Fld10003ColumnName = @"Fld10003";
        public const string Fld10005ColumnName = @"Fld10005";
        public const string Fld10008ColumnName = @"Fld10008";
        public const string Fld10010ColumnName = @"Fld10010";
        public const string Fld10011ColumnName = @"Fld10011";
        public const string Fld10012ColumnName = @"Fld10012";
        public const string Fld10013ColumnName = @"Fld10013";
        public const string Fld10014ColumnName = @"Fld10014";
        public const string Fld10015ColumnName = @"Fld10015";
        public const string Fld10016ColumnName = @"Fld10016";
        public const string Fld10017ColumnName = @"Fld10017";
        public const string Fld10009ColumnName = @"Fld10009";
        public const string Fld10001ColumnName = @"Fld10001";
        public const string Fld10006ColumnName = @"Fld10006";
        public const string Fld10007ColumnName = @"Fld10007";
        public const string Fld10004ColumnName = @"Fld10004";
        public const string Fld10020ColumnName = @"Fld10020";
        public const string Fld10021ColumnName = @"Fld10021";
        public const string Fld10022ColumnName = @"Fld10022";
        public const string Fld10023ColumnName = @"Fld10023";
        public const string Fld10024ColumnName = @"Fld10024";
        public const string Fld10025ColumnName = @"Fld10025";
        public const string Fld10018ColumnName = @"Fld10018";
        public const string Fld10019ColumnName = @"Fld10019";
        public const string Fld10027ColumnName = @"Fld10027";
        public const string Fld10026ColumnName = @"Fld10026";
        public const string Fld10028ColumnName = @"Fld10028";

        #endregion
        #region Private Members

        /// <summary>
        /// Used by every method except the Server overload of GetAsDataTable. It creates each
        /// command, supplies the provider's placeholder syntax through CreateSqlParameterName,
        /// binds parameters and executes readers. It is set once in the constructor and never
        /// replaced afterwards.
        /// </summary>
        private TfsWorkItemTracking _db;
        /// <summary>
        /// Composite format used only by GetAsDataTable(whereSql, orderBySql, Server): {0} takes
        /// the server and {1} the database name. SSPI selects Windows authentication with the
        /// account the process runs under.
        /// </summary>
        private string DFLT_CONN_STR = @"Server={0};Database={1};Integrated Security = SSPI";

        #endregion

        #region Constructors
        /// <summary>
        /// Keeps the given database object as it is, with no check, so a null argument surfaces
        /// only when the first query calls into it.
        /// </summary>
        public WorkItemsWereCollection_Base(TfsWorkItemTracking db)
        {
            this._db = db;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gives derived classes the same database object the base methods use, so commands they
        /// add run through the same wrapper and the same connection handling.
        /// </summary>
        protected TfsWorkItemTracking Database
        {
            get { return this._db; }
        }
        #endregion

        #region GetAll methods
        /// <summary>
        /// Gets all records from the WorkItemsWere table as an array 
        /// of <see cref="WorkItemsWereRow"/> objects.
        /// </summary>
        public virtual WorkItemsWereRow[] GetAll()
        {
            // The command from CreateGetAllCommand goes to MapRecords, which runs the reader,
            // disposes it and returns every row in the order the database sends them.
            return MapRecords(CreateGetAllCommand());
        }

        /// <summary>
        /// Gets all records from the WorkItemsWere table as a <see cref="System.Data.DataTable" /> object.
        /// </summary>
        public virtual DataTable GetAllAsDataTable()
        {
            // Same query as GetAll, but MapRecordsToDataTable loads the rows into a table built by
            // CreateDataTable, with each row accepted so that it starts as Unchanged.
            return MapRecordsToDataTable(CreateGetAllCommand());
        }

        /// <summary>
        /// Override this method to control the query that gets run by the GetAll method.
        /// </summary>
        protected virtual IDbCommand CreateGetAllCommand()
        {
            // Null where and order-by parts make CreateGetCommand return a plain select of every
            // column and row, with no filter and no ordering.
            return CreateGetCommand(null, null);
        }
        #endregion

        #region GetAsArray method
        /// <summary>
        /// Gets a row from the WorkItemsWere table that corresponds to the specified where statement.
        /// If more than one row match the same where statement only the first is returned.
        /// </summary>
        /// <param name="whereSql">WHERE part of SQL SELECT statement. To create a where statement we recommend 
        /// using WorkItemsWereRow.WhereBuilder property.</param>
        /// <returns>A WorkItemsWereRow object or null if not found.</returns>
        public WorkItemsWereRow GetRow(string whereSql)
        {
            // Starting at -1 tells MapRecords that no total is wanted, so it can stop reading as
            // soon as the single row is mapped.
            int totalRecordCount = -1;
            // Start 0 and length 1 keep only the first row the query yields; with no order-by
            // part, which row comes first is left to the database.
            WorkItemsWereRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
            if (0 < rows.Length)
            {
                return rows[0];
            }
            // An empty result gives null rather than an exception, so callers must check the
            // return value before using it.
            return null;
        }

        /// <summary>
        /// Gets records from the WorkItemsWere table as an array of WorkItemsWereRow.
        /// </summary>
        /// <param name="whereSql">WHERE part of SQL SELECT statement. To create a where statement we recommend 
        /// using WorkItemsWereRow.WhereBuilder property.</param>
        /// <param name="orderBySql">ORDER BY part of SQL SELECT statement. To create an order by statement we recommend 
        /// using WorkItemsWereRow.OrderByBuilder property.</param>
        public WorkItemsWereRow[] GetAsArray(string whereSql, string orderBySql)
        {
            // Starting at -1 skips counting the rest of the result; callers of this overload could
            // not receive a count anyway.
            int totalRecordCount = -1;
            // Start 0 with length Int32.MaxValue keeps every row from the first one on, so this
            // overload returns the whole filtered, ordered result.
            return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Gets records from the WorkItemsWere table as an array of WorkItemsWereRow.
        /// </summary>
        /// <param name="whereSql">WHERE part of SQL SELECT statement. To create a where statement we recommend 
        /// using WorkItemsWereRow.WhereBuilder property.</param>
        /// <param name="orderBySql">ORDER BY part of SQL SELECT statement. To create an order by statement we recommend 
        /// using WorkItemsWereRow.OrderByBuilder property.</param>
        /// <param name="startIndex">Row to start from. Set to 0 to start from the first record.</param>
        /// <param name="length">Number of rows to return. Set to Int32.MaxValue to get all records.</param>
        /// <param name="totalRecordCount">If totalRecordCount is 0 (zero) when calling this method it is set to the total
        /// number of records of the query, otherwise it is set to -1. This is usefull for clients that want to get the data in chunks
        /// but still want to know how much records there are (usefull for a paging object for instance).</param>
        public virtual WorkItemsWereRow[] GetAsArray(string whereSql
            , string orderBySql
            , int startIndex, int length, ref int totalRecordCount)
        {
            // CreateGetCommand builds the text from the two fragments; the using block disposes
            // the reader after mapping, also when mapping throws, so all rows are materialized
            // before it closes.
            using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
            {
                // totalRecordCount passes through by reference: 0 on entry makes MapRecords read
                // to the end and store the full row count, any other value comes back as -1.
                return MapRecords(reader, startIndex, length, ref totalRecordCount);
            }
        }
        #endregion

        #region GetAsDataTable method
        /// <summary>
        /// Gets records from the WorkItemsWere table as a <see cref="System.Data.DataTable" /> object.
        /// </summary>
        /// <param name="whereSql">WHERE part of SQL SELECT statement. To create a where statement we recommend 
        /// using WorkItemsWereRow.WhereBuilder property.</param>
        /// <param name="orderBySql">ORDER BY part of SQL SELECT statement. To create an order by statement we recommend 
        /// using WorkItemsWereRow.OrderByBuilder property.</param>
        public DataTable GetAsDataTable(string whereSql, string orderBySql)
        {
            // Starting at -1 skips counting, as in the array overload above.
            int totalRecordCount = -1;
            // Start 0 and length Int32.MaxValue load every matching row into the table in the
            // order the query returns them.
            return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Gets records from the WorkItemsWere table as a <see cref="System.Data.DataTable" /> object.
        /// </summary>
        /// <param name="whereSql">WHERE part of SQL SELECT statement. To create a where statement we recommend 
        /// using WorkItemsWereRow.WhereBuilder property.</param>
        /// <param name="orderBySql">ORDER BY part of SQL SELECT statement. To create an order by statement we recommend 
        /// using WorkItemsWereRow.OrderByBuilder property.</param>
        /// <param name="startIndex">Row to start from. Set to 0 to start from the first record.</param>
        /// <param name="length">Number of rows to return. Set to Int32.MaxValue to get all records.</param>
        /// <param name="totalRecordCount">If totalRecordCount is 0 (zero) when calling this method it is set to the total
        /// number of records of the query, otherwise it is set to -1. This is usefull for clients that want to get the data in chunks
        /// but still want to know how much records there are (usefull for a paging object for instance).</param>
        public virtual DataTable GetAsDataTable(string whereSql
            , string orderBySql
            , int startIndex, int length, ref int totalRecordCount)
        {
            // Same reader handling as GetAsArray: built by CreateGetCommand and disposed once the
            // table is filled or an exception leaves the block.
            using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
            {
                // The rows are copied by position into the CreateDataTable layout, and the count
                // rule for totalRecordCount is the same as for the array overload.
                return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
            }
        }

        /// <summary>
        /// Added for the A Team
        /// </summary>
        public virtual DataTable GetAsDataTable(string whereSql
            , string orderBySql, string Server)
        {
            // The result is a separate table named WorkItemsWere, read with the query that
            // CreateGetCommand builds.
            DataTable returned = new DataTable("WorkItemsWere");

            // This overload skips the shared database object and the mapping methods: it opens its
            // own SqlConnection and lets a SqlDataAdapter fill the table, so the columns keep the
            // database names, spaces included, rather than the names CreateDataTable uses. The
            // using block closes the connection whether the fill ends normally or fails.
            using (SqlConnection conn = new SqlConnection())
            {
            // With Server "S1" the string becomes
            // "Server=S1;Database=TfsWorkItemTracking;Integrated Security = SSPI", so the database
            // name is fixed and only the server varies between calls.
            conn.ConnectionString = string.Format(DFLT_CONN_STR, Server, "TfsWorkItemTracking");

            // Opened before the adapter runs; an adapter leaves a connection it finds open as it
            // is, so closing is left to the enclosing using block.
            conn.Open();

            // Only the text of the command from CreateGetCommand is taken, with whereSql and
            // orderBySql already appended as written; the command object itself is never executed.
            string sql = CreateGetCommand(whereSql, orderBySql).CommandText;

            using (SqlDataAdapter adapter = new SqlDataAdapter(sql, conn))
            {
            // The table starts with no columns, so Fill creates them from the result schema and
            // then adds one row per result row.
            adapter.Fill(returned);
            }
            }

            // Returned after the connection is disposed; the DataTable holds its own copy of the
            // rows and needs no open connection.
            return returned;
        }
        #endregion

        #region CreateGetCommand
        /// <summary>
        /// Override this method to control the query that gets run by the GetAsArray and GetAsDataTable methods.
        /// </summary>
        protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
        {
            // Every read selects all columns, which MapRecordsToDataTable relies on because it
            // copies values by position into the layout of CreateDataTable.
            string query = @"SELECT * FROM [dbo].[WorkItemsWere]";
            // whereSql is inserted as raw SQL text, so any values in it become part of the
            // statement; null or empty leaves the query unfiltered. For example "[ID]=5" yields
            // "SELECT * FROM [dbo].[WorkItemsWere] WHERE [ID]=5".
            if (null != whereSql && 0 < whereSql.Length)
            {
                query += @" WHERE " + whereSql;
            }
            // The order-by text follows the WHERE part, so "[Rev] DESC" with the filter above
            // gives "... WHERE [ID]=5 ORDER BY [Rev] DESC".
            if (null != orderBySql && 0 < orderBySql.Length)
            {
                query += @" ORDER BY " + orderBySql;
            }
            // The wrapper turns the text into a provider command with no parameters; callers such
            // as GetByPrimaryKey add them afterwards.
            return _db.CreateCommand(query);
        }
        #endregion

        #region GetByPrimaryKey methods
        /// <summary>
        /// Gets a row from the WorkItemsWere table that corresponds to the primary key.
        /// </summary>
        public virtual WorkItemsWereRow GetByPrimaryKey(DateTime revisedDate, int id)
        {
            // The key is the pair Revised Date and ID; CreateSqlParameterName gives the provider's
            // placeholder syntax so the two values travel as parameters rather than as text.
            string whereSql = @"[Revised Date]=" + _db.CreateSqlParameterName("RevisedDate")
                + @" AND [ID]=" + _db.CreateSqlParameterName("ID");
            // Goes through the overridable CreateGetCommand, so changes a derived class makes to
            // the select also apply to key lookups.
            IDbCommand cmd = CreateGetCommand(whereSql, null);
            // AddParameter picks DbType.DateTime and DbType.Int32 by name; the names passed here
            // must match the placeholders built above.
            AddParameter(cmd, "RevisedDate", revisedDate);
            AddParameter(cmd, "ID", id);
            // All matching rows are mapped; since the pair is the table's key, at most one is
            // expected and the first is returned, or null when none matches.
            WorkItemsWereRow[] rows = MapRecords(cmd);
            if (0 < rows.Length)
            {
                return rows[0];
            }
            return null;
        }
        #endregion

        #region Insert methods
        /// <summary>
        /// Inserts a WorkItemsWereRow into the database.
        /// </summary>
        public virtual void Insert(WorkItemsWereRow value)
        {
            // The column list and the VALUES list line up position by position, 45 entries each:
            // the n-th bracketed column receives the n-th placeholder. Adding a column means
            // extending both lists, the AddParameter calls below and the switch in AddParameter.
            string sql = @"INSERT INTO [dbo].[WorkItemsWere] (" + @"[Revised Date], [Not A Field], [Changed Date], [PersonId], [AreaID]"
                + @", [Rev], [State], [Reason], [Assigned To], [Created By], [ID], [Changed Order], [Created Date], [IterationID], [Title], [Changed By], [Work Item Type], [Fld10002]"
                + @", [Fld10003], [Fld10005], [Fld10008], [Fld10010], [Fld10011], [Fld10012], [Fld10013]"
                + @", [Fld10014], [Fld10015], [Fld10016], [Fld10017], [Fld10009], [Fld10001], [Fld10006], [Fld10007], [Fld10004]"
                + @", [Fld10020], [Fld10021], [Fld10022], [Fld10023], [Fld10024], [Fld10025], [Fld10018]"
                + @", [Fld10019], [Fld10027], [Fld10026], [Fld10028]"
                + ") VALUES (" + _db.CreateSqlParameterName("RevisedDate") + ", " + _db.CreateSqlParameterName("NotAField") + ", " + _db.CreateSqlParameterName("ChangedDate") + ", " + _db.CreateSqlParameterName("PersonId") + ", " + _db.CreateSqlParameterName("AreaID")
                + ", " + _db.CreateSqlParameterName("Rev") + ", " + _db.CreateSqlParameterName("State") + ", " + _db.CreateSqlParameterName("Reason") + ", " + _db.CreateSqlParameterName("AssignedTo") + ", " + _db.CreateSqlParameterName("CreatedBy") + ", " + _db.CreateSqlParameterName("ID") + ", " + _db.CreateSqlParameterName("ChangedOrder") + ", " + _db.CreateSqlParameterName("CreatedDate") + ", " + _db.CreateSqlParameterName("IterationID") + ", " + _db.CreateSqlParameterName("Title") + ", " + _db.CreateSqlParameterName("ChangedBy") + ", " + _db.CreateSqlParameterName("WorkItemType") + ", " + _db.CreateSqlParameterName("Fld10002")
                + ", " + _db.CreateSqlParameterName("Fld10003") + ", " + _db.CreateSqlParameterName("Fld10005") + ", " + _db.CreateSqlParameterName("Fld10008") + ", " + _db.CreateSqlParameterName("Fld10010") + ", " + _db.CreateSqlParameterName("Fld10011") + ", " + _db.CreateSqlParameterName("Fld10012") + ", " + _db.CreateSqlParameterName("Fld10013")
                + ", " + _db.CreateSqlParameterName("Fld10014") + ", " + _db.CreateSqlParameterName("Fld10015") + ", " + _db.CreateSqlParameterName("Fld10016") + ", " + _db.CreateSqlParameterName("Fld10017") + ", " + _db.CreateSqlParameterName("Fld10009") + ", " + _db.CreateSqlParameterName("Fld10001") + ", " + _db.CreateSqlParameterName("Fld10006") + ", " + _db.CreateSqlParameterName("Fld10007") + ", " + _db.CreateSqlParameterName("Fld10004")
                + ", " + _db.CreateSqlParameterName("Fld10020") + ", " + _db.CreateSqlParameterName("Fld10021") + ", " + _db.CreateSqlParameterName("Fld10022") + ", " + _db.CreateSqlParameterName("Fld10023") + ", " + _db.CreateSqlParameterName("Fld10024") + ", " + _db.CreateSqlParameterName("Fld10025") + ", " + _db.CreateSqlParameterName("Fld10018")
                + ", " + _db.CreateSqlParameterName("Fld10019") + ", " + _db.CreateSqlParameterName("Fld10027") + ", " + _db.CreateSqlParameterName("Fld10026") + ", " + _db.CreateSqlParameterName("Fld10028")
                + ")";
            // The wrapper builds the command from the finished text; each AddParameter call below
            // then binds one placeholder.
            IDbCommand cmd = _db.CreateCommand(sql);
            // Parameters are added in the same order as their placeholders appear in the VALUES
            // list.
            AddParameter(cmd, "RevisedDate", value.RevisedDate);
            AddParameter(cmd, "NotAField", value.NotAField);
            AddParameter(cmd, "ChangedDate", value.ChangedDate);
            AddParameter(cmd, "PersonId", value.PersonId);
            AddParameter(cmd, "AreaID", value.AreaID);
            AddParameter(cmd, "Rev", value.Rev);
            AddParameter(cmd, "State", value.State);
            AddParameter(cmd, "Reason", value.Reason);
            AddParameter(cmd, "AssignedTo", value.AssignedTo);
            AddParameter(cmd, "CreatedBy", value.CreatedBy);
            // The key columns are written like any other value; a row with an existing Revised
            // Date and ID pair is left to the database to reject.
            AddParameter(cmd, "ID", value.ID);
            AddParameter(cmd, "ChangedOrder", value.ChangedOrder);
            // For nullable columns DBNull.Value is sent when the row's Is...Null flag is set;
            // otherwise the value is boxed so both branches of the conditional share the type
            // object.
            AddParameter(cmd, "CreatedDate", value.IsCreatedDateNull ? DBNull.Value : (object)value.CreatedDate);
            AddParameter(cmd, "IterationID", value.IsIterationIDNull ? DBNull.Value : (object)value.IterationID);
            AddParameter(cmd, "Title", value.Title);
            AddParameter(cmd, "ChangedBy", value.ChangedBy);
            AddParameter(cmd, "WorkItemType", value.WorkItemType);
            AddParameter(cmd, "Fld10002", value.IsFld10002Null ? DBNull.Value : (object)value.Fld10002);
            AddParameter(cmd, "Fld10003", value.IsFld10003Null ? DBNull.Value : (object)value.Fld10003);
            AddParameter(cmd, "Fld10005", value.IsFld10005Null ? DBNull.Value : (object)value.Fld10005);
            AddParameter(cmd, "Fld10008", value.IsFld10008Null ? DBNull.Value : (object)value.Fld10008);
            AddParameter(cmd, "Fld10010", value.IsFld10010Null ? DBNull.Value : (object)value.Fld10010);
            // String columns are passed as they are, without a null flag; whatever the string
            // property holds goes to AddParameter unchanged.
            AddParameter(cmd, "Fld10011", value.Fld10011);
            AddParameter(cmd, "Fld10012", value.Fld10012);
            AddParameter(cmd, "Fld10013", value.Fld10013);
            AddParameter(cmd, "Fld10014", value.Fld10014);
            AddParameter(cmd, "Fld10015", value.Fld10015);
            AddParameter(cmd, "Fld10016", value.Fld10016);
            AddParameter(cmd, "Fld10017", value.Fld10017);
            AddParameter(cmd, "Fld10009", value.Fld10009);
            AddParameter(cmd, "Fld10001", value.Fld10001);
            AddParameter(cmd, "Fld10006", value.Fld10006);
            AddParameter(cmd, "Fld10007", value.Fld10007);
            AddParameter(cmd, "Fld10004", value.Fld10004);
            AddParameter(cmd, "Fld10020", value.IsFld10020Null ? DBNull.Value : (object)value.Fld10020);
            AddParameter(cmd, "Fld10021", value.IsFld10021Null ? DBNull.Value : (object)value.Fld10021);
            AddParameter(cmd, "Fld10022", value.IsFld10022Null ? DBNull.Value : (object)value.Fld10022);
            AddParameter(cmd, "Fld10023", value.IsFld10023Null ? DBNull.Value : (object)value.Fld10023);
            AddParameter(cmd, "Fld10024", value.IsFld10024Null ? DBNull.Value : (object)value.Fld10024);
            AddParameter(cmd, "Fld10025", value.Fld10025);
            AddParameter(cmd, "Fld10018", value.Fld10018);
            AddParameter(cmd, "Fld10019", value.Fld10019);
            AddParameter(cmd, "Fld10027", value.IsFld10027Null ? DBNull.Value : (object)value.Fld10027);
            AddParameter(cmd, "Fld10026", value.Fld10026);
            AddParameter(cmd, "Fld10028", value.Fld10028);
            // Runs the command as the wrapper built it; the affected-row count is not read, so
            // Insert reports trouble only through an exception.
            cmd.ExecuteNonQuery();
        }
        #endregion

        #region Update methods
        /// <summary>
        /// Updates a row in the WorkItemsWere table.
        /// </summary>
        public virtual bool Update(WorkItemsWereRow value)
        {
            // Revised Date and ID appear only in the WHERE clause, never in SET, so this method
            // cannot change a row's key; a key that matches no row leaves the table untouched and
            // is reported through the return value.
            string sql = @"UPDATE [dbo].[WorkItemsWere]" + @" SET [Not A Field]=" + _db.CreateSqlParameterName("NotAField") + @", [Changed Date]=" + _db.CreateSqlParameterName("ChangedDate") + @", [PersonId]=" + _db.CreateSqlParameterName("PersonId") + @", [AreaID]=" + _db.CreateSqlParameterName("AreaID")
                + @", [Rev]=" + _db.CreateSqlParameterName("Rev") + @", [State]=" + _db.CreateSqlParameterName("State") + @", [Reason]=" + _db.CreateSqlParameterName("Reason") + @", [Assigned To]=" + _db.CreateSqlParameterName("AssignedTo") + @", [Created By]=" + _db.CreateSqlParameterName("CreatedBy") + @", [Changed Order]=" + _db.CreateSqlParameterName("ChangedOrder") + @", [Created Date]=" + _db.CreateSqlParameterName("CreatedDate") + @", [IterationID]=" + _db.CreateSqlParameterName("IterationID") + @", [Title]=" + _db.CreateSqlParameterName("Title") + @", [Changed By]=" + _db.CreateSqlParameterName("ChangedBy") + @", [Work Item Type]=" + _db.CreateSqlParameterName("WorkItemType") + @", [Fld10002]=" + _db.CreateSqlParameterName("Fld10002")
                + @", [Fld10003]=" + _db.CreateSqlParameterName("Fld10003") + @", [Fld10005]=" + _db.CreateSqlParameterName("Fld10005") + @", [Fld10008]=" + _db.CreateSqlParameterName("Fld10008") + @", [Fld10010]=" + _db.CreateSqlParameterName("Fld10010") + @", [Fld10011]=" + _db.CreateSqlParameterName("Fld10011") + @", [Fld10012]=" + _db.CreateSqlParameterName("Fld10012") + @", [Fld10013]=" + _db.CreateSqlParameterName("Fld10013")
                + @", [Fld10014]=" + _db.CreateSqlParameterName("Fld10014") + @", [Fld10015]=" + _db.CreateSqlParameterName("Fld10015") + @", [Fld10016]=" + _db.CreateSqlParameterName("Fld10016") + @", [Fld10017]=" + _db.CreateSqlParameterName("Fld10017") + @", [Fld10009]=" + _db.CreateSqlParameterName("Fld10009") + @", [Fld10001]=" + _db.CreateSqlParameterName("Fld10001") + @", [Fld10006]=" + _db.CreateSqlParameterName("Fld10006") + @", [Fld10007]=" + _db.CreateSqlParameterName("Fld10007") + @", [Fld10004]=" + _db.CreateSqlParameterName("Fld10004")
                + @", [Fld10020]=" + _db.CreateSqlParameterName("Fld10020") + @", [Fld10021]=" + _db.CreateSqlParameterName("Fld10021") + @", [Fld10022]=" + _db.CreateSqlParameterName("Fld10022") + @", [Fld10023]=" + _db.CreateSqlParameterName("Fld10023") + @", [Fld10024]=" + _db.CreateSqlParameterName("Fld10024") + @", [Fld10025]=" + _db.CreateSqlParameterName("Fld10025") + @", [Fld10018]=" + _db.CreateSqlParameterName("Fld10018")
                + @", [Fld10019]=" + _db.CreateSqlParameterName("Fld10019") + @", [Fld10027]=" + _db.CreateSqlParameterName("Fld10027") + @", [Fld10026]=" + _db.CreateSqlParameterName("Fld10026") + @", [Fld10028]=" + _db.CreateSqlParameterName("Fld10028") + " WHERE [Revised Date]=" + _db.CreateSqlParameterName("RevisedDate")
                + @" AND [ID]=" + _db.CreateSqlParameterName("ID");
            // As in Insert, the wrapper builds the command and every value is bound through
            // AddParameter below.
            IDbCommand cmd = _db.CreateCommand(sql);
            // The SET values come first, in the order of their placeholders in the statement.
            AddParameter(cmd, "NotAField", value.NotAField);
            AddParameter(cmd, "ChangedDate", value.ChangedDate);
            AddParameter(cmd, "PersonId", value.PersonId);
            AddParameter(cmd, "AreaID", value.AreaID);
            AddParameter(cmd, "Rev", value.Rev);
            AddParameter(cmd, "State", value.State);
            AddParameter(cmd, "Reason", value.Reason);
            AddParameter(cmd, "AssignedTo", value.AssignedTo);
            AddParameter(cmd, "CreatedBy", value.CreatedBy);
            AddParameter(cmd, "ChangedOrder", value.ChangedOrder);
            // Same null handling as in Insert: DBNull.Value when the flag is set, the boxed value
            // otherwise.
            AddParameter(cmd, "CreatedDate", value.IsCreatedDateNull ? DBNull.Value : (object)value.CreatedDate);
            AddParameter(cmd, "IterationID", value.IsIterationIDNull ? DBNull.Value : (object)value.IterationID);
            AddParameter(cmd, "Title", value.Title);
            AddParameter(cmd, "ChangedBy", value.ChangedBy);
            AddParameter(cmd, "WorkItemType", value.WorkItemType);
            AddParameter(cmd, "Fld10002", value.IsFld10002Null ? DBNull.Value : (object)value.Fld10002);
            AddParameter(cmd, "Fld10003", value.IsFld10003Null ? DBNull.Value : (object)value.Fld10003);
            AddParameter(cmd, "Fld10005", value.IsFld10005Null ? DBNull.Value : (object)value.Fld10005);
            AddParameter(cmd, "Fld10008", value.IsFld10008Null ? DBNull.Value : (object)value.Fld10008);
            AddParameter(cmd, "Fld10010", value.IsFld10010Null ? DBNull.Value : (object)value.Fld10010);
            AddParameter(cmd, "Fld10011", value.Fld10011);
            AddParameter(cmd, "Fld10012", value.Fld10012);
            AddParameter(cmd, "Fld10013", value.Fld10013);
            AddParameter(cmd, "Fld10014", value.Fld10014);
            AddParameter(cmd, "Fld10015", value.Fld10015);
            AddParameter(cmd, "Fld10016", value.Fld10016);
            AddParameter(cmd, "Fld10017", value.Fld10017);
            AddParameter(cmd, "Fld10009", value.Fld10009);
            AddParameter(cmd, "Fld10001", value.Fld10001);
            AddParameter(cmd, "Fld10006", value.Fld10006);
            AddParameter(cmd, "Fld10007", value.Fld10007);
            AddParameter(cmd, "Fld10004", value.Fld10004);
            AddParameter(cmd, "Fld10020", value.IsFld10020Null ? DBNull.Value : (object)value.Fld10020);
            AddParameter(cmd, "Fld10021", value.IsFld10021Null ? DBNull.Value : (object)value.Fld10021);
            AddParameter(cmd, "Fld10022", value.IsFld10022Null ? DBNull.Value : (object)value.Fld10022);
            AddParameter(cmd, "Fld10023", value.IsFld10023Null ? DBNull.Value : (object)value.Fld10023);
            AddParameter(cmd, "Fld10024", value.IsFld10024Null ? DBNull.Value : (object)value.Fld10024);
            AddParameter(cmd, "Fld10025", value.Fld10025);
            AddParameter(cmd, "Fld10018", value.Fld10018);
            AddParameter(cmd, "Fld10019", value.Fld10019);
            AddParameter(cmd, "Fld10027", value.IsFld10027Null ? DBNull.Value : (object)value.Fld10027);
            AddParameter(cmd, "Fld10026", value.Fld10026);
            AddParameter(cmd, "Fld10028", value.Fld10028);
            // The key parameters come last, matching their position in the WHERE clause after all
            // the SET placeholders.
            AddParameter(cmd, "RevisedDate", value.RevisedDate);
            AddParameter(cmd, "ID", value.ID);
            // True when at least one row was changed; false means no row had this Revised Date and
            // ID pair.
            return(0 != cmd.ExecuteNonQuery());
        }
        #endregion

        #region Update(DataTable) methods
        /// <summary>
        /// Passes true, so every row written is accepted and afterwards counts as Unchanged in the
        /// table.
        /// </summary>
        public void Update(DataTable table) 
        {
            Update(table, true);
        }
        
        /// <summary>
        /// Each row is written by its own command; if one throws, rows handled before it stay
        /// written and, with acceptChanges, accepted, while the rest keep their state.
        /// </summary>
        public virtual void Update(DataTable table, bool acceptChanges)
        {
            // The table is expected to have the CreateDataTable layout, since MapRow and the
            // delete branch read columns by those names.
            DataRowCollection rows = table.Rows;
            // Walking from the last row down keeps the indexes of unvisited rows stable when
            // AcceptChanges on a deleted row removes it from the collection.
            for (int i = rows.Count - 1; 0 <= i; i--)
            {
                DataRow current = rows[i];
                // Rows in states that match no case, such as Unchanged, are skipped.
                switch (current.RowState)
                {
                    case DataRowState.Added:
                    {
                        // MapRow turns the DataRow into a WorkItemsWereRow, and Insert then sends
                        // all 45 columns.
                        Insert(MapRow(current));
                        if (acceptChanges)
                        {
                            // Marks the row Unchanged so a later call does not insert it a second
                            // time.
                            current.AcceptChanges();
                        }
                        break;
                    }
                    case DataRowState.Deleted:
                    {
                        // Reject the current changes to get back the original values which
                        // are needed in the DeleteByPrimaryKey method.
                        current.RejectChanges();
                        // The finally block runs even when the delete throws, so the row is marked
                        // deleted again before the exception leaves the method.
                        try
                        {
                            // Reads the restored key through the DataTable column names
                            // RevisedDate and ID; the direct casts need both values to be
                            // non-null.
                            DeleteByPrimaryKey((DateTime)current["RevisedDate"]
                                , (int)current["ID"]);
                        }
                        finally
                        {
                            // Delete the original row to avoid using the RejectChanges again.
                            current.Delete();
                        }
                        // On a deleted row AcceptChanges removes it from the table, which is the
                        // reason the loop runs backwards.
                        if (acceptChanges)
                        {
                            current.AcceptChanges();
                        }
                        break;
                    }
                    case DataRowState.Modified:
                    {
                        // MapRow reads the row's current values, so the WHERE clause uses the key
                        // as it now stands in the table; the returned flag is not looked at.
                        Update(MapRow(current));
                        if (acceptChanges)
                        {
                            current.AcceptChanges();
                        }
                        break;
                    }
                }
            }
        }
        #endregion

        #region Delete methods
        /// <summary>
        /// Deletes a row from the WorkItemsWere table.
        /// </summary>
        public bool Delete(WorkItemsWereRow value)
        {
            // Only the key pair of the given row is used; none of its other fields take part.
            return DeleteByPrimaryKey(value.RevisedDate, value.ID);
        }

        /// <summary>
        /// Deletes a row from the WorkItemsWere table that corresponds to the primary key.
        /// </summary>
        public virtual bool DeleteByPrimaryKey(DateTime revisedDate, int id)
        {
            // Same key condition as in GetByPrimaryKey, with both values bound as parameters.
            string whereSql = @"[Revised Date]=" + _db.CreateSqlParameterName("RevisedDate")
                + @" AND [ID]=" + _db.CreateSqlParameterName("ID");
            // Uses the overridable CreateDeleteCommand, so changes a derived class makes to
            // deletes also apply here.
            IDbCommand cmd = CreateDeleteCommand(whereSql);
            AddParameter(cmd, "RevisedDate", revisedDate);
            AddParameter(cmd, "ID", id);
            // True when at least one row was removed, false when the key matched nothing.
            return(0 < cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// Delete records from the WorkItemsWere table.
        /// </summary>
        /// <param name="whereSql">WHERE part of SQL SELECT statement. To create a where statement we recommend 
        /// using WorkItemsWereRow.WhereBuilder property.</param>
        public int Delete(string whereSql)
        {
            // whereSql is added as raw text and the number of removed rows is returned; null or
            // empty removes every row in the table.
            return CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }

        /// <summary>
        /// Override this method to control the query that gets run by the Delete methods.
        /// </summary>
        protected virtual IDbCommand CreateDeleteCommand(string whereSql)
        {
            // The base statement with no filter; everything below only appends a WHERE part.
            string query = @"DELETE FROM [dbo].[WorkItemsWere]";
            // Same empty check as CreateGetCommand: null or "" leaves the statement without a
            // WHERE clause.
            if (null != whereSql && 0 < whereSql.Length)
            {
                query += @" WHERE " + whereSql;
            }
            // Returned without parameters; DeleteByPrimaryKey adds the ones its filter needs.
            return _db.CreateCommand(query);
        }

        /// <summary>
        /// Deletes all the rows in the WorkItemsWere table.
        /// </summary>
        public int DeleteAll()
        {
            // The empty filter makes CreateDeleteCommand omit the WHERE clause, so the statement
            // removes every row and returns how many it removed.
            return Delete("");
        }
        #endregion


        #region Map methods
        /// <summary>
        /// Map the records from reader to an array of WorkItemsWereRow.
        /// </summary>
        protected WorkItemsWereRow[] MapRecords(IDbCommand command)
        {
            // The wrapper executes the command, and the using block disposes the reader after
            // mapping, also when mapping throws.
            using (IDataReader reader = _db.ExecuteReader(command))
            {
                // Maps the whole result with no paging and no count.
                return MapRecords(reader);
            }
        }

        /// <summary>
        /// Map the records from reader to an array of WorkItemsWereRow.
        /// </summary>
        /// <param name="reader">Reader to map to records.</param>
        protected WorkItemsWereRow[] MapRecords(IDataReader reader)
        {
            // -1 means no total is wanted, which lets the loop in the paging overload stop at the
            // length limit.
            int totalRecordCount = -1;
            // Start 0 with length Int32.MaxValue keeps every row the reader yields.
            return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Map the records from reader to an array of WorkItemsWereRow.
        /// </summary>
        /// <param name="reader">Reader to map the records from.</param>
        /// <param name="startIndex">StartIndex in the DataReader.</param>
        /// <param name="length">Number of rows to get from the DataReader.</param>
        /// <param name="totalRecordCount">totalRecordCount is only set <strong>if</strong> totalRecordCount is 0 (zero) when calling this method.
        /// If so the totalRecordCount is set to the number of records in the reader. This is usefull for clients
        /// that want to limit the number of rows return from large tables.</param>
        protected virtual WorkItemsWereRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
            // Negative bounds are rejected before any row is read, and the reader is left for the
            // caller's using block to dispose.
            if (0 > startIndex)
            {
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            if (0 > length)
            {
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }
            // Ordinals are looked up once by database column name before the loop, so each row is
            // then read by index; every name must be present in the result set, which SELECT *
            // provides.
            int revisedDateColumn = reader.GetOrdinal(RevisedDateColumnName);
            int notAFieldColumn = reader.GetOrdinal(NotAFieldColumnName);
            int changedDateColumn = reader.GetOrdinal(ChangedDateColumnName);
            int personIdColumn = reader.GetOrdinal(PersonIdColumnName);
            int areaIDColumn = reader.GetOrdinal(AreaIDColumnName);
            int revColumn = reader.GetOrdinal(RevColumnName);
            int stateColumn = reader.GetOrdinal(StateColumnName);
            int reasonColumn = reader.GetOrdinal(ReasonColumnName);
            int assignedToColumn = reader.GetOrdinal(AssignedToColumnName);
            int createdByColumn = reader.GetOrdinal(CreatedByColumnName);
            int iDColumn = reader.GetOrdinal(IDColumnName);
            int changedOrderColumn = reader.GetOrdinal(ChangedOrderColumnName);
            int createdDateColumn = reader.GetOrdinal(CreatedDateColumnName);
            int iterationIDColumn = reader.GetOrdinal(IterationIDColumnName);
            int titleColumn = reader.GetOrdinal(TitleColumnName);
            int changedByColumn = reader.GetOrdinal(ChangedByColumnName);
            int workItemTypeColumn = reader.GetOrdinal(WorkItemTypeColumnName);
            int fld10002Column = reader.GetOrdinal(Fld10002ColumnName);
            int fld10003Column = reader.GetOrdinal(Fld10003ColumnName);
            int fld10005Column = reader.GetOrdinal(Fld10005ColumnName);
            int fld10008Column = reader.GetOrdinal(Fld10008ColumnName);
            int fld10010Column = reader.GetOrdinal(Fld10010ColumnName);
            int fld10011Column = reader.GetOrdinal(Fld10011ColumnName);
            int fld10012Column = reader.GetOrdinal(Fld10012ColumnName);
            int fld10013Column = reader.GetOrdinal(Fld10013ColumnName);
            int fld10014Column = reader.GetOrdinal(Fld10014ColumnName);
            int fld10015Column = reader.GetOrdinal(Fld10015ColumnName);
            int fld10016Column = reader.GetOrdinal(Fld10016ColumnName);
            int fld10017Column = reader.GetOrdinal(Fld10017ColumnName);
            int fld10009Column = reader.GetOrdinal(Fld10009ColumnName);
            int fld10001Column = reader.GetOrdinal(Fld10001ColumnName);
            int fld10006Column = reader.GetOrdinal(Fld10006ColumnName);
            int fld10007Column = reader.GetOrdinal(Fld10007ColumnName);
            int fld10004Column = reader.GetOrdinal(Fld10004ColumnName);
            int fld10020Column = reader.GetOrdinal(Fld10020ColumnName);
            int fld10021Column = reader.GetOrdinal(Fld10021ColumnName);
            int fld10022Column = reader.GetOrdinal(Fld10022ColumnName);
            int fld10023Column = reader.GetOrdinal(Fld10023ColumnName);
            int fld10024Column = reader.GetOrdinal(Fld10024ColumnName);
            int fld10025Column = reader.GetOrdinal(Fld10025ColumnName);
            int fld10018Column = reader.GetOrdinal(Fld10018ColumnName);
            int fld10019Column = reader.GetOrdinal(Fld10019ColumnName);
            int fld10027Column = reader.GetOrdinal(Fld10027ColumnName);
            int fld10026Column = reader.GetOrdinal(Fld10026ColumnName);
            int fld10028Column = reader.GetOrdinal(Fld10028ColumnName);

            // Rows collect in an untyped list and become a typed array at the end.
            ArrayList retVal = new ArrayList();
            // index counts rows relative to startIndex: it starts at -startIndex and is raised
            // before each check, so the row at 0-based position startIndex gets index 1. With
            // startIndex 2 and length 3 over 10 rows, rows at positions 2 to 4 get index 1 to 3
            // and are mapped.
            int index = -startIndex;
            while (reader.Read())
            {
                index++;
                // Only rows with index 1 to length are mapped; earlier rows are read and skipped.
                // With length 0 no row qualifies, and since the exit check sits inside this branch
                // the reader is read to its end.
                if (0 < index && index <= length)
                {
                    // The object is added to the list before its fields are filled; the list holds
                    // the reference, so the filled values are what the array returns.
                    WorkItemsWereRow newInstance = new WorkItemsWereRow();
                    retVal.Add(newInstance);
                    // Revised Date, Not A Field, Changed Date, PersonId, AreaID, Rev, ID and
                    // Changed Order are read without a null check; these are the columns
                    // CreateDataTable marks as not allowing null.
                    newInstance.RevisedDate = Convert.ToDateTime(reader.GetValue(revisedDateColumn));
                    newInstance.NotAField = Convert.ToInt32(reader.GetValue(notAFieldColumn));
                    newInstance.ChangedDate = Convert.ToDateTime(reader.GetValue(changedDateColumn));
                    newInstance.PersonId = Convert.ToInt32(reader.GetValue(personIdColumn));
                    newInstance.AreaID = Convert.ToInt32(reader.GetValue(areaIDColumn));
                    newInstance.Rev = Convert.ToInt32(reader.GetValue(revColumn));
                    // For nullable columns a database null skips the assignment, leaving the
                    // property as a new WorkItemsWereRow has it.
                    if (!reader.IsDBNull(stateColumn))
                    {
                        newInstance.State = (string) Convert.ToString(reader.GetValue(stateColumn));
                    }
                    if (!reader.IsDBNull(reasonColumn))
                    {
                        newInstance.Reason = (string) Convert.ToString(reader.GetValue(reasonColumn));
                    }
                    if (!reader.IsDBNull(assignedToColumn))
                    {
                        newInstance.AssignedTo = (string) Convert.ToString(reader.GetValue(assignedToColumn));
                    }
                    if (!reader.IsDBNull(createdByColumn))
                    {
                        newInstance.CreatedBy = (string) Convert.ToString(reader.GetValue(createdByColumn));
                    }
                    newInstance.ID = Convert.ToInt32(reader.GetValue(iDColumn));
                    // The binary value is cast rather than converted, so the provider must hand it
                    // back as a byte array.
                    newInstance.ChangedOrder = (byte[]) reader.GetValue(changedOrderColumn);
                    if (!reader.IsDBNull(createdDateColumn))
                    {
                        newInstance.CreatedDate = Convert.ToDateTime(reader.GetValue(createdDateColumn));
                    }
                    if (!reader.IsDBNull(iterationIDColumn))
                    {
                        newInstance.IterationID = Convert.ToInt32(reader.GetValue(iterationIDColumn));
                    }
                    if (!reader.IsDBNull(titleColumn))
                    {
                        newInstance.Title = (string) Convert.ToString(reader.GetValue(titleColumn));
                    }
                    if (!reader.IsDBNull(changedByColumn))
                    {
                        newInstance.ChangedBy = (string) Convert.ToString(reader.GetValue(changedByColumn));
                    }
                    if (!reader.IsDBNull(workItemTypeColumn))
                    {
                        newInstance.WorkItemType = (string) Convert.ToString(reader.GetValue(workItemTypeColumn));
                    }
                    // Each Fld column is converted to the type its property holds, DateTime,
                    // Int32, String or Double, the same type AddParameter uses when binding that
                    // column.
                    if (!reader.IsDBNull(fld10002Column))
                    {
                        newInstance.Fld10002 = Convert.ToDateTime(reader.GetValue(fld10002Column));
                    }
                    if (!reader.IsDBNull(fld10003Column))
                    {
                        newInstance.Fld10003 = Convert.ToDateTime(reader.GetValue(fld10003Column));
                    }
                    if (!reader.IsDBNull(fld10005Column))
                    {
                        newInstance.Fld10005 = Convert.ToDateTime(reader.GetValue(fld10005Column));
                    }
                    if (!reader.IsDBNull(fld10008Column))
                    {
                        newInstance.Fld10008 = Convert.ToDateTime(reader.GetValue(fld10008Column));
                    }
                    if (!reader.IsDBNull(fld10010Column))
                    {
                        newInstance.Fld10010 = Convert.ToInt32(reader.GetValue(fld10010Column));
                    }
                    if (!reader.IsDBNull(fld10011Column))
                    {
                        newInstance.Fld10011 = (string) Convert.ToString(reader.GetValue(fld10011Column));
                    }
                    if (!reader.IsDBNull(fld10012Column))
                    {
                        newInstance.Fld10012 = (string) Convert.ToString(reader.GetValue(fld10012Column));
                    }
                    if (!reader.IsDBNull(fld10013Column))
                    {
                        newInstance.Fld10013 = (string) Convert.ToString(reader.GetValue(fld10013Column));
                    }
                    if (!reader.IsDBNull(fld10014Column))
                    {
                        newInstance.Fld10014 = (string) Convert.ToString(reader.GetValue(fld10014Column));
                    }
                    if (!reader.IsDBNull(fld10015Column))
                    {
                        newInstance.Fld10015 = (string) Convert.ToString(reader.GetValue(fld10015Column));
                    }
                    if (!reader.IsDBNull(fld10016Column))
                    {
                        newInstance.Fld10016 = (string) Convert.ToString(reader.GetValue(fld10016Column));
                    }
                    if (!reader.IsDBNull(fld10017Column))
                    {
                        newInstance.Fld10017 = (string) Convert.ToString(reader.GetValue(fld10017Column));
                    }
                    if (!reader.IsDBNull(fld10009Column))
                    {
                        newInstance.Fld10009 = (string) Convert.ToString(reader.GetValue(fld10009Column));
                    }
                    if (!reader.IsDBNull(fld10001Column))
                    {
                        newInstance.Fld10001 = (string) Convert.ToString(reader.GetValue(fld10001Column));
                    }
                    if (!reader.IsDBNull(fld10006Column))
                    {
                        newInstance.Fld10006 = (string) Convert.ToString(reader.GetValue(fld10006Column));
                    }
                    if (!reader.IsDBNull(fld10007Column))
                    {
                        newInstance.Fld10007 = (string) Convert.ToString(reader.GetValue(fld10007Column));
                    }
                    if (!reader.IsDBNull(fld10004Column))
                    {
                        newInstance.Fld10004 = (string) Convert.ToString(reader.GetValue(fld10004Column));
                    }
                    if (!reader.IsDBNull(fld10020Column))
                    {
                        newInstance.Fld10020 = Convert.ToDouble(reader.GetValue(fld10020Column));
                    }
                    if (!reader.IsDBNull(fld10021Column))
                    {
                        newInstance.Fld10021 = Convert.ToDouble(reader.GetValue(fld10021Column));
                    }
                    if (!reader.IsDBNull(fld10022Column))
                    {
                        newInstance.Fld10022 = Convert.ToDouble(reader.GetValue(fld10022Column));
                    }
                    if (!reader.IsDBNull(fld10023Column))
                    {
                        newInstance.Fld10023 = Convert.ToDateTime(reader.GetValue(fld10023Column));
                    }
                    if (!reader.IsDBNull(fld10024Column))
                    {
                        newInstance.Fld10024 = Convert.ToDateTime(reader.GetValue(fld10024Column));
                    }
                    if (!reader.IsDBNull(fld10025Column))
                    {
                        newInstance.Fld10025 = (string) Convert.ToString(reader.GetValue(fld10025Column));
                    }
                    if (!reader.IsDBNull(fld10018Column))
                    {
                        newInstance.Fld10018 = (string) Convert.ToString(reader.GetValue(fld10018Column));
                    }
                    if (!reader.IsDBNull(fld10019Column))
                    {
                        newInstance.Fld10019 = (string) Convert.ToString(reader.GetValue(fld10019Column));
                    }
                    if (!reader.IsDBNull(fld10027Column))
                    {
                        newInstance.Fld10027 = Convert.ToInt32(reader.GetValue(fld10027Column));
                    }
                    if (!reader.IsDBNull(fld10026Column))
                    {
                        newInstance.Fld10026 = (string) Convert.ToString(reader.GetValue(fld10026Column));
                    }
                    if (!reader.IsDBNull(fld10028Column))
                    {
                        newInstance.Fld10028 = (string) Convert.ToString(reader.GetValue(fld10028Column));
                    }
                    // At index equal to length the page is full; only when the caller asked for a
                    // total (totalRecordCount 0) does the loop keep reading, to count the
                    // remaining rows.
                    if (index == length && totalRecordCount != 0)
                    {
                        // exit when max rows is indicated and
                        // the totalRecordCount is not wanted.
                        break;
                    }
                }
            }
            // When counting, index + startIndex equals the number of rows read. In the 10-row
            // example with startIndex 2 and length 3, index ends at 8 and the total is 10; without
            // counting the loop stops at index 3 and -1 is stored.
            totalRecordCount = (0 == totalRecordCount) ? index + startIndex : -1;
            // ToArray with the element type gives a WorkItemsWereRow[]; no match gives an empty
            // array, not null.
            return (WorkItemsWereRow[]) retVal.ToArray(typeof(WorkItemsWereRow));
        }

        
        /// <summary>
        /// Map the records from reader to a DataTable.
        /// </summary>
        protected DataTable MapRecordsToDataTable(IDbCommand command)
        {
            // The wrapper executes the command and the using block disposes the reader after the
            // table is built.
            using (IDataReader reader = _db.ExecuteReader(command))
            {
                return MapRecordsToDataTable(reader);
            }
        }

        /// <summary>
        /// Map the records from reader to a DataTable.
        /// </summary>
        /// <param name="reader">Reader to map to records.</param>
        protected DataTable MapRecordsToDataTable(IDataReader reader)
        {
            // 0 asks for a total here, unlike MapRecords(reader), which passes -1; the count is
            // computed and then dropped.
            int totalRecordCount = 0;
            // With length Int32.MaxValue every row is loaded either way, so the two count settings
            // give the same table.
            return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Map the records from reader to a DataTable.
        /// </summary>
        /// <param name="reader">Reader to map the records from.</param>
        /// <param name="startIndex">StartIndex in the DataReader.</param>
        /// <param name="length">Number of rows to get from the DataReader.</param>
        /// <param name="totalRecordCount">totalRecordCount is only set <strong>if</strong> totalRecordCount is 0 (zero) when calling this method.
        /// If so the totalRecordCount is set to the number of records in the reader. This is usefull for clients
        /// that want to limit the number of rows return from large tables.</param>
        protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
            // Same bounds checks as MapRecords, made before the table is created.
            if (0 > startIndex)
            {
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            if (0 > length)
            {
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }
            // Values are copied by position, so the result set's column order must match the order
            // CreateDataTable builds; SELECT * supplies the table's own order.
            int fieldCount = reader.FieldCount;
            // Same counting as MapRecords: the first kept row gets index 1.
            int index = -startIndex;
            // Each call gets a fresh table from the overridable CreateDataTable, so a derived
            // layout is used here too.
            DataTable retVal = CreateDataTable();
            // BeginLoadData suspends notifications, index upkeep and constraint checks while rows
            // load; EndLoadData below turns them back on and checks constraints then.
            retVal.BeginLoadData();
            // One buffer of fieldCount slots serves every row; GetValues overwrites it on each
            // read.
            object[] values = new object[fieldCount];
            while (reader.Read())
            {
                index++;
                if (0 < index && index <= length)
                {
                    reader.GetValues(values);
                    // true accepts each new row, so loaded rows are Unchanged and
                    // Update(DataTable) later sees only edits made after loading.
                    retVal.LoadDataRow(values, true);
                    // Same exit rule as in MapRecords, so the paging and counting behave alike for
                    // both result forms.
                    if (index == length && totalRecordCount != 0)
                    {
                        // exit when max rows is indicated and
                        // the totalRecordCount is not wanted.
                        break;
                    }
                }
            }
            // Must follow the loop; it restores normal DataTable behavior and validates the loaded
            // rows.
            retVal.EndLoadData();
            // Same total formula as in MapRecords: index + startIndex when counting, -1 otherwise.
            totalRecordCount = (totalRecordCount == 0) ? index + startIndex : -1;
            return retVal;
        }

        /// <summary>
        /// Map a DataRow to a WorkItemsWereRow.
        /// </summary>
        protected virtual WorkItemsWereRow MapRow(DataRow row)
        {
            // Fields whose column holds DBNull keep the values of a new WorkItemsWereRow.
            WorkItemsWereRow retValue = new WorkItemsWereRow();
            // Columns are found by the DataTable names CreateDataTable uses, not the database
            // names: literals such as "RevisedDate" where the spellings differ, the ...ColumnName
            // constants where both agree.
            DataTable dataTable = row.Table;
            DataColumn dataColumn;
            dataColumn = dataTable.Columns["RevisedDate"];
            if (!row.IsNull(dataColumn))
            {
                // Casts are direct, not conversions, so each column's .NET type must be the one
                // CreateDataTable declares, for example int for Rev and not long.
                retValue.RevisedDate = (DateTime) row[dataColumn];
            }
            dataColumn = dataTable.Columns["NotAField"];
            if (!row.IsNull(dataColumn))
            {
                retValue.NotAField = (int) row[dataColumn];
            }
            dataColumn = dataTable.Columns["ChangedDate"];
            if (!row.IsNull(dataColumn))
            {
                retValue.ChangedDate = (DateTime) row[dataColumn];
            }
            dataColumn = dataTable.Columns[PersonIdColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.PersonId = (int) row[dataColumn];
            }
            dataColumn = dataTable.Columns[AreaIDColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.AreaID = (int) row[dataColumn];
            }
            dataColumn = dataTable.Columns[RevColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Rev = (int) row[dataColumn];
            }
            dataColumn = dataTable.Columns[StateColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.State = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[ReasonColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Reason = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns["AssignedTo"];
            if (!row.IsNull(dataColumn))
            {
                retValue.AssignedTo = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns["CreatedBy"];
            if (!row.IsNull(dataColumn))
            {
                retValue.CreatedBy = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[IDColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.ID = (int) row[dataColumn];
            }
            dataColumn = dataTable.Columns["ChangedOrder"];
            if (!row.IsNull(dataColumn))
            {
                // The byte array is taken as it is from the row.
                retValue.ChangedOrder = (byte[]) row[dataColumn];
            }
            dataColumn = dataTable.Columns["CreatedDate"];
            if (!row.IsNull(dataColumn))
            {
                retValue.CreatedDate = (DateTime) row[dataColumn];
            }
            dataColumn = dataTable.Columns[IterationIDColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.IterationID = (int) row[dataColumn];
            }
            dataColumn = dataTable.Columns[TitleColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Title = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns["ChangedBy"];
            if (!row.IsNull(dataColumn))
            {
                retValue.ChangedBy = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns["WorkItemType"];
            if (!row.IsNull(dataColumn))
            {
                retValue.WorkItemType = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10002ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10002 = (DateTime) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10003ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10003 = (DateTime) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10005ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10005 = (DateTime) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10008ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10008 = (DateTime) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10010ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10010 = (int) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10011ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10011 = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10012ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10012 = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10013ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10013 = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10014ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10014 = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10015ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10015 = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10016ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10016 = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10017ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10017 = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10009ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10009 = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10001ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10001 = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10006ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10006 = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10007ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10007 = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10004ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10004 = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10020ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10020 = (double) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10021ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10021 = (double) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10022ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10022 = (double) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10023ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10023 = (DateTime) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10024ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10024 = (DateTime) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10025ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10025 = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10018ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10018 = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10019ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10019 = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10027ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10027 = (int) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10026ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10026 = (string) row[dataColumn];
            }
            dataColumn = dataTable.Columns[Fld10028ColumnName];
            if (!row.IsNull(dataColumn))
            {
                retValue.Fld10028 = (string) row[dataColumn];
            }
            // Every column of the layout has been visited, so the object carries all fields the
            // table provided.
            return retValue;
        }
        #endregion

        #region CreateDataTable method
        /// <summary>
        /// Creates a new DataTable instance with a DataColumn for each field in the table.
        /// </summary>
        protected virtual DataTable CreateDataTable()
        {
            // Builds the layout used by MapRecordsToDataTable and expected by MapRow and
            // Update(DataTable); column order follows the database order because values are loaded
            // by position.
            DataTable retValue = new DataTable();
            retValue.TableName = @"WorkItemsWere";
            DataColumn dataColumn;
            // DataTable column names drop the spaces; where they differ from the database name,
            // Caption keeps the database spelling.
            dataColumn = retValue.Columns.Add(@"RevisedDate", typeof(DateTime));
            dataColumn.Caption = RevisedDateColumnName;
            // AllowDBNull false matches the columns MapRecords reads without a null check, so the
            // DataTable refuses a null in them.
            dataColumn.AllowDBNull = false;
            dataColumn = retValue.Columns.Add(@"NotAField", typeof(int));
            dataColumn.Caption = NotAFieldColumnName;
            dataColumn.AllowDBNull = false;
            dataColumn = retValue.Columns.Add(@"ChangedDate", typeof(DateTime));
            dataColumn.Caption = ChangedDateColumnName;
            dataColumn.AllowDBNull = false;
            // No caption is set because the column name already equals the database name, and
            // Caption defaults to the column name.
            dataColumn = retValue.Columns.Add(@"PersonId", typeof(int));
            dataColumn.AllowDBNull = false;
            dataColumn = retValue.Columns.Add(@"AreaID", typeof(int));
            dataColumn.AllowDBNull = false;
            dataColumn = retValue.Columns.Add(@"Rev", typeof(int));
            dataColumn.AllowDBNull = false;
            // MaxLength 256 makes the DataTable reject longer strings in this column; the same
            // limit is set on each string column below.
            dataColumn = retValue.Columns.Add(@"State", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"Reason", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"AssignedTo", typeof(string));
            dataColumn.Caption = AssignedToColumnName;
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"CreatedBy", typeof(string));
            dataColumn.Caption = CreatedByColumnName;
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"ID", typeof(int));
            dataColumn.AllowDBNull = false;
            // byte[] column for Changed Order, which MapRow casts back to byte[] when turning a
            // row into an object.
            dataColumn = retValue.Columns.Add(@"ChangedOrder", typeof(byte[]));
            dataColumn.Caption = ChangedOrderColumnName;
            dataColumn.AllowDBNull = false;
            // Columns left with the default AllowDBNull accept DBNull, matching the null-checked
            // reads in MapRecords.
            dataColumn = retValue.Columns.Add(@"CreatedDate", typeof(DateTime));
            dataColumn.Caption = CreatedDateColumnName;
            dataColumn = retValue.Columns.Add(@"IterationID", typeof(int));
            dataColumn = retValue.Columns.Add(@"Title", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"ChangedBy", typeof(string));
            dataColumn.Caption = ChangedByColumnName;
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"WorkItemType", typeof(string));
            dataColumn.Caption = WorkItemTypeColumnName;
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"Fld10002", typeof(DateTime));
            dataColumn = retValue.Columns.Add(@"Fld10003", typeof(DateTime));
            dataColumn = retValue.Columns.Add(@"Fld10005", typeof(DateTime));
            dataColumn = retValue.Columns.Add(@"Fld10008", typeof(DateTime));
            dataColumn = retValue.Columns.Add(@"Fld10010", typeof(int));
            dataColumn = retValue.Columns.Add(@"Fld10011", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"Fld10012", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"Fld10013", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"Fld10014", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"Fld10015", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"Fld10016", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"Fld10017", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"Fld10009", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"Fld10001", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"Fld10006", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"Fld10007", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"Fld10004", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"Fld10020", typeof(double));
            dataColumn = retValue.Columns.Add(@"Fld10021", typeof(double));
            dataColumn = retValue.Columns.Add(@"Fld10022", typeof(double));
            dataColumn = retValue.Columns.Add(@"Fld10023", typeof(DateTime));
            dataColumn = retValue.Columns.Add(@"Fld10024", typeof(DateTime));
            dataColumn = retValue.Columns.Add(@"Fld10025", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"Fld10018", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"Fld10019", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"Fld10027", typeof(int));
            dataColumn = retValue.Columns.Add(@"Fld10026", typeof(string));
            dataColumn.MaxLength = 256;
            dataColumn = retValue.Columns.Add(@"Fld10028", typeof(string));
            dataColumn.MaxLength = 256;
            return retValue;
        }
        #endregion

        #region AddParameter method
        protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
        {
            IDbDataParameter retValue;
            // Switches on the parameter name, the DataTable-style name without spaces, to pick the
            // DbType; the wrapper then creates the parameter, attaches it to cmd and returns it.
            switch(paramName)
            {
                // DateTime columns use DbType.DateTime: RevisedDate, ChangedDate, CreatedDate and
                // several Fld columns.
                case "RevisedDate":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
                    break;
                }
                case "NotAField":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                }
                case "ChangedDate":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
                    break;
                }
                case "PersonId":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                }
                case "AreaID":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                }
                case "Rev":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                }
                case "State":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "Reason":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "AssignedTo":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "CreatedBy":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "ID":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                }
                case "ChangedOrder":
                {
                    // ChangedOrder is the only column bound as binary.
                    retValue = _db.AddParameter(cmd, paramName, DbType.Binary, value);
                    break;
                }
                case "CreatedDate":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
                    break;
                }
                case "IterationID":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                }
                case "Title":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "ChangedBy":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "WorkItemType":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "Fld10002":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
                    break;
                }
                case "Fld10003":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
                    break;
                }
                case "Fld10005":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
                    break;
                }
                case "Fld10008":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
                    break;
                }
                case "Fld10010":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                }
                case "Fld10011":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "Fld10012":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "Fld10013":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "Fld10014":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "Fld10015":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "Fld10016":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "Fld10017":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "Fld10009":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "Fld10001":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "Fld10006":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "Fld10007":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "Fld10004":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "Fld10020":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.Double, value);
                    break;
                }
                case "Fld10021":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.Double, value);
                    break;
                }
                case "Fld10022":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.Double, value);
                    break;
                }
                case "Fld10023":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
                    break;
                }
                case "Fld10024":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.DateTime, value);
                    break;
                }
                case "Fld10025":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "Fld10018":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "Fld10019":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "Fld10027":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                }
                case "Fld10026":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                case "Fld10028":
                {
                    retValue = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                }
                default:
                {
                    // Any name not listed is rejected, so a new column needs a case here before
                    // Insert, Update or key lookups can bind it.
                    throw new ArgumentException(@"Unknown parameter name (" + paramName + ").");
                }
            }
            // Returned for callers that need to adjust the parameter further after it is attached.
            return retValue;
        }
        #endregion
    }
}
