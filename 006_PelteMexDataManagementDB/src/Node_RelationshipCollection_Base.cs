using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// This class is the base class for any <see cref="Node_RelationshipCollection"/> implementation.
	/// It is not intended to be used directly and will be marked as abstract.
	/// It provides the basic CRUD operations: GetAll, Get, Find, Insert, 
	/// Delete, and Update (which is Save).
	/// </summary>
	public abstract class Node_RelationshipCollection_Base
	{
		/// <summary>
		/// Database column names as the stored procedures return them. MapRecords resolves ordinals
		/// with these, and some serve as captions.
		/// </summary>
		public const string IdColumnName = "id";
		public const string AncestorColumnName = "ancestor";
		public const string NodeLevelColumnName = "NodeLevel";
		public const string TransactionIDColumnName = "TransactionID";

		private TFSDB _db;

		/// <summary>
		/// Keeps the TFSDB given here; every command in this class is created through it.
		/// </summary>
		public Node_RelationshipCollection_Base(TFSDB db)
		{
			_db = db;
		}

		/// <summary>
		/// Gets the <see cref="TFSDB"/> that will be used for all data operations
		/// executed by this instance.
		/// </summary>
		protected TFSDB Database
		{
			get
			{
				return _db;
			}
		}

		/// <summary>
		/// Returns all instances of <see cref="Node_RelationshipRow"/> that exist in the mapped table.
		/// </summary>
		public virtual Node_RelationshipRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		/// <summary>
		/// Returns all instances of <see cref="Node_RelationshipRow"/> as a <see cref="DataTable"/>.
		/// </summary>
		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}


		/// <summary>
		/// Creates a <see cref="IDbCommand"/> for a GetAll execution.
		/// </summary>
		protected virtual IDbCommand CreateGetAllCommand()
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Node_Relationship_GetAll", true);
			return cmd;
		}



		/// <summary>
		/// Gets an instance of <see cref="Node_RelationshipRow"/> from the first row returned 
		/// from a dynamic Where clause.  
		/// </summary>
		public Node_RelationshipRow GetRow(string whereSql)
		{
			int pageCount = -1;
			// Asks for one row starting at index 0. Only the first match comes back, or null when
			// nothing matches.
			Node_RelationshipRow[] temp = GetAsArray(whereSql, null, 0, 1, ref pageCount);
			if (temp.Length > 0)
			{
				return temp[0];
			}
			else
			{
				return null;
			}
		}






		/// <summary>
		/// Gets all instances of <see cref="Node_RelationshipRow"/> using a dynamic, ad-hoc Where and
		/// OrderBy clauses.  Use this for complex sorts and filters.  For simple primary 
		/// key-based WHERE clauses, use the corresponding method provided for this.  For
		/// instance, the ProductsById method.  For simplified sorts, use the corresponding
		/// methods provided.
		/// </summary>
		/// <param name="whereSql">
		/// Dynamic SQL WHERE clause without the WHERE keyword.
		/// </param>
		/// <param name="orderBySql">
		/// Dynamic SQL ORDER BY clause without the ORDER BY keywords.
		/// </param>
		public Node_RelationshipRow[] GetAsArray(string whereSql, string orderBySql)
		{
			using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{	
				return MapRecords(reader);
			}
		}

		/// <summary>
		/// Gets all instances of <see cref="Node_RelationshipRow"/> using a dynamic, ad-hoc Where and
		/// OrderBy clause and returns only certain rows within the whole query.  Useful for
		/// building pageable lists.
		/// </summary>
		/// <param name="whereSql">
		/// Dynamic SQL WHERE clause without the WHERE keyword.
		/// </param>
		/// <param name="orderBySql">
		/// Dynamic SQL ORDER BY clause without the ORDER BY keywords.
		/// </param>
		/// <param name="startIndex">
		/// Zero-based inclusive beginning index of rows to return.
		/// </param>
		/// <param name="length">
		/// Number of rows to return beginning at startIndex.
		/// </param>
		/// <param name="totalRecordCount">
		/// Totol number of records that the query will return without paging.
		/// </param>
		public virtual Node_RelationshipRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The procedure pages on the server, so all rows the reader returns are mapped.
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using(IDataReader reader = _db.ExecuteReader(cmd))
			{
				Node_RelationshipRow[] rows = MapRecords(reader);
				// @rows is only filled in once the reader is closed, so it must be read after
				// Close.
				reader.Close(); // since it's an "out" param, we have to 
				//close it before accessing the out param
	
				SqlParameter outParam = (SqlParameter)cmd.Parameters["@rows"];
				totalRecordCount = (int)outParam.Value;
				
				return rows;
			}
		}


		/// <summary>
		/// Gets all instances of <see cref="Node_RelationshipRow"/> using a dynamic, ad-hoc Where and
		/// OrderBy clauses.  Use this for complex sorts and filters.  For simple primary 
		/// key-based WHERE clauses, use the corresponding method provided for this.  For
		/// instance, the ProductsById method.  For simplified sorts, use the corresponding
		/// methods provided.
		/// </summary>
		/// <param name="whereSql">
		/// Dynamic SQL WHERE clause without the WHERE keyword.
		/// </param>
		/// <param name="orderBySql">
		/// Dynamic SQL ORDER BY clause without the ORDER BY keywords.
		/// </param>
		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			using(IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader);
			}
		}


		/// <summary>
		/// Gets all instances of <see cref="Node_RelationshipRow"/> using a dynamic, ad-hoc Where and
		/// OrderBy clause and returns only certain rows within the whole query.  Useful for
		/// building pageable lists.
		/// </summary>
		/// <param name="whereSql">
		/// Dynamic SQL WHERE clause without the WHERE keyword.
		/// </param>
		/// <param name="orderBySql">
		/// Dynamic SQL ORDER BY clause without the ORDER BY keywords.
		/// </param>
		/// <param name="startIndex">
		/// Zero-based inclusive beginning index of rows to return.
		/// </param>
		/// <param name="length">
		/// Number of rows to return beginning at startIndex.
		/// </param>
		/// <param name="totalRecordCount">
		/// Totol number of records that the query will return without paging.
		/// </param>
		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			IDbCommand cmd = CreateGetCommand(whereSql, orderBySql, startIndex, length);
			using(IDataReader reader = _db.ExecuteReader(cmd))
			{
				DataTable dt = MapRecordsToDataTable(reader);
				reader.Close(); // since it's an "out" param, we have to 
				//close it before accessing the out param
	
				SqlParameter outParam = (SqlParameter)cmd.Parameters["@rows"];
				totalRecordCount = (int)outParam.Value;
				
				return dt;
			}
		}

		/// <summary>
		/// Creates a SQL string for running adhoc commands.
		/// </summary>
		/// <param name="whereSql"></param>
		/// <param name="orderBySql"></param>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Node_Relationship_GetAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			return cmd;
		}

		/// <summary>
		/// Creates a SQL string for running adhoc commands that result in paged data being returned.
		/// </summary>
		/// <param name="whereSql"></param>
		/// <param name="orderBySql"></param>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql, int startIndex, int length)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Node_Relationship_GetPageAdHoc", true);
			_db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
			_db.AddParameter(cmd, "orderby", DbType.AnsiString, orderBySql);
			// Converts the zero-based start to the one-based start the procedure takes. For
			// example, 10 is sent as 11.
			_db.AddParameter(cmd, "startIndex", DbType.Int32, startIndex + 1);
			_db.AddParameter(cmd, "length", DbType.Int32, length);
			// Starts as -1 and is overwritten by the procedure with the count of all matching
			// rows.
			IDbDataParameter parm = _db.AddParameter(cmd, "rows", DbType.Int32, -1);
			parm.Direction = ParameterDirection.InputOutput;

			return cmd;
		}



		#region Insert
	
		/// <summary>
		/// Inserts a <see cref="Node_RelationshipRow"/> object into the database.
		/// </summary>
		/// <param name="value">A <see cref="Node_RelationshipRow"/> object.</param>
		public virtual void Insert(Node_RelationshipRow value)
		{
			IDbCommand cmd = _db.CreateCommand("dbo._Node_Relationship_Insert", true);
			// Id is supplied by the caller rather than returned by the database, so the object is
			// not changed.
			AddParameter(cmd, "Id", value.Id);
			AddParameter(cmd, "Ancestor", value.Ancestor);
			AddParameter(cmd, NodeLevelColumnName, value.NodeLevel);
			AddParameter(cmd, TransactionIDColumnName, value.TransactionID);
			cmd.ExecuteNonQuery();
		}
		#endregion
		// DELETE Methods
        public int Delete(string whereSql)
        {
            // Returns the number of rows the procedure reports as deleted for this clause.
            return CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }

        protected virtual IDbCommand CreateDeleteCommand(string whereSql)
        {
            IDbCommand cmd = _db.CreateCommand("dbo._Node_Relationship_DeleteAdHoc", true);
            _db.AddParameter(cmd, "where", DbType.AnsiString, whereSql);
            return cmd;
        }


		/// <summary>
		/// Deletes all rows in the corresponding data table.
		/// </summary>
		public int DeleteAll()
		{
            // Removes every row without any filter and returns the affected count.
            return _db.CreateCommand("dbo._Node_Relationship_DeleteAll", true).ExecuteNonQuery();
		}
		
		#region Map Helpers
		
		/// <summary>
		/// Maps records of a <see cref="IDataReader"/> to <see cref="Node_RelationshipRow"/>
		/// objects.
		/// </summary>
		/// <param name="command">
		/// The <see cref="IDbCommand"/> that will execute the query.
		/// </param>
		/// <returns>One or more <see cref="Node_RelationshipRow"/> objects.</returns>
		protected Node_RelationshipRow[] MapRecords(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		protected Node_RelationshipRow[] MapRecords(IDataReader reader)
		{
			// -1 means no count is wanted, so reading stops at length and -1 comes back.
			int totalRecordCount = -1;
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// This function maps records contained in a <see cref="IDataReader"/>
		/// to <see cref="Node_RelationshipRow"/> objects.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="startIndex"></param>
		/// <param name="length"></param>
		/// <param name="totalRecordCount"></param>
		/// <returns></returns>
		protected virtual Node_RelationshipRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(0 > startIndex) {
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}

			if(0 > length) {
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			int IdColumn = reader.GetOrdinal(IdColumnName);
			int AncestorColumn = reader.GetOrdinal(AncestorColumnName);
			int NodeLevelColumn = reader.GetOrdinal(NodeLevelColumnName);
			int TransactionIDColumn = reader.GetOrdinal(TransactionIDColumnName);

			ArrayList recordList = new ArrayList();
			// Rows are kept while index is from 1 to length. For example, startIndex 1 and length
			// 2 keep the 2nd and 3rd rows read.
			int index = -startIndex;
			while(reader.Read()) 
			{
				index++;

				if(index > 0 && index <= length) 
				{
					Node_RelationshipRow mappedObject = new Node_RelationshipRow();
					recordList.Add(mappedObject);

					// GetGuid needs the id and ancestor columns to be GUID typed and non-null, or
					// it throws.
					mappedObject.Id = reader.GetGuid(IdColumn);
					mappedObject.Ancestor = reader.GetGuid(AncestorColumn);
					mappedObject.NodeLevel = Convert.ToInt32(reader.GetValue(NodeLevelColumn));
					mappedObject.TransactionID = Convert.ToInt32(reader.GetValue(TransactionIDColumn));

					if(index == length && totalRecordCount != 0) 
					{
						break;
					}
				}
			}

			// When the caller passed 0, every row was read and index + startIndex is the total.
			// For example, 4 rows with startIndex 1 give 4. Otherwise -1 comes back.
			totalRecordCount = (totalRecordCount == 0) ? index + startIndex : -1;

			return (Node_RelationshipRow[])recordList.ToArray(typeof(Node_RelationshipRow));
		}






		/// <summary>
		/// Maps records of a <see cref="IDataReader"/> to instances of
		/// <see cref="DataTable"/>.  Pipes the mapping process through <see cref="CreateDataTable"/>.
		/// </summary>
		/// <param name="command">
		/// The <see cref="IDbCommand"/> that will execute the query.
		/// </param>
		/// <returns>A <see cref="DataTable"/> object.</returns>
		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using(IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			int totalRecordCount = 0;
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		/// <summary>
		/// This function maps records contained in a <see cref="IDataReader"/>
		/// to rows in the <see cref="DataTable"/> provided by CreateDataTable().
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="startIndex"></param>
		/// <param name="length"></param>
		/// <param name="totalRecordCount"></param>
		/// <returns></returns>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(0 > startIndex) {
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			}

			if(0 > length) {
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			}

			// LoadDataRow fills columns by position, so the procedure must return Id, Ancestor,
			// NodeLevel and TransactionID in that order.
			int fieldCount = reader.FieldCount;
			int index = -startIndex;

			DataTable dt = CreateDataTable();
			// Constraint checks wait until EndLoadData, which may throw if a non-null column came
			// back null.
			dt.BeginLoadData();
			object[] values = new object[fieldCount];

			while(reader.Read()) 
			{
				index++;

				if(index > 0 && index <= length) 
				{
					reader.GetValues(values);
					dt.LoadDataRow(values, true);
					if(index == length && totalRecordCount != 0) 
					{
						break;
					}
				}
			}

			dt.EndLoadData();

			totalRecordCount = (totalRecordCount == 0) ? index + startIndex : -1;

			return dt;
		}
		
		/// <summary>
		/// Maps a .NET <see cref="DataRow"/> to a new <see cref="Node_RelationshipRow"/>.
		/// </summary>
		/// <param name="row">The <see cref="DataRow"/> containing the data to map.</param>
		protected virtual Node_RelationshipRow MapRow(DataRow row)
		{
            Node_RelationshipRow oMapped = new Node_RelationshipRow();

			DataTable dt = row.Table;
			DataColumn dc;
			
			// Columns are looked up by DataTable name. Null cells leave defaults such as
			// Guid.Empty, and the casts need exact types.
			dc = dt.Columns["Id"];
			if(!row.IsNull(dc))
				oMapped.Id = (System.Guid)row[dc];
			dc = dt.Columns["Ancestor"];
			if(!row.IsNull(dc))
				oMapped.Ancestor = (System.Guid)row[dc];
			dc = dt.Columns["NodeLevel"];
			if(!row.IsNull(dc))
				oMapped.NodeLevel = (int)row[dc];
			dc = dt.Columns["TransactionID"];
			if(!row.IsNull(dc))
				oMapped.TransactionID = (int)row[dc];

            return oMapped;
		}
		#endregion

		#region CreateDataTable
		/// <summary>
		/// Creates and returns a <see cref="DataTable"/> object that can be
		/// loaded with data from the corresponding DataStore table.  This method
		/// is used in the process of mapping data to a disconnected local
		/// object, such as one that will be sent through ADO.NET remoting.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable dt = new DataTable();

			dt.TableName = "Node_Relationship";
			DataColumn dc;

			// Id is not unique or auto-incrementing here; the caller supplies it on Insert.
			dc = dt.Columns.Add("Id", typeof(System.Guid));
			dc.Caption = IdColumnName;
			dc.AllowDBNull = false;
			dc = dt.Columns.Add("Ancestor", typeof(System.Guid));
			dc.Caption = AncestorColumnName;
			dc.AllowDBNull = false;
			dc = dt.Columns.Add("NodeLevel", typeof(int));
			dc.AllowDBNull = false;
			dc = dt.Columns.Add("TransactionID", typeof(int));
			dc.AllowDBNull = false;

			return dt;
		}
		#endregion	

		/// <summary>
		/// Adds a new input parameter to an <see cref="IDbCommand"/>.  The parameter type is
		/// inferred by the incoming <i>paramName</i> value.
		/// </summary>
		/// <param name="cmd">
		/// The <see cref="IDbCommand"/> to use.
		/// </param>
		/// <param name="paramName">
		/// The name of the column to which this parameter will be written.
		/// </param>
		/// <param name="value">
		/// The value to associate with this parameter.
		/// </param>
		/// <returns>
		/// A <see cref="IDbDataParameter"/> object.
		/// </returns>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			IDbDataParameter param;
			
			// Matching is case-sensitive, and any other name throws ArgumentException.
			switch(paramName) 
			{
				case "Id":
					param = _db.AddParameter(cmd, paramName, DbType.Guid, value);
					break;
				case "Ancestor":
					param = _db.AddParameter(cmd, paramName, DbType.Guid, value);
					break;
				case "NodeLevel":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				case "TransactionID":
					param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
					break;
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
			
			return param;
		}
	}
}
