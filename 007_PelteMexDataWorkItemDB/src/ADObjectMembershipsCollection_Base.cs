using System;
using System.Collections;
using System.Data;

namespace PelteMex.Data.WorkItemDB
{
    /// <summary>
    /// The base class for <see cref="ADObjectMembershipsCollection"/>.
    /// </summary>
    /// <remarks>
    /// This is a generated file. To make changes, see the
    /// Partial class files.
    /// </remarks>
    public abstract class ADObjectMembershipsCollection_Base
    {

        public const string ObjectSIDColumnName = "ObjectSID";
        public const string MemberObjectSIDColumnName = "MemberObjectSID";

        private TfsWorkItemTracking _db;

        /// <summary>
        /// Create a new instance of the ADObjectMembershipsCollection_Base class.
        /// </summary>
        public ADObjectMembershipsCollection_Base(TfsWorkItemTracking db)
        {
            _db = db;
        }

        /// <summary>
        /// The <see cref="TfsWorkItemTracking"/> instance the collection is associated with.
        /// </summary>
        protected TfsWorkItemTracking Database
        {
            get { return _db; }
        }

        /// <summary>
        /// Gets a filled array of all the records.
        /// </summary>
        public virtual ADObjectMembershipsRow[] GetAll()
        {
            return MapRecords(CreateGetAllCommand());
        }

        /// <summary>
        /// Gets a filled DataTable with all the records.
        /// </summary>
        public virtual DataTable GetAllAsDataTable()
        {
            return MapRecordsToDataTable(CreateGetAllCommand());
        }

        /// <summary>
        /// Creates a command for selecting all records.
        /// </summary>
        protected virtual IDbCommand CreateGetAllCommand()
        {
            return CreateGetCommand(null, null);
        }

        /// <summary>
        /// Gets a filled instance of the class that maps to a single record.
        /// </summary>
        /// <returns>null, if no record matched the parameters</returns>
        public ADObjectMembershipsRow GetRow(string whereSql)
        {
          int totalRecordCount = -1;
          ADObjectMembershipsRow[] array = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
          if (array.Length > 0)
          {
            return array[0];
          }
          else
          {
            return null;
          }
        }

