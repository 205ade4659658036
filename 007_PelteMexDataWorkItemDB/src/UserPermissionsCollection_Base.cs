/*
 * Builds and runs SQL against the UserPermissions table through the _db object, which creates
 * commands, names parameters and executes readers. A read goes CreateGetCommand, then
 * ExecuteReader, then either MapRecords into UserPermissionsRow objects or MapRecordsToDataTable
 * into a DataTable with fixed columns. Both mappers can skip leading rows, cap how many rows they
 * return and optionally count every row. UserID, AreaID, SecurityMask and fDeny together serve as
 * the key for lookup and delete, and insert writes the same four columns. Each parameter goes
 * through AddParameter, which picks its DbType from its name. Virtual members let subclasses
 * change the SQL or the mapping.
 */
using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.WorkItemDB
{
	///<summary>
	/// The base collection class for operating on a collection of 
	///<see cref="UserPermissionsRow">UserPermissionsRow</see>'s in 
	/// the database.
	///<para>
	/// Operations performed here get information from the database.
	/// Data returned is mapped directly onto UserPermissionsRow objects.
	///</para>
	///</summary>
	public abstract class UserPermissionsCollection_Base
	{
        public const string UserIDColumnName = "UserID";
        public const string AreaIDColumnName = "AreaID";
        public const string SecurityMaskColumnName = "SecurityMask";
        /// <summary>
        /// This is the column name in result sets; parameter names and the DataTable column use
        /// "FDeny" instead, and AddParameter's switch matches only that spelling.
        /// </summary>
        public const string FDenyColumnName = "fDeny";

        private TfsWorkItemTracking _db;

        public UserPermissionsCollection_Base(TfsWorkItemTracking db)
        {
            _db = db;
        }
        
        protected TfsWorkItemTracking Database
        {
            get
            {
                return _db;
            }
        }

        // interact with the underlying data mapping, etc...
        // override these to change the behavior

        public virtual UserPermissionsRow[] GetAll()
        {
            return MapRecords( CreateGetAllCommand() );
        }

        public virtual System.Data.DataTable GetAllAsDataTable()
        {
            return MapRecordsToDataTable( CreateGetAllCommand() );
        }

        /// <summary>
        /// GetAll and GetAllAsDataTable both start from this command, so overriding it changes
        /// both; null clauses select every row.
        /// </summary>
        protected virtual System.Data.IDbCommand CreateGetAllCommand()
        {
            return CreateGetCommand( null, null );
        }

        public UserPermissionsRow GetRow(string whereSql)
        {
            // Asks for at most one row; -1 as the count marker lets the mapper stop after the
            // first match instead of reading on.
            int dummy = -1;
            UserPermissionsRow[] resultRows = 
                GetAsArray(whereSql, null, 0, 1, ref dummy);

            if( resultRows.Length > 0 )
            {
                return resultRows[0];
            }
            return null;
        }

        public UserPermissionsRow[] GetAsArray(
            string whereSql,
            string orderBySql)
        {
            // Starting at 0 with Int32.MaxValue as the length returns every row.
            int dummy = -1;
            return
                GetAsArray(whereSql, orderBySql, 0, System.Int32.MaxValue, 
                           ref dummy);
        }

        /// <summary>
        /// whereSql and orderBySql are raw SQL fragments. totalRecordCount works both ways: pass 0
        /// to have it set to the number of rows the query returned, or any other value to get -1
        /// back.
        /// </summary>
        public virtual UserPermissionsRow[] GetAsArray(
            string whereSql, 
	        string orderBySql, 
            int startIndex, 
            int length,
            ref int totalRecordCount)
        {

            using(IDataReader reader = 
                  _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
            {
                return MapRecords(reader, startIndex, length, ref totalRecordCount);
            }
        }


	    public System.Data.DataTable GetAsDataTable(
            string whereSql, 
            string orderBySql)
        {
            int dummy = -1;
            return 
                GetAsDataTable(whereSql, orderBySql, 0, 
                               System.Int32.MaxValue, ref dummy);
        }

        public virtual System.Data.DataTable GetAsDataTable(
            string whereSql, 
	        string orderBySql, 
            int startIndex, 
            int length,
            ref int totalRecordCount)
        {

            using(IDataReader reader = 
                  _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
            {
                return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
            }
        }


        /// <summary>
        /// Null or empty fragments drop their clause; for example, ("[AreaID]=5", "[UserID]") gives
        /// "SELECT * FROM [dbo].[UserPermissions] WHERE [AreaID]=5 ORDER BY [UserID]".
        /// </summary>
        protected virtual System.Data.IDbCommand CreateGetCommand(
            string whereSql, 
	    string orderBySql)
        {
            string sql = "SELECT * FROM [dbo].[UserPermissions]";
            if( whereSql != null && whereSql.Length > 0 )
            {
                sql = sql + " WHERE " + whereSql;
            }
            if( orderBySql != null && orderBySql.Length > 0 )
            {
                sql = sql + " ORDER BY " + orderBySql;
            }
            return _db.CreateCommand(sql);
        }


        // Find - single record routines


        public virtual UserPermissionsRow GetByPrimaryKey(string userID, int areaID, byte securityMask, bool fDeny)
        {
            // Matches all four columns; each name given to CreateSqlParameterName must equal the
            // one later given to AddParameter, which is why fDeny is bound as "FDeny".
            string sqlGetByPrimaryKey = "[UserID]=" + _db.CreateSqlParameterName(UserIDColumnName) + " AND [AreaID]=" + _db.CreateSqlParameterName(AreaIDColumnName) + " AND [SecurityMask]=" + _db.CreateSqlParameterName(SecurityMaskColumnName) + " AND [fDeny]=" + _db.CreateSqlParameterName("FDeny");
            System.Data.IDbCommand cmd = CreateGetCommand(sqlGetByPrimaryKey, null);
            AddParameter(cmd, UserIDColumnName, userID);
            AddParameter(cmd, AreaIDColumnName, areaID);
            AddParameter(cmd, SecurityMaskColumnName, securityMask);
            AddParameter(cmd, "FDeny", fDeny);

            // Only the first matching row is returned, and null when none match.
            UserPermissionsRow[] resultRows = MapRecords(cmd);

            if (resultRows.Length > 0)
            {
                return resultRows[0];
            }
            return null;
        }


        // Insert, Delete, and Update

        public virtual void Insert(UserPermissionsRow value)
        {
            string sqlInsert = "INSERT INTO [dbo].[UserPermissions] ([UserID], [AreaID], [SecurityMask], [fDeny]) VALUES (" + _db.CreateSqlParameterName(UserIDColumnName) + ", " + _db.CreateSqlParameterName(AreaIDColumnName) + ", " + _db.CreateSqlParameterName(SecurityMaskColumnName) + ", " + _db.CreateSqlParameterName("FDeny") + ")";
            // Runs at once with ExecuteNonQuery; the affected-row count is not returned.
            System.Data.IDbCommand cmd = _db.CreateCommand(sqlInsert);
            AddParameter(cmd, UserIDColumnName, value.UserID);
            AddParameter(cmd, AreaIDColumnName, value.AreaID);
            AddParameter(cmd, SecurityMaskColumnName, value.SecurityMask);
            AddParameter(cmd, "FDeny", value.FDeny);
            cmd.ExecuteNonQuery();
        }

        public bool Delete(UserPermissionsRow value)
        {
            return DeleteByPrimaryKey(value.UserID, value.AreaID, value.SecurityMask, value.FDeny);
        }

        /// <summary>
        /// Returns true when the DELETE affected at least one row, and false when no row had all
        /// four values.
        /// </summary>
        public virtual bool DeleteByPrimaryKey(string userID, int areaID, byte securityMask, bool fDeny)
        {
            string sqlDeleteByPrimaryKey = "[UserID]=" + _db.CreateSqlParameterName(UserIDColumnName) + " AND [AreaID]=" + _db.CreateSqlParameterName(AreaIDColumnName) + " AND [SecurityMask]=" + _db.CreateSqlParameterName(SecurityMaskColumnName) + " AND [fDeny]=" + _db.CreateSqlParameterName("FDeny");
            System.Data.IDbCommand cmd = CreateDeleteCommand(sqlDeleteByPrimaryKey);
            AddParameter(cmd, UserIDColumnName, userID);
            AddParameter(cmd, AreaIDColumnName, areaID);
            AddParameter(cmd, SecurityMaskColumnName, securityMask);
            AddParameter(cmd, "FDeny", fDeny);
            return cmd.ExecuteNonQuery() > 0;
        }


	    /// <summary>
	    /// A null or empty whereSql leaves out the WHERE clause and so deletes every row, which
	    /// DeleteAll relies on; the affected row count is returned.
	    /// </summary>
	    public int Delete(string whereSql)
        {
            return CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }

        protected virtual System.Data.IDbCommand CreateDeleteCommand(string whereSql)
        {
            string sql = "DELETE FROM [dbo].[UserPermissions]"; 
            if( whereSql != null && whereSql.Length > 0 )
            {
                sql = sql + " WHERE " + whereSql;
            }
            return _db.CreateCommand(sql);
        }

        public int DeleteAll()
        {
            return Delete("");
        }






        // Map IDataRecords to UserPermissionsRows - with or without some skipping
        protected UserPermissionsRow[] MapRecords(
            IDbCommand command
            )
        {
            // The reader is disposed once the array has been built.
            using(IDataReader reader = _db.ExecuteReader(command))
            {
                return MapRecords(reader);
            }
        }

        protected UserPermissionsRow[] MapRecords(
            IDataReader reader
            )
        {
            int totalRecordCount = -1;
            return MapRecords(reader, 0, System.Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// count starts at -startIndex and rises by one for each row read, so only rows with count
        /// from 1 to length are mapped. For startIndex 2 and length 3, the reads give -1, 0, 1, 2,
        /// 3 and the third to fifth rows are kept. Reading stops at count == length unless
        /// totalRecordCount came in as 0. In that case it reads to the end, so count + startIndex
        /// equals the row total; for example, 10 rows give 8 + 2 = 10. Otherwise totalRecordCount
        /// is set to -1.
        /// </summary>
        protected virtual UserPermissionsRow[] MapRecords(
            IDataReader reader,
            int startIndex,
            int length,
            ref int totalRecordCount)
        {
            if( startIndex < 0 )
            {
                throw new ArgumentOutOfRangeException(
                    "startIndex",
                    startIndex,
                    "StartIndex cannot be less than zero.");
            }
            if( length < 0 )
            {
                throw new ArgumentOutOfRangeException(
                    "length",
                    length,
                    "Length cannot be less than zero.");
            }
            
            // Ordinals are looked up once by name, so the reader's column order does not matter
            // here, unlike in MapRecordsToDataTable.
            int indexUserID = reader.GetOrdinal(UserIDColumnName);
            int indexAreaID = reader.GetOrdinal(AreaIDColumnName);
            int indexSecurityMask = reader.GetOrdinal(SecurityMaskColumnName);
            int indexFDeny = reader.GetOrdinal(FDenyColumnName);

            ArrayList results = new ArrayList();
            int count = -1 * startIndex;
            while(reader.Read())
            {
                ++count;
                if( count > 0 && count <= length )
                {
                    UserPermissionsRow newObject = new UserPermissionsRow();
                    results.Add( newObject );

                    // Convert copes with database types that differ from the property types, but a
                    // DBNull value makes the numeric and boolean conversions throw.
                    newObject.UserID = Convert.ToString(reader.GetValue(indexUserID));
                    newObject.AreaID = Convert.ToInt32(reader.GetValue(indexAreaID));
                    newObject.SecurityMask = Convert.ToByte(reader.GetValue(indexSecurityMask));
                    newObject.FDeny = Convert.ToBoolean(reader.GetValue(indexFDeny));

                    if( count == length && totalRecordCount != 0 )
                    {
                        break;
                    }
                }
            }

            totalRecordCount = (totalRecordCount == 0 ? count + startIndex : -1);
            return (UserPermissionsRow[]) results.ToArray(typeof(UserPermissionsRow));
        }


        protected System.Data.DataTable MapRecordsToDataTable(
            IDbCommand command
            )
        {
            using(IDataReader reader = _db.ExecuteReader(command))
            {
                return MapRecordsToDataTable(reader);
            }
        }

        protected System.Data.DataTable MapRecordsToDataTable(
            IDataReader reader)
        {
            int dummy = 0;
            return MapRecordsToDataTable(reader, 0, 
                                         System.Int32.MaxValue, ref dummy);
        }

        protected virtual System.Data.DataTable MapRecordsToDataTable(
            IDataReader reader,
            int startIndex,
            int length,
            ref int totalRecordCount)
        {
            if( startIndex < 0 )
            {
                throw new ArgumentOutOfRangeException(
                    "startIndex",
                    startIndex,
                    "StartIndex cannot be less than zero.");
            }
            if( length < 0 )
            {
                throw new ArgumentOutOfRangeException(
                    "length",
                    length,
                    "Length cannot be less than zero.");
            }
            
            // Values are copied by position into the columns from CreateDataTable, so the reader's
            // fields must match those columns in order and count.
            int nFields = reader.FieldCount;
            int count = -1 * startIndex;

            System.Data.DataTable newTable = CreateDataTable();
            // BeginLoadData suspends notifications, index upkeep and constraint checks until
            // EndLoadData, where constraints such as AllowDBNull are enforced.
            newTable.BeginLoadData();
            
            object[] values = new object[nFields];
            while(reader.Read())
            {
                ++count;
                if( count > 0 && count <= length )
                {
                    reader.GetValues( values);
                    // Passing true accepts each row at once, so every row in the returned table is
                    // Unchanged; the values array can be reused because LoadDataRow copies its
                    // contents into the row.
                    newTable.LoadDataRow( values, true);

                    if( count == length && totalRecordCount != 0 )
                    {
                        break;
                    }
                }
            }
            newTable.EndLoadData();

            // Follows the same counting rule as MapRecords.
            totalRecordCount = (totalRecordCount == 0 ? count + startIndex : -1);
            return newTable;
        }


        /// <summary>
        /// A null leaves the row object's default value in place. The direct casts need the exact
        /// CLR types that CreateDataTable declares and throw InvalidCastException otherwise. The
        /// table must also have a column named "FDeny", as CreateDataTable builds it.
        /// </summary>
        protected virtual UserPermissionsRow MapRow(DataRow row)
        {
            UserPermissionsRow mappedObject = new UserPermissionsRow();
            DataTable dataTable = row.Table;
            DataColumn dataColumn;

            // map UserID
            dataColumn = dataTable.Columns[UserIDColumnName];
            if (false == row.IsNull(dataColumn))
                mappedObject.UserID = (System.String)row[dataColumn];

            // map AreaID
            dataColumn = dataTable.Columns[AreaIDColumnName];
            if (false == row.IsNull(dataColumn))
                mappedObject.AreaID = (System.Int32)row[dataColumn];

            // map SecurityMask
            dataColumn = dataTable.Columns[SecurityMaskColumnName];
            if (false == row.IsNull(dataColumn))
                mappedObject.SecurityMask = (System.Byte)row[dataColumn];

            // map FDeny
            dataColumn = dataTable.Columns["FDeny"];
            if (false == row.IsNull(dataColumn))
                mappedObject.FDeny = (System.Boolean)row[dataColumn];

            return mappedObject;
        }

        /// <summary>
        /// Defines the shape MapRecordsToDataTable fills: all four columns are non-nullable, UserID
        /// is capped at 256 characters, and the boolean column is named "FDeny" with "fDeny" only
        /// as its caption.
        /// </summary>
        protected virtual System.Data.DataTable CreateDataTable()
        {
            System.Data.DataTable newTable = new System.Data.DataTable();
            newTable.TableName = "UserPermissions";

            System.Data.DataColumn dataColumn;

            dataColumn = newTable.Columns.Add(UserIDColumnName, typeof(System.String));
            dataColumn.MaxLength = 256;
            dataColumn.AllowDBNull = false;

            dataColumn = newTable.Columns.Add(AreaIDColumnName, typeof(System.Int32));
            dataColumn.AllowDBNull = false;

            dataColumn = newTable.Columns.Add(SecurityMaskColumnName, typeof(System.Byte));
            dataColumn.AllowDBNull = false;

            dataColumn = newTable.Columns.Add("FDeny", typeof(System.Boolean));
            dataColumn.Caption = FDenyColumnName;
            dataColumn.AllowDBNull = false;

            return newTable;
        }

        /// <summary>
        /// Chooses the DbType from the parameter name and hands off to _db.AddParameter; the switch
        /// is case-sensitive, so "fDeny" or any other unlisted name throws ArgumentException.
        /// </summary>
        protected virtual IDbDataParameter AddParameter(
            IDbCommand cmd,
            string paramName,
            object value)
        {
            IDbDataParameter param;
            switch( paramName )
            {
                case UserIDColumnName:
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.String,value);
                break;

                case AreaIDColumnName:
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Int32,value);
                break;

                case SecurityMaskColumnName:
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Byte,value);
                break;

                case "FDeny":
                    param = _db.AddParameter(cmd, paramName, System.Data.DbType.Boolean,value);
                break;

                default:
                    throw new ArgumentException("Unknown parameter name (" + paramName + ").");
            }
            return param;
        }
    } // end of class
} // end of namespace
