using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace PelteMex.Data.WorkItemDB
{
    #region tbl_nodes class

    public class tbl_nodes
    {

       private string _connString;
       private string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security = SSPI";

       public tbl_nodes(string ConnectionString)
        {
            _connString = ConnectionString;

        }//end of ctor()



        private string CreateSQLGetCommand(string whereSql, string orderBySql)
        {
            string cmdText = @"SELECT * FROM [dbo].[tbl_nodes]";

            if (whereSql != null && 0 < whereSql.Length)
            {
                cmdText += " WHERE " + whereSql;
            }

            if (orderBySql != null && 0 < orderBySql.Length)
            {
                cmdText += " ORDER BY " + orderBySql;
            }

            return cmdText;
        }//end of CreateSQLGetCommand()

        /// <summary>
        /// Builds a table whose columns come from the database schema, then loads every row matched
        /// by whereSql and orderBySql. Both strings are pasted into the SQL text as they are, so
        /// callers must pass valid SQL fragments. The Server argument is not used; the connection
        /// string given to the constructor decides the target.
        /// </summary>
        public System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, string Server)
        {

            DataTable gui_dataTable = new DataTable("tbl_nodes");
            
            SqlConnection dtSchemaCn = new SqlConnection();
            dtSchemaCn.ConnectionString = _connString;

            // The adapter uses this already open connection. An adapter leaves a connection open
            // if it found it open, so the connection is closed here once the table is loaded.
            dtSchemaCn.Open();
            try
            {

            //get the data
            String Select = CreateSQLGetCommand(whereSql, orderBySql); 
            SqlDataAdapter dtAdapter = new SqlDataAdapter(Select, dtSchemaCn);

            //set databale schema
            dtAdapter.FillSchema(gui_dataTable, SchemaType.Source);
            dtAdapter.Fill(gui_dataTable);
            
            return gui_dataTable;
            }
            finally
            {
                dtSchemaCn.Close();
            }

        }//end of GetAsDataTable()

        /// <summary>
        /// Inserts in tbl_nodes tfs database all rows from the specified Datatable
        /// </summary>
        /// <param name="dttbl_security_acls">DataTable where are loaded the file objects node data </param>
         public void Insert(string Server, string FileLocation, DataTable dttbl_security_acls)
        {
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = _connString; 

            conn.Open();
            try
            {

            DataSet myDataSet = new DataSet();
            // Passing no filter and no order loads the whole table, so the row positions follow
            // whatever order the server returns.
            String Select = CreateSQLGetCommand(null, null); 
            SqlDataAdapter myAdapter = new SqlDataAdapter(Select, conn);
            // The builder generates its commands from the SELECT text of the adapter. That text
            // reads a single table, which the builder needs to do this.
            SqlCommandBuilder cmdBldr = new SqlCommandBuilder(myAdapter);

            myAdapter.Fill(myDataSet, "tbl_nodes");

            for (int i_rec = 0; i_rec <  dttbl_security_acls.Rows.Count ; i_rec++)
            {
                DataRow newRow = myDataSet.Tables["tbl_nodes"].NewRow();
                for (int i_fld = 0; i_fld < dttbl_security_acls.Columns.Count; i_fld++)
                {
                    String   strFldName = dttbl_security_acls.Columns[i_fld].ColumnName;
                    
                    // Each source row is copied into a new row of the loaded table.
                    // Every source column name must also exist in tbl_nodes.
                    newRow[strFldName]  = dttbl_security_acls.Rows[i_rec][strFldName];

                }//end tables columns loop
                myDataSet.Tables["tbl_nodes"].Rows.Add(newRow);
          
            }//end tbl records(rows) loop

            // The adapter sends rows in the Added state through InsertCommand. The copied rows
            // are in that state, so the command set here is the one that runs for them.
            myAdapter.InsertCommand = cmdBldr.GetInsertCommand();

            myAdapter.Update(myDataSet, "tbl_nodes");
            }
            finally
            {
                conn.Close();
            }

        }//end Insert()

        /// <summary>
        /// Update in tbl_nodes tfs database all  rows from the specified Datatable
        /// </summary>
        /// <param name="dttbl_security_acls">DataTable where are loaded the file objects node data </param>
        public void Update(string Server, string FileLocation, DataTable dttbl_security_acls, String whereSql, String orderBySql)
        {
            SqlConnection conn = new SqlConnection();

            conn.ConnectionString = _connString;
            conn.Open();
            try
            {

            DataSet myDataSet = new DataSet();
            String Select = CreateSQLGetCommand(whereSql, orderBySql); 
            SqlDataAdapter myAdapter = new SqlDataAdapter(Select, conn);
            SqlCommandBuilder cmdBldr = new SqlCommandBuilder(myAdapter);

            myAdapter.Fill(myDataSet, "tbl_nodes");
            DataTable dtTarget = myDataSet.Tables["tbl_nodes"];
            dtTarget.PrimaryKey = new DataColumn[] { dtTarget.Columns["id"] };

            for (int i_rec = 0; i_rec < dttbl_security_acls.Rows.Count; i_rec++)
            {
                // A refill runs before each row is copied. Rows with keys already in the table are
                // refreshed rather than added, so the positions stay the same.
                myAdapter.Fill(myDataSet, "tbl_nodes");
                DataRow targetRow = StoredRow.Find(dtTarget, dttbl_security_acls.Rows[i_rec]);

                for (int i_fld = 0; i_fld < dttbl_security_acls.Columns.Count; i_fld++)
                {
                    String strFldName = dttbl_security_acls.Columns[i_fld].ColumnName;

                    targetRow[strFldName] = dttbl_security_acls.Rows[i_rec][strFldName];

                }//end tables columns loop

                myAdapter.UpdateCommand = cmdBldr.GetUpdateCommand();

                // Rows are sent once per loop pass, so rows changed earlier have already been
                // written before the next row is copied.
                myAdapter.Update(myDataSet, "tbl_nodes");

            }//end tbl records(rows) loop
            }
            finally
            {
                conn.Close();
            }



         }//end Update()


    }//end of class

    #endregion /* end tbl_nodes class*/

}//end of NS PelteMex.Data.WorkItemDB


