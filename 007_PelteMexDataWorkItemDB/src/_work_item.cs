/*
 * Reads and writes rows of the WorkItemsAre table in SQL Server through ADO.NET, and declares
 * serializable classes that hold the column values of three other tables. WorkItemsAre keeps the
 * connection string passed to its constructor. Each query method opens its own connection, builds
 * its SELECT through CreateSQLGetCommand, fills a new DataTable and returns it after the
 * connection is disposed. Update loads the stored row for one ID, copies each incoming row onto it
 * column by column, and lets a SqlCommandBuilder produce the UPDATE that writes it back. The row
 * classes are property bags whose ToString prints the runtime type name followed by name=value
 * pairs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace PelteMex.Data.WorkItemDB
{

	/***
	 * The WorkItems Data Access Component.
	 *	
	 */        

    /// <summary>
    /// Main class for accessing WorkItems data in TFS WorkItemTracking.
    /// </summary>
    public class WorkItemsAre
    {
        //***************************
        // Class Variables
        //***************************
        private const string DFLT_RMTCONN_STR = "Server={0};Database={1};uid={2};pwd={3}";
        /// <summary>
        /// Set once by the constructor and used to open every connection. It is not checked here,
        /// so a null or malformed value only fails when Open is first called.
        /// </summary>
        private string _connString;
        /// <summary>
        /// Composite format string: {0} takes the server name and {1} the database name, for a
        /// Windows-authenticated connection.
        /// </summary>
        private string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security = SSPI";

        public WorkItemsAre(string ConnectionString)
        {
            _connString = ConnectionString;
        }

        /// <summary>
        /// Appends each clause only when its fragment is non-null and non-empty, so (null, null)
        /// returns the bare SELECT of every row. ("[ID]=5", "[ID]") returns SELECT * FROM
        /// [dbo].[WorkItemsAre] WHERE [ID]=5 ORDER BY [ID]. Fragments are inserted verbatim, so
        /// they must already be valid SQL.
        /// </summary>
        protected string CreateSQLGetCommand(string whereSql, string orderBySql)
        {
            string sql = "SELECT * FROM [dbo].[WorkItemsAre]";
            if (whereSql != null && 0 < whereSql.Length)
            {
                sql += " WHERE " + whereSql;
            }
            if (orderBySql != null && 0 < orderBySql.Length)
            {
                sql += " ORDER BY " + orderBySql;
            }
            return sql;
        }


        /// <summary>
        /// Gets the row with the given ID.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetResultByPrimaryKey(int id, string Server)
        {
            DataTable dt = new DataTable("WorkItemsAre");
            using (SqlConnection conn = new SqlConnection())
            {
                conn.ConnectionString = _connString;
                // Opening inside the using block means the connection is disposed even if
                // FillSchema or Fill throws.
                conn.Open();
                string strWhere = "[ID]=" + id;
                string sql = CreateSQLGetCommand(strWhere, null);
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);
                // Loads column types and the source primary key before the data, so the returned
                // table carries the key and constraints of the table it came from.
                adapter.FillSchema(dt, SchemaType.Source);
                adapter.Fill(dt);
            }
            return dt;
        }
        /// <summary>
        /// Unlike GetResultByPrimaryKey it skips FillSchema, so the table gets no primary key or
        /// source constraints. Being virtual, it can be overridden to change how rows are fetched.
        /// </summary>
        public virtual DataTable GetAsDataTable(string whereSql, string orderBySql)
        {
            DataTable dt = new DataTable("WorkItemsAre");
            using (SqlConnection conn = new SqlConnection())
            {
                conn.ConnectionString = _connString;
                conn.Open();
                string sql = CreateSQLGetCommand(whereSql, orderBySql);
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);
                adapter.Fill(dt);
            }
            return dt;
        }
        /// <summary>
        /// Writes the given rows back to the table.
        /// </summary>
        /// <param name="ID"></param>
        public void Update(string Server, string FileLocation, DataTable dtWorkItemsAre, int ID)
        {
            SqlConnection configConn = null;
            try
            {
                configConn = new SqlConnection(string.Format(DFLT_CONN_STR, Server, "TfsWorkItemTracking"));
                configConn.ConnectionString = _connString;
                configConn.Open();
                DataSet myDataSet = new DataSet();
                // Only the stored rows with this ID are loaded, so they are the only rows the loop
                // can change.
                SqlDataAdapter myDataAdapter = new SqlDataAdapter("select * from WorkItemsAre where ID=" + ID, configConn);

                // The builder derives INSERT, UPDATE and DELETE text from this adapter's SELECT.
                // That SELECT must return a key column for the UPDATE to be generated.
                SqlCommandBuilder myCommandBuilder = new SqlCommandBuilder(myDataAdapter);
                myDataAdapter.Fill(myDataSet, "WorkItemsAre");
                DataTable dtTarget = myDataSet.Tables["WorkItemsAre"];
                // Declares ID as the key of the loaded table; the per-row lookup below runs
                // against this table.
                dtTarget.PrimaryKey = new DataColumn[] { dtTarget.Columns["ID"] };
                int i, j;
                for (i = 0; i < dtWorkItemsAre.Rows.Count; i++)
                {
                    // The row returned here is written in place, which marks it Modified in the
                    // DataSet.
                    DataRow targetRow = StoredRow.Find(dtTarget, dtWorkItemsAre.Rows[i]);
                    for (j = 0; j < dtWorkItemsAre.Columns.Count; j++)
                    {
                        string strColName = dtWorkItemsAre.Columns[j].ColumnName;
                        // Copies by column name rather than by position, so the incoming table may
                        // order its columns differently from the stored one.
                        targetRow[strColName] = dtWorkItemsAre.Rows[i][strColName];
                    }
                    myDataAdapter.UpdateCommand = myCommandBuilder.GetUpdateCommand();
                    // Sends only rows in the Modified state and then accepts them, so each pass
                    // writes just the changes made since the previous pass. With two incoming rows
                    // for ID 7, the second pass overwrites the first with the second row's values.
                    myDataAdapter.Update(myDataSet, "WorkItemsAre");
                }
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace; the finally block below still runs
                // first.
                throw;
            }
            finally
            {
                // Stays null if the SqlConnection constructor threw, so only a connection that was
                // actually created is closed.
                if (configConn != null)
                    configConn.Close();
            }
        }  
    }
	
	/// <summary>
	/// Abstract serializable holder for one row's eleven values. Until they are set, the dates are
	/// DateTime.MinValue, the numbers 0 and the strings null.
	/// </summary>
	[Serializable]
	public abstract class WorkItemFilesRow_Base
	{
		private DateTime _removedDate;
		private DateTime _addedDate;
		private int _fldID;
		private int _id;
		private string _filePath;
		private string _originalName;
		private int _extID;
		private string _comment;
		private DateTime _creationDate;
		private DateTime _lastWriteDate;
		private int _length;
		
		public WorkItemFilesRow_Base()
		{
		}
		
		public DateTime RemovedDate
		{
			get { return _removedDate; }
			set { _removedDate = value; }
		}

		public DateTime AddedDate
		{
			get { return _addedDate; }
			set { _addedDate = value; }
		}

		public int FldID
		{
			get { return _fldID; }
			set { _fldID = value; }
		}

		public int ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public string FilePath
		{
			get { return _filePath; }
			set { _filePath = value; }
		}

		public string OriginalName
		{
			get { return _originalName; }
			set { _originalName = value; }
		}

		public int ExtID
		{
			get { return _extID; }
			set { _extID = value; }
		}

		public string Comment
		{
			get { return _comment; }
			set { _comment = value; }
		}

		public DateTime CreationDate
		{
			get { return _creationDate; }
			set { _creationDate = value; }
		}

		public DateTime LastWriteDate
		{
			get { return _lastWriteDate; }
			set { _lastWriteDate = value; }
		}

		public int Length
		{
			get { return _length; }
			set { _length = value; }
		}

		public override string ToString()
		{
			// Starts with the runtime type name, so a subclass prints its own name rather than the
			// base name.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(this.GetType().Name);
			sb.Append(':');
			                  
			sb.Append("  RemovedDate=");
			// DateTime values are formatted with the current culture. A null string such as
			// FilePath appends nothing after its label.
			sb.Append(this.RemovedDate);
			sb.Append("  AddedDate=");
			sb.Append(this.AddedDate);
			sb.Append("  FldID=");
			sb.Append(this.FldID);
			sb.Append("  ID=");
			sb.Append(this.ID);
			sb.Append("  FilePath=");
			sb.Append(this.FilePath);
			sb.Append("  OriginalName=");
			sb.Append(this.OriginalName);
			sb.Append("  ExtID=");
			sb.Append(this.ExtID);
			sb.Append("  Comment=");
			sb.Append(this.Comment);
			sb.Append("  CreationDate=");
			sb.Append(this.CreationDate);
			sb.Append("  LastWriteDate=");
			sb.Append(this.LastWriteDate);
			sb.Append("  Length=");
			sb.Append(this.Length);
			return sb.ToString();
		}
	} // End of WorkItemFilesRow_Base
	
	/// <summary>
	/// Abstract serializable holder for eight values, three of them byte arrays.
	/// </summary>
	[Serializable]
	public abstract class TreePropertiesRow_Base
	{
		private int _propID;
		private int _areaID;
		private string _name;
		private string _value;
		private bool _fDeleted;
		private byte[] _physicalCachestamp;
		private byte[] _cachestamp;
		private byte[] _deletedCachestamp;
		
		public TreePropertiesRow_Base()
		{
		}
		
		public int PropID
		{
			get { return _propID; }
			set { _propID = value; }
		}

		public int AreaID
		{
			get { return _areaID; }
			set { _areaID = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public bool FDeleted
		{
			get { return _fDeleted; }
			set { _fDeleted = value; }
		}

		/// <summary>
		/// The setter stores the caller's array reference and the getter returns the same
		/// reference, so later changes to that array are seen through this property. The same holds
		/// for the other byte-array properties.
		/// </summary>
		public byte[] PhysicalCachestamp
		{
			get { return _physicalCachestamp; }
			set { _physicalCachestamp = value; }
		}

		public byte[] Cachestamp
		{
			get { return _cachestamp; }
			set { _cachestamp = value; }
		}

		public byte[] DeletedCachestamp
		{
			get { return _deletedCachestamp; }
			set { _deletedCachestamp = value; }
		}

		/// <summary>
		/// Prints only the five scalar values; the three byte-array stamps are left out.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(this.GetType().Name);
			sb.Append(':');
			                  
			sb.Append("  PropID=");
			sb.Append(this.PropID);
			sb.Append("  AreaID=");
			sb.Append(this.AreaID);
			sb.Append("  Name=");
			sb.Append(this.Name);
			sb.Append("  Value=");
			sb.Append(this.Value);
			sb.Append("  FDeleted=");
			sb.Append(this.FDeleted);
			return sb.ToString();
		}
	} // End of TreePropertiesRow_Base
	
	/// <summary>
	/// Concrete serializable type that adds nothing to its base class.
	/// </summary>
	[Serializable]
	public class TreePropertiesRow : TreePropertiesRow_Base
	{
		public TreePropertiesRow():base()
		{
		}
	} // End of TreePropertiesRow
	
	/// <summary>
	/// Abstract serializable holder for twelve values. ID starts as Guid.Empty until it is
	/// assigned.
	/// </summary>
	[Serializable]
	public abstract class StoredQueriesRow_Base
	{
		private Guid _id;
		private int _projectID;
		private string _queryName;
		private bool _fPublic;
		private string _owner;
		private string _queryText;
		private string _description;
		private DateTime _createTime;
		private DateTime _lastWriteTime;
		private byte[] _physicalCachestamp;
		private byte[] _cachestamp;
		private bool _fDeleted;
		
		public StoredQueriesRow_Base()
		{
		}
		
		public Guid ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public int ProjectID
		{
			get { return _projectID; }
			set { _projectID = value; }
		}

		public string QueryName
		{
			get { return _queryName; }
			set { _queryName = value; }
		}

		public bool FPublic
		{
			get { return _fPublic; }
			set { _fPublic = value; }
		}

		public string Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		public string QueryText
		{
			get { return _queryText; }
			set { _queryText = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public DateTime CreateTime
		{
			get { return _createTime; }
			set { _createTime = value; }
		}

		public DateTime LastWriteTime
		{
			get { return _lastWriteTime; }
			set { _lastWriteTime = value; }
		}

		public byte[] PhysicalCachestamp
		{
			get { return _physicalCachestamp; }
			set { _physicalCachestamp = value; }
		}

		public byte[] Cachestamp
		{
			get { return _cachestamp; }
			set { _cachestamp = value; }
		}

		public bool FDeleted
		{
			get { return _fDeleted; }
			set { _fDeleted = value; }
		}

		/// <summary>
		/// Prints every value except the two byte-array stamps.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(this.GetType().Name);
			sb.Append(':');
			                  
			sb.Append("  ID=");
			sb.Append(this.ID);
			sb.Append("  ProjectID=");
			sb.Append(this.ProjectID);
			sb.Append("  QueryName=");
			sb.Append(this.QueryName);
			sb.Append("  FPublic=");
			sb.Append(this.FPublic);
			sb.Append("  Owner=");
			sb.Append(this.Owner);
			sb.Append("  QueryText=");
			sb.Append(this.QueryText);
			sb.Append("  Description=");
			sb.Append(this.Description);
			sb.Append("  CreateTime=");
			sb.Append(this.CreateTime);
			sb.Append("  LastWriteTime=");
			sb.Append(this.LastWriteTime);
			sb.Append("  FDeleted=");
			sb.Append(this.FDeleted);
			return sb.ToString();
		}
	} // End of StoredQueriesRow_Base
	
	/// <summary>
	/// Concrete serializable type that adds nothing to its base class.
	/// </summary>
	[Serializable]
	public class StoredQueriesRow : StoredQueriesRow_Base
	{
		public StoredQueriesRow():base()
		{
		}
	} // End of StoredQueriesRow
} // End of namespace