        /// <summary>
        /// Gets a filled array of all the records that match the <see cref="Database.CreateSqlParameterName(string)">named parameterized</see>
        /// sql where-clause and order by clause.
        /// </summary>
        /// <param name="whereSql">WHERE clause as a SQL string.</param>
        /// <param name="orderBySql">ORDER BY clause as a SQL string.</param>
        public ADObjectMembershipsRow[] GetAsArray(string whereSql, string orderBySql)
        {
          int totalRecordCount = -1;
          return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Gets a filled array of records that match the <see cref="Database.CreateSqlParameterName(string)">named parameterized</see>
        /// sql where-clause and order by clause.
        /// </summary>
        /// <param name="whereSql">WHERE clause as a SQL string.</param>
        /// <param name="orderBySql">ORDER BY clause as a SQL string.</param>
        /// <param name="startIndex">
        /// Indicates the starting row index of the underlying query to return. Must be zero or greater.
        /// </param>
        /// <param name="length">
        /// Indicates the number of rows, starting with <paramref name="startIndex">startIndex</paramref>, is the maximum number rows
        /// returned. Any value less than one (1) will result in any empty array being returned. This parameter is ignored if
        /// <paramref name="totalRecordCount">totalRecordCount</paramref> is less than zero.
        /// </param>
        /// <param name="totalRecordCount">
        /// A reference to an integer which will be set to the total number of records in the underlying query after the method returns.
        /// If specified as less than zero, then this method will bypass determining the total record count and set this parameter to -1
        /// after method returns. This will improve performance because the query will need to bring back only those records specified by
        /// <paramref name="startIndex">startIndex</paramref> and <paramref name="length">length</paramref>.
        /// </param>
        public virtual ADObjectMembershipsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
        {
          using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
          {
            return MapRecords(reader, startIndex, length, ref totalRecordCount);
          }
        }

        /// <summary>
        /// Gets a filled DataTable with all the records that match the <see cref="Database.CreateSqlParameterName(string)">named parameterized</see>
        /// sql where-clause and order by clause.
        /// </summary>
        /// <param name="whereSql">WHERE clause as a SQL string.</param>
        /// <param name="orderBySql">ORDER BY clause as a SQL string.</param>
        public DataTable GetAsDataTable(string whereSql, string orderBySql)
        {
          int totalRecordCount = -1;
          return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Gets a filled DataTable with all the records that match the <see cref="Database.CreateSqlParameterName(string)">named parameterized</see>
        /// sql where-clause and order by clause.
        /// </summary>
        /// <param name="whereSql">WHERE clause as a SQL string.</param>
        /// <param name="orderBySql">ORDER BY clause as a SQL string.</param>
        /// <param name="startIndex">
        /// Indicates the starting row index of the underlying query to return. Must be zero or greater.
        /// </param>
        /// <param name="length">
        /// Indicates the number of rows, starting with <paramref name="startIndex">startIndex</paramref>, is the maximum number rows
        /// returned. Any value less than one (1) will result in an empty rowset being returned. This parameter is ignored if
        /// <paramref name="totalRecordCount">totalRecordCount</paramref> is less than zero.
        /// </param>
        /// <param name="totalRecordCount">
        /// A reference to an integer which will be set to the total number of records in the underlying query after the method returns.
        /// If specified as less than zero, then this method will bypass determining the total record count and set this parameter to -1
        /// after method returns. This will improve performance because the query will need to bring back only those records specified by
        /// <paramref name="startIndex">startIndex</paramref> and <paramref name="length">length</paramref>.
        /// </param>
        public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
        {
          using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
          {
            return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
          }
        }

        /// <summary>
        /// Creates a command for selecting all records that match the
        /// <see cref="Database.CreateSqlParameterName(string)">named parameterized</see>
        /// sql where-clause and order by clause.
        /// </summary>
        /// <param name="whereSql">WHERE clause as a SQL string.</param>
        /// <param name="orderBySql">ORDER BY clause as a SQL string.</param>
        protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
        {
          string sql = "SELECT * FROM [dbo].[ADObjectMemberships]";

          if (whereSql != null && whereSql.Length > 0)
          {
            sql +=  " WHERE " + whereSql;
          }

          if (orderBySql != null && orderBySql.Length > 0)
          {
            sql += " ORDER BY " + orderBySql;
          }

          return _db.CreateCommand(sql);
        }

        /// <summary>
        /// Both key parts must match. The result is null when the pair is absent.
        /// </summary>
        public virtual ADObjectMembershipsRow GetByPrimaryKey(String objectSID, String memberObjectSID)
        {
          // Both placeholder names must match the names given to AddParameter below. Their order
          // in the SQL does not matter because binding is by name.
          string whereSql = "[ObjectSID]=" + _db.CreateSqlParameterName("ObjectSID") + " AND [MemberObjectSID]=" + _db.CreateSqlParameterName("MemberObjectSID");
          IDbCommand cmd = CreateGetCommand(whereSql, null);
          AddParameter(cmd, ObjectSIDColumnName, objectSID);
          AddParameter(cmd, MemberObjectSIDColumnName, memberObjectSID );
          ADObjectMembershipsRow[] array = MapRecords(cmd);
          if (array.Length > 0)
          {
            return array[0];
          }
          else
          {
            return null;
          }
        }


        public virtual ADObjectMembershipsRow[] GetByObjectSID(String objectSID)
        {
          return MapRecords(CreateGetByObjectSIDCommand( objectSID));
        }

        public virtual DataTable GetByObjectSIDAsDataTable(String objectSID)
        {
          return MapRecordsToDataTable(CreateGetByObjectSIDCommand( objectSID));
        }

        protected virtual IDbCommand CreateGetByObjectSIDCommand(String objectSID)
        {
          // Only ObjectSID is filtered, so this returns every member row of that object, possibly
          // none.
          string whereSql = "";
          whereSql += "[ObjectSID]=" + _db.CreateSqlParameterName("ObjectSID");
          IDbCommand cmd = CreateGetCommand(whereSql, null);
          AddParameter(cmd, ObjectSIDColumnName, objectSID );
          return cmd;
        }

        /// <summary>
        /// Inserts a record into the database based on the current state of the object.
        /// </summary>
        public virtual void Insert(ADObjectMembershipsRow value)
        {
          // Nothing checks for an existing pair first. Whether a duplicate pair fails depends on
          // the table's key constraint.
          string sql = "INSERT INTO [dbo].[ADObjectMemberships] ([ObjectSID], [MemberObjectSID]) VALUES (" + _db.CreateSqlParameterName("ObjectSID") + ", " + _db.CreateSqlParameterName("MemberObjectSID") + ")";
          IDbCommand cmd = _db.CreateCommand(sql);
          AddParameter(cmd, ObjectSIDColumnName, value.ObjectSID);
          AddParameter(cmd, MemberObjectSIDColumnName, value.MemberObjectSID);
          cmd.ExecuteNonQuery();

        }

        /// <summary>
        /// The row is matched on both SIDs, so at most one pair is removed.
        /// </summary>
        public bool Delete(ADObjectMembershipsRow value)
        {
          return DeleteByPrimaryKey(value.ObjectSID, value.MemberObjectSID);
        }

        public virtual bool DeleteByPrimaryKey(String objectSID, String memberObjectSID)
        {
          string whereSql = "[ObjectSID]=" + _db.CreateSqlParameterName(ObjectSIDColumnName) + " AND [MemberObjectSID]=" + _db.CreateSqlParameterName("MemberObjectSID");
          IDbCommand cmd = CreateDeleteCommand(whereSql);
          AddParameter(cmd, ObjectSIDColumnName, objectSID);
          AddParameter(cmd, MemberObjectSIDColumnName, memberObjectSID);
          // The return value is true when at least one row was removed. A pair that is not present
          // gives false.
          return 0 < cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// This removes every membership row whose ObjectSID matches and returns how many were
        /// deleted. The result is 0 when none exist.
        /// </summary>
        public int DeleteByObjectSID(String objectSID)
        {
          return CreateDeleteByObjectSIDCommand(objectSID).ExecuteNonQuery();
        }

        protected virtual IDbCommand CreateDeleteByObjectSIDCommand(String objectSID)
        {
          string whereSql = "";
          whereSql += "[ObjectSID]=" + _db.CreateSqlParameterName("ObjectSID");
          IDbCommand cmd = CreateDeleteCommand(whereSql);
          AddParameter(cmd, ObjectSIDColumnName, objectSID);
          return cmd;
        }

        /// <summary>
        /// Deletes all records that match the <see cref="Database.CreateSqlParameterName(string)">named parameterized</see> sql where-clause.
        /// </summary>
        public int Delete(string whereSql)
        {
          return CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }

        /// <summary>
        /// Creates a command for deleting all records that match the
        /// <see cref="Database.CreateSqlParameterName(string)">named parameterized</see>
        /// sql where-clause.
        /// </summary>
        protected virtual IDbCommand CreateDeleteCommand(string whereSql)
        {
          // A null or empty clause removes every membership row.
          string sql = "DELETE FROM [dbo].[ADObjectMemberships]";

          if (whereSql != null && whereSql.Length > 0)
          {
            sql +=  " WHERE " + whereSql;
          }

          return _db.CreateCommand(sql);
        }

        /// <summary>
        /// Deletes all records in the database.
        /// </summary>
        public int DeleteAll()
        {
          // An empty clause drops the WHERE, so this statement clears every membership row.
          return Delete("");
        }

        /// <summary>
        /// Maps all the records to an array of object instances. Subclasses can call this method
        /// to populate an ArrayList with the translated instances.
        /// </summary>
        /// <param name="command">The command from which records are populated from.</param>
        protected ADObjectMembershipsRow[] MapRecords(IDbCommand command)
        {
          using (IDataReader reader = _db.ExecuteReader(command))
          {
            return MapRecords(reader);
          }
        }

        /// <summary>
        /// Maps all the records to an array of <see cref="ADObjectMembershipsRow"/> instances.
        /// </summary>
        /// <param name="reader">The reader from which to map the records from.</param>
        protected ADObjectMembershipsRow[] MapRecords(IDataReader reader)
        {
          int totalRecordCount = -1;
          return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Maps records to an array of <see cref="ADObjectMembershipsRow"/> instances, and sets the total
        /// record count as an output parameter.  This method can be used for stored procedures that
        /// return multiple results, the DataReader's NextResult method must be called to advance
        /// to the next result. For example, if the total record count or another result set is needed
        /// then the DataReader should be processed before passing it to this method.
        /// </summary>
        /// <param name="reader">The reader from which to map the records from.</param>
        /// <param name="startIndex">
        /// Indicates the starting row index of the underlying query to return. Must be zero or greater.
        /// </param>
        /// <param name="length">
        /// Indicates the number of rows, starting with <paramref name="startIndex">startIndex</paramref>, is the maximum number rows
        /// returned. Any value less than one (1) will result in empty rowset being returned.
        /// </param>
        /// <param name="totalRecordCount">
        /// A reference to an integer which will be set to the total number of records in the underlying query after the method returns.
        /// If specified as less than zero, then this method will bypass determining the total record count and set this parameter to -1
        /// after method returns. This will improve performance because the query will need to bring back only those records specified by
        /// <paramref name="startIndex">startIndex</paramref> and <paramref name="length">length</paramref>.
        /// </param>
        protected virtual ADObjectMembershipsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
          if (startIndex < 0)
          {
            throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
          }

          if (length < 0)
          {
            throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
          }

          // Ordinals are looked up by name, so the column order in the SELECT does not matter. A
          // missing column throws before any row is read.
          int objectSIDColumnIndex = reader.GetOrdinal(ObjectSIDColumnName);
          int memberObjectSIDColumnIndex = reader.GetOrdinal(MemberObjectSIDColumnName);
          ArrayList recordList = new ArrayList();
          // currentIndex begins at -startIndex, so the first kept row is index 1. For example,
          // with startIndex 3 and length 2, reads 4 and 5 are kept.
          int currentIndex = (-startIndex);
          while (reader.Read())
          {
            currentIndex++;
            if (currentIndex > 0 && currentIndex <= length)
            {
              ADObjectMembershipsRow record = new ADObjectMembershipsRow();
              recordList.Add(record);

              // Convert.ToString turns DBNull into an empty string rather than null.
              record.ObjectSID = Convert.ToString(reader.GetValue(objectSIDColumnIndex));
              record.MemberObjectSID = Convert.ToString(reader.GetValue(memberObjectSIDColumnIndex));
              // The loop exits early only when no count was requested, that is when
              // totalRecordCount is nonzero. Otherwise it drains the reader so the total can be
              // computed.
              if (currentIndex == length && totalRecordCount != 0)
              {
                break;
              }
            }
          }

          // An input of 0 returns the full count, for example 2 + 3 = 5 for startIndex 3 over 5
          // rows. Any other input returns -1.
          totalRecordCount = (totalRecordCount == 0) ? (currentIndex + startIndex) : (-1);

          return (ADObjectMembershipsRow[]) recordList.ToArray(typeof(ADObjectMembershipsRow));
        }

        /// <summary>
        /// Maps the records to a DataTable with all the records.
        /// </summary>
        /// <param name="command">The command from which records are populated from.</param>
        protected DataTable MapRecordsToDataTable(IDbCommand command)
        {
          using (IDataReader reader = _db.ExecuteReader(command))
          {
            return MapRecordsToDataTable(reader);
          }
        }

        /// <summary>
        /// Maps all the records to a DataTable with all the records in the IDataReader.
        /// </summary>
        /// <param name="reader">The reader from which to map the records from.</param>
        protected DataTable MapRecordsToDataTable(IDataReader reader)
        {
          // Zero requests the total, which costs nothing extra here since length Int32.MaxValue
          // reads every row anyway.
          int totalRecordCount = 0;
          return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Maps records to a DataTable. This method can be used for stored procedures that
        /// return multiple results, the DataReader's NextResult method must be called to advance
        /// to the next result. For example, if the total record count or another result set is needed
        /// then the DataReader should be processed before passing it to this method.
        /// </summary>
        /// <param name="reader">The reader from which to map the records from.</param>
        /// <param name="startIndex">
        /// Indicates the starting row index of the underlying query to return. Must be zero or greater.
        /// </param>
        /// <param name="length">
        /// Indicates the number of rows, starting with <paramref name="startIndex">startIndex</paramref>, is the maximum number rows
        /// returned. Any value less than one (1) will result in an empty rowset being returned.
        /// </param>
        /// <param name="totalRecordCount">
        /// A reference to an integer which will be set to the total number of records in the underlying query after the method returns.
        /// If specified as less than zero, then this method will bypass determining the total record count and set this parameter to -1
        /// after method returns. This will improve performance because the query will need to bring back only those records specified by
        /// <paramref name="startIndex">startIndex</paramref> and <paramref name="length">length</paramref>.
        /// </param>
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

          int currentIndex = (-startIndex);

          DataTable recordTable = CreateDataTable();
          recordTable.BeginLoadData();
          // The buffer is sized by the reader's field count, so the SELECT's column order must
          // match the two columns CreateDataTable defines.
          object[] values = new object[fieldCount];
          while (reader.Read())
          {
            currentIndex++;
            if (currentIndex > 0 && currentIndex <= length)
            {
              reader.GetValues(values);
              // Loaded rows are accepted at once and start out Unchanged.
              recordTable.LoadDataRow(values, true);
              if (currentIndex == length && totalRecordCount != 0)
              {
                break;
              }
            }
          }

          // Constraints come back on here, so a null SID is reported at this point instead of
          // during loading.
          recordTable.EndLoadData();

          totalRecordCount = (totalRecordCount == 0) ? (currentIndex + startIndex) : (-1);

          return recordTable;
        }

        /// <summary>
        /// Maps the DataRow to a <see cref="ADObjectMembershipsRow"/> instance.
        /// </summary>
        protected virtual ADObjectMembershipsRow MapRow(DataRow row)
        {
          ADObjectMembershipsRow mappedObject = new ADObjectMembershipsRow();
          DataTable dataTable = row.Table;
          DataColumn dataColumn;

          dataColumn = dataTable.Columns[ObjectSIDColumnName];
          // Null cells are skipped, so those members keep their defaults.
          if (false == row.IsNull(dataColumn))
            mappedObject.ObjectSID = (string) row[dataColumn];

          dataColumn = dataTable.Columns[MemberObjectSIDColumnName];
          if (false == row.IsNull(dataColumn))
            mappedObject.MemberObjectSID = (string) row[dataColumn];

          return mappedObject;
        }

        /// <summary>
        /// Creates a new DataTable with the columns in the database.
        /// </summary>
        protected virtual DataTable CreateDataTable()
        {
          DataTable dataTable = new DataTable();
          dataTable.TableName = "ADObjectMemberships";

          DataColumn objectSIDColumn = dataTable.Columns.Add(ObjectSIDColumnName, typeof(string));
          objectSIDColumn.MaxLength = 256;
          objectSIDColumn.AllowDBNull = false;

          DataColumn memberObjectSIDColumn = dataTable.Columns.Add(MemberObjectSIDColumnName, typeof(string));
          memberObjectSIDColumn.MaxLength = 256;
          memberObjectSIDColumn.AllowDBNull = false;

          return dataTable;
        }

        /// <summary>
        /// Adds a named parameter and value to the command.
        /// </summary>
        /// <param name="cmd">The command to add the parameter to.</param>
        /// <param name="paramName">
        /// Name of the parameter to add. Must be one of the parameteres available as defined by
        /// <see cref="Database.CreateSqlParameterName(string)">CreateSqlParameterName(string)</see>.
        /// </param>
        /// <param name="value">The value to set the parameter to.</param>
        protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
        {
          // Only the two SID names can be bound. Any other name throws ArgumentException.
          switch (paramName)
          {
            case ObjectSIDColumnName:
              return (IDbDataParameter) _db.AddParameter(cmd, paramName, DbType.String, value);

            case MemberObjectSIDColumnName:
              return (IDbDataParameter) _db.AddParameter(cmd, paramName, DbType.String, value);

            default:
              throw new ArgumentException("Unknown parameter name (" + paramName + ").");
          }
        }
    }
}
