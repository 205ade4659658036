using System;
using PelteMex.TFS.Management;
using System.Windows;
using System.ServiceProcess;
using System.ServiceModel;
using PelteMex.Application.WorkFlow; using Utility = PelteMex.Application.WorkFlow.Utility;
namespace TFSDataManager.Business
{
    /// <summary>
    /// Chooses a local or remote report backup by comparing the server name with this machine's
    /// name.
    /// </summary>
    public class BackupReports
    {
        //Provider
        ServiceProvider sp;
        /// <summary>
        /// Function to Backup Reports
        /// </summary>
        /// <param name="Server"></param>
        /// <param name="ProjectName"></param>
        /// <param name="Remark"></param>
        /// <param name="BackupSetName"></param>
        /// <returns></returns>
        public bool ReportsBackup(string Server, string ProjectName, string Remark, string BackupSetName)
        {
            sp = new ServiceProvider();
            try
            {
                // Exact, case-sensitive string match: a differently cased or fully qualified name
                // of this machine takes the remote path.
                if (Server == System.Environment.MachineName)
                {
                   // -1 is passed through to the provider unchanged.
                   return sp.BackupProjectReports(Server, null, ProjectName, Remark, BackupSetName, false, -1, false);                 
                }
                else
                {
                    // The remote call is given this machine's name as the caller and Server as the
                    // agent host.
                    return sp.BackupProjectReportsOnRemote(Environment.MachineName, Server, ProjectName, Remark, BackupSetName, -1);
                }
            }
            catch (Exception ex)
            {
                // Rethrowing this way resets the stack trace to this line.
                throw ex;
            }
            finally
            {
                //Reset Tfs credential in utility file.
                Utility.TFSICredential = null;
                //Reset source tfs credential in ulitility file.
                Utility.SrcTFSICredential = null;
                //Reset destination tfs credential in utility file.
                Utility.DestTFSICredential = null;
            }
        }
    }
}
