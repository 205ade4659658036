/*
 * Reads and writes rows of tbl_BuildInformationType, with columns NodeType (an identity int) and
 * TypeName (a string), through the TfsBuild handle passed to the constructor. Queries are built as
 * SELECT or DELETE text with optional WHERE and ORDER BY clauses, run on the handle's connection
 * and current transaction, and mapped either to row objects or to a DataTable with the same two
 * columns. Both mappers share one paging scheme of start index, length and an optional total
 * count. Update(DataTable) replays a table's added, modified and deleted rows as Insert, Update
 * and DeleteByPrimaryKey calls.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlTypes;
using PelteMex.Data.BuildDB;

namespace PelteMex.Data.BuildDB {
   public abstract class tbl_BuildInformationTypeCollection_Base {
      public const string NodeTypeColumnName = "NodeType";
      public const string TypeNameColumnName = "TypeName";
      /// <summary>
      /// Shared handle that supplies connection, transaction, command creation and parameter
      /// naming.
      /// </summary>
      private TfsBuild _db;
      public tbl_BuildInformationTypeCollection_Base(TfsBuild db) {
         _db = db;
      }
      protected TfsBuild Database {
         get {
            return _db;
         }
      }
      /// <summary>
      /// Every row in table order as row objects; DataTable variant below.
      /// </summary>
      public virtual tbl_BuildInformationTypeRow[] GetAll() {
         return this.MapRecords(CreateGetAllCommand());
      }
      public virtual DataTable GetAllAsDataTable() {
         return this.MapRecordsToDataTable(this.CreateGetAllCommand());
      }
      protected virtual IDbCommand CreateGetAllCommand() {
         // Null WHERE and ORDER BY make CreateGetCommand emit a plain SELECT of the whole table.
         return CreateGetCommand(((string)(null)), ((string)(null)));
      }
      /// <summary>
      /// Asks for length 1 with totalRecordCount -1, so the mapper stops after the first row;
      /// returns null when nothing matches.
      /// </summary>
      public tbl_BuildInformationTypeRow GetRow(string whereSql) {
         int totalRecordCount = -1;
         tbl_BuildInformationTypeRow[] records = this.GetAsArray(whereSql, ((string)(null)), 0, 1, ref totalRecordCount);
         if ((records.Length == 0)) {
            return null;
         }
         else {
            return records[0];
         }
      }
      /// <summary>
      /// Length Int32.MaxValue with a count of -1 returns all matching rows without computing a
      /// total.
      /// </summary>
      public tbl_BuildInformationTypeRow[] GetAsArray(string whereSql, string orderBySql) {
         int ignored = -1;
         return this.GetAsArray(whereSql, orderBySql, 0, System.Int32.MaxValue, ref ignored);
      }
      /// <summary>
      /// The reader is disposed by the using block once mapping has finished or thrown.
      /// </summary>
      public virtual tbl_BuildInformationTypeRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
         using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
            return this.MapRecords(reader, startIndex, length, ref totalRecordCount);
         }
      }
      public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql) {
         int ignored = -1;
         return this.GetAsDataTable(whereSql, orderBySql, 0, System.Int32.MaxValue, ref ignored);
      }
      /// <summary>
      /// Same paging rules as GetAsArray, but rows are loaded into a DataTable built by
      /// CreateDataTable.
      /// </summary>
      public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount) {
         using (IDataReader reader = _db.ExecuteReader(this.CreateGetCommand(whereSql, orderBySql))) {
            return this.MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
         }
      }
      /// <summary>
      /// whereSql and orderBySql are appended as given, and a null or empty value leaves its clause
      /// out; for example "TypeName LIKE 'A%'" with "NodeType" gives SELECT * FROM
      /// [dbo].[tbl_BuildInformationType] WHERE TypeName LIKE 'A%' ORDER BY NodeType.
      /// </summary>
      protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql) {
         string commandText = "SELECT * FROM [dbo].[tbl_BuildInformationType]";
         if (((whereSql != null) 
                     && (0 < whereSql.Length))) {
            commandText = (commandText + (" WHERE " + whereSql));
         }
         if (((orderBySql != null) 
                     && (0 < orderBySql.Length))) {
            commandText = (commandText + (" ORDER BY " + orderBySql));
         }
         return _db.CreateCommand(commandText);
      }
      /// <summary>
      /// Matches on TypeName through a bound parameter and returns the first match, or null when
      /// none exists.
      /// </summary>
      public virtual tbl_BuildInformationTypeRow GetByPrimaryKey(string TypeName) {
         string whereSql = string.Empty;
         whereSql = (whereSql + ("[TypeName]=" + _db.CreateSqlParameterName(TypeNameColumnName)));
         IDbCommand cmd = CreateGetCommand(whereSql, null);
         AddParameter(cmd, TypeNameColumnName, TypeName);
         tbl_BuildInformationTypeRow[] records = this.MapRecords(cmd);
         if ((records.Length == 0)) {
            return null;
         }
         else {
            return records[0];
         }
      }
      /// <summary>
      /// Same TypeName filter as GetByPrimaryKey, but every matching row is returned.
      /// </summary>
      public virtual tbl_BuildInformationTypeRow[] GetByTypeName(string TypeName) {
         return this.MapRecords(this.CreateGetByTypeNameCommand(TypeName));
      }
      public virtual System.Data.DataTable GetByTypeNameAsDataTable(string TypeName) {
         return this.MapRecordsToDataTable(this.CreateGetByTypeNameCommand(TypeName));
      }
      protected virtual IDbCommand CreateGetByTypeNameCommand(string TypeName) {
         string whereSql = "";
         whereSql = (whereSql + ("[TypeName]=" + _db.CreateSqlParameterName(TypeNameColumnName)));
         IDbCommand cmd = CreateGetCommand(whereSql, null);
         AddParameter(cmd, TypeNameColumnName, TypeName);
         return cmd;
      }
      public virtual void Insert(tbl_BuildInformationTypeRow value) {
         // Only TypeName is sent; the value returned by SELECT @@IDENTITY is written into NodeType
         // as an int.
         string commandText = "INSERT INTO [dbo].[tbl_BuildInformationType] ([TypeName]) VALUES (" + _db.CreateSqlParameterName(TypeNameColumnName) + ");SELECT @@IDENTITY";
         // The command picks up the handle's open transaction, if there is one, so the insert
         // commits or rolls back with it.
         IDbCommand cmd = _db.CreateCommand(commandText);
         AddParameter(cmd, TypeNameColumnName, value.TypeName);
         value.NodeType = System.Convert.ToInt32(cmd.ExecuteScalar());
      }
      /// <summary>
      /// Finds the row by NodeType and overwrites its TypeName; true when at least one row was
      /// changed.
      /// </summary>
      public virtual bool Update(tbl_BuildInformationTypeRow value) {
         string commandText = (("UPDATE [dbo].[tbl_BuildInformationType] SET [TypeName]=" + _db.CreateSqlParameterName(TypeNameColumnName)) 
                     + (" WHERE [NodeType]=" + _db.CreateSqlParameterName(NodeTypeColumnName)));
         IDbCommand cmd = _db.CreateCommand(commandText);
         AddParameter(cmd, TypeNameColumnName, value.TypeName);
         AddParameter(cmd, NodeTypeColumnName, value.NodeType);
         return (0 != cmd.ExecuteNonQuery());
      }
      public void Update(System.Data.DataTable table) {
         this.Update(table, true);
      }
      /// <summary>
      /// Walks rows from last to first because AcceptChanges on a deleted row removes it from the
      /// table, which would shift the indices of any rows after it; Unchanged and Detached rows are
      /// left alone.
      /// </summary>
      public virtual void Update(System.Data.DataTable table, bool acceptChanges) {
         System.Data.DataRowCollection rows = table.Rows;
         for (int index = (rows.Count - 1); (index >= 0); index--) {
            System.Data.DataRow row = rows[index];
            switch (row.RowState) {
               case System.Data.DataRowState.Added:
                  this.Insert(MapRow(row));
                  if (acceptChanges) {
                     row.AcceptChanges();
                  }
                  break;
               case System.Data.DataRowState.Deleted:
                  // A deleted row's current values cannot be read, so it is restored first to get
                  // its TypeName; the finally block marks it deleted again even if the database
                  // delete throws.
                  row.RejectChanges();
                  try {
                     this.DeleteByPrimaryKey(((string)(row[TypeNameColumnName])));
                  }
                  finally {
                     row.Delete();
                  }
                  if (acceptChanges) {
                     row.AcceptChanges();
                  }
                  break;
               case System.Data.DataRowState.Modified:
                  this.Update(MapRow(row));
                  if (acceptChanges) {
                     row.AcceptChanges();
                  }
                  break;
               default:
                  break;
            }
         }
      }
      public bool Delete(tbl_BuildInformationTypeRow value) {
         return DeleteByPrimaryKey(value.TypeName);
      }
      /// <summary>
      /// Returns true when at least one row with this TypeName was deleted.
      /// </summary>
      public virtual bool DeleteByPrimaryKey(string TypeName) {
         string whereSql = string.Empty;
         whereSql = (whereSql + ("[TypeName]=" + _db.CreateSqlParameterName(TypeNameColumnName)));
         IDbCommand cmd = CreateDeleteCommand(whereSql);
         AddParameter(cmd, TypeNameColumnName, TypeName);
         return (0 < cmd.ExecuteNonQuery());
      }
      /// <summary>
      /// Returns the number of rows deleted, which may be zero.
      /// </summary>
      public int DeleteByTypeName(string TypeName) {
         return this.CreateDeleteByTypeNameCommand(TypeName).ExecuteNonQuery();
      }
      protected virtual IDbCommand CreateDeleteByTypeNameCommand(string TypeName) {
         string whereSql = "";
         whereSql = (whereSql + ("[TypeName]=" + _db.CreateSqlParameterName(TypeNameColumnName)));
         IDbCommand cmd = CreateDeleteCommand(whereSql);
         AddParameter(cmd, TypeNameColumnName, TypeName);
         return cmd;
      }
      /// <summary>
      /// whereSql is appended as given; null or empty deletes every row in the table.
      /// </summary>
      public int Delete(string whereSql) {
         return CreateDeleteCommand(whereSql).ExecuteNonQuery();
      }
      protected virtual IDbCommand CreateDeleteCommand(string whereSql) {
         string commandText = "DELETE FROM [dbo].[tbl_BuildInformationType]";
         if (((whereSql != null) 
                     && (0 < whereSql.Length))) {
            commandText = (commandText + (" WHERE " + whereSql));
         }
         return _db.CreateCommand(commandText);
      }
      /// <summary>
      /// The empty string leaves out the WHERE clause, so every row is removed.
      /// </summary>
      public int DeleteAll() {
         return Delete("");
      }
      /// <summary>
      /// The reader is disposed after mapping; every row is returned with no total computed.
      /// </summary>
      protected tbl_BuildInformationTypeRow[] MapRecords(IDbCommand command) {
         using (IDataReader reader = _db.ExecuteReader(command)) {
            return this.MapRecords(reader);
         }
      }
      protected tbl_BuildInformationTypeRow[] MapRecords(IDataReader reader) {
         int ignored = -1;
         return this.MapRecords(reader, 0, System.Int32.MaxValue, ref ignored);
      }
      /// <summary>
      /// Skips startIndex rows and keeps up to length rows. When totalRecordCount is passed in as 0
      /// the whole reader is read and it comes back as the full row count; any other input value
      /// stops at the last kept row and comes back as -1. For example, with startIndex 2, length 3,
      /// 10 rows and count 0, index runs from -1 up to 8, rows 3 to 5 are kept and the count is 8 +
      /// 2 = 10.
      /// </summary>
      protected virtual tbl_BuildInformationTypeRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
         if ((0 > startIndex)) {
            throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
         }
         if ((0 > length)) {
            throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
         }
         // Ordinals are looked up once before the loop, so the reader must expose both columns by
         // these names.
         int indexNodeType = reader.GetOrdinal(NodeTypeColumnName);
         int indexTypeName = reader.GetOrdinal(TypeNameColumnName);
         System.Collections.ArrayList records = new System.Collections.ArrayList();
         int index = -startIndex;
         while (reader.Read()) {
            index++;
            if (((0 < index) 
                        && (index <= length))) {
               tbl_BuildInformationTypeRow record = new tbl_BuildInformationTypeRow();
               records.Add(record);
               // A NULL column leaves the property at its default value.
               if (!reader.IsDBNull(indexNodeType)) {
                  record.NodeType = System.Convert.ToInt32(reader.GetValue(indexNodeType));
               }
               if (!reader.IsDBNull(indexTypeName)) {
                  record.TypeName = System.Convert.ToString(reader.GetValue(indexTypeName));
               }
               // Only when no total is wanted can reading stop once the page is full.
               if (((index == length) 
                           && (totalRecordCount != 0))) {
                  break;
               }
            }
         }
         // index + startIndex equals the number of rows read, which is the full count because the
         // loop ran to the end of the reader.
         totalRecordCount = ((totalRecordCount == 0) 
                     ? (index + startIndex)
                     : -1);
         return ((tbl_BuildInformationTypeRow[])(records.ToArray(typeof(tbl_BuildInformationTypeRow))));
      }
      protected System.Data.DataTable MapRecordsToDataTable(IDbCommand command) {
         using (IDataReader reader = _db.ExecuteReader(command)) {
            return this.MapRecordsToDataTable(reader);
         }
      }
      /// <summary>
      /// Passing 0 makes the mapper read every row and compute a total, which is then discarded.
      /// </summary>
      protected System.Data.DataTable MapRecordsToDataTable(IDataReader reader) {
         int totalRecordCount = 0;
         return this.MapRecordsToDataTable(reader, 0, System.Int32.MaxValue, ref totalRecordCount);
      }
      /// <summary>
      /// Same paging and counting rules as MapRecords. Values are copied by position, so the
      /// reader's column order must match CreateDataTable's NodeType then TypeName order, which
      /// SELECT * provides. BeginLoadData suspends constraint checks until EndLoadData.
      /// </summary>
      protected virtual System.Data.DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount) {
         if ((0 > startIndex)) {
            throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
         }
         if ((0 > length)) {
            throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
         }
         int fieldCount = reader.FieldCount;
         int index = -startIndex;
         System.Data.DataTable table = this.CreateDataTable();
         table.BeginLoadData();
         object[] values = new object[fieldCount];
         while (reader.Read()) {
            index++;
            if (((0 < index) 
                        && (index <= length))) {
               reader.GetValues(values);
               // Passing true accepts each loaded row, so every row comes back as Unchanged.
               table.LoadDataRow(values, true);
               if (((index == length) 
                           && (totalRecordCount != 0))) {
                  break;
               }
            }
         }
         table.EndLoadData();
         totalRecordCount = ((totalRecordCount == 0) 
                     ? (index + startIndex)
                     : -1);
         return table;
      }
      /// <summary>
      /// Uses direct casts, so the table's NodeType column must hold int and TypeName must hold
      /// string values; a NULL leaves the property at its default.
      /// </summary>
      protected virtual tbl_BuildInformationTypeRow MapRow(System.Data.DataRow row) {
         tbl_BuildInformationTypeRow mappedObject = new tbl_BuildInformationTypeRow();
         System.Data.DataTable dataTable = row.Table;
         System.Data.DataColumn dataColumn = dataTable.Columns[NodeTypeColumnName];
         if ((row.IsNull(dataColumn) == false)) {
            mappedObject.NodeType = ((int)(row[dataColumn]));
         }
         dataColumn = dataTable.Columns[TypeNameColumnName];
         if ((row.IsNull(dataColumn) == false)) {
            mappedObject.TypeName = ((string)(row[dataColumn]));
         }
         return mappedObject;
      }
      /// <summary>
      /// Schema used by the DataTable readers: NodeType is a required, unique, read-only
      /// auto-increment int, and TypeName is a required string.
      /// </summary>
      protected virtual System.Data.DataTable CreateDataTable() {
         System.Data.DataTable dataTable = new System.Data.DataTable();
         dataTable.TableName = "tbl_BuildInformationType";
         System.Data.DataColumn dataColumn;
         dataColumn = dataTable.Columns.Add(NodeTypeColumnName, typeof(int));
         dataColumn.AllowDBNull = false;
         dataColumn.ReadOnly = true;
         dataColumn.Unique = true;
         // AUTONUMBER
         dataColumn.AutoIncrement = true;
         dataColumn = dataTable.Columns.Add(TypeNameColumnName, typeof(string));
         dataColumn.AllowDBNull = false;
         return dataTable;
      }
      /// <summary>
      /// Picks the DbType from the column name before delegating to the handle; any name other than
      /// the two columns throws ArgumentException.
      /// </summary>
      protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value) {
         switch (paramName) {
            case NodeTypeColumnName:
               return _db.AddParameter(cmd, paramName, DbType.Int32, value);
            case TypeNameColumnName:
               return _db.AddParameter(cmd, paramName, DbType.String, value);
            default:
               throw new ArgumentException(("Unknown parameter name (" + (paramName + ").")));
         }
      }
   }
}
