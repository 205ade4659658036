/*
 * Restores backed-up reports through a new ServiceProvider per call. One method runs a restore
 * from this machine; the other runs a remote restore and also passes a server list table.
 */
using System;
using PelteMex.TFS.Management;
using System.Data.SqlClient;
using System.Data;

namespace TFSDataManager.Business
{
    public class RestoreReport
    {
        ServiceProvider sp;

        #region report functioanlity on this machine
        public bool ReportRestore(string Server, string DestServer, string ProjectName, int TransactionId,
            string Remark, string ReportName, string BackupLocation)
        {
            sp = new ServiceProvider();

            // The final false is passed unchanged to the local restore.
            return sp.Restore_Reports(Server, DestServer, ProjectName, TransactionId, Remark, ReportName, BackupLocation, false);
        }
        #endregion

        #region report restore functionality on remote machine
        public bool ReportRestoreOnRemote(string SrcServer, string DestServer , string ProjectName, int TransactionId,
            string Remark, string ReportName, string BackupLocation, DataTable dtServerList)
        {
            sp = new ServiceProvider();

            // SrcServer is not forwarded; this machine's name is sent as the source server
            // instead.
            return sp.Restore_ReportsOnRemote(System.Environment.MachineName, DestServer, ProjectName, TransactionId, Remark, ReportName, BackupLocation, dtServerList);
        }
        #endregion     
    }
}
