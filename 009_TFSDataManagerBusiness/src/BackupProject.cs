/*
 * Lists a server's team projects into a one-column table, looks up single projects, and starts a
 * whole-project backup, with a new ServiceProvider in each method. GetProjectList builds its table
 * with CreateProjectInfoTable and keeps only well-formed projects. BackupTfsProject sends a local
 * backup the full project info but a remote backup only the project name, and then clears the
 * static credential fields whether the backup returns or throws.
 */
using System;
using PelteMex.TFS.Management;
using System.Data;
using Microsoft.TeamFoundation.Server;
using static PelteMex.TFS.Management.Utility;

namespace TFSDataManager.Business
{
    public class BackupProject
    {
        ServiceProvider _sp;
        TFSProjectInfo _project;

        /// <summary>
        /// The column name ProjectName is what GetProjectList writes and what WorkItem.GetWorkItems
        /// reads from each row, so renaming it breaks both.
        /// </summary>
        public DataTable CreateProjectInfoTable()
        {
            System.Data.DataTable dtProjectInfo = new System.Data.DataTable("ProjectInfo");
            System.Data.DataColumn colName = new System.Data.DataColumn("ProjectName", typeof(string));
            dtProjectInfo.Columns.Add(colName);
            return dtProjectInfo;
        }

        public DataTable GetProjectList(string TfsServerName)
        {
            _sp = new ServiceProvider();
            DataTable dtProjectList = CreateProjectInfoTable();
            System.Data.DataRow drProject = null;
            try
            {
                ProjectInfo[] tfsProj = _sp.GetProjectNames(TfsServerName);
                foreach (ProjectInfo obj in tfsProj)
                {
                    // Projects in any state other than WellFormed are left out, so the table can
                    // hold fewer rows than the server reports projects.
                    if (obj.Status == ProjectState.WellFormed)
                    {
                        drProject = dtProjectList.NewRow();
                        drProject["ProjectName"] = obj.Name;
                        dtProjectList.Rows.Add(drProject);
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return dtProjectList;
        }

        ///<summary>
        ///this method to backup the selected teamproject
        ///</summary>
        public ProjectBackupInfo BackupTfsProject(TFSProjectInfo ProjectInfo, string server, string Remark, string BackupsetName)
        {
            _sp = new ServiceProvider();

            try
            {
                // An exact, case-sensitive match with this machine's name chooses the local
                // backup. Any other name goes to the remote call with only ProjectInfo.Name.
                if (server == System.Environment.MachineName)
                {
                    return _sp.BackupProject(ProjectInfo, server, Remark, BackupsetName);
                }
                else
                {
                    return _sp.BackupRemoteProject(ProjectInfo.Name, server, Remark, BackupsetName);
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }
            finally
            {
                PelteMex.Application.WorkFlow.Utility.TFSICredential = null;
                PelteMex.Application.WorkFlow.Utility.SrcTFSICredential = null;
                PelteMex.Application.WorkFlow.Utility.DestTFSICredential = null;
            }
        }

        public TFSProjectInfo GetProjectInfo(string ProjectName, string ServerName)
        {
            _sp = new ServiceProvider();
            try
            {
                // The result is also kept in the _project field, which holds the project from the
                // most recent lookup.
                _project = _sp.GetProject(ProjectName, ServerName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _project;
        }

    }
}
