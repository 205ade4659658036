using System;
using PelteMex.TFS.Management;
using System.Windows;
using System.ServiceModel;
using System.ServiceProcess;

namespace TFSDataManager.Business
{
    /// <summary>
    /// Migrates a project locally when this machine is the target, or hands the work to the remote
    /// agent otherwise.
    /// </summary>
    public class MigrateProject
    {
        ServiceProvider _sp;
        bool Flag;

        /// <summary>
        /// Constructor
        /// </summary>
        public MigrateProject()
        {
             _sp = new ServiceProvider();
        }

        /// <summary>
        /// Function to migrate project
        /// </summary>
        /// <param name="SourceServer">String parameter which is the name of source server</param>
        /// <param name="TargetServer">String paramenter which is the name of destination server</param>
        /// <param name="ProjectName">String parameter which is the name of project to be migrated</param>
        /// <param name="ProjectWSSSite">String parameter which is the url of project site</param>
        /// <param name="TransactionId">Int parameter that indicates the transaction to which the project beling to</param>
        /// <param name="BackupLocation">String parameter that indicates the backup location</param>
        /// <param name="Remark">String parameter that indicates remark</param>
        /// <returns></returns>
        public bool migrateProject(string SourceServer, string TargetServer, string ProjectName, string ProjectWSSSite, int TransactionId, string BackupLocation, string Remark)
        {
            try
            {
                // Case-sensitive match against this machine's name decides local versus remote.
                if (TargetServer == System.Environment.MachineName)
                {
                    if (SourceServer != TargetServer)
                    {
                        ProjectWSSSite = ProjectWSSSite.Replace("http://" + SourceServer.ToLower(), "http://" + TargetServer.ToLower());
                    }
                    // The local call reports success only by not throwing, so Flag is set to true
                    // afterwards.
                    _sp.MigrateProject(SourceServer, TargetServer, ProjectName, ProjectWSSSite, TransactionId, BackupLocation, Remark,false);
                    Flag = true;
                }
                else
                {

                    // The rewrite runs even when the source and target are the same, where it
                    // changes nothing.
                    ProjectWSSSite = ProjectWSSSite.Replace("http://" + SourceServer.ToLower(), "http://" + TargetServer.ToLower());
                    // The remote result depends on the agent's own flag.
                    Flag = _sp.MigrateProjectOnRemote(SourceServer, TargetServer, ProjectName, ProjectWSSSite, TransactionId, BackupLocation, Remark);
               
                }
            }
            catch (Exception ex)
            {
               
                Flag = false;
                // The false set just above is never returned because the exception is rethrown.
                throw ex;
            }
                return Flag;
        }
    }
}
