/*
 * Lists and looks up team projects, restores a whole project from a backup transaction, reads that
 * transaction's project details, and deletes a project, each through a new ServiceProvider.
 * GetProject and RestoreTeamProject log exceptions through the ServiceProvider and return null or
 * false instead of throwing. GetProjects, GetProjectDetails and DeleteProject let exceptions reach
 * the caller. GetProjectDetails reads the Transactions table in the TFSManagement database on the
 * data tier found for this machine.
 */
using System;
using System.Data;
using PelteMex.TFS.Management;
using System.Data.SqlClient;
using static PelteMex.TFS.Management.Utility;

namespace TFSDataManager.Business
{
    public class RestoreProject
    {
        #region SQL Constants

        /// <summary>
        /// Format slots: {0} takes the SQL server name and {1} the database name, and the
        /// connection uses integrated security.
        /// </summary>
        private const string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security=SSPI";
        private const string DFLT_RMTCONN_STR = "Server={0};Database={1};uid={2};pwd={3}";

        #endregion

        /// <summary>
        /// Reassigned in each method, so it only ever holds the ServiceProvider of the current or
        /// most recent call.
        /// </summary>
        ServiceProvider sp;

        #region
        public TFSProjectInfo[] GetProjects(string serverName)
        {
            sp = new ServiceProvider();
            TFSProjectInfo[] _info = sp.GetProjects(serverName);
            return _info;
        }

        /// <summary>
        /// This method to get the project.
        /// </summary>
        /// <param name="ProjectName"></param>
        /// <param name="ServerName"></param>
        /// <returns></returns>
        public TFSProjectInfo GetProject(string ProjectName, string ServerName)
        {
            TFSProjectInfo _project = null;
            sp = new ServiceProvider();
            try
            {
                // A failed lookup is logged and leaves _project null, so callers must check the
                // result for null rather than catch an exception.
                _project = sp.GetProject(ProjectName, ServerName);
            }
            catch (Exception err)
            {
                sp.LogApplicationErrorOnServer(null, err);
            }
            return _project;
        }


        /// <summary>
        /// This method is to Restore the Team Project on the given Server. if the 
        /// Project already exist this will overwrite the Project data.
        /// </summary>
        /// <param name="ProjectName"></param>
        /// <param name="ProjectWSSSite"></param>
        /// <param name="Server"></param>
        /// <param name="TransactionId"></param>
        /// <returns></returns>
        public bool RestoreTeamProject(string ProjectName, string ProjectWSSSite, string Server, int TransactionId, string Remark)
        {
            bool result = false;
            sp = new ServiceProvider();
            try
            {
                // An exact match with this machine's name runs the local restore. The remote
                // restore is not given Remark.
                if (Server == System.Environment.MachineName)
                {
                    result = sp.RestoreProject(ProjectName, ProjectWSSSite, Server, TransactionId, Remark);
                }
                else
                {
                    result = sp.RestoreProjectOnRemote(ProjectName, ProjectWSSSite, Server, TransactionId);
                }
            }
            catch (Exception err)
            {
                sp.LogApplicationErrorOnServer(null, err);
            }
            return result;
        }

        /// <summary>
        /// To get the project details
        /// </summary>
        /// <param name="TransactionID"></param>
        /// <returns></returns>
        public string GetProjectDetails(int TransactionID)
        {
            string Details = null;
            using (SqlConnection conn = new SqlConnection())
            {
            sp = new ServiceProvider();
            string SqlServerName = sp.GetTFSDataTierName(System.Environment.MachineName);
            conn.ConnectionString = String.Format(DFLT_CONN_STR, SqlServerName, "TFSManagement");
            if (conn.State != ConnectionState.Open) conn.Open();
            using (SqlCommand cmd = conn.CreateCommand())
            {
            // TransactionID is an int, so it is written into the query as plain digits; for
            // example, 42 gives "where ID =42".
            cmd.CommandText = "Select ProjectDetails From Transactions where ID =" + TransactionID;
            using (SqlDataReader dr = cmd.ExecuteReader())
            {
            // Details stays null when no row has that ID. When several rows match, the last one
            // read is returned.
            while (dr.Read())
            {
                Details = dr["ProjectDetails"].ToString();
            }
            }
            }
            }
            return Details;
        }

        /// <summary>
        /// This method to delete the Project
        /// </summary>
        /// <param name="ProjectName"></param>
        /// <param name="ServerName"></param>
        public void DeleteProject(string ProjectName, string ServerName)
        {
            sp = new ServiceProvider();
            // There is no error handling here, so any exception from the service reaches the
            // caller.
            sp.DeleteTeamProject(ProjectName, ServerName);
        }

    }       

        #endregion
   
}
