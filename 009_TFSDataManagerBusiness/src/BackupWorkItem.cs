/*
 * Reads a project's work items into a table named after the project and backs them up.
 * BackupWorkitems first calls GetProjectWorkitems, which replaces the sp field with its own
 * ServiceProvider. It calls the service backup only when that table has rows.
 */
using System;
using System.Data;
using PelteMex.TFS.Management;
using static PelteMex.TFS.Management.Utility;

namespace TFSDataManager.Business
{
    public class BackupWorkItem
    {
        private ServiceProvider sp;
        DataTable dtWorkItems;
        TFSProjectInfo _project;

        ///<summary>
        ///This method to get the workitems associated with the project.
        ///<param name="projectName">Name of the Project.</param>
        ///<returns>DataTable having workitems</returns>
        ///</summary>
        public DataTable GetProjectWorkitems(string ProjectName, string ServerName)
        {
            sp = new ServiceProvider();
            try
            {
                _project = sp.GetProject(ProjectName, ServerName);
                dtWorkItems = sp.ListWorkItems(_project);
                // The table is renamed to the project name, replacing whatever name ListWorkItems
                // gave it.
                dtWorkItems.TableName = ProjectName;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtWorkItems;
        }

        /// <summary>
        /// This method to Backup the selected workiems
        /// </summary>
        /// <param name="Project"></param>
        /// <param name="WorkitemDetails"></param>
        /// <returns></returns>
        public bool BackupWorkitems(string server, string Remark, string Project, string WorkitemDetails, string BackupsetName)
        {
            bool result = false;
            try
            {
                sp = new ServiceProvider();
                // This call reassigns sp, dtWorkItems and _project, so the ServiceProvider created
                // just above is replaced before BackupWorkItems runs.
                DataTable dtWorkitem = GetProjectWorkitems(Project, server);
                // A project with 0 work items returns false without calling the backup service.
                if (dtWorkitem.Rows.Count > 0)
                {
                    result = sp.BackupWorkItems(dtWorkitem, server, Remark, Project, WorkitemDetails, BackupsetName, TransactionType.BackupWorkItems);
                }
                else
                { result = false; }
            }
            catch (Exception Err)
            {
                throw Err;
            }
            return result;
        }
    }
}
