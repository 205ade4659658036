/*
 * Restores a backed-up solution from a transaction's SourceCode folder and checks a destination
 * location, each through a new ServiceProvider. The restore builds a local folder path when source
 * and target match in both server and project. Otherwise it builds a network share path on this
 * machine and uses the remote restore.
 */
using System;
using PelteMex.TFS.Management;
using static PelteMex.TFS.Management.Utility;

namespace TFSDataManager.Business
{
    public class RestoreSourceCode
    {
        ServiceProvider sp;

        public bool RestoreSourcCode(string SourceServer,
            string TargetServer, string SrcProjectName, string DestProjectName,
            int TransactionId, string Remark, string SolutionName)
        {
            bool result = false;
            string BackupFolder = null;
            sp = new ServiceProvider();

            // Both comparisons are exact and case-sensitive, so any difference in case sends the
            // restore down the remote path.
            if (TargetServer == SourceServer && SrcProjectName == DestProjectName)
            {
                // For example, a BackupFolder setting of D:\Backups and transaction 7 give
                // D:\Backups\7\SourceCode.
                BackupFolder = ConfigSettings.ReadSetting("BackupFolder") + "\\" + TransactionId + "\\" + "SourceCode";
                result = sp.RestoreSourceCode(TargetServer, TargetServer, SrcProjectName, DestProjectName, BackupFolder,
                        TransactionId, Remark, SolutionName);
            }
            else
            {
                // With machine name HOST, a RemoteBackupFolder setting of \Backups\ and
                // transaction 7, this gives \\HOST\Backups\7\SourceCode. The setting must supply
                // its own leading and trailing backslashes.
                BackupFolder = "\\\\" + System.Environment.MachineName + ConfigSettings.ReadSetting("RemoteBackupFolder") + TransactionId + "\\" + "SourceCode";
                result = sp.SourceCodeRestoreOnRemote(SourceServer, TargetServer, SrcProjectName, 
                    DestProjectName, BackupFolder, TransactionId, Remark, SolutionName);
            }
            return result;
        }

        /// <summary>
        /// This method to verify the destination location
        /// </summary>
        /// <param name="Server"></param>
        /// <param name="Path"></param>
        /// <returns></returns>
        public bool VerifyLocation(string Server, string Path)
        {
            sp = new ServiceProvider();
            return sp.VerifyDestinationLocation(Server, Path);
        }
    }
}
