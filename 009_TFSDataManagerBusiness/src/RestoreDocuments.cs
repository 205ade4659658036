/*
 * Reads a backup transaction's saved details from the Transactions table, and restores a backed-up
 * document to a target project's document library. GetDocumentsDetails connects with integrated
 * security to the TFSManagement database on the data tier found for this machine.
 * RestoreDocumentFiles looks up the target project and compares the target server with this
 * machine's name to choose the local or the remote restore. It turns any exception into false.
 */
using System;
using PelteMex.TFS.Management;
using static PelteMex.TFS.Management.Utility;
using System.Data.SqlClient;
using System.Data;

namespace TFSDataManager.Business
{
    public class RestoreDocuments
    {
        #region SQL Constants

        /// <summary>
        /// Format slots: {0} takes the SQL server name and {1} the database name.
        /// </summary>
        private const string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security=SSPI";
        private const string DFLT_RMTCONN_STR = "Server={0};Database={1};uid={2};pwd={3}";

        #endregion
        ServiceProvider sp;

        /// <summary>
        /// This method to get transaction detail for restore documents
        /// </summary>
        /// <param name="TransactionID"></param>
        /// <returns></returns>
        public string[] GetDocumentsDetails(int TransactionID)
        {
            sp = new ServiceProvider();

            // The three slots hold ProjectDetails, BackupsetName and Remark, in that order. If no
            // row matches the ID, all three stay null.
            string[] Details = new string[3];
            using (SqlConnection conn = new SqlConnection())
            {
                string SqlServerName = sp.GetTFSDataTierName(System.Environment.MachineName);
                conn.ConnectionString = String.Format(DFLT_CONN_STR, SqlServerName, "TFSManagement");
                if (conn.State != ConnectionState.Open) conn.Open();
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "Select ProjectDetails,BackupsetName,Remark From Transactions where ID =" + TransactionID;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // If more than one row matched, the values from the last row read are
                        // returned.
                        while (dr.Read())
                        {
                            Details[0] = dr["ProjectDetails"].ToString();
                            Details[1] = dr["BackupsetName"].ToString();
                            Details[2] = dr["Remark"].ToString();
                        }
                    }
                }
            }

            return Details;
        }




        /// <summary>
        /// This method to Restore the list of documents to the destination project
        /// </summary>
        /// <param name="ServerName"></param>
        /// <param name="TarProjectName"></param>
        /// <param name="Remark"></param>
        /// <param name="TransactionID"></param>
        /// <returns></returns>
        public bool RestoreDocumentFiles(string ServerName, string TargetServer, string TarProjectName, string Remark, string SourceDocLib, string TargetDocLib, string FileName, int TransactionID)
        {
            sp = new ServiceProvider();
            // Every exception, including one thrown by GetProject, is caught below and returned as
            // false, so a caller sees a failure and a false restore result the same way.
            try
            {
                TFSProjectInfo _project = sp.GetProject(TarProjectName, TargetServer);
                // Only the target server decides the branch, with a case-sensitive comparison.
                // ServerName is passed to either call as the source server.
                if (TargetServer == System.Environment.MachineName)
                {
                    return sp.RestoreDocuments(ServerName, TarProjectName, Remark, _project.WSS.ToString(), SourceDocLib, TargetDocLib, FileName, TransactionID, false);
                }
                else
                {
                    if (_project != null)
                    {
                        return sp.RestoreDocumentsOnRemote(ServerName, TargetServer, TarProjectName, Remark, _project.WSS.ToString(), SourceDocLib, TargetDocLib, FileName, TransactionID);
                    }
                    else
                    { return false; }
                }
            }
            catch (Exception err)
            { return false; }
        }
    }
}
