/*
 * Reads and writes rows of the WorkItemTypes table through a shared TfsWorkItemTracking object,
 * returning them either as WorkItemTypesRow arrays or as DataTables. The select and delete methods
 * that use that shared object build their SQL in CreateGetCommand or CreateDeleteCommand, which
 * append raw WHERE and ORDER BY text. The by-column helpers put a parameter placeholder in that
 * text and bind it through AddParameter, which chooses the DbType from the parameter name. Readers
 * become results in MapRecords or MapRecordsToDataTable, which share one paging scheme driven by
 * startIndex, length and a totalRecordCount flag. Update(DataTable) sends each changed row through
 * MapRow to Insert, Update or DeleteByPrimaryKey, and one GetAsDataTable overload opens its own
 * SQL Server connection instead.
 */
using PelteMex.Data.WorkItemDB;
using System;
using System.Data;

namespace PelteMex.Data.WorkItemDB
{
    //*****************************************************************************
    //
    // Class: WorkItemTypesCollection_Base
    //
    // Description: Base class to get, insert, update, delete from the WorkItemTypes
    //    table.
    //
    //*****************************************************************************
    public abstract class WorkItemTypesCollection_Base
    {
        /// <summary>
        /// Column names as they appear in the reader and in the DataTable built by CreateDataTable;
        /// AddParameter also switches on these values to choose a DbType.
        /// </summary>
        public const string WorkItemTypeIDColumnName = "WorkItemTypeID";
        public const string NameConstantIDColumnName = "NameConstantID";
        public const string ProjectIDColumnName = "ProjectID";
        public const string DescriptionIDColumnName = "DescriptionID";
        /// <summary>
        /// The database column is "fDeleted", but parameters and the DataTable column use
        /// "FDeleted". AddParameter's switch is case-sensitive, so binding a parameter under this
        /// constant would throw ArgumentException.
        /// </summary>
        public const string FDeletedColumnName = "fDeleted";
        public const string CachestampColumnName = "Cachestamp";

        /// <summary>
        /// Every member except the server-name GetAsDataTable overload creates, binds and runs its
        /// commands through this object.
        /// </summary>
        private TfsWorkItemTracking _db;
        /// <summary>
        /// Format string for the server-name overload: {0} receives the server and {1} the database
        /// name, with Windows integrated authentication.
        /// </summary>
        private string DFLT_CONN_STR = @"Server={0};Database={1};Integrated Security = SSPI";

        public WorkItemTypesCollection_Base(TfsWorkItemTracking db)
        {
            _db = db;
        }

        protected TfsWorkItemTracking Database { get { return _db; } }

