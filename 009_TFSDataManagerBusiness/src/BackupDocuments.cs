/*
 * Lists a team project's documents, either from the project's WSS value on this machine or as a
 * DataSet from a remote server, and backs them up. Each method creates a new ServiceProvider. The
 * backup method looks up the project first. It then compares the server name with this machine's
 * name to choose the local or the remote ServiceProvider call, and clears three static credential
 * fields in a finally block whether the backup succeeds or throws.
 */
using System;
using PelteMex.TFS.Management;
using System.Data;
using System.Net;
using static PelteMex.TFS.Management.Utility;

namespace TFSDataManager.Business
{
    public class BackupDocuments
    {
        /// <summary>
        /// Reassigned at the start of each public method, so no ServiceProvider state carries over
        /// from one call to the next.
        /// </summary>
        ServiceProvider sp;

        public string[] GetDocuments(string ProjectName, string ServerName)
        {
            sp = new ServiceProvider();

            TFSProjectInfo _project = sp.GetProject(ProjectName, ServerName);

            if (_project.WSS.ToString() != null)
            {
                return sp.ListDocuments(_project.WSS.ToString());
            }
            else
                return null;
        }

        public DataSet GetDocumentsFromRemote(string ServereName, string ProjectName, NetworkCredential Cred)
        {
            sp = new ServiceProvider();

            return sp.GetDocumentsListRemote(ServereName, ProjectName, Cred);
        }


        public bool BackupTeamProjectDocuments(string ServerName, string ProjectName, string Remark, string BackupSetName, string DocumentLibraryName)
        {
            sp = new ServiceProvider();
            bool result = true;

            TFSProjectInfo _project = sp.GetProject(ProjectName, ServerName);

            try
            {
                // The comparison is exact and case-sensitive, so a server name that differs from
                // MachineName only in case takes the remote branch.
                if (ServerName == System.Environment.MachineName)
                {
                    result = sp.BackupDocuments(ServerName, null, ProjectName, Remark, _project.WSS.ToString(), BackupSetName, DocumentLibraryName, -1, false,false);
                }
                else
                {
                    if (_project != null)
                    {
                        // The remote call takes this machine's name as its first argument and the
                        // target server as its second, and passes -1 in the same position as the
                        // local call.
                        result = sp.BackupDocumentsOnRemote(System.Environment.MachineName, ServerName, ProjectName, Remark, _project.WSS.ToString(), BackupSetName, DocumentLibraryName, -1);
                    }
                    else
                    {
                        // A project lookup that returned null is reported as a failed backup
                        // rather than an exception.
                        result = false;
                    }
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }
            finally
            {
                //nullify tfs credentials for security reasons
                PelteMex.Application.WorkFlow.Utility.TFSICredential = null;
                PelteMex.Application.WorkFlow.Utility.SrcTFSICredential = null;
                PelteMex.Application.WorkFlow.Utility.DestTFSICredential = null;
            }

            return result;
        }
    }
}
