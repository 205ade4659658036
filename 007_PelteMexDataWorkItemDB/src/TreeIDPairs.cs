/*
 * Reads and writes the TreeIDPairs table over a plain SqlClient connection built from the string
 * given to the constructor. Reads build a SELECT with optional WHERE and ORDER BY text, and Insert
 * reuses that SELECT so a SqlCommandBuilder can derive the INSERT statement.
 */
using System.Data;
using System.Data.SqlClient;

namespace PelteMex.Data.WorkItemDB
{
    public class TreeIDPairs
    {
        private string _connString;
        private string DFLT_CONN_STR = @"Server={0};Database={1};Integrated Security = SSPI";
        public TreeIDPairs(string ConnectionString)
        {
            _connString = ConnectionString;
        }

        /// <summary>
        /// Null or empty whereSql or orderBySql leaves that clause off, so passing both as null
        /// selects every row.
        /// </summary>
        private string CreateSQLGetCommand(string whereSql, string orderBySql)
        {
            string sql = "SELECT * FROM [dbo].[TreeIDPairs]";

            if (whereSql != null && 0 < whereSql.Length)
                sql += " WHERE " + whereSql;

            if (orderBySql != null && 0 < orderBySql.Length)
                sql += " ORDER BY " + orderBySql;

            return sql;
        }
        public virtual System.Data.DataTable GetAsDataTable(string whereSql, string orderBySql, string Server)
        {
            DataTable dt = new DataTable("TreeIDPairs");

            using (SqlConnection conn = new SqlConnection())
            {

            conn.ConnectionString = _connString;
            conn.Open();
            string sqlCmd = CreateSQLGetCommand(whereSql, orderBySql);
            SqlDataAdapter adap = new SqlDataAdapter(sqlCmd, conn);
            // FillSchema runs before Fill so the table takes column types and key information from
            // the source, not just from the returned values.
            adap.FillSchema(dt, SchemaType.Source);
            adap.Fill(dt);
            }
            return dt;
        }

        public void Insert(string Server, string FileLocation, DataTable dtTreeIDPairs)
        {
            string whereSql = null;
            string orderBySql = null;

            using (SqlConnection conn = new SqlConnection())
            {

            conn.ConnectionString = _connString;
            conn.Open();

            DataSet masterDS = new DataSet();
            
            // Both arguments are null, so the whole table is loaded into masterDS before any rows
            // are added; an empty input table still performs this read.
            string sqlCmd = CreateSQLGetCommand(whereSql, orderBySql);

            SqlDataAdapter adap = new SqlDataAdapter(sqlCmd, conn);
            SqlCommandBuilder cmdBuilder = new SqlCommandBuilder(adap);
            adap.Fill(masterDS, "TreeIDPairs");

            // Input row N is copied into a new row by column name. Every input column name must
            // exist in the table, or indexing throws.
            for (int rowcnt = 0; rowcnt < dtTreeIDPairs.Rows.Count; rowcnt++)
            {
                DataRow newRow = masterDS.Tables["TreeIDPairs"].NewRow();
                for (int colcnt = 0; colcnt < dtTreeIDPairs.Columns.Count; colcnt++)
                {
                    string currColName = dtTreeIDPairs.Columns[colcnt].ColumnName;
                    newRow[currColName] = dtTreeIDPairs.Rows[rowcnt][currColName];
                }
                masterDS.Tables["TreeIDPairs"].Rows.Add(newRow);
                adap.InsertCommand = cmdBuilder.GetInsertCommand();
                // Update runs once per added row; rows sent by earlier calls are no longer
                // pending, so each call sends just the newest row.
                adap.Update(masterDS, "TreeIDPairs");

            }
            }
        }

    }



}
