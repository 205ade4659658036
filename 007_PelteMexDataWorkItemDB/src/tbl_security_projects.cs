/*
 * Reads, appends and rewrites rows of the tbl_security_projects table over a connection string
 * given to the constructor. Each public method opens its own connection and builds its SELECT with
 * CreateSQLGetCommand. GetAsDataTable returns the selected rows with their source schema. Insert
 * loads the whole table, appends a new row for each incoming row and saves through a
 * SqlCommandBuilder. Update loads the selected rows keyed on pid, overwrites each row matched
 * through StoredRow.Find and saves the changes.
 */
using System.Data;
using System.Data.SqlClient;

namespace PelteMex.Data.WorkItemDB
{
    public class tbl_security_projects
    {
        private string _connString;
        private string DFLT_CONN_STR = "Server={0};" + "Database={1};" +
                "Integrated Security = SSPI";

        public tbl_security_projects(string ConnectionString)
        {
            // Every method opens its connection with this string as given.
            _connString = ConnectionString;
        }

        //The Below Function will Get the SQL to run for for GetasData Table
        private string CreateSQLGetCommand(string whereSql, string orderBySql)
        {
            string commandText = "SELECT * FROM [dbo].[tbl_security_projects]";

            // WHERE and ORDER BY are added only for non-null, non-empty fragments; the text is
            // inserted as given.
            if ((whereSql != null) && (whereSql.Length > 0))
                commandText += " WHERE " + whereSql;

            if ((orderBySql != null) && (orderBySql.Length > 0))
                commandText += " ORDER BY " + orderBySql;

            return (commandText);
        }

        public DataTable GetAsDataTable(string whereSql, string orderBySql, string Server)
        {
            DataTable ResultDataTable = new DataTable("tbl_security_projects");
            using (SqlConnection SQLCon = new SqlConnection())
            {
                SQLCon.ConnectionString = _connString;
                SQLCon.Open();

                string strsql = CreateSQLGetCommand(whereSql, orderBySql);
                SqlDataAdapter SQLDA = new SqlDataAdapter(strsql, SQLCon);
                // Schema is filled before data so the result carries the source's column types and
                // key.
                SQLDA.FillSchema(ResultDataTable, SchemaType.Source);
                SQLDA.Fill(ResultDataTable);
            }
            return ResultDataTable;
        }

        //The Below function is to insert
        public void Insert(string Server, string FileLocation, DataTable dttbl_security_projects)
        {
            using (SqlConnection SQLCon = new SqlConnection())
            {
                SQLCon.ConnectionString = _connString;
                SQLCon.Open();

                DataSet DSInsert = new DataSet();
                string strsql = CreateSQLGetCommand(null, null);
                SqlDataAdapter SQLDAUpdate = new SqlDataAdapter(strsql, SQLCon);
                SqlCommandBuilder SQLcb = new SqlCommandBuilder(SQLDAUpdate);

                // Filling first gives the DataSet table the source columns, so NewRow below has
                // every column to copy into.
                SQLDAUpdate.Fill(DSInsert, "tbl_security_projects");


                for (int icnt = 0; icnt < dttbl_security_projects.Rows.Count; icnt++)
                {
                    DataRow NewRow = DSInsert.Tables["tbl_security_projects"].NewRow();
                    for (int jcnt = 0; jcnt < dttbl_security_projects.Columns.Count; jcnt++)
                    {
                        string ColName = dttbl_security_projects.Columns[jcnt].ColumnName;
                        // Columns are copied by name, so each incoming column must also exist in
                        // the target table.
                        NewRow[ColName] = dttbl_security_projects.Rows[icnt][ColName];
                    }
                    // Rows added this way are in the Added state, which is what makes the adapter
                    // send them as inserts.
                    DSInsert.Tables["tbl_security_projects"].Rows.Add(NewRow);
                }

                SQLDAUpdate.UpdateCommand = SQLcb.GetInsertCommand();
                SQLDAUpdate.Update(DSInsert, "tbl_security_projects");
            }

        }

        //Below Function is to Update the condition for the whereSQL and the orderbysql will be passed as parameters
        public void Update(string Server, string FileLocation, DataTable dttbl_security_projects, string whereSql, string orderBySql)
        {
            using (SqlConnection SQLCon = new SqlConnection())
            {

                SQLCon.ConnectionString = _connString;

                SQLCon.Open();

                DataSet DSUpdate = new DataSet();

                string strsql = CreateSQLGetCommand(whereSql, orderBySql);

                SqlDataAdapter SQLDAUpdate = new SqlDataAdapter(strsql, SQLCon);

                SqlCommandBuilder SQLcb = new SqlCommandBuilder(SQLDAUpdate);

                SQLDAUpdate.Fill(DSUpdate, "tbl_security_projects");
                DataTable dtTarget = DSUpdate.Tables["tbl_security_projects"];
                // Keying dtTarget on pid lets its rows be located by pid when incoming rows are
                // matched.
                dtTarget.PrimaryKey = new DataColumn[] { dtTarget.Columns["pid"] };

                for (int iCnt = 0; iCnt < dttbl_security_projects.Rows.Count; iCnt++)
                {
                    DataRow targetRow = StoredRow.Find(dtTarget, dttbl_security_projects.Rows[iCnt]);
                    for (int jCnt = 0; jCnt < dttbl_security_projects.Columns.Count; jCnt++)
                    {
                        string ColName = dttbl_security_projects.Columns[jCnt].ColumnName;
                        // Changing a loaded row marks it Modified, so the Update call below writes
                        // it back with the builder's UPDATE command.
                        targetRow[ColName] = dttbl_security_projects.Rows[iCnt][ColName];
                    }

                    SQLDAUpdate.UpdateCommand = SQLcb.GetUpdateCommand();
                    SQLDAUpdate.Update(DSUpdate, "tbl_security_projects");
                }
            }
        }
    }
}