        /// <summary>
        /// Runs an unfiltered, unordered SELECT and maps every returned row.
        /// </summary>
        public virtual WorkItemTypesRow[] GetAll()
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
        /// Asks for one row (startIndex 0, length 1) and passes -1 as the count flag, so MapRecords
        /// stops reading after the first match. Returns null when nothing matches.
        /// </summary>
        public WorkItemTypesRow GetRow(string whereSql)
        {
            int tempVar = -1;
            WorkItemTypesRow[] res = GetAsArray(whereSql, null, 0, 1, ref tempVar);
            if (res.Length > 0)
            {
                return res[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Delegates with length int.MaxValue, which takes every row. The -1 flag lets reading stop
        /// once length rows are taken, and the count that comes back is discarded.
        /// </summary>
        public WorkItemTypesRow[] GetAsArray(string whereSql, string orderBySql)
        {
            int tempVar = -1;
            return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref tempVar);
        }

        /// <summary>
        /// The reader is disposed when mapping finishes, including when GetOrdinal or a conversion
        /// throws. totalRecordCount is an in/out value; see MapRecords for how it is read and set.
        /// </summary>
        public virtual WorkItemTypesRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
        {
            using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
            {
                return MapRecords(reader, startIndex, length, ref totalRecordCount);
            }
        }

        public DataTable GetAsDataTable(string whereSql, string orderBySql)
        {
            int tempVar = -1;
            return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref tempVar);
        }

        /// <summary>
        /// Same paging contract as the array version, but rows are copied by position into the
        /// table built by CreateDataTable.
        /// </summary>
        public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
        {
            using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
            {
                return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
            }
        }

        /// <summary>
        /// whereSql and orderBySql are inserted verbatim. A null or empty string adds no clause, so
        /// passing both as null selects every row in table order.
        /// </summary>
        protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
        {
            string sql = "SELECT * FROM [dbo].[WorkItemTypes]";
            if ((whereSql != null))
            {
                if (whereSql.Length > 0)
                {
                    sql += " WHERE " + whereSql;
                }
            }
            if ((orderBySql != null))
            {
                if (orderBySql.Length > 0)
                {
                    sql += " ORDER BY " + orderBySql;
                }
            }
            return _db.CreateCommand(sql);
        }

        /// <summary>
        /// The key is bound as a parameter rather than placed in the SQL text. Returns the first
        /// mapped row, or null when no row has that ID.
        /// </summary>
        public virtual WorkItemTypesRow GetByPrimaryKey(int workItemTypeID)
        {
            string whereClause = "";
            // CreateSqlParameterName supplies the placeholder text, and AddParameter below binds a
            // value under the same name. The two names must match for the command to run.
            whereClause += "[WorkItemTypeID]=" + _db.CreateSqlParameterName(WorkItemTypeIDColumnName);

            IDbCommand cmd = CreateGetCommand(whereClause, null);
            AddParameter(cmd, WorkItemTypeIDColumnName, workItemTypeID);

            WorkItemTypesRow[] rows = MapRecords(cmd);
            if (rows.Length > 0)
            {
                return rows[0];
            }
            else
            {
                return null;
            }
        }

        public virtual WorkItemTypesRow[] GetByNameConstantID(int nameConstantID)
        {
            return MapRecords(CreateGetByNameConstantIDCommand(nameConstantID));
        }

        public virtual DataTable GetByNameConstantIDAsDataTable(int nameConstantID)
        {
            return MapRecordsToDataTable(CreateGetByNameConstantIDCommand(nameConstantID));
        }

        /// <summary>
        /// The same pattern is used for each foreign-key column: a parameterized WHERE clause is
        /// built from the column constant, then passed to CreateGetCommand with no ORDER BY.
        /// </summary>
        protected virtual IDbCommand CreateGetByNameConstantIDCommand(int nameConstantID)
        {
            string whereClause = "";
            whereClause += "[NameConstantID]=" + _db.CreateSqlParameterName(NameConstantIDColumnName);

            IDbCommand cmd = CreateGetCommand(whereClause, null);
            AddParameter(cmd, NameConstantIDColumnName, nameConstantID);
            return cmd;
        }

        public virtual WorkItemTypesRow[] GetByProjectID(int projectID)
        {
            return MapRecords(CreateGetByProjectIDCommand(projectID));
        }

        public virtual DataTable GetByProjectIDAsDataTable(int projectID)
        {
            return MapRecordsToDataTable(CreateGetByProjectIDCommand(projectID));
        }

        protected virtual IDbCommand CreateGetByProjectIDCommand(int projectID)
        {
            string whereClause = "";
            whereClause += "[ProjectID]=" + _db.CreateSqlParameterName(ProjectIDColumnName);

            IDbCommand cmd = CreateGetCommand(whereClause, null);
            AddParameter(cmd, ProjectIDColumnName, projectID);
            return cmd;
        }

        public virtual WorkItemTypesRow[] GetByDescriptionID(int descriptionID)
        {
            return MapRecords(CreateGetByDescriptionIDCommand(descriptionID));
        }

        public virtual DataTable GetByDescriptionIDAsDataTable(int descriptionID)
        {
            return MapRecordsToDataTable(CreateGetByDescriptionIDCommand(descriptionID));
        }

        protected virtual IDbCommand CreateGetByDescriptionIDCommand(int descriptionID)
        {
            string whereClause = "";
            whereClause += "[DescriptionID]=" + _db.CreateSqlParameterName(DescriptionIDColumnName);

            IDbCommand cmd = CreateGetCommand(whereClause, null);
            AddParameter(cmd, DescriptionIDColumnName, descriptionID);
            return cmd;
        }

        public virtual void Insert(WorkItemTypesRow value)
        {
            string sql;
            // Uses the literal "FDeleted" as the parameter name so that it hits the Boolean case
            // in AddParameter.
            sql = "INSERT INTO [dbo].[WorkItemTypes] ([NameConstantID], [ProjectID], [DescriptionID], [fDeleted], [Cachestamp]) VALUES (" + _db.CreateSqlParameterName(NameConstantIDColumnName) + ", " + _db.CreateSqlParameterName(ProjectIDColumnName) + ", " + _db.CreateSqlParameterName(DescriptionIDColumnName) + ", " + _db.CreateSqlParameterName("FDeleted") + ", " + _db.CreateSqlParameterName(CachestampColumnName) + ");SELECT @@IDENTITY";

            IDbCommand cmd = _db.CreateCommand(sql);
            AddParameter(cmd, NameConstantIDColumnName, value.NameConstantID);
            AddParameter(cmd, ProjectIDColumnName, value.ProjectID);
            AddParameter(cmd, DescriptionIDColumnName, value.DescriptionID);
            AddParameter(cmd, "FDeleted", value.FDeleted);
            AddParameter(cmd, CachestampColumnName, value.Cachestamp);

            // ExecuteScalar returns the first column of the first result row, here the value of
            // SELECT @@IDENTITY, which Convert.ToInt32 turns into the key.
            value.WorkItemTypeID = Convert.ToInt32(cmd.ExecuteScalar());
        }

        /// <summary>
        /// Writes NameConstantID, ProjectID, DescriptionID and FDeleted to the row whose
        /// WorkItemTypeID matches value. Returns true when at least one row reported a change.
        /// </summary>
        public virtual bool Update(WorkItemTypesRow value)
        {
            string sql;
            sql = "UPDATE [dbo].[WorkItemTypes] SET [NameConstantID]=" + _db.CreateSqlParameterName(NameConstantIDColumnName) + ", [ProjectID]=" + _db.CreateSqlParameterName(ProjectIDColumnName) + ", [DescriptionID]=" + _db.CreateSqlParameterName(DescriptionIDColumnName) + ", [fDeleted]=" + _db.CreateSqlParameterName("FDeleted") + " WHERE [WorkItemTypeID]=" + _db.CreateSqlParameterName(WorkItemTypeIDColumnName);

            IDbCommand cmd = _db.CreateCommand(sql);
            AddParameter(cmd, NameConstantIDColumnName, value.NameConstantID);
            AddParameter(cmd, ProjectIDColumnName, value.ProjectID);
            AddParameter(cmd, DescriptionIDColumnName, value.DescriptionID);
            AddParameter(cmd, "FDeleted", value.FDeleted);
            AddParameter(cmd, WorkItemTypeIDColumnName, value.WorkItemTypeID);
            return (cmd.ExecuteNonQuery() != 0);
        }

        /// <summary>
        /// Delegates with acceptChanges true, so each row that is written ends up Unchanged, and
        /// any row that is deleted is removed from the table.
        /// </summary>
        public void Update(DataTable table)
        {
            Update(table, true);
        }

        /// <summary>
        /// Row states other than Added, Deleted and Modified fall through the switch and are left
        /// alone. If a database call throws, rows already handled keep their accepted state and
        /// later rows are not reached.
        /// </summary>
        public virtual void Update(DataTable table, bool acceptChanges)
        {
            DataRowCollection rows = table.Rows;

            // Walks backwards because AcceptChanges on a deleted row removes it from the
            // collection. Counting down keeps the indices of rows not yet visited valid.
            for (int i = rows.Count - 1; i >= 0; i--)
            {
                DataRow row = rows[i];

                switch (row.RowState)
                {
                    case DataRowState.Added:
                        {
                            // MapRow copies the DataRow into a WorkItemTypesRow. The identity that
                            // Insert assigns is stored on that copy, not on the DataRow.
                            Insert(MapRow(row));
                            if (acceptChanges)
                            {
                                row.AcceptChanges();
                            }
                            break;
                        }

                    case DataRowState.Deleted:
                        {
                            // The values of a Deleted row cannot be read, so the delete is undone
                            // for a moment to read WorkItemTypeID.
                            row.RejectChanges();                            
                            try
                            {
                                DeleteByPrimaryKey((int)row[WorkItemTypeIDColumnName]);
                            }
                            finally
                            {                                
                                // Runs in finally so that the row is marked Deleted again even
                                // when the database delete throws.
                                row.Delete();
                            }
                            if (acceptChanges)
                            {
                                row.AcceptChanges();
                            }
                            break;
                        }

                    case DataRowState.Modified:
                        {
                            Update(MapRow(row));
                            if (acceptChanges)
                            {
                                row.AcceptChanges();
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Deletes by the key held in value. The other fields of value are not used.
        /// </summary>
        public bool Delete(WorkItemTypesRow value)
        {
            return DeleteByPrimaryKey(value.WorkItemTypeID);
        }

        /// <summary>
        /// Returns true when the DELETE affected at least one row, and false when no row had that
        /// ID.
        /// </summary>
        public virtual bool DeleteByPrimaryKey(int workItemTypeID)
        {
            string whereClause = "[WorkItemTypeID]=" + _db.CreateSqlParameterName(WorkItemTypeIDColumnName);

            IDbCommand cmd = CreateDeleteCommand(whereClause);
            AddParameter(cmd, WorkItemTypeIDColumnName, workItemTypeID);
            return (cmd.ExecuteNonQuery() > 0);
        }

        /// <summary>
        /// Returns the number of rows deleted, which may be zero or more than one, since
        /// NameConstantID is not a key.
        /// </summary>
        public int DeleteByNameConstantID(int nameConstantID)
        {
            return CreateDeleteByNameConstantIDCommand(nameConstantID).ExecuteNonQuery();
        }

        protected virtual IDbCommand CreateDeleteByNameConstantIDCommand(int nameConstantID)
        {
            string whereClause = "";
            whereClause += "[NameConstantID]=" + _db.CreateSqlParameterName(NameConstantIDColumnName);

            IDbCommand cmd = CreateDeleteCommand(whereClause);
            AddParameter(cmd, NameConstantIDColumnName, nameConstantID);
            return cmd;
        }

        public int DeleteByProjectID(int projectID)
        {
            return CreateDeleteByProjectIDCommand(projectID).ExecuteNonQuery();
        }

        protected virtual IDbCommand CreateDeleteByProjectIDCommand(int projectID)
        {
            string whereClause = "";
            whereClause += "[ProjectID]=" + _db.CreateSqlParameterName(ProjectIDColumnName);

            IDbCommand cmd = CreateDeleteCommand(whereClause);
            AddParameter(cmd, ProjectIDColumnName, projectID);
            return cmd;
        }

        public int DeleteByDescriptionID(int descriptionID)
        {
            return CreateDeleteByDescriptionIDCommand(descriptionID).ExecuteNonQuery();
        }

        protected virtual IDbCommand CreateDeleteByDescriptionIDCommand(int descriptionID)
        {
            string whereClause = "";
            whereClause += "[DescriptionID]=" + _db.CreateSqlParameterName(DescriptionIDColumnName);

            IDbCommand cmd = CreateDeleteCommand(whereClause);
            AddParameter(cmd, DescriptionIDColumnName, descriptionID);
            return cmd;
        }

        /// <summary>
        /// whereSql is raw SQL text. A null or empty string produces a DELETE with no WHERE clause.
        /// </summary>
        public int Delete(string whereSql)
        {
            return CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }

        protected virtual IDbCommand CreateDeleteCommand(string whereSql)
        {
            string sql = "DELETE FROM [dbo].[WorkItemTypes]";
            if ((whereSql != null))
            {
                if (whereSql.Length > 0)
                {
                    sql += " WHERE " + whereSql;
                }
            }
            return _db.CreateCommand(sql);
        }

        /// <summary>
        /// Passes an empty filter, so the resulting DELETE has no WHERE clause and removes every
        /// row in the table.
        /// </summary>
        public int DeleteAll()
        {
            return Delete("");
        }

        protected WorkItemTypesRow[] MapRecords(IDbCommand command)
        {
            using (IDataReader reader = _db.ExecuteReader(command))
            {
                return MapRecords(reader);
            }
        }

        /// <summary>
        /// Requests all rows with the -1 flag, so the count that comes back is -1 and is discarded.
        /// </summary>
        protected WorkItemTypesRow[] MapRecords(IDataReader reader)
        {
            int tempVar = -1;
            return MapRecords(reader, 0, int.MaxValue, ref tempVar);
        }

        /// <summary>
        /// Paging is 0-based. With startIndex 2 and length 3, the counter starts at -2, and reads
        /// 3, 4 and 5 give it the values 1, 2 and 3, so those rows are kept. A totalRecordCount of
        /// 0 on entry asks for the full count; any other value allows an early stop.
        /// </summary>
        protected virtual WorkItemTypesRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
            if (startIndex < 0)
            {
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            if (length < 0)
            {
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }

            // Ordinals are looked up once, before the loop. A missing column makes GetOrdinal
            // throw before any row is read.
            int workItemTypeIDColumnIndex = reader.GetOrdinal(WorkItemTypeIDColumnName);
            int nameConstantIDColumnIndex = reader.GetOrdinal(NameConstantIDColumnName);
            int projectIDColumnIndex = reader.GetOrdinal(ProjectIDColumnName);
            int descriptionIDColumnIndex = reader.GetOrdinal(DescriptionIDColumnName);
            int fDeletedColumnIndex = reader.GetOrdinal(FDeletedColumnName);
            int cachestampColumnIndex = reader.GetOrdinal(CachestampColumnName);

            System.Collections.ArrayList recordList = new System.Collections.ArrayList();
            int currentIndex = -startIndex;
            while (reader.Read())
            {
                currentIndex++;
                // Rows before startIndex only advance the counter. Rows after the first length
                // kept rows are read but not mapped when no early stop happens.
                if ((currentIndex > 0) && (currentIndex <= length))
                {
                    WorkItemTypesRow record = new WorkItemTypesRow();
                    recordList.Add(record);

                    record.WorkItemTypeID = Convert.ToInt32(reader.GetValue(workItemTypeIDColumnIndex));
                    record.NameConstantID = Convert.ToInt32(reader.GetValue(nameConstantIDColumnIndex));
                    record.ProjectID = Convert.ToInt32(reader.GetValue(projectIDColumnIndex));
                    record.DescriptionID = Convert.ToInt32(reader.GetValue(descriptionIDColumnIndex));
                    record.FDeleted = Convert.ToBoolean(reader.GetValue(fDeletedColumnIndex));
                    // Cachestamp is the only column checked for DBNull. A DBNull in any other
                    // column makes Convert throw.
                    if ((!reader.IsDBNull(cachestampColumnIndex)))
                    {
                        record.Cachestamp = (byte[])(reader.GetValue(cachestampColumnIndex));
                    }
                    // Stopping early is only allowed when the caller did not ask for a total,
                    // because counting needs the reader to run to the end.
                    if (currentIndex == length)
                    {
                        if (totalRecordCount != 0)
                        {
                            break;
                        }
                    }
                }
            }
            // When a total was requested, no break happened, so every row was read. Example: 10
            // rows with startIndex 2 gives a counter of 8, and 8 + 2 = 10. Otherwise -1 is
            // reported.
            if (totalRecordCount == 0)
            {
                totalRecordCount = currentIndex + startIndex;
            }
            else
            {
                totalRecordCount = -1;
            }
            return (WorkItemTypesRow[])recordList.ToArray(typeof(WorkItemTypesRow));
        }

        protected DataTable MapRecordsToDataTable(IDbCommand command)
        {
            using (IDataReader reader = _db.ExecuteReader(command))
            {
                return MapRecordsToDataTable(reader);
            }
        }

        /// <summary>
        /// Starts the flag at 0, so the total is counted, but the value is discarded.
        /// </summary>
        protected DataTable MapRecordsToDataTable(IDataReader reader)
        {
            int tempVar = 0;
            return MapRecordsToDataTable(reader, 0, int.MaxValue, ref tempVar);
        }

        /// <summary>
        /// Uses the same counter and totalRecordCount rules as MapRecords. Values are copied by
        /// position, so the reader's columns must come in the same order and with the same types as
        /// the columns that CreateDataTable adds.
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
            int currentIndex = -startIndex;

            DataTable table = CreateDataTable();
            // BeginLoadData turns off notifications, index maintenance and constraint checks until
            // EndLoadData. EndLoadData checks constraints such as the unique, non-null
            // WorkItemTypeID and throws if they are broken.
            table.BeginLoadData();
            object[] values = new object[fieldCount];
            while (reader.Read())
            {
                currentIndex++;
                if ((currentIndex > 0) && (currentIndex <= length))
                {
                    reader.GetValues(values);
                    // Passing true to LoadDataRow adds each row as Unchanged, so a later
                    // Update(DataTable) only acts on rows the caller changes afterwards.
                    table.LoadDataRow(values, true);
                    if (currentIndex == length)
                    {
                        if (totalRecordCount != 0)
                        {
                            break;
                        }
                    }
                }
            }
            table.EndLoadData();

            if (totalRecordCount == 0)
            {
                totalRecordCount = currentIndex + startIndex;
            }
            else
            {
                totalRecordCount = -1;
            }

            return table;
        }

        /// <summary>
        /// Columns holding DBNull leave the WorkItemTypesRow field at its default value. The direct
        /// casts need the column types to match CreateDataTable: int, bool and byte[].
        /// </summary>
        protected virtual WorkItemTypesRow MapRow(DataRow row)
        {
            WorkItemTypesRow mappedObject = new WorkItemTypesRow();
            DataTable dataTable = row.Table;

            DataColumn workItemTypeIDColumn = dataTable.Columns[WorkItemTypeIDColumnName];
            if ((!row.IsNull(workItemTypeIDColumn)))
            {
                mappedObject.WorkItemTypeID = (int)row[workItemTypeIDColumn];
            }

            DataColumn nameConstantIDColumn = dataTable.Columns[NameConstantIDColumnName];
            if ((!row.IsNull(nameConstantIDColumn)))
            {
                mappedObject.NameConstantID = (int)row[nameConstantIDColumn];
            }

            DataColumn projectIDColumn = dataTable.Columns[ProjectIDColumnName];
            if ((!row.IsNull(projectIDColumn)))
            {
                mappedObject.ProjectID = (int)row[projectIDColumn];
            }

            DataColumn descriptionIDColumn = dataTable.Columns[DescriptionIDColumnName];
            if ((!row.IsNull(descriptionIDColumn)))
            {
                mappedObject.DescriptionID = (int)row[descriptionIDColumn];
            }

            // Looks the column up as "FDeleted", the name CreateDataTable gives it.
            DataColumn fDeletedColumn = dataTable.Columns["FDeleted"];
            if ((!row.IsNull(fDeletedColumn)))
            {
                mappedObject.FDeleted = (bool)row[fDeletedColumn];
            }

            DataColumn cachestampColumn = dataTable.Columns[CachestampColumnName];
            if ((!row.IsNull(cachestampColumn)))
            {
                mappedObject.Cachestamp = (byte[])row[cachestampColumn];
            }

            return mappedObject;
        }

        /// <summary>
        /// Builds the schema used by MapRecordsToDataTable. WorkItemTypeID is read-only, unique and
        /// auto-incrementing, and every column except Cachestamp rejects null.
        /// </summary>
        protected virtual DataTable CreateDataTable()
        {
            DataTable table = new DataTable();
            table.TableName = "WorkItemTypes";

            DataColumn workItemTypeIDColumn = table.Columns.Add(WorkItemTypeIDColumnName, typeof(int));
            workItemTypeIDColumn.AllowDBNull = false;
            workItemTypeIDColumn.ReadOnly = true;
            workItemTypeIDColumn.Unique = true;
            workItemTypeIDColumn.AutoIncrement = true;

            DataColumn nameConstantIDColumn = table.Columns.Add(NameConstantIDColumnName, typeof(int));
            nameConstantIDColumn.AllowDBNull = false;

            DataColumn projectIDColumn = table.Columns.Add(ProjectIDColumnName, typeof(int));
            projectIDColumn.AllowDBNull = false;

            DataColumn descriptionIDColumn = table.Columns.Add(DescriptionIDColumnName, typeof(int));
            descriptionIDColumn.AllowDBNull = false;

            DataColumn fDeletedColumn = table.Columns.Add("FDeleted", typeof(bool));
            // The column is named "FDeleted" but captioned with the database spelling "fDeleted".
            fDeletedColumn.Caption = FDeletedColumnName;
            fDeletedColumn.AllowDBNull = false;
            fDeletedColumn.ReadOnly = false;

            DataColumn cachestampColumn = table.Columns.Add(CachestampColumnName, typeof(byte[]));
            return table;
        }

        /// <summary>
        /// Picks the DbType from the parameter name: Int32 for the four ID columns, Boolean for
        /// "FDeleted" and Binary for Cachestamp. Any other name, including the "fDeleted" spelling,
        /// throws ArgumentException.
        /// </summary>
        protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
        {
            IDbDataParameter param;
            switch (paramName)
            {
                case WorkItemTypeIDColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case NameConstantIDColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case ProjectIDColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case DescriptionIDColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case "FDeleted":
                    param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
                    break;
                case CachestampColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Binary, value);
                    break;
                default:
                    throw new ArgumentException("Unknown parameter name (" + paramName + ").");
            }
            return param;
        }

        /************************************************************
        // OverLoad DataTable to accept Server Name as a Parameter
        // and Created local connection 
        ***********************************************************/        
        public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, string Server)
        {
            // Fills a plain DataTable, so its columns and their names come from the query result
            // rather than from CreateDataTable.
            DataTable table = new DataTable("WorkItemTypes");

            using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection())
            {
                // Connects to the database named TfsWorkItemTracking on the given server with
                // Windows integrated security, independently of the shared database object.
                cn.ConnectionString = String.Format(DFLT_CONN_STR, Server, "TfsWorkItemTracking");
                cn.Open();
                string sql;
                sql = "SELECT * FROM [dbo].[WorkItemTypes]";
                if (!String.IsNullOrEmpty(whereSql))
                {
                    sql += " WHERE " + whereSql;
                }
                if (!String.IsNullOrEmpty(orderBySql))
                {
                    sql += " ORDER BY " + orderBySql;
                }
                // whereSql and orderBySql are added as raw text, as in CreateGetCommand. Fill
                // reads every matching row, since this overload has no paging.
                System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(sql,cn);            
                adapter.Fill(table);
            }
            return table;
        }
    }

    //*****************************************************************************
    //
    // Class: RulesCollection
    //
    //*****************************************************************************
    public class RulesCollection : RulesCollection_Base
    {
        /// <summary>
        /// The constructor is internal, so only code in the same assembly can create this
        /// collection, and the constructor passes the shared database object straight to its base
        /// class.
        /// </summary>
        internal RulesCollection(TfsWorkItemTracking db) : 
                base(db)
        {
        }
    }
}
