using System;
using System.Data;
using System.Data.SqlClient;
using PelteMex.TFS.Management;

namespace TFSDataManager.Business
{
    /// <summary>
    /// Restores or migrates work items recorded under a transaction in the TFSManagement database.
    /// </summary>
    public class RestoreWorkItem
    {
        #region SQL Constants

        private const string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security=SSPI";
        private const string DFLT_RMTCONN_STR = "Server={0};Database={1};uid={2};pwd={3}";

        #endregion

        ServiceProvider sp;

        /// <summary>
        /// This method to restore a single work item, or migrate it when the target differs from the source
        /// </summary>
        public bool RestoreItem(int ID, string SourceServer, string DestServer, string SourceProjectName, string DestProjectName, int transactionID, string Remark)
        {
            sp = new ServiceProvider();
            // Server names are compared without case, but project names are compared with case;
            // "Proj" and "proj" on one server count as a migration.
            if (SourceServer.ToUpper() == DestServer.ToUpper() && SourceProjectName == DestProjectName)
            {
                return sp.RestoreWorkItem(ID, DestServer, DestProjectName, transactionID, Remark);
            }
            return sp.MigrateWorkitem(DestServer, DestProjectName, ID, transactionID, Remark);
        }

        /// <summary>
        /// This method to get transaction detail for restore work items
        /// </summary>
        /// <param name="TransactionID"></param>
        /// <returns></returns>
        public string[] GetWorkItemDetails(int TransactionID)
        {
            string[] Details = new string[2];
            using (SqlConnection conn = new SqlConnection())
            {
                sp = new ServiceProvider();
                string SqlServerName = sp.GetTFSDataTierName(System.Environment.MachineName);
                conn.ConnectionString = String.Format(DFLT_CONN_STR, SqlServerName, "TFSManagement");
                if (conn.State != ConnectionState.Open) conn.Open();
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "Select ProjectDetails,WorkItemDetails From Transactions where ID =" + TransactionID;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // If several rows match, the last one wins; if none match, both entries stay null.
                        while (dr.Read())
                        {
                            // Slot 0 holds ProjectDetails and slot 1 holds WorkItemDetails; callers index by
                            // position.
                            Details[0] = dr["ProjectDetails"].ToString();
                            Details[1] = dr["WorkItemDetails"].ToString();
                        }
                    }
                }
            }

            return Details;
        }

        /// <summary>
        /// This method to restore the work items of a transaction
        /// </summary>
        public bool RestoreWorkItems(string Server, string ProjectName, int TransactionId, string Remark)
        {
            sp = new ServiceProvider();
            return sp.Restore_WorkItems(Server, ProjectName, TransactionId, Remark);
        }

        /// <summary>
        /// This method to migrate the work items of a transaction to another server
        /// </summary>
        public bool MigrateWorkItems(string SourceServer, string DestServer, string ProjectName, int TransactionId, string Remark, string BackupLocation)
        {
            sp = new ServiceProvider();
            return sp.Migrate_WorkItems(SourceServer, DestServer, ProjectName, TransactionId, Remark, BackupLocation);
        }
    }
}
