/*
 * Reads and writes the TreeNodes table over short-lived SqlConnections. Each one is opened from
 * the stored connection string and disposed when the call ends. One query walks a project's node
 * hierarchy with a recursive common table expression, and another selects rows using WHERE and
 * ORDER BY text supplied by the caller. Update pushes an edited DataTable back row by row through
 * a SqlCommandBuilder. Both read methods call FillSchema before Fill, so callers get key and
 * column constraints along with the data.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace PelteMex.Data.WorkItemDB
{
    public class TreeNodes
    {
        private string _connString;
        private string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security = SSPI";
        #region SQL
        private const string GetAllLayoutNodesRecursiveSQL = "WITH NodeAncestors AS " +
                    "(" +
                    "SELECT * " +
                    "FROM TreeNodes " +
                    "WHERE [Name] = @ProjectName and ParentId = 0 and fDeleted = 0" +
                    "\r\n" +
                    "\t\t\tUNION ALL " +
                    "\r\n" +
                    "\t\t\tSELECT N.* " +
                    "FROM TreeNodes as N " +
                    "JOIN NodeAncestors as NA " +
                    "ON NA.id = N.parentid and N.ParentId > 0 and N.fDeleted = 0" +
                    ") Select * from NodeAncestors order by ID"; 
        #endregion

        public TreeNodes(string ConnectionString)
        {
            _connString = ConnectionString;
        }

        /// <summary>
        /// whereSql and orderBySql are pasted in as raw SQL text, and null or empty leaves that
        /// clause out; for example, ("ID = 5", null) gives "SELECT * FROM [dbo].[TreeNodes] WHERE
        /// ID = 5".
        /// </summary>
        private string CreateSQLGetCommand(
            string whereSql, 
            string orderBySql)
        {
            string sql = "SELECT * FROM [dbo].[TreeNodes]";
            if (whereSql != null && whereSql.Length > 0)
            {
                sql = sql + " WHERE " + whereSql;
            }
            if (orderBySql != null && orderBySql.Length > 0)
            {
                sql = sql + " ORDER BY " + orderBySql;
            }

            return sql;
        }

        public DataTable GetNodeAncestorsByName(string Server, string ProjectName)
        {
            DataTable aTable = null;

            try
            {
                aTable = new DataTable("TreeNodes");

                using (SqlConnection aConn = new SqlConnection())
                {
                    aConn.ConnectionString = _connString;
                    aConn.Open();

                    string sql = GetAllLayoutNodesRecursiveSQL;
                    SqlDataAdapter adapter = new SqlDataAdapter(sql, aConn);
                    // A null project name is sent as an empty string rather than as DBNull.
                    adapter.SelectCommand.Parameters.AddWithValue("@ProjectName", ProjectName ?? "");
                    adapter.FillSchema(aTable, System.Data.SchemaType.Source);
                    adapter.Fill(aTable);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return aTable;
        }

        public System.Data.DataTable GetAsDataTable(
            string whereSql, 
            string orderBySql)
        {
            System.Data.DataTable dataTable = new DataTable("TreeNodes");
                        
            using (SqlConnection aConn = new SqlConnection())
            {
                aConn.ConnectionString = _connString;
                aConn.Open();

                string sql = CreateSQLGetCommand(whereSql, orderBySql);
                SqlDataAdapter adapter = new SqlDataAdapter(sql, aConn);
                adapter.FillSchema(dataTable, System.Data.SchemaType.Source);
                adapter.Fill(dataTable);
            }

            return dataTable;
        }

        /// <summary>
        /// For each row of dtTreeNodes, loads the stored row with the same ID, copies every
        /// remaining column value onto it and writes it back through a generated UPDATE, all on one
        /// connection. The caller's table is changed: its DeletedCacheStamp column is removed
        /// first, and Columns.Remove throws when that column is absent, so a second call on the
        /// same table throws.
        /// </summary>
        public void Update(string FileLocation, DataTable dtTreeNodes)
        {
            string whereSQL = null;
            string orderbySQL = null;

            //Save the modified dataTable


            using (SqlConnection aConn = new SqlConnection())
            {
                aConn.ConnectionString = _connString;
                aConn.Open();

                DataSet ds = new DataSet();
                string sql = null;
                SqlDataAdapter adapter = null;
                SqlCommandBuilder builder = null;

                dtTreeNodes.Columns.Remove("DeletedCacheStamp");
                for (int intRow = 0; intRow < dtTreeNodes.Rows.Count; intRow++)
                {
                    //Load Existing data from the db
                    whereSQL = "ID = @ID";
                    // Each row is fetched by ID into the same DataSet table.
                    sql = CreateSQLGetCommand(whereSQL, orderbySQL);
                    using (adapter = new SqlDataAdapter(sql, aConn))
                    {
                        adapter.SelectCommand.Parameters.AddWithValue("@ID", dtTreeNodes.Rows[intRow]["ID"]);
                        using (builder = new SqlCommandBuilder(adapter))
                        {
                            // Each Fill appends to the same DataSet table, which keeps the rows
                            // loaded in earlier iterations; making ID the primary key lets the
                            // stored row be found by its key.
                            adapter.Fill(ds, "TreeNodes");
                            DataTable dtTarget = ds.Tables["TreeNodes"];
                            dtTarget.PrimaryKey = new DataColumn[] { dtTarget.Columns["ID"] };
                            DataRow targetRow = StoredRow.Find(dtTarget, dtTreeNodes.Rows[intRow]);

                            //Update each column in the DataRow
                            for(int intCol = 0; intCol < dtTreeNodes.Columns.Count; intCol++)
                            {
                                string strColName = dtTreeNodes.Columns[intCol].ColumnName;
                                targetRow[strColName] = dtTreeNodes.Rows[intRow][strColName];

                            }
                            // SqlCommandBuilder derives the UPDATE from the SELECT text, which
                            // works because SELECT * returns the key column.
                            adapter.UpdateCommand = builder.GetUpdateCommand();
                            adapter.Update(ds, "TreeNodes");
                        }
                    }
                }
            }
        }
    }
}
