using System;
using System.Data;
using PelteMex.TFS.Management;
using static PelteMex.TFS.Management.Utility;

namespace TFSDataManager.Business
{
    /// <summary>
    /// This class deals with common methods of server management.
    /// </summary>
    public class BackupServer
    {
        ServiceProvider _sp;

        public BackupServer()
        {
            _sp = new ServiceProvider();
        }

        /// <summary>
        /// This method to backup the server 
        /// </summary>
        /// <param name="serverCN"></param>
        /// <returns></returns>
        public bool BackupTfsServer(string serverCN, DataTable databaseInfo,String Remark, string BackupsetName)
        {
            bool result = false;
            try
            {
                // Any name other than the exact machine name, case included, is backed up
                // remotely.
                if (serverCN != System.Environment.MachineName)
                {
                    result = _sp.BackupServerOnRemote(serverCN, databaseInfo,Remark, BackupsetName);
                }
                else
                {
                    // A local backup needs the data tier's SQL Server name, looked up from the
                    // application tier name.
                    string SqlServerName = _sp.GetTFSDataTierName(serverCN);
                    result = _sp.BackupServer(serverCN, SqlServerName, System.Environment.MachineName, databaseInfo, Remark, BackupsetName, -1, false, false);
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }
            return result;
        }

        /// <summary>
        /// This method to get the Default Backup History for the Current machine
        /// </summary>
        /// <returns></returns>
        public DataTable GetBackupHistory(string ServerName)
        {
            DataTable dtBackupHistory = new DataTable();

            try
            {
                dtBackupHistory = _sp.GetBackupHistory(ServerName);
            }
            catch (Exception err)
            {
                // The failure is logged on the server before it is rethrown to the caller.
                _sp.LogApplicationErrorOnServer(null, err);
                throw err;
            }
            return dtBackupHistory;
        }
    }
}