namespace PelteMex.Data.WorkItemDB
{
    /// <summary>
    /// Base class that abstract the data/record from the base table RuleUsage.
    /// </summary>
    public abstract class RuleUsagesRow_Base
    {
        private int _ruleID;
        private bool _fGrantRead;
        private bool _fDenyRead;
        private bool _fGrantWrite;
        private bool _fSuggestion;
        private bool _fDefault;
        private bool _fDenyWrite;
        private bool _fGrantAdmin;
        private bool _fDenyAdmin;
        private bool _fHelptext;
        private bool _fTrackScope;
        private bool _fGrantDeny;
        private bool _fPersonDeletedInAD;
        private bool _fDeleted;
        private byte[] _physicalCachestamp;
        private byte[] _cachestamp;



        public RuleUsagesRow_Base()
        {
        }


        public int RuleID
        {
            get { return _ruleID; }
            set { _ruleID = value; }
        }

        public bool FGrantRead
        {
            get { return _fGrantRead; }
            set { _fGrantRead = value; }
        }

        public bool FDenyRead
        {
            get { return _fDenyRead; }
            set { _fDenyRead = value; }
        }

        public bool FGrantWrite
        {
            get { return _fGrantWrite; }
            set { _fGrantWrite = value; }
        }

        public bool FSuggestion
        {
            get { return _fSuggestion; }
            set { _fSuggestion = value; }
        }

        public bool FDefault
        {
            get { return _fDefault; }
            set { _fDefault = value; }
        }

        public bool FDenyWrite
        {
            get { return _fDenyWrite; }
            set { _fDenyWrite = value; }
        }

        public bool FGrantAdmin
        {
            get { return _fGrantAdmin; }
            set { _fGrantAdmin = value; }
        }

        public bool FDenyAdmin
        {
            get { return _fDenyAdmin; }
            set { _fDenyAdmin = value; }
        }

        public bool FHelptext
        {
            get { return _fHelptext; }
            set { _fHelptext = value; }
        }

        public bool FTrackScope
        {
            get { return _fTrackScope; }
            set { _fTrackScope = value; }
        }

        public bool FGrantDeny
        {
            get { return _fGrantDeny; }
            set { _fGrantDeny = value; }
        }

        public bool FPersonDeletedInAD
        {
            get { return _fPersonDeletedInAD; }
            set { _fPersonDeletedInAD = value; }
        }

        public bool FDeleted
        {
            get { return _fDeleted; }
            set { _fDeleted = value; }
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

        /// <summary>
        /// Logs the values of this object to a string. Useful for debugging.
        /// </summary>
        /// <returns>All of the values of this object in a string.</returns>
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(GetType().Name);
            stringBuilder.Append(':');
            stringBuilder.Append("  RuleID=");
            stringBuilder.Append(RuleID);
            stringBuilder.Append("  FGrantRead=");
            stringBuilder.Append(FGrantRead);
            stringBuilder.Append("  FDenyRead=");
            stringBuilder.Append(FDenyRead);
            stringBuilder.Append("  FGrantWrite=");
            stringBuilder.Append(FGrantWrite);
            stringBuilder.Append("  FSuggestion=");
            stringBuilder.Append(FSuggestion);
            stringBuilder.Append("  FDefault=");
            stringBuilder.Append(FDefault);
            stringBuilder.Append("  FDenyWrite=");
            stringBuilder.Append(FDenyWrite);
            stringBuilder.Append("  FGrantAdmin=");
            stringBuilder.Append(FGrantAdmin);
            stringBuilder.Append("  FDenyAdmin=");
            stringBuilder.Append(FDenyAdmin);
            stringBuilder.Append("  FHelptext=");
            stringBuilder.Append(FHelptext);
            stringBuilder.Append("  FTrackScope=");
            stringBuilder.Append(FTrackScope);
            stringBuilder.Append("  FGrantDeny=");
            stringBuilder.Append(FGrantDeny);
            stringBuilder.Append("  FPersonDeletedInAD=");
            stringBuilder.Append(FPersonDeletedInAD);
            stringBuilder.Append("  FDeleted=");
            stringBuilder.Append(FDeleted);
                        
            return stringBuilder.ToString();
        }
    } // end of class RuleUsagesRow_Base

} // end of namespace PelteMex.Data.WorkItemDB
